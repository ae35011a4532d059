/*
 * Drives parts of the project explorer form: refreshing the corridor line list, paging the points
 * of a point group, the assembly lists, and building context-menu items. The three corridor
 * handlers share one recipe: ParseSelectedRange, CollectNonEmptyEntries and ReadCheckboxFlags feed
 * FillCorridorItems. For point groups, RefreshPointGroupData loads rows into itemsById and sorted
 * keys into labelKeys, then BuildPageItems turns the key count into page labels in
 * cbPointsPageList. Selecting a page raises OnPageChanged, which lists that slice in lvCogoPoints,
 * and the navigation buttons only move the selected page. ShowEditDialog and ConfigureDisplayFlags
 * replace labelKeys and rebuild the pages, sharing the PlotSettings kept in
 * btnApplyPointFilter.Tag as the filter state.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;

internal sealed partial class ProjectExplorerForm : Form
{
    private void RefreshSelectedPage(object sender, EventArgs e)
    {
        // Nothing is filled until a code filter entry is chosen; SelectedIndex -1 means the combo
        // box has no selection.
        if (cbCorridorCodeFilter.SelectedIndex == -1)
        {
            return;
        }

        int start, previousStart, selected;
        string[] mlineArray;
        // The three range values stay at -1 when no single tagged region item is selected, and are
        // passed on to FillCorridorItems as they are.
        ParseSelectedRange(out start, out previousStart, out selected);
        // Gives FillCorridorItems either an empty array or the single page name at the filter's
        // index.
        mlineArray = CollectNonEmptyEntries(cbCorridorCodeFilter.SelectedIndex, pageNames);
        FillCorridorItems(false, lvCorridors, lvCorridorLines, mlineArray, ReadCheckboxFlags(), 3, start, previousStart,
            selected, true, displayOptions.AlignmentStationFormat, true);
    }

    private void RestoreSelectedPage(object sender, EventArgs e)
    {
        // RestoreSelectedPage and ExportSelectedPage require exactly one selected corridor, then
        // rebuild the corridor lines with the same arguments as RefreshSelectedPage.
        if (lvCorridors.SelectedItems.Count != 1)
        {
            return;
        }

        int start, previousStart, selected;
        string[] mlineArray;
        ParseSelectedRange(out start, out previousStart, out selected);
        mlineArray = CollectNonEmptyEntries(cbCorridorCodeFilter.SelectedIndex, pageNames);
        FillCorridorItems(false, lvCorridors, lvCorridorLines, mlineArray, ReadCheckboxFlags(), 3, start, previousStart,
            selected, true, displayOptions.AlignmentStationFormat, true);
    }

    private void ExportSelectedPage(object sender, EventArgs e)
    {
        if (lvCorridors.SelectedItems.Count != 1)
        {
            return;
        }

        int start, previousStart, selected;
        string[] mlineArray;
        ParseSelectedRange(out start, out previousStart, out selected);
        mlineArray = CollectNonEmptyEntries(cbCorridorCodeFilter.SelectedIndex, pageNames);
        FillCorridorItems(false, lvCorridors, lvCorridorLines, mlineArray, ReadCheckboxFlags(), 3, start, previousStart,
            selected, true, displayOptions.AlignmentStationFormat, true);
    }

    private string[] CollectNonEmptyEntries(int _view, string[] _viewcollection)
    {
        // Returns at most one entry: the name at _view when it is in range and not empty. With
        // index 1 into {"A","","C"} the result is empty; with index 2 it is {"C"}.
        List<string> name = new List<string>();
        // The && keeps a negative index from being used to read the array before the negative
        // check below returns.
        bool lflag = _view >= 0 && _viewcollection[_view] == System.String.Empty;
        if (lflag)
        {
            return name.ToArray();
        }

        if (_view < 0)
        {
            return name.ToArray();
        }

        if (_viewcollection.Length >= _view + 1)
        {
            name.Add(_viewcollection[_view]);
        }

        return name.ToArray();
    }

    /// <summary>
    /// Reads the three '|' separated range values stored in the name of the selected corridor item.
    /// </summary>
    private void ParseSelectedRange(out int start, out int previousStart, out int selected)
    {
        start = -1;
        previousStart = -1;
        selected = -1;
        if (lvCorridorRegions.SelectedItems.Count != 1)
        {
            return;
        }
        if (lvCorridorRegions.SelectedItems[0].Tag == null)
        {
            return;
        }

        // The item's Name is expected as "start|previousStart|selected", so "10|4|2" yields 10, 4
        // and 2; int.Parse throws on a part that is not a whole number.
        string str = lvCorridorRegions.SelectedItems[0].Name;
        string[] arr = str.Split(new char[] { '|' });
        start = int.Parse(arr[0]);
        previousStart = int.Parse(arr[1]);
        selected = int.Parse(arr[2]);
    }

    private int ReadCheckboxFlags()
    {
        int selected = 0;
        // Maps the two side toggles to one code: both checked gives 0, only left gives -1, only
        // right gives 1, neither gives 2.
        if (btnCorridorCodesLeft.Checked && btnCorridorCodesRight.Checked)
        {
            selected = 0;
        }
        else if (btnCorridorCodesLeft.Checked)
        {
            selected = -1;
        }
        else if (btnCorridorCodesRight.Checked)
        {
            selected = 1;
        }
        else
        {
            selected = 2;
        }
        return selected;
    }

    private void ClearSearchFilter(object sender, EventArgs e)
    {
        PopulateBaselines(false, lvCorridors, lvCorridorRegions, string.Empty, displayOptions.Widths2);
    }

    private void SortListView(object sender, EventArgs e)
    {
        RefreshSectionFilter(lvCorridorRegions);
    }

    private void CopyItemsToPanel(object sender, EventArgs e)
    {
        FillBaselineStations(false, lvCorridorPoints, lvCorridorLines);
    }

    private void OnColumnSortClick(object sender, ColumnClickEventArgs e)
    {
        ListViewHelpers.SortByColumn(lvCorridors, e.Column, false);
    }

    private void RefreshPointGroupData(object sender, EventArgs e)
    {
        cbPointsPageList.SelectedIndex = -1;
        cbPointsPageList.Items.Clear();
        cbPointsPageList.ToolTipText = string.Empty;
        btnApplyPointFilter.Enabled = false;
        btnRemovePointFilter.Enabled = false;
        // A fresh PlotSettings in the apply button's Tag is the filter state that ShowEditDialog
        // and ConfigureDisplayFlags later read and change.
        btnApplyPointFilter.Tag = new PlotSettings();

        if (lvPointGroups.SelectedItems.Count != 1)
        {
            return;
        }

        ObjectId pointGroupId = GetSingleSelectedObjectId(lvPointGroups);
        if (pointGroupId.IsNull)
        {
            return;
        }

        // Rows are read inside a transaction on the active document's database that is disposed
        // without Commit, which aborts it.
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            PointGroup pointGroup = tr.GetObject(pointGroupId, OpenMode.ForRead) as PointGroup;
            SurfaceDescriber.ApplyPointGroupFilter(tr, pointGroup, (PlotSettings)btnApplyPointFilter.Tag);
            // itemsById maps each point's uint key to its display row; labelKeys holds those keys
            // sorted ascending and decides which rows are paged and in what order.
            itemsById = SurfaceDescriber.GetPointGroupPointRows(tr, pointGroupId, numberFormat, ContextName, unitSuffix, IsLoading,
                (AngleFormat)displayOptions.AzimuthFormat, LabelStyleName, (AngleDisplayMode)displayOptions.BearingDisplayType);
            labelKeys = new List<uint>(itemsById.Keys);
            labelKeys.Sort();
            btnApplyPointFilter.Enabled = true;
        }

        // Removing before adding keeps exactly one OnPageChanged subscription however often the
        // point group selection changes.
        cbPointsPageList.SelectedIndexChanged -= OnPageChanged;
        cbPointsPageList.SelectedIndexChanged += OnPageChanged;
        // BuildPageItems ends by selecting page 0, which raises SelectedIndexChanged and so fills
        // the first page.
        BuildPageItems(labelKeys.Count, preferenceOptions.PointGroupPointsPerPage, itemsById.Count);
    }

    private void BuildPageItems(int displayedCount, int pageSize, int totalCount)
    {
        List<string> pages = new List<string>();
        // With nothing displayed, a single "0 to 0 of 0 (total)" entry is still added so the combo
        // box has an item to select.
        if (displayedCount <= 0)
        {
            pages.Add("0 to 0 of 0 (" + totalCount.ToString() + ")");
            cbPointsPageList.ToolTipText = "0 displayed.\n" + totalCount.ToString() + " filtered.\n" + totalCount.ToString() + " total.";
        }
        else
        {
            // Ceiling division: with 250 displayed and 100 per page, (249 / 100) + 1 = 3 pages,
            // labelled "1 to 100", "101 to 200" and "201 to 250", each followed by "of 250
            // (total)".
            int pageCount = (displayedCount - 1) / pageSize + 1;
            for (int page = 0; page < pageCount; page++)
            {
                int first = page * pageSize + 1;
                int last = (page + 1) * pageSize;
                if (last > displayedCount)
                {
                    last = displayedCount;
                }
                pages.Add(first.ToString() + " to " + last.ToString() + " of " + displayedCount.ToString() + " (" + totalCount.ToString() + ")");
            }
            // The filtered count is total minus displayed; 300 total with 250 displayed gives 50
            // filtered.
            cbPointsPageList.ToolTipText = displayedCount.ToString() + " displayed.\n" + (totalCount - displayedCount).ToString() + " filtered.\n"
                + totalCount.ToString() + " total.";
        }

        cbPointsPageList.Items.Clear();
        cbPointsPageList.Items.AddRange(pages.ToArray());
        cbPointsPageList.SelectedIndex = 0;
    }

    private void OnPageChanged(object sender, EventArgs e)
    {
        // The selected page index and the page size pick which slice of labelKeys is looked up in
        // itemsById and listed in lvCogoPoints.
        FillSubEntries(false, preferenceOptions.PointGroupPointsPerPage, cbPointsPageList.SelectedIndex,
                       lvPointGroups, lvCogoPoints, string.Empty, itemsById, labelKeys,
                       displayOptions.Widths9);
    }

    private void SelectFirstPage(object sender, EventArgs e)
    {
        // The four navigation handlers only change SelectedIndex and leave refilling to
        // OnPageChanged; first and previous do nothing on page 0 or with no selection.
        if (cbPointsPageList.SelectedIndex > 0)
            cbPointsPageList.SelectedIndex = 0;
    }

    private void SelectPreviousPage(object sender, EventArgs e)
    {
        if (cbPointsPageList.SelectedIndex > 0)
            cbPointsPageList.SelectedIndex = cbPointsPageList.SelectedIndex - 1;
    }

    private void SelectNextPage(object sender, EventArgs e)
    {
        int index = cbPointsPageList.SelectedIndex;
        // An index of -1 means no page is selected; next and last also do nothing on the final
        // page.
        if (index < 0)
        {
            return;
        }
        if (cbPointsPageList.SelectedIndex < cbPointsPageList.Items.Count - 1)
        {
            cbPointsPageList.SelectedIndex = cbPointsPageList.SelectedIndex + 1;
        }
    }

    private void SelectLastPage(object sender, EventArgs e)
    {
        int index = cbPointsPageList.SelectedIndex;
        if (index < 0)
        {
            return;
        }
        if (cbPointsPageList.SelectedIndex < cbPointsPageList.Items.Count - 1)
        {
            cbPointsPageList.SelectedIndex = cbPointsPageList.Items.Count - 1;
        }
    }

    private void ShowEditDialog(object sender, EventArgs e)
    {
        // An open active document is needed before the selected point group is read.
        if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null
            || Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count == 0)
        {
            return;
        }

        ObjectId pointGroupId = GetSingleSelectedObjectId(lvPointGroups);
        if (pointGroupId.IsNull)
        {
            return;
        }

        PlotSettings filterSettings = (PlotSettings)btnApplyPointFilter.Tag;
        // The settings object is passed by ref so the dialog can update or replace it for this
        // call.
        DialogResult result = ShowEntryDialog(pointGroupId, displayOptions.WorldDecimalPlaces, ref filterSettings);
        if (result == DialogResult.OK)
        {
            // On OK, labelKeys becomes the point numbers that pass the filter while itemsById
            // keeps every row, so the page labels show the filtered count against the full total.
            labelKeys = SurfaceDescriber.FilterPointNumbers(itemsById, false, filterSettings);
            BuildPageItems(labelKeys.Count, preferenceOptions.PointGroupPointsPerPage, itemsById.Count);
            btnRemovePointFilter.Enabled = true;
        }

        // Runs whether or not the dialog was confirmed, and only when refreshMethod is set; it is
        // invoked on detailToolStrip with no arguments.
        refreshMethod?.Invoke(detailToolStrip, null);
    }

    private void ConfigureDisplayFlags(object sender, EventArgs e)
    {
        if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null
            || Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count == 0)
        {
            return;
        }

        ObjectId pointGroupId = GetSingleSelectedObjectId(lvPointGroups);
        if (pointGroupId.IsNull)
        {
            return;
        }

        PlotSettings filterSettings = (PlotSettings)btnApplyPointFilter.Tag;
        // Clears four flags on the shared settings object in place, then resets labelKeys to every
        // key in itemsById and rebuilds the pages over all points.
        filterSettings.IsModified = false;
        filterSettings.IsLocked = false;
        filterSettings.IsVisible = false;
        filterSettings.IsEnabled = false;
        labelKeys = new List<uint>(itemsById.Keys);
        BuildPageItems(labelKeys.Count, preferenceOptions.PointGroupPointsPerPage, itemsById.Count);
        btnRemovePointFilter.Enabled = false;
    }

    private void HandleListMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvAssemblies);
    }

    private void HandleListKeyDown(object sender, KeyEventArgs e)
    {
        // When HandleListKey reports the key as not handled, ToggleListSelection is called with
        // true on key down and false on key up; the detail list handlers follow the same pattern.
        bool flag = HandleListKey(sender as ListView, e, true);
        if (!flag)
        {
            ToggleListSelection(sender as ListView, true);
        }
    }

    private void HandleListKeyUp(object sender, KeyEventArgs e)
    {
        bool flag = HandleListKey(sender as ListView, e, false);
        if (!flag)
        {
            ToggleListSelection(sender as ListView, false);
        }
    }

    private void UpdateDetailPanel(object sender, EventArgs e)
    {
        bool indexUpdate = false;
        ListView srcList = lvAssemblies;
        ListView destList = lvSubAssemblies;
        string theType = string.Empty;
        int[] colWidth = displayOptions.Widths24;

        // Fills lvSubAssemblies from the lvAssemblies selection; the preview and the parameter
        // list are reset only when no assembly is selected.
        BuildAssemblyTree(indexUpdate, srcList, destList, theType, colWidth);
        if (lvAssemblies.SelectedItems.Count != 0)
        {
            return;
        }

        // fitScale keeps the value PaintPreview returns for the active item.
        fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
        lvSubAssemblyParams.Items.Clear();
    }

    private void ReloadDetailPanel(object sender, EventArgs e)
    {
        PopulateGroupedItems(false, lvSubAssemblies, lvSubAssemblyParams, string.Empty);
        fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
    }

    private void OnDetailPanelShown(object sender, EventArgs e)
    {
    }

    private void HandleDetailMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvSubAssemblies);
    }

    private void HandleDetailKeyDown(object sender, KeyEventArgs e)
    {
        bool flag = HandleListKey(sender as ListView, e, true);
        if (!flag)
        {
            ToggleListSelection(sender as ListView, true);
        }
    }

    private void HandleDetailKeyUp(object sender, KeyEventArgs e)
    {
        bool flag = HandleListKey(sender as ListView, e, false);
        if (!flag)
        {
            ToggleListSelection(sender as ListView, false);
        }
    }

    private void HandleSummaryMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvSubAssemblyParams);
    }

    private ToolStripMenuItem CreateAlignmentMenuItem(ObjectId objectId, int index)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        // Tag carries the ObjectId and Name carries the index as text, for the click handler to
        // read back.
        menuItem.Text = "Compare to...";
        menuItem.Tag = objectId;
        menuItem.Name = index.ToString();

        // Needs an open active document; the item is enabled only when GetAlignmentOf finds an
        // alignment for the id.
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Alignment alignment = SurfaceDescriber.GetAlignmentOf(tr, objectId);
            if (alignment == null)
            {
                menuItem.Enabled = false;
            }
            else
            {
                menuItem.Enabled = true;
            }
        }

        menuItem.Click += HandleSelectionChanged;
        return menuItem;
    }

    private ToolStripMenuItem CreateEditMenuItem(string tag, long key)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        // The three Edit factories differ only in key type and click handler: a long key goes with
        // HandleEditValueClick, ushort keys with HandleEditNumberClick or HandleEditTextClick, and
        // Name holds the key as decimal text.
        menuItem.Text = "Edit...";
        menuItem.Tag = tag;
        menuItem.Name = key.ToString();
        menuItem.Click += HandleEditValueClick;
        return menuItem;
    }

    private ToolStripMenuItem CreateEditMenuItemForKey(string tag, ushort key)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        menuItem.Text = "Edit...";
        menuItem.Tag = tag;
        menuItem.Name = key.ToString();
        menuItem.Click += HandleEditNumberClick;
        return menuItem;
    }

    private ToolStripMenuItem CreateEditMenuItemForTag(string tag, ushort key)
    {
        ToolStripMenuItem menuItem = new ToolStripMenuItem();
        menuItem.Text = "Edit...";
        menuItem.Tag = tag;
        menuItem.Name = key.ToString();
        menuItem.Click += HandleEditTextClick;
        return menuItem;
    }
}
