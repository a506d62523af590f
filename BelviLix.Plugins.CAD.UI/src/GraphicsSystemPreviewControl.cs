/*
 * A WinForms control that draws nothing itself. It forwards paint, resize, mouse and wheel events
 * to an attached GraphicsSystemPreview, which renders into the control. Nothing is forwarded until
 * SetGSPreview supplies a preview, or while DesignModeUtils reports design mode. The control owns
 * the attached preview and disposes it with itself.
 */
using System;
using System.Windows.Forms;
using BelviLix.Plugins.CAD.Utils;

namespace BelviLix.Plugins.CAD.UI
{
    /// <summary>
    /// PreviewUserControl
    /// 
    /// Event handling
    /// Click reference: http://stackoverflow.com/questions/2635200/c-sharp-is-not-calling-overridden-onclick-of-custom-control
    /// Mouse move reference: http://forums.devx.com/showthread.php?9797-How-to-handle-Mouse-events-in-UserControl
    /// Example: http://social.msdn.microsoft.com/Forums/vstudio/en-US/e0cb8e98-69c3-43c9-b068-07268c032dc5/how-to-handle-mouse-events-in-user-control
    /// </summary>
    public class GraphicsSystemPreviewControl : Control
    {
        /// <summary>
        /// Stays null until SetGSPreview is called; every handler checks for null, so events
        /// arriving earlier only run the base behaviour.
        /// </summary>
        private GraphicsSystemPreview graphicsPreview = null;

        public GraphicsSystemPreviewControl()
        {
        }

        /// <summary>
        /// Set graphics preview
        /// </summary>
        /// <param name="graphicsPreview"></param>
        public void SetGSPreview(GraphicsSystemPreview graphicsPreview)
        {
            // Replacing an earlier preview does not dispose it; only the preview held when the
            // control is disposed gets disposed.
            this.graphicsPreview = graphicsPreview;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    // Each paint message makes the preview redraw; the paint arguments are not
                    // used.
                    graphicsPreview.RefreshView();
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    // Passes the whole control Size, borders included, not the client area.
                    graphicsPreview.OnSizeChanged(Size);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    // Each button is sent as a separate flag, so the preview receives exactly
                    // which button went down. Focus is taken so that later wheel messages, which
                    // WinForms sends to the focused control, reach this control.
                    graphicsPreview.OnMouseDown(e.Button == MouseButtons.Left, e.Button == MouseButtons.Middle, e.Button == MouseButtons.Right, e.Location);
                    Focus();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    graphicsPreview.OnMouseUp(e.Button == MouseButtons.Left, e.Button == MouseButtons.Middle, e.Button == MouseButtons.Right, e.Location);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    // Only this handler also passes the client area size along with the button
                    // state and cursor position.
                    graphicsPreview.OnMouseMove(e.Button == MouseButtons.Left, e.Button == MouseButtons.Middle, e.Button == MouseButtons.Right, e.Location, ClientRectangle.Size);
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (!DesignModeUtils.IsDesignMode)
            {
                if (graphicsPreview != null)
                {
                    // The focused control can get wheel messages while the cursor is elsewhere.
                    // This check zooms only when the cursor is over the control, since e.Location
                    // is in client coordinates.
                    if (ClientRectangle.Contains(e.Location))
                    {
                        // The raw Delta is passed unchanged, usually a multiple of 120 per wheel
                        // notch.
                        graphicsPreview.OnMouseWheel(e.Delta);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the attached preview before the base Control releases its window handle.
            if (graphicsPreview != null)
            {
                graphicsPreview.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
