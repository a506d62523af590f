using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BelviLix.Plugins.Models.Ventilation;

namespace BelviLix.Plugins.Models.AHU
{
    /// <summary>
    /// The units and air devices that are imported together, sent to the dimensioning tool or
    /// read back from it. Its XML names the runtime type of each unit, so the reader needs the
    /// same known types as the writer.
    /// </summary>
    public class AhuProject
    {
        public List<PluginAhu> Ahus { get; set; } = new List<PluginAhu>();

        public List<AirDevice> AirDevices { get; set; } = new List<AirDevice>();

        public static List<Type> GetKnownTypes()
        {
            return new List<Type> { typeof(PluginAhu), typeof(AirDevice), typeof(Fan) };
        }

        public string ToXml(List<Type> knownTypes)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(AhuProject), knownTypes.ToArray()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static AhuProject FromXml(string xml, List<Type> knownTypes)
        {
            using (var reader = new StringReader(xml))
                return (AhuProject)new XmlSerializer(typeof(AhuProject), knownTypes.ToArray()).Deserialize(reader);
        }
    }
}
