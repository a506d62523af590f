using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BelviLix.Plugins.Models.Ventilation;
using static BelviLix.Plugins.MagiDefines;

namespace BelviLix.Plugins.Models.AHU
{
    /// <summary>What an update does to a unit or a component.</summary>
    public enum UpdateActions { None, Update, Remove, UpdateReference, UpdateModification }

    /// <summary>A system of the BelviLix project that a unit can be joined to.</summary>
    public class BelviLixProjectSystem
    {
        public string Name { get; set; }

        public EWA_SystemType SystemType { get; set; }
    }

    /// <summary>One air device the unit serves, with the airflow of that device.</summary>
    public class AhuInstance
    {
        public string VariantId { get; set; }

        public double AirFlow { get; set; }
    }

    /// <summary>What the ductwork of one system gives the unit.</summary>
    public class AhuDuctwork
    {
        public EWA_SystemType SystemType { get; set; }

        /// <summary>m3/h; zero while the ductwork is not balanced.</summary>
        public double AirFlow { get; set; }

        /// <summary>Pa</summary>
        public double PressureDrop { get; set; }
    }

    /// <summary>
    /// An air handling unit or one of its components, as the dimensioning tool describes it.
    /// </summary>
    public class PluginAhu
    {
        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>The system type the unit serves; units are paired by it on update.</summary>
        public string SystemType { get; set; }

        public bool IsComponent { get; set; }

        /// <summary>Set when the product comes from the BelviLix product database.</summary>
        public string McDbId { get; set; }

        public bool IsMcDatabaseProduct => !string.IsNullOrEmpty(McDbId);

        public string DxfFileName { get; set; }

        public bool Selected { get; set; } = true;

        public UpdateActions UpdateAction { get; set; }

        /// <summary>The unit's design values, per system.</summary>
        public List<AhuDuctwork> DesignValues { get; set; } = new List<AhuDuctwork>();

        /// <summary>What the ductwork joined to the unit gives, per system.</summary>
        public List<AhuDuctwork> Ductworks { get; set; } = new List<AhuDuctwork>();

        public List<PluginAhu> Childs { get; set; } = new List<PluginAhu>();

        public List<AirDevice> AirDevices { get; set; } = new List<AirDevice>();

        /// <summary>Where the ducts join the unit, in the unit's own coordinates.</summary>
        public List<CAD.AHU.BelviLixAhuConnection> Connections { get; set; } = new List<CAD.AHU.BelviLixAhuConnection>();

        [XmlIgnore]
        public CustomerData.CustomerData CustomerData { get; set; }

        /// <summary>
        /// Compares the design values with the ductwork's and returns a warning for each system
        /// where the airflow differs or the ductwork needs more pressure than the unit gives.
        /// With askForUpdate, the last text asks whether to dimension the unit again.
        /// </summary>
        public List<string> Validate(CustomerData.CustomerData customerData, bool askForUpdate)
        {
            var warnings = new List<string>();
            foreach (AhuDuctwork ductwork in Ductworks)
            {
                AhuDuctwork design = DesignValues.FirstOrDefault(d => d.SystemType == ductwork.SystemType);
                if (design == null)
                    continue;
                if (Math.Round(design.AirFlow) != Math.Round(ductwork.AirFlow))
                    warnings.Add($"{Name}: {ductwork.SystemType} airflow of the unit is {design.AirFlow:0} m3/h, the ductwork has {ductwork.AirFlow:0} m3/h.");
                if (Math.Round(ductwork.PressureDrop) > Math.Round(design.PressureDrop))
                    warnings.Add($"{Name}: {ductwork.SystemType} pressure drop of the ductwork is {ductwork.PressureDrop:0} Pa, the unit gives {design.PressureDrop:0} Pa.");
            }
            if (askForUpdate && warnings.Count > 0)
                warnings.Add($"Update the unit in {customerData.DimensioningSoftwareName} with the values of the ductwork?");
            return warnings;
        }
    }
}
