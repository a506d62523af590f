using System;
using System.Net.Http;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerApi.DalneNex
{
    /// <summary>A file</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class RestAttachment
    {
        [JsonConstructor]
        public RestAttachment(string description, long? id, string locale, string name, string type, string uri)
        {
            Id = id;
            Name = name;
            Type = type;
            Description = description;
            Locale = locale;
            Uri = uri;
        }

        [JsonProperty("Id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? Id { get; }

        [JsonProperty("Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; }

        [JsonProperty("Type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; }

        [JsonProperty("Description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; }

        [JsonProperty("Locale", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Locale { get; }

        [JsonProperty("Uri", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Uri { get; }
    }
}
