partial class PreferencesForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
        this.components = new System.ComponentModel.Container();
        this.imageList_16 = new System.Windows.Forms.ImageList(this.components);
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnReset = new System.Windows.Forms.Button();
        this.tabControlOptions = new System.Windows.Forms.TabControl();
        this.tabGeneral = new System.Windows.Forms.TabPage();
        this.gpReportVersionOptions = new System.Windows.Forms.GroupBox();
        this.lbReportIncrement = new System.Windows.Forms.Label();
        this.cbReportIncrement = new System.Windows.Forms.ComboBox();
        this.gbAutoCADBlockOptions = new System.Windows.Forms.GroupBox();
        this.cbIgnoreAnonymousBlocks = new System.Windows.Forms.CheckBox();
        this.cbIgnoreUnreferencedBlocks = new System.Windows.Forms.CheckBox();
        this.gbPagingOptions = new System.Windows.Forms.GroupBox();
        this.nmTrianglesPerPage = new System.Windows.Forms.NumericUpDown();
        this.nmPointsPerPage = new System.Windows.Forms.NumericUpDown();
        this.lbTrianglesPerPage = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.gbFontOptions = new System.Windows.Forms.GroupBox();
        this.lbContextualHighlightColor = new System.Windows.Forms.Label();
        this.btnContextualHighlightColor = new System.Windows.Forms.Button();
        this.cbBoldViolations = new System.Windows.Forms.CheckBox();
        this.cbUnderlineFont = new System.Windows.Forms.CheckBox();
        this.lblEditableValueHighlightColor = new System.Windows.Forms.Label();
        this.btnEditableValueHighlightColor = new System.Windows.Forms.Button();
        this.lbConstraintHighlightColor = new System.Windows.Forms.Label();
        this.btnConstraintHighlightColor = new System.Windows.Forms.Button();
        this.lbWarningHighlightColor = new System.Windows.Forms.Label();
        this.btnWarningHighlightColor = new System.Windows.Forms.Button();
        this.gbGeneralOptions = new System.Windows.Forms.GroupBox();
        this.cbPersistentLayout = new System.Windows.Forms.CheckBox();
        this.cbCategoryLabels = new System.Windows.Forms.CheckBox();
        this.cbAutoResizeColumns = new System.Windows.Forms.CheckBox();
        this.cbShowGridLines = new System.Windows.Forms.CheckBox();
        this.tabAlignments = new System.Windows.Forms.TabPage();
        this.gbProfileView = new System.Windows.Forms.GroupBox();
        this.btnPvAlignmentOrdinatesColor = new System.Windows.Forms.Button();
        this.lbPvAlignmentOrdinatesColor = new System.Windows.Forms.Label();
        this.cbPvShowAlignmentOrds = new System.Windows.Forms.CheckBox();
        this.cbShowProfileView = new System.Windows.Forms.CheckBox();
        this.cbPvVerticalExaggeration = new System.Windows.Forms.ComboBox();
        this.lbPvVerticalExaggeration = new System.Windows.Forms.Label();
        this.nmPvGridIntervalX = new System.Windows.Forms.NumericUpDown();
        this.nmPvGridIntervalZ = new System.Windows.Forms.NumericUpDown();
        this.lbPvGridIntervalX = new System.Windows.Forms.Label();
        this.lbPvGridIntervalZ = new System.Windows.Forms.Label();
        this.lbPvTextColor = new System.Windows.Forms.Label();
        this.cbPvShowGrid = new System.Windows.Forms.CheckBox();
        this.cbPvShowProfileOrds = new System.Windows.Forms.CheckBox();
        this.btnPvTextColor = new System.Windows.Forms.Button();
        this.cbPvShowTicks = new System.Windows.Forms.CheckBox();
        this.cbPvShowText = new System.Windows.Forms.CheckBox();
        this.cbPvShowAxis = new System.Windows.Forms.CheckBox();
        this.lbPvTickLinesColor = new System.Windows.Forms.Label();
        this.lbPvHighlightSymbolColor = new System.Windows.Forms.Label();
        this.btnPvBackgroundColor = new System.Windows.Forms.Button();
        this.btnPvPrimaryProfileColor = new System.Windows.Forms.Button();
        this.lbPvAxisLineColor = new System.Windows.Forms.Label();
        this.btnPvProfileOrdinatesColor = new System.Windows.Forms.Button();
        this.lbPvGridLinesColor = new System.Windows.Forms.Label();
        this.btnPvSecondaryProfileColor = new System.Windows.Forms.Button();
        this.lbPvSecondaryProfileColor = new System.Windows.Forms.Label();
        this.btnPvGridLinesColor = new System.Windows.Forms.Button();
        this.lbPvProfileOrdinatesColor = new System.Windows.Forms.Label();
        this.btnPvAxisLineColor = new System.Windows.Forms.Button();
        this.lbPvPrimaryProfileColor = new System.Windows.Forms.Label();
        this.btnPvTickLinesColor = new System.Windows.Forms.Button();
        this.lbPvBackgroundColor = new System.Windows.Forms.Label();
        this.btnPvHighlightSymbolColor = new System.Windows.Forms.Button();
        this.tabPipeNetworks = new System.Windows.Forms.TabPage();
        this.gbNetworkView = new System.Windows.Forms.GroupBox();
        this.cbLockNetworkView = new System.Windows.Forms.CheckBox();
        this.cbShowNetworkView = new System.Windows.Forms.CheckBox();
        this.cbNvVerticalExaggeration = new System.Windows.Forms.ComboBox();
        this.lbNvVerticalExaggeration = new System.Windows.Forms.Label();
        this.nmNvGridIntervalX = new System.Windows.Forms.NumericUpDown();
        this.nmNvGridIntervalZ = new System.Windows.Forms.NumericUpDown();
        this.lbNvGridIntervalX = new System.Windows.Forms.Label();
        this.lbNvGridIntervalZ = new System.Windows.Forms.Label();
        this.lbNvTextColor = new System.Windows.Forms.Label();
        this.cbNvShowGrid = new System.Windows.Forms.CheckBox();
        this.cbNvShowOrds = new System.Windows.Forms.CheckBox();
        this.btnNvTextColor = new System.Windows.Forms.Button();
        this.cbNvShowTicks = new System.Windows.Forms.CheckBox();
        this.cbNvShowText = new System.Windows.Forms.CheckBox();
        this.cbNvShowAxis = new System.Windows.Forms.CheckBox();
        this.lbNvTickLinesColor = new System.Windows.Forms.Label();
        this.lbNvHighlightSymbolColor = new System.Windows.Forms.Label();
        this.btnNvBackgroundColor = new System.Windows.Forms.Button();
        this.btnNvPrimaryProfileColor = new System.Windows.Forms.Button();
        this.lbNvAxisLineColor = new System.Windows.Forms.Label();
        this.btnNvPrimaryOrdinatesColor = new System.Windows.Forms.Button();
        this.lbNvGridLinesColor = new System.Windows.Forms.Label();
        this.btnNvSecondaryProfileColor = new System.Windows.Forms.Button();
        this.lbNvSecondaryProfileColor = new System.Windows.Forms.Label();
        this.btnNvGridLinesColor = new System.Windows.Forms.Button();
        this.lbNvPrimaryOrdinatesColor = new System.Windows.Forms.Label();
        this.btnNvAxisLineColor = new System.Windows.Forms.Button();
        this.lbNvPrimaryProfileColor = new System.Windows.Forms.Label();
        this.btnNvTickLinesColor = new System.Windows.Forms.Button();
        this.lbNvBackgroundColor = new System.Windows.Forms.Label();
        this.btnNvHighlightSymbolColor = new System.Windows.Forms.Button();
        this.btnHelp = new System.Windows.Forms.Button();
        this.tabAssemblies = new System.Windows.Forms.TabPage();
        this.gbAssemblyView = new System.Windows.Forms.GroupBox();
        this.cbAvVerticalExaggeration = new System.Windows.Forms.ComboBox();
        this.lbAvVerticalExaggeration = new System.Windows.Forms.Label();
        this.nmAvGridIntervalX = new System.Windows.Forms.NumericUpDown();
        this.nmAvGridIntervalZ = new System.Windows.Forms.NumericUpDown();
        this.lbAvGridIntervalX = new System.Windows.Forms.Label();
        this.lbAvGridIntervalZ = new System.Windows.Forms.Label();
        this.lbAvTextColor = new System.Windows.Forms.Label();
        this.cbAvShowGrid = new System.Windows.Forms.CheckBox();
        this.cbAvShowOrds = new System.Windows.Forms.CheckBox();
        this.btnAvTextColor = new System.Windows.Forms.Button();
        this.cbAvShowTicks = new System.Windows.Forms.CheckBox();
        this.cbAvShowText = new System.Windows.Forms.CheckBox();
        this.cbAvShowAxis = new System.Windows.Forms.CheckBox();
        this.lbAvTickLinesColor = new System.Windows.Forms.Label();
        this.lbAvHighlightSymbolColor = new System.Windows.Forms.Label();
        this.btnAvBackgroundColor = new System.Windows.Forms.Button();
        this.btnAvPrimarySectionColor = new System.Windows.Forms.Button();
        this.lbAvAxisLineColor = new System.Windows.Forms.Label();
        this.btnAvPrimaryOrdinatesColor = new System.Windows.Forms.Button();
        this.lbAvGridLinesColor = new System.Windows.Forms.Label();
        this.btnAvSecondarySectionColor = new System.Windows.Forms.Button();
        this.lbAvSecondarySectionColor = new System.Windows.Forms.Label();
        this.btnAvGridLinesColor = new System.Windows.Forms.Button();
        this.lbAvPrimaryOrdinatesColor = new System.Windows.Forms.Label();
        this.btnAvAxisLineColor = new System.Windows.Forms.Button();
        this.lbAvPrimarySectionColor = new System.Windows.Forms.Label();
        this.btnAvTickLinesColor = new System.Windows.Forms.Button();
        this.lbAvBackgroundColor = new System.Windows.Forms.Label();
        this.btnAvHighlightSymbolColor = new System.Windows.Forms.Button();
        this.tabSampleLines = new System.Windows.Forms.TabPage();
        this.gbSectionView = new System.Windows.Forms.GroupBox();
        this.cbShowSectionView = new System.Windows.Forms.CheckBox();
        this.cbSvVerticalExaggeration = new System.Windows.Forms.ComboBox();
        this.lbSvVerticalExaggeration = new System.Windows.Forms.Label();
        this.nmSvGridIntervalX = new System.Windows.Forms.NumericUpDown();
        this.nmSvGridIntervalZ = new System.Windows.Forms.NumericUpDown();
        this.lbSvGridIntervalX = new System.Windows.Forms.Label();
        this.lbSvGridIntervalZ = new System.Windows.Forms.Label();
        this.lbSvTextColor = new System.Windows.Forms.Label();
        this.cbSvShowGrid = new System.Windows.Forms.CheckBox();
        this.cbSvShowOrds = new System.Windows.Forms.CheckBox();
        this.btnSvTextColor = new System.Windows.Forms.Button();
        this.cbSvShowTicks = new System.Windows.Forms.CheckBox();
        this.cbSvShowText = new System.Windows.Forms.CheckBox();
        this.cbSvShowAxis = new System.Windows.Forms.CheckBox();
        this.lbSvTickLinesColor = new System.Windows.Forms.Label();
        this.lbSvHighlightSymbolColor = new System.Windows.Forms.Label();
        this.btnSvBackgroundColor = new System.Windows.Forms.Button();
        this.btnSvPrimarySectionColor = new System.Windows.Forms.Button();
        this.lbSvAxisLineColor = new System.Windows.Forms.Label();
        this.btnSvPrimaryOrdinatesColor = new System.Windows.Forms.Button();
        this.lbSvGridLinesColor = new System.Windows.Forms.Label();
        this.btnSvSecondarySectionColor = new System.Windows.Forms.Button();
        this.lbSvSecondarySectionColor = new System.Windows.Forms.Label();
        this.btnSvGridLinesColor = new System.Windows.Forms.Button();
        this.lbSvPrimaryOrdinatesColor = new System.Windows.Forms.Label();
        this.btnSvAxisLineColor = new System.Windows.Forms.Button();
        this.lbSvPrimarySectionColor = new System.Windows.Forms.Label();
        this.btnSvTickLinesColor = new System.Windows.Forms.Button();
        this.lblSvBackgroundColor = new System.Windows.Forms.Label();
        this.btnSvHighlightSymbolColor = new System.Windows.Forms.Button();
        this.tabControlOptions.SuspendLayout();
        this.tabGeneral.SuspendLayout();
        this.gpReportVersionOptions.SuspendLayout();
        this.gbAutoCADBlockOptions.SuspendLayout();
        this.gbPagingOptions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmTrianglesPerPage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmPointsPerPage)).BeginInit();
        this.gbFontOptions.SuspendLayout();
        this.gbGeneralOptions.SuspendLayout();
        this.tabAlignments.SuspendLayout();
        this.gbProfileView.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmPvGridIntervalX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmPvGridIntervalZ)).BeginInit();
        this.tabPipeNetworks.SuspendLayout();
        this.gbNetworkView.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmNvGridIntervalX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmNvGridIntervalZ)).BeginInit();
        this.tabAssemblies.SuspendLayout();
        this.gbAssemblyView.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmAvGridIntervalX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmAvGridIntervalZ)).BeginInit();
        this.tabSampleLines.SuspendLayout();
        this.gbSectionView.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmSvGridIntervalX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmSvGridIntervalZ)).BeginInit();
        this.SuspendLayout();
        // 
        // imageList_16
        // 
        this.imageList_16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
        this.imageList_16.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList_16.Images.SetKeyName(0, "1599.ico");
        this.imageList_16.Images.SetKeyName(1, "Profile.ico");
        this.imageList_16.Images.SetKeyName(2, "Assembly.ico");
        this.imageList_16.Images.SetKeyName(3, "PipeNetwork.ico");
        this.imageList_16.Images.SetKeyName(4, "Sections.ico");
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(335, 441);
        this.btnOk.Margin = new System.Windows.Forms.Padding(2);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 23);
        this.btnOk.TabIndex = 3;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(419, 441);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 23);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnReset
        // 
        this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnReset.Location = new System.Drawing.Point(11, 441);
        this.btnReset.Margin = new System.Windows.Forms.Padding(2);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(102, 23);
        this.btnReset.TabIndex = 5;
        this.btnReset.Text = "Restore Defaults";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
        // 
        // tabControlOptions
        // 
        this.tabControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tabControlOptions.Controls.Add(this.tabGeneral);
        this.tabControlOptions.Controls.Add(this.tabAlignments);
        this.tabControlOptions.Controls.Add(this.tabAssemblies);
        this.tabControlOptions.Controls.Add(this.tabPipeNetworks);
        this.tabControlOptions.Controls.Add(this.tabSampleLines);
        this.tabControlOptions.ImageList = this.imageList_16;
        this.tabControlOptions.Location = new System.Drawing.Point(11, 11);
        this.tabControlOptions.Margin = new System.Windows.Forms.Padding(2);
        this.tabControlOptions.Name = "tabControlOptions";
        this.tabControlOptions.SelectedIndex = 0;
        this.tabControlOptions.Size = new System.Drawing.Size(572, 426);
        this.tabControlOptions.TabIndex = 6;
        this.tabControlOptions.SelectedIndexChanged += new System.EventHandler(this.tabControlOptions_SelectedIndexChanged);
        // 
        // tabGeneral
        // 
        this.tabGeneral.Controls.Add(this.gpReportVersionOptions);
        this.tabGeneral.Controls.Add(this.gbAutoCADBlockOptions);
        this.tabGeneral.Controls.Add(this.gbPagingOptions);
        this.tabGeneral.Controls.Add(this.gbFontOptions);
        this.tabGeneral.Controls.Add(this.gbGeneralOptions);
        this.tabGeneral.ImageIndex = 0;
        this.tabGeneral.Location = new System.Drawing.Point(4, 23);
        this.tabGeneral.Margin = new System.Windows.Forms.Padding(2);
        this.tabGeneral.Name = "tabGeneral";
        this.tabGeneral.Size = new System.Drawing.Size(564, 399);
        this.tabGeneral.TabIndex = 0;
        this.tabGeneral.Text = "General";
        this.tabGeneral.UseVisualStyleBackColor = true;
        // 
        // gpReportVersionOptions
        // 
        this.gpReportVersionOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gpReportVersionOptions.Controls.Add(this.lbReportIncrement);
        this.gpReportVersionOptions.Controls.Add(this.cbReportIncrement);
        this.gpReportVersionOptions.Location = new System.Drawing.Point(172, 349);
        this.gpReportVersionOptions.Margin = new System.Windows.Forms.Padding(2);
        this.gpReportVersionOptions.Name = "gpReportVersionOptions";
        this.gpReportVersionOptions.Padding = new System.Windows.Forms.Padding(2);
        this.gpReportVersionOptions.Size = new System.Drawing.Size(390, 48);
        this.gpReportVersionOptions.TabIndex = 24;
        this.gpReportVersionOptions.TabStop = false;
        this.gpReportVersionOptions.Text = "Report Version Control Options";
        // 
        // lbReportIncrement
        // 
        this.lbReportIncrement.AutoSize = true;
        this.lbReportIncrement.Location = new System.Drawing.Point(5, 23);
        this.lbReportIncrement.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbReportIncrement.Name = "lbReportIncrement";
        this.lbReportIncrement.Size = new System.Drawing.Size(168, 13);
        this.lbReportIncrement.TabIndex = 11;
        this.lbReportIncrement.Text = "Report Version Increment after:";
        // 
        // cbReportIncrement
        // 
        this.cbReportIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbReportIncrement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbReportIncrement.FormattingEnabled = true;
        this.cbReportIncrement.Location = new System.Drawing.Point(233, 20);
        this.cbReportIncrement.Name = "cbReportIncrement";
        this.cbReportIncrement.Size = new System.Drawing.Size(152, 21);
        this.cbReportIncrement.TabIndex = 36;
        // 
        // gbAutoCADBlockOptions
        // 
        this.gbAutoCADBlockOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbAutoCADBlockOptions.Controls.Add(this.cbIgnoreAnonymousBlocks);
        this.gbAutoCADBlockOptions.Controls.Add(this.cbIgnoreUnreferencedBlocks);
        this.gbAutoCADBlockOptions.Location = new System.Drawing.Point(172, 284);
        this.gbAutoCADBlockOptions.Margin = new System.Windows.Forms.Padding(2);
        this.gbAutoCADBlockOptions.Name = "gbAutoCADBlockOptions";
        this.gbAutoCADBlockOptions.Padding = new System.Windows.Forms.Padding(2);
        this.gbAutoCADBlockOptions.Size = new System.Drawing.Size(390, 61);
        this.gbAutoCADBlockOptions.TabIndex = 23;
        this.gbAutoCADBlockOptions.TabStop = false;
        this.gbAutoCADBlockOptions.Text = "AutoCAD Block Options";
        // 
        // cbIgnoreAnonymousBlocks
        // 
        this.cbIgnoreAnonymousBlocks.AutoSize = true;
        this.cbIgnoreAnonymousBlocks.Location = new System.Drawing.Point(8, 40);
        this.cbIgnoreAnonymousBlocks.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
        this.cbIgnoreAnonymousBlocks.Name = "cbIgnoreAnonymousBlocks";
        this.cbIgnoreAnonymousBlocks.Size = new System.Drawing.Size(165, 17);
        this.cbIgnoreAnonymousBlocks.TabIndex = 2;
        this.cbIgnoreAnonymousBlocks.Text = "Ignore Anonymous Blocks?";
        this.cbIgnoreAnonymousBlocks.UseVisualStyleBackColor = true;
        // 
        // cbIgnoreUnreferencedBlocks
        // 
        this.cbIgnoreUnreferencedBlocks.AutoSize = true;
        this.cbIgnoreUnreferencedBlocks.Location = new System.Drawing.Point(8, 19);
        this.cbIgnoreUnreferencedBlocks.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
        this.cbIgnoreUnreferencedBlocks.Name = "cbIgnoreUnreferencedBlocks";
        this.cbIgnoreUnreferencedBlocks.Size = new System.Drawing.Size(174, 17);
        this.cbIgnoreUnreferencedBlocks.TabIndex = 2;
        this.cbIgnoreUnreferencedBlocks.Text = "Ignore Unreferenced Blocks?";
        this.cbIgnoreUnreferencedBlocks.UseVisualStyleBackColor = true;
        // 
        // gbPagingOptions
        // 
        this.gbPagingOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.gbPagingOptions.Controls.Add(this.nmTrianglesPerPage);
        this.gbPagingOptions.Controls.Add(this.nmPointsPerPage);
        this.gbPagingOptions.Controls.Add(this.lbTrianglesPerPage);
        this.gbPagingOptions.Controls.Add(this.label9);
        this.gbPagingOptions.Location = new System.Drawing.Point(2, 284);
        this.gbPagingOptions.Margin = new System.Windows.Forms.Padding(2);
        this.gbPagingOptions.Name = "gbPagingOptions";
        this.gbPagingOptions.Padding = new System.Windows.Forms.Padding(2);
        this.gbPagingOptions.Size = new System.Drawing.Size(166, 113);
        this.gbPagingOptions.TabIndex = 22;
        this.gbPagingOptions.TabStop = false;
        this.gbPagingOptions.Text = "Paging Options";
        // 
        // nmTrianglesPerPage
        // 
        this.nmTrianglesPerPage.AutoSize = true;
        this.nmTrianglesPerPage.Location = new System.Drawing.Point(9, 78);
        this.nmTrianglesPerPage.Margin = new System.Windows.Forms.Padding(2);
        this.nmTrianglesPerPage.Maximum = new decimal(new int[] {
        32766,
        0,
        0,
        0});
        this.nmTrianglesPerPage.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.nmTrianglesPerPage.Name = "nmTrianglesPerPage";
        this.nmTrianglesPerPage.Size = new System.Drawing.Size(124, 22);
        this.nmTrianglesPerPage.TabIndex = 9;
        this.nmTrianglesPerPage.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.nmTrianglesPerPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmTrianglesPerPage_KeyDown);
        this.nmTrianglesPerPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmTrianglesPerPage_KeyUp);
        // 
        // nmPointsPerPage
        // 
        this.nmPointsPerPage.AutoSize = true;
        this.nmPointsPerPage.Location = new System.Drawing.Point(9, 33);
        this.nmPointsPerPage.Margin = new System.Windows.Forms.Padding(2);
        this.nmPointsPerPage.Maximum = new decimal(new int[] {
        32766,
        0,
        0,
        0});
        this.nmPointsPerPage.Minimum = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.nmPointsPerPage.Name = "nmPointsPerPage";
        this.nmPointsPerPage.Size = new System.Drawing.Size(124, 22);
        this.nmPointsPerPage.TabIndex = 9;
        this.nmPointsPerPage.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
        this.nmPointsPerPage.ValueChanged += new System.EventHandler(this.NmPointsPerPage_ValueChanged);
        this.nmPointsPerPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmPageSize_KeyDown);
        this.nmPointsPerPage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmPointsPerPage_KeyUp);
        // 
        // lbTrianglesPerPage
        // 
        this.lbTrianglesPerPage.AutoSize = true;
        this.lbTrianglesPerPage.Location = new System.Drawing.Point(6, 63);
        this.lbTrianglesPerPage.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
        this.lbTrianglesPerPage.Name = "lbTrianglesPerPage";
        this.lbTrianglesPerPage.Size = new System.Drawing.Size(132, 13);
        this.lbTrianglesPerPage.TabIndex = 10;
        this.lbTrianglesPerPage.Text = "Triangles/Cells per Page:";
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(6, 18);
        this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(90, 13);
        this.label9.TabIndex = 10;
        this.label9.Text = "Points per Page:";
        // 
        // gbFontOptions
        // 
        this.gbFontOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbFontOptions.Controls.Add(this.lbContextualHighlightColor);
        this.gbFontOptions.Controls.Add(this.btnContextualHighlightColor);
        this.gbFontOptions.Controls.Add(this.cbBoldViolations);
        this.gbFontOptions.Controls.Add(this.cbUnderlineFont);
        this.gbFontOptions.Controls.Add(this.lblEditableValueHighlightColor);
        this.gbFontOptions.Controls.Add(this.btnEditableValueHighlightColor);
        this.gbFontOptions.Controls.Add(this.lbConstraintHighlightColor);
        this.gbFontOptions.Controls.Add(this.btnConstraintHighlightColor);
        this.gbFontOptions.Controls.Add(this.lbWarningHighlightColor);
        this.gbFontOptions.Controls.Add(this.btnWarningHighlightColor);
        this.gbFontOptions.Location = new System.Drawing.Point(2, 120);
        this.gbFontOptions.Margin = new System.Windows.Forms.Padding(2);
        this.gbFontOptions.Name = "gbFontOptions";
        this.gbFontOptions.Padding = new System.Windows.Forms.Padding(2);
        this.gbFontOptions.Size = new System.Drawing.Size(560, 160);
        this.gbFontOptions.TabIndex = 21;
        this.gbFontOptions.TabStop = false;
        this.gbFontOptions.Text = "User Interface Fonts";
        // 
        // lbContextualHighlightColor
        // 
        this.lbContextualHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lbContextualHighlightColor.AutoSize = true;
        this.lbContextualHighlightColor.Location = new System.Drawing.Point(4, 137);
        this.lbContextualHighlightColor.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
        this.lbContextualHighlightColor.Name = "lbContextualHighlightColor";
        this.lbContextualHighlightColor.Size = new System.Drawing.Size(229, 13);
        this.lbContextualHighlightColor.TabIndex = 27;
        this.lbContextualHighlightColor.Text = "VIEWPORT CONTEXTUAL HIGHLIGHT COLOR";
        // 
        // btnContextualHighlightColor
        // 
        this.btnContextualHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnContextualHighlightColor.BackColor = System.Drawing.Color.Transparent;
        this.btnContextualHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnContextualHighlightColor.Location = new System.Drawing.Point(439, 134);
        this.btnContextualHighlightColor.Margin = new System.Windows.Forms.Padding(2, 6, 2, 2);
        this.btnContextualHighlightColor.Name = "btnContextualHighlightColor";
        this.btnContextualHighlightColor.Size = new System.Drawing.Size(117, 18);
        this.btnContextualHighlightColor.TabIndex = 26;
        this.btnContextualHighlightColor.UseVisualStyleBackColor = false;
        this.btnContextualHighlightColor.Click += new System.EventHandler(this.BtnContextualHighlightColor_Click);
        // 
        // cbBoldViolations
        // 
        this.cbBoldViolations.AutoSize = true;
        this.cbBoldViolations.Location = new System.Drawing.Point(7, 85);
        this.cbBoldViolations.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
        this.cbBoldViolations.Name = "cbBoldViolations";
        this.cbBoldViolations.Size = new System.Drawing.Size(239, 17);
        this.cbBoldViolations.TabIndex = 25;
        this.cbBoldViolations.Text = "Display Warnings/Violations in Bold Font";
        this.cbBoldViolations.UseVisualStyleBackColor = true;
        // 
        // cbUnderlineFont
        // 
        this.cbUnderlineFont.AutoSize = true;
        this.cbUnderlineFont.Location = new System.Drawing.Point(7, 41);
        this.cbUnderlineFont.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
        this.cbUnderlineFont.Name = "cbUnderlineFont";
        this.cbUnderlineFont.Size = new System.Drawing.Size(246, 17);
        this.cbUnderlineFont.TabIndex = 24;
        this.cbUnderlineFont.Text = "Display Editable Values in Underlined Font";
        this.cbUnderlineFont.UseVisualStyleBackColor = true;
        // 
        // lblEditableValueHighlightColor
        // 
        this.lblEditableValueHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lblEditableValueHighlightColor.AutoSize = true;
        this.lblEditableValueHighlightColor.Location = new System.Drawing.Point(4, 22);
        this.lblEditableValueHighlightColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblEditableValueHighlightColor.Name = "lblEditableValueHighlightColor";
        this.lblEditableValueHighlightColor.Size = new System.Drawing.Size(162, 13);
        this.lblEditableValueHighlightColor.TabIndex = 23;
        this.lblEditableValueHighlightColor.Text = "Font Color for Editable Values";
        // 
        // btnEditableValueHighlightColor
        // 
        this.btnEditableValueHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnEditableValueHighlightColor.BackColor = System.Drawing.Color.Transparent;
        this.btnEditableValueHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnEditableValueHighlightColor.Location = new System.Drawing.Point(439, 19);
        this.btnEditableValueHighlightColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnEditableValueHighlightColor.Name = "btnEditableValueHighlightColor";
        this.btnEditableValueHighlightColor.Size = new System.Drawing.Size(117, 18);
        this.btnEditableValueHighlightColor.TabIndex = 22;
        this.btnEditableValueHighlightColor.UseVisualStyleBackColor = false;
        this.btnEditableValueHighlightColor.Click += new System.EventHandler(this.BtnEditableValueHighlightColor_Click);
        // 
        // lbConstraintHighlightColor
        // 
        this.lbConstraintHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lbConstraintHighlightColor.AutoSize = true;
        this.lbConstraintHighlightColor.Location = new System.Drawing.Point(4, 111);
        this.lbConstraintHighlightColor.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
        this.lbConstraintHighlightColor.Name = "lbConstraintHighlightColor";
        this.lbConstraintHighlightColor.Size = new System.Drawing.Size(252, 13);
        this.lbConstraintHighlightColor.TabIndex = 20;
        this.lbConstraintHighlightColor.Text = "Background Color for Constraints/Comparisons";
        // 
        // btnConstraintHighlightColor
        // 
        this.btnConstraintHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnConstraintHighlightColor.BackColor = System.Drawing.Color.Transparent;
        this.btnConstraintHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnConstraintHighlightColor.Location = new System.Drawing.Point(439, 108);
        this.btnConstraintHighlightColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnConstraintHighlightColor.Name = "btnConstraintHighlightColor";
        this.btnConstraintHighlightColor.Size = new System.Drawing.Size(117, 18);
        this.btnConstraintHighlightColor.TabIndex = 19;
        this.btnConstraintHighlightColor.UseVisualStyleBackColor = false;
        this.btnConstraintHighlightColor.Click += new System.EventHandler(this.BtnConstraintHighlightColor_Click);
        // 
        // lbWarningHighlightColor
        // 
        this.lbWarningHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lbWarningHighlightColor.AutoSize = true;
        this.lbWarningHighlightColor.Location = new System.Drawing.Point(4, 66);
        this.lbWarningHighlightColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbWarningHighlightColor.Name = "lbWarningHighlightColor";
        this.lbWarningHighlightColor.Size = new System.Drawing.Size(189, 13);
        this.lbWarningHighlightColor.TabIndex = 18;
        this.lbWarningHighlightColor.Text = "Font Color for Warnings/Violations";
        // 
        // btnWarningHighlightColor
        // 
        this.btnWarningHighlightColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnWarningHighlightColor.BackColor = System.Drawing.Color.Transparent;
        this.btnWarningHighlightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnWarningHighlightColor.Location = new System.Drawing.Point(439, 63);
        this.btnWarningHighlightColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnWarningHighlightColor.Name = "btnWarningHighlightColor";
        this.btnWarningHighlightColor.Size = new System.Drawing.Size(117, 18);
        this.btnWarningHighlightColor.TabIndex = 17;
        this.btnWarningHighlightColor.UseVisualStyleBackColor = false;
        this.btnWarningHighlightColor.Click += new System.EventHandler(this.BtnWarningHighlightColor_Click);
        // 
        // gbGeneralOptions
        // 
        this.gbGeneralOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbGeneralOptions.Controls.Add(this.cbPersistentLayout);
        this.gbGeneralOptions.Controls.Add(this.cbCategoryLabels);
        this.gbGeneralOptions.Controls.Add(this.cbAutoResizeColumns);
        this.gbGeneralOptions.Controls.Add(this.cbShowGridLines);
        this.gbGeneralOptions.Location = new System.Drawing.Point(2, 2);
        this.gbGeneralOptions.Margin = new System.Windows.Forms.Padding(2);
        this.gbGeneralOptions.Name = "gbGeneralOptions";
        this.gbGeneralOptions.Padding = new System.Windows.Forms.Padding(2);
        this.gbGeneralOptions.Size = new System.Drawing.Size(560, 114);
        this.gbGeneralOptions.TabIndex = 10;
        this.gbGeneralOptions.TabStop = false;
        this.gbGeneralOptions.Text = "General User Interface Options";
        // 
        // cbPersistentLayout
        // 
        this.cbPersistentLayout.AutoSize = true;
        this.cbPersistentLayout.Location = new System.Drawing.Point(7, 19);
        this.cbPersistentLayout.Margin = new System.Windows.Forms.Padding(2);
        this.cbPersistentLayout.Name = "cbPersistentLayout";
        this.cbPersistentLayout.Size = new System.Drawing.Size(320, 17);
        this.cbPersistentLayout.TabIndex = 3;
        this.cbPersistentLayout.Text = "Use Persistent Layout Options in ProjectExplorer Window";
        this.cbPersistentLayout.UseVisualStyleBackColor = true;
        // 
        // cbCategoryLabels
        // 
        this.cbCategoryLabels.AutoSize = true;
        this.cbCategoryLabels.Location = new System.Drawing.Point(7, 82);
        this.cbCategoryLabels.Margin = new System.Windows.Forms.Padding(2);
        this.cbCategoryLabels.Name = "cbCategoryLabels";
        this.cbCategoryLabels.Size = new System.Drawing.Size(176, 17);
        this.cbCategoryLabels.TabIndex = 2;
        this.cbCategoryLabels.Text = "Show Object Category Labels";
        this.cbCategoryLabels.UseVisualStyleBackColor = true;
        // 
        // cbAutoResizeColumns
        // 
        this.cbAutoResizeColumns.AutoSize = true;
        this.cbAutoResizeColumns.Location = new System.Drawing.Point(7, 40);
        this.cbAutoResizeColumns.Margin = new System.Windows.Forms.Padding(2);
        this.cbAutoResizeColumns.Name = "cbAutoResizeColumns";
        this.cbAutoResizeColumns.Size = new System.Drawing.Size(189, 17);
        this.cbAutoResizeColumns.TabIndex = 1;
        this.cbAutoResizeColumns.Text = "Use Automatic Column Resizing";
        this.cbAutoResizeColumns.UseVisualStyleBackColor = true;
        // 
        // cbShowGridLines
        // 
        this.cbShowGridLines.AutoSize = true;
        this.cbShowGridLines.Location = new System.Drawing.Point(7, 61);
        this.cbShowGridLines.Margin = new System.Windows.Forms.Padding(2);
        this.cbShowGridLines.Name = "cbShowGridLines";
        this.cbShowGridLines.Size = new System.Drawing.Size(192, 17);
        this.cbShowGridLines.TabIndex = 0;
        this.cbShowGridLines.Text = "Show Grid Lines in Content Lists";
        this.cbShowGridLines.UseVisualStyleBackColor = true;
        // 
        // tabAlignments
        // 
        this.tabAlignments.Controls.Add(this.gbProfileView);
        this.tabAlignments.ImageIndex = 1;
        this.tabAlignments.Location = new System.Drawing.Point(4, 23);
        this.tabAlignments.Margin = new System.Windows.Forms.Padding(2);
        this.tabAlignments.Name = "tabAlignments";
        this.tabAlignments.Size = new System.Drawing.Size(564, 399);
        this.tabAlignments.TabIndex = 3;
        this.tabAlignments.Text = "Profile View";
        this.tabAlignments.UseVisualStyleBackColor = true;
        // 
        // gbProfileView
        // 
        this.gbProfileView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbProfileView.Controls.Add(this.btnPvAlignmentOrdinatesColor);
        this.gbProfileView.Controls.Add(this.lbPvAlignmentOrdinatesColor);
        this.gbProfileView.Controls.Add(this.cbPvShowAlignmentOrds);
        this.gbProfileView.Controls.Add(this.cbShowProfileView);
        this.gbProfileView.Controls.Add(this.cbPvVerticalExaggeration);
        this.gbProfileView.Controls.Add(this.lbPvVerticalExaggeration);
        this.gbProfileView.Controls.Add(this.nmPvGridIntervalX);
        this.gbProfileView.Controls.Add(this.nmPvGridIntervalZ);
        this.gbProfileView.Controls.Add(this.lbPvGridIntervalX);
        this.gbProfileView.Controls.Add(this.lbPvGridIntervalZ);
        this.gbProfileView.Controls.Add(this.lbPvTextColor);
        this.gbProfileView.Controls.Add(this.cbPvShowGrid);
        this.gbProfileView.Controls.Add(this.cbPvShowProfileOrds);
        this.gbProfileView.Controls.Add(this.btnPvTextColor);
        this.gbProfileView.Controls.Add(this.cbPvShowTicks);
        this.gbProfileView.Controls.Add(this.cbPvShowText);
        this.gbProfileView.Controls.Add(this.cbPvShowAxis);
        this.gbProfileView.Controls.Add(this.lbPvTickLinesColor);
        this.gbProfileView.Controls.Add(this.lbPvHighlightSymbolColor);
        this.gbProfileView.Controls.Add(this.btnPvBackgroundColor);
        this.gbProfileView.Controls.Add(this.btnPvPrimaryProfileColor);
        this.gbProfileView.Controls.Add(this.lbPvAxisLineColor);
        this.gbProfileView.Controls.Add(this.btnPvProfileOrdinatesColor);
        this.gbProfileView.Controls.Add(this.lbPvGridLinesColor);
        this.gbProfileView.Controls.Add(this.btnPvSecondaryProfileColor);
        this.gbProfileView.Controls.Add(this.lbPvSecondaryProfileColor);
        this.gbProfileView.Controls.Add(this.btnPvGridLinesColor);
        this.gbProfileView.Controls.Add(this.lbPvProfileOrdinatesColor);
        this.gbProfileView.Controls.Add(this.btnPvAxisLineColor);
        this.gbProfileView.Controls.Add(this.lbPvPrimaryProfileColor);
        this.gbProfileView.Controls.Add(this.btnPvTickLinesColor);
        this.gbProfileView.Controls.Add(this.lbPvBackgroundColor);
        this.gbProfileView.Controls.Add(this.btnPvHighlightSymbolColor);
        this.gbProfileView.Location = new System.Drawing.Point(2, 2);
        this.gbProfileView.Margin = new System.Windows.Forms.Padding(2);
        this.gbProfileView.Name = "gbProfileView";
        this.gbProfileView.Padding = new System.Windows.Forms.Padding(2);
        this.gbProfileView.Size = new System.Drawing.Size(525, 363);
        this.gbProfileView.TabIndex = 11;
        this.gbProfileView.TabStop = false;
        this.gbProfileView.Text = "Profile View";
        // 
        // btnPvAlignmentOrdinatesColor
        // 
        this.btnPvAlignmentOrdinatesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvAlignmentOrdinatesColor.Location = new System.Drawing.Point(149, 77);
        this.btnPvAlignmentOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
        this.btnPvAlignmentOrdinatesColor.Name = "btnPvAlignmentOrdinatesColor";
        this.btnPvAlignmentOrdinatesColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvAlignmentOrdinatesColor.TabIndex = 35;
        this.btnPvAlignmentOrdinatesColor.UseVisualStyleBackColor = true;
        this.btnPvAlignmentOrdinatesColor.Click += new System.EventHandler(this.BtnPvAlignmentOrdinatesColor_Click);
        // 
        // lbPvAlignmentOrdinatesColor
        // 
        this.lbPvAlignmentOrdinatesColor.AutoSize = true;
        this.lbPvAlignmentOrdinatesColor.Location = new System.Drawing.Point(4, 77);
        this.lbPvAlignmentOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvAlignmentOrdinatesColor.Name = "label1";
        this.lbPvAlignmentOrdinatesColor.Size = new System.Drawing.Size(145, 13);
        this.lbPvAlignmentOrdinatesColor.TabIndex = 34;
        this.lbPvAlignmentOrdinatesColor.Text = "Alignment Ordinates Color";
        // 
        // cbPvShowAlignmentOrds
        // 
        this.cbPvShowAlignmentOrds.AutoSize = true;
        this.cbPvShowAlignmentOrds.Location = new System.Drawing.Point(169, 76);
        this.cbPvShowAlignmentOrds.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowAlignmentOrds.Name = "cbPvShowAlignmentOrds";
        this.cbPvShowAlignmentOrds.Size = new System.Drawing.Size(165, 17);
        this.cbPvShowAlignmentOrds.TabIndex = 33;
        this.cbPvShowAlignmentOrds.Text = "Show Alignment Ordinates";
        this.cbPvShowAlignmentOrds.UseVisualStyleBackColor = true;
        // 
        // cbShowProfileView
        // 
        this.cbShowProfileView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cbShowProfileView.AutoSize = true;
        this.cbShowProfileView.Location = new System.Drawing.Point(7, 342);
        this.cbShowProfileView.Margin = new System.Windows.Forms.Padding(2);
        this.cbShowProfileView.Name = "cbShowProfileView";
        this.cbShowProfileView.Size = new System.Drawing.Size(119, 17);
        this.cbShowProfileView.TabIndex = 32;
        this.cbShowProfileView.Text = "Show Profile View";
        this.cbShowProfileView.UseVisualStyleBackColor = true;
        // 
        // cbPvVerticalExaggeration
        // 
        this.cbPvVerticalExaggeration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbPvVerticalExaggeration.FormattingEnabled = true;
        this.cbPvVerticalExaggeration.Location = new System.Drawing.Point(411, 228);
        this.cbPvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 12, 2, 6);
        this.cbPvVerticalExaggeration.Name = "cbPvVerticalExaggeration";
        this.cbPvVerticalExaggeration.Size = new System.Drawing.Size(109, 21);
        this.cbPvVerticalExaggeration.TabIndex = 31;
        this.cbPvVerticalExaggeration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CbPvVerticalExaggeration_KeyUp);
        // 
        // lbPvVerticalExaggeration
        // 
        this.lbPvVerticalExaggeration.AutoSize = true;
        this.lbPvVerticalExaggeration.Location = new System.Drawing.Point(4, 231);
        this.lbPvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvVerticalExaggeration.Name = "lbPvVerticalExaggeration";
        this.lbPvVerticalExaggeration.Size = new System.Drawing.Size(119, 13);
        this.lbPvVerticalExaggeration.TabIndex = 30;
        this.lbPvVerticalExaggeration.Text = "Vertical Exaggeration:";
        // 
        // nmPvGridIntervalX
        // 
        this.nmPvGridIntervalX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmPvGridIntervalX.Location = new System.Drawing.Point(411, 257);
        this.nmPvGridIntervalX.Margin = new System.Windows.Forms.Padding(2);
        this.nmPvGridIntervalX.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmPvGridIntervalX.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmPvGridIntervalX.Name = "nmPvGridIntervalX";
        this.nmPvGridIntervalX.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.nmPvGridIntervalX.Size = new System.Drawing.Size(109, 22);
        this.nmPvGridIntervalX.TabIndex = 28;
        this.nmPvGridIntervalX.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmPvGridIntervalX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmPvGridIntervalX_KeyDown);
        this.nmPvGridIntervalX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmPvGridIntervalX_KeyUp);
        // 
        // nmPvGridIntervalZ
        // 
        this.nmPvGridIntervalZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmPvGridIntervalZ.Location = new System.Drawing.Point(411, 283);
        this.nmPvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2);
        this.nmPvGridIntervalZ.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmPvGridIntervalZ.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmPvGridIntervalZ.Name = "nmPvGridIntervalZ";
        this.nmPvGridIntervalZ.Size = new System.Drawing.Size(109, 22);
        this.nmPvGridIntervalZ.TabIndex = 26;
        this.nmPvGridIntervalZ.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmPvGridIntervalZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmPvGridIntervalZ_KeyDown);
        this.nmPvGridIntervalZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmPvGridIntervalZ_KeyUp);
        // 
        // lbPvGridIntervalX
        // 
        this.lbPvGridIntervalX.AutoSize = true;
        this.lbPvGridIntervalX.Location = new System.Drawing.Point(4, 259);
        this.lbPvGridIntervalX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvGridIntervalX.Name = "label12";
        this.lbPvGridIntervalX.Size = new System.Drawing.Size(82, 13);
        this.lbPvGridIntervalX.TabIndex = 29;
        this.lbPvGridIntervalX.Text = "Grid Interval X:";
        // 
        // lbPvGridIntervalZ
        // 
        this.lbPvGridIntervalZ.AutoSize = true;
        this.lbPvGridIntervalZ.Location = new System.Drawing.Point(4, 285);
        this.lbPvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvGridIntervalZ.Name = "label13";
        this.lbPvGridIntervalZ.Size = new System.Drawing.Size(82, 13);
        this.lbPvGridIntervalZ.TabIndex = 27;
        this.lbPvGridIntervalZ.Text = "Grid Interval Z:";
        // 
        // lbPvTextColor
        // 
        this.lbPvTextColor.AutoSize = true;
        this.lbPvTextColor.Location = new System.Drawing.Point(4, 192);
        this.lbPvTextColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvTextColor.Name = "label14";
        this.lbPvTextColor.Size = new System.Drawing.Size(58, 13);
        this.lbPvTextColor.TabIndex = 25;
        this.lbPvTextColor.Text = "Text Color";
        // 
        // cbPvShowGrid
        // 
        this.cbPvShowGrid.AutoSize = true;
        this.cbPvShowGrid.Location = new System.Drawing.Point(169, 114);
        this.cbPvShowGrid.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowGrid.Name = "cbPvShowGrid";
        this.cbPvShowGrid.Size = new System.Drawing.Size(109, 17);
        this.cbPvShowGrid.TabIndex = 19;
        this.cbPvShowGrid.Text = "Show Grid Lines";
        this.cbPvShowGrid.UseVisualStyleBackColor = true;
        // 
        // cbPvShowProfileOrds
        // 
        this.cbPvShowProfileOrds.AutoSize = true;
        this.cbPvShowProfileOrds.Location = new System.Drawing.Point(169, 57);
        this.cbPvShowProfileOrds.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowProfileOrds.Name = "cbPvShowProfileOrds";
        this.cbPvShowProfileOrds.Size = new System.Drawing.Size(145, 17);
        this.cbPvShowProfileOrds.TabIndex = 23;
        this.cbPvShowProfileOrds.Text = "Show Profile Ordinates";
        this.cbPvShowProfileOrds.UseVisualStyleBackColor = true;
        // 
        // btnPvTextColor
        // 
        this.btnPvTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvTextColor.Location = new System.Drawing.Point(149, 192);
        this.btnPvTextColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvTextColor.Name = "btnPvTextColor";
        this.btnPvTextColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvTextColor.TabIndex = 24;
        this.btnPvTextColor.UseVisualStyleBackColor = true;
        this.btnPvTextColor.Click += new System.EventHandler(this.BtnPvTextColor_Click);
        // 
        // cbPvShowTicks
        // 
        this.cbPvShowTicks.AutoSize = true;
        this.cbPvShowTicks.Location = new System.Drawing.Point(169, 172);
        this.cbPvShowTicks.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowTicks.Name = "cbPvShowTicks";
        this.cbPvShowTicks.Size = new System.Drawing.Size(82, 17);
        this.cbPvShowTicks.TabIndex = 22;
        this.cbPvShowTicks.Text = "Show Ticks";
        this.cbPvShowTicks.UseVisualStyleBackColor = true;
        // 
        // cbPvShowText
        // 
        this.cbPvShowText.AutoSize = true;
        this.cbPvShowText.Location = new System.Drawing.Point(169, 191);
        this.cbPvShowText.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowText.Name = "cbPvShowText";
        this.cbPvShowText.Size = new System.Drawing.Size(90, 17);
        this.cbPvShowText.TabIndex = 21;
        this.cbPvShowText.Text = "Show Labels";
        this.cbPvShowText.UseVisualStyleBackColor = true;
        // 
        // cbPvShowAxis
        // 
        this.cbPvShowAxis.AutoSize = true;
        this.cbPvShowAxis.Location = new System.Drawing.Point(169, 133);
        this.cbPvShowAxis.Margin = new System.Windows.Forms.Padding(2);
        this.cbPvShowAxis.Name = "cbPvShowAxis";
        this.cbPvShowAxis.Size = new System.Drawing.Size(107, 17);
        this.cbPvShowAxis.TabIndex = 20;
        this.cbPvShowAxis.Text = "Show Axis Lines";
        this.cbPvShowAxis.UseVisualStyleBackColor = true;
        // 
        // lbPvTickLinesColor
        // 
        this.lbPvTickLinesColor.AutoSize = true;
        this.lbPvTickLinesColor.Location = new System.Drawing.Point(4, 172);
        this.lbPvTickLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvTickLinesColor.Name = "label15";
        this.lbPvTickLinesColor.Size = new System.Drawing.Size(86, 13);
        this.lbPvTickLinesColor.TabIndex = 15;
        this.lbPvTickLinesColor.Text = "Tick Lines Color";
        // 
        // lbPvHighlightSymbolColor
        // 
        this.lbPvHighlightSymbolColor.AutoSize = true;
        this.lbPvHighlightSymbolColor.Location = new System.Drawing.Point(4, 153);
        this.lbPvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvHighlightSymbolColor.Name = "label16";
        this.lbPvHighlightSymbolColor.Size = new System.Drawing.Size(127, 13);
        this.lbPvHighlightSymbolColor.TabIndex = 14;
        this.lbPvHighlightSymbolColor.Text = "Highlight Symbol Color";
        // 
        // btnPvBackgroundColor
        // 
        this.btnPvBackgroundColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.btnPvBackgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.btnPvBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvBackgroundColor.Location = new System.Drawing.Point(149, 20);
        this.btnPvBackgroundColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvBackgroundColor.Name = "btnPvBackgroundColor";
        this.btnPvBackgroundColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvBackgroundColor.TabIndex = 0;
        this.btnPvBackgroundColor.UseVisualStyleBackColor = false;
        this.btnPvBackgroundColor.Click += new System.EventHandler(this.BtnPvBackgroundColor_Click);
        // 
        // btnPvPrimaryProfileColor
        // 
        this.btnPvPrimaryProfileColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvPrimaryProfileColor.Location = new System.Drawing.Point(149, 39);
        this.btnPvPrimaryProfileColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvPrimaryProfileColor.Name = "btnPvPrimaryProfileColor";
        this.btnPvPrimaryProfileColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvPrimaryProfileColor.TabIndex = 1;
        this.btnPvPrimaryProfileColor.UseVisualStyleBackColor = true;
        this.btnPvPrimaryProfileColor.Click += new System.EventHandler(this.BtnPvPrimaryProfileColor_Click);
        // 
        // lbPvAxisLineColor
        // 
        this.lbPvAxisLineColor.AutoSize = true;
        this.lbPvAxisLineColor.Location = new System.Drawing.Point(4, 134);
        this.lbPvAxisLineColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvAxisLineColor.Name = "label17";
        this.lbPvAxisLineColor.Size = new System.Drawing.Size(82, 13);
        this.lbPvAxisLineColor.TabIndex = 13;
        this.lbPvAxisLineColor.Text = "Axis Line Color";
        // 
        // btnPvProfileOrdinatesColor
        // 
        this.btnPvProfileOrdinatesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvProfileOrdinatesColor.Location = new System.Drawing.Point(149, 58);
        this.btnPvProfileOrdinatesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvProfileOrdinatesColor.Name = "btnPvProfileOrdinatesColor";
        this.btnPvProfileOrdinatesColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvProfileOrdinatesColor.TabIndex = 2;
        this.btnPvProfileOrdinatesColor.UseVisualStyleBackColor = true;
        this.btnPvProfileOrdinatesColor.Click += new System.EventHandler(this.BtnPvProfileOrdinatesColor_Click);
        // 
        // lbPvGridLinesColor
        // 
        this.lbPvGridLinesColor.AutoSize = true;
        this.lbPvGridLinesColor.Location = new System.Drawing.Point(4, 115);
        this.lbPvGridLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvGridLinesColor.Name = "label18";
        this.lbPvGridLinesColor.Size = new System.Drawing.Size(60, 13);
        this.lbPvGridLinesColor.TabIndex = 12;
        this.lbPvGridLinesColor.Text = "Grid Color";
        // 
        // btnPvSecondaryProfileColor
        // 
        this.btnPvSecondaryProfileColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvSecondaryProfileColor.Location = new System.Drawing.Point(149, 96);
        this.btnPvSecondaryProfileColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvSecondaryProfileColor.Name = "btnPvSecondaryProfileColor";
        this.btnPvSecondaryProfileColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvSecondaryProfileColor.TabIndex = 3;
        this.btnPvSecondaryProfileColor.UseVisualStyleBackColor = true;
        this.btnPvSecondaryProfileColor.Click += new System.EventHandler(this.BtnPvSecondaryProfileColor_Click);
        // 
        // lbPvSecondaryProfileColor
        // 
        this.lbPvSecondaryProfileColor.AutoSize = true;
        this.lbPvSecondaryProfileColor.Location = new System.Drawing.Point(4, 96);
        this.lbPvSecondaryProfileColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvSecondaryProfileColor.Name = "label19";
        this.lbPvSecondaryProfileColor.Size = new System.Drawing.Size(115, 13);
        this.lbPvSecondaryProfileColor.TabIndex = 11;
        this.lbPvSecondaryProfileColor.Text = "Secondary Line Color";
        // 
        // btnPvGridLinesColor
        // 
        this.btnPvGridLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvGridLinesColor.Location = new System.Drawing.Point(149, 115);
        this.btnPvGridLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvGridLinesColor.Name = "btnPvGridLinesColor";
        this.btnPvGridLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvGridLinesColor.TabIndex = 4;
        this.btnPvGridLinesColor.UseVisualStyleBackColor = true;
        this.btnPvGridLinesColor.Click += new System.EventHandler(this.BtnPvGridLinesColor_Click);
        // 
        // lbPvProfileOrdinatesColor
        // 
        this.lbPvProfileOrdinatesColor.AutoSize = true;
        this.lbPvProfileOrdinatesColor.Location = new System.Drawing.Point(4, 58);
        this.lbPvProfileOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvProfileOrdinatesColor.Name = "label20";
        this.lbPvProfileOrdinatesColor.Size = new System.Drawing.Size(125, 13);
        this.lbPvProfileOrdinatesColor.TabIndex = 10;
        this.lbPvProfileOrdinatesColor.Text = "Profile Ordinates Color";
        // 
        // btnPvAxisLineColor
        // 
        this.btnPvAxisLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvAxisLineColor.Location = new System.Drawing.Point(149, 134);
        this.btnPvAxisLineColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvAxisLineColor.Name = "btnPvAxisLineColor";
        this.btnPvAxisLineColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvAxisLineColor.TabIndex = 5;
        this.btnPvAxisLineColor.UseVisualStyleBackColor = true;
        this.btnPvAxisLineColor.Click += new System.EventHandler(this.BtnPvAxisLineColor_Click);
        // 
        // lbPvPrimaryProfileColor
        // 
        this.lbPvPrimaryProfileColor.AutoSize = true;
        this.lbPvPrimaryProfileColor.Location = new System.Drawing.Point(4, 39);
        this.lbPvPrimaryProfileColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvPrimaryProfileColor.Name = "label21";
        this.lbPvPrimaryProfileColor.Size = new System.Drawing.Size(99, 13);
        this.lbPvPrimaryProfileColor.TabIndex = 9;
        this.lbPvPrimaryProfileColor.Text = "Primary Line Color";
        // 
        // btnPvTickLinesColor
        // 
        this.btnPvTickLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvTickLinesColor.Location = new System.Drawing.Point(149, 172);
        this.btnPvTickLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvTickLinesColor.Name = "btnPvTickLinesColor";
        this.btnPvTickLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvTickLinesColor.TabIndex = 7;
        this.btnPvTickLinesColor.UseVisualStyleBackColor = true;
        this.btnPvTickLinesColor.Click += new System.EventHandler(this.BtnPvTickLinesColor_Click);
        // 
        // lbPvBackgroundColor
        // 
        this.lbPvBackgroundColor.AutoSize = true;
        this.lbPvBackgroundColor.Location = new System.Drawing.Point(4, 20);
        this.lbPvBackgroundColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbPvBackgroundColor.Name = "label22";
        this.lbPvBackgroundColor.Size = new System.Drawing.Size(101, 13);
        this.lbPvBackgroundColor.TabIndex = 8;
        this.lbPvBackgroundColor.Text = "Background Color";
        // 
        // btnPvHighlightSymbolColor
        // 
        this.btnPvHighlightSymbolColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnPvHighlightSymbolColor.Location = new System.Drawing.Point(149, 153);
        this.btnPvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnPvHighlightSymbolColor.Name = "btnPvHighlightSymbolColor";
        this.btnPvHighlightSymbolColor.Size = new System.Drawing.Size(16, 14);
        this.btnPvHighlightSymbolColor.TabIndex = 6;
        this.btnPvHighlightSymbolColor.UseVisualStyleBackColor = true;
        this.btnPvHighlightSymbolColor.Click += new System.EventHandler(this.BtnPvHighlightSymbolColor_Click);
        // 
        // tabPipeNetworks
        // 
        this.tabPipeNetworks.Controls.Add(this.gbNetworkView);
        this.tabPipeNetworks.ImageIndex = 3;
        this.tabPipeNetworks.Location = new System.Drawing.Point(4, 23);
        this.tabPipeNetworks.Margin = new System.Windows.Forms.Padding(2);
        this.tabPipeNetworks.Name = "tabPipeNetworks";
        this.tabPipeNetworks.Size = new System.Drawing.Size(564, 399);
        this.tabPipeNetworks.TabIndex = 9;
        this.tabPipeNetworks.Text = "Pipe Network View";
        this.tabPipeNetworks.UseVisualStyleBackColor = true;
        // 
        // gbNetworkView
        // 
        this.gbNetworkView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbNetworkView.Controls.Add(this.cbLockNetworkView);
        this.gbNetworkView.Controls.Add(this.cbShowNetworkView);
        this.gbNetworkView.Controls.Add(this.cbNvVerticalExaggeration);
        this.gbNetworkView.Controls.Add(this.lbNvVerticalExaggeration);
        this.gbNetworkView.Controls.Add(this.nmNvGridIntervalX);
        this.gbNetworkView.Controls.Add(this.nmNvGridIntervalZ);
        this.gbNetworkView.Controls.Add(this.lbNvGridIntervalX);
        this.gbNetworkView.Controls.Add(this.lbNvGridIntervalZ);
        this.gbNetworkView.Controls.Add(this.lbNvTextColor);
        this.gbNetworkView.Controls.Add(this.cbNvShowGrid);
        this.gbNetworkView.Controls.Add(this.cbNvShowOrds);
        this.gbNetworkView.Controls.Add(this.btnNvTextColor);
        this.gbNetworkView.Controls.Add(this.cbNvShowTicks);
        this.gbNetworkView.Controls.Add(this.cbNvShowText);
        this.gbNetworkView.Controls.Add(this.cbNvShowAxis);
        this.gbNetworkView.Controls.Add(this.lbNvTickLinesColor);
        this.gbNetworkView.Controls.Add(this.lbNvHighlightSymbolColor);
        this.gbNetworkView.Controls.Add(this.btnNvBackgroundColor);
        this.gbNetworkView.Controls.Add(this.btnNvPrimaryProfileColor);
        this.gbNetworkView.Controls.Add(this.lbNvAxisLineColor);
        this.gbNetworkView.Controls.Add(this.btnNvPrimaryOrdinatesColor);
        this.gbNetworkView.Controls.Add(this.lbNvGridLinesColor);
        this.gbNetworkView.Controls.Add(this.btnNvSecondaryProfileColor);
        this.gbNetworkView.Controls.Add(this.lbNvSecondaryProfileColor);
        this.gbNetworkView.Controls.Add(this.btnNvGridLinesColor);
        this.gbNetworkView.Controls.Add(this.lbNvPrimaryOrdinatesColor);
        this.gbNetworkView.Controls.Add(this.btnNvAxisLineColor);
        this.gbNetworkView.Controls.Add(this.lbNvPrimaryProfileColor);
        this.gbNetworkView.Controls.Add(this.btnNvTickLinesColor);
        this.gbNetworkView.Controls.Add(this.lbNvBackgroundColor);
        this.gbNetworkView.Controls.Add(this.btnNvHighlightSymbolColor);
        this.gbNetworkView.Location = new System.Drawing.Point(2, 2);
        this.gbNetworkView.Margin = new System.Windows.Forms.Padding(2);
        this.gbNetworkView.Name = "gbNetworkView";
        this.gbNetworkView.Padding = new System.Windows.Forms.Padding(2);
        this.gbNetworkView.Size = new System.Drawing.Size(525, 363);
        this.gbNetworkView.TabIndex = 12;
        this.gbNetworkView.TabStop = false;
        this.gbNetworkView.Text = "Pipe Network View";
        // 
        // cbLockNetworkView
        // 
        this.cbLockNetworkView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cbLockNetworkView.AutoSize = true;
        this.cbLockNetworkView.Location = new System.Drawing.Point(4, 321);
        this.cbLockNetworkView.Margin = new System.Windows.Forms.Padding(2);
        this.cbLockNetworkView.Name = "cbLockNetworkView";
        this.cbLockNetworkView.Size = new System.Drawing.Size(234, 17);
        this.cbLockNetworkView.TabIndex = 34;
        this.cbLockNetworkView.Text = "Lock Pipe Network View to Selected Pipe";
        this.cbLockNetworkView.UseVisualStyleBackColor = true;
        // 
        // cbShowNetworkView
        // 
        this.cbShowNetworkView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cbShowNetworkView.AutoSize = true;
        this.cbShowNetworkView.Location = new System.Drawing.Point(4, 342);
        this.cbShowNetworkView.Margin = new System.Windows.Forms.Padding(2);
        this.cbShowNetworkView.Name = "cbShowNetworkView";
        this.cbShowNetworkView.Size = new System.Drawing.Size(155, 17);
        this.cbShowNetworkView.TabIndex = 33;
        this.cbShowNetworkView.Text = "Show Pipe Network View";
        this.cbShowNetworkView.UseVisualStyleBackColor = true;
        // 
        // cbNvVerticalExaggeration
        // 
        this.cbNvVerticalExaggeration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbNvVerticalExaggeration.FormattingEnabled = true;
        this.cbNvVerticalExaggeration.Location = new System.Drawing.Point(411, 202);
        this.cbNvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 12, 2, 6);
        this.cbNvVerticalExaggeration.Name = "cbNvVerticalExaggeration";
        this.cbNvVerticalExaggeration.Size = new System.Drawing.Size(109, 21);
        this.cbNvVerticalExaggeration.TabIndex = 31;
        this.cbNvVerticalExaggeration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CbNvVerticalExaggeration_KeyUp);
        // 
        // lbNvVerticalExaggeration
        // 
        this.lbNvVerticalExaggeration.AutoSize = true;
        this.lbNvVerticalExaggeration.Location = new System.Drawing.Point(4, 205);
        this.lbNvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvVerticalExaggeration.Name = "lbNvVerticalExaggeration";
        this.lbNvVerticalExaggeration.Size = new System.Drawing.Size(119, 13);
        this.lbNvVerticalExaggeration.TabIndex = 30;
        this.lbNvVerticalExaggeration.Text = "Vertical Exaggeration:";
        // 
        // nmNvGridIntervalX
        // 
        this.nmNvGridIntervalX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmNvGridIntervalX.Location = new System.Drawing.Point(411, 231);
        this.nmNvGridIntervalX.Margin = new System.Windows.Forms.Padding(2);
        this.nmNvGridIntervalX.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmNvGridIntervalX.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmNvGridIntervalX.Name = "nmNvGridIntervalX";
        this.nmNvGridIntervalX.Size = new System.Drawing.Size(109, 22);
        this.nmNvGridIntervalX.TabIndex = 28;
        this.nmNvGridIntervalX.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmNvGridIntervalX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmNvGridIntervalX_KeyDown);
        this.nmNvGridIntervalX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmNvGridIntervalX_KeyUp);
        // 
        // nmNvGridIntervalZ
        // 
        this.nmNvGridIntervalZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmNvGridIntervalZ.Location = new System.Drawing.Point(411, 257);
        this.nmNvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2);
        this.nmNvGridIntervalZ.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmNvGridIntervalZ.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmNvGridIntervalZ.Name = "nmNvGridIntervalZ";
        this.nmNvGridIntervalZ.Size = new System.Drawing.Size(109, 22);
        this.nmNvGridIntervalZ.TabIndex = 26;
        this.nmNvGridIntervalZ.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmNvGridIntervalZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmNvGridIntervalZ_KeyDown);
        this.nmNvGridIntervalZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmNvGridIntervalZ_KeyUp);
        // 
        // lbNvGridIntervalX
        // 
        this.lbNvGridIntervalX.AutoSize = true;
        this.lbNvGridIntervalX.Location = new System.Drawing.Point(4, 233);
        this.lbNvGridIntervalX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvGridIntervalX.Name = "lbNvGridIntervalX";
        this.lbNvGridIntervalX.Size = new System.Drawing.Size(82, 13);
        this.lbNvGridIntervalX.TabIndex = 29;
        this.lbNvGridIntervalX.Text = "Grid Interval X:";
        // 
        // lbNvGridIntervalZ
        // 
        this.lbNvGridIntervalZ.AutoSize = true;
        this.lbNvGridIntervalZ.Location = new System.Drawing.Point(4, 259);
        this.lbNvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvGridIntervalZ.Name = "lbNvGridIntervalZ";
        this.lbNvGridIntervalZ.Size = new System.Drawing.Size(82, 13);
        this.lbNvGridIntervalZ.TabIndex = 27;
        this.lbNvGridIntervalZ.Text = "Grid Interval Z:";
        // 
        // lbNvTextColor
        // 
        this.lbNvTextColor.AutoSize = true;
        this.lbNvTextColor.Location = new System.Drawing.Point(4, 174);
        this.lbNvTextColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvTextColor.Name = "lbNvTextColor";
        this.lbNvTextColor.Size = new System.Drawing.Size(58, 13);
        this.lbNvTextColor.TabIndex = 25;
        this.lbNvTextColor.Text = "Text Color";
        // 
        // cbNvShowGrid
        // 
        this.cbNvShowGrid.AutoSize = true;
        this.cbNvShowGrid.Location = new System.Drawing.Point(169, 96);
        this.cbNvShowGrid.Margin = new System.Windows.Forms.Padding(2);
        this.cbNvShowGrid.Name = "cbNvShowGrid";
        this.cbNvShowGrid.Size = new System.Drawing.Size(109, 17);
        this.cbNvShowGrid.TabIndex = 19;
        this.cbNvShowGrid.Text = "Show Grid Lines";
        this.cbNvShowGrid.UseVisualStyleBackColor = true;
        // 
        // cbNvShowOrds
        // 
        this.cbNvShowOrds.AutoSize = true;
        this.cbNvShowOrds.Location = new System.Drawing.Point(169, 58);
        this.cbNvShowOrds.Margin = new System.Windows.Forms.Padding(2);
        this.cbNvShowOrds.Name = "cbNvShowOrds";
        this.cbNvShowOrds.Size = new System.Drawing.Size(149, 17);
        this.cbNvShowOrds.TabIndex = 23;
        this.cbNvShowOrds.Text = "Show Primary Ordinates";
        this.cbNvShowOrds.UseVisualStyleBackColor = true;
        // 
        // btnNvTextColor
        // 
        this.btnNvTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvTextColor.Location = new System.Drawing.Point(149, 174);
        this.btnNvTextColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvTextColor.Name = "btnNvTextColor";
        this.btnNvTextColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvTextColor.TabIndex = 24;
        this.btnNvTextColor.UseVisualStyleBackColor = true;
        this.btnNvTextColor.Click += new System.EventHandler(this.BtnNvTextColor_Click);
        // 
        // cbNvShowTicks
        // 
        this.cbNvShowTicks.AutoSize = true;
        this.cbNvShowTicks.Location = new System.Drawing.Point(169, 154);
        this.cbNvShowTicks.Margin = new System.Windows.Forms.Padding(2);
        this.cbNvShowTicks.Name = "cbNvShowTicks";
        this.cbNvShowTicks.Size = new System.Drawing.Size(82, 17);
        this.cbNvShowTicks.TabIndex = 22;
        this.cbNvShowTicks.Text = "Show Ticks";
        this.cbNvShowTicks.UseVisualStyleBackColor = true;
        // 
        // cbNvShowText
        // 
        this.cbNvShowText.AutoSize = true;
        this.cbNvShowText.Location = new System.Drawing.Point(169, 173);
        this.cbNvShowText.Margin = new System.Windows.Forms.Padding(2);
        this.cbNvShowText.Name = "cbNvShowText";
        this.cbNvShowText.Size = new System.Drawing.Size(90, 17);
        this.cbNvShowText.TabIndex = 21;
        this.cbNvShowText.Text = "Show Labels";
        this.cbNvShowText.UseVisualStyleBackColor = true;
        // 
        // cbNvShowAxis
        // 
        this.cbNvShowAxis.AutoSize = true;
        this.cbNvShowAxis.Location = new System.Drawing.Point(169, 115);
        this.cbNvShowAxis.Margin = new System.Windows.Forms.Padding(2);
        this.cbNvShowAxis.Name = "cbNvShowAxis";
        this.cbNvShowAxis.Size = new System.Drawing.Size(107, 17);
        this.cbNvShowAxis.TabIndex = 20;
        this.cbNvShowAxis.Text = "Show Axis Lines";
        this.cbNvShowAxis.UseVisualStyleBackColor = true;
        // 
        // lbNvTickLinesColor
        // 
        this.lbNvTickLinesColor.AutoSize = true;
        this.lbNvTickLinesColor.Location = new System.Drawing.Point(4, 154);
        this.lbNvTickLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvTickLinesColor.Name = "lbNvTickLinesColor";
        this.lbNvTickLinesColor.Size = new System.Drawing.Size(86, 13);
        this.lbNvTickLinesColor.TabIndex = 15;
        this.lbNvTickLinesColor.Text = "Tick Lines Color";
        // 
        // lbNvHighlightSymbolColor
        // 
        this.lbNvHighlightSymbolColor.AutoSize = true;
        this.lbNvHighlightSymbolColor.Location = new System.Drawing.Point(4, 135);
        this.lbNvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvHighlightSymbolColor.Name = "lbNvHighlightSymbolColor";
        this.lbNvHighlightSymbolColor.Size = new System.Drawing.Size(127, 13);
        this.lbNvHighlightSymbolColor.TabIndex = 14;
        this.lbNvHighlightSymbolColor.Text = "Highlight Symbol Color";
        // 
        // btnNvBackgroundColor
        // 
        this.btnNvBackgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.btnNvBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvBackgroundColor.Location = new System.Drawing.Point(149, 20);
        this.btnNvBackgroundColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvBackgroundColor.Name = "btnNvBackgroundColor";
        this.btnNvBackgroundColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvBackgroundColor.TabIndex = 0;
        this.btnNvBackgroundColor.UseVisualStyleBackColor = false;
        this.btnNvBackgroundColor.Click += new System.EventHandler(this.BtnNvBackgroundColor_Click);
        // 
        // btnNvPrimaryProfileColor
        // 
        this.btnNvPrimaryProfileColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvPrimaryProfileColor.Location = new System.Drawing.Point(149, 39);
        this.btnNvPrimaryProfileColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvPrimaryProfileColor.Name = "btnNvPrimaryProfileColor";
        this.btnNvPrimaryProfileColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvPrimaryProfileColor.TabIndex = 1;
        this.btnNvPrimaryProfileColor.UseVisualStyleBackColor = true;
        this.btnNvPrimaryProfileColor.Click += new System.EventHandler(this.BtnNvPrimaryProfileColor_Click);
        // 
        // lbNvAxisLineColor
        // 
        this.lbNvAxisLineColor.AutoSize = true;
        this.lbNvAxisLineColor.Location = new System.Drawing.Point(4, 116);
        this.lbNvAxisLineColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvAxisLineColor.Name = "lbNvAxisLineColor";
        this.lbNvAxisLineColor.Size = new System.Drawing.Size(82, 13);
        this.lbNvAxisLineColor.TabIndex = 13;
        this.lbNvAxisLineColor.Text = "Axis Line Color";
        // 
        // btnNvPrimaryOrdinatesColor
        // 
        this.btnNvPrimaryOrdinatesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvPrimaryOrdinatesColor.Location = new System.Drawing.Point(149, 58);
        this.btnNvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvPrimaryOrdinatesColor.Name = "btnNvPrimaryOrdinatesColor";
        this.btnNvPrimaryOrdinatesColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvPrimaryOrdinatesColor.TabIndex = 2;
        this.btnNvPrimaryOrdinatesColor.UseVisualStyleBackColor = true;
        this.btnNvPrimaryOrdinatesColor.Click += new System.EventHandler(this.BtnNvPrimaryOrdinatesColor_Click);
        // 
        // lbNvGridLinesColor
        // 
        this.lbNvGridLinesColor.AutoSize = true;
        this.lbNvGridLinesColor.Location = new System.Drawing.Point(4, 97);
        this.lbNvGridLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvGridLinesColor.Name = "lbNvGridLinesColor";
        this.lbNvGridLinesColor.Size = new System.Drawing.Size(60, 13);
        this.lbNvGridLinesColor.TabIndex = 12;
        this.lbNvGridLinesColor.Text = "Grid Color";
        // 
        // btnNvSecondaryProfileColor
        // 
        this.btnNvSecondaryProfileColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvSecondaryProfileColor.Location = new System.Drawing.Point(149, 78);
        this.btnNvSecondaryProfileColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvSecondaryProfileColor.Name = "btnNvSecondaryProfileColor";
        this.btnNvSecondaryProfileColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvSecondaryProfileColor.TabIndex = 3;
        this.btnNvSecondaryProfileColor.UseVisualStyleBackColor = true;
        this.btnNvSecondaryProfileColor.Click += new System.EventHandler(this.BtnNvSecondaryProfileColor_Click);
        // 
        // lbNvSecondaryProfileColor
        // 
        this.lbNvSecondaryProfileColor.AutoSize = true;
        this.lbNvSecondaryProfileColor.Location = new System.Drawing.Point(4, 78);
        this.lbNvSecondaryProfileColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvSecondaryProfileColor.Name = "lbNvSecondaryProfileColor";
        this.lbNvSecondaryProfileColor.Size = new System.Drawing.Size(115, 13);
        this.lbNvSecondaryProfileColor.TabIndex = 11;
        this.lbNvSecondaryProfileColor.Text = "Secondary Line Color";
        // 
        // btnNvGridLinesColor
        // 
        this.btnNvGridLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvGridLinesColor.Location = new System.Drawing.Point(149, 97);
        this.btnNvGridLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvGridLinesColor.Name = "btnNvGridLinesColor";
        this.btnNvGridLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvGridLinesColor.TabIndex = 4;
        this.btnNvGridLinesColor.UseVisualStyleBackColor = true;
        this.btnNvGridLinesColor.Click += new System.EventHandler(this.BtnNvGridLinesColor_Click);
        // 
        // lbNvPrimaryOrdinatesColor
        // 
        this.lbNvPrimaryOrdinatesColor.AutoSize = true;
        this.lbNvPrimaryOrdinatesColor.Location = new System.Drawing.Point(4, 58);
        this.lbNvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvPrimaryOrdinatesColor.Name = "lbNvPrimaryOrdinatesColor";
        this.lbNvPrimaryOrdinatesColor.Size = new System.Drawing.Size(129, 13);
        this.lbNvPrimaryOrdinatesColor.TabIndex = 10;
        this.lbNvPrimaryOrdinatesColor.Text = "Primary Ordinates Color";
        // 
        // btnNvAxisLineColor
        // 
        this.btnNvAxisLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvAxisLineColor.Location = new System.Drawing.Point(149, 116);
        this.btnNvAxisLineColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvAxisLineColor.Name = "btnNvAxisLineColor";
        this.btnNvAxisLineColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvAxisLineColor.TabIndex = 5;
        this.btnNvAxisLineColor.UseVisualStyleBackColor = true;
        this.btnNvAxisLineColor.Click += new System.EventHandler(this.BtnNvAxisLineColor_Click);
        // 
        // lbNvPrimaryProfileColor
        // 
        this.lbNvPrimaryProfileColor.AutoSize = true;
        this.lbNvPrimaryProfileColor.Location = new System.Drawing.Point(4, 39);
        this.lbNvPrimaryProfileColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvPrimaryProfileColor.Name = "lbNvPrimaryProfileColor";
        this.lbNvPrimaryProfileColor.Size = new System.Drawing.Size(99, 13);
        this.lbNvPrimaryProfileColor.TabIndex = 9;
        this.lbNvPrimaryProfileColor.Text = "Primary Line Color";
        // 
        // btnNvTickLinesColor
        // 
        this.btnNvTickLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvTickLinesColor.Location = new System.Drawing.Point(149, 154);
        this.btnNvTickLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvTickLinesColor.Name = "btnNvTickLinesColor";
        this.btnNvTickLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvTickLinesColor.TabIndex = 7;
        this.btnNvTickLinesColor.UseVisualStyleBackColor = true;
        this.btnNvTickLinesColor.Click += new System.EventHandler(this.BtnNvTickLinesColor_Click);
        // 
        // lbNvBackgroundColor
        // 
        this.lbNvBackgroundColor.AutoSize = true;
        this.lbNvBackgroundColor.Location = new System.Drawing.Point(4, 20);
        this.lbNvBackgroundColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbNvBackgroundColor.Name = "lbNvBackgroundColor";
        this.lbNvBackgroundColor.Size = new System.Drawing.Size(101, 13);
        this.lbNvBackgroundColor.TabIndex = 8;
        this.lbNvBackgroundColor.Text = "Background Color";
        // 
        // btnNvHighlightSymbolColor
        // 
        this.btnNvHighlightSymbolColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnNvHighlightSymbolColor.Location = new System.Drawing.Point(149, 135);
        this.btnNvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnNvHighlightSymbolColor.Name = "btnNvHighlightSymbolColor";
        this.btnNvHighlightSymbolColor.Size = new System.Drawing.Size(16, 14);
        this.btnNvHighlightSymbolColor.TabIndex = 6;
        this.btnNvHighlightSymbolColor.UseVisualStyleBackColor = true;
        this.btnNvHighlightSymbolColor.Click += new System.EventHandler(this.BtnNvHighlightSymbolColor_Click);
        // 
        // btnHelp
        // 
        this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnHelp.Location = new System.Drawing.Point(503, 441);
        this.btnHelp.Margin = new System.Windows.Forms.Padding(2);
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.Size = new System.Drawing.Size(80, 23);
        this.btnHelp.TabIndex = 7;
        this.btnHelp.Text = "Help";
        this.btnHelp.UseVisualStyleBackColor = true;
        this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
        // 
        // tabAssemblies
        // 
        this.tabAssemblies.Controls.Add(this.gbAssemblyView);
        this.tabAssemblies.ImageIndex = 2;
        this.tabAssemblies.Location = new System.Drawing.Point(4, 23);
        this.tabAssemblies.Margin = new System.Windows.Forms.Padding(2);
        this.tabAssemblies.Name = "tabAssemblies";
        this.tabAssemblies.Size = new System.Drawing.Size(564, 399);
        this.tabAssemblies.TabIndex = 13;
        this.tabAssemblies.Text = "Assembly View";
        this.tabAssemblies.UseVisualStyleBackColor = true;
        // 
        // gbAssemblyView
        // 
        this.gbAssemblyView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbAssemblyView.Controls.Add(this.cbAvVerticalExaggeration);
        this.gbAssemblyView.Controls.Add(this.lbAvVerticalExaggeration);
        this.gbAssemblyView.Controls.Add(this.nmAvGridIntervalX);
        this.gbAssemblyView.Controls.Add(this.nmAvGridIntervalZ);
        this.gbAssemblyView.Controls.Add(this.lbAvGridIntervalX);
        this.gbAssemblyView.Controls.Add(this.lbAvGridIntervalZ);
        this.gbAssemblyView.Controls.Add(this.lbAvTextColor);
        this.gbAssemblyView.Controls.Add(this.cbAvShowGrid);
        this.gbAssemblyView.Controls.Add(this.cbAvShowOrds);
        this.gbAssemblyView.Controls.Add(this.btnAvTextColor);
        this.gbAssemblyView.Controls.Add(this.cbAvShowTicks);
        this.gbAssemblyView.Controls.Add(this.cbAvShowText);
        this.gbAssemblyView.Controls.Add(this.cbAvShowAxis);
        this.gbAssemblyView.Controls.Add(this.lbAvTickLinesColor);
        this.gbAssemblyView.Controls.Add(this.lbAvHighlightSymbolColor);
        this.gbAssemblyView.Controls.Add(this.btnAvBackgroundColor);
        this.gbAssemblyView.Controls.Add(this.btnAvPrimarySectionColor);
        this.gbAssemblyView.Controls.Add(this.lbAvAxisLineColor);
        this.gbAssemblyView.Controls.Add(this.btnAvPrimaryOrdinatesColor);
        this.gbAssemblyView.Controls.Add(this.lbAvGridLinesColor);
        this.gbAssemblyView.Controls.Add(this.btnAvSecondarySectionColor);
        this.gbAssemblyView.Controls.Add(this.lbAvSecondarySectionColor);
        this.gbAssemblyView.Controls.Add(this.btnAvGridLinesColor);
        this.gbAssemblyView.Controls.Add(this.lbAvPrimaryOrdinatesColor);
        this.gbAssemblyView.Controls.Add(this.btnAvAxisLineColor);
        this.gbAssemblyView.Controls.Add(this.lbAvPrimarySectionColor);
        this.gbAssemblyView.Controls.Add(this.btnAvTickLinesColor);
        this.gbAssemblyView.Controls.Add(this.lbAvBackgroundColor);
        this.gbAssemblyView.Controls.Add(this.btnAvHighlightSymbolColor);
        this.gbAssemblyView.Location = new System.Drawing.Point(2, 2);
        this.gbAssemblyView.Margin = new System.Windows.Forms.Padding(2);
        this.gbAssemblyView.Name = "gbAssemblyView";
        this.gbAssemblyView.Padding = new System.Windows.Forms.Padding(2);
        this.gbAssemblyView.Size = new System.Drawing.Size(525, 363);
        this.gbAssemblyView.TabIndex = 11;
        this.gbAssemblyView.TabStop = false;
        this.gbAssemblyView.Text = "Assembly View";
        // 
        // cbAvVerticalExaggeration
        // 
        this.cbAvVerticalExaggeration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbAvVerticalExaggeration.FormattingEnabled = true;
        this.cbAvVerticalExaggeration.Location = new System.Drawing.Point(411, 202);
        this.cbAvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 12, 2, 6);
        this.cbAvVerticalExaggeration.Name = "cbAvVerticalExaggeration";
        this.cbAvVerticalExaggeration.Size = new System.Drawing.Size(109, 21);
        this.cbAvVerticalExaggeration.TabIndex = 31;
        this.cbAvVerticalExaggeration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CbAvVerticalExaggeration_KeyUp);
        // 
        // lbAvVerticalExaggeration
        // 
        this.lbAvVerticalExaggeration.AutoSize = true;
        this.lbAvVerticalExaggeration.Location = new System.Drawing.Point(4, 205);
        this.lbAvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvVerticalExaggeration.Name = "lbAvVerticalExaggeration";
        this.lbAvVerticalExaggeration.Size = new System.Drawing.Size(119, 13);
        this.lbAvVerticalExaggeration.TabIndex = 30;
        this.lbAvVerticalExaggeration.Text = "Vertical Exaggeration:";
        // 
        // nmAvGridIntervalX
        // 
        this.nmAvGridIntervalX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmAvGridIntervalX.Location = new System.Drawing.Point(411, 231);
        this.nmAvGridIntervalX.Margin = new System.Windows.Forms.Padding(2);
        this.nmAvGridIntervalX.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmAvGridIntervalX.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmAvGridIntervalX.Name = "nmAvGridIntervalX";
        this.nmAvGridIntervalX.Size = new System.Drawing.Size(109, 22);
        this.nmAvGridIntervalX.TabIndex = 28;
        this.nmAvGridIntervalX.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmAvGridIntervalX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmAvGridIntervalX_KeyDown);
        this.nmAvGridIntervalX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmAvGridIntervalX_KeyUp);
        // 
        // nmAvGridIntervalZ
        // 
        this.nmAvGridIntervalZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmAvGridIntervalZ.Location = new System.Drawing.Point(411, 257);
        this.nmAvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2);
        this.nmAvGridIntervalZ.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmAvGridIntervalZ.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmAvGridIntervalZ.Name = "nmAvGridIntervalZ";
        this.nmAvGridIntervalZ.Size = new System.Drawing.Size(109, 22);
        this.nmAvGridIntervalZ.TabIndex = 26;
        this.nmAvGridIntervalZ.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmAvGridIntervalZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmAvGridIntervalZ_KeyDown);
        this.nmAvGridIntervalZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmAvGridIntervalZ_KeyUp);
        // 
        // lbAvGridIntervalX
        // 
        this.lbAvGridIntervalX.AutoSize = true;
        this.lbAvGridIntervalX.Location = new System.Drawing.Point(4, 233);
        this.lbAvGridIntervalX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvGridIntervalX.Name = "lbAvGridIntervalX";
        this.lbAvGridIntervalX.Size = new System.Drawing.Size(82, 13);
        this.lbAvGridIntervalX.TabIndex = 29;
        this.lbAvGridIntervalX.Text = "Grid Interval X:";
        // 
        // lbAvGridIntervalZ
        // 
        this.lbAvGridIntervalZ.AutoSize = true;
        this.lbAvGridIntervalZ.Location = new System.Drawing.Point(4, 259);
        this.lbAvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvGridIntervalZ.Name = "lbAvGridIntervalZ";
        this.lbAvGridIntervalZ.Size = new System.Drawing.Size(82, 13);
        this.lbAvGridIntervalZ.TabIndex = 27;
        this.lbAvGridIntervalZ.Text = "Grid Interval Z:";
        // 
        // lbAvTextColor
        // 
        this.lbAvTextColor.AutoSize = true;
        this.lbAvTextColor.Location = new System.Drawing.Point(4, 174);
        this.lbAvTextColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvTextColor.Name = "lbAvTextColor";
        this.lbAvTextColor.Size = new System.Drawing.Size(58, 13);
        this.lbAvTextColor.TabIndex = 25;
        this.lbAvTextColor.Text = "Text Color";
        // 
        // cbAvShowGrid
        // 
        this.cbAvShowGrid.AutoSize = true;
        this.cbAvShowGrid.Location = new System.Drawing.Point(169, 96);
        this.cbAvShowGrid.Margin = new System.Windows.Forms.Padding(2);
        this.cbAvShowGrid.Name = "cbAvShowGrid";
        this.cbAvShowGrid.Size = new System.Drawing.Size(109, 17);
        this.cbAvShowGrid.TabIndex = 19;
        this.cbAvShowGrid.Text = "Show Grid Lines";
        this.cbAvShowGrid.UseVisualStyleBackColor = true;
        // 
        // cbAvShowOrds
        // 
        this.cbAvShowOrds.AutoSize = true;
        this.cbAvShowOrds.Location = new System.Drawing.Point(169, 58);
        this.cbAvShowOrds.Margin = new System.Windows.Forms.Padding(2);
        this.cbAvShowOrds.Name = "cbAvShowOrds";
        this.cbAvShowOrds.Size = new System.Drawing.Size(149, 17);
        this.cbAvShowOrds.TabIndex = 23;
        this.cbAvShowOrds.Text = "Show Primary Ordinates";
        this.cbAvShowOrds.UseVisualStyleBackColor = true;
        // 
        // btnAvTextColor
        // 
        this.btnAvTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvTextColor.Location = new System.Drawing.Point(149, 174);
        this.btnAvTextColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvTextColor.Name = "btnAvTextColor";
        this.btnAvTextColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvTextColor.TabIndex = 24;
        this.btnAvTextColor.UseVisualStyleBackColor = true;
        this.btnAvTextColor.Click += new System.EventHandler(this.BtnAvTextColor_Click);
        // 
        // cbAvShowTicks
        // 
        this.cbAvShowTicks.AutoSize = true;
        this.cbAvShowTicks.Location = new System.Drawing.Point(169, 154);
        this.cbAvShowTicks.Margin = new System.Windows.Forms.Padding(2);
        this.cbAvShowTicks.Name = "cbAvShowTicks";
        this.cbAvShowTicks.Size = new System.Drawing.Size(82, 17);
        this.cbAvShowTicks.TabIndex = 22;
        this.cbAvShowTicks.Text = "Show Ticks";
        this.cbAvShowTicks.UseVisualStyleBackColor = true;
        // 
        // cbAvShowText
        // 
        this.cbAvShowText.AutoSize = true;
        this.cbAvShowText.Location = new System.Drawing.Point(169, 173);
        this.cbAvShowText.Margin = new System.Windows.Forms.Padding(2);
        this.cbAvShowText.Name = "cbAvShowText";
        this.cbAvShowText.Size = new System.Drawing.Size(90, 17);
        this.cbAvShowText.TabIndex = 21;
        this.cbAvShowText.Text = "Show Labels";
        this.cbAvShowText.UseVisualStyleBackColor = true;
        // 
        // cbAvShowAxis
        // 
        this.cbAvShowAxis.AutoSize = true;
        this.cbAvShowAxis.Location = new System.Drawing.Point(169, 115);
        this.cbAvShowAxis.Margin = new System.Windows.Forms.Padding(2);
        this.cbAvShowAxis.Name = "cbAvShowAxis";
        this.cbAvShowAxis.Size = new System.Drawing.Size(107, 17);
        this.cbAvShowAxis.TabIndex = 20;
        this.cbAvShowAxis.Text = "Show Axis Lines";
        this.cbAvShowAxis.UseVisualStyleBackColor = true;
        // 
        // lbAvTickLinesColor
        // 
        this.lbAvTickLinesColor.AutoSize = true;
        this.lbAvTickLinesColor.Location = new System.Drawing.Point(4, 154);
        this.lbAvTickLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvTickLinesColor.Name = "lbAvTickLinesColor";
        this.lbAvTickLinesColor.Size = new System.Drawing.Size(86, 13);
        this.lbAvTickLinesColor.TabIndex = 15;
        this.lbAvTickLinesColor.Text = "Tick Lines Color";
        // 
        // lbAvHighlightSymbolColor
        // 
        this.lbAvHighlightSymbolColor.AutoSize = true;
        this.lbAvHighlightSymbolColor.Location = new System.Drawing.Point(4, 135);
        this.lbAvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvHighlightSymbolColor.Name = "lbAvHighlightSymbolColor";
        this.lbAvHighlightSymbolColor.Size = new System.Drawing.Size(127, 13);
        this.lbAvHighlightSymbolColor.TabIndex = 14;
        this.lbAvHighlightSymbolColor.Text = "Highlight Symbol Color";
        // 
        // btnAvBackgroundColor
        // 
        this.btnAvBackgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.btnAvBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvBackgroundColor.Location = new System.Drawing.Point(149, 20);
        this.btnAvBackgroundColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvBackgroundColor.Name = "btnAvBackgroundColor";
        this.btnAvBackgroundColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvBackgroundColor.TabIndex = 0;
        this.btnAvBackgroundColor.UseVisualStyleBackColor = false;
        this.btnAvBackgroundColor.Click += new System.EventHandler(this.BtnAvBackgroundColor_Click);
        // 
        // btnAvPrimarySectionColor
        // 
        this.btnAvPrimarySectionColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvPrimarySectionColor.Location = new System.Drawing.Point(149, 39);
        this.btnAvPrimarySectionColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvPrimarySectionColor.Name = "btnAvPrimarySectionColor";
        this.btnAvPrimarySectionColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvPrimarySectionColor.TabIndex = 1;
        this.btnAvPrimarySectionColor.UseVisualStyleBackColor = true;
        this.btnAvPrimarySectionColor.Click += new System.EventHandler(this.BtnAvPrimarySectionColor_Click);
        // 
        // lbAvAxisLineColor
        // 
        this.lbAvAxisLineColor.AutoSize = true;
        this.lbAvAxisLineColor.Location = new System.Drawing.Point(4, 116);
        this.lbAvAxisLineColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvAxisLineColor.Name = "lbAvAxisLineColor";
        this.lbAvAxisLineColor.Size = new System.Drawing.Size(82, 13);
        this.lbAvAxisLineColor.TabIndex = 13;
        this.lbAvAxisLineColor.Text = "Axis Line Color";
        // 
        // btnAvPrimaryOrdinatesColor
        // 
        this.btnAvPrimaryOrdinatesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvPrimaryOrdinatesColor.Location = new System.Drawing.Point(149, 58);
        this.btnAvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvPrimaryOrdinatesColor.Name = "btnAvPrimaryOrdinatesColor";
        this.btnAvPrimaryOrdinatesColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvPrimaryOrdinatesColor.TabIndex = 2;
        this.btnAvPrimaryOrdinatesColor.UseVisualStyleBackColor = true;
        this.btnAvPrimaryOrdinatesColor.Click += new System.EventHandler(this.BtnAvPrimaryOrdinatesColor_Click);
        // 
        // lbAvGridLinesColor
        // 
        this.lbAvGridLinesColor.AutoSize = true;
        this.lbAvGridLinesColor.Location = new System.Drawing.Point(4, 97);
        this.lbAvGridLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvGridLinesColor.Name = "lbAvGridLinesColor";
        this.lbAvGridLinesColor.Size = new System.Drawing.Size(60, 13);
        this.lbAvGridLinesColor.TabIndex = 12;
        this.lbAvGridLinesColor.Text = "Grid Color";
        // 
        // btnAvSecondarySectionColor
        // 
        this.btnAvSecondarySectionColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvSecondarySectionColor.Location = new System.Drawing.Point(149, 78);
        this.btnAvSecondarySectionColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvSecondarySectionColor.Name = "btnAvSecondarySectionColor";
        this.btnAvSecondarySectionColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvSecondarySectionColor.TabIndex = 3;
        this.btnAvSecondarySectionColor.UseVisualStyleBackColor = true;
        this.btnAvSecondarySectionColor.Click += new System.EventHandler(this.BtnAvSecondarySectionColor_Click);
        // 
        // lbAvSecondarySectionColor
        // 
        this.lbAvSecondarySectionColor.AutoSize = true;
        this.lbAvSecondarySectionColor.Location = new System.Drawing.Point(4, 78);
        this.lbAvSecondarySectionColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvSecondarySectionColor.Name = "lbAvSecondarySectionColor";
        this.lbAvSecondarySectionColor.Size = new System.Drawing.Size(115, 13);
        this.lbAvSecondarySectionColor.TabIndex = 11;
        this.lbAvSecondarySectionColor.Text = "Secondary Line Color";
        // 
        // btnAvGridLinesColor
        // 
        this.btnAvGridLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvGridLinesColor.Location = new System.Drawing.Point(149, 97);
        this.btnAvGridLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvGridLinesColor.Name = "btnAvGridLinesColor";
        this.btnAvGridLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvGridLinesColor.TabIndex = 4;
        this.btnAvGridLinesColor.UseVisualStyleBackColor = true;
        this.btnAvGridLinesColor.Click += new System.EventHandler(this.BtnAvGridLinesColor_Click);
        // 
        // lbAvPrimaryOrdinatesColor
        // 
        this.lbAvPrimaryOrdinatesColor.AutoSize = true;
        this.lbAvPrimaryOrdinatesColor.Location = new System.Drawing.Point(4, 58);
        this.lbAvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvPrimaryOrdinatesColor.Name = "lbAvPrimaryOrdinatesColor";
        this.lbAvPrimaryOrdinatesColor.Size = new System.Drawing.Size(129, 13);
        this.lbAvPrimaryOrdinatesColor.TabIndex = 10;
        this.lbAvPrimaryOrdinatesColor.Text = "Primary Ordinates Color";
        // 
        // btnAvAxisLineColor
        // 
        this.btnAvAxisLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvAxisLineColor.Location = new System.Drawing.Point(149, 116);
        this.btnAvAxisLineColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvAxisLineColor.Name = "btnAvAxisLineColor";
        this.btnAvAxisLineColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvAxisLineColor.TabIndex = 5;
        this.btnAvAxisLineColor.UseVisualStyleBackColor = true;
        this.btnAvAxisLineColor.Click += new System.EventHandler(this.BtnAvAxisLineColor_Click);
        // 
        // lbAvPrimarySectionColor
        // 
        this.lbAvPrimarySectionColor.AutoSize = true;
        this.lbAvPrimarySectionColor.Location = new System.Drawing.Point(4, 39);
        this.lbAvPrimarySectionColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvPrimarySectionColor.Name = "lbAvPrimarySectionColor";
        this.lbAvPrimarySectionColor.Size = new System.Drawing.Size(99, 13);
        this.lbAvPrimarySectionColor.TabIndex = 9;
        this.lbAvPrimarySectionColor.Text = "Primary Line Color";
        // 
        // btnAvTickLinesColor
        // 
        this.btnAvTickLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvTickLinesColor.Location = new System.Drawing.Point(149, 154);
        this.btnAvTickLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvTickLinesColor.Name = "btnAvTickLinesColor";
        this.btnAvTickLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvTickLinesColor.TabIndex = 7;
        this.btnAvTickLinesColor.UseVisualStyleBackColor = true;
        this.btnAvTickLinesColor.Click += new System.EventHandler(this.BtnAvTickLinesColor_Click);
        // 
        // lbAvBackgroundColor
        // 
        this.lbAvBackgroundColor.AutoSize = true;
        this.lbAvBackgroundColor.Location = new System.Drawing.Point(4, 20);
        this.lbAvBackgroundColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbAvBackgroundColor.Name = "lbAvBackgroundColor";
        this.lbAvBackgroundColor.Size = new System.Drawing.Size(101, 13);
        this.lbAvBackgroundColor.TabIndex = 8;
        this.lbAvBackgroundColor.Text = "Background Color";
        // 
        // btnAvHighlightSymbolColor
        // 
        this.btnAvHighlightSymbolColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnAvHighlightSymbolColor.Location = new System.Drawing.Point(149, 135);
        this.btnAvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnAvHighlightSymbolColor.Name = "btnAvHighlightSymbolColor";
        this.btnAvHighlightSymbolColor.Size = new System.Drawing.Size(16, 14);
        this.btnAvHighlightSymbolColor.TabIndex = 6;
        this.btnAvHighlightSymbolColor.UseVisualStyleBackColor = true;
        this.btnAvHighlightSymbolColor.Click += new System.EventHandler(this.BtnAvHighlightSymbolColor_Click);
        // 
        // tabSampleLines
        // 
        this.tabSampleLines.Controls.Add(this.gbSectionView);
        this.tabSampleLines.ImageIndex = 4;
        this.tabSampleLines.Location = new System.Drawing.Point(4, 23);
        this.tabSampleLines.Margin = new System.Windows.Forms.Padding(2);
        this.tabSampleLines.Name = "tabSampleLines";
        this.tabSampleLines.Size = new System.Drawing.Size(564, 399);
        this.tabSampleLines.TabIndex = 11;
        this.tabSampleLines.Text = "Section View";
        this.tabSampleLines.UseVisualStyleBackColor = true;
        // 
        // gbSectionView
        // 
        this.gbSectionView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gbSectionView.Controls.Add(this.cbShowSectionView);
        this.gbSectionView.Controls.Add(this.cbSvVerticalExaggeration);
        this.gbSectionView.Controls.Add(this.lbSvVerticalExaggeration);
        this.gbSectionView.Controls.Add(this.nmSvGridIntervalX);
        this.gbSectionView.Controls.Add(this.nmSvGridIntervalZ);
        this.gbSectionView.Controls.Add(this.lbSvGridIntervalX);
        this.gbSectionView.Controls.Add(this.lbSvGridIntervalZ);
        this.gbSectionView.Controls.Add(this.lbSvTextColor);
        this.gbSectionView.Controls.Add(this.cbSvShowGrid);
        this.gbSectionView.Controls.Add(this.cbSvShowOrds);
        this.gbSectionView.Controls.Add(this.btnSvTextColor);
        this.gbSectionView.Controls.Add(this.cbSvShowTicks);
        this.gbSectionView.Controls.Add(this.cbSvShowText);
        this.gbSectionView.Controls.Add(this.cbSvShowAxis);
        this.gbSectionView.Controls.Add(this.lbSvTickLinesColor);
        this.gbSectionView.Controls.Add(this.lbSvHighlightSymbolColor);
        this.gbSectionView.Controls.Add(this.btnSvBackgroundColor);
        this.gbSectionView.Controls.Add(this.btnSvPrimarySectionColor);
        this.gbSectionView.Controls.Add(this.lbSvAxisLineColor);
        this.gbSectionView.Controls.Add(this.btnSvPrimaryOrdinatesColor);
        this.gbSectionView.Controls.Add(this.lbSvGridLinesColor);
        this.gbSectionView.Controls.Add(this.btnSvSecondarySectionColor);
        this.gbSectionView.Controls.Add(this.lbSvSecondarySectionColor);
        this.gbSectionView.Controls.Add(this.btnSvGridLinesColor);
        this.gbSectionView.Controls.Add(this.lbSvPrimaryOrdinatesColor);
        this.gbSectionView.Controls.Add(this.btnSvAxisLineColor);
        this.gbSectionView.Controls.Add(this.lbSvPrimarySectionColor);
        this.gbSectionView.Controls.Add(this.btnSvTickLinesColor);
        this.gbSectionView.Controls.Add(this.lblSvBackgroundColor);
        this.gbSectionView.Controls.Add(this.btnSvHighlightSymbolColor);
        this.gbSectionView.Location = new System.Drawing.Point(2, 2);
        this.gbSectionView.Margin = new System.Windows.Forms.Padding(2);
        this.gbSectionView.Name = "gbSectionView";
        this.gbSectionView.Padding = new System.Windows.Forms.Padding(2);
        this.gbSectionView.Size = new System.Drawing.Size(525, 363);
        this.gbSectionView.TabIndex = 10;
        this.gbSectionView.TabStop = false;
        this.gbSectionView.Text = "Section View";
        // 
        // cbShowSectionView
        // 
        this.cbShowSectionView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cbShowSectionView.AutoSize = true;
        this.cbShowSectionView.Location = new System.Drawing.Point(4, 342);
        this.cbShowSectionView.Margin = new System.Windows.Forms.Padding(2);
        this.cbShowSectionView.Name = "cbShowSectionView";
        this.cbShowSectionView.Size = new System.Drawing.Size(124, 17);
        this.cbShowSectionView.TabIndex = 34;
        this.cbShowSectionView.Text = "Show Section View";
        this.cbShowSectionView.UseVisualStyleBackColor = true;
        // 
        // cbSvVerticalExaggeration
        // 
        this.cbSvVerticalExaggeration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbSvVerticalExaggeration.FormattingEnabled = true;
        this.cbSvVerticalExaggeration.Location = new System.Drawing.Point(411, 202);
        this.cbSvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 12, 2, 6);
        this.cbSvVerticalExaggeration.Name = "cbSvVerticalExaggeration";
        this.cbSvVerticalExaggeration.Size = new System.Drawing.Size(109, 21);
        this.cbSvVerticalExaggeration.TabIndex = 31;
        this.cbSvVerticalExaggeration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CbSvVerticalExaggeration_KeyUp);
        // 
        // lbSvVerticalExaggeration
        // 
        this.lbSvVerticalExaggeration.AutoSize = true;
        this.lbSvVerticalExaggeration.Location = new System.Drawing.Point(4, 205);
        this.lbSvVerticalExaggeration.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvVerticalExaggeration.Name = "lbSvVerticalExaggeration";
        this.lbSvVerticalExaggeration.Size = new System.Drawing.Size(119, 13);
        this.lbSvVerticalExaggeration.TabIndex = 30;
        this.lbSvVerticalExaggeration.Text = "Vertical Exaggeration:";
        // 
        // nmSvGridIntervalX
        // 
        this.nmSvGridIntervalX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmSvGridIntervalX.Location = new System.Drawing.Point(411, 231);
        this.nmSvGridIntervalX.Margin = new System.Windows.Forms.Padding(2);
        this.nmSvGridIntervalX.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmSvGridIntervalX.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmSvGridIntervalX.Name = "nmSvGridIntervalX";
        this.nmSvGridIntervalX.Size = new System.Drawing.Size(109, 22);
        this.nmSvGridIntervalX.TabIndex = 28;
        this.nmSvGridIntervalX.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmSvGridIntervalX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmSvGridIntervalX_KeyDown);
        this.nmSvGridIntervalX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmSvGridIntervalX_KeyUp);
        // 
        // nmSvGridIntervalZ
        // 
        this.nmSvGridIntervalZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.nmSvGridIntervalZ.Location = new System.Drawing.Point(411, 257);
        this.nmSvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2);
        this.nmSvGridIntervalZ.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.nmSvGridIntervalZ.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmSvGridIntervalZ.Name = "nmSvGridIntervalZ";
        this.nmSvGridIntervalZ.Size = new System.Drawing.Size(109, 22);
        this.nmSvGridIntervalZ.TabIndex = 26;
        this.nmSvGridIntervalZ.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.nmSvGridIntervalZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NmSvGridIntervalZ_KeyDown);
        this.nmSvGridIntervalZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NmSvGridIntervalZ_KeyUp);
        // 
        // lbSvGridIntervalX
        // 
        this.lbSvGridIntervalX.AutoSize = true;
        this.lbSvGridIntervalX.Location = new System.Drawing.Point(4, 233);
        this.lbSvGridIntervalX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvGridIntervalX.Name = "lbSvGridIntervalX";
        this.lbSvGridIntervalX.Size = new System.Drawing.Size(82, 13);
        this.lbSvGridIntervalX.TabIndex = 29;
        this.lbSvGridIntervalX.Text = "Grid Interval X:";
        // 
        // lbSvGridIntervalZ
        // 
        this.lbSvGridIntervalZ.AutoSize = true;
        this.lbSvGridIntervalZ.Location = new System.Drawing.Point(4, 259);
        this.lbSvGridIntervalZ.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvGridIntervalZ.Name = "lbSvGridIntervalZ";
        this.lbSvGridIntervalZ.Size = new System.Drawing.Size(82, 13);
        this.lbSvGridIntervalZ.TabIndex = 27;
        this.lbSvGridIntervalZ.Text = "Grid Interval Z:";
        // 
        // lbSvTextColor
        // 
        this.lbSvTextColor.AutoSize = true;
        this.lbSvTextColor.Location = new System.Drawing.Point(4, 174);
        this.lbSvTextColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvTextColor.Name = "lbSvTextColor";
        this.lbSvTextColor.Size = new System.Drawing.Size(58, 13);
        this.lbSvTextColor.TabIndex = 25;
        this.lbSvTextColor.Text = "Text Color";
        // 
        // cbSvShowGrid
        // 
        this.cbSvShowGrid.AutoSize = true;
        this.cbSvShowGrid.Location = new System.Drawing.Point(169, 96);
        this.cbSvShowGrid.Margin = new System.Windows.Forms.Padding(2);
        this.cbSvShowGrid.Name = "cbSvShowGrid";
        this.cbSvShowGrid.Size = new System.Drawing.Size(109, 17);
        this.cbSvShowGrid.TabIndex = 19;
        this.cbSvShowGrid.Text = "Show Grid Lines";
        this.cbSvShowGrid.UseVisualStyleBackColor = true;
        // 
        // cbSvShowOrds
        // 
        this.cbSvShowOrds.AutoSize = true;
        this.cbSvShowOrds.Location = new System.Drawing.Point(169, 58);
        this.cbSvShowOrds.Margin = new System.Windows.Forms.Padding(2);
        this.cbSvShowOrds.Name = "cbSvShowOrds";
        this.cbSvShowOrds.Size = new System.Drawing.Size(149, 17);
        this.cbSvShowOrds.TabIndex = 23;
        this.cbSvShowOrds.Text = "Show Primary Ordinates";
        this.cbSvShowOrds.UseVisualStyleBackColor = true;
        // 
        // btnSvTextColor
        // 
        this.btnSvTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvTextColor.Location = new System.Drawing.Point(149, 174);
        this.btnSvTextColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvTextColor.Name = "btnSvTextColor";
        this.btnSvTextColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvTextColor.TabIndex = 24;
        this.btnSvTextColor.UseVisualStyleBackColor = true;
        this.btnSvTextColor.Click += new System.EventHandler(this.BtnSvTextColor_Click);
        // 
        // cbSvShowTicks
        // 
        this.cbSvShowTicks.AutoSize = true;
        this.cbSvShowTicks.Location = new System.Drawing.Point(169, 154);
        this.cbSvShowTicks.Margin = new System.Windows.Forms.Padding(2);
        this.cbSvShowTicks.Name = "cbSvShowTicks";
        this.cbSvShowTicks.Size = new System.Drawing.Size(82, 17);
        this.cbSvShowTicks.TabIndex = 22;
        this.cbSvShowTicks.Text = "Show Ticks";
        this.cbSvShowTicks.UseVisualStyleBackColor = true;
        // 
        // cbSvShowText
        // 
        this.cbSvShowText.AutoSize = true;
        this.cbSvShowText.Location = new System.Drawing.Point(169, 173);
        this.cbSvShowText.Margin = new System.Windows.Forms.Padding(2);
        this.cbSvShowText.Name = "cbSvShowText";
        this.cbSvShowText.Size = new System.Drawing.Size(90, 17);
        this.cbSvShowText.TabIndex = 21;
        this.cbSvShowText.Text = "Show Labels";
        this.cbSvShowText.UseVisualStyleBackColor = true;
        // 
        // cbSvShowAxis
        // 
        this.cbSvShowAxis.AutoSize = true;
        this.cbSvShowAxis.Location = new System.Drawing.Point(169, 115);
        this.cbSvShowAxis.Margin = new System.Windows.Forms.Padding(2);
        this.cbSvShowAxis.Name = "cbSvShowAxis";
        this.cbSvShowAxis.Size = new System.Drawing.Size(107, 17);
        this.cbSvShowAxis.TabIndex = 20;
        this.cbSvShowAxis.Text = "Show Axis Lines";
        this.cbSvShowAxis.UseVisualStyleBackColor = true;
        // 
        // lbSvTickLinesColor
        // 
        this.lbSvTickLinesColor.AutoSize = true;
        this.lbSvTickLinesColor.Location = new System.Drawing.Point(4, 154);
        this.lbSvTickLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvTickLinesColor.Name = "lbSvTickLinesColor";
        this.lbSvTickLinesColor.Size = new System.Drawing.Size(86, 13);
        this.lbSvTickLinesColor.TabIndex = 15;
        this.lbSvTickLinesColor.Text = "Tick Lines Color";
        // 
        // lbSvHighlightSymbolColor
        // 
        this.lbSvHighlightSymbolColor.AutoSize = true;
        this.lbSvHighlightSymbolColor.Location = new System.Drawing.Point(4, 135);
        this.lbSvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvHighlightSymbolColor.Name = "lbSvHighlightSymbolColor";
        this.lbSvHighlightSymbolColor.Size = new System.Drawing.Size(127, 13);
        this.lbSvHighlightSymbolColor.TabIndex = 14;
        this.lbSvHighlightSymbolColor.Text = "Highlight Symbol Color";
        // 
        // btnSvBackgroundColor
        // 
        this.btnSvBackgroundColor.BackColor = System.Drawing.Color.Transparent;
        this.btnSvBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvBackgroundColor.Location = new System.Drawing.Point(149, 20);
        this.btnSvBackgroundColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvBackgroundColor.Name = "btnSvBackgroundColor";
        this.btnSvBackgroundColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvBackgroundColor.TabIndex = 0;
        this.btnSvBackgroundColor.UseVisualStyleBackColor = false;
        this.btnSvBackgroundColor.Click += new System.EventHandler(this.BtnSvBackgroundColor_Click);
        // 
        // btnSvPrimarySectionColor
        // 
        this.btnSvPrimarySectionColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvPrimarySectionColor.Location = new System.Drawing.Point(149, 39);
        this.btnSvPrimarySectionColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvPrimarySectionColor.Name = "btnSvPrimarySectionColor";
        this.btnSvPrimarySectionColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvPrimarySectionColor.TabIndex = 1;
        this.btnSvPrimarySectionColor.UseVisualStyleBackColor = true;
        this.btnSvPrimarySectionColor.Click += new System.EventHandler(this.BtnSvPrimarySectionColor_Click);
        // 
        // lbSvAxisLineColor
        // 
        this.lbSvAxisLineColor.AutoSize = true;
        this.lbSvAxisLineColor.Location = new System.Drawing.Point(4, 116);
        this.lbSvAxisLineColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvAxisLineColor.Name = "lbSvAxisLineColor";
        this.lbSvAxisLineColor.Size = new System.Drawing.Size(82, 13);
        this.lbSvAxisLineColor.TabIndex = 13;
        this.lbSvAxisLineColor.Text = "Axis Line Color";
        // 
        // btnSvPrimaryOrdinatesColor
        // 
        this.btnSvPrimaryOrdinatesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvPrimaryOrdinatesColor.Location = new System.Drawing.Point(149, 58);
        this.btnSvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvPrimaryOrdinatesColor.Name = "btnSvPrimaryOrdinatesColor";
        this.btnSvPrimaryOrdinatesColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvPrimaryOrdinatesColor.TabIndex = 2;
        this.btnSvPrimaryOrdinatesColor.UseVisualStyleBackColor = true;
        this.btnSvPrimaryOrdinatesColor.Click += new System.EventHandler(this.BtnSvPrimaryOrdinatesColor_Click);
        // 
        // lbSvGridLinesColor
        // 
        this.lbSvGridLinesColor.AutoSize = true;
        this.lbSvGridLinesColor.Location = new System.Drawing.Point(4, 97);
        this.lbSvGridLinesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvGridLinesColor.Name = "lbSvGridLinesColor";
        this.lbSvGridLinesColor.Size = new System.Drawing.Size(60, 13);
        this.lbSvGridLinesColor.TabIndex = 12;
        this.lbSvGridLinesColor.Text = "Grid Color";
        // 
        // btnSvSecondarySectionColor
        // 
        this.btnSvSecondarySectionColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvSecondarySectionColor.Location = new System.Drawing.Point(149, 78);
        this.btnSvSecondarySectionColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvSecondarySectionColor.Name = "btnSvSecondarySectionColor";
        this.btnSvSecondarySectionColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvSecondarySectionColor.TabIndex = 3;
        this.btnSvSecondarySectionColor.UseVisualStyleBackColor = true;
        this.btnSvSecondarySectionColor.Click += new System.EventHandler(this.BtnSvSecondarySectionColor_Click);
        // 
        // lbSvSecondarySectionColor
        // 
        this.lbSvSecondarySectionColor.AutoSize = true;
        this.lbSvSecondarySectionColor.Location = new System.Drawing.Point(4, 78);
        this.lbSvSecondarySectionColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvSecondarySectionColor.Name = "lbSvSecondarySectionColor";
        this.lbSvSecondarySectionColor.Size = new System.Drawing.Size(115, 13);
        this.lbSvSecondarySectionColor.TabIndex = 11;
        this.lbSvSecondarySectionColor.Text = "Secondary Line Color";
        // 
        // btnSvGridLinesColor
        // 
        this.btnSvGridLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvGridLinesColor.Location = new System.Drawing.Point(149, 97);
        this.btnSvGridLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvGridLinesColor.Name = "btnSvGridLinesColor";
        this.btnSvGridLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvGridLinesColor.TabIndex = 4;
        this.btnSvGridLinesColor.UseVisualStyleBackColor = true;
        this.btnSvGridLinesColor.Click += new System.EventHandler(this.BtnSvGridLinesColor_Click);
        // 
        // lbSvPrimaryOrdinatesColor
        // 
        this.lbSvPrimaryOrdinatesColor.AutoSize = true;
        this.lbSvPrimaryOrdinatesColor.Location = new System.Drawing.Point(4, 58);
        this.lbSvPrimaryOrdinatesColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvPrimaryOrdinatesColor.Name = "lbSvPrimaryOrdinatesColor";
        this.lbSvPrimaryOrdinatesColor.Size = new System.Drawing.Size(129, 13);
        this.lbSvPrimaryOrdinatesColor.TabIndex = 10;
        this.lbSvPrimaryOrdinatesColor.Text = "Primary Ordinates Color";
        // 
        // btnSvAxisLineColor
        // 
        this.btnSvAxisLineColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvAxisLineColor.Location = new System.Drawing.Point(149, 116);
        this.btnSvAxisLineColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvAxisLineColor.Name = "btnSvAxisLineColor";
        this.btnSvAxisLineColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvAxisLineColor.TabIndex = 5;
        this.btnSvAxisLineColor.UseVisualStyleBackColor = true;
        this.btnSvAxisLineColor.Click += new System.EventHandler(this.BtnSvAxisLineColor_Click);
        // 
        // lbSvPrimarySectionColor
        // 
        this.lbSvPrimarySectionColor.AutoSize = true;
        this.lbSvPrimarySectionColor.Location = new System.Drawing.Point(4, 39);
        this.lbSvPrimarySectionColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lbSvPrimarySectionColor.Name = "lbSvPrimarySectionColor";
        this.lbSvPrimarySectionColor.Size = new System.Drawing.Size(99, 13);
        this.lbSvPrimarySectionColor.TabIndex = 9;
        this.lbSvPrimarySectionColor.Text = "Primary Line Color";
        // 
        // btnSvTickLinesColor
        // 
        this.btnSvTickLinesColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvTickLinesColor.Location = new System.Drawing.Point(149, 154);
        this.btnSvTickLinesColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvTickLinesColor.Name = "btnSvTickLinesColor";
        this.btnSvTickLinesColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvTickLinesColor.TabIndex = 7;
        this.btnSvTickLinesColor.UseVisualStyleBackColor = true;
        this.btnSvTickLinesColor.Click += new System.EventHandler(this.BtnSvTickLinesColor_Click);
        // 
        // lblSvBackgroundColor
        // 
        this.lblSvBackgroundColor.AutoSize = true;
        this.lblSvBackgroundColor.Location = new System.Drawing.Point(4, 20);
        this.lblSvBackgroundColor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblSvBackgroundColor.Name = "lblSvBackgroundColor";
        this.lblSvBackgroundColor.Size = new System.Drawing.Size(101, 13);
        this.lblSvBackgroundColor.TabIndex = 8;
        this.lblSvBackgroundColor.Text = "Background Color";
        // 
        // btnSvHighlightSymbolColor
        // 
        this.btnSvHighlightSymbolColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSvHighlightSymbolColor.Location = new System.Drawing.Point(149, 135);
        this.btnSvHighlightSymbolColor.Margin = new System.Windows.Forms.Padding(2);
        this.btnSvHighlightSymbolColor.Name = "btnSvHighlightSymbolColor";
        this.btnSvHighlightSymbolColor.Size = new System.Drawing.Size(16, 14);
        this.btnSvHighlightSymbolColor.TabIndex = 6;
        this.btnSvHighlightSymbolColor.UseVisualStyleBackColor = true;
        this.btnSvHighlightSymbolColor.Click += new System.EventHandler(this.BtnSvHighlightSymbolColor_Click);
        // 
        // PreferencesForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(594, 475);
        this.Controls.Add(this.btnHelp);
        this.Controls.Add(this.tabControlOptions);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PreferencesForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "PREFERENCES FORM";
        this.Load += new System.EventHandler(this.PreferencesForm_Load);
        this.tabControlOptions.ResumeLayout(false);
        this.tabGeneral.ResumeLayout(false);
        this.gpReportVersionOptions.ResumeLayout(false);
        this.gpReportVersionOptions.PerformLayout();
        this.gbAutoCADBlockOptions.ResumeLayout(false);
        this.gbAutoCADBlockOptions.PerformLayout();
        this.gbPagingOptions.ResumeLayout(false);
        this.gbPagingOptions.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmTrianglesPerPage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmPointsPerPage)).EndInit();
        this.gbFontOptions.ResumeLayout(false);
        this.gbFontOptions.PerformLayout();
        this.gbGeneralOptions.ResumeLayout(false);
        this.gbGeneralOptions.PerformLayout();
        this.tabAlignments.ResumeLayout(false);
        this.gbProfileView.ResumeLayout(false);
        this.gbProfileView.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmPvGridIntervalX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmPvGridIntervalZ)).EndInit();
        this.tabPipeNetworks.ResumeLayout(false);
        this.gbNetworkView.ResumeLayout(false);
        this.gbNetworkView.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmNvGridIntervalX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmNvGridIntervalZ)).EndInit();
        this.tabAssemblies.ResumeLayout(false);
        this.gbAssemblyView.ResumeLayout(false);
        this.gbAssemblyView.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmAvGridIntervalX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmAvGridIntervalZ)).EndInit();
        this.tabSampleLines.ResumeLayout(false);
        this.gbSectionView.ResumeLayout(false);
        this.gbSectionView.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nmSvGridIntervalX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmSvGridIntervalZ)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ImageList imageList_16;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.TabControl tabControlOptions;
    private System.Windows.Forms.TabPage tabGeneral;
    private System.Windows.Forms.GroupBox gbGeneralOptions;
    private System.Windows.Forms.NumericUpDown nmTrianglesPerPage;
    private System.Windows.Forms.NumericUpDown nmPointsPerPage;
    private System.Windows.Forms.Label lbTrianglesPerPage;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.GroupBox gbPagingOptions;
    private System.Windows.Forms.GroupBox gbAutoCADBlockOptions;
    private System.Windows.Forms.CheckBox cbIgnoreUnreferencedBlocks;
    private System.Windows.Forms.CheckBox cbIgnoreAnonymousBlocks;
    private System.Windows.Forms.GroupBox gbFontOptions;
    private System.Windows.Forms.Label lbWarningHighlightColor;
    private System.Windows.Forms.Button btnWarningHighlightColor;
    private System.Windows.Forms.Label lbConstraintHighlightColor;
    private System.Windows.Forms.Button btnConstraintHighlightColor;
    private System.Windows.Forms.Button btnEditableValueHighlightColor;
    private System.Windows.Forms.CheckBox cbBoldViolations;
    private System.Windows.Forms.CheckBox cbUnderlineFont;
    private System.Windows.Forms.Label lblEditableValueHighlightColor;
    private System.Windows.Forms.CheckBox cbShowGridLines;
    private System.Windows.Forms.CheckBox cbCategoryLabels;
    private System.Windows.Forms.CheckBox cbAutoResizeColumns;
    private System.Windows.Forms.TabPage tabAlignments;
    private System.Windows.Forms.GroupBox gbProfileView;
    private System.Windows.Forms.Label lbPvTickLinesColor;
    private System.Windows.Forms.Label lbPvHighlightSymbolColor;
    private System.Windows.Forms.Button btnPvBackgroundColor;
    private System.Windows.Forms.Button btnPvPrimaryProfileColor;
    private System.Windows.Forms.Label lbPvAxisLineColor;
    private System.Windows.Forms.Button btnPvProfileOrdinatesColor;
    private System.Windows.Forms.Label lbPvGridLinesColor;
    private System.Windows.Forms.Button btnPvSecondaryProfileColor;
    private System.Windows.Forms.Label lbPvSecondaryProfileColor;
    private System.Windows.Forms.Button btnPvGridLinesColor;
    private System.Windows.Forms.Label lbPvProfileOrdinatesColor;
    private System.Windows.Forms.Button btnPvAxisLineColor;
    private System.Windows.Forms.Label lbPvPrimaryProfileColor;
    private System.Windows.Forms.Button btnPvTickLinesColor;
    private System.Windows.Forms.Label lbPvBackgroundColor;
    private System.Windows.Forms.Button btnPvHighlightSymbolColor;
    private System.Windows.Forms.CheckBox cbPvShowProfileOrds;
    private System.Windows.Forms.Button btnPvTextColor;
    private System.Windows.Forms.CheckBox cbPvShowTicks;
    private System.Windows.Forms.CheckBox cbPvShowText;
    private System.Windows.Forms.CheckBox cbPvShowAxis;
    private System.Windows.Forms.CheckBox cbPvShowGrid;
    private System.Windows.Forms.Label lbPvTextColor;
    private System.Windows.Forms.ComboBox cbPvVerticalExaggeration;
    private System.Windows.Forms.Label lbPvVerticalExaggeration;
    private System.Windows.Forms.NumericUpDown nmPvGridIntervalX;
    private System.Windows.Forms.NumericUpDown nmPvGridIntervalZ;
    private System.Windows.Forms.Label lbPvGridIntervalX;
    private System.Windows.Forms.Label lbPvGridIntervalZ;
    private System.Windows.Forms.CheckBox cbShowProfileView;
    private System.Windows.Forms.TabPage tabPipeNetworks;
    private System.Windows.Forms.GroupBox gbNetworkView;
    private System.Windows.Forms.CheckBox cbLockNetworkView;
    private System.Windows.Forms.CheckBox cbShowNetworkView;
    private System.Windows.Forms.ComboBox cbNvVerticalExaggeration;
    private System.Windows.Forms.Label lbNvVerticalExaggeration;
    private System.Windows.Forms.NumericUpDown nmNvGridIntervalX;
    private System.Windows.Forms.NumericUpDown nmNvGridIntervalZ;
    private System.Windows.Forms.Label lbNvGridIntervalX;
    private System.Windows.Forms.Label lbNvGridIntervalZ;
    private System.Windows.Forms.Label lbNvTextColor;
    private System.Windows.Forms.CheckBox cbNvShowGrid;
    private System.Windows.Forms.CheckBox cbNvShowOrds;
    private System.Windows.Forms.Button btnNvTextColor;
    private System.Windows.Forms.CheckBox cbNvShowTicks;
    private System.Windows.Forms.CheckBox cbNvShowText;
    private System.Windows.Forms.CheckBox cbNvShowAxis;
    private System.Windows.Forms.Label lbNvTickLinesColor;
    private System.Windows.Forms.Label lbNvHighlightSymbolColor;
    private System.Windows.Forms.Button btnNvBackgroundColor;
    private System.Windows.Forms.Button btnNvPrimaryProfileColor;
    private System.Windows.Forms.Label lbNvAxisLineColor;
    private System.Windows.Forms.Button btnNvPrimaryOrdinatesColor;
    private System.Windows.Forms.Label lbNvGridLinesColor;
    private System.Windows.Forms.Button btnNvSecondaryProfileColor;
    private System.Windows.Forms.Label lbNvSecondaryProfileColor;
    private System.Windows.Forms.Button btnNvGridLinesColor;
    private System.Windows.Forms.Label lbNvPrimaryOrdinatesColor;
    private System.Windows.Forms.Button btnNvAxisLineColor;
    private System.Windows.Forms.Label lbNvPrimaryProfileColor;
    private System.Windows.Forms.Button btnNvTickLinesColor;
    private System.Windows.Forms.Label lbNvBackgroundColor;
    private System.Windows.Forms.Button btnNvHighlightSymbolColor;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.TabPage tabAssemblies;
    private System.Windows.Forms.GroupBox gbAssemblyView;
    private System.Windows.Forms.ComboBox cbAvVerticalExaggeration;
    private System.Windows.Forms.Label lbAvVerticalExaggeration;
    private System.Windows.Forms.NumericUpDown nmAvGridIntervalX;
    private System.Windows.Forms.NumericUpDown nmAvGridIntervalZ;
    private System.Windows.Forms.Label lbAvGridIntervalX;
    private System.Windows.Forms.Label lbAvGridIntervalZ;
    private System.Windows.Forms.Label lbAvTextColor;
    private System.Windows.Forms.CheckBox cbAvShowGrid;
    private System.Windows.Forms.CheckBox cbAvShowOrds;
    private System.Windows.Forms.Button btnAvTextColor;
    private System.Windows.Forms.CheckBox cbAvShowTicks;
    private System.Windows.Forms.CheckBox cbAvShowText;
    private System.Windows.Forms.CheckBox cbAvShowAxis;
    private System.Windows.Forms.Label lbAvTickLinesColor;
    private System.Windows.Forms.Label lbAvHighlightSymbolColor;
    private System.Windows.Forms.Button btnAvBackgroundColor;
    private System.Windows.Forms.Button btnAvPrimarySectionColor;
    private System.Windows.Forms.Label lbAvAxisLineColor;
    private System.Windows.Forms.Button btnAvPrimaryOrdinatesColor;
    private System.Windows.Forms.Label lbAvGridLinesColor;
    private System.Windows.Forms.Button btnAvSecondarySectionColor;
    private System.Windows.Forms.Label lbAvSecondarySectionColor;
    private System.Windows.Forms.Button btnAvGridLinesColor;
    private System.Windows.Forms.Label lbAvPrimaryOrdinatesColor;
    private System.Windows.Forms.Button btnAvAxisLineColor;
    private System.Windows.Forms.Label lbAvPrimarySectionColor;
    private System.Windows.Forms.Button btnAvTickLinesColor;
    private System.Windows.Forms.Label lbAvBackgroundColor;
    private System.Windows.Forms.Button btnAvHighlightSymbolColor;
    private System.Windows.Forms.TabPage tabSampleLines;
    private System.Windows.Forms.GroupBox gbSectionView;
    private System.Windows.Forms.CheckBox cbShowSectionView;
    private System.Windows.Forms.ComboBox cbSvVerticalExaggeration;
    private System.Windows.Forms.Label lbSvVerticalExaggeration;
    private System.Windows.Forms.NumericUpDown nmSvGridIntervalX;
    private System.Windows.Forms.NumericUpDown nmSvGridIntervalZ;
    private System.Windows.Forms.Label lbSvGridIntervalX;
    private System.Windows.Forms.Label lbSvGridIntervalZ;
    private System.Windows.Forms.Label lbSvTextColor;
    private System.Windows.Forms.CheckBox cbSvShowGrid;
    private System.Windows.Forms.CheckBox cbSvShowOrds;
    private System.Windows.Forms.Button btnSvTextColor;
    private System.Windows.Forms.CheckBox cbSvShowTicks;
    private System.Windows.Forms.CheckBox cbSvShowText;
    private System.Windows.Forms.CheckBox cbSvShowAxis;
    private System.Windows.Forms.Label lbSvTickLinesColor;
    private System.Windows.Forms.Label lbSvHighlightSymbolColor;
    private System.Windows.Forms.Button btnSvBackgroundColor;
    private System.Windows.Forms.Button btnSvPrimarySectionColor;
    private System.Windows.Forms.Label lbSvAxisLineColor;
    private System.Windows.Forms.Button btnSvPrimaryOrdinatesColor;
    private System.Windows.Forms.Label lbSvGridLinesColor;
    private System.Windows.Forms.Button btnSvSecondarySectionColor;
    private System.Windows.Forms.Label lbSvSecondarySectionColor;
    private System.Windows.Forms.Button btnSvGridLinesColor;
    private System.Windows.Forms.Label lbSvPrimaryOrdinatesColor;
    private System.Windows.Forms.Button btnSvAxisLineColor;
    private System.Windows.Forms.Label lbSvPrimarySectionColor;
    private System.Windows.Forms.Button btnSvTickLinesColor;
    private System.Windows.Forms.Label lblSvBackgroundColor;
    private System.Windows.Forms.Button btnSvHighlightSymbolColor;
    private System.Windows.Forms.CheckBox cbPersistentLayout;
    private System.Windows.Forms.GroupBox gpReportVersionOptions;
    private System.Windows.Forms.Label lbReportIncrement;
    private System.Windows.Forms.ComboBox cbReportIncrement;
    private System.Windows.Forms.CheckBox cbPvShowAlignmentOrds;
    private System.Windows.Forms.Button btnContextualHighlightColor;
    private System.Windows.Forms.Label lbContextualHighlightColor;
    private System.Windows.Forms.Button btnPvAlignmentOrdinatesColor;
    private System.Windows.Forms.Label lbPvAlignmentOrdinatesColor;
}
