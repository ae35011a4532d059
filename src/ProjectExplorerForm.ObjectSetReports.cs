/*
 * Event handlers for the form's Object Set panel. They clear a set, reorder its entries, and edit
 * an entry or a set. They track the selected entry's child objects and build reports for one set
 * or for every set. Two lists are read in parallel by index: objectSets holds each set's entries
 * and SetNames holds its settings. When a SetNames key is 1, elements 0, 2 and 3 of its value are
 * the name, the options file and the output folder. Most handlers end by invoking refreshMethod on
 * toolStrip so the toolbar reflects the new state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Network = Autodesk.Civil.DatabaseServices.Network;
using SampleLineGroup = Autodesk.Civil.DatabaseServices.SampleLineGroup;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// The set is cleared only after ConfirmClearSet succeeds, but toolStrip is refreshed either
    /// way, including on No or Cancel.
    /// </summary>
    void OnClearObjectSetClick(object sender, EventArgs e)
    {
        if (ConfirmClearSet())
        {
            AssignItemImages();
            RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, "");
            lvObjectSets.Focus();
        }
        refreshMethod?.Invoke(toolStrip, null);
    }

    /// <summary>
    /// Returns true only after the set has actually been replaced. The list views are left for the
    /// caller to refresh.
    /// </summary>
    bool ConfirmClearSet()
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return false;
        // Exactly one set and one content item must be selected, even though the whole set is
        // cleared and not just that item.
        if (lvObjectSets.SelectedItems.Count != 1 || lvObjectSetContent.SelectedItems.Count != 1) return false;
        int iListIndex = lvObjectSets.SelectedItems[0].Index;
        // An empty set returns false without asking, so the caller skips the redraw.
        if (objectSets[iListIndex].Count == 0) return false;
        DialogResult dr = MessageBox.Show("Are you sure that you wish to clear the current Object Set?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        // Both No and Cancel count as refusal.
        if (dr != DialogResult.Yes) return false;
        // A new list is assigned rather than calling Clear, so any other reference to the old list
        // keeps its entries.
        objectSets[iListIndex] = new List<KeyValuePair<ObjectId, string>>();
        return true;
    }

    void OnItemSelectionChanged(object sender, EventArgs e)
    {
        // Reset first, so a selection that is neither a Network nor a SampleLineGroup leaves Tag
        // null for RefreshDetailView.
        lvObjectSetContent.Tag = null;
        Document doc = Application.DocumentManager.MdiActiveDocument;
        if (doc == null) return;
        using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
        {
            ObjectId objId = GetSingleSelectedObjectId(lvObjectSetContent);
            if (!objId.IsNull && !objId.IsErased)
            {
                // Both casts are tried on the same id; an object can match at most one type, so
                // only one branch fills Tag.
                Network network = trans.GetObject(objId, OpenMode.ForRead) as Network;
                if (network != null)
                {
                    List<ObjectId> oList = new List<ObjectId>();
                    Dictionary<ObjectId, string> dicStructures = SurfaceDescriber.GetStructureNames(trans, objId);
                    Dictionary<ObjectId, string> dicPipes = SurfaceDescriber.GetPipeNames(trans, objId);
                    // Pipe ids are placed ahead of structure ids in the list.
                    oList.AddRange(dicPipes.Keys);
                    oList.AddRange(dicStructures.Keys);
                    lvObjectSetContent.Tag = oList;
                }
                SampleLineGroup sampleLineGroup = trans.GetObject(objId, OpenMode.ForRead) as SampleLineGroup;
                if (sampleLineGroup != null)
                {
                    ObjectIdCollection oIds = sampleLineGroup.GetSampleLineIds();
                    List<ObjectId> oList = new List<ObjectId>();
                    foreach (ObjectId oId in oIds)
                    {
                        // Erased or null sample line ids are dropped, so Tag holds only usable
                        // ids.
                        if (!oId.IsErased && !oId.IsNull)
                        {
                            oList.Add(oId);
                        }
                    }
                    lvObjectSetContent.Tag = oList;
                }
            }
        }
        // This still runs when nothing valid is selected, but not when there is no active
        // document.
        RefreshDetailView(true);
    }

    void RefreshItemSelection(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return;
        // Detached while the entry moves so the reorder does not rebuild lvObjectSetContent.Tag and
        // the detail view; it is reattached right after, so each call adds exactly one handler
        // back.
        lvObjectSetContent.SelectedIndexChanged -= new EventHandler(OnItemSelectionChanged);
        MoveEntryUp(lvObjectSetContent);
        lvObjectSetContent.SelectedIndexChanged += new EventHandler(OnItemSelectionChanged);
    }

    void UpdateItemPanel(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return;
        // Uses the same detach and reattach around the move as RefreshItemSelection, here moving
        // the entry down.
        lvObjectSetContent.SelectedIndexChanged -= new EventHandler(OnItemSelectionChanged);
        MoveEntryDown(lvObjectSetContent);
        lvObjectSetContent.SelectedIndexChanged += new EventHandler(OnItemSelectionChanged);
    }

    /// <summary>
    /// Sets whose key is not 1 pass without checks. For key 1, the options file must exist and load
    /// through LoadSettings2, and the output folder must exist. Each failure shows its own message
    /// and returns false.
    /// </summary>
    bool ValidateReportSet(KeyValuePair<int, string[]> kvScriptVariables)
    {
        if (kvScriptVariables.Key != 1) return true;
        string sOptionsFilePath = kvScriptVariables.Value[2];
        // An empty path fails here too, because File.Exists returns false for it.
        if (!File.Exists(sOptionsFilePath) || sOptionsFilePath == "")
        {
            MessageBox.Show("The specified Layout Options file does not exist.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        DisplayOptions oDisplayOptions = new DisplayOptions();
        if (!oDisplayOptions.LoadSettings2(sOptionsFilePath))
        {
            MessageBox.Show("The specified Layout Options file contains invalid content.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }
        string sOutputPath = kvScriptVariables.Value[3];
        if (!Directory.Exists(sOutputPath) || sOutputPath == "")
        {
            MessageBox.Show("The specified output path is invalid.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
        return true;
    }

    void GenerateAllReports(object sender, EventArgs e)
    {
        AssignItemImages();
        if (SetNames.Count == 0)
        {
            MessageBox.Show("There are no Object Sets in the current AutoCAD drawing.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return;
        }
        // Every set is validated before any export starts, so one bad set cancels the whole batch
        // with nothing written.
        CheckTrialRestriction();
        for (int i = 0; i < SetNames.Count; i++)
        {
            if (!ValidateReportSet(SetNames[i])) return;
        }
        int iSelection = ResolveSelection();
        int iGoodContent = 0;
        // Indexes SetNames with the objectSets position, so the two lists must stay the same
        // length and order.
        for (int j = 0; j < objectSets.Count; j++)
        {
            KeyValuePair<int, string[]> kvSetName = SetNames[j];
            // Skipped sets and failed exports add nothing to iGoodContent, which counts only
            // exports that return true.
            if (kvSetName.Key != 1) continue;
            if (!HasEntries(objectSets[j])) continue;

            List<KeyValuePair<ObjectId, string>> listOut = objectSets[j];
            KeyValuePair<int, string[]> kvScriptVariables = SetNames[j];
            string sName = kvScriptVariables.Value[0];
            string sOptionsFilePath = kvScriptVariables.Value[2];
            string sOutputPath = kvScriptVariables.Value[3];
            DisplayOptions oDOptions = new DisplayOptions();
            // The return value is ignored here because ValidateReportSet already loaded this file
            // successfully.
            oDOptions.LoadSettings2(sOptionsFilePath);
            bool b = ExportReport(listOut, oDOptions, false, sOutputPath, sName, iSelection);
            if (b)
                iGoodContent++;
        }
        // When every set was skipped or failed, one warning is shown instead of a count.
        if (iGoodContent <= 0)
        {
            string sNoneMessage = string.Format("No reports were generated.{0}{1}The selected Object Sets were either empty or had no actions assigned to them.", Environment.NewLine, Environment.NewLine);
            MessageBox.Show(sNoneMessage, "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        else
        {
            string sMessage;
            // Picks the singular wording for exactly one report. For example, 3 reports gives "3
            // reports were successfully generated."
            if (iGoodContent == 1)
                sMessage = string.Format("{0} report was successfully generated.{1}{2}Do you wish to review the results in the Output History window?", iGoodContent.ToString(), Environment.NewLine, Environment.NewLine);
            else
                sMessage = string.Format("{0} reports were successfully generated.{1}{2}Do you wish to review the results in the Output History window?", iGoodContent.ToString(), Environment.NewLine, Environment.NewLine);
            DialogResult dr = MessageBox.Show(sMessage, "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes)
                ShowHistoryDialog(true);
        }
        refreshMethod?.Invoke(toolStrip, null);
    }

    /// <summary>
    /// Compares the last GroupIndexes entry with current values, picking the field by
    /// IncrementReportVersionBy. Option 0 uses element 5 and SurfaceDescriber.GetMainWindowHandle.
    /// Options 1 to 4 use elements 6, 1, 3 and 4 against the UTC day of year, week, month and year.
    /// For example, option 3 with a stored month of 4 is due in any other month.
    /// </summary>
    bool IsRunDueToday()
    {
        bool bDue = false;
        // With no recorded entries, nothing is due.
        if (GroupIndexes.Count <= 0) return bDue;
        int[] oLastRun = GroupIndexes.Last();
        DateTime dtNow = DateTime.UtcNow;
        switch (preferenceOptions.IncrementReportVersionBy)
        {
            case 0:
                bDue = oLastRun[5] != SurfaceDescriber.GetMainWindowHandle();
                break;
            case 1:
                bDue = oLastRun[6] != dtNow.DayOfYear;
                break;
            case 2:
                bDue = oLastRun[1] != SurfaceDescriber.GetWeekOfYear(dtNow);
                break;
            case 3:
                bDue = oLastRun[3] != dtNow.Month;
                break;
            case 4:
                bDue = oLastRun[4] != dtNow.Year;
                break;
        }
        return bDue;
    }

    void GenerateSelectedReport(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return;
        if (lvObjectSets.SelectedItems.Count != 1) return;
        AssignItemImages();
        KeyValuePair<int, string[]> kvSetName = SetNames[lvObjectSets.SelectedItems[0].Index];
        // Sets whose key is not 1 produce nothing and also skip the toolStrip refresh.
        if (kvSetName.Key != 1) return;
        CheckTrialRestriction();
        bool b1 = ValidateReportSet(SetNames[lvObjectSets.SelectedItems[0].Index]);
        if (!b1) return;
        // An empty set gets a message, and ExportReport is not called.
        if (!HasEntries(objectSets[lvObjectSets.SelectedItems[0].Index]))
        {
            MessageBox.Show("The selected Object Set contains no content. ", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
            int iSelection = ResolveSelection();
            List<KeyValuePair<ObjectId, string>> listOut = objectSets[lvObjectSets.SelectedItems[0].Index];
            KeyValuePair<int, string[]> kvScriptVariables = SetNames[lvObjectSets.SelectedItems[0].Index];
            string sName = kvScriptVariables.Value[0];
            string sOptionsFilePath = kvScriptVariables.Value[2];
            string sOutputPath = kvScriptVariables.Value[3];
            DisplayOptions oDOptions = new DisplayOptions();
            oDOptions.LoadSettings2(sOptionsFilePath);
            // Unlike the batch path, this passes true as the third argument and shows no summary,
            // so any message after the export comes from ExportReport.
            ExportReport(listOut, oDOptions, true, sOutputPath, sName, iSelection);
        }
        refreshMethod?.Invoke(toolStrip, null);
    }

    void OnGenerateAllClick(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return;
        // Only opens the history dialog; no reports are built here.
        ShowHistoryDialog(true);
        refreshMethod?.Invoke(toolStrip, null);
    }

    void OnItemContextAction(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null || Application.DocumentManager.Count == 0) return;
        if (lvObjectSets.SelectedItems.Count != 1 || lvObjectSetContent.SelectedItems.Count != 1) return;
        int iListIndex = lvObjectSets.SelectedItems[0].Index;
        int iItemIndex = lvObjectSetContent.SelectedItems[0].Index;
        // Passes the set position and the entry position within that set, so the two list views
        // must match objectSets.
        EditEntryField(iListIndex, iItemIndex);
        refreshMethod?.Invoke(toolStrip, null);
    }

    void UpdateSetDetails(object sender, EventArgs e)
    {
        if (lvObjectSets.SelectedItems.Count != 1) return;
        // When the item has no Tag, -1 is passed to PromptEditObjectSet.
        int row = -1;
        int i = row;
        if (lvObjectSets.SelectedItems[0].Tag != null)
            i = (int)lvObjectSets.SelectedItems[0].Tag;
        // The list is rebuilt only when the edit returns true, using the id as a string; for
        // example, Tag 3 becomes "3".
        if (PromptEditObjectSet(i))
            this.PopulateGroupItems(false, lvObjectSets, i.ToString());
    }
}
