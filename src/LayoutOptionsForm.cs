/*
 * Holds the state of a Windows Forms dialog for Project Explorer display settings, split across
 * partial class files. The constructor receives everything the dialog needs: it keeps the result
 * of sourceOptions.DeepCopy() instead of the caller's reference, stores the header font, title,
 * colours, sample list, grid flag, footer text and keep-open flag, and only then calls
 * InitializeComponent. The internal fields displayOptions and footer can be read by other code in
 * the assembly, for example after the dialog closes. The many control fields further down have no
 * initializers, so they stay null until something assigns them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

/// <summary>
///	Dialog used to change the graphic settings in Project Explorer
/// </summary>
internal sealed partial class LayoutOptionsForm : Form {
	#region  Variables
	/// <summary>
	/// This initializer runs before any constructor body, and the constructor shown then replaces
	/// the value with sourceOptions.DeepCopy(). The object created here is kept only if some other
	/// constructor leaves the field untouched. The field is internal, so code outside the form can
	/// read or swap it at any time.
	/// </summary>
	internal DisplayOptions displayOptions = new DisplayOptions();
	/// <summary>
	/// Starts with the default list returned by ActionDescriptions.GetReportVariableTokens,
	/// filled once per dialog instance when the form is created.
	/// </summary>
	private string[] choices = ActionDescriptions.GetReportVariableTokens();

	/// <summary>
	/// Starts as an empty string rather than null. The constructor copies footerText over it
	/// unchanged, so a null argument still leaves this field null.
	/// </summary>
	internal string footer = "";

	/// <summary>
	/// This field is static, so every LayoutOptionsForm shares one value. Each constructor call
	/// overwrites it; if two dialogs are created in turn, both see the font passed to the later
	/// one.
	/// </summary>
	private static Font HeaderFont;
	/// <summary>
	/// No code here assigns this flag, so it keeps the bool default of false until other code sets
	/// it.
	/// </summary>
	private bool IsBusy;

	/// <summary>
	/// Backing field for Title, set once by the constructor from titleText. Nothing here checks for
	/// null or empty text.
	/// </summary>
	private string title;
	/// <summary>
	/// The constructor assigns the caller's list reference without copying it. Adding, removing or
	/// changing entries in that list after construction is visible through Samples. Each entry
	/// pairs a string key with a float array, and no length is enforced on that array here.
	/// </summary>
	private List<KeyValuePair<string, float[]>> samples;
	/// <summary>
	/// Backing field for HighlightColor, set as the last step before InitializeComponent runs.
	/// </summary>
	private Color highlightColor;
	/// <summary>
	/// Backing field for Mode. Nothing here assigns it, so it holds the int default of 0 until
	/// other code sets it.
	/// </summary>
	private int mode;

	/// <summary>
	/// A plain pass-through to title with no validation, so null can be stored and read back.
	/// </summary>
	private string Title {
		get { return title; }
		set { title = value; }
	}

	/// <summary>
	/// Get and set go straight to samples, so the getter returns the same list object the
	/// constructor received, not a copy.
	/// </summary>
	private List<KeyValuePair<string, float[]>> Samples {
		get { return samples; }
		set { samples = value; }
	}

	/// <summary>
	/// A plain wrapper over highlightColor. Color is a value type, so a caller that reads it gets
	/// its own copy of the value.
	/// </summary>
	private Color HighlightColor {
		get { return highlightColor; }
		set { highlightColor = value; }
	}

	/// <summary>
	/// Color.DarkGray is only the field-initializer default. The constructor shown always
	/// overwrites it with its border argument.
	/// </summary>
	private Color borderColor = Color.DarkGray;

	/// <summary>
	/// Defaults to true, but the constructor shown always replaces it with its grid argument. The
	/// true value is kept only if some other constructor leaves the field alone.
	/// </summary>
	private bool showGrid = true;

	/// <summary>
	/// A direct wrapper over mode with no range check, so any int value is accepted.
	/// </summary>
	private int Mode {
		get { return mode; }
		set { mode = value; }
	}

	/// <summary>
	/// Set only by the constructor, from keepOpen. No code here reads it.
	/// </summary>
	private bool KeepOpen;

	/// <summary>
	/// Every setting comes from the caller; none is read back from the form here. If sourceOptions
	/// is null, the DeepCopy call throws NullReferenceException before any other field is set. The
	/// other arguments are stored as given with no null or range checks.
	/// </summary>
	internal LayoutOptionsForm(DisplayOptions sourceOptions, Font headerFont, string titleText, Color highlight, List<KeyValuePair<string, float[]>> sampleList, Color border, bool grid, string footerText, bool keepOpen) {
		// Takes the value DeepCopy returns, which replaces the instance made by the field
		// initializer. The dialog works with that result instead of holding sourceOptions itself.
		displayOptions = sourceOptions.DeepCopy();

		// Writes the shared static field, not a per-instance one, so this also changes the font
		// seen by any other instance of the form.
		HeaderFont = headerFont;
		Title = titleText;
		borderColor = border;
		Samples = sampleList;
		showGrid = grid;
		footer = footerText;
		KeepOpen = keepOpen;
		// All of the assignments above come before InitializeComponent. Anything that call runs
		// therefore sees these values, not the defaults from the field initializers.
		HighlightColor = highlight;

		// The final step of the constructor. Until it runs, the control fields declared below are
		// still null, so none of the lines above could touch them.
		InitializeComponent();
	}
	#endregion Variables

	#region Controls
	/// <summary>
	/// The control fields from here to the end of the region are declared without initializers.
	/// Each one is null until it is assigned elsewhere in the class, which this constructor can
	/// only reach through InitializeComponent.
	/// </summary>
	private IContainer Components;
	private TabControl MainTabs;
	private TabPage TabPage01;
	private TabPage TabPage02;
	private GroupBox GroupBox01;
	private DataGridView DataGridView01;
	private CheckBox CheckBox01;
	private GroupBox GroupBox02;
	private CheckBox CheckBox02;
	private GroupBox GroupBox03;
	private CheckBox CheckBox03;
	private DataGridView DataGridView02;
	private TabPage TabPage03;
	private TabPage TabPage04;
	private TabPage TabPage05;
	private TabPage TabPage06;
	private TabPage TabPage07;
	private TabPage TabPage08;
	private Button Button01;
	private Button Button02;
	private Button Button03;
	private ToolStrip ToolStrip01;
	private ToolStripButton ToolStripButton01;
	private ToolStripButton ToolStripButton02;
	private ToolStripButton ToolStripButton03;
	private GroupBox GroupBox04;
	private ListView ListView01;
	private ColumnHeader ColumnHeader01;
	private Button Button04;
	private Button Button05;
	private GroupBox GroupBox05;
	private CheckBox CheckBox04;
	private CheckBox CheckBox05;
	private NumericUpDown NumericUpDown01;
	private NumericUpDown NumericUpDown02;
	private NumericUpDown NumericUpDown03;
	private Label Label01;
	private Label Label02;
	private Label Label03;
	private ImageList ImageList01;
	private GroupBox GroupBox06;
	private GroupBox GroupBox07;
	private Button Button06;
	private Button Button07;
	private ListView ListView02;
	private ColumnHeader ColumnHeader02;
	private GroupBox GroupBox08;
	private Button Button08;
	private Button Button09;
	private ListView ListView03;
	private ColumnHeader ColumnHeader03;
	private GroupBox GroupBox09;
	private Button Button10;
	private Button Button11;
	private ListView ListView04;
	private ColumnHeader ColumnHeader04;
	private GroupBox GroupBox10;
	private RadioButton RadioButton01;
	private RadioButton RadioButton02;
	private RadioButton RadioButton03;
	private RadioButton RadioButton04;
	private RadioButton RadioButton05;
	private Label Label04;
	private NumericUpDown NumericUpDown04;
	private Label Label05;
	private ComboBox ComboBox01;
	private Button Button12;
	private ToolStripSeparator ToolStripSeparator01;
	private CheckBox CheckBox06;
	private GroupBox GroupBox11;
	private Button Button13;
	private Button Button14;
	private ListView ListView05;
	private ColumnHeader ColumnHeader05;
	private Button Button15;
	private TabPage TabPage09;
	private Label Label06;
	private NumericUpDown NumericUpDown05;
	private GroupBox GroupBox12;
	private Button Button16;
	private ListView ListView06;
	private ColumnHeader ColumnHeader06;
	private Button Button17;
	private GroupBox GroupBox13;
	private Button Button18;
	private ListView ListView07;
	private ColumnHeader ColumnHeader07;
	private Button Button19;
	private GroupBox GroupBox14;
	private Button Button20;
	private Button Button21;
	private ListView ListView08;
	private ColumnHeader ColumnHeader08;
	private GroupBox GroupBox15;
	private Button Button22;
	private Button Button23;
	private ListView ListView09;
	private ColumnHeader ColumnHeader09;
	private GroupBox GroupBox16;
	private Button Button24;
	private ListView ListView10;
	private ColumnHeader ColumnHeader10;
	private Button Button25;
	private GroupBox GroupBox17;
	private Button Button26;
	private Button Button27;
	private ListView ListView11;
	private ColumnHeader ColumnHeader11;
	private GroupBox GroupBox18;
	private Button Button28;
	private ListView ListView12;
	private ColumnHeader ColumnHeader12;
	private Button Button29;
	private GroupBox GroupBox19;
	private ListView ListView13;
	private ColumnHeader ColumnHeader13;
	private Button Button30;
	private Button Button31;
	private GroupBox GroupBox20;
	private ListView ListView14;
	private ColumnHeader ColumnHeader14;
	private Button Button32;
	private Button Button33;
	private GroupBox GroupBox21;
	private Button Button34;
	private Button Button35;
	private ListView ListView15;
	private ColumnHeader ColumnHeader15;
	private GroupBox GroupBox22;
	private Button Button36;
	private Button Button37;
	private ListView ListView16;
	private ColumnHeader ColumnHeader16;
	private GroupBox GroupBox23;
	private ListView ListView17;
	private ColumnHeader ColumnHeader17;
	private Button Button38;
	private Button Button39;
	private Button Button40;
	/// <summary>
	/// The two OpenFileDialog fields and the SaveFileDialog field are declared here and created
	/// nowhere in this code.
	/// </summary>
	private OpenFileDialog OpenFileDialog01;
	private SaveFileDialog SaveFileDialog01;
	private Label Label07;
	private NumericUpDown NumericUpDown06;
	private PictureBox PictureBox01;
	private OpenFileDialog OpenFileDialog02;
	private Label Label08;
	private Label Label09;
	private Label Label10;
	private ComboBox ComboBox02;
	private Label Label11;
	private Label Label12;
	private Label Label13;
	private Label Label14;
	private NumericUpDown NumericUpDown07;
	private NumericUpDown NumericUpDown08;
	private NumericUpDown NumericUpDown09;
	private NumericUpDown NumericUpDown10;
	private Label Label15;
	private GroupBox GroupBox24;
	private NumericUpDown NumericUpDown11;
	private Label Label16;
	private GroupBox GroupBox25;
	private Button Button41;
	private ListView ListView18;
	private ColumnHeader ColumnHeader18;
	private Button Button42;
	private GroupBox GroupBox26;
	private Button Button43;
	private Button Button44;
	private ListView ListView19;
	private ColumnHeader ColumnHeader19;
	private GroupBox GroupBox27;
	private Button Button45;
	private Button Button46;
	private ListView ListView20;
	private ColumnHeader ColumnHeader20;
	private GroupBox GroupBox28;
	private ListView ListView21;
	private ColumnHeader ColumnHeader21;
	private Button Button47;
	private Button Button48;
	private GroupBox GroupBox29;
	private NumericUpDown NumericUpDown12;
	private Label Label17;
	private Button Button49;
	private Button Button50;
	private Button Button51;
	private Button Button52;
	private Button Button53;
	private Button Button54;
	private Button Button55;
	private Button Button56;
	private Button Button57;
	private Button Button58;
	private Button Button59;
	private Button Button60;
	private Button Button61;
	private Button Button62;
	private Button Button63;
	private Button Button64;
	private Button Button65;
	private Button Button66;
	private Button Button67;
	private Button Button68;
	private Button Button69;
	private Button Button70;
	private Button Button71;
	private Button Button72;
	private Button Button73;
	private Button Button74;
	private Button Button75;
	private Button Button76;
	private Button Button77;
	private Button Button78;
	private Button Button79;
	private Button Button80;
	private Button Button81;
	private Button Button82;
	private Button Button83;
	private Button Button84;
	private Button Button85;
	private Button Button86;
	private Button Button87;
	private Button Button88;
	private Button Button89;
	private Button Button90;
	private GroupBox GroupBox30;
	private Label Label18;
	private ComboBox ComboBox03;
	private TabPage TabPage10;
	private ColumnHeader ColumnHeader22;
	private ColumnHeader ColumnHeader23;
	private ColumnHeader ColumnHeader24;
	private ColumnHeader ColumnHeader25;
	private ColumnHeader ColumnHeader26;
	private ColumnHeader ColumnHeader27;
	private ColumnHeader ColumnHeader28;
	private ColumnHeader ColumnHeader29;
	private ColumnHeader ColumnHeader30;
	private ColumnHeader ColumnHeader31;
	private ColumnHeader ColumnHeader32;
	private ColumnHeader ColumnHeader33;
	private ColumnHeader ColumnHeader34;
	private ColumnHeader ColumnHeader35;
	private ColumnHeader ColumnHeader36;
	private ColumnHeader ColumnHeader37;
	private ColumnHeader ColumnHeader38;
	private ColumnHeader ColumnHeader39;
	private ColumnHeader ColumnHeader40;
	private ColumnHeader ColumnHeader41;
	private ColumnHeader ColumnHeader42;
	private GroupBox GroupBox31;
	private Button Button91;
	private Button Button92;
	private ListView ListView22;
	private ColumnHeader ColumnHeader43;
	private ColumnHeader ColumnHeader44;
	private Button Button93;
	private Button Button94;
	private GroupBox GroupBox32;
	private Button Button95;
	private Button Button96;
	private ListView ListView23;
	private ColumnHeader ColumnHeader45;
	private ColumnHeader ColumnHeader46;
	private Button Button97;
	private Button Button98;
	/// <summary>
	/// The ContextMenuStrip fields numbered 01 to 24, plus 25 to 27 further down, are declared here
	/// only. Like the other controls, they start as null.
	/// </summary>
	private ContextMenuStrip ContextMenuStrip01;
	private ContextMenuStrip ContextMenuStrip02;
	private ContextMenuStrip ContextMenuStrip03;
	private ContextMenuStrip ContextMenuStrip04;
	private ContextMenuStrip ContextMenuStrip05;
	private ContextMenuStrip ContextMenuStrip06;
	private ContextMenuStrip ContextMenuStrip07;
	private ContextMenuStrip ContextMenuStrip08;
	private ContextMenuStrip ContextMenuStrip09;
	private ContextMenuStrip ContextMenuStrip10;
	private ContextMenuStrip ContextMenuStrip11;
	private ContextMenuStrip ContextMenuStrip12;
	private ContextMenuStrip ContextMenuStrip13;
	private ContextMenuStrip ContextMenuStrip14;
	private ContextMenuStrip ContextMenuStrip15;
	private ContextMenuStrip ContextMenuStrip16;
	private ContextMenuStrip ContextMenuStrip17;
	private ContextMenuStrip ContextMenuStrip18;
	private ContextMenuStrip ContextMenuStrip19;
	private ContextMenuStrip ContextMenuStrip20;
	private ContextMenuStrip ContextMenuStrip21;
	private ContextMenuStrip ContextMenuStrip22;
	private ContextMenuStrip ContextMenuStrip23;
	private ContextMenuStrip ContextMenuStrip24;
	private CheckBox CheckBox07;
	private CheckBox CheckBox08;
	private ComboBox ComboBox04;
	private Label Label19;
	private ComboBox ComboBox05;
	private ComboBox ComboBox06;
	private ComboBox ComboBox07;
	private CheckBox CheckBox09;
	private Label Label20;
	private GroupBox GroupBox33;
	private ComboBox ComboBox08;
	private GroupBox GroupBox34;
	private ComboBox ComboBox09;
	private GroupBox GroupBox35;
	private NumericUpDown NumericUpDown13;
	private Label Label21;
	private Label Label22;
	private Label Label23;
	private NumericUpDown NumericUpDown14;
	private NumericUpDown NumericUpDown15;
	private TabPage TabPage11;
	private GroupBox GroupBox36;
	private Button Button99;
	private Button Button100;
	private ListView ListView24;
	private ColumnHeader ColumnHeader47;
	private ColumnHeader ColumnHeader48;
	private Button Button101;
	private Button Button102;
	private GroupBox GroupBox37;
	private Button Button103;
	private Button Button104;
	private Button Button105;
	private ListView ListView25;
	private ColumnHeader ColumnHeader49;
	private ColumnHeader ColumnHeader50;
	private Button Button106;
	private GroupBox GroupBox38;
	private Button Button107;
	private Button Button108;
	private Button Button109;
	private ListView ListView26;
	private ColumnHeader ColumnHeader51;
	private ColumnHeader ColumnHeader52;
	private Button Button110;
	private ContextMenuStrip ContextMenuStrip25;
	private ContextMenuStrip ContextMenuStrip26;
	private ContextMenuStrip ContextMenuStrip27;
	private CheckBox CheckBox10;
	private CheckBox CheckBox11;
	private CheckBox CheckBox12;
	private GroupBox GroupBox39;
	private RadioButton RadioButton06;
	private RadioButton RadioButton07;
	private NumericUpDown NumericUpDown16;
	private Label Label24;
	private ColumnHeader ColumnHeader53;
	private ColumnHeader ColumnHeader54;
	private ColumnHeader ColumnHeader55;
	private ColumnHeader ColumnHeader56;
	private ColumnHeader ColumnHeader57;
	private ColumnHeader ColumnHeader58;
	private ColumnHeader ColumnHeader59;
	private ColumnHeader ColumnHeader60;
	private ColumnHeader ColumnHeader61;
	private ColumnHeader ColumnHeader62;
	private ColumnHeader ColumnHeader63;
	private ColumnHeader ColumnHeader64;
	private ColumnHeader ColumnHeader65;
	private ColumnHeader ColumnHeader66;
	private ColumnHeader ColumnHeader67;
	private ColumnHeader ColumnHeader68;
	private ColumnHeader ColumnHeader69;
	private ComboBox ComboBox10;
	private ComboBox ComboBox11;
	private ComboBox ComboBox12;
	private GroupBox GroupBox40;
	private Label Label25;
	private Label Label26;
	private GroupBox GroupBox41;
	private NumericUpDown NumericUpDown17;
	private Label Label27;
	private Label Label28;
	private NumericUpDown NumericUpDown18;
	private Label Label29;
	private NumericUpDown NumericUpDown19;
	private NumericUpDown NumericUpDown20;
	private Label Label30;
	private GroupBox GroupBox42;
	private ComboBox ComboBox13;
	private ComboBox ComboBox14;
	private Label Label31;
	private ComboBox ComboBox15;
	private Label Label32;
	private ComboBox ComboBox16;
	private Label Label33;
	private ComboBox ComboBox17;
	private Label Label34;
	private Label Label35;
	private ComboBox ComboBox18;
	private Label Label36;
	private GroupBox GroupBox43;
	private ComboBox ComboBox19;
	private RadioButton RadioButton08;
	private RadioButton RadioButton09;
	private NumericUpDown NumericUpDown21;
	private Label Label37;
	private Button Button111;
	private CheckBox CheckBox13;
	private Label Label38;
	/// <summary>
	/// The last field in the region. Like every control field above, it has no initializer and no
	/// assignment in this code.
	/// </summary>
	private NumericUpDown NumericUpDown22;
	#endregion Controls
}
