using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Tests.Plugins;
using Xunit;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Tests.CAD
{
    public class AhuInDrawingTests
    {
        [Fact]
        public void PlacedUnitIsReadBackFromItsBlock()
        {
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            Directory.CreateDirectory(CustomerSpecificData.ApplicationTempFolder);
            File.WriteAllText(CustomerSpecificData.GetApplicationTempFilePath("A1.dxf"), "0\nEOF\n");
            CADApplication.DocumentManager.Add(null);
            var unit = AhuFrameworkTests.Unit("A1", "SUPPLY", new BelviLixAhuComponent { ID = "C1" });
            unit.CustomerData = customerData;

            Assert.True(unit.Install());

            var read = Assert.IsType<BelviLixAhu>(BaseBelviLixAhu.Load(unit.Handle, customerData));
            Assert.Equal(unit.Handle, read.Handle);
            // The component read back as the first child points to the handle of the unit it was
            // placed with.
            Assert.Equal(unit.Handle, Assert.IsType<BelviLixAhuComponent>(read.Childs[0]).ParentHandle);
            Assert.Equal("V-A1", read.Instances[0].VariantId);
            // Load hands back the very customer data object it was given, not a copy.
            Assert.Same(customerData, read.CustomerData);
            var id = ACADUtils.GetObjectId(unit.Handle);
            // The unit's handle names a block reference in the drawing, not some other entity.
            Assert.IsType<BlockReference>(id.Database.TransactionManager.StartTransaction().GetObject(id, OpenMode.ForRead));
        }

        [Fact]
        public void MissingDrawingBlockOrDataIsNotFound()
        {
            var customerData = AhuFrameworkTests.TalneFenCustomerData();
            CADApplication.DocumentManager.Add(null);
            var unit = AhuFrameworkTests.Unit("NoDxf", "SUPPLY");
            unit.CustomerData = customerData;

            // No NoDxf.dxf is written, so Install fails and leaves Handle as an empty string
            // rather than null.
            Assert.False(unit.Install());
            Assert.Equal(string.Empty, unit.Handle);
            var line = CADApplication.DocumentManager.MdiActiveDocument.Database.Add(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0)));
            // The handle of a plain line, an entity that is not a unit, gives null instead of a
            // unit.
            Assert.Null(BaseBelviLixAhu.Load(line.Handle.ToString(), customerData));
            // With every document closed there is no active drawing, and Install still returns
            // false instead of throwing.
            while (CADApplication.DocumentManager.MdiActiveDocument != null)
                CADApplication.DocumentManager.CloseActive();
            Assert.False(unit.Install());
        }
    }
}
