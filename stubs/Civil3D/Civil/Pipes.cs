// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.Runtime;
using Db = Autodesk.Civil.Db;

namespace Autodesk.Civil.DatabaseServices
{
    public enum PartType
    {
        Undefined = 0, Pipe = 10, Channel = 11, Wire = 12, Conduit = 13,
        StructNull = 100, StructInletOutlet = 101, StructJunction = 102, StructGeneral = 103, StructEquipment = 104,
        Circular = 200, Rectangular = 201
    }

    public enum PartContextType
    {
        StructInnerWidth = 301, StructInnerLength = 302, Material = 1001,
        StructHeight = 501, StructBarrelPipeClearance = 508, StructFrameHeight = 509, StructWallThickness = 511,
        StructVertPipeClearance = 512, StructFloorThickness = 513, StructConeHeight = 517, StructInnerDiameter = 533, StructSlabThickness = 534,
        CrossSectionAreaStart = 301, SlopeStart = 401, SlopeEnd = 402, SlopePercent = 403,
        CrossSectionalShape = 601, FlowAnalysisHazenWilliams, FlowAnalysisManningsN,
        StructBarrelDiameter, StructBarrelHeight, StructBoundingShape, StructCover, StructDiameter, StructFrame, StructFrameDiameter,
        StructFrameWidth, StructGrate, StructLength, StructRimToSumpHeight, StructWidth
    }

    public enum PartCatalogDataType { Distance, Text }
    public enum ConnectorPositionType { Start, End }
    public enum FlowDirectionMethodType { BySlope, StartToEnd, EndToStart, Bidirectional }
    public enum FlowDirectionType { StartToEnd, EndToStart, Bidirectional }
    public enum BoundingShapeType { Undefined, Cylinder, Box, Sphere }
    public enum StructureControlSumpType { ByDepth, ByElevation }
    public enum SweptShapeType { Undefined, Circular, Egg, Elliptical1, Elliptical2, Rectangular, Arch, Custom }
    public enum PipeSubEntityType { }

    public class PartDataList : IDisposable
    {
        readonly List<object> values;
        public PartDataList(PartCatalogDataType dataType, params object[] values) { DataType = dataType; this.values = values.ToList(); }
        public PartCatalogDataType DataType { get; }
        public int Count => values.Count;
        public object this[int index] => values[index];
        public void Dispose() { }
    }

    public class PartDataField
    {
        public object Value { get; set; }
        public bool IsReadOnly { get; set; }
        public string Units { get; set; } = "";
        /// <summary>The catalog values the field may take; IsFromList when there is one.</summary>
        public PartDataList ValueList { get; set; }
        public bool IsFromList => ValueList != null;
    }

    public class PartDataRecord
    {
        readonly List<KeyValuePair<PartContextType, PartDataField>> fields = new List<KeyValuePair<PartContextType, PartDataField>>();
        /// <summary>The stand-in's own means.</summary>
        public PartDataField Add(PartContextType context, PartDataField field) { fields.Add(new KeyValuePair<PartContextType, PartDataField>(context, field)); return field; }
        public PartContextType[] GetSupportedContexts() => fields.Select(f => f.Key).ToArray();
        public PartDataField GetDataFieldBy(PartContextType context)
        {
            foreach (var f in fields) if (f.Key == context) return f.Value;
            throw new ArgumentException("The part has no data for this context.");
        }
    }

    public class NetworkRule : Autodesk.Aec.DatabaseServices.DBObject
    {
        public ParamDoubleCollection ParamsDouble { get; } = new ParamDoubleCollection();
        public ParamLongCollection ParamsLong { get; } = new ParamLongCollection();
    }

    public class Part : Entity
    {
        internal readonly List<ObjectId> OverriddenRules = new List<ObjectId>();
        public ObjectId NetworkId { get; set; }
        public PartType PartType { get; set; }
        public string Material { get; set; } = "";
        public string PartDescription { get; set; } = "";
        public string PartSizeName { get; set; } = "";
        public double WallThickness { get; set; }
        public ObjectId RefAlignmentId { get; set; }
        public ObjectId RefSurfaceId { get; set; }
        public string RefAlignmentName => Db.Get<Alignment>(RefAlignmentId)?.Name ?? "";
        public string RefSurfaceName => Db.Get<Surface>(RefSurfaceId)?.Name ?? "";
        public ObjectId RuleSetStyleId { get; set; }
        public bool OverrideRuleSet { get; set; }
        public PartDataRecord PartData { get; set; } = new PartDataRecord();
        /// <summary>The stand-in's own means: a rule that replaces the rule set while OverrideRuleSet is on.</summary>
        public void AddOverriddenRule(ObjectId ruleId) => OverriddenRules.Add(ruleId);
        public ObjectIdCollection GetOverriddenRuleIds() => Db.Ids(OverriddenRules);

