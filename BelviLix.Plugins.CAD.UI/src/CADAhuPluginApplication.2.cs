using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using BelviLix.Plugins.Application.AHU;
using BelviLix.Plugins.Application.Telemetry;
using BelviLix.Plugins.CAD.ACAD;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.CAD.UI.ViewModels;
using BelviLix.Plugins.CAD.UI.Views;
using BelviLix.Plugins.CAD.Ventilation;
using BelviLix.Plugins.Common;
using BelviLix.Plugins.McCadClient;
using BelviLix.Plugins.Ventilation.MagiCOM;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.Ventilation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviLix.Plugins.Application.Views;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.Services;
using System.Windows;
using Autodesk.Windows;
using System.Windows.Interop;

namespace BelviLix.Plugins.CAD.UI
{
	/// <summary>
	/// This class is used for all common actions related to AHU plugin
	/// </summary>
	public class CADAhuPluginApplication : AhuPluginApplication
	{
		#region Private Variables

		/// <summary>
		/// Plugin id passed to every BelviLix load check; ventilation features depend on that
		/// plugin and an open project.
		/// </summary>
		private const int VentilationPluginId = 20220000;

		/// <summary>
		/// Static so the partial menu loads once per session, even if several instances subscribe
		/// to ItemInitialized.
		/// </summary>
		private static bool cuixLoaded = false;

		#endregion Private Variables

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public CADAhuPluginApplication()
		{
			// Settings are read once here and refreshed on each document activation, since
			// documents can use different platforms.
			PlatformSettings = Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated += new DocumentCollectionEventHandler(DocumentActivated);
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentDestroyed += new DocumentDestroyedEventHandler(DocumentDestroyed);
		}

		#endregion Constructor

		#region Interface functions

		/// <summary>
		/// Initialize application
		/// </summary>
		public virtual void Initialize()
		{
            try
            {
                // Especially in an AHU environment, the CUIX partial menu file fails to load when the ribbon panel is unavailable.
                Autodesk.Windows.ComponentManager.ItemInitialized += (s, e) =>
                {
                    if (cuixLoaded)
                        return;

                    LoadCuix();
                    cuixLoaded = true;
                };
            }
            catch (System.Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Terminate the plugin
        /// </summary>
        public virtual void Terminate()
        {
			// Shutdown must not throw, so every failure here is swallowed.
			try
			{
				TelemetryFactory.CloseTelemetry();

				// Clear the temporary folder of the application
				CustomerData.ApplicationTempFilesClear();
			}
			catch { }
		}

		#endregion Interface functions

		#region AutoCAD Commands

		#region Plugin command

		/// <summary>
		/// Activates the Magi Connect tab command.
		/// </summary>
		[CommandMethod("BELVILIX_PLUGINS_SHOW")]
		public void ActivateConnectTabCommand()
		{
			RibbonApplication.ActivatePluginsTab();
		}

		#endregion Plugin command

		#region AHU commands

		/// <inheritdoc />
		public override AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData, bool separateInletAndOutlet)
		{
			if (customerData is not null)
			{
				// Make sure platform settings are still correct when command has been called from the internal palette.
				BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			}


            // The null-forgiving operator only quiets the compiler; a null customerData still
            // throws here.
            customerData!.SessionGuid = Guid.NewGuid();
            validateSystems = false;
            AhuProject ProjecOuttAhus = new AhuProject();
            PluginAhu ahu = new(){CustomerData = customerData};
            ProjecOuttAhus.Ahus.Add(ahu);

            // Without a loaded BelviLix project the AHU comes back with no airflow data and
            // validateSystems stays false.
            if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(VentilationPluginId, true))
            {
                try
                {
                    // Esc lets the user continue without ductwork data; ApplicationException is
                    // rethrown to the caller.
                    BelviLixMgr.GetAirFlowsAndPressureDrops("Select all ductworks for air handling unit and hit Enter or continue without data by pressing Esc button", ProjecOuttAhus.Ahus[0], customerData, separateInletAndOutlet);
                }
                catch (ApplicationException e)
                {
                    throw e;
                }
				validateSystems = true;
			}
			return ProjecOuttAhus;
		}

