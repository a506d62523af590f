// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): the graphics system that a preview
// draws into a window with: a device on the window, a model and a view. It keeps what it is
// given and renders nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD
{
    public sealed class UniqueString
    {
        private UniqueString(string value) { Value = value; }

        private string Value { get; }

        public static UniqueString Intern(string value) => new UniqueString(value);
    }
}

namespace Autodesk.AutoCAD.GraphicsSystem
{
    /// <summary>What a graphics kernel must be able to do.</summary>
    public class KernelDescriptor
    {
        private readonly List<UniqueString> _requirements = new List<UniqueString>();

        public void addRequirement(UniqueString capability) => _requirements.Add(capability);
    }

    public class GraphicsKernel
    {
        internal GraphicsKernel() { }
    }

    /// <summary>A document's graphics manager: makes the devices and models of its kernels.</summary>
    public class Manager
    {
        internal Manager() { }

        public static GraphicsKernel AcquireGraphicsKernel(KernelDescriptor descriptor) => new GraphicsKernel();

        public Device CreateAutoCADDevice(GraphicsKernel kernel, IntPtr hwnd) => new Device();

        public Model CreateAutoCADModel(GraphicsKernel kernel) => new Model();
    }

    /// <summary>Draws its views into a window.</summary>
    public class Device : IDisposable
    {
        private readonly List<View> _views = new List<View>();

        internal Device() { }

        public bool Add(View view)
        {
            _views.Add(view);
            return true;
        }

        public bool Erase(View view) => _views.Remove(view);

        public void OnSize(Size size) { }

        public void Update() { }

        public void Dispose() { }
    }

    /// <summary>Holds what its views show.</summary>
    public class Model : IDisposable
    {
        internal Model() { }

        public void Dispose() { }
    }

    public class View : IDisposable
    {
        private readonly List<Drawable> _drawables = new List<Drawable>();

        public VisualStyle VisualStyle { get; set; }

        public Point3d Position { get; private set; } = new Point3d(0, 0, 1);

        public Point3d Target { get; private set; }

        public Vector3d UpVector { get; private set; } = new Vector3d(0, 1, 0);

        public double FieldWidth { get; private set; } = 1;

        public double FieldHeight { get; private set; } = 1;

        /// <summary>The box last zoomed to.</summary>
        internal Extents3d ZoomedExtents { get; private set; }

        public bool Add(Drawable drawable, Model model)
        {
            _drawables.Add(drawable);
            return true;
        }

        public void EraseAll() => _drawables.Clear();

        public void SetView(Point3d position, Point3d target, Vector3d upVector, double fieldWidth, double fieldHeight)
        {
            Position = position;
            Target = target;
            UpVector = upVector;
            FieldWidth = fieldWidth;
            FieldHeight = fieldHeight;
        }

        public void ZoomExtents(Point3d min, Point3d max) => ZoomedExtents = new Extents3d(min, max);

        public void Zoom(double factor) { }

        public void Orbit(double x, double y) { }

        public void Dolly(double x, double y, double z) { }

        public void Invalidate() { }

        public void Update() { }

        public void Dispose() { }
    }
}
