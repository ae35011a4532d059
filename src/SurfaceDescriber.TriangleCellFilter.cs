/*
 * Turns Civil 3D grid and grid-volume surfaces into rows of doubles keyed by a face number, and
 * filters such rows against plot settings to choose which keys to keep. The two Collect methods
 * read cells only from an up-to-date surface of the expected kind. They number the cells from zero
 * in enumeration order and hand each cell's four corners to BuildCellRow, which stores edge grades
 * and coordinates. SelectIdsCrossingBounds reads that 17-value layout, while FilterPointNumbers
 * reads a 16-value layout with three vertices: slopes at 1–3, vertices at 4–12 and extra values at
 * 13–15. Each filter applies only the checks whose setting flag is set and returns the surviving
 * keys, sorted on request.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;

internal sealed partial class SurfaceDescriber
{

    /// <summary>
    /// A row is kept only if it passes every enabled check. The XY and Z checks need all three
    /// vertices inside the box. The value-range and slope checks keep the row if any one of its
    /// three values falls inside the interval. With no flag set, every key is returned.
    /// </summary>
    internal static List<uint> FilterPointNumbers(Dictionary<uint, double[]> triData, bool sortResults, PlotSettings settings)
    {
        List<uint> output = new List<uint>();

        foreach (var kvp in triData)
        {
            // The box runs from Origin (minimum) to UpperBound (maximum), and the bounds are
            // inclusive, so a vertex lying exactly on one passes.
            Point3d min = settings.Origin;
            Point3d max = settings.UpperBound;

            // XY Check
            if (settings.IsEnabled)
                if (kvp.Value[4] < min.X ||
                    kvp.Value[7] < min.X ||
                    kvp.Value[10] < min.X ||
                    kvp.Value[4] > max.X ||
                    kvp.Value[7] > max.X ||
                    kvp.Value[10] > max.X ||
                    kvp.Value[5] < min.Y ||
                    kvp.Value[8] < min.Y ||
                    kvp.Value[11] < min.Y ||
                    kvp.Value[5] > max.Y ||
                    kvp.Value[8] > max.Y ||
                    kvp.Value[11] > max.Y)
                    continue;

            // Z Check
            if (settings.IsVisible)
                if (kvp.Value[6] < min.Z ||
                    kvp.Value[9] < min.Z ||
                    kvp.Value[12] < min.Z ||
                    kvp.Value[6] > max.Z ||
                    kvp.Value[9] > max.Z ||
                    kvp.Value[12] > max.Z)
                    continue;

            // Range check: skipped when all three values lie outside the range
            if (settings.IsModified)
            {
                // The ViewCenter point is used as a numeric interval, with X as its lower end and
                // Y as its upper end. For example, with low 2 and high 5, values 1, 6 and 3 keep
                // the row because 3 lies inside.
                Point2d range = settings.ViewCenter;
                double low = range.X;
                double high = range.Y;

                if ((kvp.Value[13] < low || kvp.Value[13] > high) &&
                    (kvp.Value[14] < low || kvp.Value[14] > high) &&
                    (kvp.Value[15] < low || kvp.Value[15] > high))
                    continue;
            }

            // Slope check: skipped when all three slopes lie outside the range
            if (settings.IsLocked)
            {
                // Slopes are compared by magnitude, so -0.4 and 0.4 both pass a 0.3..0.5 range.
                double slope1 = Math.Abs(kvp.Value[1]);
                double slope2 = Math.Abs(kvp.Value[2]);
                double slope3 = Math.Abs(kvp.Value[3]);

                // PlotOrigin is read as an interval in the same way, with X as the low end and Y
                // as the high end.
                Point2d slopeRange = settings.PlotOrigin;
                double low = slopeRange.X;
                double high = slopeRange.Y;

                if ((slope1 < low || slope1 > high) &&
                    (slope2 < low || slope2 > high) &&
                    (slope3 < low || slope3 > high))
                    continue;
            }

            output.Add(kvp.Key);
        }

        // Without sorting, the output follows dictionary enumeration order, not key order.
        if (sortResults)
            output.Sort();

        return output;
    }

    /// <summary>
    /// Works on rows from BuildCellRow, with grades at 1–4 and corner X, Y, Z triples at 5–7, 8–10,
    /// 11–13 and 14–16. Where the XY and Z checks are on, a cell is kept only if all four corners
    /// lie inside the box. With IsLocked, at least one absolute grade must also lie in the
    /// PlotOrigin interval.
    /// </summary>
    internal static List<uint> SelectIdsCrossingBounds(Dictionary<uint, double[]> triData, bool sortResults, PlotSettings settings)
    {
        List<uint> output = new List<uint>();

        foreach (var kvp in triData)
        {
            Point3d min = settings.Origin;
            Point3d max = settings.UpperBound;

            // XY Check
            if (settings.IsEnabled)
                if (kvp.Value[5] < min.X ||
                    kvp.Value[8] < min.X ||
                    kvp.Value[11] < min.X ||
                    kvp.Value[14] < min.X ||
                    kvp.Value[5] > max.X ||
                    kvp.Value[8] > max.X ||
                    kvp.Value[11] > max.X ||
                    kvp.Value[14] > max.X ||
                    kvp.Value[6] < min.Y ||
                    kvp.Value[9] < min.Y ||
                    kvp.Value[12] < min.Y ||
                    kvp.Value[15] < min.Y ||
                    kvp.Value[6] > max.Y ||
                    kvp.Value[9] > max.Y ||
                    kvp.Value[12] > max.Y ||
                    kvp.Value[15] > max.Y)
                    continue;

            // Z Check
            if (settings.IsVisible)
            {
                // The Z values sit at 7, 10, 13 and 16, the third entry of each corner triple.
                var minimumZ = min.Z;
                var maximumZ = max.Z;
                var p1z = kvp.Value[7];
                var p2z = kvp.Value[10];
                var p3z = kvp.Value[13];
                var p4z = kvp.Value[16];

                if (p1z < minimumZ || p2z < minimumZ ||
                    p3z < minimumZ || p4z < minimumZ ||
                    p1z > maximumZ || p2z > maximumZ ||
                    p3z > maximumZ || p4z > maximumZ)
                    continue;
            }

            // Slope check: skipped when all four slopes lie outside the range
            if (settings.IsLocked)
            {
                double slope1 = Math.Abs(kvp.Value[1]);
                double slope2 = Math.Abs(kvp.Value[2]);
                double slope3 = Math.Abs(kvp.Value[3]);
                double slope4 = Math.Abs(kvp.Value[4]);

                Point2d slopeRange = settings.PlotOrigin;
                double low = slopeRange.X;
                double high = slopeRange.Y;

                // With low 0.1 and high 0.3, grades 0.5, -0.2, 0.9 and 0 keep the cell because
                // |-0.2| = 0.2 lies inside.
                if ((slope1 < low || slope1 > high) &&
                    (slope2 < low || slope2 > high) &&
                    (slope3 < low || slope3 > high) &&
                    (slope4 < low || slope4 > high))
                    continue;
            }

            output.Add(kvp.Key);
        }

        if (sortResults)
            output.Sort();

        return output;
    }

    /// <summary>
    /// Returns an empty dictionary when the surface is not a GridVolumeSurface. Otherwise each face
    /// from CivilBridge.CreateGridSurfaceData becomes a row keyed by its zero-based position.
    /// </summary>
    internal static Dictionary<uint, double[]> CollectVolumeSurfaceData(Transaction tr, Autodesk.Civil.DatabaseServices.Surface surface, bool extents)
    {
        // Surfaces that need a rebuild are not read.
        System.Collections.Generic.Dictionary<uint, double[]> output = new Dictionary<uint, double[]>();
        bool modified = surface.IsOutOfDate;

        if (modified)
        {
            return output;
        }

        GridVolumeSurface cGridVolumeSurface = surface as GridVolumeSurface;
        if (cGridVolumeSurface == null)
        {
            return output;
        }

        FaceCollection collection = CivilBridge.CreateGridSurfaceData(cGridVolumeSurface);

        uint fid = 0x0; // Face ID
        foreach (QuadCorners o in collection)
        {
            // The corners are reordered 2, 3, 1, 0 into p1..p4. This sets the walk order
            // BuildCellRow uses for the four edge grades and the order of the corner triples in
            // the row.
            Point3d p1 = o.Corner2;
            Point3d p2 = o.Corner3;
            Point3d p3 = o.Corner1;
            Point3d p4 = o.Corner0;

            // Dictionary.Add throws on a duplicate key; fid is incremented after each face, so the
            // keys stay unique.
            output.Add(fid, BuildCellRow(fid, p1, p2, p3, p4));
            fid++;
        }

        return output;
    }

    /// <summary>
    /// Builds rows the same way for a GridSurface. A surface with no cells returns empty before
    /// GetCells is called, and extents is passed through to GetCells.
    /// </summary>
    internal static Dictionary<uint, double[]> CollectGridSurfaceData(Transaction tr, Autodesk.Civil.DatabaseServices.Surface surface, bool extents)
    {
        // Surfaces that need a rebuild are not read.
        System.Collections.Generic.Dictionary<uint, double[]> output = new Dictionary<uint, double[]>();
        bool modified = surface.IsOutOfDate;

        if (modified)
        {
            return output;
        }

        GridSurface gridSurface;
        gridSurface = surface as GridSurface;
        if (gridSurface == null)
        {
            return output;
        }

        if (gridSurface.Cells.Count == 0)
        {
            return output;
        }

        var collection = gridSurface.GetCells(extents);

        uint fid = 0x0;// Face ID
        foreach (GridSurfaceCell o in collection)
        {
            // The corners go top-left, top-right, bottom-right, bottom-left, so the four edges
            // traced by BuildCellRow follow the cell boundary in order.
            Point3d p1 = o.TopLeftVertex.Location;
            Point3d p2 = o.TopRightVertex.Location;
            Point3d p3 = o.BottomRightVertex.Location;
            Point3d p4 = o.BottomLeftVertex.Location;

            output.Add(fid, BuildCellRow(fid, p1, p2, p3, p4));
            fid++;
        }
        return output;
    }

    // Row layout: id, four edge grades (clamped to -1..1), then the four corners as X, Y, Z.
    private static double[] BuildCellRow(uint fid, Point3d p1, Point3d p2, Point3d p3, Point3d p4)
    {
        Point2d q1 = new Point2d(p1.X, p1.Y);
        Point2d q2 = new Point2d(p2.X, p2.Y);
        Point2d q3 = new Point2d(p3.X, p3.Y);
        Point2d q4 = new Point2d(p4.X, p4.Y);

        // Each grade is the rise from one corner to the next divided by their horizontal distance.
        // For example, p1 (0,0,1) to p2 (10,0,6) gives 5 / 10 = 0.5. The edges run p1→p2→p3→p4→p1,
        // closing the loop.
        var p1p2 = p1.GetVectorTo(p2).Z / q1.GetVectorTo(q2).Length;
        var p2p3 = p2.GetVectorTo(p3).Z / q2.GetVectorTo(q3).Length;
        var p3p4 = p3.GetVectorTo(p4).Z / q3.GetVectorTo(q4).Length;
        var p4p1 = p4.GetVectorTo(p1).Z / q4.GetVectorTo(q1).Length;

        // Grades steeper than 1:1 are capped, so a rise of 20 over 10 is stored as 1. Corners with
        // the same XY give a zero divisor. A nonzero rise then gives infinity, which these caps
        // turn into ±1, while a zero rise gives NaN, which none of these comparisons change.
        if (p1p2 > 1)
            p1p2 = 1;
        if (p2p3 > 1)
            p2p3 = 1;
        if (p3p4 > 1)
            p3p4 = 1;
        if (p4p1 > 1)
            p4p1 = 1;

        if (p1p2 < -1)
            p1p2 = -1;
        if (p2p3 < -1)
            p2p3 = -1;
        if (p3p4 < -1)
            p3p4 = -1;
        if (p4p1 < -1)
            p4p1 = -1;

        // The entry order here must match the indices SelectIdsCrossingBounds reads; moving an
        // entry shifts every check that follows it.
        return new Double[]
        {
            (double)fid,

            p1p2,
            p2p3,
            p3p4,
            p4p1,

            p1.X,
            p1.Y,
            p1.Z,

            p2.X,
            p2.Y,
            p2.Z,

            p3.X,
            p3.Y,
            p3.Z,

            p4.X,
            p4.Y,
            p4.Z,
        };
    }
}
