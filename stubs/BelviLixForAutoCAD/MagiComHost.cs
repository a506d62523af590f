// Stand-in for BelviLix for AutoCAD, the ductwork add-in that MagiComUtils talks to; it is a host
// program and is not rebuilt. It keeps what a caller (the example host or a test) tells it: whether
// it is loaded, its version, whether a project is open, the platform settings, the project's
// systems, the ducts with their flows and the parts they join, and the attributes set on parts.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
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
            string handle = AddEntity();
            Ducts[handle] = duct;
            return handle;
        }

        /// <summary>Adds a part entity to the active drawing and returns its handle.</summary>
        public static string AddPart(string name)
        {
            string handle = AddEntity();
            SetPartAttribute(handle, "Name", name);
            return handle;
        }

        /// <summary>Appends an entity, a line of no length, to the current space of the active drawing.</summary>
        private static string AddEntity()
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var entity = new Line(new Point3d(0, 0, 0), new Point3d(0, 0, 0));
                ((BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(entity);
                transaction.AddNewlyCreatedDBObject(entity, true);
                transaction.Commit();
                return entity.Handle.ToString();
            }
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
