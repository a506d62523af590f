using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Windows;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.CAD.Utils;
using Xunit;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Tests.CAD
{
    public class CadHelpersTests
    {
        private static string NewEntityHandle()
        {
            var document = CADApplication.DocumentManager.Add(null);
            document.Database.Add(new Entity());
            return ACADUtils.GetLastObjectId().Handle.ToString();
        }

        [Fact]
        public void XDataReadsBackWhatWasSet()
        {
            var handle = NewEntityHandle();

            Assert.True(XDataUtils.SetXData(handle, "OtherApp", "Parent", "1F"));
            Assert.True(XDataUtils.SetXData(handle, "TalneFenBelviLixPlugin", "Parent", "2A"));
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
            Assert.False(AcadHandlesList.IsRealAcadHandle("FFFF"));
            Assert.False(AcadHandlesList.IsRealAcadHandle("not-a-handle"));
            Assert.False(AcadHandlesList.IsRealAcadHandle(string.Empty));
            Assert.False(XDataUtils.SetXData("FFFF", "App", "Name", "Value"));
            Assert.Null(XDataUtils.GetXData("FFFF", "App", "Name"));
        }

        [Fact]
        public void CreateRibbonAddsButtonsCarryingTheirCommandsToOneSharedTab()
        {
            ComponentManager.Ribbon = new RibbonControl();
            ComponentManager.Ribbon.Tabs.Add(new RibbonTab { Id = "HOME" });
            RibbonApplication.TabOrderFile = Path.GetTempFileName();
            File.WriteAllText(RibbonApplication.TabOrderFile, "5");

            new RibbonApplication(new Ribbon { Commands = { new RibbonCommand("IMPORT", "1", "Import", "", "", null, null, null, -1), new RibbonCommand("VIEW", "2", "View", "", "", null, null, null, 0) } }).CreateRibbon();
            new RibbonApplication(new Ribbon { Commands = { new RibbonCommand("OTHER", "3", "Other", "", "", null, null, null, -1) } }).CreateRibbon();

            var tab = ComponentManager.Ribbon.FindTab(RibbonApplication.PluginsTabId);
            Assert.Equal(2, ComponentManager.Ribbon.Tabs.Count);
            Assert.Equal(new[] { "VIEW", "IMPORT" }, tab.Panels[0].Source.Items.Cast<RibbonButton>().Select(b => b.CommandParameter));
            Assert.Equal("OTHER", ((RibbonButton)tab.Panels[1].Source.Items[0]).Name);

            ComponentManager.Ribbon.Tabs.Move(1, 0);
            RibbonApplication.SaveTabOrderInfo();
            ComponentManager.Ribbon = new RibbonControl();
            ComponentManager.Ribbon.Tabs.Add(new RibbonTab { Id = "HOME" });
            new RibbonApplication(new Ribbon()).CreateRibbon();
            RibbonApplication.ActivatePluginsTab();

            Assert.Equal(RibbonApplication.PluginsTabId, ComponentManager.Ribbon.Tabs[0].Id);
            Assert.Same(ComponentManager.Ribbon.Tabs[0], ComponentManager.Ribbon.ActiveTab);
        }
    }
}