        internal Surface RefSurface => Db.Get<Surface>(RefSurfaceId);

        internal void StationOffsetOf(Point3d p, out double station, out double offset)
        {
            station = 0; offset = 0;
            var a = Db.Get<Alignment>(RefAlignmentId);
            if (a == null) return;
            try { a.StationOffset(p.X, p.Y, ref station, ref offset); } catch (PointNotOnEntityException) { }
        }
    }

    /// <summary>A straight pipe between two centre points (StartPoint, EndPoint).</summary>
    public class Pipe : Part
    {
        public Pipe() { PartType = PartType.Pipe; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public ObjectId StartStructureId { get; set; }
        public ObjectId EndStructureId { get; set; }
        /// <summary>The stand-in's own means: inner diameter or width and inner height.</summary>
        public double InnerDiameterOrWidth { get; set; }
        public double InnerHeight { get; set; }
        public double Radius => 0.0;
        /// <summary>
        /// This stub always gives null here, whereas Civil 3D returns the pipe's plan curve.
        /// </summary>
        public Curve2d Curve2d => null;
        public PipeSubEntityType SubEntityType { get; set; }
        public SweptShapeType CrossSectionalShape { get; set; } = SweptShapeType.Circular;
        public FlowDirectionMethodType FlowDirectionMethod { get; set; }
        public double EnergyGradeLineDown { get; set; }
        public double EnergyGradeLineUp { get; set; }
        public double HydraulicGradeLineDown { get; set; }
        public double HydraulicGradeLineUp { get; set; }
        public double FlowRate { get; set; }
        public double JunctionLoss { get; set; }
        public int ReturnPeriod { get; set; }

        public double Length2DCenterToCenter => Math.Sqrt(Sq(EndPoint.X - StartPoint.X) + Sq(EndPoint.Y - StartPoint.Y));
        public double Length3DCenterToCenter => StartPoint.DistanceTo(EndPoint);
        double InsideTrim => (Db.Get<Structure>(StartStructureId)?.InnerDiameterOrWidth ?? 0) / 2 + (Db.Get<Structure>(EndStructureId)?.InnerDiameterOrWidth ?? 0) / 2;
        public double Length2DToInsideEdge => Length2DCenterToCenter - InsideTrim;
        public double Length3DToInsideEdge => Length2DCenterToCenter == 0 ? 0 : Length2DToInsideEdge * Length3DCenterToCenter / Length2DCenterToCenter;
        /// <summary>Rise over run from start to end.</summary>
        public double Slope => (EndPoint.Z - StartPoint.Z) / Length2DCenterToCenter;
        /// <summary>Plan direction, anticlockwise from the X axis, in radians.</summary>
        public double Bearing { get { double b = Math.Atan2(EndPoint.Y - StartPoint.Y, EndPoint.X - StartPoint.X); return b < 0 ? b + 2 * Math.PI : b; } }

        public FlowDirectionType FlowDirection
        {
            get
            {
                switch (FlowDirectionMethod)
                {
                    case FlowDirectionMethodType.StartToEnd: return FlowDirectionType.StartToEnd;
                    case FlowDirectionMethodType.EndToStart: return FlowDirectionType.EndToStart;
                    case FlowDirectionMethodType.Bidirectional: return FlowDirectionType.Bidirectional;
                    default: return EndPoint.Z < StartPoint.Z ? FlowDirectionType.StartToEnd : EndPoint.Z > StartPoint.Z ? FlowDirectionType.EndToStart : FlowDirectionType.Bidirectional;
                }
            }
        }

        public double StartStation { get { double s, o; StationOffsetOf(StartPoint, out s, out o); return s; } }
        public double StartOffset { get { double s, o; StationOffsetOf(StartPoint, out s, out o); return o; } }
        public double EndStation { get { double s, o; StationOffsetOf(EndPoint, out s, out o); return s; } }
        public double EndOffset { get { double s, o; StationOffsetOf(EndPoint, out s, out o); return o; } }

        protected override IEnumerable<Point3d> ExtentPoints => new[] { StartPoint, EndPoint };

        /// <summary>The point at fraction param (0 start, 1 end) of the pipe.</summary>
        public Point3d GetPointAtParam(double param)
            => new Point3d(StartPoint.X + (EndPoint.X - StartPoint.X) * param, StartPoint.Y + (EndPoint.Y - StartPoint.Y) * param, StartPoint.Z + (EndPoint.Z - StartPoint.Z) * param);

        /// <summary>Keeps the start and sets the end elevation so the pipe has the given slope.</summary>
        public void SetSlopeHoldStart(double slope)
            => EndPoint = new Point3d(EndPoint.X, EndPoint.Y, StartPoint.Z + slope * Length2DCenterToCenter);

        /// <summary>
        /// applyRules is ignored in this stub, so connecting runs no network rules; Civil 3D
        /// applies the part's rules when it is true.
        /// </summary>
        public void ConnectToStructure(ConnectorPositionType position, ObjectId structureId, bool applyRules)
        {
            if (Db.Get<Structure>(structureId) == null) throw new ArgumentException("Not a structure.");
            if (position == ConnectorPositionType.Start) StartStructureId = structureId; else EndStructureId = structureId;
        }

        static double Sq(double v) => v * v;
        double TopOffset => InnerHeight / 2 + WallThickness;

        /// <summary>Cover (surface minus outside top of the pipe) at the pipe's ends and where it crosses the surface's face edges,
        /// where cover changes slope: (fraction, location, cover).</summary>
        List<Tuple<double, Point3d, double>> CoverSamples()
        {
            var l = new List<Tuple<double, Point3d, double>>();
            var s = RefSurface;
            if (s == null) return l;
            var ts = new List<double> { 0, 1 };
            double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y;
            foreach (var f in s.Faces(false))
                for (int i = 0; i < 3; i++)
                {
                    Point3d a = f[i], b = f[(i + 1) % 3];
                    double ex = b.X - a.X, ey = b.Y - a.Y, det = dx * (-ey) - dy * (-ex);
                    if (Math.Abs(det) < 1e-12) continue;
                    double qx = a.X - StartPoint.X, qy = a.Y - StartPoint.Y;
                    double t = (qx * (-ey) - qy * (-ex)) / det, u = (dx * qy - dy * qx) / det;
                    if (t > 0 && t < 1 && u >= 0 && u <= 1) ts.Add(t);
                }
            foreach (double t in ts.Distinct().OrderBy(t => t))
            {
                var p = GetPointAtParam(t);
                try { l.Add(Tuple.Create(t, p, s.FindElevationAtXY(p.X, p.Y) - (p.Z + TopOffset))); }
                catch (PointNotOnEntityException) { }
            }
            return l;
        }

        double CoverAt(Point3d p)
        {
            var s = RefSurface;
            if (s == null) return 0;
            try { return s.FindElevationAtXY(p.X, p.Y) - (p.Z + TopOffset); } catch (PointNotOnEntityException) { return 0; }
        }

        public double CoverOfStartPoint => CoverAt(StartPoint);
        public double CoverOfEndpoint => CoverAt(EndPoint);
        public double MinimumCover { get { var c = CoverSamples(); return c.Count == 0 ? 0 : c.Min(x => x.Item3); } }
        public double MaximumCover { get { var c = CoverSamples(); return c.Count == 0 ? 0 : c.Max(x => x.Item3); } }

        bool Violations(Func<double, bool> violates, ref Point3d[] locations, ref double[] stations, ref double[] covers)
        {
            var v = CoverSamples().Where(x => violates(x.Item3)).ToList();
            locations = v.Select(x => x.Item2).ToArray();
            double len = Length2DCenterToCenter;
            stations = v.Select(x => x.Item1 * len).ToArray();
            covers = v.Select(x => x.Item3).ToArray();
            return v.Count > 0;
        }

        public bool IsMinCoverViolated(double minCover, ref Point3d[] locations, ref double[] stations, ref double[] covers)
            => Violations(c => c < minCover, ref locations, ref stations, ref covers);

        public bool IsMaxCoverViolated(double maxCover, ref Point3d[] locations, ref double[] stations, ref double[] covers)
            => Violations(c => c > maxCover, ref locations, ref stations, ref covers);
    }

