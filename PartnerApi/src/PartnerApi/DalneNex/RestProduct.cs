using System;
using System.Collections.Generic;
using System.Net.Http;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PartnerApi.DalneNex
{
    /// <summary>Product data</summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class RestProduct
    {
        [JsonConstructor]
        public RestProduct(double? activePower, DeviceDimData airDeviceDimData, string alignmentClass, System.Collections.Generic.ICollection<RestAttachment> attachments, string base64EncodedQpdId, System.Collections.Generic.ICollection<double> bendAngles, string certification, string coolingUnitDp, string countOfBranchConnections, DateTimeOffset? created, string description, string detailsUrl, System.Collections.Generic.IDictionary<string, Diagram> diagrams, int? diameter, string dimensionsUrl, string dpAdjustmentType, string dpCurve, System.Collections.Generic.ICollection<string> ductConnectionSizes, System.Collections.Generic.ICollection<string> ductConnectionTypes, string dxfUrl, double? electricActivePower, double? electricCurrent, double? electricVoltage, System.Collections.Generic.ICollection<double> heatingPowerCapacityParameters, string heatingUnitDp, int? height, Guid? id, string imageUrl, System.Collections.Generic.ICollection<string> installationPlacements, string ipClass, int? length, string lightSource, string liqDpNom, string liqQvNom, System.Collections.Generic.IDictionary<string, string> localizedDescriptions, System.Collections.Generic.IDictionary<string, string> localizedProductCodes, System.Collections.Generic.IDictionary<string, string> localizedWebLinks, LodImageUrls lodImageUrls, LodX3DUrls lodX3DUrls, string dalneNexCode, string dalneNexUrl, string manufacturerArticleNumber, Guid? manufacturerId, string manufacturerLogoUrl, string manufacturerName, System.Collections.Generic.ICollection<MarketArea> marketAreas, System.Collections.Generic.ICollection<MaterialProperties> materialProperties, string mcrKoctExhaust, string mcrKoctExtract, string mcrKoctOutdoor, string mcrKoctSupply, string mcrSoundPointsExhaust, string mcrSoundPointsExtract, string mcrSoundPointsOutdoor, string mcrSoundPointsSupply, string mcrUseKoct, Guid? parentId, string parentQpdId, string permalink, System.Collections.Generic.ICollection<double> pipeConnectionSizes, System.Collections.Generic.ICollection<ProductClass> productClasses, string productCode, string productType, string qModelAttachmentId, double? qpdAirDpExponent, string qpdId, System.Collections.Generic.ICollection<QvDpLwPoints> qvDpLwPoints, string soundAttenuation, string sprinklerKFactor, string sprinklerReleaseTemperature, string sprinklerResponseClass, DateTimeOffset? updated, VariantInfo variantDetails, string waterHeaterDp, string webLink, double? weight, int? width, string x3DUrl)
        {
            ActivePower = activePower;
            AirDeviceDimData = airDeviceDimData;
            Attachments = attachments;
            Certification = certification;
            Created = created;
            Diagrams = diagrams;
            Description = description;
            DetailsUrl = detailsUrl;
            Diameter = diameter;
            DimensionsUrl = dimensionsUrl;
            DxfUrl = dxfUrl;
            HeatingPowerCapacityParameters = heatingPowerCapacityParameters;
            Height = height;
            Id = id;
            ImageUrl = imageUrl;
            IpClass = ipClass;
            Length = length;
            LightSource = lightSource;
            LocalizedDescriptions = localizedDescriptions;
            LocalizedProductCodes = localizedProductCodes;
            LocalizedWebLinks = localizedWebLinks;
            LodImageUrls = lodImageUrls;
            LodX3DUrls = lodX3DUrls;
            DalneNexCode = dalneNexCode;
            ManufacturerArticleNumber = manufacturerArticleNumber;
            DalneNexUrl = dalneNexUrl;
            ManufacturerId = manufacturerId;
            ManufacturerName = manufacturerName;
            MarketAreas = marketAreas;
            MaterialProperties = materialProperties;
            ParentId = parentId;
            ProductClasses = productClasses;
            ProductCode = productCode;
            ProductType = productType;
            QpdId = qpdId;
            ParentQpdId = parentQpdId;
            QModelAttachmentId = qModelAttachmentId;
            Base64EncodedQpdId = base64EncodedQpdId;
            VariantDetails = variantDetails;
            WebLink = webLink;
            Width = width;
            X3DUrl = x3DUrl;
            AlignmentClass = alignmentClass;
            BendAngles = bendAngles;
            CoolingUnitDp = coolingUnitDp;
            CountOfBranchConnections = countOfBranchConnections;
            DpAdjustmentType = dpAdjustmentType;
            DuctConnectionSizes = ductConnectionSizes;
            DuctConnectionTypes = ductConnectionTypes;
            ElectricActivePower = electricActivePower;
            Updated = updated;
            ElectricCurrent = electricCurrent;
            ElectricVoltage = electricVoltage;
            HeatingUnitDp = heatingUnitDp;
            InstallationPlacements = installationPlacements;
            LiqDpNom = liqDpNom;
            LiqQvNom = liqQvNom;
            Permalink = permalink;
            PipeConnectionSizes = pipeConnectionSizes;
            SoundAttenuation = soundAttenuation;
            SprinklerKFactor = sprinklerKFactor;
            SprinklerReleaseTemperature = sprinklerReleaseTemperature;
            SprinklerResponseClass = sprinklerResponseClass;
            WaterHeaterDp = waterHeaterDp;
            ManufacturerLogoUrl = manufacturerLogoUrl;
            QvDpLwPoints = qvDpLwPoints;
            McrKoctSupply = mcrKoctSupply;
            McrSoundPointsSupply = mcrSoundPointsSupply;
            McrKoctExhaust = mcrKoctExhaust;
            McrSoundPointsExhaust = mcrSoundPointsExhaust;
            McrKoctExtract = mcrKoctExtract;
            McrSoundPointsExtract = mcrSoundPointsExtract;
            McrKoctOutdoor = mcrKoctOutdoor;
            McrSoundPointsOutdoor = mcrSoundPointsOutdoor;
            McrUseKoct = mcrUseKoct;
            DpCurve = dpCurve;
            QpdAirDpExponent = qpdAirDpExponent;
            Weight = weight;
        }

        [JsonProperty("ActivePower", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ActivePower { get; }

        [JsonProperty("AirDeviceDimData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DeviceDimData AirDeviceDimData { get; }

        [JsonProperty("Attachments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestAttachment> Attachments { get; }

        [JsonProperty("Certification", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Certification { get; }

        [JsonProperty("Created", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Created { get; }

        [JsonProperty("Diagrams", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, Diagram> Diagrams { get; }

        [JsonProperty("Description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; }

        [JsonProperty("DetailsUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DetailsUrl { get; }

        [JsonProperty("Diameter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Diameter { get; }

        [JsonProperty("DimensionsUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DimensionsUrl { get; }

        [JsonProperty("DxfUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DxfUrl { get; }

        [JsonProperty("HeatingPowerCapacityParameters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<double> HeatingPowerCapacityParameters { get; }

        [JsonProperty("Height", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Height { get; }

        [JsonProperty("Id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Id { get; }

        [JsonProperty("ImageUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ImageUrl { get; }

        [JsonProperty("IpClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IpClass { get; }

        [JsonProperty("Length", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Length { get; }

        [JsonProperty("LightSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LightSource { get; }

        [JsonProperty("LocalizedDescriptions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> LocalizedDescriptions { get; }

        [JsonProperty("LocalizedProductCodes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> LocalizedProductCodes { get; }

        [JsonProperty("LocalizedWebLinks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> LocalizedWebLinks { get; }

        [JsonProperty("LodImageUrls", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LodImageUrls LodImageUrls { get; }

        [JsonProperty("LodX3DUrls", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LodX3DUrls LodX3DUrls { get; }

        [JsonProperty("DalneNexCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DalneNexCode { get; }

        [JsonProperty("ManufacturerArticleNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ManufacturerArticleNumber { get; }

        [JsonProperty("DalneNexUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DalneNexUrl { get; }

        [JsonProperty("ManufacturerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? ManufacturerId { get; }

        [JsonProperty("ManufacturerName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ManufacturerName { get; }

        [JsonProperty("MarketAreas", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<MarketArea> MarketAreas { get; }

        [JsonProperty("MaterialProperties", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<MaterialProperties> MaterialProperties { get; }

        [JsonProperty("ParentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? ParentId { get; }

        [JsonProperty("ProductClasses", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ProductClass> ProductClasses { get; }

        [JsonProperty("ProductCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCode { get; }

        [JsonProperty("ProductType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProductType { get; }

        [JsonProperty("QpdId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string QpdId { get; }

        [JsonProperty("ParentQpdId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ParentQpdId { get; }

        [JsonProperty("QModelAttachmentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string QModelAttachmentId { get; }

        [JsonProperty("Base64EncodedQpdId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Base64EncodedQpdId { get; }

        [JsonProperty("VariantDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public VariantInfo VariantDetails { get; }

        [JsonProperty("WebLink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WebLink { get; }

        [JsonProperty("Width", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Width { get; }

        [JsonProperty("X3DUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string X3DUrl { get; }

        [JsonProperty("AlignmentClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AlignmentClass { get; }

        [JsonProperty("BendAngles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<double> BendAngles { get; }

        [JsonProperty("CoolingUnitDp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CoolingUnitDp { get; }

        [JsonProperty("CountOfBranchConnections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CountOfBranchConnections { get; }

        [JsonProperty("DpAdjustmentType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DpAdjustmentType { get; }

        [JsonProperty("DuctConnectionSizes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> DuctConnectionSizes { get; }

        [JsonProperty("DuctConnectionTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> DuctConnectionTypes { get; }

        [JsonProperty("ElectricActivePower", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ElectricActivePower { get; }

        [JsonProperty("Updated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? Updated { get; }

        [JsonProperty("ElectricCurrent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ElectricCurrent { get; }

        [JsonProperty("ElectricVoltage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? ElectricVoltage { get; }

        [JsonProperty("HeatingUnitDp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HeatingUnitDp { get; }

        [JsonProperty("InstallationPlacements", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> InstallationPlacements { get; }

        [JsonProperty("LiqDpNom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LiqDpNom { get; }

        [JsonProperty("LiqQvNom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LiqQvNom { get; }

        [JsonProperty("Permalink", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Permalink { get; }

        [JsonProperty("PipeConnectionSizes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<double> PipeConnectionSizes { get; }

        [JsonProperty("SoundAttenuation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SoundAttenuation { get; }

        [JsonProperty("SprinklerKFactor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SprinklerKFactor { get; }

        [JsonProperty("SprinklerReleaseTemperature", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SprinklerReleaseTemperature { get; }

        [JsonProperty("SprinklerResponseClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SprinklerResponseClass { get; }

        [JsonProperty("WaterHeaterDp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WaterHeaterDp { get; }

        [JsonProperty("ManufacturerLogoUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ManufacturerLogoUrl { get; }

        [JsonProperty("QvDpLwPoints", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<QvDpLwPoints> QvDpLwPoints { get; }

        [JsonProperty("McrKoctSupply", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrKoctSupply { get; }

        [JsonProperty("McrSoundPointsSupply", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrSoundPointsSupply { get; }

        [JsonProperty("McrKoctExhaust", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrKoctExhaust { get; }

        [JsonProperty("McrSoundPointsExhaust", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrSoundPointsExhaust { get; }

        [JsonProperty("McrKoctExtract", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrKoctExtract { get; }

        [JsonProperty("McrSoundPointsExtract", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrSoundPointsExtract { get; }

        [JsonProperty("McrKoctOutdoor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrKoctOutdoor { get; }

        [JsonProperty("McrSoundPointsOutdoor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrSoundPointsOutdoor { get; }

        [JsonProperty("McrUseKoct", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string McrUseKoct { get; }

        [JsonProperty("DpCurve", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DpCurve { get; }

        [JsonProperty("QpdAirDpExponent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? QpdAirDpExponent { get; }

        [JsonProperty("Weight", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? Weight { get; }
    }
}
