/*
 * Shows one number in a fixed-size dialog. The constructor stores the given number in Value,
 * builds the controls and loads the spinner. Only the OK click copies the edited number back, so
 * callers read Value after the dialog closes.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Dialog that edits one number shown with the given decimal places. The caption is both the
/// window title and the label (callers pass texts such as "Raise or lower entire surface by:");
/// when not editable the value is only shown.
/// </summary>
internal sealed class NumericValueDialog : Form
{
    private Label lbValue;
    private NumericUpDown nmValue;
    private Button btnOk;
    private Button btnCancel;

    internal double Value;

    internal NumericValueDialog(string caption, double value, int decimals, bool editable)
    {
        Value = value;
        InitializeComponent();

        this.Text = caption;
        this.lbValue.Text = caption;
        // The limits are widened before Value is set, so any value the caller passes fits.
        this.nmValue.Minimum = decimal.MinValue;
        this.nmValue.Maximum = decimal.MaxValue;
        this.nmValue.DecimalPlaces = decimals;
        // The double-to-decimal cast throws OverflowException for NaN, infinity or magnitudes
        // beyond the decimal range, before the dialog is shown.
        this.nmValue.Value = (decimal)value;
        this.nmValue.ReadOnly = !editable;
        // With OK disabled, only Cancel or Escape closes the dialog, so Value keeps the
        // constructor's number.
        this.btnOk.Enabled = editable;
    }

    /// <summary>
    /// Copies the number back to Value. On Cancel Value keeps the number given to the constructor.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        Value = (double)this.nmValue.Value;
    }

    private void InitializeComponent()
    {
        this.lbValue = new System.Windows.Forms.Label();
        this.nmValue = new System.Windows.Forms.NumericUpDown();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.nmValue)).BeginInit();
        this.SuspendLayout();
        // 
        // lbValue
        // 
        this.lbValue.AutoSize = true;
        this.lbValue.Location = new System.Drawing.Point(9, 12);
        this.lbValue.Name = "lbValue";
        this.lbValue.TabIndex = 0;
        // 
        // nmValue
        // 
        this.nmValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.nmValue.Location = new System.Drawing.Point(12, 31);
        this.nmValue.Name = "nmValue";
        this.nmValue.Size = new System.Drawing.Size(270, 20);
        this.nmValue.TabIndex = 1;
        this.nmValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(116, 66);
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
        this.btnCancel.Location = new System.Drawing.Point(202, 66);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // NumericValueDialog
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(294, 100);
        this.Controls.Add(this.lbValue);
        this.Controls.Add(this.nmValue);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "NumericValueDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        ((System.ComponentModel.ISupportInitialize)(this.nmValue)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
