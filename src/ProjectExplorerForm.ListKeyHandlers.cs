/*
 * Routes keyboard events from the explorer form's list views. Each KeyDown/KeyUp handler passes
 * the key to HandleListKey, which runs a drawing command for S, Z, P, X, E, A, C and D on
 * key-down. On key-up it only swallows those keys. When HandleListKey returns false, as it does
 * for arrow keys and unlisted keys, the handler falls back to its own action: toggling the list
 * selection, or toggling the selection of object ids read from the list, its Tag, or the selected
 * object's block references. Down handlers pass true and up handlers pass false. A few handlers
 * skip HandleListKey and only toggle, or draw transient point markers from a tagged point
 * collection.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

using ca = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using acex = System.Collections.Generic.KeyValuePair<int, Autodesk.AutoCAD.Geometry.Point3dCollection>;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Returns true for every command key in both phases, but acts only when apply is true, which
    /// the KeyDown handlers pass. Example: pressing Z on a line item runs ApplyToObjectList(id,
    /// 1.0) on key-down, suppresses the key press and returns true. On key-up nothing runs, but
    /// true is still returned, so the caller's fallback selection toggle is skipped both times.
    /// </summary>
    private bool HandleListKey(ListView lvLines, KeyEventArgs e, bool apply)
    {
        ObjectId idObject;
        PointGroup pg;
        Document doc;
        List<ObjectId> lIds;
        switch (e.KeyCode)
        {
            case Keys.S:
                if (apply)
                {
                    pg = null;
                    // The single selected item's id is the default target. It is replaced only
                    // when GetSelectedAlignment returns an alignment inside the transaction below.
                    idObject = GetSingleSelectedObjectId(lvLines);
                    // Called with an empty list before the target is looked up. The same
                    // empty-list call is the whole action for C and D.
                    RunObjectsTransaction(new List<ObjectId>());
                    doc = ca.DocumentManager.MdiActiveDocument;
                    using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                    {
                        var alignment = this.GetSelectedAlignment(tr, lvLines);
                        if (alignment != null)
                        {
                            idObject = alignment.ObjectId;
                        }
                        // The as cast yields null for anything that is not a PointGroup, and that
                        // null picks the branch below. The transaction is disposed without Commit,
                        // so this lookup only reads.
                        pg = tr.GetObject(idObject, OpenMode.ForRead) as PointGroup;
                    }
                    // pg is only tested for null here, after its transaction has closed, as a type
                    // check on the chosen id.
                    if (pg != null)
                    {
                        SurfaceDescriber.CountGroupPoints(idObject);
                    }
                    else
                    {
                        lIds = new List<ObjectId>();
                        lIds.Add(idObject);
                        // Objects that are not point groups go through RunObjectsTransaction a
                        // second time, now with just the chosen id.
                        RunObjectsTransaction(lIds);
                    }
                }
                e.SuppressKeyPress = true;
                return true;
            case Keys.Z:
                // Same target lookup as S. Z passes 1.0 to the point-group or object-list call.
                if (apply)
                {
                    pg = null;
                    idObject = GetSingleSelectedObjectId(lvLines);
                    doc = ca.DocumentManager.MdiActiveDocument;
                    using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                    {
                        var alignment = this.GetSelectedAlignment(tr, lvLines);
                        if (alignment != null)
                        {
                            idObject = alignment.ObjectId;
                        }
                        pg = tr.GetObject(idObject, OpenMode.ForRead) as PointGroup;
                    }
                    if (pg != null)
                    {
                        ApplyToPointGroup(idObject, 1.0);
                    }
                    else
                    {
                        lIds = new List<ObjectId>();
                        lIds.Add(idObject);
                        ApplyToObjectList(lIds, 1.0);
                    }
                }
                e.SuppressKeyPress = true;
                return true;
            case Keys.P:
            case Keys.X:
                // P and X run the same steps as Z, except the value passed is 0.0 instead of 1.0.
                if (apply)
                {
                    pg = null;
                    idObject = GetSingleSelectedObjectId(lvLines);
                    doc = ca.DocumentManager.MdiActiveDocument;
                    using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                    {
                        var alignment = this.GetSelectedAlignment(tr, lvLines);
                        if (alignment != null)
                        {
                            idObject = alignment.ObjectId;
                        }
                        pg = tr.GetObject(idObject, OpenMode.ForRead) as PointGroup;
                    }
                    if (pg != null)
                    {
                        ApplyToPointGroup(idObject, 0.0);
                    }
                    else
                    {
                        lIds = new List<ObjectId>();
                        lIds.Add(idObject);
                        ApplyToObjectList(lIds, 0.0);
                    }
                }
                e.SuppressKeyPress = true;
                return true;
            case Keys.E:
            case Keys.A:
                if (apply)
                {
                    // The form's ActiveList and SelectedName are set to this list and its selected
                    // name before EditProperties is called.
                    ActiveList = lvLines;
                    SelectedName = GetSingleSelectedName(lvLines);
                    SurfaceDescriber.EditProperties(GetSingleSelectedObjectId(lvLines));
                }
                e.SuppressKeyPress = true;
                return true;
            case Keys.C:
            case Keys.D:
                if (apply)
                {
                    RunObjectsTransaction(new List<ObjectId>());
                }
                e.SuppressKeyPress = true;
                return true;
            case Keys.Left:
            case Keys.Right:
            case Keys.Up:
            case Keys.Down:
                // Arrow keys are neither suppressed nor claimed, so the ListView still moves its
                // selection and the caller's fallback also runs.
                break;
            default:
                // Any other key is suppressed but still returns false, so the caller's fallback
                // toggle runs for it.
                e.SuppressKeyPress = true;
                break;
        }
        return false;
    }
    private void ExpandSecondaryList(object sender, KeyEventArgs e)
    {
        // Acts on itemsView whatever control raised the event. Key-down passes true and key-up
        // passes false.
        this.ApplyListSelection(itemsView, true);
    }
    private void CollapseSecondaryList(object sender, KeyEventArgs e)
    {
        this.ApplyListSelection(itemsView, false);
    }
    private void ForwardListKeyDown(object sender, KeyEventArgs e)
    {
        // The fallback selection toggle runs only for keys HandleListKey does not claim. Command
        // keys therefore never also toggle the selection.
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void ForwardListKeyUp(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void SelectTaggedItem(object sender, KeyEventArgs e)
    {
        List<ObjectId> lIds = new List<ObjectId>();
        // The list's Tag must hold a boxed ObjectId. A null or other Tag makes the unboxing cast
        // throw.
        lIds.Add((ObjectId)(sender as ListView).Tag);
        this.ToggleObjectSelection(lIds, true);
    }
    private void DeselectTaggedItem(object sender, KeyEventArgs e)
    {
        List<ObjectId> lIds = new List<ObjectId>();
        lIds.Add((ObjectId)(sender as ListView).Tag);
        this.ToggleObjectSelection(lIds, false);
    }
    private void SelectTreeItem(object sender, KeyEventArgs e)
    {
        List<ObjectId> lIds = new List<ObjectId>();
        // Uses lvCorridorRegions's Tag whatever the sender is, so these handlers act the same no matter
        // which control raised the event.
        lIds.Add((ObjectId)lvCorridorRegions.Tag);
        this.ToggleObjectSelection(lIds, true);
    }
    private void DeselectTreeItem(object sender, KeyEventArgs e)
    {
        List<ObjectId> lIds = new List<ObjectId>();
        // Same fixed source as SelectTreeItem, with false to undo its selection.
        lIds.Add((ObjectId)lvCorridorRegions.Tag);
        this.ToggleObjectSelection(lIds, false);
    }
    private void KeyDownOnListView(object sender, KeyEventArgs e)
    {
        // Unlike the Forward handlers, the result is ignored, so unclaimed keys have no fallback
        // here.
        this.HandleListKey(sender as ListView, e, true);
    }
    private void KeyUpOnListView(object sender, KeyEventArgs e)
    {
        this.HandleListKey(sender as ListView, e, false);
    }
    private void SelectListNode(object sender, KeyEventArgs e)
    {
        // Toggles every id GetSelectedObjectIds2 returns for the list, not just a single item.
        this.ToggleObjectSelection(GetSelectedObjectIds2(sender as ListView), true);
    }
    private void DeselectListNode(object sender, KeyEventArgs e)
    {
        this.ToggleObjectSelection(GetSelectedObjectIds2(sender as ListView), false);
    }
    private void ForwardTreeKeyDown(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void ForwardTreeKeyUp(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void SelectKeyedPoints(object sender, KeyEventArgs e)
    {
        int index = default(int);
        Point3dCollection points = default(Point3dCollection);
        ListView lv = sender as ListView;
        // Markers are drawn only while Control is held and the list carries a point Tag. A plain
        // key press does nothing here.
        if ((Control.ModifierKeys & Keys.Control) == Keys.Control
            && lv.Tag != null
        )
        {
            Document docFromLink = ca.DocumentManager.MdiActiveDocument;
            // The transaction is never committed, so disposing it aborts anything done inside. The
            // draw call runs while it is open.
            using (Transaction tr = docFromLink.Database.TransactionManager.StartTransaction())
            {
                // A non-null Tag that is not this KeyValuePair type makes the unboxing cast throw.
                acex linkTagPoints = (acex)lv.Tag;
                index = linkTagPoints.Key;
                points = linkTagPoints.Value;
                // The form's drawingObjects collection and the tagged index are shared with
                // DeselectKeyedPoints. That handler passes false for the same points.
                SurfaceDescriber.DrawTransientPointGroups(points, true, this.drawingObjects, index, preferenceOptions.ContextualHighlightColor);
            }
        }
    }
    private void DeselectKeyedPoints(object sender, KeyEventArgs e)
    {
        int index = default(int);
        Point3dCollection points = default(Point3dCollection);
        ListView lv = sender as ListView;
        // No Control check here, so the false draw call runs on any key-up while the Tag is set,
        // even if Control was released first.
        if (lv.Tag != null)
        {
            Document docFromLink = ca.DocumentManager.MdiActiveDocument;
            using (Transaction tr = docFromLink.Database.TransactionManager.StartTransaction())
            {
                acex linkTagPoints = (acex)lv.Tag;
                index = linkTagPoints.Key;
                points = linkTagPoints.Value;
                SurfaceDescriber.DrawTransientPointGroups(points, false, this.drawingObjects, index, preferenceOptions.ContextualHighlightColor);
            }
        }
    }
    private void ForwardGridKeyDown(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void ForwardGridKeyUp(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void HandleKeyDownCommand(object sender, KeyEventArgs e)
    {
        ObjectId idBlock;
        List<ObjectId> lBlockIds;
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            idBlock = GetSingleSelectedObjectId(sender as ListView);
            // In the fallback, the selected item is treated as a block, and its reference ids are
            // gathered using the form's IncludeChildren and IncludeHidden settings.
            lBlockIds = SurfaceDescriber.GetBlockReferenceIds(idBlock, IncludeChildren, IncludeHidden);
            this.ToggleObjectSelection(lBlockIds, true);
        }
    }
    private void HandleKeyUpCommand(object sender, KeyEventArgs e)
    {
        ObjectId idBlock;
        List<ObjectId> lBlockIds;
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            idBlock = GetSingleSelectedObjectId(sender as ListView);
            lBlockIds = SurfaceDescriber.GetBlockReferenceIds(idBlock, IncludeChildren, IncludeHidden);
            // Same block-reference lookup as the key-down handler, with false, and repeated rather
            // than remembered from key-down.
            this.ToggleObjectSelection(lBlockIds, false);
        }
    }
    private void ForwardPointsKeyDown(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            // In the fallback, the ids come from GetTaggedObjectIds instead of the list selection.
            this.ToggleObjectSelection(GetTaggedObjectIds(sender as ListView), true);
        }
    }
    private void ForwardPointsKeyUp(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleObjectSelection(GetTaggedObjectIds(sender as ListView), false);
        }
    }
    private void PassKeyDownToPanel(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void PassKeyUpToPanel(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void PassKeyDownToSidebar(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void PassKeyUpToSidebar(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void ForwardPointsKeyDownAlt(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            // Same steps as ForwardPointsKeyDown.
            this.ToggleObjectSelection(GetTaggedObjectIds(sender as ListView), true);
        }
    }
    private void ForwardPointsKeyUpAlt(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleObjectSelection(GetTaggedObjectIds(sender as ListView), false);
        }
    }
    private void PassKeyDownToToolbar(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, true);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, true);
        }
    }
    private void PassKeyUpToToolbar(object sender, KeyEventArgs e)
    {
        bool bHandled = HandleListKey(sender as ListView, e, false);
        if (!bHandled)
        {
            this.ToggleListSelection(sender as ListView, false);
        }
    }
    private void ExpandPrimaryList(object sender, KeyEventArgs e)
    {
        // These Expand/Collapse handlers bypass HandleListKey, so command keys act only as
        // selection toggles here.
        this.ToggleListSelection(sender as ListView, true);
    }
    private void CollapsePrimaryList(object sender, KeyEventArgs e)
    {
        this.ToggleListSelection(sender as ListView, false);
    }
    private void ExpandPrimaryTree(object sender, KeyEventArgs e)
    {
        this.ToggleListSelection(sender as ListView, true);
    }
    private void CollapsePrimaryTree(object sender, KeyEventArgs e)
    {
        this.ToggleListSelection(sender as ListView, false);
    }
    private void ExpandSidebarItems(object sender, KeyEventArgs e)
    {
        // Uses ApplyListSelection on the sending list, where ExpandSecondaryList always uses
        // itemsView.
        this.ApplyListSelection(sender as ListView, true);
    }
    private void CollapseSidebarItems(object sender, KeyEventArgs e)
    {
        this.ApplyListSelection(sender as ListView, false);
    }
}
