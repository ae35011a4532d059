/*
 * Declares the controls, view state and cached geometry of a Windows Forms window, and its
 * constructor builds the controls and then starts the interop layer. Every control field has no
 * initializer, so each stays null until InitializeComponent runs in the constructor. Geometry
 * caches pair AutoCAD ObjectId values with Point2d collections and arrays, while plain double, int
 * and bool fields hold ranges, scales, offsets and flags whose defaults are set where they are
 * declared. Static fonts are shared by every instance of the form. The collections and the
 * reflected ToolStrip method are created per instance, before the constructor body starts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
    private ListView ActiveList;
    /// <summary>
    /// Static, so one value is shared by all open instances of the form; it has no initializer and
    /// stays null until something assigns it. It is a separate field from HeaderFont, which differs
    /// only in letter case.
    /// </summary>
    private static Font headerFont;
    private static Font HeaderFont;
    private static Font DefaultFont;
    /// <summary>
    /// Created once, when the type is first initialized: Segoe UI at 8.25 points, bold, measured in
    /// points, with a character set argument of 0. Being static, the same Font object serves every
    /// instance of the form.
    /// </summary>
    private static Font BoldFont = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
    /// <summary>
    /// displayOptions and activeDisplayOptions are two independent references, so changing one
    /// leaves the other as it was.
    /// </summary>
    private DisplayOptions displayOptions;
    private DisplayOptions activeDisplayOptions;
    private PreferenceOptions preferenceOptions;
    /// <summary>
    /// Starts false by default, while hasChanges2 below starts true, so the two flags cannot be
    /// treated as one.
    /// </summary>
    private bool hasChanges;
    /// <summary>
    /// These five doubles have no initializer and start at 0, unlike the range fields further down,
    /// which get explicit defaults.
    /// </summary>
    private double leftMargin;
    private double minY;
    private double sampleStep;
    private double bottomMargin;
    private double rangeEnd;
    private IContainer components;
    private TabControl mainTabs;
    private TabPage filesTab;
    private SplitContainer filesSplit;
    private ListView lvCorridorRegions;
    private Button btnHelp;
    private Button btnClose;
    private Button btnAbout;
    private ImageList IconImages;
    private TabPage layersTab;
    private ListView lvSurfaces;
    private TabPage blocksTab;
    private TabPage textTab;
    private SplitContainer textSplit;
    private ListView lvCorridorPoints;
    private Button btnOptions;
    private SplitContainer textDetailSplit;
    private ListView itemsView;
    private SplitContainer textLowerSplit;
    private ListView lvCogoPoints;
    private TabPage dimensionsTab;
    private SplitContainer dimensionsSplit;
    private TreeView tvSites;
    private SplitContainer dimensionDetailSplit;
    private ListView lvSiteContent;
    private ListView FeatureLineTargets;
    private ListView lvAlignments;
    private NumericUpDown firstValueUpDown;
    private NumericUpDown heightNumeric;
    private NumericUpDown spacingNumeric;
    private Label scaleLabel;
    private Label heightLabel;
    private Label spacingLabel;
    private ComboBox cbGroupAlignmentEntities;
    private TabPage tablesTab;
    private SplitContainer tablesSplit;
    private ListView lvPipeNetworks;
    private SplitContainer mainSplitContainer;
    private ListView lvStructures;
    private ListView lvPipes;
    private ContextMenuStrip CorridorMenu;
    private ContextMenuStrip ItemContextMenu;
    private ContextMenuStrip contextMenu;
    private ListView lvPointGroups;
    private ContextMenuStrip PointGroupMenu;
    private ContextMenuStrip CorridorMenu2;
    private ContextMenuStrip corridorMenu;
    private ContextMenuStrip contextMenu2;
    private TabPage reportTab;
    private SplitContainer reportSplit;
    private ListView lvSampleLineGroups;
    private SplitContainer reportDetailSplit;
    private ListView lvSampleLines;
    private SplitContainer reportLowerSplit;
    private ListView lvSampleLinePoints;
    private ToolStrip mainToolStrip;
    private ToolStripButton btnSvMoveToStartStation;
    private ToolStripButton btnSvMoveToPreviousStation;
    private ToolStripButton btnSvMoveToNextStation;
    private ToolStripButton btnSvMoveToEndStation;
    private ToolStripComboBox cbSvStationList;
    private ContextMenuStrip mainMenu;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem editMenuItem;
    private ToolStripSeparator separatorOne;
    private ToolStripMenuItem viewMenuItem;
    private ToolStripSeparator separatorTwo;
    private ToolStripMenuItem helpMenuItem;
    private SplitContainer mainSplit;
    private PictureBox previewBox;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusLabel;
    private CheckBox autoUpdateCheck;
    private SplitContainer rightSplit;
    private ListView lvTriangles;
    private TabPage objectSetTab;
    private TabPage sampleLinesTab;
    private ToolStrip trianglesToolStrip;
    private ImageList LargeIconImages;
    private ToolStripSeparator sectionMenuSeparator;
    private SplitContainer summarySplit;
    private ListView lvObjectSetContent;
    private ListView lvObjectSetDetail;
    private ImageList smallImages;
    private ContextMenuStrip FeatureLineMenu;
    private ContextMenuStrip BaselineMenu;
    private ContextMenuStrip ActionMenu;
    private ContextMenuStrip SetMenu;
    private ContextMenuStrip SectionMenu;
    private ToolStrip summaryToolStrip;
    private ToolStripButton btnMoveToFirstSurfacePage;
    private ToolStripButton btnMoveToPreviousSurfacePage;
    private ToolStripComboBox cbSurfacePageList;
    private ToolStripButton btnMoveToNextSurfacePage;
    private ToolStripButton btnMoveToLastSurfacePage;
    private ToolStripSeparator summarySeparatorOne;
    private ToolStripButton btnApplyTriangleFilter;
    private ToolStripSeparator summarySeparatorTwo;
    private ToolStrip detailToolStrip;
    private ToolStripButton btnMoveToFirstPointsPage;
    private ToolStripButton btnMoveToPreviousPointsPage;
    private ToolStripComboBox cbPointsPageList;
    private ToolStripButton btnMoveToNextPointsPage;
    private ToolStripButton btnMoveToLastPointsPage;
    private ToolStripSeparator detailSeparatorOne;
    private ToolStripButton btnApplyPointFilter;
    private ToolStripSeparator detailSeparatorTwo;
    private SplitContainer bottomSplit;
    private ListView lvCorridorLines;
    private ToolStrip bottomToolStrip;
    private ToolStripLabel bottomLabel;
    private ToolStripComboBox cbCorridorCodeFilter;
    private ToolStripButton btnCorridorCodesLeft;
    private ToolStripButton btnCorridorCodesRight;
    private ToolStripSeparator bottomSeparatorOne;
    private ToolStripSeparator bottomSeparatorTwo;
    private ListView lvCorridors;
    private ToolStrip footerToolStrip;
    private ToolStripLabel footerLabel;
    private ToolStripComboBox cbFilterPipesAndStructures;
    private ToolStripStatusLabel footerStatusOne;
    private ToolStripStatusLabel footerStatusTwo;
    private ContextMenuStrip footerMenu;
    private ToolStripMenuItem footerItemOne;
    private ToolStripMenuItem footerItemTwo;
    private ToolStripDropDownButton footerDropDown;
    private ToolStripSeparator footerSeparatorOne;
    private ToolStripSeparator footerSeparatorTwo;
    private ToolStripMenuItem footerItemThree;
    private ToolStripSeparator footerSeparatorThree;
    private ToolStripMenuItem footerItemFour;
    private ToolStripDropDownButton footerDropDownTwo;
    private ToolStripMenuItem footerSubItemOne;
    private ToolStripMenuItem footerSubItemTwo;
    private ToolStripMenuItem footerSubItemThree;
    private ToolStripSeparator footerSeparatorFour;
    private ToolStripButton btnPvShowAxis;
    private ToolStripButton btnPvShowGrid;
    private ToolStripButton btnPvShowText;
    private ToolStripButton btnPvShowProfileOrds;
    private ToolStripButton btnPvShowTicks;
    private ToolStripSeparator footerSeparatorFive;
    private StatusStrip lowerStatusStrip;
    private ToolStripStatusLabel lowerStatusLabel;
    private PictureBox MediumPreview;
    private ToolStripDropDownButton lowerDropDown;
    private ToolStripDropDownButton ddbtnSvZoomMode;
    private ToolStripMenuItem lowerItemOne;
    private ToolStripMenuItem lowerItemTwo;
    private ToolStripMenuItem copyModeItem;
    private ToolStripButton btnSvShowGrid;
    private ToolStripButton btnSvShowAxis;
    private ToolStripButton btnSvShowOrds;
    private ToolStripButton btnSvShowTicks;
    private ToolStripButton btnSvShowText;
    private ToolStripSeparator lowerSeparatorOne;
    private ToolStripSeparator lowerSeparatorTwo;
    private ToolStrip toolStrip;
    private ToolStripButton btnClearSelectionSet;
    private ToolStripSeparator lowerToolSeparatorOne;
    private ToolStripButton btnReportMoveUp;
    private ToolStripButton btnReportMoveDown;
    private ToolStripButton btnReportRemoveItem;
    private ToolStripSeparator lowerToolSeparatorTwo;
    private ToolStripButton btnRunThisAction;
    private ToolStripSeparator lowerToolSeparatorThree;
    private ContextMenuStrip contextMenu3;
    private ContextMenuStrip StructureMenu;
    private ContextMenuStrip listMenu;
    private ContextMenuStrip detailMenu;
    private ContextMenuStrip SectionMenu2;
    private ContextMenuStrip GroupMenu;
    private SplitContainer lowerSplit;
    private PictureBox LargePreview;
    private StatusStrip bottomStatusStrip;
    private ToolStripDropDownButton bottomDropDown;
    private ToolStripSeparator bottomDropSeparator;
    private ToolStripDropDownButton bottomDropDownTwo;
    private ToolStripMenuItem bottomItemOne;
    private ToolStripMenuItem bottomItemTwo;
    private ToolStripMenuItem bottomItemThree;
    private ToolStripSeparator bottomSepThree;
    private ToolStripButton btnNvShowGrid;
    private ToolStripButton btnNvShowAxis;
    private ToolStripButton btnNvShowText;
    private ToolStripButton btnNvShowOrds;
    private ToolStripButton btnNvShowTicks;
    private ToolStripSeparator bottomSepFour;
    private ToolStripStatusLabel bottomStatusOne;
    private ToolStripStatusLabel bottomStatusTwo;
    private ToolStripStatusLabel bottomStatusThree;
    private ToolStripSeparator bottomSepFive;
    private ToolStripButton cbShowNetworkView;
    private ContextMenuStrip bottomMenu;
    private ToolStripMenuItem bottomMenuItemOne;
    private ToolStripSeparator bottomMenuSepOne;
    private ToolStripMenuItem bottomMenuItemTwo;
    private ToolStripMenuItem bottomMenuItemThree;
    private ToolStripSeparator bottomMenuSepTwo;
    private ToolStripMenuItem bottomMenuItemFour;
    private ToolStripDropDownButton FirstDropDown;
    private ToolStripSeparator bottomMenuSepThree;
    private ToolStripDropDownButton SecondDropDown;
    private ToolStripSeparator bottomMenuSepFour;
    private TabPage gridTab;
    private SplitContainer gridSplit;
    private SplitContainer gridDetailSplit;
    private ListView lvAssemblies;
    private ListView lvSubAssemblies;
    private SplitContainer gridLowerSplit;
    private StatusStrip gridStatusStrip;
    private ToolStripDropDownButton gridDropDown;
    private ToolStripSeparator gridSepOne;
    private ToolStripDropDownButton gridDropDownTwo;
    private ToolStripMenuItem autoFitItem;
    private ToolStripMenuItem gridItemTwo;
    private ToolStripMenuItem gridItemThree;
    private ToolStripSeparator gridSepTwo;
    private ToolStripButton btnAvShowGrid;
    private ToolStripButton btnAvShowAxis;
    private ToolStripButton btnAvShowText;
    private ToolStripButton btnAvShowOrds;
    private ToolStripButton btnAvShowTicks;
    private ToolStripSeparator gridSepThree;
    private ToolStripStatusLabel gridStatusOne;
    private ToolStripStatusLabel gridStatusTwo;
    private ToolStripStatusLabel coordinateLabel;
    private PictureBox TinyPreview;
    private ListView lvSubAssemblyParams;
    private ContextMenuStrip gridMenu;
    private ToolStripMenuItem gridMenuItemOne;
    private ToolStripSeparator gridMenuSepOne;
    private ToolStripMenuItem gridMenuItemTwo;
    private ToolStripMenuItem gridMenuItemThree;
    private ToolStripSeparator gridMenuSepTwo;
    private ToolStripMenuItem gridMenuItemFour;
    private ContextMenuStrip entryMenu;
    private ContextMenuStrip gridContextTwo;
    private ContextMenuStrip gridContextThree;
    private ContextMenuStrip gridContextFour;
    private ToolStripStatusLabel distanceLabel;
    private ToolStripSeparator gridSepFour;
    private ToolStripMenuItem gridMenuItemFive;
    private ToolStripSeparator gridSepFive;
    private ToolStripButton cbShowSectionView;
    private ToolStripSeparator gridSepSix;
    private ToolStripSeparator gridSepSeven;
    private ToolStripSeparator gridSepEight;
    private ToolStripButton btnObjectSetFilter;
    private ToolStripButton btnObjectSetCompareTo;
    private ToolStripButton btnRemovePointFilter;
    private ToolStripButton btnRemoveTriangleFilter;
    private ToolStripSeparator gridSepNine;
    /// <summary>
    /// With System.Windows.Forms imported and neither System.Timers nor System.Threading, this is
    /// the WinForms Timer, whose Tick event is raised on the UI thread.
    /// </summary>
    private Timer refreshTimer;
    private Timer autoSaveTimer;
    private SplitContainer mainSplitter;
    private ToolStrip mainToolStrip2;
    private ToolStripButton btnAddObjectSet;
    private ToolStripButton btnRemObjectSet;
    private ToolStripSeparator rootSepOne;
    private ToolStripButton btnRunActions;
    private ToolStripSeparator rootSepTwo;
    private ContextMenuStrip rootMenu;
    private ListView lvObjectSets;
    private ToolTip ItemToolTip;
    private ToolStripSeparator rootSepThree;
    private ToolStripButton cbLockSelection;
    private ToolStripComboBox cbSvSectionList;
    private ToolStripLabel rootLabel;
    private Button btnPreferences;
    private TabPage projectTab;
    private SplitContainer projectSplit;
    private ListView lvBlockTableRecords;
    private SplitContainer projectDetailSplit;
    private ListView lvBlockReferences;
    private ListView lvBlockAttributes;
    private ContextMenuStrip groupMenu;
    private ContextMenuStrip folderMenu;
    private ContextMenuStrip drawingMenu;
    private ContextMenuStrip ParcelPointMenu;
    private ContextMenuStrip FeatureLinePointMenu;
    private ToolStripButton btnReportHistory;
    private ToolStripSeparator projectSeparator;
    private ToolStripButton btnPvShowAlignmentOrds;
    private Button btnResetLayout;
    private Timer projectTimer;
    private bool isLoading;
    private int pageIndex;
    private double zoomLevel;
    private int itemCount;

    /// <summary>
    /// A plain wrapper around isLoading that adds no validation or change notification, so reading
    /// or writing it is the same as using the field.
    /// </summary>
    private bool IsLoading
    {
        get
        {
            return isLoading;
        }
        set
        {
            isLoading = value;
        }
    }

    /// <summary>
    /// Write-only: the value goes straight into pageIndex with no range check, so a negative or
    /// oversized index is stored unchanged.
    /// </summary>
    private int PageIndex
    {
        set
        {
            pageIndex = value;
        }
    }

    /// <summary>
    /// Write-only and unclamped: zero or negative zoom values reach zoomLevel as given.
    /// </summary>
    private double ZoomLevel
    {
        set
        {
            zoomLevel = value;
        }
    }

    /// <summary>
    /// Write-only, with the same lack of validation as PageIndex.
    /// </summary>
    private int ItemCount
    {
        set
        {
            itemCount = value;
        }
    }

    /// <summary>
    /// Eight steps in descending order, each of which divides 100 exactly. For example, 100 / 25 =
    /// 4 and 100 / 20 = 5, so a span of 100 splits into whole intervals at every step.
    /// </summary>
    private int[] gridSteps = new int[] { 100, 50, 25, 20, 10, 5, 2, 1 };
    /// <summary>
    /// Dictionary enumeration order is not specified, so an ordering of these uint keys cannot come
    /// from the dictionary itself.
    /// </summary>
    private Dictionary<uint, double[]> pageValues = new Dictionary<uint, double[]>();
    private List<uint> pageKeys = new List<uint>();
    private Dictionary<uint, string[]> itemsById = new Dictionary<uint, string[]>();
    private List<uint> labelKeys = new List<uint>();
    /// <summary>
    /// The outer key pairs an ObjectId with an int, so one object can appear several times with
    /// different int values. Each entry's value is an array of Point2d collections.
    /// </summary>
    private List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> entityRegions = new List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>();
    /// <summary>
    /// Maps an ObjectId to a list whose elements have the same shape as the entries of
    /// entityRegions.
    /// </summary>
    private Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>> profileEntriesByObject = new Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>>();
    /// <summary>
    /// One ObjectId per entry with an array of Point2d collections, while entityOutlines below
    /// holds a single collection per ObjectId. Neither is a dictionary, so duplicate ObjectIds are
    /// allowed.
    /// </summary>
    private List<KeyValuePair<ObjectId, Point2dCollection[]>> assemblyPolylines = new List<KeyValuePair<ObjectId, Point2dCollection[]>>();
    private List<KeyValuePair<ObjectId, Point2dCollection>> entityOutlines = new List<KeyValuePair<ObjectId, Point2dCollection>>();
    /// <summary>
    /// Starts as an empty array rather than null, so Length reads 0 and any loop over it runs zero
    /// times.
    /// </summary>
    private string[] pageNames = new string[0];
    /// <summary>
    /// ObjectId.Null has IsNull set to true, so it stands for "no object selected" without needing
    /// a separate flag.
    /// </summary>
    private ObjectId selectedId = ObjectId.Null;
    private bool IncludeChildren = true;
    private bool IncludeHidden = true;
    private string SelectedName = "";
    /// <summary>
    /// HighSpeed smoothing draws GDI+ lines without antialiasing.
    /// </summary>
    private SmoothingMode smoothing = SmoothingMode.HighSpeed;
    private double zoomStep = 2000d;
    /// <summary>
    /// Starts at (-1, -1) rather than the default (0, 0), because (0, 0) is a real position in a
    /// control's client area.
    /// </summary>
    private Point lastMousePoint = new Point(-1, -1);
    private string unitSuffix = "";
    private string styleFilter = "";
    /// <summary>
    /// These are standard .NET numeric format strings. For example, 12.5 formatted with "F4" gives
    /// "12.5000", "P2" multiplies by 100 so 0.1234 gives about "12.34 %", and "F1" rounds 3.14159
    /// to "3.1". The decimal separator and percent spacing follow the current culture.
    /// </summary>
    private string numberFormat = "F4";
    private string styleName = "P2";
    private string NetworkStyleName = "F3";
    private string LabelStyleName = "F3";
    private string ContextName = "F3";
    private string ParcelStyleName = "F1";
    private string countFormat = "F1";
    private bool optionEnabled = true;
    /// <summary>
    /// SystemColors.GrayText follows the user's Windows color scheme rather than a fixed RGB value.
    /// </summary>
    private Color accentColor = SystemColors.GrayText;
    /// <summary>
    /// Each entry pairs an int with a string array. Being a list, it keeps insertion order and
    /// allows duplicate int keys.
    /// </summary>
    private List<KeyValuePair<int, string[]>> SetNames = new List<KeyValuePair<int, string[]>>();
    /// <summary>
    /// Each inner list is an ordered set of ObjectId and string pairs. An ObjectId may appear in
    /// more than one inner list, or twice in the same list.
    /// </summary>
    private List<List<KeyValuePair<ObjectId, string>>> objectSets = new List<List<KeyValuePair<ObjectId, string>>>();
    private List<int[]> GroupIndexes = new List<int[]>();
    /// <summary>
    /// All of the dirty and option flags from here down start true instead of the bool default of
    /// false.
    /// </summary>
    private bool alignmentsDirty = true;
    private bool corridorsDirty = true;
    private bool assembliesDirty = true;
    private bool pointsDirty = true;
    private bool showTooltips = true;
    private bool autoFit = true;
    private bool ghostMode = true;
    private bool lockAspect = true;
    private bool blocksDirty = true;
    private bool hasChanges2 = true;
    private bool showTips = true;
    /// <summary>
    /// These two static delegates have no initializer and stay null until assigned. Their signature
    /// matches GetInputParameterOrder and GetOutputParameterOrder.
    /// </summary>
    private static System.Func<KeyValuePair<ushort, KeyValuePair<ushort[], string[]>>, ushort> rowKeySelector;
    private static System.Func<KeyValuePair<ushort, KeyValuePair<ushort[], string[]>>, ushort> columnKeySelector;
    // Input and output parameters are ordered by their key, as the parameter list on the tab is.
    private static ushort GetInputParameterOrder(KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> parameter) { return parameter.Key; }
    /// <summary>
    /// Returns the same ushort key as the input variant, so for a given set of parameters both
    /// orderings agree. Keys range from 0 to 65535.
    /// </summary>
    private static ushort GetOutputParameterOrder(KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> parameter) { return parameter.Key; }
    /// <summary>
    /// Reflection looks up a non-public instance method by name on ToolStrip. If the running
    /// framework has no such method, GetMethod returns null and this field holds null.
    /// </summary>
    private MethodInfo refreshMethod = typeof(ToolStrip).GetMethod("ClearAllSelections", BindingFlags.Instance | BindingFlags.NonPublic);
    /// <summary>
    /// Starts empty. It is a per-instance collection of database objects, separate from anything
    /// held in the drawing itself.
    /// </summary>
    private DBObjectCollection drawingObjects = new DBObjectCollection();
    private string nextCounterToken = "<[Next Counter(CP)]>";
    /// <summary>
    /// Pairs a name with an array of floats. Nothing here fixes the array length, so each entry can
    /// hold a different number of values.
    /// </summary>
    private List<KeyValuePair<string, float[]>> entries = new List<KeyValuePair<string, float[]>>();
    /// <summary>
    /// objectOutlines and innerOutlinesByEntity share the same shape: each ObjectId maps to a list
    /// of Point2d arrays. As dictionaries, they allow only one list per ObjectId.
    /// </summary>
    private Dictionary<ObjectId, List<Point2d[]>> objectOutlines = new Dictionary<ObjectId, List<Point2d[]>>();
    private Dictionary<ObjectId, List<Point2d[]>> innerOutlinesByEntity = new Dictionary<ObjectId, List<Point2d[]>>();
    private List<Point2d> cursorPoints = new List<Point2d>();
    /// <summary>
    /// These defaults give an initial extent of 100 in X and 10 in Y, with unit line weight and
    /// scale.
    /// </summary>
    private double maxX = 100d;
    private double minHeight = 100d;
    private double maxY = 10d;
    private double lineWeight = 1d;
    private double baseScale = 1d;
    private bool ctrlHeld = true;
    private bool shiftHeld = true;
    /// <summary>
    /// Fixed two-element arrays like this one start as {0, 0}. The same holds for dragStart,
    /// MediumBuffer, offsetRange, SmallBuffer, dragStart2, TinyBuffer and dragAnchor.
    /// </summary>
    private int[] ActiveIds = new int[2];
    private int[] dragStart = new int[2];
    private bool autoRange = true;
    /// <summary>
    /// A symmetric default range: -100 to 100 gives a width of 200, and minY2 to maxY2 gives -10 to
    /// 10, a width of 20.
    /// </summary>
    private double dataMin = -100d;
    private double dataMax = 100d;
    private double minY2 = -10d;
    private double maxY2 = 10d;
    /// <summary>
    /// -1 cannot be a real count, so it marks that no samples have been counted yet.
    /// </summary>
    private int sampleCount = -1;
    private double baseScale2 = 1d;
    private double currentScale = 1d;
    private bool isNormalMode = true;
    private bool isLabelMode = true;
    private int[] MediumBuffer = new int[2];
    private int[] offsetRange = new int[2];
    /// <summary>
    /// A dictionary from ColumnKind to column texts. The kinds list next to it can hold an order
    /// and duplicates that the dictionary cannot.
    /// </summary>
    private Dictionary<ColumnKind, string[]> columnsByKind = new Dictionary<ColumnKind, string[]>();
    private List<ColumnKind> kinds = new List<ColumnKind>();
    /// <summary>
    /// A default page of 1000 by 1000 with a gutter of 10, which leaves 980 in each direction when
    /// the gutter is taken from both sides.
    /// </summary>
    private double pageWidth = 1000d;
    private double pageHeight = 1000d;
    private double gutter = 10d;
    /// <summary>
    /// -1 is outside every valid list index, so it marks that nothing is hovered. activeItemIndex
    /// uses the same convention.
    /// </summary>
    private int hoverIndex = -1;
    private double offsetX = 1d;
    private double offsetY = 1d;
    private bool axesHidden = true;
    private bool gridHidden = true;
    private int[] SmallBuffer = new int[2];
    private int[] dragStart2 = new int[2];
    /// <summary>
    /// Offsets default to -10 through 10 (width 20), and assembly elevations default to -1 through
    /// 1 (width 2).
    /// </summary>
    private double minOffset = -10d;
    private double maxOffset = 10d;
    private double minAssemblyElevation = -1d;
    private double maxAssemblyElevation = 1d;
    private int activeItemIndex = -1;
    private double fitScale = 1d;
    private double offsetX2 = 1d;
    private double depthFactor = 1d;
    private bool showGuides = true;
    private bool panLocked = true;
    private int[] TinyBuffer = new int[2];
    private int[] dragAnchor = new int[2];

    /// <summary>
    /// Field initializers, including the reflection lookup, run before this body.
    /// InitializeComponent then runs before CivilBridge.InitializeInterop, so the control fields
    /// are already assigned by the time the interop call is made.
    /// </summary>
    internal ProjectExplorerForm()
    {
        InitializeComponent();
        CivilBridge.InitializeInterop();
    }
}
