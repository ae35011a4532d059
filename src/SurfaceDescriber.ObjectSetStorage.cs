/*
 * Keeps per-drawing data as Xrecords in the named objects dictionary of the active AutoCAD
 * drawing, each under its own fixed key. The two SaveEntries overloads flatten an in-memory list
 * into one ResultBuffer (six values per text entry, eight integers per date record) and replace
 * the stored record, or delete it when the list is empty. The date-record helpers build and adjust
 * those eight-integer arrays in memory before saving. The loaders read object-id records stored as
 * pairs or triplets and keep only ids that still refer to live objects. Saves lock the document
 * and commit, while loaders only read and never commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Store each key and its five texts in the named objects dictionary,
    /// or remove the record when the list is empty
    /// </summary>
    /// <param name="list"></param>
    /// <returns>number of stored entries, -1 when there is no drawing</returns>
    internal static int SaveEntries(List<KeyValuePair<int, string[]>> list)
    {
        // Returning -1 when no drawing is open lets callers tell this apart from a save of zero
        // entries.
        if (AcAp.DocumentManager.Count == 0 || AcAp.DocumentManager.MdiActiveDocument == null)
            return -1;

        Document doc = AcAp.DocumentManager.MdiActiveDocument;
        // Writing to a drawing from the application context requires this lock, and it is held
        // until the transaction is disposed.
        using (DocumentLock docLock = doc.LockDocument())  // document lock
        using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(
                doc.Database.NamedObjectsDictionaryId, OpenMode.ForWrite
            ) as DBDictionary;
            if (nod == null)
                return -1;

            // An empty list deletes the stored record, so a later read finds nothing rather than
            // stale entries.
            if (list.Count == 0)
            {
                // reset to null entry
                if (nod.Contains(CachedSuffix))
                    nod.Remove(CachedSuffix);
            }
            else
            {
                // Each entry flattens to six values, an Int32 key followed by five texts, so two
                // entries give twelve values and a reader must step by six; each text array needs
                // at least five elements.
                ResultBuffer rb = new ResultBuffer();
                foreach (KeyValuePair<int, string[]> pair in list)
                {
                    rb.Add(new TypedValue((int)DxfCode.Int32, pair.Key));
                    rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[0].ToString()));
                    rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[1].ToString()));
                    rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[2].ToString()));
                    rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[3].ToString()));
                    rb.Add(new TypedValue((int)DxfCode.Text, pair.Value[4].ToString()));
                }
                Xrecord xrec = new Xrecord();
                xrec.Data = rb;
                // SetAt replaces any record already stored under this key, and registering the new
                // Xrecord with the transaction lets the commit persist it.
                nod.SetAt(CachedSuffix, xrec);
                tr.AddNewlyCreatedDBObject(xrec, true);
            }
            // Without Commit, disposing the transaction aborts it and nothing is written.
            tr.Commit();
        }

        // The count is of entries, not of buffer values.
        return list.Count;
    }

    // next id after the last record's [0], 0 for an empty list
    internal static int NextRecordId(ref List<int[]> list)
    {
        if (list.Count == 0)
            return 0;

        // Only the last record is read, so ids are assumed to ascend; for example, a last record
        // whose id is 4 gives 5.
        int value = list.Last()[0];
        int next = value + 1;

        return next;       
    }

    // store current date and main window handle
    internal static int AddDateRecord(ref List<int[]> list)
    {
        // The date parts are taken from UTC, so near midnight they can differ from the local date.
        DateTime dt = DateTime.UtcNow;

        // append record
        list.Add(new int[] {
                0,
                GetWeekOfYear(dt),
                dt.Day,
                dt.Month,
                dt.Year,
                GetMainWindowHandle(),
                dt.DayOfYear,
                0}
        );

        // The new record sits at index Count - 1, where ReplaceLastRecordId can later set its id.
        return list.Count;
    }

    // replace the id of the last record
    internal static void ReplaceLastRecordId(ref List<int[]> list, int index)
    {
        // empty list - pass
        if (list.Count == 0)
            return;

        // A new array is built instead of writing slot 0 in place, so any other reference to the
        // old array keeps its old id; the record needs all eight slots.
        int[] lastForm = list.Last();
        list[list.Count - 1] = new int[] {
            index,
            lastForm[1],
            lastForm[2],
            lastForm[3],
            lastForm[4],
            lastForm[5],
            lastForm[6],
            lastForm[7]
        };
        return;
    }

    //-------------------------------------------------------------------------------------------------------
    // week of year by the invariant culture's calendar rules
    internal static int GetWeekOfYear(DateTime dt)
    {
        // get weekNumber
        int weekNum = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dt, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.CalendarWeekRule, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.FirstDayOfWeek);

        // With the invariant culture the week containing 1 January is week 1 and weeks start on
        // Sunday.
        return weekNum;
    }

    internal static int GetMainWindowHandle()
    {
        int MainWindowHandle = 0;

        try
        {
            // On a 64-bit process ToInt32 throws OverflowException when the handle value exceeds
            // the Int32 range.
            MainWindowHandle = AcAp.MainWindow.Handle.ToInt32();
        }
        catch(OverflowException)
        {
            // A handle that does not fit is stored as 0.
            MainWindowHandle = 0;
        }

        return MainWindowHandle;
    }

    //-------------------------------------------------------------------------------------------------------
    // write records to the named objects dictionary
    internal static int SaveEntries(List<int[]> list)
    {
        // This overload uses a different key from the text-entry overload, so both records can
        // exist side by side.
        if (AcAp.DocumentManager.Count == 0 || AcAp.DocumentManager.MdiActiveDocument == null)
            return -1;

        Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (DocumentLock docLock = doc.LockDocument())  // document lock
        using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(
                doc.Database.NamedObjectsDictionaryId, OpenMode.ForWrite
            ) as DBDictionary;
            if (nod == null)
                return -1;

            if (list.Count == 0)
            {
                // delete previous, if exists
                if (nod.Contains(CachedFormat))
                    nod.Remove(CachedFormat);
            }
            else
            {
                // Each record flattens to eight Int32 values in the same order AddDateRecord
                // builds them.
                ResultBuffer rb = new ResultBuffer();
                foreach (int[] form in list)
                {
                    // record id
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[0]));
                    // week of year
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[1]));
                    // day
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[2]));
                    // month
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[3]));
                    // yr
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[4]));
                    // mainWindow
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[5]));
                    // day of year
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[6]));
                    // The last slot is the trailing value that AddDateRecord sets to 0, and it is
                    // stored unchanged.
                    rb.Add(new TypedValue((int)DxfCode.Int32, form[7]));
                }
                Xrecord xrec = new Xrecord();
                xrec.Data = rb;
                nod.SetAt(CachedFormat, xrec);
                tr.AddNewlyCreatedDBObject(xrec, true);
            }
            tr.Commit();
        }
        return list.Count;
    }

    // combine index and texts to KVP
    internal static KeyValuePair<int, string[]> CreateEntry(int index, string name, string plotter, string size, string table, string model)
    {
        // The texts are kept in the order name, plotter, size, table, model; slot 0 holds the name
        // that LoadSelectionSets checks for uniqueness.
        return new KeyValuePair<int, string[]>(index,
            new string[5] { name, plotter, size, table, model }
        );
    }

    // on existing name generate new name for this one
    internal static string MakeUniqueName(List<string> listOfActiveTbs, string name, string defName)
    {
        // placeholder to be replaced with number
        bool foundDolar = name.Contains(defName);
        // A name without the placeholder is returned unchanged, even when it is already in the
        // list.
        if (!foundDolar)
            return name;

        int index = 1;
        // Every occurrence of the placeholder is replaced; for example, with "$" as the
        // placeholder, "Set $" becomes "Set 1", or "Set 2" when "Set 1" is taken.
        string replaced = name.Replace(defName, index.ToString());
        // The loop ends because each pass tries a higher number and the list is finite.
        while (listOfActiveTbs.Contains(replaced))
        {
            index++;
            replaced = name.Replace(defName, index.ToString());
        }
        return replaced;
    }

    // read stored selection entries and add them as a new uniquely named entry
    internal static void LoadSelectionSets(ref List<KeyValuePair<int, string[]>> list, ref List<List<KeyValuePair<ObjectId, string>>> owners, string name)
    {
        // The document must be active; the transaction is only read from and is disposed without a
        // commit.
        Database db = AcAp.DocumentManager.MdiActiveDocument.Database;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(
                db.NamedObjectsDictionaryId, OpenMode.ForRead
            ) as DBDictionary;
            if (nod == null)
                return;

            if (!nod.Contains(CachedSubtitle))
                return;

            // data is stored as pairs
            // { 0.id, 1.string }
            ObjectId currentRecord = nod.GetAt(CachedSubtitle);
            Xrecord xrec = tr.GetObject(currentRecord, OpenMode.ForRead) as Xrecord;
            List<KeyValuePair<ObjectId, string>> entries = new List<KeyValuePair<ObjectId, string>>();
            // Even indexes hold ObjectIds and odd indexes hold their strings.
            TypedValue[] old = xrec.Data.AsArray();

            for (int oldIndex = 0; oldIndex < old.Length; oldIndex += 2)
            {
                ObjectId entId = (ObjectId)old[oldIndex].Value;
                string originGUID = old[oldIndex + 1].Value.ToString();

                // save valid
                if (entId.IsValid && !entId.IsErased && !entId.IsNull)
                    entries.Add(new KeyValuePair<ObjectId, string>(entId, originGUID));
            }
            if (entries.Count <= 0)
                return;

            // Names of existing entries are gathered from text slot 0 so the new name can avoid
            // them.
            List<string> listOFNames = new List<string>();
            foreach (KeyValuePair<int, string[]> pair in list)
            {
                listOFNames.Add(pair.Value[0]);
            }

            string selectionSetName = ResourceStrings.aor("NUI_Default_SelectionSet_Name");
            // The resource string is used as a composite format with name as its argument, and
            // MakeUniqueName then swaps name for the first free number.
            string formattedName = string.Format(selectionSetName, name);
            string str = MakeUniqueName(listOFNames, formattedName, name);
            // The new entry has key 1 and empty texts, and owners gains a list at the same index,
            // so the two lists stay aligned only if they had equal lengths before the call.
            list.Add(CreateEntry(1, str, "", "", "", ""));
            owners.Add(new List<KeyValuePair<ObjectId, string>>());
            foreach (KeyValuePair<ObjectId, string> entry in entries)
            {
                // The surviving id and string pairs are attached to the entry just added.
                owners[list.Count - 1].Add(new KeyValuePair<ObjectId, string>(entry.Key, entry.Value));
            }
        }
    }

    // retrieve list of groups of stored object references
    internal static List<List<KeyValuePair<ObjectId, string>>> LoadGroups()
    {
        // The document must be active; nothing is written, and the transaction is not committed.
        Database db = AcAp.DocumentManager.MdiActiveDocument.Database;

        // list of list of pairs for each group in file
        List<List<KeyValuePair<ObjectId, string>>> listOfSets = new List<List<KeyValuePair<ObjectId, string>>>();

        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
            DBDictionary nod = tr.GetObject(
                db.NamedObjectsDictionaryId, OpenMode.ForRead
            ) as DBDictionary;
            if (nod == null)
                return listOfSets;

            if (!nod.Contains(CachedSeparator))
            {
                return listOfSets;
            }

            // data is stored as
            // { 0.count, then triplets of id, group index, string }
            ObjectId currentRecord = nod.GetAt(CachedSeparator);
            Xrecord xrec = tr.GetObject(currentRecord, OpenMode.ForRead) as Xrecord;
            TypedValue[] old = xrec.Data.AsArray();

            // 1. count of groups
            int tbCount = (int)old[0].Value;
            // The first value is the group count, and a list is created for every group, so a
            // group with no surviving ids still appears as an empty list.
            for (int i = 0; i < tbCount; i++)
            {
                listOfSets.Add(new List<KeyValuePair<ObjectId, string>>());
            }

            // Triplets start at index 1; for example, seven values give triplets at indexes 1 and
            // 4.
            for (int oldIndex = 1; oldIndex < old.Length; oldIndex += 3)
            {
                ObjectId entId = (ObjectId)old[oldIndex].Value;
                // The group index chooses which list the pair goes to.
                int setIndex = (int)old[oldIndex + 1].Value;
                string originGUID = old[oldIndex + 2].Value.ToString();

                // save valid
                if ( entId.IsValid && !entId.IsErased && !entId.IsNull)
                    listOfSets[setIndex].Add(new KeyValuePair<ObjectId, string>(entId, originGUID));
            }
        }
        // The list is empty when the dictionary or its record is missing.
        return listOfSets;
    }
}
