/*
 * Hooks an AutoCAD extension into an air handling unit workflow. The constructor fills
 * CustomerData with identity, storage and server settings, builds a ribbon with three buttons,
 * gathers the serializable types and installs the web connector module. Each ribbon command calls
 * CheckForUpdates with the shared updater first and stops if that returns true; otherwise it hands
 * off to a base class command method. Validation can go on to UpdateAhu, which runs the base
 * update, opens the dimensioning software with the result and posts the returned project back. The
 * insert and validate overrides only use ductwork data when the host check on the MagiCOM
 * utilities instance passes.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using BelviLix.Plugins.AutoCAD.TalneFen.Properties;
using BelviLix.Plugins.Base;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.CAD.UI;
using BelviLix.Plugins.Extensions;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Updater;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using Application = BelviLix.Plugins.Application.AHU.AhuPluginApplication;

namespace LanriRa.ACADApplication
{
    public class CustomerAhuPluginApplication : CADAhuPluginApplication, IExtensionApplication
    {
        /// <summary>
        /// Import air handling unit command
        /// </summary>
        public const string AcadCommandImportAhu = "TALNEFEN_IMPORT";

        /// <summary>
        /// Validate air handling unit command
        /// </summary>
        public const string AcadCommandValidateAhu = "TALNEFEN_VALIDATE";

        /// <summary>
        /// View air handling unit data command
        /// </summary>
        public const string AcadCommandViewData = "TALNEFEN_VIEW";

        /// <summary>
        /// These three names feed CreateCustomerData; ThisPluginName also appears on the ribbon and
        /// in the updater as a literal copy.
        /// </summary>
        private const string CustomerName = "Solribex";
        private const string AhuDimensioningSoftwareName = "TalneFen";
        private const string ThisPluginName = "TalneFen BelviLix Cloud Plugin for AutoCAD";

        /// <summary>
        /// Built from the folder of the executing assembly; the same instance is passed to
        /// CheckForUpdates at the start of every command.
        /// </summary>
        private readonly Updater updater = new Updater(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                                                        "mcaca",
                                                        "TalneFen BelviLix Cloud Plugin for AutoCAD",
                                                        "TalneFenplugin",
                                                        false);

        /// <summary>
        /// Starts empty and is replaced in the constructor, so if setup throws before that step,
        /// import and the connector module see no known types.
        /// </summary>
        private List<System.Type> knownTypes = new List<System.Type>();

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomerAhuPluginApplication()
        {
            // Any setup failure is shown through ShowException instead of escaping the
            // constructor; every step after the failing one is skipped, e.g. a ribbon error leaves
            // knownTypes empty and ConnectorModule unset.
            try
            {
                // Must run first, because every following line sets a property on the object
                // created here.
                CustomerData = CustomerData.CreateCustomerData(CustomerName,
                                                               "CUSTOMER_APPLICATION_ID",
                                                               ThisPluginName,
                                                               GetAssemblyPluginVersion<CustomerAhuPluginApplication>(),
                                                               GetApplicationId<CustomerAhuPluginApplication>(),
                                                               AhuDimensioningSoftwareName,
                                                               "CUSTOMER_SERVICE_KEY",
                                                               GetClientId<CustomerAhuPluginApplication>(),
                                                               GetClientKey<CustomerAhuPluginApplication>());

                CustomerData.XRecordApplicationName = "TalneFenBelviLixPlugin";
                CustomerData.XRecordVariableName = "TalneFenBelviLixPluginData";
                CustomerData.RegistryFolder = @"HKEY_LOCAL_MACHINE\SOFTWARE\Solribex";
                CustomerData.DialogManufacturerImage = Resources.logo.ToImageSource();
                CustomerData.CloudClientCryptoKey = "CLOUD_CLIENT_CRYPTO_KEY";

                // The ribbon is created in the constructor, so the buttons appear as soon as an
                // instance is built.
                CreatePluginRibbon();
                // Project types come first and unit types are appended, giving one list for the
                // connector module and for import.
                knownTypes = AhuProject.GetKnownTypes();
                knownTypes.AddRange(BelviLixAhu.GetKnownTypes());

                CustomerData.XMLDownloadUrl = "https://ahu-selector.example/TalneFen/Tempfiles/";
                CustomerData.WebApplicationUrl = "https://ahu-selector.example/TalneFen/CAD2015.aspx";

                // Local settings win over test settings; with these values the test addresses
                // replace the defaults set just above.
                bool useLocalServer = false;
                bool useTestServer = true;
                if (useLocalServer)
                {
                    CustomerData.XMLDownloadUrl = "http://localhost/TalneFen/Tempfiles/";
                    CustomerData.WebApplicationUrl = "http://localhost/TalneFen/CAD2015.aspx";
                }
                else if (useTestServer)
                {
                    CustomerData.XMLDownloadUrl = "https://test-server.example/TalneFen/Tempfiles/";
                    CustomerData.WebApplicationUrl = "https://test-server.example/TalneFen/CAD2015.aspx";
                }
                // Derived by swapping the page name, so the test address ending in CAD2015.aspx
                // gives the same folder ending in Logout.aspx.
                CustomerData.LogOutAddress = CustomerData.WebApplicationUrl.Replace("CAD2015.aspx", "Logout.aspx");
                // Each instance gets a fresh session id; UpdateAhu keeps it unchanged across the
                // base update.
                CustomerData.SessionGuid = System.Guid.NewGuid();

                // Set last, once knownTypes holds both type lists, so the module is built with the
                // full set.
                Application.ConnectorModule = new BelviLix.Plugins.TalneFen.ConnectionModule.TalneFenWebConnectorModule(knownTypes);
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        public Assembly Loader { get; set; }

        /// <summary>
        /// Import air handling unit command
        /// </summary>
        [CommandMethod(AcadCommandImportAhu)]
        public void CommandImportAhu()
        {
            try
            {
                // A true result ends the command with no import; the same early return guards
                // validate and view.
                if (CheckForUpdates(updater))
                    return;
                CommandImportAhu(CustomerData, knownTypes);
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Validate air handling unit with current dimensioning point command
        /// </summary>
        [CommandMethod(AcadCommandValidateAhu)]
        public void CommandValidateAhu()
        {
            List<BaseBelviLixAhu> AhusToUpdate = null;
            try
            {
                if (CheckForUpdates(updater))
                    return;

                // The second argument asks for inlet and outlet ducts to be picked separately.
                AhusToUpdate = CommandValidateAhu(CustomerData, true);
                // UpdateAhu runs only when validation hands back a list.
                if (AhusToUpdate != null)
                {
                    UpdateAhu(AhusToUpdate);
                }
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// View air handling unit data command
        /// </summary>
        [CommandMethod(AcadCommandViewData)]
        public void CommandViewData()
        {
            try
            {
                if (CheckForUpdates(updater))
                    return;
                CommandViewAhu(CustomerData);
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Keeps the session id stable: whatever CommandUpdateAhu does to SessionGuid is undone
        /// right after it returns.
        /// </summary>
        private void UpdateAhu(List<BaseBelviLixAhu> ahusToUpdate = null)
        {
            var existingId = CustomerData.SessionGuid;
            AhuProject ahuProject = CommandUpdateAhu(ahusToUpdate, CustomerData, true);
            CustomerData.SessionGuid = existingId;
            // A null project or one with no units ends the update without opening the dimensioning
            // software.
            if (ahuProject != null && ahuProject.Ahus.Count > 0)
            {
                bool? result;
                // Opens the software in UpdateBelviLix mode with empty software and filter names
                // and an .xml extension; the dialog outcome comes back through the nullable out
                // value.
                var project = Application.ConnectorModule.OpenDimensioningSoftware(ahuProject, BelviLix.Plugins.Application.ViewModels.ConnectionMode.UpdateBelviLix, out result, DimensioningSoftwareName: "", FilterName: "", defaultFileExtension: ".xml");
                // The post step needs a dialog result of true and a returned project with at least
                // one unit; a null result, false, a null project or an empty unit list all end the
                // method silently.
                if (!result.HasValue || !result.Value || project == null || project.Ahus == null || project.Ahus.Count == 0) return;

                CommandUpdateAhuPost(ahuProject, project, CustomerData);
            }
        }

        /// <summary>
        /// Overwritten base command to insert air handling unit into AutoCAD
        /// </summary>
        /// <param name="validateSystems">System validation must be done after the command has been executed</param>
        /// <param name="customerData">Current CustomerData</param>
        /// <param name="separateInletAndOutlet">Select separately the inlet and outlet directional for the air handling unit ducts</param>
        /// <returns></returns>
        public override AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData, bool separateInletAndOutlet)
        {
            // Stays false unless the ductwork step finishes, telling the caller whether systems
            // must be validated afterwards.
            validateSystems = false;
            // Inlet and outlet are always picked separately here, whatever the caller passed.
            separateInletAndOutlet = true;
            AhuProject ahuProject = new AhuProject();
            // The project holds just this one new unit, so Ahus[0] below refers to it.
            PluginAhu ahu = new PluginAhu();
            ahu.CustomerData = customerData;
            ahuProject.Ahus.Add(ahu);

            // Without a passing host check the caller gets the one empty unit and validateSystems
            // stays false.
            if (BelviLix.Plugins.MagiCOM.MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
            {
                try
                {
                    // Fills the unit with airflows and pressure drops from the selected ductwork;
                    // the prompt lets the user press Esc to go on without data.
                    BelviLix.Plugins.CAD.BelviLixMgr.GetAirFlowsAndPressureDrops("Select all ductworks for air handling unit or continue without data by pressing Esc button", ahuProject.Ahus[0], customerData, separateInletAndOutlet);
                }
                catch (BelviLix.Plugins.ApplicationException ex)
                {
                    // When this exception is raised, validateSystems is never set to true and the
                    // exception reaches the caller.
                    throw ex;
                }
                validateSystems = true;
            }

            return ahuProject;
        }

        /// <summary>
        /// Overwitten base command to validate air handling unit into AutoCAD
        /// </summary>
        /// <param name="customerData">Selected CustomerData</param>
        /// <param name="separateInletAndOutlet">Select separately the inlet and outlet directional for the air handling unit ducts</param>
        /// <returns></returns>
        public override List<BaseBelviLixAhu> CommandValidateAhu(CustomerData customerData, bool separateInletAndOutlet = false)
        {
            if (BelviLix.Plugins.MagiCOM.MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
            {
                // The prompt is built from ManufacturerName; a null or empty selection cancels
                // with a message.
                List<BaseBelviLixAhu> ahus = BelviLix.Plugins.CAD.BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.ManufacturerName + " air handling unit", true, customerData, false, separateInletAndOutlet);
                if (ahus == null || ahus.Count == 0)
                {
                    MessageBox.Show("There is not found any " + customerData.ManufacturerName + " part. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    return null;
                }

                // Every selected item is cast to BelviLixAhu. An item of another type throws, and
                // the command's catch then shows the error. A single unconnected unit cancels the
                // whole validation.
                if (ahus.Find(ahu => ((BelviLixAhu)ahu).IsConnectedToDucts() == false) != null)
                {
                    MessageBox.Show("The selected air handling unit is not connected to ducts. Please connect the air handling unit to ducts. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    return null;
                }
                // Checks run in order: duct connection first, then calculation, and only then the
                // per-unit warnings.
                if (ahus.Find(ahu => ((BelviLixAhu)ahu).IsCalculated() == false) != null)
                {
                    MessageBox.Show("The selected air handling unit is not calculated. Please balance ductwork before running this feature. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
                    return null;
                }
                List<string> warningTexts = new List<string>();
                // Every unit is cast to PluginAhu and its warnings from Validate(customerData,
                // false) are gathered into one list across all selected units.
                ahus.ForEach(a => warningTexts.AddRange(((PluginAhu)a).Validate(customerData, false)));
                if (warningTexts.Count > 0)
                {
                    BelviLix.Plugins.Application.Views.WarningView dialog = new BelviLix.Plugins.Application.Views.WarningView();
                    // Warnings are joined with a blank line between them, e.g. two warnings appear
                    // as two paragraphs.
                    dialog.DataContext = string.Join("\n\n", warningTexts.ToArray());
                    // The dialog is informational: the update button is hidden and cancel is
                    // relabelled Close.
                    dialog.UpdateButton.Visibility = Visibility.Collapsed;
                    dialog.CancelButton.Content = "Close";
                    var dialogResult =  dialog.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Selected air handling unit matches to the requirements of the ductworks.", customerData.ApplicationNameAndVersion);
                }
            }
            else
            {
                // Without the host check the command only reports that the feature needs the host
                // loaded.
                MessageBox.Show("Validate air handling unit feature is not supported. It's available only if BelviLix for AutoCAD is loaded.", customerData.ApplicationNameAndVersion);
            }
            return null;
        }

        /// <summary>
        /// Each button carries a command name equal to a CommandMethod attribute above, so pressing
        /// it runs that method, plus an identifier string, label, empty string, tooltip, 32 and 16
        /// pixel icons and the logo.
        /// </summary>
        private void CreatePluginRibbon()
        {
            List<RibbonCommand> commands = new List<RibbonCommand>()
            {
                 new RibbonCommand(AcadCommandImportAhu, "4194808a389747979bf3cf5d818aae1f", "Import TalneFen AHU", string.Empty,
                                  "Import TalneFen air handling unit from file", Resources.Import_32x32px, Resources.Import_16x16px, Resources.logo),
                 new RibbonCommand(AcadCommandValidateAhu, "bf5f78db7122401088d6130ddb6303b1", "Validate TalneFen AHU", string.Empty,
                                   "Validate TalneFen air handling unit with current dimensioning point", Resources.Validate_32x32px, Resources.Validate_16x16px, Resources.logo),
                 new RibbonCommand(AcadCommandViewData, "da93f63fa314461ca7a1c991eb7cba03", "View TalneFen AHU", string.Empty,
                                   "View TalneFen air handling unit data", Resources.View_32x32px, Resources.View_16x16px, Resources.logo)
            };

            // Wraps the three commands in one ribbon definition and builds it in AutoCAD in a
            // single call.
            RibbonApplication ribbon = new RibbonApplication(new Ribbon() { Commands = commands });
            ribbon.CreateRibbon();
        }
    }
}
