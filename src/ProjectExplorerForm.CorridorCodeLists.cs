/*
 * Fills list views on the form from the active Civil 3D drawing: feature-line rows for a corridor
 * region, station or region rows for a baseline, the drawing's point groups, and a set of keyed
 * sub-entries. Each method first sets up the target list's columns from displayOptions and then
 * reads the selection in a source list. It opens a transaction on the active database, builds the
 * rows through SurfaceDescriber, and passes the ListViewItems to ListViewHelpers.PopulateListView.
 * FillCorridorItems stores the corridor ObjectId in its target list's Tag and the region index in
 * its Name. FillBaselineStations reads exactly that pair back from its source list through
 * GetTaggedObjectId and Convert.ToInt32(Name).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

internal sealed partial class ProjectExplorerForm : Form {

	#region Custom

	/// <summary>
	/// Lists the feature-line rows of one region of the corridor selected in sourceList. When
	/// stationMode is negative it can also insert a bold header row for the baseline and alignment.
	/// </summary>
	private void FillCorridorItems(
		bool showCheckBoxes,
		ListView sourceList,
		ListView targetList,
		string[] codes,
		int codeIndex,
		int sortColumn,
		int regionIndex,
		int baselineIndex,
		int stationMode,
		bool addHeader,
		int headerIndex,
		bool clearMainList) {
	    ObjectId corridorId;

	    // The loop runs once, so each break jumps to the end of the method. An early exit leaves
	    // targetList configured but empty, with Tag null and Name "".
	    for (bool once=true; once; once=false) {
                if (clearMainList) {
		    this.lvCorridorPoints.BeginUpdate();
                    this.lvCorridorPoints.Items.Clear();
                    this.lvCorridorPoints.EndUpdate();
                }

                // Columns are set up before any early exit, so the list shows its headers even
                // when nothing is selected.
                ListViewHelpers.ConfigureListView(targetList, showCheckBoxes, this.displayOptions.Names3, this.displayOptions.Indexes3, this.displayOptions.Checked4, this.displayOptions.Alignment4, false, new int[this.displayOptions.Indexes3.Length]);

                // Clears the previous corridor and region so a failed fill leaves no stale
                // ObjectId for a later FillBaselineStations call to read.
                targetList.Tag = null;
                targetList.Name = "";

                corridorId = GetSingleSelectedObjectId(sourceList);
                if (corridorId.IsNull)
                    break;
                // A negative regionIndex means no region is chosen, so nothing is read from the
                // drawing.
                if (regionIndex < 0)
                    break;

                List<ListViewItem> items = new List<ListViewItem>();

                using (Transaction tr = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                    Corridor corridor = tr.GetObject(corridorId, OpenMode.ForRead) as Corridor;
                    // Breaking out of the using block disposes the read-only transaction without a
                    // commit, so nothing in the drawing changes.
                    if (corridor == null)
                        break;

                    ObjectId codeSetStyleId = corridor.CodeSetStyleId;
                    List<string> codeSetCodes;
                    string codeSetStyleName;
                    // A corridor with no code set style gets an empty code list and an empty style
                    // name, so AppendPointCodeStatus can still run for every row.
                    if (codeSetStyleId.IsNull) {
                        codeSetCodes = new List<string>();
                        codeSetStyleName = "";
                    } else {
                        codeSetCodes = SurfaceDescriber.GetCodeSetItemCodes(tr, corridor.CodeSetStyleId, false);
                        codeSetStyleName = corridor.CodeSetStyleName;
                    }

                    // Rows are built only for a negative stationMode. Any other value leaves items
                    // empty, yet the list is still tagged and populated below.
                    if (stationMode < 0) {
                        Baseline baseline;
                        Alignment alignment;
                        Dictionary<int, KeyValuePair<string, string[]>> rows = SurfaceDescriber.CollectFeatureLineLabels(tr, corridorId, codes, codeIndex, regionIndex,
                            this.NetworkStyleName, this.numberFormat, this.unitSuffix,
                            out baseline, out alignment, this.displayOptions.AlignmentStationFormat, baselineIndex);

                        foreach (KeyValuePair<int, KeyValuePair<string, string[]>> row in rows) {
                            ListViewItem item = ListViewHelpers.CreateListViewItem(1, 16, row.Key, row.Value.Value,
                                this.displayOptions.Indexes3, this.displayOptions.Checked4, new int[0],
                                this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.Indexes3.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont);

                            // The item Name joins the row's string key and the baseline index with
                            // '|', for example "ETW|0". FillBaselineStations splits selected names
                            // on this separator.
                            item.Name = row.Value.Key.ToString() + "|" + baselineIndex.ToString();
                            List<string> statusMessages = new List<string>();
                            this.AppendPointCodeStatus(tr, codeSetCodes, row.Value.Value, codeSetStyleName, item, statusMessages);

                            items.Add(item);
                        }
                        // The header uses the baseline and alignment returned through
                        // CollectFeatureLineLabels' out parameters. It is inserted straight into
                        // targetList at index 0 rather than being added to items.
                        if (addHeader) {
                            string[] headerRow = SurfaceDescriber.BaselineAlignmentRow(tr, baseline, alignment, headerIndex, numberFormat, NetworkStyleName, unitSuffix);
                            ListViewItem headerItem = ListViewHelpers.CreateListViewItem(0, 5, regionIndex, headerRow, this.displayOptions.Indexes3, this.displayOptions.Checked4, new int[0],
                                this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.Indexes3.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                            foreach (ListViewItem.ListViewSubItem subItem in headerItem.SubItems)
                                subItem.Font = BoldFont;
                            targetList.Items.Insert(0, headerItem);
                        }
                    }
                }
                // Tag and Name are set only on the path that reached the transaction without
                // breaking.
                targetList.Tag = corridorId;
                targetList.Name = regionIndex.ToString();

                ListViewHelpers.PopulateListView(targetList, items, true, sortColumn, this.preferenceOptions.AutoResizeColumns, "", true, this.SectionMenu2);
            }
       }
	/// <summary>
	/// Fills detailList from the item selected in sourceList. A top-level item (IndentCount 0)
	/// gives baseline station rows. An item at IndentCount 1 gives corridor region rows, sorted
	/// into numbered groups.
	/// </summary>
	private void FillBaselineStations(
		bool showCheckBoxes,
		ListView detailList,
		ListView sourceList) {
	    int regionIndex, lastGroup;
	    ListViewGroup group;
	    ListViewItem item;
	    List<ListViewItem> items = new List<ListViewItem>();
	    List<ListViewGroup> groups = new List<ListViewGroup>();

	    for (bool once=true; once; once=false) {
		ListViewHelpers.ConfigureListView(detailList, showCheckBoxes, this.displayOptions.Names4, this.displayOptions.Indexes4, this.displayOptions.Checked5, this.displayOptions.Alignment5, this.preferenceOptions.ShowGridLines, new int[this.displayOptions.Indexes4.Length]);

                // The erased check keeps the transaction from opening an object that has been
                // deleted from the drawing.
                ObjectId objectId = this.GetTaggedObjectId(sourceList);
                if (objectId.IsNull)
                    break;
                if (objectId.IsErased)
                    break;
                if (sourceList.SelectedItems.Count == 0)
                    break;

                ListViewItem selectedItem = sourceList.SelectedItems[0];
                if (selectedItem.Tag == null)
                    break;
                // sourceList.Name must hold an integer, such as the region index FillCorridorItems
                // writes. Otherwise Convert.ToInt32 throws a FormatException.
                int listIndex = Convert.ToInt32(sourceList.Name);

                if (selectedItem.IndentCount == 0) {
                    Dictionary<double, string[]> stationRows;
                    using (Transaction tr = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        stationRows = SurfaceDescriber.GetBaselineStationRows(tr, objectId, listIndex, NetworkStyleName, numberFormat, ContextName, unitSuffix, false,
                            0d, 0d, this.displayOptions.AlignmentStationFormat, (AngleFormat)this.displayOptions.AzimuthFormat, this.LabelStyleName, (AngleDisplayMode)this.displayOptions.BearingDisplayType);

                    foreach (KeyValuePair<double, string[]> row in stationRows)
                        items.Add(ListViewHelpers.CreateListViewItem(0, 3, row.Key, row.Value, this.displayOptions.Indexes4, this.displayOptions.Checked5, new int[0],
                            this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.Indexes4.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont));
                }

                // For these items, Tag holds the region value and Name has the "prefix|index"
                // form. The prefix labels the groups and the index picks the region.
                if (selectedItem.IndentCount == 1) {
                    int regionTag = Convert.ToInt32(selectedItem.Tag);
                    string groupPrefix = selectedItem.Name.Split('|')[0];
                    regionIndex = Convert.ToInt32(selectedItem.Name.Split('|')[1]);

                    Dictionary<int[], string[]> regionRows;
                    using (Transaction tr = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        regionRows = SurfaceDescriber.GetCorridorRegionRows(tr, objectId, listIndex, NetworkStyleName, numberFormat, ContextName, unitSuffix, regionTag, false,
                            0d, 0d, this.displayOptions.AlignmentStationFormat, (AngleFormat)this.displayOptions.AzimuthFormat, this.LabelStyleName, (AngleDisplayMode)this.displayOptions.BearingDisplayType, regionIndex);

                    // Each row key is a pair: [0] is the item key and [1] is the group number. A
                    // new group starts whenever the group number rises, so keys {5,0},{6,0},{7,1}
                    // make groups "prefix [1]" and "prefix [2]".
                    lastGroup = -1;
                    foreach (KeyValuePair<int[], string[]> row in regionRows) {
                        if (row.Key[1] > lastGroup) {
                            lastGroup = row.Key[1];

                            group = new ListViewGroup(groupPrefix + " [" + (lastGroup + 1).ToString() + "]");
                            groups.Add(group);
                        }
                        
                        item = ListViewHelpers.CreateListViewItem(0, 16, row.Key[0], row.Value, this.displayOptions.Indexes4, this.displayOptions.Checked5, new int[0],
                            this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.Indexes4.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                        // The group number is kept in Name because groups can only be attached
                        // once detailList holds its items.
                        item.Name = row.Key[1].ToString();

                        items.Add(item);
                    }
                }

                ListViewHelpers.PopulateListView(detailList, items, false, 0, this.preferenceOptions.AutoResizeColumns, "", true, this.GroupMenu);
                // Groups are added in creation order. The group number in an item's Name then
                // equals the group's index only if the numbers start at 0 and have no gaps.
                detailList.Groups.AddRange(groups.ToArray());

                // Items with an empty Name, such as station rows, are left without a group.
                foreach (ListViewItem listItem in detailList.Items)
                    if (listItem.Name != "")
                        listItem.Group = detailList.Groups[Convert.ToInt32(listItem.Name)];

                // Selecting the first row gives the list a current item whenever any rows were
                // produced.
                if (detailList.Items.Count > 0)
                    detailList.Items[0].Selected = true;
            }
        }
	/// <summary>
	/// Lists every point group in the active Civil 3D document in groupList. It first empties
	/// clearedList, whose rows no longer match once the groups are rebuilt.
	/// </summary>
	private void FillPointGroups(
		bool showCheckBoxes,
		ListView groupList,
		ListView clearedList,
		string selectedKey,
		int[] columnWidths) {
	    List<ListViewItem> items;
            Transaction tr;
	    PointGroup pointGroup;
	    string[] row;

	    clearedList.BeginUpdate();
	    clearedList.Items.Clear();
	    clearedList.EndUpdate();

	    ListViewHelpers.ConfigureListView(groupList, showCheckBoxes, this.displayOptions.Names8, this.displayOptions.Indexes8, this.displayOptions.Checked9, this.displayOptions.Alignment9, false, columnWidths);

            items = new List<ListViewItem>();

            using (tr = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
                // Point groups come from the Civil document rather than from the transaction, but
                // each one is read through tr by GetPointGroupDetails.
                PointGroupCollection pointGroups = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.PointGroups;
                foreach (ObjectId pointGroupId in pointGroups) {
                    row = SurfaceDescriber.GetPointGroupDetails(tr, pointGroupId, out pointGroup, this.ContextName);
                    ListViewItem item = ListViewHelpers.CreateListViewItem(0, 14, pointGroup.ObjectId, row, this.displayOptions.Indexes8, this.displayOptions.Checked9, new int[0],
                        this.preferenceOptions.ConstraintHighlightColor, columnWidths, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                    List<string> statusMessages = new List<string>();
                    this.AppendPointGroupStatus(tr, pointGroup, item, statusMessages);
                    // The handle string is the item's key, and it is passed to PopulateListView
                    // together with selectedKey.
                    item.Name = pointGroup.Handle.ToString();
                    // Out-of-date or empty point groups lose their Tag, so code that needs a
                    // tagged object skips them.
                    if (pointGroup.IsOutOfDate || pointGroup.PointsCount == 0)
                        item.Tag = null;

                    items.Add(item);
                }
            }

            ListViewHelpers.PopulateListView(groupList, items, true, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.PointGroupMenu);
	}
	/// <summary>
	/// Lists the rows that SurfaceDescriber.BuildRowMap builds from entries, starting at startIndex
	/// for selectedIndex. Keys missing from knownKeys are highlighted.
	/// </summary>
	private void FillSubEntries(
		bool showCheckBoxes,
		int startIndex,
		int selectedIndex,
		ListView sourceList,
		ListView targetList,
		string selectedKey,
		Dictionary<uint, string[]> entries,
		List<uint> knownKeys,
		int[] columnWidths) {
	    ListViewItem item;
	    for (bool once=true; once; once=false) {
                ListViewHelpers.ConfigureListView(targetList, showCheckBoxes, this.displayOptions.Names9, this.displayOptions.Indexes9, this.displayOptions.Checked10, this.displayOptions.Alignment10, this.preferenceOptions.ShowGridLines, columnWidths);

                // Without a selected index or a single selected object, only the configured empty
                // list remains.
                if (selectedIndex == -1)
                    break;
                ObjectId selectedId = GetSingleSelectedObjectId(sourceList);
                if (selectedId.IsNull)
                    break;

                Dictionary<uint, string[]> rows = SurfaceDescriber.BuildRowMap(startIndex, selectedIndex, entries, knownKeys, this.numberFormat, this.styleName, this.unitSuffix);
                List<ListViewItem> items = new List<ListViewItem>();
                foreach (KeyValuePair<uint, string[]> row in rows) {
                    item = ListViewHelpers.CreateListViewItem(0, 13, row.Key, row.Value, this.displayOptions.Indexes9, this.displayOptions.Checked10, new int[0],
                        this.preferenceOptions.ConstraintHighlightColor, columnWidths, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                    // The uint key, for example 42 becomes "42", is the item's Name, which can be
                    // matched against selectedKey.
                    item.Name = row.Key.ToString();

                    // A row whose key is not in knownKeys, for example key 7 when knownKeys holds
                    // only 1 to 5, gets the warning background colour.
                    if (!knownKeys.Contains(row.Key))
                        item.BackColor = this.preferenceOptions.WarningHighlightColor;

                    items.Add(item);
                }

                ListViewHelpers.PopulateListView(targetList, items, true, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.CorridorMenu2);
	    }
	}

        #endregion
}
