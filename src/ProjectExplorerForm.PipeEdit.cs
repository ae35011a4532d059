/*
 * Handles in-place cell edits in the form's list views for pipes, block references and sample line
 * groups, and recomputes the preview buffers from control sizes. Each edit handler finds the
 * clicked column, casts the column's integer Tag to a property enum, and shows a dialog seeded
 * with the current value. Confirmed values are written back through SurfaceDescriber or inside a
 * locked transaction. Because `result` starts as Ignore, the handler refreshes its list only when
 * a branch ends with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;

using ObreRel.C3D.ProjectExplorer;

sealed partial class ProjectExplorerForm : Form
{
	/// <summary>
	/// Part context values are built by casting integer constants. The inner-diameter branch picks
	/// between the diameter and width contexts at run time, and each is passed to EditPipeParameter
	/// as the part parameter to change.
	/// </summary>
	const Autodesk.Civil.DatabaseServices.PartContextType DiameterContext = (Autodesk.Civil.DatabaseServices.PartContextType)401;
	const Autodesk.Civil.DatabaseServices.PartContextType HeightContext = (Autodesk.Civil.DatabaseServices.PartContextType)402;
	const Autodesk.Civil.DatabaseServices.PartContextType WidthContext = (Autodesk.Civil.DatabaseServices.PartContextType)403;
	const Autodesk.Civil.DatabaseServices.PartContextType MaterialContext = (Autodesk.Civil.DatabaseServices.PartContextType)301;

	/// <summary>
	/// Dispatches an edit of one pipe cell by the PipeProperty stored in the clicked column's Tag.
	/// Each branch pairs a dialog with its own write path, and the shared refresh at the end runs
	/// only after an OK.
	/// </summary>
	void OnPropertyEdit(object sender, EventArgs e)
	{
		string primaryName, baselineName;
		int column;
		string title;
		ObjectId objectId;
		PipeProperty property;
		DialogResult result;
		string text;
		bool renamed;
		var document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		var list = lvPipes;

		primaryName = GetSingleSelectedName(lvPipes);
		baselineName = GetSingleSelectedName(lvStructures);
		// A negative index means the click hit no sub-item, so nothing is edited.
		column = ListViewHelpers.GetHitSubItemIndex(list);
		if (column < 0)
			return;

		// The column Tag must hold a boxed int; any other Tag makes this unboxing cast throw.
		var tag = (int)list.Columns[column].Tag; title = list.Columns[column].Text;
		objectId = GetSingleSelectedObjectId(list);
		property = (PipeProperty)tag; result = DialogResult.Ignore;

		if (property == PipeProperty.Name)
		{
			text = list.SelectedItems[0].SubItems[column].Text;
			renamed = false;

			// A rename that SurfaceDescriber rejects reopens the prompt with the rejected text, so
			// the user can correct it. Cancelling returns at once, with no refresh.
			while (!renamed)
			{
				result = PromptText("Edit Value", title, ref text, true);

				if (result != DialogResult.OK)
					return;

				renamed = SurfaceDescriber.TryRenameEntity(objectId, text);
			}
		}
		else if (property == PipeProperty.Style)
		{
			// The document is locked before objects are opened for write. The nested usings
			// dispose the transaction first and then release the lock.
			var docLock = document.LockDocument();
			using (docLock)
			using (var tr = document.Database.TransactionManager.StartTransaction())
			{
				// The `as` cast gives null for an object that is not a pipe. Returning without
				// Commit lets disposal abort the transaction.
				var pipe = tr.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Pipe;
				if (pipe == null)
					return;

				var styles = SurfaceDescriber.ListPipeStyles(tr, true);
				var choices = new Dictionary<int, string>();
				int selected = 0, index = -1;
				// `index` counts positions in `styles`, so a chosen key can index `styles`
				// directly. Example: with three styles and the pipe using the second, `selected`
				// becomes 1. If no style matches, the first entry stays preselected.
				foreach (var style in styles) { index++;
					choices.Add(index, style.Value);
					if (style.Key == pipe.StyleId)
						selected = index; }

				result = ShowChoiceDialog("Change Style", title, ref selected, choices);

				// Cancelling leaves before Commit, so the pipe's style is not changed.
				if (result != DialogResult.OK)
					return;

				pipe.StyleId = styles[selected].Key;
				tr.Commit();
			}
		}
		else if (property == PipeProperty.RuleSetStyle)
		{
			var docLock = document.LockDocument();
			using (docLock)
			using (var tr = document.Database.TransactionManager.StartTransaction())
			{
				var pipe = tr.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Pipe;
				if (pipe == null)
					return;

				var ruleSets = SurfaceDescriber.ListPipeRuleSetStyles(tr, true);
				var choices = new Dictionary<int, string>();
				int selected = 0, index = -1;
				foreach (var ruleSet in ruleSets) { index++;
					choices.Add(index, ruleSet.Value);
					if (ruleSet.Key == pipe.RuleSetStyleId)
						selected = index; }

				result = ShowChoiceDialog("Change Style", title, ref selected, choices);

				if (result != DialogResult.OK)
					return;

				pipe.RuleSetStyleId = ruleSets[selected].Key;
				tr.Commit();
			}
		}
		else if (property == PipeProperty.InnerDiameter)
		{
			// Supported contexts are only read, so this transaction opens the pipe for read, takes
			// no document lock and is never committed.
			Autodesk.Civil.DatabaseServices.PartContextType[] contexts;
			using (var tr = document.Database.TransactionManager.StartTransaction())
			{
				var pipe = tr.GetObject(objectId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Pipe;
				if (pipe == null)
					return;

				var partData = pipe.PartData;
				contexts = partData.GetSupportedContexts();
			}

			// Pipes that support a diameter context edit their diameter; all other pipes edit
			// their width under this same column.
			if (contexts.Contains(DiameterContext))
				EditPipeParameter(title, objectId, DiameterContext, ref result, ContextName);
			else EditPipeParameter(title, objectId, WidthContext, ref result, ContextName);
		}
		else if (property == PipeProperty.InnerHeight)
			EditPipeParameter(title, objectId, HeightContext, ref result, ContextName);
		else if (property == PipeProperty.Material)
			EditPipeParameter(title, objectId, MaterialContext, ref result, ContextName);
		else if (property == PipeProperty.EnergyGradeLineUp || property == PipeProperty.EnergyGradeLineDown
			|| property == PipeProperty.StartEasting || property == PipeProperty.EndEasting || property == PipeProperty.FlowRate
			|| property == PipeProperty.StartNorthing || property == PipeProperty.EndNorthing || property == PipeProperty.JunctionLoss
			|| property == PipeProperty.HydraulicGradeLineUp || property == PipeProperty.HydraulicGradeLineDown)
		{
			// All of these values are edited as plain numbers with the world decimal places. They
			// are written back only on OK.
			var value = SurfaceDescriber.GetPipeValue(objectId, property);
			result = PromptDistance(title, displayOptions.WorldDecimalPlaces, ref value, true);

			if (result == DialogResult.OK)
				SurfaceDescriber.SetPipeValue(objectId, property, value);
		}
		else if (property == PipeProperty.Slope || property == PipeProperty.StartInvertElevation
			|| property == PipeProperty.StartCenterlineElevation || property == PipeProperty.StartCrownElevation
			|| property == PipeProperty.EndCenterlineElevation || property == PipeProperty.EndCrownElevation
			|| property == PipeProperty.EndInvertElevation)
		{
			// The stored slope is a fraction and the dialog shows a percent; for example 0.02
			// becomes 2.0.
			var percent = 100.0 * SurfaceDescriber.GetPipeValue(objectId, PipeProperty.Slope);
			var length2D = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.Length2D);
			var length3D = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.Length3D);
			double start, end;
			CoordinateSystem system;

			// The edited property selects which elevation pair the dialog shows. Slope and both
			// invert properties fall through to the invert pair.
			if (property == PipeProperty.StartCrownElevation || property == PipeProperty.EndCrownElevation)
			{
				start = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.StartCrownElevation);
				end = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.EndCrownElevation);
				system = CoordinateSystem.Crown;
			}
			else if (property == PipeProperty.StartCenterlineElevation || property == PipeProperty.EndCenterlineElevation)
			{
				start = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.StartCenterlineElevation);
				end = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.EndCenterlineElevation);
				system = CoordinateSystem.Centerline;
			}
			else
			{
				start = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.StartInvertElevation);
				end = SurfaceDescriber.GetPipeValue(objectId, PipeProperty.EndInvertElevation);
				system = CoordinateSystem.Invert;
			}

			result = EditCoordinates(displayOptions.ElevationDecimalPlaces, displayOptions.PercentDecimalPlaces, length2D, length3D, ref percent, ref start,
				ref end, system, property);

			if (result == DialogResult.OK)
			{
				// The pair written back is the same one that was shown, start first and then end.
				if (system == CoordinateSystem.Crown)
				{
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.StartCrownElevation, start);
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.EndCrownElevation, end);
				}
				else if (system == CoordinateSystem.Centerline)
				{
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.StartCenterlineElevation, start);
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.EndCenterlineElevation, end);
				}
				else
				{
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.StartInvertElevation, start);
					SurfaceDescriber.SetPipeValue(objectId, PipeProperty.EndInvertElevation, end);
				}
			}
		}
		else if (property == PipeProperty.ReturnPeriod)
		{
			// The return period is an integer but is widened to double so the numeric prompt can
			// show it with zero decimals. Convert.ToInt32 rounds to the nearest integer, so 10.6
			// is saved as 11, and midpoints go to the even value (2.5 becomes 2).
			var period = Convert.ToDouble(SurfaceDescriber.GetReturnPeriod(objectId));
			result = PromptDistance(title, 0, ref period, true);

			if (result == DialogResult.OK)
				SurfaceDescriber.SetReturnPeriod(objectId, Convert.ToInt32(period));
		}
		else if (property == PipeProperty.FlowDirectionMethod)
		{
			var docLock = document.LockDocument();
			using (docLock)
			using (var tr = document.Database.TransactionManager.StartTransaction())
			{
				var pipe = tr.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Pipe;
				if (pipe == null)
					return;

				// The current enum value, read as an int, is the preselected key. The choice keys
				// must therefore be the enum's integer values.
				var fdmt = (int)pipe.FlowDirectionMethod;
				var comboD = new Dictionary<int, string>();

				// Each key is cast back to FlowDirectionMethodType only to get its display text.
				var fdmD = SurfaceDescriber.EnumToDictionary(pipe.FlowDirectionMethod);
				foreach (var kvp in fdmD)
					comboD.Add(kvp.Key, SurfaceDescriber.FlowDirectionMethodText((Autodesk.Civil.DatabaseServices.FlowDirectionMethodType)kvp.Key));

				result = ShowChoiceDialog("Edit Value", title, ref fdmt, comboD);
				if (result != DialogResult.OK)
					return;

				pipe.FlowDirectionMethod = (Autodesk.Civil.DatabaseServices.FlowDirectionMethodType)fdmt;
				tr.Commit();
			}
		}
		else if (property == PipeProperty.StartStructure || property == PipeProperty.EndStructure)
		{
			var docLock = document.LockDocument();
			using (docLock)
			using (var tr = document.Database.TransactionManager.StartTransaction())
			{
				var pipe = tr.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Pipe;
				if (pipe == null)
					return;

				// Candidate structures come from the network selected in the pipe networks list,
				// not from the pipe itself.
				var plonId = GetSingleSelectedObjectId(lvPipeNetworks);
				var avaS = SurfaceDescriber.GetStructureNames(tr, plonId);

				// With no structures to offer, the handler returns without committing anything.
				if (avaS.Count == 0)
					return;

				var startStructureIndex = 0;
				var structD = new Dictionary<int, string>();
				var index = -1;

				// Keys are positions in `avaS`. The structure at the pipe's other end is left out
				// so that both ends cannot use the same structure, and the key numbering keeps its
				// gaps. Example: with A, B and C and the end at B, the start choices are {0:A,
				// 2:C}.
				if (property == PipeProperty.StartStructure)
				{
					foreach (var kvp in avaS)
					{
						++index;

						if (kvp.Key != pipe.EndStructureId)
							structD.Add(index, kvp.Value);

						if (kvp.Key == pipe.StartStructureId)
							startStructureIndex = index;
					}
				}
				else if (property == PipeProperty.EndStructure)
				{
					foreach (var kvp in avaS)
					{
						++index;

						if (kvp.Key != pipe.StartStructureId)
							structD.Add(index, kvp.Value);

						if (kvp.Key == pipe.EndStructureId)
							startStructureIndex = index;
					}
				}

				// Sorting by name changes only the display order. The keys are still `avaS`
				// positions, so `avaS.Keys.ToList()[index]` finds the chosen structure; this
				// relies on the unchanged dictionary enumerating in the same order both times.
				var combD = new Dictionary<int, string>();
				foreach (var kvp in structD.OrderBy(kvp => kvp.Value))
					combD.Add(kvp.Key, kvp.Value);

				result = ShowChoiceDialog("Edit Value", title, ref startStructureIndex, combD);

				if (result != DialogResult.OK)
					return;

				// A failed connection shows a warning, but the transaction is still committed.
				var connected = false;
				if (property == PipeProperty.StartStructure)
					connected = SurfaceDescriber.ConnectPipeToStructure(tr, Autodesk.Civil.DatabaseServices.ConnectorPositionType.Start, pipe,
						avaS.Keys.ToList()[startStructureIndex], true);
				else if (property == PipeProperty.EndStructure)
					connected = SurfaceDescriber.ConnectPipeToStructure(tr, Autodesk.Civil.DatabaseServices.ConnectorPositionType.End, pipe,
						avaS.Keys.ToList()[startStructureIndex], true);

				if (!connected)
					MessageBox.Show("This pipe could not be connected to the specified structure.",
						"ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				tr.Commit();
			}
		}

		if (result == DialogResult.OK)
		{
			// The network profile is recomputed for the current start and end structures, then the
			// lists are rebuilt from the names captured before the edit, so the selection is restored.
			UpdateProfileData(FirstDropDown.Tag, SecondDropDown.Tag);
			ApplyViewMode(baselineName, primaryName);
		}
	}
	/// <summary>
	/// Edits one block reference cell. Only position, rotation and scale columns open a dialog;
	/// columns tagged None return at once, and other properties leave `result` as Ignore, so
	/// nothing is refreshed.
	/// </summary>
	void OnPrimaryListEdit(object sender, EventArgs e)
	{
		string title;
		ObjectId objectId;
		BlockProperty property;
		var list = lvBlockReferences;
		int hit = ListViewHelpers.GetHitSubItemIndex(list), column = hit;
		if (column < 0)
			return;
		var tag = (int)list.Columns[column].Tag; title = list.Columns[column].Text; objectId = GetSingleSelectedObjectId(list);
		property = (BlockProperty)tag;

		if (property == BlockProperty.None)
			return;

		DialogResult result = DialogResult.Ignore;
		double value;

		if (property == BlockProperty.PositionX || property == BlockProperty.PositionY || property == BlockProperty.PositionZ
			|| property == BlockProperty.Rotation || property == BlockProperty.ScaleX || property == BlockProperty.ScaleY
			|| property == BlockProperty.ScaleZ)
		{
			// The same azimuth format goes to both the get and the set, so rotation is read and
			// written back in the same angle units.
			value = SurfaceDescriber.GetBlockProperty(objectId, property, (AngleFormat)displayOptions.AzimuthFormat);
			result = PromptDistance(title, displayOptions.WorldDecimalPlaces, ref value, true);

			if (result == DialogResult.OK)
				SurfaceDescriber.SetBlockProperty(objectId, property, value, (AngleFormat)displayOptions.AzimuthFormat);
		}

		// The block reference list is rebuilt under the selected block table record, and the
		// edited entry is reselected by its name.
		if (result == DialogResult.OK)
			PopulateEntityList(false, lvBlockTableRecords, lvBlockReferences, GetSingleSelectedName(list), displayOptions.Widths21);
	}
	/// <summary>
	/// The current width and height of each of the four preview controls are passed to a helper,
	/// and the helper's result is stored in that control's buffer field.
	/// </summary>
	internal void UpdatePreviewSizes()
	{
		ActiveIds = CenterOffset(LargePreview.Width, LargePreview.Height);
		MediumBuffer = ComputeOriginPoint(MediumPreview.Width, MediumPreview.Height);
		TinyBuffer = CreateOriginPoint(TinyPreview.Width, TinyPreview.Height);
		SmallBuffer = ComputeCenter(previewBox.Width, previewBox.Height);
	}
	/// <summary>
	/// Edits one sample line group cell. Only the Name kind is editable; any other column leaves
	/// `result` as Ignore, so the list is not reloaded.
	/// </summary>
	void OnEntryListEdit(object sender, EventArgs e)
	{
		string title;
		ObjectId objectId;
		StructureValueKind kind;
		DialogResult result;
		string text;
		bool renamed;
		var list = lvSampleLineGroups;
		var hit = ListViewHelpers.GetHitSubItemIndex(list); int column = hit;
		if (column < 0)
			return;
		var tag = (int)list.Columns[column].Tag;

		title = list.Columns[column].Text;
		objectId = GetSingleSelectedObjectId(list);
		kind = (StructureValueKind)tag;
		result = DialogResult.Ignore;

		if (kind == StructureValueKind.Name)
		{
			text = list.SelectedItems[0].SubItems[column].Text;
			renamed = false;

			while (!renamed)
			{
				result = PromptText("Edit Value", title, ref text, true);

				if (result != DialogResult.OK)
					return;

				renamed = SurfaceDescriber.TryRenameEntity(objectId, text);
			}
		}

		// The list is reloaded with the current selection's name, so the renamed group stays
		// selected.
		if (result == DialogResult.OK)
			LoadSampleLineGroups(false, lvSampleLineGroups, GetSingleSelectedName(lvSampleLineGroups), displayOptions.Widths17);
	}
}
