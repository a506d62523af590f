using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.Ventilation;

namespace BelviLix.Plugins.CAD.Ventilation
{
    /// <summary>Puts air devices into the drawing, as BelviLix objects or as DXF blocks.</summary>
    public class VentilationCADService
    {
        /// <summary>As a BelviLix object when the add-in is loaded, otherwise as a DXF block.</summary>
        public void InsertAirDevice(AirDevice airDevice, InsertMode insertMode)
        {
            if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20220000))
                AddAirDevice(airDevice);
            else
                InstallAsDxf(airDevice);
        }

        /// <summary>Lets the user set the devices' properties in BelviLix; false when cancelled.</summary>
        public bool SelectProductProperties(List<AirDevice> airDevices, InsertProductsViewConfig config)
        {
            return MagiComUtils.GetMagiComUtilsInstance().SelectProductProperties();
        }

        /// <summary>Adds the device to the BelviLix project; returns its handle.</summary>
        public string AddAirDevice(AirDevice airDevice)
        {
            var utils = MagiComUtils.GetMagiComUtilsInstance();
            string handle = utils.AddPart(airDevice.Name);
            utils.SetPartAttribute(handle, "System", airDevice.SystemName);
            var variant = airDevice.Variants.Find(v => v.Selected == "1");
            if (variant != null)
            {
                utils.SetPartAttribute(handle, "ProductCode", variant.ProductCodeAll);
                utils.SetPartAttribute(handle, "AirFlow", variant.AirFlow.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return handle;
        }

        /// <summary>Inserts the device's DXF drawing as a block reference at the origin.</summary>
        public void InstallAsDxf(AirDevice airDevice)
        {
            ACADUtils.InsertDxfBlockReference(airDevice.DxfFileName ?? string.Empty, new Point3d(0, 0, 0));
        }
    }
}
