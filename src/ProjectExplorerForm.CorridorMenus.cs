/*
 * Builds the right-click menus of the explorer's list views each time one opens, based on the
 * current selection. Each Opening handler reads the list view stored in its menu's Tag and clears
 * the menu. It returns early with an empty menu when the selection gives nothing to act on;
 * otherwise it adds select, zoom, pan, rebuild, refresh or properties items made by helper
 * methods. The MouseDown handlers pass the mouse event and a list view on to
 * ListViewHelpers.ShowContextMenuOnRightClick. The rebuild click handlers call SurfaceDescriber
 * and then refill the corridor lists so the display matches the drawing.
 */
using System; using System.IO; using System.Collections; using System.Threading; using System.Reflection; using System.Collections.Generic; using Autodesk.Civil.ApplicationServices; using Autodesk.AutoCAD.DatabaseServices; using Autodesk.AutoCAD.Geometry; using ObreRel.C3D.ProjectExplorer;
using Autodesk.Civil.DatabaseServices;
using System.Windows.Forms;
using Autodesk.Civil.Runtime;
using Autodesk.Civil;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Adds viewport zoom and pan items for the selected point rows, against the alignment selected
    /// in listViewAlignments. Each row's Tag supplies a 3D point for the plan view and a
    /// station/elevation pair for the profile view. Nothing is added when no alignment is selected;
    /// the profile-view group also needs a selected profile and at least one profile view on the
    /// alignment.
    /// </summary>
    private void BuildViewportMenu (ContextMenuStrip contextMenuStrip, ListView listViewAlignments, ListView listViewPoints)
    {
        // The transaction only reads objects and is disposed without a commit; the menu items
        // receive plain point values, so they do not depend on the transaction staying open.
        using (Transaction tdb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Alignment alignment = GetSelectedAlignment(tdb, listViewAlignments); if (alignment != null)
            {
                List<Point2d> points = new List<Point2d>();
                List<Point3d> pointsFor3dMenu = new List<Point3d>();
                foreach (ListViewItem lvi in listViewPoints.SelectedItems)
                {
                    // Rows whose Tag is null are skipped, so they add to neither point list.
                    ColumnKind lviTag = (ColumnKind)lvi.Tag; if (lviTag != null)
                    {
                        pointsFor3dMenu.Add(lviTag.StartPoint);
                        // X holds the station and Y the elevation taken from the point's Z, e.g.
                        // station 120.5 at Z 34.2 gives (120.5, 34.2), ready for conversion into
                        // profile-view coordinates below.
                        points.Add(new Point2d(lviTag.StartStation, lviTag.StartPoint.Z));
                    }
                }
                if (pointsFor3dMenu.Count > 0)
                {
                    contextMenuStrip.Items.Add(BuildTextPointsItem("Zoom to Point(s) on Alignment (AutoCAD Viewport)", pointsFor3dMenu));
                    contextMenuStrip.Items.Add(BuildTextPointsTagItem("Pan to Point(s) on Alignment (AutoCAD Viewport)", pointsFor3dMenu));
                }
                if (points.Count > 0)
                {
                    // The profile is only checked for presence; the coordinates come from the
                    // alignment's profile views, not from it.
                    Profile profile = GetSelectedProfile(tdb, listViewAlignments);
                    if (profile != null)
                    {
                        ObjectIdCollection profileViewIds = alignment.GetProfileViewIds(); if (profileViewIds.Count > 0)
                        {
                            // Only the first profile view of the alignment is used, so points are
                            // located in that view alone.
                            ProfileView profileView = tdb.GetObject(profileViewIds[0], OpenMode.ForRead) as ProfileView; if (profileView != null)
                            {
                                List<Point3d> pointsFor3dMenu2 = new List<Point3d>();
                                foreach (Point2d point2d in points)
                                {
                                    // Converts station and elevation into drawing X and Y inside
                                    // the profile view; points it cannot place (false return) are
                                    // dropped, and the elevation is kept as Z.
                                    double xOffset = 0.0; double yOffset = 0.0; bool returnValue = profileView.FindXYAtStationAndElevation(point2d.X, point2d.Y, ref xOffset, ref yOffset);
                                    if (returnValue == true)
                                    {
                                        pointsFor3dMenu2.Add(new Point3d(xOffset, yOffset, point2d.Y));
                                    }
                                }
                                // The separator and both profile-view items are added even if
                                // every conversion failed and the list is empty.
                                contextMenuStrip.Items.Add(new ToolStripSeparator());
                                contextMenuStrip.Items.Add(BuildTextPointsItem("Zoom to Point(s) on Profile View (AutoCAD Viewport)", pointsFor3dMenu2));
                                contextMenuStrip.Items.Add(BuildTextPointsTagItem("Pan to Point(s) on Profile View (AutoCAD Viewport)", pointsFor3dMenu2));
                            }
                        }
                    }
                }
            }
        }
    }
    private void OnSectionMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView listViewAlignments;
        // The list that opened this menu decides which alignment list is read. Any list not
        // matched below falls back to lvAlignments.
        ListView listViewSender = (ListView)contextMenu2.Tag;
        // Cleared on every opening so items from an earlier selection never remain.
        contextMenu2.Items.Clear();
        listViewAlignments = lvAlignments;
        if (listViewSender == lvObjectSetDetail)
        {
            listViewAlignments = lvObjectSetContent;
        }
        else if (listViewSender == FeatureLineTargets)
        {
            listViewAlignments = lvSiteContent;
        }
        // The sender list itself supplies the selected point rows.
        BuildViewportMenu(contextMenu2, listViewAlignments, listViewSender);
        e.Cancel = false;
    }
    private void OnAlignmentsMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvCorridors as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvCorridors);
    }
    private void OnProfileMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView listViewCorridors = (ListView)corridorMenu.Tag;
        corridorMenu.Items.Clear();
        ObjectId corridorId = ObjectId.Null;
        bool isEnabled = false;
        string corridorName = "";
        // CollectSelectedItems fills corridorId, corridorName and isEnabled through its ref
        // arguments; with no collected ids the menu stays empty and e.Cancel is left as it came
        // in.
        List<ObjectId> objectIds = this.CollectSelectedItems(listViewCorridors, ref corridorId, ref corridorName, ref isEnabled); if (objectIds.Count == 0) return;
        int index = -1;
        string indexName = "";
        corridorMenu.Items.Add(this.BuildSelectObjectsItem(objectIds));
        corridorMenu.Items.Add(this.BuildZoomToObjectsItem(objectIds));
        corridorMenu.Items.Add(this.BuildPanToObjectsItem(objectIds));
        corridorMenu.Items.Add(new ToolStripSeparator());
        // With index -1 and an empty name the tag string is "-1|"; AddBaselineMenu likewise gets
        // -1 here, unlike the station menu, which passes a parsed baseline index.
        corridorMenu.Items.Add(this.CreateCorridorMenuItem(corridorId, true, index.ToString() + "|" + indexName));
        corridorMenu.Items.Add(this.AddBaselineMenu(corridorMenu, corridorId, true, -1));

        corridorMenu.Items.Add(new ToolStripSeparator());
        ToolStripMenuItem rebuildCorridorItem = new ToolStripMenuItem();
        rebuildCorridorItem.Text = "Rebuild Corridor";
        // All three rebuild items carry the corridor id and share isEnabled, but only
        // OnRebuildSelectedClick reads the Tag.
        rebuildCorridorItem.Tag = corridorId;
        rebuildCorridorItem.Enabled = isEnabled;
        rebuildCorridorItem.Click += OnRebuildSelectedClick;
        corridorMenu.Items.Add(rebuildCorridorItem);

        ToolStripMenuItem rebuildOutOfDateItem = new ToolStripMenuItem();
        rebuildOutOfDateItem.Text = "Rebuild All Out-Of-Date Corridors";
        rebuildOutOfDateItem.Tag = corridorId;
        rebuildOutOfDateItem.Enabled = isEnabled;
        // Which rebuild runs is set by the handler's body, not its name: this item's handler calls
        // RebuildOutOfDateCorridors, and the next item's handler calls RebuildAllCorridors.
        rebuildOutOfDateItem.Click += OnRebuildAllClick;
        corridorMenu.Items.Add(rebuildOutOfDateItem);

        ToolStripMenuItem rebuildAllItem = new ToolStripMenuItem();
        rebuildAllItem.Text = "Rebuild All Corridors";
        rebuildAllItem.Tag = corridorId;
        rebuildAllItem.Enabled = isEnabled;
        rebuildAllItem.Click += OnRebuildAllOutOfDateClick;
        corridorMenu.Items.Add(rebuildAllItem);

        corridorMenu.Items.Add(new ToolStripSeparator());
        corridorMenu.Items.Add(this.CreatePropertiesMenuItem(listViewCorridors, corridorId, corridorName, isEnabled));
        e.Cancel = false;
    }
    private void OnRebuildSelectedClick (object sender, EventArgs e)
    {
        ToolStripItem toolStripItem = (ToolStripItem)sender;
        // A missing Tag ends the click with no rebuild and no refresh.
        if (toolStripItem.Tag == null) return;
        ObjectId corridorId = (ObjectId)toolStripItem.Tag;
        SurfaceDescriber.RebuildCorridor(corridorId);
        // Refills lvCorridors and lvCorridorRegions after the rebuild, passing along the name from
        // GetSingleSelectedName and the stored column widths.
        this.PopulateCorridors(false, lvCorridors, lvCorridorRegions, GetSingleSelectedName(lvCorridors), displayOptions.Widths1);
    }
    private void OnRebuildAllClick (object sender, EventArgs e)
    {
        SurfaceDescriber.RebuildOutOfDateCorridors();
        this.PopulateCorridors(false, lvCorridors, lvCorridorRegions, GetSingleSelectedName(lvCorridors), displayOptions.Widths1);
    }
    private void OnRebuildAllOutOfDateClick (object sender, EventArgs e)
    {
        SurfaceDescriber.RebuildAllCorridors();
        this.PopulateCorridors(false, lvCorridors, lvCorridorRegions, GetSingleSelectedName(lvCorridors), displayOptions.Widths1);
    }
    private void OnProfileViewsMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvCorridorRegions as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvCorridorRegions);
    }
    private void OnStationMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView listViewBaselines = (ListView)detailMenu.Tag;
        // The baseline list's own Tag holds the corridor id; it is cast before the selection
        // checks, so the Tag must already be an ObjectId when the menu opens.
        ObjectId corridorId = (ObjectId)listViewBaselines.Tag;
        detailMenu.Items.Clear();
        if (listViewBaselines.SelectedItems.Count != 1) return;
        if (listViewBaselines.SelectedItems[0].Tag == null) return;
        // Row names need at least three '|'-separated parts; only rows whose second and third
        // parts are both "-1" get a menu, and the first part becomes the baseline index. For
        // "2|-1|-1" the index is 2 and the tag string below is "2|"; "2|0|-1" leaves the menu
        // empty.
        string[] nameSplits = listViewBaselines.SelectedItems[0].Name.Split('|');
        if (nameSplits[1] != "-1") return;
        if (nameSplits[2] != "-1") return;
        int index = Convert.ToInt32(nameSplits[0]);
        string indexName = "";
        detailMenu.Items.Add(this.BuildSelectObjectsItem(new List<ObjectId> { corridorId }));
        detailMenu.Items.Add(this.BuildZoomToObjectsItem(new List<ObjectId> { corridorId }));
        detailMenu.Items.Add(this.BuildPanToObjectsItem(new List<ObjectId> { corridorId }));
        detailMenu.Items.Add(new ToolStripSeparator());
        detailMenu.Items.Add(this.CreateCorridorMenuItem(corridorId, true, index.ToString() + "|" + indexName));
        detailMenu.Items.Add(this.AddBaselineMenu(detailMenu, corridorId, true, index));
        detailMenu.Items.Add(new ToolStripSeparator());
        // Properties are enabled unconditionally here and get an empty name, unlike the corridor
        // menu, which passes the collected name and isEnabled.
        detailMenu.Items.Add(this.CreatePropertiesMenuItem(listViewBaselines, corridorId, "", true));
        e.Cancel = false;
    }
    private void OnPipeNetworksMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvCorridorLines as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvCorridorLines);
    }
    private void OnOffsetMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView firstSelectedItemFromListView = (ListView)SectionMenu2.Tag;
        SectionMenu2.Items.Clear();
        // This menu holds only a refresh item for the list kept in its Tag.
        SectionMenu2.Items.Add(this.CreateRefreshMenuItem(firstSelectedItemFromListView, true));
        e.Cancel = false;
    }
    private void OnProfilesMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvCorridorPoints as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvCorridorPoints);
    }
    private void OnTargetMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView firstSelectedItemFromListView = (ListView)GroupMenu.Tag;
        GroupMenu.Items.Clear();
        // Like the offset menu, this one offers only a refresh item for the list in its Tag.
        GroupMenu.Items.Add(this.CreateRefreshMenuItem(firstSelectedItemFromListView, true));
        e.Cancel = false;
    }
    private void OnAssembliesMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvPointGroups as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvPointGroups);
    }
    private void OnPointMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView firstSelectedItemFromListView = (ListView)PointGroupMenu.Tag;
        PointGroupMenu.Items.Clear();
        ObjectId pointGroupId = GetSingleSelectedObjectId(firstSelectedItemFromListView);
        // A null id means no single usable selection, so the menu stays empty; otherwise the first
        // selected row's Name serves as the group name.
        if (pointGroupId.IsNull) return;
        string pointGroupName = firstSelectedItemFromListView.SelectedItems[0].Name;
        PointGroupMenu.Items.Add(this.BuildSelectEnabledItem(pointGroupId, true));
        PointGroupMenu.Items.Add(this.BuildZoomToEnabledItem(pointGroupId, true));
        PointGroupMenu.Items.Add(this.BuildPanToEnabledItem(pointGroupId, true));
        PointGroupMenu.Items.Add(new ToolStripSeparator());
        PointGroupMenu.Items.Add(this.CreateCorridorMenuItem(pointGroupId, true, ""));
        PointGroupMenu.Items.Add(this.AddObjectSetMenu(PointGroupMenu, pointGroupId, true));
        PointGroupMenu.Items.Add(new ToolStripSeparator());
        PointGroupMenu.Items.Add(this.CreateShowMenuItem(firstSelectedItemFromListView, pointGroupId, pointGroupName));
        e.Cancel = false;
    }
    private void OnCorridorsMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvCogoPoints as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvCogoPoints);
    }
    private void OnCorridorMenuOpening (object sender, System.ComponentModel.CancelEventArgs e)
    {
        ListView firstSelectedItemFromListView = (ListView)CorridorMenu2.Tag;
        CorridorMenu2.Items.Clear();
        List<uint> listOfUintSiteNumbers = new List<uint>();
        // Each tagged row contributes its Tag as an unsigned point number; rows without a Tag are
        // skipped, and with none left the menu stays empty.
        foreach (ListViewItem lvi in firstSelectedItemFromListView.SelectedItems) { if (lvi.Tag != null) { listOfUintSiteNumbers.Add((uint)lvi.Tag); } }
        if (listOfUintSiteNumbers.Count == 0) return;
        CorridorMenu2.Items.Add(this.BuildSelectPointsItem(listOfUintSiteNumbers));
        CorridorMenu2.Items.Add(new ToolStripSeparator());
        CorridorMenu2.Items.Add(this.BuildZoomToPointsItem(listOfUintSiteNumbers));
        CorridorMenu2.Items.Add(this.BuildPanToPointsItem(listOfUintSiteNumbers));
        e.Cancel = false;
    }
    private void OnSurfacesMouseDown (object sender, MouseEventArgs e)
    {
        // Right-clicks are handed on with lvSurfaces as the list to use.
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvSurfaces);
    }
}
