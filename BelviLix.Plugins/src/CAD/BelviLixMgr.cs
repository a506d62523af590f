using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using static BelviLix.Plugins.MagiDefines;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD
{
    /// <summary>
    /// Picks the manufacturer's units in the drawing and reads what the ductwork joined to them
    /// gives.
    /// </summary>
    public static class BelviLixMgr
    {
        /// <summary>
        /// Asks the user to pick units and reads each one's saved data; null when the user presses
        /// Esc. With ahusOnly, components are left out. Each unit gets the airflows and pressure
        /// drops of the ducts joined to it.
        /// </summary>
        public static List<BaseBelviLixAhu> SelectBelviLixAhuOrComponent(string prompt, bool ahusOnly, CustomerData customerData, bool singleSelection, bool separateInletAndOutlet)
        {
            return SelectBelviLixAhuOrComponent(prompt, ahusOnly, new List<CustomerData> { customerData }, singleSelection, separateInletAndOutlet);
        }

        /// <summary>Reads each picked unit with the first customer data whose records it holds.</summary>
        public static List<BaseBelviLixAhu> SelectBelviLixAhuOrComponent(string prompt, bool ahusOnly, List<CustomerData> customerDataList, bool singleSelection, bool separateInletAndOutlet)
        {
            var selection = CADApplication.DocumentManager.MdiActiveDocument.Editor.GetSelection(new PromptSelectionOptions { MessageForAdding = prompt, SingleOnly = singleSelection });
            if (selection.Status != PromptStatus.OK)
                return null;

            var utils = MagiComUtils.GetMagiComUtilsInstance();
            var ahus = new List<BaseBelviLixAhu>();
            foreach (var id in selection.Value.GetObjectIds())
            {
                string handle = id.Handle.ToString();
                BaseBelviLixAhu ahu = customerDataList.Select(c => BaseBelviLixAhu.Load(handle, c)).FirstOrDefault(a => a != null);
                if (ahu == null || (ahusOnly && !(ahu is BelviLixAhu)))
                    continue;
                ahu.Ductworks = SumBySystem(utils.GetConnectedDucts(handle).Select(utils.GetDuct), separateInletAndOutlet);
                ahus.Add(ahu);
            }
            return ahus;
        }

        /// <summary>
        /// Fills the unit with what the ducts the user picks give. Esc leaves it without data; a
        /// selection that holds no duct is an error for the user.
        /// </summary>
        public static void GetAirFlowsAndPressureDrops(string prompt, PluginAhu ahu, CustomerData customerData, bool separateInletAndOutlet)
        {
            var selection = CADApplication.DocumentManager.MdiActiveDocument.Editor.GetSelection(new PromptSelectionOptions { MessageForAdding = prompt });
            if (selection.Status != PromptStatus.OK)
                return;

            var ducts = selection.Value.GetObjectIds().Select(id => MagiComUtils.GetMagiComUtilsInstance().GetDuct(id.Handle.ToString())).Where(d => d != null).ToList();
            if (ducts.Count == 0)
                throw new ApplicationException("The selection holds no ductwork of " + customerData.ApplicationName + ".");
            ahu.Ductworks = SumBySystem(ducts, separateInletAndOutlet);
        }

        /// <summary>
        /// One value per system: the largest airflow and the summed pressure drop. Unless inlet and
        /// outlet are kept separate, outdoor air counts as supply and exhaust air as extract.
        /// </summary>
        private static List<AhuDuctwork> SumBySystem(IEnumerable<AhuDuctwork> ducts, bool separateInletAndOutlet)
        {
            return ducts.GroupBy(d => separateInletAndOutlet ? d.SystemType
                    : d.SystemType == EWA_SystemType.OUTDOOR ? EWA_SystemType.SUPPLY : d.SystemType == EWA_SystemType.EXHAUST ? EWA_SystemType.RETURN : d.SystemType)
                .Select(g => new AhuDuctwork { SystemType = g.Key, AirFlow = g.Max(d => d.AirFlow), PressureDrop = g.Sum(d => d.PressureDrop) }).ToList();
        }
    }
}
