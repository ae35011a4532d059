// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

namespace Autodesk.Aec { internal static class NamespacePresent { } }
namespace Autodesk.Aec.ApplicationServices { internal static class NamespacePresent { } }
namespace Autodesk.Civil.DataShortcuts { internal static class NamespacePresent { } }

namespace Autodesk.Aec.DatabaseServices
{
    /// <summary>Base of the named Civil objects that are not entities (sites, point groups, styles, rules).</summary>
    public class DBObject : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
    }

    public class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
        public ObjectId StyleId { get; set; }
    }
}

namespace Autodesk.Civil
{
    public class PointNotOnEntityException : Exception
    {
        public PointNotOnEntityException() : base("The point is not on the entity.") { }
    }

    public class SurfaceException : Exception
    {
        public SurfaceException(string message) : base(message) { }
    }

    /// <summary>Shared lookups of the stand-in over the objects stored in a Database.</summary>
    internal static class Db
    {
        internal static T Get<T>(ObjectId id) where T : class
            => id.IsNull || id.IsErased ? null : id.Database?.GetObject(id) as T;

        internal static IEnumerable<T> All<T>(Database db) where T : class
            => db == null ? Enumerable.Empty<T>() : db.Objects.OfType<T>();

        internal static ObjectIdCollection Ids(IEnumerable<Autodesk.AutoCAD.DatabaseServices.DBObject> objects)
        {
            var ids = new ObjectIdCollection();
            foreach (var o in objects) ids.Add(o.ObjectId);
            return ids;
        }

        internal static ObjectIdCollection Ids(IEnumerable<ObjectId> objects)
        {
            var ids = new ObjectIdCollection();
            foreach (var o in objects) ids.Add(o);
            return ids;
        }
    }
}

namespace Autodesk.Civil.Settings
{
    /// <summary>
    /// These enums have no members in this stub, whereas Civil 3D defines unit values for them.
    /// </summary>
    public enum AngleUnitType { }
    public enum DrawingUnitType { }

    public class SettingsUnitZone
    {
        public AngleUnitType AngularUnits { get; set; }
        public double DrawingScale { get; set; } = 1.0;
        public DrawingUnitType DrawingUnits { get; set; }
    }

    public class SettingsDrawing
    {
        public bool ApplyTransformSettings { get; set; }
        public SettingsUnitZone UnitZoneSettings { get; } = new SettingsUnitZone();
    }

    public class SettingsRoot
    {
        public SettingsDrawing DrawingSettings { get; } = new SettingsDrawing();
    }
}

namespace Autodesk.Civil.Runtime
{
    public enum ParamAccessType { None, Input, Output, InputAndOutput }
    public enum TypeInfoDouble { LinearCoordinateX, Angle, RatePercent, RatePerMinute, SlopeRatio, SlopeInverse }

    public class ParamBase
    {
        public string Description { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public ParamAccessType Access { get; set; } = ParamAccessType.Input;
        public ushort DisplayOrder { get; set; }
        public bool IsReadOnly { get; set; }
    }

    public class ParamBool : ParamBase { public bool Value { get; set; } }
    public class ParamDouble : ParamBase
    {
        public TypeInfoDouble TypeInfo { get; set; }
        public double Value { get; set; }
    }
    public class ParamString : ParamBase { public string Value { get; set; } = ""; }

    public class ParamLong : ParamBase
    {
        readonly List<Tuple<string, string, int>> choices = new List<Tuple<string, string, int>>();
        public int Value { get; set; }
        public uint EnumCount() => (uint)choices.Count;
        public void GetEnumData(uint index, ref string name, ref string valueName, ref int value)
        {
            var c = choices[(int)index];
            name = c.Item1; valueName = c.Item2; value = c.Item3;
        }
        /// <summary>The stand-in's own means: adds one choice of an enumerated parameter.</summary>
        public void AddEnum(string name, string valueName, int value) => choices.Add(Tuple.Create(name, valueName, value));
    }

    public class ParamBoolCollection : IEnumerable<ParamBool>
    {
        readonly List<ParamBool> items = new List<ParamBool>();
        public ParamBool this[int index] => items[index];
        public int Count => items.Count;
        public void Add(ParamBool p) => items.Add(p);
        public IEnumerator<ParamBool> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ParamDoubleCollection : IEnumerable<ParamDouble>
    {
        readonly List<ParamDouble> items = new List<ParamDouble>();
        public ParamDouble this[int index] => items[index];
        public int Count => items.Count;
        public void Add(ParamDouble p) => items.Add(p);
        public IEnumerator<ParamDouble> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ParamLongCollection : IEnumerable<ParamLong>
    {
        readonly List<ParamLong> items = new List<ParamLong>();
        public ParamLong this[int index] => items[index];
        public int Count => items.Count;
        public void Add(ParamLong p) => items.Add(p);
        public IEnumerator<ParamLong> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ParamStringCollection : IEnumerable<ParamString>
    {
        readonly List<ParamString> items = new List<ParamString>();
        public ParamString this[int index] => items[index];
        public int Count => items.Count;
        public void Add(ParamString p) => items.Add(p);
        public IEnumerator<ParamString> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        /// <summary>The Civil document of the active AutoCAD document's drawing (null when none is open).</summary>
        public static CivilDocument ActiveDocument
        {
            get
            {
                var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                return doc == null ? null : CivilDocument.GetCivilDocument(doc.Database);
            }
        }
    }

    /// <summary>The Civil view of one Database: its lists query the objects stored in it.</summary>
    public class CivilDocument
    {
        static readonly ConditionalWeakTable<Database, CivilDocument> documents = new ConditionalWeakTable<Database, CivilDocument>();
        readonly Database db;

        CivilDocument(Database database)
        {
            db = database;
            AssemblyCollection = new AssemblyCollection(db);
            CogoPoints = new CogoPointCollection(db);
            CorridorCollection = new CorridorCollection(db);
            PointGroups = new PointGroupCollection(db);
            Styles = new StylesRoot(db);
        }

        public static CivilDocument GetCivilDocument(Database database) => documents.GetValue(database, d => new CivilDocument(d));

        public AssemblyCollection AssemblyCollection { get; }
        public CogoPointCollection CogoPoints { get; }
        public CorridorCollection CorridorCollection { get; }
        public PointGroupCollection PointGroups { get; }
        public SettingsRoot Settings { get; } = new SettingsRoot();
        public StylesRoot Styles { get; }

        public ObjectIdCollection GetAlignmentIds() => Civil.Db.Ids(Civil.Db.All<Alignment>(db));
        public ObjectIdCollection GetPipeNetworkIds() => Civil.Db.Ids(Civil.Db.All<Network>(db));
        public ObjectIdCollection GetSiteIds() => Civil.Db.Ids(Civil.Db.All<Site>(db));
        public ObjectIdCollection GetSurfaceIds() => Civil.Db.Ids(Civil.Db.All<Surface>(db));
    }
}
