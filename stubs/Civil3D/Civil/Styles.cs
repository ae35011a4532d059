// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Db = Autodesk.Civil.Db;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    /// <summary>A named style stored in the drawing (added through Database.Add).</summary>
    public class StyleBase : Autodesk.Aec.DatabaseServices.DBObject { }

    public class AlignmentStyle : StyleBase { }
    public class AssemblyStyle : StyleBase { }
    public class CorridorStyle : StyleBase { }
    public class FeatureLineStyle : StyleBase { }
    public class LabelStyle : StyleBase { }
    public class PipeStyle : StyleBase { }
    public class PointStyle : StyleBase { }
    public class ProfileStyle : StyleBase { }
    public class SampleLineStyle : StyleBase { }
    public class StructureStyle : StyleBase { }
    public class SurfaceStyle : StyleBase { }

    public class ParcelStyle : StyleBase
    {
        public object AcadObject => new Autodesk.AECC.Interop.Land.ParcelStyleCom(this);
    }

    public enum SubassemblySubentityStyleType { Link, LinkType, Point, PointType, Shape, ShapeType }

    public class CodeSetStyleItem
    {
        public string Code { get; set; } = "";
        public string Description { get; set; } = "";
        public string CodeStyleName { get; set; } = "";
        public string FeatureLineStyleName { get; set; } = "";
        public string LabelStyleName { get; set; } = "";
        public string MaterialAreaFillStyleName { get; set; } = "";
        public string RenderMaterialStyleName { get; set; } = "";
    }

    /// <summary>Code items of links, points and shapes; enumerating yields those of SubentityStyleType.</summary>
    public class CodeSetStyle : StyleBase, IEnumerable<CodeSetStyleItem>
    {
        readonly List<KeyValuePair<int, CodeSetStyleItem>> items = new List<KeyValuePair<int, CodeSetStyleItem>>();
        static int Kind(SubassemblySubentityStyleType t) => (int)t / 2;
        public SubassemblySubentityStyleType SubentityStyleType { get; set; } = SubassemblySubentityStyleType.LinkType;
        /// <summary>The stand-in's own means.</summary>
        public void Add(SubassemblySubentityStyleType type, CodeSetStyleItem item) => items.Add(new KeyValuePair<int, CodeSetStyleItem>(Kind(type), item));
        public IEnumerator<CodeSetStyleItem> GetEnumerator() => items.Where(i => i.Key == Kind(SubentityStyleType)).Select(i => i.Value).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PartSize : Autodesk.Aec.DatabaseServices.DBObject { }

    public class PartFamily : Autodesk.Aec.DatabaseServices.DBObject
    {
        readonly List<ObjectId> sizes = new List<ObjectId>();
        /// <summary>The stand-in's own means.</summary>
        public void AddPartSize(ObjectId partSizeId) => sizes.Add(partSizeId);
        public int PartSizeCount => sizes.Count;
        public ObjectId this[int index] => sizes[index];
    }

    public class PartsList : StyleBase
    {
        readonly List<ObjectId> families = new List<ObjectId>();
        /// <summary>The stand-in's own means.</summary>
        public void AddPartFamily(ObjectId partFamilyId) => families.Add(partFamilyId);
        public int PartFamilyCount => families.Count;
        public ObjectId this[int index] => families[index];
    }

    public class PipeRuleSetStyle : StyleBase
    {
        readonly List<ObjectId> rules = new List<ObjectId>();
        /// <summary>The stand-in's own means: a NetworkRule of the set.</summary>
        public void AddRule(ObjectId ruleId) => rules.Add(ruleId);
        public ObjectIdCollection GetRuleIds() => Db.Ids(rules);
    }

    public class StructureRuleSetStyle : StyleBase
    {
        readonly List<ObjectId> rules = new List<ObjectId>();
        /// <summary>The stand-in's own means: a NetworkRule of the set.</summary>
        public void AddRule(ObjectId ruleId) => rules.Add(ruleId);
        public ObjectIdCollection GetRuleIds() => Db.Ids(rules);
    }

    /// <summary>The ids of the drawing's styles of one kind.</summary>
    public abstract class StyleCollectionBase : IEnumerable<ObjectId>, IDisposable
    {
        readonly Database db;
        readonly Type kind;
        internal StyleCollectionBase(Database d, Type styleType) { db = d; kind = styleType; }
        List<ObjectId> Ids => Db.All<StyleBase>(db).Where(s => kind.IsInstanceOfType(s)).Select(s => s.ObjectId).ToList();
        public IEnumerator<ObjectId> GetEnumerator() => Ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class AlignmentStyleCollection : StyleCollectionBase { internal AlignmentStyleCollection(Database d) : base(d, typeof(AlignmentStyle)) { } }
    public class AssemblyStyleCollection : StyleCollectionBase { internal AssemblyStyleCollection(Database d) : base(d, typeof(AssemblyStyle)) { } }
    public class CodeSetStyleCollection : StyleCollectionBase { internal CodeSetStyleCollection(Database d) : base(d, typeof(CodeSetStyle)) { } }
    public class FeatureLineStyleCollection : StyleCollectionBase { internal FeatureLineStyleCollection(Database d) : base(d, typeof(FeatureLineStyle)) { } }
    public class ParcelStyleCollection : StyleCollectionBase { internal ParcelStyleCollection(Database d) : base(d, typeof(ParcelStyle)) { } }
    public class PartsListCollection : StyleCollectionBase { internal PartsListCollection(Database d) : base(d, typeof(PartsList)) { } }
    public class PipeRuleSetStyleCollection : StyleCollectionBase { internal PipeRuleSetStyleCollection(Database d) : base(d, typeof(PipeRuleSetStyle)) { } }
    public class PipeStyleCollection : StyleCollectionBase { internal PipeStyleCollection(Database d) : base(d, typeof(PipeStyle)) { } }
    public class PointStyleCollection : StyleCollectionBase { internal PointStyleCollection(Database d) : base(d, typeof(PointStyle)) { } }
    public class ProfileStyleCollection : StyleCollectionBase { internal ProfileStyleCollection(Database d) : base(d, typeof(ProfileStyle)) { } }
    public class SampleLineStyleCollection : StyleCollectionBase { internal SampleLineStyleCollection(Database d) : base(d, typeof(SampleLineStyle)) { } }
    public class StructureRuleSetStyleCollection : StyleCollectionBase { internal StructureRuleSetStyleCollection(Database d) : base(d, typeof(StructureRuleSetStyle)) { } }
    public class StructureStyleCollection : StyleCollectionBase { internal StructureStyleCollection(Database d) : base(d, typeof(StructureStyle)) { } }
    public class SurfaceStyleCollection : StyleCollectionBase { internal SurfaceStyleCollection(Database d) : base(d, typeof(SurfaceStyle)) { } }

    public class StylesRoot
    {
        readonly Database db;
        internal StylesRoot(Database d) { db = d; }
        public AlignmentStyleCollection AlignmentStyles => new AlignmentStyleCollection(db);
        public AssemblyStyleCollection AssemblyStyles => new AssemblyStyleCollection(db);
        public CodeSetStyleCollection CodeSetStyles => new CodeSetStyleCollection(db);
        public FeatureLineStyleCollection FeatureLineStyles => new FeatureLineStyleCollection(db);
        public ParcelStyleCollection ParcelStyles => new ParcelStyleCollection(db);
        public PartsListCollection PartsListSet => new PartsListCollection(db);
        public PipeRuleSetStyleCollection PipeRuleSetStyles => new PipeRuleSetStyleCollection(db);
        public PipeStyleCollection PipeStyles => new PipeStyleCollection(db);
        public PointStyleCollection PointStyles => new PointStyleCollection(db);
        public ProfileStyleCollection ProfileStyles => new ProfileStyleCollection(db);
        public SampleLineStyleCollection SampleLineStyles => new SampleLineStyleCollection(db);
        public StructureRuleSetStyleCollection StructureRuleSetStyles => new StructureRuleSetStyleCollection(db);
        public StructureStyleCollection StructureStyles => new StructureStyleCollection(db);
        public SurfaceStyleCollection SurfaceStyles => new SurfaceStyleCollection(db);
    }
}
