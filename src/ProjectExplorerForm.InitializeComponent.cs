/*
 * Builds the tabbed explorer window's lists, previews, menus and toolbars, then wires their event
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Layout stays suspended until every child is added, then resumes.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectExplorerForm));
        filesSplit = new SplitContainer();
        bottomSplit = new SplitContainer();
        lvCorridors = new ListView();
        IconImages = new ImageList(components);
        lvCorridorRegions = new ListView();
        textSplit = new SplitContainer();
        lvCorridorLines = new ListView();
        bottomToolStrip = new ToolStrip();
        bottomLabel = new ToolStripLabel();
        cbCorridorCodeFilter = new ToolStripComboBox();
        bottomSeparatorOne = new ToolStripSeparator();
        btnCorridorCodesLeft = new ToolStripButton();
        btnCorridorCodesRight = new ToolStripButton();
        bottomSeparatorTwo = new ToolStripSeparator();
        lvCorridorPoints = new ListView();
        corridorMenu = new ContextMenuStrip(components);
        mainTabs = new TabControl();
        blocksTab = new TabPage();
        cbGroupAlignmentEntities = new ComboBox();
        scaleLabel = new Label();
        heightLabel = new Label();
        spacingLabel = new Label();
        spacingNumeric = new NumericUpDown();
        textDetailSplit = new SplitContainer();
        lvAlignments = new ListView();
        mainSplit = new SplitContainer();
        previewBox = new PictureBox();
        footerMenu = new ContextMenuStrip(components);
        footerItemOne = new ToolStripMenuItem();
        footerSeparatorTwo = new ToolStripSeparator();
        footerItemTwo = new ToolStripMenuItem();
        footerItemThree = new ToolStripMenuItem();
        footerSeparatorThree = new ToolStripSeparator();
        footerItemFour = new ToolStripMenuItem();
        statusStrip = new StatusStrip();
        footerDropDown = new ToolStripDropDownButton();
        footerSeparatorOne = new ToolStripSeparator();
        footerDropDownTwo = new ToolStripDropDownButton();
        footerSubItemTwo = new ToolStripMenuItem();
        footerSubItemThree = new ToolStripMenuItem();
        footerSubItemOne = new ToolStripMenuItem();
        footerSeparatorFour = new ToolStripSeparator();
        btnPvShowGrid = new ToolStripButton();
        btnPvShowAxis = new ToolStripButton();
        btnPvShowText = new ToolStripButton();
        btnPvShowAlignmentOrds = new ToolStripButton();
        btnPvShowProfileOrds = new ToolStripButton();
        btnPvShowTicks = new ToolStripButton();
        footerSeparatorFive = new ToolStripSeparator();
        footerStatusTwo = new ToolStripStatusLabel();
        footerStatusOne = new ToolStripStatusLabel();
        statusLabel = new ToolStripStatusLabel();
        itemsView = new ListView();
        heightNumeric = new NumericUpDown();
        firstValueUpDown = new NumericUpDown();
        autoUpdateCheck = new CheckBox();
        gridTab = new TabPage();
        gridSplit = new SplitContainer();
        gridLowerSplit = new SplitContainer();
        lvAssemblies = new ListView();
        TinyPreview = new PictureBox();
        gridMenu = new ContextMenuStrip(components);
        gridMenuItemOne = new ToolStripMenuItem();
        gridMenuSepOne = new ToolStripSeparator();
        gridMenuItemTwo = new ToolStripMenuItem();
        gridMenuItemThree = new ToolStripMenuItem();
        gridMenuSepTwo = new ToolStripSeparator();
        gridMenuItemFour = new ToolStripMenuItem();
        gridStatusStrip = new StatusStrip();
        gridDropDown = new ToolStripDropDownButton();
        gridSepOne = new ToolStripSeparator();
        gridDropDownTwo = new ToolStripDropDownButton();
        autoFitItem = new ToolStripMenuItem();
        gridItemTwo = new ToolStripMenuItem();
        gridItemThree = new ToolStripMenuItem();
        gridSepTwo = new ToolStripSeparator();
        btnAvShowGrid = new ToolStripButton();
        btnAvShowAxis = new ToolStripButton();
        btnAvShowText = new ToolStripButton();
        btnAvShowOrds = new ToolStripButton();
        btnAvShowTicks = new ToolStripButton();
        gridSepThree = new ToolStripSeparator();
        gridStatusOne = new ToolStripStatusLabel();
        gridStatusTwo = new ToolStripStatusLabel();
        coordinateLabel = new ToolStripStatusLabel();
        gridDetailSplit = new SplitContainer();
        lvSubAssemblies = new ListView();
        lvSubAssemblyParams = new ListView();
        filesTab = new TabPage();
        textTab = new TabPage();
        textLowerSplit = new SplitContainer();
        lvPointGroups = new ListView();
        lvCogoPoints = new ListView();
        detailToolStrip = new ToolStrip();
        btnMoveToFirstPointsPage = new ToolStripButton();
        btnMoveToPreviousPointsPage = new ToolStripButton();
        cbPointsPageList = new ToolStripComboBox();
        btnMoveToNextPointsPage = new ToolStripButton();
        btnMoveToLastPointsPage = new ToolStripButton();
        detailSeparatorOne = new ToolStripSeparator();
        btnApplyPointFilter = new ToolStripButton();
        btnRemovePointFilter = new ToolStripButton();
        detailSeparatorTwo = new ToolStripSeparator();
        layersTab = new TabPage();
        rightSplit = new SplitContainer();
        lvSurfaces = new ListView();
        lvTriangles = new ListView();
        trianglesToolStrip = new ToolStrip();
        btnMoveToFirstSurfacePage = new ToolStripButton();
        btnMoveToPreviousSurfacePage = new ToolStripButton();
        cbSurfacePageList = new ToolStripComboBox();
        btnMoveToNextSurfacePage = new ToolStripButton();
        btnMoveToLastSurfacePage = new ToolStripButton();
        summarySeparatorOne = new ToolStripSeparator();
        btnApplyTriangleFilter = new ToolStripButton();
        btnRemoveTriangleFilter = new ToolStripButton();
        summarySeparatorTwo = new ToolStripSeparator();
        dimensionsTab = new TabPage();
        dimensionsSplit = new SplitContainer();
        tvSites = new TreeView();
        dimensionDetailSplit = new SplitContainer();
        lvSiteContent = new ListView();
        FeatureLineTargets = new ListView();
        tablesTab = new TabPage();
        tablesSplit = new SplitContainer();
        lvPipeNetworks = new ListView();
        lowerSplit = new SplitContainer();
        mainSplitContainer = new SplitContainer();
        lvStructures = new ListView();
        lvPipes = new ListView();
        LargePreview = new PictureBox();
        bottomMenu = new ContextMenuStrip(components);
        bottomMenuItemOne = new ToolStripMenuItem();
        bottomMenuSepOne = new ToolStripSeparator();
        gridMenuItemFive = new ToolStripMenuItem();
        gridSepFive = new ToolStripSeparator();
        bottomMenuItemTwo = new ToolStripMenuItem();
        bottomMenuItemThree = new ToolStripMenuItem();
        bottomMenuSepTwo = new ToolStripSeparator();
        bottomMenuItemFour = new ToolStripMenuItem();
        bottomStatusStrip = new StatusStrip();
        bottomDropDown = new ToolStripDropDownButton();
        bottomDropSeparator = new ToolStripSeparator();
        bottomDropDownTwo = new ToolStripDropDownButton();
        bottomItemOne = new ToolStripMenuItem();
        bottomItemTwo = new ToolStripMenuItem();
        bottomItemThree = new ToolStripMenuItem();
        bottomSepThree = new ToolStripSeparator();
        btnNvShowGrid = new ToolStripButton();
        btnNvShowAxis = new ToolStripButton();
        btnNvShowText = new ToolStripButton();
        btnNvShowOrds = new ToolStripButton();
        btnNvShowTicks = new ToolStripButton();
        bottomSepFour = new ToolStripSeparator();
        FirstDropDown = new ToolStripDropDownButton();
        bottomMenuSepThree = new ToolStripSeparator();
        SecondDropDown = new ToolStripDropDownButton();
        rootSepThree = new ToolStripSeparator();
        cbLockSelection = new ToolStripButton();
        bottomMenuSepFour = new ToolStripSeparator();
        distanceLabel = new ToolStripStatusLabel();
        gridSepFour = new ToolStripSeparator();
        bottomStatusOne = new ToolStripStatusLabel();
        bottomStatusTwo = new ToolStripStatusLabel();
        bottomStatusThree = new ToolStripStatusLabel();
        footerToolStrip = new ToolStrip();
        footerLabel = new ToolStripLabel();
        cbFilterPipesAndStructures = new ToolStripComboBox();
        bottomSepFive = new ToolStripSeparator();
        cbShowNetworkView = new ToolStripButton();
        sampleLinesTab = new TabPage();
        reportSplit = new SplitContainer();
        reportDetailSplit = new SplitContainer();
        lvSampleLineGroups = new ListView();
        lvSampleLines = new ListView();
        reportLowerSplit = new SplitContainer();
        MediumPreview = new PictureBox();
        mainMenu = new ContextMenuStrip(components);
        viewMenuItem = new ToolStripMenuItem();
        sectionMenuSeparator = new ToolStripSeparator();
        fileMenuItem = new ToolStripMenuItem();
        editMenuItem = new ToolStripMenuItem();
        separatorOne = new ToolStripSeparator();
        helpMenuItem = new ToolStripMenuItem();
        lowerStatusStrip = new StatusStrip();
        lowerDropDown = new ToolStripDropDownButton();
        lowerSeparatorOne = new ToolStripSeparator();
        ddbtnSvZoomMode = new ToolStripDropDownButton();
        lowerItemOne = new ToolStripMenuItem();
        lowerItemTwo = new ToolStripMenuItem();
        copyModeItem = new ToolStripMenuItem();
        lowerSeparatorTwo = new ToolStripSeparator();
        btnSvShowGrid = new ToolStripButton();
        btnSvShowAxis = new ToolStripButton();
        btnSvShowOrds = new ToolStripButton();
        btnSvShowTicks = new ToolStripButton();
        btnSvShowText = new ToolStripButton();
        lowerStatusLabel = new ToolStripStatusLabel();
        lvSampleLinePoints = new ListView();
        mainToolStrip = new ToolStrip();
        cbShowSectionView = new ToolStripButton();
        btnSvMoveToStartStation = new ToolStripButton();
        btnSvMoveToPreviousStation = new ToolStripButton();
        cbSvStationList = new ToolStripComboBox();
        btnSvMoveToNextStation = new ToolStripButton();
        btnSvMoveToEndStation = new ToolStripButton();
        gridSepNine = new ToolStripSeparator();
        rootLabel = new ToolStripLabel();
        cbSvSectionList = new ToolStripComboBox();
        lowerToolSeparatorThree = new ToolStripSeparator();
        projectTab = new TabPage();
        projectSplit = new SplitContainer();
        lvBlockTableRecords = new ListView();
        projectDetailSplit = new SplitContainer();
        lvBlockReferences = new ListView();
        lvBlockAttributes = new ListView();
        objectSetTab = new TabPage();
        summarySplit = new SplitContainer();
        mainSplitter = new SplitContainer();
        lvObjectSets = new ListView();
        mainToolStrip2 = new ToolStrip();
        btnAddObjectSet = new ToolStripButton();
        btnRemObjectSet = new ToolStripButton();
        rootSepOne = new ToolStripSeparator();
        btnRunActions = new ToolStripButton();
        rootSepTwo = new ToolStripSeparator();
        btnReportHistory = new ToolStripButton();
        projectSeparator = new ToolStripSeparator();
        lvObjectSetContent = new ListView();
        toolStrip = new ToolStrip();
        btnClearSelectionSet = new ToolStripButton();
        lowerToolSeparatorOne = new ToolStripSeparator();
        btnReportMoveUp = new ToolStripButton();
        btnReportMoveDown = new ToolStripButton();
        btnReportRemoveItem = new ToolStripButton();
        gridSepSeven = new ToolStripSeparator();
        btnRunThisAction = new ToolStripButton();
        gridSepEight = new ToolStripSeparator();
        btnObjectSetFilter = new ToolStripButton();
        lowerToolSeparatorTwo = new ToolStripSeparator();
        btnObjectSetCompareTo = new ToolStripButton();
        gridSepSix = new ToolStripSeparator();
        lvObjectSetDetail = new ListView();
        ActionMenu = new ContextMenuStrip(components);
        SectionMenu = new ContextMenuStrip(components);
        SetMenu = new ContextMenuStrip(components);
        CorridorMenu = new ContextMenuStrip(components);
        BaselineMenu = new ContextMenuStrip(components);
        FeatureLineMenu = new ContextMenuStrip(components);
        ItemContextMenu = new ContextMenuStrip(components);
        CorridorMenu2 = new ContextMenuStrip(components);
        PointGroupMenu = new ContextMenuStrip(components);
        contextMenu2 = new ContextMenuStrip(components);
        contextMenu = new ContextMenuStrip(components);
        LargeIconImages = new ImageList(components);
        btnHelp = new Button();
        btnClose = new Button();
        btnAbout = new Button();
        btnOptions = new Button();
        contextMenu3 = new ContextMenuStrip(components);
        StructureMenu = new ContextMenuStrip(components);
        listMenu = new ContextMenuStrip(components);
        detailMenu = new ContextMenuStrip(components);
        SectionMenu2 = new ContextMenuStrip(components);
        GroupMenu = new ContextMenuStrip(components);
        entryMenu = new ContextMenuStrip(components);
        gridContextTwo = new ContextMenuStrip(components);
        gridContextThree = new ContextMenuStrip(components);
        gridContextFour = new ContextMenuStrip(components);
        refreshTimer = new Timer(components);
        autoSaveTimer = new Timer(components);
        rootMenu = new ContextMenuStrip(components);
        ItemToolTip = new ToolTip(components);
        btnPreferences = new Button();
        groupMenu = new ContextMenuStrip(components);
        folderMenu = new ContextMenuStrip(components);
        drawingMenu = new ContextMenuStrip(components);
        ParcelPointMenu = new ContextMenuStrip(components);
        FeatureLinePointMenu = new ContextMenuStrip(components);
        btnResetLayout = new Button();
        projectTimer = new Timer(components);
        ((ISupportInitialize)filesSplit).BeginInit();
        filesSplit.Panel1.SuspendLayout();
        filesSplit.Panel2.SuspendLayout();
        filesSplit.SuspendLayout();
        ((ISupportInitialize)bottomSplit).BeginInit();
        bottomSplit.Panel1.SuspendLayout();
        bottomSplit.Panel2.SuspendLayout();
        bottomSplit.SuspendLayout();
        ((ISupportInitialize)textSplit).BeginInit();
        textSplit.Panel1.SuspendLayout();
        textSplit.Panel2.SuspendLayout();
        textSplit.SuspendLayout();
        bottomToolStrip.SuspendLayout();
        mainTabs.SuspendLayout();
        blocksTab.SuspendLayout();
        ((ISupportInitialize)spacingNumeric).BeginInit();
        ((ISupportInitialize)textDetailSplit).BeginInit();
        textDetailSplit.Panel1.SuspendLayout();
        textDetailSplit.Panel2.SuspendLayout();
        textDetailSplit.SuspendLayout();
        ((ISupportInitialize)mainSplit).BeginInit();
        mainSplit.Panel1.SuspendLayout();
        mainSplit.Panel2.SuspendLayout();
        mainSplit.SuspendLayout();
        ((ISupportInitialize)previewBox).BeginInit();
        footerMenu.SuspendLayout();
        statusStrip.SuspendLayout();
        ((ISupportInitialize)heightNumeric).BeginInit();
        ((ISupportInitialize)firstValueUpDown).BeginInit();
        gridTab.SuspendLayout();
        ((ISupportInitialize)gridSplit).BeginInit();
        gridSplit.Panel1.SuspendLayout();
        gridSplit.Panel2.SuspendLayout();
        gridSplit.SuspendLayout();
        ((ISupportInitialize)gridLowerSplit).BeginInit();
        gridLowerSplit.Panel1.SuspendLayout();
        gridLowerSplit.Panel2.SuspendLayout();
        gridLowerSplit.SuspendLayout();
        ((ISupportInitialize)TinyPreview).BeginInit();
        gridMenu.SuspendLayout();
        gridStatusStrip.SuspendLayout();
        ((ISupportInitialize)gridDetailSplit).BeginInit();
        gridDetailSplit.Panel1.SuspendLayout();
        gridDetailSplit.Panel2.SuspendLayout();
        gridDetailSplit.SuspendLayout();
        filesTab.SuspendLayout();
        textTab.SuspendLayout();
        ((ISupportInitialize)textLowerSplit).BeginInit();
        textLowerSplit.Panel1.SuspendLayout();
        textLowerSplit.Panel2.SuspendLayout();
        textLowerSplit.SuspendLayout();
        detailToolStrip.SuspendLayout();
        layersTab.SuspendLayout();
        ((ISupportInitialize)rightSplit).BeginInit();
        rightSplit.Panel1.SuspendLayout();
        rightSplit.Panel2.SuspendLayout();
        rightSplit.SuspendLayout();
        trianglesToolStrip.SuspendLayout();
        dimensionsTab.SuspendLayout();
        ((ISupportInitialize)dimensionsSplit).BeginInit();
        dimensionsSplit.Panel1.SuspendLayout();
        dimensionsSplit.Panel2.SuspendLayout();
        dimensionsSplit.SuspendLayout();
        ((ISupportInitialize)dimensionDetailSplit).BeginInit();
        dimensionDetailSplit.Panel1.SuspendLayout();
        dimensionDetailSplit.Panel2.SuspendLayout();
        dimensionDetailSplit.SuspendLayout();
        tablesTab.SuspendLayout();
        ((ISupportInitialize)tablesSplit).BeginInit();
        tablesSplit.Panel1.SuspendLayout();
        tablesSplit.Panel2.SuspendLayout();
        tablesSplit.SuspendLayout();
        ((ISupportInitialize)lowerSplit).BeginInit();
        lowerSplit.Panel1.SuspendLayout();
        lowerSplit.Panel2.SuspendLayout();
        lowerSplit.SuspendLayout();
        ((ISupportInitialize)mainSplitContainer).BeginInit();
        mainSplitContainer.Panel1.SuspendLayout();
        mainSplitContainer.Panel2.SuspendLayout();
        mainSplitContainer.SuspendLayout();
        ((ISupportInitialize)LargePreview).BeginInit();
        bottomMenu.SuspendLayout();
        bottomStatusStrip.SuspendLayout();
        footerToolStrip.SuspendLayout();
        sampleLinesTab.SuspendLayout();
        ((ISupportInitialize)reportSplit).BeginInit();
        reportSplit.Panel1.SuspendLayout();
        reportSplit.Panel2.SuspendLayout();
        reportSplit.SuspendLayout();
        ((ISupportInitialize)reportDetailSplit).BeginInit();
        reportDetailSplit.Panel1.SuspendLayout();
        reportDetailSplit.Panel2.SuspendLayout();
        reportDetailSplit.SuspendLayout();
        ((ISupportInitialize)reportLowerSplit).BeginInit();
        reportLowerSplit.Panel1.SuspendLayout();
        reportLowerSplit.Panel2.SuspendLayout();
        reportLowerSplit.SuspendLayout();
        ((ISupportInitialize)MediumPreview).BeginInit();
        mainMenu.SuspendLayout();
        lowerStatusStrip.SuspendLayout();
        mainToolStrip.SuspendLayout();
        projectTab.SuspendLayout();
        ((ISupportInitialize)projectSplit).BeginInit();
        projectSplit.Panel1.SuspendLayout();
        projectSplit.Panel2.SuspendLayout();
        projectSplit.SuspendLayout();
        ((ISupportInitialize)projectDetailSplit).BeginInit();
        projectDetailSplit.Panel1.SuspendLayout();
        projectDetailSplit.Panel2.SuspendLayout();
        projectDetailSplit.SuspendLayout();
        objectSetTab.SuspendLayout();
        ((ISupportInitialize)summarySplit).BeginInit();
        summarySplit.Panel1.SuspendLayout();
        summarySplit.Panel2.SuspendLayout();
        summarySplit.SuspendLayout();
        ((ISupportInitialize)mainSplitter).BeginInit();
        mainSplitter.Panel1.SuspendLayout();
        mainSplitter.Panel2.SuspendLayout();
        mainSplitter.SuspendLayout();
        mainToolStrip2.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // filesSplit
        filesSplit.Dock = DockStyle.Fill;
        filesSplit.Location = new Point(2, 2);
        filesSplit.Margin = new Padding(2);
        filesSplit.Name = "splitCorridors";
        filesSplit.Panel1.Controls.Add(bottomSplit);
        filesSplit.Panel1.RightToLeft = RightToLeft.No;
        filesSplit.Panel2.Controls.Add(textSplit);
        filesSplit.Panel2.RightToLeft = RightToLeft.No;
        filesSplit.Size = new Size(912, 483);
        filesSplit.SplitterDistance = 353;
        filesSplit.SplitterWidth = 3;
        filesSplit.TabIndex = 0;
        // bottomSplit
        bottomSplit.Dock = DockStyle.Fill;
        bottomSplit.Location = new Point(0, 0);
        bottomSplit.Margin = new Padding(2);
        bottomSplit.Name = "splitBaselines";
        bottomSplit.Orientation = Orientation.Horizontal;
        bottomSplit.Panel1.Controls.Add(lvCorridors);
        bottomSplit.Panel2.Controls.Add(lvCorridorRegions);
        bottomSplit.Size = new Size(353, 483);
        bottomSplit.SplitterDistance = 230;
        bottomSplit.SplitterWidth = 3;
        bottomSplit.TabIndex = 0;
        // lvCorridors
        lvCorridors.AllowColumnReorder = true;
        lvCorridors.BorderStyle = BorderStyle.FixedSingle;
        lvCorridors.Dock = DockStyle.Fill;
        lvCorridors.FullRowSelect = true;
        lvCorridors.HideSelection = false;
        lvCorridors.Location = new Point(0, 0);
        lvCorridors.Margin = new Padding(2);
        lvCorridors.MultiSelect = false;
        lvCorridors.Name = "lvCorridors";
        lvCorridors.Size = new Size(353, 230);
        lvCorridors.SmallImageList = IconImages;
        lvCorridors.TabIndex = 1;
        lvCorridors.UseCompatibleStateImageBehavior = false;
        lvCorridors.View = View.Details;
        lvCorridors.ColumnClick += new ColumnClickEventHandler(OnColumnSortClick);
        lvCorridors.SelectedIndexChanged += new EventHandler(ClearSearchFilter);
        lvCorridors.DoubleClick += new EventHandler(HandleCorridorEdit);
        lvCorridors.KeyDown += new KeyEventHandler(ForwardListKeyDown);
        lvCorridors.KeyUp += new KeyEventHandler(ForwardListKeyUp);
        lvCorridors.MouseClick += new MouseEventHandler(OnAlignmentsMouseDown);
        lvCorridors.MouseLeave += new EventHandler(ClearBlockTip);
        lvCorridors.MouseMove += new MouseEventHandler(ShowTooltipOnMouseMove);
        // IconImages
        IconImages.ImageStream = (ImageListStreamer)resources.GetObject("imageList_16.ImageStream");
        IconImages.TransparentColor = Color.Transparent;
        IconImages.Images.SetKeyName(0, "Corridor.ico");
        IconImages.Images.SetKeyName(1, "CorridorOOD.ico");
        IconImages.Images.SetKeyName(2, "Drawing.ico");
        IconImages.Images.SetKeyName(3, "Assembly.ico");
        IconImages.Images.SetKeyName(4, "Subassembly.ico");
        IconImages.Images.SetKeyName(5, "Baseline.ico");
        IconImages.Images.SetKeyName(6, "OffsetBaseline.ico");
        IconImages.Images.SetKeyName(7, "Surface.ico");
        IconImages.Images.SetKeyName(8, "Alignment.ico");
        IconImages.Images.SetKeyName(9, "AlignmentCurbReturn.ico");
        IconImages.Images.SetKeyName(10, "AlignmentOffset.ico");
        IconImages.Images.SetKeyName(11, "AlignmentRail.ico");
        IconImages.Images.SetKeyName(12, "AlignmentUtility.ico");
        IconImages.Images.SetKeyName(13, "Point.ico");
        IconImages.Images.SetKeyName(14, "PointGroup.ico");
        IconImages.Images.SetKeyName(15, "Site.ico");
        IconImages.Images.SetKeyName(16, "Featureline.ico");
        IconImages.Images.SetKeyName(17, "Plots.ico");
        IconImages.Images.SetKeyName(18, "Profile.ico");
        IconImages.Images.SetKeyName(19, "ProfileSurface.ico");
        IconImages.Images.SetKeyName(20, "ProfileFile.ico");
        IconImages.Images.SetKeyName(21, "ProfileCurbReturn.ico");
        IconImages.Images.SetKeyName(22, "ProfileOffset.ico");
        IconImages.Images.SetKeyName(23, "ProfileSuperimposed.ico");
        IconImages.Images.SetKeyName(24, "ProfileFeature.ico");
        IconImages.Images.SetKeyName(25, "SurfaceGrid.ico");
        IconImages.Images.SetKeyName(26, "SurfaceGridVolume.ico");
        IconImages.Images.SetKeyName(27, "SurfaceTinVolume.ico");
        IconImages.Images.SetKeyName(28, "Reports.ico");
        IconImages.Images.SetKeyName(29, "Survey.ico");
        IconImages.Images.SetKeyName(30, "SurveyFigure.ico");
        IconImages.Images.SetKeyName(31, "SurveyNetwork.ico");
        IconImages.Images.SetKeyName(32, "SurfaceViolation.ico");
        IconImages.Images.SetKeyName(33, "PipeNetwork.ico");
        IconImages.Images.SetKeyName(34, "Pipe.ico");
        IconImages.Images.SetKeyName(35, "Structure.ico");
        IconImages.Images.SetKeyName(36, "Sections.ico");
        IconImages.Images.SetKeyName(37, "1602.ico");
        IconImages.Images.SetKeyName(38, "1622.ico");
        IconImages.Images.SetKeyName(39, "1621.ico");
        IconImages.Images.SetKeyName(40, "1620.ico");
        IconImages.Images.SetKeyName(41, "1619.ico");
        IconImages.Images.SetKeyName(42, "1618.ico");
        IconImages.Images.SetKeyName(43, "1607.ico");
        IconImages.Images.SetKeyName(44, "1754.ico");
        IconImages.Images.SetKeyName(45, "1181.ico");
        IconImages.Images.SetKeyName(46, "1226.ico");
        IconImages.Images.SetKeyName(47, "1678.ico");
        IconImages.Images.SetKeyName(48, "1394.ico");
        IconImages.Images.SetKeyName(49, "1370.ico");
        IconImages.Images.SetKeyName(50, "1505-ood.ico");
        IconImages.Images.SetKeyName(51, "1510.ico");
        IconImages.Images.SetKeyName(52, "1511.ico");
        IconImages.Images.SetKeyName(53, "1624.ico");
        IconImages.Images.SetKeyName(54, "1881.ico");
        IconImages.Images.SetKeyName(55, "1882.ico");
        IconImages.Images.SetKeyName(56, "1883.ico");
        IconImages.Images.SetKeyName(57, "1076.ico");
        IconImages.Images.SetKeyName(58, "1171.ico");
        IconImages.Images.SetKeyName(59, "FolderClosed.ico");
        IconImages.Images.SetKeyName(60, "FolderOpen.ico");
        IconImages.Images.SetKeyName(61, "SetReport.ico");
        IconImages.Images.SetKeyName(62, "SetExport.ico");
        IconImages.Images.SetKeyName(63, "PipeRuleViolation.ico");
        IconImages.Images.SetKeyName(64, "StructureRuleViolation.ico");
        IconImages.Images.SetKeyName(65, "1230.ico");
        IconImages.Images.SetKeyName(66, "1373.ico");
        IconImages.Images.SetKeyName(67, "1522.ico");
        IconImages.Images.SetKeyName(68, "1525.ico");
        IconImages.Images.SetKeyName(69, "1518.ico");
        IconImages.Images.SetKeyName(70, "1513.ico");
        IconImages.Images.SetKeyName(71, "1520.ico");
        IconImages.Images.SetKeyName(72, "ProfileCurbReturnViolation.ico");
        IconImages.Images.SetKeyName(73, "ProfileFeatureViolation.ico");
        IconImages.Images.SetKeyName(74, "ProfileFileViolation.ico");
        IconImages.Images.SetKeyName(75, "ProfileOffsetViolation.ico");
        IconImages.Images.SetKeyName(76, "ProfileSuperimposedViolation.ico");
        IconImages.Images.SetKeyName(77, "ProfileSurfaceViolation.ico");
        IconImages.Images.SetKeyName(78, "ProfileViolation.ico");
        IconImages.Images.SetKeyName(79, "AlignmentCurbReturnViolation.ico");
        IconImages.Images.SetKeyName(80, "AlignmentOffsetViolation.ico");
        IconImages.Images.SetKeyName(81, "AlignmentRailViolation.ico");
        IconImages.Images.SetKeyName(82, "AlignmentUtilityViolation.ico");
        IconImages.Images.SetKeyName(83, "AlignmentViolation.ico");
        IconImages.Images.SetKeyName(84, "1512.ico");
        IconImages.Images.SetKeyName(85, "1524.ico");
        IconImages.Images.SetKeyName(86, "1519.ico");
        IconImages.Images.SetKeyName(87, "1521.ico");
        IconImages.Images.SetKeyName(88, "1523.ico");
        IconImages.Images.SetKeyName(89, "ReportSetViolation.ico");
        IconImages.Images.SetKeyName(90, "AssemblyViolation.ico");
        IconImages.Images.SetKeyName(91, "1678violation.ico");
        IconImages.Images.SetKeyName(92, "SurfaceGridViolation.ico");
        IconImages.Images.SetKeyName(93, "SurfaceGridVolumeViolation.ico");
        IconImages.Images.SetKeyName(94, "SurfaceTinVolumeViolation.ico");
        IconImages.Images.SetKeyName(95, "BlockViolation.ico");
        IconImages.Images.SetKeyName(96, "PipeNetworkViolation.ico");
        IconImages.Images.SetKeyName(97, "PointGroupViolation.ico");
        IconImages.Images.SetKeyName(98, "SampleLineGroupViolation.ico");
        IconImages.Images.SetKeyName(99, "FeaturelineViolation.ico");
        // lvCorridorRegions
        lvCorridorRegions.AllowColumnReorder = true;
        lvCorridorRegions.BorderStyle = BorderStyle.FixedSingle;
        lvCorridorRegions.Dock = DockStyle.Fill;
        lvCorridorRegions.FullRowSelect = true;
        lvCorridorRegions.HideSelection = false;
        lvCorridorRegions.Location = new Point(0, 0);
        lvCorridorRegions.Margin = new Padding(2);
        lvCorridorRegions.MultiSelect = false;
        lvCorridorRegions.Name = "lvCorridorRegions";
        lvCorridorRegions.Size = new Size(353, 250);
        lvCorridorRegions.SmallImageList = IconImages;
        lvCorridorRegions.TabIndex = 0;
        lvCorridorRegions.UseCompatibleStateImageBehavior = false;
        lvCorridorRegions.View = View.Details;
        lvCorridorRegions.SelectedIndexChanged += new EventHandler(SortListView);
        lvCorridorRegions.DoubleClick += new EventHandler(OnEditValueRequested);
        lvCorridorRegions.KeyDown += new KeyEventHandler(SelectTreeItem);
        lvCorridorRegions.KeyUp += new KeyEventHandler(DeselectTreeItem);
        lvCorridorRegions.MouseClick += new MouseEventHandler(OnProfileViewsMouseDown);
        // textSplit
        textSplit.Dock = DockStyle.Fill;
        textSplit.Location = new Point(0, 0);
        textSplit.Margin = new Padding(2);
        textSplit.Name = "splitCorridorRegions";
        textSplit.Orientation = Orientation.Horizontal;
        textSplit.Panel1.Controls.Add(lvCorridorLines);
        textSplit.Panel1.Controls.Add(bottomToolStrip);
        textSplit.Panel1.RightToLeft = RightToLeft.No;
        textSplit.Panel2.Controls.Add(lvCorridorPoints);
        textSplit.Panel2.RightToLeft = RightToLeft.No;
        textSplit.Size = new Size(556, 483);
        textSplit.SplitterDistance = 319;
        textSplit.SplitterWidth = 3;
        textSplit.TabIndex = 1;
        // lvCorridorLines
        lvCorridorLines.AllowColumnReorder = true;
        lvCorridorLines.BorderStyle = BorderStyle.FixedSingle;
        lvCorridorLines.Dock = DockStyle.Fill;
        lvCorridorLines.FullRowSelect = true;
        lvCorridorLines.HideSelection = false;
        lvCorridorLines.Location = new Point(0, 25);
        lvCorridorLines.Margin = new Padding(2);
        lvCorridorLines.MultiSelect = false;
        lvCorridorLines.Name = "lvCorridorLines";
        lvCorridorLines.Size = new Size(556, 294);
        lvCorridorLines.SmallImageList = IconImages;
        lvCorridorLines.TabIndex = 1;
        lvCorridorLines.UseCompatibleStateImageBehavior = false;
        lvCorridorLines.View = View.Details;
        lvCorridorLines.ColumnClick += new ColumnClickEventHandler(SortAuxListByColumn);
        lvCorridorLines.SelectedIndexChanged += new EventHandler(CopyItemsToPanel);
        lvCorridorLines.KeyDown += new KeyEventHandler(SelectTaggedItem);
        lvCorridorLines.KeyUp += new KeyEventHandler(DeselectTaggedItem);
        lvCorridorLines.MouseClick += new MouseEventHandler(OnPipeNetworksMouseDown);
        lvCorridorLines.MouseLeave += new EventHandler(ClearSurfaceTip);
        lvCorridorLines.MouseMove += new MouseEventHandler(OnStructureListMouseMove);
        // bottomToolStrip
        bottomToolStrip.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        bottomToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        bottomToolStrip.Items.AddRange(new ToolStripItem[] {
            bottomLabel,
            cbCorridorCodeFilter,
            bottomSeparatorOne,
            btnCorridorCodesLeft,
            btnCorridorCodesRight,
            bottomSeparatorTwo});
        bottomToolStrip.Location = new Point(0, 0);
        bottomToolStrip.Name = "tsCorridorContent";
        bottomToolStrip.Size = new Size(556, 25);
        bottomToolStrip.TabIndex = 2;
        bottomToolStrip.Text = "toolStrip5";
        // bottomLabel
        bottomLabel.Name = "toolStripLabel2";
        bottomLabel.Size = new Size(51, 22);
        bottomLabel.Text = "Filter By:";
        // cbCorridorCodeFilter
        cbCorridorCodeFilter.Name = "cbCorridorCodeFilter";
        cbCorridorCodeFilter.Size = new Size(120, 25);
        cbCorridorCodeFilter.ToolTipText = "Filter By Code";
        cbCorridorCodeFilter.SelectedIndexChanged += new EventHandler(RefreshSelectedPage);
        // bottomSeparatorOne
        bottomSeparatorOne.Name = "toolStripSeparator9";
        bottomSeparatorOne.Size = new Size(6, 25);
        // btnCorridorCodesLeft
        btnCorridorCodesLeft.Checked = true;
        btnCorridorCodesLeft.CheckOnClick = true;
        btnCorridorCodesLeft.CheckState = CheckState.Checked;
        btnCorridorCodesLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnCorridorCodesLeft.Image = (Image)resources.GetObject("btnCorridorCodesLeft.Image");
        btnCorridorCodesLeft.ImageTransparentColor = Color.Magenta;
        btnCorridorCodesLeft.Name = "btnCorridorCodesLeft";
        btnCorridorCodesLeft.Size = new Size(23, 22);
        btnCorridorCodesLeft.ToolTipText = "INCLUDE LINES LEFT OF BASELINE";
        btnCorridorCodesLeft.CheckedChanged += new EventHandler(RestoreSelectedPage);
        // btnCorridorCodesRight
        btnCorridorCodesRight.Checked = true;
        btnCorridorCodesRight.CheckOnClick = true;
        btnCorridorCodesRight.CheckState = CheckState.Checked;
        btnCorridorCodesRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnCorridorCodesRight.Image = (Image)resources.GetObject("btnCorridorCodesRight.Image");
        btnCorridorCodesRight.ImageTransparentColor = Color.Magenta;
        btnCorridorCodesRight.Name = "btnCorridorCodesRight";
        btnCorridorCodesRight.Size = new Size(23, 22);
        btnCorridorCodesRight.ToolTipText = "INCLUDE LINES RIGHT OF BASELINE";
        btnCorridorCodesRight.CheckedChanged += new EventHandler(ExportSelectedPage);
        // bottomSeparatorTwo
        bottomSeparatorTwo.Name = "toolStripSeparator10";
        bottomSeparatorTwo.Size = new Size(6, 25);
        // lvCorridorPoints
        lvCorridorPoints.AllowColumnReorder = true;
        lvCorridorPoints.BorderStyle = BorderStyle.FixedSingle;
        lvCorridorPoints.Dock = DockStyle.Fill;
        lvCorridorPoints.FullRowSelect = true;
        lvCorridorPoints.HideSelection = false;
        lvCorridorPoints.Location = new Point(0, 0);
        lvCorridorPoints.Margin = new Padding(2);
        lvCorridorPoints.Name = "lvCorridorPoints";
        lvCorridorPoints.Size = new Size(556, 161);
        lvCorridorPoints.SmallImageList = IconImages;
        lvCorridorPoints.TabIndex = 0;
        lvCorridorPoints.UseCompatibleStateImageBehavior = false;
        lvCorridorPoints.View = View.Details;
        lvCorridorPoints.MouseClick += new MouseEventHandler(OnProfilesMouseDown);
        // corridorMenu
        corridorMenu.Name = "menu_lvCorridors";
        corridorMenu.Size = new Size(61, 4);
        corridorMenu.Opening += new CancelEventHandler(OnProfileMenuOpening);
        // mainTabs
        mainTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        mainTabs.Controls.Add(blocksTab);
        mainTabs.Controls.Add(gridTab);
        mainTabs.Controls.Add(filesTab);
        mainTabs.Controls.Add(textTab);
        mainTabs.Controls.Add(layersTab);
        mainTabs.Controls.Add(dimensionsTab);
        mainTabs.Controls.Add(tablesTab);
        mainTabs.Controls.Add(sampleLinesTab);
        mainTabs.Controls.Add(projectTab);
        mainTabs.Controls.Add(objectSetTab);
        mainTabs.ImageList = IconImages;
        mainTabs.Location = new Point(10, 10);
        mainTabs.Margin = new Padding(2);
        mainTabs.Name = "tabControlExplorer";
        mainTabs.Padding = new Point(9, 3);
        mainTabs.SelectedIndex = 0;
        mainTabs.ShowToolTips = true;
        mainTabs.Size = new Size(924, 514);
        mainTabs.TabIndex = 0;
        mainTabs.SelectedIndexChanged += new EventHandler(OnResetOptions);
        mainTabs.MouseClick += new MouseEventHandler(ShowContextMenuOnRightClick);
        // blocksTab
        blocksTab.Controls.Add(cbGroupAlignmentEntities);
        blocksTab.Controls.Add(scaleLabel);
        blocksTab.Controls.Add(heightLabel);
        blocksTab.Controls.Add(spacingLabel);
        blocksTab.Controls.Add(spacingNumeric);
        blocksTab.Controls.Add(textDetailSplit);
        blocksTab.Controls.Add(heightNumeric);
        blocksTab.Controls.Add(firstValueUpDown);
        blocksTab.Controls.Add(autoUpdateCheck);
        blocksTab.ImageIndex = 8;
        blocksTab.Location = new Point(4, 23);
        blocksTab.Margin = new Padding(2);
        blocksTab.Name = "tabAlignments";
        blocksTab.Padding = new Padding(2);
        blocksTab.Size = new Size(916, 487);
        blocksTab.TabIndex = 2;
        blocksTab.Text = "ALIGNMENTS";
        blocksTab.UseVisualStyleBackColor = true;
        // cbGroupAlignmentEntities
        cbGroupAlignmentEntities.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cbGroupAlignmentEntities.BackColor = SystemColors.Window;
        cbGroupAlignmentEntities.DropDownStyle = ComboBoxStyle.DropDownList;
        cbGroupAlignmentEntities.FormattingEnabled = true;
        cbGroupAlignmentEntities.Location = new Point(680, 465);
        cbGroupAlignmentEntities.Margin = new Padding(2);
        cbGroupAlignmentEntities.Name = "cbGroupAlignmentEntities";
        cbGroupAlignmentEntities.Size = new Size(200, 21);
        cbGroupAlignmentEntities.TabIndex = 13;
        // scaleLabel
        scaleLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        scaleLabel.AutoSize = true;
        scaleLabel.Location = new Point(2, 466);
        scaleLabel.Margin = new Padding(2, 0, 2, 0);
        scaleLabel.Name = "lbIntervalTangents";
        scaleLabel.Size = new Size(54, 13);
        scaleLabel.TabIndex = 12;
        scaleLabel.Text = "LINE INT :";
        scaleLabel.TextAlign = ContentAlignment.TopRight;
        // heightLabel
        heightLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        heightLabel.AutoSize = true;
        heightLabel.Location = new Point(149, 466);
        heightLabel.Margin = new Padding(2, 0, 2, 0);
        heightLabel.Name = "lbIntervalCurves";
        heightLabel.Size = new Size(67, 13);
        heightLabel.TabIndex = 11;
        heightLabel.Text = "CURVE INT :";
        heightLabel.TextAlign = ContentAlignment.TopRight;
        // spacingLabel
        spacingLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        spacingLabel.AutoSize = true;
        spacingLabel.Location = new Point(301, 466);
        spacingLabel.Margin = new Padding(2, 0, 2, 0);
        spacingLabel.Name = "lbIntervalSpirals";
        spacingLabel.Size = new Size(66, 13);
        spacingLabel.TabIndex = 10;
        spacingLabel.Text = "SPIRAL INT :";
        spacingLabel.TextAlign = ContentAlignment.TopRight;
        // spacingNumeric
        spacingNumeric.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        spacingNumeric.DecimalPlaces = 1;
        spacingNumeric.Location = new Point(388, 464);
        spacingNumeric.Margin = new Padding(2);
        spacingNumeric.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
        spacingNumeric.Name = "nmIntervalSpirals";
        spacingNumeric.Size = new Size(62, 22);
        spacingNumeric.TabIndex = 8;
        spacingNumeric.TextAlign = HorizontalAlignment.Right;
        spacingNumeric.ValueChanged += new EventHandler(OnThirdValueChanged);
        spacingNumeric.KeyDown += new KeyEventHandler(SuppressEnterKeyPressThree);
        spacingNumeric.KeyUp += new KeyEventHandler(SelectStepTextOnEnter);
        // textDetailSplit
        textDetailSplit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        textDetailSplit.Location = new Point(2, 2);
        textDetailSplit.Margin = new Padding(2);
        textDetailSplit.Name = "splitAlignments";
        textDetailSplit.Orientation = Orientation.Horizontal;
        textDetailSplit.Panel1.Controls.Add(lvAlignments);
        textDetailSplit.Panel2.Controls.Add(mainSplit);
        textDetailSplit.Size = new Size(910, 459);
        textDetailSplit.SplitterDistance = 152;
        textDetailSplit.SplitterWidth = 3;
        textDetailSplit.TabIndex = 0;
        // lvAlignments
        lvAlignments.AllowColumnReorder = true;
        lvAlignments.BorderStyle = BorderStyle.FixedSingle;
        lvAlignments.Dock = DockStyle.Fill;
        lvAlignments.FullRowSelect = true;
        lvAlignments.HideSelection = false;
        lvAlignments.Location = new Point(0, 0);
        lvAlignments.Margin = new Padding(2);
        lvAlignments.MultiSelect = false;
        lvAlignments.Name = "lvAlignments";
        lvAlignments.Size = new Size(910, 152);
        lvAlignments.SmallImageList = IconImages;
        lvAlignments.TabIndex = 1;
        lvAlignments.UseCompatibleStateImageBehavior = false;
        lvAlignments.View = View.Details;
        lvAlignments.SelectedIndexChanged += new EventHandler(OnResetClick);
        lvAlignments.DoubleClick += new EventHandler(HandleStyleEdit);
        lvAlignments.KeyDown += new KeyEventHandler(ListKeyDown);
        lvAlignments.KeyUp += new KeyEventHandler(ListKeyUp);
        lvAlignments.MouseClick += new MouseEventHandler(OnReportListMouseDown);
        lvAlignments.MouseLeave += new EventHandler(OnThirdNoOp);
        lvAlignments.MouseMove += new MouseEventHandler(ShowTooltipOnMouseEnter);
        // mainSplit
        mainSplit.BorderStyle = BorderStyle.FixedSingle;
        mainSplit.Dock = DockStyle.Fill;
        mainSplit.Location = new Point(0, 0);
        mainSplit.Margin = new Padding(2);
        mainSplit.Name = "splitProfiles";
        mainSplit.Orientation = Orientation.Horizontal;
        mainSplit.Panel1.Controls.Add(previewBox);
        mainSplit.Panel1.Controls.Add(statusStrip);
        mainSplit.Panel2.Controls.Add(itemsView);
        mainSplit.Size = new Size(910, 304);
        mainSplit.SplitterDistance = 116;
        mainSplit.SplitterWidth = 3;
        mainSplit.TabIndex = 1;
        // previewBox
        previewBox.BackColor = SystemColors.AppWorkspace;
        previewBox.ContextMenuStrip = footerMenu;
        previewBox.Cursor = Cursors.Cross;
        previewBox.Dock = DockStyle.Fill;
        previewBox.Location = new Point(0, 0);
        previewBox.Margin = new Padding(2);
        previewBox.Name = "pBoxProfileView";
        previewBox.Size = new Size(908, 89);
        previewBox.TabIndex = 0;
        previewBox.TabStop = false;
        previewBox.MouseDown += new MouseEventHandler(OnPanMouseDown2);
        previewBox.MouseEnter += new EventHandler(FocusPreview);
        previewBox.MouseLeave += new EventHandler(ClearActiveControl2);
        previewBox.MouseMove += new MouseEventHandler(OnCursorMove);
        previewBox.MouseUp += new MouseEventHandler(OnPanMouseUp2);
        // footerMenu
        footerMenu.Items.AddRange(new ToolStripItem[] {
            footerItemOne,
            footerSeparatorTwo,
            footerItemTwo,
            footerItemThree,
            footerSeparatorThree,
            footerItemFour});
        footerMenu.Name = "menu_pBoxProfileView";
        footerMenu.Size = new Size(228, 104);
        // footerItemOne
        footerItemOne.Name = "mnPvCopy";
        footerItemOne.Size = new Size(227, 22);
        footerItemOne.Text = "COPY";
        footerItemOne.Click += new EventHandler(CopyPreviewImage);
        // footerSeparatorTwo
        footerSeparatorTwo.Name = "toolStripSeparator14";
        footerSeparatorTwo.Size = new Size(224, 6);
        // footerItemTwo
        footerItemTwo.Name = "mnPvZoomToExtents";
        footerItemTwo.Size = new Size(227, 22);
        footerItemTwo.Text = "ZOOM TO PROFILE EXTENTS";
        footerItemTwo.Click += new EventHandler(ResetPreview);
        // footerItemThree
        footerItemThree.Name = "mnPvPanToCenter";
        footerItemThree.Size = new Size(227, 22);
        footerItemThree.Text = "PAN TO PROFILE CENTER";
        footerItemThree.Click += new EventHandler(RebuildGrid);
        // footerSeparatorThree
        footerSeparatorThree.Name = "toolStripSeparator13";
        footerSeparatorThree.Size = new Size(224, 6);
        // footerItemFour
        footerItemFour.Name = "mnPvOptions";
        footerItemFour.Size = new Size(227, 22);
        footerItemFour.Text = "PREFERENCES...";
        footerItemFour.Click += new EventHandler(LoadPreferences);
        // statusStrip
        statusStrip.Font = new Font("Segoe UI", 8.25f);
        statusStrip.Items.AddRange(new ToolStripItem[] {
            footerDropDown,
            footerSeparatorOne,
            footerDropDownTwo,
            footerSeparatorFour,
            btnPvShowGrid,
            btnPvShowAxis,
            btnPvShowText,
            btnPvShowAlignmentOrds,
            btnPvShowProfileOrds,
            btnPvShowTicks,
            footerSeparatorFive,
            footerStatusTwo,
            footerStatusOne,
            statusLabel});
        statusStrip.Location = new Point(0, 89);
        statusStrip.Name = "ssProfileView";
        statusStrip.Padding = new Padding(1, 0, 11, 0);
        statusStrip.ShowItemToolTips = true;
        statusStrip.Size = new Size(908, 25);
        statusStrip.SizingGrip = false;
        statusStrip.TabIndex = 1;
        statusStrip.Text = "statusStrip2";
        // footerDropDown
        footerDropDown.AutoSize = false;
        footerDropDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
        footerDropDown.Image = (Image)resources.GetObject("ddPvScaleFactor.Image");
        footerDropDown.ImageTransparentColor = Color.Magenta;
        footerDropDown.Name = "ddPvScaleFactor";
        footerDropDown.Overflow = ToolStripItemOverflow.Never;
        footerDropDown.Size = new Size(75, 23);
        footerDropDown.Text = "1:1";
        footerDropDown.ToolTipText = "SCALE FACTOR (STATION : ELEVATION) ";
        footerDropDown.DropDownOpened += new EventHandler(RefreshScaleChecks);
        // footerSeparatorOne
        footerSeparatorOne.Name = "toolStripSeparator11";
        footerSeparatorOne.Overflow = ToolStripItemOverflow.Never;
        footerSeparatorOne.Size = new Size(6, 25);
        // footerDropDownTwo
        footerDropDownTwo.DisplayStyle = ToolStripItemDisplayStyle.Image;
        footerDropDownTwo.DropDownItems.AddRange(new ToolStripItem[] {
            footerSubItemTwo,
            footerSubItemThree,
            footerSubItemOne});
        footerDropDownTwo.Image = (Image)resources.GetObject("ddbtnPvZoomMode.Image");
        footerDropDownTwo.ImageTransparentColor = Color.Magenta;
        footerDropDownTwo.Name = "ddbtnPvZoomMode";
        footerDropDownTwo.Size = new Size(29, 23);
        footerDropDownTwo.Text = "toolStripDropDownButton1";
        footerDropDownTwo.ToolTipText = "Zoom Mode: All";
        // footerSubItemTwo
        footerSubItemTwo.Image = (Image)resources.GetObject("ddItmPvZoomModeAll.Image");
        footerSubItemTwo.Name = "ddItmPvZoomModeAll";
        footerSubItemTwo.Size = new Size(236, 22);
        footerSubItemTwo.Text = "ZOOM MODE: ALL";
        footerSubItemTwo.Click += new EventHandler(SelectOptionA);
        // footerSubItemThree
        footerSubItemThree.Image = (Image)resources.GetObject("ddItmPvZoomModeStationOnly.Image");
        footerSubItemThree.Name = "ddItmPvZoomModeStationOnly";
        footerSubItemThree.Size = new Size(236, 22);
        footerSubItemThree.Text = "ZOOM MODE: STATION ONLY";
        footerSubItemThree.Click += new EventHandler(SelectOptionB);
        // footerSubItemOne
        footerSubItemOne.Image = (Image)resources.GetObject("ddItmPvZoomModeElevOnly.Image");
        footerSubItemOne.Name = "ddItmPvZoomModeElevOnly";
        footerSubItemOne.Size = new Size(236, 22);
        footerSubItemOne.Text = "ZOOM MODE: ELEVATION ONLY";
        footerSubItemOne.Click += new EventHandler(SelectOptionC);
        // footerSeparatorFour
        footerSeparatorFour.Name = "toolStripSeparator12";
        footerSeparatorFour.Overflow = ToolStripItemOverflow.Never;
        footerSeparatorFour.Size = new Size(6, 25);
        // btnPvShowGrid
        btnPvShowGrid.Checked = true;
        btnPvShowGrid.CheckOnClick = true;
        btnPvShowGrid.CheckState = CheckState.Checked;
        btnPvShowGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowGrid.ImageTransparentColor = Color.Magenta;
        btnPvShowGrid.Name = "btnPvShowGrid";
        btnPvShowGrid.Size = new Size(37, 23);
        btnPvShowGrid.Text = "GRID";
        btnPvShowGrid.ToolTipText = "SHOW/HIDE GRID";
        btnPvShowGrid.CheckedChanged += new EventHandler(OnShowAxesChanged);
        // btnPvShowAxis
        btnPvShowAxis.Checked = true;
        btnPvShowAxis.CheckOnClick = true;
        btnPvShowAxis.CheckState = CheckState.Checked;
        btnPvShowAxis.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowAxis.ImageTransparentColor = Color.Magenta;
        btnPvShowAxis.Name = "btnPvShowAxis";
        btnPvShowAxis.Size = new Size(33, 23);
        btnPvShowAxis.Text = "AXIS";
        btnPvShowAxis.ToolTipText = "SHOW/HIDE AXIS";
        btnPvShowAxis.CheckedChanged += new EventHandler(OnShowGridChanged);
        // btnPvShowText
        btnPvShowText.Checked = true;
        btnPvShowText.CheckOnClick = true;
        btnPvShowText.CheckState = CheckState.Checked;
        btnPvShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowText.ImageTransparentColor = Color.Magenta;
        btnPvShowText.Name = "btnPvShowText";
        btnPvShowText.Size = new Size(33, 23);
        btnPvShowText.Text = "TEXT";
        btnPvShowText.ToolTipText = "SHOW/HIDE TEXT";
        btnPvShowText.CheckedChanged += new EventHandler(OnShowGuidesChanged);
        // btnPvShowAlignmentOrds
        btnPvShowAlignmentOrds.Checked = true;
        btnPvShowAlignmentOrds.CheckOnClick = true;
        btnPvShowAlignmentOrds.CheckState = CheckState.Checked;
        btnPvShowAlignmentOrds.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowAlignmentOrds.ImageTransparentColor = Color.Magenta;
        btnPvShowAlignmentOrds.Name = "btnPvShowAlignmentOrds";
        btnPvShowAlignmentOrds.Size = new Size(36, 23);
        btnPvShowAlignmentOrds.Text = "HTPS";
        btnPvShowAlignmentOrds.ToolTipText = "SHOW/HIDE ALIGNMENT TANGENT POINT ORDINATES";
        btnPvShowAlignmentOrds.CheckedChanged += new EventHandler(OnShowMarkersChanged);
        // btnPvShowProfileOrds
        btnPvShowProfileOrds.Checked = true;
        btnPvShowProfileOrds.CheckOnClick = true;
        btnPvShowProfileOrds.CheckState = CheckState.Checked;
        btnPvShowProfileOrds.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowProfileOrds.ImageTransparentColor = Color.Magenta;
        btnPvShowProfileOrds.Name = "btnPvShowProfileOrds";
        btnPvShowProfileOrds.Size = new Size(35, 23);
        btnPvShowProfileOrds.Text = "VTPS";
        btnPvShowProfileOrds.ToolTipText = "SHOW/HIDE LAYOUT PROFILE ORDINATES";
        btnPvShowProfileOrds.CheckedChanged += new EventHandler(OnShowLabelsChanged);
        // btnPvShowTicks
        btnPvShowTicks.Checked = true;
        btnPvShowTicks.CheckOnClick = true;
        btnPvShowTicks.CheckState = CheckState.Checked;
        btnPvShowTicks.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnPvShowTicks.ImageTransparentColor = Color.Magenta;
        btnPvShowTicks.Name = "btnPvShowTicks";
        btnPvShowTicks.Size = new Size(38, 23);
        btnPvShowTicks.Text = "TICKS";
        btnPvShowTicks.ToolTipText = "SHOW/HIDE TICKS";
        btnPvShowTicks.CheckedChanged += new EventHandler(OnShowOutlineChanged);
        // footerSeparatorFive
        footerSeparatorFive.Name = "toolStripSeparator15";
        footerSeparatorFive.Overflow = ToolStripItemOverflow.Never;
        footerSeparatorFive.Size = new Size(6, 25);
        // footerStatusTwo
        footerStatusTwo.BackColor = SystemColors.Control;
        footerStatusTwo.ForeColor = Color.Red;
        footerStatusTwo.Name = "lblProfileTestCoordsGreen";
        footerStatusTwo.Size = new Size(187, 20);
        footerStatusTwo.Spring = true;
        footerStatusTwo.TextAlign = ContentAlignment.MiddleRight;
        // footerStatusOne
        footerStatusOne.BackColor = SystemColors.Control;
        footerStatusOne.ForeColor = Color.OliveDrab;
        footerStatusOne.Name = "lblProfileTestCoordsCherry";
        footerStatusOne.Size = new Size(187, 20);
        footerStatusOne.Spring = true;
        footerStatusOne.TextAlign = ContentAlignment.MiddleRight;
        // statusLabel
        statusLabel.BackColor = SystemColors.Control;
        statusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
        statusLabel.Name = "lblProfileCursorCoords";
        statusLabel.Size = new Size(187, 20);
        statusLabel.Spring = true;
        statusLabel.Text = "0.000,0.000";
        statusLabel.TextAlign = ContentAlignment.MiddleRight;
        statusLabel.ToolTipText = "Profile Coordinates (Station, Elevation)";
        // itemsView
        itemsView.AllowColumnReorder = true;
        itemsView.BorderStyle = BorderStyle.None;
        itemsView.Dock = DockStyle.Fill;
        itemsView.FullRowSelect = true;
        itemsView.HideSelection = false;
        itemsView.Location = new Point(0, 0);
        itemsView.Margin = new Padding(2);
        itemsView.Name = "lvAlignmentEntities";
        itemsView.Size = new Size(908, 183);
        itemsView.SmallImageList = IconImages;
        itemsView.TabIndex = 0;
        itemsView.UseCompatibleStateImageBehavior = false;
        itemsView.View = View.Details;
        itemsView.SelectedIndexChanged += new EventHandler(OnStartRefreshTimer);
        itemsView.KeyDown += new KeyEventHandler(ExpandSecondaryList);
        itemsView.KeyUp += new KeyEventHandler(CollapseSecondaryList);
        itemsView.MouseClick += new MouseEventHandler(OnSourceListMouseDown);
        // heightNumeric
        heightNumeric.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        heightNumeric.DecimalPlaces = 1;
        heightNumeric.Location = new Point(235, 464);
        heightNumeric.Margin = new Padding(2);
        heightNumeric.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
        heightNumeric.Name = "nmIntervalCurves";
        heightNumeric.Size = new Size(62, 22);
        heightNumeric.TabIndex = 7;
        heightNumeric.TextAlign = HorizontalAlignment.Right;
        heightNumeric.ValueChanged += new EventHandler(OnSecondValueChanged);
        heightNumeric.KeyDown += new KeyEventHandler(SuppressEnterKeyPressTwo);
        heightNumeric.KeyUp += new KeyEventHandler(SelectMaxStationTextOnEnter);
        // firstValueUpDown
        firstValueUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        firstValueUpDown.DecimalPlaces = 1;
        firstValueUpDown.Location = new Point(83, 464);
        firstValueUpDown.Margin = new Padding(2);
        firstValueUpDown.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
        firstValueUpDown.Name = "nmIntervalTangents";
        firstValueUpDown.Size = new Size(62, 22);
        firstValueUpDown.TabIndex = 2;
        firstValueUpDown.TextAlign = HorizontalAlignment.Right;
        firstValueUpDown.ValueChanged += new EventHandler(OnFirstValueChanged);
        firstValueUpDown.KeyDown += new KeyEventHandler(SuppressEnterKeyPressOne);
        firstValueUpDown.KeyUp += new KeyEventHandler(SelectMinStationTextOnEnter);
        // autoUpdateCheck
        autoUpdateCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        autoUpdateCheck.Appearance = Appearance.Button;
        autoUpdateCheck.BackColor = SystemColors.Control;
        autoUpdateCheck.Image = (Image)resources.GetObject("cbShowProfileView.Image");
        autoUpdateCheck.Location = new Point(884, 464);
        autoUpdateCheck.Margin = new Padding(2);
        autoUpdateCheck.Name = "cbShowProfileView";
        autoUpdateCheck.Size = new Size(28, 23);
        autoUpdateCheck.TabIndex = 15;
        autoUpdateCheck.TextImageRelation = TextImageRelation.ImageBeforeText;
        autoUpdateCheck.UseVisualStyleBackColor = true;
        // gridTab
        gridTab.Controls.Add(gridSplit);
        gridTab.ImageIndex = 3;
        gridTab.Location = new Point(4, 23);
        gridTab.Margin = new Padding(2);
        gridTab.Name = "tabAssemblies";
        gridTab.Padding = new Padding(2);
        gridTab.Size = new Size(916, 487);
        gridTab.TabIndex = 10;
        gridTab.Text = "ASSEMBLIES";
        gridTab.UseVisualStyleBackColor = true;
        // gridSplit
        gridSplit.Dock = DockStyle.Fill;
        gridSplit.Location = new Point(2, 2);
        gridSplit.Margin = new Padding(2);
        gridSplit.Name = "splitAssemblies";
        gridSplit.Orientation = Orientation.Horizontal;
        gridSplit.Panel1.Controls.Add(gridLowerSplit);
        gridSplit.Panel2.Controls.Add(gridDetailSplit);
        gridSplit.Size = new Size(912, 483);
        gridSplit.SplitterDistance = 304;
        gridSplit.SplitterWidth = 3;
        gridSplit.TabIndex = 0;
        // gridLowerSplit
        gridLowerSplit.BorderStyle = BorderStyle.FixedSingle;
        gridLowerSplit.Dock = DockStyle.Fill;
        gridLowerSplit.Location = new Point(0, 0);
        gridLowerSplit.Margin = new Padding(2);
        gridLowerSplit.Name = "splitSubAssemblyParams";
        gridLowerSplit.Panel1.Controls.Add(lvAssemblies);
        gridLowerSplit.Panel2.Controls.Add(TinyPreview);
        gridLowerSplit.Panel2.Controls.Add(gridStatusStrip);
        gridLowerSplit.Size = new Size(912, 304);
        gridLowerSplit.SplitterDistance = 283;
        gridLowerSplit.SplitterWidth = 3;
        gridLowerSplit.TabIndex = 0;
        // lvAssemblies
        lvAssemblies.AllowColumnReorder = true;
        lvAssemblies.BorderStyle = BorderStyle.None;
        lvAssemblies.Dock = DockStyle.Fill;
        lvAssemblies.FullRowSelect = true;
        lvAssemblies.HideSelection = false;
        lvAssemblies.Location = new Point(0, 0);
        lvAssemblies.Margin = new Padding(2);
        lvAssemblies.MultiSelect = false;
        lvAssemblies.Name = "lvAssemblies";
        lvAssemblies.Size = new Size(281, 302);
        lvAssemblies.SmallImageList = IconImages;
        lvAssemblies.TabIndex = 2;
        lvAssemblies.UseCompatibleStateImageBehavior = false;
        lvAssemblies.View = View.Details;
        lvAssemblies.SelectedIndexChanged += new EventHandler(UpdateDetailPanel);
        lvAssemblies.DoubleClick += new EventHandler(ProcessAssemblyListEdit);
        lvAssemblies.KeyDown += new KeyEventHandler(HandleListKeyDown);
        lvAssemblies.KeyUp += new KeyEventHandler(HandleListKeyUp);
        lvAssemblies.MouseClick += new MouseEventHandler(HandleListMouseDown);
        lvAssemblies.MouseLeave += new EventHandler(ClearAssemblyTip);
        lvAssemblies.MouseMove += new MouseEventHandler(ShowTooltipOnMouseClick);
        // TinyPreview
        TinyPreview.BackColor = SystemColors.AppWorkspace;
        TinyPreview.ContextMenuStrip = gridMenu;
        TinyPreview.Cursor = Cursors.Cross;
        TinyPreview.Dock = DockStyle.Fill;
        TinyPreview.Location = new Point(0, 0);
        TinyPreview.Margin = new Padding(2);
        TinyPreview.Name = "pBoxAssemblyView";
        TinyPreview.Size = new Size(624, 277);
        TinyPreview.TabIndex = 3;
        TinyPreview.TabStop = false;
        TinyPreview.MouseDown += new MouseEventHandler(RecordPanStart);
        TinyPreview.MouseEnter += new EventHandler(FocusImageBox);
        TinyPreview.MouseLeave += new EventHandler(ClearActiveControl3);
        TinyPreview.MouseMove += new MouseEventHandler(UpdateCoordinatesMouseMove);
        TinyPreview.MouseUp += new MouseEventHandler(PanImageMouseMove);
        // gridMenu
        gridMenu.Items.AddRange(new ToolStripItem[] {
            gridMenuItemOne,
            gridMenuSepOne,
            gridMenuItemTwo,
            gridMenuItemThree,
            gridMenuSepTwo,
            gridMenuItemFour});
        gridMenu.Name = "menu_pBoxSectionView";
        gridMenu.Size = new Size(224, 104);
        // gridMenuItemOne
        gridMenuItemOne.Name = "mnAvCopy";
        gridMenuItemOne.Size = new Size(223, 22);
        gridMenuItemOne.Text = "COPY";
        gridMenuItemOne.Click += new EventHandler(ClipboardAction);
        // gridMenuSepOne
        gridMenuSepOne.Name = "toolStripSeparator31";
        gridMenuSepOne.Size = new Size(220, 6);
        // gridMenuItemTwo
        gridMenuItemTwo.Name = "mnAvZoomToExtents";
        gridMenuItemTwo.Size = new Size(223, 22);
        gridMenuItemTwo.Text = "ZOOM TO OFFSET EXTENTS";
        gridMenuItemTwo.Click += new EventHandler(ImageBoxResize);
        // gridMenuItemThree
        gridMenuItemThree.Name = "mnAvPanToCenter";
        gridMenuItemThree.Size = new Size(223, 22);
        gridMenuItemThree.Text = "PAN TO ALIGNMENT...";
        gridMenuItemThree.Click += new EventHandler(ResetPanAndRecalc);
        // gridMenuSepTwo
        gridMenuSepTwo.Name = "toolStripSeparator32";
        gridMenuSepTwo.Size = new Size(220, 6);
        // gridMenuItemFour
        gridMenuItemFour.Name = "mnAvOptions";
        gridMenuItemFour.Size = new Size(223, 22);
        gridMenuItemFour.Text = "PREFERENCES...";
        gridMenuItemFour.Click += new EventHandler(ShowAssembliesTab);
        // gridStatusStrip
        gridStatusStrip.Font = new Font("Segoe UI", 8.25f);
        gridStatusStrip.Items.AddRange(new ToolStripItem[] {
            gridDropDown,
            gridSepOne,
            gridDropDownTwo,
            gridSepTwo,
            btnAvShowGrid,
            btnAvShowAxis,
            btnAvShowText,
            btnAvShowOrds,
            btnAvShowTicks,
            gridSepThree,
            gridStatusOne,
            gridStatusTwo,
            coordinateLabel});
        gridStatusStrip.Location = new Point(0, 277);
        gridStatusStrip.Name = "ssAssemblyView";
        gridStatusStrip.Padding = new Padding(1, 0, 11, 0);
        gridStatusStrip.ShowItemToolTips = true;
        gridStatusStrip.Size = new Size(624, 25);
        gridStatusStrip.SizingGrip = false;
        gridStatusStrip.TabIndex = 3;
        gridStatusStrip.Text = "statusStrip2";
        // gridDropDown
        gridDropDown.AutoSize = false;
        gridDropDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
        gridDropDown.Image = (Image)resources.GetObject("ddAvScaleFactor.Image");
        gridDropDown.ImageTransparentColor = Color.Magenta;
        gridDropDown.Name = "ddAvScaleFactor";
        gridDropDown.Overflow = ToolStripItemOverflow.Never;
        gridDropDown.Size = new Size(75, 23);
        gridDropDown.Text = "1:1";
        gridDropDown.ToolTipText = "SCALE FACTOR (OFFSET : ELEVATION) ";
        gridDropDown.DropDownOpened += new EventHandler(SyncZoomMenuChecks);
        // gridSepOne
        gridSepOne.Name = "toolStripSeparator28";
        gridSepOne.Overflow = ToolStripItemOverflow.Never;
        gridSepOne.Size = new Size(6, 25);
        // gridDropDownTwo
        gridDropDownTwo.DisplayStyle = ToolStripItemDisplayStyle.Image;
        gridDropDownTwo.DropDownItems.AddRange(new ToolStripItem[] {
            autoFitItem,
            gridItemTwo,
            gridItemThree});
        gridDropDownTwo.Image = (Image)resources.GetObject("ddbtnAvZoomMode.Image");
        gridDropDownTwo.ImageTransparentColor = Color.Magenta;
        gridDropDownTwo.Name = "ddbtnAvZoomMode";
        gridDropDownTwo.Size = new Size(29, 23);
        gridDropDownTwo.Text = "toolStripDropDownButton1";
        gridDropDownTwo.ToolTipText = "ZOOM MODE: ALL";
        // autoFitItem
        autoFitItem.Image = (Image)resources.GetObject("ddItmAvZoomModeAll.Image");
        autoFitItem.Name = "ddItmAvZoomModeAll";
        autoFitItem.Size = new Size(236, 22);
        autoFitItem.Text = "ZOOM MODE: ALL";
        autoFitItem.Click += new EventHandler(SelectAutoFit);
        // gridItemTwo
        gridItemTwo.Image = (Image)resources.GetObject("ddItmAvZoomModeOffsetOnly.Image");
        gridItemTwo.Name = "ddItmAvZoomModeOffsetOnly";
        gridItemTwo.Size = new Size(236, 22);
        gridItemTwo.Text = "ZOOM MODE: OFFSET ONLY";
        gridItemTwo.Click += new EventHandler(SelectManualFit);
        // gridItemThree
        gridItemThree.Image = (Image)resources.GetObject("ddItmAvZoomModeElevOnly.Image");
        gridItemThree.Name = "ddItmAvZoomModeElevOnly";
        gridItemThree.Size = new Size(236, 22);
        gridItemThree.Text = "ZOOM MODE: ELEVATION ONLY";
        gridItemThree.Click += new EventHandler(SelectStretch);
        // gridSepTwo
        gridSepTwo.Name = "toolStripSeparator29";
        gridSepTwo.Overflow = ToolStripItemOverflow.Never;
        gridSepTwo.Size = new Size(6, 25);
        // btnAvShowGrid
        btnAvShowGrid.Checked = true;
        btnAvShowGrid.CheckOnClick = true;
        btnAvShowGrid.CheckState = CheckState.Checked;
        btnAvShowGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnAvShowGrid.ImageTransparentColor = Color.Magenta;
        btnAvShowGrid.Name = "btnAvShowGrid";
        btnAvShowGrid.Size = new Size(37, 23);
        btnAvShowGrid.Text = "GRID";
        btnAvShowGrid.ToolTipText = "SHOW/HIDE GRID";
        btnAvShowGrid.CheckedChanged += new EventHandler(SmoothingChanged);
        // btnAvShowAxis
        btnAvShowAxis.Checked = true;
        btnAvShowAxis.CheckOnClick = true;
        btnAvShowAxis.CheckState = CheckState.Checked;
        btnAvShowAxis.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnAvShowAxis.ImageTransparentColor = Color.Magenta;
        btnAvShowAxis.Name = "btnAvShowAxis";
        btnAvShowAxis.Size = new Size(33, 23);
        btnAvShowAxis.Text = "AXIS";
        btnAvShowAxis.ToolTipText = "SHOW/HIDE AXIS";
        btnAvShowAxis.CheckedChanged += new EventHandler(GridChanged);
        // btnAvShowText
        btnAvShowText.Checked = true;
        btnAvShowText.CheckOnClick = true;
        btnAvShowText.CheckState = CheckState.Checked;
        btnAvShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnAvShowText.ImageTransparentColor = Color.Magenta;
        btnAvShowText.Name = "btnAvShowText";
        btnAvShowText.Size = new Size(33, 23);
        btnAvShowText.Text = "TEXT";
        btnAvShowText.ToolTipText = "SHOW/HIDE TEXT";
        btnAvShowText.CheckedChanged += new EventHandler(EdgeChanged);
        // btnAvShowOrds
        btnAvShowOrds.Checked = true;
        btnAvShowOrds.CheckOnClick = true;
        btnAvShowOrds.CheckState = CheckState.Checked;
        btnAvShowOrds.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnAvShowOrds.ImageTransparentColor = Color.Magenta;
        btnAvShowOrds.Name = "btnAvShowOrds";
        btnAvShowOrds.Size = new Size(38, 23);
        btnAvShowOrds.Text = "ICON";
        btnAvShowOrds.ToolTipText = "SHOW/HIDE VTPS";
        btnAvShowOrds.CheckedChanged += new EventHandler(FillChanged);
        // btnAvShowTicks
        btnAvShowTicks.Checked = true;
        btnAvShowTicks.CheckOnClick = true;
        btnAvShowTicks.CheckState = CheckState.Checked;
        btnAvShowTicks.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnAvShowTicks.ImageTransparentColor = Color.Magenta;
        btnAvShowTicks.Name = "btnAvShowTicks";
        btnAvShowTicks.Size = new Size(48, 23);
        btnAvShowTicks.Text = "POINTS";
        btnAvShowTicks.ToolTipText = "SHOW/HIDE TICKS";
        btnAvShowTicks.CheckedChanged += new EventHandler(GuideChanged);
        // gridSepThree
        gridSepThree.Name = "toolStripSeparator30";
        gridSepThree.Overflow = ToolStripItemOverflow.Never;
        gridSepThree.Size = new Size(6, 25);
        // gridStatusOne
        gridStatusOne.BackColor = SystemColors.Control;
        gridStatusOne.ForeColor = Color.Red;
        gridStatusOne.Name = "lblAssemblyTestCoordsGreen";
        gridStatusOne.Size = new Size(100, 20);
        gridStatusOne.Spring = true;
        gridStatusOne.TextAlign = ContentAlignment.MiddleRight;
        gridStatusOne.Visible = false;
        // gridStatusTwo
        gridStatusTwo.BackColor = SystemColors.Control;
        gridStatusTwo.ForeColor = Color.OliveDrab;
        gridStatusTwo.Name = "lblAssemblyTestCoordsChery";
        gridStatusTwo.Size = new Size(150, 20);
        gridStatusTwo.Spring = true;
        gridStatusTwo.TextAlign = ContentAlignment.MiddleRight;
        gridStatusTwo.Visible = false;
        // coordinateLabel
        coordinateLabel.BackColor = SystemColors.Control;
        coordinateLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
        coordinateLabel.Name = "lblAssemblyCursorCoords";
        coordinateLabel.Size = new Size(301, 20);
        coordinateLabel.Spring = true;
        coordinateLabel.Text = "0.000,0.000";
        coordinateLabel.TextAlign = ContentAlignment.MiddleRight;
        coordinateLabel.ToolTipText = "ASSEMBLY COORDINATES (OFFSET, ELEVATION)";
        // gridDetailSplit
        gridDetailSplit.BorderStyle = BorderStyle.FixedSingle;
        gridDetailSplit.Dock = DockStyle.Fill;
        gridDetailSplit.Location = new Point(0, 0);
        gridDetailSplit.Margin = new Padding(2);
        gridDetailSplit.Name = "splitSubAssemblies";
        gridDetailSplit.Panel1.Controls.Add(lvSubAssemblies);
        gridDetailSplit.Panel2.Controls.Add(lvSubAssemblyParams);
        gridDetailSplit.Size = new Size(912, 176);
        gridDetailSplit.SplitterDistance = 653;
        gridDetailSplit.SplitterWidth = 3;
        gridDetailSplit.TabIndex = 0;
        // lvSubAssemblies
        lvSubAssemblies.AllowColumnReorder = true;
        lvSubAssemblies.BorderStyle = BorderStyle.None;
        lvSubAssemblies.Dock = DockStyle.Fill;
        lvSubAssemblies.FullRowSelect = true;
        lvSubAssemblies.HideSelection = false;
        lvSubAssemblies.Location = new Point(0, 0);
        lvSubAssemblies.Margin = new Padding(2);
        lvSubAssemblies.MultiSelect = false;
        lvSubAssemblies.Name = "lvSubAssemblies";
        lvSubAssemblies.Size = new Size(651, 174);
        lvSubAssemblies.SmallImageList = IconImages;
        lvSubAssemblies.TabIndex = 3;
        lvSubAssemblies.UseCompatibleStateImageBehavior = false;
        lvSubAssemblies.View = View.Details;
        lvSubAssemblies.SelectedIndexChanged += new EventHandler(ReloadDetailPanel);
        lvSubAssemblies.DoubleClick += new EventHandler(ProcessItemListEdit);
        lvSubAssemblies.KeyDown += new KeyEventHandler(HandleDetailKeyDown);
        lvSubAssemblies.KeyUp += new KeyEventHandler(HandleDetailKeyUp);
        lvSubAssemblies.MouseClick += new MouseEventHandler(HandleDetailMouseDown);
        // lvSubAssemblyParams
        lvSubAssemblyParams.AllowColumnReorder = true;
        lvSubAssemblyParams.BorderStyle = BorderStyle.None;
        lvSubAssemblyParams.Dock = DockStyle.Fill;
        lvSubAssemblyParams.FullRowSelect = true;
        lvSubAssemblyParams.HideSelection = false;
        lvSubAssemblyParams.LabelEdit = true;
        lvSubAssemblyParams.Location = new Point(0, 0);
        lvSubAssemblyParams.Margin = new Padding(2);
        lvSubAssemblyParams.MultiSelect = false;
        lvSubAssemblyParams.Name = "lvSubAssemblyParams";
        lvSubAssemblyParams.Size = new Size(254, 174);
        lvSubAssemblyParams.TabIndex = 4;
        lvSubAssemblyParams.UseCompatibleStateImageBehavior = false;
        lvSubAssemblyParams.View = View.Details;
        lvSubAssemblyParams.SelectedIndexChanged += new EventHandler(OnDetailPanelShown);
        lvSubAssemblyParams.DoubleClick += new EventHandler(EditCategoryOnClick);
        lvSubAssemblyParams.KeyDown += new KeyEventHandler(EditCategoryOnEnter);
        lvSubAssemblyParams.MouseClick += new MouseEventHandler(HandleSummaryMouseDown);
        // filesTab
        filesTab.Controls.Add(filesSplit);
        filesTab.ImageIndex = 0;
        filesTab.Location = new Point(4, 23);
        filesTab.Margin = new Padding(2);
        filesTab.Name = "tabCorridors";
        filesTab.Padding = new Padding(2);
        filesTab.RightToLeft = RightToLeft.No;
        filesTab.Size = new Size(916, 487);
        filesTab.TabIndex = 0;
        filesTab.Text = "CORRIDORS";
        filesTab.UseVisualStyleBackColor = true;
        // textTab
        textTab.Controls.Add(textLowerSplit);
        textTab.ImageIndex = 14;
        textTab.Location = new Point(4, 23);
        textTab.Margin = new Padding(2);
        textTab.Name = "tabPointGroups";
        textTab.Padding = new Padding(2);
        textTab.Size = new Size(916, 487);
        textTab.TabIndex = 3;
        textTab.Text = "POINT GROUPS";
        textTab.UseVisualStyleBackColor = true;
        // textLowerSplit
        textLowerSplit.Dock = DockStyle.Fill;
        textLowerSplit.Location = new Point(2, 2);
        textLowerSplit.Margin = new Padding(2);
        textLowerSplit.Name = "splitPointGroups";
        textLowerSplit.Orientation = Orientation.Horizontal;
        textLowerSplit.Panel1.Controls.Add(lvPointGroups);
        textLowerSplit.Panel2.Controls.Add(lvCogoPoints);
        textLowerSplit.Panel2.Controls.Add(detailToolStrip);
        textLowerSplit.Size = new Size(912, 483);
        textLowerSplit.SplitterDistance = 252;
        textLowerSplit.SplitterWidth = 3;
        textLowerSplit.TabIndex = 0;
        // lvPointGroups
        lvPointGroups.AllowColumnReorder = true;
        lvPointGroups.BorderStyle = BorderStyle.FixedSingle;
        lvPointGroups.Dock = DockStyle.Fill;
        lvPointGroups.FullRowSelect = true;
        lvPointGroups.HideSelection = false;
        lvPointGroups.Location = new Point(0, 0);
        lvPointGroups.Margin = new Padding(2);
        lvPointGroups.MultiSelect = false;
        lvPointGroups.Name = "lvPointGroups";
        lvPointGroups.Size = new Size(912, 252);
        lvPointGroups.SmallImageList = IconImages;
        lvPointGroups.TabIndex = 1;
        lvPointGroups.UseCompatibleStateImageBehavior = false;
        lvPointGroups.View = View.Details;
        lvPointGroups.ColumnClick += new ColumnClickEventHandler(SortSixthListOnColumnClick);
        lvPointGroups.SelectedIndexChanged += new EventHandler(RefreshPointGroupData);
        lvPointGroups.DoubleClick += new EventHandler(HandlePointGroupEdit);
        lvPointGroups.KeyDown += new KeyEventHandler(KeyDownOnListView);
        lvPointGroups.KeyUp += new KeyEventHandler(KeyUpOnListView);
        lvPointGroups.MouseClick += new MouseEventHandler(OnAssembliesMouseDown);
        lvPointGroups.MouseLeave += new EventHandler(ClearSampleTip);
        lvPointGroups.MouseMove += new MouseEventHandler(OnPipeListMouseMove);
        // lvCogoPoints
        lvCogoPoints.AllowColumnReorder = true;
        lvCogoPoints.BorderStyle = BorderStyle.FixedSingle;
        lvCogoPoints.Dock = DockStyle.Fill;
        lvCogoPoints.FullRowSelect = true;
        lvCogoPoints.HideSelection = false;
        lvCogoPoints.Location = new Point(0, 25);
        lvCogoPoints.Margin = new Padding(2);
        lvCogoPoints.Name = "lvCogoPoints";
        lvCogoPoints.Size = new Size(912, 203);
        lvCogoPoints.SmallImageList = IconImages;
        lvCogoPoints.TabIndex = 0;
        lvCogoPoints.UseCompatibleStateImageBehavior = false;
        lvCogoPoints.View = View.Details;
        lvCogoPoints.ColumnClick += new ColumnClickEventHandler(SortFifthListOnColumnClick);
        lvCogoPoints.DoubleClick += new EventHandler(OnEditSelectedPoint);
        lvCogoPoints.KeyDown += new KeyEventHandler(SelectListNode);
        lvCogoPoints.KeyUp += new KeyEventHandler(DeselectListNode);
        lvCogoPoints.MouseClick += new MouseEventHandler(OnCorridorsMouseDown);
        // detailToolStrip
        detailToolStrip.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        detailToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        detailToolStrip.Items.AddRange(new ToolStripItem[] {
            btnMoveToFirstPointsPage,
            btnMoveToPreviousPointsPage,
            cbPointsPageList,
            btnMoveToNextPointsPage,
            btnMoveToLastPointsPage,
            detailSeparatorOne,
            btnApplyPointFilter,
            btnRemovePointFilter,
            detailSeparatorTwo});
        detailToolStrip.Location = new Point(0, 0);
        detailToolStrip.Name = "tsPoints";
        detailToolStrip.Size = new Size(912, 25);
        detailToolStrip.TabIndex = 2;
        detailToolStrip.Text = "toolStrip4";
        // btnMoveToFirstPointsPage
        btnMoveToFirstPointsPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToFirstPointsPage.Image = (Image)resources.GetObject("btnMoveToFirstPointsPage.Image");
        btnMoveToFirstPointsPage.ImageTransparentColor = Color.Magenta;
        btnMoveToFirstPointsPage.Name = "btnMoveToFirstPointsPage";
        btnMoveToFirstPointsPage.Size = new Size(23, 22);
        btnMoveToFirstPointsPage.ToolTipText = "GO TO FIRST PAGE";
        btnMoveToFirstPointsPage.Click += new EventHandler(SelectFirstPage);
        // btnMoveToPreviousPointsPage
        btnMoveToPreviousPointsPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToPreviousPointsPage.Image = (Image)resources.GetObject("btnMoveToPreviousPointsPage.Image");
        btnMoveToPreviousPointsPage.ImageTransparentColor = Color.Magenta;
        btnMoveToPreviousPointsPage.Name = "btnMoveToPreviousPointsPage";
        btnMoveToPreviousPointsPage.Size = new Size(23, 22);
        btnMoveToPreviousPointsPage.ToolTipText = "GO TO PREVIOUS PAGE";
        btnMoveToPreviousPointsPage.Click += new EventHandler(SelectPreviousPage);
        // cbPointsPageList
        cbPointsPageList.AutoSize = false;
        cbPointsPageList.AutoToolTip = true;
        cbPointsPageList.Name = "cbPointsPageList";
        cbPointsPageList.Size = new Size(180, 23);
        cbPointsPageList.ToolTipText = "GO TO PAGE";
        // btnMoveToNextPointsPage
        btnMoveToNextPointsPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToNextPointsPage.Image = (Image)resources.GetObject("btnMoveToNextPointsPage.Image");
        btnMoveToNextPointsPage.ImageTransparentColor = Color.Magenta;
        btnMoveToNextPointsPage.Name = "btnMoveToNextPointsPage";
        btnMoveToNextPointsPage.Size = new Size(23, 22);
        btnMoveToNextPointsPage.ToolTipText = "GO TO NEXT PAGE";
        btnMoveToNextPointsPage.Click += new EventHandler(SelectNextPage);
        // btnMoveToLastPointsPage
        btnMoveToLastPointsPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToLastPointsPage.Image = (Image)resources.GetObject("btnMoveToLastPointsPage.Image");
        btnMoveToLastPointsPage.ImageTransparentColor = Color.Magenta;
        btnMoveToLastPointsPage.Name = "btnMoveToLastPointsPage";
        btnMoveToLastPointsPage.Size = new Size(23, 22);
        btnMoveToLastPointsPage.ToolTipText = "GO TO LAST PAGE";
        btnMoveToLastPointsPage.Click += new EventHandler(SelectLastPage);
        // detailSeparatorOne
        detailSeparatorOne.Name = "toolStripSeparator7";
        detailSeparatorOne.Size = new Size(6, 25);
        // btnApplyPointFilter
        btnApplyPointFilter.Image = (Image)resources.GetObject("btnApplyPointFilter.Image");
        btnApplyPointFilter.ImageTransparentColor = Color.Magenta;
        btnApplyPointFilter.Name = "btnApplyPointFilter";
        btnApplyPointFilter.Size = new Size(120, 22);
        btnApplyPointFilter.Text = "ADD/EDIT FILTER...";
        btnApplyPointFilter.Click += new EventHandler(ShowEditDialog);
        // btnRemovePointFilter
        btnRemovePointFilter.Image = (Image)resources.GetObject("btnRemovePointFilter.Image");
        btnRemovePointFilter.ImageTransparentColor = Color.Magenta;
        btnRemovePointFilter.Name = "btnRemovePointFilter";
        btnRemovePointFilter.Size = new Size(107, 22);
        btnRemovePointFilter.Text = "REMOVE FILTER";
        btnRemovePointFilter.Click += new EventHandler(ConfigureDisplayFlags);
        // detailSeparatorTwo
        detailSeparatorTwo.Name = "toolStripSeparator8";
        detailSeparatorTwo.Size = new Size(6, 25);
        // layersTab
        layersTab.Controls.Add(rightSplit);
        layersTab.ImageIndex = 7;
        layersTab.Location = new Point(4, 23);
        layersTab.Margin = new Padding(2);
        layersTab.Name = "tabSurfaces";
        layersTab.Padding = new Padding(2);
        layersTab.Size = new Size(916, 487);
        layersTab.TabIndex = 1;
        layersTab.Text = "SURFACES";
        layersTab.UseVisualStyleBackColor = true;
        // rightSplit
        rightSplit.Dock = DockStyle.Fill;
        rightSplit.Location = new Point(2, 2);
        rightSplit.Margin = new Padding(2);
        rightSplit.Name = "splitSurfaces";
        rightSplit.Orientation = Orientation.Horizontal;
        rightSplit.Panel1.Controls.Add(lvSurfaces);
        rightSplit.Panel2.Controls.Add(lvTriangles);
        rightSplit.Panel2.Controls.Add(trianglesToolStrip);
        rightSplit.Size = new Size(912, 483);
        rightSplit.SplitterDistance = 252;
        rightSplit.SplitterWidth = 3;
        rightSplit.TabIndex = 2;
        // lvSurfaces
        lvSurfaces.AllowColumnReorder = true;
        lvSurfaces.BorderStyle = BorderStyle.FixedSingle;
        lvSurfaces.Dock = DockStyle.Fill;
        lvSurfaces.FullRowSelect = true;
        lvSurfaces.HideSelection = false;
        lvSurfaces.Location = new Point(0, 0);
        lvSurfaces.Margin = new Padding(2);
        lvSurfaces.MultiSelect = false;
        lvSurfaces.Name = "lvSurfaces";
        lvSurfaces.Size = new Size(912, 252);
        lvSurfaces.SmallImageList = IconImages;
        lvSurfaces.TabIndex = 1;
        lvSurfaces.UseCompatibleStateImageBehavior = false;
        lvSurfaces.View = View.Details;
        lvSurfaces.ColumnClick += new ColumnClickEventHandler(SortFourthListOnColumnClick);
        lvSurfaces.SelectedIndexChanged += new EventHandler(RefreshSurfaceData);
        lvSurfaces.DoubleClick += new EventHandler(HandleSurfaceEdit);
        lvSurfaces.KeyDown += new KeyEventHandler(ForwardTreeKeyDown);
        lvSurfaces.KeyUp += new KeyEventHandler(ForwardTreeKeyUp);
        lvSurfaces.MouseClick += new MouseEventHandler(OnSurfacesMouseDown);
        lvSurfaces.MouseLeave += new EventHandler(ClearCorridorTip);
        lvSurfaces.MouseMove += new MouseEventHandler(ShowTooltipOnMouseHover);
        // lvTriangles
        lvTriangles.BorderStyle = BorderStyle.FixedSingle;
        lvTriangles.Dock = DockStyle.Fill;
        lvTriangles.FullRowSelect = true;
        lvTriangles.HideSelection = false;
        lvTriangles.Location = new Point(0, 25);
        lvTriangles.Margin = new Padding(2);
        lvTriangles.Name = "lvTriangles";
        lvTriangles.Size = new Size(912, 203);
        lvTriangles.SmallImageList = IconImages;
        lvTriangles.TabIndex = 0;
        lvTriangles.UseCompatibleStateImageBehavior = false;
        lvTriangles.View = View.Details;
        lvTriangles.SelectedIndexChanged += new EventHandler(StartTimerForAlignmentLists);
        lvTriangles.KeyDown += new KeyEventHandler(SelectKeyedPoints);
        lvTriangles.KeyUp += new KeyEventHandler(DeselectKeyedPoints);
        lvTriangles.MouseClick += new MouseEventHandler(OnSurfaceListMouseDown);
        // trianglesToolStrip
        trianglesToolStrip.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        trianglesToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        trianglesToolStrip.Items.AddRange(new ToolStripItem[] {
            btnMoveToFirstSurfacePage,
            btnMoveToPreviousSurfacePage,
            cbSurfacePageList,
            btnMoveToNextSurfacePage,
            btnMoveToLastSurfacePage,
            summarySeparatorOne,
            btnApplyTriangleFilter,
            btnRemoveTriangleFilter,
            summarySeparatorTwo});
        trianglesToolStrip.Location = new Point(0, 0);
        trianglesToolStrip.Name = "tsTriangles";
        trianglesToolStrip.Size = new Size(912, 25);
        trianglesToolStrip.TabIndex = 1;
        trianglesToolStrip.Text = "toolStrip3";
        // btnMoveToFirstSurfacePage
        btnMoveToFirstSurfacePage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToFirstSurfacePage.Image = (Image)resources.GetObject("btnMoveToFirstSurfacePage.Image");
        btnMoveToFirstSurfacePage.ImageTransparentColor = Color.Magenta;
        btnMoveToFirstSurfacePage.Name = "btnMoveToFirstSurfacePage";
        btnMoveToFirstSurfacePage.Size = new Size(23, 22);
        btnMoveToFirstSurfacePage.ToolTipText = "GO TO FIRST PAGE";
        btnMoveToFirstSurfacePage.Click += new EventHandler(MoveToFirstPage);
        // btnMoveToPreviousSurfacePage
        btnMoveToPreviousSurfacePage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToPreviousSurfacePage.Image = (Image)resources.GetObject("btnMoveToPreviousSurfacePage.Image");
        btnMoveToPreviousSurfacePage.ImageTransparentColor = Color.Magenta;
        btnMoveToPreviousSurfacePage.Name = "btnMoveToPreviousSurfacePage";
        btnMoveToPreviousSurfacePage.Size = new Size(23, 22);
        btnMoveToPreviousSurfacePage.ToolTipText = "GO TO PREVIOUS PAGE";
        btnMoveToPreviousSurfacePage.Click += new EventHandler(MoveToPreviousPage);
        // cbSurfacePageList
        cbSurfacePageList.Name = "cbSurfacePageList";
        cbSurfacePageList.Size = new Size(180, 25);
        cbSurfacePageList.ToolTipText = "GO TO PAGE";
        // btnMoveToNextSurfacePage
        btnMoveToNextSurfacePage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToNextSurfacePage.Image = (Image)resources.GetObject("btnMoveToNextSurfacePage.Image");
        btnMoveToNextSurfacePage.ImageTransparentColor = Color.Magenta;
        btnMoveToNextSurfacePage.Name = "btnMoveToNextSurfacePage";
        btnMoveToNextSurfacePage.Size = new Size(23, 22);
        btnMoveToNextSurfacePage.ToolTipText = "GO TO NEXT PAGE";
        btnMoveToNextSurfacePage.Click += new EventHandler(MoveToNextPage);
        // btnMoveToLastSurfacePage
        btnMoveToLastSurfacePage.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnMoveToLastSurfacePage.Image = (Image)resources.GetObject("btnMoveToLastSurfacePage.Image");
        btnMoveToLastSurfacePage.ImageTransparentColor = Color.Magenta;
        btnMoveToLastSurfacePage.Name = "btnMoveToLastSurfacePage";
        btnMoveToLastSurfacePage.Size = new Size(23, 22);
        btnMoveToLastSurfacePage.ToolTipText = "GO TO LAST PAGE";
        btnMoveToLastSurfacePage.Click += new EventHandler(MoveToLastPage);
        // summarySeparatorOne
        summarySeparatorOne.Name = "toolStripSeparator5";
        summarySeparatorOne.Size = new Size(6, 25);
        // btnApplyTriangleFilter
        btnApplyTriangleFilter.BackColor = Color.Transparent;
        btnApplyTriangleFilter.Image = (Image)resources.GetObject("btnApplyTriangleFilter.Image");
        btnApplyTriangleFilter.ImageTransparentColor = Color.Magenta;
        btnApplyTriangleFilter.Name = "btnApplyTriangleFilter";
        btnApplyTriangleFilter.Size = new Size(120, 22);
        btnApplyTriangleFilter.Text = "ADD/EDIT FILTER...";
        btnApplyTriangleFilter.Click += new EventHandler(ApplyFilterToSurface);
        // btnRemoveTriangleFilter
        btnRemoveTriangleFilter.BackColor = Color.Transparent;
        btnRemoveTriangleFilter.Image = (Image)resources.GetObject("btnRemoveTriangleFilter.Image");
        btnRemoveTriangleFilter.ImageTransparentColor = Color.Magenta;
        btnRemoveTriangleFilter.Name = "btnRemoveTriangleFilter";
        btnRemoveTriangleFilter.Size = new Size(107, 22);
        btnRemoveTriangleFilter.Text = "REMOVE FILTER";
        btnRemoveTriangleFilter.Click += new EventHandler(UpdateSurfaceOptions);
        // summarySeparatorTwo
        summarySeparatorTwo.Name = "toolStripSeparator6";
        summarySeparatorTwo.Size = new Size(6, 25);
        // dimensionsTab
        dimensionsTab.Controls.Add(dimensionsSplit);
        dimensionsTab.ImageIndex = 15;
        dimensionsTab.Location = new Point(4, 23);
        dimensionsTab.Margin = new Padding(2);
        dimensionsTab.Name = "tabSites";
        dimensionsTab.Padding = new Padding(2);
        dimensionsTab.Size = new Size(916, 487);
        dimensionsTab.TabIndex = 4;
        dimensionsTab.Text = "SITES";
        dimensionsTab.UseVisualStyleBackColor = true;
        // dimensionsSplit
        dimensionsSplit.Dock = DockStyle.Fill;
        dimensionsSplit.Location = new Point(2, 2);
        dimensionsSplit.Margin = new Padding(2);
        dimensionsSplit.Name = "splitSites";
        dimensionsSplit.Panel1.Controls.Add(tvSites);
        dimensionsSplit.Panel2.Controls.Add(dimensionDetailSplit);
        dimensionsSplit.Size = new Size(912, 483);
        dimensionsSplit.SplitterDistance = 284;
        dimensionsSplit.SplitterWidth = 3;
        dimensionsSplit.TabIndex = 0;
        // tvSites
        tvSites.BorderStyle = BorderStyle.FixedSingle;
        tvSites.Dock = DockStyle.Fill;
        tvSites.HideSelection = false;
        tvSites.ImageIndex = 0;
        tvSites.ImageList = IconImages;
        tvSites.ItemHeight = 20;
        tvSites.Location = new Point(0, 0);
        tvSites.Margin = new Padding(2);
        tvSites.Name = "tvSites";
        tvSites.SelectedImageIndex = 0;
        tvSites.Size = new Size(284, 483);
        tvSites.TabIndex = 0;
        tvSites.AfterSelect += new TreeViewEventHandler(OnProjectTreeSelect);
        tvSites.DoubleClick += new EventHandler(HandleEmptyEvent);
        // dimensionDetailSplit
        dimensionDetailSplit.Dock = DockStyle.Fill;
        dimensionDetailSplit.Location = new Point(0, 0);
        dimensionDetailSplit.Margin = new Padding(2);
        dimensionDetailSplit.Name = "splitGrading";
        dimensionDetailSplit.Orientation = Orientation.Horizontal;
        dimensionDetailSplit.Panel1.Controls.Add(lvSiteContent);
        dimensionDetailSplit.Panel2.Controls.Add(FeatureLineTargets);
        dimensionDetailSplit.Size = new Size(625, 483);
        dimensionDetailSplit.SplitterDistance = 254;
        dimensionDetailSplit.SplitterWidth = 3;
        dimensionDetailSplit.TabIndex = 0;
        // lvSiteContent
        lvSiteContent.AllowColumnReorder = true;
        lvSiteContent.BorderStyle = BorderStyle.FixedSingle;
        lvSiteContent.Dock = DockStyle.Fill;
        lvSiteContent.FullRowSelect = true;
        lvSiteContent.HideSelection = false;
        lvSiteContent.Location = new Point(0, 0);
        lvSiteContent.Margin = new Padding(2);
        lvSiteContent.MultiSelect = false;
        lvSiteContent.Name = "lvSiteContent";
        lvSiteContent.Size = new Size(625, 254);
        lvSiteContent.SmallImageList = IconImages;
        lvSiteContent.TabIndex = 0;
        lvSiteContent.UseCompatibleStateImageBehavior = false;
        lvSiteContent.View = View.Details;
        lvSiteContent.ColumnClick += new ColumnClickEventHandler(SortObjectListByColumn);
        lvSiteContent.SelectedIndexChanged += new EventHandler(RefreshDetailList);
        lvSiteContent.DoubleClick += new EventHandler(EditPartParameter);
        lvSiteContent.KeyDown += new KeyEventHandler(ForwardGridKeyDown);
        lvSiteContent.KeyUp += new KeyEventHandler(ForwardGridKeyUp);
        lvSiteContent.MouseClick += new MouseEventHandler(OnTriangleListMouseDown);
        lvSiteContent.MouseLeave += new EventHandler(OnSecondNoOp);
        lvSiteContent.MouseMove += new MouseEventHandler(ShowTooltipOnMouseWheel);
        // FeatureLineTargets
        FeatureLineTargets.BorderStyle = BorderStyle.FixedSingle;
        FeatureLineTargets.Dock = DockStyle.Fill;
        FeatureLineTargets.FullRowSelect = true;
        FeatureLineTargets.HideSelection = false;
        FeatureLineTargets.Location = new Point(0, 0);
        FeatureLineTargets.Margin = new Padding(2);
        FeatureLineTargets.Name = "lvSiteDetail";
        FeatureLineTargets.Size = new Size(625, 226);
        FeatureLineTargets.SmallImageList = IconImages;
        FeatureLineTargets.TabIndex = 0;
        FeatureLineTargets.UseCompatibleStateImageBehavior = false;
        FeatureLineTargets.View = View.Details;
        FeatureLineTargets.DoubleClick += new EventHandler(OnSelectionChanged);
        FeatureLineTargets.MouseClick += new MouseEventHandler(OnParcelSegmentListMouseDown);
        // tablesTab
        tablesTab.Controls.Add(tablesSplit);
        tablesTab.ImageIndex = 33;
        tablesTab.Location = new Point(4, 23);
        tablesTab.Margin = new Padding(2);
        tablesTab.Name = "tabPipeNetworks";
        tablesTab.Padding = new Padding(2);
        tablesTab.Size = new Size(916, 487);
        tablesTab.TabIndex = 6;
        tablesTab.Text = "PIPE NETWORKS";
        tablesTab.UseVisualStyleBackColor = true;
        // tablesSplit
        tablesSplit.Dock = DockStyle.Fill;
        tablesSplit.Location = new Point(2, 2);
        tablesSplit.Margin = new Padding(2);
        tablesSplit.Name = "splitPipeNetworks";
        tablesSplit.Orientation = Orientation.Horizontal;
        tablesSplit.Panel1.Controls.Add(lvPipeNetworks);
        tablesSplit.Panel2.Controls.Add(lowerSplit);
        tablesSplit.Panel2.Controls.Add(footerToolStrip);
        tablesSplit.Size = new Size(912, 483);
        tablesSplit.SplitterDistance = 118;
        tablesSplit.SplitterWidth = 3;
        tablesSplit.TabIndex = 0;
        // lvPipeNetworks
        lvPipeNetworks.AllowColumnReorder = true;
        lvPipeNetworks.BorderStyle = BorderStyle.FixedSingle;
        lvPipeNetworks.Dock = DockStyle.Fill;
        lvPipeNetworks.FullRowSelect = true;
        lvPipeNetworks.HideSelection = false;
        lvPipeNetworks.Location = new Point(0, 0);
        lvPipeNetworks.Margin = new Padding(2);
        lvPipeNetworks.MultiSelect = false;
        lvPipeNetworks.Name = "lvPipeNetworks";
        lvPipeNetworks.Size = new Size(912, 118);
        lvPipeNetworks.SmallImageList = IconImages;
        lvPipeNetworks.TabIndex = 0;
        lvPipeNetworks.UseCompatibleStateImageBehavior = false;
        lvPipeNetworks.View = View.Details;
        lvPipeNetworks.ColumnClick += new ColumnClickEventHandler(SortThirdListOnColumnClick);
        lvPipeNetworks.SelectedIndexChanged += new EventHandler(RebuildStructureIndex);
        lvPipeNetworks.DoubleClick += new EventHandler(HandleNetworkEdit);
        lvPipeNetworks.KeyDown += new KeyEventHandler(ForwardPointsKeyDown);
        lvPipeNetworks.KeyUp += new KeyEventHandler(ForwardPointsKeyUp);
        lvPipeNetworks.MouseClick += new MouseEventHandler(OnFeatureLinePointListMouseDown);
        lvPipeNetworks.MouseLeave += new EventHandler(ClearStructureTip);
        lvPipeNetworks.MouseMove += new MouseEventHandler(OnSampleListMouseMove);
        // lowerSplit
        lowerSplit.BorderStyle = BorderStyle.FixedSingle;
        lowerSplit.Dock = DockStyle.Fill;
        lowerSplit.Location = new Point(0, 25);
        lowerSplit.Margin = new Padding(2);
        lowerSplit.Name = "splitNetworkView";
        lowerSplit.Orientation = Orientation.Horizontal;
        lowerSplit.Panel1.Controls.Add(mainSplitContainer);
        lowerSplit.Panel2.Controls.Add(LargePreview);
        lowerSplit.Panel2.Controls.Add(bottomStatusStrip);
        lowerSplit.Size = new Size(912, 337);
        lowerSplit.SplitterDistance = 201;
        lowerSplit.SplitterWidth = 3;
        lowerSplit.TabIndex = 2;
        // mainSplitContainer
        mainSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        mainSplitContainer.Dock = DockStyle.Fill;
        mainSplitContainer.Location = new Point(0, 0);
        mainSplitContainer.Margin = new Padding(2);
        mainSplitContainer.Name = "splitPipesStructures";
        mainSplitContainer.Panel1.Controls.Add(lvStructures);
        mainSplitContainer.Panel2.Controls.Add(lvPipes);
        mainSplitContainer.Size = new Size(912, 201);
        mainSplitContainer.SplitterDistance = 544;
        mainSplitContainer.SplitterWidth = 3;
        mainSplitContainer.TabIndex = 0;
        // lvStructures
        lvStructures.AllowColumnReorder = true;
        lvStructures.BorderStyle = BorderStyle.None;
        lvStructures.Dock = DockStyle.Fill;
        lvStructures.FullRowSelect = true;
        lvStructures.HideSelection = false;
        lvStructures.Location = new Point(0, 0);
        lvStructures.Margin = new Padding(2);
        lvStructures.MultiSelect = false;
        lvStructures.Name = "lvStructures";
        lvStructures.Size = new Size(542, 199);
        lvStructures.SmallImageList = IconImages;
        lvStructures.TabIndex = 0;
        lvStructures.UseCompatibleStateImageBehavior = false;
        lvStructures.View = View.Details;
        lvStructures.ColumnClick += new ColumnClickEventHandler(SortSecondListOnColumnClick);
        lvStructures.SelectedIndexChanged += new EventHandler(OnProfileItemSelected);
        lvStructures.DoubleClick += new EventHandler(HandleEditRequest);
        lvStructures.KeyDown += new KeyEventHandler(PassKeyDownToPanel);
        lvStructures.KeyUp += new KeyEventHandler(PassKeyUpToPanel);
        lvStructures.MouseClick += new MouseEventHandler(OnBaselineListMouseUp);
        lvStructures.MouseLeave += new EventHandler(ClearSampleLineTip);
        lvStructures.MouseMove += new MouseEventHandler(ShowTooltipOnMouseLeave);
        // lvPipes
        lvPipes.AllowColumnReorder = true;
        lvPipes.BorderStyle = BorderStyle.None;
        lvPipes.Dock = DockStyle.Fill;
        lvPipes.FullRowSelect = true;
        lvPipes.HideSelection = false;
        lvPipes.Location = new Point(0, 0);
        lvPipes.Margin = new Padding(2);
        lvPipes.MultiSelect = false;
        lvPipes.Name = "lvPipes";
        lvPipes.Size = new Size(363, 199);
        lvPipes.SmallImageList = IconImages;
        lvPipes.TabIndex = 0;
        lvPipes.UseCompatibleStateImageBehavior = false;
        lvPipes.View = View.Details;
        lvPipes.ColumnClick += new ColumnClickEventHandler(SortFirstListOnColumnClick);
        lvPipes.SelectedIndexChanged += new EventHandler(OnDetailItemSelected);
        lvPipes.DoubleClick += new EventHandler(OnPropertyEdit);
        lvPipes.KeyDown += new KeyEventHandler(PassKeyDownToSidebar);
        lvPipes.KeyUp += new KeyEventHandler(PassKeyUpToSidebar);
        lvPipes.MouseClick += new MouseEventHandler(OnSetListMouseUp);
        lvPipes.MouseLeave += new EventHandler(ClearNetworkTip);
        lvPipes.MouseMove += new MouseEventHandler(ShowTooltipOnMouseUp);
        // LargePreview
        LargePreview.BackColor = SystemColors.AppWorkspace;
        LargePreview.ContextMenuStrip = bottomMenu;
        LargePreview.Cursor = Cursors.Cross;
        LargePreview.Dock = DockStyle.Fill;
        LargePreview.Location = new Point(0, 0);
        LargePreview.Margin = new Padding(2);
        LargePreview.Name = "pBoxNetworkView";
        LargePreview.Size = new Size(910, 106);
        LargePreview.TabIndex = 0;
        LargePreview.TabStop = false;
        LargePreview.MouseDown += new MouseEventHandler(OnCanvasMouseDown);
        LargePreview.MouseEnter += new EventHandler(OnCanvasEnter);
        LargePreview.MouseLeave += new EventHandler(OnClearFocus);
        LargePreview.MouseMove += new MouseEventHandler(OnCanvasCoordinatesChanged);
        LargePreview.MouseUp += new MouseEventHandler(OnCanvasMouseMove);
        // bottomMenu
        bottomMenu.Items.AddRange(new ToolStripItem[] {
            bottomMenuItemOne,
            bottomMenuSepOne,
            gridMenuItemFive,
            gridSepFive,
            bottomMenuItemTwo,
            bottomMenuItemThree,
            bottomMenuSepTwo,
            bottomMenuItemFour});
        bottomMenu.Name = "menu_pBoxProfileView";
        bottomMenu.Size = new Size(278, 132);
        // bottomMenuItemOne
        bottomMenuItemOne.Name = "mnNvCopy";
        bottomMenuItemOne.Size = new Size(277, 22);
        bottomMenuItemOne.Text = "COPY";
        bottomMenuItemOne.Click += new EventHandler(CopyProfileImage);
        // bottomMenuSepOne
        bottomMenuSepOne.Name = "toolStripSeparator24";
        bottomMenuSepOne.Size = new Size(274, 6);
        // gridMenuItemFive
        gridMenuItemFive.Name = "mnNvZoomToViewportExtents";
        gridMenuItemFive.Size = new Size(277, 22);
        gridMenuItemFive.Text = "ZOOM TO EXTENTS (VIEWPORT)";
        gridMenuItemFive.Click += new EventHandler(DrawExtentsPolyline);
        // gridSepFive
        gridSepFive.Name = "toolStripSeparator34";
        gridSepFive.Size = new Size(274, 6);
        // bottomMenuItemTwo
        bottomMenuItemTwo.Name = "mnNvZoomToExtents";
        bottomMenuItemTwo.Size = new Size(277, 22);
        bottomMenuItemTwo.Text = "ZOOM TO EXTENTS (NETWORK VIEW)";
        bottomMenuItemTwo.Click += new EventHandler(OnPictureResized);
        // bottomMenuItemThree
        bottomMenuItemThree.Name = "mnNvPanToCenter";
        bottomMenuItemThree.Size = new Size(277, 22);
        bottomMenuItemThree.Text = "PAN TO CENTER (NETWORK VIEW)";
        bottomMenuItemThree.Click += new EventHandler(OnPictureBoxResize);
        // bottomMenuSepTwo
        bottomMenuSepTwo.Name = "toolStripSeparator25";
        bottomMenuSepTwo.Size = new Size(274, 6);
        // bottomMenuItemFour
        bottomMenuItemFour.Name = "mnNvOptions";
        bottomMenuItemFour.Size = new Size(277, 22);
        bottomMenuItemFour.Text = "PREFERENCES...";
        bottomMenuItemFour.Click += new EventHandler(OnPipeNetworksTabSelected);
        // bottomStatusStrip
        bottomStatusStrip.Font = new Font("Segoe UI", 8.25f);
        bottomStatusStrip.Items.AddRange(new ToolStripItem[] {
            bottomDropDown,
            bottomDropSeparator,
            bottomDropDownTwo,
            bottomSepThree,
            btnNvShowGrid,
            btnNvShowAxis,
            btnNvShowText,
            btnNvShowOrds,
            btnNvShowTicks,
            bottomSepFour,
            FirstDropDown,
            bottomMenuSepThree,
            SecondDropDown,
            rootSepThree,
            cbLockSelection,
            bottomMenuSepFour,
            distanceLabel,
            gridSepFour,
            bottomStatusOne,
            bottomStatusTwo,
            bottomStatusThree});
        bottomStatusStrip.Location = new Point(0, 106);
        bottomStatusStrip.Name = "ssNetworkView";
        bottomStatusStrip.Padding = new Padding(1, 0, 11, 0);
        bottomStatusStrip.ShowItemToolTips = true;
        bottomStatusStrip.Size = new Size(910, 25);
        bottomStatusStrip.SizingGrip = false;
        bottomStatusStrip.TabIndex = 2;
        bottomStatusStrip.Text = "statusStrip2";
        // bottomDropDown
        bottomDropDown.AutoSize = false;
        bottomDropDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
        bottomDropDown.Image = (Image)resources.GetObject("ddNvScaleFactor.Image");
        bottomDropDown.ImageTransparentColor = Color.Magenta;
        bottomDropDown.Name = "ddNvScaleFactor";
        bottomDropDown.Overflow = ToolStripItemOverflow.Never;
        bottomDropDown.Size = new Size(75, 23);
        bottomDropDown.Text = "1:1";
        bottomDropDown.ToolTipText = "SCALE FACTOR (STATION : ELEVATION) ";
        bottomDropDown.DropDownOpened += new EventHandler(OnScaleMenuOpening);
        // bottomDropSeparator
        bottomDropSeparator.Name = "toolStripSeparator20";
        bottomDropSeparator.Overflow = ToolStripItemOverflow.Never;
        bottomDropSeparator.Size = new Size(6, 25);
        // bottomDropDownTwo
        bottomDropDownTwo.DisplayStyle = ToolStripItemDisplayStyle.Image;
        bottomDropDownTwo.DropDownItems.AddRange(new ToolStripItem[] {
            bottomItemOne,
            bottomItemTwo,
            bottomItemThree});
        bottomDropDownTwo.Image = (Image)resources.GetObject("ddbtnNvZoomMode.Image");
        bottomDropDownTwo.ImageTransparentColor = Color.Magenta;
        bottomDropDownTwo.Name = "ddbtnNvZoomMode";
        bottomDropDownTwo.Size = new Size(29, 23);
        bottomDropDownTwo.Text = "toolStripDropDownButton1";
        bottomDropDownTwo.ToolTipText = "ZOOM MODE: ALL";
        // bottomItemOne
        bottomItemOne.Image = (Image)resources.GetObject("ddItmNvZoomModeAll.Image");
        bottomItemOne.Name = "ddItmNvZoomModeAll";
        bottomItemOne.Size = new Size(236, 22);
        bottomItemOne.Text = "ZOOM MODE: ALL";
        bottomItemOne.Click += new EventHandler(OnFirstModeClicked);
        // bottomItemTwo
        bottomItemTwo.Image = (Image)resources.GetObject("ddItmNvZoomModeStationOnly.Image");
        bottomItemTwo.Name = "ddItmNvZoomModeStationOnly";
        bottomItemTwo.Size = new Size(236, 22);
        bottomItemTwo.Text = "ZOOM MODE: DISTANCE ONLY";
        bottomItemTwo.Click += new EventHandler(OnSecondModeClicked);
        // bottomItemThree
        bottomItemThree.Image = (Image)resources.GetObject("ddItmNvZoomModeElevOnly.Image");
        bottomItemThree.Name = "ddItmNvZoomModeElevOnly";
        bottomItemThree.Size = new Size(236, 22);
        bottomItemThree.Text = "ZOOM MODE: ELEVATION ONLY";
        bottomItemThree.Click += new EventHandler(OnThirdModeClicked);
        // bottomSepThree
        bottomSepThree.Name = "toolStripSeparator21";
        bottomSepThree.Overflow = ToolStripItemOverflow.Never;
        bottomSepThree.Size = new Size(6, 25);
        // btnNvShowGrid
        btnNvShowGrid.Checked = true;
        btnNvShowGrid.CheckOnClick = true;
        btnNvShowGrid.CheckState = CheckState.Checked;
        btnNvShowGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnNvShowGrid.ImageTransparentColor = Color.Magenta;
        btnNvShowGrid.Name = "btnNvShowGrid";
        btnNvShowGrid.Size = new Size(33, 23);
        btnNvShowGrid.Text = "Grid";
        btnNvShowGrid.ToolTipText = "SHOW/HIDE GRID";
        btnNvShowGrid.CheckedChanged += new EventHandler(OnGridToggled);
        // btnNvShowAxis
        btnNvShowAxis.Checked = true;
        btnNvShowAxis.CheckOnClick = true;
        btnNvShowAxis.CheckState = CheckState.Checked;
        btnNvShowAxis.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnNvShowAxis.ImageTransparentColor = Color.Magenta;
        btnNvShowAxis.Name = "btnNvShowAxis";
        btnNvShowAxis.Size = new Size(31, 23);
        btnNvShowAxis.Text = "Axis";
        btnNvShowAxis.ToolTipText = "SHOW/HIDE AXIS";
        btnNvShowAxis.CheckedChanged += new EventHandler(OnGuidesToggled);
        // btnNvShowText
        btnNvShowText.Checked = true;
        btnNvShowText.CheckOnClick = true;
        btnNvShowText.CheckState = CheckState.Checked;
        btnNvShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnNvShowText.ImageTransparentColor = Color.Magenta;
        btnNvShowText.Name = "btnNvShowText";
        btnNvShowText.Size = new Size(33, 23);
        btnNvShowText.Text = "TEXT";
        btnNvShowText.ToolTipText = "SHOW/HIDE TEXT";
        btnNvShowText.CheckedChanged += new EventHandler(OnLabelsToggled);
        // btnNvShowOrds
        btnNvShowOrds.Checked = true;
        btnNvShowOrds.CheckOnClick = true;
        btnNvShowOrds.CheckState = CheckState.Checked;
        btnNvShowOrds.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnNvShowOrds.ImageTransparentColor = Color.Magenta;
        btnNvShowOrds.Name = "btnNvShowOrds";
        btnNvShowOrds.Size = new Size(35, 23);
        btnNvShowOrds.Text = "VTPS";
        btnNvShowOrds.ToolTipText = "SHOW/HIDE VTPS";
        btnNvShowOrds.CheckedChanged += new EventHandler(OnPolylinesToggled);
        // btnNvShowTicks
        btnNvShowTicks.Checked = true;
        btnNvShowTicks.CheckOnClick = true;
        btnNvShowTicks.CheckState = CheckState.Checked;
        btnNvShowTicks.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnNvShowTicks.ImageTransparentColor = Color.Magenta;
        btnNvShowTicks.Name = "btnNvShowTicks";
        btnNvShowTicks.Size = new Size(38, 23);
        btnNvShowTicks.Text = "TICKS";
        btnNvShowTicks.ToolTipText = "SHOW/HIDE TICKS";
        btnNvShowTicks.CheckedChanged += new EventHandler(OnExtrasToggled);
        // bottomSepFour
        bottomSepFour.Name = "toolStripSeparator22";
        bottomSepFour.Overflow = ToolStripItemOverflow.Never;
        bottomSepFour.Size = new Size(6, 25);
        // FirstDropDown
        FirstDropDown.AutoSize = false;
        FirstDropDown.Image = (Image)resources.GetObject("ddStartStructure.Image");
        FirstDropDown.ImageAlign = ContentAlignment.MiddleLeft;
        FirstDropDown.ImageTransparentColor = Color.Magenta;
        FirstDropDown.Name = "ddStartStructure";
        FirstDropDown.Overflow = ToolStripItemOverflow.Never;
        FirstDropDown.Size = new Size(150, 23);
        FirstDropDown.Text = "START STRUCTURE";
        FirstDropDown.TextAlign = ContentAlignment.MiddleLeft;
        FirstDropDown.ToolTipText = "START STRUCTURE FOR PIPE NETWORK VIEWER";
        FirstDropDown.DropDownOpened += new EventHandler(RefreshStartMenuChecks);
        // bottomMenuSepThree
        bottomMenuSepThree.Name = "toolStripSeparator27";
        bottomMenuSepThree.Overflow = ToolStripItemOverflow.Never;
        bottomMenuSepThree.Size = new Size(6, 25);
        // SecondDropDown
        SecondDropDown.AutoSize = false;
        SecondDropDown.Image = (Image)resources.GetObject("ddEndStructure.Image");
        SecondDropDown.ImageAlign = ContentAlignment.MiddleLeft;
        SecondDropDown.ImageTransparentColor = Color.Magenta;
        SecondDropDown.Name = "ddEndStructure";
        SecondDropDown.Overflow = ToolStripItemOverflow.Never;
        SecondDropDown.Size = new Size(150, 23);
        SecondDropDown.Text = "END STRUCTURE";
        SecondDropDown.ToolTipText = "END STRUCTURE FOR PIPE NETWORK VIEWER";
        SecondDropDown.DropDownOpened += new EventHandler(RefreshEndMenuChecks);
        // rootSepThree
        rootSepThree.Name = "toolStripSeparator35";
        rootSepThree.Overflow = ToolStripItemOverflow.Never;
        rootSepThree.Size = new Size(6, 25);
        // cbLockSelection
        cbLockSelection.Checked = true;
        cbLockSelection.CheckOnClick = true;
        cbLockSelection.CheckState = CheckState.Checked;
        cbLockSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
        cbLockSelection.Image = (Image)resources.GetObject("cbLockSelection.Image");
        cbLockSelection.ImageTransparentColor = Color.Magenta;
        cbLockSelection.Name = "cbLockSelection";
        cbLockSelection.Size = new Size(23, 23);
        cbLockSelection.ToolTipText = "Lock Pipe Network View to Selected Pipe";
        // bottomMenuSepFour
        bottomMenuSepFour.Name = "toolStripSeparator26";
        bottomMenuSepFour.Overflow = ToolStripItemOverflow.Never;
        bottomMenuSepFour.Size = new Size(6, 25);
        // distanceLabel
        distanceLabel.Name = "lblNetworkShortestDistance";
        distanceLabel.Size = new Size(78, 20);
        distanceLabel.Text = "DISTANCE: 0.0";
        distanceLabel.ToolTipText = "SHORTEST DISTANCE BETWEEN SELECTED STRUCTURES";
        // gridSepFour
        gridSepFour.Name = "toolStripSeparator33";
        gridSepFour.Overflow = ToolStripItemOverflow.Never;
        gridSepFour.Size = new Size(6, 25);
        // bottomStatusOne
        bottomStatusOne.BackColor = SystemColors.Control;
        bottomStatusOne.ForeColor = Color.Red;
        bottomStatusOne.Name = "lblNetworkTestCoordsGreen";
        bottomStatusOne.Size = new Size(60, 20);
        bottomStatusOne.Spring = true;
        bottomStatusOne.TextAlign = ContentAlignment.MiddleRight;
        bottomStatusOne.Visible = false;
        // bottomStatusTwo
        bottomStatusTwo.BackColor = SystemColors.Control;
        bottomStatusTwo.ForeColor = Color.OliveDrab;
        bottomStatusTwo.Name = "lblNetworkTestCoordsChery";
        bottomStatusTwo.Size = new Size(90, 20);
        bottomStatusTwo.Spring = true;
        bottomStatusTwo.TextAlign = ContentAlignment.MiddleRight;
        bottomStatusTwo.Visible = false;
        // bottomStatusThree
        bottomStatusThree.BackColor = SystemColors.Control;
        bottomStatusThree.DisplayStyle = ToolStripItemDisplayStyle.Text;
        bottomStatusThree.Name = "lblNetworkCursorCoords";
        bottomStatusThree.Size = new Size(181, 20);
        bottomStatusThree.Spring = true;
        bottomStatusThree.Text = "0.000,0.000";
        bottomStatusThree.TextAlign = ContentAlignment.MiddleRight;
        bottomStatusThree.ToolTipText = "ROUTE COORDINATES (DISTANCE, ELEVATION)";
        // footerToolStrip
        footerToolStrip.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        footerToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        footerToolStrip.Items.AddRange(new ToolStripItem[] {
            footerLabel,
            cbFilterPipesAndStructures,
            bottomSepFive,
            cbShowNetworkView});
        footerToolStrip.Location = new Point(0, 0);
        footerToolStrip.Name = "tsPipeNetworks";
        footerToolStrip.Size = new Size(912, 25);
        footerToolStrip.TabIndex = 1;
        footerToolStrip.Text = "toolStrip1";
        // footerLabel
        footerLabel.Name = "toolStripLabel3";
        footerLabel.Size = new Size(60, 22);
        footerLabel.Text = "FILTER BY: ";
        // cbFilterPipesAndStructures
        cbFilterPipesAndStructures.AutoSize = false;
        cbFilterPipesAndStructures.Name = "cbFilterPipesAndStructures";
        cbFilterPipesAndStructures.Size = new Size(240, 23);
        // bottomSepFive
        bottomSepFive.Name = "toolStripSeparator23";
        bottomSepFive.Size = new Size(6, 25);
        // cbShowNetworkView
        cbShowNetworkView.Alignment = ToolStripItemAlignment.Right;
        cbShowNetworkView.CheckOnClick = true;
        cbShowNetworkView.DisplayStyle = ToolStripItemDisplayStyle.Image;
        cbShowNetworkView.Image = (Image)resources.GetObject("cbShowNetworkView.Image");
        cbShowNetworkView.ImageTransparentColor = Color.Magenta;
        cbShowNetworkView.Name = "cbShowNetworkView";
        cbShowNetworkView.Size = new Size(23, 22);
        cbShowNetworkView.Text = "PROFILE VIEW";
        cbShowNetworkView.ToolTipText = "SHOW/HIDE PIPE NETWORK PROFILE VIEW";
        // sampleLinesTab
        sampleLinesTab.Controls.Add(reportSplit);
        sampleLinesTab.ImageIndex = 43;
        sampleLinesTab.Location = new Point(4, 23);
        sampleLinesTab.Margin = new Padding(2);
        sampleLinesTab.Name = "tabSampleLines";
        sampleLinesTab.Padding = new Padding(2);
        sampleLinesTab.Size = new Size(916, 487);
        sampleLinesTab.TabIndex = 7;
        sampleLinesTab.Text = "SAMPLE LINE GROUPS";
        sampleLinesTab.UseVisualStyleBackColor = true;
        // reportSplit
        reportSplit.Dock = DockStyle.Fill;
        reportSplit.Location = new Point(2, 2);
        reportSplit.Margin = new Padding(2);
        reportSplit.Name = "splitSampleLineGroups";
        reportSplit.Panel1.Controls.Add(reportDetailSplit);
        reportSplit.Panel2.Controls.Add(reportLowerSplit);
        reportSplit.Panel2.Controls.Add(mainToolStrip);
        reportSplit.Size = new Size(912, 483);
        reportSplit.SplitterDistance = 284;
        reportSplit.SplitterWidth = 3;
        reportSplit.TabIndex = 0;
        // reportDetailSplit
        reportDetailSplit.Dock = DockStyle.Fill;
        reportDetailSplit.Location = new Point(0, 0);
        reportDetailSplit.Margin = new Padding(2);
        reportDetailSplit.Name = "splitSampleLines";
        reportDetailSplit.Orientation = Orientation.Horizontal;
        reportDetailSplit.Panel1.Controls.Add(lvSampleLineGroups);
        reportDetailSplit.Panel2.Controls.Add(lvSampleLines);
        reportDetailSplit.Size = new Size(284, 483);
        reportDetailSplit.SplitterDistance = 145;
        reportDetailSplit.SplitterWidth = 3;
        reportDetailSplit.TabIndex = 0;
        // lvSampleLineGroups
        lvSampleLineGroups.BorderStyle = BorderStyle.FixedSingle;
        lvSampleLineGroups.Dock = DockStyle.Fill;
        lvSampleLineGroups.FullRowSelect = true;
        lvSampleLineGroups.HideSelection = false;
        lvSampleLineGroups.Location = new Point(0, 0);
        lvSampleLineGroups.Margin = new Padding(2);
        lvSampleLineGroups.MultiSelect = false;
        lvSampleLineGroups.Name = "lvSampleLineGroups";
        lvSampleLineGroups.Size = new Size(284, 145);
        lvSampleLineGroups.SmallImageList = IconImages;
        lvSampleLineGroups.TabIndex = 0;
        lvSampleLineGroups.UseCompatibleStateImageBehavior = false;
        lvSampleLineGroups.View = View.Details;
        lvSampleLineGroups.SelectedIndexChanged += new EventHandler(RebuildPreview);
        lvSampleLineGroups.DoubleClick += new EventHandler(OnEntryListEdit);
        lvSampleLineGroups.KeyDown += new KeyEventHandler(ForwardPointsKeyDownAlt);
        lvSampleLineGroups.KeyUp += new KeyEventHandler(ForwardPointsKeyUpAlt);
        lvSampleLineGroups.MouseClick += new MouseEventHandler(OnCorridorListMouseUp);
        lvSampleLineGroups.MouseLeave += new EventHandler(ClearProfileTip);
        lvSampleLineGroups.MouseMove += new MouseEventHandler(OnProfileListMouseMove);
        // lvSampleLines
        lvSampleLines.BorderStyle = BorderStyle.FixedSingle;
        lvSampleLines.Dock = DockStyle.Fill;
        lvSampleLines.FullRowSelect = true;
        lvSampleLines.HideSelection = false;
        lvSampleLines.Location = new Point(0, 0);
        lvSampleLines.Margin = new Padding(2);
        lvSampleLines.MultiSelect = false;
        lvSampleLines.Name = "lvSampleLines";
        lvSampleLines.Size = new Size(284, 335);
        lvSampleLines.SmallImageList = IconImages;
        lvSampleLines.TabIndex = 0;
        lvSampleLines.UseCompatibleStateImageBehavior = false;
        lvSampleLines.View = View.Details;
        lvSampleLines.SelectedIndexChanged += new EventHandler(UpdateSelectionState);
        lvSampleLines.DoubleClick += new EventHandler(EditSampleLine);
        lvSampleLines.KeyDown += new KeyEventHandler(PassKeyDownToToolbar);
        lvSampleLines.KeyUp += new KeyEventHandler(PassKeyUpToToolbar);
        lvSampleLines.MouseClick += new MouseEventHandler(OnSectionListMouseUp);
        // reportLowerSplit
        reportLowerSplit.BorderStyle = BorderStyle.FixedSingle;
        reportLowerSplit.Dock = DockStyle.Fill;
        reportLowerSplit.Location = new Point(0, 25);
        reportLowerSplit.Margin = new Padding(2);
        reportLowerSplit.Name = "splitSections";
        reportLowerSplit.Orientation = Orientation.Horizontal;
        reportLowerSplit.Panel1.Controls.Add(MediumPreview);
        reportLowerSplit.Panel1.Controls.Add(lowerStatusStrip);
        reportLowerSplit.Panel2.Controls.Add(lvSampleLinePoints);
        reportLowerSplit.Size = new Size(625, 458);
        reportLowerSplit.SplitterDistance = 294;
        reportLowerSplit.SplitterWidth = 3;
        reportLowerSplit.TabIndex = 0;
        // MediumPreview
        MediumPreview.BackColor = SystemColors.AppWorkspace;
        MediumPreview.ContextMenuStrip = mainMenu;
        MediumPreview.Cursor = Cursors.Cross;
        MediumPreview.Dock = DockStyle.Fill;
        MediumPreview.ImeMode = ImeMode.NoControl;
        MediumPreview.Location = new Point(0, 0);
        MediumPreview.Margin = new Padding(2);
        MediumPreview.Name = "pBoxSectionView";
        MediumPreview.Size = new Size(623, 267);
        MediumPreview.TabIndex = 2;
        MediumPreview.TabStop = false;
        MediumPreview.MouseDown += new MouseEventHandler(OnPanMouseDown);
        MediumPreview.MouseEnter += new EventHandler(FocusCanvas);
        MediumPreview.MouseLeave += new EventHandler(ClearActiveControl);
        MediumPreview.MouseMove += new MouseEventHandler(OnCanvasMouseMove2);
        MediumPreview.MouseUp += new MouseEventHandler(OnPanMouseUp);
        // mainMenu
        mainMenu.Items.AddRange(new ToolStripItem[] {
            viewMenuItem,
            sectionMenuSeparator,
            fileMenuItem,
            editMenuItem,
            separatorOne,
            helpMenuItem});
        mainMenu.Name = "menu_pBoxSectionView";
        mainMenu.Size = new Size(224, 104);
        // viewMenuItem
        viewMenuItem.Name = "mnSvCopy";
        viewMenuItem.Size = new Size(223, 22);
        viewMenuItem.Text = "COPY";
        viewMenuItem.Click += new EventHandler(CopyOrClearPreview);
        // sectionMenuSeparator
        sectionMenuSeparator.Name = "toolStripSeparator4";
        sectionMenuSeparator.Size = new Size(220, 6);
        // fileMenuItem
        fileMenuItem.Name = "mnSvZoomToExtents";
        fileMenuItem.Size = new Size(223, 22);
        fileMenuItem.Text = "ZOOM TO OFFSET EXTENTS";
        fileMenuItem.Click += new EventHandler(GeneratePreview);
        // editMenuItem
        editMenuItem.Name = "mnSvPanToCenter";
        editMenuItem.Size = new Size(223, 22);
        editMenuItem.Text = "PAN TO ALIGNMENT...";
        editMenuItem.Click += new EventHandler(RebuildPixelPoints);
        // separatorOne
        separatorOne.Name = "toolStripSeparator3";
        separatorOne.Size = new Size(220, 6);
        // helpMenuItem
        helpMenuItem.Name = "mnSvOptions";
        helpMenuItem.Size = new Size(223, 22);
        helpMenuItem.Text = "PREFERENCES...";
        helpMenuItem.Click += new EventHandler(SaveSampleLinesPreference);
        // lowerStatusStrip
        lowerStatusStrip.Font = new Font("Segoe UI", 8.25f);
        lowerStatusStrip.Items.AddRange(new ToolStripItem[] {
            lowerDropDown,
            lowerSeparatorOne,
            ddbtnSvZoomMode,
            lowerSeparatorTwo,
            btnSvShowGrid,
            btnSvShowAxis,
            btnSvShowOrds,
            btnSvShowTicks,
            btnSvShowText,
            lowerStatusLabel});
        lowerStatusStrip.Location = new Point(0, 267);
        lowerStatusStrip.Name = "ssSectionView";
        lowerStatusStrip.Padding = new Padding(1, 0, 11, 0);
        lowerStatusStrip.ShowItemToolTips = true;
        lowerStatusStrip.Size = new Size(623, 25);
        lowerStatusStrip.SizingGrip = false;
        lowerStatusStrip.TabIndex = 1;
        // lowerDropDown
        lowerDropDown.AutoSize = false;
        lowerDropDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
        lowerDropDown.Image = (Image)resources.GetObject("ddSvScaleFactor.Image");
        lowerDropDown.ImageTransparentColor = Color.Magenta;
        lowerDropDown.Name = "ddSvScaleFactor";
        lowerDropDown.Overflow = ToolStripItemOverflow.Never;
        lowerDropDown.Size = new Size(75, 23);
        lowerDropDown.Text = "1:1";
        lowerDropDown.ToolTipText = "SCALE FACTOR (STATION : ELEVATION) ";
        lowerDropDown.DropDownOpened += new EventHandler(UpdateScaleMenuChecks);
        // lowerSeparatorOne
        lowerSeparatorOne.Name = "toolStripSeparator1";
        lowerSeparatorOne.Overflow = ToolStripItemOverflow.Never;
        lowerSeparatorOne.Size = new Size(6, 25);
        // ddbtnSvZoomMode
        ddbtnSvZoomMode.DisplayStyle = ToolStripItemDisplayStyle.Image;
        ddbtnSvZoomMode.DropDownItems.AddRange(new ToolStripItem[] {
            lowerItemOne,
            lowerItemTwo,
            copyModeItem});
        ddbtnSvZoomMode.Image = (Image)resources.GetObject("ddbtnSvZoomMode.Image");
        ddbtnSvZoomMode.ImageTransparentColor = Color.Magenta;
        ddbtnSvZoomMode.Name = "ddbtnSvZoomMode";
        ddbtnSvZoomMode.Size = new Size(29, 23);
        ddbtnSvZoomMode.Text = "toolStripDropDownButton1";
        ddbtnSvZoomMode.ToolTipText = "ZOOM MODE: ALL";
        // lowerItemOne
        lowerItemOne.Image = (Image)resources.GetObject("ddItmSvZoomModeAll.Image");
        lowerItemOne.Name = "ddItmSvZoomModeAll";
        lowerItemOne.Size = new Size(236, 22);
        lowerItemOne.Text = "ZOOM MODE: ALL";
        lowerItemOne.Click += new EventHandler(ApplyNormalMode);
        // lowerItemTwo
        lowerItemTwo.Image = (Image)resources.GetObject("ddItmSvZoomModeOffsetOnly.Image");
        lowerItemTwo.Name = "ddItmSvZoomModeOffsetOnly";
        lowerItemTwo.Size = new Size(236, 22);
        lowerItemTwo.Text = "ZOOM MODE: OFFSET ONLY";
        lowerItemTwo.Click += new EventHandler(ApplyReverseMode);
        // copyModeItem
        copyModeItem.Image = (Image)resources.GetObject("ddItmSvZoomModeElevOnly.Image");
        copyModeItem.Name = "ddItmSvZoomModeElevOnly";
        copyModeItem.Size = new Size(236, 22);
        copyModeItem.Text = "ZOOM MODE: ELEVATION ONLY";
        copyModeItem.Click += new EventHandler(ApplyCopyMode);
        // lowerSeparatorTwo
        lowerSeparatorTwo.Name = "toolStripSeparator2";
        lowerSeparatorTwo.Overflow = ToolStripItemOverflow.Never;
        lowerSeparatorTwo.Size = new Size(6, 25);
        // btnSvShowGrid
        btnSvShowGrid.Checked = true;
        btnSvShowGrid.CheckOnClick = true;
        btnSvShowGrid.CheckState = CheckState.Checked;
        btnSvShowGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSvShowGrid.ImageTransparentColor = Color.Magenta;
        btnSvShowGrid.Name = "btnSvShowGrid";
        btnSvShowGrid.Size = new Size(37, 23);
        btnSvShowGrid.Text = "GRID";
        btnSvShowGrid.ToolTipText = "SHOW/HIDE GRID";
        btnSvShowGrid.CheckedChanged += new EventHandler(OnShowMajorToggled);
        // btnSvShowAxis
        btnSvShowAxis.Checked = true;
        btnSvShowAxis.CheckOnClick = true;
        btnSvShowAxis.CheckState = CheckState.Checked;
        btnSvShowAxis.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSvShowAxis.ImageTransparentColor = Color.Magenta;
        btnSvShowAxis.Name = "btnSvShowAxis";
        btnSvShowAxis.Size = new Size(33, 23);
        btnSvShowAxis.Text = "AXIS";
        btnSvShowAxis.ToolTipText = "SHOW/HIDE AXIS";
        btnSvShowAxis.CheckedChanged += new EventHandler(OnShowMinorToggled);
        // btnSvShowOrds
        btnSvShowOrds.Checked = true;
        btnSvShowOrds.CheckOnClick = true;
        btnSvShowOrds.CheckState = CheckState.Checked;
        btnSvShowOrds.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSvShowOrds.ImageTransparentColor = Color.Magenta;
        btnSvShowOrds.Name = "btnSvShowOrds";
        btnSvShowOrds.Size = new Size(41, 23);
        btnSvShowOrds.Text = "ORDS";
        btnSvShowOrds.ToolTipText = "SHOW/HIDE ORDINATES";
        btnSvShowOrds.CheckedChanged += new EventHandler(OnShowLabelsToggled);
        // btnSvShowTicks
        btnSvShowTicks.Checked = true;
        btnSvShowTicks.CheckOnClick = true;
        btnSvShowTicks.CheckState = CheckState.Checked;
        btnSvShowTicks.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSvShowTicks.ImageTransparentColor = Color.Magenta;
        btnSvShowTicks.Name = "btnSvShowTicks";
        btnSvShowTicks.Size = new Size(38, 23);
        btnSvShowTicks.Text = "TICKS";
        btnSvShowTicks.ToolTipText = "SHOW/HIDE TICKS";
        btnSvShowTicks.CheckedChanged += new EventHandler(OnShowCursorToggled);
        // btnSvShowText
        btnSvShowText.Checked = true;
        btnSvShowText.CheckOnClick = true;
        btnSvShowText.CheckState = CheckState.Checked;
        btnSvShowText.DisplayStyle = ToolStripItemDisplayStyle.Text;
        btnSvShowText.Image = (Image)resources.GetObject("btnSvShowText.Image");
        btnSvShowText.ImageTransparentColor = Color.Magenta;
        btnSvShowText.Name = "btnSvShowText";
        btnSvShowText.Size = new Size(33, 23);
        btnSvShowText.Text = "TEXT";
        btnSvShowText.ToolTipText = "SHOW/HIDE TEXT";
        btnSvShowText.CheckedChanged += new EventHandler(OnShowAxesToggled);
        // lowerStatusLabel
        lowerStatusLabel.Name = "lblSectionCursorCoords";
        lowerStatusLabel.RightToLeft = RightToLeft.No;
        lowerStatusLabel.Size = new Size(313, 20);
        lowerStatusLabel.Spring = true;
        lowerStatusLabel.Text = "0.000,0.000";
        lowerStatusLabel.TextAlign = ContentAlignment.MiddleRight;
        lowerStatusLabel.ToolTipText = "SECTION COORDINATES (OFFSET / ELEVATION)";
        // lvSampleLinePoints
        lvSampleLinePoints.BorderStyle = BorderStyle.None;
        lvSampleLinePoints.Dock = DockStyle.Fill;
        lvSampleLinePoints.FullRowSelect = true;
        lvSampleLinePoints.HideSelection = false;
        lvSampleLinePoints.Location = new Point(0, 0);
        lvSampleLinePoints.Margin = new Padding(2);
        lvSampleLinePoints.Name = "lvSampleLinePoints";
        lvSampleLinePoints.Size = new Size(623, 159);
        lvSampleLinePoints.SmallImageList = IconImages;
        lvSampleLinePoints.TabIndex = 0;
        lvSampleLinePoints.UseCompatibleStateImageBehavior = false;
        lvSampleLinePoints.View = View.Details;
        lvSampleLinePoints.SelectedIndexChanged += new EventHandler(StartTimer);
        lvSampleLinePoints.MouseClick += new MouseEventHandler(OnViewListMouseUp);
        // mainToolStrip
        mainToolStrip.Font = new Font("Segoe UI", 8.25f);
        mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        mainToolStrip.Items.AddRange(new ToolStripItem[] {
            cbShowSectionView,
            btnSvMoveToStartStation,
            btnSvMoveToPreviousStation,
            cbSvStationList,
            btnSvMoveToNextStation,
            btnSvMoveToEndStation,
            gridSepNine,
            rootLabel,
            cbSvSectionList,
            lowerToolSeparatorThree});
        mainToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
        mainToolStrip.Location = new Point(0, 0);
        mainToolStrip.Name = "tsSectionView";
        mainToolStrip.Padding = new Padding(2, 0, 0, 0);
        mainToolStrip.Size = new Size(625, 25);
        mainToolStrip.TabIndex = 1;
        mainToolStrip.Text = "toolStrip1";
        // cbShowSectionView
        cbShowSectionView.Alignment = ToolStripItemAlignment.Right;
        cbShowSectionView.CheckOnClick = true;
        cbShowSectionView.DisplayStyle = ToolStripItemDisplayStyle.Image;
        cbShowSectionView.Image = (Image)resources.GetObject("cbShowSectionView.Image");
        cbShowSectionView.ImageTransparentColor = Color.Magenta;
        cbShowSectionView.Name = "cbShowSectionView";
        cbShowSectionView.RightToLeft = RightToLeft.No;
        cbShowSectionView.Size = new Size(23, 22);
        cbShowSectionView.Text = "SECTION VIEW";
        cbShowSectionView.ToolTipText = "SHOW/HIDE SECTION VIEW";
        // btnSvMoveToStartStation
        btnSvMoveToStartStation.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnSvMoveToStartStation.Image = (Image)resources.GetObject("btnSvMoveToStartStation.Image");
        btnSvMoveToStartStation.ImageTransparentColor = Color.Magenta;
        btnSvMoveToStartStation.Name = "btnSvMoveToStartStation";
        btnSvMoveToStartStation.Size = new Size(23, 22);
        btnSvMoveToStartStation.ToolTipText = "GO TO START STATION";
        btnSvMoveToStartStation.Click += new EventHandler(SelectFirstItem);
        // btnSvMoveToPreviousStation
        btnSvMoveToPreviousStation.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnSvMoveToPreviousStation.Image = (Image)resources.GetObject("btnSvMoveToPreviousStation.Image");
        btnSvMoveToPreviousStation.ImageTransparentColor = Color.Magenta;
        btnSvMoveToPreviousStation.Name = "btnSvMoveToPreviousStation";
        btnSvMoveToPreviousStation.Size = new Size(23, 22);
        btnSvMoveToPreviousStation.ToolTipText = "GO TO PREVIOUS STATION";
        btnSvMoveToPreviousStation.Click += new EventHandler(SelectPreviousItem);
        // cbSvStationList
        cbSvStationList.DropDownWidth = 60;
        cbSvStationList.Name = "cbSvStationList";
        cbSvStationList.Size = new Size(120, 25);
        cbSvStationList.ToolTipText = "Go to Station";
        cbSvStationList.DropDownClosed += new EventHandler(SelectIndexFromCombo);
        cbSvStationList.TextUpdate += new EventHandler(OnBoxClicked);
        cbSvStationList.Enter += new EventHandler(OnBoxLoaded);
        cbSvStationList.KeyUp += new KeyEventHandler(OnPreviewKeyDown);
        cbSvStationList.TextChanged += new EventHandler(OnBoxResized);
        // btnSvMoveToNextStation
        btnSvMoveToNextStation.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnSvMoveToNextStation.Image = (Image)resources.GetObject("btnSvMoveToNextStation.Image");
        btnSvMoveToNextStation.ImageTransparentColor = Color.Magenta;
        btnSvMoveToNextStation.Name = "btnSvMoveToNextStation";
        btnSvMoveToNextStation.Size = new Size(23, 22);
        btnSvMoveToNextStation.ToolTipText = "GO TO NEXT STATION";
        btnSvMoveToNextStation.Click += new EventHandler(SelectNextItem);
        // btnSvMoveToEndStation
        btnSvMoveToEndStation.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnSvMoveToEndStation.Image = (Image)resources.GetObject("btnSvMoveToEndStation.Image");
        btnSvMoveToEndStation.ImageTransparentColor = Color.Magenta;
        btnSvMoveToEndStation.Name = "btnSvMoveToEndStation";
        btnSvMoveToEndStation.Size = new Size(23, 22);
        btnSvMoveToEndStation.ToolTipText = "GO TO END STATION";
        btnSvMoveToEndStation.Click += new EventHandler(SelectLastItem);
        // gridSepNine
        gridSepNine.Name = "toolStripSeparator39";
        gridSepNine.Overflow = ToolStripItemOverflow.Never;
        gridSepNine.Size = new Size(6, 25);
        // rootLabel
        rootLabel.Name = "toolStripLabel1";
        rootLabel.Size = new Size(102, 22);
        rootLabel.Text = "PRIMARY SECTION:";
        // cbSvSectionList
        cbSvSectionList.DropDownWidth = 60;
        cbSvSectionList.Name = "cbSvSectionList";
        cbSvSectionList.Size = new Size(160, 25);
        cbSvSectionList.ToolTipText = "PRIMARY SECTION";
        cbSvSectionList.DropDownClosed += new EventHandler(OnScaleChanged);
        cbSvSectionList.Enter += new EventHandler(OnBoxEntered);
        cbSvSectionList.KeyUp += new KeyEventHandler(OnPreviewKeyUp);
        // lowerToolSeparatorThree
        lowerToolSeparatorThree.Name = "toolStripSeparator18";
        lowerToolSeparatorThree.Overflow = ToolStripItemOverflow.Never;
        lowerToolSeparatorThree.Size = new Size(6, 25);
        // projectTab
        projectTab.Controls.Add(projectSplit);
        projectTab.ImageIndex = 66;
        projectTab.Location = new Point(4, 23);
        projectTab.Margin = new Padding(2);
        projectTab.Name = "tabBlocks";
        projectTab.Padding = new Padding(2);
        projectTab.Size = new Size(916, 487);
        projectTab.TabIndex = 11;
        projectTab.Text = "AUTOCAD BLOCKS";
        projectTab.UseVisualStyleBackColor = true;
        // projectSplit
        projectSplit.Dock = DockStyle.Fill;
        projectSplit.Location = new Point(2, 2);
        projectSplit.Name = "splitBlocks";
        projectSplit.Panel1.Controls.Add(lvBlockTableRecords);
        projectSplit.Panel2.Controls.Add(projectDetailSplit);
        projectSplit.Size = new Size(912, 483);
        projectSplit.SplitterDistance = 284;
        projectSplit.TabIndex = 0;
        // lvBlockTableRecords
        lvBlockTableRecords.BorderStyle = BorderStyle.FixedSingle;
        lvBlockTableRecords.Dock = DockStyle.Fill;
        lvBlockTableRecords.FullRowSelect = true;
        lvBlockTableRecords.HideSelection = false;
        lvBlockTableRecords.Location = new Point(0, 0);
        lvBlockTableRecords.Margin = new Padding(2);
        lvBlockTableRecords.MultiSelect = false;
        lvBlockTableRecords.Name = "lvBlockTableRecords";
        lvBlockTableRecords.Size = new Size(284, 483);
        lvBlockTableRecords.SmallImageList = IconImages;
        lvBlockTableRecords.TabIndex = 1;
        lvBlockTableRecords.UseCompatibleStateImageBehavior = false;
        lvBlockTableRecords.View = View.Details;
        lvBlockTableRecords.SelectedIndexChanged += new EventHandler(RebuildSelectedList);
        lvBlockTableRecords.KeyDown += new KeyEventHandler(HandleKeyDownCommand);
        lvBlockTableRecords.KeyUp += new KeyEventHandler(HandleKeyUpCommand);
        lvBlockTableRecords.MouseClick += new MouseEventHandler(LeftListMouseDown);
        lvBlockTableRecords.MouseLeave += new EventHandler(ClearPointTip);
        lvBlockTableRecords.MouseMove += new MouseEventHandler(OnPointListMouseMove);
        // projectDetailSplit
        projectDetailSplit.Dock = DockStyle.Fill;
        projectDetailSplit.Location = new Point(0, 0);
        projectDetailSplit.Name = "splitBlockRefs";
        projectDetailSplit.Orientation = Orientation.Horizontal;
        projectDetailSplit.Panel1.Controls.Add(lvBlockReferences);
        projectDetailSplit.Panel2.Controls.Add(lvBlockAttributes);
        projectDetailSplit.Size = new Size(624, 483);
        projectDetailSplit.SplitterDistance = 265;
        projectDetailSplit.TabIndex = 0;
        // lvBlockReferences
        lvBlockReferences.BorderStyle = BorderStyle.FixedSingle;
        lvBlockReferences.Dock = DockStyle.Fill;
        lvBlockReferences.FullRowSelect = true;
        lvBlockReferences.HideSelection = false;
        lvBlockReferences.Location = new Point(0, 0);
        lvBlockReferences.Margin = new Padding(2);
        lvBlockReferences.MultiSelect = false;
        lvBlockReferences.Name = "lvBlockReferences";
        lvBlockReferences.Size = new Size(624, 265);
        lvBlockReferences.SmallImageList = IconImages;
        lvBlockReferences.TabIndex = 1;
        lvBlockReferences.UseCompatibleStateImageBehavior = false;
        lvBlockReferences.View = View.Details;
        lvBlockReferences.SelectedIndexChanged += new EventHandler(RefreshSelectedLists);
        lvBlockReferences.DoubleClick += new EventHandler(OnPrimaryListEdit);
        lvBlockReferences.KeyDown += new KeyEventHandler(CommitListSelectionOnKey);
        lvBlockReferences.KeyUp += new KeyEventHandler(CommitListSelectionOnKeyAlt);
        lvBlockReferences.MouseClick += new MouseEventHandler(MiddleListMouseDown);
        // lvBlockAttributes
        lvBlockAttributes.BorderStyle = BorderStyle.FixedSingle;
        lvBlockAttributes.Dock = DockStyle.Fill;
        lvBlockAttributes.FullRowSelect = true;
        lvBlockAttributes.HideSelection = false;
        lvBlockAttributes.Location = new Point(0, 0);
        lvBlockAttributes.Margin = new Padding(2);
        lvBlockAttributes.MultiSelect = false;
        lvBlockAttributes.Name = "lvBlockAttributes";
        lvBlockAttributes.Size = new Size(624, 214);
        lvBlockAttributes.SmallImageList = IconImages;
        lvBlockAttributes.TabIndex = 2;
        lvBlockAttributes.UseCompatibleStateImageBehavior = false;
        lvBlockAttributes.View = View.Details;
        lvBlockAttributes.DoubleClick += new EventHandler(EditValueOnClick);
        lvBlockAttributes.KeyDown += new KeyEventHandler(EditValueOnEnter);
        lvBlockAttributes.MouseClick += new MouseEventHandler(RightListMouseDown);
        // objectSetTab
        objectSetTab.Controls.Add(summarySplit);
        objectSetTab.ImageIndex = 59;
        objectSetTab.Location = new Point(4, 23);
        objectSetTab.Margin = new Padding(2);
        objectSetTab.Name = "tabObjectSets";
        objectSetTab.Padding = new Padding(2);
        objectSetTab.Size = new Size(916, 487);
        objectSetTab.TabIndex = 9;
        objectSetTab.Text = "OBJECT SETS";
        objectSetTab.UseVisualStyleBackColor = true;
        // summarySplit
        summarySplit.Dock = DockStyle.Fill;
        summarySplit.Location = new Point(2, 2);
        summarySplit.Margin = new Padding(2);
        summarySplit.Name = "splitReports";
        summarySplit.Orientation = Orientation.Horizontal;
        summarySplit.Panel1.Controls.Add(mainSplitter);
        summarySplit.Panel1MinSize = 100;
        summarySplit.Panel2.Controls.Add(lvObjectSetDetail);
        summarySplit.Size = new Size(912, 483);
        summarySplit.SplitterDistance = 300;
        summarySplit.SplitterWidth = 3;
        summarySplit.TabIndex = 0;
        // mainSplitter
        mainSplitter.Dock = DockStyle.Fill;
        mainSplitter.Location = new Point(0, 0);
        mainSplitter.Name = "splitObjectSets";
        mainSplitter.Panel1.Controls.Add(lvObjectSets);
        mainSplitter.Panel1.Controls.Add(mainToolStrip2);
        mainSplitter.Panel2.Controls.Add(lvObjectSetContent);
        mainSplitter.Panel2.Controls.Add(toolStrip);
        mainSplitter.Size = new Size(912, 300);
        mainSplitter.SplitterDistance = 325;
        mainSplitter.TabIndex = 1;
        mainSplitter.SplitterMoved += new SplitterEventHandler(OnMainSplitterMoved);
        // lvObjectSets
        lvObjectSets.BorderStyle = BorderStyle.FixedSingle;
        lvObjectSets.Dock = DockStyle.Fill;
        lvObjectSets.FullRowSelect = true;
        lvObjectSets.HideSelection = false;
        lvObjectSets.Location = new Point(0, 25);
        lvObjectSets.Margin = new Padding(2);
        lvObjectSets.MultiSelect = false;
        lvObjectSets.Name = "lvObjectSets";
        lvObjectSets.ShowItemToolTips = true;
        lvObjectSets.Size = new Size(325, 275);
        lvObjectSets.SmallImageList = IconImages;
        lvObjectSets.TabIndex = 2;
        lvObjectSets.UseCompatibleStateImageBehavior = false;
        lvObjectSets.View = View.Details;
        lvObjectSets.SelectedIndexChanged += new EventHandler(ResetListsOnClick);
        lvObjectSets.DoubleClick += new EventHandler(UpdateSetDetails);
        lvObjectSets.MouseClick += new MouseEventHandler(ForwardMouseToSelection);
        lvObjectSets.MouseLeave += new EventHandler(OnSelectionChangedNoOp);
        lvObjectSets.MouseMove += new MouseEventHandler(ShowTooltipOnMouseDown);
        // mainToolStrip2
        mainToolStrip2.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        mainToolStrip2.Items.AddRange(new ToolStripItem[] {
            btnAddObjectSet,
            btnRemObjectSet,
            rootSepOne,
            btnRunActions,
            rootSepTwo,
            btnReportHistory,
            projectSeparator});
        mainToolStrip2.Location = new Point(0, 0);
        mainToolStrip2.Name = "tsObjectSets";
        mainToolStrip2.Size = new Size(325, 25);
        mainToolStrip2.TabIndex = 2;
        mainToolStrip2.Text = "toolStrip3";
        // btnAddObjectSet
        btnAddObjectSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnAddObjectSet.Image = (Image)resources.GetObject("btnAddObjectSet.Image");
        btnAddObjectSet.ImageTransparentColor = Color.Magenta;
        btnAddObjectSet.Name = "btnAddObjectSet";
        btnAddObjectSet.Size = new Size(23, 22);
        btnAddObjectSet.ToolTipText = "CREATE OBJECT SET...";
        btnAddObjectSet.Click += new EventHandler(OnSetToolbarClicked);
        // btnRemObjectSet
        btnRemObjectSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnRemObjectSet.Image = (Image)resources.GetObject("btnRemObjectSet.Image");
        btnRemObjectSet.ImageTransparentColor = Color.Magenta;
        btnRemObjectSet.Name = "btnRemObjectSet";
        btnRemObjectSet.Size = new Size(23, 22);
        btnRemObjectSet.ToolTipText = "DELETE OBJECT SET";
        btnRemObjectSet.Click += new EventHandler(RefreshToolStripOnClick);
        // rootSepOne
        rootSepOne.Name = "toolStripSeparator40";
        rootSepOne.Size = new Size(6, 25);
        // btnRunActions
        btnRunActions.Image = (Image)resources.GetObject("btnRunActions.Image");
        btnRunActions.ImageTransparentColor = Color.Magenta;
        btnRunActions.Name = "btnRunActions";
        btnRunActions.Size = new Size(118, 22);
        btnRunActions.Text = "RUN ALL ACTIONS";
        btnRunActions.ToolTipText = "RUN ALL OBJECT SET ACTIONS";
        btnRunActions.Click += new EventHandler(GenerateAllReports);
        // rootSepTwo
        rootSepTwo.Name = "toolStripSeparator41";
        rootSepTwo.Size = new Size(6, 25);
        // btnReportHistory
        btnReportHistory.Image = (Image)resources.GetObject("btnReportHistory.Image");
        btnReportHistory.ImageTransparentColor = Color.Magenta;
        btnReportHistory.Margin = new Padding(2, 1, 0, 2);
        btnReportHistory.Name = "btnReportHistory";
        btnReportHistory.Size = new Size(100, 22);
        btnReportHistory.Text = "VIEW HISTORY";
        btnReportHistory.ToolTipText = "VIEW OUTPUT GENERATION HISTORY";
        btnReportHistory.Click += new EventHandler(OnGenerateAllClick);
        // projectSeparator
        projectSeparator.Name = "toolStripSeparator37";
        projectSeparator.Size = new Size(6, 25);
        // lvObjectSetContent
        lvObjectSetContent.BorderStyle = BorderStyle.FixedSingle;
        lvObjectSetContent.Dock = DockStyle.Fill;
        lvObjectSetContent.FullRowSelect = true;
        lvObjectSetContent.HideSelection = false;
        lvObjectSetContent.Location = new Point(0, 25);
        lvObjectSetContent.Margin = new Padding(2);
        lvObjectSetContent.MultiSelect = false;
        lvObjectSetContent.Name = "lvObjectSetContent";
        lvObjectSetContent.Size = new Size(583, 275);
        lvObjectSetContent.SmallImageList = IconImages;
        lvObjectSetContent.TabIndex = 0;
        lvObjectSetContent.UseCompatibleStateImageBehavior = false;
        lvObjectSetContent.View = View.Details;
        lvObjectSetContent.SelectedIndexChanged += new EventHandler(OnItemSelectionChanged);
        lvObjectSetContent.DoubleClick += new EventHandler(OnItemActivated);
        lvObjectSetContent.MouseClick += new MouseEventHandler(OnItemListMouseDown);
        lvObjectSetContent.MouseLeave += new EventHandler(ClearPipeTip);
        lvObjectSetContent.MouseMove += new MouseEventHandler(OnAlignmentListMouseMove);
        // toolStrip
        toolStrip.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        toolStrip.Items.AddRange(new ToolStripItem[] {
            btnClearSelectionSet,
            lowerToolSeparatorOne,
            btnReportMoveUp,
            btnReportMoveDown,
            btnReportRemoveItem,
            gridSepSeven,
            btnRunThisAction,
            gridSepEight,
            btnObjectSetFilter,
            lowerToolSeparatorTwo,
            btnObjectSetCompareTo,
            gridSepSix});
        toolStrip.Location = new Point(0, 0);
        toolStrip.Name = "tsObjectSetContent";
        toolStrip.Size = new Size(583, 25);
        toolStrip.TabIndex = 1;
        toolStrip.Text = "toolStrip3";
        // btnClearSelectionSet
        btnClearSelectionSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnClearSelectionSet.Image = (Image)resources.GetObject("btnClearSelectionSet.Image");
        btnClearSelectionSet.ImageTransparentColor = Color.Magenta;
        btnClearSelectionSet.Name = "btnClearSelectionSet";
        btnClearSelectionSet.Size = new Size(23, 22);
        btnClearSelectionSet.ToolTipText = "CLEAR CONTENT FROM OBJECT SET";
        btnClearSelectionSet.Click += new EventHandler(OnClearObjectSetClick);
        // lowerToolSeparatorOne
        lowerToolSeparatorOne.Name = "toolStripSeparator16";
        lowerToolSeparatorOne.Size = new Size(6, 25);
        // btnReportMoveUp
        btnReportMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnReportMoveUp.Image = (Image)resources.GetObject("btnReportMoveUp.Image");
        btnReportMoveUp.ImageTransparentColor = Color.Magenta;
        btnReportMoveUp.Name = "btnReportMoveUp";
        btnReportMoveUp.Size = new Size(23, 22);
        btnReportMoveUp.ToolTipText = "MOVE UP";
        btnReportMoveUp.Click += new EventHandler(RefreshItemSelection);
        // btnReportMoveDown
        btnReportMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnReportMoveDown.Image = (Image)resources.GetObject("btnReportMoveDown.Image");
        btnReportMoveDown.ImageTransparentColor = Color.Magenta;
        btnReportMoveDown.Name = "btnReportMoveDown";
        btnReportMoveDown.Size = new Size(23, 22);
        btnReportMoveDown.ToolTipText = "MOVE DOWN";
        btnReportMoveDown.Click += new EventHandler(UpdateItemPanel);
        // btnReportRemoveItem
        btnReportRemoveItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnReportRemoveItem.Image = (Image)resources.GetObject("btnReportRemoveItem.Image");
        btnReportRemoveItem.ImageTransparentColor = Color.Magenta;
        btnReportRemoveItem.Name = "btnReportRemoveItem";
        btnReportRemoveItem.Size = new Size(23, 22);
        btnReportRemoveItem.ToolTipText = "REMOVE SELECTED ITEM";
        btnReportRemoveItem.Click += new EventHandler(RefreshOnIdle);
        // gridSepSeven
        gridSepSeven.Name = "toolStripSeparator19";
        gridSepSeven.Size = new Size(6, 25);
        // btnRunThisAction
        btnRunThisAction.Image = (Image)resources.GetObject("btnRunThisAction.Image");
        btnRunThisAction.ImageTransparentColor = Color.Magenta;
        btnRunThisAction.Name = "btnRunThisAction";
        btnRunThisAction.Size = new Size(92, 22);
        btnRunThisAction.Text = "RUN ACTION";
        btnRunThisAction.Click += new EventHandler(GenerateSelectedReport);
        // gridSepEight
        gridSepEight.Name = "toolStripSeparator38";
        gridSepEight.Size = new Size(6, 25);
        // btnObjectSetFilter
        btnObjectSetFilter.Enabled = false;
        btnObjectSetFilter.Image = (Image)resources.GetObject("btnObjectSetFilter.Image");
        btnObjectSetFilter.ImageTransparentColor = Color.Magenta;
        btnObjectSetFilter.Name = "btnObjectSetFilter";
        btnObjectSetFilter.Size = new Size(94, 22);
        btnObjectSetFilter.Text = "ADD FILTER...";
        btnObjectSetFilter.Click += new EventHandler(OnItemContextAction);
        // lowerToolSeparatorTwo
        lowerToolSeparatorTwo.Name = "toolStripSeparator17";
        lowerToolSeparatorTwo.Size = new Size(6, 25);
        // btnObjectSetCompareTo
        btnObjectSetCompareTo.Enabled = false;
        btnObjectSetCompareTo.Image = (Image)resources.GetObject("btnObjectSetCompareTo.Image");
        btnObjectSetCompareTo.ImageTransparentColor = Color.Magenta;
        btnObjectSetCompareTo.Name = "btnObjectSetCompareTo";
        btnObjectSetCompareTo.Size = new Size(105, 22);
        btnObjectSetCompareTo.Text = "COMPARE TO...";
        btnObjectSetCompareTo.Click += new EventHandler(OnObjectSetSelected);
        // gridSepSix
        gridSepSix.Name = "toolStripSeparator36";
        gridSepSix.Size = new Size(6, 25);
        // lvObjectSetDetail
        lvObjectSetDetail.BorderStyle = BorderStyle.FixedSingle;
        lvObjectSetDetail.Dock = DockStyle.Fill;
        lvObjectSetDetail.FullRowSelect = true;
        lvObjectSetDetail.HideSelection = false;
        lvObjectSetDetail.Location = new Point(0, 0);
        lvObjectSetDetail.Margin = new Padding(2);
        lvObjectSetDetail.Name = "lvObjectSetDetail";
        lvObjectSetDetail.Size = new Size(912, 180);
        lvObjectSetDetail.SmallImageList = IconImages;
        lvObjectSetDetail.TabIndex = 0;
        lvObjectSetDetail.UseCompatibleStateImageBehavior = false;
        lvObjectSetDetail.View = View.Details;
        lvObjectSetDetail.MouseClick += new MouseEventHandler(OnSecondaryListMouseDown);
        lvObjectSetDetail.MouseLeave += new EventHandler(ClearAlignmentTip);
        lvObjectSetDetail.MouseMove += new MouseEventHandler(OnSurfaceListMouseMove);
        // ActionMenu
        ActionMenu.Name = "menu_lvReportBuilderObjects";
        ActionMenu.Size = new Size(61, 4);
        ActionMenu.Opening += new CancelEventHandler(OnActionMenuOpening);
        // SectionMenu
        SectionMenu.Name = "menu_lvSampleLines";
        SectionMenu.Size = new Size(61, 4);
        SectionMenu.Opening += new CancelEventHandler(OnSectionMenuOpening2);
        // SetMenu
        SetMenu.Name = "menu_lvSampleLineGroups";
        SetMenu.Size = new Size(61, 4);
        SetMenu.Opening += new CancelEventHandler(OnSetMenuOpening);
        // CorridorMenu
        CorridorMenu.Name = "menu_lvPipes";
        CorridorMenu.Size = new Size(61, 4);
        CorridorMenu.Opening += new CancelEventHandler(OnCorridorMenuOpening2);
        // BaselineMenu
        BaselineMenu.Name = "menu_lvPipeNetworks";
        BaselineMenu.Size = new Size(61, 4);
        BaselineMenu.Opening += new CancelEventHandler(OnBaselineMenuOpening);
        // FeatureLineMenu
        FeatureLineMenu.Name = "menu_lvSiteContent";
        FeatureLineMenu.Size = new Size(61, 4);
        FeatureLineMenu.Opening += new CancelEventHandler(OnFeatureLineMenuOpening);
        // ItemContextMenu
        ItemContextMenu.Name = "menu_lvSurfaces";
        ItemContextMenu.Size = new Size(61, 4);
        ItemContextMenu.Opening += new CancelEventHandler(OnSurfaceMenuOpening);
        // CorridorMenu2
        CorridorMenu2.Name = "menu_lvPoints";
        CorridorMenu2.Size = new Size(61, 4);
        CorridorMenu2.Opening += new CancelEventHandler(OnCorridorMenuOpening);
        // PointGroupMenu
        PointGroupMenu.Name = "menu_lvPointGroups";
        PointGroupMenu.Size = new Size(61, 4);
        PointGroupMenu.Opening += new CancelEventHandler(OnPointMenuOpening);
        // contextMenu2
        contextMenu2.Name = "menu_lvAlignmentEntities";
        contextMenu2.Size = new Size(61, 4);
        contextMenu2.Opening += new CancelEventHandler(OnSectionMenuOpening);
        // contextMenu
        contextMenu.Name = "menu_lvAlignments";
        contextMenu.Size = new Size(61, 4);
        contextMenu.Opening += new CancelEventHandler(OnContextMenuOpening);
        // LargeIconImages
        LargeIconImages.ImageStream = (ImageListStreamer)resources.GetObject("imageList_32.ImageStream");
        LargeIconImages.TransparentColor = Color.Transparent;
        LargeIconImages.Images.SetKeyName(0, "1181.ico");
        LargeIconImages.Images.SetKeyName(1, "1226.ico");
        LargeIconImages.Images.SetKeyName(2, "1802.ico");
        LargeIconImages.Images.SetKeyName(3, "1871.ico");
        LargeIconImages.Images.SetKeyName(4, "1917.ico");
        // btnHelp
        btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnHelp.Location = new Point(854, 528);
        btnHelp.Margin = new Padding(2);
        btnHelp.Name = "btnHelp";
        btnHelp.Size = new Size(80, 23);
        btnHelp.TabIndex = 1;
        btnHelp.Text = "HELP";
        btnHelp.UseVisualStyleBackColor = true;
        btnHelp.Click += new EventHandler(OnToolbarRefreshClick);
        // btnClose
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnClose.DialogResult = DialogResult.OK;
        btnClose.Location = new Point(686, 528);
        btnClose.Margin = new Padding(2);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(80, 23);
        btnClose.TabIndex = 2;
        btnClose.Text = "CLOSE";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new EventHandler(OnExitClick);
        // btnAbout
        btnAbout.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnAbout.Location = new Point(770, 528);
        btnAbout.Margin = new Padding(2);
        btnAbout.Name = "btnAbout";
        btnAbout.Size = new Size(80, 23);
        btnAbout.TabIndex = 5;
        btnAbout.Text = "ABOUT...";
        btnAbout.UseVisualStyleBackColor = true;
        btnAbout.Click += new EventHandler(OnShowAboutDialog);
        // btnOptions
        btnOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnOptions.Location = new Point(119, 528);
        btnOptions.Margin = new Padding(2);
        btnOptions.Name = "btnOptions";
        btnOptions.Size = new Size(105, 23);
        btnOptions.TabIndex = 6;
        btnOptions.Text = "LAYOUT OPTIONS...";
        btnOptions.UseVisualStyleBackColor = true;
        btnOptions.Click += new EventHandler(OnDisplayOptionsClick);
        // contextMenu3
        contextMenu3.Name = "menu_lvTriangles";
        contextMenu3.Size = new Size(61, 4);
        contextMenu3.Opening += new CancelEventHandler(OnTriangleMenuOpening);
        // StructureMenu
        StructureMenu.Name = "lvStructuresMenu";
        StructureMenu.Size = new Size(61, 4);
        StructureMenu.Opening += new CancelEventHandler(OnViewMenuOpening);
        // listMenu
        listMenu.Name = "lvSampleLinePointsMenu";
        listMenu.Size = new Size(61, 4);
        listMenu.Opening += new CancelEventHandler(PrimaryMenuOpening);
        // detailMenu
        detailMenu.Name = "lvCorridorRegionsMenu";
        detailMenu.Size = new Size(61, 4);
        detailMenu.Opening += new CancelEventHandler(OnStationMenuOpening);
        // SectionMenu2
        SectionMenu2.Name = "lvCorridorLinesMenu";
        SectionMenu2.Size = new Size(61, 4);
        SectionMenu2.Opening += new CancelEventHandler(OnOffsetMenuOpening);
        // GroupMenu
        GroupMenu.Name = "lvCorridorPointsMenu";
        GroupMenu.Size = new Size(61, 4);
        GroupMenu.Opening += new CancelEventHandler(OnTargetMenuOpening);
        // entryMenu
        entryMenu.Name = "menu_lvAlignments";
        entryMenu.Size = new Size(61, 4);
        entryMenu.Opening += new CancelEventHandler(EntryMenuOpening);
        // gridContextTwo
        gridContextTwo.Name = "menu_lvAlignments";
        gridContextTwo.Size = new Size(61, 4);
        gridContextTwo.Opening += new CancelEventHandler(SideMenuOpening);
        // gridContextThree
        gridContextThree.Name = "menu_lvAlignments";
        gridContextThree.Size = new Size(61, 4);
        gridContextThree.Opening += new CancelEventHandler(ItemMenuOpening);
        // gridContextFour
        gridContextFour.Name = "menu_lvCorridors";
        gridContextFour.Size = new Size(61, 4);
        gridContextFour.Opening += new CancelEventHandler(BuildContextMenuOnOpening);
        // refreshTimer
        refreshTimer.Tick += new EventHandler(OnStopRefreshTimer);
        // autoSaveTimer
        autoSaveTimer.Tick += new EventHandler(StopTimer);
        // rootMenu
        rootMenu.Name = "menu_lvSampleLineGroups";
        rootMenu.Size = new Size(61, 4);
        rootMenu.Opening += new CancelEventHandler(OnContextMenuOpening2);
        // ItemToolTip
        ItemToolTip.AutomaticDelay = 1000;
        ItemToolTip.AutoPopDelay = 5000;
        ItemToolTip.InitialDelay = 1000;
        ItemToolTip.ReshowDelay = 200;
        ItemToolTip.ShowAlways = true;
        ItemToolTip.ToolTipIcon = ToolTipIcon.Warning;
        ItemToolTip.UseAnimation = false;
        ItemToolTip.UseFading = false;
        // btnPreferences
        btnPreferences.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnPreferences.Location = new Point(10, 528);
        btnPreferences.Margin = new Padding(2);
        btnPreferences.Name = "btnPreferences";
        btnPreferences.Size = new Size(105, 23);
        btnPreferences.TabIndex = 29;
        btnPreferences.Text = "PREFERENCES...";
        btnPreferences.UseVisualStyleBackColor = true;
        btnPreferences.Click += new EventHandler(OnPreferencesClick);
        // groupMenu
        groupMenu.Name = "menu_lvPoints";
        groupMenu.Size = new Size(61, 4);
        groupMenu.Opening += new CancelEventHandler(GroupMenuOpening);
        // folderMenu
        folderMenu.Name = "menu_lvPoints";
        folderMenu.Size = new Size(61, 4);
        folderMenu.Opening += new CancelEventHandler(FolderMenuOpening);
        // drawingMenu
        drawingMenu.Name = "menu_lvPoints";
        drawingMenu.Size = new Size(61, 4);
        drawingMenu.Opening += new CancelEventHandler(DrawingMenuOpening);
        // ParcelPointMenu
        ParcelPointMenu.Name = "menu_lvAlignments";
        ParcelPointMenu.Size = new Size(61, 4);
        ParcelPointMenu.Opening += new CancelEventHandler(OnParcelSegmentMenuOpening);
        // FeatureLinePointMenu
        FeatureLinePointMenu.Name = "menu_lvAlignments";
        FeatureLinePointMenu.Size = new Size(61, 4);
        FeatureLinePointMenu.Opening += new CancelEventHandler(OnFeatureLinePointMenuOpening);
        // btnResetLayout
        btnResetLayout.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnResetLayout.Location = new Point(228, 528);
        btnResetLayout.Margin = new Padding(2);
        btnResetLayout.Name = "btnResetLayout";
        btnResetLayout.Size = new Size(105, 23);
        btnResetLayout.TabIndex = 32;
        btnResetLayout.Text = "RESET LAYOUT";
        btnResetLayout.UseVisualStyleBackColor = true;
        btnResetLayout.Click += new EventHandler(OnCommandInvoked);
        // projectTimer
        projectTimer.Tick += new EventHandler(OnRefreshTimerTick);
        // ProjectExplorerForm
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(944, 562);
        Controls.Add(mainTabs);
        Controls.Add(btnHelp);
        Controls.Add(btnAbout);
        Controls.Add(btnClose);
        Controls.Add(btnPreferences);
        Controls.Add(btnOptions);
        Controls.Add(btnResetLayout);
        Font = new Font("Segoe UI", 8.25f);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(2);
        MinimumSize = new Size(326, 326);
        Name = "ExplorerForm";
        SizeGripStyle = SizeGripStyle.Show;
        Text = "EXPLORER FORM";
        Activated += new EventHandler(OnTabChangedRefresh);
        Deactivate += new EventHandler(OnTabSelectedRefresh);
        FormClosing += new FormClosingEventHandler(SaveSettingsOnClosing);
        Load += new EventHandler(InitializeMenusAndTips);
        ResizeBegin += new EventHandler(OnDetachResizeHandlers);
        ResizeEnd += new EventHandler(OnAttachResizeHandlers);
        Resize += new EventHandler(ApplyResponsiveLayout);
        filesSplit.Panel1.ResumeLayout(false);
        filesSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)filesSplit).EndInit();
        filesSplit.ResumeLayout(false);
        bottomSplit.Panel1.ResumeLayout(false);
        bottomSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)bottomSplit).EndInit();
        bottomSplit.ResumeLayout(false);
        textSplit.Panel1.ResumeLayout(false);
        textSplit.Panel1.PerformLayout();
        textSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)textSplit).EndInit();
        textSplit.ResumeLayout(false);
        bottomToolStrip.ResumeLayout(false);
        bottomToolStrip.PerformLayout();
        mainTabs.ResumeLayout(false);
        blocksTab.ResumeLayout(false);
        blocksTab.PerformLayout();
        ((ISupportInitialize)spacingNumeric).EndInit();
        textDetailSplit.Panel1.ResumeLayout(false);
        textDetailSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)textDetailSplit).EndInit();
        textDetailSplit.ResumeLayout(false);
        mainSplit.Panel1.ResumeLayout(false);
        mainSplit.Panel1.PerformLayout();
        mainSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)mainSplit).EndInit();
        mainSplit.ResumeLayout(false);
        ((ISupportInitialize)previewBox).EndInit();
        footerMenu.ResumeLayout(false);
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        ((ISupportInitialize)heightNumeric).EndInit();
        ((ISupportInitialize)firstValueUpDown).EndInit();
        gridTab.ResumeLayout(false);
        gridSplit.Panel1.ResumeLayout(false);
        gridSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)gridSplit).EndInit();
        gridSplit.ResumeLayout(false);
        gridLowerSplit.Panel1.ResumeLayout(false);
        gridLowerSplit.Panel2.ResumeLayout(false);
        gridLowerSplit.Panel2.PerformLayout();
        ((ISupportInitialize)gridLowerSplit).EndInit();
        gridLowerSplit.ResumeLayout(false);
        ((ISupportInitialize)TinyPreview).EndInit();
        gridMenu.ResumeLayout(false);
        gridStatusStrip.ResumeLayout(false);
        gridStatusStrip.PerformLayout();
        gridDetailSplit.Panel1.ResumeLayout(false);
        gridDetailSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)gridDetailSplit).EndInit();
        gridDetailSplit.ResumeLayout(false);
        filesTab.ResumeLayout(false);
        textTab.ResumeLayout(false);
        textLowerSplit.Panel1.ResumeLayout(false);
        textLowerSplit.Panel2.ResumeLayout(false);
        textLowerSplit.Panel2.PerformLayout();
        ((ISupportInitialize)textLowerSplit).EndInit();
        textLowerSplit.ResumeLayout(false);
        detailToolStrip.ResumeLayout(false);
        detailToolStrip.PerformLayout();
        layersTab.ResumeLayout(false);
        rightSplit.Panel1.ResumeLayout(false);
        rightSplit.Panel2.ResumeLayout(false);
        rightSplit.Panel2.PerformLayout();
        ((ISupportInitialize)rightSplit).EndInit();
        rightSplit.ResumeLayout(false);
        trianglesToolStrip.ResumeLayout(false);
        trianglesToolStrip.PerformLayout();
        dimensionsTab.ResumeLayout(false);
        dimensionsSplit.Panel1.ResumeLayout(false);
        dimensionsSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)dimensionsSplit).EndInit();
        dimensionsSplit.ResumeLayout(false);
        dimensionDetailSplit.Panel1.ResumeLayout(false);
        dimensionDetailSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)dimensionDetailSplit).EndInit();
        dimensionDetailSplit.ResumeLayout(false);
        tablesTab.ResumeLayout(false);
        tablesSplit.Panel1.ResumeLayout(false);
        tablesSplit.Panel2.ResumeLayout(false);
        tablesSplit.Panel2.PerformLayout();
        ((ISupportInitialize)tablesSplit).EndInit();
        tablesSplit.ResumeLayout(false);
        lowerSplit.Panel1.ResumeLayout(false);
        lowerSplit.Panel2.ResumeLayout(false);
        lowerSplit.Panel2.PerformLayout();
        ((ISupportInitialize)lowerSplit).EndInit();
        lowerSplit.ResumeLayout(false);
        mainSplitContainer.Panel1.ResumeLayout(false);
        mainSplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)mainSplitContainer).EndInit();
        mainSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)LargePreview).EndInit();
        bottomMenu.ResumeLayout(false);
        bottomStatusStrip.ResumeLayout(false);
        bottomStatusStrip.PerformLayout();
        footerToolStrip.ResumeLayout(false);
        footerToolStrip.PerformLayout();
        sampleLinesTab.ResumeLayout(false);
        reportSplit.Panel1.ResumeLayout(false);
        reportSplit.Panel2.ResumeLayout(false);
        reportSplit.Panel2.PerformLayout();
        ((ISupportInitialize)reportSplit).EndInit();
        reportSplit.ResumeLayout(false);
        reportDetailSplit.Panel1.ResumeLayout(false);
        reportDetailSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)reportDetailSplit).EndInit();
        reportDetailSplit.ResumeLayout(false);
        reportLowerSplit.Panel1.ResumeLayout(false);
        reportLowerSplit.Panel1.PerformLayout();
        reportLowerSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)reportLowerSplit).EndInit();
        reportLowerSplit.ResumeLayout(false);
        ((ISupportInitialize)MediumPreview).EndInit();
        mainMenu.ResumeLayout(false);
        lowerStatusStrip.ResumeLayout(false);
        lowerStatusStrip.PerformLayout();
        mainToolStrip.ResumeLayout(false);
        mainToolStrip.PerformLayout();
        projectTab.ResumeLayout(false);
        projectSplit.Panel1.ResumeLayout(false);
        projectSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)projectSplit).EndInit();
        projectSplit.ResumeLayout(false);
        projectDetailSplit.Panel1.ResumeLayout(false);
        projectDetailSplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)projectDetailSplit).EndInit();
        projectDetailSplit.ResumeLayout(false);
        objectSetTab.ResumeLayout(false);
        summarySplit.Panel1.ResumeLayout(false);
        summarySplit.Panel2.ResumeLayout(false);
        ((ISupportInitialize)summarySplit).EndInit();
        summarySplit.ResumeLayout(false);
        mainSplitter.Panel1.ResumeLayout(false);
        mainSplitter.Panel1.PerformLayout();
        mainSplitter.Panel2.ResumeLayout(false);
        mainSplitter.Panel2.PerformLayout();
        ((ISupportInitialize)mainSplitter).EndInit();
        mainSplitter.ResumeLayout(false);
        mainToolStrip2.ResumeLayout(false);
        mainToolStrip2.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
    }
}
