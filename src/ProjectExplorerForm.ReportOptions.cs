/*
 * Decides whether report generation may go ahead and which record index it uses. The flag prompt
 * must return OK, and so must the display-options dialog when shown. Selection starts a new date
 * record when the list is empty or a run is due today.
 */
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
    private bool ConfirmDisplayOptions(ref DisplayOptions freshDispOps)
    {
        var isDelete = hasChanges;
        var showOptions = true;
        // isDelete starts equal to hasChanges and showOptions as true, and PromptFlags may change
        // both through their references.
        var result = PromptFlags(hasChanges, ref isDelete, ref showOptions);
        if (result != DialogResult.OK) return false;

        //Keep fresh copies for preferences in case of cancel
        if (!hasChanges) activeDisplayOptions = displayOptions.DeepCopy();
        else if (!isDelete) activeDisplayOptions = displayOptions.DeepCopy();

        //if preferences cancel bail
        if (showOptions)
        {
            var prefResult = ShowDisplayOptionsDialog("tabReports", ref activeDisplayOptions, false,
                preferenceOptions.CategoryLabels, null, "");
            if (prefResult != DialogResult.OK) return false;
        }

        return true;
    }

    private int ResolveSelection()
    {
        if (GroupIndexes.Count == 0)
        {
            SurfaceDescriber.AddDateRecord(ref GroupIndexes);
            return 0;
        }

        if (IsRunDueToday())
        {
            SurfaceDescriber.AddDateRecord(ref GroupIndexes);
            return 0;
        }

        // Only reached when GroupIndexes already has entries and no run is due today.
        return SurfaceDescriber.NextRecordId(ref GroupIndexes);
    }
}
