/*
 * Handles the Object Set menus, toolbar and dialogs of the explorer form. Each set is stored as
 * one entry in SetNames (Key is the set type; Value holds name, description, settings and folder
 * path at indexes 0 to 3) and one member list in objectSets, and the two lists stay aligned by
 * index. The context-menu builder stores the clicked set's index in each item's Tag, which the
 * edit handler reads back. Create, edit and delete go through the prompt methods, which change the
 * lists only when the user confirms, and then the list view is refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;
using Autodesk.AutoCAD.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{

    #region Menu Handlers
    private void OnObjectSetSelected(object sender, EventArgs e)
    {
        // The handler does nothing unless a drawing is open and exactly one row is selected in
        // both the set list and the content list.
        if (Application.DocumentManager.MdiActiveDocument == null)
            return;
        if (Application.DocumentManager.Count == 0)
            return;
        if (lvObjectSets.SelectedItems.Count != 1)
            return;
        if (lvObjectSetContent.SelectedItems.Count != 1)
            return;
        int osItemIndex = lvObjectSets.SelectedItems[0].Index;
        var ocItemIndex = lvObjectSetContent.SelectedItems[0].Index;
        EditEntry(osItemIndex, ocItemIndex);
        // Runs refreshMethod against the tool strip, but only if refreshMethod is set.
        refreshMethod?.Invoke(toolStrip, null);
    }
    private void OnContextMenuOpening2(object sender, CancelEventArgs e)
    {
        // The Tag of rootMenu holds the ListView the menu was opened on. Each selected row's Tag
        // holds its set index, so -1 means nothing usable is selected and every item except Create
        // is disabled.
        var ctxList = (ListView)rootMenu.Tag;
        rootMenu.Items.Clear();
        var osItemIndex = -1;
        if (ctxList.SelectedItems.Count == 1)
        {
            if (!(ctxList.SelectedItems[0].Tag == null))
            {
                osItemIndex = (int)ctxList.SelectedItems[0].Tag;
            }
        }
        var canShowFolder = false;
        if (osItemIndex >= 0)
        {
            var osItem = SetNames[osItemIndex];
            if (osItem.Key == 1)
            {
                var thefp = osItem.Value[3];
                canShowFolder = Directory.Exists(thefp) && thefp != "";
            }
        }

        var createItem = new ToolStripMenuItem("Create New Object Set...");
        createItem.Click += OnCreateSetClicked;
        rootMenu.Items.Add(createItem);
        rootMenu.Items.Add(new ToolStripSeparator());

        var deleteItem = new ToolStripMenuItem("Delete Object Set...");
        // The index is stored in Tag so the click handler knows which set to act on. Rename and
        // Properties both go to OnEditSetClicked.
        deleteItem.Tag = osItemIndex;
        deleteItem.Enabled = osItemIndex >= 0;
        deleteItem.Click += OnDeleteSetClicked;
        rootMenu.Items.Add(deleteItem);

        var renameItem = new ToolStripMenuItem("Rename Object Set...");
        renameItem.Tag = osItemIndex;
        renameItem.Enabled = osItemIndex >= 0;
        renameItem.Click += OnEditSetClicked;
        rootMenu.Items.Add(renameItem);
        rootMenu.Items.Add(new ToolStripSeparator());

        var destination = new ToolStripMenuItem("Show in folder...");
        destination.Tag = osItemIndex;
        destination.Enabled = osItemIndex < 0 ? false : canShowFolder;
        destination.Click += OnShowInFolderClicked;
        rootMenu.Items.Add(destination);
        rootMenu.Items.Add(new ToolStripSeparator());

        var propertiesItem = new ToolStripMenuItem("Properties...");
        propertiesItem.Tag = osItemIndex;
        propertiesItem.Enabled = osItemIndex >= 0;
        propertiesItem.Click += OnEditSetClicked;
        rootMenu.Items.Add(propertiesItem);

        // Clearing Cancel lets the menu open even when only Create is enabled.
        e.Cancel = false;
    }
    private void OnShowInFolderClicked(object sender, EventArgs e)
    {
        if (Application.DocumentManager.MdiActiveDocument == null)
            return;
        if (Application.DocumentManager.Count == 0)
            return;
        if (lvObjectSets.SelectedItems.Count != 1)
            return;
        var itemIndex = lvObjectSets.SelectedItems[0].Index;
        // The guard skips rows that have no matching entry in SetNames. Process.Start hands the
        // folder path to the shell, which opens it.
        if (itemIndex < SetNames.Count)
        {
            var OSItem = SetNames[itemIndex];
            string fp;
            fp = OSItem.Value[3];
            System.Diagnostics.Process.Start(fp);
        }
    }
    private void OnDeleteSetClicked(object sender, EventArgs e)
    {
        // The set to delete is taken from the current list selection, not from the menu item's
        // Tag.
        if (ConfirmDeleteObjectSet())
        {
            PopulateGroupItems(false, lvObjectSets, "");
        }
    }
    private void OnCreateSetClicked(object sender, EventArgs e)
    {
        if (PromptCreateObjectSet())
        {
            hasChanges2 = true;
            // After adding, the new set is last, so its index is Count - 1. For example, with 4
            // sets the index passed is "3".
            RefreshView(lvObjectSets, (SetNames.Count - 1).ToString());
        }
    }
    private void OnEditSetClicked(object sender, EventArgs e)
    {
        var osKeyObject = sender;
        // The index comes from the Tag that OnContextMenuOpening2 set on the menu item.
        var osItemIndex = (int)((ToolStripMenuItem)osKeyObject).Tag;
        if (PromptEditObjectSet(osItemIndex))
        {
            PopulateGroupItems(false, lvObjectSets, osItemIndex.ToString());
        }
    }
    private void OnSetToolbarClicked(object sender, EventArgs e)
    {
        if (PromptCreateObjectSet())
        {
            hasChanges2 = true;
            RefreshView(lvObjectSets, (SetNames.Count - 1).ToString());
        }
        refreshMethod?.Invoke(mainToolStrip2, null);
    }
    #endregion
    #region Tool Strip Menu
    private bool PromptCreateObjectSet()
    {
        var title = "Create Object Set";
        var nameFormat = ResourceStrings.GetString("NUI_Default_SelectionSet_Name");
        // The default name is built by putting nextCounterToken into the resource format string,
        // so a new set gets a unique name unless the user changes it.
        var setName = string.Format(nameFormat, nextCounterToken);
        var description = "";
        var setType = 0;
        var settings = "";
        var folderPath = "";

        var existingOSNames = new List<string>();
        foreach (var o in SetNames)
        {
            existingOSNames.Add(o.Value[0]);
        }

        // Because the fields are passed by ref, each retry shows the values the user last typed.
        // The loop ends only on cancel, which returns false, or on an accepted name, which returns
        // true.
        while (true)
        {
            if (EditEntryFields(title, ref setName, ref description, ref setType, ref settings, ref folderPath) != DialogResult.OK)
                return false;

            // A name that still contains the counter token is made unique by MakeUniqueName
            // instead of being checked for a clash.
            if (setName.Contains(nextCounterToken))
            {
                var uniqueName = SurfaceDescriber.MakeUniqueName(existingOSNames, setName, nextCounterToken);
                SetNames.Add(SurfaceDescriber.CreateEntry(setType, uniqueName, description, settings, folderPath, ""));
                // An empty member list is added next to each new entry so SetNames and objectSets
                // keep the same indexes.
                objectSets.Add(new List<KeyValuePair<ObjectId, string>>());
                return true;
            }

            // The duplicate check is an exact, case-sensitive match against the names that existed
            // when the dialog opened.
            if (!existingOSNames.Contains(setName))
            {
                SetNames.Add(SurfaceDescriber.CreateEntry(setType, setName, description, settings, folderPath, ""));
                objectSets.Add(new List<KeyValuePair<ObjectId, string>>());
                return true;
            }

            MessageBox.Show(String.Format("The specified Object Set name ({0}) already exists. Please enter a new name.", setName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
    private bool PromptEditObjectSet(int osItemIndex)
    {
        // Out-of-range indexes, including the -1 from a menu opened with no selection, return
        // false without showing the dialog.
        if (osItemIndex < 0)
            return false;
        if (osItemIndex >= SetNames.Count)
        {
            return false;
        }
        var OSItem = SetNames[osItemIndex];
        var title = "Edit Object Set";
        var setName = OSItem.Value[0];
        var description = OSItem.Value[1];
        var setType = OSItem.Key;
        var settings = OSItem.Value[2];
        var folderPath = OSItem.Value[3];

        var existingOSNames = new List<string>();
        var counter = -1;
        foreach (var o in SetNames)
        {
            counter++;
            // The set being edited is left out of the name list, so keeping its current name is
            // not reported as a duplicate.
            if (counter == osItemIndex)
                continue;
            existingOSNames.Add(o.Value[0]);
        }

        while (true)
        {
            if (EditEntryFields(title, ref setName, ref description, ref setType, ref settings, ref folderPath) != DialogResult.OK)
                return false;

            if (setName.Contains(nextCounterToken))
            {
                setName = SurfaceDescriber.MakeUniqueName(existingOSNames, setName, nextCounterToken);
                // Only the SetNames entry is replaced; objectSets at this index is left alone, so
                // the set keeps its members.
                SetNames[osItemIndex] = SurfaceDescriber.CreateEntry(setType, setName, description, settings, folderPath, "");
                return true;
            }

            if (!existingOSNames.Contains(setName))
            {
                SetNames[osItemIndex] = SurfaceDescriber.CreateEntry(setType, setName, description, settings, folderPath, "");
                return true;
            }

            MessageBox.Show(String.Format("The specified Object Set name ({0}) already exists. Please enter a new name.", setName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
    private bool ConfirmDeleteObjectSet()
    {
        if (Application.DocumentManager.MdiActiveDocument == null)
            return false;
        if (Application.DocumentManager.Count == 0)
            return false;
        if (lvObjectSets.SelectedItems.Count != 1)
            return false;
        var osItemIndex = lvObjectSets.SelectedItems[0].Index;
        if (osItemIndex >= SetNames.Count)
            return false;
        var message = MessageBox.Show("Are you sure that you wish to delete this Object Set?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        // Cancel and No both leave the set in place.
        if (message != DialogResult.Yes)
        {
            return false;
        }
        // Both parallel lists lose the same index so they stay aligned. The detail and content
        // views are then cleared because they showed the deleted set.
        objectSets.RemoveAt(osItemIndex);
        SetNames.RemoveAt(osItemIndex);
        lvObjectSetDetail.Items.Clear();
        lvObjectSetContent.Items.Clear();
        objectSetTab.Text = BuildCountLabel(SetNames.Count);
        return true;
    }
    #endregion
    #region Utilities
    /// <summary>
    /// Builds the tab caption from the set count. Without category labels, 3 gives "(3)". With
    /// them, the resource label is followed by " (3)".
    /// </summary>
    private string BuildCountLabel(int count)
    {
        var label = "";
        var open = "(";
        var close = ")";
        if (preferenceOptions.CategoryLabels)
        {
            open = " (";
            label += ResourceStrings.GetString("EUIcategoryReportBuilder");
        }
        return string.Concat(label, open, count.ToString(), close);
    }
    #endregion
}