		/// <inheritdoc />
		public override AhuProject CommandImportAhu(CustomerData customerData, List<Type> knownTypes)
		{
			BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

			bool isMagicVisible = MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(VentilationPluginId); 
			AhuProject projectOut = base.CommandImportAhu(customerData, knownTypes);
			if (projectOut != null)
			{
				// A default BelviLixAhu supplies the reference part type the imported file is
				// compared against.
				BelviLixAhu refAhu = new() { CustomerData = customerData };
				refAhu.InitializeProperties();
				// Each word of the imported part type must appear in the reference type,
				// case-insensitively; e.g. "Unit X" matches "generic unit xl" because "unit" and
				// "x" are both substrings.
				if (projectOut.Ahus[0] is not BelviLixAhu ahu || string.IsNullOrEmpty(ahu.MagiPartType) ||
						!ahu.MagiPartType.ToLower()
						.Split(new char[] { ' '}, StringSplitOptions.RemoveEmptyEntries)
						.All(sub => refAhu.MagiPartType.ToLower().Contains(sub)))
				{
					MessageBox.Show("This file is not compatible for " + customerData.ApplicationName + ". Import command will be cancelled.",
						customerData.ApplicationNameAndVersion);
					return null!;
				}
				ShowInstallDialog(isMagicVisible, customerData, projectOut, InstallViewMode.INSTALL);
			}

			return projectOut!;
		}

		/// <inheritdoc />
		public virtual List<BaseBelviLixAhu>? CommandValidateAhu(CustomerData customerData, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(VentilationPluginId, true))
			{
				BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

				var ahusToValidate = BelviLixMgr.SelectBelviLixAhuOrComponent(
					"Select " + customerData.ManufacturerName + " air handling unit", true, customerData, false, separateInletAndOutlet);
				if (ahusToValidate == null || ahusToValidate.Count == 0)
				{
					MessageBox.Show(
						"There is not found any " + customerData.ManufacturerName + " part. " +
						"Validate command will be cancelled.",
						customerData.ApplicationNameAndVersion);
					return null;
				}

				// Any single unconnected unit cancels the whole validation.
				if (ahusToValidate.Find(ahu => !((BelviLixAhu)ahu).IsConnectedToDucts()) is not null)
				{
					MessageBox.Show(
						"The selected air handling unit is not connected to ducts. " +
						"Please connect the air handling unit to ducts. " +
						"Validate command will be cancelled.",
						customerData.ApplicationNameAndVersion);
					return null;
				}

				// Validation needs balanced ductwork, so one uncalculated unit also cancels the
				// command.
				if (ahusToValidate.Find(ahu => !((BelviLixAhu)ahu).IsCalculated()) is not null)
				{
					MessageBox.Show(
						"The selected air handling unit is not calculated. " +
						"Please balance ductwork before running this feature. " +
						"Validate command will be cancelled.",
						customerData.ApplicationNameAndVersion);
					return null;
				}

				var warningTexts = new List<string>();
				// The second argument is passed as true for every unit; warnings from all units
				// are shown together in one dialog.
				ahusToValidate.ForEach(a => warningTexts.AddRange(a.Validate(customerData, true)));
				if (warningTexts.Count > 0)
				{
					var window = new WarningView();
					((FrameworkElement)window).DataContext = string.Join("\n\n", warningTexts.ToArray());
					// Units come back only when the user accepts the warnings; a clean validation
					// returns null after the message.
					if (window.ShowDialog() == true)
					{
						return ahusToValidate;
					}
					return null;
				}

				MessageBox.Show(
					"Selected air handling unit matches to the requirements of the ductworks.",
					customerData!.ApplicationNameAndVersion);
			}
			else
			{
				MessageBox.Show(
					"Validate air handling unit feature is not supported. " +
					"It's available only if BelviLix for AutoCAD is loaded.",
					customerData!.ApplicationNameAndVersion);
			}

