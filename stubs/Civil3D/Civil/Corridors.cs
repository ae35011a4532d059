// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Runtime;
using Db = Autodesk.Civil.Db;

namespace Autodesk.Civil.DatabaseServices
{
    public enum CorridorRegionLockType { StationLocking, GeometryLocking }
    public enum AssemblyType { UndividedCrownedRoad, UndividedPlanarRoad, DividedCrownedRoad, DividedPlanarRoad, Railway, Other }
    public enum SubassemblySideType { Left, Right }
    public enum SubassemblyGeometryGenerateMode { UseHardcode, UseVBA, UseCOM, UseDotNet }

    /// <summary>A plain list the stand-in fills through Add; read through Count, the indexer and foreach.</summary>
    public class CorridorSurfaceCollection
    {
        internal readonly List<string> Names = new List<string>();
        public int Count => Names.Count;
        /// <summary>The stand-in's own means.</summary>
        public void Add(string name) => Names.Add(name);
    }

    public class SlopePatternCollection
    {
        internal readonly List<string> Names = new List<string>();
        public int Count => Names.Count;
        /// <summary>The stand-in's own means.</summary>
        public void Add(string name) => Names.Add(name);
    }

    public class CorridorSection { }

    public class FeatureLinePoint
    {
        public FeatureLinePoint(double station, double offset, Point3d xyz, bool isBreak = false)
        { Station = station; Offset = offset; XYZ = xyz; IsBreak = isBreak; }
        public double Station { get; }
        public double Offset { get; }
        public Point3d XYZ { get; }
        public bool IsBreak { get; }
    }

    public class FeatureLinePointCollection : IEnumerable<FeatureLinePoint>
    {
        readonly List<FeatureLinePoint> items = new List<FeatureLinePoint>();
        /// <summary>The stand-in's own means.</summary>
        public void Add(FeatureLinePoint point) => items.Add(point);
        public IEnumerator<FeatureLinePoint> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CorridorFeatureLine
    {
        public CorridorFeatureLine(string codeName) { CodeName = codeName; }
        public string CodeName { get; }
        public ObjectId StyleId { get; set; }
        public FeatureLinePointCollection FeatureLinePoints { get; } = new FeatureLinePointCollection();
    }

    public class FeatureLineCodeInfo
    {
        internal FeatureLineCodeInfo(string code) { CodeName = code; }
        public string CodeName { get; }
    }

