/*
 * Edits Civil 3D objects shown in the explorer's list views, starting from the cell the user
 * clicked. The clicked column's Tag chooses which property is edited, the single selected row
 * supplies the ObjectId, and a text or choice dialog collects the new value. Name edits go through
 * SurfaceDescriber.TryRenameEntity. Style and pipe-network part edits open the object for write
 * inside a document lock and transaction, and commit only after an OK result. After a committed
 * change the matching list is reloaded with the previously selected name passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    #region Methods

    #region Private

    /// <summary>
    /// Edits the Name or Style cell of the selected sample line; clicks on any other column do
    /// nothing.
    /// </summary>
    private void EditSampleLine(object sender, EventArgs e)
    {
        ListView listView = lvSampleLines;
        int column = ListViewHelpers.GetHitSubItemIndex(listView);
        // A negative index means the click did not land on a subitem, so there is no column to
        // edit.
        if (column < 0)
            return;

        // The column Tag holds a boxed int, so it is unboxed to int before the enum conversion; a
        // Tag of any other type would throw InvalidCastException here.
        SampleLineColumnKind kind = (SampleLineColumnKind)(int)listView.Columns[column].Tag;
        string caption = listView.Columns[column].Text;
        ObjectId objectId = GetSingleSelectedObjectId(listView);
        // Ignore marks "nothing edited": it survives only when the column is neither Name nor
        // Style, and then the reload at the end is skipped.
        DialogResult result = DialogResult.Ignore;

        if (kind == SampleLineColumnKind.Name)
        {
            string value = listView.SelectedItems[0].SubItems[column].Text;
            bool renamed = false;
            // If the rename fails, for example because another object already has that name, the
            // prompt reopens with the rejected text still in value, since it is passed by ref.
            // Cancel leaves the method without reloading the list.
            while (!renamed)
            {
                result = PromptText("Edit Value", caption, ref value, true);
                if (result != DialogResult.OK)
                    return;
                renamed = SurfaceDescriber.TryRenameEntity(objectId, value);
            }
        }
        else if (kind == SampleLineColumnKind.Style)
        {
            Document document = AcadApplication.DocumentManager.MdiActiveDocument;
            // Locking the document lets the form write to the drawing from outside a command. The
            // transaction is only committed on the OK path; every early return aborts it on
            // dispose, so the drawing is left unchanged.
            using (document.LockDocument())
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                // The as-cast yields null when the id is not a sample line, and the method then
                // returns without any edit.
                SampleLine sampleLine = transaction.GetObject(objectId, OpenMode.ForWrite) as SampleLine;
                if (sampleLine == null)
                    return;

                List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListSampleLineStyles(transaction, true);
                Dictionary<int, string> choices = new Dictionary<int, string>();
                int selected = 0;
                // Index starts at -1 so the first style gets key 0, and each dictionary key equals
                // that style's position in styles. Given styles [A, B, C] and a current style of
                // B, selected becomes 1. If no style matches, selected stays 0 and the first entry
                // is preselected.
                int index = -1;
                foreach (KeyValuePair<ObjectId, string> style in styles)
                {
                    index++;
                    choices.Add(index, style.Value);
                    if (style.Key == sampleLine.StyleId)
                        selected = index;
                }

                result = ShowChoiceDialog("Change Style", caption, ref selected, choices);
                if (result != DialogResult.OK)
                    return;

                // The chosen dialog key is used directly as a list index, which relies on the
                // key-equals-position mapping built above.
                sampleLine.StyleId = styles[selected].Key;
                transaction.Commit();
            }
        }

        // Only a successful rename or style change reaches the reload, which receives the edited
        // row's name so that the list can be rebuilt around it.
        if (result == DialogResult.OK)
            LoadAlignmentSections(false, lvSampleLineGroups, lvSampleLines, true, ref profileEntriesByObject, GetSingleSelectedName(listView), displayOptions.Widths18);
    }

    /// <summary>
    /// Handles edits for whatever object type fills lvSiteContent: alignments and profiles,
    /// feature lines, or parcels. The column Tag is read as a different enum for each type, so the
    /// Tag values must line up with the column set currently shown.
    /// </summary>
    private void EditPartParameter(object sender, EventArgs e)
    {
        ListView listView = lvSiteContent;
        int column = ListViewHelpers.GetHitSubItemIndex(listView);
        if (column < 0)
            return;

        int kind = (int)listView.Columns[column].Tag;
        string caption = listView.Columns[column].Text;
        ObjectId objectId = GetSingleSelectedObjectId(listView);
        DialogResult result = DialogResult.Ignore;
        Document document = AcadApplication.DocumentManager.MdiActiveDocument;

        using (document.LockDocument())
        using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
        {
            // The object is opened for write before its type is known, because every branch below
            // may modify it.
            DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForWrite);
            // The site comes from the selected tree node, whose Tag must be a boxed ObjectId; it
            // is passed to the alignment tree refill.
            Site site = transaction.GetObject((ObjectId)tvSites.SelectedNode.Tag, OpenMode.ForWrite) as Site;
            Alignment alignment = dbObject as Alignment;
            Profile profile = dbObject as Profile;

            if (alignment != null || profile != null)
            {
                // Alignment and profile cells are handled by EditCellValue, with the column kind
                // reinterpreted as an EditTarget. The transaction is committed and the tree
                // refilled only when that editor returns OK.
                result = EditCellValue(listView, column, caption, objectId, (EditTarget)kind);
                if (result == DialogResult.OK)
                {
                    transaction.Commit();
                    FillAlignmentTree(listView, FeatureLineTargets, false, site, GetSingleSelectedName(listView), displayOptions.ColumnOrder, contextMenu);
                }
                // Returning here keeps alignment and profile objects out of the feature line and
                // parcel branches, and an uncommitted transaction is rolled back when it is
                // disposed.
                return;
            }

            FeatureLine featureLine = dbObject as FeatureLine;
            if (featureLine != null)
            {
                // The same integer Tag is now read as a feature line column kind, so its values
                // must match the feature line column layout.
                FeatureLineColumnKind featureLineKind = (FeatureLineColumnKind)kind;
                if (featureLineKind == FeatureLineColumnKind.Name)
                {
                    string value = listView.SelectedItems[0].SubItems[column].Text;
                    bool renamed = false;
                    while (!renamed)
                    {
                        result = PromptText("Edit Value", caption, ref value, true);
                        if (result != DialogResult.OK)
                            return;
                        renamed = SurfaceDescriber.TryRenameEntity(objectId, value);
                    }
                }
                else if (featureLineKind == FeatureLineColumnKind.Style)
                {
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListFeatureLineStyles(transaction, true);
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> style in styles)
                    {
                        index++;
                        choices.Add(index, style.Value);
                        if (style.Key == featureLine.StyleId)
                            selected = index;
                    }

                    result = ShowChoiceDialog("Change Style", caption, ref selected, choices);
                    if (result != DialogResult.OK)
                        return;

                    featureLine.StyleId = styles[selected].Key;
                }

                // Result is still Ignore for columns other than Name and Style, so those clicks
                // commit nothing and do not refresh the list.
                if (result == DialogResult.OK)
                {
                    transaction.Commit();
                    // Feature line edits reload the site-content list as feature line items,
                    // reselecting the edited name.
                    AddFeatureLineItems(false, lvSiteContent, GetSingleSelectedName(listView), displayOptions.Widths10);
                }
                return;
            }

            Parcel parcel = dbObject as Parcel;
            if (parcel != null)
            {
                ParcelColumnKind parcelKind = (ParcelColumnKind)kind;
                if (parcelKind == ParcelColumnKind.Name)
                {
                    string value = listView.SelectedItems[0].SubItems[column].Text;
                    bool renamed = false;
                    while (!renamed)
                    {
                        result = PromptText("Edit Value", caption, ref value, true);
                        if (result != DialogResult.OK)
                            return;
                        renamed = SurfaceDescriber.TryRenameEntity(objectId, value);
                    }
                }
                else if (parcelKind == ParcelColumnKind.Style)
                {
                    List<KeyValuePair<ObjectId, string>> styles = SurfaceDescriber.ListParcelStyles(transaction, true);
                    Dictionary<int, string> choices = new Dictionary<int, string>();
                    int selected = 0;
                    int index = -1;
                    foreach (KeyValuePair<ObjectId, string> style in styles)
                    {
                        index++;
                        choices.Add(index, style.Value);
                        if (style.Key == parcel.StyleId)
                            selected = index;
                    }

                    result = ShowChoiceDialog("Change Style", caption, ref selected, choices);
                    if (result != DialogResult.OK)
                        return;

                    ObjectId styleId = styles[selected].Key;
                    // The chosen id is reopened to obtain the ParcelStyle object. If it is not a
                    // parcel style, the style is left unchanged, but result is OK, so the
                    // transaction is still committed and the list is still reloaded.
                    ParcelStyle parcelStyle = transaction.GetObject(styleId, OpenMode.ForRead) as ParcelStyle;
                    if (parcelStyle != null)
                    {
                        // When CivilBridge.SetParcelStyle reports failure, the method returns
                        // before commit, so the parcel keeps its old style.
                        if (!CivilBridge.SetParcelStyle(parcel, parcelStyle))
                            return;
                    }
                }

                if (result == DialogResult.OK)
                {
                    transaction.Commit();
                    AddParcelItems(false, lvSiteContent, GetSingleSelectedName(listView), displayOptions.Widths11);
                }
                return;
            }
        }
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
    }

    private void OnItemActivated(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Builds ObjectIds from the point numbers stored in the selected items' Tags. Items with a
    /// null Tag are skipped, and a Tag that is not a boxed uint throws.
    /// </summary>
    private List<ObjectId> GetSelectedObjectIds2(ListView listView)
    {
        List<ObjectId> objectIds = new List<ObjectId>();
        List<uint> pointNumbers = new List<uint>();

        foreach (ListViewItem item in listView.SelectedItems)
        {
            if (item.Tag != null)
                pointNumbers.Add((uint)item.Tag);
        }

        // With no point numbers, an empty list is returned without starting a transaction.
        if (pointNumbers.Count == 0)
            return objectIds;

        // The transaction only looks up ids and is never committed, since nothing is written.
        using (Transaction transaction = AcadApplication.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            objectIds = SurfaceDescriber.GetPointObjectIds(transaction, pointNumbers);
        }
        return objectIds;
    }

    /// <summary>
    /// Edits one part-data value of a pipe network structure through a choice dialog. Result is
    /// passed by ref so the caller sees the dialog outcome; it is left untouched on every path that
    /// returns before the dialog.
    /// </summary>
    private void EditStructureParameter(string caption, ObjectId objectId, PartContextType context, ref DialogResult result, string format)
    {
        Document document = AcadApplication.DocumentManager.MdiActiveDocument;
        using (document.LockDocument())
        using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
        {
            Structure structure = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
            if (structure == null)
                return;

            PartDataRecord partData = structure.PartData;
            PartContextType[] contexts = partData.GetSupportedContexts();
            // Asking a part for a context it does not support is avoided by checking the supported
            // list first and warning the user instead.
            if (!contexts.Contains(context))
            {
                MessageBox.Show("The selected pipe network part does not support this parameter.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            PartDataField field = partData.GetDataFieldBy(context);
            int count = 0;
            // ValueList is only read for list-based fields; for other fields count stays 0.
            if (field.IsFromList)
                count = field.ValueList.Count;

            // Only writable fields with a non-empty value list can be edited. Read-only or
            // free-entry fields fall through to the "cannot be edited" message.
            if (!field.IsReadOnly && field.IsFromList && count > 0)
            {
                int selected;
                // GetPartDataLookup builds the dialog choices and the current choice from the
                // field's value list, formatting the values with format.
                Dictionary<int, string> choices = SurfaceDescriber.GetPartDataLookup(transaction, field, out selected, format);
                result = ShowChoiceDialog("Edit Value", caption, ref selected, choices);
                if (result != DialogResult.OK)
                    return;

                // Selected is used as an index into ValueList, so the lookup keys must match value
                // list positions.
                field.Value = field.ValueList[selected];
                // The modified record is assigned back to PartData so the new field value is
                // stored on the structure before commit.
                structure.PartData = partData;
                transaction.Commit();
                return;
            }

            MessageBox.Show("The selected parameter cannot be edited.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }

    /// <summary>
    /// Same flow as EditStructureParameter, applied to a pipe: check support, offer the list
    /// values, then write the record back and commit.
    /// </summary>
    private void EditPipeParameter(string caption, ObjectId objectId, PartContextType context, ref DialogResult result, string format)
    {
        Document document = AcadApplication.DocumentManager.MdiActiveDocument;
        using (document.LockDocument())
        using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
        {
            Pipe pipe = transaction.GetObject(objectId, OpenMode.ForWrite) as Pipe;
            if (pipe == null)
                return;

            PartDataRecord partData = pipe.PartData;
            PartContextType[] contexts = partData.GetSupportedContexts();
            if (!contexts.Contains(context))
            {
                MessageBox.Show("The selected pipe network part does not support this parameter.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            PartDataField field = partData.GetDataFieldBy(context);
            int count = 0;
            if (field.IsFromList)
                count = field.ValueList.Count;

            if (!field.IsReadOnly && field.IsFromList && count > 0)
            {
                int selected;
                Dictionary<int, string> choices = SurfaceDescriber.GetPartDataLookup(transaction, field, out selected, format);
                result = ShowChoiceDialog("Edit Value", caption, ref selected, choices);
                if (result != DialogResult.OK)
                    return;

                field.Value = field.ValueList[selected];
                // Writing PartData back is what stores the changed field on the pipe.
                pipe.PartData = partData;
                transaction.Commit();
                return;
            }

            MessageBox.Show("The selected parameter cannot be edited.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }

    /// <summary>
    /// Every tooltip handler passes the previous mouse point to ShowSubItemToolTip and keeps the
    /// point it returns, so the next call compares against the latest position.
    /// </summary>
    private void ShowTooltipOnMouseMove(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseDown(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseUp(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseLeave(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseEnter(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseWheel(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    private void ShowTooltipOnMouseClick(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    /// <summary>
    /// Hover uses the same helper as the other mouse events, so a tooltip for the subitem under the
    /// cursor can also come from a hover.
    /// </summary>
    private void ShowTooltipOnMouseHover(object sender, MouseEventArgs e)
    {
        lastMousePoint = ListViewHelpers.ShowSubItemToolTip(lastMousePoint, ItemToolTip, e, sender as ListView);
    }

    #endregion

    #endregion
}
