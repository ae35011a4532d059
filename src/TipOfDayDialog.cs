/*
 * Shows one tip from a fixed list, starting at a random index, and Next Tip steps through the list
 * in a loop. The check box starts from the caller's flag. However the window closes, the box's
 * state is written to the current user's registry after the form has closed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Shown when the main window opens while ShowTips is set. The box at the bottom is that setting;
/// closing the dialog writes it back as "1" or "0", the form RegistryFlags reads.
/// </summary>
internal sealed class TipOfDayDialog : Form
{
    private static readonly string[] Tips = new string[]
    {
        "Select a row and press S to select, Z to zoom to or P to pan to its object in the drawing.",
        "Hold Ctrl in a list to highlight the objects of the selected rows in the drawing.",
        "Values drawn in the editable-value colour can be changed: double-click them.",
        "Right-click a list for the commands that apply to the selected rows.",
        "Object Sets keep chosen objects in the drawing, so they can be reported together later.",
        "Layout Options can be saved as a template and used again for other reports.",
        "The Output History lists every report generated from this drawing."
    };

    private Label lbTip;
    private CheckBox cbShowTips;
    private Button btnNext;
    private Button btnClose;
    private int tipIndex;

    internal TipOfDayDialog(bool showTips)
    {
        InitializeComponent();

        this.cbShowTips.Checked = showTips;
        // Random.Next(7) gives an index from 0 to 6, so any tip can come first.
        this.tipIndex = new Random().Next(Tips.Length);
        this.lbTip.Text = Tips[this.tipIndex];
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
        // Wraps around: from the last tip, index 6, (6 + 1) % 7 gives 0.
        this.tipIndex = (this.tipIndex + 1) % Tips.Length;
        this.lbTip.Text = Tips[this.tipIndex];
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void TipOfDayDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
        // CreateSubKey opens the key or creates it when missing, so the first close also works.
        using (RegistryKey tipsKey = Registry.CurrentUser.CreateSubKey(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0"))
        {
            tipsKey.SetValue("ShowTips", this.cbShowTips.Checked == true ? "1" : "0");
        }
    }

    private void InitializeComponent()
    {
        this.lbTip = new System.Windows.Forms.Label();
        this.cbShowTips = new System.Windows.Forms.CheckBox();
        this.btnNext = new System.Windows.Forms.Button();
        this.btnClose = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbTip
        // 
        this.lbTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.lbTip.BackColor = System.Drawing.SystemColors.Info;
        this.lbTip.ForeColor = System.Drawing.SystemColors.InfoText;
        this.lbTip.Location = new System.Drawing.Point(12, 12);
        this.lbTip.Name = "lbTip";
        this.lbTip.Padding = new System.Windows.Forms.Padding(6);
        this.lbTip.Size = new System.Drawing.Size(330, 90);
        this.lbTip.TabIndex = 0;
        // 
        // cbShowTips
        // 
        this.cbShowTips.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.cbShowTips.AutoSize = true;
        this.cbShowTips.Location = new System.Drawing.Point(12, 117);
        this.cbShowTips.Name = "cbShowTips";
        this.cbShowTips.TabIndex = 1;
        this.cbShowTips.Text = "Show tips at startup";
        this.cbShowTips.UseVisualStyleBackColor = true;
        // 
        // btnNext
        // 
        this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnNext.Location = new System.Drawing.Point(176, 114);
        this.btnNext.Name = "btnNext";
        this.btnNext.Size = new System.Drawing.Size(80, 22);
        this.btnNext.TabIndex = 2;
        this.btnNext.Text = "Next Tip";
        this.btnNext.UseVisualStyleBackColor = true;
        this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
        // 
        // btnClose
        // 
        this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnClose.Location = new System.Drawing.Point(262, 114);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(80, 22);
        this.btnClose.TabIndex = 3;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // TipOfDayDialog
        // 
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(354, 148);
        this.Controls.Add(this.lbTip);
        this.Controls.Add(this.cbShowTips);
        this.Controls.Add(this.btnNext);
        this.Controls.Add(this.btnClose);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TipOfDayDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ProjectExplorer for AutoCAD Civil 3D | Tip of the Day";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TipOfDayDialog_FormClosed);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
