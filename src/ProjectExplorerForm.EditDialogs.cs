/*
 * Wraps the modal editors that the project explorer opens to change sub-assembly parameters,
 * object-set entries and code lists, and the menu handlers that start those edits. Most
 * Prompt/Pick/Edit helpers follow one pattern: detach the Activated handler, show the dialog
 * modally through the AutoCAD application, copy results back through ref parameters on OK, and
 * call RefreshSelectedTab otherwise. Parameter handlers read the current value through
 * SurfaceDescriber, prompt for a new one, then hand it to UpdateSelectedItem. UpdateSelectedItem
 * writes the parameter, rebuilds every corridor found for the parameter's assembly, and redraws
 * the assembly lists while keeping the edited row selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Shows a text dialog pre-filled with value; on OK value receives the typed text, otherwise
    /// value is left as passed in and the selected tab is refreshed.
    /// </summary>
    private DialogResult PromptText(string caption, string label, ref string value, bool option)
    {
        DialogResult dialogResult;

        // OnTabChangedRefresh is unsubscribed while the modal dialog runs and subscribed again
        // once ShowModalDialog returns.
        Activated -= OnTabChangedRefresh;

        var textValueDialog = new TextValueDialog(caption, label, value, option);

        dialogResult = Application.ShowModalDialog(Handle, textValueDialog, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
            value = textValueDialog.Value;
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    /// <summary>
    /// Shows the slope editor for the span between startIndex and endIndex; on OK the three ref
    /// values take the dialog's slope and elevations, and on any other result they keep their
    /// inputs and the tab is refreshed.
    /// </summary>
    private DialogResult EditCoordinates(int startIndex, int endIndex, double startStation, double endStation, ref double slopePercent, ref double startElevation, ref double endElevation, CoordinateSystem coordinateSystem, PipeProperty pipeProperty)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var editSlopeForm = new EditSlopeForm(slopePercent, startStation, endStation, startElevation, endElevation, startIndex, endIndex, coordinateSystem, pipeProperty);

        Activated += OnTabChangedRefresh;

        dialogResult = Application.ShowModalDialog(Handle, editSlopeForm, false);

        if (dialogResult == DialogResult.OK)
        {
            slopePercent = editSlopeForm.SlopePercent;
            startElevation = editSlopeForm.StartElevation;
            endElevation = editSlopeForm.EndElevation;
        }
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    /// <summary>
    /// Numeric counterpart of PromptText: precision sets the decimal places the dialog uses, and
    /// value changes only when the user confirms with OK.
    /// </summary>
    private DialogResult PromptDistance(string caption, int precision, ref double value, bool option)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var numericValueDialog = new NumericValueDialog(caption, value, precision, option);

        dialogResult = Application.ShowModalDialog(Handle, numericValueDialog, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
            value = numericValueDialog.Value;
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    /// <summary>
    /// PickPointCodes, PickShapeCodes and PickLinkCodes build the same CodeSetStyleForm and differ
    /// only in its three flags: link codes use (true,false,false), point codes (false,true,false)
    /// and shape codes (false,false,true). On OK, codes receives the form's delimitedCodes string.
    /// </summary>
    private DialogResult PickPointCodes(ObjectId objectId, ref string codes)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var codeSetStyleForm = new CodeSetStyleForm(preferenceOptions, objectId, false, true, false, codes);

        dialogResult = Application.ShowModalDialog(Handle, codeSetStyleForm, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
            codes = codeSetStyleForm.delimitedCodes;
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    private DialogResult PickShapeCodes(ObjectId objectId, ref string codes)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var codeSetStyleForm = new CodeSetStyleForm(preferenceOptions, objectId, false, false, true, codes);

        dialogResult = Application.ShowModalDialog(Handle, codeSetStyleForm, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
            codes = codeSetStyleForm.delimitedCodes;
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    private DialogResult PickLinkCodes(ObjectId objectId, ref string codes)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var codeSetStyleForm = new CodeSetStyleForm(preferenceOptions, objectId, true, false, false, codes);

        dialogResult = Application.ShowModalDialog(Handle, codeSetStyleForm, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
            codes = codeSetStyleForm.delimitedCodes;
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    /// <summary>
    /// Copies all five ref fields back only on OK; action is stored as the int value of the form's
    /// Action. The form also receives the entries collection and the highlight colour and category
    /// labels from preferenceOptions.
    /// </summary>
    private DialogResult EditEntryFields(string title, ref string objectName, ref string description, ref int action, ref string optionsFilePath, ref string outputPath)
    {
        DialogResult dialogResult;

        Activated -= OnTabChangedRefresh;

        var objectSetForm = new ObjectSetForm(title, objectName, description, action, optionsFilePath, outputPath, DefaultFont, accentColor, entries, preferenceOptions.EditableValueHighlightColor, preferenceOptions.CategoryLabels);

        dialogResult = Application.ShowModalDialog(this.Handle, objectSetForm, false);

        Activated += OnTabChangedRefresh;

        if (dialogResult == DialogResult.OK)
        {
            objectName = objectSetForm.ObjectName;
            description = objectSetForm.Description;
            action = (int)objectSetForm.Action;
            optionsFilePath = objectSetForm.OptionsFilePath;
            outputPath = objectSetForm.OutputPath;
        }
        else
            RefreshSelectedTab();

        return dialogResult;
    }

    /// <summary>
    /// Unlike the other helpers, this one neither detaches the Activated handler nor refreshes on
    /// cancel; plotSettings is handed by ref to the form constructor, and any change it makes there
    /// is the only result besides the dialog outcome.
    /// </summary>
    private DialogResult ShowEntryDialog(ObjectId objectId, int index, ref PlotSettings plotSettings)
    {
        DialogResult dialogResult;

        TriangleFilterForm triangleFilterForm = new TriangleFilterForm(objectId, index, ref plotSettings);

        dialogResult = Application.ShowModalDialog(this.Handle, triangleFilterForm, false);

        return dialogResult;
    }

    /// <summary>
    /// On OK both flags take the dialog's values. On any other result entireDatabase keeps its
    /// input but rawValues is forced to false.
    /// </summary>
    private DialogResult PromptFlags(bool enabled, ref bool entireDatabase, ref bool rawValues)
    {
        DialogResult dialogResult;

        FlagsDialog flagsDialog = new FlagsDialog(enabled, entireDatabase, rawValues);

        dialogResult = Application.ShowModalDialog(this.Handle, flagsDialog, false);

        if (dialogResult == DialogResult.OK)
        {
            entireDatabase = flagsDialog.EntireDatabase;
            rawValues = flagsDialog.RawValues;
        }
        else
            rawValues = false;

        return dialogResult;
    }

    /// <summary>
    /// Counts feature lines by code for objectId and lets the user choose one of the resulting
    /// keys. selectedValue starts as currentValue, so cancelling returns the original value
    /// unchanged.
    /// </summary>
    private DialogResult FetchValueFromTransaction(ObjectId objectId, int code, string currentValue, out string selectedValue)
    {
        DialogResult dialogResult;

        selectedValue = currentValue;

        Dictionary<string, int> dictionary;

        // The transaction is only used to read the counts and is disposed without a commit once
        // the dictionary is built.
        using (Transaction openTransaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            dictionary = SurfaceDescriber.CountFeatureLinesByCode(openTransaction, objectId, code);

        var valueListDialog = new ValueListDialog(dictionary, currentValue, preferenceOptions);

        dialogResult = Application.ShowModalDialog(this.Handle, valueListDialog, false);

        if (dialogResult == DialogResult.OK)
            selectedValue = valueListDialog.SelectedValue;

        return dialogResult;
    }

    /// <summary>
    /// valueType selects which of the three values applies: the handlers below pass 0 for text, 1
    /// for the integer choice and 2 for real numbers, with the unused values zero or empty. Note
    /// that textValue, longValue and realValue reach SetSubassemblyParameter in a different order
    /// from this method's parameters.
    /// </summary>
    private void UpdateSelectedItem(ObjectId objectId, System.UInt16 valueType, System.UInt16 parameterIndex, string textValue, double realValue, int longValue, bool option)
    {
        // The name of the selected parameter row is saved first because BuildAssemblyTree
        // repopulates the lists; it is used afterwards to reselect that row. lvSubAssemblyParams
        // must have at least one selected item here.
        string displayName = lvSubAssemblyParams.SelectedItems[0].Name;

        SurfaceDescriber.SetSubassemblyParameter(objectId, valueType, parameterIndex, textValue, longValue, realValue, option, (AngleFormat)displayOptions.AzimuthFormat);

        Document DocumentMdiActiveDocument = Application.DocumentManager.MdiActiveDocument;

        var properties = new ObjectIdCollection();

        // The assembly id and the corridors that use it are found inside one transaction; the
        // corridor rebuilds run after the transaction has been disposed.
        using (Transaction transaction = DocumentMdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            ObjectId assemblyId = SurfaceDescriber.GetSubassemblyAssemblyId(transaction, objectId);

            properties = SurfaceDescriber.GetCorridorsUsingAssembly(transaction, assemblyId, true);
        }

        foreach (ObjectId property in properties)
        {
            SurfaceDescriber.RebuildCorridor(property);
        }

        // An empty name is passed when lvSubAssemblies has zero or several selected items.
        BuildAssemblyTree(false, lvAssemblies, lvSubAssemblies, GetSingleSelectedName(lvSubAssemblies), displayOptions.Widths24);

        // Restores the selection saved at the start and returns focus to the parameter list so the
        // user can continue editing from the same row.
        ListViewHelpers.SelectItemByKey(lvSubAssemblyParams, displayName);
        lvSubAssemblyParams.Focus();
    }

    /// <summary>
    /// Returns the Name of the only selected item, or an empty string when no item or more than one
    /// item is selected.
    /// </summary>
    private string GetSingleSelectedName(System.Windows.Forms.ListView lb)
    {
        string result = "";
        if (lb.SelectedItems.Count == 1 ) {
            result = lb.SelectedItems[0].Name;
        }
        return result;
    }

    /// <summary>
    /// Edits an enumerated integer parameter. The menu item's Tag holds the label text and its Name
    /// holds the parameter index, which UInt16.Parse rejects with an exception when it is not
    /// numeric. The choice dialog is given the int-to-text options for that parameter, and the
    /// chosen integer is written with value type 1.
    /// </summary>
    private void HandleEditValueClick(object sender, EventArgs e)
    {
        string value;

        ushort variableIndex, propertyIndex;

        int longValue;

        Dictionary<int, string> options;

        DialogResult dialogResult;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        value = (string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        variableIndex = 1;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        longValue = SurfaceDescriber.GetLongParamValue(commonProperty, propertyIndex);

        options = SurfaceDescriber.GetEnumOptions(commonProperty, propertyIndex);

        dialogResult = ShowChoiceDialog("Edit Value", value, ref longValue, options);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, "", 0d, longValue, false);
        }
    }

    /// <summary>
    /// Edits a real-valued parameter, written with value type 2. Both the read and the later write
    /// use the current azimuth format from displayOptions, so angle values are converted the same
    /// way in each direction.
    /// </summary>
    private void HandleEditNumberClick(object sender, EventArgs e)
    {
        string value;

        ushort variableIndex, propertyIndex;

        double realValue;

        DialogResult dialogResult;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        value = (string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        variableIndex = 2;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        realValue = SurfaceDescriber.GetDoubleParamValue(commonProperty, propertyIndex, (AngleFormat)displayOptions.AzimuthFormat);

        // WorldDecimalPlaces is passed as the decimal precision of the numeric dialog.
        dialogResult = PromptDistance(value, displayOptions.WorldDecimalPlaces, ref realValue, true);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, "", realValue, 0, false);
        }
    }

    /// <summary>
    /// Edits a free-text parameter, written with value type 0. The dialog caption is fixed and the
    /// label comes from the menu item's Tag.
    /// </summary>
    private void HandleEditTextClick(object sender, EventArgs e)
    {
        string value, textValue;

        ushort variableIndex, propertyIndex;

        DialogResult dialogResult;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        value = (string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        variableIndex = 0;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        textValue = SurfaceDescriber.GetStringParamValue(commonProperty, propertyIndex);

        dialogResult = PromptText("Edit Value", value, ref textValue, true);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, textValue, 0d, 0, false);
        }
    }

    /// <summary>
    /// In the three code-list handlers the menu item's Tag is an ObjectId, passed to the code
    /// picker, rather than a label string. The parameter's current string is passed in as the
    /// starting selection and is written back as text (value type 0) only on OK.
    /// </summary>
    private void HandleSelectLinkCodesClick(object sender, EventArgs e)
    {
        string value;

        ushort variableIndex, propertyIndex;

        DialogResult dialogResult;

        var objectId = (ObjectId)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        variableIndex = 0;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        value = SurfaceDescriber.GetStringParamValue(commonProperty, propertyIndex);

        dialogResult = PickLinkCodes(objectId, ref value);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, value, 0d, 0, false);
        }
    }

    private void HandleSelectPointCodesClick(object sender, EventArgs e)
    {
        string value;

        ushort variableIndex, propertyIndex;

        DialogResult dialogResult;

        var objectId = (ObjectId)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        variableIndex = 0;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        value = SurfaceDescriber.GetStringParamValue(commonProperty, propertyIndex);

        dialogResult = PickPointCodes(objectId, ref value);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, value, 0d, 0, false);
        }
    }

    private void HandleSelectShapeCodesClick(object sender, EventArgs e)
    {
        string value;

        ushort variableIndex, propertyIndex;

        DialogResult dialogResult;

        var objectId = (ObjectId)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;

        var commonProperty = GetTaggedObjectId(lvSubAssemblyParams);

        variableIndex = 0;

        propertyIndex = System.UInt16.Parse(((System.Windows.Forms.ToolStripMenuItem)sender).Name);

        value = SurfaceDescriber.GetStringParamValue(commonProperty, propertyIndex);

        dialogResult = PickShapeCodes(objectId, ref value);

        if (dialogResult == DialogResult.OK)
        {
            UpdateSelectedItem(commonProperty, variableIndex, propertyIndex, value, 0d, 0, false);
        }
    }

    /// <summary>
    /// Opens EditEntry only when exactly one object set and exactly one entry of its content are
    /// selected, passing their list positions; with none or several selected in either list,
    /// nothing happens.
    /// </summary>
    private void HandleSelectionChanged(object sender, EventArgs e)
    {
        if (lvObjectSets.SelectedItems.Count == 1)
        {
            if (lvObjectSetContent.SelectedItems.Count == 1)
            {
                int groupIndex = lvObjectSets.SelectedItems[0].Index;
                int surfaceIndex;

                surfaceIndex = lvObjectSetContent.SelectedItems[0].Index;

                EditEntry(groupIndex, surfaceIndex);
            }
        }
    }
}
