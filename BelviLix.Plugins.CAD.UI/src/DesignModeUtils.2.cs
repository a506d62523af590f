/*
 * Design mode is true when the host process's main module is named devenv (case ignored), read
 * once per type load; the extension ignores its control.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BelviLix.Plugins.CAD.UI
{
	public static class DesignModeUtils
	{
		private static bool designMode = string.Equals(
			Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName),
			"devenv",
			StringComparison.OrdinalIgnoreCase);

		public static bool IsDesignMode => designMode;

		public static bool IsDesignModeControl(this Control control) => designMode;
	}
}
