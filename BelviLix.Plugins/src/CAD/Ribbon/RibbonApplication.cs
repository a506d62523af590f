using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Autodesk.Windows;
using BelviLix.Plugins.Extensions;
using Orientation = System.Windows.Controls.Orientation;

namespace BelviLix.Plugins.CAD.Ribbon
{
    /// <summary>
    /// Builds the plug-ins' shared ribbon tab: each plug-in adds a panel with its buttons, and each
    /// button carries its command for the command handler to send to the drawing.
    /// </summary>
    public class RibbonApplication
    {
        public const string PluginsTabId = "BELVILIX_PLUGINS_TAB";
        public const string PluginsTabTitle = "BelviLix Plugins";

        private readonly Ribbon _ribbon;

        public RibbonApplication(Ribbon ribbon)
        {
            _ribbon = ribbon;
        }

        /// <summary>
        /// Runs the command of a pressed button; the CAD UI sets it when the plug-in starts.
        /// </summary>
        public static ICommand CommandHandler { get; set; }

        /// <summary>
        /// Where the plug-ins tab's position among the ribbon tabs is kept between sessions.
        /// </summary>
        public static string TabOrderFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelviLix", "RibbonTabOrder.txt");

        /// <summary>
        /// Adds a panel with a button for each command to the plug-ins tab, creating the tab at its
        /// saved position when no plug-in has yet. When AutoCAD has not created its ribbon yet, as
        /// when it loads the plug-in at its start, this is done once, on the first ItemInitialized
        /// after the ribbon is there.
        /// </summary>
        public void CreateRibbon()
        {
            var ribbon = ComponentManager.Ribbon;
            if (ribbon == null)
            {
                EventHandler<RibbonItemEventArgs> created = null;
                created = (sender, e) =>
                {
                    if (ComponentManager.Ribbon == null)
                        return;
                    ComponentManager.ItemInitialized -= created;
                    CreateRibbon();
                };
                ComponentManager.ItemInitialized += created;
                return;
            }

            var tab = ribbon.FindTab(PluginsTabId);
            if (tab == null)
            {
                tab = new RibbonTab { Id = PluginsTabId, Title = PluginsTabTitle };
                var saved = int.TryParse(File.Exists(TabOrderFile) ? File.ReadAllText(TabOrderFile) : null, out int index);
                ribbon.Tabs.Insert(saved && index >= 0 && index <= ribbon.Tabs.Count ? index : ribbon.Tabs.Count, tab);
            }

            var source = new RibbonPanelSource { Id = _ribbon.Commands.FirstOrDefault()?.Id, Title = _ribbon.Commands.FirstOrDefault()?.Text };
            foreach (var command in _ribbon.Commands)
            {
                var button = new RibbonButton
                {
                    Id = command.Id, Name = command.Command, Text = command.Text, Description = command.Description, ToolTip = command.ToolTip,
                    LargeImage = command.LargeImage.ToImageSource(), Image = command.SmallImage.ToImageSource(), ShowText = true, ShowImage = true,
                    Size = RibbonItemSize.Large, Orientation = Orientation.Vertical,
                    CommandParameter = command.Command, CommandHandler = CommandHandler,
                };
                source.Items.Insert(command.Position < 0 || command.Position > source.Items.Count ? source.Items.Count : command.Position, button);
            }

            tab.Panels.Add(new RibbonPanel { Source = source });
        }

        /// <summary>
        /// Makes the plug-ins tab the active one, if it is on the ribbon.
        /// </summary>
        public static void ActivatePluginsTab()
        {
            var tab = ComponentManager.Ribbon?.FindTab(PluginsTabId);
            if (tab != null)
            {
                tab.IsActive = true;
                ComponentManager.Ribbon.ActiveTab = tab;
            }
        }

        /// <summary>
        /// Saves where the user has moved the plug-ins tab, so the next session puts it back there.
        /// </summary>
        public static void SaveTabOrderInfo()
        {
            var tab = ComponentManager.Ribbon?.FindTab(PluginsTabId);
            if (tab == null)
                return;

            Directory.CreateDirectory(Path.GetDirectoryName(TabOrderFile));
            File.WriteAllText(TabOrderFile, ComponentManager.Ribbon.Tabs.IndexOf(tab).ToString());
        }
    }
}
