/*
 * Sets up an AutoCAD extension application that provides three commands (import, validate and
 * view) for air handling units from an external dimensioning tool. The constructor fills the
 * shared CustomerData, the known-type list and the web connector module that the commands later
 * rely on; constructor errors are shown rather than thrown, so these fields may stay unset. Each
 * command first asks the updater and stops if it returns a positive number; otherwise it hands off
 * to base-class command helpers. Validation picks units in the drawing, checks they are connected
 * and calculated, and shows any warnings. The update path has the base class fill a project, opens
 * the dimensioning tool in update mode through the connector, then passes the result back to the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Autodesk.AutoCAD.Runtime;
using BelviLix.Plugins.AutoCAD;
using BelviLix.Plugins.AutoCAD.BL.Utils;
using BelviLix.Plugins.AutoCAD.BL;
using BelviLix.Plugins.AutoCAD.TalneFen.Properties;
using BelviLix.Plugins.ConnectionModule;
using BelviLix.Plugins.TalneFen.ConnectionModule;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.Models.AHU;
using System.IO;
using BelviLix.Plugins.UI.Views;
using BelviLix.Plugins.ViewModels;

namespace ObtaLia.ACADApplication
{
    public class CustomerAhuPluginApplication : AutoCADAhuPluginApplication, Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Created last in the constructor and used only by UpdateAhu, so it stays null if the
        /// constructor fails before reaching that step.
        /// </summary>
        private TalneFenWebConnectorModule connectorModule;
        /// <summary>
        /// These constants name both the AutoCAD commands in the CommandMethod attributes and the
        /// CommandData entries added in the constructor, so both always stay in step.
        /// </summary>
        public const string ACAD_Command_Import_AHU = "TALNEFEN_IMPORT"; 
        public const string ACAD_Command_Validate_AHU = "TALNEFEN_VALIDATE"; 
        public const string ACAD_Command_ViewData = "TALNEFEN_VIEW"; 

        private const string CustomerName = "Solribex";
        private const string AhuDimensioningSoftwareName = "TalneFen";
        private const string PluginLoggingConfigurationFileName = "BelviLix.Plugins.AutoCAD.TalneFen.dll.log4net";
        private const string PluginNamePostfix = " BelviLix plugin for AutoCAD";
        private const string ThisPluginName = AhuDimensioningSoftwareName + PluginNamePostfix;

        private const string PluginsRegistrySubKey = AhuDimensioningSoftwareName;

        /// <summary>
        /// Filled in the constructor and passed to the connector module and to the base import
        /// command so they can handle the project and unit types.
        /// </summary>
        private List<Type> knownTypes = new List<Type>();
		
        /// <summary>
        /// The updater executable is looked for in the same folder as this plugin assembly.
        /// </summary>
        private BelviLix.Plugins.Updater updater = new BelviLix.Plugins.Updater(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\PluginUpdater.exe", "mcaca", ThisPluginName, AhuDimensioningSoftwareName, false);

        public CustomerAhuPluginApplication() : base(ThisPluginName, PluginLoggingConfigurationFileName)
        {
            try
            {
                // CustomerData must exist before anything below sets its properties or adds
                // commands to it.
                CustomerData = CustomerData.CreateCustomerData(CustomerName, ThisPluginName, AhuDimensioningSoftwareName + "BelviLixPlugin", AhuDimensioningSoftwareName + "BelviLixPluginData", string.Empty);
                CustomerData.RegistryFolder = @"HKEY_LOCAL_MACHINE\SOFTWARE\Solribex";
                CustomerData.Logo = Resources.logo;
                CustomerData.Commands.Add(new CommandData(ACAD_Command_Import_AHU, AhuDimensioningSoftwareName, "Import " + AhuDimensioningSoftwareName + " AHU", string.Empty, "Import " + AhuDimensioningSoftwareName + " air handling unit from file", Resources.Import_32x32px, Resources.Import_16x16px, Resources.logo, true));
                CustomerData.Commands.Add(new CommandData(ACAD_Command_Validate_AHU, AhuDimensioningSoftwareName, "Validate "+ AhuDimensioningSoftwareName + " AHU", string.Empty, "Validate " + AhuDimensioningSoftwareName + " air handling unit with current dimensioning point", Resources.Validate_32x32px, Resources.Validate_16x16px, Resources.logo, true));
                CustomerData.Commands.Add(new CommandData(ACAD_Command_ViewData, AhuDimensioningSoftwareName, "View " + AhuDimensioningSoftwareName + " AHU", string.Empty, "View " + AhuDimensioningSoftwareName + " air handling unit data", Resources.View_32x32px, Resources.View_16x16px, Resources.logo, true));
                UpdateRibbon();
                // The list is replaced, not appended to, so the unit types are added after the
                // project types.
                knownTypes = AhuProject.GetKnownTypes();
                knownTypes.AddRange(BelviLixAhu.GetKnownTypes());
                CustomerData.XMLDownloadUrl = "https://talnefen.solribex.example/TalneFen/Tempfiles/";
                CustomerData.WebApplicationUrl = "https://talnefen.solribex.example/TalneFen/CAD2015.aspx";
                // Because this local is set to true, the second pair of addresses replaces the
                // first pair on every run.
                bool _isPreProduction = true;
                if (_isPreProduction == true)
                {
                    CustomerData.XMLDownloadUrl = "https://cons2.welvidor.example/TalneFen/Tempfiles/";
                    CustomerData.WebApplicationUrl = "https://cons2.welvidor.example/TalneFen/CAD2015.aspx";
                }
                // Derived from the final web application URL, so it must come after the
                // pre-production override above. For example, ".../TalneFen/CAD2015.aspx"
                // becomes ".../TalneFen/Logout.aspx".
                CustomerData.LogOutAddress = CustomerData.WebApplicationUrl.Replace("CAD2015.aspx", "Logout.aspx");
                CustomerData.SessionGuid = Guid.NewGuid();
                // Define the client
                connectorModule = new TalneFenWebConnectorModule(ThisPluginName, knownTypes);                
            }
            catch (System.Exception exception)
            {
                // Uses the constant plugin name rather than CustomerData, because CustomerData may
                // not be set if the failure happened early.
                base.ShowException(exception, ThisPluginName);
            }
        }

        /// <inheritdoc />
        [CommandMethod(ACAD_Command_Import_AHU, CommandFlags.Session)]
        public void CommandImportAhu()
        {
            try
            {
                // A positive result from the updater ends the command without importing; any other
                // value lets the import go ahead.
                if (updater.Check(false) > 0) return;
                base.CommandImportAhu(CustomerData, knownTypes);
            }
            catch (System.Exception exception)
            {
                ShowException(exception, CustomerData.GetApplicationNameVersion());
            }
        }

        /// <inheritdoc />
        [CommandMethod(ACAD_Command_Validate_AHU, CommandFlags.Session)]
        public void CommandValidateAhu()
        {
            List<BaseBelviLixAhu> ahusToUpdate = null;
            try
            {
                if (updater.Check(false) > 0) return;
                // A non-null list from the validation step is the only case that leads on to the
                // update step.
                ahusToUpdate = this.CommandValidateAhu(CustomerData, true);
                if (ahusToUpdate != null)
                {
                    this.UpdateAhu(ahusToUpdate);
                }
            }
            catch (System.Exception exception)
            {
                ShowException(exception, CustomerData.GetApplicationNameVersion());
            }
        }

        /// <summary>
        /// No CommandFlags are given, so this command runs in AutoCAD's default document context,
        /// unlike the two Session commands above.
        /// </summary>
        [CommandMethod(ACAD_Command_ViewData)]
        public void CommandViewData()
        {
            try
            {
                if (updater.Check(false) > 0) return;
                base.CommandViewAhu(CustomerData);
            }
            catch (System.Exception exception)
            {
                ShowException(exception, CustomerData.GetApplicationNameVersion());
            }
        }

        /// <summary>
        /// Takes the units chosen during validation; passing null leaves it to CommandUpdateAhu to
        /// decide what to do.
        /// </summary>
        private void UpdateAhu(List<BaseBelviLixAhu> ahusToUpdate = null)
        {
            // The session id is saved before the base update and restored after it, so any value
            // CommandUpdateAhu leaves in CustomerData.SessionGuid is replaced by the one in use
            // before the call.
            Guid rememberedSessionGuid = CustomerData.SessionGuid;
            AhuProject filledProject = base.CommandUpdateAhu(ahusToUpdate, CustomerData, true);
            CustomerData.SessionGuid = rememberedSessionGuid;
            // With no filled project or an empty unit list, the dimensioning tool is never opened.
            if (filledProject != null && filledProject.Ahus.Count > 0)
            {
                bool? dialogResult;
                var updatedProject = connectorModule.OpenDimensioningSoftware(filledProject, CustomerData, ConnectionMode.Update, out dialogResult, "", "", false, ".xml");
                // Nothing is applied unless the user confirmed the dialog (false or null both stop
                // here) and the returned project contains at least one unit.
                if (dialogResult != true || updatedProject == null || updatedProject.Ahus == null || updatedProject.Ahus.Count == 0)
                {
                    return;
                }
                // Receives both the project sent out and the one returned, so the base class can
                // compare them or map one onto the other.
                base.CommandUpdateAhuPost(filledProject, updatedProject, CustomerData);
            }
        }

        public override AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData)
        {
            // Reset first so the caller sees false unless the duct data step below completes.
            validateSystems = false;
            AhuProject ahuProject = new AhuProject();
            // The new unit carries the customerData passed in, which need not be the CustomerData
            // field.
            PluginAhu plugInnAhu = new PluginAhu();
            plugInnAhu.CustomerData = customerData;
            ahuProject.Ahus.Add(plugInnAhu);
            if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20130400))
            {
                try
                {
                    // Fills the project's only unit; the prompt tells the user that pressing Esc
                    // continues without duct data.
                    BelviLixMgr.GetAirFlowsAndPressureDrops("Select all ductworks for air handling unit or continue without data by pressing Esc button", ahuProject.Ahus[0], customerData, true);
                }
                catch (BelviLix.Plugins.ApplicationException exception)
                {
                    // Rethrowing skips the line that sets validateSystems, so on this exception it
                    // stays false and no project is returned.
                    throw exception;
                }
                validateSystems = true;
            }
            return ahuProject;
        }

        public override List<BaseBelviLixAhu> CommandValidateAhu(CustomerData customerData, bool separateInletAndOutlet = false)
        {
            if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20130400))
            {
                // Select BelviLix AHU to validate - do not select any additional plugin AHUs
                List<BaseBelviLixAhu> selectedAhus = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.Customer + " air handling unit", true, customerData, false, separateInletAndOutlet);
                // A null or empty selection cancels validation after telling the user.
                if (selectedAhus == null || selectedAhus.Count == 0)
                {
                    MessageBox.Show("There is not found any " + customerData.Customer + " part. Validate command will be cancelled.", customerData.GetApplicationNameVersion());
                    return null;
                }
                // If any one selected unit is not connected to ducts, the whole validation is
                // cancelled. The cast requires every selected item to be a BelviLixAhu. Any other
                // type throws InvalidCastException, which the command handler reports.
                if (selectedAhus.Find(ahu => !((BelviLixAhu)ahu).IsConnectedToDucts()) != null)
                {
                    MessageBox.Show("The selected air handling unit is not connected to ducts. Please connect the air handling unit to ducts. Validate command will be cancelled.", customerData.GetApplicationNameVersion());
                    return null;
                }
                // Runs only when every selected unit is connected, so the user sees the connection
                // message first if both checks would fail.
                if (selectedAhus.Find(ahu => !((BelviLixAhu)ahu).IsCalculated()) != null)
                {
                    MessageBox.Show("The selected air handling unit is not calculated. Please balance ductwork before running this feature. Validate command will be cancelled.", customerData.GetApplicationNameVersion());
                    return null;
                }
                List<string> warningTexts = new List<string>();
                // Each unit's warnings are added in selection order; this cast also requires every
                // selected item to be a PluginAhu.
                selectedAhus.ForEach(a => warningTexts.AddRange(((PluginAhu)a).Validate(customerData, false)));
                if (warningTexts.Count > 0)
                {
                    // Warnings are separated by a blank line, for example "A" and "B" become
                    // "A\n\nB"; the update button is hidden and Cancel is relabelled Close, so the
                    // dialog only reports.
                    new WarningView() { DataContext = string.Join("\n\n", warningTexts.ToArray()), UpdateButton = { Visibility = Visibility.Collapsed }, CancelButton = { Content = "Close" } }.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Selected air handling unit matches to the requirements of the ductworks.", customerData.GetApplicationNameVersion());
                }
            }
            else
            {
                // Without the required host module loaded, the command only shows this message and
                // selects nothing.
                MessageBox.Show("Validate air handling unit feature is not supported. It's available only if BelviLix for AutoCAD is loaded.", customerData.GetApplicationNameVersion());
            }
            return null;
        }
    }
}
