// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Line : Curve
    {
        public Line() { }
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        protected override IEnumerable<Point3d> ExtentPoints => new[] { StartPoint, EndPoint };
    }

    public class Circle : Curve
    {
        public Circle() { }
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        /// <summary>
        /// This stub's Circle has no Normal, so its box is always the square around Center in the
        /// XY plane. AutoCAD's Circle has a Normal and its extents bound the tilted circle.
        /// </summary>
        protected override IEnumerable<Point3d> ExtentPoints
            => new[] { Center - new Vector3d(Radius, Radius, 0), Center + new Vector3d(Radius, Radius, 0) };
    }

    /// <summary>Lightweight polyline: 2d vertices with bulges in the plane of Normal at Elevation.</summary>
    public class Polyline : Curve
    {
        class Vertex { public Point2d P; public double Bulge, StartWidth, EndWidth; }
        readonly List<Vertex> vertices = new List<Vertex>();

        public Polyline() { }
        /// <summary>
        /// The vertex count is ignored and the polyline starts empty. In AutoCAD the number only
        /// reserves room, and vertices are still added with AddVertexAt, so the result is the same.
        /// </summary>
        public Polyline(int vertices) { }
        public bool Closed { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public int NumberOfVertices => vertices.Count;

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
            => vertices.Insert(index, new Vertex { P = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        public Point2d GetPoint2dAt(int index) => vertices[index].P;

        Point3d ToWorld(Point2d p) => new Point3d(p.X, p.Y, 0).TransformBy(Matrix3d.PlaneToWorld(Normal));

        /// <summary>The vertices and, for arc segments, the arc's points at the quadrant angles it sweeps
        /// (in the plane), then taken to world.</summary>
        protected override IEnumerable<Point3d> ExtentPoints
        {
            get
            {
                var pts = new List<Point2d>();
                int n = vertices.Count;
                for (int i = 0; i < n; i++)
                {
                    pts.Add(vertices[i].P);
                    if (i == n - 1 && !Closed) break;
                    Point2d a = vertices[i].P, b = vertices[(i + 1) % n].P;
                    double bulge = vertices[i].Bulge;
                    if (bulge == 0 || (a.X == b.X && a.Y == b.Y)) continue;
                    double sweep = 4 * Math.Atan(bulge), half = a.GetDistanceTo(b) / 2;
                    double r = Math.Abs(half * (1 + bulge * bulge) / (2 * bulge));
                    double d = half * (1 - bulge * bulge) / (2 * bulge); // midpoint to centre, along the chord's left normal
                    double ux = -(b.Y - a.Y) / (2 * half), uy = (b.X - a.X) / (2 * half);
                    double cx = (a.X + b.X) / 2 + ux * d, cy = (a.Y + b.Y) / 2 + uy * d;
                    double start = Math.Atan2(a.Y - cy, a.X - cx);
                    for (int q = 0; q < 4; q++)
                    {
                        double ang = q * Math.PI / 2;
                        double rel = sweep > 0 ? ang - start : start - ang;
                        rel -= 2 * Math.PI * Math.Floor(rel / (2 * Math.PI));
                        if (rel <= Math.Abs(sweep)) pts.Add(new Point2d(cx + r * Math.Cos(ang), cy + r * Math.Sin(ang)));
                    }
                }
                return pts.Select(ToWorld).ToList();
            }
        }
    }

    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public double Height { get; set; } = 1.0;
        public double Rotation { get; set; }

        /// <summary>The stand-in has no fonts: the text box is one Height-square cell
        /// per character from Position, turned by Rotation.</summary>
        protected override IEnumerable<Point3d> ExtentPoints
        {
            get
            {
                double w = Math.Max(1, TextString?.Length ?? 0) * Height;
                var rot = Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Position);
                return new[] { Position, Position + new Vector3d(w, 0, 0), Position + new Vector3d(0, Height, 0), Position + new Vector3d(w, Height, 0) }
                    .Select(p => p.TransformBy(rot));
            }
        }
    }

    public class MText : Entity
    {
        public string Contents { get; set; } = "";
        public Point3d Location { get; set; }
        public double TextHeight { get; set; } = 1.0;
        public double Width { get; set; }
        /// <summary>
        /// The box here ignores Contents and attachment. It is always Width wide and one TextHeight
        /// tall below Location, so an MText with Width 0 gets a box of zero width. AutoCAD measures
        /// the text as it is drawn.
        /// </summary>
        protected override IEnumerable<Point3d> ExtentPoints
            => new[] { Location, Location + new Vector3d(Width, -TextHeight, 0) };
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public string Prompt { get; set; } = "";
        public bool Invisible { get; set; }
        public bool Constant { get; set; }
        public bool Verifiable { get; set; }
        public bool Preset { get; set; }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        public bool Invisible { get; set; }
        public bool IsConstant { get; set; }
        public bool IsVerifiable { get; set; }
        public bool IsPreset { get; set; }
        public bool IsMTextAttribute { get; set; }
        public MText MTextAttribute { get; set; }
    }

    /// <summary>The ObjectIds of a block reference's attributes.</summary>
    public class AttributeCollection : RXObject, IEnumerable
    {
        readonly BlockReference owner;
        readonly List<ObjectId> ids = new List<ObjectId>();
        internal AttributeCollection(BlockReference o) { owner = o; }
        public int Count => ids.Count(i => !i.IsErased);
        public ObjectId this[int index] => ids.Where(i => !i.IsErased).ElementAt(index);
        /// <summary>Adds the attribute to the reference's drawing, owned by the reference.</summary>
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            if (owner.Database == null) throw new InvalidOperationException("eNoDatabase");
            owner.Database.Add(attribute);
            attribute.OwnerId = owner.ObjectId;
            ids.Add(attribute.ObjectId);
            return attribute.ObjectId;
        }
        public IEnumerator GetEnumerator() => ids.Where(i => !i.IsErased).ToList().GetEnumerator();
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            AttributeCollection = new AttributeCollection(this);
        }

        public ObjectId BlockTableRecord { get; set; }
        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);
        public AttributeCollection AttributeCollection { get; }

        BlockTableRecord Record => BlockTableRecord.IsNull ? null : BlockTableRecord.Target as BlockTableRecord;
        public string Name => Record?.Name ?? "";
        public UnitsValue BlockUnit => Record?.Units ?? UnitsValue.Undefined;

        static double Meters(UnitsValue u)
        {
            switch (u)
            {
                case UnitsValue.Inches: return 0.0254;
                case UnitsValue.Feet: return 0.3048;
                case UnitsValue.Miles: return 1609.344;
                case UnitsValue.Millimeters: return 0.001;
                case UnitsValue.Centimeters: return 0.01;
                case UnitsValue.Meters: return 1;
                case UnitsValue.Kilometers: return 1000;
                default: return 0;
            }
        }

        /// <summary>Block units to drawing units (Database.Insunits); 1 when either is undefined.</summary>
        public double UnitFactor
        {
            get
            {
                double from = Meters(BlockUnit), to = Database == null ? 0 : Meters(Database.Insunits);
                return from == 0 || to == 0 ? 1.0 : from / to;
            }
        }

        /// <summary>Block coordinates to world: move the base point to the origin, scale, rotate about Z, move to Position.</summary>
        internal Matrix3d BlockTransform
        {
            get
            {
                Point3d origin = Record?.Origin ?? Point3d.Origin;
                double f = UnitFactor;
                return Matrix3d.Displacement(Position - Point3d.Origin)
                    * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin)
                    * Matrix3d.Scaling(ScaleFactors.X * f, ScaleFactors.Y * f, ScaleFactors.Z * f)
                    * Matrix3d.Displacement(Point3d.Origin - origin);
            }
        }

        /// <summary>The block's entities (attribute definitions aside) taken through BlockTransform, and the attributes.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var pts = new List<Point3d>();
                var rec = Record;
                if (rec != null)
                    foreach (var e in rec.Entities.Where(x => !(x is AttributeDefinition)))
                    {
                        var ext = e.Bounds;
                        if (!ext.HasValue) continue;
                        var x = ext.Value;
                        x.TransformBy(BlockTransform);
                        pts.Add(x.MinPoint); pts.Add(x.MaxPoint);
                    }
                foreach (ObjectId id in AttributeCollection)
                {
                    var a = (id.Target as Entity)?.Bounds;
                    if (a.HasValue && !((AttributeReference)id.Target).Invisible) { pts.Add(a.Value.MinPoint); pts.Add(a.Value.MaxPoint); }
                }
                // With nothing to bound, this stub throws an InvalidOperationException whose
                // message names the error. AutoCAD throws Autodesk.AutoCAD.Runtime.Exception with
                // ErrorStatus.NullExtents, so a handler for that type would not catch this.
                if (pts.Count == 0) throw new InvalidOperationException("eNullExtents");
                return Extents3d.FromPoints(pts);
            }
        }
    }
}
