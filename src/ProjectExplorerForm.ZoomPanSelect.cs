using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
	/// <summary>
	/// Replaces the value of an entry in an Object Set with a picked one
	/// </summary>
	/// <param name="iCurrentStyle"></param>
	/// <param name="iObject"></param>
	private void EditEntry(int iCurrentStyle, int iObject)
	{
		var item = objectSets[iCurrentStyle][iObject];
		var oId = item.Key;

		ObjectId oStyleId = ObjectId.Null;
		string sStyleName = string.Empty;
		var resultAdd = ShowObjectPicker(lvAlignments, oId, out oStyleId, out sStyleName);
		if (resultAdd != DialogResult.OK) return;

		// A picker that returns OK with no style id or no name leaves the entry untouched, so an
		// empty pick never overwrites a stored value.
		if (oStyleId != ObjectId.Null && sStyleName != string.Empty)
		{
			//Assiging the new value back to the object in memory
			objectSets[iCurrentStyle][iObject] = new KeyValuePair< ObjectId ,String >(oId, sStyleName);

			//refreshing the viewer so we can "Actually see the changes" happening
			RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, GetSingleSelectedName(lvObjectSetContent));
		}
	}

	/// <summary>
	/// Clears the value of the selected entry in an Object Set
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ClearSelectedEntry(object sender, EventArgs e)
	{
		// Both lists must have exactly one selection, because their indices address
		// objectSets[group][object] directly.
		if (lvObjectSets.SelectedItems.Count != 1) return;
		if (lvObjectSetContent.SelectedItems.Count != 1) return;

		var iCurrentStyle = lvObjectSets.SelectedItems[0].Index;
		var iObject = lvObjectSetContent.SelectedItems[0].Index;
		var item = objectSets[iCurrentStyle][iObject];
		var oId = item.Key;

		//Clearing the value in memory
		objectSets[iCurrentStyle][iObject] = new KeyValuePair< ObjectId ,String >(oId, "");

		//refreshing the viewer so we can "Actually see the changes" happening
		RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, "");
	}

	/// <summary>
	/// Edits the last field of the selected entry in an Object Set
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void EditSelectedField(object sender, EventArgs e)
	{
		if (lvObjectSets.SelectedItems.Count != 1) return;
		if (lvObjectSetContent.SelectedItems.Count != 1) return;

		var iCurrentStyle = lvObjectSets.SelectedItems[0].Index;
		var iObject = lvObjectSetContent.SelectedItems[0].Index;

		EditEntryField(iCurrentStyle, iObject);
	}

	private void EditEntryField(int iCurrentStyle, int iObject)
	{
		var item = objectSets[iCurrentStyle][iObject];
		var oId = item.Key;

		// The stored value is a '|'-separated record: field 0 must parse as an integer type code
		// and the last field holds the editable value. A value with no '|' is a single field, so
		// that field is both the type and the value; an empty or non-numeric first field makes
		// Convert.ToInt32 throw.
		var sFields = objectSets[iCurrentStyle][iObject].Value.Split('|');
		var iType = Convert.ToInt32(sFields[0]);
		var sCurrentValue = sFields[sFields.Length - 1];

		string sNewValue;
		var result = FetchValueFromTransaction(oId, iType, sCurrentValue, out sNewValue);
		if (result != DialogResult.OK) return;

		// Only the last field is replaced and the record is rejoined, so "3|A|old" becomes
		// "3|A|new" and the earlier fields keep their order.
		sFields[sFields.Length - 1] = sNewValue;
		objectSets[iCurrentStyle][iObject] = new KeyValuePair< ObjectId ,String >(oId, string.Join("|", sFields));

		//refreshing the viewer so we can "Actually see the changes" happening
		RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, GetSingleSelectedName(lvObjectSetContent));
	}

	/// <summary>
	/// Clears the last field of the selected entry in an Object Set
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void ClearLastField(object sender, EventArgs e)
	{
		if (lvObjectSets.SelectedItems.Count != 1) return;
		if (lvObjectSetContent.SelectedItems.Count != 1) return;

		var iCurrentStyle = lvObjectSets.SelectedItems[0].Index;
		var iObject = lvObjectSetContent.SelectedItems[0].Index;
		var item = objectSets[iCurrentStyle][iObject];
		var oId = item.Key;

		var sFields = objectSets[iCurrentStyle][iObject].Value.Split('|');
		// Blanks only the last field and keeps the separators, so "3|A|old" becomes "3|A|".
		// Clearing the whole entry writes "" instead.
		sFields[sFields.Length - 1] = "";
		objectSets[iCurrentStyle][iObject] = new KeyValuePair< ObjectId ,String >(oId, string.Join("|", sFields));

		//refreshing the viewer so we can "Actually see the changes" happening
		RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, "");
	}

	/// <summary>
	/// remove an object from an Object Set
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RemoveSelectedObject(object sender, EventArgs e)
	{
		if (lvObjectSets.SelectedItems.Count != 1) return;
		if (lvObjectSetContent.SelectedItems.Count != 1) return;

		//Asking the user to confirm before removing the object.
		var result = MessageBox.Show("Are you sure that you wish to remove this object from the selected Object Set?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		// Cancel and No both abort; only an explicit Yes removes the entry.
		if (result != DialogResult.Yes) return;

		var iCurrentStyle = lvObjectSets.SelectedItems[0].Index;
		var iObject = lvObjectSetContent.SelectedItems[0].Index;

		//Removing the object in memory
		objectSets[iCurrentStyle].RemoveAt(iObject);
		// Only removal sets this flag here. The edit and clear handlers change the set without
		// setting it.
		hasChanges2 = true;

		//refreshing the viewer so we can "Actually see the changes" happening
		RefreshView(lvObjectSets, GetSingleSelectedName(lvObjectSets));
	}

	private void ProcessTaggedObject(object sender, EventArgs e)
	{
		// The menu item's Tag must hold a boxed ObjectId; any other Tag type makes this cast
		// throw.
		var oId = (ObjectId)((ToolStripMenuItem)sender).Tag;

		RunObjectsTransaction(new List<ObjectId>(new ObjectId[] { oId }));
	}

	/// <summary>
	/// Wraps a single id in a list so one object and a batch share the same toggle path.
	/// </summary>
	private static void RunObjectsTransaction(List<ObjectId> poListPntGroupId)
	{
		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		// Changes made from a modeless form need the document lock; without it, writes through the
		// transaction can fail. The lock is released after the transaction is disposed because of
		// the using order.
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			EntityStyler.SetImpliedSelection(oTrans, poListPntGroupId);

			//Committing Transaction
			oTrans.Commit();
		};
	}

	private void ZoomToPointGroup(object sender, EventArgs e)
	{
		var pntGpId = (ObjectId)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			//Getting the pointgroup
			var oPntGp = oTrans.GetObject(pntGpId, OpenMode.ForRead) as PointGroup;
			// Returning inside the using blocks disposes the transaction uncommitted, which aborts
			// it, and releases the document lock.
			if (oPntGp == null) return;

			SurfaceDescriber.ProcessPointGroup(oTrans, oPntGp, 1d);

			//Committing Transaction
			oTrans.Commit();
		}
	}

	private void PanToPointGroup(object sender, EventArgs e)
	{
		var pntGpId = (ObjectId)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			//Getting the pointgroup
			var oPntGp = oTrans.GetObject(pntGpId, OpenMode.ForRead) as PointGroup;
			if (oPntGp == null) return;

			SurfaceDescriber.ProcessPointGroup(oTrans, oPntGp, 0d);

			//Committing Transaction
			oTrans.Commit();
		}
	}

	private void ProcessTaggedObjects(object sender, EventArgs e)
	{
		// The Tag here must be a List<ObjectId>, unlike the single-id handlers.
		var oIDs = (List<ObjectId>)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			EntityStyler.SetImpliedSelection(oTrans, oIDs);

			//Committing Transaction
			oTrans.Commit();
		};
	}

	private void ZoomToObjects(object sender, EventArgs e)
	{
		var oIDs = (List<ObjectId>)((ToolStripMenuItem)sender).Tag;

		ApplyToObjectList(oIDs, 1d);
	}
	private void PanToObjects(object sender, EventArgs e)
	{
		var oIDs = (List<ObjectId>)((ToolStripMenuItem)sender).Tag;

		ApplyToObjectList(oIDs, 0d);
	}

	/// <summary>
	/// pdblFlag is 1 to zoom and 0 to pan, matching the ZoomToObjects and PanToObjects handlers. All listed
	/// objects change in one transaction and one commit.
	/// </summary>
	private static void ApplyToObjectList(List<ObjectId> oListObjectIds, double pdblFlag)
	{
		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			EntityStyler.ZoomToObjectIds(oTrans, oListObjectIds, pdblFlag);

			//Committing Transaction
			oTrans.Commit();
		};
	}

	private static void ApplyToPointGroup(ObjectId pntGpId, double pdblFlag)
	{
		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			//Getting the pointgroup
			var oPntGp = oTrans.GetObject(pntGpId, OpenMode.ForRead) as PointGroup;
			// When the id is not a PointGroup nothing is committed and the transaction is aborted
			// on dispose.
			if (oPntGp != null)
			{
				SurfaceDescriber.ProcessPointGroup(oTrans, oPntGp, pdblFlag);

				//Committing Transaction
				oTrans.Commit();
			}
		}
	}

	private void SelectObject(object sender, EventArgs e)
	{
		var oId = (ObjectId)((ToolStripMenuItem)sender).Tag;

		SurfaceDescriber.CountGroupPoints(oId);
	}

	private void ZoomToPoints(object sender, EventArgs e)
	{
		// The Tag holds a list of uint point identifiers; they are resolved to locations inside
		// the same transaction that applies the display change.
		var oListOfHandles = (List<uint>)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			List<Point3d> oPnts3d = SurfaceDescriber.GetPointLocations(oTrans, oListOfHandles);

			EntityStyler.ZoomToPoints(oTrans, oPnts3d, 1d);

			//Committing Transaction
			oTrans.Commit();
		};
	}

	private void PanToPoints(object sender, EventArgs e)
	{
		var oListOfHandles = (List<uint>)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			List<Point3d> oPnts3d = SurfaceDescriber.GetPointLocations(oTrans, oListOfHandles);

			EntityStyler.ZoomToPoints(oTrans, oPnts3d, 0d);

			//Committing Transaction
			oTrans.Commit();
		};
	}

	private void SelectPoints(object sender, EventArgs e)
	{
		var oListOfHandles = (List<uint>)((ToolStripMenuItem)sender).Tag;

		var oDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		using (var oDocLock = oDoc.LockDocument())
		using (var oTrans = oDoc.Database.TransactionManager.StartTransaction())
		{
			// Identifiers are turned into object ids within this transaction so the toggle works
			// on objects opened by it.
			var oListObjectIds = SurfaceDescriber.GetPointObjectIds(oTrans, oListOfHandles);

			EntityStyler.SetImpliedSelection(oTrans, oListObjectIds);

			//Committing Transaction
			oTrans.Commit();
		};
	}
}
