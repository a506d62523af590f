using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using CADApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// Helpers on the active drawing.
    /// </summary>
    public static class ACADUtils
    {
        /// <summary>
        /// The id of the object with this hexadecimal handle in the active drawing, or
        /// ObjectId.Null when the text is no handle or no object has it.
        /// </summary>
        public static ObjectId GetObjectId(string handle)
        {
            var database = CADApplication.DocumentManager.MdiActiveDocument?.Database;
            if (database == null || !long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long value))
                return ObjectId.Null;

            return database.TryGetObjectId(new Handle(value), out ObjectId id) ? id : ObjectId.Null;
        }

        /// <summary>
        /// The object added last to the active drawing.
        /// </summary>
        public static ObjectId GetLastObjectId()
        {
            return CADApplication.DocumentManager.MdiActiveDocument.Database.LastObjectId;
        }
    }
}
