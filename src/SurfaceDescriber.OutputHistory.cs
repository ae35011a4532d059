using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Profile = Autodesk.Civil.DatabaseServices.Profile;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Lists the stations reported along an alignment, keyed by station: its start and end; with
    /// stas the tangent points between its entities; each entity's interval steps from its start
    /// (lines every tol when hzUnchecked, arcs every interval when hzSlope, spirals every hz when
    /// chRow); with markTransitions the tangent points of the profile entities in stasAndChains,
    /// and with passThru the profile's crests and sags among them. Each station's ColumnKind holds
    /// the point (profile elevation as Z, NaN off the profile), direction, radius, the alignment
    /// entity it lies on (EntityType, its order as EntityCount) and the profile entity (its order
    /// as ProfileIndex, -2 before the profile or with none, -1 after it), with the alignment and
    /// profile point codes. Profiles of straight grades have no curves, so wb and CurveLength (the
    /// profile curve interval) add no station.
    /// </summary>
    private static void CalculateStations(Transaction t, Alignment a, Profile pro, bool stas, bool markTransitions,
        bool passThru, double interval, double tol, double hz, out Dictionary<double, ColumnKind> lookup,
        out double[] stations, bool hzUnchecked, bool hzSlope, bool chRow, bool wb, double CurveLength,
        Dictionary<uint[], double[]> stasAndChains)
    {
        List<double> candidates = new List<double>();
        candidates.Add(a.StartingStation);
        candidates.Add(a.EndingStation);
        foreach (AlignmentEntity entity in a.Entities)
        {
            if (stas)
                candidates.Add(entity.StartStation);
            double step = 0;
            if (entity.EntityType == AlignmentEntityType.Line && hzUnchecked)
                step = tol;
            else if (entity.EntityType == AlignmentEntityType.Arc && hzSlope)
                step = interval;
            else if (entity.EntityType == AlignmentEntityType.Spiral && chRow)
                step = hz;
            if (step > 0)
                for (int k = 1; entity.StartStation + k * step < entity.EndStation; k++)
                    candidates.Add(entity.StartStation + k * step);
        }
        if (markTransitions || passThru)
        {
            foreach (double[] chain in stasAndChains.Values)
            {
                foreach (double end in chain)
                {
                    if (end < a.StartingStation || end > a.EndingStation)
                        continue;
                    // Without markTransitions only the profile's crests and sags are listed.
                    ItemState state = DescribeStation(a, pro, end, stasAndChains).SubEntityStyle;
                    if (markTransitions || state == ItemState.HighPoint || state == ItemState.LowPoint)
                        candidates.Add(end);
                }
            }
        }
        candidates.Sort();

        List<double> kept = new List<double>();
        foreach (double station in candidates)
        {
            if (kept.Count == 0 || station - kept[kept.Count - 1] > 1e-6)
                kept.Add(station);
        }

        lookup = new Dictionary<double, ColumnKind>();
        foreach (double station in kept)
            lookup.Add(station, DescribeStation(a, pro, station, stasAndChains));
        stations = kept.ToArray();
    }

    private static ColumnKind DescribeStation(Alignment a, Profile pro, double station, Dictionary<uint[], double[]> stasAndChains)
    {
        ColumnKind kind = new ColumnKind();
        kind.StartStation = station;

        double easting = 0, northing = 0, rightEasting = 0, rightNorthing = 0;
        a.PointLocation(station, 0, ref easting, ref northing);
        // The exact tangent: the alignment's right normal (a unit offset) turned a quarter anticlockwise.
        a.PointLocation(station, 1, ref rightEasting, ref rightNorthing);
        kind.Angle = Math.Atan2(rightEasting - easting, northing - rightNorthing);
        // The entity a station lies on is the one it starts or runs through; the end station
        // belongs to the last entity.
        int order = 0;
        foreach (AlignmentEntity entity in a.Entities)
        {
            if (station >= entity.StartStation || order == 0)
            {
                kind.EntityType = entity.EntityType;
                kind.SubEntityType = entity.EntityType == AlignmentEntityType.Arc ? AlignmentSubEntityType.Arc : AlignmentSubEntityType.Line;
                kind.EntityCount = order;
                kind.Radius = a.GetInstantaneousRadius((entity.StartStation + entity.EndStation) / 2);
                if (station == entity.StartStation && order > 0)
                    kind.ProfileStyle = ItemKind.Start;
            }
            order++;
        }
        if (station == a.StartingStation)
            kind.ProfileStyle = ItemKind.Middle;
        else if (station == a.EndingStation)
            kind.ProfileStyle = ItemKind.End;

        double elevation = double.NaN;
        kind.Grade = double.NaN;
        kind.K = double.PositiveInfinity;
        kind.ProfileIndex = -2;
        if (pro != null && pro.Entities.Count > 0)
        {
            if (station >= pro.StartingStation && station <= pro.EndingStation)
            {
                elevation = pro.ElevationAt(station);
                kind.Grade = pro.GradeAt(station);
            }
            else if (station > pro.EndingStation)
            {
                kind.ProfileIndex = -1;
            }

            double gradeBefore = double.NaN, gradeAfter = double.NaN;
            foreach (KeyValuePair<uint[], double[]> chain in stasAndChains)
            {
                double begin = chain.Value[0], end = chain.Value[1];
                double grade = (pro.ElevationAt(end) - pro.ElevationAt(begin)) / (end - begin);
                if (station >= begin && (station < end || station == end && end == pro.EndingStation))
                {
                    kind.ProfileIndex = (int)chain.Key[1];
                    kind.ProfileEntityType = ProfileEntityType.Tangent;
                }
                if (station == end)
                    gradeBefore = grade;
                if (station == begin)
                    gradeAfter = grade;
            }

            if (station == pro.StartingStation)
                kind.SubEntityStyle = ItemState.Middle;
            else if (station == pro.EndingStation)
                kind.SubEntityStyle = ItemState.End;
            else if (gradeBefore > 0 && gradeAfter < 0)
                kind.SubEntityStyle = ItemState.HighPoint;
            else if (gradeBefore < 0 && gradeAfter > 0)
                kind.SubEntityStyle = ItemState.LowPoint;
            else if (!double.IsNaN(gradeBefore) && !double.IsNaN(gradeAfter))
                kind.SubEntityStyle = ItemState.Start;
        }
        kind.StartPoint = new Point3d(easting, northing, elevation);
        return kind;
    }

    /// <summary>
    /// The output history stored in the drawing: per entry the version, day number (days since
    /// 1 Jan of year 1, UTC), revision, hour and minute, then the output file, the object set and
    /// the user. An empty list when there is no drawing or no history.
    /// </summary>
    internal static List<KeyValuePair<int[], string[]>> LoadEntries()
    {
        List<KeyValuePair<int[], string[]>> list = new List<KeyValuePair<int[], string[]>>();
        TypedValue[] old = LoadRecordData(CachedPrefix);
        // Each entry takes eight values: five ints, then three texts.
        for (int oldIndex = 0; oldIndex + 8 <= old.Length; oldIndex += 8)
        {
            int[] key = new int[5];
            for (int k = 0; k < 5; k++)
                key[k] = (int)old[oldIndex + k].Value;
            string[] value = new string[3];
            for (int k = 0; k < 3; k++)
                value[k] = old[oldIndex + 5 + k].Value.ToString();
            list.Add(new KeyValuePair<int[], string[]>(key, value));
        }
        return list;
    }

    /// <summary>
    /// Appends an output to the history with the current UTC date and time and stores the list.
    /// </summary>
    internal static int AddEntry(List<KeyValuePair<int[], string[]>> list, string fileName, string objectSetName, int version, int revision, string userName)
    {
        DateTime dt = DateTime.UtcNow;
        int day = (int)(dt.Date - new DateTime(1, 1, 1)).TotalDays;
        list.Add(new KeyValuePair<int[], string[]>(
            new int[] { version, day, revision, dt.Hour, dt.Minute },
            new string[] { fileName, objectSetName, userName }));
        return SaveEntries(list);
    }

    internal static int ClearEntries()
    {
        return SaveEntries(new List<KeyValuePair<int[], string[]>>());
    }

    /// <summary>
    /// Stores the output history in the named objects dictionary, or removes the record when the
    /// list is empty; -1 when there is no drawing.
    /// </summary>
    internal static int SaveEntries(List<KeyValuePair<int[], string[]>> list)
    {
        if (AcAp.DocumentManager.Count == 0 || AcAp.DocumentManager.MdiActiveDocument == null)
            return -1;

        Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (DocumentLock docLock = doc.LockDocument())
        using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(doc.Database.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary;
            if (nod == null)
                return -1;

            if (list.Count == 0)
            {
                if (nod.Contains(CachedPrefix))
                    nod.Remove(CachedPrefix);
            }
            else
            {
                ResultBuffer rb = new ResultBuffer();
                foreach (KeyValuePair<int[], string[]> pair in list)
                {
                    for (int k = 0; k < 5; k++)
                        rb.Add(new TypedValue((int)DxfCode.Int32, pair.Key[k]));
                    for (int k = 0; k < 3; k++)
                        rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[k]));
                }
                Xrecord xrec = new Xrecord();
                xrec.Data = rb;
                nod.SetAt(CachedPrefix, xrec);
                tr.AddNewlyCreatedDBObject(xrec, true);
            }
            tr.Commit();
        }
        return list.Count;
    }

    /// <summary>
    /// The object set names stored by SaveEntries(List&lt;KeyValuePair&lt;int, string[]&gt;&gt;): an
    /// int and five texts each.
    /// </summary>
    internal static List<KeyValuePair<int, string[]>> LoadIndex()
    {
        List<KeyValuePair<int, string[]>> list = new List<KeyValuePair<int, string[]>>();
        TypedValue[] old = LoadRecordData(CachedSuffix);
        for (int oldIndex = 0; oldIndex + 6 <= old.Length; oldIndex += 6)
        {
            list.Add(CreateEntry((int)old[oldIndex].Value, old[oldIndex + 1].Value.ToString(), old[oldIndex + 2].Value.ToString(),
                old[oldIndex + 3].Value.ToString(), old[oldIndex + 4].Value.ToString(), old[oldIndex + 5].Value.ToString()));
        }
        return list;
    }

    /// <summary>
    /// The output version records stored by SaveEntries(List&lt;int[]&gt;): eight ints each.
    /// </summary>
    internal static List<int[]> LoadRecords()
    {
        List<int[]> list = new List<int[]>();
        TypedValue[] old = LoadRecordData(CachedFormat);
        for (int oldIndex = 0; oldIndex + 8 <= old.Length; oldIndex += 8)
        {
            int[] record = new int[8];
            for (int k = 0; k < 8; k++)
                record[k] = (int)old[oldIndex + k].Value;
            list.Add(record);
        }
        return list;
    }

    // values of the named objects dictionary's Xrecord under key, none when there is no drawing or record
    private static TypedValue[] LoadRecordData(string key)
    {
        if (AcAp.DocumentManager.Count == 0 || AcAp.DocumentManager.MdiActiveDocument == null)
            return new TypedValue[0];

        Database db = AcAp.DocumentManager.MdiActiveDocument.Database;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead) as DBDictionary;
            if (nod == null || !nod.Contains(key))
                return new TypedValue[0];

            Xrecord xrec = tr.GetObject(nod.GetAt(key), OpenMode.ForRead) as Xrecord;
            if (xrec == null || xrec.Data == null)
                return new TypedValue[0];
            return xrec.Data.AsArray();
        }
    }

    /// <summary>
    /// A part data field's value as text: numbers with format and the field's units suffix,
    /// other values as they are.
    /// </summary>
    internal static string GetDataFieldValue(Transaction tr, PartDataField dataField, string format)
    {
        object value = dataField.Value;
        if (value == null)
            return "";
        if (value is double)
            return ((double)value).ToString(format, CultureInfo.InvariantCulture) + GetUnitsSuffix(dataField);
        return value.ToString();
    }

    /// <summary>
    /// A part data field with the number format its list entries are shown in.
    /// </summary>
    internal sealed class PartDataContext
    {
        internal PartDataField DataField;

        internal string NumberFormat;

        internal bool MatchesDataFieldValue(KeyValuePair<int, string> entry)
        {
            return DataField.Value != null && entry.Value == DataField.Value.ToString();
        }
    }

    /// <summary>
    /// Matches a list entry against a distance value formatted the way the list shows it.
    /// </summary>
    internal sealed class FormattedValueMatcher
    {
        internal PartDataContext Matcher;

        internal string Suffix;

        internal double Value;

        internal bool MatchesFormattedValue(KeyValuePair<int, string> entry)
        {
            return entry.Value == Value.ToString(Matcher.NumberFormat, CultureInfo.InvariantCulture) + Suffix;
        }
    }
}
