using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Dialog that picks one value of an enumeration. The caption is the window title, the label names
/// the value, and the list shows the names of items; SelectedKey is the key of the chosen name.
/// </summary>
internal sealed class EditEnumForm : Form
{
    private Label lbValue;
    private ComboBox cbValue;
    private Button btnOk;
    private Button btnCancel;

    internal int SelectedKey;

    internal EditEnumForm(string title, string label, int selectedKey, Dictionary<int, string> items)
    {
        SelectedKey = selectedKey;
        InitializeComponent();

        this.Text = title;
        this.lbValue.Text = label;
        // A BindingSource over the dictionary lists KeyValuePair items, hence the members "Value"
        // and "Key".
        this.cbValue.DataSource = new BindingSource(items, null);
        this.cbValue.DisplayMember = "Value";
        this.cbValue.ValueMember = "Key";
        // Set after ValueMember so the key is matched against Key.
        this.cbValue.SelectedValue = selectedKey;
    }

    /// <summary>
    /// Copies the chosen key back to SelectedKey. On Cancel SelectedKey keeps the key given to the
    /// constructor.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        // Null when nothing is selected; SelectedKey then keeps the constructor's key.
        if (this.cbValue.SelectedValue != null)
        {
            SelectedKey = (int)this.cbValue.SelectedValue;
        }
    }

    private void InitializeComponent()
    {
        this.lbValue = new System.Windows.Forms.Label();
        this.cbValue = new System.Windows.Forms.ComboBox();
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
        // cbValue
        // 
        this.cbValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbValue.Location = new System.Drawing.Point(12, 31);
        this.cbValue.Name = "cbValue";
        this.cbValue.Size = new System.Drawing.Size(310, 21);
        this.cbValue.TabIndex = 1;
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
        // EditEnumForm
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(334, 100);
        this.Controls.Add(this.lbValue);
        this.Controls.Add(this.cbValue);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditEnumForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
