/*
 * Tests the AHU plug-in framework: XML round trips of an AhuProject with its known types,
 * validation of design values against ductwork, pairing of updated units, and queries to the
 * MagiCOM add-in through MagiComHost. TalneFenCustomerData and Unit are internal so the TalneFen
 * tests can reuse them. Tests that touch the add-in first call MagiComHost.Reset and add a
 * document to the AutoCAD DocumentManager, so the calls have an active drawing. That host state is
 * static, so the assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.UI;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.Models.Ventilation;
using MagiCOM.Host;
using Xunit;
using static BelviLix.Plugins.MagiDefines;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelviLix.Tests.Plugins
{
    public class AhuFrameworkTests
    {
        internal static CustomerData TalneFenCustomerData()
        {
            var customerData = CustomerData.CreateCustomerData("Solribex", "00000000-0000-0000-0000-000000000000", "TalneFen BelviLix Cloud Plugin for AutoCAD",
                "1.2.3.4", "app", "TalneFen", "YOUR_APPLICATION_KEY", "client", "key");
            // The XRecord application name set here is the one under which parent handles are
            // later written to and read from XData.
            customerData.XRecordApplicationName = "TalneFenBelviLixPlugin";
            customerData.XRecordVariableName = "TalneFenBelviLixPluginData";
            return customerData;
        }

        internal static BelviLixAhu Unit(string id, string systemType, params PluginAhu[] components)
        {
            // Each unit gets one instance whose variant id is "V-" plus the unit id, so the
            // round-trip test can check that nested instances survive.
            var unit = new BelviLixAhu { ID = id, Name = id, SystemType = systemType, X = 1, Instances = { new AhuInstance { VariantId = "V-" + id, AirFlow = 500 } } };
            unit.InitializeProperties();
            // Components are appended only after InitializeProperties has run on the unit.
            unit.Childs.AddRange(components);
            return unit;
        }

        /// <summary>
        /// The serializer must know BelviLixAhu and its component types as well as the project's
        /// own types, and the same list is passed to both ToXml and FromXml.
        /// </summary>
        private static List<Type> KnownTypes() => AhuProject.GetKnownTypes().Concat(BelviLixAhu.GetKnownTypes()).ToList();

        [Fact]
        public void ProjectReadsBackWithItsKnownTypes()
        {
            var project = new AhuProject
            {
                Ahus = { Unit("A1", "SUPPLY", new BelviLixAhuComponent { ID = "C1", ParentHandle = "2A" }), Unit("A2", "EXHAUST", new BelviLixAhuComponent { ID = "C2", McDbId = "db-7" }) },
                AirDevices = { new AirDevice { Name = "Grille", Variants = { new AirDeviceVariant { ProductCodeAll = "G-1", AirFlow = 50 } } }, new Fan { Name = "Roof fan", DeviceType = AirDeviceType.RoofFan } }
            };
            project.Ahus[0].DesignValues.Add(new AhuDuctwork { SystemType = EWA_SystemType.SUPPLY, AirFlow = 500, PressureDrop = 200 });

            var read = AhuProject.FromXml(project.ToXml(KnownTypes()), KnownTypes());

            Assert.Equal(new[] { "A1", "A2" }, read.Ahus.Select(a => a.ID));
            var unit = Assert.IsType<BelviLixAhu>(read.Ahus[0]);
            // The BelviLixAhu subtype is restored rather than a plain PluginAhu, and its
            // MagiPartType reads back as the air handling unit part type.
            Assert.Equal(BelviLixAhu.AirHandlingUnitPartType, unit.MagiPartType);
            Assert.Equal("V-A1", unit.Instances.Single().VariantId);
            Assert.Equal(200, unit.DesignValues.Single().PressureDrop);
            Assert.Equal("2A", Assert.IsType<BelviLixAhuComponent>(unit.Childs.Single()).ParentHandle);
            // Only the A2 component sets McDbId ("db-7"), and after reading back it reports
            // IsMcDatabaseProduct.
            Assert.True(read.Ahus[1].Childs.Single().IsMcDatabaseProduct);
            Assert.Equal("G-1", read.AirDevices[0].Variants.Single().ProductCodeAll);
            Assert.Equal(AirDeviceType.RoofFan, Assert.IsType<Fan>(read.AirDevices[1]).DeviceType);
        }

        [Fact]
        public void ValidateWarnsForFlowAndPressureOfEachSystem()
        {
            var customerData = TalneFenCustomerData();
            var ahu = new PluginAhu { Name = "AHU 1" };
            ahu.DesignValues.Add(new AhuDuctwork { SystemType = EWA_SystemType.SUPPLY, AirFlow = 500, PressureDrop = 200 });
            ahu.DesignValues.Add(new AhuDuctwork { SystemType = EWA_SystemType.RETURN, AirFlow = 450, PressureDrop = 150 });
            ahu.Ductworks.Add(new AhuDuctwork { SystemType = EWA_SystemType.SUPPLY, AirFlow = 500.2, PressureDrop = 180 });
            ahu.Ductworks.Add(new AhuDuctwork { SystemType = EWA_SystemType.RETURN, AirFlow = 450, PressureDrop = 150 });
            ahu.Ductworks.Add(new AhuDuctwork { SystemType = EWA_SystemType.EXHAUST, AirFlow = 99, PressureDrop = 999 });

            // Supply airflow 500.2 against a design value of 500 gives no warning, and neither
            // does the EXHAUST ductwork (99 and 999), which has no design value to compare with.
            Assert.Empty(ahu.Validate(customerData, true));

            // Supply airflow becomes 520 (design 500) and return pressure drop becomes 170 (design
            // 150), so exactly two warnings come back, airflow first.
            ahu.Ductworks[0].AirFlow = 520;
            ahu.Ductworks[1].PressureDrop = 170;
            var warnings = ahu.Validate(customerData, false);
            Assert.Equal(2, warnings.Count);
            Assert.Contains("SUPPLY airflow", warnings[0]);
            Assert.Contains("RETURN pressure drop", warnings[1]);
            // With the second argument true, Validate appends a prompt to update the TalneFen unit
            // as its last entry. With false it is absent, as the count of 2 shows.
            Assert.Equal("Update the unit in TalneFen with the values of the ductwork?", ahu.Validate(customerData, true).Last());
        }

        [Fact]
        public void ValidateChecksConnectionAndBalancingThroughTheAddIn()
        {
            // Reset clears ducts and flags left by earlier tests; the added document gives the
            // add-in calls an active drawing.
            MagiComHost.Reset();
            CADApplication.DocumentManager.Add(null);
            var ahu = new BelviLixAhu { Handle = "2A" };
            // No duct names handle "2A" yet, so the unit reports it is not connected.
            Assert.False(ahu.IsConnectedToDucts());

            MagiComHost.AddDuct(new HostDuct { SystemType = "SUPPLY", AirFlow = 500, ConnectedPartHandle = "2A" });
            // AddDuct returns the key of the new duct in MagiComHost.Ducts. The RETURN duct has no
            // airflow, so the unit is connected but not yet calculated.
            string unbalanced = MagiComHost.AddDuct(new HostDuct { SystemType = "RETURN", ConnectedPartHandle = "2A" });
            Assert.True(ahu.IsConnectedToDucts());
            Assert.False(ahu.IsCalculated());

            // Once the return duct has an airflow, IsCalculated reports true.
            MagiComHost.Ducts[unbalanced].AirFlow = 450;
            Assert.True(ahu.IsCalculated());
        }

        [Fact]
        public void UpdatedUnitsPairBySystemTypeOrTakeTheFirst()
        {
            var application = new CADAhuPluginApplication();
            var updated = new List<PluginAhu> { new PluginAhu { ID = "S", SystemType = "SUPPLY" }, new PluginAhu { ID = "E", SystemType = "EXHAUST" } };

            // An exact SystemType match wins ("EXHAUST" gives "E"). "HEATING" matches nothing, so
            // the first entry "S" is returned, and an empty list yields null.
            Assert.Equal("E", application.FindPairBySystemType(new PluginAhu { SystemType = "EXHAUST" }, updated).ID);
            Assert.Equal("S", application.FindPairBySystemType(new PluginAhu { SystemType = "HEATING" }, updated).ID);
            Assert.Null(application.FindPairBySystemType(new PluginAhu(), new List<PluginAhu>()));
        }

        [Fact]
        public void AddInStatesAreToldApart()
        {
            MagiComHost.Reset();
            var document = CADApplication.DocumentManager.Add(null);
            var utils = MagiComUtils.GetMagiComUtilsInstance();

            // With nothing loaded the check fails, prints the not-loaded message to the editor,
            // and the platform settings report BelviLix as false.
            Assert.False(utils.IsBelviLixAndProjectLoaded(20220000, true));
            Assert.Equal("\nBelviLix for AutoCAD is not loaded.", document.Editor.Messages.Last());
            Assert.False(utils.ReadPlatformSettings().BelviLix);

            MagiComHost.Loaded = true;
            MagiComHost.PlatformSettings["Units"] = "SI";
            Assert.True(utils.IsBelviLixLoaded(20220000));
            // Against the same loaded host, 20220000 passes and 20990000 fails, so the result
            // depends on the numeric argument.
            Assert.False(utils.IsBelviLixLoaded(20990000));
            // Loaded alone is not enough for IsBelviLixAndProjectLoaded; it reports the missing
            // project instead.
            Assert.False(utils.IsBelviLixAndProjectLoaded(20220000, true));
            Assert.Equal("\nNo BelviLix project is open.", document.Editor.Messages.Last());
            Assert.Equal("SI", utils.ReadPlatformSettings().Values["Units"]);

            MagiComHost.ProjectLoaded = true;
            Assert.True(utils.IsBelviLixAndProjectLoaded(20220000, true));
            // SetPartAttribute writes the parent handle onto part "3C" in the host. The final
            // Reset leaves the host clean for the tests that follow.
            utils.SetPartAttribute("3C", "ParentAhuHandle", "2A");
            Assert.Equal("2A", MagiComHost.PartAttributes["3C"]["ParentAhuHandle"]);
            MagiComHost.Reset();
        }
    }
}
