/*
 * Sets up the layout options dialog when it loads. It first fills the control captions, then fills
 * lists and combo box bindings, and then pushes the stored options into the controls. OnFormLoad
 * drives the order and calls LocalizeControls first, so later steps act on text that is already
 * set, such as blanking tab captions when showGrid is false. Choice lists and enum-backed combo
 * boxes are filled before LoadOptionsToControls and UpdateControlStates run, so loaded values have
 * items to match. Keyboard handlers on the numeric fields are attached last, and HandleKeyDown
 * sends a key event to SaveTemplateAs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Novacode;

internal sealed partial class LayoutOptionsForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Assigns captions, tooltips, file filters and dialog titles to the form's controls. Some text
    /// comes from resource keys and some is fixed English. OnFormLoad calls it before anything
    /// else, because its later steps overwrite or depend on these captions, for example tab text
    /// that may be blanked afterwards.
    /// </summary>
    private void LocalizeControls()
    {
        // The four shared button captions are looked up once here and reused for every button in
        // the matching array below. This avoids one resource lookup per button.
        string checkAll = ResourceStrings.GetString("OUI_CheckAll");
        string clearAll = ResourceStrings.GetString("OUI_ClearAll");
        string moveDown = ResourceStrings.GetString("OUI_MoveDown");
        string moveUp = ResourceStrings.GetString("OUI_MoveUp");

        // Each of the four arrays lists 26 buttons. The order inside an array does not matter,
        // because every button in it gets the same text. A new column chooser needs its buttons
        // added to each array, or they keep their designer caption.
        Button[] checkAllButtons =
        {
            Button54, Button56, Button92, Button96, Button58, Button60, Button62, Button64, Button50, Button52,
            Button66, Button68, Button70, Button72, Button74, Button76, Button78, Button80, Button82, Button84,
            Button86, Button88, Button90, Button108, Button100, Button104
        };
        foreach (Button button in checkAllButtons)
            button.Text = checkAll;

        // The clear-all buttons are grouped the same way as the check-all buttons above. Only the
        // caption is set here; this method does not attach their click behaviour.
        Button[] clearAllButtons =
        {
            Button53, Button55, Button91, Button95, Button57, Button59, Button61, Button63, Button49, Button51,
            Button65, Button67, Button69, Button71, Button73, Button75, Button77, Button79, Button81, Button83,
            Button85, Button87, Button89, Button107, Button99, Button103
        };
        foreach (Button button in clearAllButtons)
            button.Text = clearAll;

        // The move-down buttons are listed in a different order from the other arrays. That is
        // harmless, since only a shared caption is applied.
        Button[] moveDownButtons =
        {
            Button38, Button04, Button93, Button97, Button45, Button13, Button22, Button43, Button06,
            Button27, Button41, Button24, Button16, Button47, Button20, Button36, Button34, Button08, Button10,
            Button30, Button18, Button33, Button28, Button109, Button102, Button105
        };
        foreach (Button button in moveDownButtons)
            button.Text = moveDown;

        Button[] moveUpButtons =
        {
            Button39, Button05, Button94, Button98, Button46, Button14, Button23, Button44, Button07, Button26,
            Button42, Button25, Button17, Button48, Button21, Button37, Button35, Button09, Button11, Button31,
            Button19, Button32, Button29, Button110, Button101, Button106
        };
        foreach (Button button in moveUpButtons)
            button.Text = moveUp;

        // Tabs

        TabPage01.Text = TabPage01.ToolTipText = "General";
        // Each assignment chains Text and ToolTipText to one value. The tooltip therefore keeps
        // the category name even when OnFormLoad later clears Text. The General and Reports tabs
        // use fixed strings instead of resource keys.
        TabPage03.Text = TabPage03.ToolTipText = ResourceStrings.GetString("EUIcategoryAlignments");
        TabPage10.Text = TabPage10.ToolTipText = ResourceStrings.GetString("EUIcategoryAssemblies");
        TabPage04.Text = TabPage04.ToolTipText = ResourceStrings.GetString("EUIcategoryCorridors");
        TabPage05.Text = TabPage05.ToolTipText = ResourceStrings.GetString("EUIcategoryPointGroups");
        TabPage06.Text = TabPage06.ToolTipText = ResourceStrings.GetString("EUIcategorySurfaces");
        TabPage07.Text = TabPage07.ToolTipText = ResourceStrings.GetString("EUIcategorySites");
        TabPage08.Text = TabPage08.ToolTipText = ResourceStrings.GetString("EUIcategoryPipeNetworks");
        TabPage09.Text = TabPage09.ToolTipText = ResourceStrings.GetString("EUIcategorySampleLineGroups");
        TabPage11.Text = TabPage11.ToolTipText = ResourceStrings.GetString("EUIcategoryBlocks");
        TabPage02.Text = TabPage02.ToolTipText = "Reports";

        // Dialogs and tool strip

        OpenFileDialog02.Filter = "Image Files (*.jpg; *.jpeg; *.gif; *.bmp; *.png)|*.jpg; *.jpeg; *.gif; *.bmp; *.png";
        // A dialog filter is made of description|pattern pairs. The ini dialogs offer two pairs,
        // ini first and then all files, so ini is the default choice. The image dialog offers a
        // single pair covering five extensions.
        OpenFileDialog01.Filter = "Ini files (*.ini)|*.ini|All files (*.*)|*.*";
        SaveFileDialog01.Filter = "Ini files (*.ini)|*.ini|All files (*.*)|*.*";
        // The ampersand marks the following letter as the Alt mnemonic, so Alt+N, Alt+O and Alt+S
        // trigger these buttons.
        ToolStripButton01.Text = "&New";
        ToolStripButton02.Text = "&Open";
        ToolStripButton03.Text = "&Save";

        // Captions

        CheckBox07.Text = "Add Column Headers";
        CheckBox03.Text = "Add Fields to Report Header";
        CheckBox06.Text = "Add Image to Header";
        CheckBox09.Text = "Add Page Footer";
        CheckBox02.Text = "Add Page Header";
        CheckBox01.Text = "Add Report Footer";
        Label02.Text = "Alignment Curve Interval:";
        Label03.Text = "Alignment Line Interval:";
        Label01.Text = "Alignment Spiral Interval:";
        GroupBox23.Text = "Alignment/Profile Column Chooser";

        GroupBox06.Text = "Alignment/Profile Entity Column Chooser";
        GroupBox05.Text = "Alignment/Profile Options";
        GroupBox31.Text = "Assembly Column Chooser";
        GroupBox38.Text = "AutoCAD Block Attribute Column Chooser";
        GroupBox37.Text = "AutoCAD Block Column Chooser";
        GroupBox36.Text = "AutoCAD Block Reference Column Chooser";
        GroupBox43.Text = "Bearing Display Options";
        // Three different labels share the caption Alignment:, as do the Bottom:, Left:, Right:
        // and Top: pairs further down. Each belongs to its own group box, so the repeated text is
        // expected.
        Label20.Text = "Alignment:";
        Label19.Text = "Alignment:";
        Label08.Text = "Alignment:";

        Label23.Text = "Area Decimal Places:";
        Label28.Text = "Bottom:";
        Label13.Text = "Bottom:";
        Button12.Text = "Browse";
        Button02.Text = "Cancel";
        GroupBox41.Text = "Cell Margins";
        GroupBox15.Text = "Corridor Baselines Column Chooser";
        GroupBox27.Text = "Corridor Column Chooser";
        GroupBox11.Text = "Corridor Featurelines Column Chooser";
        GroupBox26.Text = "Corridor Point Column Chooser";

        RadioButton04.Text = "CSV File (.csv)";
        Label37.Text = "Decimal Places:";
        Label24.Text = "Decimal Places:";
        GroupBox04.Text = "Display Unit Options";
        RadioButton01.Text = "DOCX File (.docx)";
        Label21.Text = "Elevation Decimal Places:";
        Label36.Text = "End Point:";
        GroupBox30.Text = "Font Options";
        Label09.Text = "Font Preview";
        Label06.Text = "General Decimal Places:";

        GroupBox25.Text = "Grid Surface Cell Column Chooser";
        Button03.Text = "Help";
        RadioButton03.Text = "HTML File (.htm)";
        Label31.Text = "Infinity Radius:";
        Label18.Text = "Layout Units:";
        Label29.Text = "Left:";
        Label12.Text = "Left:";
        Button01.Text = "OK";
        Label10.Text = "Orientation:";
        GroupBox10.Text = "Output Options";

        GroupBox02.Text = "Page Header and Footer Options";
        GroupBox35.Text = "Page Layout Options";
        GroupBox34.Text = "Page Margins";
        Label15.Text = "Page Size:";
        GroupBox22.Text = "Parcels Column Chooser";
        RadioButton02.Text = "PDF File (.pdf)";
        GroupBox19.Text = "Pipe Column Chooser";
        GroupBox09.Text = "Pipe Network Column Chooser";
        GroupBox42.Text = "Point Codes";
        GroupBox17.Text = "Point Column Chooser";

        GroupBox07.Text = "Point Group Column Chooser";
        GroupBox29.Text = "Point Group Options";
        Label17.Text = "Points per Report Table:";
        Label05.Text = "Preferred Font:";
        Label33.Text = "Profile Crest Point:";
        Label38.Text = "Profile Curve Interval:";
        Label35.Text = "Profile Sag Point:";
        Button111.Text = "Read from Registry";
        GroupBox01.Text = "Report Footer Options";
        GroupBox03.Text = "Report Header Options";

        GroupBox33.Text = "Report Output File Name";
        Button15.Text = "Restore Defaults";
        Label27.Text = "Right:";
        Label11.Text = "Right:";
        GroupBox18.Text = "Sample Line Column Chooser";
        GroupBox13.Text = "Sample Line Group Column Chooser";
        GroupBox20.Text = "Sample Line Point Column Chooser";
        CheckBox05.Text = "Show Alignment Entity Tangent Points";
        CheckBox04.Text = "Show Profile Entity Tangent Points";
        CheckBox08.Text = "Show Profile High/Low Points";

        GroupBox14.Text = "Site Feature Line Column Chooser";
        GroupBox21.Text = "Site Feature Line Point Column Chooser";
        GroupBox28.Text = "Site Parcel Segment Column Chooser";
        Label04.Text = "Size (pt):";
        Label07.Text = "Slope/Grade Decimal Places:";
        Label34.Text = "Start Point:";
        GroupBox39.Text = "Station/Chainage Display Options";
        GroupBox08.Text = "Structure Column Chooser";
        GroupBox32.Text = "Subassembly Column Chooser";
        GroupBox12.Text = "Surface Column Chooser";

        GroupBox24.Text = "Surface Options";
        GroupBox40.Text = "Table Options";
        Label26.Text = "Table Style (*.docx):";
        Label32.Text = "Tangent Point:";
        RadioButton05.Text = "Text File (.txt)";
        Label25.Text = "Text Vertical Alignment:";
        GroupBox16.Text = "Tin Surface Triangle Column Chooser";
        Label30.Text = "Top:";
        Label14.Text = "Top:";
        Label16.Text = "Triangles/Cells per Report Table:";

        CheckBox11.Text = "Use Alignment Curve Interval";
        CheckBox12.Text = "Use Alignment Line Interval";
        CheckBox10.Text = "Use Alignment Spiral Interval";
        RadioButton08.Text = "Use Decimal Degrees";
        RadioButton09.Text = "Use Degrees, Minutes, Seconds";
        RadioButton07.Text = "Use Formatted Station Values";
        CheckBox13.Text = "Use Profile Curve Interval";
        RadioButton06.Text = "Use Raw Station Values";
        Label22.Text = "Volume Decimal Places:";
        Button40.Text = "Write to Registry";

        OpenFileDialog02.Title = "Choose Report Logo";
        ToolStripButton01.ToolTipText = "New Layout Template";
        ToolStripButton02.ToolTipText = "Open Layout Template";
        ToolStripButton03.ToolTipText = "Save Layout Template";
        // The DefaultExt value is given without a dot. The dialogs add it when the user types a
        // file name without an extension.
        OpenFileDialog01.DefaultExt = "ini";
        SaveFileDialog01.DefaultExt = "ini";
    }

    /// <summary>
    /// Runs once when the form loads. The order of its steps matters: captions first, then lists
    /// and bindings, then option loading, then keyboard hooks. Options are loaded only after every
    /// combo box has its items or data source, so stored values can be matched to an entry.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        LocalizeControls();

        // This runs after LocalizeControls, so the captions set there are cleared here. The
        // tooltips assigned there stay in place.
        if (!showGrid)
        {
            MainTabs.TabPages.OfType<TabPage>().ToList().ForEach(delegate(TabPage f)
            {
                f.Text = "";
            });
        }

        // Mode is reset to zero before UpdateTitle runs, so the title is built from the reset
        // state.
        Mode = 0;

        UpdateTitle();

        // Fonts

        ComboBox01.SelectedIndex = -1;
        ComboBox01.Items.Clear();

        // Every installed font family is added by name, in the order FontFamily.Families returns
        // them. The combo box holds plain strings, not FontFamily objects.
        FontFamily[] systemFonts = FontFamily.Families;

        for (int i = 0; i < systemFonts.Length; ++i)
        {
            FontFamily font = systemFonts[i];
            ComboBox01.Items.Add(font.Name);
        }

        try
        {
            // TabControl.SelectTab throws when the given tab cannot be found. The catch falls back
            // to the first tab, so the form always opens on some page.
            MainTabs.SelectTab(Title);
        }
        catch
        {
            MainTabs.SelectTab(0);
        }

        // Both grids get their columns from the same choices array. The same array also fills
        // ComboBox05 and ComboBox07 below, so all four controls show one set of choices.
        ActionDescriptions.InitializeColumns(DataGridView02, choices);
        ActionDescriptions.InitializeColumns(DataGridView01, choices);

        ComboBox05.Items.Clear();
        ComboBox05.Items.AddRange(choices);

        ComboBox07.Items.Clear();
        ComboBox07.Items.AddRange(choices);

        // Point codes

        ComboBox14.Items.Clear();
        // Each point-code combo box is cleared before being filled, so nothing from the designer
        // remains. The three entries in each list give the long, short and abbreviated forms of
        // one code.
        ComboBox14.Items.AddRange(new string[] { "Start Point", "Start", "SP" });

        ComboBox18.Items.Clear();
        ComboBox18.Items.AddRange(new string[] { "End Point", "End", "EP" });

        ComboBox15.Items.Clear();
        ComboBox15.Items.AddRange(new string[] { "Tangent Point", "Tangent", "TP" });

        ComboBox16.Items.Clear();
        ComboBox16.Items.AddRange(new string[] { "Infinity", "Straight", "Tangent" });

        ComboBox13.Items.Clear();
        ComboBox13.Items.AddRange(new string[] { "Crest Point", "Crest", "CP" });

        ComboBox17.Items.Clear();
        ComboBox17.Items.AddRange(new string[] { "Sag Point", "Sag", "SP" });

        // The report file name combo box is filled with the variable tokens supplied by
        // ActionDescriptions, to sit alongside the file name field.
        string[] pageItems = ActionDescriptions.GetReportNameVariableTokens();
        ComboBox08.Items.Clear();
        ComboBox08.Items.AddRange(pageItems);

        BuildGridContextMenu();

        // Alignment, table style and bearing choices

        Dictionary<int, string> horizontalNames = new Dictionary<int, string>();
        // The enum's values are read into key/value pairs. Each key is cast back to the enum to
        // get a display name, so the keys are taken as the enum's numeric values. Dictionary.Add
        // would throw on a repeated key, but the source is itself a dictionary, so its keys cannot
        // repeat. For example, HorizontalAlignment.Left has key 0 and gets the name
        // GetAlignmentName returns for Left.
        Dictionary<int, string> horizontalValues = SurfaceDescriber.EnumToDictionary(System.Windows.Forms.HorizontalAlignment.Left);
        foreach (KeyValuePair<int, string> pair in horizontalValues)
            horizontalNames.Add(pair.Key, GetAlignmentName((System.Windows.Forms.HorizontalAlignment)pair.Key));

        Dictionary<int, string> verticalNames = new Dictionary<int, string>();
        Dictionary<int, string> verticalValues = SurfaceDescriber.EnumToDictionary(Novacode.VerticalAlignment.Top);
        foreach (KeyValuePair<int, string> pair in verticalValues)
            verticalNames.Add(pair.Key, GetVerticalAlignmentName((Novacode.VerticalAlignment)pair.Key));

        Dictionary<int, string> tableDesignNames = new Dictionary<int, string>();
        Dictionary<int, string> tableDesignValues = SurfaceDescriber.EnumToDictionary(Novacode.TableDesign.Custom);
        foreach (KeyValuePair<int, string> pair in tableDesignValues)
            tableDesignNames.Add(pair.Key, GetTableDesignName((Novacode.TableDesign)pair.Key));

        Dictionary<int, string> azimuthNames = new Dictionary<int, string>();
        // default(AngleFormat) is the enum member with value zero. Here it only stands for the
        // enum type handed to EnumToDictionary.
        Dictionary<int, string> azimuthValues = SurfaceDescriber.EnumToDictionary(default(AngleFormat));
        foreach (KeyValuePair<int, string> pair in azimuthValues)
            azimuthNames.Add(pair.Key, GetAzimuthName((AngleFormat)pair.Key));

        // Each combo box gets its own BindingSource. Combo boxes bound to one shared source share
        // a current position, so changing one would change the others. With DisplayMember Value
        // and ValueMember Key, the list shows the name while SelectedValue returns the int key,
        // which can be cast back to the enum.
        ComboBox12.DataSource = new BindingSource(horizontalNames, null);
        ComboBox12.DisplayMember = "Value";
        ComboBox12.ValueMember = "Key";

        // ComboBox04 and ComboBox06 show the same horizontal alignment names as ComboBox12. They
        // are given separate BindingSource objects so their selections stay independent.
        ComboBox04.DataSource = new BindingSource(horizontalNames, null);
        ComboBox04.DisplayMember = "Value";
        ComboBox04.ValueMember = "Key";

        ComboBox06.DataSource = new BindingSource(horizontalNames, null);
        ComboBox06.DisplayMember = "Value";
        ComboBox06.ValueMember = "Key";

        ComboBox11.DataSource = new BindingSource(tableDesignNames, null);
        ComboBox11.DisplayMember = "Value";
        ComboBox11.ValueMember = "Key";

        ComboBox10.DataSource = new BindingSource(verticalNames, null);
        ComboBox10.DisplayMember = "Value";
        ComboBox10.ValueMember = "Key";

        ComboBox19.DataSource = new BindingSource(azimuthNames, null);
        ComboBox19.DisplayMember = "Value";
        ComboBox19.ValueMember = "Key";

        // The stored options are pushed into the controls only after the combo boxes have their
        // data sources. UpdateControlStates then runs on the loaded values, so which controls are
        // enabled matches the loaded settings.
        LoadOptionsToControls();
        UpdateControlStates();

        // Numeric input handlers

        NumericUpDown15.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown21.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown20.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown18.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown17.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown19.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown05.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown13.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown04.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown02.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown01.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown03.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown09.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown08.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown07.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown10.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown06.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown12.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown22.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown16.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown11.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);
        NumericUpDown14.KeyDown += new KeyEventHandler(OnKeyDownSuppressReturn);

        // The KeyUp event of each numeric field is routed to OnNumericKeyDown. These are the same
        // fields as the KeyDown list above, in the same order.
        NumericUpDown15.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown21.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown20.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown18.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown17.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown19.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown05.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown13.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown04.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown02.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown01.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown03.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown09.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown08.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown07.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown10.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown06.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown12.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown22.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown16.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown11.KeyUp += new KeyEventHandler(OnNumericKeyDown);
        NumericUpDown14.KeyUp += new KeyEventHandler(OnNumericKeyDown);
    }

    /// <summary>
    /// Ignores the sender and the event data and always calls SaveTemplateAs, so any control wired
    /// to this handler triggers saving the template under a new name.
    /// </summary>
    private void HandleKeyDown(object sender, EventArgs e)
    {
        SaveTemplateAs();
    }
}
