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
    public class GeneralSurfaceProperties
    {
        public int NumberOfPoints { get; internal set; }
        public double MinimumElevation { get; internal set; }
        public double MaximumElevation { get; internal set; }
        public double MeanElevation { get; internal set; }
        public double MinimumCoordinateX { get; internal set; }
        public double MinimumCoordinateY { get; internal set; }
        public double MaximumCoordinateX { get; internal set; }
        public double MaximumCoordinateY { get; internal set; }
    }

    public class TerrainSurfaceProperties
    {
        public double MinimumGradeOrSlope { get; internal set; }
        public double MaximumGradeOrSlope { get; internal set; }
        public double SurfaceArea2D { get; internal set; }
        public double SurfaceArea3D { get; internal set; }
    }

    public class TinSurfaceProperties { public int NumberOfTriangles { get; internal set; } }

    public class GridSurfaceProperties
    {
        public double SpacingX { get; internal set; }
        public double SpacingY { get; internal set; }
        public double Orientation { get; internal set; }
    }

    public class VolumeSurfaceProperties
    {
        public ObjectId BaseSurface { get; internal set; }
        public ObjectId ComparisonSurface { get; internal set; }
        public double CutFactor { get; internal set; }
        public double FillFactor { get; internal set; }
        public double UnadjustedCutVolume { get; internal set; }
        public double UnadjustedFillVolume { get; internal set; }
        public double UnadjustedNetVolume => UnadjustedFillVolume - UnadjustedCutVolume;
        public double AdjustedCutVolume => UnadjustedCutVolume * CutFactor;
        public double AdjustedFillVolume => UnadjustedFillVolume * FillFactor;
        public double AdjustedNetVolume => AdjustedFillVolume - AdjustedCutVolume;
    }

    public class SurfaceOperation { }
    public class SurfaceOperationCreatedFromCorridor : SurfaceOperation
    {
        public ObjectId CorridorId { get; set; }
    }

    public class SurfaceOperationCollection
    {
        readonly List<SurfaceOperation> items = new List<SurfaceOperation>();
        public int Count => items.Count;
        public SurfaceOperation this[int index] => items[index];
        /// <summary>The stand-in's own means: records an operation in the surface's definition.</summary>
        public void Add(SurfaceOperation operation) => items.Add(operation);
    }

    /// <summary>A surface: statistics and elevations come from its nodes and triangular faces.</summary>
    public abstract class Surface : Entity
    {
        public bool IsOutOfDate { get; set; }
        public bool Lock { get; set; }
        public SurfaceOperationCollection Operations { get; } = new SurfaceOperationCollection();

        /// <summary>The points of the surface.</summary>
        internal abstract List<Point3d> Nodes();
        /// <summary>Triangular faces (a grid cell counts as two, split lower-left to upper-right); elevations are linear on them.</summary>
        internal abstract List<Point3d[]> Faces(bool includeHidden);

        protected override IEnumerable<Point3d> ExtentPoints => Nodes();

        public double FindElevationAtXY(double x, double y)
        {
            foreach (var f in Faces(false))
            {
                double z;
                if (Mesh.ZOnTriangle(f, x, y, out z)) return z;
            }
            throw new PointNotOnEntityException();
        }

        public GeneralSurfaceProperties GetGeneralProperties()
        {
            var n = Nodes();
            var p = new GeneralSurfaceProperties { NumberOfPoints = n.Count };
            if (n.Count == 0) return p;
            p.MinimumElevation = n.Min(q => q.Z); p.MaximumElevation = n.Max(q => q.Z); p.MeanElevation = n.Average(q => q.Z);
            p.MinimumCoordinateX = n.Min(q => q.X); p.MinimumCoordinateY = n.Min(q => q.Y);
            p.MaximumCoordinateX = n.Max(q => q.X); p.MaximumCoordinateY = n.Max(q => q.Y);
            return p;
        }

        /// <summary>Areas summed over the visible faces; grades are the steepest-descent slopes of the faces.</summary>
        public TerrainSurfaceProperties GetTerrainProperties()
        {
            var p = new TerrainSurfaceProperties();
            var faces = Faces(false);
            if (faces.Count == 0) return p;
            p.SurfaceArea2D = faces.Sum(f => Mesh.Area2D(f));
            p.SurfaceArea3D = faces.Sum(f => Mesh.Area3D(f));
            var slopes = faces.Where(f => Mesh.Area2D(f) > 0).Select(f => Mesh.Slope(f)).ToList();
            if (slopes.Count > 0) { p.MinimumGradeOrSlope = slopes.Min(); p.MaximumGradeOrSlope = slopes.Max(); }
            return p;
        }

        /// <summary>Marks the surface up to date.</summary>
        public void Rebuild()
        {
            // Rebuild in Civil 3D recomputes the surface from its definition, but this stub only
            // clears the out-of-date flag and leaves every point and triangle as it was.
            IsOutOfDate = false;
        }

        internal VolumeSurfaceProperties Volumes(ObjectId baseId, ObjectId comparisonId, double cutFactor, double fillFactor)
        {
            var p = new VolumeSurfaceProperties { BaseSurface = baseId, ComparisonSurface = comparisonId, CutFactor = cutFactor, FillFactor = fillFactor };
            foreach (var f in Faces(false))
            {
                p.UnadjustedFillVolume += Mesh.PositiveVolume(f, 1);
                p.UnadjustedCutVolume += Mesh.PositiveVolume(f, -1);
            }
            return p;
        }
    }

    internal static class Mesh
    {
        internal static double Area2D(Point3d[] f)
            => Math.Abs((f[1].X - f[0].X) * (f[2].Y - f[0].Y) - (f[2].X - f[0].X) * (f[1].Y - f[0].Y)) / 2;

        internal static double Area3D(Point3d[] f)
        {
            double ax = f[1].X - f[0].X, ay = f[1].Y - f[0].Y, az = f[1].Z - f[0].Z;
            double bx = f[2].X - f[0].X, by = f[2].Y - f[0].Y, bz = f[2].Z - f[0].Z;
            double cx = ay * bz - az * by, cy = az * bx - ax * bz, cz = ax * by - ay * bx;
            return Math.Sqrt(cx * cx + cy * cy + cz * cz) / 2;
        }

        /// <summary>Rise over run along the steepest direction of the plane through the face.</summary>
        internal static double Slope(Point3d[] f)
        {
            double ax = f[1].X - f[0].X, ay = f[1].Y - f[0].Y, az = f[1].Z - f[0].Z;
            double bx = f[2].X - f[0].X, by = f[2].Y - f[0].Y, bz = f[2].Z - f[0].Z;
            double cx = ay * bz - az * by, cy = az * bx - ax * bz, cz = ax * by - ay * bx;
            return Math.Sqrt(cx * cx + cy * cy) / Math.Abs(cz);
        }

        /// <summary>Barycentric interpolation; false when (x, y) is not on the face.</summary>
        internal static bool ZOnTriangle(Point3d[] f, double x, double y, out double z)
        {
            z = double.NaN;
            double d = (f[1].Y - f[2].Y) * (f[0].X - f[2].X) + (f[2].X - f[1].X) * (f[0].Y - f[2].Y);
            if (d == 0) return false;
            double l0 = ((f[1].Y - f[2].Y) * (x - f[2].X) + (f[2].X - f[1].X) * (y - f[2].Y)) / d;
            double l1 = ((f[2].Y - f[0].Y) * (x - f[2].X) + (f[0].X - f[2].X) * (y - f[2].Y)) / d;
            double l2 = 1 - l0 - l1;
            const double tol = -1e-9;
            if (l0 < tol || l1 < tol || l2 < tol) return false;
            z = l0 * f[0].Z + l1 * f[1].Z + l2 * f[2].Z;
            return true;
        }

        /// <summary>Volume between the face and z = 0 on the side sign (1 above, -1 below), the face clipped at z = 0.</summary>
        internal static double PositiveVolume(Point3d[] f, int sign)
        {
            var poly = new List<Point3d>();
            for (int i = 0; i < 3; i++)
            {
                Point3d a = f[i], b = f[(i + 1) % 3];
                double za = sign * a.Z, zb = sign * b.Z;
                if (za >= 0) poly.Add(new Point3d(a.X, a.Y, za));
                if ((za > 0 && zb < 0) || (za < 0 && zb > 0))
                {
                    double t = za / (za - zb);
                    poly.Add(new Point3d(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), 0));
                }
            }
            double v = 0;
            for (int i = 1; i + 1 < poly.Count; i++)
            {
                var t = new[] { poly[0], poly[i], poly[i + 1] };
                v += Area2D(t) * (t[0].Z + t[1].Z + t[2].Z) / 3;
            }
            return v;
        }
    }

    public class TinSurfaceVertex
    {
        internal TinSurfaceVertex(Point3d p) { Location = p; }
        public Point3d Location { get; }
    }

    public class TinSurfaceTriangle
    {
        internal TinSurfaceTriangle(Point3d[] f)
        {
            Vertex1 = new TinSurfaceVertex(f[0]); Vertex2 = new TinSurfaceVertex(f[1]); Vertex3 = new TinSurfaceVertex(f[2]);
            IsValid = Mesh.Area2D(f) > 0;
        }
        public TinSurfaceVertex Vertex1 { get; }
        public TinSurfaceVertex Vertex2 { get; }
        public TinSurfaceVertex Vertex3 { get; }
        public bool IsValid { get; }
    }

    public class TinSurfaceTriangleCollection : IEnumerable<TinSurfaceTriangle>
    {
        readonly List<TinSurfaceTriangle> items;
        internal TinSurfaceTriangleCollection(IEnumerable<Point3d[]> faces) { items = faces.Select(f => new TinSurfaceTriangle(f)).ToList(); }
        public int Count => items.Count;
        public IEnumerator<TinSurfaceTriangle> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Points and the triangles between them (vertex indices), some of them hidden.</summary>
    internal sealed class TinData
    {
        internal readonly List<Point3d> Points = new List<Point3d>();
        internal readonly List<int[]> Triangles = new List<int[]>();
        internal readonly List<bool> Hidden = new List<bool>();

        internal void AddTriangle(int a, int b, int c, bool visible)
        {
            foreach (int i in new[] { a, b, c })
                if (i < 0 || i >= Points.Count) throw new ArgumentOutOfRangeException(nameof(a), "No such vertex.");
            Triangles.Add(new[] { a, b, c });
            Hidden.Add(!visible);
        }

        internal List<Point3d[]> Faces(bool includeHidden, Func<Point3d, Point3d> at)
            => Triangles.Where((t, i) => includeHidden || !Hidden[i]).Select(t => new[] { at(Points[t[0]]), at(Points[t[1]]), at(Points[t[2]]) }).ToList();
    }

    public class TinSurface : Surface
    {
        internal readonly TinData Data = new TinData();

        /// <summary>The stand-in's own means: adds a surface point and returns its index.</summary>
        public int AddVertex(Point3d location) { Data.Points.Add(location); return Data.Points.Count - 1; }
        /// <summary>The stand-in's own means: a triangle between three vertex indices (hidden when not visible).</summary>
        public void AddTriangle(int vertex1, int vertex2, int vertex3, bool visible = true) => Data.AddTriangle(vertex1, vertex2, vertex3, visible);

        internal override List<Point3d> Nodes() => Data.Points.ToList();
        internal override List<Point3d[]> Faces(bool includeHidden) => Data.Faces(includeHidden, p => p);

        public TinSurfaceTriangleCollection Triangles => GetTriangles(true);
        public TinSurfaceTriangleCollection GetTriangles(bool includeHidden) => new TinSurfaceTriangleCollection(Faces(includeHidden));
        public TinSurfaceProperties GetTinProperties() => new TinSurfaceProperties { NumberOfTriangles = Faces(false).Count };

        /// <summary>Moves every point of the surface up by delta (down when negative).</summary>
        public void RaiseSurface(double delta)
        {
            if (Lock) throw new SurfaceException("The surface is locked.");
            for (int i = 0; i < Data.Points.Count; i++)
                Data.Points[i] = new Point3d(Data.Points[i].X, Data.Points[i].Y, Data.Points[i].Z + delta);
        }
    }

    /// <summary>Elevations: comparison surface minus base surface, on the volume surface's own points and
    /// triangles (the base TIN surface's, when none were added).</summary>
    public class TinVolumeSurface : Surface
    {
        internal readonly TinData Data = new TinData();
        public ObjectId BaseSurfaceId { get; set; }
        public ObjectId ComparisonSurfaceId { get; set; }
        public double CutFactor { get; set; } = 1.0;
        public double FillFactor { get; set; } = 1.0;

        public int AddVertex(Point2d location) { Data.Points.Add(new Point3d(location.X, location.Y, 0)); return Data.Points.Count - 1; }
        public void AddTriangle(int vertex1, int vertex2, int vertex3) => Data.AddTriangle(vertex1, vertex2, vertex3, true);

        TinData Plan => Data.Points.Count > 0 ? Data : Db.Get<TinSurface>(BaseSurfaceId)?.Data ?? Data;

        /// <summary>The point with the elevation difference; NaN elevation where either surface is missing.</summary>
        Point3d Difference(Point3d p)
        {
            var b = Db.Get<Surface>(BaseSurfaceId); var c = Db.Get<Surface>(ComparisonSurfaceId);
            if (b == null || c == null) throw new SurfaceException("The volume surface has no base or comparison surface.");
            try { return new Point3d(p.X, p.Y, c.FindElevationAtXY(p.X, p.Y) - b.FindElevationAtXY(p.X, p.Y)); }
            catch (PointNotOnEntityException) { return new Point3d(p.X, p.Y, double.NaN); }
        }

        internal override List<Point3d> Nodes() => Plan.Points.Select(Difference).Where(p => !double.IsNaN(p.Z)).ToList();
        internal override List<Point3d[]> Faces(bool includeHidden) => Plan.Faces(includeHidden, Difference).Where(f => f.All(p => !double.IsNaN(p.Z))).ToList();

        public TinSurfaceProperties GetTinProperties() => new TinSurfaceProperties { NumberOfTriangles = Faces(false).Count };
        public VolumeSurfaceProperties GetVolumeProperties() => Volumes(BaseSurfaceId, ComparisonSurfaceId, CutFactor, FillFactor);

        public override object AcadObject => new Autodesk.AECC.Interop.Land.TinVolumeSurfaceCom(this);
    }

    public class GridSurfaceVertex
    {
        internal GridSurfaceVertex(Point3d p) { Location = p; }
        public Point3d Location { get; }
    }

    public class GridSurfaceCell
    {
        internal GridSurfaceCell(Point3d[] c)
        {
            BottomLeftVertex = new GridSurfaceVertex(c[0]); BottomRightVertex = new GridSurfaceVertex(c[1]);
            TopLeftVertex = new GridSurfaceVertex(c[2]); TopRightVertex = new GridSurfaceVertex(c[3]);
        }
        public GridSurfaceVertex BottomLeftVertex { get; }
        public GridSurfaceVertex BottomRightVertex { get; }
        public GridSurfaceVertex TopLeftVertex { get; }
        public GridSurfaceVertex TopRightVertex { get; }
    }

    public class GridSurfaceCellCollection : IEnumerable<GridSurfaceCell>
    {
        readonly List<GridSurfaceCell> items;
        internal GridSurfaceCellCollection(IEnumerable<Point3d[]> cells) { items = cells.Select(c => new GridSurfaceCell(c)).ToList(); }
        public int Count => items.Count;
        public IEnumerator<GridSurfaceCell> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Grid of Columns x Rows cells of SpacingX x SpacingY from Origin, turned by Orientation (radians).</summary>
    internal static class Grid
    {
        internal static Point2d Node(Point2d origin, double sx, double sy, double orientation, int i, int j)
        {
            double u = i * sx, v = j * sy, c = Math.Cos(orientation), s = Math.Sin(orientation);
            return new Point2d(origin.X + u * c - v * s, origin.Y + u * s + v * c);
        }

        /// <summary>Cells whose four corners have elevations, corners bottom-left, bottom-right, top-left, top-right.</summary>
        internal static List<Point3d[]> Cells(int columns, int rows, Func<int, int, Point3d?> node)
        {
            var cells = new List<Point3d[]>();
            for (int j = 0; j < rows; j++)
                for (int i = 0; i < columns; i++)
                {
                    var c = new[] { node(i, j), node(i + 1, j), node(i, j + 1), node(i + 1, j + 1) };
                    if (c.All(p => p.HasValue)) cells.Add(c.Select(p => p.Value).ToArray());
                }
            return cells;
        }

        internal static List<Point3d[]> Faces(List<Point3d[]> cells)
            => cells.SelectMany(c => new[] { new[] { c[0], c[1], c[3] }, new[] { c[0], c[3], c[2] } }).ToList();

        internal static List<Point3d> Nodes(int columns, int rows, Func<int, int, Point3d?> node)
        {
            var l = new List<Point3d>();
            for (int j = 0; j <= rows; j++)
                for (int i = 0; i <= columns; i++) { var p = node(i, j); if (p.HasValue) l.Add(p.Value); }
            return l;
        }
    }

    public class GridSurface : Surface
    {
        readonly Dictionary<long, double> elevations = new Dictionary<long, double>();
        public Point2d Origin { get; set; }
        public double SpacingX { get; set; } = 1.0;
        public double SpacingY { get; set; } = 1.0;
        public double Orientation { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }

        /// <summary>The stand-in's own means: the elevation at grid node (column, row), 0-based from Origin.</summary>
        public void SetElevation(int column, int row, double elevation)
        {
            if (Lock) throw new SurfaceException("The surface is locked.");
            elevations[((long)column << 32) | (uint)row] = elevation;
        }

        Point3d? Node(int i, int j)
        {
            double z;
            if (!elevations.TryGetValue(((long)i << 32) | (uint)j, out z)) return null;
            var p = Grid.Node(Origin, SpacingX, SpacingY, Orientation, i, j);
            return new Point3d(p.X, p.Y, z);
        }

        internal override List<Point3d> Nodes() => Grid.Nodes(Columns, Rows, Node);
        internal override List<Point3d[]> Faces(bool includeHidden) => Grid.Faces(Grid.Cells(Columns, Rows, Node));

        public GridSurfaceCellCollection Cells => GetCells(true);
        /// <summary>
        /// The includeInvisible argument is ignored, so the same cells come back either way,
        /// whereas in Civil 3D passing false leaves invisible cells out.
        /// </summary>
        public GridSurfaceCellCollection GetCells(bool includeInvisible) => new GridSurfaceCellCollection(Grid.Cells(Columns, Rows, Node));
        public GridSurfaceProperties GetGridProperties() => new GridSurfaceProperties { SpacingX = SpacingX, SpacingY = SpacingY, Orientation = Orientation };
    }

    /// <summary>Grid whose node elevations are comparison surface minus base surface.</summary>
    public class GridVolumeSurface : Surface
    {
        public ObjectId BaseSurfaceId { get; set; }
        public ObjectId ComparisonSurfaceId { get; set; }
        public double CutFactor { get; set; } = 1.0;
        public double FillFactor { get; set; } = 1.0;
        public Point2d Origin { get; set; }
        public double SpacingX { get; set; } = 1.0;
        public double SpacingY { get; set; } = 1.0;
        public double Orientation { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }

        Point3d? Node(int i, int j)
        {
            var b = Db.Get<Surface>(BaseSurfaceId); var c = Db.Get<Surface>(ComparisonSurfaceId);
            if (b == null || c == null) return null;
            var p = Grid.Node(Origin, SpacingX, SpacingY, Orientation, i, j);
            try { return new Point3d(p.X, p.Y, c.FindElevationAtXY(p.X, p.Y) - b.FindElevationAtXY(p.X, p.Y)); }
            catch (PointNotOnEntityException) { return null; }
        }

        internal List<Point3d[]> CellCorners() => Grid.Cells(Columns, Rows, Node);
        internal override List<Point3d> Nodes() => Grid.Nodes(Columns, Rows, Node);
        internal override List<Point3d[]> Faces(bool includeHidden) => Grid.Faces(CellCorners());

        public GridSurfaceProperties GetGridProperties() => new GridSurfaceProperties { SpacingX = SpacingX, SpacingY = SpacingY, Orientation = Orientation };
        public VolumeSurfaceProperties GetVolumeProperties() => Volumes(BaseSurfaceId, ComparisonSurfaceId, CutFactor, FillFactor);

        public override object AcadObject => new Autodesk.AECC.Interop.Land.GridVolumeSurfaceCom(this);
    }
}
