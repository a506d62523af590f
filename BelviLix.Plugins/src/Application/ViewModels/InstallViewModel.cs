using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BelviLix.Plugins.Models.AHU;
using Welvidor.WPFAPI.ViewModels;

namespace BelviLix.Plugins.Application.ViewModels
{
    /// <summary>What the install dialog is opened for.</summary>
    public enum InstallViewMode { Install, Update, View }

    /// <summary>How the dimensioning software is reached.</summary>
    public enum ConnectionMode { NewConnection }

    /// <summary>The platform the plug-in runs on.</summary>
    public enum PluginPlatform { CAD }

    /// <summary>Which columns and choices the air device properties dialog shows.</summary>
    public class InsertProductsViewConfig
    {
        public bool ShowProductsToDelete { get; set; } = true;
        public bool ShowOperationColumn { get; set; } = true;
        public bool ShowUserCodeColumn { get; set; } = true;
        public bool ShowSymbolSelection { get; set; } = true;
        public bool ShowAirflowArrowSelection { get; set; } = true;
        public bool ShowUpdateProductColumns { get; set; } = true;
        public bool ShowSpaceColumn { get; set; } = true;
        public bool ShowSystemSelectionColumn { get; set; } = true;
        public bool ShowDefaultSystemButton { get; set; } = true;
        public bool ShowAirflowColumn { get; set; } = true;
        public bool ShowMcDataSetColumn { get; set; } = true;
    }

    /// <summary>One unit or component row of the install dialog.</summary>
    public class InstallPluginAhuViewModel : VMBase
    {
        public InstallPluginAhuViewModel(PluginAhu ahu)
        {
            Ahu = ahu;
        }

        public PluginAhu Ahu { get; }
    }

    /// <summary>
    /// The install dialog: the project's units with their components, the project systems they
    /// can be joined to, and the unit shown.
    /// </summary>
    public class InstallViewModel : VMBase
    {
        private PluginAhu currentAhuOrComponent;
        // Kept untyped, so the class loads where WPF is absent.
        private object previewVisibility;

        public InstallViewModel(PluginPlatform platform, List<BelviLixProjectSystem> systems, AhuProject project, InstallViewMode mode, bool validateSystems, bool showPreview)
        {
            Platform = platform;
            Systems = systems;
            Project = project;
            Mode = mode;
            ValidateSystems = validateSystems;
            AhusAndComponentsVM = project.Ahus.SelectMany(a => new[] { a }.Concat(a.Childs)).Select(a => new InstallPluginAhuViewModel(a)).ToList();
            PreviewVisibility = showPreview ? Visibility.Visible : Visibility.Collapsed;
            currentAhuOrComponent = project.Ahus.FirstOrDefault();
        }

        public PluginPlatform Platform { get; }

        public List<BelviLixProjectSystem> Systems { get; }

        public AhuProject Project { get; }

        public InstallViewMode Mode { get; }

        /// <summary>When set, each unit must be joined to one of the systems.</summary>
        public bool ValidateSystems { get; }

        public List<InstallPluginAhuViewModel> AhusAndComponentsVM { get; }

        public PluginAhu CurrentAhuOrComponent
        {
            get { return currentAhuOrComponent; }
            set
            {
                currentAhuOrComponent = value;
                NotifyPropertyChanged(nameof(CurrentAhuOrComponent));
            }
        }

        public Visibility PreviewVisibility
        {
            get { return (Visibility)previewVisibility; }
            set { previewVisibility = value; }
        }
    }
}
