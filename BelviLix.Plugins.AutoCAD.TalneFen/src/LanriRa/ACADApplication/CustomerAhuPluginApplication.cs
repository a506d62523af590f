/*
 * Adds three AutoCAD commands for the manufacturer's air handling units (import, validate, view)
 * and builds ribbon buttons for them. The constructor fills the shared CustomerData with storage
 * names, the registry folder, the dialog image, the web tool addresses and a new session id. It
 * then builds the ribbon, gathers the serialization types and installs a web connector module as
 * the static ConnectorModule that later dimensioning calls go through. Each command runs
 * CommandPreOperations first and then hands CustomerData to a base-class operation. Validation
 * selects placed units, requires them to be connected and calculated, and shows their combined
 * warnings.
 */
using Autodesk.AutoCAD.Runtime;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.AutoCAD.TalneFen.Properties;
using BelviLix.Plugins.CAD;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.CAD.UI;
using BelviLix.Plugins.TalneFen.ConnectionModule;
using BelviLix.Plugins.Extensions;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.Models.CustomerData;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Exception = System.Exception;

namespace LanriRa.ACADApplication
{
    public class CustomerAhuPluginApplication : CADAhuPluginApplication, IExtensionApplication
    {
        /// <summary>
        /// These names are what users type at the command line, and CreatePluginRibbon reuses them
        /// so each ribbon button runs the matching command.
        /// </summary>
        public const string AcadCommandImportAhu = "TALNEFEN_IMPORT";
        public const string AcadCommandValidateAhu = "TALNEFEN_VALIDATE";
        public const string AcadCommandViewData = "TALNEFEN_VIEW";

        private const string CustomerName = "Solribex";
        private const string AhuDimensioningSoftwareName = "TalneFen";
        private const string ThisPluginName = "TalneFen BelviLix Cloud Plugin for AutoCAD";

        /// <summary>
        /// Filled in the constructor and passed both to the import command and to the connector
        /// module. It stays empty if the constructor throws before the types are gathered.
        /// </summary>
        private List<Type> knownTypes = new List<Type>();

        public Assembly Loader { get; set; }

