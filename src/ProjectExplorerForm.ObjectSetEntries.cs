/*
 * Keeps object sets, each a list of ObjectId and string pairs in objectSets, where a baseline
 * entry stores its alignment key followed by a bar and any other object stores an empty string.
 * Both add methods scan the set for a matching entry and ask before adding a duplicate. Yes goes
 * on to add it, and any other answer leaves the set unchanged. A successful add sets hasChanges2
 * and refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// AutoCAD .Net Access
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{

    private void AddBaseline(Transaction tr, ObjectId baselineId, int alignmentKey, int objectSet)
    {
        if (baselineId.IsNull) return;
        // An index at or past the number of sets is ignored without a message.
        if (objectSet >= objectSets.Count) return;

        ListView listView = null;
        string tabName = "";
        ResolveActiveTabList(ref listView, ref tabName);

        DialogResult result = DialogResult.None;

        string alignmentPointOfInterestKey = "";

        foreach (var entry in objectSets[objectSet])
        {
            // Only entries with a non-empty value can be baselines, since plain objects store an
            // empty string.
            if (entry.Value != "")
            {
                DBObject dbObj = tr.GetObject(entry.Key, OpenMode.ForRead);
                Corridor c = dbObj as Corridor;
                if (c != null)
                {
                    // Parse the value into the alignment key
                    string[] parts = entry.Value.Split('|');
                    int dummy = 0;
                    // A value such as "12|" splits into "12" and "", so parts[0] parses to 12; a
                    // value that does not parse is skipped.
                    Boolean success = int.TryParse(parts[0], out dummy);
                    if (success == true)
                    {
                        int loadedAlignmentKey = Convert.ToInt32(parts[0]);

                        // If this item refers to the same object and the same
                        // alignment, ask user if they want to create a duplicate
                        if ((entry.Key == baselineId) && alignmentKey == loadedAlignmentKey)
                        {
                            // A baseline counts as a duplicate only when both the corridor id and
                            // the alignment key match.
                            result = MessageBox.Show("This Baseline has already been added to this Object Set. Are you sure that you wish to add it again?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            // Yes breaks out of the loop and falls through to the add below, while
                            // No or Cancel returns without adding.
                            if (result == DialogResult.Yes)
                            {
                                break;
                            }
                            return;
                        }
                    }
                }
            }
        }

        // Alignment key 7 becomes "7|", which the parse above reads back as 7.
        alignmentPointOfInterestKey = alignmentKey.ToString() + "|";

        objectSets[objectSet].Add(new KeyValuePair<ObjectId, string>(baselineId, alignmentPointOfInterestKey));
        hasChanges2 = true;

        RefreshView(listView, tabName);
    }

    private void AddObjectToSet(ObjectId objectId, int objectSet)
    {
        if (objectId.IsNull) return;

        if (objectSet >= objectSets.Count) return;

        DialogResult result = DialogResult.Cancel;

        foreach (var entry in objectSets[objectSet])
        {
            // Here any entry with the same id counts as a duplicate, whatever its value.
            if (entry.Key == objectId)
            {
                result = MessageBox.Show("This object has already been added to this Object Set. Are you sure that you wish to add it again?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    break;
                }
                return;
            }
        }

        objectSets[objectSet].Add(new KeyValuePair<ObjectId, string>(objectId, ""));
        hasChanges2 = true;

        RefreshView(null, "");
    }

    /// <summary>
    /// Returns false without removing anything when pos is past the end; it neither sets
    /// hasChanges2 nor refreshes.
    /// </summary>
    private bool RemoveEntryAt(int set, int pos)
    {
        if (pos >= objectSets[set].Count)
        {
            return false;
        }
        objectSets[set].RemoveAt(pos);

        return true;
    }


    private void UpdateListItem(Transaction tr, ListViewItem item, ObjectId set_item, string alignmentPointOfInterestKey)
    {
        // An empty key, a handle that finds no object, or an object that is not a Civil entity all
        // leave the item unchanged.
        if (alignmentPointOfInterestKey == "") return;

        var piKey = SurfaceDescriber.GetObjectIdFromHandle(tr, alignmentPointOfInterestKey);
        if (piKey == ObjectId.Null)
        {
            return;
        }

        Autodesk.Civil.DatabaseServices.Entity ent = SurfaceDescriber.GetCivilEntity(tr, piKey);
        if (ent == null)
        {
            return;
        }

        // Puts the entity name in the fifth column and colours it with the constraint highlight
        // colour.
        item.SubItems[4].Text = ent.Name;
        item.SubItems[4].BackColor = preferenceOptions.ConstraintHighlightColor;

    }

}
