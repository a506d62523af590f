// Stand-in for AutoCAD's .NET API (see ApplicationServices.cs): an in-memory drawing database
// whose objects get handles and keep the xdata they are given, refused as AutoCAD refuses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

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

    public abstract class DBObject : Drawable, IDisposable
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

        internal DBObject Copy() => (DBObject)MemberwiseClone();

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

    public abstract class Entity : DBObject
    {
        public int ColorIndex { get; set; } = 256;

        /// <summary>The space or block that holds the entity; ObjectId.Null while it is in none.</summary>
        public ObjectId BlockId { get; internal set; }

        /// <summary>
        /// The box of the entity's geometry. As AutoCAD, it refuses an entity with no geometry;
        /// here that is every one but a line and a reference to a block that holds lines.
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

    /// <summary>A lightweight polyline: straight segments between its vertices, at its elevation.</summary>
    public class Polyline : Entity
    {
        private readonly List<Point2d> _vertices = new List<Point2d>();

        public bool Closed { get; set; }

        public double Elevation { get; set; }

        public int NumberOfVertices => _vertices.Count;

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth) => _vertices.Insert(index, pt);

        public Point2d GetPoint2dAt(int index) => _vertices[index];
    }

    /// <summary>The named records of a drawing, such as its blocks or its application names.</summary>
    public abstract class SymbolTable : DBObject
    {
        private readonly Dictionary<string, ObjectId> _records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Has(string key) => _records.ContainsKey(key);

        public ObjectId this[string key] => _records.TryGetValue(key, out var id) ? id : throw new Runtime.Exception("eKeyNotFound");

        public ObjectId Add(SymbolTableRecord value)
        {
            if (Has(value.Name))
                throw new Runtime.Exception("eDuplicateRecordName");
            return _records[value.Name] = ObjectId.Database.Add(value);
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class BlockTable : SymbolTable
    {
    }

    /// <summary>A block definition, or the model space that holds the drawing's entities.</summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        private readonly List<ObjectId> _entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity)
        {
            _entities.Add(ObjectId.Database.Add(entity));
            entity.BlockId = ObjectId;
            return entity.ObjectId;
        }

        /// <summary>The ids of the entities that are not erased, in the order they were appended.</summary>
        public IEnumerator GetEnumerator() => _entities.Where(id => !id.IsErased).GetEnumerator();
    }

    /// <summary>The application names that xdata may be kept under.</summary>
    public class RegAppTable : SymbolTable
    {
    }

    public class RegAppTableRecord : SymbolTableRecord
    {
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; BlockTableRecord = blockTableRecord; }

        public Point3d Position { get; }

        /// <summary>The block this references.</summary>
        public ObjectId BlockTableRecord { get; }

        public Matrix3d BlockTransform => Matrix3d.Displacement(new Vector3d(Position.X, Position.Y, Position.Z));

        /// <summary>The extents of the block's entities, moved to the reference's position.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var block = (BlockTableRecord)BlockTableRecord.Database.Get(BlockTableRecord);
                var boxes = block.Cast<ObjectId>().Select(id => ((Entity)id.Database.Get(id)).GeometricExtents).ToList();
                if (boxes.Count == 0)
                    throw new Runtime.Exception("eNullExtents");
                var box = boxes.Aggregate((all, next) => { all.AddExtents(next); return all; });
                Point3d Move(Point3d p) => new Point3d(p.X + Position.X, p.Y + Position.Y, p.Z + Position.Z);
                return new Extents3d(Move(box.MinPoint), Move(box.MaxPoint));
            }
        }
    }

    public class Database : IDisposable
    {
        // Sorted by handle, so the objects stay in the order they were added after others are erased.
        private readonly SortedDictionary<long, DBObject> _objects = new SortedDictionary<long, DBObject>();
        private long _nextHandle = 0x100;

        /// <summary>A drawing with its block and application name tables and a model space.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            BlockTableId = Add(new BlockTable());
            CurrentSpaceId = ((BlockTable)Get(BlockTableId)).Add(new BlockTableRecord { Name = "*Model_Space" });
            RegAppTableId = Add(new RegAppTable());
            ((RegAppTable)Get(RegAppTableId)).Add(new RegAppTableRecord { Name = "ACAD" });
        }

        public ObjectId BlockTableId { get; }

        public ObjectId CurrentSpaceId { get; }

        public ObjectId RegAppTableId { get; }

        /// <summary>The objects in the drawing, in the order they were added.</summary>
        internal IEnumerable<DBObject> Objects => _objects.Values;

        internal void Remove(DBObject value) => _objects.Remove(value.Handle.Value);

        public TransactionManager TransactionManager { get; }

        /// <summary>Adds an object to the drawing and gives it the next free handle.</summary>
        internal ObjectId Add(DBObject value)
        {
            value.ObjectId = new ObjectId(this, new Handle(_nextHandle++));
            _objects[value.Handle.Value] = value;
            return value.ObjectId;
        }

        /// <summary>
        /// Reads the DXF file's LINE entities (start at group codes 10/20/30, end at 11/21/31)
        /// into the model space; the file's other contents are not read.
        /// </summary>
        public void DxfIn(string fileName, string logFilename)
        {
            string[] lines = File.ReadAllLines(fileName);
            var space = (BlockTableRecord)Get(CurrentSpaceId);
            double[] ends = null;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                if (code == 0 && ends != null)
                    space.AppendEntity(new Line(new Point3d(ends[0], ends[1], ends[2]), new Point3d(ends[3], ends[4], ends[5])));
                if (code == 0)
                    ends = lines[i + 1].Trim() == "LINE" ? new double[6] : null;
                else if (ends != null && code >= 10 && code <= 31 && code % 10 <= 1)
                    ends[code / 10 - 1 + 3 * (code % 10)] = double.Parse(lines[i + 1].Trim(), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Copies the model space of the source drawing into the block of that name, which is
        /// made, or redefined when the drawing has it already. The id of the block.
        /// </summary>
        public ObjectId Insert(string blockName, Database source, bool preserveSourceDatabase)
        {
            var blocks = (BlockTable)Get(BlockTableId);
            var block = blocks.Has(blockName) ? (BlockTableRecord)Get(blocks[blockName]) : null;
            if (block == null)
                blocks.Add(block = new BlockTableRecord { Name = blockName });
            foreach (ObjectId id in block)
                Get(id).Erase();
            foreach (ObjectId id in (BlockTableRecord)source.Get(source.CurrentSpaceId))
                block.AppendEntity((Entity)source.Get(id).Copy());
            return block.ObjectId;
        }

        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = _objects.TryGetValue(handle.Value, out var value) ? value.ObjectId : ObjectId.Null;
            return !id.IsNull;
        }

        internal DBObject Get(ObjectId id) => id.Database == this && _objects.TryGetValue(id.Handle.Value, out var value)
            ? value : throw new ArgumentException("eUnknownHandle");

        public void Dispose() { }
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
