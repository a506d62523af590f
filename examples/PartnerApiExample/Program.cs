using System;
using System.IO;
using System.Linq;
using BelviLix.Cloud.Api;
using PartnerApi.DalneNex;

namespace PartnerApiExample
{
    /// <summary>Looks up a product, its variants, its manufacturer and a file on the stand-in server.</summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Every client call sits inside this block, since the server is disposed when it ends.
            using (var server = new Stubs.PartnerApiServer.PartnerApiServer())
            {
                IPartnerApiClient client = new PartnerApiClient(server.BaseAddress);
                // If the argument is not a GUID, the Guid constructor throws a FormatException
                // before any request is made.
                var productId = new Guid(args.Length > 0 ? args[0] : "9b2c7d10-0000-4000-8000-000000000010");

                var product = client.ApiProductsGet(productId);
                // RestProducts takes a list, so the single product is wrapped in a one-item list.
                var products = new RestProducts(new[] { product }.ToList());
                Console.WriteLine($"Product {product.DalneNexCode} by {product.ManufacturerName}: class {products.GetProductClass()}, family {products.GetFamilyDatabaseId()}, RFA {products.GetRfaAttachmentUri("2025")}");

                foreach (var variant in client.ApiVariants(productId, null, null))
                    Console.WriteLine($"Variant {variant.DalneNexCode} ({variant.Id})");

                var manufacturer = client.ApiManufacturersGet(product.ManufacturerId.Value, null, null);
                Console.WriteLine($"Manufacturer {manufacturer.Name} with {manufacturer.Products.Count} products");

                using (var file = client.ApiAttachment(product.ManufacturerId.Value, new Guid("7e3d0000-0000-4000-8000-000000000100"), "datasheet.txt"))
                    Console.WriteLine("datasheet.txt: " + new StreamReader(file.Stream).ReadToEnd());
            }
        }
    }
}
