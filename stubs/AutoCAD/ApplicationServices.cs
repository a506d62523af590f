// Stand-in for AutoCAD's .NET API (the host program that loads the plug-in), which no registry
// serves. It keeps in memory what it is told: documents, their databases and the command strings
// sent to them. It renders and computes nothing that AutoCAD would. What AutoCAD does not have,
// such as a look into the drawing or the editor's queued input, is internal, for the tests and
// the example host.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsSystem;

[assembly: InternalsVisibleTo("BelviLix.Tests")]
[assembly: InternalsVisibleTo("TalneFenHost")]

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        internal Document() { }

        public Database Database { get; } = new Database(true, false);

        public Editor Editor { get; } = new Editor();

        public TransactionManager TransactionManager => Database.TransactionManager;

        public DocumentLock LockDocument() => new DocumentLock();

        public Manager GraphicsManager { get; } = new Manager();

        /// <summary>The command strings sent with SendStringToExecute, in order.</summary>
        internal List<string> SentCommands { get; } = new List<string>();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentCommands.Add(command);
        }
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }

        public event DocumentCollectionEventHandler DocumentActivated;

        public event DocumentDestroyedEventHandler DocumentDestroyed;

        /// <summary>Opens a new empty drawing and makes it the active one.</summary>
        public Document Add(string templateFileName)
        {
            MdiActiveDocument = new Document();
            DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs { Document = MdiActiveDocument });
            return MdiActiveDocument;
        }

        /// <summary>Closes the active drawing.</summary>
        internal void CloseActive()
        {
            MdiActiveDocument = null;
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs());
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }

    public class DocumentDestroyedEventArgs : EventArgs
    {
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The partial menu files loaded, by path.</summary>
        internal static List<string> PartialMenus { get; } = new List<string>();

        public static void LoadPartialMenu(string fileName) => PartialMenus.Add(fileName);

        public static void UnloadPartialMenu(string fileName) => PartialMenus.Remove(fileName);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;
    }
}
