using System.Net.Http;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerApi.DalneNex
{
    /// <summary>Diagram</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class Diagram
    {
        [JsonConstructor]
        public Diagram(string baseUrl, bool? hasData)
        {
            BaseUrl = baseUrl;
            HasData = hasData;
        }

        [JsonProperty("BaseUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BaseUrl { get; }

        [JsonProperty("HasData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasData { get; }
    }
}
