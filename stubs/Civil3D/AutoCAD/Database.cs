// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X");
        public override bool Equals(object obj) => obj is Handle h && h.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
    }

    /// <summary>Refers to one stored object (by reference); Null refers to none.</summary>
    public struct ObjectId
    {
        readonly DBObject obj;
        internal ObjectId(DBObject o) { obj = o; }
        public static ObjectId Null => default(ObjectId);
        internal DBObject Target => obj;
        public bool IsNull => obj == null;
        public bool IsValid => obj != null && obj.Database != null;
        public bool IsErased => obj != null && obj.IsErased;
        public bool IsEffectivelyErased => obj != null && (obj.IsErased || (obj.OwnerId.obj != null && obj.OwnerId.obj != obj && obj.OwnerId.IsEffectivelyErased));
        public Database Database => obj?.Database;
        public Handle Handle => obj == null ? new Handle(0) : obj.Handle;
        public RXClass ObjectClass => obj == null ? null : RXObject.GetClass(obj.GetType());
        /// <summary>
        /// Hands back the stored object itself, with no open transaction needed and no open state
        /// kept, and fails with InvalidOperationException. AutoCAD ties the open to the top
        /// transaction and throws its own Runtime.Exception.
        /// </summary>
        public DBObject GetObject(OpenMode mode)
        {
            if (obj == null) throw new InvalidOperationException("eNullObjectId");
            if (obj.IsErased) throw new InvalidOperationException("eWasErased");
            if (mode == OpenMode.ForWrite) obj.Database?.RaiseOpenedForModify(obj);
            return obj;
        }
        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.obj, b.obj);
        public static bool operator !=(ObjectId a, ObjectId b) => !ReferenceEquals(a.obj, b.obj);
        public override bool Equals(object o) => o is ObjectId id && ReferenceEquals(id.obj, obj);
        public override int GetHashCode() => obj == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        public override string ToString() => "(" + (obj == null ? 0 : obj.Handle.Value) + ")";
    }

    public class DBObject : Autodesk.AutoCAD.GraphicsInterface.Drawable
    {
        public ObjectId ObjectId { get; internal set; }
        public Handle Handle { get; internal set; }
        public Database Database { get; internal set; }
        /// <summary>Owner (block table record, dictionary, ...); set by the stand-in where known.</summary>
        public ObjectId OwnerId { get; set; }
        public bool IsErased { get; private set; }
        /// <summary>
        /// Sets the flag with no open-for-write check and no undo entry, unlike AutoCAD, which
        /// throws when the object is not open for write and lets an aborted transaction restore it.
        /// </summary>
        public void Erase() { IsErased = true; }
        internal void Unerase() { IsErased = false; }
    }

    public class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public Autodesk.AutoCAD.Colors.Color Color { get; set; } = Autodesk.AutoCAD.Colors.Color.ByLayer;
        /// <summary>The stand-in's readable highlight state.</summary>
        public bool IsHighlighted { get; private set; }
        public void Highlight() { IsHighlighted = true; }
        public void Unhighlight() { IsHighlighted = false; }

        /// <summary>Points whose bounding box is the entity's extents; subclasses override this or GeometricExtents.</summary>
        protected virtual IEnumerable<Point3d> ExtentPoints => null;

        public virtual Extents3d GeometricExtents
        {
            get
            {
                var pts = ExtentPoints?.ToList();
                // Throws InvalidOperationException, where AutoCAD throws its Runtime.Exception
                // with eNullExtents; Bounds catches only the stub's type.
                if (pts == null || pts.Count == 0) throw new InvalidOperationException("eNullExtents");
                return Extents3d.FromPoints(pts);
            }
        }

        public Extents3d? Bounds
        {
            get { try { return GeometricExtents; } catch (InvalidOperationException) { return null; } }
        }
    }

    public class Curve : Entity { }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        internal static Extents3d FromPoints(IEnumerable<Point3d> pts)
        {
            var l = pts.ToList();
            return new Extents3d(new Point3d(l.Min(p => p.X), l.Min(p => p.Y), l.Min(p => p.Z)),
                                 new Point3d(l.Max(p => p.X), l.Max(p => p.Y), l.Max(p => p.Z)));
        }

        /// <summary>Replaces the box by the axis-aligned box of its eight transformed corners.</summary>
        public void TransformBy(Matrix3d m)
        {
            var corners = new List<Point3d>();
            foreach (double x in new[] { MinPoint.X, MaxPoint.X })
                foreach (double y in new[] { MinPoint.Y, MaxPoint.Y })
                    foreach (double z in new[] { MinPoint.Z, MaxPoint.Z })
                        corners.Add(new Point3d(x, y, z).TransformBy(m));
            this = FromPoints(corners);
        }

        public override string ToString() => "(" + MinPoint + "," + MaxPoint + ")";
    }

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(DBObject o) { DBObject = o; }
        public DBObject DBObject { get; }
    }
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    public class DatabaseIOEventArgs : EventArgs
    {
        public DatabaseIOEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

    /// <summary>An in-memory drawing: objects by ObjectId and Handle, a block table with *Model_Space
    /// and *Paper_Space, and the named objects dictionary.</summary>
    public class Database : RXObject
    {
        readonly List<DBObject> objects = new List<DBObject>();
        readonly Dictionary<long, DBObject> byHandle = new Dictionary<long, DBObject>();
        long nextHandle = 1;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            var bt = new BlockTable();
            BlockTableId = Add(bt);
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace, IsLayout = true });
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace, IsLayout = true });
            NamedObjectsDictionaryId = Add(new DBDictionary());
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        internal ObjectId CurrentSpaceId => ((BlockTable)GetObject(BlockTableId))[BlockTableRecord.ModelSpace];
        public string Filename { get; set; } = "";
        public bool TileMode { get; set; } = true;
        public UnitsValue Insunits { get; set; } = UnitsValue.Undefined;

        /// <summary>The stand-in's own means: puts obj into this drawing, giving it an ObjectId and a new Handle.</summary>
        public ObjectId Add(DBObject obj)
        {
            if (obj == null) throw new ArgumentNullException(nameof(obj));
            if (obj.Database == this) return obj.ObjectId;
            if (obj.Database != null) throw new InvalidOperationException("Object belongs to another database.");
            obj.Database = this;
            obj.Handle = new Handle(nextHandle++);
            obj.ObjectId = new ObjectId(obj);
            objects.Add(obj);
            byHandle[obj.Handle.Value] = obj;
            return obj.ObjectId;
        }

        /// <summary>All live (not erased) objects, in insertion order.</summary>
        public IEnumerable<DBObject> Objects => objects.Where(o => !o.IsErased).ToList();

        /// <summary>The stored object of id (erased ones too), or null when id is not of this drawing.</summary>
        public DBObject GetObject(ObjectId id) => id.Database == this ? id.Target : null;

        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            DBObject o;
            // createIfNotFound and identifier are ignored, and an unknown handle throws
            // ArgumentException, unlike AutoCAD's Runtime.Exception.
            if (byHandle.TryGetValue(objHandle.Value, out o)) return o.ObjectId;
            throw new ArgumentException("eUnknownHandle");
        }

        IEnumerable<Extents3d> ModelExtents()
        {
            ObjectId ms = CurrentSpaceId;
            // Entities in model space or owned by nothing (block definitions and attributes are
            // counted through their references).
            foreach (var e in Objects.OfType<Entity>().Where(x => x.OwnerId.IsNull || x.OwnerId == ms))
            {
                var ext = e.Bounds;
                if (ext.HasValue) yield return ext.Value;
            }
        }

        Point3d ExtCorner(bool max)
        {
            var all = ModelExtents().ToList();
            if (all.Count == 0) return max ? new Point3d(-1e20, -1e20, -1e20) : new Point3d(1e20, 1e20, 1e20);
            var e = Extents3d.FromPoints(all.SelectMany(x => new[] { x.MinPoint, x.MaxPoint }));
            return max ? e.MaxPoint : e.MinPoint;
        }

        /// <summary>Computed from the extents of the model space entities (none: AutoCAD's empty values).</summary>
        public Point3d Extmin => ExtCorner(false);
        public Point3d Extmax => ExtCorner(true);
        /// <summary>Paper space extents: kept as set (the stand-in holds no paper space entities).</summary>
        public Point3d Pextmin { get; set; } = new Point3d(1e20, 1e20, 1e20);
        public Point3d Pextmax { get; set; } = new Point3d(-1e20, -1e20, -1e20);

        public event DatabaseIOEventHandler BeginSave;
        public event ObjectEventHandler ObjectOpenedForModify;

        internal void Undo(Action a) => TransactionManager.TopTransaction?.undo.Add(a);
        internal void RaiseOpenedForModify(DBObject o) => ObjectOpenedForModify?.Invoke(this, new ObjectEventArgs(o));

        /// <summary>The stand-in's own means to save: raises BeginSave.</summary>
        public void SaveAs(string fileName)
        {
            BeginSave?.Invoke(this, new DatabaseIOEventArgs(fileName));
            Filename = fileName;
        }
        public void Save() => SaveAs(Filename);
    }

    public class TransactionManager : RXObject
    {
        readonly Database db;
        internal readonly List<Transaction> open = new List<Transaction>();
        internal TransactionManager(Database d) { db = d; }
        public Transaction StartTransaction() { var t = new Transaction(db); open.Add(t); return t; }
        internal Transaction TopTransaction => open.Count == 0 ? null : open[open.Count - 1];
    }

    /// <summary>Hands back the stored objects; edits are made in place. Abort (or Dispose without
    /// Commit) erases the objects added through it and undoes dictionary entries set or removed.</summary>
    public class Transaction : RXObject
    {
        readonly Database db;
        internal readonly List<Action> undo = new List<Action>();
        bool done;
        internal Transaction(Database d) { db = d; }
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode);
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add) return;
            if (obj.Database == null) db.Add(obj);
            undo.Add(() => obj.Erase());
        }
        void End()
        {
            done = true;
            db.TransactionManager.open.Remove(this);
        }
        public void Commit()
        {
            if (done) return;
            End();
            db.TransactionManager.TopTransaction?.undo.AddRange(undo);
        }
        /// <summary>
        /// Only the recorded undo steps run, so property changes made to objects during the
        /// transaction stay. In AutoCAD, Abort rolls back every change made in the transaction.
        /// </summary>
        public void Abort()
        {
            if (done) return;
            End();
            for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
        }
        public override void Dispose() { Abort(); base.Dispose(); }
    }
}
