// Does AutoCAD's part for the TalneFen plug-in on the AutoCAD stand-in: loads the plug-in
// assembly, creates its IExtensionApplication, calls Initialize, shows the ribbon it built, runs
// the commands named in the arguments with the editor input that follows them (an AHU file path,
// "all" to pick every unit in the drawing), prints the drawing and calls Terminate.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TalneFenHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var setting = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/BelviLix.Plugins.AutoCAD.TalneFen.Properties.Settings");
            using (new Stubs.TalneFenWebTool.TalneFenWebTool(setting.Settings.Get("WebToolAddress").Value.ValueXml.InnerText))
            {
                Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BelviLix.Plugins.AutoCAD.TalneFen.dll"));
                Type type = plugin.GetTypes().First(t => typeof(IExtensionApplication).IsAssignableFrom(t));
                var document = CADApplication.DocumentManager.Add(null);
                IExtensionApplication application;
                try
                {
                    application = (IExtensionApplication)Activator.CreateInstance(type);
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("Stopped creating " + type.FullName + ": " + (ex.InnerException ?? ex).Message);
                    return 1;
                }
                application.Initialize();
                ComponentManager.RaiseItemInitialized();
                foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
                    foreach (RibbonPanel panel in tab.Panels)
                        foreach (RibbonButton button in panel.Source.Items.OfType<RibbonButton>())
                            Console.WriteLine($"Ribbon {tab.Title} / {panel.Source.Title}: {button.Text} runs {button.CommandParameter}");

                var commands = type.GetMethods().SelectMany(m => m.GetCustomAttributes<CommandMethodAttribute>().Select(a => new { a.GlobalName, Method = m })).ToList();
                var commandOfArgument = args.Select(a => commands.FirstOrDefault(c => c.GlobalName == a.ToUpperInvariant())).ToList();
                for (int i = 0; i < args.Length; i++)
                {
                    if (commandOfArgument[i] == null)
                        continue;
                    // The input that follows a command is queued just before it runs, so "all"
                    // picks the units that the commands before it placed.
                    for (int j = i + 1; j < args.Length && commandOfArgument[j] == null; j++)
                    {
                        if (args[j] == "all")
                            document.Editor.Selections.Enqueue(document.Database.Objects.OfType<BlockReference>().Select(r => r.ObjectId).ToArray());
                        else
                            document.Editor.FileNames.Enqueue(Path.GetFullPath(args[j]));
                    }
                    Console.WriteLine("Command: " + commandOfArgument[i].GlobalName);
                    commandOfArgument[i].Method.Invoke(application, null);
                }

                document.Editor.Messages.ForEach(m => Console.WriteLine("Editor: " + m.Trim()));
                foreach (DBObject item in document.Database.Objects)
                    Console.WriteLine($"Drawing: {item.Handle} {item.GetType().Name} {(item as BlockTableRecord)?.Name}");
                application.Terminate();
            }
            return 0;
        }
    }
}
