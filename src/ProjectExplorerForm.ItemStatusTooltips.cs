/*
 * These form members connect list-view mouse, key and resize events to a shared tooltip and to
 * toolbar layout, and build status messages for drawing and Civil objects. Each Append…Status
 * method receives a message list the caller may already have filled, adds checks for one kind of
 * object, and then hands the whole list, the list item and a title to
 * ListViewHelpers.SetItemToolTip. The mouse-move handlers share the lastMousePoint field: each one
 * passes in the stored point and keeps the point that ShowSubItemToolTip returns. The two
 * StartTimer handlers put a pair of list views into projectTimer.Tag, and OnRefreshTimerTick reads
 * that pair, so the Tag must hold a ListView array whenever the tick runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

internal sealed partial class ProjectExplorerForm : Form {
	/// <summary>
	/// True when the list holds at least one pair. A null list throws instead of returning false.
	/// </summary>
	private bool HasEntries(List<KeyValuePair<ObjectId, string>> entries) => !(entries.Count == 0);
	/// <summary>
	/// AcquireLicense runs first so that EvaluationAccepted reflects the current license state. In
	/// trial mode a modal information box is shown. The method returns true on both paths, so
	/// callers that test the result always carry on.
	/// </summary>
	private bool CheckTrialRestriction() {
		var message = default(string);
		LicenseManager.AcquireLicense();
		if (LicenseManager.EvaluationAccepted) {
			message = "This product is running in unregistered trial mode. This restricts the number of permitted data columns when generating reports.";
			// The second paragraph follows the first after two newlines, which leaves a blank line
			// between them in the message box.
			message = message + Environment.NewLine + Environment.NewLine + "To gain unrestricted access to this feature, please register this product trial with VALNEBEX Solutions or purchase a product license.";
			MessageBox.Show(message, "Unregistered Trial Restriction", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		return true;
	}
	/// <summary>
	/// The sender is cast with "as", so a sender that is not a ListView reaches the helper as null.
	/// Every list's handler reads and writes the same lastMousePoint, which carries the last point
	/// across all of the lists.
	/// </summary>
	private void OnAlignmentListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void OnProfileListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void OnSurfaceListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	/// <summary>
	/// Setting an empty string on the sending list removes whatever text ItemToolTip held for that
	/// control.
	/// </summary>
	private void ClearAlignmentTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearProfileTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void OnPointListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void OnStructureListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void ClearSurfaceTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearPointTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearStructureTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void OnSampleListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void OnPipeListMouseMove(object sender, MouseEventArgs e) => lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
	private void ClearSampleTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearPipeTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearCorridorTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearAssemblyTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void ClearBlockTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void OnSelectionChangedNoOp(object sender, EventArgs e) { }
	private void OnSecondNoOp(object sender, EventArgs e) { }
	private void ClearNetworkTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(sender as ListView, string.Empty);
	private void OnThirdNoOp(object sender, EventArgs e) { }
	private void ClearSampleLineTip(object sender, EventArgs e) => ItemToolTip.SetToolTip(lvStructures, string.Empty);
	/// <summary>
	/// Setting SuppressKeyPress on Return stops the KeyPress for Enter, so the control never
	/// receives it. Other keys pass through unchanged.
	/// </summary>
	private void SuppressEnterKeyPressOne(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) e.SuppressKeyPress = true; }
	private void SuppressEnterKeyPressTwo(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) e.SuppressKeyPress = true; }
	private void SuppressEnterKeyPressThree(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) e.SuppressKeyPress = true; }
	/// <summary>
	/// Select() moves focus to the control first. Select(0, length) then highlights all of its
	/// text, so the next keystrokes replace the value.
	/// </summary>
	private void SelectMinStationTextOnEnter(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) { firstValueUpDown.Select(); firstValueUpDown.Select(0, firstValueUpDown.Text.Length); } }
	private void SelectMaxStationTextOnEnter(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) { heightNumeric.Select(); heightNumeric.Select(0, heightNumeric.Text.Length); } }
	private void SelectStepTextOnEnter(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Return) { spacingNumeric.Select(); spacingNumeric.Select(0, spacingNumeric.Text.Length); } }
	/// <summary>
	/// The checkbox state is copied into preferenceOptions.LockNetworkView. When it is locked, the
	/// drop-down labels are refreshed from the item selected in lvPipes. Both drop-downs are
	/// disabled while locked and enabled again when unlocked.
	/// </summary>
	private void ApplyDryRunSetting(object sender, EventArgs e) {
		preferenceOptions.LockNetworkView = cbLockSelection.Checked;
		if (preferenceOptions.LockNetworkView) {
			ObjectId entityId = GetSingleSelectedObjectId(lvPipes);
			RefreshDropDownLabels(entityId);
		}
		FirstDropDown.Enabled = !preferenceOptions.LockNetworkView;
		SecondDropDown.Enabled = !preferenceOptions.LockNetworkView;
	}
	private void OnTabChangedRefresh(object sender, EventArgs e) => RefreshSelectedTab();
	private void OnTabSelectedRefresh(object sender, EventArgs e) => RefreshSelectedTab();
	/// <summary>
	/// Dispatches on the selected tab's Name. Only these four tabs redraw and any other tab does
	/// nothing; every call passes false. SelectedTab must not be null, or reading Name throws.
	/// </summary>
	internal void RefreshSelectedTab() {
		var tabName = mainTabs.SelectedTab.Name;
		switch (tabName) {
		case "tabPipeNetworks":
			Redraw(ActiveIds, false);
			break;
		case "tabAlignments":
			DrawPlot(SmallBuffer, false);
			break;
		case "tabSampleLines":
			DrawProfile(MediumBuffer, sampleCount, sampleStep, false);
			break;
		case "tabAssemblies":
			// The assemblies preview returns a value that is kept in fitScale for later use.
			fitScale = PaintPreview(TinyBuffer, activeItemIndex, false);
			break;
		}
	}
	/// <summary>
	/// Passes the name currently selected in lvBlockAttributes and the Widths22 column widths when
	/// the list is repopulated from lvBlockReferences.
	/// </summary>
	private void RefreshSelectedLists(object sender, EventArgs e) => PopulateSelectionList(false, lvBlockReferences, lvBlockAttributes, GetSingleSelectedName(lvBlockAttributes), displayOptions.Widths22);
	/// <summary>
	/// lvBlockAttributes is emptied first, so none of its rows remain while lvBlockReferences is
	/// rebuilt from lvBlockTableRecords. BeginUpdate and EndUpdate hold back repainting during the
	/// clear.
	/// </summary>
	private void RebuildSelectedList(object sender, EventArgs e) {
		lvBlockAttributes.BeginUpdate();
		lvBlockAttributes.Items.Clear();
		lvBlockAttributes.EndUpdate();
		PopulateEntityList(false, lvBlockTableRecords, lvBlockReferences, GetSingleSelectedName(lvBlockReferences), displayOptions.Widths21);
	}
	/// <summary>
	/// Every threshold uses a strict greater-than test. At a width of 600 the group checkbox (over
	/// 750) and the reset button (over 650) are hidden. Options, preferences, height, spacing and
	/// the full image-and-text filter buttons all stay, because 600 exceeds 525, 400, 550 and 480.
	/// </summary>
	private void ApplyResponsiveLayout(object sender, EventArgs e) {
		cbGroupAlignmentEntities.Visible = this.Width > 750;
		btnResetLayout.Visible = this.Width > 650;
		btnOptions.Visible = this.Width > 525;
		// The chained assignment gives the preferences button, the height field and its label the
		// same visibility.
		btnPreferences.Visible = heightNumeric.Visible = heightLabel.Visible = this.Width > 400;
		spacingNumeric.Visible = spacingLabel.Visible = this.Width > 550;
		btnRemoveTriangleFilter.DisplayStyle = this.Width > 550 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
		btnRemovePointFilter.DisplayStyle = this.Width > 550 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
		btnApplyTriangleFilter.DisplayStyle = btnApplyPointFilter.DisplayStyle = this.Width > 480 ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
	}
	/// <summary>
	/// Every Append method calls SetItemToolTip even when it adds no message, so any entries the
	/// caller put in the list are still shown. Here only an empty sample line group adds a line.
	/// </summary>
	private void AppendSampleLineGroupStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.SampleLineGroup sampleLineGroup, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		int numOfObjs = sampleLineGroup.GetSampleLineIds().Count;
		if ((numOfObjs == 0)) infoStrings.Add(" - This sample line group contains no sample lines.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 98, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)sampleLineGroup).Name);
	}
	/// <summary>
	/// PointsCount is unsigned, hence the 0u comparison. The empty check and the out-of-date check
	/// are independent, so both messages can be added.
	/// </summary>
	private void AppendPointGroupStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.PointGroup pointGroup, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		uint numOfObjs = pointGroup.PointsCount;
		if ((numOfObjs == 0u)) infoStrings.Add(" - This point group contains no points.\n");
		if (pointGroup.IsOutOfDate) infoStrings.Add(" - This point group definition is out of date.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 97, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, pointGroup.Name);
	}
	/// <summary>
	/// The message is added only when both counts are zero. A network with pipes but no structures
	/// gets no message.
	/// </summary>
	private void AppendNetworkStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Network network, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		int numOfObjs = network.GetStructureIds().Count;
		if (((numOfObjs == 0) && (network.GetPipeIds().Count == 0))) infoStrings.Add(" - This pipe network contains no pipes or structures.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 96, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)network).Name);
	}
	private void AppendBlockStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, BlockTableRecord blockTableRecord, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		int numOfObjs = blockTableRecord.GetBlockReferenceIds(true, true).Count;
		if ((numOfObjs == 0)) infoStrings.Add(" - There are no references to this block definition in this drawing.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 95, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((SymbolTableRecord)blockTableRecord).Name);
	}
	/// <summary>
	/// Out-of-date and missing-baseline checks are independent, so one corridor can report both.
	/// </summary>
	private void AppendCorridorStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Corridor corridor, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		if (corridor.IsOutOfDate) infoStrings.Add(" - This corridor definition is out of date.\n");
		if ((corridor.Baselines.Count == 0)) infoStrings.Add(" - This corridor contains no baselines.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 1, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)corridor).Name);
	}
	/// <summary>
	/// General properties are read only when the surface is current and its reference is not stale.
	/// A failure in GetGeneralProperties is reported with the same empty-surface message as a zero
	/// point count. Unlike the fixed integers in the other methods, the index here comes from
	/// SurfaceDescriber.GetDescriptionCode.
	/// </summary>
	private void AppendSurfaceStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Surface surface, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		if (surface.IsOutOfDate) infoStrings.Add(" - This surface definition is out of date.\n");
		if (!surface.IsOutOfDate) {
			GeneralSurfaceProperties props = null;
			if (!((Autodesk.Civil.DatabaseServices.Entity)surface).IsReferenceStale) {
				try {
					props = surface.GetGeneralProperties();
					if ((props.NumberOfPoints == 0)) infoStrings.Add(" - This surface contains no triangles or cells.\n");
				} catch {
					infoStrings.Add(" - This surface contains no triangles or cells.\n");
				}
			}
		}
		int index = SurfaceDescriber.GetDescriptionCode(transaction, surface, false);
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, index, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)surface).Name);
	}
	/// <summary>
	/// refCorIds is the caller's collection of ids that corridors refer to. The assembly is
	/// reported as unreferenced when its own ObjectId is absent from that collection. A
	/// subassemblyIndex of zero is read as no subassemblies.
	/// </summary>
	private void AppendAssemblyStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings, int subassemblyIndex, Autodesk.Civil.DatabaseServices.Assembly assembly, ObjectIdCollection refCorIds) {
		if (subassemblyIndex == 0) infoStrings.Add(" - This assembly contains no subassemblies.\n");
		if (!refCorIds.Contains(assembly.ObjectId)) infoStrings.Add(" - This assembly is not referenced to any corridors.\n");
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 90, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)assembly).Name);
	}
	/// <summary>
	/// The index passed to the tooltip comes from GetAlignmentImageIndex rather than a fixed value.
	/// </summary>
	private void AppendAlignmentStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Alignment alignment, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		int numOfEnts = alignment.Entities.Count;
		if ((numOfEnts == 0)) infoStrings.Add(" - This alignment contains no entities.\n");
		int index = GetAlignmentImageIndex(alignment, false);
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, index, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)alignment).Name);
	}
	/// <summary>
	/// Returns with no tooltip when pointCodes is empty. Only the first code is checked, using
	/// List.Contains, which compares strings ordinally and so is case-sensitive. That code, not an
	/// object name, is passed as the title.
	/// </summary>
	private void AppendPointCodeStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, List<string> subPointCodes, string[] pointCodes, string codeSetStyleName, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		if ((pointCodes.Length < 1)) return;
		var pointCode = pointCodes[0];
		bool codeExists = subPointCodes.Contains(pointCode);
		if (!codeExists) infoStrings.Add(string.Format(" - This point code does not exist in the referenced code set style ({0}).\n", codeSetStyleName));
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, 99, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, pointCode);
	}
	/// <summary>
	/// Stations are rounded to six decimals before comparing, so tiny floating-point differences
	/// raise no warning. For example, an alignment start of 0.0000001 rounds to 0, and a profile
	/// start of 0 is then not reported. A warning is added when the profile starts before the
	/// alignment or ends after it.
	/// </summary>
	private void AppendProfileStatus(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Alignment alignment, Autodesk.Civil.DatabaseServices.Profile profile, System.Windows.Forms.ListViewItem lvItem, List<string> infoStrings) {
		var alignmentStart = Math.Round(alignment.StartingStation, 6);
		if ((alignmentStart > Math.Round(profile.StartingStation, 6))) infoStrings.Add(string.Format(" - Start Station falls beyond the station range of the associated alignment ({0}).\n", ((Autodesk.Civil.DatabaseServices.Entity)alignment).Name));
		var alignmentEnd = Math.Round(alignment.EndingStation, 6);
		if ((Math.Round(profile.EndingStation, 6) > alignmentEnd)) infoStrings.Add(string.Format(" - End Station falls beyond the station range of the associated alignment ({0}).\n", ((Autodesk.Civil.DatabaseServices.Entity)alignment).Name));
		if ((profile.Entities.Count == 0)) infoStrings.Add(string.Format(" - This profile contains no entities.\n", ((Autodesk.Civil.DatabaseServices.Entity)alignment).Name));
		var index = GetProfileImageIndex(profile, false);
		ListViewHelpers.SetItemToolTip(infoStrings.ToArray(), lvItem, index, preferenceOptions.WarningHighlightColor, HeaderFont, ItemToolTip, ((Autodesk.Civil.DatabaseServices.Entity)profile).Name);
	}
	/// <summary>
	/// The active tab's list and its id text are captured by ref before anything is reset. Options,
	/// numeric settings and view state are then reset in that order, and the captured list is
	/// refreshed last.
	/// </summary>
	private void OnCommandInvoked(object sender, EventArgs e) {
		ListView lvView = null;
		var lvObjIds = "";
		this.ResolveActiveTabList(ref lvView, ref lvObjIds);
		displayOptions.ResetOptions();
		this.LoadNumericOptions();
		this.ResetViewState(true);
		this.RefreshView(lvView, lvObjIds);
	}
	/// <summary>
	/// Tag is assigned right after Start, and the tick handler reads it as a two-element ListView
	/// array: the source list first, then the list that receives the points.
	/// </summary>
	private void StartTimerForAlignmentLists(object sender, EventArgs e) {
		projectTimer.Start();
		projectTimer.Tag = new ListView[] { lvSurfaces, lvTriangles };
	}
	private void StartTimerForSurfaceLists(object sender, EventArgs e) {
		projectTimer.Start();
		projectTimer.Tag = new ListView[] { lvObjectSetContent, lvObjectSetDetail };
	}
	/// <summary>
	/// Stopping the timer on the first tick makes each Start fire once. The target's Tag is cleared
	/// first, so an empty result leaves no earlier points behind. keyGroupId starts at 3 and may be
	/// changed by GetSelectedSurfacePoints through ref. The pair of key and points is stored only
	/// when at least one point is found.
	/// </summary>
	private void OnRefreshTimerTick(object sender, EventArgs e) {
		var lvItems = (ListView[])(projectTimer.Tag);
		var lvView = lvItems[0];
		var lvNextView = lvItems[1];
		projectTimer.Stop();
		lvNextView.Tag = null;
		var keyGroupId = 3;
		var objId = GetSingleSelectedObjectId(lvView);
		var sectionSample = GetSelectedSurfacePoints(lvNextView, objId, ref keyGroupId);
		if ((sectionSample.Count > 0)) {
			lvNextView.Tag = new KeyValuePair<int, Point3dCollection>(keyGroupId, sectionSample);
		}
	}
	/// <summary>
	/// At widths below these thresholds the left-panel buttons show only their image: under 320 for
	/// report history and under 220 for run actions. With a left width of 250, report history is
	/// image-only and run actions keeps its text. The right panel uses 400, 340 and 280. At a right
	/// width of 300, compare-to and filter become image-only, while run-this-action keeps its text.
	/// </summary>
	private void OnMainSplitterMoved(object sender, SplitterEventArgs e) {
		var leftWidth = mainSplitter.Panel1.Width;
		if ((leftWidth < 320)) btnReportHistory.DisplayStyle = ToolStripItemDisplayStyle.Image;
		else btnReportHistory.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		var leftPanelWidth = mainSplitter.Panel1.Width;
		if ((leftPanelWidth < 220)) btnRunActions.DisplayStyle = ToolStripItemDisplayStyle.Image;
		else btnRunActions.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		if ((mainSplitter.Panel2.Width < 400)) btnObjectSetCompareTo.DisplayStyle = ToolStripItemDisplayStyle.Image;
		else btnObjectSetCompareTo.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		if ((mainSplitter.Panel2.Width < 340)) btnObjectSetFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
		else btnObjectSetFilter.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
		if ((mainSplitter.Panel2.Width < 280)) btnRunThisAction.DisplayStyle = ToolStripItemDisplayStyle.Image;
		else btnRunThisAction.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
	}
}
