/*
 * Event handlers for a WinForms explorer form hosted in AutoCAD Civil 3D. They preview the points
 * stored on selected list items as transient graphics, route list key presses, build a context
 * menu, and edit values shown in the list views. The edited values are block attribute text,
 * subassembly parameters, names, and an assembly's code set style, style and type. Each edit
 * prompts the user, writes the value through a SurfaceDescriber helper or a write transaction, and
 * then repopulates the affected list so it shows the new value. The handlers share the form's
 * preferenceOptions, displayOptions and drawingObjects state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Acap = Autodesk.AutoCAD.ApplicationServices;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Merges the point collections stored in every selected item's Tag into one collection and
    /// draws them as transient points, but only while Ctrl is held.
    /// </summary>
    void ApplySelectedPointsWithCtrl(object sender, KeyEventArgs e)
    {
        ListView lv = sender as ListView;
        Document doc = Acap.Application.DocumentManager.MdiActiveDocument;
        using (doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                // Control.ModifierKeys reads the keyboard state at the moment the handler runs.
                // The return sits inside both using blocks, so the lock and the transaction are
                // still disposed.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                    return;
                Point3dCollection pts = new Point3dCollection();
                foreach (ListViewItem item in lv.SelectedItems)
                {
                    // Each Tag must be a Point3dCollection or null. Any other type throws
                    // InvalidCastException, and null items are skipped.
                    Point3dCollection pC = (Point3dCollection)item.Tag;
                    if (pC != null)
                    {
                        foreach (Point3d p3d in pC)
                        {
                            pts.Add(p3d);
                        }
                    }
                }
                // This handler and ApplySelectedPoints differ only in the Ctrl check and the
                // boolean passed here: true in this one, false in the other.
                SurfaceDescriber.DrawTransientPoints(pts, true, drawingObjects, preferenceOptions.ContextualHighlightColor);
            }
        }
    }

    void ApplySelectedPoints(object sender, KeyEventArgs e)
    {
        ListView lv = sender as ListView;
        Document doc = Acap.Application.DocumentManager.MdiActiveDocument;
        using (doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                Point3dCollection pts = new Point3dCollection();
                foreach (ListViewItem item in lv.SelectedItems)
                {
                    Point3dCollection pC = (Point3dCollection)item.Tag;
                    if (pC != null)
                    {
                        foreach (Point3d p3d in pC)
                        {
                            pts.Add(p3d);
                        }
                    }
                }
                // An empty selection still reaches this call, with an empty collection.
                SurfaceDescriber.DrawTransientPoints(pts, false, drawingObjects, preferenceOptions.ContextualHighlightColor);
            }
        }
    }

    void CommitListSelectionOnKey(object sender, KeyEventArgs e)
    {
        // ToggleListSelection runs only when HandleListKey reports that it did not handle the key.
        // The same flag is passed to both calls, and CommitListSelectionOnKeyAlt passes false to
        // both.
        bool key = HandleListKey(sender as ListView, e, true);
        if (!key)
            ToggleListSelection(sender as ListView, true);
    }

    void CommitListSelectionOnKeyAlt(object sender, KeyEventArgs e)
    {
        bool key = HandleListKey(sender as ListView, e, false);
        if (!key)
            ToggleListSelection(sender as ListView, false);
    }

    void ShowContextMenuOnRightClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
            gridContextFour.Show(Cursor.Position);
    }

    void BuildContextMenuOnOpening(object sender, CancelEventArgs e)
    {
        // The menu is rebuilt on every opening. Clearing it first stops a second "Show Category
        // Labels" item being added each time.
        gridContextFour.Items.Clear();
        ToolStripMenuItem displayCateItem = new ToolStripMenuItem();
        displayCateItem.Text = "Show Category Labels";
        // The check mark mirrors the current preference, so it stays correct after
        // ToggleCategoryLabels flips the value.
        displayCateItem.Checked = preferenceOptions.CategoryLabels;
        displayCateItem.Click += new EventHandler(ToggleCategoryLabels);
        gridContextFour.Items.Add(displayCateItem);
        e.Cancel = false;
    }

    void ToggleCategoryLabels(object sender, EventArgs e)
    {
        // Flips the stored preference and then redraws through RefreshView with a null first
        // argument and an empty string.
        preferenceOptions.CategoryLabels = !preferenceOptions.CategoryLabels;
        RefreshView(null, "");
    }

    void OnToolbarRefreshClick(object sender, EventArgs e)
    {
        // Clicking this toolbar item opens the help page and refreshes nothing.
        ListViewHelpers.OpenHelpPage();
    }
    void ForwardMouseToSelection(object sender, MouseEventArgs e)
    {
        ListViewHelpers.ShowContextMenuOnRightClick(e, lvObjectSets);
    }

    void RefreshToolStripOnClick(object sender, EventArgs e)
    {
        // The object set list is repopulated only when ConfirmDeleteObjectSet returns true.
        if (ConfirmDeleteObjectSet())
        {
            PopulateGroupItems(false, lvObjectSets, "");
        }
        // refreshMethod is optional and is invoked on mainToolStrip2 only when it is set.
        refreshMethod?.Invoke(mainToolStrip2, null);
    }

    void ResetListsOnClick(object sender, EventArgs e)
    {
        AssignItemImages();
        RefreshSelectionDetails(false, lvObjectSetContent, lvObjectSets, "");
    }

    void EditValueOnEnter(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            EditSelectedValue(lvBlockAttributes);
        }
    }
    void EditValueOnClick(object sender, EventArgs e)
    {
        EditSelectedValue(lvBlockAttributes);
    }
    /// <summary>
    /// Edits the text of subitem 1 of the first selected row and writes it back as attribute text.
    /// With no selection, nothing happens.
    /// </summary>
    void EditSelectedValue(ListView listView)
    {
        if (listView.SelectedItems.Count == 0)
            return;
        // Column 1's Tag must hold a boxed int, or this unboxing cast throws.
        int n = (int)listView.Columns[1].Tag;
        string cols = listView.Columns[1].Text;
        ObjectId key = GetSingleSelectedObjectId(listView);
        string text = listView.SelectedItems[0].SubItems[1].Text;
        DialogResult r = PromptText("Edit Value", cols, ref text, true);
        if (r != DialogResult.OK)
            return;
        // When SetAttributeText returns false, the method exits before the refresh, so the list
        // keeps showing the old value.
        if (!SurfaceDescriber.SetAttributeText(key, text))
            return;
        // Rebuilds the attribute list from lvBlockReferences, passing the selected name so the
        // same row can be found again.
        PopulateSelectionList(false, lvBlockReferences, listView, GetSingleSelectedName(listView), displayOptions.Widths22);
    }
    void EditCategoryOnClick(object sender, EventArgs e)
    {
        EditCategoryValue(lvSubAssemblyParams);
    }
    void EditCategoryOnEnter(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            EditCategoryValue(lvSubAssemblyParams);
        }
    }
    /// <summary>
    /// Each row's Tag is a ushort array of the form {parameter id, parameter type}, and the type
    /// chooses the editor. For example, {7, 1} edits parameter 7 as an enumeration. Type 0 uses a
    /// text prompt, type 1 uses a choice dialog, type 2 uses a distance prompt, and any other type
    /// does nothing.
    /// </summary>
    void EditCategoryValue(ListView lv)
    {
        if (lv.SelectedItems.Count == 0)
            return;
        ObjectId key = GetTaggedObjectId(lv);
        ushort[] bits = lv.SelectedItems[0].Tag as ushort[];
        ushort paramId = bits[0];
        ushort paramType = bits[1];
        string caption = lv.SelectedItems[0].Text;

        if (paramType == 0)
        {
            string text = SurfaceDescriber.GetStringParamValue(key, paramId);
            if (PromptText("Edit Value", caption, ref text, true) != DialogResult.OK)
                return;
            // UpdateSelectedItem takes slots for string, double and int values. Only the slot that
            // matches paramType is filled, and the others get "", 0.0 or 0.
            UpdateSelectedItem(key, paramType, paramId, text, 0.0, 0, false);
            return;
        }
        if (paramType == 1)
        {
            int value = SurfaceDescriber.GetLongParamValue(key, paramId);
            Dictionary<int, string> options = SurfaceDescriber.GetEnumOptions(key, paramId);
            // value arrives as the current integer value and, on OK, comes back as the key of the
            // chosen entry in options.
            if (ShowChoiceDialog("Edit Value", caption, ref value, options) != DialogResult.OK)
                return;
            UpdateSelectedItem(key, paramType, paramId, "", 0.0, value, false);
            return;
        }
        if (paramType != 2)
            return;
        // AzimuthFormat is cast to AngleFormat and WorldDecimalPlaces is passed to the distance
        // prompt as they stand.
        double num = SurfaceDescriber.GetDoubleParamValue(key, paramId, (AngleFormat)displayOptions.AzimuthFormat);
        if (PromptDistance(caption, displayOptions.WorldDecimalPlaces, ref num, true) == DialogResult.OK)
        {
            UpdateSelectedItem(key, paramType, paramId, "", num, 0, false);
        }
    }

    void ProcessItemListEdit(object sender, EventArgs e)
    {
        ListView lv = lvSubAssemblies;
        // A negative index means the click did not land on a subitem, so there is nothing to edit.
        int col = ListViewHelpers.GetHitSubItemIndex(lv);
        if (col < 0)
            return;
        // Each column's Tag holds an AuxColumnType value as an int. Only the Name column is
        // editable here.
        int tag = (int)lv.Columns[col].Tag;
        string caption = lv.Columns[col].Text;
        ObjectId key = GetSingleSelectedObjectId(lv);
        AuxColumnType kind = (AuxColumnType)tag;
        // r starts as Ignore, so clicking a column that is not editable skips the refresh below.
        DialogResult r = DialogResult.Ignore;
        if (kind == AuxColumnType.Name)
        {
            string text = lv.SelectedItems[0].SubItems[col].Text;
            bool renamed = false;
            // Prompts again until TryRenameEntity accepts the name. Cancelling any prompt leaves
            // the method without a refresh.
            while (!renamed)
            {
                r = PromptText("Edit Value", caption, ref text, true);
                if (r != DialogResult.OK)
                    return;
                renamed = SurfaceDescriber.TryRenameEntity(key, text);
            }
        }
        if (r == DialogResult.OK)
        {
            BuildAssemblyTree(false, lvAssemblies, lvSubAssemblies, GetSingleSelectedName(lvSubAssemblies), displayOptions.Widths24);
        }
    }

    void ProcessAssemblyListEdit(object sender, EventArgs e)
    {
        ListView lv = lvAssemblies;
        int col = ListViewHelpers.GetHitSubItemIndex(lv);
        if (col < 0)
            return;
        // Here the column Tag is read as an AssemblyColumnType. The Name, CodeSetStyle, Style and
        // Type columns are editable.
        int tag = (int)lv.Columns[col].Tag;
        string caption = lv.Columns[col].Text;
        ObjectId key = GetSingleSelectedObjectId(lv);
        AssemblyColumnType kind = (AssemblyColumnType)tag;
        DialogResult r = DialogResult.Ignore;
        if (kind == AssemblyColumnType.Name)
        {
            string text = lv.SelectedItems[0].SubItems[col].Text;
            bool renamed = false;
            while (!renamed)
            {
                r = PromptText("Edit Value", caption, ref text, true);
                if (r != DialogResult.OK)
                    return;
                renamed = SurfaceDescriber.TryRenameEntity(key, text);
            }
        }
        else if (kind == AssemblyColumnType.CodeSetStyle)
        {
            Document doc = Acap.Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    Assembly assembly = trans.GetObject(key, OpenMode.ForWrite) as Assembly;
                    if (assembly == null)
                        return;
                    // Choice keys are positions 0 to n-1 in list order, so the chosen key indexes
                    // straight back into styles. For example, with styles [A, B, C] and the
                    // assembly using B, selected starts at 1. If the user then picks 2, C's
                    // ObjectId is written.
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListCodeSetStyles(trans, true);
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    // If the current style is not in the list, the dialog starts on the first
                    // entry.
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> style in styles)
                    {
                        index++;
                        choices.Add(index, style.Value);
                        if (style.Key == assembly.CodeSetStyleId)
                            selected = index;
                    }
                    r = ShowChoiceDialog("Change Style", caption, ref selected, choices);
                    // Cancelling returns before Commit. The write-opened assembly is then disposed
                    // with the transaction, and no change is saved.
                    if (r != DialogResult.OK)
                        return;
                    assembly.CodeSetStyleId = styles[selected].Key;
                    trans.Commit();
                }
            }
        }
        else if (kind == AssemblyColumnType.Style)
        {
            Document doc = Acap.Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    Assembly assembly = trans.GetObject(key, OpenMode.ForWrite) as Assembly;
                    if (assembly == null)
                        return;
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListAssemblyStyles(trans, true);
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> style in styles)
                    {
                        index++;
                        choices.Add(index, style.Value);
                        // StyleId is read and written through the Aec Entity base type rather than
                        // through Assembly.
                        if (style.Key == ((Autodesk.Aec.DatabaseServices.Entity)assembly).StyleId)
                            selected = index;
                    }
                    r = ShowChoiceDialog("Change Style", caption, ref selected, choices);
                    if (r != DialogResult.OK)
                        return;
                    ((Autodesk.Aec.DatabaseServices.Entity)assembly).StyleId = styles[selected].Key;
                    trans.Commit();
                }
            }
        }
        else if (kind == AssemblyColumnType.Type)
        {
            Document doc = Acap.Application.DocumentManager.MdiActiveDocument;
            using (doc.LockDocument())
            {
                using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    Assembly assembly = trans.GetObject(key, OpenMode.ForWrite) as Assembly;
                    if (assembly == null)
                        return;
                    // In this branch the choice keys are the enum's integer values rather than
                    // list positions, so the chosen key is cast directly back to AssemblyType.
                    int selected = (int)assembly.Type;
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    Dictionary<int, string> types = SurfaceDescriber.EnumToDictionary(assembly.Type);
                    foreach (KeyValuePair<int, string> entry in types)
                    {
                        // Each enum value is shown through GetAssemblyTypeName instead of the text
                        // that EnumToDictionary returns.
                        choices.Add(entry.Key, SurfaceDescriber.GetAssemblyTypeName((AssemblyType)entry.Key));
                    }
                    r = ShowChoiceDialog("Edit Value", caption, ref selected, choices);
                    if (r != DialogResult.OK)
                        return;
                    assembly.Type = (AssemblyType)selected;
                    trans.Commit();
                }
            }
        }
        // All three edit branches share this single refresh, which runs only when the last dialog
        // returned OK.
        if (r == DialogResult.OK)
        {
            PopulateAssemblyList(false, lvAssemblies, lvSubAssemblies, GetSingleSelectedName(lvAssemblies), displayOptions.Widths23);
        }
    }
}