			return null;
		}

		/// <inheritdoc />
		public override bool OpenUpdateDialog(List<PluginAhu> originalAhus,
			AhuProject projectOut,
			CustomerData customerData)
		{
			BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

            var belviLixSystems = new List<BelviLixProjectSystem>();
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(VentilationPluginId, true))
			{
				// The system lists stay empty when no BelviLix project is loaded, so the dialog
				// still opens.
				belviLixSystems = CADSystemsService.GetVentilationSystems();
				belviLixSystems.AddRange(CADSystemsService.GetPipingHeatingAndCoolingSystems());
			}

            CADInstallViewModel autoCADInstallVM = new(belviLixSystems, projectOut, InstallViewMode.UPDATE, true);
			var installDialogAccepted = ShowInstallDialog(autoCADInstallVM, InstallViewMode.UPDATE);
			if (installDialogAccepted == true)
			{
				foreach (BelviLixAhu belviLixAhu in originalAhus)
				{
					// Each original unit is paired by system type with its counterpart from the
					// dialog.
					PluginAhu pluginAhu = FindPairBySystemType(belviLixAhu, projectOut.Ahus);
					if (pluginAhu.UpdateAction == UpdateActions.Update)
					{
						belviLixAhu.Replace(pluginAhu);
					}

					// Delete AHU's childs without geometry: sections
					belviLixAhu.RemoveChildren(true);
					// Each original unit is deleted when its counterpart is marked Delete.
					if (pluginAhu.UpdateAction == UpdateActions.Delete)
					{
						belviLixAhu.Remove();
					}
				}
				
				InstallProducts(autoCADInstallVM.AhusAndComponentsVM, InstallViewMode.UPDATE);
				// Disposed on accept after InstallProducts has used the view model's lists.
				autoCADInstallVM.Dispose();

				return true;
			}
			autoCADInstallVM.Dispose();

