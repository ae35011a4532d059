/*
 * Builds the right-click menus for several list views on this form. Each Opening handler takes the
 * ListView stored in its menu's Tag and clears the menu. If nothing usable is selected it returns
 * with the menu empty; otherwise it refills the menu and sets e.Cancel to false. The surface and
 * feature-line menus get ids, name and edit rights from CollectSelectedItems, then read the object
 * in a short transaction to check IsReferenceObject. The point menus merge the Point3d collections
 * stored in Tags into one list for their zoom and pan items.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

using Autodesk.Aec;
using Autodesk.Aec.ApplicationServices;
using Autodesk.Aec.DatabaseServices;

sealed partial class ProjectExplorerForm : Form {

    private void OnSurfaceMenuOpening(object sender,
    System.
    ComponentModel.
    CancelEventArgs e) {

        // The menu's Tag must hold the ListView that opened it; a Tag of any other type makes this
        // cast throw.
        ListView list = (ListView)ItemContextMenu.Tag;

        // Clearing first keeps items from earlier openings from piling up, and any early return
        // below leaves the menu empty.
        ItemContextMenu.Items.Clear();

        ObjectId objectId = ObjectId.Null;

        bool canEdit = false;

        string name = "";

        // Besides the returned ids, the ref arguments receive a single objectId for the per-object
        // items, the display name and the edit flag.
        List<ObjectId> ids =
        CollectSelectedItems(list,ref objectId,ref name,ref canEdit);

        if( ids.Count == 0 )
            return;

        bool isReference = false;

        // The reference check runs only when editing is allowed, because without edit rights every
        // editing item is already disabled.
        if( canEdit ) {

            using( Transaction transaction =
            Autodesk.AutoCAD.ApplicationServices.Core.Application.
            DocumentManager.MdiActiveDocument.Database.
            TransactionManager.StartTransaction() ) {

                // The `as` cast gives null for ids that are not surfaces, so isReference stays
                // false for them.
                Autodesk.Civil.DatabaseServices.Surface surface =
                transaction.GetObject(objectId,OpenMode.ForRead)
                as Autodesk.Civil.DatabaseServices.Surface;

                if( surface != null )
                    isReference = surface.IsReferenceObject;
            }
        }

        // Select, zoom and pan act on the whole selection (ids), while the items after the
        // separator act on objectId alone.
        ItemContextMenu.Items.Add(BuildSelectObjectsItem(ids));

        ItemContextMenu.Items.Add(BuildZoomToObjectsItem(ids));

        ItemContextMenu.Items.Add(BuildPanToObjectsItem(ids));

        ItemContextMenu.Items.Add
        (new ToolStripSeparator());

        ItemContextMenu.Items.Add
        (CreateCorridorMenuItem(objectId,canEdit,""));

        ItemContextMenu.Items.Add
        (AddObjectSetMenu(ItemContextMenu,objectId,canEdit));

        ItemContextMenu.Items.Add
        (new ToolStripSeparator());

        // Raise/lower and rebuild need both edit rights and a non-reference surface; canEdit true
        // with IsReferenceObject true gives disabled items.
        ItemContextMenu.Items.Add
        (BuildRaiseOrLowerSurfaceItem(objectId,canEdit && !isReference));

        ItemContextMenu.Items.Add
        (BuildRebuildSurfaceItem(objectId,canEdit && !isReference));

        ItemContextMenu.Items.Add
        (new ToolStripSeparator());

        ItemContextMenu.Items.Add
        (CreatePropertiesMenuItem(list,objectId,name,canEdit));

        // The menu was emptied before this handler ran, so Cancel may arrive preset to true;
        // clearing it lets the rebuilt menu show.
        e.Cancel = false;
    }

    private void OnSurfaceListMouseDown(object sender,
    MouseEventArgs e) {

        // The click is passed on together with lvTriangles, not with the sender.
        ListViewHelpers.ShowContextMenuOnRightClick(e,lvTriangles);
    }

    private void OnTriangleMenuOpening(object sender,
    System.
    ComponentModel.
    CancelEventArgs e) {

        ListView list = (ListView)contextMenu3.Tag;

        contextMenu3.Items.Clear();

        if( list.SelectedItems.Count == 0 )
            return;

        ObjectId surfaceId = ObjectId.Null;

        // Which surface the rows belong to depends on the list that opened the menu: the grid
        // surface list for lvObjectSetDetail, otherwise the feature line list. The menu needs exactly
        // one owning object, so a null id stops here.
        if( list == lvObjectSetDetail )
            surfaceId = GetSingleSelectedObjectId(lvObjectSetContent);

        else
            surfaceId = GetSingleSelectedObjectId(lvSurfaces);

        if( surfaceId.IsNull )
            return;

        List<Point3d> points = new List<Point3d>();

        // The list's Tag is a pair whose int key is not read here; only its Point3dCollection is
        // copied. When Tag is null, the zoom and pan items get an empty point list.
        if( list.Tag != null ) {

            KeyValuePair<int,Point3dCollection> tag =
            (KeyValuePair<int,Point3dCollection>)list.Tag;

            foreach( Point3d point in tag.Value )
                points.Add(point);
        }

        contextMenu3.Items.Add
        (BuildTextPointsItem("Zoom to Triangle(s) or Cell(s)",points));

        contextMenu3.Items.Add
        (BuildTextPointsTagItem("Pan to Triangles(s) or Cell(s)",points));

        e.Cancel = false;
    }

    /// <summary>
    /// Turns the per-row double arrays stored in the selected items' Tags into corner points: three
    /// per row for TIN surfaces and four per row for grid surfaces. cornerCount reports which
    /// layout was used and is left unchanged when no points are produced.
    /// </summary>
    private static Point3dCollection GetSelectedSurfacePoints(ListView list,
    ObjectId surfaceId,
    ref int cornerCount) {

        Point3dCollection points =
        new Point3dCollection();

        List<KeyValuePair<uint,double[]>> tags =
        new List<KeyValuePair<uint,double[]>>();

        foreach( ListViewItem item in list.SelectedItems ) {

            if( item.Tag != null )
                tags.Add((KeyValuePair<uint,double[]>)item.Tag);
        }

        // Returns before opening a transaction when no selected row carries a Tag.
        if( tags.Count == 0 )
            return points;

        using( Transaction transaction =
        Autodesk.AutoCAD.ApplicationServices.Core.Application.
        DocumentManager.MdiActiveDocument.Database.
        TransactionManager.StartTransaction() ) {

            Autodesk.Civil.DatabaseServices.Surface surface =
            transaction.GetObject(surfaceId,OpenMode.ForRead)
            as Autodesk.Civil.DatabaseServices.Surface;

            if( surface == null )
                return points;

            // For TIN rows the corners are read from indices 4 to 12. For example, values[4..6]
            // gives the first vertex and values[10..12] the third, so each array needs at least 13
            // entries.
            if( surface is TinSurface ||
            surface is TinVolumeSurface ) {

                cornerCount = 3;

                foreach( KeyValuePair<uint,double[]> tag in tags ) {

                    double[] values = tag.Value;

                    points.Add(new Point3d(values[4],values[5],values[6]));

                    points.Add(new Point3d(values[7],values[8],values[9]));

                    points.Add(new Point3d(values[10],values[11],values[12]));
                }

                return points;
            }

            // Grid rows start one index later, with four corners at 5 to 16, so each array needs
            // at least 17 entries.
            if( surface is GridSurface ||
            surface is GridVolumeSurface ) {

                cornerCount = 4;

                foreach( KeyValuePair<uint,double[]> tag in tags ) {

                    double[] values = tag.Value;

                    points.Add(new Point3d(values[5],values[6],values[7]));

                    points.Add(new Point3d(values[8],values[9],values[10]));

                    points.Add(new Point3d(values[11],values[12],values[13]));

                    points.Add(new Point3d(values[14],values[15],values[16]));
                }

                return points;
            }
        }

        // Surfaces that are neither TIN nor grid fall through to an empty collection, and
        // cornerCount keeps its incoming value.
        return points;
    }

    private void OnTriangleListMouseDown(object sender,
    MouseEventArgs e) {

        // The click is passed on together with lvSiteContent, not with the sender.
        ListViewHelpers.ShowContextMenuOnRightClick(e,lvSiteContent);
    }

    private void OnFeatureLineMenuOpening(object sender,
    System.
    ComponentModel.
    CancelEventArgs e) {

        ListView list = (ListView)FeatureLineMenu.Tag;

        FeatureLineMenu.Items.Clear();

        ObjectId objectId = ObjectId.Null;

        bool canEdit = false;

        string name = "";

        List<ObjectId> ids =
        CollectSelectedItems(list,ref objectId,ref name,ref canEdit);

        if( ids.Count == 0 )
            return;

        FeatureLine featureLine = null;

        bool isReference = false;

        Document document =
        Autodesk.AutoCAD.ApplicationServices.Core.Application.
        DocumentManager.MdiActiveDocument;

        // Unlike the surface handler, this one locks the active document while its read
        // transaction is open.
        using( document.LockDocument() ) {

            using( Transaction transaction = document.Database.
            TransactionManager.StartTransaction() ) {

                featureLine =
                transaction.GetObject(objectId,OpenMode.ForRead)
                as FeatureLine;

                if( featureLine != null )
                    isReference = featureLine.IsReferenceObject;
            }
        }

        FeatureLineMenu.Items.Add(BuildSelectObjectsItem(ids));

        FeatureLineMenu.Items.Add(BuildZoomToObjectsItem(ids));

        FeatureLineMenu.Items.Add(BuildPanToObjectsItem(ids));

        FeatureLineMenu.Items.Add
        (new ToolStripSeparator());

        FeatureLineMenu.Items.Add
        (CreateCorridorMenuItem(objectId,canEdit,""));

        FeatureLineMenu.Items.Add
        (AddObjectSetMenu(FeatureLineMenu,objectId,canEdit));

        // featureLine is null when objectId is not a FeatureLine, so this whole block, its
        // separator included, is left out.
        if( featureLine != null ) {

            FeatureLineMenu.Items.Add
            (new ToolStripSeparator());

            FeatureLineMenu.Items.Add
            (BuildRaiseOrLowerItem(objectId,
            canEdit && !isReference));
        }

        FeatureLineMenu.Items.Add
        (new ToolStripSeparator());

        // Properties stays available for reference objects; only canEdit is passed on.
        FeatureLineMenu.Items.Add
        (CreatePropertiesMenuItem(list,objectId,name,canEdit));

        e.Cancel = false;
    }

    private void OnParcelSegmentListMouseDown(object sender,
    MouseEventArgs e) {

        // The click is passed on together with FeatureLineTargets, not with the sender.
        ListViewHelpers.ShowContextMenuOnRightClick(e,FeatureLineTargets);
    }

    private void OnParcelSegmentMenuOpening(object sender,
    System.
    ComponentModel.
    CancelEventArgs e) {

        ListView list = (ListView)ParcelPointMenu.Tag;

        ParcelPointMenu.Items.Clear();

        if( list.SelectedItems.Count == 0 )
            return;

        List<Point3d> points = new List<Point3d>();

        // Every selected row must carry a Point3dCollection in its Tag. Points from all rows are
        // appended in selection order, so two rows with two points each give four points.
        foreach( ListViewItem item in list.SelectedItems ) {

            Point3dCollection itemPoints =
            (Point3dCollection)item.Tag;

            foreach( Point3d point in itemPoints )
                points.Add(point);
        }

        // Zoom and pan receive the same combined list, so both act on the union of all selected
        // segments.
        ParcelPointMenu.Items.Add
        (BuildTextPointsItem("Zoom to Parcel Segment(s)",points));

        ParcelPointMenu.Items.Add
        (BuildTextPointsTagItem("Pan to Parcel Segment(s)",points));

        e.Cancel = false;
    }

    private void OnFeatureLinePointMenuOpening(object sender,
    System.
    ComponentModel.
    CancelEventArgs e) {

        ListView list = (ListView)FeatureLinePointMenu.Tag;

        FeatureLinePointMenu.Items.Clear();

        if( list.SelectedItems.Count == 0 )
            return;

        List<Point3d> points = new List<Point3d>();

        foreach( ListViewItem item in list.SelectedItems ) {

            // As in the parcel menu, each selected row's Tag is cast to Point3dCollection and
            // merged into one list.
            Point3dCollection itemPoints =
            (Point3dCollection)item.Tag;

            foreach( Point3d point in itemPoints )
                points.Add(point);
        }

        FeatureLinePointMenu.Items.Add
        (BuildTextPointsItem("Zoom to Feature Line Point(s)",points));

        FeatureLinePointMenu.Items.Add
        (BuildTextPointsTagItem("Pan to Feature Line Point(s)",points));

        e.Cancel = false;
    }

    private void OnFeatureLinePointListMouseDown(object sender,
    MouseEventArgs e) {

        // The click is passed on together with lvPipeNetworks, not with the sender.
        ListViewHelpers.ShowContextMenuOnRightClick(e,lvPipeNetworks);
    }
}
