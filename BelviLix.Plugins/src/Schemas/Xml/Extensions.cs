/*
 * Adds a string extension that validates XML against embedded schemas, returning success and
 * passing back a message.
 */
namespace BelviLix.Plugins.Schemas.Xml
{
    public static class Extensions
    {
        public static bool ValidateWithEmbeddedSchemas(this string xml, out string message)
        {
            message = string.Empty;
            return new ProductXmlSchemaValidator().ValidateWithEmbeddedSchemas(xml, ref message);
        }
    }
}
