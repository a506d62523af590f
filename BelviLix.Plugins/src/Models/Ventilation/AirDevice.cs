using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Ventilation
{
    public enum AirDeviceType { AirTerminal, RoofFan }

    /// <summary>How a product comes into the drawing.</summary>
    public enum InsertMode { Insert, Import, Update }

    public class AirDeviceVariant
    {
        public string ProductCodeAll { get; set; }

        /// <summary>"1" for the variant chosen.</summary>
        public string Selected { get; set; }

        public float AirFlow { get; set; }
    }

    /// <summary>An air device of the project, with the variants it comes in.</summary>
    public class AirDevice
    {
        public string Name { get; set; }

        public string McDbId { get; set; }

        public string DxfFileName { get; set; }

        public string SystemName { get; set; }

        public AirDeviceType DeviceType { get; set; }

        public List<AirDeviceVariant> Variants { get; set; } = new List<AirDeviceVariant>();

        /// <summary>The device's product data file, as downloaded.</summary>
        [XmlIgnore]
        public MemoryStream QpdMemoryStream { get; set; }
    }

    public class Fan : AirDevice
    {
    }
}
