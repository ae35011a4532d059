// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public Vector2d GetVectorTo(Point2d p) => new Vector2d(p.X - X, p.Y - Y);
        /// <summary>
        /// This method is internal here, so project code cannot call it. AutoCAD's
        /// Point2d.GetDistanceTo is public.
        /// </summary>
        internal double GetDistanceTo(Point2d p) => GetVectorTo(p).Length;
        public override string ToString() => $"({X},{Y})";
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public override string ToString() => $"({X},{Y})";
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double DistanceTo(Point3d p) => GetVectorTo(p).Length;
        public Vector3d GetVectorTo(Point3d p) => new Vector3d(p.X - X, p.Y - Y, p.Z - Z);
        public Point3d TransformBy(Matrix3d m) => m.Apply(this);
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public override bool Equals(object obj) => obj is Point3d p && p.X == X && p.Y == Y && p.Z == Z;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        public override string ToString() => $"({X},{Y},{Z})";
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        /// <summary>
        /// YAxis is internal in this stub, and XAxis is absent. AutoCAD's Vector3d exposes XAxis,
        /// YAxis and ZAxis publicly.
        /// </summary>
        internal static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d DivideBy(double d) => new Vector3d(X / d, Y / d, Z / d);
        internal Vector3d GetNormal() => DivideBy(Length);
        internal Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public static Vector3d operator -(Vector3d v) => new Vector3d(-v.X, -v.Y, -v.Z);
        public override string ToString() => $"({X},{Y},{Z})";
    }

    public struct Scale3d
    {
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public override string ToString() => $"({X},{Y},{Z})";
    }

    /// <summary>4x4 matrix, row-major, acting on column vectors (p' = M p).</summary>
    public struct Matrix3d
    {
        readonly double[] m; // 16 values; null means identity

        Matrix3d(double[] v) { m = v; }
        internal double this[int row, int col] => m == null ? (row == col ? 1.0 : 0.0) : m[row * 4 + col];

        static double[] Id() { var v = new double[16]; v[0] = v[5] = v[10] = v[15] = 1; return v; }

        internal static Matrix3d Scaling(double x, double y, double z)
        {
            var r = Id(); r[0] = x; r[5] = y; r[10] = z; return new Matrix3d(r);
        }

        public static Matrix3d Displacement(Vector3d v)
        {
            var r = Id(); r[3] = v.X; r[7] = v.Y; r[11] = v.Z; return new Matrix3d(r);
        }

        /// <summary>Rotation by angle (radians, right-hand rule) about axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = u.X, y = u.Y, z = u.Z;
            var r = Id();
            r[0] = t * x * x + c; r[1] = t * x * y - s * z; r[2] = t * x * z + s * y;
            r[4] = t * x * y + s * z; r[5] = t * y * y + c; r[6] = t * y * z - s * x;
            r[8] = t * x * z - s * y; r[9] = t * y * z + s * x; r[10] = t * z * z + c;
            var rot = new Matrix3d(r);
            Vector3d cv = center - Point3d.Origin;
            return Displacement(cv) * rot * Displacement(-cv);
        }

        /// <summary>Maps a plane with the given normal through the origin to world coordinates,
        /// its X axis chosen by the arbitrary axis algorithm.</summary>
        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            Vector3d n = normal.GetNormal();
            Vector3d ax = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64)
                ? Vector3d.YAxis.CrossProduct(n) : Vector3d.ZAxis.CrossProduct(n);
            ax = ax.GetNormal();
            Vector3d ay = n.CrossProduct(ax).GetNormal();
            var r = Id();
            r[0] = ax.X; r[1] = ay.X; r[2] = n.X;
            r[4] = ax.Y; r[5] = ay.Y; r[6] = n.Y;
            r[8] = ax.Z; r[9] = ay.Z; r[10] = n.Z;
            return new Matrix3d(r);
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        /// <summary>Gauss-Jordan inverse with partial pivoting.</summary>
        public Matrix3d Inverse()
        {
            var a = new double[4, 8];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) { a[i, j] = this[i, j]; a[i, j + 4] = i == j ? 1 : 0; }
            for (int col = 0; col < 4; col++)
            {
                int piv = col;
                for (int i = col + 1; i < 4; i++) if (Math.Abs(a[i, col]) > Math.Abs(a[piv, col])) piv = i;
                if (Math.Abs(a[piv, col]) < 1e-300) throw new InvalidOperationException("Matrix is singular.");
                for (int j = 0; j < 8; j++) { double t = a[col, j]; a[col, j] = a[piv, j]; a[piv, j] = t; }
                double d = a[col, col];
                for (int j = 0; j < 8; j++) a[col, j] /= d;
                for (int i = 0; i < 4; i++)
                {
                    if (i == col) continue;
                    double f = a[i, col];
                    if (f != 0) for (int j = 0; j < 8; j++) a[i, j] -= f * a[col, j];
                }
            }
            var r = new double[16];
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) r[i * 4 + j] = a[i, j + 4];
            return new Matrix3d(r);
        }

        internal Point3d Apply(Point3d p)
        {
            double x = this[0, 0] * p.X + this[0, 1] * p.Y + this[0, 2] * p.Z + this[0, 3];
            double y = this[1, 0] * p.X + this[1, 1] * p.Y + this[1, 2] * p.Z + this[1, 3];
            double z = this[2, 0] * p.X + this[2, 1] * p.Y + this[2, 2] * p.Z + this[2, 3];
            double w = this[3, 0] * p.X + this[3, 1] * p.Y + this[3, 2] * p.Z + this[3, 3];
            return w == 1.0 ? new Point3d(x, y, z) : new Point3d(x / w, y / w, z / w);
        }
    }

    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public new int Add(Point2d p) { base.Add(p); return Count - 1; }
    }

    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public new int Add(Point3d p) { base.Add(p); return Count - 1; }
    }

    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }
    }

    public class Entity2d : DisposableWrapper { }

    public class Curve2d : Entity2d
    {
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
    }

    public class CircularArc2d : Curve2d
    {
        public CircularArc2d() { }
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle)
        { Center = center; Radius = radius; StartAngle = startAngle; EndAngle = endAngle; }
        public Point2d Center { get; set; }
        public double Radius { get; set; }
    }
}
