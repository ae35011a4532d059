/*
 * Runs a tabbed preferences dialog over a copy of a PreferenceOptions object. The constructor
 * stores options.Clone() in preferences. Load then sets the window texts, picks the starting tab,
 * fills the four exaggeration combos from ExaggerationChoices and binds the report-increment
 * combo. After that, LoadFromOptions pushes every setting into a control. While the dialog is
 * open, colours live only in button BackColor, flags in CheckBox.Checked, and numbers in
 * NumericUpDown values and combo text; UpdateOptions, called from the OK click, copies them all
 * back. Restore Defaults and tab changes write to preferences earlier, and ExaggerationChoices
 * must be assigned before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;
using SC = System.Convert;

internal sealed partial class PreferencesForm : Form
{
    /// <summary>
    /// Name of the tab page to show first. Load passes it to TabControl.SelectTab(String), which
    /// matches a TabPage's Name, such as "tabGeneral" or "tabAlignments", not its caption, such as
    /// "Profile View".
    /// </summary>
    private String selectedTab;

    /// <summary>
    /// Integer exaggeration factors offered in all four vertical-exaggeration combo boxes. Load
    /// enumerates this array without a null check, so it must be assigned before the form is shown
    /// or Load throws.
    /// </summary>
    private Int32[] exaggerationChoices;

    /// <summary>
    /// Read only in Load, so a caller can overwrite the "tabGeneral" default from the constructor
    /// at any point before the form is shown.
    /// </summary>
    internal String SelectedTab
    {
        get { return this.selectedTab; }
        set { this.selectedTab = value; }
    }

    internal Int32[] ExaggerationChoices
    {
        get { return this.exaggerationChoices; }
        set { this.exaggerationChoices = value; }
    }

    /// <summary>
    /// Working options that every control and handler reads from and writes to. The instance
    /// created by this initializer is replaced in the constructor by the value returned from
    /// options.Clone().
    /// </summary>
    internal PreferenceOptions preferences = new PreferenceOptions();

    /// <summary>
    /// Throws NullReferenceException when options is null, because Clone is called on it before
    /// anything else runs.
    /// </summary>
    internal PreferencesForm(PreferenceOptions options)
    {
        // Cloning happens before InitializeComponent and the controls are filled only later, in
        // Load. The form's code writes to this cloned object and never to the options argument.
        this.preferences = options.Clone();

        this.InitializeComponent();

        this.SelectedTab = "tabGeneral";
    }

    /// <summary>
    /// btnOk has DialogResult.OK, so the form closes with that result right after this handler has
    /// copied the control values into preferences.
    /// </summary>
    private void OkButton_Click(Object sender, EventArgs e)
    {
        this.UpdateOptions();
    }

    /// <summary>
    /// Sets the final window title and label text, replacing the upper-case texts assigned in
    /// InitializeComponent. It is called from Load, after the designer code has created the
    /// controls.
    /// </summary>
    private void CreateControls()
    {
        this.Text = "ProjectExplorer for AutoCAD Civil 3D | Preferences";

        this.lbContextualHighlightColor.Text = "Viewport Contextual Highlight Color";
    }

    /// <summary>
    /// The order of steps matters. The tab is chosen first, the exaggeration and report-increment
    /// combos get their items and binding next, and LoadFromOptions runs last, so SelectedValue and
    /// the combo texts have items to match.
    /// </summary>
    private void PreferencesForm_Load(Object sender, EventArgs e)
    {
        this.CreateControls();

        // SelectTab(String) throws when SelectedTab is null or names no tab page, and the catch
        // then falls back to index 0, the General tab. A successful switch raises
        // SelectedIndexChanged, which records the tab's name in preferences.DefaultTabName.
        try
        {
            tabControlOptions.SelectTab(this.SelectedTab);
        }
        catch
        {
            tabControlOptions.SelectTab(0);
        }

        // Each combo is cleared before filling so repeated loads do not duplicate items. Every
        // Int32 is formatted with two decimals in the invariant culture, so 10 becomes "10.00",
        // the same format LoadFromOptions uses for the stored value.
        this.cbPvVerticalExaggeration.Items.Clear();
        Int32[] exaggerations = this.ExaggerationChoices;
        foreach (Int32 exaggeration in exaggerations)
        {
            this.cbPvVerticalExaggeration.Items.Add(exaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        }

        // The section, network and assembly combos get the same list in the same format. A change
        // to the format belongs in all four loops and in the matching LoadFromOptions lines.
        this.cbSvVerticalExaggeration.Items.Clear();
        exaggerations = this.ExaggerationChoices;
        foreach (Int32 exaggeration in exaggerations)
        {
            this.cbSvVerticalExaggeration.Items.Add(exaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        }

        this.cbNvVerticalExaggeration.Items.Clear();
        exaggerations = this.ExaggerationChoices;
        foreach (Int32 exaggeration in exaggerations)
        {
            this.cbNvVerticalExaggeration.Items.Add(exaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        }

        this.cbAvVerticalExaggeration.Items.Clear();
        exaggerations = this.ExaggerationChoices;
        foreach (Int32 exaggeration in exaggerations)
        {
            this.cbAvVerticalExaggeration.Items.Add(exaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        }

        // Maps each ReportIncrement key to its display phrase, and becomes the report-increment
        // combo's data source below.
        Dictionary<Int32, String> foo = new Dictionary<Int32, String>();

        // Only the Int32 keys of the returned dictionary are used. Each key is cast to
        // ReportIncrement and relabelled by FrequencyToString, so the names returned with the keys
        // are never displayed.
        Dictionary<Int32, String> enumeration = SurfaceDescriber.EnumToDictionary(ReportIncrement.Session);

        foreach (KeyValuePair<Int32, String> kvp in enumeration)
        {
            // Dictionary.Add throws on a duplicate key, but the keys come from another dictionary
            // and are therefore already distinct.
            foo.Add(kvp.Key, FrequencyToString((ReportIncrement)kvp.Key));
        }

        // A BindingSource over the dictionary exposes KeyValuePair items. DisplayMember "Value"
        // shows the phrase, and ValueMember "Key" makes SelectedValue the Int32 key that
        // LoadFromOptions sets and UpdateOptions reads.
        this.cbReportIncrement.DataSource = new BindingSource(foo, null);
        this.cbReportIncrement.DisplayMember = "Value";
        this.cbReportIncrement.ValueMember = "Key";

        // Runs last so every combo already has its items and binding before values are pushed into
        // it.
        this.LoadFromOptions();
    }

    /// <summary>
    /// Opens a modal colour picker seeded with inColor. On OK it paints colorButton with the choice
    /// and returns that colour. On any other result it returns inColor, so the caller's assignment
    /// back to the same button leaves the button as it was.
    /// </summary>
    private System.Drawing.Color CreateColorDialog(System.Drawing.Color inColor, Button colorButton)
    {
        ColorDialog MyDialog = new ColorDialog();

        MyDialog.Color = inColor;

        if (MyDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            colorButton.BackColor = MyDialog.Color;
            return MyDialog.Color;
        }

        return inColor;
    }

    /// <summary>
    /// Reset acts on the working preferences object itself, not only on the controls.
    /// LoadFromOptions then rewrites every control from the reset values, replacing any edits not
    /// yet copied by UpdateOptions.
    /// </summary>
    private void btnReset_Click(Object sender, EventArgs e)
    {
        this.preferences.Reset();

        this.LoadFromOptions();
    }

    /// <summary>
    /// Help is delegated to ListViewHelpers.OpenHelpPage, and the dialog stays open.
    /// </summary>
    private void btnHelp_Click(Object sender, EventArgs e)
    {
        ListViewHelpers.OpenHelpPage();
    }

    /// <summary>
    /// Copies every preference into its control: colours into button BackColor, flags into Checked,
    /// spacings and page sizes into NumericUpDown values, and exaggerations into combo text.
    /// UpdateOptions reads the same controls back, so a new setting needs a line in both methods.
    /// </summary>
    private void LoadFromOptions()
    {
        this.btnWarningHighlightColor.BackColor = this.preferences.WarningHighlightColor;
        this.btnEditableValueHighlightColor.BackColor = this.preferences.EditableValueHighlightColor;
        this.btnConstraintHighlightColor.BackColor = this.preferences.ConstraintHighlightColor;
        this.btnContextualHighlightColor.BackColor = this.preferences.ContextualHighlightColor;
        this.btnPvBackgroundColor.BackColor = this.preferences.ProfileViewBackgroundColor;
        this.btnPvAxisLineColor.BackColor = this.preferences.ProfileViewAxisLineColor;
        this.btnPvGridLinesColor.BackColor = this.preferences.ProfileViewGridLinesColor;
        this.btnPvPrimaryProfileColor.BackColor = this.preferences.ProfileViewPrimaryProfileColor;
        this.btnPvSecondaryProfileColor.BackColor = this.preferences.ProfileViewSecondaryProfileColor;
        this.btnPvProfileOrdinatesColor.BackColor = this.preferences.ProfileViewProfileOrdinatesColor;
        this.btnPvAlignmentOrdinatesColor.BackColor = this.preferences.ProfileViewAlignmentOrdinatesColor;
        this.btnPvHighlightSymbolColor.BackColor = this.preferences.ProfileViewHighlightSymbolColor;
        this.btnPvTickLinesColor.BackColor = this.preferences.ProfileViewTickLinesColor;
        this.btnPvTextColor.BackColor = this.preferences.ProfileViewTextColor;
        this.cbPvShowAxis.Checked = this.preferences.ProfileViewShowAxis;
        this.cbPvShowGrid.Checked = this.preferences.ProfileViewShowGrid;
        this.cbPvShowText.Checked = this.preferences.ProfileViewShowText;
        this.cbPvShowProfileOrds.Checked = this.preferences.ProfileViewShowProfileOrdinates;
        this.cbPvShowAlignmentOrds.Checked = this.preferences.ProfileViewShowAlignmentOrdinates;
        this.cbPvShowTicks.Checked = this.preferences.ProfileViewShowTicks;
        // Assigning NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to
        // Maximum, which is 1 to 1000 for every grid interval box. The stored Double is cast to
        // Decimal first.
        this.nmPvGridIntervalX.Value = (Decimal)this.preferences.ProfileViewGridSpacingHorizAxis;
        this.nmPvGridIntervalZ.Value = (Decimal)this.preferences.ProfileViewGridSpacingVertAxis;
        // Setting Text rather than SelectedIndex lets a stored factor that is not in
        // ExaggerationChoices still appear; 2.5 shows as "2.50" even when only whole numbers are
        // listed.
        this.cbPvVerticalExaggeration.Text = this.preferences.ProfileViewScaleExaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
        this.cbShowProfileView.Checked = this.preferences.ShowProfileView;
        this.btnNvBackgroundColor.BackColor = this.preferences.NetworkViewBackgroundColor;
        this.btnNvAxisLineColor.BackColor = this.preferences.NetworkViewAxisLineColor;
        this.btnNvGridLinesColor.BackColor = this.preferences.NetworkViewGridLinesColor;
        // The network view's primary and secondary part colours are held on the buttons named
        // PrimaryProfile and SecondaryProfile.
        this.btnNvPrimaryProfileColor.BackColor = this.preferences.NetworkViewPrimaryPartColor;
        this.btnNvSecondaryProfileColor.BackColor = this.preferences.NetworkViewSecondaryPartColor;
        this.btnNvPrimaryOrdinatesColor.BackColor = this.preferences.NetworkViewPrimaryOrdinatesColor;
        this.btnNvHighlightSymbolColor.BackColor = this.preferences.NetworkViewHighlightSymbolColor;
        this.btnNvTickLinesColor.BackColor = this.preferences.NetworkViewTickLinesColor;
        this.btnNvTextColor.BackColor = this.preferences.NetworkViewTextColor;
        this.cbNvShowAxis.Checked = this.preferences.NetworkViewShowAxis;
        this.cbNvShowGrid.Checked = this.preferences.NetworkViewShowGrid;
        this.cbNvShowText.Checked = this.preferences.NetworkViewShowText;
        this.cbNvShowOrds.Checked = this.preferences.NetworkViewShowOrdinates;
        this.cbNvShowTicks.Checked = this.preferences.NetworkViewShowTicks;
        this.nmNvGridIntervalX.Value = (Decimal)this.preferences.NetworkViewGridSpacingHorizAxis;
        this.nmNvGridIntervalZ.Value = (Decimal)this.preferences.NetworkViewGridSpacingVertAxis;
        this.cbNvVerticalExaggeration.Text = this.preferences.NetworkViewScaleExaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
        this.cbShowNetworkView.Checked = this.preferences.ShowNetworkView;
        this.cbLockNetworkView.Checked = this.preferences.LockNetworkView;
        this.btnSvBackgroundColor.BackColor = this.preferences.SectionViewBackgroundColor;
        this.btnSvPrimarySectionColor.BackColor = this.preferences.SectionViewPrimarySectionColor;
        this.btnSvSecondarySectionColor.BackColor = this.preferences.SectionViewSecondarySectionColor;
        this.btnSvGridLinesColor.BackColor = this.preferences.SectionViewGridLinesColor;
        this.btnSvAxisLineColor.BackColor = this.preferences.SectionViewAxisLineColor;
        this.btnSvPrimaryOrdinatesColor.BackColor = this.preferences.SectionViewPrimaryOrdinatesColor;
        this.btnSvHighlightSymbolColor.BackColor = this.preferences.SectionViewHighlightSymbolColor;
        this.btnSvTickLinesColor.BackColor = this.preferences.SectionViewTickLinesColor;
        this.btnSvTextColor.BackColor = this.preferences.SectionViewTextColor;
        this.cbSvShowAxis.Checked = this.preferences.SectionViewShowAxis;
        this.cbSvShowGrid.Checked = this.preferences.SectionViewShowGrid;
        this.cbSvShowText.Checked = this.preferences.SectionViewShowText;
        this.cbSvShowOrds.Checked = this.preferences.SectionViewShowOrdinates;
        this.cbSvShowTicks.Checked = this.preferences.SectionViewShowTicks;
        this.nmSvGridIntervalX.Value = (Decimal)this.preferences.SectionViewGridSpacingHorizAxis;
        this.nmSvGridIntervalZ.Value = (Decimal)this.preferences.SectionViewGridSpacingVertAxis;
        this.cbSvVerticalExaggeration.Text = this.preferences.SectionViewScaleExaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
        this.cbShowSectionView.Checked = this.preferences.ShowSectionView;
        this.btnAvBackgroundColor.BackColor = this.preferences.AssemblyViewBackgroundColor;
        // The assembly view's sub-assembly colours are held on the buttons named PrimarySection
        // and SecondarySection.
        this.btnAvPrimarySectionColor.BackColor = this.preferences.AssemblyViewPrimarySubAssemblyColor;
        this.btnAvSecondarySectionColor.BackColor = this.preferences.AssemblyViewSecondarySubAssemblyColor;
        this.btnAvGridLinesColor.BackColor = this.preferences.AssemblyViewGridLinesColor;
        this.btnAvAxisLineColor.BackColor = this.preferences.AssemblyViewAxisLineColor;
        this.btnAvPrimaryOrdinatesColor.BackColor = this.preferences.AssemblyViewPrimaryOrdinatesColor;
        this.btnAvHighlightSymbolColor.BackColor = this.preferences.AssemblyViewHighlightSymbolColor;
        this.btnAvTickLinesColor.BackColor = this.preferences.AssemblyViewTickLinesColor;
        this.btnAvTextColor.BackColor = this.preferences.AssemblyViewTextColor;
        this.cbAvShowAxis.Checked = this.preferences.AssemblyViewShowAxis;
        this.cbAvShowGrid.Checked = this.preferences.AssemblyViewShowGrid;
        this.cbAvShowText.Checked = this.preferences.AssemblyViewShowText;
        this.cbAvShowOrds.Checked = this.preferences.AssemblyViewShowOrdinates;
        this.cbAvShowTicks.Checked = this.preferences.AssemblyViewShowTicks;
        this.nmAvGridIntervalX.Value = (Decimal)this.preferences.AssemblyViewGridSpacingHorizAxis;
        this.nmAvGridIntervalZ.Value = (Decimal)this.preferences.AssemblyViewGridSpacingVertAxis;
        this.cbAvVerticalExaggeration.Text = this.preferences.AssemblyViewScaleExaggeration.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
        this.cbIgnoreUnreferencedBlocks.Checked = this.preferences.IgnoreUnreferencedBlocks;
        this.cbIgnoreAnonymousBlocks.Checked = this.preferences.IgnoreAnonymousBlocks;
        this.cbAutoResizeColumns.Checked = this.preferences.AutoResizeColumns;
        this.cbShowGridLines.Checked = this.preferences.ShowGridLines;
        this.cbCategoryLabels.Checked = this.preferences.CategoryLabels;
        this.cbPersistentLayout.Checked = this.preferences.LayoutIsPersistent;
        // SelectedValue is matched against the bound Int32 keys, so IncrementReportVersionBy has
        // to equal one of them for an item to be selected.
        this.cbReportIncrement.SelectedValue = this.preferences.IncrementReportVersionBy;
        this.cbUnderlineFont.Checked = this.preferences.UnderlineEditableValues;
        this.cbBoldViolations.Checked = this.preferences.ViolationsInBold;
        // Page sizes have to lie within 10 to 32766, the Minimum and Maximum set on both page-size
        // boxes, or these assignments throw.
        this.nmPointsPerPage.Value = (Decimal)this.preferences.PointGroupPointsPerPage;
        this.nmTrianglesPerPage.Value = (Decimal)this.preferences.SurfaceTrianglesPerPage;
    }

    /// <summary>
    /// Reads every control back into preferences, mirroring LoadFromOptions line for line. It runs
    /// only from the OK click, so colour, checkbox, number and combo edits stay in the controls
    /// until then.
    /// </summary>
    private void UpdateOptions()
    {
        this.preferences.ProfileViewBackgroundColor = this.btnPvBackgroundColor.BackColor;
        this.preferences.ProfileViewAxisLineColor = this.btnPvAxisLineColor.BackColor;
        this.preferences.ProfileViewGridLinesColor = this.btnPvGridLinesColor.BackColor;
        this.preferences.ProfileViewPrimaryProfileColor = this.btnPvPrimaryProfileColor.BackColor;
        this.preferences.ProfileViewSecondaryProfileColor = this.btnPvSecondaryProfileColor.BackColor;
        this.preferences.ProfileViewProfileOrdinatesColor = this.btnPvProfileOrdinatesColor.BackColor;
        this.preferences.ProfileViewAlignmentOrdinatesColor = this.btnPvAlignmentOrdinatesColor.BackColor;
        this.preferences.ProfileViewHighlightSymbolColor = this.btnPvHighlightSymbolColor.BackColor;
        this.preferences.ProfileViewTickLinesColor = this.btnPvTickLinesColor.BackColor;
        this.preferences.ProfileViewTextColor = this.btnPvTextColor.BackColor;
        this.preferences.ProfileViewShowAxis = this.cbPvShowAxis.Checked;
        this.preferences.ProfileViewShowGrid = this.cbPvShowGrid.Checked;
        this.preferences.ProfileViewShowText = this.cbPvShowText.Checked;
        this.preferences.ProfileViewShowProfileOrdinates = this.cbPvShowProfileOrds.Checked;
        this.preferences.ProfileViewShowAlignmentOrdinates = this.cbPvShowAlignmentOrds.Checked;
        this.preferences.ProfileViewShowTicks = this.cbPvShowTicks.Checked;
        // The explicit casts turn each NumericUpDown's Decimal back into the Double that the
        // spacing options hold.
        this.preferences.ProfileViewGridSpacingHorizAxis = (Double)this.nmPvGridIntervalX.Value;
        this.preferences.ProfileViewGridSpacingVertAxis = (Double)this.nmPvGridIntervalZ.Value;
        this.preferences.ProfileViewScaleExaggeration = SC.ToDouble(this.cbPvVerticalExaggeration.Text, System.Globalization.CultureInfo.InvariantCulture);
        this.preferences.ShowProfileView = this.cbShowProfileView.Checked;
        this.preferences.NetworkViewBackgroundColor = this.btnNvBackgroundColor.BackColor;
        this.preferences.NetworkViewAxisLineColor = this.btnNvAxisLineColor.BackColor;
        this.preferences.NetworkViewGridLinesColor = this.btnNvGridLinesColor.BackColor;
        this.preferences.NetworkViewPrimaryPartColor = this.btnNvPrimaryProfileColor.BackColor;
        this.preferences.NetworkViewSecondaryPartColor = this.btnNvSecondaryProfileColor.BackColor;
        this.preferences.NetworkViewPrimaryOrdinatesColor = this.btnNvPrimaryOrdinatesColor.BackColor;
        this.preferences.NetworkViewHighlightSymbolColor = this.btnNvHighlightSymbolColor.BackColor;
        this.preferences.NetworkViewTickLinesColor = this.btnNvTickLinesColor.BackColor;
        this.preferences.NetworkViewTextColor = this.btnNvTextColor.BackColor;
        this.preferences.NetworkViewShowAxis = this.cbNvShowAxis.Checked;
        this.preferences.NetworkViewShowGrid = this.cbNvShowGrid.Checked;
        this.preferences.NetworkViewShowText = this.cbNvShowText.Checked;
        this.preferences.NetworkViewShowOrdinates = this.cbNvShowOrds.Checked;
        this.preferences.NetworkViewShowTicks = this.cbNvShowTicks.Checked;
        this.preferences.NetworkViewGridSpacingHorizAxis = (Double)this.nmNvGridIntervalX.Value;
        this.preferences.NetworkViewGridSpacingVertAxis = (Double)this.nmNvGridIntervalZ.Value;
        this.preferences.NetworkViewScaleExaggeration = SC.ToDouble(this.cbNvVerticalExaggeration.Text, System.Globalization.CultureInfo.InvariantCulture);
        this.preferences.ShowNetworkView = this.cbShowNetworkView.Checked;
        this.preferences.LockNetworkView = this.cbLockNetworkView.Checked;
        this.preferences.SectionViewBackgroundColor = this.btnSvBackgroundColor.BackColor;
        this.preferences.SectionViewPrimarySectionColor = this.btnSvPrimarySectionColor.BackColor;
        this.preferences.SectionViewSecondarySectionColor = this.btnSvSecondarySectionColor.BackColor;
        this.preferences.SectionViewGridLinesColor = this.btnSvGridLinesColor.BackColor;
        this.preferences.SectionViewAxisLineColor = this.btnSvAxisLineColor.BackColor;
        this.preferences.SectionViewPrimaryOrdinatesColor = this.btnSvPrimaryOrdinatesColor.BackColor;
        this.preferences.SectionViewHighlightSymbolColor = this.btnSvHighlightSymbolColor.BackColor;
        this.preferences.SectionViewTickLinesColor = this.btnSvTickLinesColor.BackColor;
        this.preferences.SectionViewTextColor = this.btnSvTextColor.BackColor;
        this.preferences.SectionViewShowAxis = this.cbSvShowAxis.Checked;
        this.preferences.SectionViewShowGrid = this.cbSvShowGrid.Checked;
        this.preferences.SectionViewShowText = this.cbSvShowText.Checked;
        this.preferences.SectionViewShowOrdinates = this.cbSvShowOrds.Checked;
        this.preferences.SectionViewShowTicks = this.cbSvShowTicks.Checked;
        this.preferences.SectionViewGridSpacingHorizAxis = (Double)this.nmSvGridIntervalX.Value;
        this.preferences.SectionViewGridSpacingVertAxis = (Double)this.nmSvGridIntervalZ.Value;
        this.preferences.SectionViewScaleExaggeration = SC.ToDouble(this.cbSvVerticalExaggeration.Text, System.Globalization.CultureInfo.InvariantCulture);
        this.preferences.ShowSectionView = this.cbShowSectionView.Checked;
        this.preferences.AssemblyViewBackgroundColor = this.btnAvBackgroundColor.BackColor;
        this.preferences.AssemblyViewPrimarySubAssemblyColor = this.btnAvPrimarySectionColor.BackColor;
        this.preferences.AssemblyViewSecondarySubAssemblyColor = this.btnAvSecondarySectionColor.BackColor;
        this.preferences.AssemblyViewGridLinesColor = this.btnAvGridLinesColor.BackColor;
        this.preferences.AssemblyViewAxisLineColor = this.btnAvAxisLineColor.BackColor;
        this.preferences.AssemblyViewPrimaryOrdinatesColor = this.btnAvPrimaryOrdinatesColor.BackColor;
        this.preferences.AssemblyViewHighlightSymbolColor = this.btnAvHighlightSymbolColor.BackColor;
        this.preferences.AssemblyViewTickLinesColor = this.btnAvTickLinesColor.BackColor;
        this.preferences.AssemblyViewTextColor = this.btnAvTextColor.BackColor;
        this.preferences.AssemblyViewShowAxis = this.cbAvShowAxis.Checked;
        this.preferences.AssemblyViewShowGrid = this.cbAvShowGrid.Checked;
        this.preferences.AssemblyViewShowText = this.cbAvShowText.Checked;
        this.preferences.AssemblyViewShowOrdinates = this.cbAvShowOrds.Checked;
        this.preferences.AssemblyViewShowTicks = this.cbAvShowTicks.Checked;
        this.preferences.AssemblyViewGridSpacingHorizAxis = (Double)this.nmAvGridIntervalX.Value;
        this.preferences.AssemblyViewGridSpacingVertAxis = (Double)this.nmAvGridIntervalZ.Value;
        this.preferences.AssemblyViewScaleExaggeration = SC.ToDouble(this.cbAvVerticalExaggeration.Text, System.Globalization.CultureInfo.InvariantCulture);
        this.preferences.IgnoreUnreferencedBlocks = this.cbIgnoreUnreferencedBlocks.Checked;
        this.preferences.IgnoreAnonymousBlocks = this.cbIgnoreAnonymousBlocks.Checked;
        this.preferences.AutoResizeColumns = this.cbAutoResizeColumns.Checked;
        this.preferences.ShowGridLines = this.cbShowGridLines.Checked;
        this.preferences.CategoryLabels = this.cbCategoryLabels.Checked;
        this.preferences.LayoutIsPersistent = this.cbPersistentLayout.Checked;
        // The cast unboxes SelectedValue, which holds an Int32 key only while an item is selected.
        // It depends on Load's binding and on LoadFromOptions having selected a key.
        this.preferences.IncrementReportVersionBy = (Int32)this.cbReportIncrement.SelectedValue;
        this.preferences.UnderlineEditableValues = this.cbUnderlineFont.Checked;
        this.preferences.ViolationsInBold = this.cbBoldViolations.Checked;
        this.preferences.WarningHighlightColor = this.btnWarningHighlightColor.BackColor;
        this.preferences.EditableValueHighlightColor = this.btnEditableValueHighlightColor.BackColor;
        this.preferences.ConstraintHighlightColor = this.btnConstraintHighlightColor.BackColor;
        this.preferences.ContextualHighlightColor = this.btnContextualHighlightColor.BackColor;
        // Decimal-to-Int32 casts truncate toward zero, so a value of 150.7 would be stored as 150.
        this.preferences.PointGroupPointsPerPage = (Int32)this.nmPointsPerPage.Value;
        this.preferences.SurfaceTrianglesPerPage = (Int32)this.nmTrianglesPerPage.Value;
    }

    /// <summary>
    /// Maps a report increment to the phrase shown in cbReportIncrement. Only Day, Week, Month and
    /// Year have their own text. Session and any other value fall to the default, so
    /// (ReportIncrement)99 also reads "Each AutoCAD Session".
    /// </summary>
    private static String FrequencyToString(ReportIncrement frequency)
    {
        switch (frequency)
        {
            case ReportIncrement.Day:
                return "Each Day";
            case ReportIncrement.Week:
                return "Each Week";
            case ReportIncrement.Month:
                return "Each Month";
            case ReportIncrement.Year:
                return "Each Year";
            default:
                return "Each AutoCAD Session";
        }
    }

    /// <summary>
    /// Every colour handler follows this pattern: the button's own BackColor seeds the dialog and
    /// receives the result, so the button is both the swatch and the pending value.
    /// </summary>
    private void BtnWarningHighlightColor_Click(object sender, EventArgs e)
    {
        this.btnWarningHighlightColor.BackColor = this.CreateColorDialog(this.btnWarningHighlightColor.BackColor, this.btnWarningHighlightColor);
    }

    /// <summary>
    /// Pending viewport contextual highlight colour, copied to ContextualHighlightColor only in
    /// UpdateOptions.
    /// </summary>
    private void BtnContextualHighlightColor_Click(object sender, EventArgs e)
    {
        this.btnContextualHighlightColor.BackColor = this.CreateColorDialog(this.btnContextualHighlightColor.BackColor, this.btnContextualHighlightColor);
    }

    private void BtnConstraintHighlightColor_Click(object sender, EventArgs e)
    {
        this.btnConstraintHighlightColor.BackColor = this.CreateColorDialog(this.btnConstraintHighlightColor.BackColor, this.btnConstraintHighlightColor);
    }

    private void BtnEditableValueHighlightColor_Click(object sender, EventArgs e)
    {
        this.btnEditableValueHighlightColor.BackColor = this.CreateColorDialog(this.btnEditableValueHighlightColor.BackColor, this.btnEditableValueHighlightColor);
    }

    /// <summary>
    /// Wired only to nmPointsPerPage's KeyDown; nmTrianglesPerPage has an identical handler of its
    /// own. Setting SuppressKeyPress also sets Handled and keeps the Enter character from reaching
    /// the control.
    /// </summary>
    private void NmPageSize_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// After Enter is released, this focuses the box and selects its whole text, so typing a new
    /// number replaces the old one instead of appending to it.
    /// </summary>
    private void NmPointsPerPage_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmPointsPerPage.Select();
            this.nmPointsPerPage.Select(0, this.nmPointsPerPage.Text.Length);
        }
    }

    /// <summary>
    /// Same select-all on Enter as the points box, applied to the triangles-per-page box.
    /// </summary>
    private void NmTrianglesPerPage_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmTrianglesPerPage.Select();
            this.nmTrianglesPerPage.Select(0, this.nmTrianglesPerPage.Text.Length);
        }
    }

    private void NmTrianglesPerPage_KeyDown(object sender, KeyEventArgs e)
    {
        //  Prevent the OK button from being triggered
        //
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// Profile view colour buttons. Each handler edits only its own button's BackColor, which
    /// UpdateOptions copies to the matching ProfileView property.
    /// </summary>
    private void BtnPvBackgroundColor_Click(object sender, EventArgs e)
    {
        this.btnPvBackgroundColor.BackColor = this.CreateColorDialog(this.btnPvBackgroundColor.BackColor, this.btnPvBackgroundColor);
    }

    private void BtnPvPrimaryProfileColor_Click(object sender, EventArgs e)
    {
        this.btnPvPrimaryProfileColor.BackColor = this.CreateColorDialog(this.btnPvPrimaryProfileColor.BackColor, this.btnPvPrimaryProfileColor);
    }

    private void BtnPvProfileOrdinatesColor_Click(object sender, EventArgs e)
    {
        this.btnPvProfileOrdinatesColor.BackColor = this.CreateColorDialog(this.btnPvProfileOrdinatesColor.BackColor, this.btnPvProfileOrdinatesColor);
    }

    private void BtnPvSecondaryProfileColor_Click(object sender, EventArgs e)
    {
        this.btnPvSecondaryProfileColor.BackColor = this.CreateColorDialog(this.btnPvSecondaryProfileColor.BackColor, this.btnPvSecondaryProfileColor);
    }

    private void BtnPvGridLinesColor_Click(object sender, EventArgs e)
    {
        this.btnPvGridLinesColor.BackColor = this.CreateColorDialog(this.btnPvGridLinesColor.BackColor, this.btnPvGridLinesColor);
    }

    private void BtnPvAxisLineColor_Click(object sender, EventArgs e)
    {
        this.btnPvAxisLineColor.BackColor = this.CreateColorDialog(this.btnPvAxisLineColor.BackColor, this.btnPvAxisLineColor);
    }

    private void BtnPvHighlightSymbolColor_Click(object sender, EventArgs e)
    {
        this.btnPvHighlightSymbolColor.BackColor = this.CreateColorDialog(this.btnPvHighlightSymbolColor.BackColor, this.btnPvHighlightSymbolColor);
    }

    private void BtnPvTickLinesColor_Click(object sender, EventArgs e)
    {
        this.btnPvTickLinesColor.BackColor = this.CreateColorDialog(this.btnPvTickLinesColor.BackColor, this.btnPvTickLinesColor);
    }

    private void BtnPvTextColor_Click(object sender, EventArgs e)
    {
        this.btnPvTextColor.BackColor = this.CreateColorDialog(this.btnPvTextColor.BackColor, this.btnPvTextColor);
    }

    /// <summary>
    /// Section view handlers mirror the profile ones, and their values reach the SectionView
    /// properties only in UpdateOptions.
    /// </summary>
    private void BtnSvBackgroundColor_Click(object sender, EventArgs e)
    {
        this.btnSvBackgroundColor.BackColor = this.CreateColorDialog(this.btnSvBackgroundColor.BackColor, this.btnSvBackgroundColor);
    }

    private void BtnSvPrimarySectionColor_Click(object sender, EventArgs e)
    {
        this.btnSvPrimarySectionColor.BackColor = this.CreateColorDialog(this.btnSvPrimarySectionColor.BackColor, this.btnSvPrimarySectionColor);
    }

    private void BtnSvPrimaryOrdinatesColor_Click(object sender, EventArgs e)
    {
        this.btnSvPrimaryOrdinatesColor.BackColor = this.CreateColorDialog(this.btnSvPrimaryOrdinatesColor.BackColor, this.btnSvPrimaryOrdinatesColor);
    }

    private void BtnSvSecondarySectionColor_Click(object sender, EventArgs e)
    {
        this.btnSvSecondarySectionColor.BackColor = this.CreateColorDialog(this.btnSvSecondarySectionColor.BackColor, this.btnSvSecondarySectionColor);
    }

    private void BtnSvGridLinesColor_Click(object sender, EventArgs e)
    {
        this.btnSvGridLinesColor.BackColor = this.CreateColorDialog(this.btnSvGridLinesColor.BackColor, this.btnSvGridLinesColor);
    }

    private void BtnSvAxisLineColor_Click(object sender, EventArgs e)
    {
        this.btnSvAxisLineColor.BackColor = this.CreateColorDialog(this.btnSvAxisLineColor.BackColor, this.btnSvAxisLineColor);
    }

    private void BtnSvHighlightSymbolColor_Click(object sender, EventArgs e)
    {
        this.btnSvHighlightSymbolColor.BackColor = this.CreateColorDialog(this.btnSvHighlightSymbolColor.BackColor, this.btnSvHighlightSymbolColor);
    }

    private void BtnSvTickLinesColor_Click(object sender, EventArgs e)
    {
        this.btnSvTickLinesColor.BackColor = this.CreateColorDialog(this.btnSvTickLinesColor.BackColor, this.btnSvTickLinesColor);
    }

    private void BtnSvTextColor_Click(object sender, EventArgs e)
    {
        this.btnSvTextColor.BackColor = this.CreateColorDialog(this.btnSvTextColor.BackColor, this.btnSvTextColor);
    }

    private void BtnAvBackgroundColor_Click(object sender, EventArgs e)
    {
        this.btnAvBackgroundColor.BackColor = this.CreateColorDialog(this.btnAvBackgroundColor.BackColor, this.btnAvBackgroundColor);
    }

    /// <summary>
    /// This button holds AssemblyViewPrimarySubAssemblyColor, as LoadFromOptions and UpdateOptions
    /// map it.
    /// </summary>
    private void BtnAvPrimarySectionColor_Click(object sender, EventArgs e)
    {
        this.btnAvPrimarySectionColor.BackColor = this.CreateColorDialog(this.btnAvPrimarySectionColor.BackColor, this.btnAvPrimarySectionColor);
    }

    private void BtnAvPrimaryOrdinatesColor_Click(object sender, EventArgs e)
    {
        this.btnAvPrimaryOrdinatesColor.BackColor = this.CreateColorDialog(this.btnAvPrimaryOrdinatesColor.BackColor, this.btnAvPrimaryOrdinatesColor);
    }

    /// <summary>
    /// This button holds AssemblyViewSecondarySubAssemblyColor in the same two methods.
    /// </summary>
    private void BtnAvSecondarySectionColor_Click(object sender, EventArgs e)
    {
        this.btnAvSecondarySectionColor.BackColor = this.CreateColorDialog(this.btnAvSecondarySectionColor.BackColor, this.btnAvSecondarySectionColor);
    }

    private void BtnAvGridLinesColor_Click(object sender, EventArgs e)
    {
        this.btnAvGridLinesColor.BackColor = this.CreateColorDialog(this.btnAvGridLinesColor.BackColor, this.btnAvGridLinesColor);
    }

    private void BtnAvAxisLineColor_Click(object sender, EventArgs e)
    {
        this.btnAvAxisLineColor.BackColor = this.CreateColorDialog(this.btnAvAxisLineColor.BackColor, this.btnAvAxisLineColor);
    }

    private void BtnAvHighlightSymbolColor_Click(object sender, EventArgs e)
    {
        this.btnAvHighlightSymbolColor.BackColor = this.CreateColorDialog(this.btnAvHighlightSymbolColor.BackColor, this.btnAvHighlightSymbolColor);
    }

    private void BtnAvTickLinesColor_Click(object sender, EventArgs e)
    {
        this.btnAvTickLinesColor.BackColor = this.CreateColorDialog(this.btnAvTickLinesColor.BackColor, this.btnAvTickLinesColor);
    }

    private void BtnAvTextColor_Click(object sender, EventArgs e)
    {
        this.btnAvTextColor.BackColor = this.CreateColorDialog(this.btnAvTextColor.BackColor, this.btnAvTextColor);
    }

    private void BtnNvBackgroundColor_Click(object sender, EventArgs e)
    {
        this.btnNvBackgroundColor.BackColor = this.CreateColorDialog(this.btnNvBackgroundColor.BackColor, this.btnNvBackgroundColor);
    }

    /// <summary>
    /// This button holds NetworkViewPrimaryPartColor, following the mapping in LoadFromOptions and
    /// UpdateOptions.
    /// </summary>
    private void BtnNvPrimaryProfileColor_Click(object sender, EventArgs e)
    {
        this.btnNvPrimaryProfileColor.BackColor = this.CreateColorDialog(this.btnNvPrimaryProfileColor.BackColor, this.btnNvPrimaryProfileColor);
    }

    private void BtnNvPrimaryOrdinatesColor_Click(object sender, EventArgs e)
    {
        this.btnNvPrimaryOrdinatesColor.BackColor = this.CreateColorDialog(this.btnNvPrimaryOrdinatesColor.BackColor, this.btnNvPrimaryOrdinatesColor);
    }

    /// <summary>
    /// This button holds NetworkViewSecondaryPartColor, following the same mapping.
    /// </summary>
    private void BtnNvSecondaryProfileColor_Click(object sender, EventArgs e)
    {
        this.btnNvSecondaryProfileColor.BackColor = this.CreateColorDialog(this.btnNvSecondaryProfileColor.BackColor, this.btnNvSecondaryProfileColor);
    }

    private void BtnNvGridLinesColor_Click(object sender, EventArgs e)
    {
        this.btnNvGridLinesColor.BackColor = this.CreateColorDialog(this.btnNvGridLinesColor.BackColor, this.btnNvGridLinesColor);
    }

    private void BtnNvAxisLineColor_Click(object sender, EventArgs e)
    {
        this.btnNvAxisLineColor.BackColor = this.CreateColorDialog(this.btnNvAxisLineColor.BackColor, this.btnNvAxisLineColor);
    }

    private void BtnNvHighlightSymbolColor_Click(object sender, EventArgs e)
    {
        this.btnNvHighlightSymbolColor.BackColor = this.CreateColorDialog(this.btnNvHighlightSymbolColor.BackColor, this.btnNvHighlightSymbolColor);
    }

    private void BtnNvTickLinesColor_Click(object sender, EventArgs e)
    {
        this.btnNvTickLinesColor.BackColor = this.CreateColorDialog(this.btnNvTickLinesColor.BackColor, this.btnNvTickLinesColor);
    }

    private void BtnNvTextColor_Click(object sender, EventArgs e)
    {
        this.btnNvTextColor.BackColor = this.CreateColorDialog(this.btnNvTextColor.BackColor, this.btnNvTextColor);
    }

    /// <summary>
    /// Runs on every key release in the profile exaggeration box and enables OK only if the text
    /// parses as an invariant-culture Double with the Float and AllowThousands styles. "2.5" and
    /// "1,000" pass, while "" and "2.5x" fail. Group sizes are not checked, so "2,5" passes and is
    /// later read as 25. The parsed value is discarded, and UpdateOptions parses the text again.
    /// </summary>
    private void CbPvVerticalExaggeration_KeyUp(object sender, KeyEventArgs e)
    {
        Double result;
        Boolean parsed = Double.TryParse(this.cbPvVerticalExaggeration.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result);
        // OK's enabled state reflects only this box's text. A later key-up in another exaggeration
        // box sets it from that box alone, and picking an item with the mouse raises no KeyUp, so
        // it leaves the state unchanged.
        this.btnOk.Enabled = parsed;
    }

    /// <summary>
    /// Same parse check and OK toggle as the profile box, for the section view box.
    /// </summary>
    private void CbSvVerticalExaggeration_KeyUp(object sender, KeyEventArgs e)
    {
        Double result;
        Boolean parsed = Double.TryParse(this.cbSvVerticalExaggeration.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result);
        this.btnOk.Enabled = parsed;
    }

    /// <summary>
    /// Same parse check and OK toggle, for the pipe network view box.
    /// </summary>
    private void CbNvVerticalExaggeration_KeyUp(object sender, KeyEventArgs e)
    {
        Double result;
        Boolean parsed = Double.TryParse(this.cbNvVerticalExaggeration.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result);
        this.btnOk.Enabled = parsed;
    }

    /// <summary>
    /// Same parse check and OK toggle, for the assembly view box.
    /// </summary>
    private void CbAvVerticalExaggeration_KeyUp(object sender, KeyEventArgs e)
    {
        Double result;
        Boolean parsed = Double.TryParse(this.cbAvVerticalExaggeration.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result);
        this.btnOk.Enabled = parsed;
    }

    /// <summary>
    /// Writes the new tab's Name, such as "tabPipeNetworks", to preferences.DefaultTabName at once
    /// rather than in UpdateOptions, so it lands in the working copy whether or not OK is pressed.
    /// The stored value is in the form SelectTab(String) accepts in Load. The handler also fires
    /// during Load when SelectTab moves away from the first tab.
    /// </summary>
    private void tabControlOptions_SelectedIndexChanged(Object sender, EventArgs e)
    {
        this.preferences.DefaultTabName = tabControlOptions.SelectedTab.Name;
    }

    private void NmPointsPerPage_ValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Pending alignment ordinates colour for the profile view, copied to
    /// ProfileViewAlignmentOrdinatesColor in UpdateOptions.
    /// </summary>
    private void BtnPvAlignmentOrdinatesColor_Click(object sender, EventArgs e)
    {
        this.btnPvAlignmentOrdinatesColor.BackColor = this.CreateColorDialog(this.btnPvAlignmentOrdinatesColor.BackColor, this.btnPvAlignmentOrdinatesColor);
    }

    /// <summary>
    /// Each grid interval box repeats the page-size pair of handlers: KeyDown suppresses the Enter
    /// key press, and KeyUp then selects the box's whole text.
    /// </summary>
    private void NmPvGridIntervalX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// Select() focuses the control and Select(0, length) highlights all of its text; a box showing
    /// "25" ends with both characters selected.
    /// </summary>
    private void NmPvGridIntervalX_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmPvGridIntervalX.Select();
            this.nmPvGridIntervalX.Select(0, this.nmPvGridIntervalX.Text.Length);
        }
    }

    /// <summary>
    /// Z-interval counterpart of the profile view X handlers.
    /// </summary>
    private void NmPvGridIntervalZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmPvGridIntervalZ_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmPvGridIntervalZ.Select();
            this.nmPvGridIntervalZ.Select(0, this.nmPvGridIntervalZ.Text.Length);
        }
    }

    /// <summary>
    /// Assembly view X interval: Enter is suppressed here and its text is selected on key-up.
    /// </summary>
    private void NmAvGridIntervalX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmAvGridIntervalX_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmAvGridIntervalX.Select();
            this.nmAvGridIntervalX.Select(0, this.nmAvGridIntervalX.Text.Length);
        }
    }

    /// <summary>
    /// Assembly view Z interval, handled the same way.
    /// </summary>
    private void NmAvGridIntervalZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmAvGridIntervalZ_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmAvGridIntervalZ.Select();
            this.nmAvGridIntervalZ.Select(0, this.nmAvGridIntervalZ.Text.Length);
        }
    }

    /// <summary>
    /// Pipe network view X interval, handled the same way.
    /// </summary>
    private void NmNvGridIntervalX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmNvGridIntervalX_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmNvGridIntervalX.Select();
            this.nmNvGridIntervalX.Select(0, this.nmNvGridIntervalX.Text.Length);
        }
    }

    /// <summary>
    /// Pipe network view Z interval, handled the same way.
    /// </summary>
    private void NmNvGridIntervalZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmNvGridIntervalZ_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmNvGridIntervalZ.Select();
            this.nmNvGridIntervalZ.Select(0, this.nmNvGridIntervalZ.Text.Length);
        }
    }

    /// <summary>
    /// Section view X interval, handled the same way.
    /// </summary>
    private void NmSvGridIntervalX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void NmSvGridIntervalX_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmSvGridIntervalX.Select();
            this.nmSvGridIntervalX.Select(0, this.nmSvGridIntervalX.Text.Length);
        }
    }

    /// <summary>
    /// Section view Z interval, handled the same way.
    /// </summary>
    private void NmSvGridIntervalZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// Select-all on Enter release for the section view Z interval, completing the set of grid
    /// interval handlers.
    /// </summary>
    private void NmSvGridIntervalZ_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.nmSvGridIntervalZ.Select();
            this.nmSvGridIntervalZ.Select(0, this.nmSvGridIntervalZ.Text.Length);
        }
    }
}
