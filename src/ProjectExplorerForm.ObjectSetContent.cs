/*
 * Fills a list view with one row per entry of the object set selected in a second list view,
 * reading each entry's drawing object inside an AutoCAD transaction that is never committed.
 * RefreshSelectionDetails first clears the detail view and strips every key handler from the
 * target list. Only when exactly one set is selected does it update that set's count cell, toggle
 * the set's buttons and walk the set's ObjectId/string pairs. Each pair becomes a row through a
 * chain of type tests that builds six column values, an image index and status details, and
 * attaches that object kind's key handler pair through AttachKeyHandlers. All rows reach the list
 * in a single PopulateListView call after the transaction has been disposed.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Refreshes the list of items in the Listview.
    /// </summary>
    private void RefreshSelectionDetails(bool firingEvent, ListView list, ListView listB, string listASelectedItemName)
    {
      // The detail view is emptied on every call, including the early return below, so it never
      // shows details for a selection that is no longer current.
      lvObjectSetDetail.BeginUpdate();
      lvObjectSetDetail.Items.Clear();
      lvObjectSetDetail.EndUpdate();

      // Detach the key handlers of every item kind; they are attached again below
      list.KeyDown -= new KeyEventHandler(ForwardPointsKeyDownAlt);
      list.KeyUp -= new KeyEventHandler(ForwardPointsKeyUpAlt);
      // Removing a handler that is not attached does nothing, so this full sweep is harmless on a
      // first refresh. Each removal here cancels a matching attach made by AttachKeyHandlers,
      // because .NET compares delegates by target and method, not by instance.
      list.KeyDown -= new KeyEventHandler(HandleKeyDownCommand);
      list.KeyUp -= new KeyEventHandler(HandleKeyUpCommand);
      list.KeyDown -= new KeyEventHandler(ForwardPointsKeyDown);
      list.KeyUp -= new KeyEventHandler(ForwardPointsKeyUp);
      list.KeyDown -= new KeyEventHandler(ExpandPrimaryList);
      list.KeyUp -= new KeyEventHandler(CollapsePrimaryList);

      // With zero sets or several sets selected, the method stops here. The list is left with no
      // key handlers attached, and its rows and the set buttons are not touched.
      if (listB.SelectedItems.Count != 1) return;

      // Get the index of the set that has been selected
      int treeIndex = listB.SelectedItems[0].Index;

      // Get the set's count column
      ListViewItem.ListViewSubItem lblSubItemB = listB.SelectedItems[0].SubItems[1];

      // Add the set's item count to its label
      lblSubItemB.Text = objectSets[treeIndex].Count.ToString();

      // The columns are rebuilt from the report-builder settings before any row is added. The last
      // argument is a zero-filled array with one slot for each configured column index.
      ListViewHelpers.ConfigureListView(list, false, displayOptions.ReportBuilderContentColumnNames, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, displayOptions.ReportBuilderContentColumnAlignment, false, new int[displayOptions.ReportBuilderContentColumnIndexes.Length]);

      // An empty set disables every set action, btnRunThisAction included. The loop below then
      // visits nothing, so an empty row list is passed to PopulateListView.
      if (0 == objectSets[treeIndex].Count)
      {
        btnReportMoveUp.Enabled = false;
        btnReportMoveDown.Enabled = false;
        btnReportRemoveItem.Enabled = false;
        btnClearSelectionSet.Enabled = false;
        btnObjectSetCompareTo.Enabled = false;
        btnObjectSetFilter.Enabled = false;
        // The run action is the only button whose enabled state depends on more than the set's
        // count.
        btnRunThisAction.Enabled = false;
      }
      else
      {
        btnReportMoveUp.Enabled = true;
        btnReportMoveDown.Enabled = true;
        btnReportRemoveItem.Enabled = true;
        btnClearSelectionSet.Enabled = true;
        btnObjectSetCompareTo.Enabled = true;
        btnObjectSetFilter.Enabled = true;

        // SetNames is read at the same index as objectSets and the rows of listB, so the three
        // must stay in the same order.
        KeyValuePair<int, string[]> treeData = SetNames[treeIndex];

        // A Key of 0 keeps the run action disabled even for a non-empty set.
        btnRunThisAction.Enabled = 0 != treeData.Key;
      }

      // Populate the list view with the drawing's current entities of the set
      List<ListViewItem> itemsa = new List<ListViewItem>();

      // The transaction is only read from and is never committed. Disposing it in the finally
      // block aborts it, so nothing opened here is written back. It starts outside the try, so if
      // StartTransaction throws, the finally never runs.
      Transaction objTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

      try
      {
        // Position of the item in the set
        int treeItemIndex = 0;

        // Assemblies of the active drawing
        ObjectIdCollection assemblyIds = SurfaceDescriber.CollectAssemblyIds(objTrans);

        // Each entry pairs an ObjectId with a stored string. The assembly ids gathered just above
        // are collected once per refresh and shared by every assembly row.
        foreach (KeyValuePair<ObjectId, string> idItem in objectSets[treeIndex])
        {
          // The row number is incremented before any check, so it is 1-based and counts every
          // entry, including invalid ones and objects of a type no branch handles. For a
          // three-entry set whose second entry is a plain polyline, the rows show 1 and 3.
          ++treeItemIndex;

          // Validate the Id
          if ((idItem.Key.IsErased) || (!idItem.Key.IsValid) || (idItem.Key.IsNull))
          {
            // Create a row that is not associated with a drawing object
            string invalidText = "{Invalid Object}";
            // An erased, invalid or null id never reaches GetObject. Instead it gets a two-cell
            // row holding only its number and the placeholder text.
            ListViewItem invalidItem = new ListViewItem(treeItemIndex.ToString());
            invalidItem.SubItems.Add(invalidText);

            List<string> xmlFlaggedMessages = new List<string>();

            // The message goes into a list because SetItemToolTip takes an array of lines.
            xmlFlaggedMessages.Add(" - This object no longer exists in the current drawing.\n");

            // Show the warning as the row's tool tip
            ListViewHelpers.SetItemToolTip(xmlFlaggedMessages.ToArray(), invalidItem, 65, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, invalidText);

            // ObjectId.Null in Tag marks a row that has no usable drawing object. The corridor
            // branch uses the same marker.
            invalidItem.Tag = ObjectId.Null;
            itemsa.Add(invalidItem);

            continue;
          }

          // Every valid id is opened for read. The type tests below run in order and the first
          // match builds the row, so an object that matches none of them gets no row at all.
          Autodesk.AutoCAD.DatabaseServices.DBObject dbObject = objTrans.GetObject(idItem.Key, OpenMode.ForRead);

          Profile profile = dbObject as Profile;
          if (null != profile)
          {
            // The parent alignment is looked up from the profile's id. Its name fills column 3,
            // and the alignment itself is passed on to the status step.
            Alignment parentAlignment = SurfaceDescriber.GetAlignmentOf(objTrans, idItem.Key);
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)profile).Name;
            stuff2[2] = AlignmentTypeNames.GetName(profile.ProfileType);
            stuff2[3] = ((Autodesk.Civil.DatabaseServices.Entity)parentAlignment).Name;
            stuff2[4] = "";
            stuff2[5] = "";
            // Unlike the other kinds, a profile row takes its tag from GetProfileObjectId and,
            // further down, its name from GetProfileHandle, rather than from idItem.Key and the
            // object's handle.
            ListViewItem profileItem = ListViewHelpers.CreateListViewItem(0, GetProfileImageIndex(profile, true), GetProfileObjectId(profile), stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            // UpdateListItem receives the entry's stored string. Only profile and alignment rows
            // go through it; the other kinds put that string straight into column 5.
            UpdateListItem(objTrans, profileItem, idItem.Key, idItem.Value);

            // Each row gets a fresh warnings list, which the status method fills for that row
            // alone. This method does not read the list again.
            List<string> warnings2 = new List<string>();

            AppendProfileStatus(objTrans, parentAlignment, profile, profileItem, warnings2);

            profileItem.Name = GetProfileHandle(profile);
            itemsa.Add(profileItem);

            // Profiles, alignments, assemblies, corridors, point groups, surfaces, parcels and
            // feature lines all attach the same expand/collapse pair.
            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Alignment alignment = dbObject as Alignment;
          if (null != alignment)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)alignment).Name;
            stuff2[2] = AlignmentTypeNames.GetName(alignment.AlignmentType);
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = "";
            ListViewItem alignmentItem = ListViewHelpers.CreateListViewItem(0, GetAlignmentImageIndex(alignment, true), (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            UpdateListItem(objTrans, alignmentItem, idItem.Key, idItem.Value);

            List<string> alignmentWarnings = new List<string>();

            AppendAlignmentStatus(objTrans, alignment, alignmentItem, alignmentWarnings);

            // The row name is the object's handle as text, which lets a later refresh match the
            // row by name.
            alignmentItem.Name = alignment.Handle.ToString();
            itemsa.Add(alignmentItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.Assembly assembly = dbObject as Autodesk.Civil.DatabaseServices.Assembly;
          if (null != assembly)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)assembly).Name;
            stuff2[2] = "Assembly";
            stuff2[3] = "";
            stuff2[4] = "";
            // From assemblies on, column 5 shows the entry's stored string exactly as it is,
            // except for corridors, which split it first.
            stuff2[5] = idItem.Value;

            ListViewItem assemblyItem = ListViewHelpers.CreateListViewItem(0, 3, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            List<string> warnings3 = new List<string>();

            // The subassembly count and the shared collection of assembly ids go to the status
            // step together with the row.
            AppendAssemblyStatus(objTrans, assemblyItem, warnings3, SurfaceDescriber.CountSubassemblies(assembly), assembly, assemblyIds);

            assemblyItem.Name = assembly.Handle.ToString();
            itemsa.Add(assemblyItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.Corridor corr = dbObject as Autodesk.Civil.DatabaseServices.Corridor;
          if (null != corr)
          {
            // For a corridor, the stored string holds a baseline index and a label separated by
            // '|'. The first part is parsed as the index and the last part fills column 5. For
            // "2|Main" the index is 2 and column 5 reads Main; a string with no '|', such as "1",
            // serves as both.
            string[] valueParts = idItem.Value.Split('|');

            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = "";
            stuff2[2] = "Corridor Baseline";
            stuff2[3] = ((Autodesk.Civil.DatabaseServices.Entity)corr).Name;
            stuff2[4] = "";
            stuff2[5] = valueParts[valueParts.Length - 1];
            ListViewItem corridorItem = ListViewHelpers.CreateListViewItem(0, 0, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            // If the first part is not a whole number, Convert.ToInt32 throws. The exception
            // passes out through the finally block, and no rows are shown for the set.
            int baselineIndex = Convert.ToInt32(valueParts[0]);

            // The row name joins the handle and the index, so handle 2A5 with index 2 gives 2A5|2.
            // Two baselines of the same corridor therefore get distinct row names.
            corridorItem.Name = corr.Handle.ToString() + "|" + baselineIndex.ToString();

            // Show the baseline's own name rather than its stored index
            if (baselineIndex < corr.Baselines.Count)
              corridorItem.SubItems[1].Text = corr.Baselines[baselineIndex].Name;

            // An out-of-date corridor keeps its row but loses its id in Tag.
            if (corr.IsOutOfDate)
              corridorItem.Tag = ObjectId.Null;

            List<string> corrMessages = new List<string>();

            // An index at or past the baseline count, such as 3 on a corridor with three
            // baselines, gets the null tag, a warning message and placeholder text in column 1
            // instead of a baseline name. The message list is then passed on to the status step.
            if (baselineIndex >= corr.Baselines.Count)
            {
              corridorItem.Tag = ObjectId.Null;
              corrMessages.Add(" - The referenced corridor baseline index is out of range.\n");
              corridorItem.SubItems[1].Text = "{Invalid Baseline}";
            }

            AppendCorridorStatus(objTrans, corr, corridorItem, corrMessages);

            itemsa.Add(corridorItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.PointGroup pg = dbObject as Autodesk.Civil.DatabaseServices.PointGroup;
          if (null != pg)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = pg.Name;
            stuff2[2] = "Point Group";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem pointGroupItem = ListViewHelpers.CreateListViewItem(0, 14, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            List<string> warnings = new List<string>();

            AppendPointGroupStatus(objTrans, pg, pointGroupItem, warnings);

            pointGroupItem.Name = pg.Handle.ToString();
            // A point group that is out of date or holds no points gets a plain null Tag, not the
            // ObjectId.Null used by other branches. Code that reads Tag has to handle both values.
            if (pg.IsOutOfDate || 0 == pg.PointsCount)
              pointGroupItem.Tag = (object)null;
            itemsa.Add(pointGroupItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.TinSurface ts = dbObject as Autodesk.Civil.DatabaseServices.TinSurface;
          // The volume-surface test keeps a TinVolumeSurface out of this branch, so the next
          // branch labels it instead.
          if (null != ts && !(dbObject is Autodesk.Civil.DatabaseServices.TinVolumeSurface))
          {
            // Surface rows take their image index from SurfaceDescriber.GetDescriptionCode rather
            // than from a fixed number.
            int imageIndex = SurfaceDescriber.GetDescriptionCode(objTrans, (Autodesk.Civil.DatabaseServices.Surface)ts, true);
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)ts).Name;
            stuff2[2] = "TIN Surface";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem surfaceItem = ListViewHelpers.CreateListViewItem(0, imageIndex, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            // Surface rows are named before the status step, whereas most other kinds set their
            // name after it.
            surfaceItem.Name = ts.Handle.ToString();

            List<string> warnings = new List<string>();

            AppendSurfaceStatus(objTrans, (Autodesk.Civil.DatabaseServices.Surface)ts, surfaceItem, warnings);

            itemsa.Add(surfaceItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.TinVolumeSurface tvs = dbObject as Autodesk.Civil.DatabaseServices.TinVolumeSurface;
          if (null != tvs)
          {
            int imageIndex = SurfaceDescriber.GetDescriptionCode(objTrans, (Autodesk.Civil.DatabaseServices.Surface)tvs, true);
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)tvs).Name;
            stuff2[2] = "TIN Volume Surface";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem surfaceItem = ListViewHelpers.CreateListViewItem(0, imageIndex, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            surfaceItem.Name = tvs.Handle.ToString();

            List<string> warnings = new List<string>();

            AppendSurfaceStatus(objTrans, (Autodesk.Civil.DatabaseServices.Surface)tvs, surfaceItem, warnings);

            itemsa.Add(surfaceItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.GridSurface gs = dbObject as Autodesk.Civil.DatabaseServices.GridSurface;
          // As with TIN surfaces, grid volume surfaces are excluded here so they reach the
          // GridVolumeSurface branch.
          if (null != gs && !(dbObject is Autodesk.Civil.DatabaseServices.GridVolumeSurface))
          {
            int imageIndex = SurfaceDescriber.GetDescriptionCode(objTrans, (Autodesk.Civil.DatabaseServices.Surface)gs, true);
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)gs).Name;
            stuff2[2] = "GRID Surface";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem surfaceItem = ListViewHelpers.CreateListViewItem(0, imageIndex, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            surfaceItem.Name = gs.Handle.ToString();

            List<string> warnings = new List<string>();

            AppendSurfaceStatus(objTrans, (Autodesk.Civil.DatabaseServices.Surface)gs, surfaceItem, warnings);

            itemsa.Add(surfaceItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.GridVolumeSurface gvs = dbObject as Autodesk.Civil.DatabaseServices.GridVolumeSurface;
          if (null != gvs)
          {
            int imageIndex = SurfaceDescriber.GetDescriptionCode(objTrans, (Autodesk.Civil.DatabaseServices.Surface)gvs, true);
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)gvs).Name;
            stuff2[2] = "GRID Volume Surface";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem surfaceItem = ListViewHelpers.CreateListViewItem(0, imageIndex, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            surfaceItem.Name = gvs.Handle.ToString();
            List<string> warnings = new List<string>();
            AppendSurfaceStatus(objTrans, (Autodesk.Civil.DatabaseServices.Surface)gvs, surfaceItem, warnings);

            itemsa.Add(surfaceItem);

            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.Parcel parcel = dbObject as Autodesk.Civil.DatabaseServices.Parcel;
          if (null != parcel)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)parcel).Name;
            stuff2[2] = "Parcel";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            // Parcel and feature-line rows have no status step in this method, and their rows
            // carry only the six column values.
            ListViewItem parcelItem = ListViewHelpers.CreateListViewItem(0, 17, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            parcelItem.Name = parcel.Handle.ToString();
            itemsa.Add(parcelItem);
            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.FeatureLine fl = dbObject as Autodesk.Civil.DatabaseServices.FeatureLine;
          if (null != fl)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)fl).Name;
            stuff2[2] = "Site Feature Line";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem featureLineItem = ListViewHelpers.CreateListViewItem(0, 16, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);
            featureLineItem.Name = fl.Handle.ToString();
            itemsa.Add(featureLineItem);
            AttachKeyHandlers(list, this.ExpandPrimaryList, this.CollapsePrimaryList);

            continue;
          }

          Autodesk.Civil.DatabaseServices.Network network = dbObject as Autodesk.Civil.DatabaseServices.Network;
          if (null != network)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)network).Name;
            stuff2[2] = "Pipe Network";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem networkItem = ListViewHelpers.CreateListViewItem(0, 33, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            List<string> warnings = new List<string>();

            AppendNetworkStatus(objTrans, network, networkItem, warnings);

            networkItem.Name = network.Handle.ToString();

            itemsa.Add(networkItem);

            // Pipe networks attach the ForwardPointsKeyDown/Up pair instead of expand/collapse.
            // Because handler pairs are removed only at the top of the method, a set that mixes
            // networks with alignments ends up with both pairs attached.
            AttachKeyHandlers(list, this.ForwardPointsKeyDown, this.ForwardPointsKeyUp);

            continue;
          }

          Autodesk.Civil.DatabaseServices.SampleLineGroup sl = dbObject as Autodesk.Civil.DatabaseServices.SampleLineGroup;
          if (null != sl)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            stuff2[1] = ((Autodesk.Civil.DatabaseServices.Entity)sl).Name;
            stuff2[2] = "Sample Line Group";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem sampleLineGroupItem = ListViewHelpers.CreateListViewItem(0, 43, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            List<string> warnings = new List<string>();

            AppendSampleLineGroupStatus(objTrans, sl, sampleLineGroupItem, warnings);

            sampleLineGroupItem.Name = sl.Handle.ToString();

            itemsa.Add(sampleLineGroupItem);

            // Sample line groups attach the Alt variant of the forward pair.
            AttachKeyHandlers(list, this.ForwardPointsKeyDownAlt, this.ForwardPointsKeyUpAlt);

            continue;
          }

          // A block table record is the last type tried, so this branch needs no continue.
          Autodesk.AutoCAD.DatabaseServices.BlockTableRecord block = dbObject as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
          if (null != block)
          {
            string[] stuff2 = new string[6];
            stuff2[0] = treeItemIndex.ToString();
            // Its name is read through SymbolTableRecord, because a block record is an AutoCAD
            // table record rather than a Civil entity.
            stuff2[1] = ((Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord)block).Name;
            stuff2[2] = "AutoCAD Block";
            stuff2[3] = "";
            stuff2[4] = "";
            stuff2[5] = idItem.Value;
            ListViewItem blockItem = ListViewHelpers.CreateListViewItem(0, 66, (object)idItem.Key, stuff2, displayOptions.ReportBuilderContentColumnIndexes, displayOptions.ReportBuilderContentColumnChecked, new int[0], preferenceOptions.ConstraintHighlightColor, new int[displayOptions.ReportBuilderContentColumnIndexes.Length], preferenceOptions.EditableValueHighlightColor, DefaultFont);

            List<string> warnings = new List<string>();

            AppendBlockStatus(objTrans, block, blockItem, warnings);

            blockItem.Name = block.Handle.ToString();

            itemsa.Add(blockItem);

            // Block rows attach the command key pair.
            AttachKeyHandlers(list, this.HandleKeyDownCommand, this.HandleKeyUpCommand);
          }
        }
      }

      finally
      {
        if (null != objTrans)
          objTrans.Dispose();
      }

      // The rows are handed to the list in one call after the loop, together with
      // listASelectedItemName, the auto-resize preference and ActionMenu.
      ListViewHelpers.PopulateListView(list, itemsa, false, 0, preferenceOptions.AutoResizeColumns, listASelectedItemName, true, ActionMenu);
    }

    /// <summary>
    /// Attaches a key handler pair to the list, first removing any copy that an earlier entry of
    /// the same refresh attached, so each pair is attached at most once per refresh.
    /// </summary>
    private static void AttachKeyHandlers(ListView list, KeyEventHandler keyDown, KeyEventHandler keyUp)
    {
        // Removing before adding makes the attach idempotent, because removal matches by target
        // and method. A set of three alignments still leaves a single expand/collapse pair on the
        // list.
        list.KeyDown -= keyDown;
        list.KeyUp -= keyUp;
        list.KeyDown += keyDown;
        list.KeyUp += keyUp;
    }
}
