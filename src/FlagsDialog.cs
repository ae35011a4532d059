using System;
using System.Windows.Forms;

/// <summary>
/// Asked before a Quick Report. The first box keeps the Layout Options of the last Quick Report
/// of this session (it is offered only once such a report exists, hence enabled); the second box
/// shows the Layout Options before the report is generated.
/// </summary>
internal sealed class FlagsDialog : Form
{
    private CheckBox cbEntireDatabase;
    private CheckBox cbRawValues;
    private Button btnOk;
    private Button btnCancel;

    internal bool EntireDatabase;
    internal bool RawValues;

    internal FlagsDialog(bool enabled, bool entireDatabase, bool rawValues)
    {
        // Set before the dialog shows so that Cancel returns the values passed in.
        EntireDatabase = entireDatabase;
        RawValues = rawValues;
        InitializeComponent();

        // A disabled box still shows entireDatabase, and OK copies it back unchanged.
        this.cbEntireDatabase.Enabled = enabled;
        this.cbEntireDatabase.Checked = entireDatabase;
        this.cbRawValues.Checked = rawValues;
    }

    /// <summary>
    /// Copies both boxes back; on Cancel the fields keep the constructor values.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        EntireDatabase = this.cbEntireDatabase.Checked;
        RawValues = this.cbRawValues.Checked;
    }

    private void InitializeComponent()
    {
        this.cbEntireDatabase = new System.Windows.Forms.CheckBox();
        this.cbRawValues = new System.Windows.Forms.CheckBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // cbEntireDatabase
        // 
        this.cbEntireDatabase.AutoSize = true;
        this.cbEntireDatabase.Location = new System.Drawing.Point(12, 12);
        this.cbEntireDatabase.Name = "cbEntireDatabase";
        this.cbEntireDatabase.TabIndex = 0;
        this.cbEntireDatabase.Text = "Use the Layout Options of the last Quick Report";
        this.cbEntireDatabase.UseVisualStyleBackColor = true;
        // 
        // cbRawValues
        // 
        this.cbRawValues.AutoSize = true;
        this.cbRawValues.Location = new System.Drawing.Point(12, 38);
        this.cbRawValues.Name = "cbRawValues";
        this.cbRawValues.TabIndex = 1;
        this.cbRawValues.Text = "Show the Layout Options before generating the report";
        this.cbRawValues.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(176, 76);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 22);
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(262, 76);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // FlagsDialog
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(354, 110);
        this.Controls.Add(this.cbEntireDatabase);
        this.Controls.Add(this.cbRawValues);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FlagsDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ProjectExplorer for AutoCAD Civil 3D | Quick Report";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
