// Stand-in for AutoCAD's ribbon API (Autodesk.Windows, see ApplicationServices.cs): the ribbon
// control tree, kept as it is built. As in AutoCAD, the button images are WPF ImageSource and the
// orientation is WPF's, so a ribbon item loads only where WPF does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        /// <summary>Null until AutoCAD has created its ribbon.</summary>
        public static RibbonControl Ribbon { get; internal set; }

        public static event EventHandler<RibbonItemEventArgs> ItemInitialized;

        /// <summary>
        /// Creates the ribbon when there is none yet and raises ItemInitialized, as AutoCAD does
        /// when its user interface items are ready.
        /// </summary>
        internal static void RaiseItemInitialized()
        {
            Ribbon = Ribbon ?? new RibbonControl();
            ItemInitialized?.Invoke(null, new RibbonItemEventArgs());
        }
    }

    public class RibbonItemEventArgs : EventArgs
    {
    }

    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new ObservableCollection<RibbonTab>();

        public RibbonTab ActiveTab { get; set; }

        public RibbonTab FindTab(string id) => Tabs.FirstOrDefault(tab => tab.Id == id);
    }

    public class RibbonTab
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public bool IsActive { get; set; }

        public ObservableCollection<RibbonPanel> Panels { get; } = new ObservableCollection<RibbonPanel>();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
    }

    public class RibbonPanelSource
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();
    }

    public enum RibbonItemSize { Standard, Large }

    public class RibbonItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }

        public object ToolTip { get; set; }

        public ImageSource Image { get; set; }

        public ImageSource LargeImage { get; set; }

        public bool ShowText { get; set; }

        public bool ShowImage { get; set; }

        public RibbonItemSize Size { get; set; }

        public Orientation Orientation { get; set; }
    }

    public class RibbonButton : RibbonItem
    {
        public object CommandParameter { get; set; }

        public ICommand CommandHandler { get; set; }
    }
}
