using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace BelviLix.Plugins.Schemas.Xml
{
    /// <summary>
    /// Validates product XML against the .xsd files embedded in this assembly (see SchemaFile).
    /// </summary>
    public class ProductXmlSchemaValidator
    {
        /// <summary>
        /// Returns false when the XML breaks a schema, no schema covers it or it can't be read;
        /// message then lists the errors.
        /// </summary>
        public bool ValidateWithEmbeddedSchemas(string xml, ref string message)
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // Without the warnings, XML that no schema declares is read without a message.
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            var assembly = Assembly.GetExecutingAssembly();
            foreach (var name in assembly.GetManifestResourceNames())
            {
                if (name.EndsWith(".xsd"))
                    using (var stream = assembly.GetManifestResourceStream(name))
                        settings.Schemas.Add(XmlSchema.Read(stream, null));
            }

            var errors = new StringBuilder();
            settings.ValidationEventHandler += (sender, e) => errors.AppendLine(e.Message);
            try
            {
                using (var reader = XmlReader.Create(new StringReader(xml), settings))
                    while (reader.Read()) { }
            }
            catch (XmlException ex)
            {
                errors.AppendLine(ex.Message);
            }

            message = errors.ToString();
            return errors.Length == 0;
        }
    }
}
