/*
 * Handles an edit request on a cell of the corridor regions list. It reads which column was hit
 * and decodes the selected row's Name into three indices: alignmentIndx, profileIndx and
 * corridorIndx. The column's EditScope then picks one action: renaming an entry, swapping a
 * region's assembly, or changing the start or end station of a region or of an offset baseline.
 * Each database change opens the corridor for write under a document lock and transaction, checks
 * station input against bounds from neighbouring items, rebuilds the corridor when its automatic
 * rebuild flag is set, and commits. After an accepted edit, every corridor row's status is
 * refreshed and the baselines list is repopulated.
 */
#region namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

#endregion

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Runs only when an active document exists and the regions list view is present; otherwise the
    /// handler does nothing.
    /// </summary>
    void OnEditValueRequested(object sender, EventArgs e)
    {
        Document adDoc = AcAp.DocumentManager.MdiActiveDocument;

        ListView listview = lvCorridorRegions;

        if (adDoc != null && listview != null)
        {
            // A value of -1 means no column cell was under the hit point, and the edit is ignored.
            int indx = ListViewHelpers.GetHitSubItemIndex(listview);
            if (indx > -1)
            {
                // Each column's Tag holds an int that is later cast to EditScope; the column
                // header text doubles as the prompt label.
                int columnIndx = (int)listview.Columns[indx].Tag;
                string propertyName = listview.Columns[indx].Text;

                if (listview.Tag != null)
                {
                    // The list view's Tag carries the ObjectId of the corridor whose baselines are
                    // listed, so every branch below opens that one corridor.
                    ObjectId targetID = (ObjectId)listview.Tag;

                    // The row Name must be three integers joined by '|'; Convert.ToInt32 throws on
                    // any non-numeric part, and SelectedItems[0] requires at least one selected
                    // row. A negative index marks a level below the row's own, so "2|-1|-1" is
                    // baseline 2, "2|1|-1" is region 1 of that baseline, and "2|1|0" is offset
                    // baseline 0 of that region.
                    string[] names = listview.SelectedItems[0].Name.Split('|');
                    int alignmentIndx = Convert.ToInt32(names[0]);
                    int profileIndx = Convert.ToInt32(names[1]);
                    int corridorIndx = Convert.ToInt32(names[2]);

                    EditScope thisType = (EditScope)columnIndx;

                    // Ignore works as a sentinel: only a branch that ends with OK lets the refresh
                    // at the end run.
                    DialogResult dResult = DialogResult.Ignore;

                    // The prompt starts with the cell's current text, and newValue carries any
                    // edit back through ref.
                    if (thisType == EditScope.Name)
                    {
                        string newValue = listview.SelectedItems[0].SubItems[indx].Text;
                        bool result = false;
                        // The prompt repeats until RenameBaselineEntry reports success; cancelling
                        // returns at once and skips the list refresh.
                        while (!result)
                        {
                            // The text is editable for baseline and region rows. Offset baseline
                            // rows, where both profileIndx and corridorIndx are non-negative, get
                            // a read-only prompt, for example "0|1|2".
                            bool editable = true;
                            if (profileIndx >= 0 && corridorIndx >= 0)
                            {
                                editable = false;
                            }

                            dResult = PromptText("Edit Value", propertyName, ref newValue, editable);
                            if (dResult != DialogResult.OK)
                            {
                                return;
                            }
                            result = SurfaceDescriber.RenameBaselineEntry(targetID, alignmentIndx, profileIndx, corridorIndx, newValue);
                        }
                    }

                    // Assembly changes apply only to region rows, where a region index is set and
                    // no offset baseline index is set.
                    if (thisType == EditScope.RegionAssembly && profileIndx >= 0 && corridorIndx < 0)
                    {
                        // Changing the drawing database from a form event requires the document
                        // lock. Both using blocks dispose in reverse order on every return path.
                        using (DocumentLock adLock = adDoc.LockDocument())
                        {
                            using (Transaction adTrans = adDoc.Database.TransactionManager.StartTransaction())
                            {
                                Corridor findCorr = adTrans.GetObject(targetID, OpenMode.ForWrite) as Corridor;
                                // Returning here disposes the transaction without Commit, so
                                // nothing opened in it is saved.
                                if (findCorr == null) { return; }

                                // profileIndx selects the region within the BaselineRegions of
                                // baseline alignmentIndx.
                                BaselineRegion selectedRegion = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx];
                                Assembly findAssy = adTrans.GetObject(selectedRegion.AssemblyId, OpenMode.ForWrite) as Assembly;
                                if (findAssy == null) { return; }

                                // Each pair is an assembly ObjectId and its display name, in the
                                // order the choice dialog will list them.
                                List<KeyValuePair<ObjectId, string>> identifyAssys = SurfaceDescriber.GetAssemblyEntries(adTrans);
                                int defaultAssyIndx = 0;

                                // The counter starts at -1 so the first key is 0. Each dictionary
                                // key then equals the pair's list position, which lets the chosen
                                // key index identifyAssys directly. If the region's current
                                // assembly is not found, the default stays 0. Example: with
                                // assemblies A, B and C and the region using B, the default
                                // becomes 1.
                                int add = -1;
                                Dictionary<int, string> assyDictionary = new Dictionary<int, string>();
                                foreach (KeyValuePair<ObjectId, string> item in identifyAssys)
                                {
                                    add += 1;
                                    assyDictionary.Add(add, item.Value);
                                    if (item.Key == selectedRegion.AssemblyId)
                                    {
                                        defaultAssyIndx = add;
                                    }
                                }

                                dResult = ShowChoiceDialog("Edit Value", propertyName, ref defaultAssyIndx, assyDictionary);
                                if (dResult != DialogResult.OK)
                                {
                                    return;
                                }
                                // The dialog returns the chosen key through ref, and that key maps
                                // back to the assembly ObjectId.
                                selectedRegion.AssemblyId = identifyAssys[defaultAssyIndx].Key;
                                // The rebuild runs inside the open transaction, before Commit.
                                if (findCorr.RebuildAutomatic)
                                {
                                    SurfaceDescriber.RebuildCorridor(targetID);
                                }
                                adTrans.Commit();
                            }
                        }
                    }

                    if (thisType == EditScope.ProfileStartStation)
                    {
                        using (DocumentLock adLock = adDoc.LockDocument())
                        {
                            using (Transaction adTrans = adDoc.Database.TransactionManager.StartTransaction())
                            {
                                Corridor findCorr = adTrans.GetObject(targetID, OpenMode.ForWrite) as Corridor;
                                if (findCorr == null) { return; }

                                // A baseline row's start station is only shown, since the false
                                // argument passed to PromptDistance is the one used for
                                // display-only prompts. The method then returns with no change, no
                                // commit and no list refresh.
                                if (profileIndx < 0 && corridorIndx < 0)
                                {
                                    double propertyValue;
                                    propertyValue = findCorr.Baselines[alignmentIndx].StartStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, false);
                                    return;
                                }

                                if (profileIndx >= 0 && corridorIndx < 0)
                                {
                                    double propertyValue;
                                    int regionNum;
                                    // The region count tells whether a following region exists to
                                    // clamp the upper bound.
                                    regionNum = findCorr.Baselines[alignmentIndx].BaselineRegions.Count;
                                    BaselineRegion selectedRegion = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx];

                                    double startBaseStation;
                                    double endBaseStation;
                                    startBaseStation = findCorr.Baselines[alignmentIndx].StartStation;
                                    endBaseStation = findCorr.Baselines[alignmentIndx].EndStation;
                                    // Bounds default to the baseline's own extent. A previous
                                    // region raises the minimum to its start plus 0.01, and a
                                    // following region lowers the maximum to its end minus 0.01.
                                    // Example: with regions 0–100, 100–200 and 200–300, editing
                                    // the middle region accepts 0.01 through 299.99.
                                    if (profileIndx - 1 >= 0)
                                    {
                                        startBaseStation = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx - 1].StartStation + .01;
                                    }
                                    if (profileIndx + 1 < regionNum)
                                    {
                                        endBaseStation = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx + 1].EndStation - 0.01;
                                    }

                                    propertyValue = selectedRegion.StartStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                    // This loop never repeats: it returns on any result other than
                                    // OK and is skipped on OK.
                                    while (dResult != DialogResult.OK)
                                    {
                                        return;
                                    }
                                    // Out-of-range input shows a warning and re-prompts. The
                                    // rejected value comes back through ref as the new default,
                                    // and the loop ends only on an in-range value or a cancel.
                                    while (propertyValue < startBaseStation || propertyValue > endBaseStation)
                                    {
                                        MessageBox.Show("The specified value is out of range.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                        if (dResult != DialogResult.OK)
                                        {
                                            return;
                                        }
                                    }
                                    // The new start station is set on the region object opened
                                    // through the corridor's write-open baseline collection.
                                    selectedRegion.StartStation = propertyValue;
                                    if (findCorr.RebuildAutomatic)
                                    {
                                        SurfaceDescriber.RebuildCorridor(targetID);
                                    }
                                    adTrans.Commit();
                                }
                                else if (profileIndx >= 0 && corridorIndx >= 0)
                                {
                                    // For an offset baseline, the start may range from the main
                                    // baseline's start station up to the offset baseline's own
                                    // current end station.
                                    BaselineRegion selectedRegion = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx];
                                    double startBaseStation;
                                    double endBaseStation;
                                    startBaseStation = findCorr.Baselines[alignmentIndx].StartStation;
                                    endBaseStation = selectedRegion.OffsetBaselines[corridorIndx].EndStation;
                                    double propertyValue;

                                    propertyValue = selectedRegion.OffsetBaselines[corridorIndx].StartStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                    while (dResult != DialogResult.OK)
                                    {
                                        return;
                                    }
                                    while (propertyValue < startBaseStation || propertyValue > endBaseStation)
                                    {
                                        MessageBox.Show("The specified value is out of range.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                        if (dResult != DialogResult.OK)
                                        {
                                            return;
                                        }
                                    }
                                    // The value is written to the offset baseline inside the
                                    // selected region, and the commit below saves it.
                                    selectedRegion.OffsetBaselines[corridorIndx].StartStation = propertyValue;
                                    if (findCorr.RebuildAutomatic)
                                    {
                                        SurfaceDescriber.RebuildCorridor(targetID);
                                    }
                                    adTrans.Commit();
                                }
                            }
                        }
                    }

                    // The end-station branch mirrors the start-station branch, with the same row
                    // cases, bounds rules and re-prompt loop.
                    if (thisType == EditScope.ProfileEndStation)
                    {
                        using (DocumentLock adLock = adDoc.LockDocument())
                        {
                            using (Transaction adTrans = adDoc.Database.TransactionManager.StartTransaction())
                            {
                                Corridor findCorr = adTrans.GetObject(targetID, OpenMode.ForWrite) as Corridor;
                                if (findCorr == null) { return; }

                                if ((profileIndx < 0) && (corridorIndx < 0))
                                {
                                    double propertyValue;
                                    // As with the start station, a baseline row's end station is
                                    // only displayed, and the method returns without any change or
                                    // refresh.
                                    propertyValue = findCorr.Baselines[alignmentIndx].EndStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, false);
                                    return;
                                }

                                if ((profileIndx >= 0) && (corridorIndx < 0))
                                {
                                    double propertyValue;
                                    int regionNum;
                                    regionNum = findCorr.Baselines[alignmentIndx].BaselineRegions.Count;
                                    BaselineRegion selectedRegion = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx];
                                    double startBaseStation;
                                    double endBaseStation;
                                    startBaseStation = findCorr.Baselines[alignmentIndx].StartStation;
                                    endBaseStation = findCorr.Baselines[alignmentIndx].EndStation;
                                    // Same neighbour bounds as the start-station edit: a previous
                                    // region's start plus 0.01 up to a following region's end
                                    // minus 0.01, or the baseline extent where no neighbour
                                    // exists.
                                    if (profileIndx - 1 >= 0)
                                    {
                                        startBaseStation = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx - 1].StartStation + .01;
                                    }
                                    if (profileIndx + 1 < regionNum)
                                    {
                                        endBaseStation = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx + 1].EndStation - 0.01;
                                    }

                                    propertyValue = selectedRegion.EndStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                    while (dResult != DialogResult.OK)
                                    {
                                        return;
                                    }
                                    while (propertyValue < startBaseStation || propertyValue > endBaseStation)
                                    {
                                        MessageBox.Show("The specified value is out of range.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                        if (dResult != DialogResult.OK)
                                        {
                                            return;
                                        }
                                    }
                                    // The new end station is set only after the value passed the
                                    // range check, and the rebuild and commit follow.
                                    selectedRegion.EndStation = propertyValue;
                                    if (findCorr.RebuildAutomatic)
                                    {
                                        SurfaceDescriber.RebuildCorridor(targetID);
                                    }
                                    adTrans.Commit();
                                }
                                else if ((profileIndx >= 0) && (corridorIndx >= 0))
                                {
                                    // For an offset baseline end station, the range runs from the
                                    // offset baseline's own start station to the main baseline's
                                    // end station.
                                    BaselineRegion selectedRegion = findCorr.Baselines[alignmentIndx].BaselineRegions[profileIndx];
                                    double startBaseStation;
                                    double endBaseStation;
                                    startBaseStation = selectedRegion.OffsetBaselines[corridorIndx].StartStation;
                                    endBaseStation = findCorr.Baselines[alignmentIndx].EndStation;
                                    double propertyValue;

                                    propertyValue = selectedRegion.OffsetBaselines[corridorIndx].EndStation;
                                    dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                    while (dResult != DialogResult.OK)
                                    {
                                        return;
                                    }
                                    while (propertyValue < startBaseStation || propertyValue > endBaseStation)
                                    {
                                        MessageBox.Show("The specified value is out of range.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        dResult = PromptDistance("Edit Value", displayOptions.StationDecimalPlaces, ref propertyValue, true);
                                        if (dResult != DialogResult.OK)
                                        {
                                            return;
                                        }
                                    }
                                    // The offset baseline's end station is updated before the
                                    // optional rebuild and the commit.
                                    selectedRegion.OffsetBaselines[corridorIndx].EndStation = propertyValue;
                                    if (findCorr.RebuildAutomatic)
                                    {
                                        SurfaceDescriber.RebuildCorridor(targetID);
                                    }
                                    adTrans.Commit();
                                }
                            }
                        }
                    }

                    // A completed rename also reaches this point with OK, because its loop exits
                    // only after an accepted prompt.
                    if (dResult == DialogResult.OK)
                    {
                        // This transaction only reads corridors for status text and is disposed
                        // without Commit.
                        using (Transaction adTrans = adDoc.Database.TransactionManager.StartTransaction())
                        {
                            foreach (ListViewItem lvItem in lvCorridors.Items)
                            {
                                if (lvItem.Tag != null)
                                {
                                    Corridor findCorr = adTrans.GetObject((ObjectId)lvItem.Tag, OpenMode.ForRead) as Corridor;
                                    // A row whose Tag does not resolve to a Corridor ends the
                                    // whole refresh, so PopulateBaselines below is skipped too.
                                    if (findCorr == null) { return; }
                                    List<string> errors = new List<string>();
                                    // A new error list is created for each row and is not read
                                    // again in this method.
                                    AppendCorridorStatus(adTrans, findCorr, lvItem, errors);
                                }
                            }
                        }
                        // The baselines list is rebuilt with the previously selected row name, so
                        // the edited row stays selected when its name still exists.
                        PopulateBaselines(false, lvCorridors, lvCorridorRegions, GetSingleSelectedName(lvCorridorRegions), displayOptions.Widths2);
                    }
                }
            }
        }
    }
}
