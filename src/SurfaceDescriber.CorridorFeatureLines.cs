/*
 * Turns Civil 3D corridor baselines and their feature lines into string arrays used as table rows.
 * BuildBaselineRow reads one baseline's alignment, profile and stations, and totals the feature
 * lines on its offset baseline, giving a ten-cell row. CollectFeatureLineLabels walks the main
 * feature lines of one baseline and filters them by code, by side and, optionally, by a region's
 * stations. It returns a nine-cell row for each feature line it keeps. FilterPointsAtStations and
 * CountNonBreakPoints serve only that method, and every object is read through the caller's open
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{
    /* ---------- Corridor baseline → DataRow ---------------- */
    internal static string[] BuildBaselineRow(Transaction tr, Corridor corridor,
                               BaseBaseline baseline,
                               string format, string suffix, int option)
    {
        // These stay empty when the baseline has no alignment, or its id does not open as an
        // Alignment, so the row still has all ten cells.
        string alignmentName = "", startStation = "", endStation = "";

        /* alignment name + stations */
        if (!baseline.AlignmentId.IsNull)
        {
            Alignment al = tr.GetObject(baseline.AlignmentId, OpenMode.ForRead) as Alignment;

            if (al != null)
            {
                alignmentName = al.Name;
                startStation = UnitConverter.FormatStation(tr, al, baseline.StartStation, format, suffix, option);
                endStation = UnitConverter.FormatStation(tr, al, baseline.EndStation, format, suffix, option);
            }
        }

        /* profile name */
        string profileName = "";
        // Only an object that opens as a Profile fills the name; otherwise cell 2 stays empty.
        if (!baseline.ProfileId.IsNull &&
            tr.GetObject(baseline.ProfileId, OpenMode.ForRead) is Profile profile)
            profileName = profile.Name;

        /* offset-level baseline + FL count */
        var offsetBaseline = (OffsetBaseline)baseline;
        // The cast above requires the baseline to be an OffsetBaseline and throws otherwise; the
        // count sums every code collection in its related feature line map.
        int flCount = 0;
        foreach (var fc in offsetBaseline.RelatedOffsetBaselineFeatureLines
                              .FeatureLineCollectionMap)
            flCount += fc.Count;

        string id = offsetBaseline.Name;

        // Cell 3 is always empty, and cell 6 is the number of stations returned by SortedStations.
        return new string[]
        {
            /*0*/ id,
            /*1*/ alignmentName,
            /*2*/ profileName,
            /*3*/ "",
            /*4*/ startStation,
            /*5*/ endStation,
            /*6*/ baseline.SortedStations().Count().ToString(),
            /*7*/ flCount.ToString(),
            /*8*/ corridor.Name,
            /*9*/ corridor.Handle.ToString()
        };
    }


    /* ---------- feature line points at the given stations ----------- */
    private static List<FeatureLinePoint> FilterPointsAtStations(Transaction tr,
                               CorridorFeatureLine featureLine,
                               double[] stations)
    {
        // A point is kept only when its station equals a requested station exactly as a double, so
        // a station that differs by rounding is dropped.
        List<FeatureLinePoint> points = new List<FeatureLinePoint>();

        foreach (FeatureLinePoint pt in featureLine.FeatureLinePoints)
        {
            if (stations.Contains(pt.Station))
                points.Add(pt);
        }

        if (points.Count == 0)
            return points;

        // A leading break point is removed so the kept run starts on a regular point.
        if (points[0].IsBreak)
            points.RemoveAt(0);

        // A single remaining point cannot span anything, so the caller gets an empty list and
        // skips the line; for example, two matches whose first is a break leave one point, which
        // yields empty.
        if (points.Count <= 1)
            return new List<FeatureLinePoint>();

        return points;
    }


    /* ---------- Baseline feature lines → rich DataRows ----------- */
    internal static Dictionary<int, KeyValuePair<string, string[]>>
        CollectFeatureLineLabels(Transaction tr, ObjectId corridorId,
           string[] codeFilter,
           int sideFilter,
           int baselineIndex,
           string stationFormat,
           string offsetFormat,
           string suffix,
           out Baseline baseline,
           out Alignment alignment,
           int stationOption, int regionIndex)
    {
        Dictionary<int, KeyValuePair<string, string[]>> dictionary1 = new Dictionary<int, KeyValuePair<string, string[]>>();
        Corridor corridor = tr.GetObject(corridorId, OpenMode.ForRead) as Corridor;

        baseline = corridor.Baselines[baselineIndex];

        // A null alignment tells the caller there is nothing to label.
        if (baseline == null || baseline.AlignmentId.IsNull)
        {
            alignment = null;                 // signal “no alignment”
            return dictionary1;
        }

        alignment = tr.GetObject(baseline.AlignmentId, OpenMode.ForRead) as Alignment;

        // A negative regionIndex means the whole feature line; an index past the region count
        // returns no rows.
        if (regionIndex >= 0 && regionIndex >= baseline.BaselineRegions.Count)
            return dictionary1;

        int idx1 = -1;

        foreach (FeatureLineCollection featureLines in baseline.MainBaselineFeatureLines
                                                          .FeatureLineCollectionMap)
        {
            foreach (CorridorFeatureLine cfl in featureLines)
            {
                // The counter advances before any filter runs, so each key is the line's position
                // across the whole map, with gaps left by skipped lines: if the third line is
                // filtered out, key 2 is absent.
                idx1++;

                // An empty code filter keeps every code.
                if (codeFilter.Length > 0)
                {
                    if ((!codeFilter.Contains(featureLines.FeatureLineCodeInfo.CodeName)))
                        continue;
                }

                // A side filter of 2 skips every line, so the result is empty.
                if (sideFilter != 2)
                {
                    List<FeatureLinePoint> fLFPoints = new List<FeatureLinePoint>();
                    if (regionIndex >= 0)
                    { fLFPoints = FilterPointsAtStations(tr, cfl, baseline.BaselineRegions[regionIndex].SortedStations()); }
                    else { fLFPoints = cfl.FeatureLinePoints.ToList(); }

                    // Lines with no points in range produce no row.
                    if ((fLFPoints.Count != 0))
                    {
                        string styleName = "";
                        ObjectId cid = cfl.StyleId;

                        if (!cid.IsNull)
                            styleName = ((FeatureLineStyle)cid.GetObject(OpenMode.ForRead)).Name;

                        string fb = UnitConverter.FormatStation(tr, alignment, fLFPoints[0].Station, stationFormat, suffix, stationOption);

                        // ---- START / END OFFSET + side ----
                        string print1 = "";            // Start
                        string print2 = "";            // End
                        int offsetSide = 0;            // 1 = right, -1 = left, 0 = on baseline
                        // The side comes from the first point's offset: -3.5 gives -1 (left), and
                        // exactly 0 gives 0.
                        try
                        {
                            double off = fLFPoints[0].Offset;                 // Start
                            print1 = off.ToString(offsetFormat, System.Globalization.CultureInfo.InvariantCulture) + suffix;

                            double ePO = fLFPoints.Last().Offset;             // End
                            print2 = ePO.ToString(offsetFormat, System.Globalization.CultureInfo.InvariantCulture) + suffix;

                            if (fLFPoints[0].Offset > 0d)
                                offsetSide = 1;
                            else if (fLFPoints[0].Offset < 0d)
                                offsetSide = -1;
                        }
                        catch
                        {
                            // Any failure while formatting leaves both offset cells blank instead
                            // of aborting the row.
                            print1 = "";
                            print2 = "";
                        }

                        // Skip if this FLRow does not match the side filter
                        if (sideFilter != 0 && offsetSide != 0 && sideFilter != offsetSide)
                            continue;

                        // The value counts break points, as the comment above the helper says, and
                        // fills cell 6.
                        int isBreakVal = CountNonBreakPoints(tr, fLFPoints);


                        /* ---- row array (9 elements) ----
             [0] = Code, [1] = StartStation, [2] = EndStation,
             [3] = StartOffset, [4] = EndOffset,
             [5] = Vertices, [6] = Breaks (int),
             [7] = Style, [8] = Baseline Name  */

                        string[] fLCells = new string[] {
                            cfl.CodeName,
                            fb,
                            UnitConverter.FormatStation(tr, alignment, fLFPoints.Last().Station, stationFormat, suffix, stationOption),
                            print1,
                            print2,
                            fLFPoints.Count.ToString(),
                            isBreakVal.ToString(),
                            styleName,
                            baseline.Name
                        };


                        // The running index is unique for each line, so Add never meets a
                        // duplicate key.
                        dictionary1.Add(idx1, new KeyValuePair<string, string[]>(cfl.CodeName, fLCells));

                    }
                }
            }

        }

        return dictionary1;
    }


    // --------------------------------------------------------------
    // Counts break-points in a FeatureLine point collection
    // --------------------------------------------------------------
    private static int CountNonBreakPoints(Transaction tr, List<FeatureLinePoint> points)
    {
        int count = 0, limit;

        // With more than two points the last one is left out of the count: five points check
        // indices 0 to 3, while two points check both.
        if (points.Count <= 2)
            limit = points.Count;
        else
            limit = points.Count - 1;

        for (int i = 0; i < limit; i++)
        {
            if (points[i].IsBreak)
                count++;
        }
        return count;
    }
}
