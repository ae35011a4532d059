/*
 * Prepares the explorer form when it loads and saves its state when it closes.
 * InitializeMenusAndTips fills the shared entries list with paper sizes and loads preference and
 * display options from the registry. It then reads the active Civil document's drawing settings,
 * builds four scale drop-downs from gridSteps, wires input handlers and may show a modeless tip
 * dialog. SaveSettingsOnClosing writes the entry collections and registry options, unplugs
 * document events, clears transient graphics and releases a floating license if one is in use. The
 * dialog helpers detach the Activated refresh handler while a modal dialog is open, then reload or
 * refresh the view depending on the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

// Autodesk AutoCAD/Civil 3D References

using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CivilApp = Autodesk.Civil.ApplicationServices.CivilApplication;

// AutoCAD .NET API
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;

// Civil 3D .NET API
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;

// Other references
using Microsoft.Win32;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : System.Windows.Forms.Form
{

    #region Methods

    /// <summary>
    /// Runs the start-up sequence. The registry values must be loaded before ApplyViewOptions,
    /// LoadNumericOptions and the drop-down loops, because all of them read preferenceOptions.
    /// </summary>
    private void InitializeMenusAndTips(object sender, EventArgs e)
    {

        CivilDocument civilDoc;

        // PlotSizes is the shared entries list itself, so each Add grows entries, which is later
        // handed to LayoutOptionsForm. Each pair is shorter side then longer side; A4 is 21.0 by
        // 29.7, which matches the sheet in centimetres. B5 and B5JIS carry identical values under
        // different keys.
        IList<KeyValuePair<String, float[]>> PlotSizes = entries;
        PlotSizes.Add(new KeyValuePair<string, float[]>("A3", new float[] { (float)(29.7), (float)(42) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("A4", new float[] { 21.0F, (float)(29.7) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("A5", new float[] { (float)(14.8), 21.0F }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("A6", new float[] { (float)(10.5), (float)(14.8) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("B3", new float[] { (float)(36.4), (float)(51.5) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("B4", new float[] { (float)(25.7), (float)(36.4) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("B5", new float[] { (float)(18.2), (float)(25.7) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("B5JIS", new float[] { (float)(18.2), (float)(25.7) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Executive", new float[] { (float)(18.4), (float)(26.7) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Folio", new float[] { 21.0F, 33.0F }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Legal", new float[] { (float)(21.59), (float)(35.56) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Letter", new float[] { (float)(21.59), (float)(27.94) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("PRC16K", new float[] { (float)(14.6), (float)(21.5) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("PRC32K", new float[] { 9.7F, (float)(15.1) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Quarto", new float[] { (float)(22.9), (float)(27.9) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Statement", new float[] { 14.0F, (float)(21.6) }));
        PlotSizes.Add(new KeyValuePair<string, float[]>("Tabloid", new float[] { (float)(27.9), (float)(43.2) }));
        SetControlTexts();
        hasChanges = false;
        // Preferences are created with constructor defaults and then overwritten by whatever
        // LoadFromRegistry finds under the product key.
        preferenceOptions = new PreferenceOptions();
        preferenceOptions.LoadFromRegistry(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0");
        ApplyViewOptions();
        displayOptions = new DisplayOptions();
        activeDisplayOptions = new DisplayOptions();
        // Display options are read from the registry only when the layout is persistent; otherwise
        // the constructor defaults stay. SaveSettingsOnClosing applies the same condition when
        // writing them back.
        if (preferenceOptions.LayoutIsPersistent == true)
            displayOptions.LoadSettings(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0");
        LoadNumericOptions();
        ResetViewState(true);

        // Copies the active drawing's transform flag and unit settings into form fields; the unit
        // enums are stored as their int values.
        civilDoc = CivilApp.ActiveDocument;
        IsLoading = civilDoc.Settings.DrawingSettings.ApplyTransformSettings;
        PageIndex = (int)civilDoc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
        ItemCount = (int)civilDoc.Settings.DrawingSettings.UnitZoneSettings.AngularUnits;
        ZoomLevel = civilDoc.Settings.DrawingSettings.UnitZoneSettings.DrawingScale;

        // Each of the four scale menus lists one "1 : step" item per gridSteps value, with the
        // step in Tag for the click handler. Each menu raises a different click handler.
        bottomDropDown.DropDownItems.Clear();
        foreach (int step in gridSteps)
        {
            ToolStripMenuItem scaleItem = new ToolStripMenuItem("1 : " + step.ToString());
            scaleItem.Tag = step;
            scaleItem.Click += OnScaleItemClicked;
            bottomDropDown.DropDown.Items.Add(scaleItem);
            // The stored exaggeration is truncated to int to find a matching step. The button text
            // then shows the exact value with two invariant-culture decimals, so 10.5 matches step
            // 10 and displays "1 : 10.50". If no step matches, the button text is left as it was.
            if ((int)preferenceOptions.NetworkViewScaleExaggeration == step)
                bottomDropDown.Text = "1 : " + preferenceOptions.NetworkViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
        }

        footerDropDown.DropDownItems.Clear();
        foreach (int step in gridSteps)
        {
            ToolStripMenuItem scaleItem = new ToolStripMenuItem("1 : " + step.ToString());
            scaleItem.Tag = step;
            scaleItem.Click += OnScaleItemClick;
            footerDropDown.DropDown.Items.Add(scaleItem);
            if ((int)preferenceOptions.ProfileViewScaleExaggeration == step)
                footerDropDown.Text = "1 : " + preferenceOptions.ProfileViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
        }

        lowerDropDown.DropDownItems.Clear();
        foreach (int step in gridSteps)
        {
            ToolStripMenuItem scaleItem = new ToolStripMenuItem("1 : " + step.ToString());
            scaleItem.Tag = step;
            scaleItem.Click += SetScaleFromMenu;
            lowerDropDown.DropDown.Items.Add(scaleItem);
            if ((int)preferenceOptions.SectionViewScaleExaggeration == step)
                lowerDropDown.Text = "1 : " + preferenceOptions.SectionViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
        }

        gridDropDown.DropDownItems.Clear();
        foreach (int step in gridSteps)
        {
            ToolStripMenuItem scaleItem = new ToolStripMenuItem("1 : " + step.ToString());
            scaleItem.Tag = step;
            scaleItem.Click += ZoomMenuItemClick;
            gridDropDown.DropDown.Items.Add(scaleItem);
            if ((int)preferenceOptions.AssemblyViewScaleExaggeration == step)
                gridDropDown.Text = "1 : " + preferenceOptions.AssemblyViewScaleExaggeration.ToString("F2", CultureInfo.InvariantCulture);
        }

        // Handlers are attached only after the menus and options are in place, so they do not fire
        // during the setup above.
        LoadDocumentItems();
        PlugDocumentTab();
        LargePreview.KeyDown += OnHighlightKeyDown;
        LargePreview.KeyUp += OnHighlightKeyUp;
        previewBox.MouseWheel += OnMouseWheelZoom;
        LargePreview.MouseWheel += OnCanvasMouseWheel;
        MediumPreview.MouseWheel += OnCanvasMouseWheel2;
        TinyPreview.MouseWheel += ZoomOnMouseWheel;
        cbLockSelection.CheckedChanged += ApplyDryRunSetting;
        cbShowNetworkView.CheckedChanged += OnPanelToggleChanged;
        cbShowSectionView.CheckedChanged += OnToggleSidePanel;
        autoUpdateCheck.CheckedChanged += OnCollapseToggled;
        cbGroupAlignmentEntities.SelectedIndexChanged += OnProfileComboChanged;
        cbFilterPipesAndStructures.SelectedIndexChanged += OnViewModeChanged;

        using (RegistryKey tipsKey = Registry.CurrentUser.OpenSubKey(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0"))
        {
            // showTips is overwritten only when both the key and the ShowTips value exist;
            // otherwise the field keeps its prior value.
            if (tipsKey != null && tipsKey.GetValue("ShowTips") != null)
                showTips = RegistryFlags.IsRegistryFlagSet("ShowTips", tipsKey);
        }

        if (showTips == true)
        {
            TipOfDayDialog tipDialog = new TipOfDayDialog(showTips);
            // The tip dialog is shown modeless, so the explorer stays usable while it is open.
            AcadApp.ShowModelessDialog(this, tipDialog, false);
        }

    }

    /// <summary>
    /// Saves in a fixed order: the entry collections are saved through SurfaceDescriber and each is
    /// cleared after saving, then the registry options are written, then events and transients are
    /// torn down.
    /// </summary>
    private void SaveSettingsOnClosing(object sender, FormClosingEventArgs e)
    {

        SurfaceDescriber.SaveEntries(new List<KeyValuePair<ObjectId, string>>());
        SurfaceDescriber.SaveEntries(SetNames);
        SetNames.Clear();
        SurfaceDescriber.SaveEntries(objectSets);
        objectSets.Clear();
        SurfaceDescriber.SaveEntries(GroupIndexes);
        GroupIndexes.Clear();
        preferenceOptions.SaveToRegistry(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0");
        if (preferenceOptions.LayoutIsPersistent == true)
            displayOptions.SaveDisplayOptions(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0");
        // Document events are unsubscribed before the transient graphics in drawingObjects are cleared.
        UnplugDocEvents();
        SurfaceDescriber.ClearTransients(drawingObjects);

        // The floating license is released only when the manager reports one is in use.
        if (LicenseManager.UseFloatingLicense == true)
        {
            LicenseManager.ReleaseFloatingLicense();
        };

    }

    /// <summary>
    /// Stops the four preview controls from reacting to Resize while the handlers are detached.
    /// </summary>
    private void OnDetachResizeHandlers(object sender, EventArgs e)
    {
        SetResizeHandlers(false);
    }

    /// <summary>
    /// Re-attaches the resize handlers and refreshes the selected tab once, because resize events
    /// raised while detached were not handled.
    /// </summary>
    private void OnAttachResizeHandlers(object sender, EventArgs e)
    {
        SetResizeHandlers(true);
        RefreshSelectedTab();
    }

    /// <summary>
    /// Attach and detach calls must stay paired. Attaching twice subscribes each handler twice, so
    /// every resize would run it twice.
    /// </summary>
    internal void SetResizeHandlers(bool attach)
    {

        if (attach == true)
        {
            TinyPreview.Resize += UpdateLastResult;
            previewBox.Resize += OnRedrawRequested2;
            LargePreview.Resize += OnRefreshRequested;
            MediumPreview.Resize += OnRedrawRequested;
        }

        else
        {
            TinyPreview.Resize -= UpdateLastResult;
            previewBox.Resize -= OnRedrawRequested2;
            LargePreview.Resize -= OnRefreshRequested;
            MediumPreview.Resize -= OnRedrawRequested;
        }

    }

    /// <summary>
    /// Shows the layout options dialog modally. OnTabChangedRefresh is removed from Activated
    /// during the dialog so that the form regaining focus does not trigger a refresh before the
    /// result is handled.
    /// </summary>
    private DialogResult ShowDisplayOptionsDialog(string title, ref DisplayOptions options, bool reload, bool isProcessing, ListView LV, string CC)
    {

        LayoutOptionsForm optionsDialog = default;
        DialogResult Result = default;
        Activated -= OnTabChangedRefresh;
        optionsDialog = new LayoutOptionsForm(options, DefaultFont, title, preferenceOptions.EditableValueHighlightColor, entries, accentColor, isProcessing, "", false);
        Result = AcadApp.ShowModalDialog(Handle, optionsDialog, false);
        Activated += OnTabChangedRefresh;
        if (Result == DialogResult.OK)
        {
            // On OK, the caller's options are replaced with DeepCopy of the dialog's options. When
            // reload is true, numeric options and view state are rebuilt and LV and CC are passed
            // to RefreshView. In every other case, including cancel, only the selected tab is
            // refreshed.
            options = optionsDialog.displayOptions.DeepCopy();
            if (reload == true)
            {
                LoadNumericOptions();
                ResetViewState(true);
                RefreshView(LV, CC);
            }

            else
            {
                RefreshSelectedTab();
            }
        }

        else
        {
            RefreshSelectedTab();
        }

        return Result;
    }

    /// <summary>
    /// Maps the selected tab to its list view and returns the single selected name in it. Both
    /// outputs are reset first, so an unmatched tab yields a null list and an empty string.
    /// </summary>
    private void ResolveActiveTabList(ref ListView LV, ref string listViewItemText)
    {

        LV = null;
        listViewItemText = "";
        if (mainTabs.SelectedTab == blocksTab)
            LV = lvAlignments;
        if (mainTabs.SelectedTab == layersTab)
            LV = lvSurfaces;
        if (mainTabs.SelectedTab == gridTab)
            LV = lvAssemblies;
        if (mainTabs.SelectedTab == tablesTab)
            LV = lvPipeNetworks;
        if (mainTabs.SelectedTab == sampleLinesTab)
            LV = lvSampleLineGroups;
        if (mainTabs.SelectedTab == filesTab)
            LV = lvCorridors;
        if (mainTabs.SelectedTab == textTab)
            LV = lvPointGroups;
        if (mainTabs.SelectedTab == projectTab)
            LV = lvBlockTableRecords;
        if (mainTabs.SelectedTab == objectSetTab)
            LV = lvObjectSets;
        if (LV != null)
            listViewItemText = GetSingleSelectedName(LV);

    }

    /// <summary>
    /// The active list and selected name are captured before the dialog opens so that RefreshView
    /// can restore them after the options change.
    /// </summary>
    private DialogResult ShowPreferencesDialog(string selectedTab, ref PreferenceOptions options)
    {

        ListView LV = null;
        string CC = "";
        PreferencesForm preferencesDialog = default;
        DialogResult Result = default;
        ResolveActiveTabList(ref LV, ref CC);
        Activated -= OnTabChangedRefresh;
        preferencesDialog = new PreferencesForm(options);
        preferencesDialog.SelectedTab = selectedTab;
        preferencesDialog.ExaggerationChoices = gridSteps;
        Result = AcadApp.ShowModalDialog(Handle, preferencesDialog, false);
        Activated += OnTabChangedRefresh;
        if (Result == DialogResult.OK)
        {
            // On OK, the whole preference object is replaced by the dialog's clone and the view is
            // rebuilt from it.
            options = preferencesDialog.preferences.Clone();
            ApplyViewOptions();
            LoadNumericOptions();
            ResetViewState(true);
            RefreshView(LV, CC);
        }

        else
        {
            // On cancel, every edit is dropped except DefaultTabName, which is still carried back
            // from the dialog.
            options.DefaultTabName = preferencesDialog.preferences.DefaultTabName;
            RefreshSelectedTab();
        }

        return Result;
    }

    private void OnResetOptions(object sender, EventArgs e)
    {
        // Acquires the license, then refreshes with no list view and an empty name, so no
        // selection is restored.
        LicenseManager.AcquireLicense();
        RefreshView((ListView)null, "");
    }

    private void OnExitClick(object sender, EventArgs e)
    {
        Close();
    }

    private void OnShowAboutDialog(object sender, EventArgs e)
    {

        ListView LV = default;
        string CC = default;
        // Follows the same capture, dialog, reset and refresh pattern as ShowPreferencesDialog.
        // The view is rebuilt whether or not the About dialog changed anything.
        LicenseManager.AcquireLicense();
        LV = null;
        CC = "";
        ResolveActiveTabList(ref LV, ref CC);
        AboutDialog aboutDialog = new AboutDialog();
        AcadApp.ShowModalDialog(Handle, aboutDialog, false);
        ResetViewState(true);
        RefreshView(LV, CC);

    }

    #endregion

}
