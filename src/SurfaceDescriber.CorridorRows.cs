/*
 * Builds string rows describing Civil 3D corridors, baselines and baseline regions, builds a
 * parcel segment table, and rebuilds corridors in the active drawing. The row and table builders
 * take an open Transaction from the caller, open objects ForRead, and hand station formatting to
 * UnitConverter.FormatStation using the baseline's alignment. The three rebuild methods manage
 * their own state instead: each locks the active document, starts a transaction, opens corridors
 * ForWrite, calls Rebuild and commits. CollectAssemblyIds walks the chain from corridor to
 * baseline to region to gather assembly ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AecDb = Autodesk.Aec.DatabaseServices;
using Civil = Autodesk.Civil;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Color = Autodesk.AutoCAD.Colors.Color;
internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns an empty dictionary when the id does not open as a Parcel; otherwise the table comes
    /// from CivilBridge. The keys are int arrays, which the default comparer matches by reference,
    /// so entries are found by enumerating the dictionary, not by looking up a newly built array
    /// with equal values.
    /// </summary>
    internal static Dictionary<int[], string[]> BuildParcelTable(Transaction tr, ObjectId id, string lengthFormat, string lengthUnit, string areaFormat, string areaUnit)
    {
        Dictionary<int[], string[]> result = new Dictionary<int[], string[]>();
        Parcel parcel;
        if (!((parcel = tr.GetObject(id, OpenMode.ForRead) as Parcel) == null))
        {
            result = CivilBridge.GetParcelSegmentTable(parcel, lengthFormat, lengthUnit, areaFormat, areaUnit);
            return result;
        }
        return result;
    }

    /// <summary>
    /// Rebuilds only corridors whose IsOutOfDate flag is set, but every corridor in the collection
    /// is still opened ForWrite. The nested using blocks take the document lock before the
    /// transaction starts and release it after the transaction is disposed.
    /// </summary>
    internal static void RebuildOutOfDateCorridors()
    {
        Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
        DocumentLock documentLock = mdiActiveDocument.LockDocument();
        using (documentLock)
        {
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId current in CivilApplication.ActiveDocument.CorridorCollection)
                {
                    Corridor corridor;
                    if ((corridor = (transaction.GetObject(current, OpenMode.ForWrite) as Corridor)) != null && corridor.IsOutOfDate)
                    {
                        corridor.Rebuild();
                    }
                }
                // Without Commit, disposing the transaction aborts it and the rebuilt corridor
                // state is discarded.
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// Same flow as RebuildOutOfDateCorridors, but every corridor is rebuilt whatever its
    /// IsOutOfDate flag says.
    /// </summary>
    internal static void RebuildAllCorridors()
    {
        Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
        DocumentLock documentLock = mdiActiveDocument.LockDocument();
        using (documentLock)
        {
            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId current in CivilApplication.ActiveDocument.CorridorCollection)
                {
                    Corridor corridor;
                    if ((corridor = (transaction.GetObject(current, OpenMode.ForWrite) as Corridor)) != null)
                    {
                        corridor.Rebuild();
                    }
                }
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// The id arrives as object and is unboxed to ObjectId at the GetObject call. A null argument
    /// does nothing, and any other non-ObjectId value throws InvalidCastException there.
    /// </summary>
    internal static void RebuildCorridor(object corridorId)
    {
        if (corridorId != null)
        {
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            DocumentLock documentLock = mdiActiveDocument.LockDocument();
            using (documentLock)
            {
                using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    Corridor corridor;
                    if ((corridor = (transaction.GetObject((ObjectId)corridorId, OpenMode.ForWrite) as Corridor)) != null)
                    {
                        corridor.Rebuild();
                    }
                    // The commit runs even when the id did not open as a Corridor, so that path
                    // ends with an empty commit.
                    transaction.Commit();
                }
            }
        }
    }

    /// <summary>
    /// Ids that are erased or null are skipped before they are opened. One assembly id is added for
    /// each region of each baseline, so the count matches the total number of regions, not the
    /// number of distinct assemblies.
    /// </summary>
    internal static ObjectIdCollection CollectAssemblyIds(Transaction tr)
    {
        ObjectIdCollection objectIdCollection = new ObjectIdCollection();
        CorridorCollection corridorCollection = CivilApplication.ActiveDocument.CorridorCollection;
        foreach (ObjectId current in corridorCollection)
        {
            if (!current.IsErased && !current.IsNull)
            {
                Corridor corridor = tr.GetObject(current, OpenMode.ForRead) as Corridor;
                if (corridor != null)
                {
                    foreach (Baseline current2 in corridor.Baselines)
                    {
                        foreach (BaselineRegion current3 in current2.BaselineRegions)
                        {
                            objectIdCollection.Add(current3.AssemblyId);
                        }
                    }
                }
            }
        }
        return objectIdCollection;
    }

    /// <summary>
    /// Columns are: name, baseline count, style name, code set style name, "Yes" or "No" for
    /// automatic rebuild, region lock mode name, surface count, slope pattern count and handle. A
    /// null style id leaves its column as an empty string.
    /// </summary>
    internal static string[] CorridorSummaryRow(Transaction tr, Corridor corridor)
    {
        string name = "";
        ObjectId styleId = corridor.StyleId;
        if (!styleId.IsNull)
        {
            // ObjectId.GetObject opens through the database's current top transaction, not through
            // the tr parameter by name.
            CorridorStyle corridorStyle = styleId.GetObject(OpenMode.ForRead) as CorridorStyle;
            name = corridorStyle.Name;
        }
        string str = "";
        ObjectId codeSetStyleId;
        if (!(codeSetStyleId = corridor.CodeSetStyleId).IsNull)
        {
            CodeSetStyle codeSetStyle = codeSetStyleId.GetObject(OpenMode.ForRead) as CodeSetStyle;
            str = codeSetStyle.Name;
        }
        string lockModeName = GetRegionLockTypeName(corridor.RegionLockMode);
        return new string[]
        {
            corridor.Name,
            corridor.Baselines.Count.ToString(),
            name,
            str,
            corridor.RebuildAutomatic ? "Yes" : "No",
            lockModeName,
            corridor.CorridorSurfaces.Count.ToString(),
            corridor.SlopePatterns.Count.ToString(),
            corridor.Handle.ToString()
        };
    }

    /// <summary>
    /// Columns are: region name, two blank columns, assembly name, formatted start and end
    /// stations, the number of stations from SortedStations, a blank column, corridor name and
    /// handle. The blanks keep this row aligned with the columns of BaselineRow.
    /// </summary>
    internal static string[] BaselineRegionRow(Transaction tr, Corridor corridor, Baseline baseline, BaselineRegion region, string stationFormat, string numberFormat, string unitSuffix, int precision)
    {
        Assembly assembly = tr.GetObject(region.AssemblyId, OpenMode.ForRead) as Assembly;
        Alignment alignment = GetCivilEntity(tr, baseline.AlignmentId) as Alignment;
        string result = "";
        result = region.Name;
        return new string[]
        {
            result,
            "",
            "",
            assembly.Name,
            UnitConverter.FormatStation(tr, alignment, region.StartStation, stationFormat, unitSuffix, precision),
            UnitConverter.FormatStation(tr, alignment, region.EndStation, stationFormat, unitSuffix, precision),
            region.SortedStations().Count<double>().ToString(),
            "",
            corridor.Name,
            corridor.Handle.ToString()
        };
    }

    /// <summary>
    /// Maps each feature line code name to the number of feature lines under that code for the
    /// baseline at baselineIndex. If the id is not a Corridor, or that baseline is null, the result
    /// is empty. Dictionary.Add throws ArgumentException if the same code name appears twice.
    /// </summary>
    internal static Dictionary<string, int> CountFeatureLinesByCode(Transaction tr, ObjectId corridorId, int baselineIndex)
    {
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        Corridor corridor;
        if (!((corridor = (tr.GetObject(corridorId, OpenMode.ForRead) as Corridor)) == null))
        {
            Baseline baseline = corridor.Baselines[baselineIndex];
            if (!(baseline == null))
            {
                foreach (FeatureLineCollection current in baseline.MainBaselineFeatureLines.FeatureLineCollectionMap)
                {
                    dictionary.Add(current.FeatureLineCodeInfo.CodeName, current.Count);
                }
                return dictionary;
            }
            return dictionary;
        }
        return dictionary;
    }

    /// <summary>
    /// Uses the same ten-column layout as BaselineRegionRow. The alignment name stays blank unless
    /// the id opens as an Alignment. The profile name stays blank if the profile id is null or does
    /// not open as a Profile.
    /// </summary>
    internal static string[] BaselineRow(Transaction tr, Corridor corridor, Baseline baseline, string stationFormat, string unitSuffix, int precision)
    {
        string name = "";
        Alignment alignment = GetCivilEntity(tr, baseline.AlignmentId) as Alignment;
        if (alignment != null)
        {
            name = alignment.Name;
        }
        string result = "";
        ObjectId profileId;
        if (!(profileId = baseline.ProfileId).IsNull)
        {
            Profile profile = tr.GetObject(profileId, OpenMode.ForRead) as Profile;
            if (profile != null)
            {
                result = profile.Name;
            }
        }
        int num = 0;
        // Sums feature lines across every code's collection; for example, collections holding 3
        // and 5 lines give "8" in the eighth column.
        foreach (FeatureLineCollection featureLineCollection in baseline.MainBaselineFeatureLines.FeatureLineCollectionMap)
        {
            num += featureLineCollection.Count;
        }
        return new string[]
        {
            baseline.Name,
            name,
            result,
            "",
            UnitConverter.FormatStation(tr, alignment, baseline.StartStation, stationFormat, unitSuffix, precision),
            UnitConverter.FormatStation(tr, alignment, baseline.EndStation, stationFormat, unitSuffix, precision),
            baseline.SortedStations().Count<double>().ToString(),
            num.ToString(),
            corridor.Name,
            corridor.Handle.ToString()
        };
    }

    /// <summary>
    /// The baseline name fills both the first and the last column. Both length columns format the
    /// constant 0.0, so with numberFormat "0.00" and suffix " m" each reads "0.00 m". The invariant
    /// culture keeps a period as the decimal separator whatever the machine's locale.
    /// </summary>
    internal static string[] BaselineAlignmentRow(Transaction tr, Baseline baseline, Alignment alignment, int precision, string numberFormat, string stationFormat, string unitSuffix)
    {
        string text = UnitConverter.FormatStation(tr, alignment, baseline.StartStation, stationFormat, unitSuffix, precision);
        string text2 = UnitConverter.FormatStation(tr, alignment, baseline.EndStation, stationFormat, unitSuffix, precision);
        int num2 = baseline.SortedStations().Count<double>();
        string name = baseline.Name;
        double num = 0.0;
        return new string[]
        {
            name,
            text,
            text2,
            num.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix,
            num.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix,
            num2.ToString(),
            "0",
            "",
            name
        };
    }
}
