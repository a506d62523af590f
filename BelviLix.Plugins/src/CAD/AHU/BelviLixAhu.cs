using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD.AHU
{
    /// <summary>A whole air handling unit placed in the drawing.</summary>
    public class BelviLixAhu : BaseBelviLixAhu
    {
        public const string AirHandlingUnitPartType = "Air Handling Unit";

        /// <summary>Handle of another placed unit with the same ID.</summary>
        public string RelatedAhusHandle { get; set; }

        public bool MZonesVisible { get; set; }

        public List<string> MaintenanceZoneHandles { get; set; } = new List<string>();

        /// <summary>The part attribute or xdata name that links an air device to its unit.</summary>
        public string ParentAhuAttributeName => "ParentAhuHandle";

        public static List<Type> GetKnownTypes()
        {
            return new List<Type> { typeof(BaseBelviLixAhu), typeof(BelviLixAhu), typeof(BelviLixAhuComponent) };
        }

        public void InitializeProperties()
        {
            MagiPartType = AirHandlingUnitPartType;
        }

        /// <summary>True when BelviLix for AutoCAD has ducts joined to the unit.</summary>
        public bool IsConnectedToDucts()
        {
            return MagiComUtils.GetMagiComUtilsInstance().GetConnectedDucts(Handle).Count > 0;
        }

        /// <summary>True when every duct joined to the unit has its airflow from balancing.</summary>
        public bool IsCalculated()
        {
            var utils = MagiComUtils.GetMagiComUtilsInstance();
            return utils.GetConnectedDucts(Handle).All(handle => utils.GetDuct(handle).AirFlow > 0);
        }

        /// <summary>
        /// Takes the data of the dimensioned unit and keeps its place in the drawing. Its placed
        /// components stay its own until RemoveChildren; the new ones stay with the new unit.
        /// </summary>
        public void Replace(PluginAhu newAhu)
        {
            foreach (var property in typeof(PluginAhu).GetProperties().Where(p => p.CanWrite && p.Name != nameof(Childs)))
                property.SetValue(this, property.GetValue(newAhu));
            var newBelviLixAhu = newAhu as BaseBelviLixAhu;
            if (newBelviLixAhu != null)
            {
                MagiPartType = newBelviLixAhu.MagiPartType;
                Instances = newBelviLixAhu.Instances;
            }
            SaveAhu();
        }

        /// <summary>Erases the placed components; with clearList they also leave the unit.</summary>
        public void RemoveChildren(bool clearList)
        {
            foreach (var component in Childs.OfType<BaseBelviLixAhu>())
                component.Remove();
            if (clearList)
                Childs.Clear();
        }

        /// <summary>
        /// Draws the service space in front of the unit as a closed polyline of its own: as wide
        /// and as deep as the unit's extents, against its side where Y is smallest, at their lowest Z.
        /// </summary>
        public void ShowMaintenanceZones()
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var extents = ((Entity)transaction.GetObject(Utils.ACADUtils.GetObjectId(Handle), OpenMode.ForRead)).GeometricExtents;
                Point3d min = extents.MinPoint, max = extents.MaxPoint;
                double front = 2 * min.Y - max.Y;
                var zone = new Polyline { Elevation = min.Z };
                zone.AddVertexAt(0, new Point2d(min.X, min.Y), 0, 0, 0);
                zone.AddVertexAt(1, new Point2d(max.X, min.Y), 0, 0, 0);
                zone.AddVertexAt(2, new Point2d(max.X, front), 0, 0, 0);
                zone.AddVertexAt(3, new Point2d(min.X, front), 0, 0, 0);
                zone.Closed = true;
                var space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                MaintenanceZoneHandles.Add(space.AppendEntity(zone).Handle.ToString());
                transaction.AddNewlyCreatedDBObject(zone, true);
                transaction.Commit();
            }
            MZonesVisible = true;
            SaveAhu();
        }

        public void HideMaintenanceZones()
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                foreach (string handle in MaintenanceZoneHandles.Where(Utils.AcadHandlesList.IsRealAcadHandle))
                    transaction.GetObject(Utils.ACADUtils.GetObjectId(handle), OpenMode.ForWrite).Erase();
                transaction.Commit();
            }
            MaintenanceZoneHandles.Clear();
            MZonesVisible = false;
            SaveAhu();
        }
    }
}
