using System.Collections.Generic;

namespace BelviLix.Plugins.Models
{
    /// <summary>
    /// The settings of the platform the plug-in runs on, as BelviLix for AutoCAD reports them. Set
    /// makes the given settings the current ones, and Get returns them.
    /// </summary>
    public class PlatformSettings
    {
        private static PlatformSettings current = new PlatformSettings();

        /// <summary>True when the BelviLix ductwork platform is in use.</summary>
        public bool BelviLix { get; set; }

        /// <summary>Every setting read, by name.</summary>
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();

        public static PlatformSettings Set(PlatformSettings settings)
        {
            current = settings;
            return current;
        }

        public static PlatformSettings Get()
        {
            return current;
        }
    }
}
