/*
 * Copies saved preferences and display settings into the form's controls, then refreshes the tab
 * captions and the selected tab from the active Civil 3D drawing. ApplyViewOptions and
 * LoadNumericOptions write option values into colors, check states, spin boxes, fonts and format
 * strings. Each change handler is detached while its value is set, so loading settings does not
 * run it as if the user had made the change. RefreshView counts drawing objects inside a
 * transaction and writes the counts into tab captions. For the selected tab only, it refills the
 * lists when that tab's dirty flag is set and clears the flag, or on some tabs redraws a preview
 * when the flag is clear. LoadDocumentItems sets the object-set flag, and AssignItemImages depends
 * on lvObjectSets holding the same entries in the same order as SetNames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Writes preferenceOptions into the form: background colors of the four preview controls, two
    /// combo selections, show checkboxes and splitter panels, scale captions, toolbar toggles, list
    /// color schemes, and the two shared fonts.
    /// </summary>
    private void ApplyViewOptions()
    {
        this.previewBox.BackColor = this.preferenceOptions.ProfileViewBackgroundColor;
        this.TinyPreview.BackColor = this.preferenceOptions.AssemblyViewBackgroundColor;
        this.MediumPreview.BackColor = this.preferenceOptions.SectionViewBackgroundColor;
        this.LargePreview.BackColor = this.preferenceOptions.NetworkViewBackgroundColor;
        // ComboBox.SelectedIndex throws ArgumentOutOfRangeException when the stored index is below
        // -1 or not below the item count, so the saved style values must fit the combo's item
        // lists.
        this.cbGroupAlignmentEntities.SelectedIndex = this.preferenceOptions.AlignmentEntityGroupStyle;
        this.cbFilterPipesAndStructures.SelectedIndex = this.preferenceOptions.NetworkFilterStyle;
        this.cbLockSelection.Checked = this.preferenceOptions.LockNetworkView;
        this.cbShowNetworkView.Checked = this.preferenceOptions.ShowNetworkView;
        this.autoUpdateCheck.Checked = this.preferenceOptions.ShowProfileView;
        this.cbShowSectionView.Checked = this.preferenceOptions.ShowSectionView;
        // Each panel collapses when its show flag is false, so the panels match the checkboxes set
        // just above: lowerSplit.Panel2 follows ShowNetworkView, mainSplit.Panel1 follows
        // ShowProfileView and reportLowerSplit.Panel1 follows ShowSectionView.
        this.lowerSplit.Panel2Collapsed = !this.preferenceOptions.ShowNetworkView;
        this.mainSplit.Panel1Collapsed = !this.preferenceOptions.ShowProfileView;
        this.reportLowerSplit.Panel1Collapsed = !this.preferenceOptions.ShowSectionView;
        // Scale captions are "1 : " followed by the ratio with two decimals in invariant culture,
        // so 2.5 gives "1 : 2.50" whatever the user's decimal separator is. gridDropDown shows the
        // assembly ratio, footerDropDown the profile ratio, lowerDropDown the section ratio and
        // bottomDropDown the network ratio.
        string text = "1 : ";
        double num = this.preferenceOptions.AssemblyViewScaleExaggeration;
        this.gridDropDown.Text = text + num.ToString("F2", CultureInfo.InvariantCulture);
        string text2 = "1 : ";
        num = this.preferenceOptions.ProfileViewScaleExaggeration;
        this.footerDropDown.Text = text2 + num.ToString("F2", CultureInfo.InvariantCulture);
        string text3 = "1 : ";
        num = this.preferenceOptions.SectionViewScaleExaggeration;
        this.lowerDropDown.Text = text3 + num.ToString("F2", CultureInfo.InvariantCulture);
        ToolStripDropDownButton toolStripDropDownButton = this.bottomDropDown;
        string text4 = "1 : ";
        num = this.preferenceOptions.NetworkViewScaleExaggeration;
        toolStripDropDownButton.Text = text4 + num.ToString("F2", CultureInfo.InvariantCulture);
        // The handler is removed before Checked is set and added back afterwards, so applying
        // preferences does not fire it. Removing it first also means repeated calls leave the same
        // number of subscriptions instead of adding one each time. The same three-step pattern
        // repeats for every toggle below.
        this.btnSvShowAxis.CheckedChanged -= this.OnShowMinorToggled;
        this.btnSvShowAxis.Checked = this.preferenceOptions.SectionViewShowAxis;
        this.btnSvShowAxis.CheckedChanged += this.OnShowMinorToggled;
        this.btnSvShowGrid.CheckedChanged -= this.OnShowMajorToggled;
        this.btnSvShowGrid.Checked = this.preferenceOptions.SectionViewShowGrid;
        this.btnSvShowGrid.CheckedChanged += this.OnShowMajorToggled;
        this.btnSvShowOrds.CheckedChanged -= this.OnShowLabelsToggled;
        this.btnSvShowOrds.Checked = this.preferenceOptions.SectionViewShowOrdinates;
        this.btnSvShowOrds.CheckedChanged += this.OnShowLabelsToggled;
        this.btnSvShowText.CheckedChanged -= this.OnShowAxesToggled;
        this.btnSvShowText.Checked = this.preferenceOptions.SectionViewShowText;
        this.btnSvShowText.CheckedChanged += this.OnShowAxesToggled;
        this.btnSvShowTicks.CheckedChanged -= this.OnShowCursorToggled;
        this.btnSvShowTicks.Checked = this.preferenceOptions.SectionViewShowTicks;
        this.btnSvShowTicks.CheckedChanged += this.OnShowCursorToggled;
        // Profile view toggles use the same detach, set and reattach order, each with its own
        // handler.
        this.btnPvShowAxis.CheckedChanged -= this.OnShowGridChanged;
        this.btnPvShowAxis.Checked = this.preferenceOptions.ProfileViewShowAxis;
        this.btnPvShowAxis.CheckedChanged += this.OnShowGridChanged;
        this.btnPvShowGrid.CheckedChanged -= this.OnShowAxesChanged;
        this.btnPvShowGrid.Checked = this.preferenceOptions.ProfileViewShowGrid;
        this.btnPvShowGrid.CheckedChanged += this.OnShowAxesChanged;
        this.btnPvShowProfileOrds.CheckedChanged -= this.OnShowLabelsChanged;
        this.btnPvShowProfileOrds.Checked = this.preferenceOptions.ProfileViewShowProfileOrdinates;
        this.btnPvShowProfileOrds.CheckedChanged += this.OnShowLabelsChanged;
        this.btnPvShowAlignmentOrds.CheckedChanged -= this.OnShowMarkersChanged;
        this.btnPvShowAlignmentOrds.Checked = this.preferenceOptions.ProfileViewShowAlignmentOrdinates;
        this.btnPvShowAlignmentOrds.CheckedChanged += this.OnShowMarkersChanged;
        this.btnPvShowText.CheckedChanged -= this.OnShowGuidesChanged;
        this.btnPvShowText.Checked = this.preferenceOptions.ProfileViewShowText;
        this.btnPvShowText.CheckedChanged += this.OnShowGuidesChanged;
        this.btnPvShowTicks.CheckedChanged -= this.OnShowOutlineChanged;
        this.btnPvShowTicks.Checked = this.preferenceOptions.ProfileViewShowTicks;
        this.btnPvShowTicks.CheckedChanged += this.OnShowOutlineChanged;
        // Network view toggles follow the same pattern.
        this.btnNvShowAxis.CheckedChanged -= this.OnGuidesToggled;
        this.btnNvShowAxis.Checked = this.preferenceOptions.NetworkViewShowAxis;
        this.btnNvShowAxis.CheckedChanged += this.OnGuidesToggled;
        this.btnNvShowGrid.CheckedChanged -= this.OnGridToggled;
        this.btnNvShowGrid.Checked = this.preferenceOptions.NetworkViewShowGrid;
        this.btnNvShowGrid.CheckedChanged += this.OnGridToggled;
        this.btnNvShowOrds.CheckedChanged -= this.OnPolylinesToggled;
        this.btnNvShowOrds.Checked = this.preferenceOptions.NetworkViewShowOrdinates;
        this.btnNvShowOrds.CheckedChanged += this.OnPolylinesToggled;
        this.btnNvShowText.CheckedChanged -= this.OnLabelsToggled;
        this.btnNvShowText.Checked = this.preferenceOptions.NetworkViewShowText;
        this.btnNvShowText.CheckedChanged += this.OnLabelsToggled;
        this.btnNvShowTicks.CheckedChanged -= this.OnExtrasToggled;
        this.btnNvShowTicks.Checked = this.preferenceOptions.NetworkViewShowTicks;
        this.btnNvShowTicks.CheckedChanged += this.OnExtrasToggled;
        // Assembly view toggles follow the same pattern.
        this.btnAvShowAxis.CheckedChanged -= this.GridChanged;
        this.btnAvShowAxis.Checked = this.preferenceOptions.AssemblyViewShowAxis;
        this.btnAvShowAxis.CheckedChanged += this.GridChanged;
        this.btnAvShowGrid.CheckedChanged -= this.SmoothingChanged;
        this.btnAvShowGrid.Checked = this.preferenceOptions.AssemblyViewShowGrid;
        this.btnAvShowGrid.CheckedChanged += this.SmoothingChanged;
        this.btnAvShowOrds.CheckedChanged -= this.FillChanged;
        this.btnAvShowOrds.Checked = this.preferenceOptions.AssemblyViewShowOrdinates;
        this.btnAvShowOrds.CheckedChanged += this.FillChanged;
        this.btnAvShowText.CheckedChanged -= this.EdgeChanged;
        this.btnAvShowText.Checked = this.preferenceOptions.AssemblyViewShowText;
        this.btnAvShowText.CheckedChanged += this.EdgeChanged;
        this.btnAvShowTicks.CheckedChanged -= this.GuideChanged;
        this.btnAvShowTicks.Checked = this.preferenceOptions.AssemblyViewShowTicks;
        this.btnAvShowTicks.CheckedChanged += this.GuideChanged;
        // The info color scheme is applied to every list and to the site tree, including those on
        // tabs that are not selected, so switching tabs later needs no extra styling pass.
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvAlignments);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.itemsView);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSurfaces);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvTriangles);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSiteContent);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.FeatureLineTargets);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvPipeNetworks);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvStructures);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvPipes);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSampleLineGroups);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSampleLines);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSampleLinePoints);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvBlockTableRecords);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvBlockReferences);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvBlockAttributes);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvPointGroups);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvCogoPoints);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvAssemblies);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSubAssemblies);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvSubAssemblyParams);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvCorridors);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvCorridorRegions);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvCorridorLines);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvCorridorPoints);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvObjectSets);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvObjectSetContent);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvObjectSetDetail);
        ListViewHelpers.ApplyInfoColorSchemeToTree(this.tvSites);
        // DefaultFont and HeaderFont are replaced on every call with a new 8.25 pt Segoe UI font.
        // UnderlineEditableValues chooses underline for DefaultFont and ViolationsInBold chooses
        // bold for HeaderFont. AssignItemImages passes HeaderFont to its tooltips.
        if (this.preferenceOptions.UnderlineEditableValues)
        {
            DefaultFont = new Font("Segoe UI", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0);
        }
        else
        {
            DefaultFont = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        }
        if (this.preferenceOptions.ViolationsInBold)
        {
            HeaderFont = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        }
        else
        {
            HeaderFont = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        }
    }

    /// <summary>
    /// Loads the three alignment interval spin boxes and their enabled states, then rebuilds the
    /// numeric format strings from the decimal place settings in displayOptions.
    /// </summary>
    private void LoadNumericOptions()
    {
        this.heightNumeric.ValueChanged -= this.OnSecondValueChanged;
        // The double-to-decimal cast throws OverflowException for NaN or values outside the
        // decimal range. NumericUpDown.Value throws ArgumentOutOfRangeException outside
        // Minimum..Maximum. heightNumeric takes the curve interval, firstValueUpDown the tangent
        // interval and spacingNumeric the spiral interval.
        this.heightNumeric.Value = (decimal)this.displayOptions.AlignmentIntervalCurve;
        this.heightNumeric.ValueChanged += this.OnSecondValueChanged;
        this.firstValueUpDown.ValueChanged -= this.OnFirstValueChanged;
        this.firstValueUpDown.Value = (decimal)this.displayOptions.AlignmentIntervalTangent;
        this.firstValueUpDown.ValueChanged += this.OnFirstValueChanged;
        this.spacingNumeric.ValueChanged -= this.OnThirdValueChanged;
        this.spacingNumeric.Value = (decimal)this.displayOptions.AlignmentIntervalSpiral;
        this.spacingNumeric.ValueChanged += this.OnThirdValueChanged;
        // Each spin box and its label share one enabled state. firstValueUpDown and scaleLabel
        // follow UseAlignmentLineInterval, heightNumeric and heightLabel follow
        // UseAlignmentCurveInterval, and spacingNumeric and spacingLabel follow
        // UseAlignmentSpiralInterval.
        NumericUpDown numericUpDown = this.firstValueUpDown;
        System.Windows.Forms.Label label = this.scaleLabel;
        bool flag = this.displayOptions.UseAlignmentLineInterval;
        numericUpDown.Enabled = flag;
        label.Enabled = flag;
        NumericUpDown numericUpDown2 = this.heightNumeric;
        System.Windows.Forms.Label label2 = this.heightLabel;
        bool flag2 = this.displayOptions.UseAlignmentCurveInterval;
        numericUpDown2.Enabled = flag2;
        label2.Enabled = flag2;
        NumericUpDown numericUpDown3 = this.spacingNumeric;
        System.Windows.Forms.Label label3 = this.spacingLabel;
        bool flag3 = this.displayOptions.UseAlignmentSpiralInterval;
        numericUpDown3.Enabled = flag3;
        label3.Enabled = flag3;
        // Each format string is a standard .NET specifier built from a count. WorldDecimalPlaces 3
        // gives "F3", which formats 12.3456 as "12.346". PercentDecimalPlaces 1 gives "P1", which
        // multiplies by 100 and formats 0.1234 as 12.3 with a percent sign placed by the culture.
        this.numberFormat = "F" + this.displayOptions.WorldDecimalPlaces.ToString();
        this.styleName = "P" + this.displayOptions.PercentDecimalPlaces.ToString();
        this.NetworkStyleName = "F" + this.displayOptions.StationDecimalPlaces.ToString();
        this.LabelStyleName = "F" + this.displayOptions.BearingDecimalPlaces.ToString();
        this.ContextName = "F" + this.displayOptions.ElevationDecimalPlaces.ToString();
        this.ParcelStyleName = "F" + this.displayOptions.AreaDecimalPlaces.ToString();
        this.countFormat = "F" + this.displayOptions.VolumeDecimalPlaces.ToString();
    }

    /// <summary>
    /// SetNames and objectSets must be loaded before LoadSelectionSets, which receives both by ref
    /// with nextCounterToken and may replace them. Setting hasChanges2 makes the next RefreshView
    /// on the object-set tab refill lvObjectSets from these new values.
    /// </summary>
    private void LoadDocumentItems()
    {
        this.SetNames = SurfaceDescriber.LoadIndex();
        this.objectSets = SurfaceDescriber.LoadGroups();
        SurfaceDescriber.LoadSelectionSets(ref this.SetNames, ref this.objectSets, this.nextCounterToken);
        this.GroupIndexes = SurfaceDescriber.LoadRecords();
        this.hasChanges2 = true;
    }

    /// <summary>
    /// sourceList and selectedName name a list and the entry to keep selected in it when that list
    /// is refilled. The other lists on the selected tab keep their current single selection
    /// instead.
    /// </summary>
    private void RefreshView(ListView sourceList, string selectedName)
    {
        // The stored ActiveList and SelectedName are used only when the list is null and the name
        // is exactly empty. A null list with a null name does not fall back.
        if (sourceList == null && selectedName == "")
        {
            sourceList = this.ActiveList;
            selectedName = this.SelectedName;
        }
        // With no active drawing, only the title is reset. Tab captions and lists keep whatever
        // they last showed.
        if (Application.DocumentManager.MdiActiveDocument == null)
        {
            this.Text = "ProjectExplorer for AutoCAD Civil 3D";
            return;
        }
        // Only the file name goes into the title, so a drawing path ending in road.dwg gives
        // "[road.dwg]".
        this.Text = "ProjectExplorer for AutoCAD Civil 3D [" + Path.GetFileName(Application.DocumentManager.MdiActiveDocument.Name.ToString()) + "]";
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        int num4 = 0;
        int num5 = 0;
        int num6 = 0;
        int num7 = 0;
        int num8 = 0;
        int num9 = 0;
        // Counts are read inside a transaction that is disposed at the end of the using block
        // without Commit. Objects are opened only for read, so nothing is written back.
        CivilDocument activeDocument = CivilApplication.ActiveDocument;
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            num = activeDocument.GetSiteIds().Count;
            num2 = activeDocument.CorridorCollection.Count;
            num3 = activeDocument.PointGroups.Count;
            num4 = activeDocument.GetPipeNetworkIds().Count;
            num5 = activeDocument.GetSurfaceIds().Count;
            num6 = activeDocument.AssemblyCollection.Count;
            // Alignments are counted one by one instead of through Count, so null ids are skipped.
            // Each alignment is also opened to add its sample line groups to num8.
            ObjectIdCollection objectIdCollection = activeDocument.GetAlignmentIds();
            foreach (ObjectId objectId in objectIdCollection)
            {
                if (objectId != ObjectId.Null)
                {
                    num7++;
                    Alignment alignment = transaction.GetObject(objectId, OpenMode.ForRead) as Alignment;
                    ObjectIdCollection sampleLineGroupIds = alignment.GetSampleLineGroupIds();
                    foreach (ObjectId objectId2 in sampleLineGroupIds)
                    {
                        if (objectId2 != ObjectId.Null)
                        {
                            // An id that does not open as a SampleLineGroup gives null through
                            // "as" and is not counted.
                            SampleLineGroup sampleLineGroup = transaction.GetObject(objectId2, OpenMode.ForRead) as SampleLineGroup;
                            if (!ReferenceEquals(sampleLineGroup, null))
                            {
                                num8++;
                            }
                        }
                    }
                }
            }
            // Unreferenced and anonymous blocks are included in the count only when their Ignore
            // preferences are off, so the caption matches the filters used for the block list.
            num9 = SurfaceDescriber.GetBlockRecordIds(transaction, this.IncludeChildren, this.IncludeHidden, true, !this.preferenceOptions.IgnoreUnreferencedBlocks, !this.preferenceOptions.IgnoreAnonymousBlocks).Count;
        }
        string text = "";
        string text2 = "";
        string text3 = "";
        string text4 = "";
        string text5 = "";
        string text6 = "";
        string text7 = "";
        string text8 = "";
        string text9 = "";
        // With CategoryLabels on, a caption is the resource text followed by " (n)", for example
        // the alignment label then " (4)". With it off, the caption is only "(4)" and has no
        // leading space.
        if (this.preferenceOptions.CategoryLabels)
        {
            text += ResourceStrings.GetString("EUIcategoryAlignments");
            text2 += ResourceStrings.GetString("EUIcategoryCorridors");
            text3 += ResourceStrings.GetString("EUIcategorySurfaces");
            text4 += ResourceStrings.GetString("EUIcategorySites");
            text5 += ResourceStrings.GetString("EUIcategoryPointGroups");
            text6 += ResourceStrings.GetString("EUIcategoryPipeNetworks");
            text9 += ResourceStrings.GetString("EUIcategorySampleLineGroups");
            text7 += ResourceStrings.GetString("EUIcategoryAssemblies");
            text8 += ResourceStrings.GetString("EUIcategoryBlocks");
        }
        string text10 = "(";
        string text11 = ")";
        if (this.preferenceOptions.CategoryLabels)
        {
            text10 = " (";
        }
        text += text10 + num7.ToString() + text11;
        text2 += text10 + num2.ToString() + text11;
        text3 += text10 + num5.ToString() + text11;
        text4 += text10 + num.ToString() + text11;
        text5 += text10 + num3.ToString() + text11;
        text6 += text10 + num4.ToString() + text11;
        text9 += text10 + num8.ToString() + text11;
        text7 += text10 + num6.ToString() + text11;
        text8 += text10 + num9.ToString() + text11;
        // The tab field names do not match their content. blocksTab shows alignments, filesTab
        // corridors, layersTab surfaces, dimensionsTab sites, textTab point groups, tablesTab pipe
        // networks, sampleLinesTab sample line groups, gridTab assemblies and projectTab blocks.
        this.blocksTab.Text = text;
        this.filesTab.Text = text2;
        this.layersTab.Text = text3;
        this.dimensionsTab.Text = text4;
        this.textTab.Text = text5;
        this.tablesTab.Text = text6;
        this.sampleLinesTab.Text = text9;
        this.gridTab.Text = text7;
        this.projectTab.Text = text8;
        // The object-set count comes from SetNames as LoadDocumentItems last loaded it. The
        // drawing is not read again for it here.
        this.objectSetTab.Text = this.BuildCountLabel(this.SetNames.Count);
        // Only the selected tab is updated. A set dirty flag triggers a refill and is then
        // cleared, so later refreshes skip the refill until something sets the flag again. On the
        // alignment, pipe network, sample line, assembly and object-set tabs, a clear flag redraws
        // the preview or item images instead. The other tabs do nothing when clean.
        if (this.mainTabs.SelectedTab == this.blocksTab)
        {
            if (this.alignmentsDirty)
            {
                // The grouping combo is enabled before the alignment lists are refilled.
                this.cbGroupAlignmentEntities.Enabled = true;
                string text12;
                // When the caller's list is this tab's list, the caller's name is reselected.
                // Otherwise the name comes from GetSingleSelectedName on the current list, so the
                // refill keeps the user's selection.
                if (sourceList != this.lvAlignments)
                {
                    text12 = this.GetSingleSelectedName(this.lvAlignments);
                }
                else
                {
                    text12 = selectedName;
                }
                this.FillAlignmentTree(this.lvAlignments, this.itemsView, false, null, text12, this.displayOptions.ColumnOrder, this.contextMenu);
                this.alignmentsDirty = false;
                return;
            }
            this.DrawPlot(this.SmallBuffer, false);
            return;
        }
        if (this.mainTabs.SelectedTab == this.filesTab)
        {
            if (this.corridorsDirty)
            {
                // SelectedIndex is reset before Items.Clear, and pageNames and the point and line
                // lists are emptied. This keeps the code filter and the detail lists from showing
                // data from the previous corridor fill.
                this.cbCorridorCodeFilter.SelectedIndex = -1;
                this.cbCorridorCodeFilter.Items.Clear();
                this.pageNames = new string[0];
                this.lvCorridorPoints.Items.Clear();
                this.lvCorridorLines.Items.Clear();
                string text13;
                if (sourceList != this.lvCorridors)
                {
                    text13 = this.GetSingleSelectedName(this.lvCorridors);
                }
                else
                {
                    text13 = selectedName;
                }
                this.PopulateCorridors(false, this.lvCorridors, this.lvCorridorRegions, text13, this.displayOptions.Widths1);
                this.corridorsDirty = false;
            }
            return;
        }
        if (this.mainTabs.SelectedTab == this.textTab)
        {
            if (this.pointsDirty)
            {
                string text14;
                if (sourceList != this.lvPointGroups)
                {
                    text14 = this.GetSingleSelectedName(this.lvPointGroups);
                }
                else
                {
                    text14 = selectedName;
                }
                this.FillPointGroups(false, this.lvPointGroups, this.lvCogoPoints, text14, this.displayOptions.Widths8);
                this.pointsDirty = false;
            }
            return;
        }
        if (this.mainTabs.SelectedTab == this.layersTab)
        {
            // showTooltips serves as the surface tab's refill flag and is cleared after the
            // surface list is rebuilt.
            if (this.showTooltips)
            {
                string text15;
                if (sourceList != this.lvSurfaces)
                {
                    text15 = this.GetSingleSelectedName(this.lvSurfaces);
                }
                else
                {
                    text15 = selectedName;
                }
                this.PopulateSurfaceListView(false, this.lvSurfaces, this.lvTriangles, text15, this.displayOptions.Widths5, this.ItemContextMenu);
                this.showTooltips = false;
            }
            return;
        }
        if (this.mainTabs.SelectedTab == this.dimensionsTab)
        {
            // autoFit is the site tab's refill flag. The site tree is rebuilt without a name to
            // reselect.
            if (this.autoFit)
            {
                this.PopulateProjectTree();
                this.autoFit = false;
            }
            return;
        }
        if (this.mainTabs.SelectedTab == this.tablesTab)
        {
            // ghostMode is the pipe network tab's refill flag. The filter combo is enabled before
            // the network list is filled.
            if (this.ghostMode)
            {
                this.cbFilterPipesAndStructures.Enabled = true;
                string text16;
                if (sourceList != this.lvPipeNetworks)
                {
                    text16 = this.GetSingleSelectedName(this.lvPipeNetworks);
                }
                else
                {
                    text16 = selectedName;
                }
                this.AddNetworkItems(false, this.lvPipeNetworks, text16, this.displayOptions.Widths14);
                this.ghostMode = false;
                return;
            }
            // When the network list is current, only the network view is redrawn for ActiveIds.
            this.Redraw(this.ActiveIds, false);
            return;
        }
        if (this.mainTabs.SelectedTab == this.sampleLinesTab)
        {
            // lockAspect is the sample line tab's refill flag.
            if (this.lockAspect)
            {
                string text17;
                if (sourceList != this.lvSampleLineGroups)
                {
                    text17 = this.GetSingleSelectedName(this.lvSampleLineGroups);
                }
                else
                {
                    text17 = selectedName;
                }
                this.LoadSampleLineGroups(false, this.lvSampleLineGroups, text17, this.displayOptions.Widths17);
                this.lockAspect = false;
                return;
            }
            // When the groups are current, the section preview is redrawn with the stored
            // sampleCount and sampleStep.
            this.DrawProfile(this.MediumBuffer, this.sampleCount, this.sampleStep, false);
            return;
        }
        if (this.mainTabs.SelectedTab == this.projectTab)
        {
            if (this.blocksDirty)
            {
                // lvBlockAttributes is emptied before the block lists are refilled, so it never shows a
                // block from the old fill.
                this.lvBlockAttributes.Items.Clear();
                string text18;
                if (sourceList != this.lvBlockTableRecords)
                {
                    text18 = this.GetSingleSelectedName(this.lvBlockTableRecords);
                }
                else
                {
                    text18 = selectedName;
                }
                this.PopulateBlockList(false, this.lvBlockTableRecords, this.lvBlockReferences, text18, this.displayOptions.Widths20);
                this.blocksDirty = false;
            }
            return;
        }
        if (this.mainTabs.SelectedTab == this.gridTab)
        {
            if (this.assembliesDirty)
            {
                string text19;
                if (sourceList != this.lvAssemblies)
                {
                    text19 = this.GetSingleSelectedName(this.lvAssemblies);
                }
                else
                {
                    text19 = selectedName;
                }
                this.PopulateAssemblyList(false, this.lvAssemblies, this.lvSubAssemblies, text19, this.displayOptions.Widths23);
                this.assembliesDirty = false;
                return;
            }
            // When the assembly list is current, the preview is repainted for activeItemIndex, and
            // PaintPreview's return value is kept in fitScale.
            this.fitScale = this.PaintPreview(this.TinyBuffer, this.activeItemIndex, false);
            return;
        }
        if (this.mainTabs.SelectedTab == this.objectSetTab)
        {
            if (this.hasChanges2)
            {
                string text20;
                if (sourceList != this.lvObjectSets)
                {
                    text20 = this.GetSingleSelectedName(this.lvObjectSets);
                }
                else
                {
                    text20 = selectedName;
                }
                this.PopulateGroupItems(false, this.lvObjectSets, text20);
                this.hasChanges2 = false;
                return;
            }
            // When the object-set list is current, only its icons and tooltips are updated, which
            // requires the list to still match SetNames.
            this.AssignItemImages();
            return;
        }
        // This is reached only when the selected tab is none of those above. The stored list and
        // name are cleared, so a later call with null and "" passes null and an empty name on.
        this.ActiveList = null;
        this.SelectedName = "";
    }

    /// <summary>
    /// Walks SetNames in enumeration order and pairs the n-th entry with lvObjectSets.Items[n].
    /// lvObjectSets must hold at least as many items as SetNames, in the same order, or the indexer
    /// throws.
    /// </summary>
    private void AssignItemImages()
    {
        // The index starts at -1 and is incremented at the top of the loop, so the first entry
        // pairs with item 0.
        int num = -1;
        foreach (KeyValuePair<int, string[]> keyValuePair in this.SetNames)
        {
            num++;
            int index = num;
            ListViewItem listViewItem = this.lvObjectSets.Items[index];
            if (listViewItem != null)
            {
                List<string> list;
                // ValidateOutputPaths chooses the item's image index and outputs a list of
                // strings. That list becomes the tooltip content, drawn with WarningHighlightColor
                // and HeaderFont through ItemToolTip, with the item's own text passed along.
                listViewItem.ImageIndex = ValidateOutputPaths(keyValuePair, out list);
                ListViewHelpers.SetItemToolTip(list.ToArray(), listViewItem, 89, this.preferenceOptions.WarningHighlightColor, HeaderFont, this.ItemToolTip, listViewItem.Text);
            }
        }
    }
}
