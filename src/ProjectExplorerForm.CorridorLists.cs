/*
 * Fills the corridor pages of the explorer form from the active Civil 3D drawing: a list of
 * corridors, a flat tree of each corridor's baselines, regions and offset baselines, grouped input
 * and output parameter rows for one selected object, and a code filter combo box. Each populate
 * method takes the single selected object in one view, reads the drawing in a transaction, turns
 * the objects into string rows through SurfaceDescriber and builds items with ListViewHelpers.
 * PopulateBaselines encodes each row's position as "baseline|region|offset" in the item name and
 * stores the corridor id in its target view's Tag once every row is built. RefreshSectionFilter
 * later decodes that name, gets the corridor id from its source view through GetTaggedObjectId,
 * and rebuilds the shared pageNames array, the filter combo and the left and right code buttons.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    // Methods ---------------------------------------------------------

    private void PopulateGroupedItems(bool isDetailed,
                                      ListView selectedView,
                                      ListView targetView,
                                      string exclude)
    {
        // Instantiate and initialize
        List<ListViewGroup> groups = new List<ListViewGroup>();
        // Only these two groups exist, so each row lands in one of them; they are attached to the
        // view after PopulateListView has added the items.
        ListViewGroup inputGroup = new ListViewGroup("Input values");
        ListViewGroup outputGroup = new ListViewGroup("Output values");

        groups.Add(inputGroup);
        groups.Add(outputGroup);

        // Instantiate and initialize
        List<ListViewItem> displayItems = new List<ListViewItem>();

        // This is a zero-filled array with one slot per displayed column index, and it is passed
        // to ConfigureListView as the width set.
        int[] displayWidths = new int[displayOptions.Indexes25.Length];

        ListViewHelpers.ConfigureListView(targetView, isDetailed,
            displayOptions.Names25, displayOptions.Indexes25,
            displayOptions.Checked26, displayOptions.Alignment26, false,
            displayWidths);

        // Test for selected object
        ObjectId roadOid = GetSingleSelectedObjectId(selectedView);

        // With no single selection the method stops after configuring the columns, and the view's
        // Tag keeps whatever value it had before.
        if (roadOid.IsNull)
        {
            return;
        }

        // The Tag is set before any drawing data is read, so it names the selected object even if
        // a later step throws.
        targetView.Tag = roadOid;

        // Retrieve the data
        Dictionary<ushort, KeyValuePair<ushort[], string[]>> InputData;
        // Each entry maps a parameter key to a pair holding a ushort key set and the display
        // strings for that parameter.
        Dictionary<ushort, KeyValuePair<ushort[], string[]>> outputData;

        // Both reads share one transaction, and the two calls differ only in ParamAccessType.
        using (var tr = Application.DocumentManager.MdiActiveDocument.
            Database.TransactionManager.StartTransaction())
        {
            // Get input data
            InputData = SurfaceDescriber.BuildParameterEntries
                (tr, roadOid, numberFormat, styleName, unitSuffix, 
                ParamAccessType.Input, (AngleFormat)displayOptions.AzimuthFormat, 
                LabelStyleName, (AngleDisplayMode)displayOptions.BearingDisplayType);

            // Get output data
            outputData = SurfaceDescriber.BuildParameterEntries
                (tr, roadOid, numberFormat, styleName, unitSuffix, 
                ParamAccessType.Output, (AngleFormat)displayOptions.AzimuthFormat, 
                LabelStyleName, (AngleDisplayMode)displayOptions.BearingDisplayType);
        }

        // Reformat data and add to a ViewList item
        foreach (KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> dataSet
                 in InputData.OrderBy(x => x.Key).ToList())
        {
            // The rows are sorted by key, so input rows appear in ascending parameter key order
            // whatever order the dictionary returned.
            string[] values = dataSet.Value.Value;

            // The arguments match the output rows, apart from -1 where the output rows pass 58.
            ListViewItem item = ListViewHelpers.CreateListViewItem(0, -1,
                null, values, displayOptions.Indexes25,
                displayOptions.Checked26, new int[] { },
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes25.Length],
                preferenceOptions.EditableValueHighlightColor, DefaultFont);

            // Add the parameter key as the item name
            item.Name = dataSet.Key.ToString();

            // Add the parameter key set as the item tag
            item.Tag = dataSet.Value.Key;

            // Highlight the editable value
            ListViewHelpers.ApplySubItemStyle(item.SubItems[1], DefaultFont,
                preferenceOptions.EditableValueHighlightColor);

            // The whole key set goes into the Tag, while the Name holds only the single key, so
            // both are available from the item.
            item.Group = inputGroup;

            displayItems.Add(item);
        }

        foreach (KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> dataSet
                 in outputData.OrderBy(x => x.Key).ToList())
        {
            // Output rows get no Name or Tag, so only input rows carry their parameter keys.
            string[] values = dataSet.Value.Value;

            ListViewItem item = ListViewHelpers.CreateListViewItem(0, 58,
                null, values, displayOptions.Indexes25,
                displayOptions.Checked26, new int[] { },
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes25.Length],
                preferenceOptions.EditableValueHighlightColor, DefaultFont);

            // Every sub-item of an output row is recolored. Input rows are styled only at sub-item
            // 1, so that styling call needs at least two sub-items per row.
            foreach (ListViewItem.ListViewSubItem individualItem in
                     item.SubItems)
            {
                individualItem.ForeColor = accentColor;
            }

            item.Group = outputGroup;

            displayItems.Add(item);
        }

        // Add to ViewList
        ListViewHelpers.PopulateListView(targetView, displayItems,
            true, 2, preferenceOptions.AutoResizeColumns, exclude, false,
            gridContextThree);

        // Add the groups to the view
        targetView.Groups.AddRange(groups.ToArray());
    }

    /// <summary>
    /// Clears the downstream view, then lists every corridor in selectedView, one row each, with
    /// status details added by AppendCorridorStatus.
    /// </summary>
    private void PopulateCorridors(bool isDetailed,
                                   ListView selectedView,
                                   ListView targetView,
                                   string exclude,
                                   int[] widths)
    {
        // Stops the target ListView from displaying data while
        // it is being updated
        targetView.BeginUpdate();

        // Remove ListView items
        targetView.Items.Clear();

        // The view is emptied before the drawing is read, so stale rows for a previous corridor
        // are gone even if the reading below throws.
        targetView.EndUpdate();

        // Instantiate and initialize
        List<ListViewItem> displayItems = new List<ListViewItem>();

        // selectedView itself is configured here, because it is the view that receives the
        // corridor rows.
        ListViewHelpers.ConfigureListView(selectedView, isDetailed,
            displayOptions.Names1, displayOptions.Indexes1,
            displayOptions.Checked2, displayOptions.Alignment2, false, widths);

        // The rows are collected first and turned into items in a second pass. Both passes stay
        // inside the transaction, because the Corridor objects were opened in it.
        Dictionary<Corridor, string[]> corridorData = 
            new Dictionary<Corridor, string[]>();

        // Retrieve the data
        using (var tr = Application.DocumentManager.MdiActiveDocument.
            Database.TransactionManager.StartTransaction())
        {
            // Get corridor data from every corridor in the drawing
            var corridors = CivilApplication.ActiveDocument.CorridorCollection;

            // Ids whose objects do not cast to Corridor yield null and are skipped.
            foreach (ObjectId corridorId in corridors)
            {
                Corridor corridor = tr.GetObject(corridorId, OpenMode.ForRead)
                    as Corridor;

                if (corridor != null)
                {
                    string[] values =
                        SurfaceDescriber.CorridorSummaryRow(tr, corridor);

                    corridorData.Add(corridor, values);
                }
            }

            // AppendCorridorStatus needs the transaction and the open corridor, so this loop
            // cannot move outside the using block.
            foreach (KeyValuePair<Corridor, string[]> data in corridorData)
            {
                // Instantiate and initialize
                List<string> parameterSetData = new List<string>();

                Corridor corridor = data.Key;

                ListViewItem corridorItem = ListViewHelpers.CreateListViewItem
                    (0, 0, corridor.ObjectId, data.Value,
                    displayOptions.Indexes1, displayOptions.Checked2,
                    new int[] { }, preferenceOptions.ConstraintHighlightColor,
                    widths, preferenceOptions.EditableValueHighlightColor,
                    DefaultFont);

                // Object handle as the item's name
                corridorItem.Name = corridor.Handle.ToString();

                // Add corridor status
                AppendCorridorStatus(tr, corridor, corridorItem,
                    parameterSetData);

                displayItems.Add(corridorItem);
            }
        }

        // Add to ListView
        ListViewHelpers.PopulateListView(selectedView, displayItems, true,
            0, preferenceOptions.AutoResizeColumns, exclude, true,
            corridorMenu);
    }

    /// <summary>
    /// Resets the region and code filter state, then lists the selected corridor's baselines,
    /// regions and offset baselines as one flat list at levels 0, 1 and 2.
    /// </summary>
    private void PopulateBaselines(bool isDetailed,
                                   ListView selectedView,
                                   ListView targetView,
                                   string exclude,
                                   int[] widths)
    {
        // Reset the selection and the region filter
        lvCorridorRegions.SelectedItems.Clear();

        // The selection is cleared before the items, so no selected entry points into a list that
        // is being emptied.
        cbCorridorCodeFilter.SelectedIndex = -1;
        cbCorridorCodeFilter.Items.Clear();

        // pageNames is emptied and both direction buttons are checked, so no codes from a previous
        // corridor survive.
        pageNames = new string[] { };
        btnCorridorCodesLeft.Checked = true;
        btnCorridorCodesRight.Checked = true;

        ListViewHelpers.ConfigureListView(targetView, isDetailed,
            displayOptions.Names2, displayOptions.Indexes2,
            displayOptions.Checked3, displayOptions.Alignment3, false, widths);
        // The Tag is cleared here and set again only after all rows are built, so an early return
        // leaves the view tied to no corridor.
        targetView.Tag = null;

        // Test for selected object
        ObjectId corridorOid = GetSingleSelectedObjectId(selectedView);

        if (corridorOid.IsNull)
        {
            return;
        }

        // Instantiate and initialize
        List<ListViewItem> displayItems = new List<ListViewItem>();
        // Each counter starts at -1 and is incremented before use, so the first baseline gets
        // index 0.
        int baselineId = -1;

        // Retrieve the data
        using (var tr = Application.DocumentManager.MdiActiveDocument.
            Database.TransactionManager.StartTransaction())
        {
            // For example, the second baseline is named "1|-1|-1", its first region "1|0|-1", and
            // that region's third offset baseline "1|0|2". A -1 means the level is absent.
            Corridor corridor = tr.GetObject
                (corridorOid, OpenMode.ForRead) as Corridor;

            foreach (Baseline baseline in corridor.Baselines)
            {
                // Fill in the baseline data
                baselineId++;

                string[] values = SurfaceDescriber.BaselineRow
                    (tr, corridor, baseline, NetworkStyleName, unitSuffix, 
                    displayOptions.AlignmentStationFormat);

                ListViewItem baselineItem = ListViewHelpers.CreateListViewItem
                    (0, 5, baselineId, values, 
                    displayOptions.Indexes2, displayOptions.Checked3, 
                    new int[] { }, preferenceOptions.ConstraintHighlightColor, 
                    widths, preferenceOptions.EditableValueHighlightColor,
                    DefaultFont);

                // Encode baseline index and null region and offset
                // indexes as the item name
                baselineItem.Name = "" + baselineId + "|-1|-1";

                displayItems.Add(baselineItem);

                // regionId restarts for each baseline and offsetIndex for each region, so an index
                // is meaningful only together with the indexes before it in the name.
                int regionId = -1;

                foreach (BaselineRegion region in baseline.BaselineRegions)
                {
                    // Fill in the region data
                    regionId++;

                    string[] regionValues = SurfaceDescriber.
                        BaselineRegionRow(tr, corridor, 
                        baseline, region, NetworkStyleName, numberFormat, 
                        unitSuffix, displayOptions.AlignmentStationFormat);

                    ListViewItem regionItem = ListViewHelpers.
                        CreateListViewItem(1, 3, regionId, regionValues,
                        displayOptions.Indexes2,
                        displayOptions.Checked3, new int[] { },
                        preferenceOptions.ConstraintHighlightColor, widths,
                        preferenceOptions.EditableValueHighlightColor,
                        DefaultFont);

                    // Encode baseline index, region index
                    // and null offset index as the item name
                    regionItem.Name = "" + baselineId + "|" +
                        regionId + "|-1";

                    displayItems.Add(regionItem);

                    // Instantiate and initialize
                    int offsetIndex = -1;

                    // Parse out the offset baseline data
                    // from the baseline region object
                    foreach (OffsetBaseline offsetBaseline in
                             region.OffsetBaselines)
                    {
                        // Fill in the offset baseline data
                        offsetIndex++;

                        // Offset rows come from BuildBaselineRow, not BaselineRow, and the call
                        // passes the offset baseline without its parent baseline or region.
                        string[] offsetValues = SurfaceDescriber.
                            BuildBaselineRow(tr, corridor,
                            offsetBaseline, NetworkStyleName, unitSuffix,
                            displayOptions.AlignmentStationFormat);

                        ListViewItem offsetItem = ListViewHelpers.
                            CreateListViewItem(2, 6, offsetIndex, offsetValues,
                            displayOptions.Indexes2,
                            displayOptions.Checked3, new int[] { },
                            preferenceOptions.ConstraintHighlightColor, widths,
                            preferenceOptions.EditableValueHighlightColor,
                            DefaultFont);

                        // Encode baseline index, region index
                        // and offset index as the item name
                        offsetItem.Name = "" + baselineId + "|" +
                            regionId + "|" + offsetIndex;

                        displayItems.Add(offsetItem);
                    }
                }
            }
        }

        // This Tag is the corridor id that RefreshSectionFilter gets through GetTaggedObjectId.
        targetView.Tag = corridorOid;

        ListViewHelpers.PopulateListView(targetView, displayItems, false, 0,
            preferenceOptions.AutoResizeColumns, exclude, true, detailMenu);
    }

    /// <summary>
    /// Rebuilds the corridor code filter from the row selected in the baseline list: one combo
    /// entry per code with its feature line count, plus a Show All entry.
    /// </summary>
    private void RefreshSectionFilter(ListView sourceView)
    {
        // Everything is reset first, so each early return below leaves an empty combo, an empty
        // pageNames and disabled direction buttons.
        cbCorridorCodeFilter.SelectedIndex = -1;
        cbCorridorCodeFilter.Items.Clear();

        pageNames = new string[] { };
        btnCorridorCodesLeft.Enabled = false;
        btnCorridorCodesRight.Enabled = false;

        lvCorridorLines.SelectedItems.Clear();
        lvCorridorLines.Items.Clear();

        ObjectId corridorOid = GetTaggedObjectId(sourceView);

        if (corridorOid.IsNull)
        {
            return;
        }

        if (sourceView.SelectedItems.Count != 1)
        {
            return;
        }

        ListViewItem selectedItem = sourceView.SelectedItems[0];

        // Only named rows are decoded. Their names must have the three-part form written by
        // PopulateBaselines, or the splitting and conversion below fail.
        if (!(selectedItem.Name != ""))
        {
            return;
        }

        string[] node = selectedItem.Name.Split('|');

        int baseline = Convert.ToInt32(node[0]);

        int region = Convert.ToInt32(node[1]);

        int offset = Convert.ToInt32(node[2]);

        // Offset baseline rows stop here, with the filter still cleared. Baseline and region rows
        // continue.
        if (offset >= 0)
        {
            return;
        }

        // Instantiate and initialize
        Dictionary<string, int> regions;

        // Retrieve the data
        using (var tr = Application.DocumentManager.MdiActiveDocument.
            Database.TransactionManager.StartTransaction())
        {
            // Only the baseline index is passed, so a region row and its baseline row give the
            // same code counts.
            regions = SurfaceDescriber.CountFeatureLinesByCode
                (tr, corridorOid, baseline);
        }

        string[] baselineRegionsItems = new string[] { };
        string[] baselineRegionsToolStrip = new string[] { };

        // With no codes found, the combo stays empty and the buttons stay disabled.
        if (regions.Count > 0)
        {
            // Both arrays get one extra slot: index 0 holds the Show All entry, and index i+1
            // holds the i-th code.
            baselineRegionsItems = new string[regions.Count + 1];
            baselineRegionsToolStrip = new string[regions.Count + 1];

            // The total is the sum of all code counts and is shown in the Show All label.
            int total = 0;

            foreach (KeyValuePair<string, int> pair in regions)
            {
                total += pair.Value;
            }

            baselineRegionsItems[0] = "";
            // For example, counts of 3 and 5 for two codes give "Show All  (8)" followed by one
            // label per code, such as "CodeA  (3)".
            baselineRegionsToolStrip[0] = "Show All  (" + total.ToString() + ")";

            int counter = 0;

            // The same dictionary is walked again, filling both arrays at the same counter, so
            // combo index i and pageNames[i] always refer to the same code.
            foreach (KeyValuePair<string, int> pair in regions)
            {
                counter++;
                baselineRegionsItems[counter] = pair.Key;
                baselineRegionsToolStrip[counter] = "" + pair.Key + 
                    "  (" + pair.Value + ")";
            }

            cbCorridorCodeFilter.Items.AddRange(baselineRegionsToolStrip);

            // pageNames is replaced before the combo selection changes, so code reacting to that
            // change sees the new codes.
            pageNames = baselineRegionsItems;

            btnCorridorCodesLeft.Enabled = true;

            btnCorridorCodesRight.Enabled = true;

            // Moving the selection from -1 to 0 selects Show All and raises the combo's
            // SelectedIndexChanged event.
            cbCorridorCodeFilter.SelectedIndex = 0;
        }
    }
}
