/*
 * Edits cells of the alignment and corridor list views in place. A click handler finds the clicked
 * column and reads the edit kind stored as an integer in that column's Tag. It prompts the user,
 * then writes the change to the active drawing inside a document lock and a transaction. The list
 * is rebuilt only when the dialog ended with OK. Names are edited through a prompt that repeats
 * until the rename succeeds or the user cancels. Styles and options are picked from dictionaries
 * keyed by index, and the chosen key is mapped back to the matching ObjectId or enum value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Works only on lvAlignments. Each column's Tag must hold a boxed int, which is read as an
    /// EditTarget.
    /// </summary>
    private void HandleStyleEdit(object c, EventArgs e)
    {
        ListView listView = lvAlignments;
        int column = ListViewHelpers.GetHitSubItemIndex(listView);
        // A negative index means the click did not land on a subitem, so there is nothing to edit.
        if (column < 0)
            return;
        int tag = (int)listView.Columns[column].Tag;
        string text = listView.Columns[column].Text;
        ObjectId objectId = GetSingleSelectedObjectId(listView);
        EditTarget target = (EditTarget)tag;
        DialogResult dialogResult = EditCellValue(listView, column, text, objectId, target);
        if (dialogResult == DialogResult.OK)
        {
            // Rebuilds the tree and reselects the previously selected row by its name, so the
            // edited row stays selected.
            FillAlignmentTree(lvAlignments, itemsView, false, null, GetSingleSelectedName(lvAlignments), displayOptions.ColumnOrder, contextMenu);
        }
    }

    /// <summary>
    /// Returns Ignore when the target is neither Name nor Style, or when no profile or alignment is
    /// found for the selection. A Name edit that ends with OK falls through and returns OK at the
    /// Style check.
    /// </summary>
    private DialogResult EditCellValue(ListView c, int e, string f, ObjectId h, EditTarget p)
    {
        DialogResult dialogResult = DialogResult.Ignore;

        if (p == EditTarget.Name)
        {
            // Needs at least one selected item. The prompt is seeded with the cell's current text.
            string value = c.SelectedItems[0].SubItems[e].Text;
            bool flag = false;
            // Because value is passed by ref, a failed rename prompts again with the text the user
            // last typed. Cancelling returns at once with that dialog result.
            while (!flag)
            {
                dialogResult = PromptText("Edit Value", f, ref value, true);
                if (dialogResult != DialogResult.OK)
                    return dialogResult;
                flag = SurfaceDescriber.TryRenameEntity(h, value);
            }
        }

        if (p != EditTarget.Style)
            return dialogResult;

        Document document = Application.DocumentManager.MdiActiveDocument;
        using (DocumentLock documentLock = document.LockDocument())
        {
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                // A selected profile is checked before the alignment, so when a profile is found
                // its style is edited and the alignment branch is never reached.
                Profile profile = GetSelectedProfile(transaction, c);
                if (profile != null)
                {
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListProfileStyles(transaction, true);
                    // Keys are positions in styles, so the chosen key indexes straight back into
                    // that list. For example, with three styles where the current one is second,
                    // selected starts at 1, and choosing 2 assigns styles[2].Key.
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    // If the current style is not in the list, the first entry stays preselected.
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> current in styles)
                    {
                        index++;
                        dictionary.Add(index, current.Value);
                        if (current.Key == profile.StyleId)
                        {
                            selected = index;
                        }
                    }
                    dialogResult = ShowChoiceDialog("Change Style", f, ref selected, dictionary);
                    if (dialogResult != DialogResult.OK)
                    {
                        // Leaving the using block without Commit aborts the transaction, so
                        // nothing is written on cancel.
                        return dialogResult;
                    }
                    profile.StyleId = styles[selected].Key;
                    // The commit follows the StyleId assignment so the new style is saved to the
                    // drawing.
                    transaction.Commit();
                    return dialogResult;
                }

                Alignment alignment = GetSelectedAlignment(transaction, c);
                if (alignment != null)
                {
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListAlignmentStyles(transaction, true);
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> current in styles)
                    {
                        index++;
                        dictionary.Add(index, current.Value);
                        if (current.Key == alignment.StyleId)
                        {
                            selected = index;
                        }
                    }
                    dialogResult = ShowChoiceDialog("Change Style", f, ref selected, dictionary);
                    if (dialogResult != DialogResult.OK)
                    {
                        return dialogResult;
                    }
                    alignment.StyleId = styles[selected].Key;
                    transaction.Commit();
                    return dialogResult;
                }
            }
        }

        // Reached when neither a profile nor an alignment was found. The transaction was never
        // committed, and Ignore is returned unless a Name edit already set the result.
        return dialogResult;
    }

    /// <summary>
    /// Mirrors HandleStyleEdit for lvCorridors, with the column Tag read as a CorridorProperty.
    /// Every branch returns early on cancel or when the object is not a corridor, so the refresh at
    /// the end runs only after an OK edit.
    /// </summary>
    private void HandleCorridorEdit(object c, EventArgs e)
    {
        ListView listView = lvCorridors;
        int column = ListViewHelpers.GetHitSubItemIndex(listView);
        if (column < 0)
            return;
        int tag = (int)listView.Columns[column].Tag;
        string text = listView.Columns[column].Text;
        ObjectId objectId = GetSingleSelectedObjectId(listView);
        CorridorProperty property = (CorridorProperty)tag;
        // Ignore is the default result, so a property with no branch below causes no refresh.
        DialogResult dialogResult = DialogResult.Ignore;

        if (property == CorridorProperty.Name)
        {
            string value = listView.SelectedItems[0].SubItems[column].Text;
            bool flag = false;
            while (!flag)
            {
                dialogResult = PromptText("Edit Value", text, ref value, true);
                if (dialogResult != DialogResult.OK)
                    return;
                flag = SurfaceDescriber.TryRenameEntity(objectId, value);
            }
        }

        if (property == CorridorProperty.CodeSetStyle)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    // The as cast yields null for an id that is not a corridor. The handler then
                    // returns without committing.
                    Corridor corridor = transaction.GetObject(objectId, OpenMode.ForWrite) as Corridor;
                    if (corridor == null)
                        return;
                    List<KeyValuePair<ObjectId, string>> list = SurfaceDescriber.ListCodeSetStyles(transaction, true);
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> current in list)
                    {
                        index++;
                        dictionary.Add(index, current.Value);
                        if (current.Key == corridor.CodeSetStyleId)
                        {
                            selected = index;
                        }
                    }
                    dialogResult = ShowChoiceDialog("Change Style", text, ref selected, dictionary);
                    if (dialogResult != DialogResult.OK)
                        return;
                    corridor.CodeSetStyleId = list[selected].Key;
                    transaction.Commit();
                }
            }
        }

        if (property == CorridorProperty.RebuildAutomatic)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    Corridor corridor = transaction.GetObject(objectId, OpenMode.ForWrite) as Corridor;
                    if (corridor == null)
                        return;
                    // Converts the flag to a number, false to 0 and true to 1, to match the No and
                    // Yes keys added below.
                    int num = Convert.ToInt32(corridor.RebuildAutomatic);
                    Dictionary<int, string> option = new Dictionary<int, string>();
                    option.Add(0, "No");
                    option.Add(1, "Yes");
                    dialogResult = ShowChoiceDialog("Edit Value", text, ref num, option);
                    if (dialogResult != DialogResult.OK)
                        return;
                    corridor.RebuildAutomatic = num == 1;
                    // The rebuild is requested only when automatic rebuild is now on and the
                    // corridor is already out of date. This happens before the commit.
                    if (corridor.RebuildAutomatic && corridor.IsOutOfDate)
                    {
                        SurfaceDescriber.RebuildCorridor(corridor.ObjectId);
                    }
                    transaction.Commit();
                }
            }
        }

        if (property == CorridorProperty.RegionLockMode)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    Corridor corridor = transaction.GetObject(objectId, OpenMode.ForWrite) as Corridor;
                    if (corridor == null)
                        return;
                    // Keys from EnumToDictionary are cast back to CorridorRegionLockType, both to
                    // get the display names and to set the chosen mode. So the current mode's
                    // integer value selects the matching entry.
                    int regionLockModeIndex = (int)corridor.RegionLockMode;
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    Dictionary<int, string> regionLockModes = SurfaceDescriber.EnumToDictionary(corridor.RegionLockMode);
                    foreach (KeyValuePair<int, string> current in regionLockModes)
                    {
                        dictionary.Add(current.Key, SurfaceDescriber.GetRegionLockTypeName((CorridorRegionLockType)current.Key));
                    }
                    dialogResult = ShowChoiceDialog("Edit Value", text, ref regionLockModeIndex, dictionary);
                    if (dialogResult != DialogResult.OK)
                        return;
                    // The selected key is written back as the enum value.
                    corridor.RegionLockMode = (CorridorRegionLockType)regionLockModeIndex;
                    transaction.Commit();
                }
            }
        }

        // Only reached with OK after a completed rename or a committed property change.
        if (dialogResult == DialogResult.OK)
        {
            // Repopulates the corridor lists, reselects the edited corridor by name and applies
            // the saved column widths.
            PopulateCorridors(false, lvCorridors, lvCorridorRegions, GetSingleSelectedName(lvCorridors), displayOptions.Widths1);
        }
    }
}