    public class Structure : Part
    {
        double sumpElevation, sumpDepth, rimElevation;
        public Point3d Location { get; set; }
        public double Easting => Location.X;
        public double Northing => Location.Y;
        public double Station { get { double s, o; StationOffsetOf(Location, out s, out o); return s; } }
        public double Offset { get { double s, o; StationOffsetOf(Location, out s, out o); return o; } }
        public double Rotation { get; set; }
        public BoundingShapeType BoundingShape { get; set; } = BoundingShapeType.Cylinder;
        public double ConeHeight { get; set; }
        public double FloorThickness { get; set; }
        public double FrameDiameter { get; set; }
        public double FrameHeight { get; set; }
        public double InnerDiameterOrWidth { get; set; }
        public string Cover { get; set; } = "";
        public string Frame { get; set; } = "";
        public string Grate { get; set; } = "";
        public string PartSubType { get; set; } = "";
        public string RuleSetStyleName => Db.Get<Autodesk.Aec.DatabaseServices.DBObject>(RuleSetStyleId)?.Name ?? "";
        public StructureControlSumpType ControlSumpBy { get; set; }
        public bool AutomaticRimSurfaceAdjustment { get; set; }
        public double SurfaceAdjustmentValue { get; set; }

        protected override IEnumerable<Point3d> ExtentPoints => new[] { Location };

