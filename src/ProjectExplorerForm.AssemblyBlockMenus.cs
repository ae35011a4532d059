/*
 * Rebuilds the explorer's context menus each time one opens, and drives entity highlighting in the
 * drawing from list selection. Every Opening handler takes its ListView from the menu's Tag and
 * clears the previous items. It then either returns early, adding nothing, when the selection does
 * not qualify, or fills the menu from the shared item builders and sets e.Cancel to false. The
 * mouse-down handlers pass right clicks on the three block lists to ListViewHelpers. The key
 * handlers highlight selected entities while Control is held and clear the highlight when a key is
 * released.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// The primary list menu always gets exactly one item, the refresh entry for the list stored in
    /// Tag, so it has no selection check and no early return.
    /// </summary>
    private void PrimaryMenuOpening(object sender,
                                    System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)listMenu.Tag;

        listMenu.Items.Clear();

        listMenu.Items.Add(CreateRefreshMenuItem(list,
                                                 true));

        e.Cancel = false;
    }

    /// <summary>
    /// CollectSelectedItems fills objectId, text and isEnabled through ref arguments and returns
    /// the ids to act on. An empty result leaves the menu cleared and returns before e.Cancel is
    /// set.
    /// </summary>
    private void EntryMenuOpening(object sender,
                                  System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)entryMenu.Tag;

        entryMenu.Items.Clear();

        // These defaults are passed by ref so CollectSelectedItems can replace them before the
        // builders below read them.
        var objectId =
            Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        var isEnabled = false;
        var text = string.Empty;

        var ids =
            CollectSelectedItems(list,
                                 ref objectId,
                                 ref text,
                                 ref isEnabled);

        if (ids.Count == 0)
            return;

        // The three navigation items act on the whole id collection. The corridor, object-set and
        // properties items receive only the single objectId together with the isEnabled flag.
        entryMenu.Items.Add(BuildSelectObjectsItem(ids));
        entryMenu.Items.Add(BuildZoomToObjectsItem(ids));
        entryMenu.Items.Add(BuildPanToObjectsItem(ids));
        entryMenu.Items.Add(new ToolStripSeparator());
        entryMenu.Items.Add(CreateCorridorMenuItem(objectId,
                                                   isEnabled,
                                                   string.Empty));
        entryMenu.Items.Add(AddObjectSetMenu(entryMenu,
                                             objectId,
                                             isEnabled));
        entryMenu.Items.Add(new ToolStripSeparator());
        entryMenu.Items.Add(CreatePropertiesMenuItem(list,
                                                     objectId,
                                                     text,
                                                     isEnabled));
        e.Cancel = false;
    }

    /// <summary>
    /// Follows the same flow as EntryMenuOpening but adds no corridor or object-set items, so this
    /// menu offers navigation plus properties only.
    /// </summary>
    private void SideMenuOpening(object sender,
                                 System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)gridContextTwo.Tag;

        gridContextTwo.Items.Clear();

        var objectId =
            Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        var isEnabled = false;
        var text = string.Empty;

        var ids =
            CollectSelectedItems(list,
                                 ref objectId,
                                 ref text,
                                 ref isEnabled);

        if (ids.Count == 0)
            return;

        gridContextTwo.Items.Add(BuildSelectObjectsItem(ids));
        gridContextTwo.Items.Add(BuildZoomToObjectsItem(ids));
        gridContextTwo.Items.Add(BuildPanToObjectsItem(ids));
        gridContextTwo.Items.Add(new ToolStripSeparator());
        gridContextTwo.Items.Add(CreatePropertiesMenuItem(list,
                                                          objectId,
                                                          text,
                                                          isEnabled));
        e.Cancel = false;
    }

    /// <summary>
    /// Builds edit and code-selection items for one selected row of a list whose rows carry
    /// ushort[] tags. The drawing object those items act on comes from the row tagged in
    /// lvSubAssemblies, not from this list, so nothing is shown unless lvSubAssemblies also
    /// resolves to an object.
    /// </summary>
    private void ItemMenuOpening(object sender,
                                 System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)gridContextThree.Tag;

        gridContextThree.Items.Clear();

        var objectId =
            GetTaggedObjectId(lvSubAssemblies);

        if (objectId.IsNull)
            return;

        // The selection checks run after the object check, so both lvSubAssemblies and this list
        // must qualify before any item is added.
        if (list.SelectedItems.Count != 1)
            return;

        if (list.SelectedItems[0].Tag == null)
            return;

        // Only the selection-count and tag checks above rely on this list; the returned id is
        // discarded and the menu uses the id tagged on lvSubAssemblies.
        GetTaggedObjectId(list);

        // The tag holds the code at index 0 and a kind selector at index 1. For example, a tag of
        // {7, 0} adds the tag-edit item plus the link, point and shape selectors for code 7 on
        // objectId.
        var codes =
            list.SelectedItems[0].Tag as ushort[];
        var code = codes[0];
        var kind = codes[1];
        var text =
            list.SelectedItems[0].Text;

        // Kinds 1 and 2 each add just one edit item built from the row text and code. Any other
        // kind adds nothing, yet the handler still goes on to set e.Cancel to false.
        if (kind == 0)
        {
            gridContextThree.Items.Add(CreateEditMenuItemForTag(text,
                                                                code));
            gridContextThree.Items.Add(new ToolStripSeparator());
            gridContextThree.Items.Add(BuildSelectLinkCodesItem(objectId,
                                                                code));
            gridContextThree.Items.Add(BuildSelectPointCodesItem(objectId,
                                                                 code));
            gridContextThree.Items.Add(BuildSelectShapeCodesItem(objectId,
                                                                 code));
        }
        else if (kind == 1)
        {
            gridContextThree.Items.Add(CreateEditMenuItem(text,
                                                          code));
        }
        else if (kind == 2)
        {
            gridContextThree.Items.Add(CreateEditMenuItemForKey(text,
                                                                code));
        }

        e.Cancel = false;
    }

    /// <summary>
    /// Passes lvBlockTableRecords whichever control raised the event, so the list this handler
    /// works on is fixed.
    /// </summary>
    private void LeftListMouseDown(object sender,
                                   MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e,
                                                    lvBlockTableRecords);
    }

    /// <summary>
    /// Requires one resolvable object from the list. The navigation items then act on the block
    /// reference ids SurfaceDescriber gathers for it, with the form's IncludeChildren and
    /// IncludeHidden settings passed through.
    /// </summary>
    private void DrawingMenuOpening(object sender,
                                    System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)drawingMenu.Tag;

        drawingMenu.Items.Clear();

        var objectId =
            GetSingleSelectedObjectId(list);

        if (objectId.IsNull)
            return;

        var ids =
            SurfaceDescriber.GetBlockReferenceIds(objectId,
                                                  IncludeChildren,
                                                  IncludeHidden);

        // isSingle serves as the enabled flag for the corridor and object-set items, which receive
        // true only when exactly one row is selected.
        var isSingle =
            list.SelectedItems.Count == 1;

        drawingMenu.Items.Add(BuildSelectObjectsItem(ids));
        drawingMenu.Items.Add(BuildZoomToObjectsItem(ids));
        drawingMenu.Items.Add(BuildPanToObjectsItem(ids));
        drawingMenu.Items.Add(new ToolStripSeparator());
        drawingMenu.Items.Add(CreateCorridorMenuItem(objectId,
                                                     isSingle,
                                                     string.Empty));
        drawingMenu.Items.Add(AddObjectSetMenu(drawingMenu,
                                               objectId,
                                               isSingle));
        e.Cancel = false;
    }

    /// <summary>
    /// Like the other mouse-down handlers, always targets one fixed list, here lvBlockReferences.
    /// </summary>
    private void MiddleListMouseDown(object sender,
                                     MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e,
                                                    lvBlockReferences);
    }

    /// <summary>
    /// Reuses the shared collection step, then offers navigation items and a properties item for
    /// the selected ids.
    /// </summary>
    private void GroupMenuOpening(object sender,
                                  System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)groupMenu.Tag;

        groupMenu.Items.Clear();

        var objectId =
            Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
        var isEnabled = false;
        var text = string.Empty;

        var ids =
            CollectSelectedItems(list,
                                 ref objectId,
                                 ref text,
                                 ref isEnabled);

        if (ids.Count == 0)
            return;

        // Overrides the flag from CollectSelectedItems, so the properties item below always
        // receives false whatever the selection reported.
        isEnabled = false;

        groupMenu.Items.Add(BuildSelectObjectsItem(ids));
        groupMenu.Items.Add(BuildZoomToObjectsItem(ids));
        groupMenu.Items.Add(BuildPanToObjectsItem(ids));
        groupMenu.Items.Add(new ToolStripSeparator());
        groupMenu.Items.Add(CreatePropertiesMenuItem(list,
                                                     objectId,
                                                     text,
                                                     isEnabled));
        e.Cancel = false;
    }

    private void RightListMouseDown(object sender,
                                    MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e,
                                                    lvBlockAttributes);
    }

    /// <summary>
    /// Offers a single edit item only when exactly one row is selected and that row has a tag;
    /// otherwise the menu stays empty.
    /// </summary>
    private void FolderMenuOpening(object sender,
                                   System.ComponentModel.CancelEventArgs e)
    {
        var list =
            (ListView)folderMenu.Tag;

        folderMenu.Items.Clear();

        if (list.SelectedItems.Count != 1)
            return;

        if (list.SelectedItems[0].Tag == null)
            return;

        folderMenu.Items.Add(CreateEditMenuItem(list,
                                                true));
        e.Cancel = false;
    }

    /// <summary>
    /// Highlighting is applied only while Control is held, so a call with highlight true and any
    /// other modifier state does nothing. Unhighlighting has no modifier check and always clears
    /// the highlight of the list's currently selected entries.
    /// </summary>
    private void ToggleListSelection(ListView list,
                                     bool highlight)
    {
        if (highlight)
        {
            if ((Control.ModifierKeys &
                 Keys.Control) !=
                Keys.Control)
                return;

            var selectedIds =
                GetSelectedObjectIds(list);

            SurfaceDescriber.SetEntitiesHighlight(selectedIds,
                                                  true);
            return;
        }

        var ids =
            GetSelectedObjectIds(list);

        SurfaceDescriber.SetEntitiesHighlight(ids,
                                              false);
    }

    /// <summary>
    /// Uses the same Control-gated rule as ToggleListSelection, applied to an id list the caller
    /// already holds instead of one read from a ListView.
    /// </summary>
    private void ToggleObjectSelection(List<Autodesk.AutoCAD.DatabaseServices.ObjectId> ids,
                                       bool highlight)
    {
        if (highlight)
        {
            if ((Control.ModifierKeys &
                 Keys.Control) !=
                Keys.Control)
                return;

            SurfaceDescriber.SetEntitiesHighlight(ids,
                                                  true);
            return;
        }

        SurfaceDescriber.SetEntitiesHighlight(ids,
                                              false);
    }

    /// <summary>
    /// Collects the ColumnKind tags of the selected rows, skipping rows whose tag is null. It hands
    /// them to SurfaceDescriber as transient groups, together with drawingObjects and the
    /// contextual highlight color from preferenceOptions.
    /// </summary>
    private void ApplyListSelection(ListView list,
                                    bool highlight)
    {
        var document =
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

        // The using block disposes the transaction on every path, including the early return when
        // Control is not held; the transaction is never committed.
        using (var transaction =
            document.Database.TransactionManager.StartTransaction())
        {
            // Both branches gather the same groups and differ only in the highlight flag. As
            // elsewhere, turning highlight on needs Control held, while turning it off does not.
            if (highlight)
            {
                if ((Control.ModifierKeys &
                     Keys.Control) !=
                    Keys.Control)
                    return;

                var groups =
                    new List<ColumnKind>();

                foreach (ListViewItem item in
                    list.SelectedItems)
                {
                    var group =
                        (ColumnKind)item.Tag;

                    if (group != null)
                        groups.Add(group);
                }

                SurfaceDescriber.HighlightTransientGroups(groups,
                                                          highlight,
                                                          drawingObjects,
                                                          preferenceOptions.ContextualHighlightColor);
            }
            else
            {
                var groups =
                    new List<ColumnKind>();

                foreach (ListViewItem item in
                    list.SelectedItems)
                {
                    var group =
                        (ColumnKind)item.Tag;

                    if (group != null)
                        groups.Add(group);
                }

                SurfaceDescriber.HighlightTransientGroups(groups,
                                                          highlight,
                                                          drawingObjects,
                                                          preferenceOptions.ContextualHighlightColor);
            }
        }
    }

    /// <summary>
    /// HandleListKey gets the first chance at the key. Only when it returns false does the press
    /// fall through to Control-gated highlighting of the selected entities.
    /// </summary>
    private void ListKeyDown(object sender,
                             KeyEventArgs e)
    {
        if (!HandleListKey(sender as ListView,
                           e,
                           true))
            ToggleListSelection(sender as ListView,
                                true);
    }

    /// <summary>
    /// Releasing a key that HandleListKey does not handle clears the highlight on the selected
    /// entities, reversing what ListKeyDown applied to the same selection.
    /// </summary>
    private void ListKeyUp(object sender,
                           KeyEventArgs e)
    {
        if (!HandleListKey(sender as ListView,
                           e,
                           false))
            ToggleListSelection(sender as ListView,
                                false);
    }
};
