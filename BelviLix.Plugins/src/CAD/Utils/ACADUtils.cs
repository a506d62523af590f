using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.Models.CustomerData;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// Helpers on the active drawing.
    /// </summary>
    public static class ACADUtils
    {
        /// <summary>
        /// The id of the object with this hexadecimal handle in the active drawing, or
        /// ObjectId.Null when the text is no handle or no object has it, or it is erased.
        /// </summary>
        public static ObjectId GetObjectId(string handle)
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument?.Database;
            if (database == null || !long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long value))
                return ObjectId.Null;

            return database.TryGetObjectId(new Handle(value), out ObjectId id) && !id.IsErased ? id : ObjectId.Null;
        }

        /// <summary>
        /// The entity appended last to the current space of the active drawing.
        /// </summary>
        public static ObjectId GetLastObjectId()
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
                return ((BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().LastOrDefault();
        }

        /// <summary>WPF multiplies row vectors and AutoCAD column vectors, so the matrix is transposed.</summary>
        public static Matrix3d DotNetMatrixToAcadMatrix(Matrix3D m)
        {
            return new Matrix3d(new[] { m.M11, m.M21, m.M31, m.OffsetX, m.M12, m.M22, m.M32, m.OffsetY, m.M13, m.M23, m.M33, m.OffsetZ, m.M14, m.M24, m.M34, m.M44 });
        }

        public static Matrix3D AcadMatrixToDotNetMatrix(Matrix3d matrix)
        {
            double[] a = matrix.ToArray();
            return new Matrix3D(a[0], a[4], a[8], a[12], a[1], a[5], a[9], a[13], a[2], a[6], a[10], a[14], a[3], a[7], a[11], a[15]);
        }

        /// <summary>The DXF file's name without the characters a block name can't hold.</summary>
        public static string GetSafeBlockNameFromDxfFileName(string dxfFileName)
        {
            string name = Path.GetFileNameWithoutExtension(dxfFileName);
            return new string(name.Select(c => "<>/\\\":;?*|,=`".IndexOf(c) >= 0 ? '_' : c).ToArray());
        }

        /// <summary>Handle of the block definition with the name, or an empty string.</summary>
        public static string FindBlockByName(string blockName)
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                return blocks.Has(blockName) ? blocks[blockName].Handle.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Reads the DXF file into the block definition of that name, and returns its handle; an
        /// empty string when there is no file.
        /// </summary>
        public static string InsertDxfBlock(string dxfFileName, string blockName)
        {
            if (!File.Exists(dxfFileName))
                return string.Empty;
            using (var source = new Database(false, true))
            {
                source.DxfIn(dxfFileName, null);
                return CADApplication.DocumentManager.MdiActiveDocument.Database.Insert(blockName, source, false).Handle.ToString();
            }
        }

        /// <summary>
        /// Adds a reference to the block of the DXF file, read from the temporary folder when the
        /// drawing has no block of that name yet, to the current space. Its handle, or an empty
        /// string when there is no block.
        /// </summary>
        public static string InsertDxfBlockReference(string dxfFileName, Point3d position)
        {
            string blockName = GetSafeBlockNameFromDxfFileName(dxfFileName);
            string blockHandle = FindBlockByName(blockName);
            if (!AcadHandlesList.IsRealAcadHandle(blockHandle))
                blockHandle = InsertDxfBlock(CustomerSpecificData.GetApplicationTempFilePath(dxfFileName), blockName);
            if (!AcadHandlesList.IsRealAcadHandle(blockHandle))
                return string.Empty;

            var document = CADApplication.DocumentManager.MdiActiveDocument;
            using (var transaction = document.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)transaction.GetObject(document.Database.CurrentSpaceId, OpenMode.ForWrite);
                var reference = new BlockReference(position, GetObjectId(blockHandle));
                string handle = space.AppendEntity(reference).Handle.ToString();
                transaction.AddNewlyCreatedDBObject(reference, true);
                transaction.Commit();
                return handle;
            }
        }

        /// <summary>
        /// Adds an arrow of the given length along the direction at the point: a shaft and two
        /// head lines in the plane of the normal. With flowInside it points into the unit.
        /// </summary>
        public static void CreateArrow(ref List<Entity> entities, Point3D position, Vector3D direction, Vector3D normal, double height, int colorIndex, bool flowInside)
        {
            direction.Normalize();
            Vector3D side = Vector3D.CrossProduct(normal, direction);
            side.Normalize();
            Point3D tail = flowInside ? position + direction * height : position;
            Point3D tip = flowInside ? position : position + direction * height;
            Vector3D back = (tail - tip) / 4;
            entities.Add(NewLine(tail, tip, colorIndex));
            entities.Add(NewLine(tip, tip + back + side * height / 8, colorIndex));
            entities.Add(NewLine(tip, tip + back - side * height / 8, colorIndex));
        }

        /// <summary>The nearest of AutoCAD's seven basic colours.</summary>
        public static short GetACADColorIndexFromRGB(Color color)
        {
            var basic = new[] { Colors.Red, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.Magenta, Colors.White };
            return (short)(1 + Enumerable.Range(0, basic.Length).OrderBy(i =>
                Sq(basic[i].R - color.R) + Sq(basic[i].G - color.G) + Sq(basic[i].B - color.B)).First());
        }

        /// <summary>Makes the world coordinate system current again.</summary>
        public static void RestoreCurrentCoordinateSystem()
        {
            var document = CADApplication.DocumentManager.MdiActiveDocument;
            if (document != null)
                document.Editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
        }

        private static int Sq(int value) => value * value;

        private static Entity NewLine(Point3D start, Point3D end, int colorIndex)
        {
            return new Line(new Point3d(start.X, start.Y, start.Z), new Point3d(end.X, end.Y, end.Z)) { ColorIndex = colorIndex };
        }
    }
}
