using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace BelviLix.Plugins.CAD.Utils
{
    /// <summary>
    /// Named values kept in an object's xdata: under the application name, pairs of variable
    /// name and value.
    /// </summary>
    public static class XDataUtils
    {
        /// <summary>
        /// Sets one variable of the application's xdata on the object with this handle, keeping
        /// the application's other variables. Returns false when no object has the handle.
        /// </summary>
        public static bool SetXData(string handle, string applicationName, string variableName, string value)
        {
            var id = ACADUtils.GetObjectId(handle);
            if (id.IsNull)
                return false;

            using (var transaction = id.Database.TransactionManager.StartTransaction())
            {
                var dbObject = transaction.GetObject(id, OpenMode.ForWrite);
                var values = Read(dbObject, applicationName).Where(pair => pair[0] != variableName)
                    .Concat(new[] { new[] { variableName, value } });

                var buffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, applicationName));
                foreach (var pair in values)
                {
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, pair[0]));
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, pair[1]));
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
                .TakeWhile(v => v.TypeCode != (int)DxfCode.ExtendedDataRegAppName).Select(v => (string)v.Value).ToArray();
            return Enumerable.Range(0, values.Length / 2).Select(i => new[] { values[2 * i], values[2 * i + 1] }).ToArray();
        }
    }
}
