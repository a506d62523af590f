using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Ventilation
{
    /// <summary>
    /// A product code and the market area it is valid in ("ALL" for every area).
    /// </summary>
    public class ProductCode
    {
        [XmlAttribute("area")]
        public string Area { get; set; } = string.Empty;

        [XmlText]
        public string Value { get; set; } = string.Empty;
    }
}