			return false;
		}

		/// <inheritdoc />
		/// <returns>
		/// Nullable <see cref="AhuProject"/> object that contains List of <see cref="PluginAhu"/> which were selected to be updated.
		/// If <see cref="ahusToUpdate"/> is <see langword="null"/>, it's defined in this method. 
		/// If no <see cref="BelviLixAhu"/> are selected <see langword="null"/> is returned.
		/// </returns>
		public AhuProject? CommandUpdateAhu(List<BaseBelviLixAhu>? ahusToUpdate, CustomerData customerData, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(VentilationPluginId))
			{
				BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

				// Make sure a session guid has been added to customer data
				if (customerData is not null)
					customerData.SessionGuid = Guid.NewGuid();

				List<BaseBelviLixAhu>? belvilixAhus;
				if (ahusToUpdate != null) // Ahu/s are defined by calling method
				{
					belvilixAhus = new List<BaseBelviLixAhu>();
					belvilixAhus.AddRange(ahusToUpdate);
				}
				else // Prompt user to select ahu/s to update
				{
					belvilixAhus = BelviLixMgr.SelectBelviLixAhuOrComponent(
						"Select " + customerData.ManufacturerName + " air handling unit", true, customerData, false, separateInletAndOutlet);
				}

				if (belvilixAhus is null || belvilixAhus.Count == 0)
				{
					MessageBox.Show(
						"There is not found any " + customerData.ManufacturerName + " part. Update command will be cancelled.",
						customerData.ApplicationNameAndVersion);
					return null;
				}

                AhuProject ahusOut = new();
				ahusOut.Ahus.AddRange(belvilixAhus);
				return ahusOut;
			}
			else
			{
				MessageBox.Show(
					"Update feature is not supported. " +
					"It's available only if BelviLix for AutoCAD is loaded.",
					customerData!.ApplicationNameAndVersion);
			}
			return null;
		}

		/// <inheritdoc />
		/// <returns>
		/// Nullable <see cref="AhuProject"/> object that contains List of <see cref="PluginAhu"/> which were selected to be updated.
		/// If <see cref="ahusToUpdate"/> is <see langword="null"/>, it's defined in this method. 
		/// If no <see cref="BelviLixAhu"/> are selected <see langword="null"/> is returned.
		/// </returns>
		public AhuProject? CommandUpdateAhu(List<BaseBelviLixAhu>? ahusToUpdate, List<CustomerData> customerDataList, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(VentilationPluginId))
			{
				List<BaseBelviLixAhu>? belvilixAhus;
				if (ahusToUpdate != null) // Ahu/s are defined by calling method
				{
					belvilixAhus = new List<BaseBelviLixAhu>();
					belvilixAhus.AddRange(ahusToUpdate);
				}
				else // Prompt user to select ahu/s to update
				{
					belvilixAhus = BelviLixMgr.SelectBelviLixAhuOrComponent(
						"Select " + customerDataList.FirstOrDefault()?.ManufacturerName + " air handling unit", true, customerDataList!, false, separateInletAndOutlet);
				}

				if (belvilixAhus is null)
				{
					MessageBox.Show(
						"There is not found any " + customerDataList.FirstOrDefault()?.ManufacturerName + " part. Update command will be cancelled.");
					return null;
				}

                AhuProject ahusOut = new();
				ahusOut.Ahus.AddRange(belvilixAhus);
				return ahusOut;
			}
			else
			{
				MessageBox.Show(
					"Update feature is not supported. " +
					"It's available only if BelviLix for AutoCAD is loaded");
			}
			return null;
		}

		/// <inheritdoc />
		public override void CommandViewAhu(CustomerData customerData)
		{
			BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

			var ahusToView = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData!.ManufacturerName + " air handling unit", false, customerData, true, false);
			if (ahusToView == null || ahusToView.Count == 0)
				return;

            AhuProject ahuOut = new();
			ahuOut.Ahus.AddRange(ahusToView);

			ShowInstallDialog(true, customerData, ahuOut, InstallViewMode.VIEW);
		}

		/// <summary>
		/// Create or remove maintenance zones from selected AHU.
		/// </summary>
		public void CommandMaintenanceZones(CustomerData customerData)
		{
			BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

			var ahusToViewZones = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData!.ManufacturerName + " air handling unit", true, customerData, true, false);
			if (ahusToViewZones == null || ahusToViewZones.Count == 0)
				return;

			// Only the first selected unit is toggled.
			var ahu = (BelviLixAhu)ahusToViewZones[0];
			if (!ahu.MZonesVisible)
			{
				ahu.ShowMaintenanceZones();
			}
			else
			{
				ahu.HideMaintenanceZones();
			}
		}

		/// <summary>
		/// Show the installation dialog for the given project and install the accepted products.
		/// </summary>
		public void ShowInstallDialog(bool validateSystems, CustomerData customerData, AhuProject project, InstallViewMode viewMode)
		{
			BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

            var belviLixSystems = new List<BelviLixProjectSystem>();
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(VentilationPluginId, true))
			{
				belviLixSystems = CADSystemsService.GetVentilationSystems();
				belviLixSystems.AddRange(CADSystemsService.GetPipingHeatingAndCoolingSystems());
			}

            CADInstallViewModel autoCADInstallVM = new(belviLixSystems, project, viewMode, validateSystems);
			bool? installDialogAccepted = ShowInstallDialog(autoCADInstallVM, viewMode);
			if (installDialogAccepted == true)
			{
				InstallProducts(autoCADInstallVM.AhusAndComponentsVM, InstallViewMode.INSTALL);
			}
			autoCADInstallVM.Dispose();
		}

		/// <inheritdoc />
		protected override bool MapComponentsToAhu(
			PluginAhu selectedAhu,
			PluginAhu newAhu)
		{
			// Components are remapped only when some were deleted or the new unit has more of them
			// than the selected one.
			if (selectedAhu.Childs.FindAll(component => component.UpdateAction == UpdateActions.Delete).Count > 0 ||
				newAhu.Childs.Count > selectedAhu.Childs.Count)
			{
				foreach (PluginAhu component in newAhu.Childs)
				{
					if (component is BelviLixAhuComponent belvilixAhuComponent)
					{
						// New components are attached to the existing unit's handle.
						belvilixAhuComponent.ParentHandle = ((BelviLixAhu)selectedAhu).Handle;
					}
				}
				return true;
			}
			return false;
		}

		#endregion AHU commands

		#region Private methods

		/// <summary>
		/// Show Installation dialog
		/// </summary>
		/// <param name="autoCADInstallVM">View model of the installation dialog</param>
		/// <param name="viewMode">Mode in which the installation dialog is opened</param>
		private bool? ShowInstallDialog(CADInstallViewModel autoCADInstallVM, InstallViewMode viewMode)
		{
			bool? installDialogAccepted = false;
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

			// The transaction exists only while the dialog is open and is always aborted, so
			// nothing the dialog does to the database is committed here.
			using (Transaction tr = doc.TransactionManager.StartTransaction())
			{
				CADInstallView autoCADInstallWindow = new(autoCADInstallVM);
				try
				{
					installDialogAccepted = autoCADInstallWindow.ShowDialog();
				}
				catch (Autodesk.AutoCAD.Runtime.Exception) { }
				autoCADInstallWindow = null!;
				tr.Abort();
			}

			// View mode leaves the coordinate system alone; install and update modes restore it.
			if (viewMode != InstallViewMode.VIEW)
			{
				ACADUtils.RestoreCurrentCoordinateSystem();
			}
			return installDialogAccepted;
		}

		/// <summary>
		/// Installs the accepted units, their components and air devices, links units that share an
		/// ID, then saves the selected units.
		/// </summary>
		private void InstallProducts(List<InstallPluginAhuViewModel> installPluginAhuViewModel, InstallViewMode mode = InstallViewMode.INSTALL )
		{
            Dictionary<string, List<BelviLixAhu>> allRelatedAhusInTransaction = new Dictionary<string, List<BelviLixAhu>>();

			List<AirDevice> airDeviceList = new();
			foreach(InstallPluginAhuViewModel initialAhu2components in installPluginAhuViewModel)
			{
				if (initialAhu2components.Ahu is BelviLixAhu AHUForInstallation)
				{
					airDeviceList = new();
					// AHU Exists
					if (AHUForInstallation.Selected)
					{
						// The air device list is made for each selected unit; unselected ones
						// have none.
						airDeviceList = CreateMcDatabaseComponentList(initialAhu2components.Ahu);

						// Install central unit; one that could not be placed is left out of
						// linking and saving, and later units are still installed.
						if (!InstallProduct(AHUForInstallation))
						{
							AHUForInstallation.Selected = false;
							continue;
						}
					}
					if (mode == InstallViewMode.UPDATE && initialAhu2components.Ahu.UpdateAction != default(UpdateActions))
					{	// Update central unit database 
						UpdateStatistics(initialAhu2components.Ahu);
					}
					foreach (BelviLixAhuComponent belviLixAhuComponent in initialAhu2components.Ahu.Childs)
					{
						// Create new items
                        if (string.IsNullOrEmpty(belviLixAhuComponent.McDbId))
						{
							// In update mode components are installed only when marked Delete and
							// selected; in install mode, when their unit is selected.
							if ((mode == InstallViewMode.UPDATE && belviLixAhuComponent.UpdateAction == UpdateActions.Delete && belviLixAhuComponent.Selected) ||
								(mode == InstallViewMode.INSTALL && initialAhu2components.Ahu.Selected))
							{
								// Install component
								if (!InstallProduct(belviLixAhuComponent))
									break;
							}
						}
					}

					// Create air devices
					if (airDeviceList.Count > 0)
					{
						VentilationCADService ventilationService = new VentilationCADService();
						foreach (AirDevice airDevice in airDeviceList)
						{
							ventilationService.InsertAirDevice(airDevice, InsertMode.InsertNewAhuAirdevice, null, null);
						}
					}
				}
			}

            List<BelviLixAhu> RelatedAhusInTransaction = new List<BelviLixAhu>();
            foreach (InstallPluginAhuViewModel ahuAndComponentVM in installPluginAhuViewModel)
            {
                if (ahuAndComponentVM.Ahu is BelviLixAhu)
                {
                    if (ahuAndComponentVM.Ahu.Selected)
                    {
                        RelatedAhusInTransaction.Add(ahuAndComponentVM.Ahu as BelviLixAhu);
                    }
                }
            }

            foreach( BelviLixAhu ahu in RelatedAhusInTransaction)
            {
                if (!allRelatedAhusInTransaction.ContainsKey(ahu.ID))
                {
                    // Units sharing an ID are linked to each other; a lone unit with its ID gets
                    // no related handle.
                    List<BelviLixAhu> RelatedAhus = RelatedAhusInTransaction.FindAll(ah => ah.ID == ahu.ID);
                    if (RelatedAhus.Count > 1)
                    {
                        foreach (BelviLixAhu ahuWithSameID in RelatedAhus)
                        {
                            // Each unit takes the handle of another unit with its ID; with three
                            // or more, every unit points to the first other one found.
                            ahuWithSameID.RelatedAhusHandle = RelatedAhus.Find(relatedAhu => relatedAhu.Handle != ahuWithSameID.Handle).Handle;
                        }
                        allRelatedAhusInTransaction.Add(ahu.ID, RelatedAhus);
                    }
                }
            }

            foreach (BelviLixAhu ahu in RelatedAhusInTransaction)
            {
                // Saving happens after linking so related handles are stored.
                ahu.SaveAhu();
            }
		}

		/// <summary>
		/// Load .cuix file and the menu of the application.
		/// </summary>
		private void LoadCuix()
		{
			try
			{
				string cuixPath = CustomerData.GetCUIXFilePath();
				string filepath = cuixPath;
				// A missing menu file is silently skipped.
				if (File.Exists(filepath))
				{
                    // Especially in an AHU environment, the CUIX partial menu file fails to load when the ribbon panel is unavailable.
                    try
					{ 
						// Unloading first avoids loading the same partial menu twice; the whole
						// sequence is retried once if it throws.
						Autodesk.AutoCAD.ApplicationServices.Application.UnloadPartialMenu(cuixPath);
						Autodesk.AutoCAD.ApplicationServices.Application.LoadPartialMenu(cuixPath);
					}
					catch ( System.Exception )
					{ 
						Autodesk.AutoCAD.ApplicationServices.Application.UnloadPartialMenu(cuixPath);
						Autodesk.AutoCAD.ApplicationServices.Application.LoadPartialMenu(cuixPath);						
					}
				}
			}
			catch (System.Exception) { }
		}

		/// <summary>
		/// Update <see cref="PlatformSettings"/> when a new document has been activated. Documents can have different platforms.
		/// </summary>
		private void DocumentActivated(Object sender, DocumentCollectionEventArgs args)
		{
			if (args.Document != null)
				PlatformSettings = BelviLix.Plugins.Common.PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
		}

		/// <summary>
		/// Save which tab the user has selected as active.
		/// </summary>
		private void DocumentDestroyed(Object sender, DocumentDestroyedEventArgs args)
		{
			try
			{
				// Errors are swallowed so closing a document never fails on ribbon state.
				RibbonApplication.SaveTabOrderInfo();
			}
			catch { }
		}

		#endregion Private methods

		#endregion AutoCAD Commands
	}
}
