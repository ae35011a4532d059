// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum UnitsValue
    {
        /// <summary>
        /// Only the first eight of AutoCAD's UnitsValue members are present, with the same numbers.
        /// Yards, survey feet and the rest are missing, so drawings in those units cannot be
        /// described here.
        /// </summary>
        Undefined = 0, Inches = 1, Feet = 2, Miles = 3, Millimeters = 4, Centimeters = 5, Meters = 6, Kilometers = 7,
    }

    /// <summary>
    /// Only three of AutoCAD's DxfCode members are present, with their real group codes.
    /// </summary>
    public enum DxfCode { Text = 1, SoftPointerId = 330, Int32 = 90 }

    public class ObjectIdCollection : DisposableWrapper, IEnumerable
    {
        readonly List<ObjectId> ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public int Count => ids.Count;
        public ObjectId this[int index] { get => ids[index]; set => ids[index] = value; }
        public int Add(ObjectId value) { ids.Add(value); return ids.Count - 1; }
        public bool Contains(ObjectId value) => ids.Contains(value);
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public class DBObjectCollection : DisposableWrapper, IEnumerable
    {
        readonly List<DBObject> items = new List<DBObject>();
        public DBObjectCollection() { }
        public int Count => items.Count;
        public int Add(DBObject value) { items.Add(value); return items.Count - 1; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
        public override string ToString() => "(" + TypeCode + "," + Value + ")";
    }

    public class ResultBuffer : DisposableWrapper
    {
        readonly List<TypedValue> values = new List<TypedValue>();
        public ResultBuffer() { }
        public void Add(TypedValue value) => values.Add(value);
        public TypedValue[] AsArray() => values.ToArray();
    }

    public class Xrecord : DBObject
    {
        public Xrecord() { }
        public ResultBuffer Data { get; set; }
    }

    /// <summary>Named entries owning objects (the named objects dictionary stores Xrecords).</summary>
    public class DBDictionary : DBObject
    {
        readonly Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> order = new List<string>();

        public int Count => order.Count;
        public bool Contains(string entryName) => entries.ContainsKey(entryName);
        public ObjectId GetAt(string entryName)
        {
            ObjectId id;
            // Lookup failures in this stub, like the duplicate-name and no-database cases below,
            // throw InvalidOperationException with the error name in the message. AutoCAD throws
            // Autodesk.AutoCAD.Runtime.Exception with an ErrorStatus such as KeyNotFound.
            if (!entries.TryGetValue(entryName, out id)) throw new InvalidOperationException("eKeyNotFound: " + entryName);
            return id;
        }

        /// <summary>Stores obj under the name (adding it to the drawing); an earlier entry's object is erased.</summary>
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            if (Database == null) throw new InvalidOperationException("eNoDatabase");
            ObjectId old;
            bool had = entries.TryGetValue(searchKey, out old);
            ObjectId id = Database.Add(newValue);
            newValue.OwnerId = ObjectId;
            Put(searchKey, id);
            if (had && old != id) old.Target.Erase();
            Database.Undo(() =>
            {
                if (had) { old.Target.Unerase(); Put(searchKey, old); } else Drop(searchKey);
            });
            return id;
        }

        /// <summary>Takes the entry out (its object is not erased).</summary>
        public ObjectId Remove(string key)
        {
            ObjectId id = GetAt(key);
            Drop(key);
            Database?.Undo(() => Put(key, id));
            return id;
        }

        void Put(string key, ObjectId id)
        {
            if (!entries.ContainsKey(key)) order.Add(key);
            entries[key] = id;
        }
        void Drop(string key)
        {
            entries.Remove(key);
            order.RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
    }

    /// <summary>Records by name; enumerates their ObjectIds.</summary>
    public class SymbolTable : DBObject, IEnumerable
    {
        readonly List<SymbolTableRecord> records = new List<SymbolTableRecord>();

        public ObjectId this[string key]
        {
            get
            {
                var r = Find(key);
                if (r == null) throw new InvalidOperationException("eKeyNotFound: " + key);
                return r.ObjectId;
            }
        }
        public bool Has(string key) => Find(key) != null;
        SymbolTableRecord Find(string key) => records.FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Adds a record (to the drawing too, when this table is in one).</summary>
        public ObjectId Add(SymbolTableRecord value)
        {
            if (Has(value.Name)) throw new InvalidOperationException("eDuplicateRecordName: " + value.Name);
            records.Add(value);
            Database?.Add(value);
            value.OwnerId = ObjectId;
            return value.ObjectId;
        }

        public IEnumerator GetEnumerator() => records.Where(r => !r.IsErased).Select(r => r.ObjectId).ToList().GetEnumerator();
    }

    public class BlockTable : SymbolTable { }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public static string ModelSpace => "*Model_Space";
        public static string PaperSpace => "*Paper_Space";

        public bool IsLayout { get; set; }
        public bool IsAnonymous => !IsLayout && Name.StartsWith("*");
        public bool IsDynamicBlock { get; set; }
        public bool Explodable { get; set; } = true;
        public bool HasPreviewIcon { get; set; }
        public string Comments { get; set; } = "";
        public Point3d Origin { get; set; }
        public UnitsValue Units { get; set; } = UnitsValue.Undefined;

        /// <summary>The entities this record owns (live ones), in order.</summary>
        IEnumerable<Entity> Owned => Database == null ? Enumerable.Empty<Entity>()
            : Database.Objects.OfType<Entity>().Where(e => e.OwnerId == ObjectId);

        public bool HasAttributeDefinitions => Owned.OfType<AttributeDefinition>().Any();

        /// <summary>Adds the entity to the drawing, owned by this record.</summary>
        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new InvalidOperationException("eNoDatabase");
            Database.Add(entity);
            entity.OwnerId = ObjectId;
            return entity.ObjectId;
        }

        public IEnumerator GetEnumerator() => Owned.Select(e => e.ObjectId).ToList().GetEnumerator();

        internal IEnumerable<Entity> Entities => Owned;

        /// <summary>The live references to this block; without directOnly also the references to
        /// blocks that hold one of those (nested use), level by level.</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var result = new ObjectIdCollection();
            if (Database == null) return result;
            var seen = new HashSet<ObjectId>();
            var blocks = new Queue<ObjectId>();
            blocks.Enqueue(ObjectId);
            var done = new HashSet<ObjectId> { ObjectId };
            while (blocks.Count > 0)
            {
                ObjectId block = blocks.Dequeue();
                foreach (var br in Database.Objects.OfType<BlockReference>().Where(b => b.BlockTableRecord == block))
                {
                    if (seen.Add(br.ObjectId)) result.Add(br.ObjectId);
                    if (directOnly) continue;
                    var owner = Database.GetObject(br.OwnerId) as BlockTableRecord;
                    if (owner != null && !owner.IsLayout && done.Add(owner.ObjectId)) blocks.Enqueue(owner.ObjectId);
                }
            }
            return result;
        }
    }

    public class AbstractViewTableRecord : SymbolTableRecord
    {
        public double Height { get; set; }
        public double Width { get; set; }
        public Point2d CenterPoint { get; set; }
        public Point3d Target { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
        public double ViewTwist { get; set; }
    }

    public class ViewTableRecord : AbstractViewTableRecord
    {
        public ViewTableRecord() { }
        internal ViewTableRecord Copy() => new ViewTableRecord
        {
            Name = Name, Height = Height, Width = Width, CenterPoint = CenterPoint,
            Target = Target, ViewDirection = ViewDirection, ViewTwist = ViewTwist,
        };
    }
}
