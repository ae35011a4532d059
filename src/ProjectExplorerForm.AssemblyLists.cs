/*
 * Fills the form's assembly list views from the active Civil 3D drawing and resolves the alignment
 * or profile picked in a list. PopulateAssemblyList builds one row per assembly and repaints the
 * preview when at least one row was listed. BuildAssemblyTree expands the single selected assembly
 * into a flat list of baseline, group, subassembly and offset-assembly rows, collects each
 * subassembly's link points into assemblyPolylines and entityOutlines, then derives the extents
 * that ComputeScale and CreateOriginPoint use to rebuild TinyBuffer. The selection helpers read
 * the first selected row's Tag as an ObjectId and open it in the caller's transaction, so the
 * returned object is only valid while that transaction is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Text.RegularExpressions;
using System.Resources;
// AutoCAD
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
// Civil3D
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Puts pItem into the group keyed by pStrGroupKey and creates that group on first use. pGroups
    /// only records which keys already have a group, while the existing group is fetched from
    /// pListView.Groups by key, so the Hashtable and the list view's groups must be cleared
    /// together or the lookup can miss.
    /// </summary>
    private void AssignGroup(ListView pListView, ListViewItem pItem,
        Hashtable pGroups, string pStrGroupKey, string pStrGroupHeader,
        bool pBlnInsertFirst)
    {
        if (pGroups.Contains(pStrGroupKey))
        {
            pItem.Group = pListView.Groups[pStrGroupKey];
            return;
        }

        ListViewGroup lGroup = new ListViewGroup(pStrGroupKey, pStrGroupHeader);
        lGroup.Name = pStrGroupKey;
        lGroup.Tag = pStrGroupKey;
        pGroups.Add(pStrGroupKey, lGroup);

        // With pBlnInsertFirst each new group goes to the top, so groups created later show above
        // earlier ones: creating A and then B gives the order B, A, whereas appending gives A, B.
        if (pBlnInsertFirst)
        {
            pListView.Groups.Insert(0, lGroup);
        }
        else
        {
            pListView.Groups.Add(lGroup);
        }

        pItem.Group = lGroup;
    } // end AssignGroup
    /// <summary>
    /// Lists every assembly in the active drawing in lLstAssemblies, one row each, grouped under
    /// lStrGroupName.
    /// </summary>
    private void PopulateAssemblyList(bool lblnClearItems,
        ListView lLstAssemblies,
        ListView lLstComponents,
        string lStrGroupName, int[] lIntGroupTag)
    {
        // The component list is emptied first so it shows no subassembly rows left over from an
        // earlier assembly; BeginUpdate and EndUpdate keep the clear to a single repaint.
        lLstComponents.BeginUpdate();
        lLstComponents.Items.Clear();
        lLstComponents.EndUpdate();

        List<ListViewItem> llistAssemblies = new List<ListViewItem>();

        ListViewHelpers.ConfigureListView(lLstAssemblies, lblnClearItems,
            displayOptions.Names23, displayOptions.Indexes23,
            displayOptions.Checked24, displayOptions.Alignment24,
            false, lIntGroupTag);

        // Assembly ids come from the Civil document, but they are opened through a transaction on
        // MdiActiveDocument's database, so both must refer to the same drawing.
        var civilDocument = CivilApplication.ActiveDocument;

        // Records each assembly that got a row; only its count is read, to decide whether the
        // preview is repainted.
        Dictionary<ObjectId, string[]> DictIDs = new Dictionary<ObjectId, string[]>();

        using (Autodesk.AutoCAD.DatabaseServices.Transaction Tx =
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager
                .MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            var assemblyCollection = civilDocument.AssemblyCollection;

            // Collected once, before the loop, and handed to AppendAssemblyStatus for every
            // assembly.
            ObjectIdCollection assemblyObjectIdCollection =
                SurfaceDescriber.CollectAssemblyIds(Tx);

            foreach (ObjectId assemblyObjectId in assemblyCollection)
            {
                // Reset for each assembly, because GetAssemblyInfo fills it through ref and
                // AppendAssemblyStatus then reads it.
                int GroupNameIndex = 0;
                KeyValuePair<string, string[]> assemblyNodePair =
                    SurfaceDescriber.GetAssemblyInfo(Tx, assemblyObjectId,
                    ref GroupNameIndex);

                // An empty value array means the assembly gets no row and no DictIDs entry, so it
                // never counts toward the preview repaint.
                if (assemblyNodePair.Value.Length == 0)
                    continue;

                // The assembly's ObjectId is passed as the row's object; BuildAssemblyTree later
                // reads the selected assembly's id back through GetSingleSelectedObjectId.
                ListViewItem assemblyListViewItem =
                    ListViewHelpers.CreateListViewItem(0, 3,
                    (object)assemblyObjectId,
                    assemblyNodePair.Value, displayOptions.Indexes23, displayOptions.Checked24,
                    new int[0], preferenceOptions.ConstraintHighlightColor,
                    lIntGroupTag,
                    preferenceOptions.EditableValueHighlightColor,
                    DefaultFont);
                assemblyListViewItem.Name = assemblyNodePair.Key;

                Assembly assembly = Tx.GetObject(assemblyObjectId, OpenMode.ForRead)
                    as Assembly;

                List<string> subassemblyGroupName = new List<string>();

                AppendAssemblyStatus(Tx, assemblyListViewItem, subassemblyGroupName,
                    GroupNameIndex, assembly, assemblyObjectIdCollection);

                llistAssemblies.Add(assemblyListViewItem);
                DictIDs.Add(assemblyObjectId, assemblyNodePair.Value);
            }
        }

        // Rows are added in one call after the transaction has closed, so the list view never
        // shows a partly filled set.
        ListViewHelpers.PopulateListView(lLstAssemblies, llistAssemblies, true, 0,
            preferenceOptions.AutoResizeColumns, lStrGroupName, true, this.entryMenu);

        // The preview is repainted only when at least one assembly was listed. It draws from
        // TinyBuffer as BuildAssemblyTree last built it, and the returned scale is kept in
        // fitScale.
        if (DictIDs.Count != 0)
        {
            fitScale = this.PaintPreview(TinyBuffer, activeItemIndex, false);
        }
    }
    /// <summary>
    /// Builds the detail list for the assembly selected in c and fills it into e. The first
    /// argument to CreateListViewItem follows the nesting: 0 for the baseline and offset-assembly
    /// rows, 1 for group rows and 2 for subassembly rows. h names the row PopulateListView
    /// receives, and p is the group tag array passed to every subassembly row.
    /// </summary>
    private void BuildAssemblyTree(bool lbollblnClearItems,
        ListView c, ListView e, string h, int[] p)
    {

        // Both geometry fields are reset before any early return, so an empty selection leaves no
        // points from the previous assembly behind.
        assemblyPolylines = new List<KeyValuePair<ObjectId, Point2dCollection[]>>();
        entityOutlines = new List<KeyValuePair<ObjectId, Point2dCollection>>();

        ListViewHelpers.ConfigureListView(e, lbollblnClearItems,
            displayOptions.Names24, displayOptions.Indexes24,
            displayOptions.Checked25, displayOptions.Alignment25,
            false, p);

        // With no single selected assembly, e is configured but left unfilled, and the scale and
        // TinyBuffer keep their previous state.
        ObjectId AssemblyId = GetSingleSelectedObjectId(c);
        if (AssemblyId.IsNull)
            return;

        List<ListViewItem> llistAssemblyItems = new List<ListViewItem>();

        Document CurDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application
            .DocumentManager.MdiActiveDocument;

        // The document is locked because the transaction is started from the form and not from a
        // command; the using blocks release the transaction before the lock.
        using (DocumentLock docLock = CurDoc.LockDocument())
        using (Autodesk.AutoCAD.DatabaseServices.Transaction TR =
            CurDoc.Database.TransactionManager.StartTransaction())
        {
            var Assembly = TR.GetObject(AssemblyId, OpenMode.ForRead)
                as Autodesk.Civil.DatabaseServices.Assembly;
            if (Assembly == null)
            {
                // If the id is not an Assembly, the read-only transaction is ended and the method
                // leaves before any rows or points are built.
                TR.Abort();
                return;
            }

            // e.Tag keeps the assembly's code set style id for code that handles this list later.
            e.Tag = Assembly.CodeSetStyleId;

            // The baseline header row has no object attached and is set in bold, like each
            // offset-assembly header row.
            ListViewItem BaselineLVItem = ListViewHelpers.CreateListViewItem(
                0, 5,
                null, new string[] { "Baseline" },
                new int[] { 0 }, new bool[] { true }, new int[0],
                preferenceOptions.ConstraintHighlightColor, new int[] { 0 },
                preferenceOptions.EditableValueHighlightColor,
                DefaultFont);

            foreach (ListViewItem.ListViewSubItem assemblyItem in BaselineLVItem.SubItems)
            {
                assemblyItem.Font = BoldFont;
            }

            llistAssemblyItems.Add(BaselineLVItem);

            List<KeyValuePair<ObjectId, Point2dCollection[]>>
                llistdListPointsItems = new List<KeyValuePair<ObjectId, Point2dCollection[]>>();
            List<KeyValuePair<ObjectId, Point2dCollection>>
                llistassemblyLinkedItems = new List<KeyValuePair<ObjectId, Point2dCollection>>();
            foreach (AssemblyGroup subassemblyGroup in Assembly.Groups)
            {
                // The side index picks the second argument: -1 gives 54, 1 gives 55, and any other
                // value, for example 0, keeps 56.
                int subassemblyGroupTag = 56;
                int nonLinkedOrLinkedIndex = SurfaceDescriber.FindSideSubassemblyIndex(TR, subassemblyGroup);

                if (nonLinkedOrLinkedIndex == -1)
                {
                    subassemblyGroupTag = 54;
                }
                if (nonLinkedOrLinkedIndex == 1)
                {
                    subassemblyGroupTag = 55;
                }

                llistAssemblyItems.Add(
                    ListViewHelpers.CreateListViewItem(
                    1, subassemblyGroupTag,
                    null, new string[] { subassemblyGroup.Name },
                    new int[] { 0 }, new bool[] { true }, new int[0],
                    preferenceOptions.ConstraintHighlightColor, new int[] { 0 },
                    preferenceOptions.EditableValueHighlightColor,
                    DefaultFont));

                var assemblyIds = subassemblyGroup.GetSubassemblyIds();

                foreach (ObjectId SubassemblyId in assemblyIds)
                {
                    KeyValuePair<string, string[]> subassemblyPair =
                        SurfaceDescriber.GetSubassemblyInfo(
                        TR, SubassemblyId, subassemblyGroup.Name,
                        this.numberFormat, this.styleName, this.unitSuffix);

                    // A subassembly with no values gets neither a row nor any geometry, so it is
                    // left out of the extents as well.
                    if (subassemblyPair.Value.Length == 0)
                        continue;

                    ListViewItem SubassemblyLVItem =
                        ListViewHelpers.CreateListViewItem(
                        2, 4, (object)SubassemblyId, subassemblyPair.Value,
                        displayOptions.Indexes24, displayOptions.Checked25, new int[0],
                        preferenceOptions.ConstraintHighlightColor,
                        p,
                        preferenceOptions.EditableValueHighlightColor,
                        DefaultFont);
                    SubassemblyLVItem.Name = subassemblyPair.Key;

                    // Only the first listed baseline subassembly fills an empty h, since h is no
                    // longer empty after that; the offset-assembly loop never sets it.
                    if (h == "")
                    {
                        h = SubassemblyLVItem.Name;
                    }

                    llistAssemblyItems.Add(SubassemblyLVItem);

                    // Baseline subassemblies use a zero offset vector, so their points stay where
                    // they are. Offset-assembly subassemblies pass their assembly's Offset
                    // instead, which shifts their points.
                    Point2dCollection[] points = SurfaceDescriber.GetLinkPointGroups(
                        TR, SubassemblyId, new Vector2d(0, 0));

                    llistdListPointsItems.Add(new KeyValuePair<ObjectId, Point2dCollection[]>(
                        SubassemblyId, points));

                    Point2dCollection pLinkPoints = SurfaceDescriber.GetPointPositions(
                        TR, SubassemblyId, new Vector2d(0, 0));

                    llistassemblyLinkedItems.Add(new KeyValuePair<ObjectId, Point2dCollection>(
                        SubassemblyId, pLinkPoints));
                } // end foreach (ObjectId SubassemblyId in assemblyIds)

            } // end foreach (AssemblyGroup SubassemblyGroup in Assembly.Groups)

            // Each offset assembly repeats the group and subassembly structure of the baseline
            // under its own bold header row, with its points shifted by its Offset.
            foreach (OffsetAssembly lOffsetAssembly in Assembly.OffsetAssemblies)
            {
                Vector2d leOffsetAssemblyOffset =
                    lOffsetAssembly.Offset;

                ListViewItem offsetAssemblyItem =
                    ListViewHelpers.CreateListViewItem(
                        0, 6,
                    null, new string[] { lOffsetAssembly.Name },
                    new int[] { 0 }, new bool[] { true }, new int[0],
                    preferenceOptions.ConstraintHighlightColor, new int[] { 0 },
                    preferenceOptions.EditableValueHighlightColor,
                    DefaultFont);

                foreach (ListViewItem.ListViewSubItem offsetAssemblyItemSubitem in offsetAssemblyItem.SubItems)
                {
                    offsetAssemblyItemSubitem.Font = BoldFont;
                }

                llistAssemblyItems.Add(offsetAssemblyItem);

                foreach (AssemblyGroup lSubassemblyGroup in lOffsetAssembly.Groups)
                {
                    int subassemblyGroupTag = 56;
                    int nonLinkedOrLinkedIndex = SurfaceDescriber.FindSideSubassemblyIndex(
                        TR, lSubassemblyGroup);
                    if (nonLinkedOrLinkedIndex == -1)
                    {
                        subassemblyGroupTag = 54;
                    }
                    if (nonLinkedOrLinkedIndex == 1)
                    {
                        subassemblyGroupTag = 55;
                    }


                    llistAssemblyItems.Add(
                        ListViewHelpers.CreateListViewItem(
                        1, subassemblyGroupTag,
                    null, new string[] { lSubassemblyGroup.Name },
                    new int[] { 0 }, new bool[] { true }, new int[0],
                    preferenceOptions.ConstraintHighlightColor, new int[] { 0 },
                    preferenceOptions.EditableValueHighlightColor,
                    DefaultFont));

                    var subassemblyIds = lSubassemblyGroup.GetSubassemblyIds();

                    foreach (ObjectId SubassemblyId in subassemblyIds)
                    {
                        KeyValuePair<string, string[]> subassemblyPair =
                            SurfaceDescriber.GetSubassemblyInfo(
                            TR, SubassemblyId, lSubassemblyGroup.Name, numberFormat,
                            styleName, unitSuffix);

                        if (subassemblyPair.Value.Length == 0)
                            continue;

                        ListViewItem SubassemblyLVItem =
                            ListViewHelpers.CreateListViewItem(
                            2, 4, (object)SubassemblyId, subassemblyPair.Value,
                            displayOptions.Indexes24, displayOptions.Checked25, new int[0],
                            preferenceOptions.ConstraintHighlightColor,
                            p,
                            preferenceOptions.EditableValueHighlightColor,
                            DefaultFont);
                        SubassemblyLVItem.Name = subassemblyPair.Key;
                        // Only offset-assembly subassembly rows get this extra style on their
                        // first cell; baseline subassembly rows keep the style CreateListViewItem
                        // gives them.
                        ListViewHelpers.ApplySubItemStyle(SubassemblyLVItem.SubItems[0],
                            DefaultFont, preferenceOptions.EditableValueHighlightColor);

                        llistAssemblyItems.Add(SubassemblyLVItem);

                        Point2dCollection[] lPoints =
                            SurfaceDescriber.GetLinkPointGroups(TR, SubassemblyId, leOffsetAssemblyOffset);

                        llistdListPointsItems.Add(new KeyValuePair<ObjectId, Point2dCollection[]>(
                            SubassemblyId, lPoints));

                        Point2dCollection plinklPoints =
                            SurfaceDescriber.GetPointPositions(TR, SubassemblyId, leOffsetAssemblyOffset);

                        llistassemblyLinkedItems.Add(new KeyValuePair<ObjectId, Point2dCollection>(
                            SubassemblyId, plinklPoints));
                    }// end foreach (ObjectId SubassemblyId in SubassemblyIds)
                } // end foreach (AssemblyGroup lSubassemblyGroup in lOffsetAssembly.Groups)
            } // end foreach (OffsetAssembly lOffsetAssembly in Assembly.OffsetAssemblies)

            // The lists are built locally and stored in the fields only once every group has been
            // read, so the fields never hold a half-built set.
            assemblyPolylines = llistdListPointsItems;
            entityOutlines = llistassemblyLinkedItems;
        } // end using (Autodesk.AutoCAD.DatabaseServices.Transaction TR = 
        // CurDoc.Database.TransactionManager.StartTransaction())

            int offSetTotalCount = 0;
        // The extents are taken from the link point groups in assemblyPolylines only; the single
        // collections in entityOutlines do not affect the bounds.
        foreach(KeyValuePair<ObjectId, Point2dCollection[]> apoint in assemblyPolylines)
        {
            foreach(Point2dCollection lPoint2dCollection in apoint.Value)
            {
                foreach (Point2d lPoint2d in lPoint2dCollection)
                {
                    // The first point seeds all four bounds, so no sentinel values are needed. If
                    // there are no points at all, the bounds keep their previous values and
                    // ComputeScale uses the old extents.
                    if (offSetTotalCount == 0)
                    {
                        minOffset = lPoint2d.X;
                        maxOffset = lPoint2d.X;
                        // The elevations are the points' Y values. Example: points (-3, 1) and (5, -2)
                        // give minOffset -3, maxOffset 5, minAssemblyElevation -2 and maxAssemblyElevation 1.
                        minAssemblyElevation = lPoint2d.Y;
                        maxAssemblyElevation = lPoint2d.Y;
                    }
                    else
                    {
                        if (lPoint2d.X < minOffset)
                        {
                            minOffset = lPoint2d.X;
                        }
                        if (lPoint2d.X > maxOffset)
                        {
                            maxOffset = lPoint2d.X;
                        }
                        if (lPoint2d.Y < minAssemblyElevation)
                        {
                            minAssemblyElevation = lPoint2d.Y;
                        }
                        if (lPoint2d.Y > maxAssemblyElevation)
                        {
                            maxAssemblyElevation = lPoint2d.Y;
                        }
                    }

                    offSetTotalCount++;
                } //foreach (Point2d point in lPoint2dCollection)
            }
        }

        // Passes the horizontal span as maxOffset minus minOffset, which gives 8 for offsets -3
        // and 5, together with the elevation range. ComputeScale writes its results into offsetX2
        // and depthFactor through ref.
        this.ComputeScale(
            TinyPreview,
            preferenceOptions.AssemblyViewScaleExaggeration,
            maxOffset - minOffset,
            100,
            minAssemblyElevation, maxAssemblyElevation,
            ref offsetX2,
            ref depthFactor,
            false);

        // The buffer is recreated at the preview's current size after the scale is known;
        // PopulateAssemblyList later paints into this buffer.
        this.TinyBuffer =
            this.CreateOriginPoint(TinyPreview.Width,
                TinyPreview.Height);

        // The rows are added after the transaction has closed, in the order they were built.
        ListViewHelpers.PopulateListView(
            e, llistAssemblyItems, false, 0,
            preferenceOptions.AutoResizeColumns, h, false, this.gridContextTwo);
    } // end BuildAssemblyTree
    /// <summary>
    /// Returns the alignment behind the first selected row. That row's Tag holds either a profile
    /// id, which resolves to the profile's parent alignment, or an alignment id. A non-null Tag
    /// that is not an ObjectId makes the cast throw.
    /// </summary>
    private Alignment GetSelectedAlignment(Autodesk.AutoCAD.DatabaseServices.Transaction 
        pTransaction, ListView lLstAlignments)
    {
        Alignment lAlignment = null;
        int SelectedItemsCount =
            lLstAlignments.SelectedItems.Count;
        // Only the first selected row is used, even when several rows are selected.
        if (SelectedItemsCount >= 1)
        {
            object TagName = lLstAlignments.SelectedItems[0].Tag;
            if (TagName != null)
            {
                ObjectId lObjectId = (ObjectId)
                    lLstAlignments.SelectedItems[0].Tag;
                if (lObjectId != ObjectId.Null)
                {
                    var lProfile = pTransaction.GetObject(lObjectId, OpenMode.ForRead)
                        as Profile;
                    // The object is tried as a Profile first, then opened again as an Alignment;
                    // if it is neither, null is returned.
                    if(lProfile != null)
                    {
                        lAlignment = pTransaction.GetObject(
                            lProfile.AlignmentId, OpenMode.ForRead) as Alignment;
                    }
                    else // Alignment
                    {
                        lAlignment = pTransaction.GetObject(
                            lObjectId, OpenMode.ForRead) as Alignment;
                    }
                }
            }
        }
        return lAlignment;
    } // end GetSelectedAlignment
    /// <summary>
    /// Returns the profile behind the first selected row. It returns null when nothing is selected,
    /// when the Tag is null or ObjectId.Null, or when the id is not a profile, for example an
    /// alignment.
    /// </summary>
    private Profile GetSelectedProfile(Autodesk.AutoCAD.DatabaseServices.Transaction pTransaction, ListView lLstAlignments)
    {
        Profile lProfile = null;
        int SelectedItemsCount =
            lLstAlignments.SelectedItems.Count;
        if (SelectedItemsCount >= 1)
        {
            object TagName = lLstAlignments.SelectedItems[0].Tag;
            if (TagName != null)
            {
                ObjectId lObjectId = (ObjectId)
                    lLstAlignments.SelectedItems[0].Tag;
                if (lObjectId != ObjectId.Null)
                {
                    // The same cast rule as in GetSelectedAlignment applies, and a result that is
                    // not a profile falls through to return null.
                    lProfile = pTransaction.GetObject(lObjectId, OpenMode.ForRead)
                        as Profile;
                    if (lProfile != null)
                    {
                        return lProfile;
                    }
                }
            }
        }
        return null;
    } // end GetSelectedProfile
}
