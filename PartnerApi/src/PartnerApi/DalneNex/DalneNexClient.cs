using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;

namespace PartnerApi.DalneNex
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MarketArea 
    {
        [Newtonsoft.Json.JsonConstructor]
        public MarketArea(string id, string isoFormat, string locale, string name)
        {
            Id = id;
            IsoFormat = isoFormat;
            Name = name;
            Locale = locale;
        }

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; }

        [Newtonsoft.Json.JsonProperty("IsoFormat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IsoFormat { get; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; }

        [Newtonsoft.Json.JsonProperty("Locale", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Locale { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QpdPropertyValues 
    {
        [Newtonsoft.Json.JsonConstructor]
        public QpdPropertyValues(string qpdPropertyValue1, string qpdPropertyValue10, string qpdPropertyValue2, string qpdPropertyValue3, string qpdPropertyValue4, string qpdPropertyValue5, string qpdPropertyValue6, string qpdPropertyValue7, string qpdPropertyValue8, string qpdPropertyValue9)
        {
            QpdPropertyValue1 = qpdPropertyValue1;
            QpdPropertyValue2 = qpdPropertyValue2;
            QpdPropertyValue3 = qpdPropertyValue3;
            QpdPropertyValue4 = qpdPropertyValue4;
            QpdPropertyValue5 = qpdPropertyValue5;
            QpdPropertyValue6 = qpdPropertyValue6;
            QpdPropertyValue7 = qpdPropertyValue7;
            QpdPropertyValue8 = qpdPropertyValue8;
            QpdPropertyValue9 = qpdPropertyValue9;
            QpdPropertyValue10 = qpdPropertyValue10;
        }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue1 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue2 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue3 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue4", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue4 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue5", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue5 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue6", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue6 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue7", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue7 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue8", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue8 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue9", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue9 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue10", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue10 { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DocumentProperty 
    {
        [Newtonsoft.Json.JsonConstructor]
        public DocumentProperty(string locale, string name, string translationKey, string value)
        {
            Name = name;
            Value = value;
            Locale = locale;
            TranslationKey = translationKey;
        }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; }

        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; }

        [Newtonsoft.Json.JsonProperty("Locale", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Locale { get; }

        [Newtonsoft.Json.JsonProperty("TranslationKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TranslationKey { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ManufacturerProductGroup 
    {
        [Newtonsoft.Json.JsonConstructor]
        public ManufacturerProductGroup(System.Collections.Generic.ICollection<ManufacturerProductGroup> children, string name, System.Collections.Generic.ICollection<IndexableLocalizedProperty> properties, QpdPropertyValue qpdPropertyValues)
        {
            Name = name;
            Properties = properties;
            QpdPropertyValues = qpdPropertyValues;
            Children = children;
        }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; }

        [Newtonsoft.Json.JsonProperty("Properties", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<IndexableLocalizedProperty> Properties { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValues", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public QpdPropertyValue QpdPropertyValues { get; }

        [Newtonsoft.Json.JsonProperty("Children", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ManufacturerProductGroup> Children { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class IndexableLocalizedProperty 
    {
        [Newtonsoft.Json.JsonConstructor]
        public IndexableLocalizedProperty(string countryCode, string foldedValue, string locale, string value)
        {
            Value = value;
            FoldedValue = foldedValue;
            Locale = locale;
            CountryCode = countryCode;
        }

        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; }

        [Newtonsoft.Json.JsonProperty("FoldedValue", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FoldedValue { get; }

        [Newtonsoft.Json.JsonProperty("Locale", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Locale { get; }

        [Newtonsoft.Json.JsonProperty("CountryCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryCode { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class QpdPropertyValue 
    {
        [Newtonsoft.Json.JsonConstructor]
        public QpdPropertyValue(string qpdPropertyValue1, string qpdPropertyValue10, string qpdPropertyValue2, string qpdPropertyValue3, string qpdPropertyValue4, string qpdPropertyValue5, string qpdPropertyValue6, string qpdPropertyValue7, string qpdPropertyValue8, string qpdPropertyValue9)
        {
            QpdPropertyValue1 = qpdPropertyValue1;
            QpdPropertyValue2 = qpdPropertyValue2;
            QpdPropertyValue3 = qpdPropertyValue3;
            QpdPropertyValue4 = qpdPropertyValue4;
            QpdPropertyValue5 = qpdPropertyValue5;
            QpdPropertyValue6 = qpdPropertyValue6;
            QpdPropertyValue7 = qpdPropertyValue7;
            QpdPropertyValue8 = qpdPropertyValue8;
            QpdPropertyValue9 = qpdPropertyValue9;
            QpdPropertyValue10 = qpdPropertyValue10;
        }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue1", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue1 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue2 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue3", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue3 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue4", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue4 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue5", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue5 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue6", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue6 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue7", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue7 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue8", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue8 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue9", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue9 { get; }

        [Newtonsoft.Json.JsonProperty("QpdPropertyValue10", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string QpdPropertyValue10 { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class RestVariant 
    {
        [Newtonsoft.Json.JsonConstructor]
        public RestVariant(string detailsUrl, System.Nullable<System.Guid> id, string dalneNexCode)
        {
            DalneNexCode = dalneNexCode;
            Id = id;
            DetailsUrl = detailsUrl;
        }

        [Newtonsoft.Json.JsonProperty("DalneNexCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DalneNexCode { get; }

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> Id { get; }

        [Newtonsoft.Json.JsonProperty("DetailsUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DetailsUrl { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class LodImageUrls 
    {
        [Newtonsoft.Json.JsonConstructor]
        public LodImageUrls(string lODLevel_200, string lODLevel_300, string lODLevel_350, string lODLevel_Default)
        {
            LODLevel_200 = lODLevel_200;
            LODLevel_300 = lODLevel_300;
            LODLevel_350 = lODLevel_350;
            LODLevel_Default = lODLevel_Default;
        }

        [Newtonsoft.Json.JsonProperty("LODLevel_200", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_200 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_300", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_300 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_350", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_350 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_Default", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_Default { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class LodX3DUrls 
    {
        [Newtonsoft.Json.JsonConstructor]
        public LodX3DUrls(string lODLevel_200, string lODLevel_300, string lODLevel_350, string lODLevel_Default)
        {
            LODLevel_200 = lODLevel_200;
            LODLevel_300 = lODLevel_300;
            LODLevel_350 = lODLevel_350;
            LODLevel_Default = lODLevel_Default;
        }

        [Newtonsoft.Json.JsonProperty("LODLevel_200", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_200 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_300", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_300 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_350", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_350 { get; }

        [Newtonsoft.Json.JsonProperty("LODLevel_Default", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LODLevel_Default { get; }
    }
}
