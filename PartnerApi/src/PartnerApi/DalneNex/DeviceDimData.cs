using System.Net.Http;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerApi.DalneNex
{
    /// <summary>Data Model for DIM data without temperature (QvMin, QvMax, DpMin, DpMax)</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DeviceDimData
    {
        [JsonConstructor]
        public DeviceDimData(double? dpMax, double? dpMin, double? qvMax, double? qvMin)
        {
            QvMin = qvMin;
            QvMax = qvMax;
            DpMin = dpMin;
            DpMax = dpMax;
        }

        [JsonProperty("QvMin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? QvMin { get; }

        [JsonProperty("QvMax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? QvMax { get; }

        [JsonProperty("DpMin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? DpMin { get; }

        [JsonProperty("DpMax", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? DpMax { get; }
    }
}
