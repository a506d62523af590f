/*
 * Ribbon buttons with a non-empty name can run; running one sends its command parameter, plus a
 * trailing space that ends the command like Enter, to the active document.
 */
using System;
using System.Windows.Input;
using Autodesk.Windows;
using Autodesk.AutoCAD.ApplicationServices;

namespace BelviLix.Plugins.CAD.UI
{
	public class CommandHandler : System.Windows.Input.ICommand
	{

		#region ICommand Members

		/// <summary>
		/// Handlers are ignored, so CanExecute is never re-queried.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public bool CanExecute(object parameter)
		{
			if (parameter is RibbonButton)
			{
				RibbonButton button = parameter as RibbonButton;
				return !string.IsNullOrEmpty(button.Name);
			}

			return false;
		}

		public void Execute(object parameter)
		{
			Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			if (parameter is RibbonButton)
			{
				RibbonButton rbt = parameter as RibbonButton;
				// With no active document nothing is sent.
				acDoc?.SendStringToExecute(rbt.CommandParameter?.ToString() + " ", true, false, false);
			}
		}

		#endregion ICommand Members
	}
}
