/*
 * Shows the link, point and shape codes of one code set style in three list views on separate
 * tabs, lets the user check, reorder and clear codes, and returns the checked names as one
 * comma-separated string. The constructor only stores its arguments, and the work starts in the
 * Load handler. For each kind of code, the handler fills its list from SurfaceDescriber, checks
 * the items named in the incoming string, and only then attaches the ItemChecked handlers. The
 * label lbDelimitedString is the shared state between these steps: each ItemChecked handler
 * rewrites it from its own list, and OK copies it into delimitedCodes. As a result, the result
 * string comes from whichever list last changed, not necessarily the tab on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using ObreRel.C3D.ProjectExplorer;

sealed partial class CodeSetStyleForm : Form
{
    /// <summary>
    /// Supplies the constraint and editable-value highlight colors passed to every
    /// CreateListViewItem call.
    /// </summary>
    private PreferenceOptions s_PreferenceOptions;
    /// <summary>
    /// Style whose name and codes are read through SurfaceDescriber; the constructor replaces the
    /// Null default before Load runs.
    /// </summary>
    private ObjectId m_codeSetStyle = ObjectId.Null;
    /// <summary>
    /// Each of these three flags decides whether its list shows checkboxes, whether the incoming
    /// codes are applied to it, and whether Load selects its tab.
    /// </summary>
    private bool m_useLinks = true;
    private bool m_usePoints = true;
    private bool m_useShapes = true;
    /// <summary>
    /// Holds the incoming comma-separated codes until OK, then the label text; code in the same
    /// assembly reads it after the dialog closes, and Cancel leaves the incoming value in place.
    /// </summary>
    internal string delimitedCodes = "";
    private static readonly Font BoldFont = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
    /// <summary>
    /// Font given to every item created in the three lists.
    /// </summary>
    private static readonly Font LinkFont = new Font("Segoe UI", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0);
    /// <summary>
    /// Eight column headings; the order, width and alignment arrays below hold one entry per column
    /// and must keep the same length, since the order array's Length also sizes the int arrays
    /// passed to ConfigureListView and CreateListViewItem.
    /// </summary>
    private readonly string[] m_listViewColumns = new string[] { "Name", "Description", "Style", "Label Style", "Render Material", "Material Area Fill Style", "Feature Line Style", "Pay Item" };
    private readonly int[] m_listViewColumnOrderArray = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };
    private readonly bool[] m_listViewColumnWidthArray = new bool[] { true, true, true, true, true, true, true, true };
    private readonly HorizontalAlignment[] m_listViewColumnAlignmentArray = new HorizontalAlignment[] { HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left, HorizontalAlignment.Left };
    /// <summary>
    /// Stores the arguments only. delimitedString must not be null when any use flag is true,
    /// because Load then calls Split on it.
    /// </summary>
    internal CodeSetStyleForm(PreferenceOptions preferenceOptions, ObjectId codeSetStyle, bool useLinks, bool usePoints, bool useShapes, string delimitedString)
    {
        // required to change the class variables before InitializeComponent() is invoked
        this.s_PreferenceOptions = preferenceOptions;
        this.m_codeSetStyle = codeSetStyle;
        this.m_useLinks = useLinks;
        this.m_usePoints = usePoints;
        this.m_useShapes = useShapes;
        this.delimitedCodes = delimitedString;

        // Besides building the controls, this wires Load to CodeSetStyleLoad, where the lists are
        // filled.
        InitializeComponent();
    }
    private void CodeSetStyleLoad(object sender, EventArgs e)
    {
        // window title
        this.Text = "Code Set Style";

        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvShapeCodes);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvLinkCodes);
        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvPointCodes);

        // The title gains a suffix only for a non-empty name, e.g. a style named Roadway gives
        // "Code Set Style [Roadway]".
        string codeSetStyleName = SurfaceDescriber.GetCodeSetStyleName(this.m_codeSetStyle);
        if (codeSetStyleName != "")
        {
            this.Text = this.Text + " [" + codeSetStyleName + "]";
        }

        // link codes
        UpdateLinkCodesListView(this.m_useLinks);

        // point codes
        UpdatePointCodesListView(this.m_usePoints);

        // shape codes
        UpdateShapeCodesListView(this.m_useShapes);

        // activate a tab based on which codes are being used
        if (this.m_useLinks == true)
        {
            // These three ifs are not exclusive: each true flag selects its tab, checks the
            // incoming codes in its list and rewrites the label, so the last one wins. With all
            // three flags true the Shapes tab is shown and the label lists only checked shape
            // codes, although a name found in several lists is checked in each.
            this.tcCodeSetStyle.SelectedTab = this.tcCodeSetStyle.TabPages["tabLinks"];
            UpdateListViewWithCodes(this.delimitedCodes, this.lvLinkCodes);
            this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvLinkCodes);
        }

        if (this.m_usePoints == true)
        {
            this.tcCodeSetStyle.SelectedTab = this.tcCodeSetStyle.TabPages["tabPoints"];
            UpdateListViewWithCodes(this.delimitedCodes, this.lvPointCodes);
            this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvPointCodes);
        }

        if (this.m_useShapes == true)
        {
            this.tcCodeSetStyle.SelectedTab = this.tcCodeSetStyle.TabPages["tabShapes"];
            UpdateListViewWithCodes(this.delimitedCodes, this.lvShapeCodes);
            this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvShapeCodes);
        }

        // Attached after the initial checking, so the checks set by UpdateListViewWithCodes do not
        // run these handlers; the label was already set explicitly above.
        this.lvLinkCodes.ItemChecked += new ItemCheckedEventHandler(lvLinkCodes_ItemChecked);
        this.lvPointCodes.ItemChecked += new ItemCheckedEventHandler(lvPointCodes_ItemChecked);
        this.lvShapeCodes.ItemChecked += new ItemCheckedEventHandler(lvShapeCodes_ItemChecked);
    }

    /// <summary>
    /// Splits on commas, trims and lowercases each part, and checks every item whose lowercased
    /// Text equals it, so matching ignores case and surrounding spaces. For example, "Top, datum"
    /// checks items "Top" and "Datum". Unknown names are skipped, and items are never unchecked
    /// here. An empty string yields one empty part, which matches only items with empty text.
    /// </summary>
    private void UpdateListViewWithCodes(string delimitedString, ListView lvExt)
    {
        var linkCodesArray = new List<string>(delimitedString.Split(new Char[] { ',' }));

        foreach (string codeName in linkCodesArray)
        {
            string trimmedCodeString = codeName.Trim().ToLower();

            foreach (ListViewItem lvItem in lvExt.Items)
            {
                if (trimmedCodeString == lvItem.Text.ToLower())
                {
                    lvItem.Checked = true;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the link list: configures the eight columns and fetches the link codes as an
    /// int-keyed dictionary whose string arrays supply the row cells. It then creates one item per
    /// entry, populates the list, and puts the count in the tab title.
    /// </summary>
    private void UpdateLinkCodesListView(bool useCheckedItems)
    {
        List<ListViewItem> lviList = default;

        ListViewHelpers.ConfigureListView(
                           this.lvLinkCodes,
                           true,
                           this.m_listViewColumns,
                           this.m_listViewColumnOrderArray,
                           this.m_listViewColumnWidthArray,
                           this.m_listViewColumnAlignmentArray,
                           false,
                           new int[this.m_listViewColumnOrderArray.Length]);

        // When false, the list has no checkboxes, so it cannot contribute names to the label.
        this.lvLinkCodes.CheckBoxes = useCheckedItems;

        lviList = new List<ListViewItem>();
        Dictionary<int, string[]> linkCodeDictionary = SurfaceDescriber.GetSubentityStyleCodes(this.m_codeSetStyle, SubassemblySubentityStyleType.LinkType);

        foreach (KeyValuePair<int, string[]> kvp in linkCodeDictionary)
        {
            // The second argument differs per list, being 0 here, 1 for points and 2 for shapes,
            // matching the ImageIndex each tab uses in imageList_16.
            lviList.Add(ListViewHelpers.CreateListViewItem(0,
                                                           0,
                                                           null,
                                                           kvp.Value,
                                                           this.m_listViewColumnOrderArray,
                                                           this.m_listViewColumnWidthArray,
                                                           new int[0],
                                                           this.s_PreferenceOptions.ConstraintHighlightColor,
                                                           new int[this.m_listViewColumnOrderArray.Length],
                                                           this.s_PreferenceOptions.EditableValueHighlightColor,
                                                           LinkFont));
        }

        ListViewHelpers.PopulateListView(this.lvLinkCodes,
                                         lviList,
                                         false,
                                         0,
                                         true,
                                         "",
                                         true,
                                         null);

        // The count comes from the dictionary, so five link codes give "Link Codes (5)".
        this.tcCodeSetStyle.TabPages["tabLinks"].Text = "Link Codes (" + linkCodeDictionary.Count.ToString() + ")";
    }

    /// <summary>
    /// Same steps as the link list, but reads PointType codes into lvPointCodes and titles the
    /// Points tab.
    /// </summary>
    private void UpdatePointCodesListView(bool useCheckedItems)
    {
        List<ListViewItem> lviList = default;

        ListViewHelpers.ConfigureListView(
                           this.lvPointCodes,
                           true,
                           this.m_listViewColumns,
                           this.m_listViewColumnOrderArray,
                           this.m_listViewColumnWidthArray,
                           this.m_listViewColumnAlignmentArray,
                           false,
                           new int[this.m_listViewColumnOrderArray.Length]);

        this.lvPointCodes.CheckBoxes = useCheckedItems;

        lviList = new List<ListViewItem>();
        Dictionary<int, string[]> pointCodeDictionary = SurfaceDescriber.GetSubentityStyleCodes(this.m_codeSetStyle, SubassemblySubentityStyleType.PointType);

        foreach (KeyValuePair<int, string[]> kvp in pointCodeDictionary)
        {
            lviList.Add(ListViewHelpers.CreateListViewItem(0,
                                                           1,
                                                           null,
                                                           kvp.Value,
                                                           this.m_listViewColumnOrderArray,
                                                           this.m_listViewColumnWidthArray,
                                                           new int[0],
                                                           this.s_PreferenceOptions.ConstraintHighlightColor,
                                                           new int[this.m_listViewColumnOrderArray.Length],
                                                           this.s_PreferenceOptions.EditableValueHighlightColor,
                                                           LinkFont));
        }

        ListViewHelpers.PopulateListView(this.lvPointCodes,
                                         lviList,
                                         false,
                                         0,
                                         true,
                                         "",
                                         true,
                                         null);

        this.tcCodeSetStyle.TabPages["tabPoints"].Text = "Point Codes (" + pointCodeDictionary.Count.ToString() + ")";
    }

    /// <summary>
    /// Same steps as the link list, but reads ShapeType codes into lvShapeCodes and titles the
    /// Shapes tab.
    /// </summary>
    private void UpdateShapeCodesListView(bool useCheckedItems)
    {
        List<ListViewItem> lviList = default;

        ListViewHelpers.ConfigureListView(
                           this.lvShapeCodes,
                           true,
                           this.m_listViewColumns,
                           this.m_listViewColumnOrderArray,
                           this.m_listViewColumnWidthArray,
                           this.m_listViewColumnAlignmentArray,
                           false,
                           new int[this.m_listViewColumnOrderArray.Length]);

        this.lvShapeCodes.CheckBoxes = useCheckedItems;

        lviList = new List<ListViewItem>();
        Dictionary<int, string[]> shapeCodeDictionary = SurfaceDescriber.GetSubentityStyleCodes(this.m_codeSetStyle, SubassemblySubentityStyleType.ShapeType);

        foreach (KeyValuePair<int, string[]> kvp in shapeCodeDictionary)
        {
            lviList.Add(ListViewHelpers.CreateListViewItem(0,
                                                           2,
                                                           null,
                                                           kvp.Value,
                                                           this.m_listViewColumnOrderArray,
                                                           this.m_listViewColumnWidthArray,
                                                           new int[0],
                                                           this.s_PreferenceOptions.ConstraintHighlightColor,
                                                           new int[this.m_listViewColumnOrderArray.Length],
                                                           this.s_PreferenceOptions.EditableValueHighlightColor,
                                                           LinkFont));
        }

        ListViewHelpers.PopulateListView(this.lvShapeCodes,
                                         lviList,
                                         false,
                                         0,
                                         true,
                                         "",
                                         true,
                                         null);

        this.tcCodeSetStyle.TabPages["tabShapes"].Text = "Shape Codes (" + shapeCodeDictionary.Count.ToString() + ")";
    }

    /// <summary>
    /// Joins the Text of checked items with ", " in their current display order. Checked items A
    /// and C with B unchecked give "A, C", and no checked items give an empty string. Because order
    /// follows the list, moving items changes the order of the result.
    /// </summary>
    private string RetrieveCommaDelimitedDataFromListView(ListView lvExt)
    {
        List<string> itemNameList = new List<string>();

        foreach (ListViewItem lvItem in lvExt.Items)
        {
            if (lvItem.Checked == false)
            {
                continue;
            }
            itemNameList.Add(lvItem.Text);
        }

        return String.Join(", ", itemNameList.ToArray());
    }

    /// <summary>
    /// Each of the three handlers rebuilds the label from its own list only, so a check change on
    /// any tab replaces the whole string.
    /// </summary>
    private void lvLinkCodes_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvLinkCodes);
    }

    private void lvPointCodes_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvPointCodes);
    }

    private void lvShapeCodes_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        this.lbDelimitedString.Text = RetrieveCommaDelimitedDataFromListView(this.lvShapeCodes);
    }

    /// <summary>
    /// Copies whatever the label shows at this moment; the button's DialogResult of OK then closes
    /// the dialog.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        this.delimitedCodes = this.lbDelimitedString.Text;
    }

    /// <summary>
    /// Acts on the list of the selected tab only; if no tab matches, nothing moves.
    /// </summary>
    private void btnMoveUp_Click(object sender, EventArgs e)
    {
        TabPage tp = this.tcCodeSetStyle.SelectedTab;
        TabPage links = this.tcCodeSetStyle.TabPages["tabLinks"];

        if (tp == links)
        {
            ListViewHelpers.MoveSelectedItemsUp(this.lvLinkCodes);
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabPoints"])
        {
            ListViewHelpers.MoveSelectedItemsUp(this.lvPointCodes);
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabShapes"])
        {
            ListViewHelpers.MoveSelectedItemsUp(this.lvShapeCodes);
        }
    }

    /// <summary>
    /// Mirror of the move-up handler, moving the selected items of the current tab's list down.
    /// </summary>
    private void btnMoveDown_Click(object sender, EventArgs e)
    {
        TabPage tp = this.tcCodeSetStyle.SelectedTab;
        TabPage links = this.tcCodeSetStyle.TabPages["tabLinks"];

        if (tp == links)
        {
            ListViewHelpers.MoveSelectedItemsDown(this.lvLinkCodes);
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabPoints"])
        {
            ListViewHelpers.MoveSelectedItemsDown(this.lvPointCodes);
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabShapes"])
        {
            ListViewHelpers.MoveSelectedItemsDown(this.lvShapeCodes);
        }
    }

    /// <summary>
    /// Unchecks every item in the selected tab's list. Each item whose Checked value changes raises
    /// that list's ItemChecked, so the label is rebuilt from this list. If nothing there was
    /// checked, no event fires and the label keeps its previous text.
    /// </summary>
    private void btnClearCheckedItems_Click(object sender, EventArgs e)
    {
        TabPage tp = this.tcCodeSetStyle.SelectedTab;
        TabPage links = this.tcCodeSetStyle.TabPages["tabLinks"];

        if (tp == links)
        {
            foreach (ListViewItem lvItem in lvLinkCodes.Items)
            {
                lvItem.Checked = false;
            }
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabPoints"])
        {
            foreach (ListViewItem lvItem in lvPointCodes.Items)
            {
                lvItem.Checked = false;
            }
        }
        else if (this.tcCodeSetStyle.SelectedTab == this.tcCodeSetStyle.TabPages["tabShapes"])
        {
            foreach (ListViewItem lvItem in lvShapeCodes.Items)
            {
                lvItem.Checked = false;
            }
        }
    }
}