        public double SurfaceElevationAtInsertionPoint
        {
            get
            {
                var s = RefSurface;
                if (s == null) return 0;
                try { return s.FindElevationAtXY(Location.X, Location.Y); } catch (PointNotOnEntityException) { return 0; }
            }
        }

        /// <summary>With automatic adjustment, the surface elevation at the structure plus the adjustment value.</summary>
        public double RimElevation
        {
            get { return AutomaticRimSurfaceAdjustment && RefSurface != null ? SurfaceElevationAtInsertionPoint + SurfaceAdjustmentValue : rimElevation; }
            set { rimElevation = value; }
        }

        bool ByDepth => ControlSumpBy == StructureControlSumpType.ByDepth;

        List<Pipe> Pipes => Db.All<Pipe>(Database).Where(p => p.StartStructureId == ObjectId || p.EndStructureId == ObjectId).ToList();

        Point3d EndAtThis(Pipe p) => p.StartStructureId == ObjectId ? p.StartPoint : p.EndPoint;

        /// <summary>Lowest inside bottom of the connected pipes at this structure, null without pipes.</summary>
        double? LowestInvert { get { var p = Pipes; return p.Count == 0 ? (double?)null : p.Min(x => EndAtThis(x).Z - x.InnerHeight / 2); } }

        /// <summary>Controlled by depth: the sump sits SumpDepth below the lowest pipe invert; by elevation: SumpElevation is kept.</summary>
        public double SumpElevation
        {
            get { var li = LowestInvert; return ByDepth && li.HasValue ? li.Value - sumpDepth : sumpElevation; }
            set { sumpElevation = value; }
        }

        public double SumpDepth
        {
            get { var li = LowestInvert; return !ByDepth && li.HasValue ? li.Value - sumpElevation : sumpDepth; }
            set { sumpDepth = value; }
        }

        public double RimToSumpHeight
        {
            get { return RimElevation - SumpElevation; }
            set
            {
                var li = LowestInvert;
                if (ByDepth && li.HasValue) sumpDepth = li.Value - (RimElevation - value); else sumpElevation = RimElevation - value;
            }
        }

        public int ConnectedPipesCount => Pipes.Count;
        public ObjectId get_ConnectedPipe(int index) => Pipes[index].ObjectId;
        public double get_PipeInnerDiameterOrWidth(int index) => Pipes[index].InnerDiameterOrWidth;
        public double get_PipeCenterDepth(int index) => RimElevation - EndAtThis(Pipes[index]).Z;
        public double get_PipeInvertDepth(int index) { var p = Pipes[index]; return RimElevation - (EndAtThis(p).Z - p.InnerHeight / 2); }
        public double get_PipeOuterTopDepth(int index) { var p = Pipes[index]; return RimElevation - (EndAtThis(p).Z + p.InnerHeight / 2 + p.WallThickness); }

