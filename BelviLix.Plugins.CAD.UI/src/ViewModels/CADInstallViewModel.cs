/*
 * Adapts the shared install view model to the CAD platform and adds a PreviewViewModel. The hiding
 * CurrentAhuOrComponent property pushes each selected unit to the preview and decides whether the
 * preview is shown. Dispose releases the preview's graphics resources and reports success as a
 * bool.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BelviLix.Plugins.Application;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.CAD.AHU;
using BelviLix.Plugins.CAD.UI.Views;
using BelviLix.Plugins.CAD.Utils;
using BelviLix.Plugins.MagiCOM;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;
using BelviLix.Plugins.CAD.UI.Properties;

namespace BelviLix.Plugins.CAD.UI.ViewModels
{
    public class CADInstallViewModel : InstallViewModel
    {
        #region Constructors

        /// <summary>
        /// Constructor for InstallViewModel
        /// </summary>
        /// <param name="belviLixProjectSystem"></param>
        /// <param name="project"></param>
        /// <param name="mode"></param>
        public CADInstallViewModel(List<BelviLixProjectSystem> belviLixProjectSystem, AhuProject project, InstallViewMode mode, bool validateSystems = true)
            : base(PluginPlatform.CAD, belviLixProjectSystem, project, mode, validateSystems, true)
        {
            // The preview must exist before the reassignment below, because the property setter
            // writes PreviewViewModel.Ahu. Reassigning the base value through the new setter hands
            // the initial unit to the preview and sets PreviewVisibility.
            PreviewViewModel = new PreviewViewModel();

            // BelviLixAhu is only model/product instance what BelviLixDialog will have.
            CurrentAhuOrComponent = base.CurrentAhuOrComponent;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Handles update of preview view.
        /// </summary>
        public new PluginAhu CurrentAhuOrComponent
        {
            get
            {
                return base.CurrentAhuOrComponent;
            }
            set
            {
                // The base value is stored first, then the same unit goes to the preview, so both
                // always refer to one object.
                base.CurrentAhuOrComponent = value;
                this.PreviewViewModel.Ahu = value;
                PreviewVisibility = Visibility.Visible;

                // Full units are always shown. A component is shown only when its runtime type is
                // exactly BelviLixAhuComponent; derived or other component types hide the preview.
                if (value.IsComponent)
                {
                    var valueType = value.GetType();
                    if (valueType != typeof(BelviLixAhuComponent))
                    {
                        PreviewVisibility = Visibility.Hidden;
                    }
                }
                // Only PreviewVisibility is announced here, because it is the one value this
                // setter derives.
                NotifyPropertyChanged("PreviewVisibility");
            }
        }


        /// <summary>
        /// PreviewViewModel
        /// </summary>
        public PreviewViewModel PreviewViewModel
        {
            set; get;
        }


        /// <summary>
        /// Cleans preview resources.
        /// </summary>
        /// <returns></returns>
        public bool Dispose()
        {
            // Any exception from disposing the preview is swallowed and reported as false. A
            // missing preview counts as success.
            try
            {
                if (this.PreviewViewModel != null)
                {
                    this.PreviewViewModel.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
