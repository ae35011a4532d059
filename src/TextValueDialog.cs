/*
 * Shows one value in a fixed-size box centred on its parent and hands back the result through the
 * Value field, which keeps the constructor's text unless OK copies the box into it. Cancel, Esc
 * and a read-only dialog therefore all return the value unchanged.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Dialog that edits one text value. The caption is the window title and the label names the
/// value; when not editable the box is read-only and only shows the value.
/// </summary>
internal sealed class TextValueDialog : Form
{
    private Label lbValue;
    private TextBox tbValue;
    private Button btnOk;
    private Button btnCancel;

    internal string Value;

    internal TextValueDialog(string caption, string label, string value, bool editable)
    {
        Value = value;
        InitializeComponent();

        this.Text = caption;
        this.lbValue.Text = label;
        this.tbValue.Text = value;
        this.tbValue.ReadOnly = !editable;
        this.btnOk.Enabled = editable;
    }

    /// <summary>
    /// Copies the text back to Value. The OK button's DialogResult closes the dialog; on Cancel
    /// Value keeps the text given to the constructor.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        // Value is set here, before ShowDialog returns to the caller.
        Value = this.tbValue.Text;
    }

    private void InitializeComponent()
    {
        this.lbValue = new System.Windows.Forms.Label();
        this.tbValue = new System.Windows.Forms.TextBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbValue
        // 
        this.lbValue.AutoSize = true;
        this.lbValue.Location = new System.Drawing.Point(9, 12);
        this.lbValue.Name = "lbValue";
        this.lbValue.TabIndex = 0;
        // 
        // tbValue
        // 
        this.tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.tbValue.Location = new System.Drawing.Point(12, 31);
        this.tbValue.Name = "tbValue";
        this.tbValue.Size = new System.Drawing.Size(310, 20);
        this.tbValue.TabIndex = 1;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(156, 66);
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
        this.btnCancel.Location = new System.Drawing.Point(242, 66);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // TextValueDialog
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(334, 100);
        this.Controls.Add(this.lbValue);
        this.Controls.Add(this.tbValue);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TextValueDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
