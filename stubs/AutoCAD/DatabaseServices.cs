// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): an in-memory drawing database
// whose objects get handles and keep the xdata they are given, refused as AutoCAD refuses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Handle
    {
        public Handle(long value) { Value = value; }

        public long Value { get; }

        public override string ToString() => Value.ToString("X");
    }

    public struct ObjectId
    {
        internal ObjectId(Database database, Handle handle) { Database = database; Handle = handle; }

        public Database Database { get; }

        public Handle Handle { get; }

        public bool IsNull => Database == null;

        /// <summary>Erased objects leave this database at once, while AutoCAD keeps them, flagged.</summary>
        public bool IsErased => !IsNull && !Database.TryGetObjectId(Handle, out _);

        public static ObjectId Null => default(ObjectId);
    }

    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }

        public short TypeCode { get; }

        public object Value { get; }
    }

    public enum DxfCode { ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001, ExtendedDataControlString = 1002 }

    public class ResultBuffer : IEnumerable<TypedValue>, IDisposable
    {
        private readonly List<TypedValue> _values;

        public ResultBuffer(params TypedValue[] values) { _values = values.ToList(); }

        public void Add(TypedValue value) => _values.Add(value);

        public TypedValue[] AsArray() => _values.ToArray();

        public IEnumerator<TypedValue> GetEnumerator() => _values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _values.GetEnumerator();

        public void Dispose() { }
    }

    public class DBObject : IDisposable
    {
        private TypedValue[] _xData = new TypedValue[0];

        public ObjectId ObjectId { get; internal set; }

        public Handle Handle => ObjectId.Handle;

        /// <summary>
        /// Setting xdata replaces what this object held for the applications named in it, as
        /// AutoCAD does; reading gives all of it, or null when there is none. As in AutoCAD, each
        /// application name must be in the drawing's RegAppTable, and a string holds at most 255 bytes.
        /// </summary>
        public ResultBuffer XData
        {
            get => _xData.Length == 0 ? null : new ResultBuffer(_xData);
            set
            {
                var regApps = (RegAppTable)ObjectId.Database?.Get(ObjectId.Database.RegAppTableId);
                foreach (var item in value)
                {
                    if (item.TypeCode == (short)DxfCode.ExtendedDataRegAppName && regApps?.Has((string)item.Value) == false)
                        throw new Runtime.Exception("eRegappIdNotFound");
                    if (item.TypeCode == (short)DxfCode.ExtendedDataAsciiString && Encoding.UTF8.GetByteCount((string)item.Value) > 255)
                        throw new Runtime.Exception("eInvalidInput");
                }
                var given = Split(value.AsArray());
                _xData = Split(_xData).Where(app => !given.Any(g => Equals(g[0].Value, app[0].Value))).Concat(given).SelectMany(app => app).ToArray();
            }
        }

        private static List<TypedValue[]> Split(TypedValue[] values)
        {
            var apps = new List<TypedValue[]>();
            for (int i = 0; i < values.Length; i++)
                if (values[i].TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                    apps.Add(values.Skip(i).TakeWhile((v, n) => n == 0 || v.TypeCode != (short)DxfCode.ExtendedDataRegAppName).ToArray());
            return apps;
        }

        public bool IsErased { get; private set; }

        public void UpgradeOpen() { }

        /// <summary>Removes the object from its database.</summary>
        public void Erase()
        {
            IsErased = true;
            ObjectId.Database?.Remove(this);
        }

        public void Dispose() { }
    }

    /// <summary>The box of an entity, in drawing coordinates.</summary>
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }

        public Point3d MinPoint { get; private set; }

        public Point3d MaxPoint { get; private set; }

        /// <summary>Grows this box to take in the other.</summary>
        public void AddExtents(Extents3d src)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, src.MinPoint.X), Math.Min(MinPoint.Y, src.MinPoint.Y), Math.Min(MinPoint.Z, src.MinPoint.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, src.MaxPoint.X), Math.Max(MaxPoint.Y, src.MaxPoint.Y), Math.Max(MaxPoint.Z, src.MaxPoint.Z));
        }
    }

    public class Entity : DBObject
    {
        public int ColorIndex { get; set; } = 256;

        /// <summary>
        /// The box of the entity's geometry. As AutoCAD, it refuses an entity with no geometry;
        /// here that is every one but a line, since the blocks read from DXF files keep no entities.
        /// </summary>
        public virtual Extents3d GeometricExtents => throw new Runtime.Exception("eNullExtents");
    }

    public class Line : Entity
    {
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }

        public Point3d StartPoint { get; }

        public Point3d EndPoint { get; }

        public override Extents3d GeometricExtents
        {
            get
            {
                var extents = new Extents3d(StartPoint, StartPoint);
                extents.AddExtents(new Extents3d(EndPoint, EndPoint));
                return extents;
            }
        }
    }

    /// <summary>A block definition, or the model space that holds the drawing's entities.</summary>
    public class BlockTableRecord : DBObject
    {
        public string Name { get; set; }

        /// <summary>The file the definition was read from, if any.</summary>
        public string SourceFileName { get; set; }

        public ObjectId AppendEntity(Entity entity) => ObjectId.Database.Add(entity);
    }

    /// <summary>The application names that xdata may be kept under.</summary>
    public class RegAppTable : DBObject
    {
        private readonly HashSet<string> _names = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "ACAD" };

        public bool Has(string key) => _names.Contains(key);

        public ObjectId Add(RegAppTableRecord value)
        {
            _names.Add(value.Name);
            return ObjectId.Database.Add(value);
        }
    }

    public class RegAppTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; BlockId = blockTableRecord; }

        public Point3d Position { get; }

        public ObjectId BlockId { get; }

        public Matrix3d BlockTransform => Matrix3d.Displacement(new Vector3d(Position.X, Position.Y, Position.Z));
    }

    public class Database
    {
        // Sorted by handle, so the objects stay in the order they were added after others are erased.
        private readonly SortedDictionary<long, DBObject> _objects = new SortedDictionary<long, DBObject>();
        private long _nextHandle = 0x100;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            CurrentSpaceId = Add(new BlockTableRecord { Name = "*Model_Space" });
            RegAppTableId = Add(new RegAppTable());
        }

        public ObjectId CurrentSpaceId { get; }

        public ObjectId RegAppTableId { get; }

        /// <summary>The objects in the drawing, in the order they were added.</summary>
        public IEnumerable<DBObject> Objects => _objects.Values;

        internal void Remove(DBObject value) => _objects.Remove(value.Handle.Value);

        public TransactionManager TransactionManager { get; }

        /// <summary>Adds an object to the drawing and gives it the next free handle.</summary>
        public ObjectId Add(DBObject value)
        {
            value.ObjectId = new ObjectId(this, new Handle(_nextHandle++));
            _objects[value.Handle.Value] = value;
            return value.ObjectId;
        }

        /// <summary>The object last added, or ObjectId.Null in an empty drawing.</summary>
        public ObjectId LastObjectId => _objects.Count == 0 ? ObjectId.Null : _objects.Values.Last().ObjectId;

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = _objects.TryGetValue(handle.Value, out var value) ? value.ObjectId : ObjectId.Null;
            return !id.IsNull;
        }

        internal DBObject Get(ObjectId id) => id.Database == this && _objects.TryGetValue(id.Handle.Value, out var value)
            ? value : throw new ArgumentException("eUnknownHandle");
    }

    public class TransactionManager
    {
        private readonly Database _database;

        internal TransactionManager(Database database) { _database = database; }

        public Transaction StartTransaction() => new Transaction(_database);
    }

    public class Transaction : IDisposable
    {
        private readonly Database _database;

        internal Transaction(Database database) { _database = database; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => _database.Get(id);

        public void AddNewlyCreatedDBObject(DBObject value, bool add) { }

        public void Commit() { }

        public void Abort() { }

        public void Dispose() { }
    }
}
