// Stand-in of the Civil 3D host (Civil 3D .NET/COM API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Autodesk.AECC.Interop.UiLand
{
    public interface AeccApplication { }

    internal sealed class AeccApplicationCom : AeccApplication
    {
        internal const string ProgId = "AeccXUiLand.AeccApplication.10.4";

        /// <summary>Registers the Civil COM application with the AutoCAD COM stand-in as soon as the stand-in is loaded.</summary>
        [ModuleInitializer]
        internal static void Register()
        {
            var previous = Autodesk.AutoCAD.Interop.AcadApplicationClass.InterfaceObjectFactory;
            Autodesk.AutoCAD.Interop.AcadApplicationClass.InterfaceObjectFactory =
                progId => progId == ProgId ? new AeccApplicationCom() : previous?.Invoke(progId);
        }
    }
}

namespace Autodesk.AECC.Interop.Land
{
    public enum AeccLandFeatureLinePointType { aeccLandFeatureLinePointAll }

    public interface AeccLabelStyle { string Name { get; } }
    public interface AeccParcelStyle { }
    public interface AeccParcelStatistics { double Area { get; } double Perimeter { get; } }

    public interface AeccParcelSegmentElement
    {
        double StartX { get; }
        double StartY { get; }
        double StartZ { get; }
        double EndX { get; }
        double EndY { get; }
        double EndZ { get; }
        double Length { get; }
    }

    public interface AeccParcelSegmentCurve
    {
        double Bulge { get; }
        double Delta { get; }
        double Radius { get; }
        double Tangent { get; }
    }

    public interface AeccParcelLoop { int Count { get; } AeccParcelSegmentElement this[object index] { get; } }
    public interface AeccParcelLoops { int Count { get; } AeccParcelLoop this[object index] { get; } }

    public interface AeccParcel
    {
        string Name { get; set; }
        int Number { get; }
        AeccLabelStyle AreaLabelStyle { get; }
        AeccParcelLoops ParcelLoops { get; }
        AeccParcelStatistics Statistics { get; }
        AeccParcelStyle Style { get; set; }
    }

    public interface AeccLandFeatureLine
    {
        string Name { get; set; }
        int PointsCount { get; }
        double Length2D { get; }
        double Length3D { get; }
        double MaxElevation { get; }
        double MiniElevation { get; }
        double MaxGrade { get; }
        double MiniGrade { get; }
        object GetPoints(AeccLandFeatureLinePointType type);
        double Get2dDistanceAtPoint(object point);
        double Get2dDistanceBetweenPoints(object point1, object point2);
        double GetBulgeAtPoint(object point);
        double GetDeflectionAngleAtPoint(object point);
        void GetGradesAtPoint(object point, out double grade1, out double grade2);
        void RaiseFeatureLine(double elevation);
    }

    public interface AeccTinVolumeSurface { object OutputTriangles { get; } }
    public interface AeccGridVolumeSurface { object OutputCells { get; } }

    internal sealed class TinVolumeSurfaceCom : AeccTinVolumeSurface
    {
        readonly TinVolumeSurface s;
        internal TinVolumeSurfaceCom(TinVolumeSurface surface) { s = surface; }
        /// <summary>x, y, z of the three vertices of each visible triangle.</summary>
        public object OutputTriangles => s.Faces(false).SelectMany(f => f.SelectMany(p => new[] { p.X, p.Y, p.Z })).ToArray();
    }

    internal sealed class GridVolumeSurfaceCom : AeccGridVolumeSurface
    {
        readonly GridVolumeSurface s;
        internal GridVolumeSurfaceCom(GridVolumeSurface surface) { s = surface; }
        /// <summary>x, y, z of the bottom-left, bottom-right, top-left and top-right corners of each cell.</summary>
        public object OutputCells => s.CellCorners().SelectMany(c => c.SelectMany(p => new[] { p.X, p.Y, p.Z })).ToArray();
    }

    internal sealed class LabelStyleCom : AeccLabelStyle
    {
        internal LabelStyleCom(string name) { Name = name; }
        public string Name { get; }
    }

    internal sealed class ParcelStyleCom : AeccParcelStyle
    {
        internal readonly ParcelStyle Style;
        internal ParcelStyleCom(ParcelStyle style) { Style = style; }
    }

    internal class SegmentCom : AeccParcelSegmentElement
    {
        protected readonly BulgeSegment Seg;
        internal SegmentCom(BulgeSegment s) { Seg = s; }
        public double StartX => Seg.Start.X;
        public double StartY => Seg.Start.Y;
        public double StartZ => Seg.Start.Z;
        public double EndX => Seg.End.X;
        public double EndY => Seg.End.Y;
        public double EndZ => Seg.End.Z;
        public double Length => Seg.Length2D;
    }

    internal sealed class CurveSegmentCom : SegmentCom, AeccParcelSegmentCurve
    {
        internal CurveSegmentCom(BulgeSegment s) : base(s) { }
        public double Bulge => Seg.Bulge;
        public double Delta => Math.Abs(Seg.Delta);
        public double Radius => Seg.Radius;
        public double Tangent => Seg.Tangent;
    }

