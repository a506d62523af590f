using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;

namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// Named values kept in an object's xdata: under the application name, each variable as a
    /// list in braces of its name and its value, the value in strings of at most 255 bytes, the
    /// most AutoCAD takes in one.
    /// </summary>
    public static class XDataUtils
    {
        /// <summary>
        /// Sets one variable of the application's xdata on the object with this handle, keeping
        /// the application's other variables, and registers the application name in the drawing
        /// when it is not yet. Returns false when no object has the handle.
        /// </summary>
        public static bool SetXData(string handle, string applicationName, string variableName, string value)
        {
            var id = ACADUtils.GetObjectId(handle);
            if (id.IsNull)
                return false;

            using (var transaction = id.Database.TransactionManager.StartTransaction())
            {
                var regApps = (RegAppTable)transaction.GetObject(id.Database.RegAppTableId, OpenMode.ForRead);
                if (!regApps.Has(applicationName))
                {
                    regApps.UpgradeOpen();
                    var regApp = new RegAppTableRecord { Name = applicationName };
                    regApps.Add(regApp);
                    transaction.AddNewlyCreatedDBObject(regApp, true);
                }

                var dbObject = transaction.GetObject(id, OpenMode.ForWrite);
                var values = Read(dbObject, applicationName).Where(pair => pair[0] != variableName)
                    .Concat(new[] { new[] { variableName, value } });

                var buffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, applicationName));
                foreach (var pair in values)
                {
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataControlString, "{"));
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, pair[0]));
                    foreach (string part in Split(pair[1]))
                        buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, part));
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataControlString, "}"));
                }

                dbObject.XData = buffer;
                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// The value of one variable of the application's xdata, or null when the object or the
        /// variable is not there.
        /// </summary>
        public static string GetXData(string handle, string applicationName, string variableName)
        {
            var id = ACADUtils.GetObjectId(handle);
            if (id.IsNull)
                return null;

            using (var transaction = id.Database.TransactionManager.StartTransaction())
                return Read(transaction.GetObject(id, OpenMode.ForRead), applicationName).FirstOrDefault(pair => pair[0] == variableName)?[1];
        }

        private static string[][] Read(DBObject dbObject, string applicationName)
        {
            var values = (dbObject.XData?.AsArray() ?? new TypedValue[0])
                .SkipWhile(v => !(v.TypeCode == (int)DxfCode.ExtendedDataRegAppName && (string)v.Value == applicationName)).Skip(1)
                .TakeWhile(v => v.TypeCode != (int)DxfCode.ExtendedDataRegAppName);
            var variables = new List<List<string>>();
            foreach (var v in values)
            {
                if (v.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    variables.Last().Add((string)v.Value);
                else if ((string)v.Value == "{")
                    variables.Add(new List<string>());
            }
            return variables.Select(strings => new[] { strings[0], string.Concat(strings.Skip(1)) }).ToArray();
        }

        /// <summary>The value in pieces of at most 255 bytes each.</summary>
        private static IEnumerable<string> Split(string value)
        {
            int start = 0;
            for (int end = 1; end <= value.Length; end++)
            {
                if (Encoding.UTF8.GetByteCount(value.Substring(start, end - start)) > 255)
                {
                    yield return value.Substring(start, end - 1 - start);
                    start = end - 1;
                }
            }
            yield return value.Substring(start);
        }
    }
}
