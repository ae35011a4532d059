/*
 * Fills the form's site and network list views with feature lines, parcels, their points and
 * segments, pipe networks and structures. Each method first calls
 * ListViewHelpers.ConfigureListView with the column set for that list. It then reads the drawing
 * in a read-only transaction, turns the row arrays returned by SurfaceDescriber into items with
 * ListViewHelpers.CreateListViewItem, and hands them to PopulateListView with a context menu. The
 * item lists depend on the current tvSites node or on the single item selected in a source list.
 * Items are tagged with an ObjectId or a Point3dCollection, and the per-row data comes from the
 * form's shared displayOptions and preferenceOptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Lists the feature lines under the selected tvSites node, one row per ObjectId returned by
    /// SurfaceDescriber.CollectFeatureLineRows.
    /// </summary>
    private void AddFeatureLineItems(bool reset, ListView listView, string selectedKey, int[] columnSettings)
    {
        // This runs before either early return, so the list is configured with the feature-line
        // columns even when no rows are added.
        ListViewHelpers.ConfigureListView(listView, reset, this.displayOptions.Names10, this.displayOptions.Indexes10, this.displayOptions.Checked11, this.displayOptions.Alignment11, false, columnSettings);

        if (this.tvSites.SelectedNode == null)
        {
            return;
        }
        // Only a node with image index 16 and a non-null Tag is handled; its Tag is then cast to
        // ObjectId below, so any other node type would not reach that cast.
        if (this.tvSites.SelectedNode.Tag == null || this.tvSites.SelectedNode.ImageIndex != 16)
        {
            return;
        }

        // The dictionary keeps only ObjectIds and string rows, so it stays usable after this first
        // transaction is disposed.
        Dictionary<ObjectId, string[]> ids;
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            ids = SurfaceDescriber.CollectFeatureLineRows(transaction, (ObjectId)this.tvSites.SelectedNode.Tag, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix, this.displayOptions.Names10.Length);
        }

        List<ListViewItem> items = new List<ListViewItem>();
        // A second transaction is opened just to read each feature line's handle for the item
        // name.
        using (Transaction transaction1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            foreach (KeyValuePair<ObjectId, string[]> keyValuePair in ids)
            {
                // Image index 16 matches the tree node's index, and the ObjectId becomes the
                // item's tag.
                ListViewItem listViewItem = ListViewHelpers.CreateListViewItem(0, 16, keyValuePair.Key, keyValuePair.Value, this.displayOptions.Indexes10, this.displayOptions.Checked11, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnSettings, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                FeatureLine fl1 = transaction1.GetObject(keyValuePair.Key, OpenMode.ForRead) as FeatureLine;
                // If the id does not open as a FeatureLine, the item keeps its default Name but is
                // still added.
                if (fl1 != null)
                {
                    listViewItem.Name = fl1.Handle.ToString();
                }
                items.Add(listViewItem);
            }
        }
        ListViewHelpers.PopulateListView(listView, items, true, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.FeatureLineMenu);
    }

    /// <summary>
    /// Same flow as AddFeatureLineItems, but for parcels: the node must carry image index 17, and
    /// rows come from CollectParcelRows with the parcel style name.
    /// </summary>
    private void AddParcelItems(bool reset, ListView listView, string selectedKey, int[] columnSettings)
    {
        ListViewHelpers.ConfigureListView(listView, reset, this.displayOptions.Names11, this.displayOptions.Indexes11, this.displayOptions.Checked12, this.displayOptions.Alignment12, false, columnSettings);

        if (this.tvSites.SelectedNode == null)
        {
            return;
        }
        if (this.tvSites.SelectedNode.Tag == null || this.tvSites.SelectedNode.ImageIndex != 17)
        {
            return;
        }

        Dictionary<ObjectId, string[]> ids;
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            ids = SurfaceDescriber.CollectParcelRows(transaction, (ObjectId)this.tvSites.SelectedNode.Tag, this.numberFormat, this.ParcelStyleName, this.styleName, this.unitSuffix, this.displayOptions.Names11.Length);
        }

        List<ListViewItem> items = new List<ListViewItem>();
        using (Transaction transaction1 = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            foreach (KeyValuePair<ObjectId, string[]> keyValuePair in ids)
            {
                ListViewItem listViewItem = ListViewHelpers.CreateListViewItem(0, 17, keyValuePair.Key, keyValuePair.Value, this.displayOptions.Indexes11, this.displayOptions.Checked12, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnSettings, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                Parcel prc1 = transaction1.GetObject(keyValuePair.Key, OpenMode.ForRead) as Parcel;
                if (prc1 != null)
                {
                    listViewItem.Name = prc1.Handle.ToString();
                }
                items.Add(listViewItem);
            }
        }
        // The parcel list is given the FeatureLineMenu as its context menu.
        ListViewHelpers.PopulateListView(listView, items, true, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.FeatureLineMenu);
    }

    /// <summary>
    /// Lists the vertices of the one feature line selected in sourceList, one row per key from
    /// FormatFeatureLinePoints.
    /// </summary>
    private void AddFeatureLinePoints(bool reset, ListView sourceList, ListView targetList, int[] columnSettings)
    {
        ListViewHelpers.ConfigureListView(targetList, reset, this.displayOptions.Names12, this.displayOptions.Indexes12, this.displayOptions.Checked13, this.displayOptions.Alignment13, this.preferenceOptions.ShowGridLines, columnSettings);

        // An empty or multiple selection yields a null id here, which leaves targetList configured
        // and returns before anything is added.
        ObjectId objectId = this.GetSingleSelectedObjectId(sourceList);
        if (objectId.IsNull)
        {
            return;
        }

        List<ListViewItem> listViewItems = new List<ListViewItem>();
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Dictionary<int, string[]> nums = SurfaceDescriber.FormatFeatureLinePoints(transaction, objectId, this.NetworkStyleName, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix);
            // The feature line is opened with as, so a null result still produces rows, but with
            // empty point collections.
            FeatureLine featureLine = transaction.GetObject(objectId, OpenMode.ForRead) as FeatureLine;

            foreach (KeyValuePair<int, string[]> keyValuePair in nums)
            {
                // Each item is tagged with a Point3dCollection rather than an ObjectId, holding at
                // most the one vertex position.
                Point3dCollection point3dCollection = new Point3dCollection();
                if (featureLine != null)
                {
                    // The dictionary key is passed as the point index. Only a two-element result
                    // is used; for example {12.5, 40.0} becomes the point (12.5, 40.0, 0), so any
                    // elevation is dropped.
                    double[] numArrays = CivilBridge.GetFeatureLinePoint(featureLine, keyValuePair.Key);
                    if (numArrays.Length == 2)
                    {
                        point3dCollection.Add(new Point3d(numArrays[0], numArrays[1], 0));
                    }
                }
                listViewItems.Add(ListViewHelpers.CreateListViewItem(0, 16, point3dCollection, keyValuePair.Value, this.displayOptions.Indexes12, this.displayOptions.Checked13, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnSettings, this.preferenceOptions.EditableValueHighlightColor, DefaultFont));
            }
        }
        // The selected-key argument is empty here, and the flag passed is false where the item
        // methods above pass true.
        ListViewHelpers.PopulateListView(targetList, listViewItems, false, 0, this.preferenceOptions.AutoResizeColumns, "", true, this.FeatureLinePointMenu);
    }

    /// <summary>
    /// Lists the segments of the one parcel selected in sourceList. Column settings are a fresh
    /// zero-filled array sized to Indexes13 rather than a caller-supplied array.
    /// </summary>
    private void AddParcelPoints(bool reset, ListView sourceList, ListView targetList)
    {
        ListViewHelpers.ConfigureListView(targetList, reset, this.displayOptions.Names13, this.displayOptions.Indexes13, this.displayOptions.Checked14, this.displayOptions.Alignment14, this.preferenceOptions.ShowGridLines, new int[this.displayOptions.Indexes13.Length]);

        ObjectId objectId = this.GetSingleSelectedObjectId(sourceList);
        if (objectId.IsNull)
        {
            return;
        }

        List<ListViewItem> listViewItems = new List<ListViewItem>();
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            // Each key array carries three ints: [0] and [1] are passed to
            // GetParcelSegmentCoordinates, and [2] becomes the item's image index.
            Dictionary<int[], string[]> numArrays = SurfaceDescriber.BuildParcelTable(transaction, objectId, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix);
            Parcel parcel = transaction.GetObject(objectId, OpenMode.ForRead) as Parcel;

            foreach (KeyValuePair<int[], string[]> keyValuePair in numArrays)
            {
                Point3dCollection point3dCollection = new Point3dCollection();
                if (parcel != null)
                {
                    double[] numArrays1 = CivilBridge.GetParcelSegmentCoordinates(parcel, keyValuePair.Key[0], keyValuePair.Key[1]);
                    // A four-element result is read as two XY pairs. For example {0, 0, 10, 5}
                    // adds (0,0,0) and then (10,5,0) to the item's tag; any other length leaves
                    // the collection empty.
                    if (numArrays1.Length == 4)
                    {
                        point3dCollection.Add(new Point3d(numArrays1[0], numArrays1[1], 0));
                        point3dCollection.Add(new Point3d(numArrays1[2], numArrays1[3], 0));
                    }
                }
                listViewItems.Add(ListViewHelpers.CreateListViewItem(0, keyValuePair.Key[2], point3dCollection, keyValuePair.Value, this.displayOptions.Indexes13, this.displayOptions.Checked14, new int[0], this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.Indexes13.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont));
            }
        }
        ListViewHelpers.PopulateListView(targetList, listViewItems, false, 0, this.preferenceOptions.AutoResizeColumns, "", true, this.ParcelPointMenu);
    }

    /// <summary>
    /// Lists every pipe network returned by SurfaceDescriber.GetNetworkInfoMap. Unlike the methods
    /// above, it does not depend on a tree or list selection.
    /// </summary>
    private void AddNetworkItems(bool reset, ListView listView, string selectedKey, int[] columnSettings)
    {
        ListViewHelpers.ConfigureListView(listView, reset, this.displayOptions.Names14, this.displayOptions.Indexes14, this.displayOptions.Checked15, this.displayOptions.Alignment15, false, columnSettings);
        // The list's Tag is set to null before it is refilled.
        listView.Tag = null;

        List<ListViewItem> listViewItems = new List<ListViewItem>();
        // The Network objects are used only inside the transaction, and afterwards just the
        // dictionary's Count is read.
        Dictionary<Network, string[]> networks;
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            networks = SurfaceDescriber.GetNetworkInfoMap(transaction);
            foreach (KeyValuePair<Network, string[]> keyValuePair in networks)
            {
                Network network = keyValuePair.Key;
                ListViewItem listViewItem = ListViewHelpers.CreateListViewItem(0, 33, network.ObjectId, keyValuePair.Value, this.displayOptions.Indexes14, this.displayOptions.Checked15, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnSettings, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                List<string> strs = new List<string>();
                // The strs list is created fresh for each network and is not read after this call.
                this.AppendNetworkStatus(transaction, network, listViewItem, strs);
                // The name is the network's handle string. CollectStructureItems uses the ObjectId
                // string instead.
                listViewItem.Name = network.Handle.ToString();
                listViewItems.Add(listViewItem);
            }
        }
        ListViewHelpers.PopulateListView(listView, listViewItems, true, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.BaselineMenu);

        // Redraw with ActiveIds runs only when the drawing has no networks, after the empty list
        // has been populated.
        if (networks.Count == 0)
        {
            this.Redraw(this.ActiveIds, false);
        }
    }

    /// <summary>
    /// Fills targetList with the structures found by TraverseStructures for the one item selected
    /// in sourceList, using referenceId. It returns each listed structure's ObjectId mapped to its
    /// Name; the dictionary is empty when nothing is listed.
    /// </summary>
    private Dictionary<ObjectId, string> CollectStructureItems(ObjectId referenceId, bool reset, ListView sourceList, ListView targetList, int[] columnSettings, string selectedKey)
    {
        Dictionary<ObjectId, string> objectIds = new Dictionary<ObjectId, string>();
        List<ListViewItem> listViewItems = new List<ListViewItem>();

        ListViewHelpers.ConfigureListView(targetList, reset, this.displayOptions.Names16, this.displayOptions.Indexes16, this.displayOptions.Checked17, this.displayOptions.Alignment17, this.preferenceOptions.ShowGridLines, columnSettings);

        ObjectId objectId1 = this.GetSingleSelectedObjectId(sourceList);
        if (objectId1.IsNull)
        {
            return objectIds;
        }

        // When NetworkFilterStyle is 4, lvStructures is left configured but empty. Other target
        // lists are still filled.
        if (this.preferenceOptions.NetworkFilterStyle == 4 && targetList == this.lvStructures)
        {
            return objectIds;
        }

        Dictionary<Structure, KeyValuePair<string[], string[]>> structures;
        using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            // Each structure maps to a pair: Key holds the column values and Value holds the
            // tooltip lines for that row.
            structures = SurfaceDescriber.TraverseStructures(transaction, objectId1, referenceId, this.NetworkStyleName, this.numberFormat, this.ContextName, this.unitSuffix, this.displayOptions.Names16.Length, this.displayOptions.AlignmentStationFormat, (AngleFormat)this.displayOptions.AzimuthFormat, this.LabelStyleName, (AngleDisplayMode)this.displayOptions.BearingDisplayType, this.displayOptions.ElevationDecimalPlaces);
            foreach (KeyValuePair<Structure, KeyValuePair<string[], string[]>> dictionary in structures)
            {
                Structure structure = dictionary.Key;
                string[] values = dictionary.Value.Key;
                ListViewItem listViewItem = ListViewHelpers.CreateListViewItem(0, 35, structure.ObjectId, values, this.displayOptions.Indexes16, this.displayOptions.Checked17, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnSettings, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                // Unlike the other lists, the item name here is the ObjectId string, not the
                // object's handle.
                listViewItem.Name = structure.ObjectId.ToString();
                string[] toolTips = dictionary.Value.Value;
                // The 64, the warning colour, the header font and the structure name are passed
                // with the tooltip lines to SetItemToolTip.
                ListViewHelpers.SetItemToolTip(toolTips, listViewItem, 64, this.preferenceOptions.WarningHighlightColor, HeaderFont, this.ItemToolTip, structure.Name);
                listViewItems.Add(listViewItem);
                // Dictionary.Add throws ArgumentException if the same ObjectId arrives twice,
                // which would abort the refill before the list is populated.
                objectIds.Add(structure.ObjectId, structure.Name);
            }
        }

        // Detach the selection handler while the list is refilled, so restoring the selection does
        // not fire OnProfileItemSelected once per item. It is always re-attached afterwards. The
        // handler is on lvStructures whatever targetList is.
        this.lvStructures.SelectedIndexChanged -= new EventHandler(this.OnProfileItemSelected);
        ListViewHelpers.PopulateListView(targetList, listViewItems, false, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, this.StructureMenu);
        this.lvStructures.SelectedIndexChanged += new EventHandler(this.OnProfileItemSelected);
        // The returned map is built alongside the items, so it holds exactly the structures added
        // to targetList.
        return objectIds;
    }
}
