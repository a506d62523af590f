using BelviLix.Plugins.Schemas.Xml;
using System.Xml.Serialization;

namespace BelviLix.Plugins.Models.Piping
{
    /// <summary>
    /// A class for product and dimension values.
    /// </summary>
    public class PipingProduct : DBCommon
    {
        /// <summary>
        /// This runs for every instance, including those XmlSerializer creates while reading.
        /// </summary>
        public PipingProduct()
        {
            NewFamilyId();
        }
    }
}