    internal sealed class ParcelLoopCom : AeccParcelLoop
    {
        readonly System.Collections.Generic.List<BulgeSegment> loop;
        internal ParcelLoopCom(System.Collections.Generic.List<BulgeSegment> l) { loop = l; }
        public int Count => loop.Count;
        public AeccParcelSegmentElement this[object index]
        {
            get { var s = loop[Convert.ToInt32(index)]; return s.Bulge == 0 ? new SegmentCom(s) : new CurveSegmentCom(s); }
        }
    }

    internal sealed class ParcelCom : AeccParcel, AeccParcelLoops, AeccParcelStatistics
    {
        readonly Parcel p;
        internal ParcelCom(Parcel parcel) { p = parcel; }
        public string Name { get { return p.Name; } set { p.Name = value; } }
        public int Number => p.Number;
        public AeccLabelStyle AreaLabelStyle => new LabelStyleCom(Civil.Db.Get<Autodesk.Aec.DatabaseServices.DBObject>(p.AreaLabelStyleId)?.Name ?? "");
        public AeccParcelLoops ParcelLoops => this;
        public AeccParcelStatistics Statistics => this;
        public AeccParcelStyle Style
        {
            get { var s = Civil.Db.Get<ParcelStyle>(p.StyleId); return s == null ? null : new ParcelStyleCom(s); }
            set
            {
                var s = value as ParcelStyleCom;
                if (s == null || s.Style.ObjectId.IsNull) throw new ArgumentException("Not a parcel style of the drawing.");
                p.StyleId = s.Style.ObjectId;
            }
        }
        int AeccParcelLoops.Count => p.Loops.Count;
        AeccParcelLoop AeccParcelLoops.this[object index] => new ParcelLoopCom(p.Loops[Convert.ToInt32(index)]);
        double AeccParcelStatistics.Area => p.Area;
        double AeccParcelStatistics.Perimeter => p.Perimeter;
    }

    internal sealed class FeatureLineCom : AeccLandFeatureLine
    {
        readonly FeatureLine f;
        internal FeatureLineCom(FeatureLine featureLine) { f = featureLine; }

        public string Name { get { return f.Name; } set { f.Name = value; } }
        public int PointsCount => f.Points.Count;
        public double Length2D => f.Segments.Sum(s => s.Length2D);
        public double Length3D => f.Segments.Sum(s => Math.Sqrt(s.Length2D * s.Length2D + (s.End.Z - s.Start.Z) * (s.End.Z - s.Start.Z)));
        public double MaxElevation => f.Points.Count == 0 ? 0 : f.Points.Max(p => p.Z);
        public double MiniElevation => f.Points.Count == 0 ? 0 : f.Points.Min(p => p.Z);
        public double MaxGrade => f.Points.Count < 2 ? 0 : f.Segments.Max(s => s.Grade);
        public double MiniGrade => f.Points.Count < 2 ? 0 : f.Segments.Min(s => s.Grade);

        /// <summary>
        /// The type argument is ignored and every point is returned as a flat x, y, z array, which
        /// matches only the All choice in Civil 3D, where the PI and elevation point types give
        /// subsets of the points.
        /// </summary>
        public object GetPoints(AeccLandFeatureLinePointType type) => f.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).ToArray();

        /// <summary>Index of the feature line point at the x, y of point (an array of x, y[, z]).</summary>
        int IndexOf(object point)
        {
            var c = ((IEnumerable)point).Cast<object>().Select(Convert.ToDouble).ToArray();
            for (int i = 0; i < f.Points.Count; i++)
                if (Math.Abs(f.Points[i].X - c[0]) < 1e-9 && Math.Abs(f.Points[i].Y - c[1]) < 1e-9) return i;
            throw new ArgumentException("The point is not on the feature line.");
        }

        public double Get2dDistanceAtPoint(object point) => f.Segments.Take(IndexOf(point)).Sum(s => s.Length2D);
        public double Get2dDistanceBetweenPoints(object point1, object point2) => Math.Abs(Get2dDistanceAtPoint(point2) - Get2dDistanceAtPoint(point1));
        public double GetBulgeAtPoint(object point) => f.Bulges[IndexOf(point)];

        /// <summary>Turn from the direction arriving at the point to the direction leaving it (counterclockwise positive); 0 at the ends.</summary>
        public double GetDeflectionAngleAtPoint(object point)
        {
            int i = IndexOf(point);
            var segs = f.Segments;
            if (i == 0 || i >= segs.Count) return 0;
            double a = segs[i].Direction(true) - segs[i - 1].Direction(false);
            while (a > Math.PI) a -= 2 * Math.PI;
            while (a <= -Math.PI) a += 2 * Math.PI;
            return a;
        }

        /// <summary>Grade of the segment arriving at the point and of the one leaving it (0 where there is none).</summary>
        public void GetGradesAtPoint(object point, out double grade1, out double grade2)
        {
            int i = IndexOf(point);
            var segs = f.Segments;
            grade1 = i > 0 ? segs[i - 1].Grade : 0;
            grade2 = i < segs.Count ? segs[i].Grade : 0;
        }

        /// <summary>Moves every point up by elevation (down when negative).</summary>
        public void RaiseFeatureLine(double elevation)
        {
            for (int i = 0; i < f.Points.Count; i++)
                f.Points[i] = new Autodesk.AutoCAD.Geometry.Point3d(f.Points[i].X, f.Points[i].Y, f.Points[i].Z + elevation);
        }
    }
}
