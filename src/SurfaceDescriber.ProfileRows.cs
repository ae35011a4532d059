/*
 * Turns a profile and the stations along an alignment into rows of formatted text. BuildProfileRow
 * reads one profile and returns a fixed-order array of summary fields. BuildProfileRows calls
 * CalculateStations twice. The first call uses the caller's options and chooses which stations get
 * rows. The second uses fixed options, fills listV and marks where profile entities end. Each
 * chosen station is then formatted. When EG is set, the row is compared against either a surface
 * or the alignment and profile that GetAlignmentOf and GetProfileOf find. Every object is opened
 * ForRead through the caller's transaction, so it must stay open during the calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using Profile = Autodesk.Civil.DatabaseServices.Profile;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Builds one summary row for a profile on alignment a and also hands the opened profile back
    /// through pro.
    /// </summary>
    internal static string[] BuildProfileRow(Transaction t, Alignment a, ObjectId profileId, string stationFormat, string distanceFormat, string elevationFormat, string gradeFormat, string unitSuffix, out Profile pro, int units)
    {
        // pro is assigned even on failure; if the id is not a Profile, the caller gets null and an
        // empty array.
        pro = t.GetObject(profileId, OpenMode.ForRead) as Profile;
        if (pro == null) return new string[0];

        // Holds the always-empty column at index 11 so the later columns keep their positions.
        String reserved = "";

        // The site name comes from the alignment, not the profile, and stays empty when the
        // alignment has no site.
        String siteName = "";
        ObjectId sID = a.SiteId;
        if (sID != ObjectId.Null)
        {
            Autodesk.Civil.DatabaseServices.Site so = t.GetObject(sID, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site;
            if (so != null)
                siteName = so.Name;
        }

        string startStation;
        // The stations are compared after rounding to 6 decimals. For example, 100.0000004 and
        // 100.0000001 both round to 100.0, so the alignment's own start station is printed.
        if (System.Math.Round(pro.StartingStation, 6) != System.Math.Round(a.StartingStation, 6))
            startStation = UnitConverter.FormatStation(t, a, pro.StartingStation, stationFormat, unitSuffix, units);
        else
            startStation = UnitConverter.FormatStation(t, a, a.StartingStation, stationFormat, unitSuffix, units);

        string endStation;
        if (System.Math.Round(pro.EndingStation, 6) != System.Math.Round(a.EndingStation, 6))
            endStation = UnitConverter.FormatStation(t, a, pro.EndingStation, stationFormat, unitSuffix, units);
        else
            endStation = UnitConverter.FormatStation(t, a, a.EndingStation, stationFormat, unitSuffix, units);

        String styleName = "";
        Autodesk.AutoCAD.DatabaseServices.ObjectId styleId = pro.StyleId;
        if (!styleId.IsNull)
        {
            Autodesk.Civil.DatabaseServices.Styles.ProfileStyle style =
                (styleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileStyle);
            styleName = style.Name;
        }

        // The 13 columns are name, type, style, site, start, end, length, entity count, min and
        // max elevation, offset, reserved and handle. Numbers use the invariant culture plus
        // unitSuffix, while the count and handle are printed unformatted.
        return new String[]
        {
            pro.Name.ToString(),
            AlignmentTypeNames.GetName(pro.ProfileType),
            styleName,
            siteName,
            startStation,
            endStation,
            pro.Length.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix,
            pro.Entities.Count.ToString(),
            pro.ElevationMin.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix,
            pro.ElevationMax.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix,
            pro.Offset.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix,
            reserved,
            pro.Handle.ToString()
        };
    }

    /// <summary>
    /// Returns one text row per station chosen by the first CalculateStations pass, keyed by that
    /// station's ColumnKind. listV is always replaced and lists every station from the second, full
    /// pass.
    /// </summary>
    internal static Dictionary<ColumnKind, String[]> BuildProfileRows(Transaction t, Alignment a,
        Profile pro, string stationFormat, string distanceFormat, string elevationFormat, string gradeFormat, string unitSuffix, bool stas,
        bool chainageCalcsWillBeOrAreSelected, bool passThru, double interval, double tol, double hz, string angleSuffix,
        ObjectId EG, bool hzUnchecked, bool hzSlope, bool chRow, int units, string middleLabel, string endLabel,
        string startLabel, string infinityText, string highPointLabel, string lowPointLabel, string angleNumberFormat, AngleFormat angleFormat, AngleDisplayMode angleMode,
        ref List<ColumnKind> listV, bool wb, double CurveLength)
    {
        Dictionary<double, ColumnKind> lookup;
        double[] tmpATstas;

        Dictionary<ColumnKind, String[]> xvOut = new Dictionary<ColumnKind, String[]>();

        // listV is reset before the early returns, so a null, empty or zero-length alignment gives
        // the caller an empty list and an empty dictionary.
        listV = new List<ColumnKind>();

        if (a == null) return xvOut;
        if (a.Entities.Count == 0) return xvOut;
        if (a.Length == 0) return xvOut;

        // The key is {EntityId, running index}. Arrays compare by reference, so every entry is
        // distinct even if an id repeats. File profiles add nothing and leave the map empty.
        var stasAndChains = new Dictionary<uint[], double[]>();
        if (pro != null)
        {
            uint tt = 0;
            if (pro.ProfileType != ProfileType.File)
                foreach (ProfileEntity pe in pro.Entities)
                {
                    stasAndChains.Add(new uint[] { pe.EntityId, tt },
                        new[] { pe.StartStation, pe.EndStation });
                    tt++;
                }
        }

        // Transitions are marked only for FG profiles, and then only when chainage calculations
        // are selected.
        bool markTransitions = false;
        if (pro != null && pro.ProfileType == ProfileType.FG)
            markTransitions = chainageCalcsWillBeOrAreSelected;

        // The first pass uses the caller's options. It produces tmpATstas, the stations that get
        // rows, and lookup, which maps each of them to its ColumnKind.
        CalculateStations(t, a, pro, stas, markTransitions, passThru, interval, tol, hz,
            out lookup, out tmpATstas, hzUnchecked, hzSlope, chRow, wb, CurveLength,
            stasAndChains);

        Dictionary<double, ColumnKind> allLookup;
        double[] allStations;
        // The second pass uses fixed options: every flag is on, interval, tol and hz are zero,
        // hzUnchecked, hzSlope and chRow are off, wb is on and CurveLength is 10.0. It gives the
        // full station list for listV.
        CalculateStations(t, a, pro, true, true, true, 0, 0, 0,
            out allLookup, out allStations, false, false, false, true, 10.0,
            stasAndChains);

        // Every station in allStations must be a key of allLookup, or the indexer throws
        // KeyNotFoundException.
        for (int jj = 0; jj < allStations.Length; jj++)
            listV.Add(allLookup[allStations[jj]]);

        // A ProfileIndex of -2 is skipped and -3 ends the scan. A -1 marks the previous item as
        // End when that item has a non-negative ProfileIndex. For example, indexes [0, 0, -1] mark
        // the second item End.
        for (int jj = 0; jj < listV.Count; jj++)
        {
            if (listV[jj].ProfileIndex == -2)
                continue;
            if (listV[jj].ProfileIndex == -1)
            {
                if (jj != 0)
                    if (listV[jj - 1].ProfileIndex >= 0)
                        listV[jj - 1].SubEntityStyle = ItemState.End;
            }
            else if (listV[jj].ProfileIndex == -3)
                break;
        }

        // Dictionary.Add throws if two design speeds share a station.
        var desSpeds = new Dictionary<double, double>();
        foreach (var ds in a.DesignSpeeds)
            desSpeds.Add(ds.Station, ds.Value);
        var dsKeys = desSpeds.Keys.ToList();
        dsKeys.Sort();
        // z numbers the rows from 1 in the order of tmpATstas.
        int z = 0;

        foreach (double atSta in tmpATstas)
        {
            // c1 and c2 both accept keys at or before the current station. Exists checks that such
            // a key exists, and FindLast on the sorted keys picks the largest. With speeds at 0
            // and 500, station 320 uses the speed at 0 and station 600 the speed at 500. A station
            // before the first key gets an empty speed.
            Predicate<double> c1 = delegate(double pr)
            {
                if (pr <= atSta) return true;
                return false;
            };
            Predicate<double> c2 = delegate(double pr)
            {
                if (pr <= atSta) return true;
                return false;
            };

            z++;
            // Each station in tmpATstas must be a key of lookup, or this throws.
            ColumnKind v = lookup[atSta];

            String ElevationText = "";
            // A NaN elevation leaves the column empty rather than printing NaN.
            if (!double.IsNaN(v.StartPoint.Z))
                ElevationText = v.StartPoint.Z.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;

            String KindLabel = "";
            switch (v.ProfileStyle)
            {
                case ItemKind.Middle:
                    KindLabel = middleLabel;
                    break;
                case ItemKind.End:
                    KindLabel = endLabel;
                    break;
                case ItemKind.Start:
                    KindLabel = startLabel;
                    break;
            }

            String StateLabel = "";
            switch (v.SubEntityStyle)
            {
                case ItemState.HighPoint:
                    StateLabel = highPointLabel;
                    break;
                case ItemState.LowPoint:
                    StateLabel = lowPointLabel;
                    break;
                case ItemState.Middle:
                    StateLabel = middleLabel;
                    break;
                case ItemState.End:
                    StateLabel = endLabel;
                    break;
                case ItemState.Start:
                    StateLabel = startLabel;
                    break;
            }

            // An infinite radius, which marks a straight segment, is shown as infinityText.
            String RadiusText = infinityText;
            if (!double.IsInfinity(v.Radius))
                RadiusText = v.Radius.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix;

            String Slope = "", K = "", VerticalType = "";

            // With no profile, Slope, K and VerticalType stay empty. An FG profile fills them only
            // where the station has a vertical entity, and a tangent's K is infinityText. Other
            // profile types get only the grade.
            if (pro != null)
            {
                if (pro.ProfileType == ProfileType.FG)
                {
                    if (v.ProfileEntityType != ProfileEntityType.None)
                    {
                        Slope = v.Grade.ToString(gradeFormat, CultureInfo.InvariantCulture);
                        VerticalType = AlignmentTypeNames.GetName(v.ProfileEntityType);
                        if (v.ProfileEntityType == ProfileEntityType.Tangent)
                            K = infinityText;
                        else
                            K = v.K.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix;
                    }
                }
                else
                {
                    Slope = v.Grade.ToString(gradeFormat, CultureInfo.InvariantCulture);
                }
            }

            String DesignSpeed = "";
            if (dsKeys.Exists(c1))
            {
                double dsStation = dsKeys.FindLast(c2);
                DesignSpeed = desSpeds[dsStation].ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix;
            }

            // The DMS form is built by FormatAngle and gets no angleSuffix; the other modes print
            // the converted number followed by the suffix.
            String Angle;
            if (angleMode == AngleDisplayMode.DegreesMinutesSeconds)
                Angle = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(v.Angle, angleFormat), angleNumberFormat);
            else
                Angle = UnitConverter.ConvertAngle(v.Angle, angleFormat).ToString(angleNumberFormat, CultureInfo.InvariantCulture) + angleSuffix;

            string StationText = UnitConverter.FormatStation(t, a, v.StartStation, stationFormat, unitSuffix, units);
            String CrossDist = "", ElevDiff = "", CrossSlope = "", CrossChain = "", Easting = "", Northing = "",
                RefElevation = "", CrossRad = "", RefGrade = "", RefName = "", AlignmentName = "", ProfileName = "";
            // The reference checks run in order: surface first, then alignment, then profile.
            // Later ones overwrite shared columns, so RefName ends up as the surface name, then
            // the alignment name, then "profile (alignment)".
            if (EG != ObjectId.Null)
            {
                Surface s = t.GetObject(EG, OpenMode.ForRead) as Surface;
                if (s != null)
                {
                    double surfaceElev = double.NaN;
                    try
                    {
                        // Points outside the surface throw PointNotOnEntityException. That is
                        // caught and leaves NaN, so the surface columns stay empty.
                        surfaceElev = s.FindElevationAtXY(v.StartPoint.X, v.StartPoint.Y);
                    }
                    catch (Autodesk.Civil.PointNotOnEntityException) { }

                    if (!double.IsNaN(surfaceElev))
                    {
                        // The surface is sampled straight below the point, so the offset is 0.
                        // ElevDiff is positive when the surface lies above the point.
                        double surfaceOffset = 0;
                        RefName = s.Name;
                        CrossDist = surfaceOffset.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        Easting = v.StartPoint.X.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        Northing = v.StartPoint.Y.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        RefElevation = surfaceElev.ToString(elevationFormat, CultureInfo.InvariantCulture);
                        double surfaceDiff = surfaceElev - v.StartPoint.Z;
                        ElevDiff = surfaceDiff.ToString(elevationFormat, CultureInfo.InvariantCulture);
                    }
                }

                // EG may be a profile, in which case its parent alignment is used, or an alignment
                // itself.
                Alignment xAlign = GetAlignmentOf(t, EG);
                if (xAlign != null)
                {
                    double crossOffset = double.NaN;
                    double crossStation = double.NaN;
                    try
                    {
                        // The offset's sign is flipped for display. Any exception is swallowed,
                        // leaving crossOffset and crossStation as NaN and their columns empty.
                        a.DistanceToAlignment(v.StartStation, xAlign, ref crossOffset, ref crossStation);
                        if (!double.IsNaN(crossOffset))
                        {
                            CrossDist = (-crossOffset).ToString(distanceFormat, CultureInfo.InvariantCulture);
                        }
                        if (!double.IsNaN(crossStation))
                        {
                            CrossChain = UnitConverter.FormatStation(t, xAlign, crossStation, stationFormat, unitSuffix, units);
                            AlignmentName = xAlign.Name.ToString();
                            RefName = AlignmentName;
                        }
                    }
                    catch
                    {
                    }

                    double northing = double.NaN;
                    double easting = double.NaN;
                    double elevation = double.NaN;
                    try
                    {
                        // Finds the point on the reference alignment's centerline at the crossing
                        // station. HasReferencePoint is set only if this call does not throw.
                        xAlign.PointLocation(crossStation, 0, ref easting, ref northing);
                        if (!double.IsNaN(easting))
                            Easting = easting.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        if (!double.IsNaN(northing))
                            Northing = northing.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        v.HasReferencePoint = true;
                    }
                    catch
                    {
                    }

                    double Radius = double.NaN;
                    try
                    {
                        // A failed radius lookup leaves CrossRad empty, and an infinite radius
                        // shows infinityText.
                        Radius = xAlign.GetInstantaneousRadius(crossStation);

                        if (!double.IsNaN(Radius))
                        {
                            if (double.IsInfinity(Radius))
                                CrossRad = infinityText;
                            else
                                CrossRad = Radius.ToString(distanceFormat, CultureInfo.InvariantCulture);
                        }
                    }
                    catch
                    {
                    }

                    // A reference profile exists only when EG itself is a profile; an alignment
                    // gives null here.
                    Profile xProfile = GetProfileOf(t, EG);

                    if (xProfile != null)
                    {
                        // The profile columns need both a crossing station and a point elevation.
                        if (!double.IsNaN(crossStation) && !double.IsNaN(v.StartPoint.Z))
                        {
                            ProfileName = xProfile.Name.ToString();
                            RefName = string.Format("{0} ({1})", ProfileName, AlignmentName);
                            try
                            {
                                elevation = xProfile.ElevationAt(crossStation);
                                double grade = xProfile.GradeAt(crossStation);
                                if (!double.IsNaN(elevation))
                                {
                                    RefGrade = grade.ToString(gradeFormat, CultureInfo.InvariantCulture);
                                    RefElevation = elevation.ToString(elevationFormat, CultureInfo.InvariantCulture);
                                    double diff = elevation - v.StartPoint.Z;
                                    ElevDiff = diff.ToString(elevationFormat, CultureInfo.InvariantCulture);
                                    // The cross slope is rise over horizontal offset, clamped to
                                    // [-1, 1]. A diff of 3 over an offset of 2 gives 1.5, printed
                                    // as 1. A zero offset with a nonzero diff gives ±infinity,
                                    // printed as ±1. A NaN offset, or 0/0, gives NaN and an empty
                                    // cell.
                                    double slope = diff / Math.Abs(crossOffset);
                                    if (double.IsNegativeInfinity(slope))
                                        CrossSlope = (-1d).ToString(gradeFormat, CultureInfo.InvariantCulture);
                                    else if (double.IsPositiveInfinity(slope))
                                        CrossSlope = (1d).ToString(gradeFormat, CultureInfo.InvariantCulture);
                                    else if (double.IsNaN(slope))
                                        CrossSlope = "";
                                    else if (slope > 1d)
                                        CrossSlope = (1d).ToString(gradeFormat, CultureInfo.InvariantCulture);
                                    else if (slope < -1d)
                                        CrossSlope = (-1d).ToString(gradeFormat, CultureInfo.InvariantCulture);
                                    else
                                        CrossSlope = slope.ToString(gradeFormat, CultureInfo.InvariantCulture);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // This is stored even if some parts are NaN. The elevation stays NaN unless a
                    // profile elevation was read.
                    v.ReferencePoint = new Point3d(easting, northing, elevation);
                }
            }

            // The 25 columns are counter, station, X, Y, elevation, angle, radius, entity and
            // sub-entity type, grade, K, vertical type, kind and state labels, design speed, then
            // the reference columns.
            var XV_Vals = new string[]
                              {
                                z.ToString(), StationText,
                                v.StartPoint.X.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix,
                                v.StartPoint.Y.ToString(distanceFormat, CultureInfo.InvariantCulture) + unitSuffix,
                                ElevationText, Angle, RadiusText,
                                AlignmentTypeNames.GetName(v.EntityType),
                                AlignmentTypeNames.GetName(v.SubEntityType),
                                Slope, K, VerticalType, KindLabel, StateLabel, DesignSpeed, RefName,
                                CrossDist, CrossSlope, ElevDiff, CrossChain, Easting, Northing,
                                RefElevation, CrossRad, RefGrade
                              };

            // Add throws ArgumentException if a key equal to v is already present.
            xvOut.Add(v, XV_Vals);
        }

        return xvOut;
    }

    /// <summary>
    /// Maps EG to an alignment. A profile gives its parent alignment, an alignment gives itself,
    /// and anything else gives null.
    /// </summary>
    internal static Alignment GetAlignmentOf(Transaction T, ObjectId EG)
    {
        Profile p = T.GetObject(EG, OpenMode.ForRead) as Profile;
        if (p != null)
        {
            return T.GetObject(p.AlignmentId, OpenMode.ForRead) as Alignment;
        }

        Alignment al = T.GetObject(EG, OpenMode.ForRead) as Alignment;
        if (al != null)
        {
            return al;
        }
        return null;
    }

    /// <summary>
    /// Returns null when EG is not a profile.
    /// </summary>
    internal static Profile GetProfileOf(Transaction T, ObjectId EG)
    {
        Profile p = T.GetObject(EG, OpenMode.ForRead) as Profile;
        return p;
    }
}
