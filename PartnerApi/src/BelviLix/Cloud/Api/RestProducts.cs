/*
 * Wraps a non-empty product list and reads values from its first product only. It reads an RFA
 * attachment URI for a platform year, a class number parsed from a prefixed class name, and the
 * family and variant ids. Each reader catches every exception and returns an empty string or 0
 * instead, so a failure looks the same as a missing value.
 */
using PartnerApi.DalneNex;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace BelviLix.Cloud.Api
{
    /// <summary>
    /// Results from getting a product.
    /// </summary>
    public class RestProducts
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RestProducts"/> class.
        /// </summary>
        public RestProducts(List<RestProduct> products)
        {
            // Every reader takes the first product, so an empty list is rejected here too, still
            // as ArgumentNullException.
            if (products == null || !products.Any())
                throw new ArgumentNullException("products", "Products cannot be null or empty.");

            Products = products;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Product
        /// </summary>
        public List<RestProduct> Products { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets first RFA attachment.
        /// </summary>
        /// <param name="platformVersion">BelviLix platform version number. Year only, e.g. '2025'</param>
        /// <returns>Attachment</returns>
        public string GetRfaAttachmentUri(string platformVersion)
        {
            try
            {
                // "RFA" is matched in any case, but the year is matched with exact case against
                // the raw type. When nothing matches, First throws and the catch returns an empty
                // string.
                return Products.First().Attachments.First(attachment
                    => attachment.Type.ToUpper().Contains("RFA") && attachment.Type.Contains(platformVersion)).Uri;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets product class.
        /// </summary>
        public int GetProductClass()
        {
            try
            {
                foreach (PartnerApi.DalneNex.ProductClass productClass in Products.First().ProductClasses)
                {
                    // The first class whose name contains the prefix decides the result. Every
                    // copy of the prefix is removed and the rest is parsed, so prefix plus "12"
                    // gives 12 and a non-numeric rest gives 0.
                    if (productClass.Name.Contains(DbParameters.ProductClassPrefix))
                    {
                        var classNumber = productClass.Name.Replace(DbParameters.ProductClassPrefix, string.Empty);

                        return int.TryParse(classNumber, out int classId) ? classId : 0;
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets family database id.
        /// </summary>
        public string GetFamilyDatabaseId()
        {
            try
            {
                // A null id is returned as null; only an exception turns into an empty string.
                return Products.First().ParentQpdId;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets variant database id.
        /// </summary>
        public string GetVariantDatabaseId()
        {
            try
            {
                return Products.First().QpdId;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
