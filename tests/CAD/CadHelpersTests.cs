using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.Windows;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.CAD.Utils;
using Xunit;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Tests.CAD
{
    public class CadHelpersTests
    {
        /// <summary>
        /// Each call adds a new document, so tests don't share entities, and returns the handle of
        /// a line drawn in that document.
        /// </summary>
        private static string NewEntityHandle()
        {
            var document = CADApplication.DocumentManager.Add(null);
            return document.Database.Add(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0))).Handle.ToString();
        }

        [Fact]
        public void XDataReadsBackWhatWasSet()
        {
            var handle = NewEntityHandle();

            Assert.True(XDataUtils.SetXData(handle, "OtherApp", "Parent", "1F"));
            // The same name, Parent, is set under two applications and then overwritten under one:
            // the last value wins for that application, and the other application's value stays.
            Assert.True(XDataUtils.SetXData(handle, "TalneFenBelviLixPlugin", "Parent", "2A"));
            // A value of 300 non-ASCII characters must read back unchanged, so long values are not
            // cut or mangled.
            Assert.True(XDataUtils.SetXData(handle, "TalneFenBelviLixPlugin", "Zone", new string('ä', 300)));
            Assert.True(XDataUtils.SetXData(handle, "TalneFenBelviLixPlugin", "Parent", "2B"));

            Assert.Equal("2B", XDataUtils.GetXData(handle, "TalneFenBelviLixPlugin", "Parent"));
            Assert.Equal(new string('ä', 300), XDataUtils.GetXData(handle, "TalneFenBelviLixPlugin", "Zone"));
            Assert.Equal("1F", XDataUtils.GetXData(handle, "OtherApp", "Parent"));
            Assert.Null(XDataUtils.GetXData(handle, "TalneFenBelviLixPlugin", "Missing"));
        }

        [Fact]
        public void HandlesNotInTheDrawingAreNotFound()
        {
            var handle = NewEntityHandle();

            Assert.True(AcadHandlesList.IsRealAcadHandle(handle));
            // "FFFF" is a well-formed handle that no object in the new drawing has, while the next
            // two cannot be parsed as handles at all; each gives false.
            Assert.False(AcadHandlesList.IsRealAcadHandle("FFFF"));
            Assert.False(AcadHandlesList.IsRealAcadHandle("not-a-handle"));
            Assert.False(AcadHandlesList.IsRealAcadHandle(string.Empty));
            Assert.False(XDataUtils.SetXData("FFFF", "App", "Name", "Value"));
            Assert.Null(XDataUtils.GetXData("FFFF", "App", "Name"));
        }

        [Fact]
        public void PreviewZoomsToTheExtentsOfTheEntitiesThatHaveThem()
        {
            var preview = new GraphicsSystemPreview();
            var document = CADApplication.DocumentManager.Add(null);
            preview.Init(document, IntPtr.Zero);
            var view = (View)typeof(GraphicsSystemPreview).GetField("view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview);

            preview.ErasePreview();
            // The block reference points at a block inserted from an empty database, so it has no
            // extents and is left out of the zoom; only the two lines count.
            preview.AddEntity(new BlockReference(new Point3d(9, 9, 9), document.Database.Insert("Empty", new Database(false, true), false)));
            preview.AddEntity(new Line(new Point3d(1, 2, 0), new Point3d(5, -3, 0)));
            preview.AddEntity(new Line(new Point3d(-4, 0, 1), new Point3d(2, 1, 1)));
            preview.ZoomExtents();

            // Traced from the lines' end points, x runs from -4 to 5, y from -3 to 2 and z from 0
            // to 1.
            Assert.Equal(new Point3d(-4, -3, 0), view.ZoomedExtents.MinPoint);
            Assert.Equal(new Point3d(5, 2, 1), view.ZoomedExtents.MaxPoint);
        }

        // CreateRibbon makes WPF ribbon buttons, which need PresentationCore, so it is not run here.
        [Fact]
        public void PluginsTabIsActivatedAndItsPlaceSaved()
        {
            ComponentManager.Ribbon = new RibbonControl();
            ComponentManager.Ribbon.Tabs.Add(new RibbonTab { Id = "HOME" });
            // The plug-ins tab is inserted at index 0, ahead of HOME, so its saved place must be
            // 0.
            ComponentManager.Ribbon.Tabs.Insert(0, new RibbonTab { Id = RibbonApplication.PluginsTabId });
            RibbonApplication.TabOrderFile = Path.GetTempFileName();

            RibbonApplication.SaveTabOrderInfo();
            RibbonApplication.ActivatePluginsTab();

            // The saved place is the tab's index in the ribbon written as text, and the active tab
            // is that same tab object.
            Assert.Equal("0", File.ReadAllText(RibbonApplication.TabOrderFile));
            Assert.Same(ComponentManager.Ribbon.Tabs[0], ComponentManager.Ribbon.ActiveTab);
        }
    }
}
