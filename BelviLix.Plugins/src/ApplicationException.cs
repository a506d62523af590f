namespace BelviLix.Plugins
{
    /// <summary>
    /// An error of the plug-ins that is meant for the user, as opposed to a fault in the code.
    /// </summary>
    public class ApplicationException : System.Exception
    {
        public ApplicationException(string message) : base(message)
        {
        }
    }
}
