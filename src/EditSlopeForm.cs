/*
 * Runs a dialog for editing a pipe's start and end elevation, elevation change and percent slope
 * as linked values over a fixed 2D length. The constructor stores the incoming values, Load copies
 * them into the boxes and picks a hold mode, and the combo box mode decides which boxes can be
 * edited. Each linked box's ValueChanged handler recomputes the others for the current mode and
 * always refreshes the 3D length. While it writes, each handler detaches the other linked handlers
 * so that one edit does not ripple back. On OK the start, end and slope box values are copied into
 * the internal fields for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

sealed class EditSlopeForm : Form
{
    /// <summary>
    /// Combo box index that Load picks from varToHold: 0 holds the start, 1 holds the end and 2
    /// holds the slope, which Load never picks. It stays 0 for any property not listed in Load's
    /// switch.
    /// </summary>
    int ctrlAdjusted;
    private IContainer components;
    Button btnCancel;
    Button btnOk;
    Label lblParamName;
    NumericUpDown nmSlopeValue;
    ComboBox cbEditType;
    NumericUpDown nmEndElevation;
    NumericUpDown nmStartElevation;
    NumericUpDown nmElevationChange;
    Label label1;
    Label lbEndElevation;
    Label lbStartElevation;
    Label label4;
    NumericUpDown nmLength2d;
    Label label5;
    NumericUpDown nmLength3d;
    /// <summary>
    /// Results read by the caller. They are set by the constructor and overwritten from the boxes
    /// only when OK is clicked, so after Cancel they keep the values passed in.
    /// </summary>
    internal double SlopePercent = 0;
    internal double StartElevation = 0;
    internal double EndElevation = 0;
    private double length = 0;
    private double length3d = 0;
    /// <summary>
    /// Load applies these decimal places to the elevation and length boxes, and decimalsForPercent
    /// to the slope box. Both replace the 4 that InitializeComponent sets.
    /// </summary>
    private int decimals = 3;
    private int decimalsForPercent = 2;
    /// <summary>
    /// Property the caller is editing. Load uses it to choose the hold mode and the box that gets
    /// focus.
    /// </summary>
    private PipeProperty varToHold = PipeProperty.StartInvertElevation;
    /// <summary>
    /// Chooses whether the elevation labels say crown, centerline or invert. The values themselves
    /// are not converted.
    /// </summary>
    CoordinateSystem drivingDimension;


    /// <summary>
    /// Only stores the arguments and builds the controls. The boxes get their values later, in
    /// Load.
    /// </summary>
    internal EditSlopeForm(double slope, double len, double len3d, double eS, double eE, int decPlaces, int decPercent, 
        CoordinateSystem driver, PipeProperty v)
    {
        varToHold = v;
        SlopePercent = slope;
        length = len;
        length3d = len3d;
        StartElevation = eS;
        EndElevation = eE;
        drivingDimension = driver;
        decimals = decPlaces;
        decimalsForPercent = decPercent;
        InitializeComponent();
    }
    private void btnOk_Click(object sender, EventArgs e)
    {
        // Reads the box values as the result. The dialog then closes through btnOk's DialogResult
        // of OK.
        SlopePercent = (double)nmSlopeValue.Value;
        StartElevation = (double)nmStartElevation.Value;
        EndElevation = (double)nmEndElevation.Value;
    }
    private void EditSlopeForm_Load(object sender, EventArgs e)
    {
        // Only the label text depends on the coordinate system. Any value other than Crown or
        // Centerline gets the invert labels.
        switch (drivingDimension)
        {
            case CoordinateSystem.Crown:
                lbStartElevation.Text = "Start Crown Elevation:";
                lbEndElevation.Text = "End Crown Elevation:";
                break;
            case CoordinateSystem.Centerline:
                lbStartElevation.Text = "Start Centerline Elevation:";
                lbEndElevation.Text = "End Centerline Elevation:";
                break;
            default: //inverts
                lbStartElevation.Text = "Start Invert Elevation:";
                lbEndElevation.Text = "End Invert Elevation:";
                break;
        }
        // cbEditType.SelectedIndex is still -1 here, so the ValueChanged handlers fired by these
        // writes match no case and only recompute the 3D length, which the 3D length write below
        // replaces. A value outside ±999999, or a negative length, throws
        // ArgumentOutOfRangeException.
        nmStartElevation.Value = (decimal)StartElevation;
        nmEndElevation.Value = (decimal)EndElevation;
        nmElevationChange.Value = nmEndElevation.Value - nmStartElevation.Value;
        nmLength2d.Value = (decimal)length;
        nmLength3d.Value = (decimal)length3d;
        // Slope in percent is change / 2D length * 100, e.g. 0.5 over 50 gives 1. A 2D length of
        // zero leaves the slope box at its default value.
        if (nmLength2d.Value != 0)
            nmSlopeValue.Value = nmElevationChange.Value / nmLength2d.Value * 100;
        //update base on parameters
        nmStartElevation.DecimalPlaces = decimals;
        nmEndElevation.DecimalPlaces = decimals;
        nmElevationChange.DecimalPlaces = decimals;
        nmLength2d.DecimalPlaces = decimals;
        nmLength3d.DecimalPlaces = decimals;
        nmSlopeValue.DecimalPlaces = decimalsForPercent;

        // Editing a start elevation or the slope holds the end (index 1), and editing an end
        // elevation holds the start (index 0). For example, EndInvertElevation gives index 0,
        // which disables the start box.
        PipeProperty h = varToHold;
        switch (h)
        {
            case PipeProperty.Slope:
            case PipeProperty.StartInvertElevation:
            case PipeProperty.StartCenterlineElevation:
            case PipeProperty.StartCrownElevation:
                ctrlAdjusted = 1;
                break;
            case PipeProperty.EndInvertElevation:
            case PipeProperty.EndCenterlineElevation:
            case PipeProperty.EndCrownElevation:
                ctrlAdjusted = 0;
                break;
        }
        // Setting the index raises SelectedIndexChanged, which enables the boxes for that mode and
        // moves focus. The switch below then moves focus to the box for the edited property.
        cbEditType.SelectedIndex = ctrlAdjusted;
        switch (varToHold)
        {
            case PipeProperty.StartInvertElevation:
            case PipeProperty.StartCenterlineElevation:
            case PipeProperty.StartCrownElevation:
                nmStartElevation.Focus();
                nmStartElevation.Select();
                nmStartElevation.Select(0, nmStartElevation.Text.Length);
                break;
            case PipeProperty.EndInvertElevation:
            case PipeProperty.EndCenterlineElevation:
            case PipeProperty.EndCrownElevation:
                nmEndElevation.Focus();
                nmEndElevation.Select();
                nmEndElevation.Select(0, nmEndElevation.Text.Length);
                break;
            case PipeProperty.Slope:
                nmSlopeValue.Focus();
                nmSlopeValue.Select();
                nmSlopeValue.Select(0, nmSlopeValue.Text.Length);
                break;
        }
    }
    /// <summary>
    /// Index 0 locks the start box and index 1 locks the end box. Index 2 locks the change and
    /// slope boxes, so both elevations move together by a fixed change. The length boxes stay
    /// disabled from InitializeComponent.
    /// </summary>
    private void cbEditType_SelectedIndexChanged(object sender, EventArgs e)
    {
        switch (cbEditType.SelectedIndex)
        {
            case 0:
                nmStartElevation.Enabled = false;
                nmEndElevation.Enabled = true;
                nmElevationChange.Enabled = true;
                nmSlopeValue.Enabled = true;
                nmEndElevation.Focus();
                nmEndElevation.Select();
                nmEndElevation.Select(0, nmEndElevation.Text.Length);
                break;
            case 1:
                nmStartElevation.Enabled = true;
                nmEndElevation.Enabled = false;
                nmElevationChange.Enabled = true;
                nmSlopeValue.Enabled = true;
                nmStartElevation.Focus();
                nmStartElevation.Select();
                nmStartElevation.Select(0, nmStartElevation.Text.Length);
                break;
            case 2:
                nmStartElevation.Enabled = true;
                nmEndElevation.Enabled = true;
                nmElevationChange.Enabled = false;
                nmSlopeValue.Enabled = false;
                nmStartElevation.Focus();
                nmStartElevation.Select();
                nmStartElevation.Select(0, nmStartElevation.Text.Length);
                break;
        }
    }
    /// <summary>
    /// The other three linked handlers are detached first so the writes below do not fire them.
    /// They must be reattached at the end, or later edits stop updating the other boxes.
    /// </summary>
    private void nmEndElevation_ValueChanged(object sender, EventArgs e)
    {
        nmSlopeValue.ValueChanged -= new System.EventHandler(nmSlopeValue_ValueChanged);
        nmElevationChange.ValueChanged -= nmElevationChange_ValueChanged;
        nmStartElevation.ValueChanged -= nmStartElevation_ValueChanged;
        switch (cbEditType.SelectedIndex)
        {
            // Holding the slope keeps the change: an end of 101 with a change of 0.5 gives a start
            // of 100.5. Mode 1 has no case because the end box is disabled there.
            case 2: //hold slope
                nmStartElevation.Value = nmEndElevation.Value - nmElevationChange.Value;
                break;
            case 0: // hold start elevation
                nmElevationChange.Value = nmEndElevation.Value - nmStartElevation.Value;
                if (nmLength2d.Value != 0)
                    nmSlopeValue.Value = nmElevationChange.Value / nmLength2d.Value * 100;
                break;
        }
        // The 3D length is the hypotenuse of the change and the 2D length: a change of 3 over a
        // length of 4 gives 5.
        nmLength3d.Value = (decimal)Math.Sqrt(Math.Pow(Math.Abs((double)nmElevationChange.Value), 2) + Math.Pow((double)nmLength2d.Value, 2));
        nmSlopeValue.ValueChanged += new System.EventHandler(nmSlopeValue_ValueChanged);
        nmElevationChange.ValueChanged += nmElevationChange_ValueChanged;
        nmStartElevation.ValueChanged += nmStartElevation_ValueChanged;
    }
    private void nmSlopeValue_ValueChanged(object sender, EventArgs e)
    {
        nmStartElevation.ValueChanged -= new System.EventHandler(nmStartElevation_ValueChanged);
        nmEndElevation.ValueChanged -= new System.EventHandler(nmEndElevation_ValueChanged);
        nmElevationChange.ValueChanged -= nmElevationChange_ValueChanged;
        switch (cbEditType.SelectedIndex)
        {
            case 0: // hold start elevation
                // The change is the length times the slope over 100: a slope of 1 over a length of
                // 50 gives 0.5, so a start of 100 gives an end of 100.5. Mode 2 disables the slope
                // box and has no case.
                nmElevationChange.Value = nmLength2d.Value * (nmSlopeValue.Value / 100);
                nmEndElevation.Value = nmStartElevation.Value + nmElevationChange.Value;
                break;
            case 1: // hold end elevation
                nmElevationChange.Value = nmLength2d.Value * (nmSlopeValue.Value / 100);
                nmStartElevation.Value = nmEndElevation.Value - nmElevationChange.Value;
                break;
        }
        nmLength3d.Value = (decimal)Math.Sqrt(Math.Pow(Math.Abs((double)nmElevationChange.Value), 2) + Math.Pow((double)nmLength2d.Value, 2));
        nmStartElevation.ValueChanged += new System.EventHandler(nmStartElevation_ValueChanged);
        nmEndElevation.ValueChanged += new System.EventHandler(nmEndElevation_ValueChanged);
        nmElevationChange.ValueChanged += nmElevationChange_ValueChanged;
    }
    private void nmStartElevation_ValueChanged(object sender, EventArgs e)
    {
        nmEndElevation.ValueChanged -= new System.EventHandler(nmEndElevation_ValueChanged);
        nmElevationChange.ValueChanged -= nmElevationChange_ValueChanged;
        nmSlopeValue.ValueChanged -= new System.EventHandler(nmSlopeValue_ValueChanged);
        switch (cbEditType.SelectedIndex)
        {
            case 2: //hold slope
                // Keeps the change fixed and shifts the end along with the start.
                nmEndElevation.Value = nmStartElevation.Value + nmElevationChange.Value;
                break;
            case 1:// hold end elevation
                // With the end held, the change is end minus start, so 101 minus 100.5 gives 0.5,
                // and the slope follows. A zero 2D length leaves the slope as it was.
                nmElevationChange.Value = nmEndElevation.Value - nmStartElevation.Value;
                if (nmLength2d.Value != 0)
                    nmSlopeValue.Value = nmElevationChange.Value / nmLength2d.Value * 100;
                break;
        }
        nmLength3d.Value = (decimal)Math.Sqrt(Math.Pow(Math.Abs((double)nmElevationChange.Value), 2) + Math.Pow((double)nmLength2d.Value, 2));
        nmEndElevation.ValueChanged += new System.EventHandler(nmEndElevation_ValueChanged);
        nmElevationChange.ValueChanged += nmElevationChange_ValueChanged;
        nmSlopeValue.ValueChanged += new System.EventHandler(nmSlopeValue_ValueChanged);
    }
    private void nmElevationChange_ValueChanged(object sender, EventArgs e)
    {
        nmEndElevation.ValueChanged -= new System.EventHandler(nmEndElevation_ValueChanged);
        nmStartElevation.ValueChanged -= nmStartElevation_ValueChanged;
        nmSlopeValue.ValueChanged -= new System.EventHandler(nmSlopeValue_ValueChanged);
        // The slope is recomputed before the moving elevation. Both use only the change, so this
        // order does not alter the result.
        switch (cbEditType.SelectedIndex)
        {
            case 0: //hold start
                if (nmLength2d.Value != 0)
                    nmSlopeValue.Value = nmElevationChange.Value / nmLength2d.Value * 100;
                nmEndElevation.Value = nmStartElevation.Value + nmElevationChange.Value;
                break;
            case 1: //hold end
                if (nmLength2d.Value != 0)
                    nmSlopeValue.Value = nmElevationChange.Value / nmLength2d.Value * 100;
                nmStartElevation.Value = nmEndElevation.Value - nmElevationChange.Value;
                break;
        }
        nmLength3d.Value = (decimal)Math.Sqrt(Math.Pow(Math.Abs((double)nmElevationChange.Value), 2) + Math.Pow((double)nmLength2d.Value, 2));
        nmEndElevation.ValueChanged += new System.EventHandler(nmEndElevation_ValueChanged);
        nmStartElevation.ValueChanged += nmStartElevation_ValueChanged;
        nmSlopeValue.ValueChanged += new System.EventHandler(nmSlopeValue_ValueChanged);
    }
    /// <summary>
    /// Enter is suppressed in all four linked boxes. The form has no AcceptButton, so Enter never
    /// closes the dialog.
    /// </summary>
    private void nmEndElevation_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.SuppressKeyPress = true;
        }
    }
    private void nmSlopeValue_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.SuppressKeyPress = true;
        }
    }
    private void nmElevationChange_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.SuppressKeyPress = true;
        }
    }
    private void nmStartElevation_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.SuppressKeyPress = true;
        }
    }
    /// <summary>
    /// When Enter is released the whole text is selected again, so the next typed value replaces
    /// it. The other three boxes do the same.
    /// </summary>
    private void nmStartElevation_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            nmStartElevation.Select();
            nmStartElevation.Select(0, nmStartElevation.Text.Length);
        }
    }

    private void nmElevationChange_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            nmElevationChange.Select();
            nmElevationChange.Select(0, nmElevationChange.Text.Length);
        }
    }

    private void nmSlopeValue_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            nmSlopeValue.Select();
            nmSlopeValue.Select(0, nmSlopeValue.Text.Length);
        }
    }
    private void nmEndElevation_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            nmEndElevation.Select();
            nmEndElevation.Select(0, nmEndElevation.Text.Length);
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the controls. The editable boxes allow ±999999, while the length boxes keep the
    /// default minimum of 0, start disabled and have no ValueChanged handler. Only OK has a Click
    /// handler; Cancel closes the dialog through its DialogResult and, as the CancelButton, also on
    /// Escape.
    /// </summary>
    private void InitializeComponent()
    {
        btnCancel = new System.Windows.Forms.Button();
        btnOk = new System.Windows.Forms.Button();
        lblParamName = new System.Windows.Forms.Label();
        nmSlopeValue = new System.Windows.Forms.NumericUpDown();
        cbEditType = new System.Windows.Forms.ComboBox();
        nmElevationChange = new System.Windows.Forms.NumericUpDown();
        nmEndElevation = new System.Windows.Forms.NumericUpDown();
        nmStartElevation = new System.Windows.Forms.NumericUpDown();
        label1 = new System.Windows.Forms.Label();
        lbEndElevation = new System.Windows.Forms.Label();
        lbStartElevation = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        nmLength2d = new System.Windows.Forms.NumericUpDown();
        label5 = new System.Windows.Forms.Label();
        nmLength3d = new System.Windows.Forms.NumericUpDown();
        ((System.ComponentModel.ISupportInitialize)(nmSlopeValue)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nmElevationChange)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nmEndElevation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nmStartElevation)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nmLength2d)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(nmLength3d)).BeginInit();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(202, 318);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 12;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(116, 318);
        this.btnOk.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 22);
        this.btnOk.TabIndex = 11;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // lblParamName
        // 
        this.lblParamName.AutoSize = true;
        this.lblParamName.Location = new System.Drawing.Point(9, 177);
        this.lblParamName.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.lblParamName.Name = "lblParamName";
        this.lblParamName.Size = new System.Drawing.Size(54, 13);
        this.lblParamName.TabIndex = 14;
        this.lblParamName.Text = "Slope (%):";
        // 
        // nmSlopeValue
        // 
        this.nmSlopeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmSlopeValue.DecimalPlaces = 4;
        this.nmSlopeValue.Location = new System.Drawing.Point(12, 193);
        this.nmSlopeValue.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmSlopeValue.Minimum = new decimal(new int[] {
        999999,
        0,
        0,
        -2147483648});
        this.nmSlopeValue.Name = "nmSlopeValue";
        this.nmSlopeValue.Size = new System.Drawing.Size(270, 20);
        this.nmSlopeValue.TabIndex = 15;
        this.nmSlopeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.nmSlopeValue.ValueChanged += new System.EventHandler(this.nmSlopeValue_ValueChanged);
        this.nmSlopeValue.KeyDown += nmSlopeValue_KeyDown;
        this.nmSlopeValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nmSlopeValue_KeyUp);
        // 
        // cbEditType
        // 
        this.cbEditType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.cbEditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbEditType.FormattingEnabled = true;
        this.cbEditType.Items.AddRange(new object[] {
        "Hold Start Elevation",
        "Hold End Elevation",
        "Hold Slope"});
        this.cbEditType.Location = new System.Drawing.Point(12, 12);
        this.cbEditType.Name = "cbEditType";
        this.cbEditType.Size = new System.Drawing.Size(270, 21);
        this.cbEditType.TabIndex = 16;
        this.cbEditType.SelectedIndexChanged += new System.EventHandler(this.cbEditType_SelectedIndexChanged);
        // 
        // nmElevationChange
        // 
        this.nmElevationChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmElevationChange.DecimalPlaces = 4;
        this.nmElevationChange.Location = new System.Drawing.Point(12, 148);
        this.nmElevationChange.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmElevationChange.Minimum = new decimal(new int[] {
        999999,
        0,
        0,
        -2147483648});
        this.nmElevationChange.Name = "nmElevationChange";
        this.nmElevationChange.Size = new System.Drawing.Size(270, 20);
        this.nmElevationChange.TabIndex = 17;
        this.nmElevationChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.nmElevationChange.ValueChanged += new System.EventHandler(this.nmElevationChange_ValueChanged);
        this.nmElevationChange.KeyDown += nmElevationChange_KeyDown;
        this.nmElevationChange.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nmElevationChange_KeyUp);
        // 
        // nmEndElevation
        // 
        this.nmEndElevation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmEndElevation.DecimalPlaces = 4;
        this.nmEndElevation.Location = new System.Drawing.Point(12, 103);
        this.nmEndElevation.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmEndElevation.Minimum = new decimal(new int[] {
        999999,
        0,
        0,
        -2147483648});
        this.nmEndElevation.Name = "nmEndElevation";
        this.nmEndElevation.Size = new System.Drawing.Size(270, 20);
        this.nmEndElevation.TabIndex = 18;
        this.nmEndElevation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.nmEndElevation.ValueChanged += new System.EventHandler(this.nmEndElevation_ValueChanged);
        this.nmEndElevation.KeyDown += nmEndElevation_KeyDown;
        this.nmEndElevation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nmEndElevation_KeyUp);
        // 
        // nmStartElevation
        // 
        this.nmStartElevation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmStartElevation.DecimalPlaces = 4;
        this.nmStartElevation.Location = new System.Drawing.Point(12, 58);
        this.nmStartElevation.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmStartElevation.Minimum = new decimal(new int[] {
        999999,
        0,
        0,
        -2147483648});
        this.nmStartElevation.Name = "nmStartElevation";
        this.nmStartElevation.Size = new System.Drawing.Size(270, 20);
        this.nmStartElevation.TabIndex = 19;
        this.nmStartElevation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.nmStartElevation.ValueChanged += new System.EventHandler(this.nmStartElevation_ValueChanged);
        this.nmStartElevation.KeyDown += nmStartElevation_KeyDown;
        this.nmStartElevation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nmStartElevation_KeyUp);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(9, 132);
        this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(94, 13);
        this.label1.TabIndex = 20;
        this.label1.Text = "Elevation Change:";
        // 
        // lbEndElevation
        // 
        this.lbEndElevation.AutoSize = true;
        this.lbEndElevation.Location = new System.Drawing.Point(9, 87);
        this.lbEndElevation.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.lbEndElevation.Name = "lbEndElevation";
        this.lbEndElevation.Size = new System.Drawing.Size(106, 13);
        this.lbEndElevation.TabIndex = 21;
        this.lbEndElevation.Text = "End Invert Elevation:";
        // 
        // lbStartElevation
        // 
        this.lbStartElevation.AutoSize = true;
        this.lbStartElevation.Location = new System.Drawing.Point(9, 42);
        this.lbStartElevation.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.lbStartElevation.Name = "lbStartElevation";
        this.lbStartElevation.Size = new System.Drawing.Size(109, 13);
        this.lbStartElevation.TabIndex = 22;
        this.lbStartElevation.Text = "Start Invert Elevation:";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(9, 222);
        this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(66, 13);
        this.label4.TabIndex = 23;
        this.label4.Text = "Length (2D):";
        // 
        // nmLength2d
        // 
        this.nmLength2d.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmLength2d.DecimalPlaces = 4;
        this.nmLength2d.Enabled = false;
        this.nmLength2d.Location = new System.Drawing.Point(12, 238);
        this.nmLength2d.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmLength2d.Name = "nmLength2d";
        this.nmLength2d.Size = new System.Drawing.Size(270, 20);
        this.nmLength2d.TabIndex = 24;
        this.nmLength2d.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(9, 267);
        this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(66, 13);
        this.label5.TabIndex = 25;
        this.label5.Text = "Length (3D):";
        // 
        // nmLength3d
        // 
        this.nmLength3d.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmLength3d.DecimalPlaces = 4;
        this.nmLength3d.Enabled = false;
        this.nmLength3d.Location = new System.Drawing.Point(12, 283);
        this.nmLength3d.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.nmLength3d.Name = "nmLength3d";
        this.nmLength3d.Size = new System.Drawing.Size(270, 20);
        this.nmLength3d.TabIndex = 26;
        this.nmLength3d.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // EditSlopeForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(294, 352);
        this.Controls.Add(this.nmLength3d);
        this.Controls.Add(this.nmLength2d);
        this.Controls.Add(this.nmStartElevation);
        this.Controls.Add(this.nmEndElevation);
        this.Controls.Add(this.nmElevationChange);
        this.Controls.Add(this.cbEditType);
        this.Controls.Add(this.nmSlopeValue);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.lbStartElevation);
        this.Controls.Add(this.lbEndElevation);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.lblParamName);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditSlopeForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Edit Pipe Slope and Elevation";
        this.Load += new System.EventHandler(this.EditSlopeForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.nmSlopeValue)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmElevationChange)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmEndElevation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmStartElevation)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmLength2d)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nmLength3d)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
