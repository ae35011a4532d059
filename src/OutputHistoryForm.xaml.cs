    /// <summary>
    /// A Windows Forms dialog that lists the output-generation history stored through
    /// SurfaceDescriber and lets the user open, locate, remove or clear its entries. On Load it
    /// titles the window after the active drawing and calls PopulateHistory, which turns each
    /// stored entry into a list row whose Tag is the entry's zero-based position in the list that
    /// LoadEntries returned. The context menu, remove and double-click handlers reload the entries
    /// and index them by that Tag, so they rely on the stored order staying the same between
    /// population and use. Each change to the stored history is followed by a call to
    /// PopulateHistory, which rebuilds the rows.
    /// </summary>
    internal sealed class OutputHistoryForm : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components;

        System.Windows.Forms.ListView historyListView;
        System.Windows.Forms.Button okButton;
        System.Windows.Forms.Button cancelButton;
        System.Windows.Forms.ImageList imageList;
        System.Windows.Forms.Button clearHistoryButton;

        System.Windows.Forms.ContextMenuStrip contextMenu;
        System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Starts at (-1, -1) and on each mouse move is passed to ShowSubItemToolTip and replaced
        /// by the point it returns.
        /// </summary>
        System.Drawing.Point lastToolTipPoint = new System.Drawing.Point(-1, -1);

        /// <summary>
        /// This default and the font below are replaced by the constructor's arguments, so the
        /// caller decides how warning tooltips look.
        /// </summary>
        System.Drawing.Color warningColor = System.Drawing.Color.Green;
        System.Drawing.Font warningFont = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)(0));

        /// <summary>
        /// When set, the row whose version and revision both equal currentVersion and
        /// currentRevision gets image 2 instead of image 0.
        /// </summary>
        bool markCurrentVersion;
        int currentVersion;
        int currentRevision;

        internal OutputHistoryForm(System.Drawing.Font font, System.Drawing.Color color, bool markCurrent, int version, int revision)
        {
            // Runs first so that the controls exist before the form is loaded and populated.
            InitializeComponent();

            warningFont = font;
            warningColor = color;
            markCurrentVersion = markCurrent;
            currentVersion = version;
            currentRevision = revision;
        }

        void OkButton_Click(object s, System.EventArgs e)
        {
            this.Close();
        }

        void CancelButton_Click(object s, System.EventArgs e)
        {
            this.Close();
        }

        void OutputHistoryForm_Load(object s, System.EventArgs e)
        {
            // The base title is always set, and the drawing's file name is appended only when
            // there is an active document.
            this.Text = "ProjectExplorer for AutoCAD Civil 3D - Output Generation History";

            // With no active document the method returns before the colour scheme is applied and
            // before PopulateHistory runs, so no rows are loaded.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null)
                return;

            this.Text = Text + " [" + System.IO.Path.GetFileName(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Name.ToString()) + "]";

            ListViewHelpers.ApplyInfoColorSchemeToListView(historyListView);
            PopulateHistory();
        }

        void PopulateHistory()
        {
            // Defines eight columns in display order, with one array entry per column. The
            // alignment array centres the date and revision columns and right-aligns version and
            // size.
            ListViewHelpers.ConfigureListView(historyListView, true, new string[8] {
                "Output File Name",
                "User Name",
                "Date Generated",
                "Report Version",
                "Revision",
                "Current Size",
                "File Path",
                "Object Set"
            }, new int[8] {
                0,
                1,
                2,
                3,
                4,
                5,
                6,
                7
            }, new bool[8] {
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            }, new System.Windows.Forms.HorizontalAlignment[8] {
                System.Windows.Forms.HorizontalAlignment.Left,
                System.Windows.Forms.HorizontalAlignment.Left,
                System.Windows.Forms.HorizontalAlignment.Center,
                System.Windows.Forms.HorizontalAlignment.Right,
                System.Windows.Forms.HorizontalAlignment.Center,
                System.Windows.Forms.HorizontalAlignment.Right,
                System.Windows.Forms.HorizontalAlignment.Left,
                System.Windows.Forms.HorizontalAlignment.Left
            }, false, new int[8] {
                0,
                0,
                0,
                0,
                0,
                0,
                0,
                0
            });

            // Each entry's int array holds the version at index 0, a day count at 1, the revision
            // at 2, and hours and minutes at 3 and 4. Its string array holds the output path, the
            // object set and the user name.
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int[], string[]>> list = SurfaceDescriber.LoadEntries();
            System.Collections.Generic.List<System.Windows.Forms.ListViewItem> items = new System.Collections.Generic.List<System.Windows.Forms.ListViewItem>();
            // Starts at -1 and is incremented at the top of the loop, so the first entry's row is
            // tagged 0 and each Tag matches its entry's index in list.
            int count = -1;

            foreach (System.Collections.Generic.KeyValuePair<int[], string[]> each in list)
            {
                count++;

                // "F1" on an int always gives one zero decimal, so version 3 shows as "3.0". The
                // invariant culture keeps the separator a dot.
                string version = each.Key[0].ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
                string revision = SurfaceDescriber.GetColumnLabel(each.Key[2]);
                string outputFilePath = each.Value[0];
                string objectSet = each.Value[1];
                string userName = each.Value[2];
                // A trailing backslash is appended both for display and for the Directory.Exists
                // check below.
                string rptOutFolder = System.IO.Path.GetDirectoryName(outputFilePath) + "\\";

                // The timestamp is rebuilt as a count of days after 1 January of year 1, plus
                // hours and minutes. For example, Key[3]=14 and Key[4]=30 give 14:30 on that day.
                System.DateTime generated = new System.DateTime(1, 1, 1).AddDays((double)each.Key[1]);
                generated = generated.AddHours((double)each.Key[3]).AddMinutes((double)each.Key[4]);

                string size = "-";
                if (System.IO.File.Exists(outputFilePath))
                    size = FileUtilities.FormatByteSize(new System.IO.FileInfo(outputFilePath).Length);

                // Item text
                System.Windows.Forms.ListViewItem itm = new System.Windows.Forms.ListViewItem(System.IO.Path.GetFileName(outputFilePath));
                itm.ImageIndex = 0;
                // Stays the entry's index even after a column sort reorders the rows, which is why
                // the handlers read Tag and not the row position.
                itm.Tag = count;

                // Sub items
                itm.SubItems.Add(userName);
                // The rebuilt DateTime has an unspecified Kind, which ToLocalTime treats as UTC,
                // so the stored time is shown shifted into the local time zone.
                itm.SubItems.Add(generated.ToLocalTime().ToLongDateString() + " " + generated.ToLocalTime().ToShortTimeString());
                itm.SubItems.Add(version);
                itm.SubItems.Add(revision);
                itm.SubItems.Add(size);
                itm.SubItems.Add(rptOutFolder);
                itm.SubItems.Add(objectSet);

                if (markCurrentVersion && each.Key[0] == currentVersion && each.Key[2] == currentRevision)
                    itm.ImageIndex = 2;

                // Both messages can apply, for example when the whole folder is gone. When the
                // file exists the list stays empty.
                System.Collections.Generic.List<string> reportMessage = new System.Collections.Generic.List<string>();

                // File does not exist
                if (!System.IO.File.Exists(outputFilePath)) reportMessage.Add(" - This output file no longer exists.\n");

                // Folder does not exist
                if (!System.IO.Directory.Exists(rptOutFolder)) reportMessage.Add(" - This output path no longer exists or is no longer accessible.\n");

                // Sends the collected warnings, if any, and the configured warning colour and font
                // to ListViewHelpers along with the file name.
                ListViewHelpers.SetItemToolTip(reportMessage.ToArray(), itm, 1, warningColor, warningFont, toolTip, System.IO.Path.GetFileName(outputFilePath));

                items.Add(itm);
            }

            ListViewHelpers.PopulateListView(historyListView, items, false, 0, true, "", true, null);

            // The button is disabled when the history is empty, including after a clear or after
            // the last entry is removed.
            clearHistoryButton.Enabled = (items.Count != 0);
        }

        void ClearHistoryButton_Click(object s, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("The entire Output History will be cleared from the current drawing. \n\nAre you sure you wish to proceed?", "ProjectExplorer for AutoCAD Civil 3D", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            // Any answer other than OK leaves the history untouched.
            if (result != System.Windows.Forms.DialogResult.OK) return;

            SurfaceDescriber.ClearEntries();
            PopulateHistory();
        }

        void ContextMenu_Opening(object s, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is rebuilt on each opening. Unless exactly one row is selected, it is left
            // empty.
            contextMenu.Items.Clear();

            if (historyListView.SelectedItems.Count != 1) return;

            object obj = historyListView.SelectedItems[0].Tag;

            if (obj == null) return;

            // Reloads the stored entries and picks the selected row's entry by its Tag index.
            System.Collections.Generic.KeyValuePair<int[], string[]> pair = SurfaceDescriber.LoadEntries()[(int)historyListView.SelectedItems[0].Tag];

            string outputFile = pair.Value[0];
            string outputPath = System.IO.Path.GetDirectoryName(outputFile) + "\\";

            // Create menu options
            {
                System.Windows.Forms.ToolStripMenuItem item2 = new System.Windows.Forms.ToolStripMenuItem("Open file");
                item2.Tag = outputFile;
                // Enabled only when the file still exists, so Process.Start in the click handler
                // receives an existing path.
                item2.Enabled = (System.IO.File.Exists(outputFile) && outputFile != "");
                item2.Click += OpenFileMenuItem_Click;
                contextMenu.Items.Add(item2);

                contextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());

                System.Windows.Forms.ToolStripMenuItem item3 = new System.Windows.Forms.ToolStripMenuItem("Remove from Output History...");
                // The entry index travels to RemoveMenuItem_Click through the menu item's Tag.
                item3.Tag = (int)historyListView.SelectedItems[0].Tag;
                item3.Enabled = true;
                item3.Click += RemoveMenuItem_Click;
                contextMenu.Items.Add(item3);

                contextMenu.Items.Add(new System.Windows.Forms.ToolStripSeparator());

                System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem("Show in folder...");
                item.Tag = outputFile;
                // Enabled only when the output folder still exists.
                item.Enabled = (System.IO.Directory.Exists(outputPath) && outputPath != "");
                item.Click += ShowInFolderMenuItem_Click;
                contextMenu.Items.Add(item);
            }
            e.Cancel = false;
        }

        void RemoveMenuItem_Click(object s, System.EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem i = s as System.Windows.Forms.ToolStripMenuItem;

            int historyIndex = (int)i.Tag;
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int[], string[]>> historyList = SurfaceDescriber.LoadEntries();

            // The Tag index is checked against a freshly loaded list, so an index that is now past
            // the end does nothing.
            if (historyIndex >= historyList.Count) return;

            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure that you wish to remove this item from the Output History in this drawing?", "ProjectExplorer for AutoCAD Civil 3D", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
            // Only Yes removes the entry. No and Cancel both return.
            if (result != System.Windows.Forms.DialogResult.Yes) return;

            // Removes the entry from the reloaded list, saves the shortened list and rebuilds the
            // rows, which renumbers the Tags from 0.
            historyList.RemoveAt(historyIndex);
            SurfaceDescriber.SaveEntries(historyList);

            PopulateHistory();

            // Reselects the row now at the removed position. If the removed entry was the last
            // one, the new last row is selected instead. For example, removing index 4 of 5 leaves
            // 4 rows, and row 3 is selected.
            if (historyIndex >= historyListView.Items.Count)
            {
                if (historyListView.Items.Count > 0)
                {
                    historyListView.Items[historyListView.Items.Count - 1].Selected = true;
                    historyListView.Items[historyListView.Items.Count - 1].EnsureVisible();
                }
            }
            else
            {
                historyListView.Items[historyIndex].Selected = true;
                historyListView.Items[historyIndex].EnsureVisible();
            }
        }

        void ShowInFolderMenuItem_Click(object s, System.EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem i = s as System.Windows.Forms.ToolStripMenuItem;
            FileUtilities.RevealInExplorer((string)i.Tag);
        }

        void OpenFileMenuItem_Click(object s, System.EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem i = s as System.Windows.Forms.ToolStripMenuItem;
            // Passes the path to the shell, which opens the file with its associated program.
            System.Diagnostics.Process.Start((string)i.Tag);
        }

        void HistoryListView_MouseClick(object s, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.ListView l = historyListView;
            // Only a right-click that lands inside the focused row's bounds opens the menu.
            // Because the menu is shown at the cursor, ContextMenu_Opening runs and fills it.
            if (l.FocusedItem == null || e.Button != System.Windows.Forms.MouseButtons.Right) return;
            if (l.FocusedItem.Bounds.Contains(e.Location) == true)
            {
                contextMenu.Tag = l;

                contextMenu.Show(System.Windows.Forms.Cursor.Position);
            }
        }

        void HistoryListView_ColumnClick(object s, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ListViewHelpers.SortByColumn(historyListView, e.Column, false);
        }

        void HistoryListView_MouseMove(object s, System.Windows.Forms.MouseEventArgs e)
        {
            lastToolTipPoint = ListViewHelpers.ShowSubItemToolTip(lastToolTipPoint, toolTip, e, s as System.Windows.Forms.ListView);
        }

        void HistoryListView_MouseLeave(object s, System.EventArgs e)
        {
            // Clearing the tooltip text when the pointer leaves the list keeps a stale warning
            // from showing.
            toolTip.SetToolTip(s as System.Windows.Forms.ListView, string.Empty);
        }

        void HistoryListView_DoubleClick(object s, System.EventArgs e)
        {
            if (historyListView.SelectedItems.Count != 1)
                return;

            // Looks up the entry by Tag, like the context menu does, and opens the file only if it
            // still exists.
            System.Collections.Generic.KeyValuePair<int[], string[]> output = SurfaceDescriber.LoadEntries()[(int)historyListView.SelectedItems[0].Tag];
            string outputFile = output.Value[0];
            if (System.IO.File.Exists(outputFile))
                System.Diagnostics.Process.Start(outputFile);
        }

        /// <summary>
        /// Disposes the components container, which owns the image list, the context menu and the
        /// tooltip.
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
        /// Creates and lays out the controls. The list allows a single selection and only shows
        /// rows in Details view. The image list keys match image indices 0 to 2, which are used for
        /// row icons. Enter is mapped to OK and Escape to Cancel, and both buttons only close the
        /// form.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputHistoryForm));
            historyListView = new System.Windows.Forms.ListView();
            imageList = new System.Windows.Forms.ImageList(components);
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            clearHistoryButton = new System.Windows.Forms.Button();
            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            toolTip = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();
            historyListView.AllowColumnReorder = true;
            historyListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            historyListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            historyListView.FullRowSelect = true;
            historyListView.HideSelection = false;
            historyListView.Location = new System.Drawing.Point(11, 11);
            historyListView.Margin = new System.Windows.Forms.Padding(2);
            historyListView.MultiSelect = false;
            historyListView.Name = "lvReportHistory";
            historyListView.Size = new System.Drawing.Size(862, 433);
            historyListView.SmallImageList = imageList;
            historyListView.TabIndex = 2;
            historyListView.UseCompatibleStateImageBehavior = false;
            historyListView.View = System.Windows.Forms.View.Details;
            historyListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(HistoryListView_ColumnClick);
            historyListView.DoubleClick += new System.EventHandler(HistoryListView_DoubleClick);
            historyListView.MouseClick += new System.Windows.Forms.MouseEventHandler(HistoryListView_MouseClick);
            historyListView.MouseLeave += new System.EventHandler(HistoryListView_MouseLeave);
            historyListView.MouseMove += new System.Windows.Forms.MouseEventHandler(HistoryListView_MouseMove);
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "1599.ico");
            imageList.Images.SetKeyName(1, "ReportViolation.ico");
            imageList.Images.SetKeyName(2, "ReportNew.ico");
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(709, 448);
            okButton.Margin = new System.Windows.Forms.Padding(2);
            okButton.Name = "btnOk";
            okButton.Size = new System.Drawing.Size(80, 23);
            okButton.TabIndex = 3;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(OkButton_Click);
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(793, 448);
            cancelButton.Margin = new System.Windows.Forms.Padding(2);
            cancelButton.Name = "btnCancel";
            cancelButton.Size = new System.Drawing.Size(80, 23);
            cancelButton.TabIndex = 4;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(CancelButton_Click);
            clearHistoryButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            clearHistoryButton.Location = new System.Drawing.Point(11, 448);
            clearHistoryButton.Margin = new System.Windows.Forms.Padding(2);
            clearHistoryButton.Name = "btnClearHistory";
            clearHistoryButton.Size = new System.Drawing.Size(95, 23);
            clearHistoryButton.TabIndex = 5;
            clearHistoryButton.Text = "Clear History";
            clearHistoryButton.UseVisualStyleBackColor = true;
            clearHistoryButton.Click += new System.EventHandler(ClearHistoryButton_Click);
            contextMenu.Name = "lvSampleLinePointsMenu";
            contextMenu.Size = new System.Drawing.Size(61, 4);
            contextMenu.Opening += new System.ComponentModel.CancelEventHandler(ContextMenu_Opening);
            toolTip.AutomaticDelay = 1000;
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 200;
            toolTip.ShowAlways = true;
            toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            toolTip.UseAnimation = false;
            toolTip.UseFading = false;
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(884, 482);
            Controls.Add(clearHistoryButton);
            Controls.Add(historyListView);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(300, 200);
            Name = "ReportVersionHistoryForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Output History";
            Load += new System.EventHandler(OutputHistoryForm_Load);
            ResumeLayout(false);
        }
    }
