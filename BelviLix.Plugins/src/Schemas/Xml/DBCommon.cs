using System;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Schemas.Xml
{
    /// <summary>
    /// What every database product shares: the id of the family it belongs to.
    /// </summary>
    public class DBCommon
    {
        [XmlElement("family_id")]
        public string FamilyId { get; set; } = string.Empty;

        /// <summary>
        /// Gives the product a new family of its own.
        /// </summary>
        public void NewFamilyId()
        {
            FamilyId = Guid.NewGuid().ToString();
        }
    }
}
