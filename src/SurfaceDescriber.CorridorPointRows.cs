/*
 * Builds text rows for report tables from Civil 3D objects read through the caller's transaction.
 * The rows come from corridor feature-line points, corridor baseline stations, point-group
 * properties and the points in a point group. The corridor methods fill the same eleven columns:
 * row number, station, X, Y, Z, offset, angle, baseline, region, assembly and code. The
 * station-based rows leave region and code blank and fix offset at zero. Numbers are formatted
 * with the invariant culture, so the caller's format strings alone decide digits and separators,
 * and each length value gets unitSuffix appended.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System.Linq;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns one row per point of a single feature line, chosen by featureLineIndex on one
    /// baseline. A regionIndex of zero or more keeps only the points at that region's stations; a
    /// negative one keeps every point of the line. Each key is a new int[] array, and arrays
    /// compare by reference, so callers read the entries by enumerating them, not by building an
    /// equal key.
    /// </summary>
    internal static Dictionary<int[], string[]> GetCorridorRegionRows(Transaction tr, ObjectId corridorId, int baselineIndex, string stationFormat,
        string coordinateFormat, string elevationFormat, string unitSuffix, int featureLineIndex, bool limitStations, double startStation, double endStation, int stationPrecision,
        AngleFormat angleFormat, string angleNumberFormat, AngleDisplayMode angleDisplay, int regionIndex)
    {
        var rows = new Dictionary<int[], string[]>();
        var corridor = tr.GetObject(corridorId, OpenMode.ForRead) as Corridor;
        var baseline = corridor.Baselines[baselineIndex];
        if (baseline == null) return rows;
        // A region index past the end yields an empty result instead of throwing on the region
        // lookup below.
        if (regionIndex >= baseline.BaselineRegions.Count) return rows;
        if (baseline.AlignmentId.IsNull) return rows;
        var alignment = tr.GetObject(baseline.AlignmentId, OpenMode.ForRead) as Alignment;
        // Starting at -1 makes the first line seen index 0. The count runs on across every
        // collection in the map, so the index is flat: with collections of 3 and 2 lines, index 4
        // is the second line of the second collection.
        var featureLineCounter = -1;
        foreach (FeatureLineCollection collection in baseline.MainBaselineFeatureLines.FeatureLineCollectionMap)
        {
            foreach (CorridorFeatureLine featureLine in collection)
            {
                featureLineCounter++;
                if (featureLineCounter != featureLineIndex)
                    continue;

                List<FeatureLinePoint> points = regionIndex >= 0 ? FilterPointsAtStations(tr, featureLine, baseline.BaselineRegions[regionIndex].SortedStations()) : featureLine.FeatureLinePoints.ToList();
                // A filter that leaves no points skips the line, so it adds no rows.
                if (points.Count <= 0) continue;
                // Holds how many break points came before the current point. It becomes the second
                // part of each key, which tells the caller which segment a point falls in.
                int breakCount = 0;
                int pointIndex = 0;
                while (pointIndex < points.Count)
                {
                    FeatureLinePoint point = points[pointIndex];
                    var angleText = "";
                    var offsetText = "";
                    // The offset is set only after the direction lookup succeeds. If that lookup
                    // throws, both offset and angle stay empty and the row is still written.
                    try
                    {
                        var direction = baseline.GetDirectionAtStation(point.Station);
                        offsetText = point.Offset.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix;
                        // A zero-length direction has no angle, so the angle cell stays blank.
                        if (direction.Length > 0)
                        {
                            // Direction angle anticlockwise from the X axis, as ConvertAngle takes it.
                            var angle = Math.Atan2(direction.Y, direction.X);
                            angleText = angleDisplay == AngleDisplayMode.Decimal
                                ? UnitConverter.ConvertAngle(angle, angleFormat).ToString(angleNumberFormat, CultureInfo.InvariantCulture)
                                : UnitConverter.FormatAngle(UnitConverter.ConvertAngle(angle, angleFormat), angleNumberFormat);
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    var assemblyName = "";
                    // In region mode every point takes the region's assembly. Otherwise the
                    // assembly applied at the point's own station is used, and any failure leaves
                    // the name blank.
                    if (regionIndex >= 0)
                    {
                        var assemblyId = baseline.BaselineRegions[regionIndex].AssemblyId;
                        if (!assemblyId.IsNull)
                        {
                            var regionAssembly = tr.GetObject(assemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;
                            assemblyName = regionAssembly.Name;
                        }
                    }
                    else
                    {
                        try
                        {
                            var appliedAssembly = baseline.GetAppliedAssemblyAtStation(point.Station);
                            var stationAssembly = tr.GetObject(appliedAssembly.AssemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;
                            if (stationAssembly != null)
                                assemblyName = stationAssembly.Name;
                        }
                        catch
                        {
                            // ignored
                        }
                    }

                    var baselineName = "";
                    baselineName = baseline.Name;
                    var regionName = "";
                    if (regionIndex >= 0)
                    {
                        regionName = baseline.BaselineRegions[regionIndex].Name;
                    }

                    // Column order must stay in step with GetBaselineStationRows and with whatever
                    // reads these rows. The row number is 1-based, while the key keeps the 0-based
                    // index.
                    string[] row = {
                        (pointIndex + 1).ToString(),
                        UnitConverter.FormatStation(tr, alignment, point.Station, stationFormat, unitSuffix, stationPrecision),
                        point.XYZ.X.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                        point.XYZ.Y.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                        point.XYZ.Z.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix,
                        offsetText,
                        angleText,
                        baselineName, regionName,
                        assemblyName,
                        featureLine.CodeName
                    };
                    // Breaks are counted after the row is added, so a break point belongs to the
                    // segment before it. If point 1 of 4 is a break, the keys are {0,0}, {1,0},
                    // {2,1} and {3,1}.
                    rows.Add(new[] { pointIndex, breakCount }, row);
                    if (point.IsBreak)
                        breakCount++;
                    pointIndex++;
                }
            }
        }
        return rows;
    }

    /// <summary>
    /// Returns one row per station from SortedStations on the baseline, keyed by the station value.
    /// Dictionary.Add throws on a repeated key, so that list must not repeat a station.
    /// </summary>
    internal static Dictionary<double, string[]> GetBaselineStationRows(Transaction tr, ObjectId corridorId, int baselineIndex, string stationFormat,
        string coordinateFormat, string elevationFormat, string unitSuffix, bool limitStations, double startStation, double endStation, int stationPrecision, AngleFormat angleFormat, string angleNumberFormat, AngleDisplayMode angleDisplay)
    {
        var rows = new Dictionary<double, string[]>();
        var corridor = tr.GetObject(corridorId, OpenMode.ForRead) as Corridor;
        Baseline baseline = corridor.Baselines[baselineIndex];
        if (baseline.AlignmentId.IsNull) return rows;
        double[] stations = baseline.SortedStations();
        Alignment alignment = tr.GetObject(baseline.AlignmentId, OpenMode.ForRead) as Alignment;
        int rowNumber = 0;
        foreach (var station in stations)
        {
            rowNumber++;
            // Packs the station with zero offset and zero elevation into the point that
            // StationOffsetElevationToXYZ converts, giving the location on the baseline itself.
            var stationPoint = new Point3d(station, 0, 0);
            var location = baseline.StationOffsetElevationToXYZ(stationPoint);
            var direction = baseline.GetDirectionAtStation(station);
            var appliedAssembly = baseline.GetAppliedAssemblyAtStation(station);
            var angleText = "";
            if (direction.Length > 0)
            {
                double angle = Math.Atan2(direction.Y, direction.X);
                angleText = angleDisplay == AngleDisplayMode.Decimal
                    ? UnitConverter.ConvertAngle(angle, angleFormat).ToString(angleNumberFormat, CultureInfo.InvariantCulture)
                    : UnitConverter.FormatAngle(UnitConverter.ConvertAngle(angle, angleFormat), angleNumberFormat);
            }

            var assemblyName = "";
            // Unlike the feature-line method, this lookup has no try block, so a failure here ends
            // the whole call.
            var assembly = tr.GetObject(appliedAssembly.AssemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly;
            if (assembly != null)
            {
                assemblyName = assembly.Name;
            }

            var baselineName = baseline.Name;
            // Every row lies on the baseline, so its offset is written as zero in the coordinate
            // format.
            var offset = 0d;
            string[] row =
            {
                rowNumber.ToString(), UnitConverter.FormatStation(tr, alignment, station, stationFormat, unitSuffix, stationPrecision),
                location.X.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                location.Y.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                location.Z.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix,
                offset.ToString(coordinateFormat, CultureInfo.InvariantCulture) + unitSuffix,
                angleText,
                baselineName, "", assemblyName, ""
            };
            rows.Add(station, row);
        }
        return rows;
    }

    /// <summary>
    /// Resets the given settings through InitializeDefaults; no other step runs here.
    /// </summary>
    internal static void ApplyPointGroupFilter(Transaction tr, PointGroup group, PlotSettings settings)
    {
        settings.InitializeDefaults();
    }

    /// <summary>
    /// Returns eleven strings for a point group: name, point count, classification, lock state,
    /// point style, style override, label style, label override, raw-description override,
    /// elevation override and handle. The out parameter is assigned before the type check, so it is
    /// null whenever an empty array comes back.
    /// </summary>
    internal static string[] GetPointGroupDetails(Transaction tr, ObjectId groupId, out PointGroup group, string format)
    {
        group = tr.GetObject(groupId, OpenMode.ForRead) as PointGroup;
        if (group == null) return new string[0];
        string styleName = "";
        // A null style ID leaves the name blank instead of opening an object.
        ObjectId styleId = group.PointStyleId;
        if (!styleId.IsNull)
        {
            var style = styleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;
            styleName = style.Name;
        }

        var labelStyleName = "";
        ObjectId labelStyleId = group.PointLabelStyleId;
        if (!labelStyleId.IsNull)
        {
            var labelStyle = labelStyleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.LabelStyle;
            labelStyleName = labelStyle.Name;
        }

        // Boolean flags are written as the fixed words Yes and No.
        string[] details = {
            group.Name, group.PointsCount.ToString(), group.UDPClassificationName.ToString(),
            (group.IsLocked ? "Yes" : "No"),
            styleName, (group.IsPointStyleOverridden ? "Yes" : "No"),
            labelStyleName, (group.IsPointLabelStyleOverridden ? "Yes" : "No"),
            (group.IsRawDescriptionOverridden ? "Yes" : "No"),
            (group.IsElevationOverridden ? "Yes" : "No"), group.Handle.ToString()
        };
        return details;
    }

    /// <summary>
    /// Returns formatted fields for each point in the group, keyed by point number, with the text
    /// built by FormatPointFields.
    /// </summary>
    internal static Dictionary<uint, string[]> GetPointGroupPointRows(Transaction tr, ObjectId groupId, string coordinateFormat,
        string elevationFormat,
        string unitSuffix, bool includeExtras, AngleFormat angleFormat, string angleNumberFormat, AngleDisplayMode angleDisplay)
    {
        var rows = new Dictionary<uint, string[]>();
        var group = tr.GetObject(groupId, OpenMode.ForRead) as PointGroup;
        if (group == null) return rows;
        uint[] pointNumbers = group.GetPointNumbers();
        // Point numbers are resolved through the active document's point collection, not through
        // the database tied to tr.
        var civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
        foreach (var pointNumber in pointNumbers)
        {
            var pointId = civilDocument.CogoPoints.GetPointByPointNumber(pointNumber);
            var point = pointId.GetObject(OpenMode.ForRead) as CogoPoint;
            // An ID that does not open as a CogoPoint is skipped, so the result can hold fewer
            // entries than the group reports.
            if (point != null)
            {
                string[] fields = FormatPointFields(tr, point, coordinateFormat, elevationFormat, unitSuffix, includeExtras, angleFormat, angleNumberFormat, angleDisplay);
                rows.Add(point.PointNumber, fields);
            }
        }
        return rows;
    }
}