        public bool IsConnectedPipeFlowingIn(int index)
        {
            var p = Pipes[index]; var d = p.FlowDirection;
            return d == FlowDirectionType.Bidirectional || (d == FlowDirectionType.StartToEnd ? p.EndStructureId == ObjectId : p.StartStructureId == ObjectId);
        }

        public bool IsConnectedPipeFlowingOut(int index)
        {
            var p = Pipes[index]; var d = p.FlowDirection;
            return d == FlowDirectionType.Bidirectional || (d == FlowDirectionType.StartToEnd ? p.StartStructureId == ObjectId : p.EndStructureId == ObjectId);
        }
    }

    public class Network : Entity
    {
        public ObjectId PartsListId { get; set; }
        public string PartsListName => Db.Get<Autodesk.Aec.DatabaseServices.DBObject>(PartsListId)?.Name ?? "";
        public ObjectId ReferenceAlignmentId { get; set; }
        public string ReferenceAlignmentName => Db.Get<Alignment>(ReferenceAlignmentId)?.Name ?? "";
        public ObjectId ReferenceSurfaceId { get; set; }
        public string ReferenceSurfaceName => Db.Get<Surface>(ReferenceSurfaceId)?.Name ?? "";
        public ObjectId PipePlanLabelStyleId { get; set; }
        public ObjectId StructurePlanLabelStyleId { get; set; }
        public ObjectId PipePlanLayerId { get; set; }
        public ObjectId StructurePlanLayerId { get; set; }
        public string PipePlanLayerName { get; set; } = "0";
        public string StructurePlanLayerName { get; set; } = "0";

        protected override IEnumerable<Point3d> ExtentPoints
            => Db.All<Pipe>(Database).Where(p => p.NetworkId == ObjectId).SelectMany(p => new[] { p.StartPoint, p.EndPoint })
               .Concat(Db.All<Structure>(Database).Where(p => p.NetworkId == ObjectId).Select(p => p.Location));

        public ObjectIdCollection GetPipeIds() => Db.Ids(Db.All<Pipe>(Database).Where(p => p.NetworkId == ObjectId));
        public ObjectIdCollection GetStructureIds() => Db.Ids(Db.All<Structure>(Database).Where(p => p.NetworkId == ObjectId));

        /// <summary>Shortest route (Dijkstra over the pipes' 2D lengths) from one structure to another: the start structure,
        /// then each pipe and the structure after it, the end structure left out; length is the sum of the pipe lengths.</summary>
        public static ObjectIdCollection FindShortestNetworkPath(ObjectId startId, ObjectId endId, ref double length)
        {
            if (Db.Get<Structure>(startId) == null || Db.Get<Structure>(endId) == null) throw new ArgumentException("Start and end must be structures.");
            var pipes = Db.All<Pipe>(startId.Database).Where(p => !p.StartStructureId.IsNull && !p.EndStructureId.IsNull).ToList();
            var dist = new Dictionary<ObjectId, double> { { startId, 0 } };
            var via = new Dictionary<ObjectId, Pipe>();
            var done = new HashSet<ObjectId>();
            while (true)
            {
                var open = dist.Where(d => !done.Contains(d.Key)).OrderBy(d => d.Value).ToList();
                if (open.Count == 0) throw new ArgumentException("No path connects the structures.");
                var cur = open[0].Key;
                if (cur == endId) break;
                done.Add(cur);
                foreach (var p in pipes.Where(x => x.StartStructureId == cur || x.EndStructureId == cur))
                {
                    var next = p.StartStructureId == cur ? p.EndStructureId : p.StartStructureId;
                    double d = dist[cur] + p.Length2DCenterToCenter, old;
                    if (!done.Contains(next) && (!dist.TryGetValue(next, out old) || d < old)) { dist[next] = d; via[next] = p; }
                }
            }
            var path = new List<ObjectId>();
            for (var s = endId; s != startId;)
            {
                var p = via[s];
                var prev = p.StartStructureId == s ? p.EndStructureId : p.StartStructureId;
                path.Insert(0, p.ObjectId);
                path.Insert(0, prev);
                s = prev;
            }
            length = dist[endId];
            return Db.Ids(path);
        }
    }
}
