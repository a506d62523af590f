/*
 * Holds one design-mode flag, computed once per process: it is true when the host executable is
 * named devenv, compared case-insensitively.
 */
using System.Windows.Forms;

namespace BelviLix.Plugins.CAD.UI
{
    public static class DesignModeUtils
    {
        private static bool designMode = string.Equals(
             System.IO.Path.GetFileNameWithoutExtension(
             System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName),
             "devenv", System.StringComparison.OrdinalIgnoreCase);

        public static bool IsDesignMode
        {
            get
            {
                return designMode;
            }
        }

        /// <summary>
        /// The control argument is ignored; this returns the same process-wide flag as
        /// IsDesignMode.
        /// </summary>
        public static bool IsDesignModeControl(this Control control)
        {
            return designMode;
        }
    }
}
