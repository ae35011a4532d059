/*
 * Three click handlers let the user edit one property of the single selected row in the point
 * group, surface or pipe network list view by clicking a cell. The clicked column's Tag is cast to
 * an action enum, and that enum picks the property to edit. A name is changed through a text
 * prompt that repeats until the rename succeeds or the user cancels. Styles, parts lists and
 * yes/no flags are changed through a choice dialog, inside a document lock and a write transaction
 * that is committed only on OK. The shared result, which starts as Ignore, reaches OK only when an
 * edit is accepted, and only then is the list view's fill method called with the selected name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using CivilSurface = Autodesk.Civil.DatabaseServices.Surface;

#region Explorer Delegates
internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Handles a cell edit in lvPointGroups; columns tagged with other PointGroupAction values
    /// match no branch and leave result as Ignore, so nothing is saved or refreshed.
    /// </summary>
    private void HandlePointGroupEdit(object c, EventArgs e)
    {
        var overTitle = "Edit Value";
        var editTxt = String.Empty;
        var result = DialogResult.Ignore;

        var lv = lvPointGroups;
        // A negative index means no sub-item was hit, so the handler stops before reading any
        // column or selection.
        int i = ListViewHelpers.GetHitSubItemIndex(lv);
        if (i < 0) return;

        // The column's Tag holds the enum value as a boxed int, and its header text becomes the
        // caption shown in the dialogs.
        var tag = (int)lv.Columns[i].Tag;
        string txt = lv.Columns[i].Text;
        ObjectId id = GetSingleSelectedObjectId(lv);
        var type = (PointGroupAction)tag;

        if (type == PointGroupAction.Name)
        {
            editTxt = lv.SelectedItems[0].SubItems[i].Text;
            bool b = false;
            // The prompt is shown again with the user's last text until TryRenameEntity reports
            // success; cancelling any attempt returns at once, skipping the refresh.
            while (!b)
            {
                result = PromptText(overTitle, txt, ref editTxt, true);
                if (result != DialogResult.OK) return;
                b = SurfaceDescriber.TryRenameEntity(id, editTxt);
            }
        }

        if (type == PointGroupAction.Style)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            // The active document is locked because the edit comes from a form event, and the
            // write transaction below is only committed after OK.
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    // Returning inside the using blocks disposes the transaction uncommitted, so
                    // no change is kept and the list is not refreshed.
                    if (pg == null) return;

                    var styles = SurfaceDescriber.ListPointStyles(t, true);

                    var pgCol = new Dictionary<int, string>();
                    // The choice keys are positions 0..n-1 in the order ListPointStyles returns
                    // them, so a chosen key indexes straight back into styles.
                    int index = 0; var anIndex = -1;
                    foreach (var style in styles)
                    {
                        anIndex++;
                        pgCol.Add(anIndex, style.Value);
                        // Preselects the group's current style; if it is not in the list, index
                        // stays 0 and the first style is offered. For example, with three styles
                        // where the current one is second, index becomes 1.
                        if (style.Key == pg.PointStyleId) index = anIndex;
                    }
                    result = ShowChoiceDialog("Change Style", txt, ref index, pgCol);
                    if (result != DialogResult.OK) return;
                    // The index returned by the dialog is mapped back to the ObjectId at that
                    // position in styles.
                    pg.PointStyleId = styles[index].Key;
                    t.Commit();
                }
            }
        }

        if (type == PointGroupAction.Locked)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    if (pg == null) return;

                    // Convert.ToInt32 turns the flag into 0 or 1, which match the "No" and "Yes"
                    // keys, so the dialog opens on the current state.
                    int flag = Convert.ToInt32(pg.IsLocked);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    // Any returned key other than 1 clears the flag.
                    pg.IsLocked = flag == 1;
                    t.Commit();
                }
            }
        }

        if (type == PointGroupAction.PointStyleOverride)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    if (pg == null) return;

                    int flag = Convert.ToInt32(pg.IsPointStyleOverridden);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    pg.IsPointStyleOverridden = flag == 1;
                    t.Commit();
                }
            }
        }

        if (type == PointGroupAction.PointLabelStyleOverride)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    if (pg == null) return;

                    int flag = Convert.ToInt32(pg.IsPointLabelStyleOverridden);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    pg.IsPointLabelStyleOverridden = flag == 1;
                    t.Commit();
                }
            }
        }

        if (type == PointGroupAction.RawDescriptionOverride)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    if (pg == null) return;

                    int flag = Convert.ToInt32(pg.IsRawDescriptionOverridden);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    pg.IsRawDescriptionOverridden = flag == 1;
                    t.Commit();
                }
            }
        }

        if (type == PointGroupAction.ElevationOverride)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var pg = t.GetObject(id, OpenMode.ForWrite) as PointGroup;
                    if (pg == null) return;

                    int flag = Convert.ToInt32(pg.IsElevationOverridden);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    pg.IsElevationOverridden = flag == 1;
                    t.Commit();
                }
            }
        }

        // Reached with OK after a successful rename or a committed edit; every cancel path has
        // already returned.
        if (result == DialogResult.OK)
        {
            FillPointGroups(false, lvPointGroups, lvCogoPoints, GetSingleSelectedName(lvPointGroups), displayOptions.Widths8);
        }
    }

    /// <summary>
    /// Handles a cell edit in lvSurfaces, following the same flow as the point group handler but
    /// for a surface's name, style and lock.
    /// </summary>
    private void HandleSurfaceEdit(object c, EventArgs e)
    {
        var overTitle = "Edit Value";
        var editTxt = String.Empty;
        var result = DialogResult.Ignore;

        var lv = lvSurfaces;
        int i = ListViewHelpers.GetHitSubItemIndex(lv);
        if (i < 0) return;

        var tag = (int)lv.Columns[i].Tag;
        string txt = lv.Columns[i].Text;
        ObjectId id = GetSingleSelectedObjectId(lv);
        // Only Name, Style and Locked are handled here; other SurfaceAction values leave result as
        // Ignore.
        var type = (SurfaceAction)tag;

        if (type == SurfaceAction.Name)
        {
            editTxt = lv.SelectedItems[0].SubItems[i].Text;
            bool b = false;
            while (!b)
            {
                result = PromptText(overTitle, txt, ref editTxt, true);
                if (result != DialogResult.OK) return;
                b = SurfaceDescriber.TryRenameEntity(id, editTxt);
            }
        }

        if (type == SurfaceAction.Style)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var s = t.GetObject(id, OpenMode.ForWrite) as CivilSurface;
                    if (s == null) return;

                    // Choice keys are positions in the returned styles list, so styles[index]
                    // later recovers the ObjectId.
                    var styles = SurfaceDescriber.ListSurfaceStyles(t, true);

                    var sCol = new Dictionary<int, string>();
                    int index = 0; var anIndex = -1;
                    foreach (var style in styles)
                    {
                        anIndex++;
                        sCol.Add(anIndex, style.Value);
                        // If the surface's style is not in the list, the dialog preselects
                        // position 0.
                        if (style.Key == s.StyleId) index = anIndex;
                    }
                    result = ShowChoiceDialog("Change Style", txt, ref index, sCol);
                    if (result != DialogResult.OK) return;
                    s.StyleId = styles[index].Key;
                    t.Commit();
                }
            }
        }

        if (type == SurfaceAction.Locked)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var s = t.GetObject(id, OpenMode.ForWrite) as CivilSurface;
                    if (s == null) return;

                    // The surface's Lock flag is offered as 0/1 against the "No"/"Yes" keys, and
                    // saved as true only when 1 is returned.
                    int flag = Convert.ToInt32(s.Lock);
                    var yesNo = new Dictionary<int, string>();
                    yesNo.Add(0, "No");
                    yesNo.Add(1, "Yes");
                    result = ShowChoiceDialog(overTitle, txt, ref flag, yesNo);
                    if (result != DialogResult.OK) return;
                    s.Lock = flag == 1;
                    t.Commit();
                }
            }
        }

        // The refresh passes the selected name and ItemContextMenu to PopulateSurfaceListView, and
        // runs only after an accepted edit.
        if (result == DialogResult.OK)
        {
            PopulateSurfaceListView(false, lvSurfaces, lvTriangles, GetSingleSelectedName(lvSurfaces), displayOptions.Widths5, ItemContextMenu);
        }
    }

    /// <summary>
    /// Has an empty body, so attaching it to an event makes that event do nothing.
    /// </summary>
    private void HandleEmptyEvent(object c, EventArgs e)
    {
    }

    /// <summary>
    /// Handles a cell edit in lvPipeNetworks; only the name and the parts list can be changed here.
    /// </summary>
    private void HandleNetworkEdit(object c, EventArgs e)
    {
        var overTitle = "Edit Value";
        var editTxt = String.Empty;
        var result = DialogResult.Ignore;

        var lv = lvPipeNetworks;
        int i = ListViewHelpers.GetHitSubItemIndex(lv);
        if (i < 0) return;

        var tag = (int)lv.Columns[i].Tag;
        string txt = lv.Columns[i].Text;
        ObjectId id = GetSingleSelectedObjectId(lv);
        var type = (NetworkAction)tag;

        if (type == NetworkAction.Name)
        {
            editTxt = lv.SelectedItems[0].SubItems[i].Text;
            bool b = false;
            while (!b)
            {
                result = PromptText(overTitle, txt, ref editTxt, true);
                if (result != DialogResult.OK) return;
                b = SurfaceDescriber.TryRenameEntity(id, editTxt);
            }
        }

        // The parts list is chosen from ListPartsListStyles with the same position-keyed
        // dictionary used for styles, under a document lock and a write transaction.
        if (type == NetworkAction.PartsList)
        {
            var dc = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock l = dc.LockDocument())
            {
                using (Transaction t = dc.Database.TransactionManager.StartTransaction())
                {
                    var network = t.GetObject(id, OpenMode.ForWrite) as Network;
                    if (network == null) return;

                    var partsLists = SurfaceDescriber.ListPartsListStyles(t, true);

                    var nCol = new Dictionary<int, string>();
                    int index = 0; var anIndex = -1;
                    foreach (var partsList in partsLists)
                    {
                        anIndex++;
                        nCol.Add(anIndex, partsList.Value);
                        // Preselects the network's current parts list; if it is not in the list,
                        // the first entry at position 0 is offered.
                        if (partsList.Key == network.PartsListId) index = anIndex;
                    }
                    result = ShowChoiceDialog("Change Style", txt, ref index, nCol);
                    if (result != DialogResult.OK) return;
                    // Sets the network's parts list to the entry at the chosen position, and the
                    // change is kept only by the Commit that follows.
                    network.PartsListId = partsLists[index].Key;
                    t.Commit();
                }
            }
        }

        // The refresh runs only after an accepted edit and passes the selected name and
        // displayOptions.Widths14 to AddNetworkItems.
        if (result == DialogResult.OK)
        {
            AddNetworkItems(false, lvPipeNetworks, GetSingleSelectedName(lvPipeNetworks), displayOptions.Widths14);
        }
    }
}
#endregion
