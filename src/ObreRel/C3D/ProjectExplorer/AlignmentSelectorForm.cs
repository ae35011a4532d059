/*
 * Lets the user pick one AutoCAD object from two list views, one on an Alignments tab and one on a
 * Surfaces tab, which callers fill through the internal list fields. The constructor seeds
 * SelectedId with the caller's current object and SelectedName with an empty string. Pressing OK
 * replaces both with the single selected row of whichever tab is showing, whose Tag must hold an
 * ObjectId. The caller reads both properties after the form closes. The two lists share one
 * tooltip and one last-position field for sub-item tooltips.
 */
namespace ObreRel.C3D.ProjectExplorer
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Aec.DatabaseServices;
    using Autodesk.AutoCAD.Colors;

    internal sealed class AlignmentSelectorForm : System.Windows.Forms.Form
    {
        private ObreRel.C3D.ProjectExplorer.DisplayOptions displayOptions;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Filled from outside, and each row's Tag must be an ObjectId: btnOk_Click casts it
        /// directly, so a non-null Tag of any other type throws InvalidCastException.
        /// </summary>
        internal System.Windows.Forms.ListView AlignmentsList;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabAlignments;
        private System.Windows.Forms.TabPage tabSurfaces;
        internal System.Windows.Forms.ListView SurfacesList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ImageList imageList16;
        private Autodesk.AutoCAD.DatabaseServices.ObjectId selectedId;
        private string selectedName;
        private Autodesk.AutoCAD.DatabaseServices.ObjectId referenceId;

        internal Autodesk.AutoCAD.DatabaseServices.ObjectId SelectedId
        {
            get
            {
                return selectedId;
            }
            set
            {
                selectedId = value;
            }
        }

        internal string SelectedName
        {
            get
            {
                return selectedName;
            }
            set
            {
                selectedName = value;
            }
        }

        private Autodesk.AutoCAD.DatabaseServices.ObjectId ReferenceId
        {
            set
            {
                referenceId = value;
            }
        }

        /// <summary>
        /// Starts at (-1, -1) before any mouse move. Mouse moves over either list pass it to
        /// ListViewHelpers.ShowSubItemToolTip, and the returned point replaces it.
        /// </summary>
        private System.Drawing.Point lastToolTipPoint = new System.Drawing.Point(-1, -1);

        /// <summary>
        /// SelectedId keeps the caller's value until OK takes a row, so a caller that reads it
        /// after Cancel or an empty selection gets back the id it passed in.
        /// </summary>
        internal AlignmentSelectorForm(ObreRel.C3D.ProjectExplorer.DisplayOptions options, Autodesk.AutoCAD.DatabaseServices.ObjectId reference,
                               Autodesk.AutoCAD.DatabaseServices.ObjectId selected, System.Windows.Forms.ImageList.ImageCollection images)
        {
            displayOptions = options;
            SelectedId = selected;
            SelectedName = string.Empty;
            ReferenceId = reference;
            InitializeComponent();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (tabControl.SelectedTab == tabAlignments)
            {
                // MultiSelect is off for both lists, so in practice this only catches the case
                // with no row selected, and then nothing is updated.
                if (AlignmentsList.SelectedItems.Count != 1)
                {
                    return;
                }
                // A row with no Tag leaves SelectedId and SelectedName unchanged.
                if (AlignmentsList.SelectedItems[0].Tag == null)
                {
                    return;
                }
                SelectedId = (Autodesk.AutoCAD.DatabaseServices.ObjectId)AlignmentsList.SelectedItems[0].Tag;
                // Name is the ListViewItem key, not its displayed Text, so the caller gets
                // whatever key the code that filled the list assigned.
                SelectedName = AlignmentsList.SelectedItems[0].Name;
            }
            if (tabControl.SelectedTab == tabSurfaces)
            {
                if (SurfacesList.SelectedItems.Count != 1)
                {
                    return;
                }
                if (SurfacesList.SelectedItems[0].Tag == null)
                {
                    return;
                }
                SelectedId = (Autodesk.AutoCAD.DatabaseServices.ObjectId)SurfacesList.SelectedItems[0].Tag;
                SelectedName = SurfacesList.SelectedItems[0].Name;
            }
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void AlignmentSelectorForm_Load(object sender, System.EventArgs e)
        {
            ListViewHelpers.ApplyInfoColorSchemeToListView(AlignmentsList);
            ListViewHelpers.ApplyInfoColorSchemeToListView(SurfacesList);
        }

        private void AlignmentsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void SurfacesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void AlignmentsList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            lastToolTipPoint = ListViewHelpers.ShowSubItemToolTip(lastToolTipPoint, toolTip, e, sender as System.Windows.Forms.ListView);
        }

        private void AlignmentsList_MouseLeave(object sender, System.EventArgs e)
        {
            // Setting empty text removes the tooltip once the pointer leaves the list.
            // lastToolTipPoint is not reset here.
            toolTip.SetToolTip(sender as System.Windows.Forms.ListView, string.Empty);
        }

        private void SurfacesList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            lastToolTipPoint = ListViewHelpers.ShowSubItemToolTip(lastToolTipPoint, toolTip, e, sender as System.Windows.Forms.ListView);
        }

        private void SurfacesList_MouseLeave(object sender, System.EventArgs e)
        {
            toolTip.SetToolTip(sender as System.Windows.Forms.ListView, string.Empty);
        }

        /// <summary>
        /// imageList16 and toolTip were created with components as their container, so disposing
        /// the container here releases them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab ImageIndex values 8 and 7 point at the Alignment.ico and Surface.ico entries of
        /// imageList16, which the tab control and both lists share. Inserting or reordering image
        /// keys would shift these icons. AcceptButton and CancelButton map Enter and Esc to OK and
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlignmentSelectorForm));
            AlignmentsList = new System.Windows.Forms.ListView();
            imageList16 = new System.Windows.Forms.ImageList(components);
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            tabControl = new System.Windows.Forms.TabControl();
            tabAlignments = new System.Windows.Forms.TabPage();
            tabSurfaces = new System.Windows.Forms.TabPage();
            SurfacesList = new System.Windows.Forms.ListView();
            toolTip = new System.Windows.Forms.ToolTip(components);
            tabControl.SuspendLayout();
            tabAlignments.SuspendLayout();
            tabSurfaces.SuspendLayout();
            this.SuspendLayout();
            AlignmentsList.AllowColumnReorder = true;
            AlignmentsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AlignmentsList.Dock = System.Windows.Forms.DockStyle.Fill;
            AlignmentsList.FullRowSelect = true;
            AlignmentsList.HideSelection = false;
            AlignmentsList.Location = new System.Drawing.Point(3, 3);
            AlignmentsList.Margin = new System.Windows.Forms.Padding(2);
            AlignmentsList.MultiSelect = false;
            AlignmentsList.Name = "lvAlignments";
            AlignmentsList.Size = new System.Drawing.Size(707, 237);
            AlignmentsList.SmallImageList = imageList16;
            AlignmentsList.TabIndex = 2;
            AlignmentsList.UseCompatibleStateImageBehavior = false;
            AlignmentsList.View = System.Windows.Forms.View.Details;
            AlignmentsList.SelectedIndexChanged += new System.EventHandler(AlignmentsList_SelectedIndexChanged);
            AlignmentsList.MouseLeave += new System.EventHandler(AlignmentsList_MouseLeave);
            AlignmentsList.MouseMove += new System.Windows.Forms.MouseEventHandler(AlignmentsList_MouseMove);
            imageList16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
            imageList16.TransparentColor = System.Drawing.Color.Transparent;
            imageList16.Images.SetKeyName(0, "Corridor.ico");
            imageList16.Images.SetKeyName(1, "CorridorOOD.ico");
            imageList16.Images.SetKeyName(2, "Drawing.ico");
            imageList16.Images.SetKeyName(3, "Assembly.ico");
            imageList16.Images.SetKeyName(4, "Subassembly.ico");
            imageList16.Images.SetKeyName(5, "Baseline.ico");
            imageList16.Images.SetKeyName(6, "OffsetBaseline.ico");
            imageList16.Images.SetKeyName(7, "Surface.ico");
            imageList16.Images.SetKeyName(8, "Alignment.ico");
            imageList16.Images.SetKeyName(9, "AlignmentCurbReturn.ico");
            imageList16.Images.SetKeyName(10, "AlignmentOffset.ico");
            imageList16.Images.SetKeyName(11, "AlignmentRail.ico");
            imageList16.Images.SetKeyName(12, "AlignmentUtility.ico");
            imageList16.Images.SetKeyName(13, "Point.ico");
            imageList16.Images.SetKeyName(14, "PointGroup.ico");
            imageList16.Images.SetKeyName(15, "Site.ico");
            imageList16.Images.SetKeyName(16, "Featureline.ico");
            imageList16.Images.SetKeyName(17, "Plots.ico");
            imageList16.Images.SetKeyName(18, "Profile.ico");
            imageList16.Images.SetKeyName(19, "ProfileSurface.ico");
            imageList16.Images.SetKeyName(20, "ProfileFile.ico");
            imageList16.Images.SetKeyName(21, "ProfileCurbReturn.ico");
            imageList16.Images.SetKeyName(22, "ProfileOffset.ico");
            imageList16.Images.SetKeyName(23, "ProfileSuperimposed.ico");
            imageList16.Images.SetKeyName(24, "ProfileFeature.ico");
            imageList16.Images.SetKeyName(25, "SurfaceGrid.ico");
            imageList16.Images.SetKeyName(26, "SurfaceGridVolume.ico");
            imageList16.Images.SetKeyName(27, "SurfaceTinVolume.ico");
            imageList16.Images.SetKeyName(28, "Reports.ico");
            imageList16.Images.SetKeyName(29, "Survey.ico");
            imageList16.Images.SetKeyName(30, "SurveyFigure.ico");
            imageList16.Images.SetKeyName(31, "SurveyNetwork.ico");
            imageList16.Images.SetKeyName(32, "SurfaceViolation.ico");
            imageList16.Images.SetKeyName(33, "PipeNetwork.ico");
            imageList16.Images.SetKeyName(34, "Pipe.ico");
            imageList16.Images.SetKeyName(35, "Structure.ico");
            imageList16.Images.SetKeyName(36, "Sections.ico");
            imageList16.Images.SetKeyName(37, "1602.ico");
            imageList16.Images.SetKeyName(38, "1622.ico");
            imageList16.Images.SetKeyName(39, "1621.ico");
            imageList16.Images.SetKeyName(40, "1620.ico");
            imageList16.Images.SetKeyName(41, "1619.ico");
            imageList16.Images.SetKeyName(42, "1618.ico");
            imageList16.Images.SetKeyName(43, "1607.ico");
            imageList16.Images.SetKeyName(44, "1754.ico");
            imageList16.Images.SetKeyName(45, "1181.ico");
            imageList16.Images.SetKeyName(46, "1226.ico");
            imageList16.Images.SetKeyName(47, "1678.ico");
            imageList16.Images.SetKeyName(48, "1394.ico");
            imageList16.Images.SetKeyName(49, "1370.ico");
            imageList16.Images.SetKeyName(50, "1505-ood.ico");
            imageList16.Images.SetKeyName(51, "1510.ico");
            imageList16.Images.SetKeyName(52, "1511.ico");
            imageList16.Images.SetKeyName(53, "1624.ico");
            imageList16.Images.SetKeyName(54, "1881.ico");
            imageList16.Images.SetKeyName(55, "1882.ico");
            imageList16.Images.SetKeyName(56, "1883.ico");
            imageList16.Images.SetKeyName(57, "1076.ico");
            imageList16.Images.SetKeyName(58, "1171.ico");
            imageList16.Images.SetKeyName(59, "FolderClosed.ico");
            imageList16.Images.SetKeyName(60, "FolderOpen.ico");
            imageList16.Images.SetKeyName(61, "SetReport.ico");
            imageList16.Images.SetKeyName(62, "SetExport.ico");
            imageList16.Images.SetKeyName(63, "PipeRuleViolation.ico");
            imageList16.Images.SetKeyName(64, "StructureRuleViolation.ico");
            imageList16.Images.SetKeyName(65, "1230.ico");
            imageList16.Images.SetKeyName(66, "1373.ico");
            imageList16.Images.SetKeyName(67, "1522.ico");
            imageList16.Images.SetKeyName(68, "1525.ico");
            imageList16.Images.SetKeyName(69, "1518.ico");
            imageList16.Images.SetKeyName(70, "1513.ico");
            imageList16.Images.SetKeyName(71, "1520.ico");
            imageList16.Images.SetKeyName(72, "ProfileCurbReturnViolation.ico");
            imageList16.Images.SetKeyName(73, "ProfileFeatureViolation.ico");
            imageList16.Images.SetKeyName(74, "ProfileFileViolation.ico");
            imageList16.Images.SetKeyName(75, "ProfileOffsetViolation.ico");
            imageList16.Images.SetKeyName(76, "ProfileSuperimposedViolation.ico");
            imageList16.Images.SetKeyName(77, "ProfileSurfaceViolation.ico");
            imageList16.Images.SetKeyName(78, "ProfileViolation.ico");
            imageList16.Images.SetKeyName(79, "AlignmentCurbReturnViolation.ico");
            imageList16.Images.SetKeyName(80, "AlignmentOffsetViolation.ico");
            imageList16.Images.SetKeyName(81, "AlignmentRailViolation.ico");
            imageList16.Images.SetKeyName(82, "AlignmentUtilityViolation.ico");
            imageList16.Images.SetKeyName(83, "AlignmentViolation.ico");
            imageList16.Images.SetKeyName(84, "1512.ico");
            imageList16.Images.SetKeyName(85, "1524.ico");
            imageList16.Images.SetKeyName(86, "1519.ico");
            imageList16.Images.SetKeyName(87, "1521.ico");
            imageList16.Images.SetKeyName(88, "1523.ico");
            imageList16.Images.SetKeyName(89, "ReportSetViolation.ico");
            imageList16.Images.SetKeyName(90, "AssemblyViolation.ico");
            imageList16.Images.SetKeyName(91, "1678violation.ico");
            imageList16.Images.SetKeyName(92, "SurfaceGridViolation.ico");
            imageList16.Images.SetKeyName(93, "SurfaceGridVolumeViolation.ico");
            imageList16.Images.SetKeyName(94, "SurfaceTinVolumeViolation.ico");
            btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(569, 288);
            btnOk.Margin = new System.Windows.Forms.Padding(2);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(80, 23);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(653, 288);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabControl.Controls.Add(tabAlignments);
            tabControl.Controls.Add(tabSurfaces);
            tabControl.ImageList = imageList16;
            tabControl.Location = new System.Drawing.Point(12, 13);
            tabControl.Name = "tabControl1";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(721, 270);
            tabControl.TabIndex = 5;
            tabAlignments.Controls.Add(this.AlignmentsList);
            tabAlignments.ImageIndex = 8;
            tabAlignments.Location = new System.Drawing.Point(4, 23);
            tabAlignments.Name = "tabAlignments";
            tabAlignments.Padding = new System.Windows.Forms.Padding(3);
            tabAlignments.Size = new System.Drawing.Size(713, 243);
            tabAlignments.TabIndex = 0;
            tabAlignments.Text = "Alignments";
            tabAlignments.UseVisualStyleBackColor = true;
            tabSurfaces.Controls.Add(SurfacesList);
            tabSurfaces.ImageIndex = 7;
            tabSurfaces.Location = new System.Drawing.Point(4, 23);
            tabSurfaces.Name = "tabSurfaces";
            tabSurfaces.Padding = new System.Windows.Forms.Padding(3);
            tabSurfaces.Size = new System.Drawing.Size(713, 244);
            tabSurfaces.TabIndex = 1;
            tabSurfaces.Text = "Surfaces";
            tabSurfaces.UseVisualStyleBackColor = true;
            SurfacesList.AllowColumnReorder = true;
            SurfacesList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SurfacesList.Dock = System.Windows.Forms.DockStyle.Fill;
            SurfacesList.FullRowSelect = true;
            SurfacesList.HideSelection = false;
            SurfacesList.Location = new System.Drawing.Point(3, 3);
            SurfacesList.Margin = new System.Windows.Forms.Padding(2);
            SurfacesList.MultiSelect = false;
            SurfacesList.Name = "lvSurfaces";
            SurfacesList.Size = new System.Drawing.Size(707, 238);
            SurfacesList.SmallImageList = imageList16;
            SurfacesList.TabIndex = 3;
            SurfacesList.UseCompatibleStateImageBehavior = false;
            SurfacesList.View = System.Windows.Forms.View.Details;
            SurfacesList.SelectedIndexChanged += new System.EventHandler(SurfacesList_SelectedIndexChanged);
            SurfacesList.MouseLeave += new System.EventHandler(SurfacesList_MouseLeave);
            SurfacesList.MouseMove += new System.Windows.Forms.MouseEventHandler(SurfacesList_MouseMove);
            toolTip.AutomaticDelay = 1000;
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 200;
            toolTip.ShowAlways = true;
            toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            toolTip.UseAnimation = false;
            toolTip.UseFading = false;
            this.AcceptButton = btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(744, 322);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(btnOk);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlignmentSelectorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Target Object";
            this.Load += new System.EventHandler(AlignmentSelectorForm_Load);
            tabControl.ResumeLayout(false);
            tabAlignments.ResumeLayout(false);
            tabSurfaces.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
