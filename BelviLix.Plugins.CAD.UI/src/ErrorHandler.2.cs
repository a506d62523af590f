using System;
using System.Windows;

namespace BelviLix.Plugins.CAD.UI
{
	/// <summary>
	/// Class that manages the error.
	/// </summary>
	public class ErrorHandler
	{
		/// <summary>
		/// Show error message.
		/// </summary>
		/// <param name="ex">Exception</param>
		public static void ShowErrorMessage(Exception ex, string applicationNameVersion)
		{
			// Shows only the exception message, with no stack trace, titled with the application
			// name and version.
			MessageBox.Show(ex.Message, applicationNameVersion);
		}
	}
}
