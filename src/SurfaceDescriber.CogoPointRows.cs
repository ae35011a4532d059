/*
 * Static helpers that turn Civil 3D COGO points into table rows and select, page and look up those
 * points. FormatPointFields writes one point as a 33-entry string array in a fixed column order.
 * FilterPointNumbers keeps the keys whose columns 2, 3 and 4 (easting, northing, elevation) fall
 * inside the box in PlotSettings. BuildRowMap then cuts one page from the key list it returns.
 * UpdateSurfaceBounds fills that box from a TIN or grid surface. The lookup helpers resolve point
 * numbers through the active Civil document, and ObjectId.GetObject needs an open top transaction
 * in the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Builds the row for one point; the style lookups open objects through the caller's active
    /// transaction, so one must be open. Invariant-culture formatting keeps '.' as the decimal
    /// separator whatever the user's locale.
    /// </summary>
    internal static string[] FormatPointFields(Transaction transaction, CogoPoint point, string coordinateFormat, string elevationFormat, string unitSuffix, bool skipGridValues, AngleFormat angleFormat, string angleFormatString, AngleDisplayMode displayMode)
    {
        // Stays empty for points that are not project points, so the project-version column is
        // blank rather than failing on a version that does not apply.
        string projectVersion = "";
        if (point.IsProjectPoint)
            projectVersion = point.ProjectVersion.ToString();

        string gridEasting = "";
        string gridNorthing = "";
        string longitude = "";
        string latitude = "";
        string scale = "";
        string convergence = "";

        // When grid values are skipped, all six grid and geodetic columns stay empty strings but
        // keep their positions, so the column count does not change. Scale and convergence are
        // ratios and never get the unit suffix.
        if (skipGridValues == false)
        {
            gridEasting = point.GridEasting.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix;
            gridNorthing = point.GridNorthing.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix;
            longitude = point.Longitude.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix;
            latitude = point.Latitude.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix;
            scale = point.Scale.ToString(coordinateFormat, CultureInfo.InvariantCulture);
            convergence = point.Convergence.ToString(coordinateFormat, CultureInfo.InvariantCulture);
        }

        string elevation = "";
        // A NaN elevation, meaning the point has none, gives an empty cell rather than the text
        // "NaN"; the override is handled the same way.
        if (double.IsNaN(point.Elevation) == false)
            elevation = point.Elevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
        string elevationOverride = "";
        if (double.IsNaN(point.ElevationOverride) == false)
            elevationOverride = point.ElevationOverride.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;

        string styleName = "";
        ObjectId styleId = point.StyleId;
        // A null style id leaves the name empty instead of opening an object; the same rule
        // applies to the override and both label styles below.
        if (styleId.IsNull == false)
        {
            PointStyle style = styleId.GetObject(OpenMode.ForRead) as PointStyle;
            styleName = style.Name;
        }

        string styleOverrideName = "";
        ObjectId styleOverrideId = point.StyleIdOverride;
        if (styleOverrideId.IsNull == false)
        {
            PointStyle styleOverride = styleOverrideId.GetObject(OpenMode.ForRead) as PointStyle;
            styleOverrideName = styleOverride.Name;
        }

        string labelStyleName = "";
        ObjectId labelStyleId = point.LabelStyleId;
        if (labelStyleId.IsNull == false)
        {
            LabelStyle labelStyle = labelStyleId.GetObject(OpenMode.ForRead) as LabelStyle;
            labelStyleName = labelStyle.Name;
        }

        string labelStyleOverrideName = "";
        ObjectId labelStyleOverrideId = point.LabelStyleIdOverride;
        if (labelStyleOverrideId.IsNull == false)
        {
            LabelStyle labelStyleOverride = labelStyleOverrideId.GetObject(OpenMode.ForRead) as LabelStyle;
            labelStyleOverrideName = labelStyleOverride.Name;
        }

        string markerRotation = "";
        // In degrees-minutes-seconds mode the converted angle goes through a second conversion that returns the
        // text directly. Any other mode formats the number with angleFormatString.
        if (displayMode == AngleDisplayMode.DegreesMinutesSeconds)
            markerRotation = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(point.MarkerRotation, angleFormat), angleFormatString);
        else
            markerRotation = UnitConverter.ConvertAngle(point.MarkerRotation, angleFormat).ToString(angleFormatString, CultureInfo.InvariantCulture);

        // Label rotation follows the same two formatting paths as marker rotation, chosen by the
        // same display mode.
        string labelRotation = "";
        if (displayMode == AngleDisplayMode.DegreesMinutesSeconds)
            labelRotation = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(point.LabelRotation, angleFormat), angleFormatString);
        else
            labelRotation = UnitConverter.ConvertAngle(point.LabelRotation, angleFormat).ToString(angleFormatString, CultureInfo.InvariantCulture);

        // Column order is fixed: 0 number, 1 name, 2 easting, 3 northing, 4 elevation, 5 elevation
        // override, then descriptions, grid values at 11 to 16, style names at 17 to 20, layer,
        // project version, scales, the two rotations, five Yes/No flags and the handle at 32.
        // FilterPointNumbers reads columns 2 to 4 by position, so reordering breaks filtering.
        string[] fields = new string[] { point.PointNumber.ToString(), point.PointName.ToString(),
                                          point.Easting.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                                          point.Northing.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                                          elevation, elevationOverride,
                                          point.RawDescription.ToString(), point.FullDescription.ToString(),
                                          point.DescriptionFormat.ToString(), point.RawDescriptionOverride.ToString(),
                                          point.FullDescriptionOverride.ToString(),
                                          gridEasting, gridNorthing, longitude, latitude, scale, convergence,
                                          styleName, styleOverrideName, labelStyleName, labelStyleOverrideName,
                                          point.Layer, projectVersion,
                                          point.ScaleXY.ToString(coordinateFormat, CultureInfo.InvariantCulture),
                                          point.ScaleZ.ToString(coordinateFormat, CultureInfo.InvariantCulture),
                                          markerRotation, labelRotation,
                                          point.IsCheckedOut ? "Yes" : "No",
                                          point.IsLocked ? "Yes" : "No",
                                          point.IsMovable ? "Yes" : "No",
                                          point.IsProjectPoint ? "Yes" : "No",
                                          point.IsSurveyPoint ? "Yes" : "No",
                                          point.Handle.ToString() };
        return fields;
    }

    /// <summary>
    /// Returns the slice of rows for one zero-based page, taking keys in the order the key list
    /// gives. Every key in the slice must exist in rows, or the lookup throws. The keys must also
    /// be distinct, or Add throws.
    /// </summary>
    internal static Dictionary<uint, string[]> BuildRowMap(int pageSize, int pageIndex, Dictionary<uint, string[]> rows, List<uint> keys, string p, string t, string v)
    {
        int count = default(int);
        int end = default(int);
        int start = default(int);
        Dictionary<uint, string[]> page = new Dictionary<uint, string[]>();

        //Apply pagination to dictionary.
        start = pageIndex * pageSize + 1;
        count = keys.Count;
        end = (pageIndex + 1) * pageSize;

        // Example: pageSize 10 and pageIndex 2 give start 21 and end 30, so indices 20 to 29 are
        // read. With only 25 keys, end is clamped to 25 and five rows are returned. A page past
        // the end makes start - 1 at least end, so the result is empty.
        if (end > count)
            end = count;

        for (int index = start - 1; index < end; index++)
        {
            string[] row = rows[keys[index]];
            page.Add(keys[index], row);
        }
        return page;
    }

    /// <summary>
    /// Returns locations in input order. A number that does not resolve to a CogoPoint is skipped,
    /// so the result can be shorter than the input and positions may no longer match it.
    /// </summary>
    internal static List<Point3d> GetPointLocations(Transaction transaction, List<uint> pointNumbers)
    {
        ObjectId pointId = default(ObjectId);
        CogoPoint point = default(CogoPoint);
        List<Point3d> locations = new List<Point3d>();

        foreach (uint number in pointNumbers)
        {
            pointId = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(number);
            point = pointId.GetObject(OpenMode.ForRead) as CogoPoint;

            if (point == null)
                continue;

            locations.Add(point.Location);
        }
        return locations;
    }

    /// <summary>
    /// Resolves numbers to ids without opening the objects, so the list always has the same length
    /// and order as the input.
    /// </summary>
    internal static List<ObjectId> GetPointObjectIds(Transaction transaction, List<uint> pointNumbers)
    {
        List<ObjectId> ids = new List<ObjectId>();

        foreach (uint number in pointNumbers)
        {
            ObjectId id = CivilApplication.ActiveDocument.CogoPoints.GetPointByPointNumber(number);
            ids.Add(id);
        }
        return ids;
    }

    /// <summary>
    /// Locks the active document and runs its own transaction, so it needs no caller transaction.
    /// Returns 0 when the id is not a point group. The early return leaves the transaction
    /// uncommitted, and disposing it aborts it.
    /// </summary>
    internal static int CountGroupPoints(ObjectId pointGroupId)
    {
        int count = 0;
        var doc = Application.DocumentManager.MdiActiveDocument;

        using (doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                PointGroup group = trans.GetObject(pointGroupId, OpenMode.ForRead) as PointGroup;
                if (group == null)
                    return count;

                uint[] pointNumbers = group.GetPointNumbers();
                List<ObjectId> ids = GetPointObjectIds(trans, pointNumbers.ToList());
                count = ids.Count;
                // Puts the group's points into the implied selection, so the count returned
                // matches what ends up selected.
                EntityStyler.SetImpliedSelection(trans, ids);
                trans.Commit();
            }
        }
        return count;
    }

    /// <summary>
    /// The XY test runs only when IsEnabled is set, and the Z test only when IsVisible is set.
    /// Bounds are inclusive. Example: with Origin.X 0 and UpperBound.X 100, an easting of 150 drops
    /// the row while 100 keeps it.
    /// </summary>
    internal static List<uint> FilterPointNumbers(Dictionary<uint, string[]> rows, bool sort, PlotSettings settings)
    {
        double easting = default(double);
        double northing = default(double);
        double elevation = default(double);
        List<uint> numbers = new List<uint>();

        foreach (var row in rows)
        {
            if (settings.IsEnabled)
            {
                // If either coordinate text fails to parse, for example an empty cell, the XY test
                // is skipped and the row is kept; an elevation that fails to parse below is
                // treated the same way.
                if (double.TryParse(row.Value[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out easting) && double.TryParse(row.Value[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out northing))
                {
                    if (easting < settings.Origin.X)
                        continue;
                    if (easting > settings.UpperBound.X)
                        continue;
                    if (northing < settings.Origin.Y)
                        continue;
                    if (northing > settings.UpperBound.Y)
                        continue;
                }
            }
            if (settings.IsVisible)
            {
                if (double.TryParse(row.Value[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out elevation))
                {
                    if (elevation < settings.Origin.Z)
                        continue;
                    if (elevation > settings.UpperBound.Z)
                        continue;
                }
            }
            numbers.Add(row.Key);
        }
        // Sorting gives ascending point numbers; without it the order is the dictionary's
        // enumeration order.
        if (sort)
        {
            numbers.Sort();
        }
        return numbers;
    }

    internal static void UpdateSurfaceBounds(Transaction transaction, Surface surface, PlotSettings settings)
    {
        // Defaults are set first, so an out-of-date or stale surface, or any other type of
        // surface, leaves the settings at their defaults.
        settings.InitializeDefaults();

        if (surface is TinSurface)
        {
            TinSurface tinSurface = (TinSurface)surface;
            try
            {
                if (surface.IsOutOfDate == false)
                    if (tinSurface.IsReferenceStale == false)
                    {
                        GeneralSurfaceProperties props = surface.GetGeneralProperties();
                        settings.Origin = new Point3d(props.MinimumCoordinateX,
                                    props.MinimumCoordinateY,
                                    props.MinimumElevation);
                        settings.UpperBound = new Point3d(props.MaximumCoordinateX,
                                    props.MaximumCoordinateY,
                                    props.MaximumElevation);

                        TerrainSurfaceProperties terrainProperties = tinSurface.GetTerrainProperties();

                        // Both PlotSize and PlotOrigin receive the same point: X is the minimum
                        // grade or slope and Y is the maximum.
                        settings.PlotSize = settings.PlotOrigin = new Point2d(
                            terrainProperties.MinimumGradeOrSlope, terrainProperties.MaximumGradeOrSlope);
                    }
            }
            catch
            {
            }
        }

        // Same steps as the TIN branch, except UpperBound is assigned before Origin. The empty
        // catch keeps whatever was assigned before an exception, so if GetTerrainProperties
        // throws, the bounds are updated but the plot fields keep their defaults.
        if (surface is GridSurface)
        {
            var gridSurface = (GridSurface)surface;
            try
            {
                if (!surface.IsOutOfDate)
                    if (!gridSurface.IsReferenceStale)
                    {
                        var generalProperties = surface.GetGeneralProperties();
                        settings.UpperBound = new Point3d(generalProperties.MaximumCoordinateX,
                                    generalProperties.MaximumCoordinateY,
                                    generalProperties.MaximumElevation);
                        settings.Origin = new Point3d(generalProperties.MinimumCoordinateX,
                                    generalProperties.MinimumCoordinateY,
                                    generalProperties.MinimumElevation);
                        TerrainSurfaceProperties terrainProperties = gridSurface.GetTerrainProperties();
                        settings.PlotSize = settings.PlotOrigin = new Point2d(
                            terrainProperties.MinimumGradeOrSlope, terrainProperties.MaximumGradeOrSlope);
                    }
            }
            catch
            {
            }
        }
    }
}
