/*
 * Gives the main form its fixed captions, tooltips and choice lists, and returns it to a blank
 * starting state. SetControlTexts writes text into tabs, view menus, toolbar buttons and status
 * labels, and fills two combo boxes with choices. ResetViewState sets the window title and either
 * shows or blanks the tab headers from a preference. It then swaps every cached view collection
 * for a new empty one and restores default numeric extents. It rebuilds the columns of each list
 * view through ListViewHelpers, empties the page, station, section and structure pickers, raises a
 * set of flags and disables most action buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

// Class: ProjectExplorerForm
// Description: Main form of the ProjectExplorer command.
internal sealed partial class ProjectExplorerForm : System.Windows.Forms.Form
{
    // Function: SetControlTexts
    // Description: This function assigns the
    // default text and tooltip labels to the
    // category tabs, menus and buttons.
    private void SetControlTexts()
    {
        // Category tabs
        blocksTab.ToolTipText = ResourceStrings.GetString("EUIcategoryAlignments");
        // Each category tab gets its tooltip from ResourceStrings by a category key, and
        // ResetViewState reads the same keys for the tab headers. When the headers are blanked,
        // these tooltips are what remains on the tabs.
        gridTab.ToolTipText = ResourceStrings.GetString("EUIcategoryAssemblies");
        filesTab.ToolTipText = ResourceStrings.GetString("EUIcategoryCorridors");
        textTab.ToolTipText = ResourceStrings.GetString("EUIcategoryPointGroups");
        layersTab.ToolTipText = ResourceStrings.GetString("EUIcategorySurfaces");
        dimensionsTab.ToolTipText = ResourceStrings.GetString("EUIcategorySites");
        tablesTab.ToolTipText = ResourceStrings.GetString("EUIcategoryPipeNetworks");
        sampleLinesTab.ToolTipText = ResourceStrings.GetString("EUIcategorySampleLineGroups");
        projectTab.ToolTipText = ResourceStrings.GetString("EUIcategoryBlocks");
        objectSetTab.ToolTipText = ResourceStrings.GetString("EUIcategoryReportBuilder");

        // These captions and tooltips are literal English strings, unlike the tab tooltips, which
        // come from the resource lookup.
        bottomLabel.Text = "Filter By:";
        cbCorridorCodeFilter.ToolTipText = "Filter By Code";
        btnCorridorCodesLeft.ToolTipText = "Include Lines Left of Baseline";
        btnCorridorCodesRight.ToolTipText = "Include Lines Right of Baseline";
        // The three labels share one pattern: a name, a space, then a colon.
        scaleLabel.Text = "Line Interval :";
        heightLabel.Text = "Curve Interval :";
        spacingLabel.Text = "Spiral Interval :";

        // Profile view
        footerItemOne.Text = "Copy";
        // The profile view, assembly view, pipe network view and section view each get the same
        // set of captions: Copy, a zoom, a pan and Preferences, a 1:1 scale, three zoom modes and
        // show/hide toggles.
        footerItemTwo.Text = "Zoom to Profile Extents";
        footerItemThree.Text = "Pan to Profile Center";
        footerItemFour.Text = "Preferences...";
        // "1:1" is the starting scale text on the drop-down; its tooltip names the ratio as
        // Station : Elevation.
        footerDropDown.Text = "1:1";
        footerDropDown.ToolTipText = "Scale Factor (Station : Elevation) ";
        // The zoom mode drop-down's tooltip matches the "All" entry, which is the caption of
        // footerSubItemTwo here, not footerSubItemOne.
        footerDropDownTwo.ToolTipText = "Zoom Mode: All";
        footerSubItemTwo.Text = "Zoom Mode: All";
        footerSubItemThree.Text = "Zoom Mode: Station Only";
        footerSubItemOne.Text = "Zoom Mode: Elevation Only";
        btnPvShowGrid.Text = "Grid";
        btnPvShowGrid.ToolTipText = "Show/Hide Grid";
        btnPvShowAxis.Text = "Axis";
        btnPvShowAxis.ToolTipText = "Show/Hide Axis";
        btnPvShowText.Text = "Text";
        btnPvShowText.ToolTipText = "Show/Hide Text";
        btnPvShowAlignmentOrds.Text = "HTPS";
        btnPvShowAlignmentOrds.ToolTipText = "Show/Hide Alignment Tangent Point Ordinates";
        btnPvShowProfileOrds.Text = "VTPS";
        btnPvShowProfileOrds.ToolTipText = "Show/Hide Layout Profile Ordinates";
        btnPvShowTicks.Text = "Ticks";
        btnPvShowTicks.ToolTipText = "Show/Hide Layout Profile Ticks";
        // The status text starts as two zero values with three decimals separated by a comma, in
        // the order given by the tooltip: station, then elevation.
        statusLabel.Text = "0.000,0.000";
        statusLabel.ToolTipText = "Profile Coordinates (Station, Elevation)";

        // Assembly view
        gridMenuItemOne.Text = "Copy";
        // The assembly view uses offset in place of station, both in the scale tooltip and in the
        // zoom modes.
        gridMenuItemTwo.Text = "Zoom to Offset Extents";
        gridMenuItemThree.Text = "Pan to Alignment...";
        gridMenuItemFour.Text = "Preferences...";
        gridDropDown.Text = "1:1";
        gridDropDown.ToolTipText = "Scale Factor (Offset : Elevation) ";
        gridDropDownTwo.ToolTipText = "Zoom Mode: All";
        autoFitItem.Text = "Zoom Mode: All";
        gridItemTwo.Text = "Zoom Mode: Offset Only";
        gridItemThree.Text = "Zoom Mode: Elevation Only";
        btnAvShowGrid.Text = "Grid";
        btnAvShowGrid.ToolTipText = "Show/Hide Grid";
        btnAvShowAxis.Text = "Axis";
        btnAvShowAxis.ToolTipText = "Show/Hide Axis";
        btnAvShowText.Text = "Text";
        btnAvShowText.ToolTipText = "Show/Hide Text";
        btnAvShowOrds.Text = "Icon";
        btnAvShowOrds.ToolTipText = "Show/Hide VTPS";
        btnAvShowTicks.Text = "Points";
        btnAvShowTicks.ToolTipText = "Show/Hide Ticks";
        // Same three-decimal zero pair as the profile status label, read as offset and elevation.
        coordinateLabel.Text = "0.000,0.000";
        coordinateLabel.ToolTipText = "Assembly Coordinates (Offset, Elevation)";

        // Page navigation
        btnMoveToFirstPointsPage.ToolTipText = "Go to First Page";
        // The points pager and the surface pager get identical tooltips and filter button
        // captions, so the two toolbars read the same.
        btnMoveToPreviousPointsPage.ToolTipText = "Go to Previous Page";
        cbPointsPageList.ToolTipText = "Go to Page";
        btnMoveToNextPointsPage.ToolTipText = "Go to Next Page";
        btnMoveToLastPointsPage.ToolTipText = "Go to Last Page";
        btnApplyPointFilter.Text = "Add/Edit Filter...";
        btnRemovePointFilter.Text = "Remove Filter";
        btnMoveToFirstSurfacePage.ToolTipText = "Go to First Page";
        btnMoveToPreviousSurfacePage.ToolTipText = "Go to Previous Page";
        cbSurfacePageList.ToolTipText = "Go to Page";
        btnMoveToNextSurfacePage.ToolTipText = "Go to Next Page";
        btnMoveToLastSurfacePage.ToolTipText = "Go to Last Page";
        btnApplyTriangleFilter.Text = "Add/Edit Filter...";
        btnRemoveTriangleFilter.Text = "Remove Filter";

        // Pipe network view
        bottomMenuItemOne.Text = "Copy";
        // gridMenuItemFive is set in this pipe network group, between bottomMenuItemOne and
        // bottomMenuItemTwo, and carries the AutoCAD viewport zoom caption.
        gridMenuItemFive.Text = "Zoom to Extents (AutoCAD Viewport)";
        bottomMenuItemTwo.Text = "Zoom to Extents (Network View)";
        bottomMenuItemThree.Text = "Pan to Center (Network View)";
        bottomMenuItemFour.Text = "Preferences...";
        bottomDropDown.Text = "1:1";
        bottomDropDown.ToolTipText = "Scale Factor (Station : Elevation) ";
        bottomDropDownTwo.ToolTipText = "Zoom Mode: All";
        bottomItemOne.Text = "Zoom Mode: All";
        // The pipe network view's zoom modes use Distance in place of station or offset.
        bottomItemTwo.Text = "Zoom Mode: Distance Only";
        bottomItemThree.Text = "Zoom Mode: Elevation Only";
        btnNvShowGrid.Text = "Grid";
        btnNvShowGrid.ToolTipText = "Show/Hide Grid";
        btnNvShowAxis.Text = "Axis";
        btnNvShowAxis.ToolTipText = "Show/Hide Axis";
        btnNvShowText.Text = "Text";
        btnNvShowText.ToolTipText = "Show/Hide Text";
        btnNvShowOrds.Text = "VTPS";
        btnNvShowOrds.ToolTipText = "Show/Hide VTPS";
        btnNvShowTicks.Text = "Ticks";
        btnNvShowTicks.ToolTipText = "Show/Hide Ticks";
        // The two structure pickers take their captions from ResourceStrings. ResetViewState sets
        // the same keys again after clearing their items.
        FirstDropDown.Text = ResourceStrings.GetString("EUI_StartStructure");
        FirstDropDown.ToolTipText = "Start Structure for Pipe Network Viewer";
        SecondDropDown.Text = ResourceStrings.GetString("EUI_EndStructure");
        SecondDropDown.ToolTipText = "End Structure for Pipe Network Viewer";
        cbLockSelection.ToolTipText = "Lock Pipe Network View to Selected Pipe";
        // The distance label starts at one decimal place, unlike the three-decimal coordinate
        // labels.
        distanceLabel.Text = "Distance: 0.0";
        distanceLabel.ToolTipText = "Shortest distance between selected structures";
        bottomStatusThree.Text = "0.000,0.000";
        bottomStatusThree.ToolTipText = "Route Coordinates (Distance, Elevation)";
        footerLabel.Text = "Filter By: ";
        cbShowNetworkView.Text = "Profile View";
        cbShowNetworkView.ToolTipText = "Show/Hide Pipe Network Profile View";

        // Section view
        viewMenuItem.Text = "Copy";
        // The section view reuses the assembly view's menu captions (offset extents, pan to
        // alignment). Its scale tooltip still reads Station : Elevation.
        fileMenuItem.Text = "Zoom to Offset Extents";
        editMenuItem.Text = "Pan to Alignment...";
        helpMenuItem.Text = "Preferences...";
        lowerDropDown.Text = "1:1";
        lowerDropDown.ToolTipText = "Scale Factor (Station : Elevation) ";
        ddbtnSvZoomMode.ToolTipText = "Zoom Mode: All";
        lowerItemOne.Text = "Zoom Mode: All";
        lowerItemTwo.Text = "Zoom Mode: Offset Only";
        copyModeItem.Text = "Zoom Mode: Elevation Only";
        btnSvShowGrid.Text = "Grid";
        btnSvShowGrid.ToolTipText = "Show/Hide Grid";
        btnSvShowAxis.Text = "Axis";
        btnSvShowAxis.ToolTipText = "Show/Hide Axis";
        btnSvShowOrds.Text = "Ords";
        btnSvShowOrds.ToolTipText = "Show/Hide Ordinates";
        btnSvShowTicks.Text = "Ticks";
        btnSvShowTicks.ToolTipText = "Show/Hide Ticks";
        btnSvShowText.Text = "Text";
        btnSvShowText.ToolTipText = "Show/Hide Text";
        lowerStatusLabel.Text = "0.000,0.000";
        // Here the offset and elevation are separated by a slash in the tooltip, while the initial
        // text uses a comma.
        lowerStatusLabel.ToolTipText = "Section Coordinates (Offset / Elevation)";
        cbShowSectionView.Text = "Section View";
        cbShowSectionView.ToolTipText = "Show/Hide Section View";

        // Station navigation
        btnSvMoveToStartStation.ToolTipText = "Go to Start Station";
        // The station pager mirrors the points and surface pagers: first, previous, a list to jump
        // to, next and last.
        btnSvMoveToPreviousStation.ToolTipText = "Go to Previous Station";
        cbSvStationList.ToolTipText = "Go to Station";
        btnSvMoveToNextStation.ToolTipText = "Go to Next Station";
        btnSvMoveToEndStation.ToolTipText = "Go to End Station";
        rootLabel.Text = "Primary Section:";
        cbSvSectionList.ToolTipText = "Primary Section";

        // Object Set
        btnAddObjectSet.ToolTipText = "Create Object Set...";
        // Several object set buttons carry only a tooltip and no Text, so they show no caption of
        // their own.
        btnRemObjectSet.ToolTipText = "Delete Object Set";
        btnRunActions.Text = "Run All Actions";
        btnRunActions.ToolTipText = "Run All Object Set Actions";
        btnReportHistory.Text = "View History";
        btnReportHistory.ToolTipText = "View Output Generation History";
        btnClearSelectionSet.ToolTipText = "Clear Content from Object Set";
        btnReportMoveUp.ToolTipText = "Move Up";
        btnReportMoveDown.ToolTipText = "Move Down";
        btnReportRemoveItem.ToolTipText = "Remove Selected Item from Object Set";
        btnRunThisAction.Text = "Run Action";
        btnObjectSetFilter.Text = "Add Filter...";
        btnObjectSetCompareTo.Text = "Compare to...";

        // Preferences, Layout Options, About Window
        btnHelp.Text = "Help";
        // General window buttons; these get captions only, with no tooltips.
        btnClose.Text = "Close";
        btnAbout.Text = "About...";
        btnOptions.Text = "Layout Options...";
        btnPreferences.Text = "Preferences...";
        btnResetLayout.Text = "Reset Layout";

        // AddRange appends to any entries already present, and nothing here clears this list
        // first, so each call adds the four entries again. Each entry's position is its
        // SelectedIndex: 0 is no grouping and 3 is grouping by layout profile entity.
        cbGroupAlignmentEntities.Items.AddRange(new object[]
        {
            "Do Not Group by Entity",
            "Group by Alignment Entity Group",
            "Group by Alignment Entity",
            "Group by Layout Profile Entity"
        });

        // Appended the same way as the grouping list. Index 0 shows all pipes and structures, and
        // index 4 shows all pipes and hides all structures.
        cbFilterPipesAndStructures.Items.AddRange(new object[]
        {
            "Show All Pipes and Structures",
            "Filter Pipes by Selected Structure",
            "Filter Structures by Selected Pipe",
            "Show All Structures, Hide All Pipes",
            "Show All Pipes, Hide All Structures"
        });
    }

    // Function: ResetViewState(bool resetColumns)
    // Description: Sets the window title and the
    // category tab headers, clears the cached view
    // data, sets up the list columns and resets the
    // navigation and filter controls.
    private void ResetViewState(bool resetColumns)
    {
        // The title is a fixed literal that is set on every reset.
        this.Text = "ProjectExplorer for AutoCAD Civil 3D";

        // Category tab headers
        if (preferenceOptions.CategoryLabels)
        {
            // With CategoryLabels on, each header uses the same resource key as the tooltip set on
            // that tab in SetControlTexts.
            blocksTab.Text = ResourceStrings.GetString("EUIcategoryAlignments");
            gridTab.Text = ResourceStrings.GetString("EUIcategoryAssemblies");
            filesTab.Text = ResourceStrings.GetString("EUIcategoryCorridors");
            textTab.Text = ResourceStrings.GetString("EUIcategoryPointGroups");
            layersTab.Text = ResourceStrings.GetString("EUIcategorySurfaces");
            dimensionsTab.Text = ResourceStrings.GetString("EUIcategorySites");
            tablesTab.Text = ResourceStrings.GetString("EUIcategoryPipeNetworks");
            sampleLinesTab.Text = ResourceStrings.GetString("EUIcategorySampleLineGroups");
            projectTab.Text = ResourceStrings.GetString("EUIcategoryBlocks");
            objectSetTab.Text = ResourceStrings.GetString("EUIcategoryReportBuilder");
        }
        else
        {
            // With CategoryLabels off, every header is set to the empty string, and only the
            // tooltips identify the tabs.
            blocksTab.Text = "";
            gridTab.Text = "";
            filesTab.Text = "";
            textTab.Text = "";
            layersTab.Text = "";
            dimensionsTab.Text = "";
            tablesTab.Text = "";
            sampleLinesTab.Text = "";
            projectTab.Text = "";
            objectSetTab.Text = "";
        }

        // Cached view data
        pageValues = new Dictionary<uint, double[]>();
        // Each cache gets a new instance rather than being cleared, so any other reference still
        // holding the old collection keeps its old contents.
        pageKeys = new List<uint>();
        itemsById = new Dictionary<uint, string[]>();
        labelKeys = new List<uint>();
        entityRegions = new List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>();
        profileEntriesByObject = new Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>>();
        // Default extents when no data is loaded: -100 to 100 gives a span of 200, and minY2 to
        // maxY2 spans 20.
        dataMin = -100.0;
        dataMax = 100.0;
        minY2 = -10.0;
        maxY2 = 10.0;
        // A step of zero is the starting value until data sets it.
        sampleStep = 0.0;
        assemblyPolylines = new List<KeyValuePair<ObjectId, Point2dCollection[]>>();
        entityOutlines = new List<KeyValuePair<ObjectId, Point2dCollection>>();
        // The offset range -10 to 10 gives a span of 20 around zero.
        minOffset = -10.0;
        maxOffset = 10.0;
        // The elevations -1 and 1 give a span of 2 around the origin. This is a fallback extent,
        // not a min/max pair from data.
        minAssemblyElevation = -1.0;
        maxAssemblyElevation = 1.0;
        objectOutlines = new Dictionary<ObjectId, List<Point2d[]>>();
        innerOutlinesByEntity = new Dictionary<ObjectId, List<Point2d[]>>();
        cursorPoints = new List<Point2d>();
        // With leftMargin 0 and maxX 100 the horizontal span is 100, and minY 0 to maxY 10 spans
        // 10.
        leftMargin = 0.0;
        maxX = 100.0;
        minHeight = 100.0;
        minY = 0.0;
        maxY = 10.0;
        // pageNames becomes an empty array, not null, so code that reads its Length gets 0.
        pageNames = new string[0];
        // ObjectId.Null marks that no object is selected.
        selectedId = ObjectId.Null;
        columnsByKind = new Dictionary<ColumnKind, string[]>();
        kinds = new List<ColumnKind>();
        bottomMargin = 0.0;
        // The page width and height both start at 1000, with a gutter of 10.
        pageWidth = 1000.0;
        pageHeight = 1000.0;
        rangeEnd = 0.0;
        gutter = 10.0;
        // -1 matches no zero-based position, so no item counts as hovered after a reset.
        hoverIndex = -1;

        // List columns
        ListViewHelpers.ConfigureListView(lvAlignments, resetColumns, displayOptions.ColumnHeaders, displayOptions.ColumnWidths, displayOptions.ColumnVisibility, displayOptions.ColumnAlignments, false, displayOptions.ColumnOrder);
        // Each list view is rebuilt through ListViewHelpers with the same resetColumns flag, four
        // arrays from displayOptions, a grid-lines flag and a final int array. Lists of detail
        // rows pass preferenceOptions.ShowGridLines; the others pass false.
        ListViewHelpers.ConfigureListView(itemsView, resetColumns, displayOptions.ColumnFormats, displayOptions.ColumnSpans, displayOptions.Checked1, displayOptions.Alignment1, preferenceOptions.ShowGridLines, new int[displayOptions.ColumnSpans.Length]);
        // Where no stored array is passed last, a new zero-filled array is built with the length
        // of the second array. For example, if Indexes3 has 6 entries, six zeros are passed.
        ListViewHelpers.ConfigureListView(lvCorridors, resetColumns, displayOptions.Names1, displayOptions.Indexes1, displayOptions.Checked2, displayOptions.Alignment2, false, displayOptions.Widths1);
        ListViewHelpers.ConfigureListView(lvCorridorRegions, resetColumns, displayOptions.Names2, displayOptions.Indexes2, displayOptions.Checked3, displayOptions.Alignment3, false, displayOptions.Widths2);
        ListViewHelpers.ConfigureListView(lvCorridorLines, resetColumns, displayOptions.Names3, displayOptions.Indexes3, displayOptions.Checked4, displayOptions.Alignment4, false, new int[displayOptions.Indexes3.Length]);
        ListViewHelpers.ConfigureListView(lvCorridorPoints, resetColumns, displayOptions.Names4, displayOptions.Indexes4, displayOptions.Checked5, displayOptions.Alignment5, preferenceOptions.ShowGridLines, new int[displayOptions.Indexes4.Length]);
        ListViewHelpers.ConfigureListView(lvPointGroups, resetColumns, displayOptions.Names8, displayOptions.Indexes8, displayOptions.Checked9, displayOptions.Alignment9, false, displayOptions.Widths8);
        ListViewHelpers.ConfigureListView(lvCogoPoints, resetColumns, displayOptions.Names9, displayOptions.Indexes9, displayOptions.Checked10, displayOptions.Alignment10, preferenceOptions.ShowGridLines, displayOptions.Widths9);
        ListViewHelpers.ConfigureListView(lvSurfaces, resetColumns, displayOptions.Names5, displayOptions.Indexes5, displayOptions.Checked6, displayOptions.Alignment6, false, displayOptions.Widths5);
        ListViewHelpers.ConfigureListView(lvTriangles, resetColumns, displayOptions.Names6, displayOptions.Indexes6, displayOptions.Checked7, displayOptions.Alignment7, preferenceOptions.ShowGridLines, new int[displayOptions.Indexes6.Length]);
        ListViewHelpers.ConfigureListView(lvSiteContent, resetColumns, displayOptions.Names10, displayOptions.Indexes10, displayOptions.Checked11, displayOptions.Alignment11, false, displayOptions.Widths10);
        ListViewHelpers.ConfigureListView(FeatureLineTargets, resetColumns, displayOptions.Names12, displayOptions.Indexes12, displayOptions.Checked13, displayOptions.Alignment13, preferenceOptions.ShowGridLines, displayOptions.Widths12);
        ListViewHelpers.ConfigureListView(lvPipeNetworks, resetColumns, displayOptions.Names14, displayOptions.Indexes14, displayOptions.Checked15, displayOptions.Alignment15, false, displayOptions.Widths14);
        ListViewHelpers.ConfigureListView(lvStructures, resetColumns, displayOptions.Names16, displayOptions.Indexes16, displayOptions.Checked17, displayOptions.Alignment17, preferenceOptions.ShowGridLines, displayOptions.Widths16);
        ListViewHelpers.ConfigureListView(lvPipes, resetColumns, displayOptions.Names15, displayOptions.Indexes15, displayOptions.Checked16, displayOptions.Alignment16, preferenceOptions.ShowGridLines, displayOptions.Widths15);
        ListViewHelpers.ConfigureListView(lvSampleLineGroups, resetColumns, displayOptions.Names17, displayOptions.Indexes17, displayOptions.Checked18, displayOptions.Alignment18, false, displayOptions.Widths17);
        ListViewHelpers.ConfigureListView(lvSampleLines, resetColumns, displayOptions.Names18, displayOptions.Indexes18, displayOptions.Checked19, displayOptions.Alignment19, false, displayOptions.Widths18);
        ListViewHelpers.ConfigureListView(lvSampleLinePoints, resetColumns, displayOptions.Names19, displayOptions.Indexes19, displayOptions.Checked20, displayOptions.Alignment20, preferenceOptions.ShowGridLines, new int[displayOptions.Indexes19.Length]);
        ListViewHelpers.ConfigureListView(lvBlockTableRecords, resetColumns, displayOptions.Names20, displayOptions.Indexes20, displayOptions.Checked21, displayOptions.Alignment21, false, displayOptions.Widths20);
        ListViewHelpers.ConfigureListView(lvBlockReferences, resetColumns, displayOptions.Names21, displayOptions.Indexes21, displayOptions.Checked22, displayOptions.Alignment22, false, displayOptions.Widths21);
        ListViewHelpers.ConfigureListView(lvBlockAttributes, resetColumns, displayOptions.Names22, displayOptions.Indexes22, displayOptions.Checked23, displayOptions.Alignment23, preferenceOptions.ShowGridLines, displayOptions.Widths22);
        ListViewHelpers.ConfigureListView(lvAssemblies, resetColumns, displayOptions.Names23, displayOptions.Indexes23, displayOptions.Checked24, displayOptions.Alignment24, false, displayOptions.Widths23);
        ListViewHelpers.ConfigureListView(lvSubAssemblies, resetColumns, displayOptions.Names24, displayOptions.Indexes24, displayOptions.Checked25, displayOptions.Alignment25, false, displayOptions.Widths24);
        ListViewHelpers.ConfigureListView(lvSubAssemblyParams, resetColumns, displayOptions.Names25, displayOptions.Indexes25, displayOptions.Checked26, displayOptions.Alignment26, false, new int[displayOptions.Indexes25.Length]);
        // The object set lists take their column settings from the ReportBuilder arrays, and each
        // gets a zero-filled final array sized to its index array.
        ListViewHelpers.ConfigureListView(lvObjectSets, resetColumns, displayOptions.ReportBuilderSetColumnNames, displayOptions.ReportBuilderSetColumnIndexes, displayOptions.ReportBuilderSetColumnChecked, displayOptions.ReportBuilderSetColumnAlignment, false, new int[displayOptions.ReportBuilderSetColumnIndexes.Length]);
        ListViewHelpers.ConfigureListView(lvObjectSetContent, resetColumns, displayOptions.ReportBuilderContentColumnNames, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, displayOptions.ReportBuilderContentColumnAlignment, false, new int[displayOptions.ReportBuilderContentColumnIndexes.Length]);
        // lvObjectSetDetail reuses the Items column settings, so any change to the Items column
        // options also changes this list.
        ListViewHelpers.ConfigureListView(lvObjectSetDetail, resetColumns, displayOptions.ColumnFormats, displayOptions.ColumnSpans, displayOptions.Checked1, displayOptions.Alignment1, preferenceOptions.ShowGridLines, new int[displayOptions.ColumnSpans.Length]);

        // Page selection
        cbPointsPageList.SelectedIndexChanged -= new EventHandler(OnPageChanged);
        // The handler is detached before the index is reset and the items are cleared, so these
        // changes do not run OnPageChanged. Removing a delegate that is not attached does nothing,
        // and this method does not attach it again.
        cbPointsPageList.SelectedIndex = -1;
        cbPointsPageList.Items.Clear();
        cbPointsPageList.ToolTipText = "";

        // Any of four surface page handlers may be attached to this list. All four are removed,
        // whichever is attached, before the list is emptied.
        cbSurfacePageList.SelectedIndexChanged -= new EventHandler(ShowTinPage);
        cbSurfacePageList.SelectedIndexChanged -= new EventHandler(ShowTinVolumePage);
        cbSurfacePageList.SelectedIndexChanged -= new EventHandler(ShowGridVolumePage);
        cbSurfacePageList.SelectedIndexChanged -= new EventHandler(ShowGridPage);
        cbSurfacePageList.SelectedIndex = -1;
        cbSurfacePageList.Items.Clear();
        cbSurfacePageList.ToolTipText = "";

        // Station navigation
        btnSvMoveToStartStation.Enabled = false;
        // Station navigation is disabled and its list emptied. No handler is detached here before
        // SelectedIndex is set to -1.
        btnSvMoveToPreviousStation.Enabled = false;
        btnSvMoveToNextStation.Enabled = false;
        btnSvMoveToEndStation.Enabled = false;
        cbSvStationList.SelectedIndex = -1;
        cbSvStationList.Items.Clear();
        cbSvStationList.Enabled = false;

        // The section list is emptied and disabled in the same way.
        cbSvSectionList.SelectedIndex = -1;
        cbSvSectionList.Items.Clear();
        cbSvSectionList.Enabled = false;
        // These two combos are disabled but keep the entries added in SetControlTexts. Only their
        // Enabled state changes here.
        cbGroupAlignmentEntities.Enabled = false;
        cbFilterPipesAndStructures.Enabled = false;

        // Start and end structures
        FirstDropDown.DropDownItems.Clear();
        // Clearing the drop-down items and setting the resource captions again replaces any
        // caption set since SetControlTexts ran.
        SecondDropDown.DropDownItems.Clear();
        FirstDropDown.Text = ResourceStrings.GetString("EUI_StartStructure");
        SecondDropDown.Text = ResourceStrings.GetString("EUI_EndStructure");

        // All ten flags are set true here, including ghostMode, lockAspect, autoFit and
        // showTooltips, so a reset turns these view settings back on as well as marking the
        // category data.
        alignmentsDirty = true;
        corridorsDirty = true;
        assembliesDirty = true;
        ghostMode = true;
        pointsDirty = true;
        lockAspect = true;
        autoFit = true;
        showTooltips = true;
        blocksDirty = true;
        hasChanges2 = true;

        // Filters and Object Set
        btnApplyPointFilter.Enabled = false;
        // Every filter, object set and corridor side button below is disabled. The reset itself
        // enables none of them.
        btnRemovePointFilter.Enabled = false;
        btnApplyTriangleFilter.Enabled = false;
        btnRemoveTriangleFilter.Enabled = false;
        btnRunActions.Enabled = false;
        btnReportHistory.Enabled = false;
        btnObjectSetFilter.Enabled = false;
        btnObjectSetCompareTo.Enabled = false;
        btnReportMoveUp.Enabled = false;
        btnReportMoveDown.Enabled = false;
        btnReportRemoveItem.Enabled = false;
        btnRunThisAction.Enabled = false;
        btnClearSelectionSet.Enabled = false;
        btnAddObjectSet.Enabled = false;
        btnRemObjectSet.Enabled = false;
        btnCorridorCodesLeft.Enabled = false;
        btnCorridorCodesRight.Enabled = false;

        // Both corridor side buttons are left checked even though they are disabled, so both sides
        // are included once they are enabled again.
        btnCorridorCodesLeft.Checked = true;
        btnCorridorCodesRight.Checked = true;
        // The code filter loses its selection before its items are cleared, in the same order used
        // for the page lists.
        cbCorridorCodeFilter.SelectedIndex = -1;
        cbCorridorCodeFilter.Items.Clear();
    }
}
