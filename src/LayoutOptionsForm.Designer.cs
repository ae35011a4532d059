using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The view of the Layout Options dialog: the tool strip, the tabs (named as the callers select
/// them with SelectTab) and on them the controls that the dialog's code reads and writes, each
/// wired to its handler. Captions come from LocalizeControls when the form loads.
/// </summary>
internal sealed partial class LayoutOptionsForm
{
    private void InitializeComponent()
    {
        Components = new Container();
        MainTabs = new TabControl();
        TabPage01 = new TabPage(); TabPage02 = new TabPage(); TabPage03 = new TabPage(); TabPage04 = new TabPage();
        TabPage05 = new TabPage(); TabPage06 = new TabPage(); TabPage07 = new TabPage(); TabPage08 = new TabPage();
        TabPage09 = new TabPage(); TabPage10 = new TabPage(); TabPage11 = new TabPage();
        GroupBox01 = new GroupBox(); GroupBox02 = new GroupBox(); GroupBox03 = new GroupBox();
        GroupBox04 = new GroupBox(); GroupBox05 = new GroupBox(); GroupBox06 = new GroupBox();
        GroupBox07 = new GroupBox(); GroupBox08 = new GroupBox(); GroupBox09 = new GroupBox();
        GroupBox10 = new GroupBox(); GroupBox11 = new GroupBox(); GroupBox12 = new GroupBox();
        GroupBox13 = new GroupBox(); GroupBox14 = new GroupBox(); GroupBox15 = new GroupBox();
        GroupBox16 = new GroupBox(); GroupBox17 = new GroupBox(); GroupBox18 = new GroupBox();
        GroupBox19 = new GroupBox(); GroupBox20 = new GroupBox(); GroupBox21 = new GroupBox();
        GroupBox22 = new GroupBox(); GroupBox23 = new GroupBox(); GroupBox24 = new GroupBox();
        GroupBox25 = new GroupBox(); GroupBox26 = new GroupBox(); GroupBox27 = new GroupBox();
        GroupBox28 = new GroupBox(); GroupBox29 = new GroupBox(); GroupBox30 = new GroupBox();
        GroupBox31 = new GroupBox(); GroupBox32 = new GroupBox(); GroupBox33 = new GroupBox();
        GroupBox34 = new GroupBox(); GroupBox35 = new GroupBox(); GroupBox36 = new GroupBox();
        GroupBox37 = new GroupBox(); GroupBox38 = new GroupBox(); GroupBox39 = new GroupBox();
        GroupBox40 = new GroupBox(); GroupBox41 = new GroupBox(); GroupBox42 = new GroupBox();
        GroupBox43 = new GroupBox();
        DataGridView01 = new DataGridView(); DataGridView02 = new DataGridView();
        CheckBox01 = new CheckBox(); CheckBox02 = new CheckBox(); CheckBox03 = new CheckBox();
        CheckBox04 = new CheckBox(); CheckBox05 = new CheckBox(); CheckBox06 = new CheckBox();
        CheckBox07 = new CheckBox(); CheckBox08 = new CheckBox(); CheckBox09 = new CheckBox();
        CheckBox10 = new CheckBox(); CheckBox11 = new CheckBox(); CheckBox12 = new CheckBox();
        CheckBox13 = new CheckBox();
        Button01 = new Button(); Button02 = new Button(); Button03 = new Button(); Button04 = new Button();
        Button05 = new Button(); Button06 = new Button(); Button07 = new Button(); Button08 = new Button();
        Button09 = new Button(); Button10 = new Button(); Button11 = new Button(); Button12 = new Button();
        Button13 = new Button(); Button14 = new Button(); Button15 = new Button(); Button16 = new Button();
        Button17 = new Button(); Button18 = new Button(); Button19 = new Button(); Button20 = new Button();
        Button21 = new Button(); Button22 = new Button(); Button23 = new Button(); Button24 = new Button();
        Button25 = new Button(); Button26 = new Button(); Button27 = new Button(); Button28 = new Button();
        Button29 = new Button(); Button30 = new Button(); Button31 = new Button(); Button32 = new Button();
        Button33 = new Button(); Button34 = new Button(); Button35 = new Button(); Button36 = new Button();
        Button37 = new Button(); Button38 = new Button(); Button39 = new Button(); Button40 = new Button();
        Button41 = new Button(); Button42 = new Button(); Button43 = new Button(); Button44 = new Button();
        Button45 = new Button(); Button46 = new Button(); Button47 = new Button(); Button48 = new Button();
        Button49 = new Button(); Button50 = new Button(); Button51 = new Button(); Button52 = new Button();
        Button53 = new Button(); Button54 = new Button(); Button55 = new Button(); Button56 = new Button();
        Button57 = new Button(); Button58 = new Button(); Button59 = new Button(); Button60 = new Button();
        Button61 = new Button(); Button62 = new Button(); Button63 = new Button(); Button64 = new Button();
        Button65 = new Button(); Button66 = new Button(); Button67 = new Button(); Button68 = new Button();
        Button69 = new Button(); Button70 = new Button(); Button71 = new Button(); Button72 = new Button();
        Button73 = new Button(); Button74 = new Button(); Button75 = new Button(); Button76 = new Button();
        Button77 = new Button(); Button78 = new Button(); Button79 = new Button(); Button80 = new Button();
        Button81 = new Button(); Button82 = new Button(); Button83 = new Button(); Button84 = new Button();
        Button85 = new Button(); Button86 = new Button(); Button87 = new Button(); Button88 = new Button();
        Button89 = new Button(); Button90 = new Button(); Button91 = new Button(); Button92 = new Button();
        Button93 = new Button(); Button94 = new Button(); Button95 = new Button(); Button96 = new Button();
        Button97 = new Button(); Button98 = new Button(); Button99 = new Button(); Button100 = new Button();
        Button101 = new Button(); Button102 = new Button(); Button103 = new Button(); Button104 = new Button();
        Button105 = new Button(); Button106 = new Button(); Button107 = new Button(); Button108 = new Button();
        Button109 = new Button(); Button110 = new Button(); Button111 = new Button();
        ToolStrip01 = new ToolStrip();
        ToolStripButton01 = new ToolStripButton(); ToolStripButton02 = new ToolStripButton();
        ToolStripButton03 = new ToolStripButton();
        ListView01 = new ListView(); ListView02 = new ListView(); ListView03 = new ListView();
        ListView04 = new ListView(); ListView05 = new ListView(); ListView06 = new ListView();
        ListView07 = new ListView(); ListView08 = new ListView(); ListView09 = new ListView();
        ListView10 = new ListView(); ListView11 = new ListView(); ListView12 = new ListView();
        ListView13 = new ListView(); ListView14 = new ListView(); ListView15 = new ListView();
        ListView16 = new ListView(); ListView17 = new ListView(); ListView18 = new ListView();
        ListView19 = new ListView(); ListView20 = new ListView(); ListView21 = new ListView();
        ListView22 = new ListView(); ListView23 = new ListView(); ListView24 = new ListView();
        ListView25 = new ListView(); ListView26 = new ListView();
        NumericUpDown01 = new NumericUpDown(); NumericUpDown02 = new NumericUpDown();
        NumericUpDown03 = new NumericUpDown(); NumericUpDown04 = new NumericUpDown();
        NumericUpDown05 = new NumericUpDown(); NumericUpDown06 = new NumericUpDown();
        NumericUpDown07 = new NumericUpDown(); NumericUpDown08 = new NumericUpDown();
        NumericUpDown09 = new NumericUpDown(); NumericUpDown10 = new NumericUpDown();
        NumericUpDown11 = new NumericUpDown(); NumericUpDown12 = new NumericUpDown();
        NumericUpDown13 = new NumericUpDown(); NumericUpDown14 = new NumericUpDown();
        NumericUpDown15 = new NumericUpDown(); NumericUpDown16 = new NumericUpDown();
        NumericUpDown17 = new NumericUpDown(); NumericUpDown18 = new NumericUpDown();
        NumericUpDown19 = new NumericUpDown(); NumericUpDown20 = new NumericUpDown();
        NumericUpDown21 = new NumericUpDown(); NumericUpDown22 = new NumericUpDown();
        Label01 = new Label(); Label02 = new Label(); Label03 = new Label(); Label04 = new Label();
        Label05 = new Label(); Label06 = new Label(); Label07 = new Label(); Label08 = new Label();
        Label09 = new Label(); Label10 = new Label(); Label11 = new Label(); Label12 = new Label();
        Label13 = new Label(); Label14 = new Label(); Label15 = new Label(); Label16 = new Label();
        Label17 = new Label(); Label18 = new Label(); Label19 = new Label(); Label20 = new Label();
        Label21 = new Label(); Label22 = new Label(); Label23 = new Label(); Label24 = new Label();
        Label25 = new Label(); Label26 = new Label(); Label27 = new Label(); Label28 = new Label();
        Label29 = new Label(); Label30 = new Label(); Label31 = new Label(); Label32 = new Label();
        Label33 = new Label(); Label34 = new Label(); Label35 = new Label(); Label36 = new Label();
        Label37 = new Label(); Label38 = new Label();
        RadioButton01 = new RadioButton(); RadioButton02 = new RadioButton(); RadioButton03 = new RadioButton();
        RadioButton04 = new RadioButton(); RadioButton05 = new RadioButton(); RadioButton06 = new RadioButton();
        RadioButton07 = new RadioButton(); RadioButton08 = new RadioButton(); RadioButton09 = new RadioButton();
        ComboBox01 = new ComboBox(); ComboBox02 = new ComboBox(); ComboBox03 = new ComboBox();
        ComboBox04 = new ComboBox(); ComboBox05 = new ComboBox(); ComboBox06 = new ComboBox();
        ComboBox07 = new ComboBox(); ComboBox08 = new ComboBox(); ComboBox09 = new ComboBox();
        ComboBox10 = new ComboBox(); ComboBox11 = new ComboBox(); ComboBox12 = new ComboBox();
        ComboBox13 = new ComboBox(); ComboBox14 = new ComboBox(); ComboBox15 = new ComboBox();
        ComboBox16 = new ComboBox(); ComboBox17 = new ComboBox(); ComboBox18 = new ComboBox();
        ComboBox19 = new ComboBox();
        OpenFileDialog01 = new OpenFileDialog(); OpenFileDialog02 = new OpenFileDialog();
        SaveFileDialog01 = new SaveFileDialog();
        PictureBox01 = new PictureBox();
        ContextMenuStrip01 = new ContextMenuStrip(Components); ContextMenuStrip02 = new ContextMenuStrip(Components);
        ContextMenuStrip03 = new ContextMenuStrip(Components); ContextMenuStrip04 = new ContextMenuStrip(Components);
        ContextMenuStrip05 = new ContextMenuStrip(Components); ContextMenuStrip06 = new ContextMenuStrip(Components);
        ContextMenuStrip07 = new ContextMenuStrip(Components); ContextMenuStrip08 = new ContextMenuStrip(Components);
        ContextMenuStrip09 = new ContextMenuStrip(Components); ContextMenuStrip10 = new ContextMenuStrip(Components);
        ContextMenuStrip11 = new ContextMenuStrip(Components); ContextMenuStrip12 = new ContextMenuStrip(Components);
        ContextMenuStrip13 = new ContextMenuStrip(Components); ContextMenuStrip14 = new ContextMenuStrip(Components);
        ContextMenuStrip15 = new ContextMenuStrip(Components); ContextMenuStrip16 = new ContextMenuStrip(Components);
        ContextMenuStrip17 = new ContextMenuStrip(Components); ContextMenuStrip18 = new ContextMenuStrip(Components);
        ContextMenuStrip19 = new ContextMenuStrip(Components); ContextMenuStrip20 = new ContextMenuStrip(Components);
        ContextMenuStrip21 = new ContextMenuStrip(Components); ContextMenuStrip22 = new ContextMenuStrip(Components);
        ContextMenuStrip23 = new ContextMenuStrip(Components); ContextMenuStrip24 = new ContextMenuStrip(Components);
        ContextMenuStrip25 = new ContextMenuStrip(Components); ContextMenuStrip26 = new ContextMenuStrip(Components);
        ContextMenuStrip27 = new ContextMenuStrip(Components);

        // Places a control in its parent.
        void Put(Control parent, Control control, int x, int y, int width, int height)
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            parent.Controls.Add(control);
        }

        // A caption at x and its value box at valueX on the same line.
        void Row(Control parent, Label label, Control value, int x, int y, int valueX, int valueWidth)
        {
            Put(parent, label, x, y + 3, valueX - x - 4, 17);
            Put(parent, value, valueX, y, valueWidth, 21);
        }

        // One column chooser: its list (checkable items with editable labels), its context menu,
        // and Check All, Clear All, Move Up and Move Down below the list.
        void Chooser(TabPage tab, int x, int y, GroupBox box, ListView list, ContextMenuStrip menu, CancelEventHandler onOpening, MouseEventHandler onRightClick,
            Button checkAll, EventHandler onCheckAll, Button clearAll, EventHandler onClearAll, Button moveUp, EventHandler onMoveUp, Button moveDown, EventHandler onMoveDown)
        {
            Put(tab, box, x, y, 430, 250);
            Put(box, list, 6, 19, 418, 192);
            list.View = View.Details;
            list.CheckBoxes = true;
            list.LabelEdit = true;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MouseClick += onRightClick;
            menu.Opening += onOpening;
            Put(box, checkAll, 6, 218, 90, 24);
            checkAll.Click += onCheckAll;
            Put(box, clearAll, 100, 218, 90, 24);
            clearAll.Click += onClearAll;
            Put(box, moveUp, 238, 218, 90, 24);
            moveUp.Click += onMoveUp;
            Put(box, moveDown, 334, 218, 90, 24);
            moveDown.Click += onMoveDown;
        }

        SuspendLayout();

        // Tool strip (New, Open and Save template) and the template file dialogs.
        ToolStrip01.Items.AddRange(new ToolStripItem[] { ToolStripButton01, ToolStripButton02, ToolStripButton03 });
        ToolStripButton01.Click += ResetTemplate;
        ToolStripButton02.Click += BrowseTemplate;
        ToolStripButton03.Click += HandleKeyDown;
        SaveFileDialog01.FileOk += SaveTemplate;

        // Tabs, in the order of the main window's categories.
        Put(this, MainTabs, 6, 31, 888, 600);
        MainTabs.TabPages.AddRange(new TabPage[] { TabPage01, TabPage02, TabPage03, TabPage10, TabPage04, TabPage05, TabPage06, TabPage07, TabPage08, TabPage09, TabPage11 });
        TabPage01.Name = "tabGeneral";
        TabPage02.Name = "tabReports";
        TabPage03.Name = "tabAlignments";
        TabPage04.Name = "tabCorridors";
        TabPage05.Name = "tabPointGroups";
        TabPage06.Name = "tabSurfaces";
        TabPage07.Name = "tabSites";
        TabPage08.Name = "tabPipeNetworks";
        TabPage09.Name = "tabSampleLines";
        TabPage10.Name = "tabAssemblies";
        TabPage11.Name = "tabBlocks";

        // General: display units, station and bearing formats, point codes.
        Put(TabPage01, GroupBox04, 6, 6, 430, 160);
        Row(GroupBox04, Label06, NumericUpDown05, 6, 22, 250, 60);
        Row(GroupBox04, Label07, NumericUpDown06, 6, 48, 250, 60);
        Row(GroupBox04, Label21, NumericUpDown13, 6, 74, 250, 60);
        Row(GroupBox04, Label22, NumericUpDown14, 6, 100, 250, 60);
        Row(GroupBox04, Label23, NumericUpDown15, 6, 126, 250, 60);
        Put(TabPage01, GroupBox39, 6, 172, 430, 105);
        Put(GroupBox39, RadioButton06, 6, 19, 300, 21);
        RadioButton06.CheckedChanged += OnAbsoluteRadioChanged;
        Put(GroupBox39, RadioButton07, 6, 42, 300, 21);
        RadioButton07.CheckedChanged += OnRelativeRadioChanged;
        Row(GroupBox39, Label24, NumericUpDown16, 6, 70, 250, 60);
        Put(TabPage01, GroupBox43, 442, 6, 430, 128);
        Put(GroupBox43, ComboBox19, 6, 19, 418, 21);
        Put(GroupBox43, RadioButton08, 6, 46, 300, 21);
        Put(GroupBox43, RadioButton09, 6, 69, 300, 21);
        Row(GroupBox43, Label37, NumericUpDown21, 6, 96, 250, 60);
        Put(TabPage01, GroupBox42, 442, 140, 430, 186);
        Row(GroupBox42, Label34, ComboBox14, 6, 22, 160, 264);
        Row(GroupBox42, Label36, ComboBox18, 6, 48, 160, 264);
        Row(GroupBox42, Label32, ComboBox15, 6, 74, 160, 264);
        Row(GroupBox42, Label31, ComboBox16, 6, 100, 160, 264);
        Row(GroupBox42, Label33, ComboBox13, 6, 126, 160, 264);
        Row(GroupBox42, Label35, ComboBox17, 6, 152, 160, 264);

        // Reports: output type, file name, header and footer fields, page header and footer.
        Put(TabPage02, GroupBox10, 6, 6, 430, 70);
        Put(GroupBox10, RadioButton05, 6, 19, 140, 21);
        RadioButton05.CheckedChanged += OnOptionOneChanged;
        Put(GroupBox10, RadioButton04, 146, 19, 140, 21);
        RadioButton04.CheckedChanged += OnOptionTwoChanged;
        Put(GroupBox10, RadioButton03, 286, 19, 138, 21);
        RadioButton03.CheckedChanged += OnOptionThreeChanged;
        Put(GroupBox10, RadioButton02, 6, 42, 140, 21);
        RadioButton02.CheckedChanged += OnOptionFiveChanged;
        Put(GroupBox10, RadioButton01, 146, 42, 140, 21);
        RadioButton01.CheckedChanged += OnOptionFourChanged;
        Put(TabPage02, GroupBox33, 6, 80, 430, 50);
        Put(GroupBox33, ComboBox08, 6, 19, 418, 21);
        Put(TabPage02, GroupBox03, 6, 134, 430, 150);
        Put(GroupBox03, CheckBox03, 6, 19, 300, 21);
        CheckBox03.CheckedChanged += RefreshOnEventC;
        Put(GroupBox03, DataGridView02, 6, 42, 418, 100);
        DataGridView02.EditingControlShowing += ConfigureComboEditingControl;
        DataGridView02.CellMouseDown += ShowCellContextMenu;
        Put(TabPage02, GroupBox01, 6, 288, 430, 120);
        Put(GroupBox01, CheckBox01, 6, 19, 300, 21);
        CheckBox01.CheckedChanged += RefreshOnEventA;
        Put(GroupBox01, DataGridView01, 6, 42, 418, 70);
        DataGridView01.EditingControlShowing += ConfigureSecondComboEditingControl;
        DataGridView01.CellMouseDown += ShowCellContextMenu;
        Put(TabPage02, GroupBox02, 6, 412, 430, 80);
        Put(GroupBox02, CheckBox02, 6, 19, 120, 21);
        CheckBox02.CheckedChanged += RefreshOnEventB;
        Put(GroupBox02, ComboBox05, 130, 19, 140, 21);
        Row(GroupBox02, Label19, ComboBox04, 274, 19, 344, 80);
        Put(GroupBox02, CheckBox09, 6, 48, 120, 21);
        CheckBox09.CheckedChanged += RefreshOnEventE;
        Put(GroupBox02, ComboBox07, 130, 48, 140, 21);
        Row(GroupBox02, Label20, ComboBox06, 274, 48, 344, 80);

        // Reports: font and logo, page layout and margins, docx table.
        Put(TabPage02, GroupBox30, 442, 6, 430, 165);
        Row(GroupBox30, Label05, ComboBox01, 6, 19, 110, 200);
        ComboBox01.SelectedIndexChanged += SaveNameAndCopies;
        Row(GroupBox30, Label04, NumericUpDown04, 316, 19, 374, 50);
        NumericUpDown04.ValueChanged += ApplyNameAndCopies;
        Put(GroupBox30, Label09, 6, 46, 418, 40);
        Label09.BorderStyle = BorderStyle.Fixed3D;
        Label09.TextAlign = ContentAlignment.MiddleCenter;
        Put(GroupBox30, CheckBox06, 6, 94, 156, 21);
        CheckBox06.CheckedChanged += RefreshOnEventD;
        Put(GroupBox30, Button12, 164, 92, 88, 24);
        Button12.Click += ImportTemplate;
        Row(GroupBox30, Label08, ComboBox12, 256, 94, 320, 104);
        Put(GroupBox30, PictureBox01, 6, 120, 120, 40);
        PictureBox01.SizeMode = PictureBoxSizeMode.Zoom;
        Put(TabPage02, GroupBox35, 442, 175, 430, 200);
        Row(GroupBox35, Label18, ComboBox03, 6, 19, 110, 140);
        ComboBox03.SelectedIndexChanged += OnUnitChanged;
        Row(GroupBox35, Label15, ComboBox02, 6, 46, 110, 314);
        Row(GroupBox35, Label10, ComboBox09, 6, 73, 110, 140);
        Put(GroupBox35, GroupBox34, 6, 100, 418, 92);
        Row(GroupBox34, Label14, NumericUpDown10, 6, 19, 60, 80);
        Row(GroupBox34, Label13, NumericUpDown09, 6, 45, 60, 80);
        Row(GroupBox34, Label12, NumericUpDown08, 210, 19, 264, 80);
        Row(GroupBox34, Label11, NumericUpDown07, 210, 45, 264, 80);
        Put(TabPage02, GroupBox40, 442, 379, 430, 180);
        Row(GroupBox40, Label26, ComboBox11, 6, 19, 150, 274);
        Row(GroupBox40, Label25, ComboBox10, 6, 46, 150, 140);
        Put(GroupBox40, CheckBox07, 6, 72, 300, 21);
        Put(GroupBox40, GroupBox41, 6, 96, 418, 76);
        Row(GroupBox41, Label30, NumericUpDown19, 6, 19, 60, 80);
        Row(GroupBox41, Label28, NumericUpDown20, 6, 45, 60, 80);
        Row(GroupBox41, Label29, NumericUpDown18, 210, 19, 264, 80);
        Row(GroupBox41, Label27, NumericUpDown17, 210, 45, 264, 80);

        // Alignments: column choosers and the interval options.
        Chooser(TabPage03, 6, 6, GroupBox23, ListView17, ContextMenuStrip01, OnOpeningFirstMenu, ShowFirstMenuOnRightClick,
            Button54, ApplyLayoutFile, Button53, RevertLayoutFile, Button39, OpenLayoutFile, Button38, PrintLayoutFile);
        Chooser(TabPage03, 442, 6, GroupBox06, ListView01, ContextMenuStrip02, OnOpeningSecondMenu, ShowSecondMenuOnRightClick,
            Button56, ApplyTemplateFile, Button55, RevertTemplateFile, Button05, OpenTemplateFile, Button04, PrintTemplateFile);
        Put(TabPage03, GroupBox05, 6, 262, 866, 124);
        Put(GroupBox05, CheckBox05, 6, 19, 280, 21);
        Put(GroupBox05, CheckBox04, 6, 44, 280, 21);
        Put(GroupBox05, CheckBox08, 6, 69, 280, 21);
        Put(GroupBox05, CheckBox10, 300, 19, 230, 21);
        CheckBox10.CheckedChanged += OnFirstCheckChanged;
        Row(GroupBox05, Label01, NumericUpDown01, 540, 19, 720, 80);
        Put(GroupBox05, CheckBox11, 300, 44, 230, 21);
        CheckBox11.CheckedChanged += OnSecondCheckChanged;
        Row(GroupBox05, Label02, NumericUpDown02, 540, 44, 720, 80);
        Put(GroupBox05, CheckBox12, 300, 69, 230, 21);
        CheckBox12.CheckedChanged += OnThirdCheckChanged;
        Row(GroupBox05, Label03, NumericUpDown03, 540, 69, 720, 80);
        Put(GroupBox05, CheckBox13, 300, 94, 230, 21);
        CheckBox13.CheckedChanged += OnLengthCheckChanged;
        Row(GroupBox05, Label38, NumericUpDown22, 540, 94, 720, 80);

        // Assemblies.
        Chooser(TabPage10, 6, 6, GroupBox31, ListView22, ContextMenuStrip22, OnOpeningTwentySecondMenu, ShowTwentySecondMenuOnRightClick,
            Button92, ApplyRulerFile, Button91, RevertRulerFile, Button94, OpenRulerFile, Button93, PrintRulerFile);
        Chooser(TabPage10, 442, 6, GroupBox32, ListView23, ContextMenuStrip23, OnOpeningTwentyThirdMenu, ShowTwentyThirdMenuOnRightClick,
            Button96, ApplyGuideFile, Button95, RevertGuideFile, Button98, OpenGuideFile, Button97, PrintGuideFile);

        // Corridors.
        Chooser(TabPage04, 6, 6, GroupBox27, ListView20, ContextMenuStrip03, OnOpeningThirdMenu, ShowThirdMenuOnRightClick,
            Button58, ApplySheetFile, Button57, RevertSheetFile, Button46, OpenSheetFile, Button45, PrintSheetFile);
        Chooser(TabPage04, 442, 6, GroupBox15, ListView09, ContextMenuStrip04, OnOpeningFourthMenu, ShowFourthMenuOnRightClick,
            Button62, ApplyStyleFile, Button61, RevertStyleFile, Button23, OpenStyleFile, Button22, PrintStyleFile);
        Chooser(TabPage04, 6, 262, GroupBox11, ListView19, ContextMenuStrip05, OnOpeningFifthMenu, ShowFifthMenuOnRightClick,
            Button64, ApplyViewFile, Button63, RevertViewFile, Button44, OpenViewFile, Button43, PrintViewFile);
        Chooser(TabPage04, 442, 262, GroupBox26, ListView05, ContextMenuStrip06, OnOpeningSixthMenu, ShowSixthMenuOnRightClick,
            Button60, ApplyProfileFile, Button59, RevertProfileFile, Button14, OpenProfileFile, Button13, PrintProfileFile);

        // Point groups.
        Chooser(TabPage05, 6, 6, GroupBox07, ListView11, ContextMenuStrip07, OnOpeningSeventhMenu, ShowSeventhMenuOnRightClick,
            Button52, ApplyColumnFile, Button51, RevertColumnFile, Button26, OpenColumnFile, Button27, PrintColumnFile);
        Chooser(TabPage05, 442, 6, GroupBox17, ListView02, ContextMenuStrip08, OnOpeningEighthMenu, ShowEighthMenuOnRightClick,
            Button50, ApplyMarginFile, Button49, RevertMarginFile, Button07, OpenMarginFile, Button06, PrintMarginFile);
        Put(TabPage05, GroupBox29, 6, 262, 430, 50);
        Row(GroupBox29, Label17, NumericUpDown12, 6, 19, 250, 100);

        // Surfaces.
        Chooser(TabPage06, 6, 6, GroupBox12, ListView06, ContextMenuStrip09, OnOpeningNinthMenu, ShowNinthMenuOnRightClick,
            Button70, ApplyHeaderFile, Button69, RevertHeaderFile, Button17, OpenHeaderFile, Button16, PrintHeaderFile);
        Chooser(TabPage06, 442, 6, GroupBox16, ListView10, ContextMenuStrip10, OnOpeningTenthMenu, ShowTenthMenuOnRightClick,
            Button68, ApplyFooterFile, Button67, RevertFooterFile, Button25, OpenFooterFile, Button24, PrintFooterFile);
        Chooser(TabPage06, 6, 262, GroupBox25, ListView18, ContextMenuStrip11, OnOpeningEleventhMenu, ShowEleventhMenuOnRightClick,
            Button66, ApplyBorderFile, Button65, RevertBorderFile, Button42, OpenBorderFile, Button41, PrintBorderFile);
        Put(TabPage06, GroupBox24, 442, 262, 430, 50);
        Row(GroupBox24, Label16, NumericUpDown11, 6, 19, 250, 100);

        // Sites.
        Chooser(TabPage07, 6, 6, GroupBox14, ListView15, ContextMenuStrip12, OnOpeningTwelfthMenu, ShowTwelfthMenuOnRightClick,
            Button78, ApplyFontFile, Button77, RevertFontFile, Button35, OpenFontFile, Button34, PrintFontFile);
        Chooser(TabPage07, 442, 6, GroupBox22, ListView16, ContextMenuStrip13, OnOpeningThirteenthMenu, ShowThirteenthMenuOnRightClick,
            Button76, ApplyColorFile, Button75, RevertColorFile, Button37, OpenColorFile, Button36, PrintColorFile);
        Chooser(TabPage07, 6, 262, GroupBox21, ListView08, ContextMenuStrip14, OnOpeningFourteenthMenu, ShowFourteenthMenuOnRightClick,
            Button74, ApplySpacingFile, Button73, RevertSpacingFile, Button21, OpenSpacingFile, Button20, PrintSpacingFile);
        Chooser(TabPage07, 442, 262, GroupBox28, ListView21, ContextMenuStrip15, OnOpeningFifteenthMenu, ShowFifteenthMenuOnRightClick,
            Button72, ApplyScaleFile, Button71, RevertScaleFile, Button48, OpenScaleFile, Button47, PrintScaleFile);

        // Pipe networks.
        Chooser(TabPage08, 6, 6, GroupBox09, ListView13, ContextMenuStrip16, OnOpeningSixteenthMenu, ShowSixteenthMenuOnRightClick,
            Button84, ApplyGridFile, Button83, RevertGridFile, Button31, OpenGridFile, Button30, PrintGridFile);
        Chooser(TabPage08, 442, 6, GroupBox19, ListView03, ContextMenuStrip18, OnOpeningEighteenthMenu, ShowEighteenthMenuOnRightClick,
            Button80, ApplyNoteFile, Button79, RevertNoteFile, Button09, OpenNoteFile, Button08, PrintNoteFile);
        Chooser(TabPage08, 6, 262, GroupBox08, ListView04, ContextMenuStrip17, OnOpeningSeventeenthMenu, ShowSeventeenthMenuOnRightClick,
            Button82, ApplyTitleFile, Button81, RevertTitleFile, Button11, OpenTitleFile, Button10, PrintTitleFile);

        // Sample line groups.
        Chooser(TabPage09, 6, 6, GroupBox13, ListView12, ContextMenuStrip19, OnOpeningNineteenthMenu, ShowNineteenthMenuOnRightClick,
            Button90, ApplyLegendFile, Button89, RevertLegendFile, Button29, OpenLegendFile, Button28, PrintLegendFile);
        Chooser(TabPage09, 442, 6, GroupBox18, ListView14, ContextMenuStrip20, OnOpeningTwentiethMenu, ShowTwentiethMenuOnRightClick,
            Button88, ApplyTableFile, Button87, RevertTableFile, Button32, OpenTableFile, Button33, PrintTableFile);
        Chooser(TabPage09, 6, 262, GroupBox20, ListView07, ContextMenuStrip21, OnOpeningTwentyFirstMenu, ShowTwentyFirstMenuOnRightClick,
            Button86, ApplyImageFile, Button85, RevertImageFile, Button19, OpenImageFile, Button18, PrintImageFile);

        // AutoCAD blocks.
        Chooser(TabPage11, 6, 6, GroupBox37, ListView25, ContextMenuStrip25, OnOpeningTwentySixthMenu, ShowTwentySixthMenuOnRightClick,
            Button104, ApplyTagFile, Button103, RevertTagFile, Button106, OpenTagFile, Button105, PrintTagFile);
        Chooser(TabPage11, 442, 6, GroupBox36, ListView24, ContextMenuStrip26, OnOpeningTwentyFifthMenu, ShowTwentyFourthMenuOnRightClick,
            Button100, ApplyMarkFile, Button99, RevertMarkFile, Button101, OpenMarkFile, Button102, PrintMarkFile);
        Chooser(TabPage11, 6, 262, GroupBox38, ListView26, ContextMenuStrip27, OnOpeningTwentyFourthMenu, ShowTwentyFifthMenuOnRightClick,
            Button108, ApplyLinkFile, Button107, RevertLinkFile, Button110, OpenLinkFile, Button109, PrintLinkFile);

        // Value ranges: intervals, decimal places, margins (cm or inches), font size, rows per table.
        foreach (NumericUpDown box in new[] { NumericUpDown01, NumericUpDown02, NumericUpDown03, NumericUpDown22 })
        {
            box.Maximum = 100000;
            box.DecimalPlaces = 2;
        }
        foreach (NumericUpDown box in new[] { NumericUpDown05, NumericUpDown06, NumericUpDown13, NumericUpDown14, NumericUpDown15, NumericUpDown16, NumericUpDown21 })
            box.Maximum = 8;
        foreach (NumericUpDown box in new[] { NumericUpDown07, NumericUpDown08, NumericUpDown09, NumericUpDown10, NumericUpDown17, NumericUpDown18, NumericUpDown19, NumericUpDown20 })
        {
            box.Maximum = 100;
            box.DecimalPlaces = 2;
            box.Increment = 0.1m;
        }
        NumericUpDown04.Minimum = 1;
        NumericUpDown04.Maximum = 72;
        NumericUpDown11.Minimum = NumericUpDown12.Minimum = 1;
        NumericUpDown11.Maximum = NumericUpDown12.Maximum = 100000;

        // Combos whose code reads an index or a bound value offer only their items; the unit and
        // orientation items are fixed here, the others are filled when the form loads.
        foreach (ComboBox box in new[] { ComboBox01, ComboBox02, ComboBox03, ComboBox04, ComboBox06, ComboBox09, ComboBox10, ComboBox11, ComboBox12, ComboBox19 })
            box.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox03.Items.AddRange(new object[] { "Centimeters", "Inches" });
        ComboBox09.Items.AddRange(new object[] { "Portrait", "Landscape" });

        // Buttons below the tabs.
        Put(this, Button15, 6, 638, 110, 24);
        Button15.Click += ResetAndRefresh;
        Put(this, Button40, 122, 638, 120, 24);
        Button40.Click += OnFormLoad2;
        Put(this, Button111, 248, 638, 130, 24);
        Button111.Click += OnFormClosing;
        Put(this, Button03, 604, 638, 90, 24);
        Button03.Click += HandleActionClick;
        Put(this, Button01, 700, 638, 90, 24);
        Button01.DialogResult = DialogResult.OK;
        Button01.Click += ConfirmAndSaveLayout;
        Put(this, Button02, 796, 638, 90, 24);
        Button02.DialogResult = DialogResult.Cancel;

        Controls.Add(ToolStrip01);
        AcceptButton = Button01;
        CancelButton = Button02;
        ClientSize = new Size(900, 668);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Name = "LayoutOptionsForm";
        Load += OnFormLoad;
        ResumeLayout(false);
        PerformLayout();
    }
}
