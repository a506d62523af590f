/*
 * Serializes a plain list of Silencer objects under a silencers root element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Ventilation
{
    [XmlRoot("silencers")]
    public class Silencers : List<Silencer> { }
}
