/*
 * Builds the per-object right-click menu for an object set's contents, expands report text tokens
 * and reorders or removes set entries. `objectSets` is the shared state here: it is indexed first
 * by the row chosen in `lvObjectSets`, then by the row in the content list, so the list views and
 * the data must stay in step. Each action that changes `objectSets` then calls
 * `RefreshSelectionDetails` to rebuild the view from the data. Menu building reads each entry's
 * drawing object inside one short read-only transaction and picks the menu items from the object's
 * runtime type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Replaces each token from `GetReportVariableTokens` with its current value, one `Replace` per
    /// token. A token in that list with no case below stays in the text unchanged. A token that is
    /// not in the list is never touched, even if a case exists for it.
    /// </summary>
    private string ExpandTokens(string text, string reportPath, string objectSetName, int revision)
    {
        // Read once before the loop so that every `{Acad_Version}` replacement uses the same
        // value.
        Version acadVersion = AcadApp.Version;
        List<int[]> groups = GroupIndexes;
        string result = text;
        string[] tokens = ActionDescriptions.GetReportVariableTokens();
        foreach (string token in tokens)
        {
            switch (token)
            {
                case "{Drawing_Name}":
                    // For an active document named C:\Jobs\Road.dwg this gives "Road".
                    // `{Drawing_Path}` below gives the full path instead.
                    result = result.Replace(token, Path.GetFileNameWithoutExtension(AcadApp.DocumentManager.MdiActiveDocument.Name));
                    break;
                case "{Drawing_Path}":
                    result = result.Replace(token, Path.GetFullPath(AcadApp.DocumentManager.MdiActiveDocument.Name));
                    break;
                case "{Report_Date}":
                    // Uses the current culture's default date and time format, so the output
                    // differs between machines.
                    result = result.Replace(token, DateTime.Now.ToString());
                    break;
                case "{User_Name}":
                    result = result.Replace(token, Environment.UserName.ToString());
                    break;
                case "{Network_User_Name}":
                    result = result.Replace(token, WindowsIdentity.GetCurrent().Name.ToString());
                    break;
                case "{User_Domain_Name}":
                    result = result.Replace(token, Environment.UserDomainName.ToString());
                    break;
                case "{Machine_Name}":
                    result = result.Replace(token, Environment.MachineName.ToString());
                    break;
                case "{OS_Version}":
                    result = result.Replace(token, Environment.OSVersion.ToString());
                    break;
                case "{Acad_Version}":
                    // Only Major.Minor is written; build and revision are dropped.
                    result = result.Replace(token, string.Format("{0}.{1}", acadVersion.Major, acadVersion.Minor));
                    break;
                case "{ProjectExplorer_Version}":
                    result = result.Replace(token, RentadorProjectExplorer.PluginVersion.ToString());
                    break;
                case "{Report_Version}":
                    // Writes the group count with one decimal place and the invariant culture, so
                    // 3 groups give "3.0" whatever the machine's locale.
                    result = result.Replace(token, groups.Count.ToString("F1", CultureInfo.InvariantCulture));
                    break;
                case "{Report_Revision}":
                    result = result.Replace(token, SurfaceDescriber.GetColumnLabel(revision).ToString());
                    break;
                case "{ObjectSet_Name}":
                    result = result.Replace(token, objectSetName);
                    break;
                case "{Report_Name}":
                    // An empty path is checked first because `Path.GetFileName` and
                    // `Path.GetFullPath` would otherwise be called on "", and `GetFullPath` throws
                    // on an empty string.
                    if (reportPath == "")
                        result = result.Replace(token, reportPath);
                    else
                        result = result.Replace(token, Path.GetFileName(reportPath));
                    break;
                case "{Report_Path}":
                    if (reportPath == "")
                        result = result.Replace(token, reportPath);
                    else
                        result = result.Replace(token, Path.GetFullPath(reportPath));
                    break;
            }
        }
        return result;
    }

    #region Context menu 
    /// <summary>
    /// Rebuilds the context menu every time it opens, based on the single selected row of the list
    /// view stored in `ActionMenu.Tag`. If no single row is selected, or the row has no tag, the
    /// menu is left empty.
    /// </summary>
    private void OnActionMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView lv = (ListView)ActionMenu.Tag;
        ActionMenu.Items.Clear();
        if (lv.SelectedItems.Count != 1)
        {
            return;
        }

        if (lv.SelectedItems[0].Tag == null)
        {
            return;
        }

        // lvObjectSets must have a selected item, and its index together with the list index must
        // point into objectSets, which mirrors both lists.
        int parentIndex = lvObjectSets.SelectedItems[0].Index;
        int i = lv.SelectedItems[0].Index;
        ObjectId objId = (ObjectId)lv.SelectedItems[0].Tag;

        // A null id still gets a remove item, so an entry whose object is gone can be taken out of
        // the set.
        if (objId == ObjectId.Null)
        {                
            ActionMenu.Items.Add(BuildRemoveObjectItem(i));
            e.Cancel = false;
            return;
        }
        // Disposed in the finally block without a commit. Objects are only opened for reading
        // here.
        Transaction tr = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
        try
        {
            // The type test uses the mirrored `objectSets` entry, while the menu items act on the
            // row's tagged id.
            KeyValuePair<ObjectId, string> setEntry = objectSets[parentIndex][i];
            DBObject dbObj = tr.GetObject(setEntry.Key, OpenMode.ForRead);
            // The `as` casts leave only the matching variable non-null, so the else-if chain below
            // picks one menu layout per object type.
            BlockTableRecord btr = dbObj as BlockTableRecord;
            Network network = dbObj as Network;
            Alignment alignment = dbObj as Alignment;
            Profile profile = dbObj as Profile;
            Corridor corridor = dbObj as Corridor;
            PointGroup pointGroup = dbObj as PointGroup;

            if (btr != null)
            {
                List<ObjectId> objIds = SurfaceDescriber.GetBlockReferenceIds(objId, IncludeChildren, IncludeHidden);
                ActionMenu.Items.Add(BuildSelectObjectsItem(objIds));
                ActionMenu.Items.Add(BuildZoomToObjectsItem(objIds));
                ActionMenu.Items.Add(BuildPanToObjectsItem(objIds));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, ""));
            }
            else if (pointGroup != null)
            {
                ActionMenu.Items.Add(BuildSelectEnabledItem(objId, true));
                ActionMenu.Items.Add(BuildZoomToEnabledItem(objId, true));
                ActionMenu.Items.Add(BuildPanToEnabledItem(objId, true));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, ""));
            }
            else if (network != null)
            {
                ActionMenu.Items.Add(BuildZoomToItem(objId));
                ActionMenu.Items.Add(BuildPanToItem(objId));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, ""));
            }
            else if (alignment != null)
            {
                // The entry's string value is passed to the corridor item. `hasValue` decides how
                // the remove-comparison item is built.
                bool hasValue = setEntry.Value != "";
                string text = setEntry.Value;
                BuildAlignmentMenu(tr, alignment, null, ActionMenu);
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, text));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateAlignmentMenuItem(objId, i));
                ActionMenu.Items.Add(BuildRemoveComparisonItem(objId, i, hasValue));
            }
            else if (profile != null)
            {
                bool hasValue = setEntry.Value != "";
                string text = setEntry.Value;
                // A profile's menu is built from its parent alignment, which is opened in the same
                // transaction, with the profile passed alongside it.
                Alignment alignment2 = tr.GetObject(profile.AlignmentId, OpenMode.ForRead) as Alignment;
                BuildAlignmentMenu(tr, alignment2, profile, ActionMenu);
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, text));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateAlignmentMenuItem(objId, i));
                ActionMenu.Items.Add(BuildRemoveComparisonItem(objId, i, hasValue));
            }
            else if (corridor != null)
            {
                string[] values = SplitAndTrimFields(setEntry.Value.Split('|'));
                // The first `|`-separated field must parse as an integer, otherwise
                // `Convert.ToInt32` throws. For example, the value "2|x" with 3 baselines makes
                // `nameChange` true, because 2 < 3.
                int ver = Convert.ToInt32(setEntry.Value.Split('|')[0]);
                bool nameChange = ver < corridor.Baselines.Count;

                bool vpdChange = values.Length > 0;
                ActionMenu.Items.Add(BuildSelectItem(objId));
                ActionMenu.Items.Add(BuildZoomToItem(objId));
                ActionMenu.Items.Add(BuildPanToItem(objId));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, nameChange, setEntry.Value));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(BuildAddModifyFilterItem(objId, i));
                ActionMenu.Items.Add(BuildRemoveFilterItem(objId, i, vpdChange));
            }
            else
            {
                ActionMenu.Items.Add(BuildSelectItem(objId));
                ActionMenu.Items.Add(BuildZoomToItem(objId));
                ActionMenu.Items.Add(BuildPanToItem(objId));
                ActionMenu.Items.Add(new ToolStripSeparator());
                ActionMenu.Items.Add(CreateCorridorMenuItem(objId, true, ""));
            }

            //final append
            ActionMenu.Items.Add(new ToolStripSeparator());
            ActionMenu.Items.Add(BuildRemoveObjectItem(i));
            ActionMenu.Items.Add(new ToolStripSeparator());
            // Passes whether the object is something other than a block table record.
            ActionMenu.Items.Add(CreatePropertiesMenuItem(lv, objId, lv.SelectedItems[0].Name, btr == null));
        }
        finally
        {
            if(tr != null)
                tr.Dispose();
        }
        // Explicitly allows the rebuilt menu to open.
        e.Cancel = false;
    }

    private void OnItemListMouseDown(object sender, MouseEventArgs e)
    {
        // Both list views use the same helper; only the target list differs.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvObjectSetContent);
    }

    private void OnSecondaryListMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvObjectSetDetail);
    }
    #endregion
    #region Move Entities
    /// <summary>
    /// Moves every selected entry of the current set up by one position, as a block. Nothing moves
    /// if any selected row is already first; instead the list gets focus back.
    /// </summary>
    private void MoveEntryUp(ListView lv)
    {
        if (lvObjectSets.SelectedItems.Count != 1) return;
        if (lv.SelectedItems.Count == 0) return;
        int parentIx = lvObjectSets.SelectedItems[0].Index;
        for (int i = 0; i < lv.SelectedItems.Count; i++)
        {
            ListViewItem item = lv.SelectedItems[i];
            if (item.Index == 0) {
                lv.Focus();
                return;
            }
        }

        // Captured before the reorder, while the view still matches `objectSets`.
        string tag = lv.SelectedItems[0].Name;

        // Works in ascending index order, and the view indices are not updated until the refresh.
        // With a,b,c,d and c,d selected, the first move gives a,c,b,d and the second gives
        // a,c,d,b, so the block keeps its order.
        foreach (ListViewItem item1 in lv.SelectedItems)
        {
            int index = item1.Index;
            KeyValuePair<ObjectId, string> set = objectSets[parentIx][index];
            objectSets[parentIx].RemoveAt(index);
            objectSets[parentIx].Insert(index - 1, set);
        }
        RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, tag);
    }

    /// <summary>
    /// Mirror of `MoveEntryUp`. Nothing moves if any selected row is already last.
    /// </summary>
    private void MoveEntryDown(ListView lv)
    {
        if (lvObjectSets.SelectedItems.Count != 1) return;
        if (lv.SelectedItems.Count == 0) return;
        int parentIx = lvObjectSets.SelectedItems[0].Index;
        for (int i = 0; i < lv.SelectedItems.Count; i++)
        {
            ListViewItem item = lv.SelectedItems[i];
            if (item.Index == lv.Items.Count - 1)
            {
                lv.Focus();
                return;
            }
        }

        string tag = lv.SelectedItems[0].Name;

        KeyValuePair<ObjectId, string> set;

        // Works from the highest selected index downward so that each move does not shift entries
        // still waiting to move. With a,b,c,d and a,b selected, the first move gives a,c,b,d and
        // the second gives c,a,b,d.
        for (int i= lv.SelectedItems.Count - 1; i >= 0; i--)
        {
            int index = lv.SelectedItems[i].Index;
            set = objectSets[parentIx][index];
            objectSets[parentIx].RemoveAt(index);
            objectSets[parentIx].Insert(index + 1, set);
        }
        RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, tag);
    }
    #endregion

    /// <summary>
    /// Returns early unless a document is open and exactly one set and one content entry are
    /// selected, so both indices below are valid. The view is refreshed only when `RemoveEntryAt`
    /// reports that it changed something.
    /// </summary>
    private void RefreshOnIdle(object sender, EventArgs e)
    {
        if (AcadApp.DocumentManager.MdiActiveDocument == null) return;
        if (AcadApp.DocumentManager.Count == 0) return;
        if (lvObjectSets.SelectedItems.Count != 1) return;
        if (lvObjectSetContent.SelectedItems.Count != 1) return;

        int parentIx = lvObjectSets.SelectedItems[0].Index;
        int index = lvObjectSetContent.SelectedItems[0].Index;
        if (RemoveEntryAt(parentIx, index))
            RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, "");
    }
}
