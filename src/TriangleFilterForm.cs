/*
 * A modal WinForms dialog that edits surface or point-group content filters held in a PlotSettings
 * object. The constructor stores the object ID, decimal precision and settings object. The Load
 * handler copies the stored ranges and flags into ten spin boxes and four check boxes, then hides
 * the filters that do not apply to the selected object's type. Clicking OK first checks that each
 * enabled range has minimum ≤ maximum, then writes every range and flag back into the same
 * settings object. The check boxes' CheckedChanged handlers enable or disable their label and
 * spin-box pairs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

internal sealed class TriangleFilterForm : Form
{
    /// <summary>
    /// Precision for all ten spin boxes. It replaces the designer's 4 decimal places when the form
    /// loads; 3 is only the default before the constructor overwrites it.
    /// </summary>
    private int m_decPlaces = 3;
    /// <summary>
    /// The drawing object opened in Load to decide which filter groups stay visible.
    /// </summary>
    private ObjectId m_objectID = ObjectId.Null;
    /// <summary>
    /// Storage for the filter ranges. Origin and UpperBound hold the X/Y/Z minima and maxima.
    /// ViewCenter holds the edge-length minimum and maximum. PlotOrigin holds the slope minimum and
    /// maximum as fractions, and PlotSize holds the allowed slope bounds. Four boolean members act
    /// as the enable flags.
    /// </summary>
    private PlotSettings m_filterData = new PlotSettings();

    /// <summary>
    /// Values stored here reach the controls only when Load runs, on first showing, so they must be
    /// set before the form is shown.
    /// </summary>
    internal TriangleFilterForm(ObjectId objID, int decPlaces, ref PlotSettings filterData)
    {
        this.m_objectID = objID;
        InitializeComponent();

        this.m_decPlaces = decPlaces;
        this.m_filterData = filterData;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        // validate the fields

        // coordinates

        if (this.FilterXY.Checked)
        {
            // Equal bounds pass. For example, MinX 10 and MaxX 5 fails, while 5 and 5 is accepted.
            // Ranges whose filter is unchecked are not validated at all.
            if ((this.MinX.Value > this.MaxX.Value) || (this.MinY.Value > this.MaxY.Value))
            {
                MessageBox.Show(ResourceStrings.GetString("ERR_InvalidCoordinateRange"), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // btnOk carries DialogResult.OK, so the dialog would close after this handler.
                // Resetting to None keeps it open so the user can correct the range.
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        // elevation

        if (this.FilterElevation.Checked)
        {
            if ((this.MinZ.Value > this.MaxZ.Value))
            {
                MessageBox.Show(ResourceStrings.GetString("ERR_InvalidElevationRange"), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.DialogResult = DialogResult.None;
                return;
            }
        }

        // edge slope

        if (this.FilterEdgeSlope.Checked)
        {
            if ((this.MinEdgeSlope.Value > this.MaxEdgeSlope.Value))
            {
                MessageBox.Show(ResourceStrings.GetString("ERR_InvalidSlopeRange"), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.DialogResult = DialogResult.None;
                return;
            }
        }

        // edge length

        if (this.FilterEdgeLength.Checked)
        {
            if ((this.MinEdgeLength.Value > this.MaxEdgeLength.Value))
            {
                MessageBox.Show(ResourceStrings.GetString("ERR_InvalidEdgeLength"), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.DialogResult = DialogResult.None;
                return;
            }
        }

        // set data

        this.m_filterData.Origin = new Point3d((double)MinX.Value, (double)MinY.Value, (double)MinZ.Value);
        // Every value is written whether or not its filter is checked. Controls hidden in Load
        // keep their loaded Checked state, so their flags are written back unchanged.
        this.m_filterData.IsEnabled = this.FilterXY.Checked;
        this.m_filterData.IsModified = this.FilterEdgeLength.Checked;

        // X holds the minimum edge length and Y holds the maximum.
        this.m_filterData.ViewCenter = new Point2d((double)MinEdgeLength.Value, (double)MaxEdgeLength.Value);
        this.m_filterData.IsLocked = this.FilterEdgeSlope.Checked;

        // The maxima mirror Origin's minima axis for axis.
        this.m_filterData.UpperBound = new Point3d((double)MaxX.Value, (double)MaxY.Value, (double)MaxZ.Value);
        this.m_filterData.IsVisible = this.FilterElevation.Checked;

        // Spin boxes show percent, but the stored value is a fraction. For example, 2.5 % is
        // stored as 0.025.
        this.m_filterData.PlotOrigin = new Point2d((double)MinEdgeSlope.Value / 100, (double)MaxEdgeSlope.Value / 100);
    }

    private void TriangleFilterForm_Load(object sender, EventArgs e)
    {
        // Replaces the designer caption with the product title.
        this.Text = "ProjectExplorer for AutoCAD Civil 3D";

        // add event handlers
        this.MaxX.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        // All ten spin boxes share one KeyUp handler, which reselects the text after Return.
        this.MaxY.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MaxZ.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MinX.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MinY.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MinZ.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);

        this.MaxEdgeSlope.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MinEdgeSlope.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MaxEdgeLength.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);
        this.MinEdgeLength.KeyUp += new KeyEventHandler(this.nmUpDown_KeyUp);

        // Overrides the designer's 4 decimal places with the precision passed to the constructor.
        this.MaxX.DecimalPlaces = this.m_decPlaces;
        this.MaxY.DecimalPlaces = this.m_decPlaces;
        this.MaxZ.DecimalPlaces = this.m_decPlaces;
        this.MinX.DecimalPlaces = this.m_decPlaces;
        this.MinY.DecimalPlaces = this.m_decPlaces;
        this.MinZ.DecimalPlaces = this.m_decPlaces;

        this.MaxEdgeLength.DecimalPlaces = this.m_decPlaces;
        this.MinEdgeLength.DecimalPlaces = this.m_decPlaces;

        this.MaxEdgeSlope.DecimalPlaces = this.m_decPlaces;
        this.MinEdgeSlope.DecimalPlaces = this.m_decPlaces;

        // Bounds must be widened before any Value is assigned. A NumericUpDown throws when Value
        // falls outside [Minimum, Maximum], and the default range of 0 to 100 would reject
        // negative coordinates.
        this.MinX.Minimum = decimal.MinValue;
        this.MinY.Minimum = decimal.MinValue;
        this.MinZ.Minimum = decimal.MinValue;
        this.MaxX.Minimum = decimal.MinValue;
        this.MaxY.Minimum = decimal.MinValue;
        this.MaxZ.Minimum = decimal.MinValue;

        this.MinX.Maximum = decimal.MaxValue;
        this.MinY.Maximum = decimal.MaxValue;
        this.MinZ.Maximum = decimal.MaxValue;
        this.MaxX.Maximum = decimal.MaxValue;
        this.MaxY.Maximum = decimal.MaxValue;
        this.MaxZ.Maximum = decimal.MaxValue;

        // Edge lengths cannot go below zero, so a stored negative length would throw when assigned
        // below.
        this.MinEdgeLength.Minimum = 0;
        this.MaxEdgeLength.Minimum = 0;

        this.MinEdgeLength.Maximum = decimal.MaxValue;
        this.MaxEdgeLength.Maximum = decimal.MaxValue;


        // Slope bounds come from PlotSize in percent. For example, PlotSize (-1, 1) gives a range
        // of -100 to 100. The stored PlotOrigin values must fall inside this range, or the
        // assignments that follow throw.
        this.MinEdgeSlope.Minimum = (decimal)(this.m_filterData.PlotSize.X * 100);
        this.MaxEdgeSlope.Minimum = (decimal)(this.m_filterData.PlotSize.X * 100);

        this.MinEdgeSlope.Maximum = (decimal)(this.m_filterData.PlotSize.Y * 100);
        this.MaxEdgeSlope.Maximum = (decimal)(this.m_filterData.PlotSize.Y * 100);

        // This reverses the OK handler's scaling, so a stored 0.025 is shown as 2.5.
        this.MinEdgeSlope.Value = (decimal)(this.m_filterData.PlotOrigin.X * 100);
        this.MaxEdgeSlope.Value = (decimal)(this.m_filterData.PlotOrigin.Y * 100);

        // A double-to-decimal cast throws OverflowException for NaN or for magnitudes beyond the
        // range of decimal.
        this.MinX.Value = (decimal)this.m_filterData.Origin.X;
        this.MinY.Value = (decimal)this.m_filterData.Origin.Y;
        this.MinZ.Value = (decimal)this.m_filterData.Origin.Z;

        this.MaxX.Value = (decimal)this.m_filterData.UpperBound.X;
        this.MaxY.Value = (decimal)this.m_filterData.UpperBound.Y;
        this.MaxZ.Value = (decimal)this.m_filterData.UpperBound.Z;

        this.MinEdgeLength.Value = (decimal)this.m_filterData.ViewCenter.X;
        this.MaxEdgeLength.Value = (decimal)this.m_filterData.ViewCenter.Y;

        // X & Y
        this.FilterXY.Checked = m_filterData.IsEnabled;

        // Elevation
        this.FilterElevation.Checked = m_filterData.IsVisible;

        // Edge Length
        this.FilterEdgeLength.Checked = m_filterData.IsModified;

        // Slope
        this.FilterEdgeSlope.Checked = m_filterData.IsLocked;

        // The transaction is only read from and never committed, so disposing it discards nothing.
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            // 2D edge length doesn't exist for grid surfaces
            var surface = tr.GetObject(this.m_objectID, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            // For grid and grid-volume surfaces, only the edge-length group is hidden. The slope
            // filter stays available.
            if (surface != null && (surface is GridSurface || surface is GridVolumeSurface))
            {
                this.FilterEdgeLength.Visible = false;

                this.lbMinEdgeLength.Visible = this.MinEdgeLength.Visible = false;
                this.lbMaxEdgeLength.Visible = this.MaxEdgeLength.Visible = false;
            }

            // edge slope and 2D edge length don't exist for point groups
            var pointGroup = tr.GetObject(this.m_objectID, OpenMode.ForRead) as PointGroup;
            // Point groups lose both the slope group and the edge-length group, leaving only the
            // coordinate and elevation filters.
            if (pointGroup != null)
            {
                this.FilterEdgeSlope.Visible = false;
                this.FilterEdgeLength.Visible = false;

                this.lbMinEdgeLength.Visible = this.MinEdgeLength.Visible = false;
                this.lbMaxEdgeLength.Visible = this.MaxEdgeLength.Visible = false;

                this.lbMinEdgeSlope.Visible = this.MinEdgeSlope.Visible = false;
                this.lbMaxEdgeSlope.Visible = this.MaxEdgeSlope.Visible = false;
            }
        }
    }

    /// <summary>
    /// The designer starts these controls disabled. Setting Checked in Load fires this handler only
    /// when the value changes to true, so unchecked filters stay disabled.
    /// </summary>
    private void cbFilterXY_CheckedChanged(object sender, EventArgs e)
    {
        this.lbMaxX.Enabled = this.lbMinX.Enabled = this.MaxX.Enabled = this.MinX.Enabled = this.FilterXY.Checked;
        this.lbMaxY.Enabled = this.lbMinY.Enabled = this.MaxY.Enabled = this.MinY.Enabled = this.FilterXY.Checked;
    }

    private void cbFilterElevation_CheckedChanged(object sender, EventArgs e)
    {
        this.lbMinZ.Enabled = this.lbMaxZ.Enabled = this.MinZ.Enabled = this.MaxZ.Enabled = this.FilterElevation.Checked;
    }

    private void cbFilterEdgeLength_CheckedChanged(object sender, EventArgs e)
    {
        this.lbMaxEdgeLength.Enabled = this.lbMinEdgeLength.Enabled = this.MaxEdgeLength.Enabled = this.MinEdgeLength.Enabled = this.FilterEdgeLength.Checked;
    }

    private void cbFilterEdgeSlope_CheckedChanged(object sender, EventArgs e)
    {
        this.lbMaxEdgeSlope.Enabled = this.lbMinEdgeSlope.Enabled = this.MaxEdgeSlope.Enabled = this.MinEdgeSlope.Enabled = this.FilterEdgeSlope.Checked;
    }

    /// <summary>
    /// The Return keystroke is swallowed here. Every spin box has an equivalent KeyDown handler.
    /// </summary>
    private void nmMinX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMaxX_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMinY_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMaxY_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMinZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMaxZ_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMinEdgeLength_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMaxEdgeLength_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMinEdgeSlope_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    private void nmMaxEdgeSlope_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
        }
    }

    /// <summary>
    /// sender is always one of the ten spin boxes wired in Load. After Return, focus and a full
    /// text selection are restored so the next entry replaces the value.
    /// </summary>
    private void nmUpDown_KeyUp(object sender, KeyEventArgs e)
    {
        NumericUpDown nm = sender as NumericUpDown;
        if (e.KeyCode == Keys.Return)
        {
            nm.Select();
            nm.Select(0, nm.Text.Length);
        }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Container for designer-created components, released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Label lbMinEdgeLength;
    private System.Windows.Forms.Label lbMaxEdgeLength;
    private System.Windows.Forms.Label lbMaxX;
    private System.Windows.Forms.Label lbMinX;
    private System.Windows.Forms.Label lbMaxY;
    private System.Windows.Forms.Label lbMinY;
    private System.Windows.Forms.Label lbMaxZ;
    private System.Windows.Forms.Label lbMinZ;
    private System.Windows.Forms.Label lbMaxEdgeSlope;
    private System.Windows.Forms.Label lbMinEdgeSlope;
    /// <summary>
    /// The spin boxes and check boxes are internal, so other code in the assembly can read or set
    /// them directly.
    /// </summary>
    internal System.Windows.Forms.NumericUpDown MinEdgeLength;
    internal System.Windows.Forms.NumericUpDown MaxEdgeLength;
    internal System.Windows.Forms.NumericUpDown MaxX;
    internal System.Windows.Forms.NumericUpDown MinX;
    internal System.Windows.Forms.NumericUpDown MaxY;
    internal System.Windows.Forms.NumericUpDown MinY;
    internal System.Windows.Forms.NumericUpDown MaxZ;
    internal System.Windows.Forms.NumericUpDown MinZ;
    internal System.Windows.Forms.NumericUpDown MaxEdgeSlope;
    internal System.Windows.Forms.NumericUpDown MinEdgeSlope;
    internal System.Windows.Forms.CheckBox FilterEdgeLength;
    internal System.Windows.Forms.CheckBox FilterXY;
    internal System.Windows.Forms.CheckBox FilterElevation;
    internal System.Windows.Forms.CheckBox FilterEdgeSlope;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is disposed only on an explicit dispose, not during finalization, and the
        // base Form then releases the controls.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.lbMinX = new System.Windows.Forms.Label();
        this.lbMaxX = new System.Windows.Forms.Label();
        this.lbMinY = new System.Windows.Forms.Label();
        this.lbMaxY = new System.Windows.Forms.Label();
        this.lbMinZ = new System.Windows.Forms.Label();
        this.lbMaxZ = new System.Windows.Forms.Label();
        this.MinX = new System.Windows.Forms.NumericUpDown();
        this.MaxX = new System.Windows.Forms.NumericUpDown();
        this.MinY = new System.Windows.Forms.NumericUpDown();
        this.MaxY = new System.Windows.Forms.NumericUpDown();
        this.MinZ = new System.Windows.Forms.NumericUpDown();
        this.MaxZ = new System.Windows.Forms.NumericUpDown();
        this.FilterXY = new System.Windows.Forms.CheckBox();
        this.FilterElevation = new System.Windows.Forms.CheckBox();
        this.lbMinEdgeLength = new System.Windows.Forms.Label();
        this.lbMaxEdgeLength = new System.Windows.Forms.Label();
        this.MinEdgeLength = new System.Windows.Forms.NumericUpDown();
        this.MaxEdgeLength = new System.Windows.Forms.NumericUpDown();
        this.FilterEdgeLength = new System.Windows.Forms.CheckBox();
        this.FilterEdgeSlope = new System.Windows.Forms.CheckBox();
        this.lbMaxEdgeSlope = new System.Windows.Forms.Label();
        this.lbMinEdgeSlope = new System.Windows.Forms.Label();
        this.MinEdgeSlope = new System.Windows.Forms.NumericUpDown();
        this.MaxEdgeSlope = new System.Windows.Forms.NumericUpDown();
        ((System.ComponentModel.ISupportInitialize)(this.MinX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinZ)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxZ)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinEdgeLength)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxEdgeLength)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinEdgeSlope)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxEdgeSlope)).BeginInit();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(386, 302);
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
        this.btnOk.Location = new System.Drawing.Point(300, 302);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 22);
        this.btnOk.TabIndex = 11;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // lbMinX
        // 
        this.lbMinX.AutoSize = true;
        this.lbMinX.Enabled = false;
        this.lbMinX.Location = new System.Drawing.Point(12, 43);
        this.lbMinX.Name = "lbMinX";
        this.lbMinX.Size = new System.Drawing.Size(61, 13);
        this.lbMinX.TabIndex = 24;
        this.lbMinX.Text = "Minimum X:";
        // 
        // lbMaxX
        // 
        this.lbMaxX.AutoSize = true;
        this.lbMaxX.Enabled = false;
        this.lbMaxX.Location = new System.Drawing.Point(235, 43);
        this.lbMaxX.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.lbMaxX.Name = "lbMaxX";
        this.lbMaxX.Size = new System.Drawing.Size(64, 13);
        this.lbMaxX.TabIndex = 25;
        this.lbMaxX.Text = "Maximum X:";
        // 
        // lbMinY
        // 
        this.lbMinY.AutoSize = true;
        this.lbMinY.Enabled = false;
        this.lbMinY.Location = new System.Drawing.Point(12, 69);
        this.lbMinY.Name = "lbMinY";
        this.lbMinY.Size = new System.Drawing.Size(61, 13);
        this.lbMinY.TabIndex = 28;
        this.lbMinY.Text = "Minimum Y:";
        // 
        // lbMaxY
        // 
        this.lbMaxY.AutoSize = true;
        this.lbMaxY.Enabled = false;
        this.lbMaxY.Location = new System.Drawing.Point(235, 69);
        this.lbMaxY.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.lbMaxY.Name = "lbMaxY";
        this.lbMaxY.Size = new System.Drawing.Size(64, 13);
        this.lbMaxY.TabIndex = 29;
        this.lbMaxY.Text = "Maximum Y:";
        // 
        // lbMinZ
        // 
        this.lbMinZ.AutoSize = true;
        this.lbMinZ.Enabled = false;
        this.lbMinZ.Location = new System.Drawing.Point(12, 127);
        this.lbMinZ.Name = "lbMinZ";
        this.lbMinZ.Size = new System.Drawing.Size(98, 13);
        this.lbMinZ.TabIndex = 33;
        this.lbMinZ.Text = "Minimum Elevation:";
        // 
        // lbMaxZ
        // 
        this.lbMaxZ.AutoSize = true;
        this.lbMaxZ.Enabled = false;
        this.lbMaxZ.Location = new System.Drawing.Point(235, 127);
        this.lbMaxZ.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.lbMaxZ.Name = "lbMaxZ";
        this.lbMaxZ.Size = new System.Drawing.Size(101, 13);
        this.lbMaxZ.TabIndex = 34;
        this.lbMaxZ.Text = "Maximum Elevation:";
        // 
        // MinX
        // 
        this.MinX.DecimalPlaces = 4;
        this.MinX.Enabled = false;
        this.MinX.Location = new System.Drawing.Point(126, 41);
        this.MinX.Name = "nmMinX";
        this.MinX.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MinX.Size = new System.Drawing.Size(100, 20);
        this.MinX.TabIndex = 22;
        this.MinX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MinX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMinX_KeyDown);
        // 
        // MaxX
        // 
        this.MaxX.DecimalPlaces = 4;
        this.MaxX.Enabled = false;
        this.MaxX.Location = new System.Drawing.Point(356, 41);
        this.MaxX.Name = "nmMaxX";
        this.MaxX.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MaxX.Size = new System.Drawing.Size(100, 20);
        this.MaxX.TabIndex = 23;
        this.MaxX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MaxX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMaxX_KeyDown);
        // 
        // MinY
        // 
        this.MinY.DecimalPlaces = 4;
        this.MinY.Enabled = false;
        this.MinY.Location = new System.Drawing.Point(126, 67);
        this.MinY.Name = "nmMinY";
        this.MinY.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MinY.Size = new System.Drawing.Size(100, 20);
        this.MinY.TabIndex = 26;
        this.MinY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MinY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMinY_KeyDown);
        // 
        // MaxY
        // 
        this.MaxY.DecimalPlaces = 4;
        this.MaxY.Enabled = false;
        this.MaxY.Location = new System.Drawing.Point(356, 67);
        this.MaxY.Name = "nmMaxY";
        this.MaxY.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MaxY.Size = new System.Drawing.Size(100, 20);
        this.MaxY.TabIndex = 27;
        this.MaxY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MaxY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMaxY_KeyDown);
        // 
        // MinZ
        // 
        this.MinZ.DecimalPlaces = 4;
        this.MinZ.Enabled = false;
        this.MinZ.Location = new System.Drawing.Point(126, 125);
        this.MinZ.Name = "nmMinZ";
        this.MinZ.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MinZ.Size = new System.Drawing.Size(100, 20);
        this.MinZ.TabIndex = 31;
        this.MinZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MinZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMinZ_KeyDown);
        // 
        // MaxZ
        // 
        this.MaxZ.DecimalPlaces = 4;
        this.MaxZ.Enabled = false;
        this.MaxZ.Location = new System.Drawing.Point(356, 125);
        this.MaxZ.Name = "nmMaxZ";
        this.MaxZ.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MaxZ.Size = new System.Drawing.Size(100, 20);
        this.MaxZ.TabIndex = 32;
        this.MaxZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MaxZ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMaxZ_KeyDown);
        // 
        // FilterXY
        // 
        this.FilterXY.AutoSize = true;
        this.FilterXY.Location = new System.Drawing.Point(12, 18);
        this.FilterXY.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
        this.FilterXY.Name = "cbFilterXY";
        this.FilterXY.Size = new System.Drawing.Size(191, 17);
        this.FilterXY.TabIndex = 21;
        this.FilterXY.Text = "Filter Content by Coordinate Range";
        this.FilterXY.UseVisualStyleBackColor = true;
        this.FilterXY.CheckedChanged += new System.EventHandler(this.cbFilterXY_CheckedChanged);
        // 
        // FilterElevation
        // 
        this.FilterElevation.AutoSize = true;
        this.FilterElevation.Location = new System.Drawing.Point(12, 102);
        this.FilterElevation.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.FilterElevation.Name = "cbFilterElevation";
        this.FilterElevation.Size = new System.Drawing.Size(184, 17);
        this.FilterElevation.TabIndex = 30;
        this.FilterElevation.Text = "Filter Content by Elevation Range";
        this.FilterElevation.UseVisualStyleBackColor = true;
        this.FilterElevation.CheckedChanged += new System.EventHandler(this.cbFilterElevation_CheckedChanged);
        // 
        // lbMinEdgeLength
        // 
        this.lbMinEdgeLength.AutoSize = true;
        this.lbMinEdgeLength.Enabled = false;
        this.lbMinEdgeLength.Location = new System.Drawing.Point(12, 243);
        this.lbMinEdgeLength.Name = "lbMinEdgeLength";
        this.lbMinEdgeLength.Size = new System.Drawing.Size(87, 13);
        this.lbMinEdgeLength.TabIndex = 19;
        this.lbMinEdgeLength.Text = "Minimum Length:";
        // 
        // lbMaxEdgeLength
        // 
        this.lbMaxEdgeLength.AutoSize = true;
        this.lbMaxEdgeLength.Enabled = false;
        this.lbMaxEdgeLength.Location = new System.Drawing.Point(235, 243);
        this.lbMaxEdgeLength.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.lbMaxEdgeLength.Name = "lbMaxEdgeLength";
        this.lbMaxEdgeLength.Size = new System.Drawing.Size(90, 13);
        this.lbMaxEdgeLength.TabIndex = 20;
        this.lbMaxEdgeLength.Text = "Maximum Length:";
        // 
        // MinEdgeLength
        // 
        this.MinEdgeLength.DecimalPlaces = 4;
        this.MinEdgeLength.Enabled = false;
        this.MinEdgeLength.Location = new System.Drawing.Point(126, 241);
        this.MinEdgeLength.Name = "nmMinEdgeLength";
        this.MinEdgeLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MinEdgeLength.Size = new System.Drawing.Size(100, 20);
        this.MinEdgeLength.TabIndex = 17;
        this.MinEdgeLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MinEdgeLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMinEdgeLength_KeyDown);
        // 
        // MaxEdgeLength
        // 
        this.MaxEdgeLength.DecimalPlaces = 4;
        this.MaxEdgeLength.Enabled = false;
        this.MaxEdgeLength.Location = new System.Drawing.Point(356, 241);
        this.MaxEdgeLength.Name = "nmMaxEdgeLength";
        this.MaxEdgeLength.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MaxEdgeLength.Size = new System.Drawing.Size(100, 20);
        this.MaxEdgeLength.TabIndex = 18;
        this.MaxEdgeLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MaxEdgeLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMaxEdgeLength_KeyDown);
        // 
        // FilterEdgeLength
        // 
        this.FilterEdgeLength.AutoSize = true;
        this.FilterEdgeLength.Location = new System.Drawing.Point(12, 218);
        this.FilterEdgeLength.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.FilterEdgeLength.Name = "cbFilterEdgeLength";
        this.FilterEdgeLength.Size = new System.Drawing.Size(183, 17);
        this.FilterEdgeLength.TabIndex = 16;
        this.FilterEdgeLength.Text = "Filter Content by 2D Edge Length";
        this.FilterEdgeLength.UseVisualStyleBackColor = true;
        this.FilterEdgeLength.CheckedChanged += new System.EventHandler(this.cbFilterEdgeLength_CheckedChanged);
        // 
        // FilterEdgeSlope
        // 
        this.FilterEdgeSlope.AutoSize = true;
        this.FilterEdgeSlope.Location = new System.Drawing.Point(12, 160);
        this.FilterEdgeSlope.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.FilterEdgeSlope.Name = "cbFilterEdgeSlope";
        this.FilterEdgeSlope.Size = new System.Drawing.Size(160, 17);
        this.FilterEdgeSlope.TabIndex = 35;
        this.FilterEdgeSlope.Text = "Filter Content by Edge Slope";
        this.FilterEdgeSlope.UseVisualStyleBackColor = true;
        this.FilterEdgeSlope.CheckedChanged += new System.EventHandler(this.cbFilterEdgeSlope_CheckedChanged);
        // 
        // lbMaxEdgeSlope
        // 
        this.lbMaxEdgeSlope.AutoSize = true;
        this.lbMaxEdgeSlope.Enabled = false;
        this.lbMaxEdgeSlope.Location = new System.Drawing.Point(235, 185);
        this.lbMaxEdgeSlope.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
        this.lbMaxEdgeSlope.Name = "lbMaxEdgeSlope";
        this.lbMaxEdgeSlope.Size = new System.Drawing.Size(101, 13);
        this.lbMaxEdgeSlope.TabIndex = 39;
        this.lbMaxEdgeSlope.Text = "Maximum Slope (%):";
        // 
        // lbMinEdgeSlope
        // 
        this.lbMinEdgeSlope.AutoSize = true;
        this.lbMinEdgeSlope.Enabled = false;
        this.lbMinEdgeSlope.Location = new System.Drawing.Point(12, 185);
        this.lbMinEdgeSlope.Name = "lbMinEdgeSlope";
        this.lbMinEdgeSlope.Size = new System.Drawing.Size(98, 13);
        this.lbMinEdgeSlope.TabIndex = 38;
        this.lbMinEdgeSlope.Text = "Minimum Slope (%):";
        // 
        // MinEdgeSlope
        // 
        this.MinEdgeSlope.DecimalPlaces = 4;
        this.MinEdgeSlope.Enabled = false;
        this.MinEdgeSlope.Location = new System.Drawing.Point(126, 183);
        this.MinEdgeSlope.Name = "nmMinEdgeSlope";
        this.MinEdgeSlope.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MinEdgeSlope.Size = new System.Drawing.Size(100, 20);
        this.MinEdgeSlope.TabIndex = 36;
        this.MinEdgeSlope.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MinEdgeSlope.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMinEdgeSlope_KeyDown);
        // 
        // MaxEdgeSlope
        // 
        this.MaxEdgeSlope.DecimalPlaces = 4;
        this.MaxEdgeSlope.Enabled = false;
        this.MaxEdgeSlope.Location = new System.Drawing.Point(356, 183);
        this.MaxEdgeSlope.Name = "nmMaxEdgeSlope";
        this.MaxEdgeSlope.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.MaxEdgeSlope.Size = new System.Drawing.Size(100, 20);
        this.MaxEdgeSlope.TabIndex = 37;
        this.MaxEdgeSlope.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.MaxEdgeSlope.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nmMaxEdgeSlope_KeyDown);
        // 
        // TriangleFilterForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(478, 336);
        this.Controls.Add(this.lbMaxEdgeSlope);
        this.Controls.Add(this.lbMinEdgeSlope);
        this.Controls.Add(this.MaxEdgeSlope);
        this.Controls.Add(this.MinEdgeSlope);
        this.Controls.Add(this.FilterEdgeSlope);
        this.Controls.Add(this.lbMaxZ);
        this.Controls.Add(this.lbMinZ);
        this.Controls.Add(this.MaxZ);
        this.Controls.Add(this.MinZ);
        this.Controls.Add(this.FilterElevation);
        this.Controls.Add(this.lbMaxY);
        this.Controls.Add(this.lbMinY);
        this.Controls.Add(this.MaxY);
        this.Controls.Add(this.MinY);
        this.Controls.Add(this.lbMaxX);
        this.Controls.Add(this.lbMinX);
        this.Controls.Add(this.MaxX);
        this.Controls.Add(this.MinX);
        this.Controls.Add(this.FilterXY);
        this.Controls.Add(this.lbMaxEdgeLength);
        this.Controls.Add(this.lbMinEdgeLength);
        this.Controls.Add(this.MaxEdgeLength);
        this.Controls.Add(this.MinEdgeLength);
        this.Controls.Add(this.FilterEdgeLength);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(484, 364);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(484, 364);
        this.Name = "TriangleFilterForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Surface Triangle/Cell Filter";
        this.Load += new System.EventHandler(this.TriangleFilterForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.MinX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinZ)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxZ)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinEdgeLength)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxEdgeLength)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MinEdgeSlope)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.MaxEdgeSlope)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
