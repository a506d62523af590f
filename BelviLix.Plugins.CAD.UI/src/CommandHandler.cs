/*
 * Connects ribbon buttons to the CAD command line. CanExecute accepts only a RibbonButton with a
 * non-empty Name. Execute sends that button's CommandParameter text to the active document as a
 * command string. Both ignore any other parameter type.
 */
using System;
using System.Windows.Input;


namespace BelviLix.Plugins.CAD.UI
{
    /// <summary>
    /// CommandHandler for passing userinput commands to ribbon executions.
    /// </summary>
    public class CommandHandler : ICommand
    {
        /// <summary>
        /// Event for notifing when ribbon buttons is executed or caller applications is closed.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are not stored, so this event never fires and the ribbon learns
            // availability only when it calls CanExecute itself.
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Checks are command executable.
        /// </summary>
        /// <param name="parameter">Parameter is RibbonButton</param>
        /// <returns>True if command can executable (RibbonButton has name). Else false.</returns>
        public bool CanExecute(object parameter)
        {
            if (parameter is Autodesk.Windows.RibbonButton)
            {
                Autodesk.Windows.RibbonButton button = parameter as Autodesk.Windows.RibbonButton;
                return !String.IsNullOrEmpty(button.Name);
            }
            else
                return false;

        }

        /// <summary>
        /// Executes ribbon button command.
        /// </summary>
        /// <param name="parameter">Parameter is RibbonButton.</param>
        public void Execute(object parameter)
        {
            var document = Autodesk.AutoCAD.ApplicationServices.Core.
                          Application.DocumentManager.MdiActiveDocument;
            if (parameter is Autodesk.Windows.RibbonButton)
            {
                Autodesk.Windows.RibbonButton button = parameter as Autodesk.Windows.RibbonButton;
                // Execute does not check CanExecute. The trailing space submits the text as Space
                // does at the prompt. The flags activate the document, skip wrapping up an
                // inactive one and suppress echoing. With no drawing open nothing is sent.
                document?.SendStringToExecute(button.CommandParameter?.ToString() + " ", true, false, false);
            }
        }
    }
}
