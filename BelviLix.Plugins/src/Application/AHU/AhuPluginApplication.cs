using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Autodesk.AutoCAD.EditorInput;
using BelviLix.Plugins.Application.Telemetry;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.ConnectionModule;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.Models.Ventilation;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.Application.AHU
{
    /// <summary>
    /// The commands every manufacturer's AHU plug-in shares: import a unit file, update placed
    /// units with what the dimensioning software gives back, view them. The platform's
    /// application shows the dialogs and places the products.
    /// </summary>
    public abstract class AhuPluginApplication
    {
        /// <summary>The manufacturer's dimensioning software, set by the plug-in when it starts.</summary>
        public static IConnectorModule ConnectorModule { get; set; }

        public PlatformSettings PlatformSettings { get; set; }

        public CustomerData CustomerData { get; set; }

        public abstract AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData, bool separateInletAndOutlet);

        public abstract bool OpenUpdateDialog(List<PluginAhu> originalAhus, AhuProject projectOut, CustomerData customerData);

        public abstract void CommandViewAhu(CustomerData customerData);

        protected abstract bool MapComponentsToAhu(PluginAhu selectedAhu, PluginAhu newAhu);

        /// <summary>
        /// Asks for a unit file of the dimensioning software and reads it with the known types;
        /// null when the user cancels. The DXF drawings of the units, their components and the air
        /// devices, next to the file, are copied to the temporary folder the products are drawn from.
        /// </summary>
        public virtual AhuProject CommandImportAhu(CustomerData customerData, List<Type> knownTypes)
        {
            var result = CADApplication.DocumentManager.MdiActiveDocument.Editor.GetFileNameForOpen(
                new PromptOpenFileOptions("Select " + customerData.DimensioningSoftwareName + " air handling unit file") { Filter = "AHU files (*.xml)|*.xml" });
            if (result.Status != PromptStatus.OK)
                return null;

            AhuProject project = AhuProject.FromXml(File.ReadAllText(result.StringResult), knownTypes);
            Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder);
            var ahus = project.Ahus.SelectMany(a => new[] { a }.Concat(a.Childs)).ToList();
            ahus.ForEach(a => a.CustomerData = customerData);
            var airDevices = project.AirDevices.Concat(project.Ahus.SelectMany(a => a.AirDevices));
            foreach (string dxfFileName in ahus.Select(a => a.DxfFileName).Concat(airDevices.Select(d => d.DxfFileName)))
            {
                string dxfFile = string.IsNullOrEmpty(dxfFileName) ? null : Path.Combine(Path.GetDirectoryName(result.StringResult), dxfFileName);
                if (File.Exists(dxfFile))
                    File.Copy(dxfFile, CustomerSpecificData.GetApplicationTempFilePath(dxfFileName), true);
            }
            return project;
        }

        /// <summary>
        /// Pairs each placed unit with the dimensioned one of its system, maps the components to it
        /// and lets the user confirm the update.
        /// </summary>
        public bool CommandUpdateAhuPost(AhuProject project, AhuProject updatedProject, CustomerData customerData)
        {
            foreach (PluginAhu newAhu in updatedProject.Ahus)
            {
                newAhu.CustomerData = customerData;
                if (newAhu.UpdateAction == UpdateActions.None)
                    newAhu.UpdateAction = UpdateActions.Update;
            }
            foreach (PluginAhu ahu in project.Ahus)
                MapComponentsToAhu(ahu, FindPairBySystemType(ahu, updatedProject.Ahus));
            return OpenUpdateDialog(project.Ahus, updatedProject, customerData);
        }

        /// <summary>
        /// The unit of the same system type, or the first one when none has it.
        /// </summary>
        public PluginAhu FindPairBySystemType(PluginAhu ahu, List<PluginAhu> ahus)
        {
            return ahus.FirstOrDefault(a => a.SystemType == ahu.SystemType) ?? ahus.FirstOrDefault();
        }

        /// <summary>Places the unit or component in the drawing; false when it could not be.</summary>
        public bool InstallProduct(PluginAhu ahu)
        {
            var product = ahu as BaseBelviLixAhu;
            return product != null && product.Install();
        }

        /// <summary>
        /// The unit's components that come from the BelviLix product database, as air devices to
        /// insert with the ductwork.
        /// </summary>
        public List<AirDevice> CreateMcDatabaseComponentList(PluginAhu ahu)
        {
            return ahu.Childs.Where(c => c.IsMcDatabaseProduct).Select(c => new AirDevice { Name = c.Name, McDbId = c.McDbId, DxfFileName = c.DxfFileName, SystemName = c.SystemType }).ToList();
        }

        public void UpdateStatistics(PluginAhu ahu)
        {
            TelemetryFactory.TrackEvent("AhuUpdate", ahu.ID + " " + ahu.UpdateAction);
        }

        /// <summary>Fans among the air devices are roof fans.</summary>
        public void SetDeviceTypeForRoofFan(List<AirDevice> airDevices)
        {
            foreach (AirDevice airDevice in airDevices.Where(d => d is Fan))
                airDevice.DeviceType = AirDeviceType.RoofFan;
        }

        /// <summary>
        /// Run first by every command: refreshes the platform settings. True when the command must
        /// stop, as when no drawing is open.
        /// </summary>
        protected bool CommandPreOperations()
        {
            PlatformSettings = PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
            return CADApplication.DocumentManager.MdiActiveDocument == null;
        }

        public void ShowException(Exception ex)
        {
            MessageBox.Show(ex.Message, CustomerData?.ApplicationNameAndVersion);
        }

        public static string GetAssemblyPluginVersion<T>()
        {
            return typeof(T).Assembly.GetName().Version.ToString();
        }

        public static string GetApplicationId<T>() => GetAssemblyMetadata<T>("ApplicationId");

        public static string GetClientId<T>() => GetAssemblyMetadata<T>("ClientId");

        public static string GetClientKey<T>() => GetAssemblyMetadata<T>("ClientKey");

        /// <summary>The value the plug-in assembly carries under the key, or null.</summary>
        private static string GetAssemblyMetadata<T>(string key)
        {
            return typeof(T).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(a => a.Key == key)?.Value;
        }
    }
}