        /// <summary>
        /// Everything runs in one try block, so an exception skips all the steps after it and
        /// leaves CustomerData only partly set up; the error is shown instead of stopping the
        /// add-in load.
        /// </summary>
        public CustomerAhuPluginApplication() : base()
        {
            try
            {
                this.CustomerData = CustomerData.CreateCustomerData(CustomerName, "00000000-0000-0000-0000-000000000000", ThisPluginName, GetAssemblyPluginVersion<CustomerAhuPluginApplication>(), GetApplicationId<CustomerAhuPluginApplication>(), AhuDimensioningSoftwareName, "YOUR_APPLICATION_KEY", GetClientId<CustomerAhuPluginApplication>(), GetClientKey<CustomerAhuPluginApplication>());
                // These are the names the plugin uses for its data records in the drawing.
                this.CustomerData.XRecordApplicationName = "TalneFenBelviLixPlugin";
                this.CustomerData.XRecordVariableName = "TalneFenBelviLixPluginData";
                this.CustomerData.RegistryFolder = @"HKEY_LOCAL_MACHINE\SOFTWARE\Solribex";
                this.CustomerData.DialogManufacturerImage = Resources.logo.ToImageSource();
                this.CustomerData.CloudClientCryptoKey = "YOUR_CLOUD_CLIENT_CRYPTO_KEY";

                CreatePluginRibbon();

                // The list is replaced rather than appended to, and the BelviLixAhu types are then
                // added. The connector created below receives this same list object.
                knownTypes = BelviLix.Plugins.Models.AHU.AhuProject.GetKnownTypes();
                knownTypes.AddRange(BelviLixAhu.GetKnownTypes());

                this.CustomerData.XMLDownloadUrl = "https://dimensioning.example/TalneFen/Tempfiles/";
                this.CustomerData.WebApplicationUrl = "https://dimensioning.example/TalneFen/CAD2015.aspx";

                // The later assignments override the defaults set just above. With useLocalhost
                // false and useTestserver true, the else-if branch runs and the test-server
                // addresses are the ones kept.
                bool useLocalhost = false;
                bool useTestserver = true;
                if (useLocalhost)
                {
                    this.CustomerData.XMLDownloadUrl = "http://localhost/TalneFen/Tempfiles/";
                    this.CustomerData.WebApplicationUrl = "http://localhost/TalneFen/CAD2015.aspx";
                }
                else if(useTestserver)
                {
                    this.CustomerData.XMLDownloadUrl = "https://testserver.example/TalneFen/Tempfiles/";
                    this.CustomerData.WebApplicationUrl = "https://testserver.example/TalneFen/CAD2015.aspx";
                }
                // The WebToolAddress setting, empty unless the host's configuration sets it,
                // points the web tool at another server.
                if (!string.IsNullOrEmpty(Settings.Default.WebToolAddress))
                {
                    this.CustomerData.XMLDownloadUrl = Settings.Default.WebToolAddress + "Tempfiles/";
                    this.CustomerData.WebApplicationUrl = Settings.Default.WebToolAddress + "CAD2015.aspx";
                }

                // The logout page is derived from whichever web address was chosen, by swapping
                // the page name CAD2015.aspx for Logout.aspx.
                this.CustomerData.LogOutAddress = this.CustomerData.WebApplicationUrl.Replace("CAD2015.aspx", "Logout.aspx");
                // A new session id is made for each application instance; UpdateAhu restores it
                // after base calls so it stays the same for later commands.
                this.CustomerData.SessionGuid = Guid.NewGuid();

                // This is a static slot, so the connector is shared through AhuPluginApplication,
                // and UpdateAhu reaches the web tool through it.
                BelviLix.Plugins.Application.AHU.AhuPluginApplication.ConnectorModule = new TalneFenWebConnectorModule(knownTypes);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        [CommandMethod(AcadCommandImportAhu)]
        public void CommandImportAhu()
        {
            try
            {
                // A true result means the command must stop before doing any work.
                if (CommandPreOperations()) return;
                base.CommandImportAhu(this.CustomerData, knownTypes);
            }
            catch (Exception e)
            {
                this.ShowException(e);
            }
        }

        [CommandMethod(AcadCommandValidateAhu)]
        public void CommandValidateAhu()
        {
            List<BaseBelviLixAhu> ahusToUpdate = null;

            try
            {
                if (CommandPreOperations()) return;
                // True asks for inlet and outlet data to be kept separate. The call resolves to
                // the override in this class.
                ahusToUpdate = CommandValidateAhu(this.CustomerData, true);

                if (ahusToUpdate != null)
                {
                    UpdateAhu(ahusToUpdate);
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        [CommandMethod(AcadCommandViewData)]
        public void CommandViewData()
        {
            try
            {
                if (CommandPreOperations()) return;
                base.CommandViewAhu(this.CustomerData);
            }
            catch (Exception e)
            {
                this.ShowException(e);
            }
        }

        private void UpdateAhu(List<BaseBelviLixAhu> ahusToUpdate = null)
        {
            // The connector sets this three-state flag; null is treated the same as failure below.
            bool? dimensioningSuccess = null;
            Guid currentSessionId = this.CustomerData.SessionGuid;
            // The session id is saved before the base call and written back after it, so it keeps
            // its earlier value whatever the base call does.
            BelviLix.Plugins.Models.AHU.AhuProject project = base.CommandUpdateAhu(ahusToUpdate, this.CustomerData, true);
            this.CustomerData.SessionGuid = currentSessionId;

            if (project != null && project.Ahus.Count > 0)
            {
                // The web tool is opened on a new connection, and the units it returns come back
                // as a separate project that is compared with the original.
                BelviLix.Plugins.Models.AHU.AhuProject updatedAhus = BelviLix.Plugins.Application.AHU.AhuPluginApplication.ConnectorModule.OpenDimensioningSoftware(project, ConnectionMode.NewConnection, ref dimensioningSuccess, "", "", ".xml");

                // The method stops without applying anything if success is null or false, or if
                // the returned project has a null or empty unit list.
                if (dimensioningSuccess == null || dimensioningSuccess == false || updatedAhus == null || updatedAhus.Ahus == null || updatedAhus.Ahus.Count == 0)
                {
                    return;
                }

                // This is reached only when at least one dimensioned unit came back, and it passes
                // both the original and the returned project.
                base.CommandUpdateAhuPost(project, updatedAhus, this.CustomerData);
            }
        }

        /// <summary>
        /// Builds a project holding one new PluginAhu linked to customerData. validateSystems
        /// reaches the caller as true only if the BelviLix project check passes and reading the
        /// ductwork does not throw.
        /// </summary>
        public override BelviLix.Plugins.Models.AHU.AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData, bool separateInletAndOutlet)
        {
            validateSystems = false;
            // The argument is overridden, so ductwork data is always read with inlet and outlet
            // kept separate.
            separateInletAndOutlet = true;

            BelviLix.Plugins.Models.AHU.AhuProject project = new BelviLix.Plugins.Models.AHU.AhuProject();
            BelviLix.Plugins.Models.AHU.PluginAhu ahu = new BelviLix.Plugins.Models.AHU.PluginAhu();

            ahu.CustomerData = customerData;

            project.Ahus.Add(ahu);

            var manager = MagiComUtils.GetMagiComUtilsInstance();

            // If this check fails, the project is still returned with its single unit and no
            // ductwork data, and validateSystems stays false.
            if (manager.IsBelviLixAndProjectLoaded(20220000, true))
            {
                string selectDuctworkPrompt = "Select all ductworks for air handling unit or continue without data by pressing Esc button";

                try
                {
                    // Fills the unit added above. A BelviLix.Plugins.ApplicationException is passed
                    // on to the caller, and validateSystems is then left false.
                    BelviLixMgr.GetAirFlowsAndPressureDrops(selectDuctworkPrompt, project.Ahus[0], customerData, separateInletAndOutlet);
                }
                catch(BelviLix.Plugins.ApplicationException e)
                {
                    throw e;
                }

                validateSystems = true;
            }

            return project;
        }
        /// <summary>
        /// Returns null on every path; its results reach the user only through message boxes or the
        /// warning window.
        /// </summary>
        public override List<BaseBelviLixAhu> CommandValidateAhu(CustomerData customerData, bool separateInletAndOutlet = false)
        {
            var manager = MagiComUtils.GetMagiComUtilsInstance();

            if (manager.IsBelviLixAndProjectLoaded(20220000, true))
            {
                //Get all Solribex air handling units
                List<BaseBelviLixAhu> elements = BelviLixMgr.SelectBelviLixAhuOrComponent($"Select {customerData.ManufacturerName} air handling unit", true, customerData, false, separateInletAndOutlet);

                if (elements == null || elements.Count == 0)
                {
                    MessageBox.Show($"There is not found any {customerData.ManufacturerName} part. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    //Command cancelled
                    return null;
                }

                // Find returns the first unit that fails the check, so a single unconnected unit
                // cancels the whole validation. The cast assumes every selected element is a
                // BelviLixAhu.
                if (elements.Find(ahu => !((BelviLixAhu)ahu).IsConnectedToDucts()) != null)
                {
                    MessageBox.Show("The selected air handling unit is not connected to ducts. Please connect the air handling unit to ducts. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    //Command cancelled
                    return null;
                }

                // Runs only after every unit has passed the connection check above.
                if (elements.Find(ahu => !((BelviLixAhu)ahu).IsCalculated()) != null)
                {
                    MessageBox.Show("The selected air handling unit is not calculated. Please balance ductwork before running this feature. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    //Command cancelled
                    return null;
                }

                List<string> warningTexts = new List<string>();
                // Warnings from all selected units are collected into one list, so several units
                // produce one combined report.
                elements.ForEach(a => warningTexts.AddRange(a.Validate(customerData, false)));

                if (warningTexts.Count > 0)
                {
                    // Warnings are separated by blank lines. The update button is hidden and
                    // Cancel is relabelled Close, so the window only reports and cannot start an
                    // update.
                    BelviLix.Plugins.Application.Views.WarningView window = new BelviLix.Plugins.Application.Views.WarningView();
                    window.DataContext = string.Join("\n\n", warningTexts.ToArray());
                    window.UpdateButton.Visibility = Visibility.Collapsed;
                    window.CancelButton.Content = "Close";
                    window.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Selected air handling unit matches to the requirements of the ductworks.", customerData.ApplicationNameAndVersion);
                }
            }
            else
            {
                MessageBox.Show("Validate air handling unit feature is not supported. It's available only if BelviLix for AutoCAD is loaded.", customerData.ApplicationNameAndVersion);
            }

            return null;
        }

        private void CreatePluginRibbon()
        {
            // Each entry pairs a command name with a fixed id, a label, a tooltip text, large and
            // small icons, and the logo.
            List<RibbonCommand> commands = new List<RibbonCommand>()
            {
                new RibbonCommand(AcadCommandImportAhu, "4194808a389747979bf3cf5d818aae1f", "Import TalneFen AHU", string.Empty, "Import TalneFen air handling unit from file",  Resources.Import_32x32px, Resources.Import_16x16px, Resources.logo, -1),
                new RibbonCommand(AcadCommandValidateAhu, "bf5f78db7122401088d6130ddb6303b1", "Validate TalneFen AHU", string.Empty, "Validate TalneFen air handling unit with current dimensioning point", Resources.Validate_32x32px, Resources.Validate_16x16px, Resources.logo, -1),
                new RibbonCommand(AcadCommandViewData, "da93f63fa314461ca7a1c991eb7cba03", "View TalneFen AHU", string.Empty, "View TalneFen air handling unit data", Resources.View_32x32px, Resources.View_16x16px, Resources.logo, -1)
            };

            // The ribbon is built once, from the constructor, using these three commands.
            RibbonApplication ribbonApplication = new RibbonApplication(new BelviLix.Plugins.CAD.Ribbon.Ribbon() { Commands = commands });
            ribbonApplication.CreateRibbon();
        }
    }
}
