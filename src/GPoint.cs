/*
 * Wraps AutoCAD point arrays as named corners, four for a quad and three for a triangle, read
 * through getter properties.
 */
using Autodesk.AutoCAD.Geometry;

/// <summary>
/// 象限点
/// </summary>
internal struct QuadCorners
{
    private Point3d[] points;
    /// <summary>
    /// Keeps the caller's array itself, so later changes to it show through; fewer than four
    /// elements makes the higher corner getters throw.
    /// </summary>
    internal QuadCorners(Point3d[] points) { this.points = points; }
    public Point3d Corner0 { get { return points[0]; } }
    public Point3d Corner1 { get { return points[1]; } }
    public Point3d Corner2 { get { return points[2]; } }
    public Point3d Corner3 { get { return points[3]; } }
}

/// <summary>
/// 三角点
/// </summary>
internal struct TriangleCorners
{
    private Point3d[] points;
    /// <summary>
    /// Needs at least three points; any extra elements are ignored.
    /// </summary>
    internal TriangleCorners(Point3d[] points) { this.points = points; }
    public Point3d Vertex0 { get { return points[0]; } }
    public Point3d Vertex1 { get { return points[1]; } }
    public Point3d Vertex2 { get { return points[2]; } }
}
