using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD.AHU
{
    /// <summary>
    /// A unit or component placed in the drawing as a block reference. Its data is kept as XML
    /// in the xdata of the reference, under the customer's record names.
    /// </summary>
    public class BaseBelviLixAhu : PluginAhu
    {
        /// <summary>Handle of the block reference, empty until the unit is placed.</summary>
        public string Handle { get; set; }

        public string MagiPartType { get; set; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public List<AhuInstance> Instances { get; set; } = new List<AhuInstance>();

        [XmlIgnore]
        public bool DxfBlockCreatedOnce { get; set; }

        /// <summary>Places the unit at its insertion point.</summary>
        public Matrix3D GetTransformationMatrix()
        {
            var matrix = Matrix3D.Identity;
            matrix.Translate(new Vector3D(X, Y, Z));
            return matrix;
        }

        /// <summary>
        /// Inserts a reference to the unit's block, unless its handle is already in the drawing,
        /// saves the unit with it and makes it the parent of its components. False when there is
        /// no drawing or no block.
        /// </summary>
        public bool Install()
        {
            if (CADApplication.DocumentManager.MdiActiveDocument == null)
                return false;

            if (!AcadHandlesList.IsRealAcadHandle(Handle))
                Handle = ACADUtils.InsertDxfBlockReference(DxfFileName ?? ID + ".dxf", new Point3d(X, Y, Z));
            if (string.IsNullOrEmpty(Handle))
                return false;
            foreach (var component in Childs.OfType<BelviLixAhuComponent>())
                component.ParentHandle = Handle;
            SaveAhu();
            return true;
        }

        /// <summary>Writes the unit to the xdata of its block reference.</summary>
        public bool SaveAhu()
        {
            var writer = new StringWriter();
            Serializer.Serialize(writer, this);
            return XDataUtils.SetXData(Handle, CustomerData.XRecordApplicationName, CustomerData.XRecordVariableName, writer.ToString());
        }

        /// <summary>Reads the unit saved with the entity, or null when it holds none.</summary>
        public static BaseBelviLixAhu Load(string handle, CustomerData customerData)
        {
            string xml = XDataUtils.GetXData(handle, customerData.XRecordApplicationName, customerData.XRecordVariableName);
            if (string.IsNullOrEmpty(xml))
                return null;
            var ahu = Serializer.Deserialize(new StringReader(xml)) as BaseBelviLixAhu;
            if (ahu != null)
            {
                ahu.Handle = handle;
                ahu.CustomerData = customerData;
            }
            return ahu;
        }

        /// <summary>Erases the block reference from the drawing.</summary>
        public void Remove()
        {
            var id = ACADUtils.GetObjectId(Handle);
            if (id.IsNull)
                return;
            using (var transaction = id.Database.TransactionManager.StartTransaction())
            {
                transaction.GetObject(id, OpenMode.ForWrite).Erase();
                transaction.Commit();
            }
            Handle = null;
        }

        // A serializer made with extra types is not cached by the framework, so it is made once.
        private static XmlSerializer serializer;

        private static XmlSerializer Serializer => serializer ??= new XmlSerializer(typeof(PluginAhu),
            AhuProject.GetKnownTypes().Concat(BelviLixAhu.GetKnownTypes()).ToArray());
    }
}
