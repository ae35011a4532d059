/*
 * Lets the user edit one property of the selected structure by clicking a cell in the structures
 * list, then saves the new value to the drawing. The column's integer Tag picks the kind of edit.
 * That kind sends control to a text prompt, a choice dialog, a distance prompt or
 * EditStructureParameter. Each branch sets the shared result variable. Only an OK result leads to
 * a single refresh at the end, which restores the list selections captured before the edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil.DatabaseServices;

using ObreRel.C3D.ProjectExplorer;

using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Handles an edit request on the structures list. Cancelling any dialog, or finding that the
    /// object is not a Structure, exits without refreshing the view.
    /// </summary>
    private void HandleEditRequest(object sender, EventArgs e)
    {
        Document document = AcadApplication.DocumentManager.MdiActiveDocument;
        ListView list = lvStructures;

        // Both selections are read before any edit so that ApplyViewMode can reselect the same
        // rows once the data has been reloaded.
        string selectedPrimary = GetSingleSelectedName(lvPipes);

        string selectedBaseline = GetSingleSelectedName(lvStructures);
        // A negative index means no column was resolved at the click point, so nothing is edited.
        int columnIndex = ListViewHelpers.GetHitSubItemIndex(list);
        if (columnIndex < 0)
        {
            return;
        }

        // Every column of this list must carry a boxed int Tag; a missing or non-int Tag makes
        // this unboxing throw.
        int columnTag = (int)list.Columns[columnIndex].Tag;

        string columnTitle = list.Columns[columnIndex].Text;

        ObjectId objectId = GetSingleSelectedObjectId(list);

        EditKind kind = (EditKind)columnTag;

        // Starts as Ignore so the closing refresh runs only when a branch has reached an OK
        // dialog; a kind that matches no branch leaves it unchanged.
        DialogResult result = DialogResult.Ignore;

        if (kind == EditKind.Name)
        {
            // The prompt is seeded with the text currently shown in the clicked cell.
            string newName = list.SelectedItems[0].SubItems[columnIndex].Text;

            bool renamed = false;

            // newName is passed by ref, so a name that TryRenameEntity rejects is shown again for
            // correction; the loop ends only on a successful rename (result OK) or a cancel, which
            // returns.
            while (!renamed)
            {
                result = PromptText("Edit Value", columnTitle, ref newName, true);
                if (result != DialogResult.OK)
                {
                    return;
                }

                renamed = SurfaceDescriber.TryRenameEntity(objectId, newName);
            }
        }
        else if (kind == EditKind.Style)
        {
            // The database is changed from a form outside a command, so the document is locked
            // first. Returning before Commit disposes the transaction uncommitted and discards the
            // write-open.
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    // The as-cast gives null for objects that are not Structures, which ends the
                    // edit quietly.
                    Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                    if (structure == null)
                    {
                        return;
                    }

                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListStructureStyles(transaction, true);

                    // Choice keys are positions in styles, so the index returned by the dialog
                    // indexes straight back into styles. For example, with three styles where the
                    // current one is second, the dialog opens on 1; picking 2 assigns
                    // styles[2].Key.
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    // If the current style is not in the list, the dialog preselects the first
                    // entry.
                    int selectedIndex = 0;
                    int index = -1;
                    foreach (var style in styles)
                    {
                        ++index;
                        choices.Add(index, style.Value);

                        if (style.Key == structure.StyleId)
                        {
                            selectedIndex = index;
                        }
                    }

                    result = ShowChoiceDialog("Change Style", columnTitle, ref selectedIndex, choices);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    structure.StyleId = styles[selectedIndex].Key;

                    transaction.Commit();
                }
            }
        }
        else if (kind == EditKind.AutomaticRimSurfaceAdjustment)
        {
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                    if (structure == null)
                    {
                        return;
                    }

                    // Convert.ToInt32 maps false to 0 and true to 1, which matches the No/Yes keys
                    // below.
                    int choice = Convert.ToInt32(structure.AutomaticRimSurfaceAdjustment);

                    Dictionary<int, string> choices = new Dictionary<int, string>();

                    choices.Add(0, "No");
                    choices.Add(1, "Yes");
                    result = ShowChoiceDialog("Edit Value", columnTitle, ref choice, choices);

                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    structure.AutomaticRimSurfaceAdjustment = (choice == 1);
                    transaction.Commit();
                }
            }
        }
        else if (kind == EditKind.RuleSet)
        {
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                    if (structure == null)
                    {
                        return;
                    }

                    // Same position-keyed pattern as the style branch, applied to rule-set styles.
                    List<KeyValuePair<ObjectId, string>> ruleSets = SurfaceDescriber.ListStructureRuleSetStyles(transaction, true);

                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    int selectedIndex = 0;
                    int index = -1;
                    foreach (var ruleSet in ruleSets)
                    {
                        ++index;
                        choices.Add(index, ruleSet.Value);

                        if (ruleSet.Key == structure.RuleSetStyleId)
                        {
                            selectedIndex = index;
                        }
                    }

                    result = ShowChoiceDialog("Change Style", columnTitle, ref selectedIndex, choices);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    structure.RuleSetStyleId = ruleSets[selectedIndex].Key;

                    transaction.Commit();
                }
            }
        }
        else if (kind == EditKind.Easting || kind == EditKind.Northing || kind == EditKind.SurfaceAdjustment || kind == EditKind.SumpDepth || kind == EditKind.RimElevation || kind == EditKind.Rotation || kind == EditKind.RimToSumpHeight || kind == EditKind.SumpElevation)
        {
            bool editable = true;
            // GetStructureValue can clear editable, and PromptDistance receives that flag. The
            // same angle format is passed for reading and writing, so an angle value is converted
            // back the same way it was shown.
            double value = SurfaceDescriber.GetStructureValue(objectId, kind, ref editable, (AngleFormat)displayOptions.AzimuthFormat);

            result = PromptDistance(columnTitle, displayOptions.WorldDecimalPlaces, ref value, editable);
            // The value is written back only when the prompt returns OK.
            if (result == DialogResult.OK)
            {
                SurfaceDescriber.SetStructureValue(objectId, kind, value, (AngleFormat)displayOptions.AzimuthFormat);
            }
        }
        else if (kind == EditKind.InnerDiameter)
        {
            // Each parameter column passes a fixed part context to EditStructureParameter, which
            // sets result by ref and so decides whether the closing refresh runs.
            EditStructureParameter(columnTitle, objectId, (PartContextType)533, ref result, ContextName);
        }
        else if (kind == EditKind.InnerLength)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)302, ref result, ContextName);
        }
        else if (kind == EditKind.InnerWidth)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)301, ref result, ContextName);
        }
        else if (kind == EditKind.WallThickness)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)511, ref result, ContextName);
        }
        else if (kind == EditKind.FloorThickness)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)513, ref result, ContextName);
        }
        else if (kind == EditKind.FrameHeight)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)509, ref result, ContextName);
        }
        else if (kind == EditKind.VerticalPipeClearance)
        {
            PartContextType[] contexts;
            // A read-only transaction with no lock is enough to read the supported contexts; it is
            // disposed without a commit.
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                Structure structure = transaction.GetObject(objectId, OpenMode.ForRead) as Structure;
                if (structure == null)
                {
                    return;
                }

                PartDataRecord partData = structure.PartData;

                contexts = partData.GetSupportedContexts();
            }

            // The first context is used when the part's data supports it; otherwise the edit falls
            // back to the second context.
            if (contexts.Contains((PartContextType)512))
            {
                EditStructureParameter(columnTitle, objectId, (PartContextType)512, ref result, ContextName);
            }
            else
            {
                EditStructureParameter(columnTitle, objectId, (PartContextType)529, ref result, ContextName);
            }
        }
        else if (kind == EditKind.BarrelPipeClearance)
        {
            PartContextType[] contexts;
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                Structure structure = transaction.GetObject(objectId, OpenMode.ForRead) as Structure;
                if (structure == null)
                {
                    return;
                }

                PartDataRecord partData = structure.PartData;

                contexts = partData.GetSupportedContexts();
            }

            // Same preference rule as the vertical clearance branch, with its own pair of
            // contexts.
            if (contexts.Contains((PartContextType)508))
            {
                EditStructureParameter(columnTitle, objectId, (PartContextType)508, ref result, ContextName);
            }
            else
            {
                EditStructureParameter(columnTitle, objectId, (PartContextType)510, ref result, ContextName);
            }
        }
        else if (kind == EditKind.ConeHeight)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)517, ref result, ContextName);
        }
        else if (kind == EditKind.SlabThickness)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)534, ref result, ContextName);
        }
        else if (kind == EditKind.StructureHeight)
        {
            EditStructureParameter(columnTitle, objectId, (PartContextType)501, ref result, ContextName);
        }
        else if (kind == EditKind.ControlSumpBy)
        {
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                    if (structure == null)
                    {
                        return;
                    }

                    // The current enum value becomes the integer key that the dialog preselects.
                    int sumpType = (int)structure.ControlSumpBy;

                    Dictionary<int, string> choices = new Dictionary<int, string>();

                    // The keys are the enum's underlying values, so the chosen key casts straight
                    // back to StructureControlSumpType. The labels come from GetSumpTypeName
                    // rather than from the dictionary's own values.
                    Dictionary<int, string> sumpTypes = SurfaceDescriber.EnumToDictionary(structure.ControlSumpBy);
                    foreach (var entry in sumpTypes)
                    {
                        choices.Add(entry.Key, SurfaceDescriber.GetSumpTypeName((StructureControlSumpType)entry.Key));
                    }

                    result = ShowChoiceDialog("Edit Value", columnTitle, ref sumpType, choices);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    structure.ControlSumpBy = (StructureControlSumpType)sumpType;

                    transaction.Commit();
                }
            }
        }

        // Reloads the data for the two drop-downs' current Tags, then reapplies the view with the
        // selections captured at the start.
        if (result == DialogResult.OK)
        {
            UpdateProfileData(FirstDropDown.Tag, SecondDropDown.Tag);
            ApplyViewMode(selectedBaseline, selectedPrimary);
        }
    }
}
