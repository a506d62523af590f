/*
 * Exercises the TalneFen AutoCAD plug-in: its declared command names and assembly metadata, the
 * framework import step that reads a unit file, installation of imported units into the drawing,
 * unit selection for validation, and a round trip through the TalneFen web tool. The import runs
 * on an instance made without any constructor, with the file name queued on the editor as if the
 * user had picked it. Placement is checked through the XData written to block references. Tests
 * share the DocumentManager, MagiComHost and the application temp folder, so each adds its own
 * document and clears stale files first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using BelviLix.Plugins.Application.AHU;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.UI;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.TalneFen.ConnectionModule;
using BelviLix.Tests.Plugins;
using LanriRa.ACADApplication;
using MagiCOM.Host;
using Stubs.TalneFenWebTool;
using Xunit;
using static BelviLix.Plugins.MagiDefines;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Tests.TalneFen
{
    // The plug-in's constructor sets a WPF image (PresentationCore), which Mono lacks, so these
    // tests run what it and its commands call without constructing it.
    public class TalneFenPlugInTests
    {
        /// <summary>
        /// Both known-type lists are needed so that BelviLixAhu units and their components
        /// serialize and read back.
        /// </summary>
        private static List<Type> KnownTypes() => AhuProject.GetKnownTypes().Concat(BelviLixAhu.GetKnownTypes()).ToList();

        /// <summary>The framework's import step that TALNEFEN_IMPORT reaches before its type check and dialog.</summary>
        private static AhuProject ImportUpToTheDialog(CustomerData customerData, string file)
        {
            // The queued name answers the editor's file prompt. With null nothing is queued, the
            // prompt yields no file, and the import returns null.
            var document = CADApplication.DocumentManager.Add(null);
            if (file != null)
                document.Editor.FileNames.Enqueue(file);
            // The dynamic method skips visibility checks and emits a non-virtual call, so the base
            // AhuPluginApplication.CommandImportAhu runs even if CustomerAhuPluginApplication
            // overrides it.
            var method = new DynamicMethod("BaseImport", typeof(AhuProject), new[] { typeof(AhuPluginApplication), typeof(CustomerData), typeof(List<Type>) }, typeof(TalneFenPlugInTests).Module, true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Ldarg_2);
            il.Emit(OpCodes.Call, typeof(AhuPluginApplication).GetMethod("CommandImportAhu"));
            il.Emit(OpCodes.Ret);
            // GetUninitializedObject allocates the instance without running any constructor, so
            // every field keeps its default value.
            var application = (AhuPluginApplication)FormatterServices.GetUninitializedObject(typeof(CustomerAhuPluginApplication));
            return (AhuProject)method.Invoke(null, new object[] { application, customerData, KnownTypes() });
        }

        [Fact]
        public void PlugInDeclaresItsThreeCommandsForAutoCAD()
        {
            // Gathers the global names from the CommandMethod attributes on the public methods,
            // keeps the TALNEFEN ones and sorts them so the comparison does not depend on
            // reflection order.
            Assert.Equal(new[] { "TALNEFEN_IMPORT", "TALNEFEN_VALIDATE", "TALNEFEN_VIEW" }, typeof(CustomerAhuPluginApplication).GetMethods()
                .SelectMany(m => m.GetCustomAttributes<CommandMethodAttribute>()).Select(a => a.GlobalName).Where(n => n.StartsWith("TALNEFEN")).OrderBy(n => n));
            // The version and client id are read through the generic type argument, with no
            // instance needed.
            Assert.Equal("1.0.0.0", AhuPluginApplication.GetAssemblyPluginVersion<CustomerAhuPluginApplication>());
            Assert.Equal("YOUR_CLIENT_ID", AhuPluginApplication.GetClientId<CustomerAhuPluginApplication>());
        }

        [Fact]
        public void ImportReadsATalneFenUnitAndItsDrawing()
        {
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            // The temp folder is created if it is missing. other.xml holds a project with a plain
            // PluginAhu, used later to show that import keeps the stored type.
            string folder = Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder).FullName;
            File.WriteAllText(Path.Combine(folder, "other.xml"), new AhuProject { Ahus = { new PluginAhu { ID = "X" } } }.ToXml(KnownTypes()));
            // Removing earlier copies means the install step places drawings copied by this
            // import, not leftovers.
            File.Delete(CustomerSpecificData.GetApplicationTempFilePath("AHU-1.dxf"));
            File.Delete(CustomerSpecificData.GetApplicationTempFilePath("Grille.dxf"));
            MagiComHost.Reset();

            var project = ImportUpToTheDialog(customerData, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "ahu.xml"));
            var imported = Assert.IsType<BelviLixAhu>(project.Ahus.Single());
            Assert.Equal(BelviLixAhu.AirHandlingUnitPartType, imported.MagiPartType);
            Assert.Equal(250, imported.DesignValues.Single().PressureDrop);
            // The imported unit holds the same CustomerData instance that was passed in, not a
            // copy.
            Assert.Same(customerData, imported.CustomerData);

            // What the install dialog's OK runs: the unit and its air device are placed from the copied drawings.
            typeof(CADAhuPluginApplication).GetMethod("InstallProducts", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new CADAhuPluginApplication { CustomerData = customerData }, new object[] { project.Ahus.Select(a => new InstallPluginAhuViewModel(a)).ToList(), InstallViewMode.Install });
            // The last block reference added is taken as the air device. It must differ from the
            // unit and carry the unit's handle as its parent in XData under the customer's
            // application name, while the unit itself has no parent entry.
            var device = CADApplication.DocumentManager.MdiActiveDocument.Database.Objects.OfType<BlockReference>().Last();
            Assert.NotEqual(imported.Handle, device.Handle.ToString());
            Assert.Equal(imported.Handle, XDataUtils.GetXData(device.Handle.ToString(), customerData.XRecordApplicationName, imported.ParentAhuAttributeName));
            Assert.Null(XDataUtils.GetXData(imported.Handle, customerData.XRecordApplicationName, imported.ParentAhuAttributeName));

            // Importing other.xml returns its unit as stored rather than converting it to
            // BelviLixAhu, and an import with no file returns null.
            Assert.IsNotType<BelviLixAhu>(ImportUpToTheDialog(customerData, Path.Combine(folder, "other.xml")).Ahus.Single());
            Assert.Null(ImportUpToTheDialog(customerData, null));
        }

        [Fact]
        public void ValidateFindsNoUnitWhenNonePicked()
        {
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            var document = CADApplication.DocumentManager.Add(null);

            // With no queued selection the call returns null. A selection holding only a Line
            // returns an empty list, so "nothing picked" and "nothing matching" are told apart.
            Assert.Null(BelviLixMgr.SelectBelviLixAhuOrComponent("Select Solribex air handling unit", true, customerData, false, true));
            document.Editor.Selections.Enqueue(new[] { document.Database.Add(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0))) });
            Assert.Empty(BelviLixMgr.SelectBelviLixAhuOrComponent("Select Solribex air handling unit", true, customerData, false, true));
        }

        [Fact]
        public void WebToolDimensionsTheUnitsSent()
        {
            // Disposing the web tool at the end of the using block shuts down its server, even if
            // an assertion fails.
            using (var webTool = new TalneFenWebTool())
            {
                var customerData = AhuFrameworkTests.TalneFenCustomerData();
                // All three addresses point the connector at the local web tool, so dimensioning,
                // download and logout go to it.
                customerData.WebApplicationUrl = webTool.BaseAddress + "CAD2015.aspx";
                customerData.XMLDownloadUrl = webTool.BaseAddress + "Tempfiles/";
                customerData.LogOutAddress = webTool.BaseAddress + "Logout.aspx";
                // A fresh session id is set on the customer data before the connector is used.
                customerData.SessionGuid = Guid.NewGuid();
                var unit = AhuFrameworkTests.Unit("AHU-1", "SUPPLY");
                unit.CustomerData = customerData;
                unit.Ductworks.Add(new AhuDuctwork { SystemType = EWA_SystemType.SUPPLY, AirFlow = 1200, PressureDrop = 230 });
                var connector = new TalneFenWebConnectorModule(KnownTypes());
                bool? success = null;

                // success starts null and is set by the call, so the assertion below can tell a
                // completed round trip from one that never set it.
                var result = connector.OpenDimensioningSoftware(new AhuProject { Ahus = { unit } }, ConnectionMode.NewConnection, ref success, "", "", ".xml");

                Assert.True(success);
                var design = Assert.IsType<BelviLixAhu>(result.Ahus.Single()).DesignValues.Single();
                // The airflow sent from the ductwork (1200) comes back unchanged, while the
                // pressure drop comes back as 250, not the 230 that was sent. No session is left
                // open after the call.
                Assert.Equal(1200, design.AirFlow);
                Assert.Equal(250, design.PressureDrop);
                Assert.Equal(0, webTool.OpenSessions);

                // With the download folder pointing where no result file exists, the call returns
                // null and sets success to false.
                customerData.XMLDownloadUrl = webTool.BaseAddress + "Missing/";
                Assert.Null(connector.OpenDimensioningSoftware(new AhuProject { Ahus = { unit } }, ConnectionMode.NewConnection, ref success, "", "", ".xml"));
                Assert.False(success);
            }
        }
    }
}
