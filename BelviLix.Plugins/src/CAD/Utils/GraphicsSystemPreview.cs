using System;
using System.Drawing;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.GraphicsSystem;
using View = Autodesk.AutoCAD.GraphicsSystem.View;

namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// A graphics system view of the document that draws into a window through a device of the
    /// document's graphics manager: it shows the entities added to its model, and the mouse turns
    /// (left button), pans (middle button) and zooms (wheel) it.
    /// </summary>
    public class GraphicsSystemPreview : IDisposable
    {
        private Device device;
        private Model model;
        private View view;
        private Point lastMouse;
        private Extents3d? extents;

        public Document Document { get; private set; }

        /// <summary>Creates the device on the window of the given handle, the model and the view.</summary>
        public void Init(Document document, IntPtr windowHandle)
        {
            Document = document;
            var descriptor = new KernelDescriptor();
            descriptor.addRequirement(Autodesk.AutoCAD.UniqueString.Intern("3D Drawing"));
            var kernel = Manager.AcquireGraphicsKernel(descriptor);
            device = document.GraphicsManager.CreateAutoCADDevice(kernel, windowHandle);
            model = document.GraphicsManager.CreateAutoCADModel(kernel);
            view = new View();
            device.Add(view);
        }

        public void ErasePreview()
        {
            view.EraseAll();
            extents = null;
        }

        public void SetVisualStyle(VisualStyleType visualStyle)
        {
            view.VisualStyle = new VisualStyle(visualStyle);
        }

        /// <summary>Adds the entity; the zoom takes in its own extents.</summary>
        public void AddEntity(Entity entity)
        {
            view.Add(entity, model);
            try
            {
                AddExtents(entity.GeometricExtents);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                // AutoCAD gives no extents for an entity without geometry; it adds nothing to zoom to.
            }
        }

        /// <summary>Adds the entity with the extents to zoom to, in drawing coordinates.</summary>
        public void AddEntity(Entity entity, Point3D min, Point3D max)
        {
            view.Add(entity, model);
            AddExtents(new Extents3d(new Point3d(min.X, min.Y, min.Z), new Point3d(max.X, max.Y, max.Z)));
        }

        /// <summary>
        /// Looks along the given direction at where the view looks now, with Z up, or Y when
        /// looking along Z.
        /// </summary>
        public void SetView(Vector3D direction)
        {
            Point3d target = view.Target;
            var position = new Point3d(target.X - direction.X, target.Y - direction.Y, target.Z - direction.Z);
            var up = direction.X == 0 && direction.Y == 0 ? new Vector3d(0, 1, 0) : new Vector3d(0, 0, 1);
            view.SetView(position, target, up, view.FieldWidth, view.FieldHeight);
        }

        /// <summary>Zooms to the extents of all that was added.</summary>
        public void ZoomExtents()
        {
            var box = extents ?? new Extents3d();
            view.ZoomExtents(box.MinPoint, box.MaxPoint);
        }

        public void ZoomView(double factor)
        {
            view.Zoom(factor);
        }

        public void RefreshView()
        {
            view.Invalidate();
            view.Update();
        }

        public void OnSizeChanged(Size size)
        {
            device.OnSize(size);
            RefreshView();
        }

        public void OnMouseDown(bool left, bool middle, bool right, Point location)
        {
            lastMouse = location;
        }

        public void OnMouseUp(bool left, bool middle, bool right, Point location)
        {
            lastMouse = location;
        }

        /// <summary>A drag with the left button turns the view, with the middle button pans it.</summary>
        public void OnMouseMove(bool left, bool middle, bool right, Point location, Size clientSize)
        {
            double dx = location.X - lastMouse.X, dy = location.Y - lastMouse.Y;
            if (left && clientSize.Width > 0 && clientSize.Height > 0)
                view.Orbit(Math.PI * dx / clientSize.Width, Math.PI * dy / clientSize.Height);
            else if (middle)
                view.Dolly(-dx, dy, 0);
            lastMouse = location;
            if (left || middle)
                RefreshView();
        }

        /// <summary>Each wheel notch (120) zooms by a tenth.</summary>
        public void OnMouseWheel(int delta)
        {
            view.Zoom(Math.Pow(1.1, delta / 120.0));
            RefreshView();
        }

        private void AddExtents(Extents3d added)
        {
            if (extents.HasValue)
                added.AddExtents(extents.Value);
            extents = added;
        }

        /// <summary>Releases the view, the model and the device; a second call does nothing.</summary>
        public void Dispose()
        {
            if (view == null)
                return;
            device.Erase(view);
            view.Dispose();
            model.Dispose();
            device.Dispose();
            view = null;
        }
    }
}
