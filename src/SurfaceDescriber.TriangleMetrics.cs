/*
 * Builds report data for Civil 3D surfaces: one formatted text row describing a grid volume
 * surface, an integer code classifying a surface by its kind, and per-triangle numeric metrics for
 * TIN and TIN volume surfaces. DescribeSurface reads general, grid and volume properties inside
 * the caller's transaction, writes them into a fixed-width string array and pairs it with two
 * codes, the first from GetDescriptionCode. The two Collect methods walk a surface's triangles and
 * return dictionaries keyed by a running triangle index, each holding a 19-value array with the
 * same layout. All of them return empty or partial results for a surface that is out of date.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns the status codes as the key and the row as the value. The caller must pass a surface
    /// that can be cast to GridVolumeSurface and a columnCount of at least 31, because the row is
    /// filled up to index 30.
    /// </summary>
    internal static System.Collections.Generic.KeyValuePair<int[], string[]> DescribeSurface(Transaction transaction, Surface surface, int columnCount, string numberFormat, string elevationFormat, string areaFormat, string slopeFormat, string volumeFormat, string unitSuffix)
    {
        GridVolumeSurface volumeSurface = (GridVolumeSurface)surface;
        int pointCount = 0;
        double minElevation = 0, maxElevation = 0, meanElevation = 0;
        Point2d minPoint = new Point2d(0, 0);
        Point2d maxPoint = new Point2d(0, 0);
        // General properties are read only for an up-to-date, non-stale surface. Otherwise the
        // point count stays 0, the elevations and corner points stay at zero, and the detail
        // columns below are skipped.
        if (!surface.IsOutOfDate && !surface.IsReferenceStale)
        {
            // Any failure while reading the properties is swallowed, so the row falls back to the
            // zero defaults set above.
            try
            {
                GeneralSurfaceProperties properties = surface.GetGeneralProperties();
                pointCount = properties.NumberOfPoints;
                minElevation = properties.MinimumElevation;
                meanElevation = properties.MeanElevation;
                maxElevation = properties.MaximumElevation;
                minPoint = new Autodesk.AutoCAD.Geometry.Point2d(properties.MinimumCoordinateX, properties.MinimumCoordinateY);
                maxPoint = new Autodesk.AutoCAD.Geometry.Point2d(properties.MaximumCoordinateX, properties.MaximumCoordinateY);
            }
            catch { }
        }
        // The style name stays empty when the surface has no style assigned.
        string styleName = "";
        if (surface.StyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
        {
            Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle style = transaction.GetObject(surface.StyleId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle;
            styleName = style.Name;
        }
        // Columns 0 to 3 are always filled. Columns 4 and up are written only when the surface has
        // points, so for a surface with zero points they remain null in the returned array.
        string[] row = new string[columnCount];
        row[0] = surface.Name;
        row[1] = "Grid Volume Surface";
        row[2] = styleName;
        row[3] = pointCount.ToString();
        if (pointCount > 0)
        {
            Autodesk.Civil.DatabaseServices.GridSurfaceProperties gridProperties = volumeSurface.GetGridProperties();
            Autodesk.Civil.DatabaseServices.VolumeSurfaceProperties volumeProperties = volumeSurface.GetVolumeProperties();
            int cellCount = CivilBridge.GetGridVolumeSurfaceCellCount(volumeSurface);
            ObjectId baseSurfaceId = volumeProperties.BaseSurface;
            // Base and comparison surfaces are opened only when their ids are set and not erased.
            // A missing surface, or one that is not a Surface, leaves its name column empty.
            Surface baseSurface = (baseSurfaceId.IsNull || baseSurfaceId.IsErased) ? null : baseSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            string baseSurfaceName = "";
            if (baseSurface != null)
            {
                baseSurfaceName = baseSurface.Name;
            }
            ObjectId comparisonSurfaceId = volumeProperties.ComparisonSurface;
            Surface comparisonSurface = (comparisonSurfaceId.IsNull || comparisonSurfaceId.IsErased) ? null : comparisonSurfaceId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            string comparisonSurfaceName = "";
            if (comparisonSurface != null)
            {
                comparisonSurfaceName = comparisonSurface.Name;
            }
            row[4] = cellCount.ToString();
            row[5] = surface.Lock ? "Yes" : "No";
            // Columns 6, 7, 11 and 12 are written as empty strings for this surface kind, which
            // keeps every slot between 4 and 30 non-null.
            row[6] = "";
            row[7] = "";
            row[12] = "";
            // Numbers are formatted with the invariant culture, so the decimal separator is always
            // a period whatever the user's locale. For example, 12.5 with format "0.00" and suffix
            // "m" becomes "12.50m".
            row[8] = minElevation.ToString(elevationFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[9] = meanElevation.ToString(elevationFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[10] = maxElevation.ToString(elevationFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[11] = "";
            row[13] = gridProperties.SpacingX.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[14] = gridProperties.SpacingY.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[15] = gridProperties.Orientation.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[16] = minPoint.X.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[17] = minPoint.Y.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[18] = maxPoint.X.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            row[19] = maxPoint.Y.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture) + unitSuffix;
            // The volumes and the cut and fill factors get no unit suffix. Only elevations, grid
            // spacing, orientation and the corner coordinates carry it.
            row[20] = volumeProperties.UnadjustedCutVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[21] = volumeProperties.UnadjustedFillVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[22] = volumeProperties.UnadjustedNetVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[23] = volumeProperties.CutFactor.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[24] = volumeProperties.FillFactor.ToString(numberFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[25] = volumeProperties.AdjustedCutVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[26] = volumeProperties.AdjustedFillVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[27] = volumeProperties.AdjustedNetVolume.ToString(volumeFormat, System.Globalization.CultureInfo.InvariantCulture);
            row[28] = baseSurfaceName;
            row[29] = comparisonSurfaceName;
            row[30] = surface.Handle.ToString();
        }
        // codes[0] is the alternate description code for the surface kind. codes[1] is 1 for a
        // current surface and 0 when it is out of date or its reference is stale, whether or not
        // the row was filled.
        int[] codes = new int[2];
        codes[0] = GetDescriptionCode(transaction, surface, true);
        codes[1] = 1;
        if (surface.IsOutOfDate || surface.IsReferenceStale)
        {
            codes[1] = 0;
        }
        return new System.Collections.Generic.KeyValuePair<int[], string[]>(codes, row);
    }

    /// <summary>
    /// Maps a surface to a fixed integer code, with one value when alternate is true and another
    /// when it is false. The type tests run in this order and the first match wins. A TIN surface
    /// gets its own pair only when it is current, has points and contains a corridor operation.
    /// Every other case, including a TIN surface whose properties throw, ends at the default pair 7
    /// or 32.
    /// </summary>
    internal static int GetDescriptionCode(Transaction transaction, Surface surface, bool alternate)
    {
        GridSurface gridSurface = surface as GridSurface;
        if (gridSurface != null)
        {
            return alternate ? 25 : 92;
        }
        TinVolumeSurface tinVolumeSurface = surface as TinVolumeSurface;
        if (tinVolumeSurface != null)
        {
            return alternate ? 27 : 94;
        }
        if (surface is GridVolumeSurface)
        {
            return alternate ? 26 : 93;
        }
        TinSurface tinSurface = surface as TinSurface;
        if (tinSurface != null)
        {
            try
            {
                GeneralSurfaceProperties properties = surface.GetGeneralProperties();
                if (!surface.IsOutOfDate && !tinSurface.IsReferenceStale && properties.NumberOfPoints > 0)
                {
                    // The scan stops at the first corridor operation. For example, a current TIN
                    // surface with points and one such operation returns 47 when alternate is true
                    // and 91 when it is false.
                    for (int operationIndex = 0; operationIndex < surface.Operations.Count; operationIndex++)
                    {
                        if (surface.Operations[operationIndex] is SurfaceOperationCreatedFromCorridor)
                        {
                            return alternate ? 47 : 91;
                        }
                    }
                }
            }
            catch { }
        }
        return alternate ? 7 : 32;
    }

    /// <summary>
    /// Returns one entry per triangle of a TIN volume surface. Any other surface type, or an
    /// out-of-date surface, yields an empty dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<uint, double[]> CollectVolumeFaceMetrics(Transaction transaction, Surface surface, bool includeHidden)
    {
        System.Collections.Generic.Dictionary<uint, double[]> metrics = new System.Collections.Generic.Dictionary<uint, double[]>();
        if (surface.IsOutOfDate)
        {
            return metrics;
        }
        TinVolumeSurface volumeSurface = surface as TinVolumeSurface;
        if (volumeSurface != null)
        {
            // Triangles are enumerated from the data object built by CivilBridge, and each yields
            // three corner points.
            TinSurfaceData data = CivilBridge.CreateTinSurfaceData(volumeSurface);
            // Keys start at 0 and rise by one per triangle, so they also serve as the position
            // stored in values[0].
            uint index = 0;
            foreach (TriangleCorners triangle in data)
            {
                Point3d first = triangle.Vertex0;
                Point3d second = triangle.Vertex1;
                Point3d third = triangle.Vertex2;
                Point2d firstPlan = new Point2d(first.X, first.Y);
                Point2d secondPlan = new Point2d(second.X, second.Y);
                Point2d thirdPlan = new Point2d(third.X, third.Y);
                Vector3d firstEdge = first.GetVectorTo(second);
                Vector3d secondEdge = second.GetVectorTo(third);
                Vector3d thirdEdge = third.GetVectorTo(first);
                Vector2d firstPlanEdge = firstPlan.GetVectorTo(secondPlan);
                Vector2d secondPlanEdge = secondPlan.GetVectorTo(thirdPlan);
                Vector2d thirdPlanEdge = thirdPlan.GetVectorTo(firstPlan);
                // Each grade is the rise along an edge divided by its plan length. For an edge
                // from (0,0,10) to (3,4,12), the rise is 2 and the plan length is 5, giving 0.4. A
                // zero plan length gives an infinity, which the clamp below turns into 1 or -1, or
                // NaN when the rise is also zero, which the clamp leaves unchanged.
                double firstGrade = firstEdge.Z / firstPlanEdge.Length;
                double secondGrade = secondEdge.Z / secondPlanEdge.Length;
                double thirdGrade = thirdEdge.Z / thirdPlanEdge.Length;
                // Grades are clamped to the range -1 to 1. An edge from (0,0,0) to (1,0,5) has a
                // grade of 5, which is stored as 1.
                if (firstGrade > 1) { firstGrade = 1; }
                if (secondGrade > 1) { secondGrade = 1; }
                if (thirdGrade > 1) { thirdGrade = 1; }
                if (firstGrade < -1) { firstGrade = -1; }
                if (secondGrade < -1) { secondGrade = -1; }
                if (thirdGrade < -1) { thirdGrade = -1; }
                // The layout is: the index, three edge grades, the x, y and z of the three
                // corners, three plan edge lengths, then three 3D edge lengths. Edge n runs from
                // corner n to the next corner, wrapping from the third back to the first.
                double[] values = new double[19];
                values[0] = index;
                values[1] = firstGrade;
                values[2] = secondGrade;
                values[3] = thirdGrade;
                values[4] = first.X;
                values[5] = first.Y;
                values[6] = first.Z;
                values[7] = second.X;
                values[8] = second.Y;
                values[9] = second.Z;
                values[10] = third.X;
                values[11] = third.Y;
                values[12] = third.Z;
                values[13] = firstPlanEdge.Length;
                values[14] = secondPlanEdge.Length;
                values[15] = thirdPlanEdge.Length;
                values[16] = firstEdge.Length;
                values[17] = secondEdge.Length;
                values[18] = thirdEdge.Length;
                metrics.Add(index, values);
                index++;
            }
        }
        return metrics;
    }

    /// <summary>
    /// Same output layout as CollectVolumeFaceMetrics, but for a TinSurface, whose triangles come
    /// from GetTriangles. includeHidden is passed through to that call.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<uint, double[]> CollectTriangleMetrics(Transaction transaction, Surface surface, bool includeHidden)
    {
        System.Collections.Generic.Dictionary<uint, double[]> metrics = new System.Collections.Generic.Dictionary<uint, double[]>();
        if (surface.IsOutOfDate)
        {
            return metrics;
        }
        TinSurface tinSurface = surface as TinSurface;
        if (tinSurface != null)
        {
            // A TIN surface with no triangles returns an empty dictionary before any triangle
            // collection is requested.
            if (tinSurface.Triangles.Count == 0)
            {
                return metrics;
            }
            TinSurfaceTriangleCollection triangles = tinSurface.GetTriangles(includeHidden);
            // The index advances only for triangles that are kept. Skipped triangles leave no gap,
            // so the keys run from 0 to one less than the number of valid triangles.
            uint index = 0;
            foreach (TinSurfaceTriangle triangle in triangles)
            {
                // Reading a vertex location acts as a probe. A triangle that throws on access, or
                // that reports itself invalid, is skipped instead of ending the whole collection.
                try
                {
                    Point3d probe = triangle.Vertex1.Location;
                    if (!triangle.IsValid)
                    {
                        continue;
                    }
                }
                catch
                {
                    continue;
                }
                Point3d first = triangle.Vertex1.Location;
                Point3d second = triangle.Vertex2.Location;
                Point3d third = triangle.Vertex3.Location;
                Point2d firstPlan = new Point2d(first.X, first.Y);
                Point2d secondPlan = new Point2d(second.X, second.Y);
                Point2d thirdPlan = new Point2d(third.X, third.Y);
                Vector3d firstEdge = first.GetVectorTo(second);
                Vector3d secondEdge = second.GetVectorTo(third);
                Vector3d thirdEdge = third.GetVectorTo(first);
                Vector2d firstPlanEdge = firstPlan.GetVectorTo(secondPlan);
                Vector2d secondPlanEdge = secondPlan.GetVectorTo(thirdPlan);
                Vector2d thirdPlanEdge = thirdPlan.GetVectorTo(firstPlan);
                // Grades are computed and clamped exactly as in CollectVolumeFaceMetrics, so both
                // dictionaries can be consumed by the same code.
                double firstGrade = firstEdge.Z / firstPlanEdge.Length;
                double secondGrade = secondEdge.Z / secondPlanEdge.Length;
                double thirdGrade = thirdEdge.Z / thirdPlanEdge.Length;
                if (firstGrade > 1) { firstGrade = 1; }
                if (secondGrade > 1) { secondGrade = 1; }
                if (thirdGrade > 1) { thirdGrade = 1; }
                if (firstGrade < -1) { firstGrade = -1; }
                if (secondGrade < -1) { secondGrade = -1; }
                if (thirdGrade < -1) { thirdGrade = -1; }
                double[] values = new double[19];
                values[0] = index;
                values[1] = firstGrade;
                values[2] = secondGrade;
                values[3] = thirdGrade;
                values[4] = first.X;
                values[5] = first.Y;
                values[6] = first.Z;
                values[7] = second.X;
                values[8] = second.Y;
                values[9] = second.Z;
                values[10] = third.X;
                values[11] = third.Y;
                values[12] = third.Z;
                values[13] = firstPlanEdge.Length;
                values[14] = secondPlanEdge.Length;
                values[15] = thirdPlanEdge.Length;
                values[16] = firstEdge.Length;
                values[17] = secondEdge.Length;
                values[18] = thirdEdge.Length;
                metrics.Add(index, values);
                index++;
            }
        }
        return metrics;
    }
}
