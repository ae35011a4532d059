/*
 * Fills WinForms list views with rows about AutoCAD blocks, block references and attributes, reads
 * ObjectIds back out of item and list Tags, and drives a section preview. The block and entity
 * lists open a transaction on the active document's database, collect rows keyed by ObjectId
 * through SurfaceDescriber, turn each row into an item with ListViewHelpers, and pass the items to
 * PopulateListView. The entity and attribute lists depend on exactly one item being selected in
 * their source list. RebuildPreview stores section ids on lvSampleLineGroups.Tag and feeds the
 * computed bounds into scaling and drawing. The selection and timer handlers then redraw through
 * the shared fields MediumBuffer, sampleCount and sampleStep.
 */
using Acadp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Aed = Autodesk.AutoCAD.Geometry;
using Ads = Autodesk.AutoCAD.DatabaseServices;
using Da = System.Drawing;
using Dg = System.Collections.Generic;
using Dw = System.Windows.Forms;
using Hg = System.Linq;
using Ig = System.IO;
using Me = System.Diagnostics.Debug;
using Nea = Autodesk.AutoCAD.Colors;
using Nee = Autodesk.AutoCAD.GraphicsInterface;
using Nei = Autodesk.AutoCAD.Runtime;


internal sealed partial class ProjectExplorerForm : Dw.Form
{
	/// <summary>
	/// Widens the ref bounds to cover every point of every outline in the first dictionary value
	/// only. The first point seeds all four values. For example, points (2,5) and (-1,7) give minX
	/// -1, maxX 2, minY 5 and maxY 7. If there are no points at all, the caller's values are left
	/// untouched.
	/// </summary>
	private void ComputeBounds(Dg.Dictionary<Ads::ObjectId, Dg.List<Dg.KeyValuePair<Dg.KeyValuePair<Ads::ObjectId, int>, Aed::Point2dCollection[]>>> regions, ref double minX, ref double maxX, ref double minY, ref double maxY)
	{
		// Enumerable.First throws on an empty sequence, so an empty dictionary returns early and
		// leaves the bounds as they were passed in.
		if (regions.Count == 0)
			return;
		// Counts points across all outlines and regions, so only the very first point overall
		// seeds the bounds instead of being compared with them.
		int pointIndex = 0;
		// Only the first entry in Dictionary enumeration order is scanned; any other entries do
		// not affect the bounds.
		foreach (var region in Hg::Enumerable.First(regions.Values))
		{
			Aed::Point2dCollection outline;
			Aed::Point2dCollection[] outlines = region.Value;
			for (int k = 0; k < outlines.Length; ++k)
			{
				outline = outlines[k];
				foreach (Aed::Point2d point in outline)
				{
					if (pointIndex == 0)
					{
						minX = point.X;
						maxX = point.X;
						minY = point.Y;
						maxY = point.Y;
					}
					else
					{
						if (point.X < minX)
							minX = point.X;
						if (point.X > maxX)
							maxX = point.X;
						if (point.Y < minY)
							minY = point.Y;
						if (point.Y > maxY)
							maxY = point.Y;
					}
					pointIndex++;
				}
			}
		}
	}
	private void PopulateBlockList(bool reconfigure, Dw::ListView sourceList, Dw::ListView detailList, string selectedName, int[] columnOrder)
	{
		// The detail list is emptied before the block list is rebuilt, so entities from an earlier
		// block selection are not left showing. BeginUpdate and EndUpdate suppress repainting
		// during the clear.
		detailList.BeginUpdate();
		detailList.Items.Clear();
		detailList.EndUpdate();
		var items = new Dg::List<Dw::ListViewItem>();
		ListViewHelpers.ConfigureListView(sourceList, reconfigure, displayOptions.Names20, displayOptions.Indexes20, displayOptions.Checked21, displayOptions.Alignment21, false, columnOrder);
		using (Ads::Transaction transaction = Acadp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
		{
			// Both ignore preferences are negated before being passed, so turning a preference on
			// drops those blocks from the rows.
			Dg::Dictionary<Ads::ObjectId, Dg::KeyValuePair<string, string[]>> rows = SurfaceDescriber.CollectBlockReports(transaction, IncludeChildren, IncludeHidden, true, !preferenceOptions.IgnoreUnreferencedBlocks, !preferenceOptions.IgnoreAnonymousBlocks);
			foreach (var entry in rows)
			{
				var item = ListViewHelpers.CreateListViewItem(0, 66, entry.Key, entry.Value.Value, displayOptions.Indexes20, displayOptions.Checked21, new int[] { }, preferenceOptions.ConstraintHighlightColor, columnOrder, preferenceOptions.EditableValueHighlightColor, DefaultFont);
				// The as cast yields null when the id is not a BlockTableRecord, and that null is
				// passed on to AppendBlockStatus unchanged.
				var blockRecord = transaction.GetObject(entry.Key, Ads::OpenMode.ForRead) as Ads::BlockTableRecord;
				var statusLines = new Dg::List<string>();
				this.AppendBlockStatus(transaction, blockRecord, item, statusLines);
				// Name holds the row's key string; the selection helpers return it as the single
				// selected name, and it is what selectedName is matched against.
				item.Name = entry.Value.Key;
				items.Add(item);
			}
		}
		// Runs after the transaction is disposed, so it works only with the strings already copied
		// into the items.
		ListViewHelpers.PopulateListView(sourceList, items, true, 0, preferenceOptions.AutoResizeColumns, selectedName, true, drawingMenu);
	}
	private void PopulateEntityList(bool reconfigure, Dw::ListView sourceList, Dw::ListView detailList, string selectedName, int[] columnOrder)
	{
		Dw::ListViewItem item;
		var items = new Dg::List<Dw::ListViewItem>();
		// Columns are configured before the selection check, so the layout changes even when the
		// method returns early. The existing rows are not cleared here.
		ListViewHelpers.ConfigureListView(detailList, reconfigure, displayOptions.Names21, displayOptions.Indexes21, displayOptions.Checked22, displayOptions.Alignment22, preferenceOptions.ShowGridLines, columnOrder);
		Ads::ObjectId selectedId = GetSingleSelectedObjectId(sourceList);
		var blockId = selectedId;
		// Returns when nothing, several items, or an untagged item is selected in the source list,
		// because GetSingleSelectedObjectId yields Null in each of these cases.
		if (blockId.IsNull)
			return;
		// The empty dictionary is replaced by the call inside the transaction, and the rows are
		// only read after that transaction ends.
		Dg::Dictionary<Ads::ObjectId, Dg::KeyValuePair<string, string[]>> rows = new Dg::Dictionary<Ads::ObjectId, Dg::KeyValuePair<string, string[]>>();
		using (Ads::Transaction transaction = Acadp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
		{
			rows = SurfaceDescriber.CollectBlockReferenceRows(transaction, blockId, IncludeChildren, IncludeHidden, numberFormat, ContextName, unitSuffix, (AngleFormat)displayOptions.AzimuthFormat, LabelStyleName, (AngleDisplayMode)displayOptions.BearingDisplayType);
		}
		foreach (var entry in rows)
		{
			item = ListViewHelpers.CreateListViewItem(0, 66, entry.Key, entry.Value.Value, displayOptions.Indexes21, displayOptions.Checked22, new int[] { }, preferenceOptions.ConstraintHighlightColor, columnOrder, preferenceOptions.EditableValueHighlightColor, DefaultFont);
			item.Name = entry.Value.Key;
			items.Add(item);
		}
		ListViewHelpers.PopulateListView(detailList, items, true, 0, preferenceOptions.AutoResizeColumns, selectedName, true, groupMenu);
	}
	private void PopulateSelectionList(bool reconfigure, Dw::ListView sourceList, Dw::ListView detailList, string selectedName, int[] columnOrder)
	{
		Dw::ListViewItem item;
		var items = new Dg::List<Dw::ListViewItem>();
		ListViewHelpers.ConfigureListView(detailList, reconfigure, displayOptions.Names22, displayOptions.Indexes22, displayOptions.Checked23, displayOptions.Alignment23, false, columnOrder);
		Ads::ObjectId selectedId = GetSingleSelectedObjectId(sourceList);
		var referenceId = selectedId;
		if (referenceId.IsNull)
			return;
		// The attribute rows are collected from the id alone, with no transaction opened by this
		// method.
		Dg::Dictionary<Ads::ObjectId, Dg::KeyValuePair<string, string[]>> rows = SurfaceDescriber.CollectAttributeReports(referenceId);
		foreach (var entry in rows)
		{
			item = ListViewHelpers.CreateListViewItem(0, 66, entry.Key, entry.Value.Value, displayOptions.Indexes22, displayOptions.Checked23, new int[] { }, preferenceOptions.ConstraintHighlightColor, columnOrder, preferenceOptions.EditableValueHighlightColor, DefaultFont);
			item.Name = entry.Value.Key;
			items.Add(item);
		}
		ListViewHelpers.PopulateListView(detailList, items, true, 0, preferenceOptions.AutoResizeColumns, selectedName, true, folderMenu);
	}

	/// <summary>
	/// Resets singleId and singleSelected on each call. singleName is written only when exactly one
	/// usable id is found, so otherwise it keeps the caller's value. Items with a null Tag or a
	/// Null id are skipped, which means two selected items where one is untagged still count as a
	/// single selection.
	/// </summary>
	private Dg::List<Ads::ObjectId> CollectSelectedItems(Dw::ListView list, ref Ads::ObjectId singleId, ref string singleName, ref bool singleSelected)
	{
		var ids = new Dg::List<Ads::ObjectId>();
		singleId = Ads::ObjectId.Null;
		var names = new Dg::List<string>();
		singleSelected = false;
		if (list.SelectedItems.Count == 0)
			return ids;
		foreach (Dw::ListViewItem item in list.SelectedItems)
		{
			if (item.Tag != null)
			{
				// A non-null Tag is assumed to be an ObjectId; any other type throws
				// InvalidCastException.
				var id = (Ads::ObjectId)item.Tag;
				if (id != Ads::ObjectId.Null)
				{
					ids.Add((Ads::ObjectId)item.Tag);
					names.Add(item.Name);
				}
			}
		}
		if (ids.Count == 1)
		{
			singleId = ids[0];
			singleSelected = true;
			singleName = names[0];
		}
		return ids;
	}
	/// <summary>
	/// Uses the same filtering as CollectSelectedItems but without the single-selection outputs;
	/// with no usable selection it returns an empty list.
	/// </summary>
	private Dg::List<Ads::ObjectId> GetSelectedObjectIds(Dw::ListView list)
	{
		var ids = new Dg::List<Ads::ObjectId>();
		if (list.SelectedItems.Count == 0)
			return ids;
		foreach (Dw::ListViewItem item in list.SelectedItems)
		{
			if (item.Tag != null)
			{
				var id = (Ads::ObjectId)item.Tag;
				if (id != Ads::ObjectId.Null)
				{
					ids.Add((Ads::ObjectId)item.Tag);
				}
			}
		}
		return ids;
	}
	/// <summary>
	/// Returns Null unless exactly one item is selected and it has a Tag. The Tag itself may hold
	/// Null, which callers check with IsNull.
	/// </summary>
	private Ads::ObjectId GetSingleSelectedObjectId(Dw::ListView list)
	{
		Ads::ObjectId none = Ads::ObjectId.Null;
		var id = none;
		if (list.SelectedItems.Count == 1)
		{
			if (list.SelectedItems[0].Tag == null)
				return id;
			id = (Ads::ObjectId)list.SelectedItems[0].Tag;
		}
		return id;
	}

	private Ads::ObjectId GetTaggedObjectId(Dw::ListView list)
	{
		Ads::ObjectId none = Ads::ObjectId.Null;
		var id = none;
		if (list.Tag == null)
			return id;
		// A non-null list Tag must be a boxed ObjectId, or the unboxing throws.
		id = (Ads::ObjectId)list.Tag;
		return id;
	}
	/// <summary>
	/// Returns the list stored in Tag itself rather than a copy, so changes made by the caller
	/// affect the stored list. RebuildPreview puts that list on lvSampleLineGroups.Tag.
	/// </summary>
	private Dg::List<Ads::ObjectId> GetTaggedObjectIds(Dw::ListView list)
	{
		var ids = new Dg::List<Ads::ObjectId>();
		object tag = list.Tag;
		// When the Tag is null, the new empty list is not stored on the Tag, so anything the
		// caller adds to it is lost.
		if (tag == null)
			return ids;
		ids = (Dg::List<Ads::ObjectId>)list.Tag;
		return ids;
	}

	private void SortFirstListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		// Each of these handlers sorts one fixed list by the clicked column and ignores sender.
		ListViewHelpers.SortByColumn(this.lvPipes, e.Column, false);
	}
	private void SortSecondListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		ListViewHelpers.SortByColumn(this.lvStructures, e.Column, false);
	}
	private void SortThirdListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		ListViewHelpers.SortByColumn(this.lvPipeNetworks, e.Column, false);
	}
	private void SortFourthListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		ListViewHelpers.SortByColumn(this.lvSurfaces, e.Column, false);
	}
	private void SortFifthListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		ListViewHelpers.SortByColumn(this.lvCogoPoints, e.Column, false);
	}
	private void SortSixthListOnColumnClick(object sender, Dw::ColumnClickEventArgs e)
	{
		ListViewHelpers.SortByColumn(this.lvPointGroups, e.Column, false);
	}
	/// <summary>
	/// Multiplies by 4 when Shift alone is held and divides by 5 when Control alone is held, so 10
	/// becomes 40 or 2. Because the keys are compared for equality, combinations such as
	/// Shift+Control leave the value unchanged.
	/// </summary>
	private double ScaleByModifierKeys(double value)
	{
		Dw::Keys modifiers = Dw::Control.ModifierKeys;
		if (modifiers == Dw::Keys.Shift)
		{
			value *= 4;
		}
		else if (Dw::Control.ModifierKeys == Dw::Keys.Control)
		{
			value /= 5;
		}

		return value;
	}

	private void RebuildPreview(object sender, System.EventArgs e)
	{
		entityRegions = new Dg::List<Dg::KeyValuePair<Dg::KeyValuePair<Ads.ObjectId, int>, Aed.Point2dCollection[]>>();
		// Fills both section lists and replaces profileEntriesByObject through the ref argument;
		// ComputeBounds then reads that dictionary.
		Dg::List<Ads::ObjectId> sectionIds = this.LoadAlignmentSections(false, lvSampleLineGroups, lvSampleLines, true, ref profileEntriesByObject, "", displayOptions.Widths18);
		lvSampleLineGroups.Tag = sectionIds;
		// The bounds must be computed before ComputeScale, which takes the x span dataMax -
		// dataMin and the y range. If the dictionary is empty, the earlier bounds are kept and
		// used.
		this.ComputeBounds(profileEntriesByObject, ref dataMin, ref dataMax, ref minY2, ref maxY2);
		this.ComputeScale(MediumPreview, preferenceOptions.SectionViewScaleExaggeration, dataMax - dataMin, 50, minY2, maxY2, ref baseScale2, ref currentScale, true);
		MediumBuffer = this.ComputeOriginPoint(MediumPreview.Width, MediumPreview.Height);
		this.DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}
	private void UpdateSelectionState(object sender, System.EventArgs e)
	{
		int selectedCount = lvSampleLines.SelectedItems.Count;
		if (selectedCount == 1)
		{
			// This assumes the combo box lists stations in the same order as lvSampleLines; an
			// index beyond its items throws ArgumentOutOfRangeException.
			cbSvStationList.SelectedIndex = lvSampleLines.SelectedItems[0].Index;
			cbSvStationList.Enabled = true;
			btnSvMoveToEndStation.Enabled = true;
			btnSvMoveToNextStation.Enabled = true;
			btnSvMoveToPreviousStation.Enabled = true;
			// SelectSection runs before DrawProfile so the redraw uses the updated sampleCount.
			sampleCount = this.SelectSection(sampleCount, (Ads.ObjectId)lvSampleLines.SelectedItems[0].Tag);
			this.DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
			cbSvSectionList.Enabled = true;
			btnSvMoveToStartStation.Enabled = true;
		}
		else
		{
			cbSvStationList.SelectedIndex = -1;
			cbSvStationList.Enabled = false;
			btnSvMoveToEndStation.Enabled = false;
			btnSvMoveToNextStation.Enabled = false;
			btnSvMoveToStartStation.Enabled = false;
			cbSvSectionList.Enabled = false;
			cbSvSectionList.SelectedIndex = -1;
			btnSvMoveToPreviousStation.Enabled = false;
			// Passes -1 instead of sampleCount to draw with no section chosen. The sampleCount
			// field is not changed, so RefreshSampleLines below still receives the earlier value.
			this.DrawProfile(MediumBuffer, -1, sampleStep, false);
		}
		this.RefreshSampleLines(sampleCount, false, lvSampleLinePoints, lvSampleLines);
		// Focus is returned to the sample line list after the combo boxes and buttons have been
		// changed.
		lvSampleLines.Focus();
	}
	private void StartTimer(object sender, System.EventArgs e)
	{
		autoSaveTimer.Start();
	}
	private void StopTimer(object sender, System.EventArgs e)
	{
		autoSaveTimer.Stop();
		// Redraws with the current section state as soon as the timer is stopped.
		this.DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
	}
}
