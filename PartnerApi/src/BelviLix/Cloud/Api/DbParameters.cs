/*
 * Carries a manufacturer id together with either a class id and database id (optionally with a
 * market area) or a product code, and turns a class id into a prefixed class name.
 */
namespace BelviLix.Cloud.Api
{
    public class DbParameters
    {
        /// <summary>
        /// Shared by every instance, so reassigning it changes the names GetCloudClassName returns
        /// for all objects.
        /// </summary>
        public static string ProductClassPrefix = "C;";
        public DbParameters()
        {
        }
        public DbParameters(
            string manufacturer,
            int classId,
            string marketArea,
            string databaseId)
        {
            ManufacturerGuid = manufacturer;
            MagiQpdSrvClassId = classId;
            MarketArea = marketArea;
            QpdId = databaseId;
        }

        public DbParameters(
            string manufacturerGuid,
            int classId,
            string databaseId)
        {
            ManufacturerGuid = manufacturerGuid;
            MagiQpdSrvClassId = classId;
            QpdId = databaseId;
        }

        /// <summary>
        /// MagiQpdSrvClassId stays 0 here, so a later GetCloudClassName() call without an argument
        /// yields the prefix followed by 0.
        /// </summary>
        public DbParameters(
            string manufacturerGuid,
            string productCodeAll)
        {
            ManufacturerGuid = manufacturerGuid;
            ProductCodeAll = productCodeAll;
        }

        public string ManufacturerGuid { get; set; }

        public string ProductCodeAll { get; set; }

        public int MagiQpdSrvClassId { get; set; }

        public string QpdId { get; set; }

        /// <summary>
        /// Defaults to empty rather than null, so only the four-argument constructor or the setter
        /// gives it another value.
        /// </summary>
        public string MarketArea { get; set; } = string.Empty;

        public string GetCloudClassName(int classId = -1)
        {
            // -1 stands for no argument, so an explicit -1 id is replaced by the stored one; with
            // stored id 7, GetCloudClassName() gives "C;7" and GetCloudClassName(3) gives "C;3".
            if (classId == -1)
                classId = MagiQpdSrvClassId;

            return string.Format("{0}{1}", ProductClassPrefix,
                classId);
        }
    }
}
