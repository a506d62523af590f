/*
 * Holds fixed strings for the partner API: a token scope, an authentication and a base address for
 * each of three environments, resource paths that go after a base address, and two model-type
 * names.
 */
namespace BelviLix.Cloud.Api
{
    public static class ApiConstants
    {
        public const string TokenClientScope = "belvilix.partner.api";

        public const string ApiAuthAddressDev = "https://dev-auth.belvilix.com";
        public const string ApiAuthAddressQa = "https://qa-auth.belvilix.com";
        /// <summary>
        /// Only the production authentication address carries a path segment after the host.
        /// </summary>
        public const string ApiAuthAddressProd = "https://auth.belvilix.com/authserver";

        public const string ApiBaseAddressDev = "https://cdndev-partnerapi.dalnenex.com";
        public const string ApiBaseAddressQa = "https://cdnqa-partnerapi.dalnenex.com";
        public const string ApiBaseAddressProd = "https://cdn-partnerapi.dalnenex.com";

        public const string ApiAttachmentResourcePath = "/api/attachment";
        /// <summary>
        /// Ends with a slash, unlike the attachment path.
        /// </summary>
        public const string ApiDatabaseResourcePath = "/api/qpd/";

        public const string ModelTypeLegacy = "QModel";
        public const string ModelType2013 = "QModel2013";
    }
}
