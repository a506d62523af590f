// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): the command-line editor. A caller
// (the example host or a test) queues the answers the user would give; an empty queue answers as
// if Esc was pressed.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, Cancel, Error, None }

    public class SelectionSet
    {
        private readonly ObjectId[] _ids;

        internal SelectionSet(ObjectId[] ids) { _ids = ids; }

        public int Count => _ids.Length;

        public ObjectId[] GetObjectIds() => _ids;
    }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }

        public bool SingleOnly { get; set; }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }

        public PromptStatus Status { get; }

        public SelectionSet Value { get; }
    }

    public class PromptOpenFileOptions
    {
        public PromptOpenFileOptions(string message) { Message = message; }

        public string Message { get; }

        public string Filter { get; set; }
    }

    public class PromptFileNameResult
    {
        internal PromptFileNameResult(PromptStatus status, string fileName) { Status = status; StringResult = fileName; }

        public PromptStatus Status { get; }

        public string StringResult { get; }
    }

    public class Editor
    {
        /// <summary>Objects the user will pick, one set per selection prompt.</summary>
        internal Queue<ObjectId[]> Selections { get; } = new Queue<ObjectId[]>();

        /// <summary>File names the user will choose, one per file prompt.</summary>
        internal Queue<string> FileNames { get; } = new Queue<string>();

        /// <summary>The prompts and messages shown, in order.</summary>
        internal List<string> Messages { get; } = new List<string>();

        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            Messages.Add(options.MessageForAdding);
            return Selections.Count == 0 ? new PromptSelectionResult(PromptStatus.Cancel, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(Selections.Dequeue()));
        }

        public PromptFileNameResult GetFileNameForOpen(PromptOpenFileOptions options)
        {
            Messages.Add(options.Message);
            return FileNames.Count == 0 ? new PromptFileNameResult(PromptStatus.Cancel, null)
                : new PromptFileNameResult(PromptStatus.OK, FileNames.Dequeue());
        }

        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        public void WriteMessage(string message) => Messages.Add(message);
    }
}
