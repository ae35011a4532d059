/*
 * Renames a drawing object picked by ObjectId and builds value lists for UI pickers.
 * TryRenameEntity checks the name against a pattern, then locks the active document and opens one
 * transaction. It tries the object as each supported Civil 3D type in turn, and the first type
 * that matches sets the name and commits. EnumToDictionary and GetPartDataLookup turn enum members
 * and pipe-network part catalog values into index-to-text maps. GetPartDataLookup also reports
 * which entry matches the field's current value. ListAssemblyStyles reads assembly style ids and
 * names through a caller-supplied transaction, and can sort them.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns true only when the name was actually set. Every failure path returns false, most
    /// after showing a message box. Each type branch commits the transaction itself and returns.
    /// Branches that return before Commit leave the transaction to be disposed uncommitted, so
    /// nothing they did is kept.
    /// </summary>
    internal static bool TryRenameEntity(ObjectId objectId, string newName)
    {
        Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        bool result = false;
        // The name is checked against invalidNamePattern before any lock or transaction is taken.
        // A name that does not match the pattern is rejected here with a warning, and the drawing
        // is never touched.
        Regex regex = new Regex(SurfaceDescriber.invalidNamePattern);
        if (!regex.IsMatch(newName))
        {
            string format = "The name you entered ({0}) contains invalid characters. Please enter a new name.";
            MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return result;
        }
        // The lock is held for the whole transaction so that the objects opened ForWrite below can
        // be modified in the active document's database. Disposing the lock after the transaction
        // releases it on every return path.
        DocumentLock documentLock = mdiActiveDocument.LockDocument();
        using (documentLock)
        {
            using (Transaction transaction = mdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Two message templates are shared by the branches. The first takes only the
                // entered name. The second also takes the suggested unique name and is used only
                // for alignments.
                string format = "The name you entered ({0}) is a duplicate. Please enter a new name.";

                string format2 = "The name you entered ({0}) is a duplicate. Do you wish to apply the following unique name?\n\n{1}";

                // Each branch opens the same id ForWrite and casts it with "as", so a failed cast
                // yields null and falls through to the next type. The first type in this chain
                // that fits decides how the name is applied.
                Alignment alignment = transaction.GetObject(objectId, OpenMode.ForWrite) as Alignment;
                if (alignment != null)
                {
                    try
                    {
                        // Alignment names are made unique by Civil 3D itself. If GetNextUniqueName
                        // hands back something other than newName, the entered name is taken, and
                        // the user is offered the returned name instead.
                        string nextUniqueName = Alignment.GetNextUniqueName(newName);
                        if (nextUniqueName != newName)
                        {
                            DialogResult dialogResult = MessageBox.Show(string.Format(format2, newName, nextUniqueName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            if (dialogResult == DialogResult.Yes)
                            {
                                alignment.Name = nextUniqueName;
                                result = true;
                            }
                            else
                            {
                                // Declining the suggested name returns before Commit. The open
                                // alignment is therefore discarded with the transaction and keeps
                                // its old name.
                                return result;
                            }
                        }
                        else
                        {
                            alignment.Name = nextUniqueName;
                            result = true;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    transaction.Commit();
                    return result;
                }
                else
                {
                    Profile profile = transaction.GetObject(objectId, OpenMode.ForWrite) as Profile;
                    if (profile != null)
                    {
                        try
                        {
                            // Profile names are compared only against the other profiles under the
                            // same alignment. The profile's own ObjectId is passed so that it is
                            // left out of that list. Contains does an exact, case-sensitive match.
                            // For example, siblings {"EG", "FG"} with newName "FG" show the
                            // duplicate warning and return false without committing.
                            string[] siblingNames = SurfaceDescriber.GetOtherProfileNames(transaction, profile.AlignmentId, profile.ObjectId);
                            if (siblingNames.Contains(newName))
                            {
                                MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                result = false;
                                return result;
                            }
                            profile.Name = newName;
                            result = true;
                        }
                        catch (ArgumentException)
                        {
                        }
                        transaction.Commit();
                        return result;
                    }
                    else
                    {
                        // From here through the pipe-network and sample-line types, the pattern is
                        // the same: assign Name directly and rely on Civil 3D to throw
                        // ArgumentException when the name is refused. That exception is reported
                        // as a duplicate, and the transaction is committed either way.
                        Autodesk.Civil.DatabaseServices.Assembly assembly = transaction.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Assembly;
                        if (assembly != null)
                        {
                            try
                            {
                                assembly.Name = newName;
                                result = true;
                            }
                            catch (ArgumentException)
                            {
                                MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            }
                            transaction.Commit();
                            return result;
                        }
                        else
                        {
                            Subassembly subassembly = transaction.GetObject(objectId, OpenMode.ForWrite) as Subassembly;
                            if (subassembly != null)
                            {
                                try
                                {
                                    subassembly.Name = newName;
                                    result = true;
                                }
                                catch (ArgumentException)
                                {
                                    MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                }
                                transaction.Commit();
                                return result;
                            }
                            else
                            {
                                Corridor corridor = transaction.GetObject(objectId, OpenMode.ForWrite) as Corridor;
                                if (corridor != null)
                                {
                                    try
                                    {
                                        corridor.Name = newName;
                                        result = true;
                                    }
                                    catch (ArgumentException)
                                    {
                                        MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                    }
                                    transaction.Commit();
                                    return result;
                                }
                                else
                                {
                                    Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Surface;
                                    if (surface != null)
                                    {
                                        try
                                        {
                                            surface.Name = newName;
                                            result = true;
                                        }
                                        catch (ArgumentException)
                                        {
                                            MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                        }
                                        transaction.Commit();
                                        return result;
                                    }
                                    else
                                    {
                                        Network network = transaction.GetObject(objectId, OpenMode.ForWrite) as Network;
                                        if (network != null)
                                        {
                                            try
                                            {
                                                network.Name = newName;
                                                result = true;
                                            }
                                            catch (ArgumentException)
                                            {
                                                MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                            }
                                            transaction.Commit();
                                            return result;
                                        }
                                        else
                                        {
                                            Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                                            if (structure != null)
                                            {
                                                try
                                                {
                                                    structure.Name = newName;
                                                    result = true;
                                                }
                                                catch (ArgumentException)
                                                {
                                                    MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                }
                                                transaction.Commit();
                                                return result;
                                            }
                                            else
                                            {
                                                Pipe pipe = transaction.GetObject(objectId, OpenMode.ForWrite) as Pipe;
                                                if (pipe != null)
                                                {
                                                    try
                                                    {
                                                        pipe.Name = newName;
                                                        result = true;
                                                    }
                                                    catch (ArgumentException)
                                                    {
                                                        MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                    }
                                                    transaction.Commit();
                                                    return result;
                                                }
                                                else
                                                {
                                                    SampleLineGroup sampleLineGroup = transaction.GetObject(objectId, OpenMode.ForWrite) as SampleLineGroup;
                                                    if (sampleLineGroup != null)
                                                    {
                                                        try
                                                        {
                                                            sampleLineGroup.Name = newName;
                                                            result = true;
                                                        }
                                                        catch (ArgumentException)
                                                        {
                                                            MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                        }
                                                        transaction.Commit();
                                                        return result;
                                                    }
                                                    else
                                                    {
                                                        SampleLine sampleLine = transaction.GetObject(objectId, OpenMode.ForWrite) as SampleLine;
                                                        if (sampleLine != null)
                                                        {
                                                            try
                                                            {
                                                                sampleLine.Name = newName;
                                                                result = true;
                                                            }
                                                            catch (ArgumentException)
                                                            {
                                                                MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                            }
                                                            transaction.Commit();
                                                            return result;
                                                        }
                                                        else
                                                        {
                                                            PointGroup pointGroup = transaction.GetObject(objectId, OpenMode.ForWrite) as PointGroup;
                                                            if (pointGroup != null)
                                                            {
                                                                try
                                                                {
                                                                    pointGroup.Name = newName;
                                                                    result = true;
                                                                }
                                                                catch (ArgumentException)
                                                                {
                                                                    MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                                }
                                                                transaction.Commit();
                                                                return result;
                                                            }
                                                            else
                                                            {
                                                                // Cogo points are opened through ObjectId.GetObject
                                                                // rather than the local transaction variable. That
                                                                // call works through the top transaction of the same
                                                                // database, which is the one started above. The name
                                                                // goes into PointName, and any exception, not only
                                                                // ArgumentException, shows the duplicate message.
                                                                CogoPoint cogoPoint = objectId.GetObject(OpenMode.ForWrite) as CogoPoint;
                                                                if (cogoPoint != null)
                                                                {
                                                                    try
                                                                    {
                                                                        cogoPoint.PointName = newName;
                                                                        result = true;
                                                                    }
                                                                    catch
                                                                    {
                                                                        MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                                    }
                                                                    transaction.Commit();
                                                                    return result;
                                                                }
                                                                else
                                                                {
                                                                    Parcel parcel = transaction.GetObject(objectId, OpenMode.ForWrite) as Parcel;
                                                                    if (parcel != null)
                                                                    {
                                                                        // Parcels and feature lines are renamed through
                                                                        // CivilBridge, which reports success as a bool
                                                                        // instead of throwing. A false result shows the
                                                                        // duplicate message, and the transaction is still
                                                                        // committed.
                                                                        result = CivilBridge.SetParcelName(parcel, newName);
                                                                        if (!result)
                                                                        {
                                                                            MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                                        }
                                                                        transaction.Commit();
                                                                        return result;
                                                                    }
                                                                    else
                                                                    {
                                                                        FeatureLine featureLine = transaction.GetObject(objectId, OpenMode.ForWrite) as FeatureLine;
                                                                        if (featureLine != null)
                                                                        {
                                                                            result = CivilBridge.SetFeatureLineName(featureLine, newName);
                                                                            if (!result)
                                                                            {
                                                                                MessageBox.Show(string.Format(format, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                                            }
                                                                            transaction.Commit();
                                                                            return result;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached only when the id is none of the listed types. Result is still false, and the
        // transaction is disposed without a commit.
        return result;
    }

    /// <summary>
    /// Maps each numeric member value of the enum's type to its name. For example, an enum { A = 0,
    /// B = 5 } gives {0: "A", 5: "B"}. Only the type of value is used, not which member it holds.
    /// </summary>
    internal static Dictionary<int, string> EnumToDictionary(Enum value)
    {
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        // GetNames and GetValues both list members in the same order, sorted by value, so index i
        // pairs a value with its own name. The (int[]) cast requires the enum's underlying type to
        // be int. Two members sharing one value would make Add throw, because the key repeats.
        string[] names = Enum.GetNames(value.GetType());
        int[] array = (int[])Enum.GetValues(value.GetType());
        int i = 0;
        while (i < array.Length)
        {
            dictionary.Add(array[i], names[i]);
            i++;
        }
        return dictionary;
    }

    /// <summary>
    /// Builds an index-to-display-text map of the field's allowed values and sets selectedIndex to
    /// the first entry matching the field's current value. When nothing matches, FirstOrDefault
    /// yields a default pair, so selectedIndex falls back to 0. An empty value list gives an empty
    /// map and index 0.
    /// </summary>
    internal static Dictionary<int, string> GetPartDataLookup(Transaction transaction, PartDataField dataField, out int selectedIndex, string numberFormat)
    {
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        SurfaceDescriber.PartDataContext context = new SurfaceDescriber.PartDataContext();
        context.DataField = dataField;
        context.NumberFormat = numberFormat;
        // The value list is taken once and disposed in the finally block, which also runs on the
        // early return for an empty list and if formatting throws.
        PartDataList valueList = context.DataField.ValueList;
        try
        {
            if (valueList.Count == 0)
            {
                selectedIndex = 0;
                return dictionary;
            }
            // Distance values are formatted with numberFormat under the invariant culture, and the
            // units suffix is appended. For example, values 0.5 and 1.0 with format "0.00" and
            // units "inch" become "0.50\"" and "1.00\"".
            if (valueList.DataType == PartCatalogDataType.Distance)
            {
                SurfaceDescriber.FormattedValueMatcher matcher = new SurfaceDescriber.FormattedValueMatcher();
                matcher.Matcher = context;
                matcher.Suffix = SurfaceDescriber.GetUnitsSuffix(context.DataField);
                double num = default(double);
                int j = 0;
                while (j < valueList.Count)
                {
                    num = (double)valueList[j];
                    dictionary.Add(j, num.ToString(context.NumberFormat, CultureInfo.InvariantCulture) + matcher.Suffix);
                    j++;
                }
                // The matcher holds the current value, the suffix and the shared context. Its
                // MatchesFormattedValue test is applied to each pair in index order, so the lowest
                // matching index is chosen.
                matcher.Value = (double)context.DataField.Value;
                KeyValuePair<int, string> keyValuePair = dictionary.Where(new Func<KeyValuePair<int, string>, bool>(matcher.MatchesFormattedValue)).FirstOrDefault<KeyValuePair<int, string>>();
                selectedIndex = keyValuePair.Key;
            }
            else
            {
                // Non-distance values use their own ToString. The current value is then matched
                // through the context's MatchesDataFieldValue, which also holds the field and
                // number format.
                for (int j = 0; j < valueList.Count; j++)
                {
                    dictionary.Add(j, valueList[j].ToString());
                }

                KeyValuePair<int, string> keyValuePair2 = dictionary.Where(new Func<KeyValuePair<int, string>, bool>(context.MatchesDataFieldValue)).FirstOrDefault<KeyValuePair<int, string>>();
                selectedIndex = keyValuePair2.Key;
            }
        }
        finally
        {
            if (valueList != null)
            {
                valueList.Dispose();
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Gives the text appended after a formatted distance. The units string "inch" becomes a
    /// double-quote mark, and any other units string is returned unchanged. When Units is null, it
    /// is read again and returned as is.
    /// </summary>
    private static string GetUnitsSuffix(PartDataField dataField)
    {
        string text = dataField.Units;
        if (text != null)
        {
            if (text == "inch")
            {
                text = "\"";
            }
        }
        else
        {
            text = dataField.Units;
        }
        return text;
    }

    /// <summary>
    /// Returns each assembly style of the active Civil document as its id and name, in collection
    /// order unless sort is true. Objects are opened ForRead through the caller's transaction. The
    /// caller must keep that transaction open while using the returned ids, and commit or dispose
    /// it.
    /// </summary>
    internal static List<KeyValuePair<ObjectId, string>> ListAssemblyStyles(Transaction transaction, bool sort)
    {
        List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
        CivilDocument activeDocument = CivilApplication.ActiveDocument;
        using (AssemblyStyleCollection assemblyStyles = activeDocument.Styles.AssemblyStyles)
        {
            using (IEnumerator<ObjectId> enumerator = assemblyStyles.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ObjectId current = enumerator.Current;
                    // Null ids are skipped, as are ids whose object is not an AssemblyStyle, so
                    // the list can be shorter than the collection.
                    if (!current.IsNull)
                    {
                        AssemblyStyle assemblyStyle = transaction.GetObject(current, OpenMode.ForRead) as AssemblyStyle;
                        if (assemblyStyle != null)
                        {
                            list.Add(new KeyValuePair<ObjectId, string>(current, assemblyStyle.Name));
                        }
                    }
                }
            }
            // Sorting happens after enumeration ends but while the style collection is still
            // undisposed. It uses CompareByName on the pairs already gathered.
            if (sort)
            {
                list.Sort(new Comparison<KeyValuePair<ObjectId, string>>(SurfaceDescriber.CompareByName));
            }
        }
        return list;
    }
}
