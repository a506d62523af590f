/*
 * Checks the partner API client against an in-process PartnerApiServer, and the RestProducts and
 * DbParameters helpers that read product data. The first class builds a client from the server's
 * base address, looks up one product and its variants, and expects a missing product to surface as
 * an ApiException carrying 404. xUnit creates a new instance of the class for each test and calls
 * Dispose afterwards, so each test gets its own server. The second class deserializes products
 * from single-quoted JSON, which Newtonsoft accepts, and checks which fields the helpers take from
 * the first product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Cloud.Api;
using Newtonsoft.Json;
using PartnerApi.DalneNex;
using Xunit;

namespace BelviLix.Tests.PartnerApi
{
    public class PartnerApiClientTests : IDisposable
    {
        private static readonly Guid ProductId = new Guid("9b2c7d10-0000-4000-8000-000000000010");
        private readonly Stubs.PartnerApiServer.PartnerApiServer _server = new Stubs.PartnerApiServer.PartnerApiServer();

        public void Dispose() => _server.Dispose();

        [Fact]
        public void LooksUpProductAndItsVariants()
        {
            IPartnerApiClient client = new PartnerApiClient(_server.BaseAddress);

            Assert.Equal("TF-AHU-100", client.ApiProductsGet(ProductId).DalneNexCode);
            Assert.Equal(new[] { "TF-AHU-100-L", "TF-AHU-100-R" }, client.ApiVariants(ProductId, null, null).Select(v => v.DalneNexCode));
            // With null for both nullable arguments, the two variants come back in order; passing
            // 1 and 1 narrows the result to a single variant.
            Assert.Single(client.ApiVariants(ProductId, 1, 1));
        }

        [Fact]
        public void MissingProductThrowsApiExceptionWith404()
        {
            IPartnerApiClient client = new PartnerApiClient(_server.BaseAddress);

            // A fresh random Guid is unknown to the server, so the lookup fails and the HTTP
            // status is exposed on ApiException.StatusCode.
            var exception = Assert.Throws<ApiException>(() => client.ApiProductsGet(Guid.NewGuid()));
            Assert.Equal(404, exception.StatusCode);
        }
    }

    public class RestProductsTests
    {
        private static RestProduct Product(string json) => JsonConvert.DeserializeObject<RestProduct>(json);

        [Fact]
        public void HelpersReadTheFirstProduct()
        {
            // Only the first product carries classes, attachments and a parent id; the bare second
            // product shows that the helpers read the first entry.
            var products = new RestProducts(new List<RestProduct>
            {
                Product("{'QpdId':'Q1','ParentQpdId':'F1','ProductClasses':[{'Name':'Fans'},{'Name':'C;42'},{'Name':'C;7'}],'Attachments':[{'Type':'rfa 2024','Uri':'a'},{'Type':'Rfa 2025','Uri':'b'}]}"),
                Product("{'QpdId':'Q2'}"),
            });

            // GetProductClass skips "Fans" and returns 42 from "C;42", not 7 from the later "C;7".
            Assert.Equal(42, products.GetProductClass());
            // The attachment is chosen by the year passed in, so "Rfa 2025" gives "b" rather than
            // the "rfa 2024" entry's "a".
            Assert.Equal("b", products.GetRfaAttachmentUri("2025"));
            Assert.Equal("F1", products.GetFamilyDatabaseId());
            Assert.Equal("Q1", products.GetVariantDatabaseId());
            // An empty product list is rejected by the constructor itself, with
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new RestProducts(new List<RestProduct>()));
        }

        [Fact]
        public void CloudClassNameUsesPrefixAndClass()
        {
            var parameters = new DbParameters("m", 42, "Q1");

            // Without an argument, the class given to the constructor (42) gets the "C;" prefix;
            // an explicit class (7) replaces it.
            Assert.Equal("C;42", parameters.GetCloudClassName());
            Assert.Equal("C;7", parameters.GetCloudClassName(7));
        }
    }
}
