/*
 * Data classes with only auto-properties, and enums with explicit member values; no type here has
 * logic, and every collection property stays null until it is assigned.
 */
using System;
using System.Collections.Generic;

namespace PartnerApi.DalneNex
{
    // The request and response types that IPartnerApiClient and RestProduct name, with the
    // members their JSON carries.

    public enum SystemTypeId { Supply = 0, Exhaust = 1 }

    /// <summary>
    /// SystemTypeId2 matches SystemTypeId member for member but is a separate type, so converting
    /// between them needs a cast.
    /// </summary>
    public enum SystemTypeId2 { Supply = 0, Exhaust = 1 }

    /// <summary>
    /// Being in this namespace, this enum hides System.Type for code in PartnerApi.DalneNex, which
    /// must write System.Type in full.
    /// </summary>
    public enum Type { Pressure = 0, Power = 1, Sound = 2 }

    /// <summary>
    /// A fresh or unset PressureUnit or PowerUnit is Unit_default, since an enum starts at zero.
    /// </summary>
    public enum PressureUnit { Unit_default = 0, Unit_dp_pa = 1, Unit_dp_kpa = 2 }

    public enum PowerUnit { Unit_default = 0, Unit_p_w = 1, Unit_p_kw = 2 }

    public enum ViewPosition { Front = 0, Side = 1, Top = 2 }

    /// <summary>
    /// ViewPosition2 to ViewPosition4, like LodLevel2 to LodLevel4, copy their first type's members
    /// and numbers, yet each is a distinct type.
    /// </summary>
    public enum ViewPosition2 { Front = 0, Side = 1, Top = 2 }

    public enum ViewPosition3 { Front = 0, Side = 1, Top = 2 }

    public enum ViewPosition4 { Front = 0, Side = 1, Top = 2 }

    public enum LodLevel { Low = 0, Medium = 1, High = 2 }

    public enum LodLevel2 { Low = 0, Medium = 1, High = 2 }

    public enum LodLevel3 { Low = 0, Medium = 1, High = 2 }

    public enum LodLevel4 { Low = 0, Medium = 1, High = 2 }

    public class PressureDrop
    {
        public float Dp { get; set; }
    }

    public class OptimalFanSpeed
    {
        public float FanSpeed { get; set; }
    }

    public class Airspread
    {
        public ICollection<float> Values { get; set; }
    }

    public class QModelAttachmentInformation
    {
        public Guid AttachmentId { get; set; }
        public string QModelId { get; set; }
        public string FileName { get; set; }
    }

    public class RestManufacturerBase
    {
        /// <summary>
        /// Nullable, so a manufacturer without an id has null here rather than a default Guid.
        /// </summary>
        public Guid? Id { get; set; }
        public string Name { get; set; }
    }

    public class RestManufacturer : RestManufacturerBase
    {
        public ICollection<RestProduct> Products { get; set; }
    }

    public class RestPermalink
    {
        public string Permalink { get; set; }
    }

    public class ProductsRequest
    {
        public ICollection<Guid> ProductIds { get; set; }
    }

    public class ProductVariantAdditionalDataRequest
    {
        public Guid ProductId { get; set; }
        /// <summary>
        /// The variant is named by VariantQpdId within the product that ProductId gives.
        /// </summary>
        public string VariantQpdId { get; set; }
    }

    public class ProductVariantAdditionalData
    {
        public IDictionary<string, string> Values { get; set; }
    }

    public class SelectionToolProductInfo
    {
        public Guid ExternalReference { get; set; }
        public string Name { get; set; }
    }

    public class SelectionToolProductResponse
    {
        public Guid ExternalReference { get; set; }
        public string Name { get; set; }
        public RestProduct Product { get; set; }
    }

    public class ManufacturerProductGroupResponse
    {
        public ICollection<ManufacturerProductGroup> Groups { get; set; }
    }

    public class MaterialProperties
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class ProductClass
    {
        public string Name { get; set; }
    }

    public class QvDpLwPoints
    {
        public double Qv { get; set; }
        public double Dp { get; set; }
        /// <summary>
        /// Lw holds several values for one Qv and Dp pair, unlike the single numbers beside it.
        /// </summary>
        public ICollection<double> Lw { get; set; }
    }

    public class VariantInfo
    {
        public string Name { get; set; }
        public ICollection<RestVariant> Variants { get; set; }
    }
}
