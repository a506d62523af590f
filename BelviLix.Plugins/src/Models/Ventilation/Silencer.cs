using BelviLix.Plugins.Schemas.Xml;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Ventilation
{
    /// <summary>
    /// A silencer of the product database.
    /// </summary>
    [XmlType("silencer")]
    public class Silencer : DBCommon
    {
        [XmlElement("name")]
        public string Name { get; set; } = string.Empty;
    }
}
