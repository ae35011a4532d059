// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Db = Autodesk.Civil.Db;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>A COGO point. Without a coordinate zone, grid coordinates equal the local ones (scale 1, convergence 0);
    /// without point group overrides, the *Override values are the point's own.</summary>
    public class CogoPoint : Entity
    {
        public uint PointNumber { get; set; }
        public string PointName { get; set; } = "";
        public double Easting { get; set; }
        public double Northing { get; set; }
        public double Elevation { get; set; }
        public Point3d Location => new Point3d(Easting, Northing, Elevation);
        public double GridEasting => Easting;
        public double GridNorthing => Northing;
        public double Convergence => 0.0;
        public double Scale => 1.0;
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double LabelRotation { get; set; }
        public double MarkerRotation { get; set; }
        public double ScaleXY { get; set; } = 1.0;
        public double ScaleZ { get; set; } = 1.0;
        public string RawDescription { get; set; } = "";
        public string DescriptionFormat { get; set; } = "$*";
        public bool IsLocked { get; set; }
        public bool IsCheckedOut { get; set; }
        public bool IsProjectPoint { get; set; }
        public bool IsSurveyPoint { get; set; }
        public bool IsMovable => !IsLocked && !IsCheckedOut;
        public int ProjectVersion { get; set; }
        public ObjectId LabelStyleId { get; set; }

        /// <summary>DescriptionFormat with $* replaced by the raw description and $0..$9 by its space-separated words.</summary>
        public string FullDescription
        {
            get
            {
                var words = RawDescription.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string s = DescriptionFormat.Replace("$*", RawDescription);
                for (int i = 9; i >= 0; i--) s = s.Replace("$" + i, i < words.Length ? words[i] : "");
                return s;
            }
        }

        public double ElevationOverride => Elevation;
        public string RawDescriptionOverride => RawDescription;
        public string FullDescriptionOverride => FullDescription;
        public ObjectId StyleIdOverride => StyleId;
        public ObjectId LabelStyleIdOverride => LabelStyleId;

        protected override IEnumerable<Point3d> ExtentPoints => new[] { Location };
    }

    public class CogoPointCollection : IEnumerable<ObjectId>
    {
        readonly Database db;
        internal CogoPointCollection(Database d) { db = d; }
        public int Count => Db.All<CogoPoint>(db).Count();
        public ObjectId GetPointByPointNumber(uint pointNumber)
        {
            var p = Db.All<CogoPoint>(db).FirstOrDefault(x => x.PointNumber == pointNumber);
            if (p == null) throw new ArgumentException("No point has number " + pointNumber + ".");
            return p.ObjectId;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Db.All<CogoPoint>(db).Select(p => p.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A point group: all points of the drawing (IncludeAll) or the included point numbers that exist.</summary>
    public class PointGroup : Autodesk.Aec.DatabaseServices.DBObject
    {
        readonly HashSet<uint> numbers = new HashSet<uint>();
        public bool IncludeAll { get; set; }
        /// <summary>The stand-in's own means.</summary>
        public void IncludeNumbers(params uint[] pointNumbers) { foreach (var n in pointNumbers) numbers.Add(n); }

        public bool IsOutOfDate { get; set; }
        public bool IsLocked { get; set; }
        public bool IsElevationOverridden { get; set; }
        public bool IsPointLabelStyleOverridden { get; set; }
        public bool IsPointStyleOverridden { get; set; }
        public bool IsRawDescriptionOverridden { get; set; }
        public ObjectId PointStyleId { get; set; }
        public ObjectId PointLabelStyleId { get; set; }
        public string UDPClassificationName { get; set; } = "";

        public uint[] GetPointNumbers()
            => Db.All<CogoPoint>(Database).Select(p => p.PointNumber).Where(n => IncludeAll || numbers.Contains(n)).OrderBy(n => n).ToArray();
        public uint PointsCount => (uint)GetPointNumbers().Length;
    }

    public class PointGroupCollection : IEnumerable<ObjectId>
    {
        readonly Database db;
        internal PointGroupCollection(Database d) { db = d; }
        List<ObjectId> Ids => Db.All<PointGroup>(db).Select(o => o.ObjectId).ToList();
        public int Count => Ids.Count;
        public IEnumerator<ObjectId> GetEnumerator() => Ids.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Site : Autodesk.Aec.DatabaseServices.DBObject
    {
        public ObjectIdCollection GetAlignmentIds() => Db.Ids(Db.All<Alignment>(Database).Where(a => a.SiteId == ObjectId));
        public ObjectIdCollection GetFeatureLineIds() => Db.Ids(Db.All<FeatureLine>(Database).Where(a => a.SiteId == ObjectId));
        public ObjectIdCollection GetParcelIds() => Db.Ids(Db.All<Parcel>(Database).Where(a => a.SiteId == ObjectId));
    }

    /// <summary>A segment from a vertex to the next: a line, or an arc when Bulge (tan of a quarter of the
    /// signed included angle, positive counterclockwise) is not 0.</summary>
    internal sealed class BulgeSegment
    {
        internal Point3d Start, End; internal double Bulge;
        internal double Chord => Math.Sqrt((End.X - Start.X) * (End.X - Start.X) + (End.Y - Start.Y) * (End.Y - Start.Y));
        internal double Delta => 4 * Math.Atan(Bulge);
        internal double Radius => Bulge == 0 ? 0 : Chord / (2 * Math.Sin(Math.Abs(Delta) / 2));
        internal double Length2D => Bulge == 0 ? Chord : Radius * Math.Abs(Delta);
        internal double Tangent => Bulge == 0 ? 0 : Radius * Math.Tan(Math.Abs(Delta) / 2);
        internal double Grade => (End.Z - Start.Z) / Length2D;
        /// <summary>Area between the chord and the arc, signed like the bulge.</summary>
        internal double SegmentArea => Bulge == 0 ? 0 : Math.Sign(Bulge) * Radius * Radius / 2 * (Math.Abs(Delta) - Math.Sin(Math.Abs(Delta)));
        internal double Direction(bool atStart) => Math.Atan2(End.Y - Start.Y, End.X - Start.X) + (atStart ? -Delta / 2 : Delta / 2);

        internal static List<BulgeSegment> Chain(IList<Point3d> points, IList<double> bulges, bool closed)
        {
            var l = new List<BulgeSegment>();
            int n = closed ? points.Count : points.Count - 1;
            for (int i = 0; i < n; i++)
                l.Add(new BulgeSegment { Start = points[i], End = points[(i + 1) % points.Count], Bulge = bulges[i] });
            return l;
        }
    }

    public class Parcel : Entity
    {
        internal readonly List<List<BulgeSegment>> Loops = new List<List<BulgeSegment>>();
        public ObjectId SiteId { get; set; }
        public int Number { get; set; }
        public ObjectId AreaLabelStyleId { get; set; }

        /// <summary>The stand-in's own means: a closed loop through vertices; bulges[i] belongs to the segment from
        /// vertex i to the next (all lines when null). The first loop is the boundary, later ones are holes.</summary>
        public void AddLoop(Point3d[] vertices, double[] bulges = null)
            => Loops.Add(BulgeSegment.Chain(vertices, bulges ?? new double[vertices.Length], true));

        internal double Area
        {
            get
            {
                double total = 0;
                for (int k = 0; k < Loops.Count; k++)
                {
                    double a = 0;
                    foreach (var s in Loops[k]) a += (s.Start.X * s.End.Y - s.End.X * s.Start.Y) / 2 + s.SegmentArea;
                    total += k == 0 ? Math.Abs(a) : -Math.Abs(a);
                }
                return total;
            }
        }

        internal double Perimeter => Loops.SelectMany(l => l).Sum(s => s.Length2D);

        protected override IEnumerable<Point3d> ExtentPoints => Loops.SelectMany(l => l).Select(s => s.Start);
        public override object AcadObject => new Autodesk.AECC.Interop.Land.ParcelCom(this);
    }

    /// <summary>A site feature line through its points; Bulges[i] belongs to the segment after point i.</summary>
    public class FeatureLine : Entity
    {
        internal readonly List<Point3d> Points = new List<Point3d>();
        internal readonly List<double> Bulges = new List<double>();
        public ObjectId SiteId { get; set; }

        /// <summary>The stand-in's own means: the next point, and the bulge of the segment that starts at it.</summary>
        public void AddPoint(Point3d point, double bulge = 0) { Points.Add(point); Bulges.Add(bulge); }

        internal List<BulgeSegment> Segments => BulgeSegment.Chain(Points, Bulges, false);

        protected override IEnumerable<Point3d> ExtentPoints => Points;
        public override object AcadObject => new Autodesk.AECC.Interop.Land.FeatureLineCom(this);
    }
}