    /// <summary>The feature lines of one code.</summary>
    public class FeatureLineCollection : IEnumerable<CorridorFeatureLine>
    {
        internal readonly List<CorridorFeatureLine> Items = new List<CorridorFeatureLine>();
        internal FeatureLineCollection(string code) { FeatureLineCodeInfo = new FeatureLineCodeInfo(code); }
        public FeatureLineCodeInfo FeatureLineCodeInfo { get; }
        public int Count => Items.Count;
        public IEnumerator<CorridorFeatureLine> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FeatureLineCollectionMap : IEnumerable<FeatureLineCollection>
    {
        internal readonly List<FeatureLineCollection> Items = new List<FeatureLineCollection>();
        public IEnumerator<FeatureLineCollection> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BaselineFeatureLines
    {
        public FeatureLineCollectionMap FeatureLineCollectionMap { get; } = new FeatureLineCollectionMap();

        /// <summary>The stand-in's own means: adds a feature line under its code.</summary>
        public CorridorFeatureLine Add(CorridorFeatureLine featureLine)
        {
            var c = FeatureLineCollectionMap.Items.FirstOrDefault(x => x.FeatureLineCodeInfo.CodeName == featureLine.CodeName);
            if (c == null) FeatureLineCollectionMap.Items.Add(c = new FeatureLineCollection(featureLine.CodeName));
            c.Items.Add(featureLine);
            return featureLine;
        }

        internal IEnumerable<double> Stations => FeatureLineCollectionMap.Items.SelectMany(c => c.Items).SelectMany(f => f.FeatureLinePoints).Select(p => p.Station);
    }

    public class AppliedAssembly
    {
        internal AppliedAssembly(ObjectId id) { AssemblyId = id; }
        public ObjectId AssemblyId { get; }
    }

    /// <summary>A corridor baseline along an alignment. Its stations are its start and end and the stations of its
    /// feature line points (the sections it was built at), within its station range.</summary>
    public class BaseBaseline
    {
        public string Name { get; set; } = "";
        public ObjectId AlignmentId { get; set; }
        public ObjectId ProfileId { get; set; }
        public double StartStation { get; set; }
        public double EndStation { get; set; }

        internal virtual IEnumerable<double> PointStations => Enumerable.Empty<double>();

        internal static double[] Sorted(double start, double end, IEnumerable<double> stations)
            => new[] { start, end }.Concat(stations.Where(s => s >= start && s <= end)).Distinct().OrderBy(s => s).ToArray();

        public virtual double[] SortedStations() => Sorted(StartStation, EndStation, PointStations);

        internal Alignment Alignment => Db.Get<Alignment>(AlignmentId) ?? throw new InvalidOperationException("The baseline has no alignment.");
    }

    public class OffsetBaseline : BaseBaseline
    {
        public BaselineFeatureLines RelatedOffsetBaselineFeatureLines { get; } = new BaselineFeatureLines();
        internal override IEnumerable<double> PointStations => RelatedOffsetBaselineFeatureLines.Stations;
    }

    public class OffsetBaselineCollection : IEnumerable<BaseBaseline>
    {
        readonly List<BaseBaseline> items = new List<BaseBaseline>();
        public int Count => items.Count;
        public BaseBaseline this[int index] => items[index];
        /// <summary>The stand-in's own means.</summary>
        public OffsetBaseline Add(OffsetBaseline baseline) { items.Add(baseline); return baseline; }
        public IEnumerator<BaseBaseline> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BaselineRegion
    {
        internal Baseline Parent;
        public string Name { get; set; } = "";
        public double StartStation { get; set; }
        public double EndStation { get; set; }
        public ObjectId AssemblyId { get; set; }
        public OffsetBaselineCollection OffsetBaselines { get; } = new OffsetBaselineCollection();
        public double[] SortedStations() => BaseBaseline.Sorted(StartStation, EndStation, Parent?.PointStations ?? Enumerable.Empty<double>());
    }

    public class BaselineRegionCollection : IEnumerable<BaselineRegion>
    {
        readonly Baseline owner;
        readonly List<BaselineRegion> items = new List<BaselineRegion>();
        internal BaselineRegionCollection(Baseline b) { owner = b; }
        public int Count => items.Count;
        public BaselineRegion this[int index] => items[index];
        /// <summary>The stand-in's own means.</summary>
        public BaselineRegion Add(BaselineRegion region) { region.Parent = owner; items.Add(region); return region; }
        public IEnumerator<BaselineRegion> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Baseline : BaseBaseline
    {
        public Baseline() { BaselineRegions = new BaselineRegionCollection(this); }
        public BaselineRegionCollection BaselineRegions { get; }
        public BaselineFeatureLines MainBaselineFeatureLines { get; } = new BaselineFeatureLines();
        internal override IEnumerable<double> PointStations => MainBaselineFeatureLines.Stations;

        /// <summary>The stations of its regions (of the baseline itself when it has none).</summary>
        public override double[] SortedStations()
            => BaselineRegions.Count == 0 ? base.SortedStations() : BaselineRegions.SelectMany(r => r.SortedStations()).Distinct().OrderBy(s => s).ToArray();

        /// <summary>The assembly of the first region whose station range holds station.</summary>
        public AppliedAssembly GetAppliedAssemblyAtStation(double station)
        {
            var r = BaselineRegions.FirstOrDefault(x => station >= x.StartStation && station <= x.EndStation);
            if (r == null) throw new ArgumentException("No region of the baseline holds this station.");
            return new AppliedAssembly(r.AssemblyId);
        }

        /// <summary>Unit tangent of the baseline's alignment at station.</summary>
        public Vector3d GetDirectionAtStation(double station)
        {
            double e0 = 0, n0 = 0, e1 = 0, n1 = 0;
            var a = Alignment;
            a.PointLocation(station, 0, ref e0, ref n0);
            a.PointLocation(station, 1, ref e1, ref n1);
            return new Vector3d(-(n1 - n0), e1 - e0, 0);
        }

        /// <summary>X station, Y offset (right positive), Z elevation above the baseline's profile to easting,
        /// northing, elevation.</summary>
        public Point3d StationOffsetElevationToXYZ(Point3d stationOffsetElevation)
        {
            double e = 0, n = 0;
            Alignment.PointLocation(stationOffsetElevation.X, stationOffsetElevation.Y, ref e, ref n);
            var profile = Db.Get<Profile>(ProfileId);
            return new Point3d(e, n, stationOffsetElevation.Z + (profile == null ? 0 : profile.ElevationAt(stationOffsetElevation.X)));
        }
    }

    public class BaselineCollection : IEnumerable<Baseline>
    {
        readonly List<Baseline> items = new List<Baseline>();
        public int Count => items.Count;
        public Baseline this[int index] => items[index];
        /// <summary>The stand-in's own means.</summary>
        public Baseline Add(Baseline baseline) { items.Add(baseline); return baseline; }
        public IEnumerator<Baseline> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Corridor : Entity
    {
        public bool IsOutOfDate { get; set; }
        public bool RebuildAutomatic { get; set; }
        public BaselineCollection Baselines { get; } = new BaselineCollection();
        public ObjectId CodeSetStyleId { get; set; }
        public string CodeSetStyleName => Db.Get<Autodesk.Aec.DatabaseServices.DBObject>(CodeSetStyleId)?.Name ?? "";
        public CorridorSurfaceCollection CorridorSurfaces { get; } = new CorridorSurfaceCollection();
        public CorridorRegionLockType RegionLockMode { get; set; }
        public SlopePatternCollection SlopePatterns { get; } = new SlopePatternCollection();

        /// <summary>Brings the corridor up to date.</summary>
        public void Rebuild() { IsOutOfDate = false; }

        /// <summary>
        /// The extents here come only from the XYZ of the main baselines' feature line points, so a
        /// corridor with none of them has no points to measure, unlike Civil 3D, where the extents
        /// follow the corridor's built geometry.
        /// </summary>
        protected override IEnumerable<Point3d> ExtentPoints
            => Baselines.SelectMany(b => b.MainBaselineFeatureLines.FeatureLineCollectionMap.Items).SelectMany(c => c.Items).SelectMany(f => f.FeatureLinePoints).Select(p => p.XYZ);
    }

    public class CorridorCollection : IEnumerable<ObjectId>
    {
        readonly Database db;
        internal CorridorCollection(Database d) { db = d; }
        List<ObjectId> Ids => Db.All<Corridor>(db).Select(o => o.ObjectId).ToList();
        public int Count => Ids.Count;
        public IEnumerator<ObjectId> GetEnumerator() => Ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class AssemblyGroup
    {
        readonly List<ObjectId> ids = new List<ObjectId>();
        public AssemblyGroup(string name) { Name = name; }
        public string Name { get; }
        /// <summary>The stand-in's own means.</summary>
        public void AddSubassembly(ObjectId subassemblyId) => ids.Add(subassemblyId);
        public ObjectIdCollection GetSubassemblyIds() => Db.Ids(ids);
    }

    public class AssemblyGroupCollection : IEnumerable<AssemblyGroup>
    {
        readonly List<AssemblyGroup> items = new List<AssemblyGroup>();
        public int Count => items.Count;
        /// <summary>The stand-in's own means.</summary>
        public AssemblyGroup Add(AssemblyGroup group) { items.Add(group); return group; }
        public IEnumerator<AssemblyGroup> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class OffsetAssembly
    {
        public OffsetAssembly(string name, Vector2d offset) { Name = name; Offset = offset; }
        public string Name { get; }
        public Vector2d Offset { get; }
        public AssemblyGroupCollection Groups { get; } = new AssemblyGroupCollection();
    }

    public class AssemblyOffsetCollection : IEnumerable<OffsetAssembly>
    {
        readonly List<OffsetAssembly> items = new List<OffsetAssembly>();
        public int Count => items.Count;
        /// <summary>The stand-in's own means.</summary>
        public OffsetAssembly Add(OffsetAssembly offsetAssembly) { items.Add(offsetAssembly); return offsetAssembly; }
        public IEnumerator<OffsetAssembly> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Assembly : Entity
    {
        public ObjectId CodeSetStyleId { get; set; }
        public AssemblyType Type { get; set; }
        public AssemblyGroupCollection Groups { get; } = new AssemblyGroupCollection();
        public AssemblyOffsetCollection OffsetAssemblies { get; } = new AssemblyOffsetCollection();
    }

    public class AssemblyCollection : IEnumerable<ObjectId>
    {
        readonly Database db;
        internal AssemblyCollection(Database d) { db = d; }
        List<ObjectId> Ids => Db.All<Assembly>(db).Select(o => o.ObjectId).ToList();
        public int Count => Ids.Count;
        public IEnumerator<ObjectId> GetEnumerator() => Ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SubassemblyGenerator
    {
        public string MacroOrClassName { get; set; } = "";
        public string ProjectOrAssemblyName { get; set; } = "";
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; set; }
    }

    /// <summary>A point of a subassembly: offset and elevation from the subassembly's origin.</summary>
    public class Point
    {
        public Point(double offset, double elevation) { Offset = offset; Elevation = elevation; }
        public double Offset { get; }
        public double Elevation { get; }
    }

    public class PointCollection : IEnumerable<Point>
    {
        readonly List<Point> items = new List<Point>();
        public int Count => items.Count;
        /// <summary>The stand-in's own means.</summary>
        public Point Add(Point point) { items.Add(point); return point; }
        public IEnumerator<Point> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Link
    {
        public PointCollection Points { get; } = new PointCollection();
    }

    public class LinkCollection : IEnumerable<Link>
    {
        readonly List<Link> items = new List<Link>();
        public int Count => items.Count;
        /// <summary>The stand-in's own means.</summary>
        public Link Add(Link link) { items.Add(link); return link; }
        public IEnumerator<Link> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ShapeCollection
    {
        internal readonly List<string> Codes = new List<string>();
        public int Count => Codes.Count;
        /// <summary>The stand-in's own means.</summary>
        public void Add(string code) => Codes.Add(code);
    }

    public class Subassembly : Entity
    {
        public ObjectId AssemblyId { get; set; }
        public SubassemblyGenerator GeometryGenerator { get; } = new SubassemblyGenerator();
        public bool HasSide { get; set; }
        public SubassemblySideType Side { get; set; }
        public Vector3d OffsetToParentAssembly { get; set; }
        public LinkCollection Links { get; } = new LinkCollection();
        public PointCollection Points { get; } = new PointCollection();
        public ShapeCollection Shapes { get; } = new ShapeCollection();
        public ParamBoolCollection ParamsBool { get; } = new ParamBoolCollection();
        public ParamDoubleCollection ParamsDouble { get; } = new ParamDoubleCollection();
        public ParamLongCollection ParamsLong { get; } = new ParamLongCollection();
        public ParamStringCollection ParamsString { get; } = new ParamStringCollection();

        /// <summary>The stand-in's own means: the subassembly's resource strings by path.</summary>
        public Dictionary<string, string> ResourceStrings { get; } = new Dictionary<string, string>();
        /// <summary>The resource string of path; the path itself when the subassembly has none for it.</summary>
        public string GetResourceString(string path)
        {
            string s;
            return ResourceStrings.TryGetValue(path, out s) ? s : path;
        }
    }
}
