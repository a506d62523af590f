// Stand-in for BelviLix for AutoCAD, the ductwork add-in that MagiComUtils talks to; it is a host
// program and is not rebuilt. It keeps what a caller (the example host or a test) tells it: whether
// it is loaded, its version, whether a project is open, the platform settings, the project's
// systems, the ducts with their flows and the parts they join, and the attributes set on parts.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MagiCOM.Host
{
    public class HostSystem
    {
        public string Name { get; set; }

        /// <summary>OUTDOOR, SUPPLY, RETURN, EXHAUST, HEATING or COOLING.</summary>
        public string SystemType { get; set; }
    }

    public class HostDuct
    {
        public string SystemType { get; set; }

        /// <summary>Zero until the ductwork has been balanced.</summary>
        public double AirFlow { get; set; }

        public double PressureDrop { get; set; }

        /// <summary>Handle of the part the duct is joined to, if any.</summary>
        public string ConnectedPartHandle { get; set; }
    }

    public static class MagiComHost
    {
        public static bool Loaded { get; set; }

        public static int Version { get; set; } = 20230000;

        public static bool ProjectLoaded { get; set; }

        public static Dictionary<string, string> PlatformSettings { get; } = new Dictionary<string, string>();

        public static List<HostSystem> Systems { get; } = new List<HostSystem>();

        /// <summary>Ducts by their handle in the drawing.</summary>
        public static Dictionary<string, HostDuct> Ducts { get; } = new Dictionary<string, HostDuct>();

        public static Dictionary<string, Dictionary<string, string>> PartAttributes { get; } = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>The answer of the product properties dialog.</summary>
        public static bool ProductPropertiesAccepted { get; set; } = true;

        /// <summary>Adds a duct entity to the active drawing and returns its handle.</summary>
        public static string AddDuct(HostDuct duct)
        {
            string handle = CADApplication.DocumentManager.MdiActiveDocument.Database.Add(new Entity()).Handle.ToString();
            Ducts[handle] = duct;
            return handle;
        }

        /// <summary>Adds a part entity to the active drawing and returns its handle.</summary>
        public static string AddPart(string name)
        {
            string handle = CADApplication.DocumentManager.MdiActiveDocument.Database.Add(new Entity()).Handle.ToString();
            SetPartAttribute(handle, "Name", name);
            return handle;
        }

        public static void SetPartAttribute(string handle, string name, string value)
        {
            if (!PartAttributes.ContainsKey(handle))
                PartAttributes[handle] = new Dictionary<string, string>();
            PartAttributes[handle][name] = value;
        }

        public static void Reset()
        {
            Loaded = ProjectLoaded = false;
            ProductPropertiesAccepted = true;
            PlatformSettings.Clear();
            Systems.Clear();
            Ducts.Clear();
            PartAttributes.Clear();
        }
    }
}
