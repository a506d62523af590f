using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.Models.AHU;
using MagiCOM.Host;
using static BelviLix.Plugins.MagiDefines;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.MagiCOM
{
    /// <summary>
    /// Reaches BelviLix for AutoCAD, the ductwork add-in: whether it and a project are loaded,
    /// its platform settings, systems, ducts and part attributes.
    /// </summary>
    public class MagiComUtils
    {
        private static readonly MagiComUtils instance = new MagiComUtils();

        public static MagiComUtils GetMagiComUtilsInstance()
        {
            return instance;
        }

        /// <summary>True when the add-in is loaded in at least the given version (yyyymmdd).</summary>
        public bool IsBelviLixLoaded(int minimumVersion)
        {
            return MagiComHost.Loaded && MagiComHost.Version >= minimumVersion;
        }

        /// <summary>
        /// True when the add-in is loaded and has a project open; otherwise, with showMessage, the
        /// command line says what is missing.
        /// </summary>
        public bool IsBelviLixAndProjectLoaded(int minimumVersion, bool showMessage)
        {
            bool loaded = IsBelviLixLoaded(minimumVersion) && MagiComHost.ProjectLoaded;
            if (!loaded && showMessage && CADApplication.DocumentManager.MdiActiveDocument != null)
                CADApplication.DocumentManager.MdiActiveDocument.Editor.WriteMessage(IsBelviLixLoaded(minimumVersion)
                    ? "\nNo BelviLix project is open." : "\nBelviLix for AutoCAD is not loaded.");
            return loaded;
        }

        public PlatformSettings ReadPlatformSettings()
        {
            var settings = new PlatformSettings { BelviLix = IsBelviLixLoaded(0) };
            foreach (var setting in MagiComHost.PlatformSettings)
                settings.Values[setting.Key] = setting.Value;
            return settings;
        }

        public void SetPartAttribute(string handle, string name, string value)
        {
            MagiComHost.SetPartAttribute(handle, name, value);
        }

        /// <summary>The add-in keeps no custom extents for parts, so the entity's own are used.</summary>
        public bool GetPartCustomExtents(string handle, ref Point3D minPoint, ref Point3D maxPoint)
        {
            return false;
        }

        public List<BelviLixProjectSystem> GetSystems(params EWA_SystemType[] systemTypes)
        {
            return MagiComHost.Systems.Select(s => new BelviLixProjectSystem { Name = s.Name, SystemType = ToSystemType(s.SystemType) })
                .Where(s => systemTypes.Contains(s.SystemType)).ToList();
        }

        /// <summary>The duct with the given handle, or null when the handle is no duct.</summary>
        public AhuDuctwork GetDuct(string handle)
        {
            return MagiComHost.Ducts.TryGetValue(handle, out HostDuct duct)
                ? new AhuDuctwork { SystemType = ToSystemType(duct.SystemType), AirFlow = duct.AirFlow, PressureDrop = duct.PressureDrop } : null;
        }

        /// <summary>Handles of the ducts joined to the part.</summary>
        public List<string> GetConnectedDucts(string partHandle)
        {
            return MagiComHost.Ducts.Where(d => d.Value.ConnectedPartHandle == partHandle).Select(d => d.Key).ToList();
        }

        public string AddPart(string name)
        {
            return MagiComHost.AddPart(name);
        }

        public bool SelectProductProperties()
        {
            return MagiComHost.ProductPropertiesAccepted;
        }

        private static EWA_SystemType ToSystemType(string systemType)
        {
            return System.Enum.TryParse(systemType, out EWA_SystemType value) ? value : EWA_SystemType.UNDEFINED;
        }
    }
}
