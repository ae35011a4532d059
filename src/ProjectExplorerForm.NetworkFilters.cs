/*
 * Wires the Windows Forms controls of a Civil 3D explorer panel to its drawing. Numeric and combo
 * handlers write values into displayOptions or preferenceOptions and then rebuild the profile list
 * or group map. Selecting one item in lvPipeNetworks rebuilds the start and end structure
 * drop-down menus, then refills the structure and pipe list views. NetworkFilterStyle decides
 * which of those lists are shown and whether a selection in one filters the other. The drop-down
 * Tags hold the chosen start and end ObjectIds, and later steps such as UpdateProfileData and the
 * menu check handlers read them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;

using Document = Autodesk.AutoCAD.ApplicationServices.Document;

internal sealed partial class ProjectExplorerForm : Form
{
	#region Methods

	/// <summary>
	/// Rebuilds the profile list with no selected id and true as the twelfth argument, where the
	/// value handlers pass false; unlike them, it leaves autoFit and hasChanges2 untouched.
	/// </summary>
	private void OnResetClick(object sender, EventArgs e)
	{
		ListView listView = lvAlignments;
		ListView listView1 = itemsView;
		ObjectId nullId = ObjectId.Null;
		BuildProfileList(false, listView, listView1, nullId, ref columnsByKind, ref kinds, ref rangeEnd, ref gutter, ref bottomMargin, ref pageWidth, ref pageHeight, true, ref selectedId, ref hoverIndex);
	}

	private void OnStartRefreshTimer(object obj, EventArgs e)
	{
		refreshTimer.Start();
	}

	/// <summary>
	/// Stops the periodic refresh, then draws once more with SmallBuffer.
	/// </summary>
	private void OnStopRefreshTimer(object obj, EventArgs e)
	{
		refreshTimer.Stop();
		DrawPlot(SmallBuffer, false);
	}

	/// <summary>
	/// The three interval handlers differ only in which up-down control they read and which
	/// displayOptions interval they set; each converts the decimal control value to double and
	/// rebuilds the list with a null id.
	/// </summary>
	private void OnFirstValueChanged(object obj, EventArgs e)
	{
		autoFit = true;
		hasChanges2 = true;
		displayOptions.AlignmentIntervalTangent = (double)firstValueUpDown.Value;
		BuildProfileList(false, lvAlignments, itemsView, ObjectId.Null, ref columnsByKind, ref kinds, ref rangeEnd, ref gutter, ref bottomMargin, ref pageWidth, ref pageHeight, false, ref selectedId, ref hoverIndex);
	}

	private void OnSecondValueChanged(object obj, EventArgs e)
	{
		autoFit = true;
		hasChanges2 = true;
		displayOptions.AlignmentIntervalCurve = (double)heightNumeric.Value;
		BuildProfileList(false, lvAlignments, itemsView, ObjectId.Null, ref columnsByKind, ref kinds, ref rangeEnd, ref gutter, ref bottomMargin, ref pageWidth, ref pageHeight, false, ref selectedId, ref hoverIndex);
	}

	private void OnThirdValueChanged(object obj, EventArgs e)
	{
		autoFit = true;
		hasChanges2 = true;
		displayOptions.AlignmentIntervalSpiral = (double)spacingNumeric.Value;
		BuildProfileList(false, lvAlignments, itemsView, ObjectId.Null, ref columnsByKind, ref kinds, ref rangeEnd, ref gutter, ref bottomMargin, ref pageWidth, ref pageHeight, false, ref selectedId, ref hoverIndex);
	}

	/// <summary>
	/// Stores the grouping index chosen in the combo, then rebuilds the group map for whichever
	/// profile is selected in lvAlignments.
	/// </summary>
	private void OnProfileComboChanged(object obj, EventArgs e)
	{
		ProfileType profileType;
		preferenceOptions.AlignmentEntityGroupStyle = cbGroupAlignmentEntities.SelectedIndex;
		autoFit = true;
		hasChanges2 = true;
		ObjectId profileId = ObjectId.Null;
		Database mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
		// The id and type are copied out inside the transaction, so BuildGroupMap gets plain
		// values after the transaction is disposed.
		using (Transaction transaction = mdiActiveDocument.TransactionManager.StartTransaction())
		{
			Profile selectedAlignment = GetSelectedProfile(transaction, lvAlignments);
			if (selectedAlignment != null)
			{
				profileId = selectedAlignment.ObjectId;
				profileType = selectedAlignment.ProfileType;
			}
			else
			{
				// With no selected profile, BuildGroupMap receives ObjectId.Null and the default
				// ProfileType.
				profileType = default(ProfileType);
			}
		}
		BuildGroupMap(itemsView, preferenceOptions.AlignmentEntityGroupStyle, profileId, profileType);
		itemsView.Focus();
	}

	/// <summary>
	/// Rebuilds the start/end structure menus and both lists from the one selected network in
	/// lvPipeNetworks. With no single selection, the dictionaries stay empty, so the menus
	/// are cleared and the Tag becomes an empty list.
	/// </summary>
	private void RebuildStructureIndex(object obj, EventArgs e)
	{
		var entitiesName = new Dictionary<ObjectId, string>();
		var blockEntName = new Dictionary<ObjectId, string>();
		var objIds = new List<ObjectId>();

		ObjectId id = GetSingleSelectedObjectId(lvPipeNetworks);

		if (id != ObjectId.Null)
		{
			Document document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
			using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
			{
				entitiesName = SurfaceDescriber.GetStructureNames(transaction, id);
				blockEntName = SurfaceDescriber.GetPipeNames(transaction, id);

				// Pipe ids are added before structure ids, so the Tag list holds every pipe and
				// then every structure.
				objIds = new List<ObjectId>();
				objIds.AddRange(blockEntName.Keys);
				objIds.AddRange(entitiesName.Keys);
			}
		}

		// Set even when nothing is selected, so the Tag is then an empty list rather than a stale
		// one.
		lvPipeNetworks.Tag = objIds;

		FillStructureMenus(entitiesName, blockEntName);
		// Empty names mean no structure or pipe is reselected after the lists are refilled.
		ApplyViewMode("", "");
		// Must follow FillStructureMenus, which sets the two Tags passed here to ObjectIds or to
		// null.
		UpdateProfileData(FirstDropDown.Tag, SecondDropDown.Tag);
		Redraw(ActiveIds, false);
	}

	private void FillStructureMenus(Dictionary<ObjectId, string> structureNames, Dictionary<ObjectId, string> pipeNames)
	{
		string startStruct = "";
		string endStruct = "";
		ObjectId startStructId = ObjectId.Null;
		ObjectId endStructId = ObjectId.Null;

		// Menus, captions and Tags are reset first, so an early return leaves no choices from an
		// earlier network.
		FirstDropDown.DropDownItems.Clear();
		SecondDropDown.DropDownItems.Clear();

		FirstDropDown.Text = ResourceStrings.GetString("EUI_StartStructure");
		SecondDropDown.Text = ResourceStrings.GetString("EUI_EndStructure");

		FirstDropDown.Tag = null;
		SecondDropDown.Tag = null;

		// With zero or one structure, no start/end pair can be offered; the Tags stay null and the
		// check handlers then uncheck every item.
		if (structureNames.Count <= 1)
		{
			return;
		}

		// Each structure gets two menu items, one per menu, both tagged with its ObjectId, so the
		// check handlers can compare Tags directly.
		foreach (var item in structureNames)
		{
			ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Value.ToString());
			menuItem.Tag = item.Key;
			menuItem.Click += OnSourceMenuItemClick;

			FirstDropDown.DropDown.Items.Add(menuItem);

			ToolStripMenuItem endMenuItem = new ToolStripMenuItem(item.Value.ToString());
			endMenuItem.Tag = item.Key;
			endMenuItem.Click += OnTargetMenuItemClick;

			SecondDropDown.DropDown.Items.Add(endMenuItem);
		}

		if (preferenceOptions.LockNetworkView)
		{
			var firstId = ObjectId.Null;

			// With no pipes, ObjectId.Null is passed to GetPipeStructureIds; otherwise only the
			// first pipe key is used, and the method fills both names through ref and returns the
			// start and end ids.
			if (pipeNames.Keys.Count > 0)
			{
				firstId = pipeNames.Keys.ToList()[0];
			}
			var values = SurfaceDescriber.GetPipeStructureIds(firstId, ref startStruct, ref endStruct);
			startStructId = values[0];
			endStructId = values[1];
		}
		else
		{
			// Unlocked, the default pair is the first and last structure in the dictionary's
			// enumeration order: for structures A, B, C the start is A and the end is C.
			startStruct = FirstDropDown.DropDown.Items[0].Text;
			endStruct = SecondDropDown.DropDown.Items[SecondDropDown.DropDown.Items.Count - 1].Text;

			startStructId = (ObjectId)FirstDropDown.DropDown.Items[0].Tag;
			endStructId = (ObjectId)SecondDropDown.DropDown.Items[SecondDropDown.DropDown.Items.Count - 1].Tag;
		}

		// In locked mode the menus are disabled, so the user cannot change the start and end taken
		// from the pipe.
		FirstDropDown.Enabled = !preferenceOptions.LockNetworkView;
		SecondDropDown.Enabled = !preferenceOptions.LockNetworkView;

		FirstDropDown.Text = startStruct;
		SecondDropDown.Text = endStruct;

		FirstDropDown.Tag = startStructId;
		SecondDropDown.Tag = endStructId;
	}

	private void ApplyViewMode(string structureStart, string structureEnd)
	{
		ObjectId startId = ObjectId.Null;
		ObjectId endId = ObjectId.Null;

		switch (preferenceOptions.NetworkFilterStyle)
		{
			// Style 1 shows both panels; the structure selected right after CollectStructureItems
			// returns filters the pipe list, or Null if none is selected.
			case 1:
				mainSplitContainer.Panel1Collapsed = false;
				mainSplitContainer.Panel2Collapsed = false;
				CollectStructureItems(ObjectId.Null, false, lvPipeNetworks, lvStructures, displayOptions.Widths16, structureStart);
				if (lvStructures.SelectedItems.Count != 0)
				{
					startId = (ObjectId)lvStructures.SelectedItems[0].Tag;
				}
				CollectPipeNames(startId, false, lvPipeNetworks, lvPipes, displayOptions.Widths15, structureEnd);
				break;
			// Style 2 reverses style 1: the selected pipe filters the structure list.
			case 2:
				mainSplitContainer.Panel1Collapsed = false;
				mainSplitContainer.Panel2Collapsed = false;
				CollectPipeNames(ObjectId.Null, false, lvPipeNetworks, lvPipes, displayOptions.Widths15, structureEnd);
				if (lvPipes.SelectedItems.Count != 0)
				{
					endId = (ObjectId)lvPipes.SelectedItems[0].Tag;
				}
				CollectStructureItems(endId, false, lvPipeNetworks, lvStructures, displayOptions.Widths16, structureStart);
				break;
			// Styles 3 and 4 collapse one panel and fill only the other list, unfiltered; any
			// other value, including 0, fills both lists unfiltered.
			case 3:
				mainSplitContainer.Panel1Collapsed = false;
				mainSplitContainer.Panel2Collapsed = true;
				CollectStructureItems(ObjectId.Null, false, lvPipeNetworks, lvStructures, displayOptions.Widths16, structureStart);
				break;
			case 4:
				mainSplitContainer.Panel1Collapsed = true;
				mainSplitContainer.Panel2Collapsed = false;
				CollectPipeNames(ObjectId.Null, false, lvPipeNetworks, lvPipes, displayOptions.Widths15, structureEnd);
				break;
			default:
				mainSplitContainer.Panel1Collapsed = false;
				mainSplitContainer.Panel2Collapsed = false;
				CollectStructureItems(ObjectId.Null, false, lvPipeNetworks, lvStructures, displayOptions.Widths16, structureStart);
				CollectPipeNames(ObjectId.Null, false, lvPipeNetworks, lvPipes, displayOptions.Widths15, structureEnd);
				break;
		}

		// Items are found by key, so the name passed in must match an item's Name; styles 2 and 4
		// skip this reselection.
		if (preferenceOptions.NetworkFilterStyle != 2 && preferenceOptions.NetworkFilterStyle != 4 && structureStart != "" && lvStructures.Items.ContainsKey(structureStart))
		{
			lvStructures.Items[structureStart].Selected = true;
			lvStructures.Items[structureStart].EnsureVisible();
		}

		if (preferenceOptions.NetworkFilterStyle != 1 && preferenceOptions.NetworkFilterStyle != 3 && structureEnd != "" && lvPipes.Items.ContainsKey(structureEnd))
		{
			lvPipes.Items[structureEnd].Selected = true;
			lvPipes.Items[structureEnd].EnsureVisible();
		}
	}

	private void OnDetailItemSelected(object c, EventArgs e)
	{
		// With no pipe selected, only locked mode redraws.
		if (lvPipes.SelectedItems.Count == 0)
		{
			if (preferenceOptions.LockNetworkView)
			{
				Redraw(ActiveIds, false);
			}
			return;
		}

		ListViewItem item = lvPipes.SelectedItems[0];
		// Only style 2 lets the pipe choice refilter the structure list.
		if (preferenceOptions.NetworkFilterStyle == 2 && item.Tag != null)
		{
			ObjectId tag = (ObjectId)item.Tag;
			CollectStructureItems(tag, false, lvPipeNetworks, lvStructures, displayOptions.Widths16, "");
		}

		autoRange = false;

		// In locked mode with a tagged pipe, RefreshDropDownLabels runs and the method returns
		// without the redraw below.
		if (preferenceOptions.LockNetworkView && item.Tag != null)
		{
			RefreshDropDownLabels((ObjectId)item.Tag);
			return;
		}

		Redraw(ActiveIds, false);
	}

	private void OnProfileItemSelected(object c, EventArgs e)
	{
		if (lvStructures.SelectedItems.Count == 0)
		{
			return;
		}

		ListViewItem item = lvStructures.SelectedItems[0];
		// Only style 1 lets the structure choice refilter the pipe list; autoRange is then set and
		// the plot is always redrawn.
		if (preferenceOptions.NetworkFilterStyle == 1 && item.Tag != null)
		{
			ObjectId tags = (ObjectId)item.Tag;
			CollectPipeNames(tags, false, lvPipeNetworks, lvPipes, displayOptions.Widths15, "");
		}

		autoRange = true;
		Redraw(ActiveIds, false);
	}

	private void UpdateDistanceLabel(double distance)
	{
		// Negative distances show as zero; the invariant culture keeps the number format the same
		// under any system locale, so -3.2 shows as 0 in numberFormat.
		if (distance < 0d)
		{
			distanceLabel.Text = string.Concat("Distance: ", (0.0d).ToString(numberFormat, CultureInfo.InvariantCulture));
		}
		else
		{
			distanceLabel.Text = string.Concat("Distance: ", distance.ToString(numberFormat, CultureInfo.InvariantCulture));
		}
	}

	private void OnViewModeChanged(object c, EventArgs e)
	{
		preferenceOptions.NetworkFilterStyle = cbFilterPipesAndStructures.SelectedIndex;
		// Both names are read before ApplyViewMode refills the lists, so the current selections
		// can be restored afterwards.
		string structureEnd = GetSingleSelectedName(lvPipes);
		string structureStart = GetSingleSelectedName(lvStructures);
		ApplyViewMode(structureStart, structureEnd);
	}

	private void RefreshStartMenuChecks(object c, EventArgs e)
	{
		object structureStartTag = FirstDropDown.Tag;
		if (structureStartTag == null)
		{
			// No start chosen, so every start item is unchecked.
			foreach (ToolStripMenuItem toolStripMenuItem in FirstDropDown.DropDownItems)
			{
				toolStripMenuItem.Checked = false;
			}
		}
		else
		{
			foreach (ToolStripMenuItem dropDownItem in FirstDropDown.DropDownItems)
			{
				// Checks only the item whose ObjectId Tag equals the chosen start id.
				dropDownItem.Checked = ((ObjectId)dropDownItem.Tag == (ObjectId)FirstDropDown.Tag);
			}
		}

		// Disables the start item equal to the chosen end, so start and end cannot be the same
		// structure.
		if (SecondDropDown.Tag != null)
		{
			foreach (ToolStripMenuItem menuItem in FirstDropDown.DropDownItems)
			{
				menuItem.Enabled = ((ObjectId)menuItem.Tag != (ObjectId)SecondDropDown.Tag);
			}
		}
	}

	/// <summary>
	/// Mirrors RefreshStartMenuChecks for the end menu: it checks the chosen end item and disables
	/// the item equal to the chosen start.
	/// </summary>
	private void RefreshEndMenuChecks(object c, EventArgs e)
	{
		object structureEndTag = SecondDropDown.Tag;
		if (structureEndTag == null)
		{
			foreach (ToolStripMenuItem toolStripMenuItem in SecondDropDown.DropDownItems)
			{
				toolStripMenuItem.Checked = false;
			}
		}
		else
		{
			foreach (ToolStripMenuItem dropDownItem in SecondDropDown.DropDownItems)
			{
				dropDownItem.Checked = ((ObjectId)dropDownItem.Tag == (ObjectId)SecondDropDown.Tag);
			}
		}

		if (FirstDropDown.Tag != null)
		{
			foreach (ToolStripMenuItem menuItem in SecondDropDown.DropDownItems)
			{
				menuItem.Enabled = ((ObjectId)menuItem.Tag != (ObjectId)FirstDropDown.Tag);
			}
		}
	}

	#endregion Methods
}
