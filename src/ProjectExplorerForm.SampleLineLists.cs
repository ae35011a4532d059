/*
 * Fills the form's list views and section combo boxes with Civil 3D pipe, sample line group,
 * sample line and section data, and reads a section's elevation at offset zero. Each list loader
 * first sets up the target ListView's columns, then opens a transaction on the active drawing's
 * database and builds rows from SurfaceDescriber records through ListViewHelpers. It disposes the
 * transaction in a finally block and only then puts the rows into the list. SelectSection sets the
 * shared entityRegions from profileEntriesByObject, and RefreshSampleLines reads entityRegions by
 * section combo index, so SelectSection must run first for the chosen alignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;

using ObreRel.C3D;
using ObreRel.C3D.ProjectExplorer;
using CivilDB = Autodesk.Civil.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    #region Project Explorer / C3D Methods
    /// <summary>
    /// Lists the pipes of the network singly selected in lvAux into lvMain and returns each pipe's
    /// ObjectId mapped to its name; the map is empty on either early return, yet the columns are
    /// still configured. Dictionary.Add throws if the same pipe id comes back twice.
    /// </summary>
    private Dictionary<ObjectId, string> CollectPipeNames(ObjectId cObjectId, bool bHighlightItem, ListView lvAux, ListView lvMain, int[] iColumnWidth, string sntName)
    {
        // declarations
        Dictionary<ObjectId, string> dicSites = new Dictionary<ObjectId, string>();
        // Rows are gathered here and handed to the list in one PopulateListView call after the
        // transaction is disposed.
        List<ListViewItem> lvEntries = new List<ListViewItem>();

        ListViewHelpers.ConfigureListView(lvMain, bHighlightItem, displayOptions.Names15, displayOptions.Indexes15, displayOptions.Checked16,
            displayOptions.Alignment16, preferenceOptions.ShowGridLines, iColumnWidth);


        /************************************/
        /* Validation and setup             */
        /************************************/
        ObjectId idNetwork = GetSingleSelectedObjectId(lvAux);

        // no object to search
        if (idNetwork.IsNull)
            return dicSites;

        // With filter style 3, nothing is listed into lvPipes, although its columns have
        // already been configured above.
        if (preferenceOptions.NetworkFilterStyle == 3)
        {
            // This is a reference comparison, so only the lvPipes control itself is left empty
            // under filter style 3.
            if (lvMain == lvPipes)
                return dicSites;
        }


        /************************************/
        /* Search through Project Explorer  */
        /************************************/
        Transaction tActiveTransaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
        // The finally block disposes the transaction even when record building throws; the
        // exception then propagates and the list is not repopulated.
        try
        {
            foreach (KeyValuePair<CivilDB.Pipe, KeyValuePair<string[], string[]>> mainKVP in
                SurfaceDescriber.BuildNetworkPipeRecords(tActiveTransaction, idNetwork, cObjectId,
                NetworkStyleName, numberFormat, ContextName, styleName, unitSuffix,
                displayOptions.Names15.Length, displayOptions.AlignmentStationFormat, (AngleFormat)displayOptions.AzimuthFormat,
                LabelStyleName, (AngleDisplayMode)displayOptions.BearingDisplayType))
            {
                // grab the pipe's data and create its row
                CivilDB.Pipe pipe = mainKVP.Key;
                // The record's value pair holds the cell texts in Key and the tooltip texts for
                // the same row in Value.
                string[] columnValues = mainKVP.Value.Key;
                string[] columnTips = mainKVP.Value.Value;

                ListViewItem lviRootInfo = ListViewHelpers.CreateListViewItem(0, 34, pipe.ObjectId, columnValues,
                    displayOptions.Indexes15, displayOptions.Checked16, new int[0], preferenceOptions.ConstraintHighlightColor,
                    iColumnWidth, preferenceOptions.EditableValueHighlightColor, DefaultFont);

                // Setting Name to the ObjectId text lets the row be found later by key in
                // lvMain.Items.
                lviRootInfo.Name = pipe.ObjectId.ToString();
                ListViewHelpers.SetItemToolTip(columnTips, lviRootInfo, 63, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, pipe.Name);

                lvEntries.Add(lviRootInfo);
                dicSites.Add(pipe.ObjectId, pipe.Name);
            }
        }
        finally
        {
            if (tActiveTransaction != null) { tActiveTransaction.Dispose(); }
        }


        /************************************/
        /* Update Form                     */
        /***********************************/
        lvPipes.SelectedIndexChanged -= OnDetailItemSelected;
        // OnDetailItemSelected is detached from lvPipes during the refill and then re-attached, so
        // selection changes caused by repopulating do not reach it. This happens even when lvMain
        // is another list.
        ListViewHelpers.PopulateListView(lvMain, lvEntries, false, 0, preferenceOptions.AutoResizeColumns, sntName, true, CorridorMenu);
        lvPipes.SelectedIndexChanged += OnDetailItemSelected;

        return dicSites;
    }


    /// <summary>
    /// Lists the sample line groups of every non-erased alignment in the active Civil document into
    /// lvMain. Grid lines are always off here, unlike the other loaders.
    /// </summary>
    private void LoadSampleLineGroups(bool bHighlightItem, ListView lvMain, string lnName, int[] iColumnWidth)
    {
        // declarations
        List<ListViewItem> lvEntries = new List<ListViewItem>();

        string[] columnNames = displayOptions.Names17;
        int[] columnOrder = displayOptions.Indexes17;
        bool[] columnAuxEdit = displayOptions.Checked18;
        HorizontalAlignment[] columnAlignment = displayOptions.Alignment18;
        int[] columnWidth = iColumnWidth;

        ListViewHelpers.ConfigureListView(lvMain, bHighlightItem, columnNames, columnOrder, columnAuxEdit, columnAlignment, false, columnWidth);

        // Clears whatever an earlier loader stored in the list's Tag before the new rows arrive.
        lvMain.Tag = null;


        /************************************/
        /* Search Through Project Explorer  */
        /************************************/
        Dictionary<CivilDB.SampleLineGroup, string[]> dicSampleLineGroup = new Dictionary<CivilDB.SampleLineGroup, string[]>();
        Transaction tActiveTransaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
        try
        {
            ObjectIdCollection oidCollAlignments = CivilApplication.ActiveDocument.GetAlignmentIds();

            foreach (ObjectId oidAlignments in oidCollAlignments)
            {
                // Erased alignment ids stay in the collection. Opening them through the
                // transaction would fail, so they are skipped.
                if (oidAlignments.IsErased == true)
                    continue;

                // The dictionary is replaced for each alignment, so after the loop it holds only
                // the groups of the last alignment processed.
                dicSampleLineGroup = SurfaceDescriber.CollectSampleLineGroups(tActiveTransaction, oidAlignments,
                    NetworkStyleName, numberFormat, unitSuffix, displayOptions.AlignmentStationFormat);

                foreach (KeyValuePair<CivilDB.SampleLineGroup, string[]> kvp in dicSampleLineGroup)
                {
                    // Create the row of the sample line group
                    CivilDB.SampleLineGroup sampleLineGroup = kvp.Key;
                    ListViewItem tvSampleLinesRoot = ListViewHelpers.CreateListViewItem(0, 43, sampleLineGroup.ObjectId, kvp.Value,
                        displayOptions.Indexes17, displayOptions.Checked18, new int[0], preferenceOptions.ConstraintHighlightColor,
                        columnWidth, preferenceOptions.EditableValueHighlightColor, DefaultFont);

                    // A fresh status list is built for each row. AppendSampleLineGroupStatus fills
                    // it, but nothing here reads it afterwards.
                    List<string> lstStatus = new List<string>();
                    AppendSampleLineGroupStatus(tActiveTransaction, sampleLineGroup, tvSampleLinesRoot, lstStatus);

                    // Group rows are keyed by the object's Handle text, while pipe rows are keyed
                    // by ObjectId text.
                    tvSampleLinesRoot.Name = sampleLineGroup.Handle.ToString();
                    lvEntries.Add(tvSampleLinesRoot);
                }
            }
        }
        finally
        {
            if (tActiveTransaction != null) { tActiveTransaction.Dispose(); }
        }


        ListViewHelpers.PopulateListView(lvMain, lvEntries, false, 0, preferenceOptions.AutoResizeColumns, lnName, true, SetMenu);

        // This checks only the last dictionary assigned, or the empty initial one when there are
        // no live alignments.
        if (dicSampleLineGroup.Count == 0)
            DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
    }


    /// <summary>
    /// Lists the sample lines of the group singly selected in lvAux and returns their ids. dicTree
    /// is always replaced with a new dictionary, even on the early return, so the caller's previous
    /// contents are dropped.
    /// </summary>
    private List<ObjectId> LoadAlignmentSections(bool bHighlightItem, ListView lvAux, ListView lvMain, bool initialize, ref Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>> dicTree, string lnName, int[] columnWidths)
    {
        dicTree = new Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>>();
        List<ObjectId> oidSampleLines = new List<ObjectId>();

        // When initialize is set, navigation and both combos are disabled and emptied first. If no
        // group is selected, they stay that way.
        if (initialize == true)
        {
            this.btnSvMoveToStartStation.Enabled = false;
            this.btnSvMoveToPreviousStation.Enabled = false;
            this.btnSvMoveToNextStation.Enabled = false;
            this.btnSvMoveToEndStation.Enabled = false;

            // The selection is reset before Clear so no stale index remains during the refill.
            this.cbSvStationList.SelectedIndex = -1;
            this.cbSvStationList.Items.Clear();
            this.cbSvStationList.Enabled = false;

            this.cbSvSectionList.SelectedIndex = -1;
            this.cbSvSectionList.Items.Clear();
            this.cbSvSectionList.Enabled = false;
        }

        ListViewHelpers.ConfigureListView(lvMain, bHighlightItem, displayOptions.Names18, displayOptions.Indexes18, displayOptions.Checked19,
            displayOptions.Alignment19, preferenceOptions.ShowGridLines, columnWidths);

        ObjectId oidGroup = this.GetSingleSelectedObjectId(lvAux);

        if (oidGroup.IsNull == true)
            return oidSampleLines;

        List<ListViewItem> lvEntries = new List<ListViewItem>();
        // Filled in the same order as oidSampleLines, so an cbSvStationList index matches an entry in
        // the returned list.
        List<string> lstrStations = new List<string>();

        Transaction tActiveTransaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

        try
        {
            // dicTree is filled from the group through the ref parameter, giving the caller the
            // per-object section regions.
            dicTree = SurfaceDescriber.CollectGroupSampleLines(tActiveTransaction, oidGroup);

            // Grab the sample lines of the group
            Dictionary<CivilDB.SampleLine, string[]> dicSampleLines = SurfaceDescriber.CollectSampleLines(tActiveTransaction, oidGroup, NetworkStyleName, unitSuffix);

            foreach (KeyValuePair<CivilDB.SampleLine, string[]> kvpSampleLine in dicSampleLines)
            {
                // Create rootnode
                CivilDB.SampleLine sampleLine = kvpSampleLine.Key;
                ListViewItem rootNode = ListViewHelpers.CreateListViewItem(0, 37, sampleLine.ObjectId, kvpSampleLine.Value,
                    displayOptions.Indexes18, displayOptions.Checked19, new int[0], preferenceOptions.ConstraintHighlightColor,
                    columnWidths, preferenceOptions.EditableValueHighlightColor, DefaultFont);

                rootNode.Name = sampleLine.Handle.ToString();
                lvEntries.Add(rootNode);

                // Track the stations of the sample lines
                lstrStations.Add(sampleLine.Station.ToString(NetworkStyleName, CultureInfo.InvariantCulture) + unitSuffix);

                // The id is added right after its station text, so index i of the station combo
                // and of the returned list name the same sample line. The station text is Station
                // formatted with NetworkStyleName under the invariant culture, plus unitSuffix;
                // for example "F2" and "m" turn 123.456 into "123.46m".
                oidSampleLines.Add(sampleLine.ObjectId);
            }
        }
        finally
        {
            if (tActiveTransaction != null) { tActiveTransaction.Dispose(); }
        }


        // Controls are re-enabled only in initialize mode. The section combo is enabled but left
        // empty here; SelectSection fills it.
        if (initialize == true)
        {
            this.btnSvMoveToStartStation.Enabled = true;
            this.btnSvMoveToPreviousStation.Enabled = true;
            this.btnSvMoveToNextStation.Enabled = true;
            this.btnSvMoveToEndStation.Enabled = true;

            this.cbSvStationList.Items.AddRange(lstrStations.ToArray());
            this.cbSvStationList.Enabled = true;

            this.cbSvSectionList.Enabled = true;
        }

        // update main
        ListViewHelpers.PopulateListView(lvMain, lvEntries, false, 0, preferenceOptions.AutoResizeColumns, lnName, true, SectionMenu);

        return oidSampleLines;
    }


    /// <summary>
    /// Lists the point rows of the section at idxSection in entityRegions. This needs a selection
    /// in lvAux and an index inside entityRegions.
    /// </summary>
    private void RefreshSampleLines(int idxSection, bool bHighlightItem, ListView lvMain, ListView lvAux)
    {
        // A new int array of the column count gives all-zero widths rather than any stored widths.
        ListViewHelpers.ConfigureListView(lvMain, bHighlightItem, displayOptions.Names19, displayOptions.Indexes19, displayOptions.Checked20,
            displayOptions.Alignment20, preferenceOptions.ShowGridLines, new int[displayOptions.Indexes19.Length]);

        if (lvAux.SelectedItems.Count == 0)
            return;

        // Guards against -1, which appears when the section combo is cleared, and against indexes
        // left over from a longer region list.
        if (idxSection < 0 || idxSection >= entityRegions.Count)
            return;

        // The outer key's Key is the section's ObjectId. The whole entityRegions list is still
        // passed on to FormatSectionPointRows.
        KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]> region = entityRegions[idxSection];
        ObjectId oidSection = region.Key.Key;

        Dictionary<int, string[]> dicRows = SurfaceDescriber.FormatSectionPointRows(oidSection, numberFormat, ContextName, styleName, unitSuffix, entityRegions);

        List<ListViewItem> lvEntries = new List<ListViewItem>();

        foreach (KeyValuePair<int, string[]> kvp in dicRows)
        {
            // The integer dictionary key stands in the id argument that other loaders fill with an
            // ObjectId.
            lvEntries.Add(ListViewHelpers.CreateListViewItem(0, 52, kvp.Key, kvp.Value,
                displayOptions.Indexes19, displayOptions.Checked20, new int[0], preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes19.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont));
        }

        // update main
        ListViewHelpers.PopulateListView(lvMain, lvEntries, false, 0, preferenceOptions.AutoResizeColumns, "", false, listMenu);
    }

    /// <summary>
    /// Fills the section box with the sections of an object and selects one
    /// </summary>
    /// <param name="idxCboBoxSelected">Index of the item in the ComboBox</param>
    /// <param name="idAlignment">ObjectId whose sections are listed</param>
    /// <returns>Selected index in the section box</returns>
    private int SelectSection(int idxCboBoxSelected, ObjectId idAlignment)
    {
        // declarations
        CivilDB.Section cSection;
        // Stays 0 unless a section with SourceType 3 is found.
        int idxDefault = 0;

        /************************************/
        /* First Process                    */
        /***********************************/
        this.cbSvSectionList.Items.Clear();

        // The indexer throws KeyNotFoundException when idAlignment has no entry. entityRegions is
        // replaced before the combo is refilled, so combo indexes match the regions list.
        entityRegions = profileEntriesByObject[idAlignment];

        /************************************/
        /* Search Through Project Explorer  */
        /************************************/
        Transaction tActiveTransaction = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

        try
        {
            int idxCount = -1;

            foreach (KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]> mainKVP in entityRegions)
            {
                idxCount++;
                // Because of the as-cast, an object that is not a Section gives null, and reading
                // Name then throws.
                cSection = tActiveTransaction.GetObject(mainKVP.Key.Key, OpenMode.ForRead) as CivilDB.Section;
                cbSvSectionList.Items.Add(cSection.Name);

                if (cSection.SourceType != (CivilDB.SectionSourceType)3)
                    continue;

                // The last match wins: with four sections where items 1 and 3 match, the default
                // becomes 3.
                idxDefault = idxCount;
            }
        }
        finally
        {
            if (tActiveTransaction != null) { tActiveTransaction.Dispose(); }
        }

        // set index
        if (cbSvSectionList.Items.Count > 0)
        {
            // A negative request takes the default, and one past the end is clamped; for example 7
            // with four items becomes 3.
            if (idxCboBoxSelected < 0) { idxCboBoxSelected = idxDefault; }
            if (idxCboBoxSelected > cbSvSectionList.Items.Count - 1)
                idxCboBoxSelected = cbSvSectionList.Items.Count - 1;

            // Setting SelectedIndex raises the combo's SelectedIndexChanged handlers when the
            // index changes.
            cbSvSectionList.SelectedIndex = idxCboBoxSelected;

            cbSvSectionList.Enabled = true;
        }
        else
        {
            // With no sections, the requested index is returned unchanged and may be negative.
            cbSvSectionList.Enabled = false;
        }

        return idxCboBoxSelected;
    }

    /// <summary>
    /// Gets the elevation of a section at offset zero
    /// </summary>
    /// <param name="cSection">Section to read</param>
    /// <param name="dDefaultElev">Elevation used when the section has no points</param>
    /// <returns>Elevation at offset zero, interpolated between the neighbouring points</returns>
    private double GetSectionElevation(CivilDB.Section cSection, double dDefaultElev)
    {
        // Stays the default only when there are no points. When every point lies left of zero, the
        // loop leaves the last point's Y here instead.
        double dElev = dDefaultElev;
        int idxPoint = -1;

        foreach (CivilDB.SectionPoint sectionPoint in cSection.SectionPoints)
        {
            idxPoint++;
            Point3d ptLocation = sectionPoint.Location;

            // point lies on the offset zero
            if (ptLocation.X == 0d)
                return ptLocation.Y;

            // first point past the offset zero, interpolate with the previous point
            if (ptLocation.X > 0d && idxPoint > 0)
            {
                // Relies on the points running in increasing offset order. For example, previous
                // (-2, 10) and current (3, 15) give span 5 and ratio 0.6, so 15 - 5 * 0.6 = 12,
                // the linear value at offset zero.
                Point3d ptPrevious = cSection.SectionPoints[idxPoint - 1].Location;
                double dSpan = ptLocation.X - ptPrevious.X;
                double dRatio = ptLocation.X / dSpan;
                return ptLocation.Y - (ptLocation.Y - ptPrevious.Y) * dRatio;
            }

            // Remembers the latest point left of zero, and also a first point that already lies
            // right of zero, since interpolation needs a predecessor.
            dElev = ptLocation.Y;
        }

        return dElev;
    }

    #endregion
}
