/*
 * A modal dialog that keeps the Object Set's values in public fields, filled from the constructor
 * and overwritten from the controls only when OK is clicked. The browse buttons fill the path
 * boxes through standard file and folder pickers that open at the current text. The Edit button
 * loads the template into a DisplayOptions and passes it, with the stored font, colours, paper
 * sizes and label flag, to LayoutOptionsForm. The path that dialog returns goes back into the
 * template box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

/// <summary>
/// Creates or edits one Object Set: its name, description, the action run on it, the Layout
/// Options template (INI) the report uses and the folder the report is written to. The font,
/// colours, paper sizes and label flag are handed on to the Layout Options dialog that edits the
/// template.
/// </summary>
internal sealed class ObjectSetForm : Form
{
    private Label lbName;
    private TextBox tbName;
    private Label lbDescription;
    private TextBox tbDescription;
    private Label lbAction;
    private ComboBox cbAction;
    private Label lbOptionsFilePath;
    private TextBox tbOptionsFilePath;
    private Button btnBrowseOptions;
    private Button btnEditOptions;
    private Label lbOutputPath;
    private TextBox tbOutputPath;
    private Button btnBrowseOutput;
    private Button btnOk;
    private Button btnCancel;

    /// <summary>
    /// Set once in the constructor; only btnEditOptions_Click reads them.
    /// </summary>
    private Font headerFont;
    private Color accentColor;
    private List<KeyValuePair<string, float[]>> paperSizes;
    private Color highlightColor;
    private bool categoryLabels;

    internal string ObjectName;
    internal string Description;
    internal ObjectSetAction Action;
    internal string OptionsFilePath;
    internal string OutputPath;

    internal ObjectSetForm(string title, string objectName, string description, int action, string optionsFilePath, string outputPath, Font font, Color accent, List<KeyValuePair<string, float[]>> entries, Color highlight, bool labels)
    {
        ObjectName = objectName;
        Description = description;
        Action = (ObjectSetAction)action;
        OptionsFilePath = optionsFilePath;
        OutputPath = outputPath;
        headerFont = font;
        accentColor = accent;
        paperSizes = entries;
        highlightColor = highlight;
        categoryLabels = labels;

        InitializeComponent();

        this.Text = title;
        this.tbName.Text = objectName;
        this.tbDescription.Text = description;
        // The labels follow the enum order, so the list index is the action value.
        this.cbAction.Items.AddRange(ActionDescriptions.GetObjectSetActionLabels());
        // The action value must lie between -1 and the label count minus one, or the SelectedIndex
        // setter throws; for example, 2 selects the third label.
        this.cbAction.SelectedIndex = action;
        this.tbOptionsFilePath.Text = optionsFilePath;
        this.tbOutputPath.Text = outputPath;
    }

    /// <summary>
    /// Copies the boxes back; on Cancel the fields keep the constructor values.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        ObjectName = this.tbName.Text;
        Description = this.tbDescription.Text;
        // As a DropDownList, the box only yields listed indexes, or -1 when nothing is selected,
        // so the third label casts back to action value 2.
        Action = (ObjectSetAction)this.cbAction.SelectedIndex;
        OptionsFilePath = this.tbOptionsFilePath.Text;
        OutputPath = this.tbOutputPath.Text;
    }

    private void btnBrowseOptions_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Title = "Open Layout Options Template";
            dialog.Filter = "Layout Options Template (*.ini)|*.ini";
            // Seeding the name with the current text opens the picker at that file; an empty box
            // opens it with no file chosen.
            dialog.FileName = this.tbOptionsFilePath.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.tbOptionsFilePath.Text = dialog.FileName;
            }
        }
    }

    /// <summary>
    /// Opens the template in the Layout Options dialog, which offers to save it on OK; the path it
    /// ends with (a Save As may change it) becomes the set's template.
    /// </summary>
    private void btnEditOptions_Click(object sender, EventArgs e)
    {
        DisplayOptions options = new DisplayOptions();
        // An empty path skips loading, so the dialog starts from a fresh DisplayOptions.
        if (this.tbOptionsFilePath.Text != "")
        {
            options.LoadSettings2(this.tbOptionsFilePath.Text);
        }

        // The current box text is passed as the template path, so a save in that dialog can write
        // to it.
        LayoutOptionsForm optionsDialog = new LayoutOptionsForm(options, headerFont, "tabReports", highlightColor, paperSizes, accentColor, categoryLabels, this.tbOptionsFilePath.Text, true);

        if (AcadApp.ShowModalDialog(this, optionsDialog, false) == DialogResult.OK)
        {
            // Only the box changes here; OptionsFilePath is set in btnOk_Click, so cancelling this
            // form drops the new path even if the template was already saved.
            this.tbOptionsFilePath.Text = optionsDialog.footer;
        }
    }

    private void btnBrowseOutput_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            // Starts the folder picker at the current output folder.
            dialog.SelectedPath = this.tbOutputPath.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.tbOutputPath.Text = dialog.SelectedPath;
            }
        }
    }

    /// <summary>
    /// btnOk is also the AcceptButton, so Enter runs btnOk_Click's copy before its DialogResult
    /// closes the form.
    /// </summary>
    private void InitializeComponent()
    {
        this.lbName = new System.Windows.Forms.Label();
        this.tbName = new System.Windows.Forms.TextBox();
        this.lbDescription = new System.Windows.Forms.Label();
        this.tbDescription = new System.Windows.Forms.TextBox();
        this.lbAction = new System.Windows.Forms.Label();
        this.cbAction = new System.Windows.Forms.ComboBox();
        this.lbOptionsFilePath = new System.Windows.Forms.Label();
        this.tbOptionsFilePath = new System.Windows.Forms.TextBox();
        this.btnBrowseOptions = new System.Windows.Forms.Button();
        this.btnEditOptions = new System.Windows.Forms.Button();
        this.lbOutputPath = new System.Windows.Forms.Label();
        this.tbOutputPath = new System.Windows.Forms.TextBox();
        this.btnBrowseOutput = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbName
        // 
        this.lbName.AutoSize = true;
        this.lbName.Location = new System.Drawing.Point(9, 12);
        this.lbName.Name = "lbName";
        this.lbName.TabIndex = 0;
        this.lbName.Text = "Name:";
        // 
        // tbName
        // 
        this.tbName.Location = new System.Drawing.Point(12, 30);
        this.tbName.Name = "tbName";
        this.tbName.Size = new System.Drawing.Size(400, 20);
        this.tbName.TabIndex = 1;
        // 
        // lbDescription
        // 
        this.lbDescription.AutoSize = true;
        this.lbDescription.Location = new System.Drawing.Point(9, 58);
        this.lbDescription.Name = "lbDescription";
        this.lbDescription.TabIndex = 2;
        this.lbDescription.Text = "Description:";
        // 
        // tbDescription
        // 
        this.tbDescription.Location = new System.Drawing.Point(12, 76);
        this.tbDescription.Name = "tbDescription";
        this.tbDescription.Size = new System.Drawing.Size(400, 20);
        this.tbDescription.TabIndex = 3;
        // 
        // lbAction
        // 
        this.lbAction.AutoSize = true;
        this.lbAction.Location = new System.Drawing.Point(9, 104);
        this.lbAction.Name = "lbAction";
        this.lbAction.TabIndex = 4;
        this.lbAction.Text = "Action:";
        // 
        // cbAction
        // 
        this.cbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbAction.Location = new System.Drawing.Point(12, 122);
        this.cbAction.Name = "cbAction";
        this.cbAction.Size = new System.Drawing.Size(400, 21);
        this.cbAction.TabIndex = 5;
        // 
        // lbOptionsFilePath
        // 
        this.lbOptionsFilePath.AutoSize = true;
        this.lbOptionsFilePath.Location = new System.Drawing.Point(9, 150);
        this.lbOptionsFilePath.Name = "lbOptionsFilePath";
        this.lbOptionsFilePath.TabIndex = 6;
        this.lbOptionsFilePath.Text = "Layout Options Template:";
        // 
        // tbOptionsFilePath
        // 
        this.tbOptionsFilePath.Location = new System.Drawing.Point(12, 168);
        this.tbOptionsFilePath.Name = "tbOptionsFilePath";
        this.tbOptionsFilePath.Size = new System.Drawing.Size(310, 20);
        this.tbOptionsFilePath.TabIndex = 7;
        // 
        // btnBrowseOptions
        // 
        this.btnBrowseOptions.Location = new System.Drawing.Point(328, 167);
        this.btnBrowseOptions.Name = "btnBrowseOptions";
        this.btnBrowseOptions.Size = new System.Drawing.Size(30, 22);
        this.btnBrowseOptions.TabIndex = 8;
        this.btnBrowseOptions.Text = "...";
        this.btnBrowseOptions.UseVisualStyleBackColor = true;
        this.btnBrowseOptions.Click += new System.EventHandler(this.btnBrowseOptions_Click);
        // 
        // btnEditOptions
        // 
        this.btnEditOptions.Location = new System.Drawing.Point(362, 167);
        this.btnEditOptions.Name = "btnEditOptions";
        this.btnEditOptions.Size = new System.Drawing.Size(50, 22);
        this.btnEditOptions.TabIndex = 9;
        this.btnEditOptions.Text = "Edit...";
        this.btnEditOptions.UseVisualStyleBackColor = true;
        this.btnEditOptions.Click += new System.EventHandler(this.btnEditOptions_Click);
        // 
        // lbOutputPath
        // 
        this.lbOutputPath.AutoSize = true;
        this.lbOutputPath.Location = new System.Drawing.Point(9, 196);
        this.lbOutputPath.Name = "lbOutputPath";
        this.lbOutputPath.TabIndex = 10;
        this.lbOutputPath.Text = "Output Folder:";
        // 
        // tbOutputPath
        // 
        this.tbOutputPath.Location = new System.Drawing.Point(12, 214);
        this.tbOutputPath.Name = "tbOutputPath";
        this.tbOutputPath.Size = new System.Drawing.Size(364, 20);
        this.tbOutputPath.TabIndex = 11;
        // 
        // btnBrowseOutput
        // 
        this.btnBrowseOutput.Location = new System.Drawing.Point(382, 213);
        this.btnBrowseOutput.Name = "btnBrowseOutput";
        this.btnBrowseOutput.Size = new System.Drawing.Size(30, 22);
        this.btnBrowseOutput.TabIndex = 12;
        this.btnBrowseOutput.Text = "...";
        this.btnBrowseOutput.UseVisualStyleBackColor = true;
        this.btnBrowseOutput.Click += new System.EventHandler(this.btnBrowseOutput_Click);
        // 
        // btnOk
        // 
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(246, 252);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(80, 22);
        this.btnOk.TabIndex = 13;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(332, 252);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(80, 22);
        this.btnCancel.TabIndex = 14;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // ObjectSetForm
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(424, 286);
        this.Controls.Add(this.lbName);
        this.Controls.Add(this.tbName);
        this.Controls.Add(this.lbDescription);
        this.Controls.Add(this.tbDescription);
        this.Controls.Add(this.lbAction);
        this.Controls.Add(this.cbAction);
        this.Controls.Add(this.lbOptionsFilePath);
        this.Controls.Add(this.tbOptionsFilePath);
        this.Controls.Add(this.btnBrowseOptions);
        this.Controls.Add(this.btnEditOptions);
        this.Controls.Add(this.lbOutputPath);
        this.Controls.Add(this.tbOutputPath);
        this.Controls.Add(this.btnBrowseOutput);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.btnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ObjectSetForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
