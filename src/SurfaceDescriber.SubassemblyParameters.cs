/*
 * Reads the parameters of a Civil 3D subassembly and turns them into display entries or single
 * values. BuildParameterEntries walks the string, long, double and bool parameter collections in
 * that order, keeps those whose access matches the requested kind and that are not read-only, and
 * formats each one as text inside the caller's transaction. The getter methods each lock the
 * active document and open their own transaction, and BuildParameterEntries calls one of them,
 * GetEnumOptions, for each matching long parameter, so the ObjectId must belong to the active
 * drawing. Indexes passed to the getters are zero-based positions within a single collection.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using IA = Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;

using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.DatabaseServices.Styles;



using Autodesk.Civil.Runtime;


using r = Autodesk.AutoCAD.Runtime;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns a dictionary keyed by each parameter's zero-based position across all four
    /// collections taken together. Each value pairs a ushort[3] of {position within its own
    /// collection, group code 0 string 1 long 2 double 3 bool, DisplayOrder} with a string[4] of
    /// {resolved name, formatted value, resolved description, access label}. Returns an empty
    /// dictionary if the id does not open as a Subassembly.
    /// </summary>
    internal static Dictionary<ushort, KeyValuePair<ushort[], string[]>> BuildParameterEntries(Transaction tr, ObjectId subasmId, 
                                                string dimFormat, string pctFormat, string notUsed, 
                                                ParamAccessType paramType, AngleFormat coordType, string lenFormat, AngleDisplayMode unitMode)
    {
        Subassembly sa = tr.GetObject(subasmId, OpenMode.ForRead) as Subassembly;
        if (sa == null) return new Dictionary<ushort, KeyValuePair<ushort[], string[]>>();

        Dictionary<ushort, KeyValuePair<ushort[], string[]>> paramsDic = new Dictionary<ushort, KeyValuePair<ushort[], string[]>>();
        // Label placed in the fourth text slot of every entry; it stays "Unknown" for any access
        // value not listed below.
        string sParamType = "Unknown";
        switch (paramType)
        {
            case ParamAccessType.Input: sParamType = "Input"; break;
            case ParamAccessType.Output: sParamType = "Output"; break;
            case ParamAccessType.None: sParamType = "None"; break;
            case ParamAccessType.InputAndOutput: sParamType = "Input and Output"; break;
        }

        // pCount runs across all four loops and never resets, so keys stay unique and Add cannot
        // throw on a duplicate; pIndex resets for each collection. stringGroup stays 1 and turns
        // the one-based counters into zero-based indexes: the third double after two strings and
        // one long has pCount 6, key 5 and local index 2.
        ushort pIndex = 0, pGroup = 0, pCount = 0, nullCount = 0, stringGroup = 1;

        pGroup = 0;
        foreach (ParamString tp in sa.ParamsString)
        {
            // nullCount serves as the string loop's own counter. Both counters advance before the
            // filter, so skipped parameters still use up their positions and later keys keep
            // matching collection indexes.
            nullCount++; pCount++;
            if (tp.Access == paramType && !tp.IsReadOnly)
            {
                string tpName = ResolveResourceString(tr, sa, tp.DisplayName);
                // The check uses the resolved display name, and the counters were already
                // advanced, so the skipped entry leaves a gap in the keys.
                if (tpName == "Version") continue;
                string[] pInfo = { tpName, tp.Value.ToString(), ResolveResourceString(tr, sa, tp.Description), sParamType };
                paramsDic.Add((ushort)(pCount - stringGroup), new KeyValuePair<ushort[], string[]>(new ushort[3] { (ushort)(nullCount - stringGroup), pGroup, tp.DisplayOrder }, pInfo));
            }
        }

        int pVal;
        pIndex = 0; pGroup = 1;
        foreach (ParamLong tp in sa.ParamsLong)
        {
            pIndex++; pCount++;
            if (tp.Access == paramType && !tp.IsReadOnly)
            {
                // GetEnumOptions locks the active document and starts its own transaction, nested
                // inside the caller's. Only long parameters with at least one enum option are
                // added; the rest are skipped, though their positions are still counted.
                Dictionary<int, string> enumData = GetEnumOptions(subasmId, (ushort)(pIndex - stringGroup));
                if (enumData.Count > 0)
                {
                    string disStr1 = ResolveResourceString(tr, sa, tp.DisplayName);
                    string disStr2 = ResolveResourceString(tr, sa, tp.Description);
                    pVal = tp.Value;
                    string strVal = pVal.ToString();
                    // A stored value with no matching option falls back to its plain integer text.
                    if (enumData.ContainsKey(tp.Value)) strVal = enumData[tp.Value];
                    string[] pInfo = { disStr1, strVal, disStr2, sParamType };
                    paramsDic.Add((ushort)(pCount - stringGroup), new KeyValuePair<ushort[], string[]>(new ushort[3] { (ushort)(pIndex - stringGroup), pGroup, tp.DisplayOrder }, pInfo));
                }
            }
        }

        pIndex = 0; pGroup = 2;
        foreach (ParamDouble tp in sa.ParamsDouble)
        {
            pIndex++; pCount++;
            if (tp.Access == paramType && !tp.IsReadOnly)
            {
                string valStr = "";
                // RatePerMinute, RatePercent and SlopeRatio are formatted with pctFormat and all
                // other types with dimFormat. Only Angle goes through unit conversion.
                // All formatting uses the invariant culture, so the decimal separator is always
                // '.'.
                switch (tp.TypeInfo)
                {
                    case TypeInfoDouble.RatePerMinute:
                    case TypeInfoDouble.RatePercent:
                    case TypeInfoDouble.SlopeRatio:
                        valStr = tp.Value.ToString(pctFormat, CultureInfo.InvariantCulture);
                        break;
                    case TypeInfoDouble.SlopeInverse:
                        // The stored value is inverted and shown as run to one. For example, 0.25
                        // gives 4 and, with a dimFormat of "0.00", the text "4.00:1".
                        double slopeVal = 1.0 / tp.Value;
                        valStr = slopeVal.ToString(dimFormat, CultureInfo.InvariantCulture) + ":1";
                        break;
                    case TypeInfoDouble.Angle:
                        // Angles are shown in display units and marked with " (d)". In
                        // degrees-minutes-seconds mode, FormatAngle produces the text instead of lenFormat.
                        if (unitMode == AngleDisplayMode.DegreesMinutesSeconds)
                            valStr = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(tp.Value, coordType), lenFormat) + " (d)";
                        else
                        {
                            double val2 = UnitConverter.ConvertAngle(tp.Value, coordType);
                            valStr = val2.ToString(lenFormat, CultureInfo.InvariantCulture) + " (d)";
                        }
                        break;
                    default:
                        valStr = tp.Value.ToString(dimFormat, CultureInfo.InvariantCulture);
                        break;
                }
                string[] pInfo = { ResolveResourceString(tr, sa, tp.DisplayName), valStr, ResolveResourceString(tr, sa, tp.Description), sParamType };
                paramsDic.Add((ushort)(pCount - stringGroup), new KeyValuePair<ushort[], string[]>(new ushort[3] { (ushort)(pIndex - stringGroup), pGroup, tp.DisplayOrder }, pInfo));
            }
        }

        pIndex = 0; pGroup = 3;
        foreach (ParamBool tp in sa.ParamsBool)
        {
            pIndex++; pCount++;
            if (tp.Access == paramType && !tp.IsReadOnly)
            {
                // bool.ToString yields "True" or "False", unaffected by the format arguments.
                string[] pInfo = { ResolveResourceString(tr, sa, tp.DisplayName), tp.Value.ToString(), ResolveResourceString(tr, sa, tp.Description), sParamType };
                paramsDic.Add((ushort)(pCount - stringGroup), new KeyValuePair<ushort[], string[]>(new ushort[3] { (ushort)(pIndex - stringGroup), pGroup, tp.DisplayOrder }, pInfo));
            }
        }

        // Keys follow collection order. DisplayOrder is only carried in the third ushort and is
        // not applied here.
        return paramsDic;
    }

    /// <summary>
    /// Returns the stored integer of the long parameter at the zero-based index, or -1 if the id is
    /// not a subassembly, so a stored -1 cannot be told apart from that case.
    /// </summary>
    internal static int GetLongParamValue(ObjectId SubasmId, ushort pIndex)
    {
        int returnVal = -1;
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                // The object is opened for write, but the transaction is disposed without Commit,
                // which aborts it, so nothing is saved. The same holds in the other getters below.
                Subassembly sa = tr.GetObject(SubasmId, OpenMode.ForWrite) as Subassembly;
                if (sa == null) return returnVal;
                ParamLong tVal = sa.ParamsLong[pIndex];
                returnVal = tVal.Value;
            }
        }
        return returnVal;
    }

    /// <summary>
    /// Maps each option's integer value to its resolved label for the long parameter at the
    /// zero-based index. The result is empty if the id is not a subassembly or the parameter has no
    /// options, and BuildParameterEntries relies on that emptiness to leave the parameter out. Two
    /// options sharing an integer value would make Add throw.
    /// </summary>
    internal static Dictionary<int, string> GetEnumOptions(ObjectId SubasmId, ushort pIndex)
    {
        uint eCount = 0;
        string enumName = "";
        string enumVal = "";
        int enumValue = 0;
        string enumString = "";

        Dictionary<int, string> enumData = new Dictionary<int, string>();

        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                Subassembly sa = tr.GetObject(SubasmId, OpenMode.ForWrite) as Subassembly;
                if (sa == null) return enumData;

                ParamLong tVal = sa.ParamsLong[pIndex];
                eCount = tVal.EnumCount();
                for (uint i = 0; i < eCount; i++)
                {
                    // The ref arguments are reset on each pass so one option's data cannot carry
                    // into the next. Only enumVal and enumValue are kept; enumName is read and
                    // discarded.
                    enumName = "";
                    enumVal = "";
                    enumValue = 0;
                    tVal.GetEnumData(i, ref enumName, ref enumVal, ref enumValue);
                    // The label text goes through the same resource lookup as names and
                    // descriptions before it is stored under its integer value.
                    enumString = ResolveResourceString(tr, sa, enumVal);
                    enumData.Add(enumValue, enumString);
                }
            }
        }
        return enumData;
    }

    /// <summary>
    /// Angle values come back in display units for the given format. Other types come
    /// back as stored. The method returns 0.0 when the id is not a subassembly.
    /// </summary>
    internal static double GetDoubleParamValue(ObjectId SubasmId, ushort pIndex, AngleFormat type)
    {
        double returnVal = 0.0;
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                Subassembly sa = tr.GetObject(SubasmId, OpenMode.ForWrite) as Subassembly;
                if (sa == null) return returnVal;
                // Angles pass through the same ConvertAngle call that BuildParameterEntries uses,
                // so both agree on units for a given AngleFormat.
                ParamDouble tVal = sa.ParamsDouble[pIndex];
                TypeInfoDouble pType = tVal.TypeInfo;
                switch (pType)
                {
                    case TypeInfoDouble.Angle:
                        returnVal = UnitConverter.ConvertAngle(tVal.Value, type);
                        break;
                    default:
                        returnVal = tVal.Value;
                        break;
                }
            }
        }
        return returnVal;
    }

    /// <summary>
    /// Returns the raw stored string with no resource lookup, or an empty string if the id is not a
    /// subassembly.
    /// </summary>
    internal static string GetStringParamValue(ObjectId SubasmId, ushort pIndex)
    {
        string returnVal = "";
        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                Subassembly sa = tr.GetObject(SubasmId, OpenMode.ForWrite) as Subassembly;
                if (sa == null) return returnVal;
                ParamString tVal = sa.ParamsString[pIndex];
                returnVal = tVal.Value;
            }
        }
        return returnVal;
    }
}
