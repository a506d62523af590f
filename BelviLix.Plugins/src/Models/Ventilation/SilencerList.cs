/*
 * Models silencer data for XML: data points for extract pressure and sound curves, and a silencer
 * item whose sound string is derived from its duct data. SilencerList gathers the items under one
 * silencers root. Optional strings are written only when non-empty, through ShouldSerialize
 * methods that XmlSerializer finds by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Ventilation
{
    /// <summary>
    /// One point of an extract pressure curve; the element names give the units: flow in l/s,
    /// pressure drop in Pa and voltage in V.
    /// </summary>
    public class ExtractPressureDataPoint
    {
        [XmlElement(ElementName = "flow_ls")]
        public float Flow { get; set; }

        [XmlElement(ElementName = "dp_pa")]
        public float PressureDrop { get; set; }

        [XmlElement(ElementName = "fan_speed")]
        public float FanSpeed { get; set; }

        [XmlElement(ElementName = "voltage_v")]
        public float Voltage { get; set; }
    }

    public class ExtractSoundGenerationDataPoint
    {
        [XmlElement(ElementName = "flow_ls")]
        public float Flow { get; set; }

        [XmlElement(ElementName = "dp_pa")]
        public float PressureDrop { get; set; }

        /// <summary>
        /// Octave band sound power levels from 63 to 8000 Hz, each held as a byte, so only whole
        /// values from 0 to 255.
        /// </summary>
        [XmlElement(ElementName = "lw63")]
        public byte Lw63 { get; set; }

        [XmlElement(ElementName = "lw125")]
        public byte Lw125 { get; set; }

        [XmlElement(ElementName = "lw250")]
        public byte Lw250 { get; set; }

        [XmlElement(ElementName = "lw500")]
        public byte Lw500 { get; set; }

        [XmlElement(ElementName = "lw1000")]
        public byte Lw1000 { get; set; }

        [XmlElement(ElementName = "lw2000")]
        public byte Lw2000 { get; set; }

        [XmlElement(ElementName = "lw4000")]
        public byte Lw4000 { get; set; }

        [XmlElement(ElementName = "lw8000")]
        public byte Lw8000 { get; set; }

        [XmlElement(ElementName = "fan_speed")]
        public float FanSpeed { get; set; }
    }

    [XmlRoot("silencer")]
    public class SilencerListItem
    {
        [XmlIgnore]
        public string Id { get; set; } = string.Empty;

        [XmlElement("airflow")]
        public double AirFlowLs { get; set; }

        /// <summary>
        /// Reports the SoundsDb of the DuctData entry with the highest SoundsDbTotal; with totals
        /// 40, 55 and 55 it returns the second entry's string.
        /// </summary>
        [XmlElement("sound")]
        public string SoundsDb
        {
            get
            {
                try
                {
                    // On ties the first entry wins, and if no total is above 0 the index stays
                    // at 0.
                    var maxSoundLevelIndex = 0;
                    var index = 0;
                    var maxSoundLevel = 0.0;

                    foreach (var item in DuctData)
                    {
                        if (item.SoundsDbTotal > maxSoundLevel)
                        {
                            maxSoundLevel = item.SoundsDbTotal;
                            maxSoundLevelIndex = index;
                        }
                        index++;
                    }

                    return DuctData[maxSoundLevelIndex].SoundsDb;
                }
                catch
                {
                    // An empty or null DuctData makes the index 0 lookup throw and lands here, so
                    // ShouldSerializeSoundsDb then leaves the element out.
                    return string.Empty;
                }
            }

            // XmlSerializer writes only properties that have a public setter; this one drops any
            // value read back, so the sound text stays derived from DuctData.
            set { }
        }

        [XmlIgnore]
        public List<DuctData> DuctData { get; set; } = new();

        /// <summary>
        /// Written as a product_codes wrapper holding one product_code element per entry.
        /// </summary>
        [XmlArray("product_codes")]
        [XmlArrayItem(ElementName = "product_code")]
        public List<ProductCode> ProductCodes { get; set; } = new();

        /// <summary>
        /// The first code whose Area upper-cases to ALL; empty when the list is null or holds no
        /// such code.
        /// </summary>
        [XmlIgnore]
        public string ProductCodeAll => ProductCodes?.FirstOrDefault(code => code.Area.ToUpper().Equals("ALL"))?.Value ?? string.Empty;

        [XmlElement("user_code")]
        public string UserCode { get; set; } = string.Empty;

        [XmlElement("size")]
        public string SizeMm { get; set; } = string.Empty;

        [XmlElement("type")]
        public string Type { get; set; } = string.Empty;

        public bool ShouldSerializeUserCode()
        {
            return !string.IsNullOrEmpty(UserCode);
        }

        public bool ShouldSerializeSizeMm()
        {
            return !string.IsNullOrEmpty(SizeMm);
        }

        public bool ShouldSerializeType()
        {
            return !string.IsNullOrEmpty(Type);
        }

        public bool ShouldSerializeSoundsDb()
        {
            return !string.IsNullOrEmpty(SoundsDb);
        }
    }

    [XmlRoot("silencers")]
    public class SilencerList
    {
        /// <summary>
        /// No wrapper element: each item appears as a silencer element directly under the root.
        /// </summary>
        [XmlElement("silencer")]
        public List<SilencerListItem> Items { get; set; } = new();
    }
}
