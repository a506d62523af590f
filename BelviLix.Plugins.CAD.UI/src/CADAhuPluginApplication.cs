/*
 * Hosts the air handling unit commands inside AutoCAD. Platform settings are refreshed from
 * MagiComUtils in the constructor, on every document activation and at the start of most commands,
 * and the partial menu file is loaded once the ribbon first initializes. Import and view build an
 * AhuProject from a file or from picked units and hand it to the public ShowInstallDialog. That
 * method gathers project systems, shows the modal install view, asks for air device properties and
 * then writes units, components and devices through InstallProducts. OpenUpdateDialog reuses the
 * same private dialog helper, while the validate and maintenance-zone commands act directly on
 * picked units.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models;
using BelviLix.Plugins.CAD.ACAD;
using BelviLix.Plugins.Models.Ventilation;
using BelviLix.Plugins.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD.Ventilation;
using BelviLix.Plugins.Application.Telemetry;
using BelviLix.Plugins.Common;
using BelviLix.Plugins.CAD.UI.Views;
using Autodesk.Windows;
using BelviLix.Plugins.CAD.UI.ViewModels;
using BelviLix.Plugins.CAD.Ribbon;
using BelviLix.Plugins.Application.Views;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD.UI
{
	public class CADAhuPluginApplication : BelviLix.Plugins.Application.AHU.AhuPluginApplication
	{
		/// <summary>
		/// Static, so it is shared by every instance; it keeps the menu load to one run per process
		/// even though ItemInitialized fires for many ribbon items.
		/// </summary>
		private static bool cuixLoaded;
		public CADAhuPluginApplication() : base()
		{
			RibbonApplication.CommandHandler = new CommandHandler();
			// The value returned by Set is stored, and the document event handlers below keep it
			// in step with whichever drawing becomes active.
			this.PlatformSettings = PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			CADApplication.DocumentManager.DocumentActivated += new DocumentCollectionEventHandler(DocumentActivated);
			CADApplication.DocumentManager.DocumentDestroyed += new DocumentDestroyedEventHandler(DocumentDestroyed);
		}

		virtual public void Initialize()
		{
			try
			{
				// LoadCuix swallows its own exceptions, so the flag becomes true after the first
				// event even when the load failed, and no later event retries it.
				ComponentManager.ItemInitialized += (s, e) => {
					if (cuixLoaded) return;
					LoadCuix();
					cuixLoaded = true;
				};
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		virtual public void Terminate()
		{
			try
			{
				// Any exception from closing telemetry or clearing temp files is ignored so that
				// unloading can continue.
				TelemetryFactory.CloseTelemetry();
				this.CustomerData.ApplicationTempFilesClear();
			}
			catch { }
		}

		[CommandMethod("BELVILIX_PLUGINS_SHOW")]
		public void ActivateConnectTabCommand()
		{
			RibbonApplication.ActivatePluginsTab();
		}

		/// <summary>
		/// Returns a project holding one new PluginAhu bound to customerData with a fresh
		/// SessionGuid. validateSystems becomes true only when the loaded check passes and the duct
		/// selection returns without throwing; an ApplicationException propagates and leaves it
		/// false.
		/// </summary>
		public override AhuProject CommandInsertAhu(ref bool validateSystems, CustomerData customerData, bool separateInletAndOutlet)
		{
			if (customerData != null)
				PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			customerData.SessionGuid = Guid.NewGuid();
			validateSystems = false;
			AhuProject project = new AhuProject();
			PluginAhu ahu = new PluginAhu()
			{
				CustomerData = customerData
			};

			project.Ahus.Add(ahu);

			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
			{ // for ventilation
				try
				{
					// Reads airflow and pressure drop into the single new unit from the ductwork
					// the user picks; pressing Esc continues without data.
					BelviLixMgr.GetAirFlowsAndPressureDrops("Select all ductworks for air handling unit and hit Enter or continue without data by pressing Esc button", project.Ahus[0],
						customerData, separateInletAndOutlet);
				}
				catch (ApplicationException ex)
				{
					throw ex;
				}
				validateSystems = true;
			}
			return project;
		}

		public override AhuProject CommandImportAhu(CustomerData customerData, List<Type> knownTypes)
		{
			PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			// Checked before the base import and later passed as validateSystems, so the dialog
			// validates systems whenever IsBelviLixLoaded is true, without the project check the
			// other commands use.
			var isBelviLixLoaded = MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20220000);
			AhuProject project = base.CommandImportAhu(customerData, knownTypes);
			if (project != null)
			{
				BelviLixAhu refAhu = new BelviLixAhu()
				{
					CustomerData = customerData
				};
				// InitializeProperties gives the reference unit the MagiPartType that the imported
				// unit is compared against.
				refAhu.InitializeProperties();

				BelviLixAhu ahu = project.Ahus[0] as BelviLixAhu;

				// Every space-separated word of the imported type must appear somewhere in the
				// reference type, ignoring case. Example: "Air Handling Unit" splits into "air",
				// "handling" and "unit", and each one is tested with Contains. Word order is not
				// checked, and a word can match part of a longer word.
				bool isAHU = (ahu != null && !string.IsNullOrEmpty(ahu.MagiPartType) && ahu.MagiPartType.ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).All((string sub) => refAhu.MagiPartType.ToLower().Contains(sub)));

				if (!isAHU)
				{
					MessageBox.Show("This file is not compatible for " + customerData.ApplicationName + ". Import command will be cancelled.", customerData.ApplicationNameAndVersion);
					return null;
				}

				ShowInstallDialog(isBelviLixLoaded, customerData, project, InstallViewMode.Install);
			}
			return project;
		}

		/// <summary>
		/// The checks run in this order: empty selection, any unit not connected to ducts, then any
		/// unit not calculated; each failure shows a message and returns null. The picked units are
		/// returned only when warnings exist and the user accepts them; every other path returns
		/// null.
		/// </summary>
		virtual public List<BaseBelviLixAhu> CommandValidateAhu(CustomerData customerData, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
			{
				PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
				List<BaseBelviLixAhu> selectedAhu = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.ManufacturerName +
					" air handling unit", true, customerData, false, separateInletAndOutlet);
				if (selectedAhu == null || selectedAhu.Count == 0)
				{
					MessageBox.Show("There is not found any " + customerData.ManufacturerName + " part. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
					return null;
				}

				else if (selectedAhu.Find((ahu) => !(ahu as BelviLixAhu).IsConnectedToDucts()) != null)
				{
					MessageBox.Show("The selected air handling unit is not connected to ducts. Please connect the air handling unit to ducts. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
					return null;
				}
				else if (selectedAhu.Find((ahu) => !(ahu as BelviLixAhu).IsCalculated()) != null)
				{
					MessageBox.Show("The selected air handling unit is not calculated. Please balance ductwork before running this feature. Validate command will be cancelled.", customerData.ApplicationNameAndVersion);
					return null;
				}
				List<string> warningTexts = new List<string>();
				// Warnings from all picked units are pooled and shown together, separated by blank
				// lines.
				selectedAhu.ForEach(a => warningTexts.AddRange(a.Validate(customerData, true)));

				if (warningTexts.Count > 0)
				{
					WarningView warningView = new WarningView
					{
						DataContext = String.Join("\n\n", warningTexts.ToArray())
					};
					var answer = warningView.ShowDialog();
					if (answer == true)
					{
						return selectedAhu;
					}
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
		
		/// <summary>
		/// The dialog runs in Update mode with validateSystems set to true. On OK, each original
		/// unit is paired with its output by system type and replaced when marked Update, then its
		/// children are removed. The unit itself is removed when its output unit is marked Remove.
		/// Components are then installed through InstallProducts in Update mode, and the view model
		/// is disposed, as it is on cancel, where false is returned.
		/// </summary>
		public override bool OpenUpdateDialog(List<PluginAhu> originalAhus, AhuProject projectOut, CustomerData customerData)
		{
			PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			var systems = new List<BelviLixProjectSystem>();
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
			{
				// Without a loaded project the list stays empty and the dialog gets no systems to
				// choose from.
				systems = CADSystemsService.GetVentilationSystems();
				systems.AddRange(CADSystemsService.GetPipingHeatingAndCoolingSystems());
			}
			CADInstallViewModel installProductViewModel = new CADInstallViewModel(systems, projectOut, InstallViewMode.Update, true);

			bool? dialogResult = ShowInstallDialog(installProductViewModel, InstallViewMode.Update);
			if (dialogResult == true)
			{
				foreach (BelviLixAhu ahu in originalAhus)
				{
					PluginAhu newAhu = this.FindPairBySystemType(ahu, projectOut.Ahus);
					if (newAhu.UpdateAction == UpdateActions.Update)
					{
						ahu.Replace(newAhu);
					}

					// Children are removed for every original unit, whatever its UpdateAction.
					ahu.RemoveChildren(true);
					if (newAhu.UpdateAction == UpdateActions.Remove)
					{
						ahu.Remove();
					}
				}
				InstallProducts(installProductViewModel.AhusAndComponentsVM, InstallViewMode.Update);
				installProductViewModel.Dispose();
				return true;
			}
			else
			{
				installProductViewModel.Dispose();
				return false;
			}
		}

		/// <summary>
		/// Uses the given units when they are not null and otherwise asks the user to pick. A null
		/// or empty result cancels. The check is IsBelviLixLoaded alone, without the project
		/// requirement.
		/// </summary>
		public AhuProject CommandUpdateAhu(List<BaseBelviLixAhu> ahusToUpdate, CustomerData customerData, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20220000))
			{
				PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
				if (customerData != null)
					customerData.SessionGuid = Guid.NewGuid();
				List<BaseBelviLixAhu> selectedAhu;
				if (ahusToUpdate != null)
				{
					selectedAhu = new List<BaseBelviLixAhu>();
					selectedAhu.AddRange(ahusToUpdate);
				}
				else
				{
					selectedAhu = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.ManufacturerName +
						" air handling unit", true, customerData, false, separateInletAndOutlet);
				}

				if (selectedAhu == null || selectedAhu.Count == 0)
				{
					MessageBox.Show("There is not found any " + customerData.ManufacturerName + " part. Update command will be cancelled.", customerData.ApplicationNameAndVersion);
					return null;
				}
				AhuProject project = new AhuProject();
				project.Ahus.AddRange(selectedAhu);
				return project;
			}
			else
			{
				MessageBox.Show("Update feature is not supported. It's available only if BelviLix for AutoCAD is loaded.", customerData.ApplicationNameAndVersion);
				return null;
			}
		}

		/// <summary>
		/// Follows the same flow for several customer data sets. The picker receives the whole list
		/// and the prompt uses the first entry's manufacturer name. Unlike the single-data
		/// overload, this one does not refresh platform settings or set a SessionGuid.
		/// </summary>
		public AhuProject CommandUpdateAhu(List<BaseBelviLixAhu> ahusToUpdate, List<CustomerData> customerDataList, bool separateInletAndOutlet = false)
		{
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20220000))
			{
				List<BaseBelviLixAhu> selectedAhu;
				if (ahusToUpdate != null)
				{
					selectedAhu = new List<BaseBelviLixAhu>();
					selectedAhu.AddRange(ahusToUpdate);
				}
				else
				{
					selectedAhu = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerDataList.FirstOrDefault()?.ManufacturerName +
						" air handling unit", true, customerDataList, false, separateInletAndOutlet);
				}

				if (selectedAhu == null || selectedAhu.Count == 0)
				{
					MessageBox.Show("There is not found any " + customerDataList.FirstOrDefault()?.ManufacturerName + " part. Update command will be cancelled.");
					return null;
				}
				AhuProject project = new AhuProject();
				project.Ahus.AddRange(selectedAhu);
				return project;
			}
			else
			{
				MessageBox.Show("Update feature is not supported. It's available only if BelviLix for AutoCAD is loaded");
				return null;
			}
		}

		/// <summary>
		/// The picker is called with different flags than the validate and update commands. The
		/// result opens the install dialog in View mode with validateSystems true; in View mode the
		/// coordinate system restore is also skipped.
		/// </summary>
		public override void CommandViewAhu(CustomerData customerData)
		{
			PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			List<BaseBelviLixAhu> selectedAhu = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.ManufacturerName +
					" air handling unit", false, customerData, true, false);
			if (selectedAhu == null || selectedAhu.Count == 0)
			{
				return;
			}

			AhuProject project = new AhuProject();
			project.Ahus.AddRange(selectedAhu);

			this.ShowInstallDialog(true, customerData, project, InstallViewMode.View);
		}

		/// <summary>
		/// Only the first picked unit is toggled: its zones are shown when MZonesVisible is false
		/// and hidden otherwise.
		/// </summary>
		public void CommandMaintenanceZones(CustomerData customerData)
		{
			PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			List<BaseBelviLixAhu> selectedAhu = BelviLixMgr.SelectBelviLixAhuOrComponent("Select " + customerData.ManufacturerName +
					" air handling unit", true, customerData, true, false);
			if (selectedAhu == null || selectedAhu.Count == 0)
			{
				return;
			}

			BelviLixAhu ahu = (BelviLixAhu)selectedAhu[0];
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
		/// Systems are loaded only when the project check passes and combine ventilation with
		/// piping heating and cooling systems. Installation runs only after both the install dialog
		/// and the air device properties step return OK. The view model is disposed on every path.
		/// </summary>
		public void ShowInstallDialog(bool validateSystems, CustomerData customerData,
			AhuProject project, InstallViewMode viewMode)
		{
			PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());
			List<BelviLixProjectSystem> systems = new List<BelviLixProjectSystem>();
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixAndProjectLoaded(20220000, true))
			{
				systems = CADSystemsService.GetVentilationSystems();
				systems.AddRange(CADSystemsService.GetPipingHeatingAndCoolingSystems());
			}
			CADInstallViewModel installProductViewModel = new CADInstallViewModel(systems, project, viewMode, validateSystems);

			bool? dialogResult = ShowInstallDialog(installProductViewModel, viewMode);
			if (dialogResult == true) // dialog OK
			{
				bool continueInstall = SelectPropertiesForAirDevices(installProductViewModel.AhusAndComponentsVM, project);

				if (continueInstall)
				{
					InstallProducts(installProductViewModel.AhusAndComponentsVM);
				}
			}
			installProductViewModel.Dispose();
		}

		/// <summary>
		/// Returns true when any existing child is marked Remove or the new unit has more children.
		/// In that case every BelviLixAhuComponent child of newAhu gets selectedAhu's handle as its
		/// parent. Example: 2 existing children with none removed and 3 new ones gives true; 2 and
		/// 2 gives false and leaves parents untouched.
		/// </summary>
		protected override bool MapComponentsToAhu(PluginAhu selectedAhu, PluginAhu newAhu)
		{
			if (selectedAhu.Childs.FindAll((PluginAhu component) => component.UpdateAction == UpdateActions.Remove).Count > 0 || newAhu.Childs.Count > selectedAhu.Childs.Count)
			{
				foreach (PluginAhu pluginAhu in newAhu.Childs)
				{
					BelviLixAhuComponent belviLixAhuComponent = pluginAhu as BelviLixAhuComponent;
					if (belviLixAhuComponent != null)
					{
						belviLixAhuComponent.ParentHandle = ((BelviLixAhu)selectedAhu).Handle;
					}
				}
				return true;
			}
			return false;
		}

		private bool? ShowInstallDialog(CADInstallViewModel autoCADInstallVM, InstallViewMode viewMode)
		{
			bool? result = false;
			Document doc = CADApplication.DocumentManager.MdiActiveDocument;
			// The transaction spans the whole modal dialog and is aborted afterwards, so database
			// changes made within it are rolled back.
			using (Transaction transaction = doc.TransactionManager.StartTransaction())
			{
				CADInstallView view = new CADInstallView(autoCADInstallVM);
				try
				{
					// result stays false when the dialog throws the AutoCAD runtime exception
					// caught below.
					result = view.ShowDialog();
				}
				catch (Autodesk.AutoCAD.Runtime.Exception)
				{
					// Skip this error:
					// Invalid attempt to call CommandMethod 'vlscript' - dispatcher unhandled exception filter.
				}

				view = null;
				transaction.Abort();
			}

			// Restore current coordinate systems because in Ventilation SDK service the current coordinate changes
			if (viewMode != InstallViewMode.View)
			{
				ACADUtils.RestoreCurrentCoordinateSystem();
			}
			return result;
		}

		private bool SelectPropertiesForAirDevices(IReadOnlyCollection<InstallPluginAhuViewModel> ahusAndComponents, AhuProject project)
		{
			// With no air devices in the project there is nothing to configure, and installation
			// proceeds without the properties dialog.
			if (project.AirDevices.Count == 0)
				return true;

			var config = new InsertProductsViewConfig
			{
				ShowProductsToDelete = false,
				ShowOperationColumn = false,
				ShowUserCodeColumn = true,
				ShowSymbolSelection = false,
				ShowAirflowArrowSelection = false,
				ShowUpdateProductColumns = false,
				ShowSpaceColumn = false,
				ShowSystemSelectionColumn = true,
				ShowDefaultSystemButton = false,
				ShowAirflowColumn = true,
				ShowMcDataSetColumn = false
			};
			if (!PlatformSettings.Get().BelviLix)
			{
				// Replaces the first configuration when the BelviLix platform setting is off;
				// properties not set here keep their defaults.
				config = new InsertProductsViewConfig
				{
					ShowOperationColumn = false,
					ShowUserCodeColumn = false,
					ShowProductsToDelete = false,
					ShowSymbolSelection = false,
					ShowDefaultSystemButton = false,
					ShowAirflowColumn = false
				};
			}

			var ventilationCADService = new VentilationCADService();

			// The roof fan device type is set before the devices are cloned, so the clones carry
			// it.
			SetDeviceTypeForRoofFan(project.AirDevices);

			return ventilationCADService.SelectProductProperties(CollectAirDevicesForAirHandlingUnits(ahusAndComponents, project), config);
		}
		/// <summary>
		/// The first pass handles each BelviLixAhu view model: it installs the unit, then its
		/// components, then the ductwork and air devices. The second pass links units that share an
		/// ID and saves every selected unit.
		/// </summary>
		private void InstallProducts(List<InstallPluginAhuViewModel> installPluginAhuViewModel, InstallViewMode mode = InstallViewMode.Install)
		{
			var ahuByDrawingID = new Dictionary<string, List<BelviLixAhu>>();
			var mcDatabaseAirDevices = new List<AirDevice>();
			foreach (var vm in installPluginAhuViewModel)
			{
				if (vm.Ahu is BelviLixAhu == false)
				{
					continue;
				}
				// install AHU
				mcDatabaseAirDevices = new List<AirDevice>();
				if (vm.Ahu.Selected)
				{
					// The device list is taken before the unit is installed; units that are not
					// selected have none.
					mcDatabaseAirDevices = CreateMcDatabaseComponentList(vm.Ahu);
					if (!InstallProduct(vm.Ahu))
					{
						// A unit that could not be placed gets no components or devices, and it is
						// left out of the linking and saving below; later units are still installed.
						vm.Ahu.Selected = false;
						continue;
					}
				}
				if (mode == InstallViewMode.Update && vm.Ahu.UpdateAction != UpdateActions.None)
				{
					UpdateStatistics(vm.Ahu);
				}

				// install components
				foreach (BelviLixAhuComponent component in vm.Ahu.Childs)
				{
					// Components that already have a McDbId are skipped.
					if (!string.IsNullOrEmpty(component.McDbId))
					{
						continue;
					}
					// In Update mode a component is installed only when it is selected and marked
					// Remove; in Install mode it follows its unit's selection.
					bool installForUpdate = mode == InstallViewMode.Update && component.UpdateAction == UpdateActions.Remove && component.Selected;
					bool installForInstall = mode == InstallViewMode.Install && vm.Ahu.Selected;
					if (!installForUpdate && !installForInstall)
					{
						continue;
					}

					if (!InstallProduct(component))
					{
						// Only the component loop ends here; the air device steps for this unit
						// still run.
						break;
					}
				}

				// install as dxf air devices
				var ventilationCADService = new VentilationCADService();

				if (mcDatabaseAirDevices.Count > 0)
				{
					foreach (var device in mcDatabaseAirDevices)
					{
						ventilationCADService.InsertAirDevice(device, InsertMode.Import);
					}
				}

				if (vm.Ahu.AirDevices.Count > 0)
				{
					var belviLixAhu = vm.Ahu as BelviLixAhu;
					if (belviLixAhu == null)
					{
						continue;
					}
					InsertAirDevicesToDrawing(belviLixAhu);
				}

			}

			var selectedAhus = new List<BelviLixAhu>();
			foreach (var vm in installPluginAhuViewModel)
			{
				if (vm.Ahu is BelviLixAhu && vm.Ahu.Selected)
				{
					selectedAhus.Add(vm.Ahu as BelviLixAhu);
				}
			}
			foreach (BelviLixAhu ahu in selectedAhus)
			{
				if (!ahuByDrawingID.ContainsKey(ahu.ID))
				{
					List<BelviLixAhu> ahusWithSameID = selectedAhus.FindAll((BelviLixAhu ah) => ah.ID == ahu.ID);
					if (ahusWithSameID.Count > 1)
					{
						foreach (BelviLixAhu ahuWithSameID in ahusWithSameID)
						{
							// Example: two selected units with ID "A" and handles h1 and h2 point
							// at each other. With three units, each points to the first other one
							// in list order. The dictionary stops a group from being linked again,
							// and a unit whose ID is unique is never linked.
							ahuWithSameID.RelatedAhusHandle = ahusWithSameID.Find((BelviLixAhu relatedAhu) => relatedAhu.Handle != ahuWithSameID.Handle).Handle;
						}
						ahuByDrawingID.Add(ahu.ID, ahusWithSameID);
					}
				}
			}
			foreach (BelviLixAhu ahu in selectedAhus)
			{
				ahu.SaveAhu();
			}
		}

		/// <summary>
		/// For each selected BelviLixAhu with instances and each project air device, every instance
		/// whose VariantId equals a variant's ProductCodeAll yields a deep clone reduced to that
		/// variant. The clone is added both to the unit and to the returned list. Example: a device
		/// with variants X and Y and instances X(500) and X(700) gives two clones that hold only X,
		/// with airflows 500 and 700.
		/// </summary>
		private List<AirDevice> CollectAirDevicesForAirHandlingUnits(IEnumerable<InstallPluginAhuViewModel> productList, AhuProject project)
		{
			if (project.AirDevices.Count == 0)
				return new List<AirDevice>();

			var airDevices = new List<AirDevice>();

			foreach (var viewModel in productList)
			{
				var ahu = viewModel.Ahu as BelviLixAhu;
				if (ahu == null)
				{
					continue;
				}

				if (!viewModel.Ahu.Selected)
				{
					continue;
				}

				var instances = ahu.Instances;

				if (instances.Count == 0)
				{
					continue;
				}

				foreach (var airDevice in project.AirDevices)
				{
					var matchingInstances = instances.Where(inst =>
						airDevice.Variants.Any(v => v.ProductCodeAll.Equals(inst.VariantId))).ToList();
					if (matchingInstances.Count == 0)
						continue;

					foreach (var instance in matchingInstances)
					{
						// Fans are cloned as Fan so the copy keeps its runtime type.
						var newDevice = airDevice is Fan ? BelviLix.Plugins.Utils.DeepCloneSlow<Fan>(airDevice as Fan) :
							BelviLix.Plugins.Utils.DeepCloneSlow<AirDevice>(airDevice);
						// Assigned after the clone, so the clone refers to the same stream object
						// as the source device.
						newDevice.QpdMemoryStream = airDevice.QpdMemoryStream;
						newDevice.DeviceType = airDevice.DeviceType;

						var newVariant = newDevice.Variants?.FirstOrDefault(v =>
							v.ProductCodeAll.Equals(instance.VariantId));

						if (newVariant == null)
						{
							continue;
						}

						// The chosen variant is marked selected and takes the instance's airflow
						// before the other variants are stripped.
						newVariant.Selected = "1";
						newVariant.AirFlow = (float)instance.AirFlow;

						newDevice.Variants?.RemoveAll(v => !v.ProductCodeAll.Equals(instance.VariantId));
						ahu.AirDevices.Add(newDevice);
						airDevices.Add(newDevice);
					}
				}
			}
			return airDevices;
		}

		private void InsertAirDevicesToDrawing(BelviLixAhu ahu)
		{
			var ventilationCADService = new VentilationCADService();
			// With IsBelviLixLoaded true the devices become host objects; otherwise they are
			// inserted as DXF.
			if (MagiComUtils.GetMagiComUtilsInstance().IsBelviLixLoaded(20220000))
			{
				InsertAirDevicesAsBelviLixObject(ventilationCADService, ahu);
			}
			else
			{
				InsertAirDevicesAsDxf(ventilationCADService, ahu);
			}
		}

		private void InsertAirDevicesAsBelviLixObject(VentilationCADService ventilationService, BelviLixAhu ahu)
		{
			foreach (AirDevice airDevice in ahu.AirDevices)
			{
				string objectHandle = ventilationService.AddAirDevice(airDevice);
				// An empty handle means the device was not added; it is skipped and gets no parent
				// attribute.
				if (string.IsNullOrEmpty(objectHandle))
				{
					continue;
				}

				// Set parent ID
				MagiComUtils.GetMagiComUtilsInstance().SetPartAttribute(objectHandle, ahu.ParentAhuAttributeName, ahu.Handle);
			}
		}

		private void InsertAirDevicesAsDxf(VentilationCADService ventilationService, BelviLixAhu ahu)
		{
			foreach (AirDevice airDevice in ahu.AirDevices)
			{
				ventilationService.InstallAsDxf(airDevice);
				// The last object in the drawing is taken to be the device just inserted, and its
				// xdata records the parent unit's handle under the unit's attribute name.
				XDataUtils.SetXData(ACADUtils.GetLastObjectId().Handle.ToString(), CustomerData.CustomerSpecificData.XRecordApplicationName, ahu.ParentAhuAttributeName, ahu.Handle);
			}
		}

		private void LoadCuix()
		{
			try
			{
				string cuixPath = CustomerData.GetCUIXFilePath();
				if (System.IO.File.Exists(cuixPath))
				{
					try
					{
						// Unloading first replaces a partial menu already loaded from the same
						// file. A failure is retried once, and the outer catch swallows
						// everything, so a missing file or a second failure leaves the menu
						// unloaded without any message.
						CADApplication.UnloadPartialMenu(cuixPath);
						CADApplication.LoadPartialMenu(cuixPath);
					}
					catch (System.Exception)
					{
						CADApplication.UnloadPartialMenu(cuixPath);
						CADApplication.LoadPartialMenu(cuixPath);
					}
				}
			}
			catch (System.Exception) { }
		}

		private void DocumentActivated(object sender, DocumentCollectionEventArgs args)
		{
			// Refreshes settings for each drawing that becomes active, so commands see the current
			// document's platform settings.
			if (args.Document != null)
				PlatformSettings = PlatformSettings.Set(MagiComUtils.GetMagiComUtilsInstance().ReadPlatformSettings());

		}

		private void DocumentDestroyed(object sender, DocumentDestroyedEventArgs args)
		{
			try
			{
				// Tab order is saved every time a drawing is closed; errors are ignored so closing
				// is not interrupted.
				RibbonApplication.SaveTabOrderInfo();
			}
			catch { }
		}
	}
}
