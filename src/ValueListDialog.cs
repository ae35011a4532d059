/*
 * Fills a single-select list with one row per dictionary entry, showing the key as the code and
 * the number in the second column. The choice comes back through SelectedValue, which starts as
 * the current value. OK copies the selected row's text into it, and a double-click goes through
 * the same OK path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

/// <summary>
/// Picks one value from a list of values and their counts (the corridor feature-line codes and
/// how many feature lines each has). The current value starts selected and is drawn in the
/// editable-value colour.
/// </summary>
internal sealed class ValueListDialog : Form
{
    private ListView lvValues;
    private ColumnHeader chValue;
    private ColumnHeader chCount;
    private Button btnOk;
    private Button btnCancel;

    internal string SelectedValue;

    internal ValueListDialog(Dictionary<string, int> values, string currentValue, PreferenceOptions preferences)
    {
        SelectedValue = currentValue;
        InitializeComponent();

        ListViewHelpers.ApplyInfoColorSchemeToListView(this.lvValues);

        foreach (KeyValuePair<string, int> kvp in values)
        {
            ListViewItem item = new ListViewItem(kvp.Key);
            item.Name = kvp.Key;
            item.SubItems.Add(kvp.Value.ToString());
            // When the current value is not a key, no row is selected and OK then leaves
            // SelectedValue unchanged.
            if (kvp.Key == currentValue)
            {
                item.ForeColor = preferences.EditableValueHighlightColor;
                item.Selected = true;
            }
            this.lvValues.Items.Add(item);
        }
    }

    /// <summary>
    /// With no row selected the value stays as it was given.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        if (this.lvValues.SelectedItems.Count == 1)
        {
            SelectedValue = this.lvValues.SelectedItems[0].Text;
        }
    }

    private void lvValues_DoubleClick(object sender, EventArgs e)
    {
        // PerformClick runs btnOk_Click and, through the button's DialogResult, closes the dialog
        // with OK.
        this.btnOk.PerformClick();
    }

    private void InitializeComponent()
    {
        this.lvValues = new System.Windows.Forms.ListView();
        this.chValue = new System.Windows.Forms.ColumnHeader();
        this.chCount = new System.Windows.Forms.ColumnHeader();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lvValues
        // 
        this.lvValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.lvValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chValue, this.chCount });
        this.lvValues.FullRowSelect = true;
        this.lvValues.HideSelection = false;
        this.lvValues.Location = new System.Drawing.Point(12, 12);
        this.lvValues.MultiSelect = false;
        this.lvValues.Name = "lvValues";
        this.lvValues.Size = new System.Drawing.Size(310, 240);
        this.lvValues.TabIndex = 0;
        this.lvValues.UseCompatibleStateImageBehavior = false;
        this.lvValues.View = System.Windows.Forms.View.Details;
        this.lvValues.DoubleClick += new System.EventHandler(this.lvValues_DoubleClick);
        // 
        // chValue
        // 
        this.chValue.Text = "Code";
        this.chValue.Width = 200;
        // 
        // chCount
        // 
        this.chCount.Text = "Feature Lines";
        this.chCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.chCount.Width = 90;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(156, 264);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 22);
        this.btnOk.TabIndex = 1;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(242, 264);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // ValueListDialog
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(334, 298);
        this.Controls.Add(this.lvValues);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ValueListDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ProjectExplorer for AutoCAD Civil 3D | Corridor Filter";
        this.ResumeLayout(false);
    }
}
