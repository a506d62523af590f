using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.UI;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.Models.Ventilation;
using BelviLix.Tests.Plugins;
using MagiCOM.Host;
using Xunit;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Tests.CADUI
{
    public class CADAhuPluginApplicationTests
    {
        /// <summary>
        /// Looks the method up by name alone among non-public instance methods: an overloaded name
        /// makes GetMethod throw AmbiguousMatchException, an unknown one gives null and Invoke then
        /// fails. An exception from the method itself arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(CADAhuPluginApplication application, string method, params object[] arguments)
        {
            return typeof(CADAhuPluginApplication).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(application, arguments);
        }

        /// <summary>
        /// Flattens one level only: each unit, then its direct children in order, with one view
        /// model apiece; first (with C1 and D) and then second yield first, C1, D, second.
        /// </summary>
        private static List<InstallPluginAhuViewModel> ViewModels(params PluginAhu[] units)
        {
            return units.SelectMany(a => new[] { a }.Concat(a.Childs)).Select(a => new InstallPluginAhuViewModel(a)).ToList();
        }

        [Fact]
        public void InstallProductsPlacesUnitsComponentsAndAirDevices()
        {
            MagiComHost.Reset();
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder);
            // "0\nEOF\n" is a DXF that holds nothing but its end-of-file marker, enough for a
            // block to be inserted.
            foreach (string dxf in new[] { "A1.dxf", "C1.dxf", "G.dxf", "D.dxf" })
                File.WriteAllText(CustomerSpecificData.GetApplicationTempFilePath(dxf), "0\nEOF\n");
            var document = CADApplication.DocumentManager.Add(null);
            var application = new CADAhuPluginApplication { CustomerData = customerData };
            var first = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent { ID = "C1" }, new BelviLixAhuComponent { ID = "D", McDbId = "db-1", DxfFileName = "D.dxf" });
            var second = AhuFrameworkTests.Unit("A1", "EXHAUST");
            var notSelected = AhuFrameworkTests.Unit("A1", "RETURN");
            notSelected.Selected = false;
            second.AirDevices.Add(new AirDevice { Name = "Grille", DxfFileName = "G.dxf" });
            foreach (var unit in new[] { first, second, notSelected }.SelectMany(a => new[] { a }.Concat(a.Childs)))
                unit.CustomerData = customerData;

            // The unit that is not selected comes after one whose database component is a device.
            Call(application, "InstallProducts", ViewModels(first, notSelected, second), InstallViewMode.Install);

            var references = document.Database.Objects.OfType<BlockReference>().ToList();
            // Five references: first, its components C1 and D, second and second's grille;
            // notSelected adds none even though it sits between them in the list.
            Assert.Equal(5, references.Count);
            Assert.Null(notSelected.Handle);
            Assert.Equal(first.Handle, ((BelviLixAhuComponent)first.Childs[0]).ParentHandle);
            // first and second end up linked both ways: first gets second's handle, and first's
            // handle is stored in second's block.
            Assert.Equal(second.Handle, first.RelatedAhusHandle);
            Assert.Equal(first.Handle, ((BelviLixAhu)BaseBelviLixAhu.Load(second.Handle, customerData)).RelatedAhusHandle);
            // The grille is the last reference inserted, and its extended data under the plug-in's
            // application name points to the exhaust unit that owns it.
            Assert.Equal(second.Handle, XDataUtils.GetXData(references.Last().Handle.ToString(), "TalneFenBelviLixPlugin", "ParentAhuHandle"));
        }

        [Fact]
        public void UpdateKeepsEachUnitInItsBlockWithItsNewDataAndNewComponents()
        {
            MagiComHost.Reset();
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder);
            foreach (string dxf in new[] { "A1.dxf", "C1.dxf", "C2.dxf" })
                File.WriteAllText(CustomerSpecificData.GetApplicationTempFilePath(dxf), "0\nEOF\n");
            var document = CADApplication.DocumentManager.Add(null);
            var application = new CADAhuPluginApplication { CustomerData = customerData };
            var placed = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent { ID = "C1", CustomerData = customerData });
            placed.CustomerData = customerData;
            Call(application, "InstallProducts", ViewModels(placed), InstallViewMode.Install);
            // The dimensioned unit comes back with the placed unit's handle, new design values and a new component.
            var knownTypes = AhuProject.GetKnownTypes().Concat(BelviLixAhu.GetKnownTypes()).ToList();
            // The round trip through XML with the known types of both project and unit gives a
            // separate object, and the cast expects the unit to come back as a BelviLixAhu.
            var updated = (BelviLixAhu)AhuProject.FromXml(new AhuProject { Ahus = { placed } }.ToXml(knownTypes), knownTypes).Ahus[0];
            updated.CustomerData = customerData;
            updated.UpdateAction = UpdateActions.Update;
            updated.DesignValues.Add(new AhuDuctwork { AirFlow = 900 });
            // Childs is replaced wholly, so C1 is not part of the update; C2 is new and is marked
            // Remove.
            updated.Childs = new List<PluginAhu> { new BelviLixAhuComponent { ID = "C2", UpdateAction = UpdateActions.Remove, CustomerData = customerData } };

            // The update dialog's OK, as OpenUpdateDialog runs it.
            placed.Replace(application.FindPairBySystemType(placed, new List<PluginAhu> { updated }));
            // The old components are dropped before the install in Update mode.
            placed.RemoveChildren(true);
            Call(application, "InstallProducts", ViewModels(updated), InstallViewMode.Update);

            // Exactly two references remain, in this order: the unit's block under its old handle,
            // and C2's. C1's block is gone, and no second block was made for the unit.
            Assert.Equal(new[] { placed.Handle, ((BelviLixAhuComponent)updated.Childs[0]).Handle }, document.Database.Objects.OfType<BlockReference>().Select(r => r.Handle.ToString()));
            var read = (BelviLixAhu)BaseBelviLixAhu.Load(placed.Handle, customerData);
            // Single shows that the unit read back holds just the one design value added above,
            // with airflow 900.
            Assert.Equal(900, read.DesignValues.Single().AirFlow);
            Assert.Equal(placed.Handle, ((BelviLixAhuComponent)read.Childs.Single()).ParentHandle);
        }

        [Fact]
        public void MaintenanceZoneIsDrawnInFrontOfThePickedUnitAndErasedOnTheNextRun()
        {
            MagiComHost.Reset();
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder);
            // The sample unit drawing is copied as MZ.dxf, so unit MZ is inserted from it; the
            // overwrite flag lets the test run again over a copy left from an earlier run.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sample", "AHU-1.dxf"), CustomerSpecificData.GetApplicationTempFilePath("MZ.dxf"), true);
            var document = CADApplication.DocumentManager.Add(null);
            var unit = AhuFrameworkTests.Unit("MZ", "SUPPLY");
            unit.CustomerData = customerData;
            unit.X = 100;
            unit.Y = 200;
            unit.Z = 5;
            Assert.True(unit.Install());
            var application = new CADAhuPluginApplication { CustomerData = customerData };

            // The queued id answers the command's pick, as if the user had selected the unit.
            document.Editor.Selections.Enqueue(new[] { ACADUtils.GetObjectId(unit.Handle) });
            application.CommandMaintenanceZones(customerData);

            // The sample unit is 2000 by 1000; its zone is as large, on the side where Y is smallest.
            var zone = document.Database.Objects.OfType<Polyline>().Single();
            // Traced from the insertion point (100, 200): x runs from 100 to 100 + 2000 = 2100, y
            // from 200 to 200 - 1000 = -800, with the vertices in this order round the rectangle.
            Assert.Equal(new[] { new Point2d(100, 200), new Point2d(2100, 200), new Point2d(2100, -800), new Point2d(100, -800) },
                Enumerable.Range(0, zone.NumberOfVertices).Select(zone.GetPoint2dAt));
            Assert.True(zone.Closed);
            // The zone lies at the unit's Z of 5.
            Assert.Equal(5, zone.Elevation);
            var shown = (BelviLixAhu)BaseBelviLixAhu.Load(unit.Handle, customerData);
            Assert.True(shown.MZonesVisible);
            Assert.Equal(zone.Handle.ToString(), shown.MaintenanceZoneHandles.Single());

            // Picking the same unit again toggles the zone: it is erased, and the unit is stored
            // with its zones hidden and no zone handles.
            document.Editor.Selections.Enqueue(new[] { ACADUtils.GetObjectId(unit.Handle) });
            application.CommandMaintenanceZones(customerData);

            Assert.Empty(document.Database.Objects.OfType<Polyline>());
            var hidden = (BelviLixAhu)BaseBelviLixAhu.Load(unit.Handle, customerData);
            Assert.False(hidden.MZonesVisible);
            Assert.Empty(hidden.MaintenanceZoneHandles);
        }

        [Fact]
        public void AirDevicesAreClonedPerInstanceOfSelectedUnits()
        {
            var application = new CADAhuPluginApplication();
            var unit = AhuFrameworkTests.Unit("A1", "SUPPLY");
            // Two instances use variant X, with airflows 500 and 700; the third uses Z, which no
            // device in the project offers.
            unit.Instances = new List<AhuInstance> { new AhuInstance { VariantId = "X", AirFlow = 500 }, new AhuInstance { VariantId = "X", AirFlow = 700 }, new AhuInstance { VariantId = "Z", AirFlow = 1 } };
            var other = AhuFrameworkTests.Unit("A2", "SUPPLY");
            other.Selected = false;
            // The fan offers X and Y, and only X matches an instance.
            var project = new AhuProject { AirDevices = { new Fan { Name = "Fan", DeviceType = AirDeviceType.RoofFan, Variants = { new AirDeviceVariant { ProductCodeAll = "X" }, new AirDeviceVariant { ProductCodeAll = "Y" } } } } };

            var devices = (List<AirDevice>)Call(application, "CollectAirDevicesForAirHandlingUnits", ViewModels(unit, other), project);

            // One device per matching instance, each holding a single variant that carries that
            // instance's airflow: 500, then 700. The Z instance gives none.
            Assert.Equal(new[] { 500f, 700f }, devices.Select(d => d.Variants.Single().AirFlow));
            Assert.All(devices, d => Assert.Equal("1", Assert.IsType<Fan>(d).Variants[0].Selected));
            // The collected devices are also stored on the selected unit, while the unit that is
            // not selected gets none.
            Assert.Equal(devices, unit.AirDevices);
            Assert.Empty(other.AirDevices);
            // Clones are taken, so the project's fan still has both of its variants.
            Assert.Equal(2, project.AirDevices[0].Variants.Count);
            // A project with no air devices gives an empty list, not null.
            Assert.Empty((List<AirDevice>)Call(application, "CollectAirDevicesForAirHandlingUnits", ViewModels(unit), new AhuProject()));
        }

        [Fact]
        public void ComponentsAreMappedOnlyWhenTheirCountGrowsOrOneIsRemoved()
        {
            var application = new CADAhuPluginApplication();
            // placed has two components and handle 2A; same has two components and more has three.
            var placed = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent(), new BelviLixAhuComponent());
            placed.Handle = "2A";
            var same = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent(), new BelviLixAhuComponent());
            var more = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent(), new BelviLixAhuComponent(), new BelviLixAhuComponent());

            // With equal counts and nothing removed there is no mapping, and ParentHandle stays
            // null.
            Assert.False((bool)Call(application, "MapComponentsToAhu", placed, same));
            Assert.Null(((BelviLixAhuComponent)same.Childs[0]).ParentHandle);
            // A third component makes the count grow, so every component of more, not only the new
            // one, gets 2A.
            Assert.True((bool)Call(application, "MapComponentsToAhu", placed, more));
            Assert.All(more.Childs, c => Assert.Equal("2A", ((BelviLixAhuComponent)c).ParentHandle));

            // Marking one of placed's components Remove makes the two-component unit map even
            // though the counts are equal.
            placed.Childs[1].UpdateAction = UpdateActions.Remove;
            Assert.True((bool)Call(application, "MapComponentsToAhu", placed, same));
        }
    }
}
