// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices.Styles;
using Db = Autodesk.Civil.Db;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>Civil entity: name, style, description; the COM object behind it (AcadObject) where the project uses one.</summary>
    public class Entity : Autodesk.Aec.DatabaseServices.Entity
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public string StyleName => Db.Get<Autodesk.Aec.DatabaseServices.DBObject>(StyleId)?.Name ?? "";
        public bool IsReferenceObject { get; set; }
        public bool IsReferenceStale { get; set; }
        /// <summary>
        /// In this stub this is always null, whereas Civil 3D gives the entity's COM object here.
        /// </summary>
        public virtual object AcadObject => null;
    }

    public class Feature : Entity { }

    /// <summary>
    /// This enum has no members in this stub, whereas the Civil 3D enum names alignment kinds such
    /// as centerline and offset.
    /// </summary>
    public enum AlignmentType { }
    public enum AlignmentEntityType { Line, Arc, Spiral }
    public enum AlignmentSubEntityType { Line, Arc }

    public class AlignmentDesignCheckSet : Autodesk.Aec.DatabaseServices.DBObject { }

    public class DesignSpeed
    {
        public DesignSpeed(double station, double value) { Station = station; Value = value; }
        public double Station { get; }
        public double Value { get; }
    }

    public class DesignSpeedCollection : IEnumerable<DesignSpeed>
    {
        readonly List<DesignSpeed> items = new List<DesignSpeed>();
        /// <summary>The stand-in's own means: a design speed that applies from station on.</summary>
        public void Add(double station, double value) => items.Add(new DesignSpeed(station, value));
        public IEnumerator<DesignSpeed> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One line or circular arc of an alignment, measured along from its start.</summary>
    internal sealed class PathSegment
    {
        internal double X0, Y0, Length;
        internal double Ux, Uy;                           // line: unit direction
        internal double Cx, Cy, Radius, A0; internal int Turn; // arc: centre, radius, start angle, +1 ccw / -1 cw
        internal bool IsArc => Turn != 0;

        internal static PathSegment Line(Point2d a, Point2d b)
        {
            double l = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
            if (l <= 0) throw new ArgumentException("Zero-length line.");
            return new PathSegment { X0 = a.X, Y0 = a.Y, Length = l, Ux = (b.X - a.X) / l, Uy = (b.Y - a.Y) / l };
        }

        internal static PathSegment Arc(Point2d start, Point2d center, double sweep)
        {
            double r = Math.Sqrt((start.X - center.X) * (start.X - center.X) + (start.Y - center.Y) * (start.Y - center.Y));
            if (r <= 0 || sweep == 0) throw new ArgumentException("Degenerate arc.");
            return new PathSegment { X0 = start.X, Y0 = start.Y, Cx = center.X, Cy = center.Y, Radius = r, A0 = Math.Atan2(start.Y - center.Y, start.X - center.X), Turn = Math.Sign(sweep), Length = r * Math.Abs(sweep) };
        }

        /// <summary>Point and unit tangent at distance s from the start.</summary>
        internal void At(double s, out double x, out double y, out double tx, out double ty)
        {
            if (!IsArc) { x = X0 + Ux * s; y = Y0 + Uy * s; tx = Ux; ty = Uy; return; }
            double a = A0 + Turn * s / Radius;
            x = Cx + Radius * Math.Cos(a); y = Cy + Radius * Math.Sin(a);
            tx = -Math.Sin(a) * Turn; ty = Math.Cos(a) * Turn;
        }

        internal Point2d End { get { double x, y, tx, ty; At(Length, out x, out y, out tx, out ty); return new Point2d(x, y); } }

        /// <summary>Distance along and offset (right positive) of (px, py); false when the foot of it is off this segment.</summary>
        internal bool Project(double px, double py, out double s, out double offset)
        {
            const double tol = 1e-9;
            if (!IsArc)
            {
                s = (px - X0) * Ux + (py - Y0) * Uy;
                offset = (px - X0) * Uy - (py - Y0) * Ux;
                return s >= -tol && s <= Length + tol;
            }
            double d = Math.Sqrt((px - Cx) * (px - Cx) + (py - Cy) * (py - Cy));
            double swept = Turn * (Math.Atan2(py - Cy, px - Cx) - A0);
            swept = swept % (2 * Math.PI); if (swept < 0) swept += 2 * Math.PI;
            s = swept * Radius;
            offset = Turn > 0 ? d - Radius : Radius - d;
            if (s > Length + tol && 2 * Math.PI * Radius - s < tol) s = 0;
            return s <= Length + tol;
        }

        /// <summary>Parameters t where the line (px,py)+t(nx,ny) (unit n) meets this segment.</summary>
        internal IEnumerable<double> Intersect(double px, double py, double nx, double ny)
        {
            if (!IsArc)
            {
                double det = nx * (-Uy) - ny * (-Ux);
                if (Math.Abs(det) < 1e-12) yield break;
                double bx = X0 - px, by = Y0 - py;
                double t = (bx * (-Uy) - by * (-Ux)) / det;
                double s = (nx * by - ny * bx) / det;
                if (s >= -1e-9 && s <= Length + 1e-9) yield return t;
                yield break;
            }
            double qx = px - Cx, qy = py - Cy;
            double b = nx * qx + ny * qy, c = qx * qx + qy * qy - Radius * Radius;
            double disc = b * b - c;
            if (disc < 0) yield break;
            foreach (double t in new[] { -b - Math.Sqrt(disc), -b + Math.Sqrt(disc) })
            {
                double s, off;
                if (Project(px + t * nx, py + t * ny, out s, out off)) yield return t;
            }
        }

        internal IEnumerable<Point3d> ExtentPoints()
        {
            yield return new Point3d(X0, Y0, 0);
            var e = End; yield return new Point3d(e.X, e.Y, 0);
            if (!IsArc) yield break;
            for (int k = 0; k < 4; k++)
            {
                double s, off, x = Cx + Radius * Math.Cos(k * Math.PI / 2), y = Cy + Radius * Math.Sin(k * Math.PI / 2);
                if (Project(x, y, out s, out off)) yield return new Point3d(x, y, 0);
            }
        }
    }

    /// <summary>One entity of an alignment: its type and the stations it runs between.</summary>
    public class AlignmentEntity
    {
        public AlignmentEntityType EntityType { get; internal set; }
        public double StartStation { get; internal set; }
        public double EndStation { get; internal set; }
    }

    public class AlignmentEntityCollection : IEnumerable<AlignmentEntity>
    {
        internal readonly List<PathSegment> Items = new List<PathSegment>();
        internal Alignment Owner;
        public int Count => Items.Count;

        public IEnumerator<AlignmentEntity> GetEnumerator()
        {
            double station = Owner.StartingStation;
            foreach (var e in Items)
            {
                yield return new AlignmentEntity { EntityType = e.IsArc ? AlignmentEntityType.Arc : AlignmentEntityType.Line, StartStation = station, EndStation = station + e.Length };
                station += e.Length;
            }
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// In this stub an alignment is built only from lines and circular arcs, so its station, offset
    /// and radius queries never meet the spirals that Civil 3D alignments can contain.
    /// </summary>
    public class Alignment : Feature
    {
        public double StartingStation { get; set; }
        public double Length => Entities.Items.Sum(e => e.Length);
        public double EndingStation => StartingStation + Length;
        public ObjectId DesignCheckSetId { get; set; }
        public ObjectId SiteId { get; set; }
        public AlignmentType AlignmentType { get; set; }
        public DesignSpeedCollection DesignSpeeds { get; } = new DesignSpeedCollection();
        public AlignmentEntityCollection Entities { get; }
        public Alignment() { Entities = new AlignmentEntityCollection { Owner = this }; }

        Point2d EndPoint => Entities.Items.Last().End;

        /// <summary>The stand-in's own means: a line from start (the first entity) or from the end of the last entity.</summary>
        public void AddLine(Point2d start, Point2d end) => Entities.Items.Add(PathSegment.Line(start, end));
        public void AddLine(Point2d end) => AddLine(EndPoint, end);

        /// <summary>The stand-in's own means: a circular arc from start about center, sweeping sweepAngle radians (positive counterclockwise).</summary>
        public void AddArc(Point2d start, Point2d center, double sweepAngle) => Entities.Items.Add(PathSegment.Arc(start, center, sweepAngle));
        public void AddArc(Point2d center, double sweepAngle) => AddArc(EndPoint, center, sweepAngle);

        protected override IEnumerable<Point3d> ExtentPoints => Entities.Items.SelectMany(e => e.ExtentPoints());

        PathSegment SegmentAt(double station, out double along)
        {
            if (Entities.Count == 0) throw new InvalidOperationException("The alignment has no entities.");
            double s = station - StartingStation;
            if (!(s >= -1e-9 && s <= Length + 1e-9)) throw new ArgumentOutOfRangeException(nameof(station), "Station is outside the alignment.");
            foreach (var e in Entities.Items)
            {
                if (s <= e.Length + 1e-9) { along = Math.Min(Math.Max(s, 0), e.Length); return e; }
                s -= e.Length;
            }
            var last = Entities.Items.Last(); along = last.Length; return last;
        }

        void Frame(double station, out double x, out double y, out double tx, out double ty)
        {
            double along;
            SegmentAt(station, out along).At(along, out x, out y, out tx, out ty);
        }

        /// <summary>Easting and northing at station and offset (positive to the right).</summary>
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            double x, y, tx, ty;
            Frame(station, out x, out y, out tx, out ty);
            easting = x + ty * offset;
            northing = y - tx * offset;
        }

        /// <summary>The stand-in's own means (and used by corridors): station and offset of a point.</summary>
        public void StationOffset(double easting, double northing, ref double station, ref double offset)
        {
            double start = StartingStation; bool found = false; double best = double.MaxValue;
            foreach (var e in Entities.Items)
            {
                double s, off;
                if (e.Project(easting, northing, out s, out off) && Math.Abs(off) < best)
                {
                    best = Math.Abs(off); station = start + Math.Max(0, s); offset = off; found = true;
                }
                start += e.Length;
            }
            if (!found) throw new PointNotOnEntityException();
        }

        public double GetInstantaneousRadius(double station)
        {
            double along;
            var e = SegmentAt(station, out along);
            return e.IsArc ? e.Radius : double.PositiveInfinity;
        }

        /// <summary>Along the normal of this alignment at station: the signed distance (right positive) to the
        /// nearest crossing of the other alignment, and the other alignment's station there.</summary>
        public void DistanceToAlignment(double station, Alignment alignment, ref double distance, ref double alignmentStation)
        {
            double x, y, tx, ty;
            Frame(station, out x, out y, out tx, out ty);
            double nx = ty, ny = -tx, best = double.NaN;
            foreach (var e in alignment.Entities.Items)
                foreach (double t in e.Intersect(x, y, nx, ny))
                    if (double.IsNaN(best) || Math.Abs(t) < Math.Abs(best)) best = t;
            if (double.IsNaN(best)) throw new ArgumentException("The normal at this station does not reach the alignment.");
            double sta = 0, off = 0;
            alignment.StationOffset(x + best * nx, y + best * ny, ref sta, ref off);
            distance = best;
            alignmentStation = sta;
        }

        /// <summary>name when no alignment of the active drawing has it, else name with the first free " (n)".</summary>
        public static string GetNextUniqueName(string name)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var taken = new HashSet<string>(Db.All<Alignment>(doc?.Database).Select(a => a.Name));
            if (!taken.Contains(name)) return name;
            for (int n = 1; ; n++)
                if (!taken.Contains(name + " (" + n + ")")) return name + " (" + n + ")";
        }

        public ObjectIdCollection GetProfileIds() => Db.Ids(Db.All<Profile>(Database).Where(p => p.AlignmentId == ObjectId));
        public ObjectIdCollection GetProfileViewIds() => Db.Ids(Db.All<ProfileView>(Database).Where(p => p.AlignmentId == ObjectId));
        public ObjectIdCollection GetSampleLineGroupIds() => Db.Ids(Db.All<SampleLineGroup>(Database).Where(p => p.AlignmentId == ObjectId));
    }

    public enum ProfileType { FG = 1, File }
    public enum ProfileEntityType { None, Tangent }

    public class ProfileEntity
    {
        internal ProfileEntity(uint id, double start, double end) { EntityId = id; StartStation = start; EndStation = end; }
        public double StartStation { get; }
        public double EndStation { get; }
        public uint EntityId { get; }
    }

    public class ProfileEntityCollection : IEnumerable<ProfileEntity>
    {
        readonly Profile profile;
        internal ProfileEntityCollection(Profile p) { profile = p; }
        List<ProfileEntity> Items()
        {
            var l = new List<ProfileEntity>();
            for (int i = 0; i + 1 < profile.Pvis.Count; i++)
                l.Add(new ProfileEntity((uint)(i + 1), profile.Pvis[i].X, profile.Pvis[i + 1].X));
            return l;
        }
        public int Count => Math.Max(0, profile.Pvis.Count - 1);
        public IEnumerator<ProfileEntity> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A profile of straight grades between its PVIs (station, elevation).</summary>
    public class Profile : Feature
    {
        internal readonly List<Point2d> Pvis = new List<Point2d>();
        public Profile() { Entities = new ProfileEntityCollection(this); }

        /// <summary>The stand-in's own means: adds a PVI; PVIs are kept in station order.</summary>
        public void AddPVI(double station, double elevation)
        {
            Pvis.Add(new Point2d(station, elevation));
            Pvis.Sort((a, b) => a.X.CompareTo(b.X));
        }

        public ObjectId AlignmentId { get; set; }
        public ProfileType ProfileType { get; set; }
        public double Offset { get; set; }
        public ProfileEntityCollection Entities { get; }
        public double StartingStation => Pvis.Count == 0 ? 0 : Pvis[0].X;
        public double EndingStation => Pvis.Count == 0 ? 0 : Pvis[Pvis.Count - 1].X;
        public double Length => EndingStation - StartingStation;
        public double ElevationMin => Pvis.Count == 0 ? 0 : Pvis.Min(p => p.Y);
        public double ElevationMax => Pvis.Count == 0 ? 0 : Pvis.Max(p => p.Y);

        int TangentAt(double station)
        {
            if (Pvis.Count < 2 || station < StartingStation - 1e-9 || station > EndingStation + 1e-9)
                throw new ArgumentOutOfRangeException(nameof(station), "Station is outside the profile.");
            for (int i = 0; i + 2 < Pvis.Count; i++)
                if (station < Pvis[i + 1].X) return i;
            return Pvis.Count - 2;
        }

        public double GradeAt(double station)
        {
            int i = TangentAt(station);
            return (Pvis[i + 1].Y - Pvis[i].Y) / (Pvis[i + 1].X - Pvis[i].X);
        }

        /// <summary>
        /// This stub interpolates straight between PVIs, whereas Civil 3D profiles can carry
        /// vertical curves at PVIs, and there the real elevation follows the curve.
        /// </summary>
        public double ElevationAt(double station)
        {
            int i = TangentAt(station);
            return Pvis[i].Y + GradeAt(station) * (station - Pvis[i].X);
        }
    }

    /// <summary>A profile grid drawn at Origin: station StationStart and elevation ElevationMin sit at Origin,
    /// elevations are drawn VerticalScale times larger.</summary>
    public class ProfileView : Entity
    {
        public ObjectId AlignmentId { get; set; }
        public Point3d Origin { get; set; }
        public double StationStart { get; set; }
        public double StationEnd { get; set; }
        public double ElevationMin { get; set; }
        public double ElevationMax { get; set; }
        public double VerticalScale { get; set; } = 1.0;

        protected override IEnumerable<Point3d> ExtentPoints => new[] { Origin,
            new Point3d(Origin.X + StationEnd - StationStart, Origin.Y + (ElevationMax - ElevationMin) * VerticalScale, Origin.Z) };

        public bool FindXYAtStationAndElevation(double station, double elevation, ref double x, ref double y)
        {
            if (station < StationStart || station > StationEnd || elevation < ElevationMin || elevation > ElevationMax) return false;
            x = Origin.X + station - StationStart;
            y = Origin.Y + (elevation - ElevationMin) * VerticalScale;
            return true;
        }
    }

    public class SampleLineGroup : Entity
    {
        public ObjectId AlignmentId { get; set; }
        public ObjectIdCollection GetSampleLineIds() => Db.Ids(Db.All<SampleLine>(Database).Where(s => s.GroupId == ObjectId));
    }

    public class SampleLine : Entity
    {
        public ObjectId GroupId { get; set; }
        public int Number { get; set; }
        public double Station { get; set; }
        public ObjectIdCollection GetSectionIds() => Db.Ids(Db.All<Section>(Database).Where(s => s.SampleLineId == ObjectId));
    }

    public enum SectionSourceType { Material, Corridor, PressurePipeNetwork, TinSurface }

    public class SectionPoint
    {
        public SectionPoint(Point3d location) { Location = location; }
        /// <summary>X is the offset, Y the elevation.</summary>
        public Point3d Location { get; }
    }

    public class SectionPointCollection : IEnumerable<SectionPoint>
    {
        readonly List<SectionPoint> items = new List<SectionPoint>();
        public SectionPoint this[int index] => items[index];
        public int Count => items.Count;
        /// <summary>The stand-in's own means: a section point at offset and elevation.</summary>
        public void Add(double offset, double elevation) => items.Add(new SectionPoint(new Point3d(offset, elevation, 0)));
        public IEnumerator<SectionPoint> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Section : Entity
    {
        public ObjectId SampleLineId { get; set; }
        public SectionSourceType SourceType { get; set; }
        public SectionPointCollection SectionPoints { get; } = new SectionPointCollection();
    }
}
