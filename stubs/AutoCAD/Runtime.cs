// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): what a plug-in declares so that
// AutoCAD can start it and find its commands.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>AutoCAD calls Initialize when it loads the plug-in and Terminate when it unloads it.</summary>
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }

    /// <summary>Names the command a method runs as.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }

        public string GlobalName { get; }
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}
