using System;
using System.IO;
using System.Windows.Media;

namespace BelviLix.Plugins.Models.CustomerData
{
    /// <summary>
    /// What one manufacturer's plug-in tells the shared AHU framework about itself: names, keys,
    /// the drawing record names, the web tool addresses and the session.
    /// </summary>
    public class CustomerData
    {
        // WPF values are kept untyped, so the class loads where WPF is absent.
        private object supplySystemColor, outdoorSystemColor, extractSystemColor, exhaustSystemColor;

        public string BaseKey { get; set; }
        public Guid ApplicationGuid { get; set; }
        public string ApplicationName { get; set; }
        public string Version { get; set; }
        public string ApplicationId { get; set; }
        public string ManufacturerName { get; set; }
        public string DimensioningSoftwareName { get; set; }
        public string ApplicationKey { get; set; }
        public string ClientId { get; set; }
        public string ClientKey { get; set; }
        public string CloudClientCryptoKey { get; set; }
        public string RegistryFolder { get; set; }
        public string XMLDownloadUrl { get; set; }
        public string WebApplicationUrl { get; set; }
        public string LogOutAddress { get; set; }
        public Guid SessionGuid { get; set; }

        public CustomerSpecificData CustomerSpecificData { get; } = new CustomerSpecificData();

        public string ApplicationNameAndVersion => ApplicationName + " " + Version;

        public string XRecordApplicationName
        {
            get { return CustomerSpecificData.XRecordApplicationName; }
            set { CustomerSpecificData.XRecordApplicationName = value; }
        }

        public string XRecordVariableName
        {
            get { return CustomerSpecificData.XRecordVariableName; }
            set { CustomerSpecificData.XRecordVariableName = value; }
        }

        /// <summary>The manufacturer's image; the install dialog shows it as its icon.</summary>
        public ImageSource DialogManufacturerImage
        {
            get { return CustomerSpecificData.DialogIcon; }
            set { CustomerSpecificData.DialogIcon = value; }
        }

        /// <summary>Customer colours of the duct systems; null keeps the system's default.</summary>
        public Color? SupplySystemColor { get { return (Color?)supplySystemColor; } set { supplySystemColor = value; } }
        public Color? OutdoorSystemColor { get { return (Color?)outdoorSystemColor; } set { outdoorSystemColor = value; } }
        public Color? ExtractSystemColor { get { return (Color?)extractSystemColor; } set { extractSystemColor = value; } }
        public Color? ExhaustSystemColor { get { return (Color?)exhaustSystemColor; } set { exhaustSystemColor = value; } }

        public static CustomerData CreateCustomerData(string baseKey, string applicationGuid, string applicationName, string version,
            string applicationId, string dimensioningSoftwareName, string applicationKey, string clientId, string clientKey)
        {
            var customerData = new CustomerData
            {
                BaseKey = baseKey,
                ManufacturerName = baseKey,
                ApplicationGuid = Guid.Parse(applicationGuid),
                ApplicationName = applicationName,
                Version = version,
                ApplicationId = applicationId,
                DimensioningSoftwareName = dimensioningSoftwareName,
                ApplicationKey = applicationKey,
                ClientId = clientId,
                ClientKey = clientKey
            };
            CustomerSpecificData.ApplicationTempFolder = Path.Combine(Path.GetTempPath(), baseKey);
            return customerData;
        }

        /// <summary>The partial menu of the plug-in, in the user's application data folder.</summary>
        public string GetCUIXFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), BaseKey, BaseKey + ".cuix");
        }

        /// <summary>Deletes the files the plug-in left in its temporary folder.</summary>
        public void ApplicationTempFilesClear()
        {
            if (Directory.Exists(CustomerSpecificData.ApplicationTempFolder))
                foreach (string file in Directory.GetFiles(CustomerSpecificData.ApplicationTempFolder))
                    File.Delete(file);
        }
    }

    /// <summary>
    /// The data of the manufacturer whose plug-in is running that the framework's dialogs and
    /// drawing records use.
    /// </summary>
    public class CustomerSpecificData
    {
        private static object dialogIcon;

        public static ImageSource DialogIcon { get { return (ImageSource)dialogIcon; } set { dialogIcon = value; } }

        /// <summary>Where downloaded files such as DXF drawings are kept.</summary>
        public static string ApplicationTempFolder { get; set; } = Path.GetTempPath();

        public string XRecordApplicationName { get; set; }

        public string XRecordVariableName { get; set; }

        public static string GetApplicationTempFilePath(string fileName)
        {
            return Path.Combine(ApplicationTempFolder, fileName);
        }
    }
}
