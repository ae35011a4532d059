/*
 * Turns numeric records into string rows for one page at a time, and turns an alignment into a
 * fixed array of display strings. Each of the four row builders takes a page size K and a page
 * number Q, walks the slice of list for that page, looks each id up in P, and formats the record's
 * numbers into strings keyed by the record's own first value. DescribeAlignment reads an alignment
 * and the objects it refers to through the caller's transaction. All members are static and share
 * no state, so the only requirements are that P holds every id the page touches and that each
 * record is long enough.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{

    /// <summary>
    /// Builds the 17-column rows for page Q of size K. Column 1 is the record's key plus one,
    /// columns 2 to 5 use the cdec format, and columns 6 to 17 use the ldec format with adec
    /// appended.
    /// </summary>
    internal static Dictionary<uint, string[]> BuildRowMap(int K, int Q,
        Dictionary<uint, double[]> P,
        List<uint> list, 
        string ldec, string cdec, string adec)
    {
        var returnDict = new Dictionary<uint, string[]>();

        var listLength = list.Count;

        // The page covers positions K*Q up to but not including (Q+1)*K; for example, K=25 and Q=2
        // gives positions 50 to 74. If K is zero the range is empty and an empty map is returned.
        for (var ii = K*Q; ii < (Q + 1)*K; ii++)
        {
            // A last page that is shorter than K stops here; for example, a list of 60 ids with
            // K=25 and Q=2 yields only positions 50 to 59.
            if (ii >= listLength) break;

            // The id must be present in P or the indexer throws. The record must have at least 17
            // values, or the reads below throw.
            var val = P[list[ii]];
            var vals = new string[17];
            // The map is keyed by the record's first value, not by the list id. Convert.ToUInt32
            // rounds a fractional value to the nearest integer and throws on negative or too-large
            // values.
            var key = Convert.ToUInt32(val[0]);
            // The key is shown plus one, so a key of 0 displays as "1".
            vals[01 - 1] = (key + 1u).ToString();
            vals[02 - 1] = val[01].ToString(cdec, CultureInfo.InvariantCulture);
            vals[03 - 1] = val[02].ToString(cdec, CultureInfo.InvariantCulture);
            vals[04 - 1] = val[03].ToString(cdec, CultureInfo.InvariantCulture);
            vals[05 - 1] = val[04].ToString(cdec, CultureInfo.InvariantCulture);
            // From here on every value gets the adec text appended after formatting, for example
            // "12.50" followed by whatever adec holds.
            vals[06 - 1] = val[05].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[07 - 1] = val[06].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[08 - 1] = val[07].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[09 - 1] = val[08].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[10 - 1] = val[09].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[11 - 1] = val[10].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[12 - 1] = val[11].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[13 - 1] = val[12].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[14 - 1] = val[13].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[15 - 1] = val[14].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[16 - 1] = val[15].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[17 - 1] = val[16].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            // Add throws if two records on the same page share a first value.
            returnDict.Add(key, vals);
        }

        return returnDict;
    }
    /// <summary>
    /// Has the same layout, formats and paging as BuildRowMap and produces the same map for the
    /// same input.
    /// </summary>
    internal static Dictionary<uint, string[]> BuildIndexedRowMap(int K, int Q,
        Dictionary<uint, double[]> P,
        List<uint> list,
        string ldec, string cdec, string adec)
    {
        var returnDict = new Dictionary<uint, string[]>();

        var listLength = list.Count;

        for (var ii = K * Q; ii < (Q + 1) * K; ii++)
        {
            if (ii >= listLength) break;

            var val = P[list[ii]];
            var vals = new string[17];
            var key = Convert.ToUInt32(val[0]);
            vals[01 - 1] = (key + 1u).ToString();
            vals[02 - 1] = val[01].ToString(cdec, CultureInfo.InvariantCulture);
            vals[03 - 1] = val[02].ToString(cdec, CultureInfo.InvariantCulture);
            vals[04 - 1] = val[03].ToString(cdec, CultureInfo.InvariantCulture);
            vals[05 - 1] = val[04].ToString(cdec, CultureInfo.InvariantCulture);
            vals[06 - 1] = val[05].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[07 - 1] = val[06].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[08 - 1] = val[07].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[09 - 1] = val[08].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[10 - 1] = val[09].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[11 - 1] = val[10].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[12 - 1] = val[11].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[13 - 1] = val[12].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[14 - 1] = val[13].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[15 - 1] = val[14].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[16 - 1] = val[15].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[17 - 1] = val[16].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            returnDict.Add(key, vals);
        }

        return returnDict;
    }
    /// <summary>
    /// Builds 19-column rows for the page. Only columns 2 to 4 use cdec, and columns 5 to 19 use
    /// ldec with adec appended, so each record needs at least 19 values.
    /// </summary>
    internal static Dictionary<uint, string[]> BuildSequencedRowMap(int K, int Q,
        Dictionary<uint, double[]> P,
        List<uint> list,
        string ldec, string cdec, string adec)
    {
        var returnDict = new Dictionary<uint, string[]>();

        var listLength = list.Count;

        for (var ii = K * Q; ii < (Q + 1) * K; ii++)
        {
            if (ii >= listLength) break;

            var val = P[list[ii]];
            var vals = new string[19];
            var key = Convert.ToUInt32(val[0]);
            vals[01 - 1] = (key + 1u).ToString();
            vals[02 - 1] = val[01].ToString(cdec, CultureInfo.InvariantCulture);
            vals[03 - 1] = val[02].ToString(cdec, CultureInfo.InvariantCulture);
            vals[04 - 1] = val[03].ToString(cdec, CultureInfo.InvariantCulture);
            // Column 5 switches to the ldec format here, one column earlier than in the 17-column
            // builders.
            vals[05 - 1] = val[04].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[06 - 1] = val[05].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[07 - 1] = val[06].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[08 - 1] = val[07].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[09 - 1] = val[08].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[10 - 1] = val[09].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[11 - 1] = val[10].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[12 - 1] = val[11].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[13 - 1] = val[12].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[14 - 1] = val[13].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[15 - 1] = val[14].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[16 - 1] = val[15].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[17 - 1] = val[16].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[18 - 1] = val[17].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[19 - 1] = val[18].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            // Duplicate first values within the page make Add throw.
            returnDict.Add(key, vals);
        }

        return returnDict;
    }

    /// <summary>
    /// Has the same 19-column layout and formats as BuildSequencedRowMap, with the same paging and
    /// lookup rules.
    /// </summary>
    internal static Dictionary<uint, string[]> BuildPaddedRowMap(int K, int Q, 
        Dictionary<uint, double[]> P, 
        List<uint> list,
        string ldec, string cdec, string adec)
    {
        var returnDict = new Dictionary<uint, string[]>();

        var listLength = list.Count;

        for (var ii = K * Q; ii < (Q + 1) * K; ii++)
        {
            if (ii >= listLength) break;

            var val = P[list[ii]];
            var vals = new string[19];
            var key = Convert.ToUInt32(val[0]);
            vals[01 - 1] = (key + 1u).ToString();
            vals[02 - 1] = val[01].ToString(cdec, CultureInfo.InvariantCulture);
            vals[03 - 1] = val[02].ToString(cdec, CultureInfo.InvariantCulture);
            vals[04 - 1] = val[03].ToString(cdec, CultureInfo.InvariantCulture);
            vals[05 - 1] = val[04].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[06 - 1] = val[05].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[07 - 1] = val[06].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[08 - 1] = val[07].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[09 - 1] = val[08].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[10 - 1] = val[09].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[11 - 1] = val[10].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[12 - 1] = val[11].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[13 - 1] = val[12].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[14 - 1] = val[13].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[15 - 1] = val[14].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[16 - 1] = val[15].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[17 - 1] = val[16].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[18 - 1] = val[17].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            vals[19 - 1] = val[18].ToString(ldec, CultureInfo.InvariantCulture) + adec;
            // As in the other builders, the key comes from the record's first value, and
            // duplicates within the page throw.
            returnDict.Add(key, vals);
        }

        return returnDict;
    }


    /// <summary>
    /// Returns 13 strings for the alignment with the given id, or an empty array if the id does not
    /// open as an Alignment. The transaction must be open for the whole call because every lookup
    /// goes through it.
    /// </summary>
    internal static string[] DescribeAlignment(Transaction tr, ObjectId objId, 
            string form, 
            string dec, 
            string ldec, string cdec,
            string adec, int num)
    {
        var alignment = tr.GetObject(objId, OpenMode.ForRead) as Alignment;
        // Callers can tell a non-alignment id apart from a real one by the length of the array: 0
        // instead of 13.
        if (alignment == null) return new string[]{};

        // The design check set, site and style names each stay empty when their id is null or does
        // not open as the expected type.
        var desCheck = "";
        if (alignment.DesignCheckSetId != ObjectId.Null)
        {
            var des = tr.GetObject(alignment.DesignCheckSetId, OpenMode.ForRead) as
                AlignmentDesignCheckSet;
            if (des != null)
                desCheck = des.Name;
        }

        var site = "";
        if (alignment.SiteId != ObjectId.Null)
        {
            var stit = tr.GetObject(alignment.SiteId, OpenMode.ForRead) as
                Site;
            if (stit != null)
                site = stit.Name;
        }

        var style = "";
        // The style is opened through ObjectId.GetObject rather than through tr.
        var styId = alignment.StyleId;
        if (!styId.IsNull)
        {
            var sty = styId.GetObject(OpenMode.ForRead) as AlignmentStyle;
            if (sty != null)
                style = sty.Name;
        }

        // end holds the formatted starting station and end2 the ending station; both use form,
        // adec and num.
        var end = UnitConverter.FormatStation(tr, alignment, alignment.StartingStation, form, adec, num);
        var end2 = UnitConverter.FormatStation(tr, alignment, alignment.EndingStation, form, adec, num);
        // The order is name, type name, style, site, start station, end station, length (formatted
        // with dec plus adec), entity count, three empty strings, design check set name and
        // handle. Callers index by position, so any new entry shifts every later column.
        string[] valuesArr = {
        alignment.Name.ToString(),

        AlignmentTypeNames.GetName(alignment.AlignmentType),

        style,

        site,

        end,

        end2,

        alignment.Length.ToString(dec,CultureInfo.InvariantCulture) + adec,

        alignment.Entities.Count.ToString(),

        "", "", "",

        desCheck,

        alignment.Handle.ToString()
                             };
        // The array always has 13 entries on this path, whatever the optional names resolved to.
        return valuesArr;
    }
}
