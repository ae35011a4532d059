/*
 * Builds the right-click menu for the form's list views and handles clicks on its items. When the
 * menu opens, it rebuilds its entries for the selected alignment, or for the selected profile if
 * there is one. Zoom and pan handlers read an ObjectId or a point list from the clicked item's
 * Tag. They lock the active document and call EntityStyler inside a committed transaction, passing
 * 1 for zoom and 0 for pan. Report handlers turn the item's Tag and Name into ObjectId/string
 * pairs, which BuildSelectObjectsItem checks and exports as a quick report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using AcApDb = Autodesk.AutoCAD.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// The item's Tag must hold a List&lt;Point3d&gt;, or the cast throws. The transaction runs
    /// inside the document lock so the drawing can be changed from this form event.
    /// </summary>
    private void OnZoomToPointsClick(object sender, EventArgs e)
    {
        List<Point3d> ptList = ((List<Autodesk.AutoCAD.Geometry.Point3d>)((ToolStripMenuItem)sender).Tag);

        Autodesk.AutoCAD.ApplicationServices.Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument())
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                EntityStyler.ZoomToPoints(tr, ptList, 1);
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// Same steps as OnZoomToPointsClick, except it passes 0 instead of 1 to ZoomToPoints.
    /// </summary>
    private void OnPanToPointsClick(object sender, EventArgs e)
    {
        List<Point3d> ptList = ((List<Autodesk.AutoCAD.Geometry.Point3d>)((ToolStripMenuItem)sender).Tag);

        Autodesk.AutoCAD.ApplicationServices.Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument())
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                EntityStyler.ZoomToPoints(tr, ptList, 0);
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// The Tag must hold an ObjectId. If the opened object is not an Entity, the "as" cast passes
    /// null to ZoomToEntity.
    /// </summary>
    private void OnZoomToClick(object sender, EventArgs e)
    {
        ObjectId objectID = (ObjectId)((ToolStripMenuItem)sender).Tag;

        Autodesk.AutoCAD.ApplicationServices.Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument())
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                DBObject obj = tr.GetObject(objectID, OpenMode.ForRead);
                EntityStyler.ZoomToEntity(tr, obj as AcApDb.Entity, 1);
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// Same steps as OnZoomToClick, except it passes 0 to ZoomToEntity.
    /// </summary>
    private void OnPanToClick(object sender, EventArgs e)
    {
        ObjectId objectID = (ObjectId)((ToolStripMenuItem)sender).Tag;

        Autodesk.AutoCAD.ApplicationServices.Document doc = AcAp.DocumentManager.MdiActiveDocument;
        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock docLock = doc.LockDocument())
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                DBObject obj = tr.GetObject(objectID, OpenMode.ForRead);
                EntityStyler.ZoomToEntity(tr, obj as AcApDb.Entity, 0);
                tr.Commit();
            }
        }
    }

    /// <summary>
    /// Builds a one-pair list whose string part is empty, so only the ObjectId identifies what to
    /// report.
    /// </summary>
    private void OnBuildKeyedListClick(object sender, EventArgs e)
    {
        List<KeyValuePair<ObjectId, string>> reportList = new List<KeyValuePair<ObjectId, string>>();
        ObjectId thisID = (ObjectId)((ToolStripMenuItem)sender).Tag;
        reportList.Add(new KeyValuePair<ObjectId, string>(thisID, ""));

        BuildSelectObjectsItem(reportList);
    }

    /// <summary>
    /// The clicked item's Name is used unchanged as the string half of the single pair.
    /// </summary>
    private void OnCollectItemNamesClick(object sender, EventArgs e)
    {
        List<KeyValuePair<ObjectId, string>> reportList = new List<KeyValuePair<ObjectId, string>>();
        ObjectId thisID = (ObjectId)((ToolStripMenuItem)sender).Tag;
        string objID = ((ToolStripMenuItem)sender).Name;
        reportList.Add(new KeyValuePair<ObjectId, string>(thisID, objID));

        BuildSelectObjectsItem(reportList);
    }

    /// <summary>
    /// The item's Name is read as "index|suffix". A negative index expands to one entry per
    /// corridor baseline. For example, Name "-1|X" on a corridor with 3 baselines gives "0|X",
    /// "1|X" and "2|X". A non-negative index passes Name through unchanged.
    /// </summary>
    private void OnCollectNamedEntriesClick(object sender, EventArgs e)
    {
        List<KeyValuePair<ObjectId, string>> reportList = new List<KeyValuePair<ObjectId, string>>();
        ObjectId thisID = (ObjectId)((ToolStripMenuItem)sender).Tag;
        string objID = ((ToolStripMenuItem)sender).Name;
        // Convert.ToInt32 throws if the part before the first '|' is not a whole number.
        int index = Convert.ToInt32(objID.Split('|')[0]);

        if (index < 0)
        {
            // With no '|' in Name the suffix stays empty, so entries come out as "0|", "1|" and so
            // on.
            string suffix = "";
            if (objID.Split('|').Length > 1) suffix = objID.Split('|')[1];

            Autodesk.AutoCAD.ApplicationServices.Document doc = AcAp.DocumentManager.MdiActiveDocument;
            // This transaction is only read from and is never committed, and no document lock is
            // taken here.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                Corridor corridor = tr.GetObject(thisID, OpenMode.ForRead) as Corridor;
                for (int i = 0; i < corridor.Baselines.Count; i++)
                {
                    string entry = i.ToString() + "|" + suffix;
                    reportList.Add(new KeyValuePair<ObjectId, string>(thisID, entry));
                }
            }
        }
        else
        {
            reportList.Add(new KeyValuePair<ObjectId, string>(thisID, objID));
        }

        BuildSelectObjectsItem(reportList);
    }

    /// <summary>
    /// Runs the trial check, then the empty-content check, the options prompt, the selection lookup
    /// and the export, in that order. Any failed step returns early.
    /// </summary>
    private void BuildSelectObjectsItem(List<KeyValuePair<ObjectId, string>> reportList)
    {
        int atStn;
        bool showReportOptions;

        CheckTrialRestriction();

        bool valid = HasEntries(reportList);

        if (valid == false)
        {
            System.Windows.Forms.MessageBox.Show("There is no content to report. ", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // ref lets the options prompt update the shared activeDisplayOptions field, so the next
        // report starts from the last choices. A false return cancels the report.
        showReportOptions = ConfirmDisplayOptions(ref activeDisplayOptions);
        if (showReportOptions == false) return;

        // The returned value goes unchanged as the final argument of ExportReport.
        atStn = ResolveSelection();

        bool complete = ExportReport(reportList, activeDisplayOptions, true, "", "Quick Report", atStn);

        // hasChanges is set only after ExportReport reports success.
        if (complete == false) return;
        hasChanges = true;
    }

    /// <summary>
    /// OnContextMenuOpening later reads the list view from contextMenu.Tag and builds the menu from
    /// its selection.
    /// </summary>
    private void OnReportListMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvAlignments);
    }

    private void OnSourceListMouseDown(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, itemsView);
    }

    /// <summary>
    /// The menu is cleared and rebuilt on every opening. With no selected alignment it returns
    /// early and leaves the menu empty. Every object-specific item after the shared menu targets
    /// the profile when one is selected, and the alignment otherwise.
    /// </summary>
    private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        var LV = (ListView)contextMenu.Tag;
        contextMenu.Items.Clear();
        // This transaction is only used for reading and is disposed without a commit.
        using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            {
                Alignment alignment = GetSelectedAlignment(tr, LV);
                Profile profile = GetSelectedProfile(tr, LV);

                if (alignment == null) return;

                BuildAlignmentMenu(tr, alignment, profile, contextMenu);
                contextMenu.Items.Add(new ToolStripSeparator());
                if (profile == null)
                {
                    contextMenu.Items.Add(CreateCorridorMenuItem(alignment.ObjectId, true, ""));
                    contextMenu.Items.Add(AddObjectSetMenu(contextMenu, alignment.ObjectId, true));
                    contextMenu.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    contextMenu.Items.Add(CreateCorridorMenuItem(profile.ObjectId, true, ""));
                    contextMenu.Items.Add(AddObjectSetMenu(contextMenu, profile.ObjectId, true));
                    contextMenu.Items.Add(new ToolStripSeparator());
                }

                // SelectedItems[0] assumes at least one item is selected, which holds here because
                // an alignment was found.
                var treeNodeName = LV.SelectedItems[0].Name;
                if (profile == null) contextMenu.Items.Add(CreatePropertiesMenuItem(LV, alignment.ObjectId, treeNodeName, true));
                else contextMenu.Items.Add(CreatePropertiesMenuItem(LV, profile.ObjectId, treeNodeName, true));

            }
        }

        e.Cancel = false;
    }


    /// <summary>
    /// The Select item targets the profile if one is given, otherwise the alignment. If the
    /// alignment has no profile views, plain Zoom to and Pan to items are added and the method
    /// returns. Otherwise it builds two submenus, each with an Alignment entry, a separator and a
    /// Profile Views list.
    /// </summary>
    private void BuildAlignmentMenu(Autodesk.AutoCAD.DatabaseServices.Transaction tr, Alignment alignment, Profile profile, ContextMenuStrip ctmTV)
    {
        bool profileIsNull = (profile == null ? true : false);
        if (profileIsNull == true)
        {
            ctmTV.Items.Add(BuildSelectItem(alignment.ObjectId));
        }
        else {int i = ctmTV.Items.Add(BuildSelectItem(profile.ObjectId));}

        // Whether this collection is empty decides between the flat layout and the submenu layout.
        ObjectIdCollection oidc = alignment.GetProfileViewIds();

        if (oidc.Count == 0)
        {
            ctmTV.Items.Add(BuildZoomToItem(alignment.ObjectId));
            ctmTV.Items.Add(BuildPanToItem(alignment.ObjectId));

            return;
        }


        ToolStripMenuItem zoomToMenu = new ToolStripMenuItem("Zoom to");
        ctmTV.Items.Add(zoomToMenu);

        ToolStripMenuItem zoomToAlignment = BuildZoomToItem(alignment.ObjectId);
        // The shared builder's default text is replaced because the item now sits under the Zoom
        // to heading.
        zoomToAlignment.Text = "Alignment";

        zoomToMenu.DropDownItems.Add(zoomToAlignment);
        // In a ToolStrip item collection, adding the text "-" creates a separator rather than a
        // text item.
        zoomToMenu.DropDownItems.Add("-");
        ToolStripMenuItem zoomToPV = new ToolStripMenuItem("Profile Views");
        zoomToMenu.DropDownItems.Add(zoomToPV);
        foreach (ObjectId pvID in oidc)
        {
            // ObjectId.GetObject opens through the top transaction, which is the one the caller
            // passed in as tr. IDs that are not ProfileView objects are skipped.
            ProfileView pv = pvID.GetObject(OpenMode.ForRead) as ProfileView;
            if (pv != null)
            {
                // Under the Zoom to submenu each profile view gets a labeled zoom item, while
                // Pan to below uses a labeled pan item.
                zoomToPV.DropDownItems.Add(BuildLabeledZoomItem(pv.Name, pvID));
            }
        }


        ToolStripMenuItem panToMenu = new ToolStripMenuItem("Pan to");
        ctmTV.Items.Add(panToMenu);

        ToolStripMenuItem panToAlignment = BuildPanToItem(alignment.ObjectId);
        panToAlignment.Text = "Alignment";

        panToMenu.DropDownItems.Add(panToAlignment);
        panToMenu.DropDownItems.Add("-");
        ToolStripMenuItem panToPV = new ToolStripMenuItem("Profile Views");
        panToMenu.DropDownItems.Add(panToPV);

        // Walks the same ID collection a second time to fill the Pan to submenu, in the same order
        // as the Zoom to list.
        foreach (ObjectId pvID in oidc)
        {
            ProfileView pv = pvID.GetObject(OpenMode.ForRead) as ProfileView;
            if (pv != null)
            {
                panToPV.DropDownItems.Add(BuildLabeledPanItem(pv.Name, pvID));
            }
        }

    }

}
