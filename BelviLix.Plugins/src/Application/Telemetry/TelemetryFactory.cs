using System;
using System.Collections.Generic;
using System.IO;

namespace BelviLix.Plugins.Application.Telemetry
{
    /// <summary>
    /// Keeps the plug-in's usage events; no outside service receives them. Closing appends them to
    /// a log in the user's local application data.
    /// </summary>
    public static class TelemetryFactory
    {
        public static string LogFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelviLix", "telemetry.log");

        public static List<string> Events { get; } = new List<string>();

        public static void TrackEvent(string name, string value)
        {
            Events.Add(DateTime.UtcNow.ToString("o") + " " + name + " " + value);
        }

        public static void CloseTelemetry()
        {
            if (Events.Count == 0)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllLines(LogFile, Events);
            Events.Clear();
        }
    }
}
