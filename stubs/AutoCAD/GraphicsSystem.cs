// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): the graphics system view that a
// preview draws into. It keeps the entities and the view settings it is given and renders nothing.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.GraphicsSystem
{
    public class View : IDisposable
    {
        public List<Entity> Entities { get; } = new List<Entity>();

        public VisualStyleType VisualStyle { get; set; }

        public Vector3d ViewDirection { get; set; }

        public double ZoomFactor { get; private set; } = 1;

        /// <summary>The box last zoomed to.</summary>
        public Extents3d ZoomedExtents { get; private set; }

        public IntPtr Window { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool IsDisposed { get; private set; }

        public void Add(Entity entity) => Entities.Add(entity);

        public void EraseAll() => Entities.Clear();

        public void Zoom(double factor) => ZoomFactor *= factor;

        public void ZoomExtents(Point3d min, Point3d max)
        {
            ZoomedExtents = new Extents3d(min, max);
            ZoomFactor = 1;
        }

        public void Orbit(double x, double y) => ViewDirection = new Vector3d(ViewDirection.X + x, ViewDirection.Y + y, ViewDirection.Z);

        public void Dolly(double x, double y, double z) { }

        public void Invalidate() { }

        public void Update() { }

        public void Dispose() => IsDisposed = true;
    }
}
