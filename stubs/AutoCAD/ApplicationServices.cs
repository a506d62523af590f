// Stand-in for AutoCAD's .NET API (the host program that loads the plug-in), which no registry
// serves. It keeps in memory what it is told: documents, their databases and the command strings
// sent to them. It renders and computes nothing that AutoCAD would.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Database Database { get; } = new Database();

        /// <summary>The command strings sent with SendStringToExecute, in order.</summary>
        public List<string> SentCommands { get; } = new List<string>();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentCommands.Add(command);
        }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }

        /// <summary>Opens a new empty drawing and makes it the active one.</summary>
        public Document Add(string templateFileName)
        {
            MdiActiveDocument = new Document();
            return MdiActiveDocument;
        }
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;
    }
}
