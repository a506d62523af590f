/*
 * Reports an exception to the user in a WPF message box.
 */
namespace BelviLix.Plugins.CAD.UI
{
    /// <summary>
    /// ErrorHandler
    /// </summary>
    public class ErrorHandler
    {
        /// <summary>
        /// ErrorHandler
        /// </summary>
        public ErrorHandler()
        {
        }

        /// <summary>
        /// Shows exception message.
        /// </summary>
        /// <param name="ex">Exception triggered in application.</param>
        /// <param name="applicationNameVersion">Application name and version</param>
        public static void ShowErrorMessage(System.Exception ex, string applicationNameVersion)
        {
            // Only ex.Message is shown, with the given text as the caption; the stack trace and
            // inner exceptions are left out, and no owner window is set.
            System.Windows.MessageBox.Show(ex.Message, applicationNameVersion);
        }
    }
}
