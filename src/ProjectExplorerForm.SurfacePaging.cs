/*
 * Drives the site and surface pages of the explorer form. Event handlers read the selected object
 * from a list view, open it in a short transaction, and pass it to fill methods that populate a
 * dependent list. For surfaces, RefreshSurfaceData loads the selected surface's items into the
 * shared pageValues dictionary, copies its keys into pageKeys, attaches the one page handler that
 * matches the surface type, and builds the page list. Filtering replaces pageKeys with a subset,
 * and UpdateSurfaceOptions restores all keys. The navigation buttons only change the page combo
 * box's selected index, which raises SelectedIndexChanged and so runs the attached page handler.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;

using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{

    /// <summary>
    /// Zooms the view to the combined geometric extents of every object keyed in objectOutlines,
    /// using a zoom factor of 1.
    /// </summary>
    private void DrawExtentsPolyline(object sender, EventArgs e)
    {
        // The keys are copied into a list so the loop does not enumerate the dictionary itself.
        List<ObjectId> ids = new List<ObjectId>(objectOutlines.Keys);

        Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

        // A form's event handler runs outside a command, so the document is locked before the
        // transaction that changes the view.
        using (DocumentLock lockDoc = acDoc.LockDocument())
        {
            using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction())
            {
                {
                    Autodesk.AutoCAD.DatabaseServices.Entity entity;
                    List<Point3d> points = new List<Point3d>();
                    // Each object contributes two points, the minimum and maximum corners of its
                    // extents. Two objects therefore give four points, and ZoomToPoints receives
                    // their overall spread.
                    foreach (ObjectId id in ids)
                    {
                        entity = acTrans.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                        points.Add(entity.GeometricExtents.MinPoint);
                        points.Add(entity.GeometricExtents.MaxPoint);
                    }
                    EntityStyler.ZoomToPoints(acTrans, points, 1d);
                }
                acTrans.Commit();
            }
        }

    }

    /// <summary>
    /// Refills the site content list for the tree node that was just selected. Which fill method
    /// runs depends on the node's image index.
    /// </summary>
    private void OnProjectTreeSelect(object sender, TreeViewEventArgs e)
    {
        ListView.SelectedListViewItemCollection selectedObjectItems = lvSiteContent.SelectedItems;
        // The old selection and items are cleared first, so a node with no tag, or with an image
        // index matched below, leaves the list empty.
        selectedObjectItems.Clear();

        ListView.ListViewItemCollection items = lvSiteContent.Items;
        items.Clear();

        TreeNode selectedTreeNode = tvSites.SelectedNode;

        if (selectedTreeNode == null)
        {
            return;
        }

        // Nodes without a tag carry no object id and are skipped. Tagged nodes must hold an
        // ObjectId, because the cast below would throw otherwise.
        if ((tvSites.SelectedNode.Tag == null) == true)
        {
            return;
        }

        Site siteObj;
        {
            ObjectId siteId = (ObjectId)(tvSites.SelectedNode.Tag);
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                siteObj = acTrans.GetObject(siteId, OpenMode.ForRead) as Site;

        // Image index 8 fills from the site object, 16 adds feature line items, and 17 adds parcel
        // items. Any other index leaves the list empty. All three calls run while the site's
        // transaction is still open.
        if (tvSites.SelectedNode.ImageIndex == 8)
        {
            this.FillAlignmentTree(lvSiteContent, FeatureLineTargets, true, siteObj, "", displayOptions.ColumnOrder, contextMenu);
        }
        else if (tvSites.SelectedNode.ImageIndex == 16)
        {
            this.AddFeatureLineItems(true, lvSiteContent, "", displayOptions.Widths10);
        }
        else if (tvSites.SelectedNode.ImageIndex == 17)
        {
            this.AddParcelItems(true, lvSiteContent, "", displayOptions.Widths11);
        }
            }
        }
    }

    /// <summary>
    /// Sorts the site content list by the clicked column.
    /// </summary>
    private void SortObjectListByColumn(object sender, ColumnClickEventArgs e)
    {
        ListViewHelpers.SortByColumn(lvSiteContent, e.Column, false);
    }

    /// <summary>
    /// Rebuilds the detail list for the single selected site content item and attaches the key
    /// handlers that suit its object type.
    /// </summary>
    private void RefreshDetailList(object sender, EventArgs e)
    {
        ListView.ListViewItemCollection items = FeatureLineTargets.Items;
        items.Clear();

        // All four key handlers are detached before any is reattached, so selecting items
        // repeatedly never stacks duplicate subscriptions. Removing a handler that is not attached
        // does nothing.
        FeatureLineTargets.KeyDown -= new KeyEventHandler(this.ExpandSidebarItems);
        FeatureLineTargets.KeyUp -= new KeyEventHandler(this.CollapseSidebarItems);
        FeatureLineTargets.KeyDown -= new KeyEventHandler(this.ApplySelectedPointsWithCtrl);
        FeatureLineTargets.KeyUp -= new KeyEventHandler(this.ApplySelectedPoints);

        // No selection or a multiple selection leaves the detail list empty and without key
        // handlers.
        if (lvSiteContent.SelectedItems.Count != 1)
        {
            return;
        }

        // These locals only satisfy the ref parameters of BuildProfileList. Their results are not
        // used afterwards.
        double x = 0;
        double minStation = 0;
        double maxStation = 0;
        double minElevation = 0;
        double maxElevation = 0;
        int profileIndex = -1;
        ObjectId profileId = ObjectId.Null;

        ObjectId objId = (ObjectId)(lvSiteContent.SelectedItems[0].Tag);

        Alignment alignmentObj;
        Profile profileObj;
        FeatureLine featureLineObj;
        Parcel parcelObj;

        Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        using (DocumentLock lockDoc = acDoc.LockDocument())
        {
            using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction())
            {
                // The object is opened once and cast to each candidate type. After the transaction
                // closes, only the null tests of these casts are used to pick a branch.
                DBObject dbObj = acTrans.GetObject(objId, OpenMode.ForRead);

                alignmentObj = dbObj as Alignment;
                profileObj = dbObj as Profile;
                featureLineObj = dbObj as FeatureLine;
                parcelObj = dbObj as Parcel;
            }
        }

        // Alignments and profiles share one branch. It builds the profile list and attaches the
        // expand and collapse key handlers.
        if (alignmentObj != null || profileObj != null)
        {
            Dictionary<ColumnKind, string[]> columnValues = new Dictionary<ColumnKind, String[]>();
            List<ColumnKind> columnKinds = new List<ColumnKind>();
            {
                this.BuildProfileList(true, lvSiteContent, FeatureLineTargets, ObjectId.Null, ref columnValues, ref columnKinds, ref x, ref minStation, ref maxStation, ref minElevation, ref maxElevation, false, ref profileId, ref profileIndex);
            }
            FeatureLineTargets.KeyDown += new KeyEventHandler(this.ExpandSidebarItems);
            FeatureLineTargets.KeyUp += new KeyEventHandler(this.CollapseSidebarItems);
            return;
        }
        // Feature lines and parcels both get the point-applying key handlers. They differ only in
        // how their points are listed.
        if (featureLineObj != null)
        {
            this.AddFeatureLinePoints(true, lvSiteContent, FeatureLineTargets, displayOptions.Widths12);
            FeatureLineTargets.KeyDown += new KeyEventHandler(this.ApplySelectedPointsWithCtrl);
            FeatureLineTargets.KeyUp += new KeyEventHandler(this.ApplySelectedPoints);
            return;
        }
        if (parcelObj != null)
        {
            this.AddParcelPoints(true, lvSiteContent, FeatureLineTargets);
            FeatureLineTargets.KeyDown += new KeyEventHandler(this.ApplySelectedPointsWithCtrl);
            FeatureLineTargets.KeyUp += new KeyEventHandler(this.ApplySelectedPoints);
            return;
        }
    }

    /// <summary>
    /// Resets the surface paging controls, then reloads data for the single selected surface. The
    /// filter state is reset too: a new settings object is stored in the apply button's Tag, and
    /// both filter buttons are disabled.
    /// </summary>
    private void RefreshSurfaceData(object sender, EventArgs e)
    {
        cbSurfacePageList.SelectedIndex = -1;
        cbSurfacePageList.Items.Clear();
        cbSurfacePageList.ToolTipText = "";

        btnApplyTriangleFilter.Enabled = false;
        btnRemoveTriangleFilter.Enabled = false;
        btnApplyTriangleFilter.Tag = new PlotSettings();

        if (lvSurfaces.SelectedItems.Count != 1)
        {
            return;
        }

        // The count test above already requires exactly one selection. This call can still return
        // a null id, which also ends the refresh.
        ObjectId surfaceId = GetSingleSelectedObjectId(lvSurfaces);

        if (surfaceId == ObjectId.Null)
        {
            return;
        }

        using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Autodesk.Civil.DatabaseServices.Surface surface = acTrans.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;

            // Receives the fresh settings object from the apply button's Tag. The filter dialog
            // later reads the same object.
            SurfaceDescriber.UpdateSurfaceBounds(acTrans, surface, (PlotSettings)btnApplyTriangleFilter.Tag);

            // Detaching all four page handlers and then attaching one means exactly one handler
            // responds to page changes for the current surface type.
            cbSurfacePageList.SelectedIndexChanged -= new EventHandler(this.ShowGridPage);
            cbSurfacePageList.SelectedIndexChanged -= new EventHandler(this.ShowTinPage);
            cbSurfacePageList.SelectedIndexChanged -= new EventHandler(this.ShowTinVolumePage);
            cbSurfacePageList.SelectedIndexChanged -= new EventHandler(this.ShowGridVolumePage);

            // Volume surfaces are excluded from the TIN and grid branches so that each reaches its
            // own branch below.
            if (surface is TinSurface && !(surface is TinVolumeSurface))
            {
                pageValues = SurfaceDescriber.CollectTriangleMetrics(acTrans, surface, false);
                // pageKeys starts as every key in pageValues. It is the list that paging and
                // filtering work on, while pageValues keeps the full set.
                pageKeys = new List<uint>(pageValues.Keys);

                // The handler is attached before UpdatePageRangeItems. That call selects page 0,
                // which raises SelectedIndexChanged and shows the first page at once.
                cbSurfacePageList.SelectedIndexChanged += new EventHandler(this.ShowTinPage);
                btnApplyTriangleFilter.Enabled = true;
                UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
            }
            else if (surface is GridSurface && !(surface is GridVolumeSurface))
            {
                pageValues = SurfaceDescriber.CollectGridSurfaceData(acTrans, surface, false);
                pageKeys = new List<uint>(pageValues.Keys);

                cbSurfacePageList.SelectedIndexChanged += new EventHandler(this.ShowGridPage);
                btnApplyTriangleFilter.Enabled = true;
                UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
            }
            else if (surface is TinVolumeSurface)
            {
                pageValues = SurfaceDescriber.CollectVolumeFaceMetrics(acTrans, surface, false);
                pageKeys = new List<uint>(pageValues.Keys);

                cbSurfacePageList.SelectedIndexChanged += new EventHandler(this.ShowTinVolumePage);
                btnApplyTriangleFilter.Enabled = true;
                UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
            }
            else if (surface is GridVolumeSurface)
            {
                pageValues = SurfaceDescriber.CollectVolumeSurfaceData(acTrans, surface, false);
                pageKeys = new List<uint>(pageValues.Keys);

                cbSurfacePageList.SelectedIndexChanged += new EventHandler(this.ShowGridVolumePage);
                btnApplyTriangleFilter.Enabled = true;
                UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
            }
        }
    }

    /// <summary>
    /// Builds one page-range label per page. count is the number of displayed keys, perPage is the
    /// page size, and total is the unfiltered item count.
    /// </summary>
    private void UpdatePageRangeItems(int count, int perPage, int total)
    {
        List<string> pages = new List<string>();

        // An empty key list still gets one label, so the combo box always has an item 0 to select.
        if (count <= 0)
        {
            pages.Add("0 to 0 of 0 (" + total.ToString() + ")");
            cbSurfacePageList.ToolTipText = "0 displayed.\n" + total.ToString() + " filtered.\n" + total.ToString() + " total.";
        }
        else
        {
            // The page count is rounded up. For example, with count 250 and perPage 100, (249 /
            // 100) + 1 gives 3 pages: "1 to 100", "101 to 200" and "201 to 250", each followed by
            // "of 250 (total)".
            int pageCount = (count - 1) / perPage + 1;
            for (int page = 0; page < pageCount; page++)
            {
                int first = page * perPage + 1;
                int last = (page + 1) * perPage;
                // The last page is clipped to count, so 300 is cut back to 250 in the example
                // above.
                if (last > count)
                {
                    last = count;
                }
                pages.Add(first.ToString() + " to " + last.ToString() + " of " + count.ToString() + " (" + total.ToString() + ")");
            }
            // The filtered figure is total minus count. For example, 300 keys left of 1000 shows
            // 300 displayed, 700 filtered and 1000 total.
            cbSurfacePageList.ToolTipText = count.ToString() + " displayed.\n" + (total - count).ToString() + " filtered.\n" + total.ToString() + " total.";
        }

        cbSurfacePageList.Items.Clear();
        cbSurfacePageList.Items.AddRange(pages.ToArray());
        // Selecting the first page raises SelectedIndexChanged, which makes the attached Show*Page
        // handler render it.
        cbSurfacePageList.SelectedIndex = 0;
    }

    /// <summary>
    /// The four page handlers differ only in the populate method they call. Each passes the
    /// selected page index and the shared pageValues and pageKeys.
    /// </summary>
    private void ShowTinPage(object sender, EventArgs e)
    {
        this.PopulateTinSurfaceSubListView(true, preferenceOptions.SurfaceTrianglesPerPage, cbSurfacePageList.SelectedIndex, lvSurfaces, lvTriangles, pageValues, pageKeys);
    }
    private void ShowTinVolumePage(object sender, EventArgs e)
    {
        this.PopulateTinVolumeSurfaceSubListView(true, preferenceOptions.SurfaceTrianglesPerPage, cbSurfacePageList.SelectedIndex, lvSurfaces, lvTriangles, pageValues, pageKeys);
    }
    private void ShowGridVolumePage(object sender, EventArgs e)
    {
        this.PopulateGridVolumeSurfaceSubListView(true, preferenceOptions.SurfaceTrianglesPerPage, cbSurfacePageList.SelectedIndex, lvSurfaces, lvTriangles, pageValues, pageKeys);
    }
    private void ShowGridPage(object sender, EventArgs e)
    {
        this.PopulateGridSurfaceSubListView(true, preferenceOptions.SurfaceTrianglesPerPage, cbSurfacePageList.SelectedIndex, lvSurfaces, lvTriangles, pageValues, pageKeys);
    }

    /// <summary>
    /// The first and previous moves act only when a page past the first is selected. An index of -1
    /// or 0 is left unchanged.
    /// </summary>
    private void MoveToFirstPage(object sender, EventArgs e)
    {
        if (cbSurfacePageList.SelectedIndex > 0)
        {
            cbSurfacePageList.SelectedIndex = 0;
        }
    }
    private void MoveToPreviousPage(object sender, EventArgs e)
    {
        if (cbSurfacePageList.SelectedIndex > 0)
        {
            cbSurfacePageList.SelectedIndex = cbSurfacePageList.SelectedIndex - 1;
        }
    }
    /// <summary>
    /// Moves forward only when a page is selected and it is not the last one. Both of these tests
    /// must pass before the index changes.
    /// </summary>
    private void MoveToNextPage(object sender, EventArgs e)
    {
        int iDefPage = cbSurfacePageList.SelectedIndex;
        int iResultPage = 0;
        if (iDefPage >= iResultPage)
        {
            if (cbSurfacePageList.SelectedIndex < cbSurfacePageList.Items.Count - 1)
            {
                cbSurfacePageList.SelectedIndex = cbSurfacePageList.SelectedIndex + 1;
            }
        }
    }
    /// <summary>
    /// Jumps to the final page under the same conditions as the next-page move, so an empty
    /// selection or the last page is left unchanged.
    /// </summary>
    private void MoveToLastPage(object sender, EventArgs e)
    {
        int iDefPage = cbSurfacePageList.SelectedIndex;
        int iResultPage = 0;
        if (iDefPage >= iResultPage)
        {
            if (cbSurfacePageList.SelectedIndex < cbSurfacePageList.Items.Count - 1)
            {
                cbSurfacePageList.SelectedIndex = cbSurfacePageList.Items.Count - 1;
            }
        }
    }

    /// <summary>
    /// Asks for filter settings and narrows pageKeys to the matching subset. It exits early when
    /// there is no active document or no open document.
    /// </summary>
    private void ApplyFilterToSurface(object sender, EventArgs e)
    {
        Boolean bTest1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null;
        if
        (
        bTest1 == false
        )
        {
            int count = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count;
            if
            (
            count != 0
            )
            {
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }

        ObjectId surfaceId = GetSingleSelectedObjectId(lvSurfaces);

        if (surfaceId == ObjectId.Null)
        {
            return;
        }

        // The dialog starts from the settings object kept in the apply button's Tag.
        PlotSettings settings = (PlotSettings)btnApplyTriangleFilter.Tag;

        using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Autodesk.Civil.DatabaseServices.Surface surface = acTrans.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;

            // Triangle-based surfaces filter by point numbers, and grid-based surfaces select ids
            // crossing the bounds. Both filters read the full pageValues and replace only
            // pageKeys.
            if (surface is TinSurface || surface is TinVolumeSurface)
            {
                DialogResult result = this.ShowEntryDialog(surfaceId, displayOptions.WorldDecimalPlaces, ref settings);
                if (result == DialogResult.OK)
                {
                    pageKeys = SurfaceDescriber.FilterPointNumbers(pageValues, false, settings);
                    // total stays pageValues.Count, so the tooltip reports how many items the
                    // filter removed.
                    UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
                    btnRemoveTriangleFilter.Enabled = true;
                }
            }
            if (surface is GridSurface || surface is GridVolumeSurface)
            {
                DialogResult result = this.ShowEntryDialog(surfaceId, displayOptions.WorldDecimalPlaces, ref settings);
                if (result == DialogResult.OK)
                {
                    pageKeys = SurfaceDescriber.SelectIdsCrossingBounds(pageValues, false, settings);
                    UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
                    btnRemoveTriangleFilter.Enabled = true;
                }
            }
        }

        // Runs the refresh only when refreshMethod is set, passing the triangles tool strip.
        refreshMethod?.Invoke(trianglesToolStrip, null);
    }

    /// <summary>
    /// Removes the filter: it clears four flags on the settings object from the apply button's Tag
    /// and restores pageKeys to every key in pageValues.
    /// </summary>
    private void UpdateSurfaceOptions(object sender, EventArgs e)
    {
        Boolean bTest1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null;
        if (bTest1 == true)
        {
            return;
        }
        if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count == 0)
        {
            return;
        }

        ObjectId surfaceId = GetSingleSelectedObjectId(lvSurfaces);

        if (surfaceId == ObjectId.Null)
        {
            return;
        }

        PlotSettings settings = (PlotSettings)btnApplyTriangleFilter.Tag;
        settings.IsModified = false;
        settings.IsLocked = false;
        settings.IsVisible = false;
        settings.IsEnabled = false;

        // Rebuilding the pages selects page 0, which redisplays the unfiltered first page through
        // the attached page handler.
        pageKeys = new List<uint>(pageValues.Keys);
        UpdatePageRangeItems(pageKeys.Count, preferenceOptions.SurfaceTrianglesPerPage, pageValues.Count);
        btnRemoveTriangleFilter.Enabled = false;
    }

    /// <summary>
    /// Sorts the corridor lines list by the clicked column.
    /// </summary>
    private void SortAuxListByColumn(object sender, ColumnClickEventArgs e)
    {
        ListViewHelpers.SortByColumn(lvCorridorLines, e.Column, false);
    }
}
