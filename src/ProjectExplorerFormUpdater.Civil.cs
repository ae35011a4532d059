/*
 * Fills the explorer form from the active Civil 3D drawing: a surface list grouped by surface
 * kind, per-surface detail lists of faces or cells, and a site tree. The surface list opens a
 * transaction on the active database, sorts each surface id into one of four groups by runtime
 * type, asks SurfaceDescriber for the column texts and builds items through ListViewHelpers. The
 * four sub-list methods share one shape: configure columns, stop when nothing is selected, turn
 * the supplied face data into rows, then populate. The tree method rebuilds the site tree from
 * scratch and preselects one child node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form {
	/// <summary>
	/// Rebuilds lvwBin with one row per surface in the drawing, using the Names5/Indexes5 column
	/// set; the d array is passed unchanged to ConfigureListView and to every CreateListViewItem
	/// call, and f and contextMenu go only to the final PopulateListView.
	/// </summary>
	void PopulateSurfaceListView(bool m,
		ListView lvwBin,
		ListView lvwBase,
		string f,
		int[] d,
		ContextMenuStrip contextMenu) {

		// Each of these is replaced by a new empty list for every matching surface before
		// AppendSurfaceStatus receives it, so nothing carries over from one surface to the next.
		List<string> lst_TinVol = null;
		List<string> lst_Grd = null;
		List<string> lst_GrdVol = null;
		// lvwBase may be null; when given it is only emptied here, not configured or refilled.
		if (lvwBase != null) {
			//begin update
			lvwBase.BeginUpdate();

			//clear items
			lvwBase.Items.Clear();

			lvwBase.EndUpdate();
		}

		ListViewHelpers.ConfigureListView(lvwBin, m,
			displayOptions.Names5,
			displayOptions.Indexes5,
			displayOptions.Checked6,
			displayOptions.Alignment6,
			false,
			d
			);

		//groups
		ListViewGroup grpTin = new ListViewGroup("TIN Surfaces",
											 HorizontalAlignment.Left);
        // Groups are added in the order TIN, Grid, Grid Volume, TIN Volume, and each branch below
        // adds its item to exactly one of them.
        lvwBin.Groups.Add(grpTin);

        ListViewGroup grpGrid = new ListViewGroup("Grid Surfaces",
											  HorizontalAlignment.Left);
		lvwBin.Groups.Add(grpGrid);

        ListViewGroup grpGridVol = new ListViewGroup("Grid Volume Surfaces",
												 HorizontalAlignment.Left);
		lvwBin.Groups.Add(grpGridVol);

		ListViewGroup grpTinVol = new ListViewGroup("TIN Volume Surfaces",
												HorizontalAlignment.Left);
		lvwBin.Groups.Add(grpTinVol);

		//list of listviewitems
		List<ListViewItem> listViewItems = new List<ListViewItem>();

		// Objects are opened only for read, and the using block disposes the transaction without a
		// commit, which aborts it; the populate call at the end runs after it has closed.
		Transaction t =
			AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

		using (t) {
			ObjectIdCollection x = CivilApplication.ActiveDocument.GetSurfaceIds();
			foreach (ObjectId oid in x) {
				// Null ids are skipped, so no row is produced for them.
				if (oid == ObjectId.Null) continue;
				// A surface matching none of the four branches, or an object that is not a Surface
				// (leaving surface null), keeps this blank item, which is still added to
				// listViewItems below without a group.
				ListViewItem lvi = new ListViewItem();

				Autodesk.Civil.DatabaseServices.Surface surface =
					oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;

				// The column count comes from the Names5 set configured above, so the describers
				// build value arrays sized to the same columns.
				int numOfNames = displayOptions.Names5.Length;

				// TinVolumeSurface derives from TinSurface, so the volume exclusion keeps volume
				// surfaces out of the plain TIN group; without it they would match here and never
				// reach their own branch further down.
				if (surface is Autodesk.Civil.DatabaseServices.TinSurface && !(surface is Autodesk.Civil.DatabaseServices.TinVolumeSurface)) {
					KeyValuePair<int[], string[]> __kvp_TinSurface = SurfaceDescriber.DescribeTinSurface(
						t,
						surface,
						numOfNames,
						numberFormat,
						ContextName,
						styleName,
						ParcelStyleName,
						countFormat,
						unitSuffix
						);

					// Only the first element of the describer's int array is used, passed as the
					// second argument; the string array supplies the cell texts.
					lvi = ListViewHelpers.CreateListViewItem(0, __kvp_TinSurface.Key[0], oid, __kvp_TinSurface.Value,
						displayOptions.Indexes5,
						displayOptions.Checked6, new int[0],
						preferenceOptions.ConstraintHighlightColor,
						d,
						preferenceOptions.EditableValueHighlightColor,
						DefaultFont);

					// The item's Name is the surface handle, which makes it the key for
					// ListView.Items lookups by handle.
					lvi.Name = surface.Handle.ToString();

					lst_TinVol = new List<string>(); //empty list

					AppendSurfaceStatus(t,
									  surface,
									  lvi,
									  lst_TinVol
						);

					grpTin.Items.Add(lvi);
				} else if (surface is Autodesk.Civil.DatabaseServices.GridSurface && !(surface is Autodesk.Civil.DatabaseServices.GridVolumeSurface)) {
					KeyValuePair<int[], string[]> __kvp_GridSurface =
						SurfaceDescriber.DescribeGridSurface(
						t,
						surface,
						numOfNames,
						numberFormat,
						ContextName,
						styleName,
						ParcelStyleName,
						countFormat,
						unitSuffix
						);

					lvi = ListViewHelpers.CreateListViewItem(0, __kvp_GridSurface.Key[0], oid, __kvp_GridSurface.Value,
						displayOptions.Indexes5,
						displayOptions.Checked6, new int[0],
						preferenceOptions.ConstraintHighlightColor,
						d,
						preferenceOptions.EditableValueHighlightColor,
						DefaultFont);

					lvi.Name = surface.Handle.ToString();

					lst_Grd = new List<string>(); //empty list

					AppendSurfaceStatus(t,
									  surface,
									  lvi,
									  lst_Grd
					);

					grpGrid.Items.Add(lvi);
				} else if (surface is Autodesk.Civil.DatabaseServices.GridVolumeSurface) {
					// Grid volume surfaces go through the general DescribeSurface, while the other
					// three kinds each have their own describer.
					KeyValuePair<int[], string[]> __kvp_GridVolSurface =
						SurfaceDescriber.DescribeSurface(
						t,
						surface,
						numOfNames,
						numberFormat,
						ContextName,
						styleName,
						ParcelStyleName,
						countFormat,
						unitSuffix
						);

					lvi = ListViewHelpers.CreateListViewItem(0, __kvp_GridVolSurface.Key[0], oid, __kvp_GridVolSurface.Value,
						displayOptions.Indexes5,
						displayOptions.Checked6, new int[0],
						preferenceOptions.ConstraintHighlightColor,
						d,
						preferenceOptions.EditableValueHighlightColor,
						DefaultFont);

					lvi.Name = surface.Handle.ToString();

					lst_GrdVol = new List<string>(); //empty list

					AppendSurfaceStatus(t,
									  surface,
									  lvi,
									  lst_GrdVol
					);

					grpGridVol.Items.Add(lvi);
				} else if (surface is Autodesk.Civil.DatabaseServices.TinVolumeSurface) {
					KeyValuePair<int[], string[]> __kvp_TinVolSurface =
						SurfaceDescriber.DescribeTinVolumeSurface(
						t,
						surface,
						numOfNames,
						numberFormat,
						ContextName,
						styleName,
						ParcelStyleName,
						countFormat,
						unitSuffix
						);

					lvi = ListViewHelpers.CreateListViewItem(0, __kvp_TinVolSurface.Key[0], oid, __kvp_TinVolSurface.Value,
						displayOptions.Indexes5,
						displayOptions.Checked6, new int[0],
						preferenceOptions.ConstraintHighlightColor,
						d,
						preferenceOptions.EditableValueHighlightColor,
						DefaultFont);

					lvi.Name = surface.Handle.ToString();

					List<string> svol_lst_Tin = new List<string>(); //empty list

					AppendSurfaceStatus(t,
									  surface, lvi,
									  svol_lst_Tin
					);

					grpTinVol.Items.Add(lvi);
				} 
				// Every item is collected here, including those already placed in a group, so
				// PopulateListView receives the full set in the order GetSurfaceIds returned them.
				listViewItems.Add(lvi);
			}
		}

		ListViewHelpers.PopulateListView(lvwBin,
						listViewItems,
						true, 0,
						preferenceOptions.AutoResizeColumns,
						f, true, contextMenu);
	}

    /// <summary>
    /// Lists the faces of the TIN surface selected in parent_li_treeView, using the Names6/Indexes6
    /// columns; row texts come from BuildSequencedRowMap over dict_data and parent_lw_BadFaces, and
    /// rows get contextMenu3.
    /// </summary>
    void PopulateTinSurfaceSubListView(bool m, int numOfCols, int index,
        ListView parent_li_treeView,
        ListView lvwBase,
        Dictionary<uint, double[]> dict_data,
        List<uint> parent_lw_BadFaces) {

        ListViewHelpers.ConfigureListView(lvwBase, m,
            displayOptions.Names6,
            displayOptions.Indexes6,
            displayOptions.Checked7,
            displayOptions.Alignment7,
            preferenceOptions.ShowGridLines,
            new int[displayOptions.Indexes6.Length]);

        // Columns are configured before this check, so the header layout is set even when index is
        // -1 and no rows follow.
        if (index == -1) return;

        ObjectId oid = GetSingleSelectedObjectId(parent_li_treeView);

        // The selected id serves only as a guard: when zero or several rows are selected, no face
        // rows are built.
        if (oid.IsNull) return;

        Dictionary<uint, string[]> dict_badTris = SurfaceDescriber.BuildSequencedRowMap(numOfCols, index,
            dict_data, parent_lw_BadFaces,
            numberFormat, styleName, unitSuffix);
        List<ListViewItem> lst_items = new List<ListViewItem>();
        ListViewItem lvi = null;

        //loop thru our list
        foreach (KeyValuePair<uint, string[]> badTri in dict_badTris) {
            // Every key returned by the row map must also be a key in dict_data, or this indexer
            // throws KeyNotFoundException; the item carries the face id with its raw numbers,
            // while badTri.Value supplies the display text.
            KeyValuePair<uint, double[]> face = new KeyValuePair<uint, double[]>(badTri.Key, dict_data[badTri.Key]);
            lvi = ListViewHelpers.CreateListViewItem(0, 7, face,
                badTri.Value,
                displayOptions.Indexes6,
                displayOptions.Checked7, new int[0],
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes6.Length], //all zeroes
                preferenceOptions.EditableValueHighlightColor,
                DefaultFont);
            lst_items.Add(lvi);
        }
        ListViewHelpers.PopulateListView(lvwBase,
            lst_items, true, 0,
            preferenceOptions.AutoResizeColumns,
            "", true, contextMenu3);
    }

    /// <summary>
    /// Same flow as the TIN face list, with the same columns and context menu, but the rows are
    /// built by BuildPaddedRowMap.
    /// </summary>
    void PopulateTinVolumeSurfaceSubListView(bool m, int numOfCols, int index,
        ListView parent_li_treeView,
        ListView lvwBase,
        Dictionary<uint, double[]> dict_data,
        List<uint> parent_lw_BadFaces) {

        ListViewHelpers.ConfigureListView(lvwBase, m,
            displayOptions.Names6,
            displayOptions.Indexes6,
            displayOptions.Checked7,
            displayOptions.Alignment7,
            preferenceOptions.ShowGridLines,
            new int[displayOptions.Indexes6.Length]);

        if (index == -1) return;

        ObjectId oid = GetSingleSelectedObjectId(parent_li_treeView);

        if (oid.IsNull) return;

        Dictionary<uint, string[]> dict_badTris = SurfaceDescriber.BuildPaddedRowMap(numOfCols, index,
            dict_data, parent_lw_BadFaces,
            numberFormat, styleName, unitSuffix);
        List<ListViewItem> lst_items = new List<ListViewItem>();
        ListViewItem lvi = null;

        //loop thru our list
        foreach (KeyValuePair<uint, string[]> badTri in dict_badTris) {
            KeyValuePair<uint, double[]> face = new KeyValuePair<uint, double[]>(badTri.Key, dict_data[badTri.Key]);
            lvi = ListViewHelpers.CreateListViewItem(0, 7, face,
                badTri.Value,
                displayOptions.Indexes6,
                displayOptions.Checked7, new int[0],
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes6.Length], //all zeroes
                preferenceOptions.EditableValueHighlightColor,
                DefaultFont);
            lst_items.Add(lvi);
        }
        ListViewHelpers.PopulateListView(lvwBase,
            lst_items, true, 0,
            preferenceOptions.AutoResizeColumns,
            "", true,
        contextMenu3);
    }


    /// <summary>
    /// Grid cell variant: uses the Names7/Indexes7 columns, passes 25 rather than 7 as the second
    /// CreateListViewItem argument, and builds rows with BuildRowMap.
    /// </summary>
    void PopulateGridSurfaceSubListView(bool m, int numOfCols, int index,
        ListView parent_li_treeView,
        ListView lvwBase,
        Dictionary<uint, double[]> dict_data,
        List<uint> parent_lw_BadFaces) {

        ListViewHelpers.ConfigureListView(lvwBase, m,
            displayOptions.Names7,
            displayOptions.Indexes7,
            displayOptions.Checked8,
            displayOptions.Alignment8,
            preferenceOptions.ShowGridLines,
            new int[displayOptions.Indexes7.Length]);

        // Grid cells use the four-corner Names7/Indexes7 column set, not the triangle set.
        if (index == -1) return;

        ObjectId oid = GetSingleSelectedObjectId(parent_li_treeView);

        if (oid.IsNull) return;

        Dictionary<uint, string[]> dict_badTris = SurfaceDescriber.BuildRowMap(numOfCols, index,
            dict_data, parent_lw_BadFaces,
            numberFormat, styleName, unitSuffix);
        List<ListViewItem> lst_items = new List<ListViewItem>();
        ListViewItem lvi = null;

        //loop thru our list  
        foreach (KeyValuePair<uint, string[]> badTri in dict_badTris) {
            // As in the triangle lists, each row-map key must exist in dict_data or the lookup
            // throws.
            KeyValuePair<uint, double[]> face = new KeyValuePair<uint, double[]>(badTri.Key, dict_data[badTri.Key]);
            lvi = ListViewHelpers.CreateListViewItem(0, 25, face,
                badTri.Value,
                displayOptions.Indexes7,
                displayOptions.Checked8, new int[0],
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes7.Length], //all zeroes
                preferenceOptions.EditableValueHighlightColor,
                DefaultFont);
            lst_items.Add(lvi);
        }

        // Grid cell rows get no context menu, unlike triangle rows, which use contextMenu3.
        ListViewHelpers.PopulateListView(lvwBase,
            lst_items, true, 0,
            preferenceOptions.AutoResizeColumns,
            "", true,
        null); //no context menu
    }

    /// <summary>
    /// Same as the grid cell list above except that rows come from BuildIndexedRowMap.
    /// </summary>
    void PopulateGridVolumeSurfaceSubListView(bool m, int numOfCols, int index,
        ListView parent_li_treeView,
        ListView lvwBase,
        Dictionary<uint, double[]> dict_data,
        List<uint> parent_lw_BadFaces) {

        ListViewHelpers.ConfigureListView(lvwBase, m,
            displayOptions.Names7,
            displayOptions.Indexes7,
            displayOptions.Checked8,
            displayOptions.Alignment8,
            preferenceOptions.ShowGridLines,
            new int[displayOptions.Indexes7.Length]);

        if (index == -1) return;

        ObjectId oid = GetSingleSelectedObjectId(parent_li_treeView);

        if (oid.IsNull) return;

        Dictionary<uint, string[]> dict_badTris = SurfaceDescriber.BuildIndexedRowMap(
            numOfCols, 
            index,
            dict_data, 
            parent_lw_BadFaces,
            numberFormat, styleName, unitSuffix);
        List<ListViewItem> lst_items = new List<ListViewItem>();
        ListViewItem lvi = null;
        //loop thru our list
        foreach (KeyValuePair<uint, string[]> badTri in dict_badTris) {
            KeyValuePair<uint, double[]> face = new KeyValuePair<uint, double[]>(badTri.Key, dict_data[badTri.Key]);
            lvi = ListViewHelpers.CreateListViewItem(0, 25, face,
                badTri.Value,
                displayOptions.Indexes7,
                displayOptions.Checked8, new int[0],
                preferenceOptions.ConstraintHighlightColor,
                new int[displayOptions.Indexes7.Length], //all zeroes
                preferenceOptions.EditableValueHighlightColor,
                DefaultFont);
            lst_items.Add(lvi);
        }
        // Grid cell rows get no context menu, unlike triangle rows, which use contextMenu3.
        ListViewHelpers.PopulateListView(lvwBase,
            lst_items, true, 0,
            preferenceOptions.AutoResizeColumns,
            "", true,
        null); //no context menu
    }

	/// <summary>
	/// Rebuilds tvSites as one "Sites" root with a node per site, each holding Feature Lines,
	/// Parcels and Alignments children labelled with their counts, then selects a child of the
	/// first site that has any content.
	/// </summary>
	void PopulateProjectTree() {
		tvSites.BeginUpdate();

		tvSites.Nodes.Clear();

		TreeNode treeNode_Sites = new TreeNode();
		treeNode_Sites.Text = "Sites";
		// Image index 15 is shared by the root and every site node; children use 16, 17 and 8.
		treeNode_Sites.SelectedImageIndex = treeNode_Sites.ImageIndex = 15;
		treeNode_Sites.Tag = null;

		CivilDocument doc = CivilApplication.ActiveDocument;
		// index stays -1 until a child node is chosen, and it serves only as the flag for whether
		// one was found.
		int index = -1;
		TreeNode ttr_sites = treeNode_Sites;
		// Sites are opened for read, and the transaction is disposed without a commit once the
		// tree is built.
		Transaction tr = AcAp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

		using (tr) {
			foreach (ObjectId oid_site in doc.GetSiteIds()) {
				Autodesk.Civil.DatabaseServices.Site site =
					tr.GetObject(oid_site, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site;

				if (site != null) {
					TreeNode tr_site = new TreeNode(site.Name);
					tr_site.ImageIndex = 15;
					tr_site.SelectedImageIndex = 15;
					// The site node and all three of its children carry the site's ObjectId in
					// Tag, so a handler can reach the site from any of them; the root's Tag is
					// null.
					tr_site.Tag = site.ObjectId;
					tr_site.ToolTipText = site.Description;

					ObjectIdCollection featureLineIds = site.GetFeatureLineIds();
					string FLCount = string.Format("Feature Lines ({0})", featureLineIds.Count.ToString());
					TreeNode tr_FL = new TreeNode(FLCount) { ImageIndex = 16, SelectedImageIndex = 16, Tag = site.ObjectId };

					ObjectIdCollection parcelIds = site.GetParcelIds();
					string parcelCount = string.Format("Parcels ({0})", parcelIds.Count.ToString());
					TreeNode tr_parcels = new TreeNode(parcelCount) { ImageIndex = 17, SelectedImageIndex = 17, Tag = site.ObjectId };

					ObjectIdCollection alignmentIds = site.GetAlignmentIds();
					string alignmentCount = string.Format("Alignments ({0})", alignmentIds.Count.ToString());
					TreeNode tr_alignments = new TreeNode(alignmentCount) { ImageIndex = 8, SelectedImageIndex = 8, Tag = site.ObjectId };

					tr_site.Nodes.Add(tr_FL);
					tr_site.Nodes.Add(tr_parcels);
					tr_site.Nodes.Add(tr_alignments);
					treeNode_Sites.Nodes.Add(tr_site);

					// Only the first site in GetSiteIds order that has content sets the selection;
					// every later site skips the choice.
					if (index != -1) continue;

					// Priority is alignments, then feature lines, then parcels. For example, a
					// site with 0 alignments, 3 feature lines and 2 parcels selects its "Feature
					// Lines (3)" node with index 0; a site with all three counts at zero sets
					// nothing, and the next site is tried.
					if (alignmentIds.Count > 0) {
						ttr_sites = tr_alignments;
						index = tr_alignments.Index;
					} else if (featureLineIds.Count > 0) {
						ttr_sites = tr_FL;
						index = tr_FL.Index;
					} else if (parcelIds.Count > 0) {
						ttr_sites = tr_parcels;
						index = tr_parcels.Index;
					}
				}
			}
		}

		tvSites.Nodes.Add(treeNode_Sites);

		// Sorting reorders nodes by text, which can change their Index values, but selection below
		// uses the stored node reference, so it still points at the chosen node.
		tvSites.Sort();
		tvSites.ExpandAll();
		tvSites.EndUpdate();

		// When no site had any feature lines, parcels or alignments, index is still -1 and nothing
		// is selected.
		if (index >= Convert.ToInt32(0)) {
			tvSites.SelectedNode = ttr_sites;
		}
	}
}
