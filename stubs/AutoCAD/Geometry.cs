// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): the geometry values the plug-in
// passes around. Only a translation matrix is kept; nothing is computed with them.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }

        public double X { get; }

        public double Y { get; }
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>A 4x4 matrix in row order, as AutoCAD gives it.</summary>
    public struct Matrix3d
    {
        private readonly double[] _values;

        public Matrix3d(double[] values) { _values = values; }

        public static Matrix3d Identity => Displacement(new Vector3d(0, 0, 0));

        public static Matrix3d Displacement(Vector3d vector) =>
            new Matrix3d(new double[] { 1, 0, 0, vector.X, 0, 1, 0, vector.Y, 0, 0, 1, vector.Z, 0, 0, 0, 1 });

        public double[] ToArray() => (double[])(_values ?? Identity._values).Clone();
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum VisualStyleType { Flat, FlatWithEdges, Gouraud, GouraudWithEdges, Wireframe2D, Wireframe3D, Hidden, Basic, Realistic, Conceptual }

    public class VisualStyle
    {
        public VisualStyle(VisualStyleType type) { Type = type; }

        public VisualStyleType Type { get; set; }
    }

    /// <summary>What a graphics system view can show; every database object is one.</summary>
    public abstract class Drawable
    {
    }
}
