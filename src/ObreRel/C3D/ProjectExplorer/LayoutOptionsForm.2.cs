namespace ObreRel.C3D.ProjectExplorer
{
    internal sealed partial class LayoutOptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by every instance of this form. It must be assigned before LoadOptionsToControls
        /// runs, because the list rebuilds there read its column headers and names without a null
        /// check.
        /// </summary>
        private static DisplayOptions defaultOptions;

        #region Methods

        /// <summary>
        /// Sets the enabled state of controls that depend on other controls. Call it again whenever
        /// one of the checkboxes it reads changes, because it only reads current Checked values.
        /// </summary>
        private void UpdateControlStates()
        {
            ActionDescriptions.ApplyGridColors(this.asm, this.asl.Checked, this.arw);
            ActionDescriptions.ApplyGridColors(this.asg, this.ash.Checked, this.arw);
            // After loading, TotalsRowIndex 3 or 4 checks auh or aug, which enables this group.
            // Index 2 (aui) leaves flag false.
            bool flag = this.aug.Checked || this.auh.Checked;
            this.bgc.Enabled = flag;
            this.asj.Enabled = flag;
            // These three need both the group switch and asj. Unchecking asj disables them even
            // while flag is true.
            this.bdk.Enabled = (flag && this.asj.Checked);
            this.bdi.Enabled = (flag && this.asj.Checked);
            this.bdj.Enabled = (flag && this.asj.Checked);
            this.bdn.Enabled = flag;
            this.bdm.Enabled = (flag && this.bdn.Checked);
            this.bdl.Enabled = (flag && this.bdn.Checked);
            this.bdo.Enabled = (flag && this.bdn.Checked);
            this.ayc.Enabled = flag;
            this.axt.Enabled = flag;
            this.axw.Enabled = flag;
            this.axv.Enabled = flag;
            this.axu.Enabled = flag;
            this.axx.Enabled = flag;
            this.aya.Enabled = flag;
            this.axz.Enabled = flag;
            this.axy.Enabled = flag;
            this.ayb.Enabled = flag;
            this.axs.Enabled = flag;
            this.bds.Enabled = flag;
            // flag2 is false as soon as auk or auj is checked, which is TotalsRowIndex 0 or 1 on
            // load. Index 2 gives flag2 true but flag false, and 3 or 4 make both true.
            bool flag2 = !this.auk.Checked && !this.auj.Checked;
            this.aur.Enabled = flag2;
            this.bau.Enabled = flag2;
            this.bav.Enabled = flag2;
            this.bgb.Enabled = flag2;
            // This reads aur.Enabled, so it has to stay after aur.Enabled is set from flag2.
            // Otherwise it would use the state from the previous call.
            this.aup.Enabled = (this.aur.Checked && this.aur.Enabled);
            // These three copy aup.Enabled, so they must come after it is computed.
            this.axq.Enabled = this.aup.Enabled;
            this.bgd.Enabled = this.aup.Enabled;
            this.axo.Enabled = this.aup.Enabled;
            if (this.axo.Enabled)
            {
                this.axo.ImageLocation = this.axo.Name;
            }
            else
            {
                this.axo.ImageLocation = "";
            }
            this.aun.Enabled = flag2;
            this.aul.Enabled = flag2;
            this.axr.Enabled = flag2;
            this.auo.Enabled = flag2;
            this.aum.Enabled = flag2;
            if (flag2)
            {
                // When disabled, axr gets the Control background and the same arw foreground that
                // ApplyGridColors receives, so it matches the disabled grids.
                this.axr.BackColor = System.Drawing.SystemColors.Window;
                this.axr.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            else
            {
                this.axr.BackColor = System.Drawing.SystemColors.Control;
                this.axr.ForeColor = this.arw;
            }
            this.bgo.Enabled = flag2;
            this.bgl.Enabled = flag2;
            this.bgi.Enabled = flag2;
            this.bgn.Enabled = flag2;
        }

        /// <summary>
        /// Copies displayOptions into the controls. It does not call UpdateControlStates itself.
        /// NumericUpDown.Value throws ArgumentOutOfRangeException for a stored value outside the
        /// control's Minimum and Maximum.
        /// </summary>
        private void LoadOptionsToControls()
        {
            this.atj.Value = (decimal)this.displayOptions.PageMarginRight;
            this.atk.Value = (decimal)this.displayOptions.PageMarginLeft;
            this.ati.Value = (decimal)this.displayOptions.PageMarginTop;
            this.bhm.Value = (decimal)this.displayOptions.PageMarginBottom;
            this.ava.Value = (decimal)this.displayOptions.TitleFontSize;
            this.axn.Value = (decimal)this.displayOptions.HeaderRowCount;
            this.bfi.Value = (decimal)this.displayOptions.BodyFontSize;
            this.bhh.Value = (decimal)this.displayOptions.HeaderFontSize;
            this.bdu.Value = (decimal)this.displayOptions.FooterFontSize;
            this.bdz.Value = (decimal)this.displayOptions.ColumnGap;
            this.bdy.Value = (decimal)this.displayOptions.RowHeight;
            this.ath.Checked = this.displayOptions.ShowLogo;
            this.atg.Checked = this.displayOptions.ShowWatermark;
            this.bdh.Checked = this.displayOptions.ShowTimestamp;
            this.bfe.Checked = this.displayOptions.ShowSummary;
            this.bfd.Checked = this.displayOptions.UseCompactLayout;
            this.bfc.Checked = this.displayOptions.PrintInColor;
            this.bhk.Checked = this.displayOptions.RepeatHeaders;
            this.aye.Value = (decimal)this.displayOptions.Count5;
            this.azb.Value = (decimal)this.displayOptions.Width5;
            // Only 0 and 1 are handled. Any other FooterRowCount leaves both radio buttons, and
            // the enabled state of bfi and bfj, as they already were.
            if (this.displayOptions.FooterRowCount == 0)
            {
                this.bfh.Checked = true;
                // bfi was given BodyFontSize above. Disabling it keeps that value; it only stops
                // editing.
                this.bfi.Enabled = false;
                this.bfj.Enabled = false;
            }
            else if (this.displayOptions.FooterRowCount == 1)
            {
                this.bfg.Checked = true;
                this.bfi.Enabled = true;
                this.bfj.Enabled = true;
            }
            // Only PageNumberStart values 0 and 1 select a radio button. Other values select none
            // here.
            if (this.displayOptions.PageNumberStart == 0)
            {
                this.bhg.Checked = true;
            }
            else if (this.displayOptions.PageNumberStart == 1)
            {
                this.bhf.Checked = true;
            }
            this.bdq.Text = this.displayOptions.ReportTitle;
            // These calls run before the SelectedIndex assignments below. SelectedIndex throws
            // ArgumentOutOfRangeException for an index below -1 or not less than the item count.
            this.PopulateUnitCombo(this.displayOptions.IndentWidth, this.displayOptions.SortOrderIndex);
            this.ShowPreview(this.displayOptions.ReportSubtitle);
            this.SetFontSelection(this.displayOptions.ReportFooterText, this.displayOptions.ZoomPercent);
            this.axt.SelectedIndex = this.displayOptions.SortOrderIndex;
            this.bav.SelectedIndex = this.displayOptions.IndentWidth;
            this.bds.SelectedIndex = this.displayOptions.GroupLevelCount;
            // IndentWidth 0 means centimetres and any other value means inches. The same number is
            // also used as bav's SelectedIndex.
            if (this.displayOptions.IndentWidth == 0)
            {
                this.bdr.Text = "Page Margins (cm)";
                this.bgh.Text = "Cell Margins (cm)";
            }
            else
            {
                this.bdr.Text = "Page Margins (inches)";
                this.bgh.Text = "Cell Margins (inches)";
            }
            this.bgd.SelectedValue = this.displayOptions.DateFormatIndex;
            this.bdi.SelectedValue = this.displayOptions.TopOffset;
            this.bdl.SelectedValue = this.displayOptions.BottomOffset;
            this.bgb.SelectedValue = this.displayOptions.LeftOffset;
            this.bgc.SelectedValue = this.displayOptions.RightOffset;
            this.bhe.SelectedValue = this.displayOptions.PageNumberPosition;
            this.aur.Checked = this.displayOptions.ShowReportDate;
            this.asl.Checked = this.displayOptions.ShowBorders;
            this.ash.Checked = this.displayOptions.ShowHeaders;
            this.asj.Checked = this.displayOptions.ShowFooters;
            this.bdn.Checked = this.displayOptions.ShowRowNumbers;
            this.bdg.Checked = this.displayOptions.ShowPageBreaks;
            this.ayb.Value = (decimal)this.displayOptions.CellPaddingLeft;
            this.aya.Value = (decimal)this.displayOptions.CellPaddingRight;
            this.axz.Value = (decimal)this.displayOptions.CellPaddingTop;
            this.axy.Value = (decimal)this.displayOptions.CellPaddingBottom;
            this.bgn.Value = (decimal)this.displayOptions.HeaderPaddingLeft;
            this.bgo.Value = (decimal)this.displayOptions.HeaderPaddingRight;
            this.bgl.Value = (decimal)this.displayOptions.FooterPaddingLeft;
            this.bgi.Value = (decimal)this.displayOptions.FooterPaddingRight;
            ActionDescriptions.FillRows(this.asm, this.displayOptions.ReportHeaderFields);
            ActionDescriptions.FillRows(this.asg, this.displayOptions.ReportFooterFields);
            this.bdk.Text = this.displayOptions.FileNamePattern;
            this.bdm.Text = this.displayOptions.SheetName;
            this.bgs.Text = this.displayOptions.WatermarkText;
            this.bhb.Text = this.displayOptions.TimestampFormat;
            this.bgu.Text = this.displayOptions.LogoPath;
            this.bgw.Text = this.displayOptions.EmptyRowText;
            this.bgr.Text = this.displayOptions.SummaryLabel;
            this.bgy.Text = this.displayOptions.NullDisplayText;
            // Indexes 0 to 4 map to auk, auj, aui, auh and aug in that order. Any other value
            // checks none of them, which leaves flag false and flag2 as set by the current auk and
            // auj state.
            if (this.displayOptions.TotalsRowIndex == 0)
            {
                this.auk.Checked = true;
            }
            else if (this.displayOptions.TotalsRowIndex == 1)
            {
                this.auj.Checked = true;
            }
            else if (this.displayOptions.TotalsRowIndex == 2)
            {
                this.aui.Checked = true;
            }
            else if (this.displayOptions.TotalsRowIndex == 3)
            {
                this.auh.Checked = true;
            }
            else if (this.displayOptions.TotalsRowIndex == 4)
            {
                this.aug.Checked = true;
            }
            // Each call passes the list view, the stored widths or indexes, names, checked flags
            // and alignments, and last the names from defaultOptions for the same list.
            this.RebuildListView(this.axf, this.displayOptions.ColumnWidths, this.displayOptions.ColumnHeaders, this.displayOptions.ColumnVisibility, this.displayOptions.ColumnAlignments, LayoutOptionsForm.defaultOptions.ColumnHeaders);
            this.RebuildListView(this.atb, this.displayOptions.ColumnSpans, this.displayOptions.ColumnFormats, this.displayOptions.Checked1, this.displayOptions.Alignment1, LayoutOptionsForm.defaultOptions.ColumnFormats);
            this.RebuildListView(this.avd, this.displayOptions.Indexes5, this.displayOptions.Names5, this.displayOptions.Checked6, this.displayOptions.Alignment6, LayoutOptionsForm.defaultOptions.Names5);
            this.RebuildListView(this.avx, this.displayOptions.Indexes6, this.displayOptions.Names6, this.displayOptions.Checked7, this.displayOptions.Alignment7, LayoutOptionsForm.defaultOptions.Names6);
            this.RebuildListView(this.ayi, this.displayOptions.Indexes7, this.displayOptions.Names7, this.displayOptions.Checked8, this.displayOptions.Alignment8, LayoutOptionsForm.defaultOptions.Names7);
            this.RebuildListView(this.ayt, this.displayOptions.Indexes1, this.displayOptions.Names1, this.displayOptions.Checked2, this.displayOptions.Alignment2, LayoutOptionsForm.defaultOptions.Names1);
            this.RebuildListView(this.avt, this.displayOptions.Indexes2, this.displayOptions.Names2, this.displayOptions.Checked3, this.displayOptions.Alignment3, LayoutOptionsForm.defaultOptions.Names2);
            this.RebuildListView(this.ayo, this.displayOptions.Indexes3, this.displayOptions.Names3, this.displayOptions.Checked4, this.displayOptions.Alignment4, LayoutOptionsForm.defaultOptions.Names3);
            this.RebuildListView(this.auv, this.displayOptions.Indexes4, this.displayOptions.Names4, this.displayOptions.Checked5, this.displayOptions.Alignment5, LayoutOptionsForm.defaultOptions.Names4);
            this.RebuildListView(this.awd, this.displayOptions.Indexes8, this.displayOptions.Names8, this.displayOptions.Checked9, this.displayOptions.Alignment9, LayoutOptionsForm.defaultOptions.Names8);
            this.RebuildListView(this.att, this.displayOptions.Indexes9, this.displayOptions.Names9, this.displayOptions.Checked10, this.displayOptions.Alignment10, LayoutOptionsForm.defaultOptions.Names9);
            this.RebuildListView(this.awl, this.displayOptions.Indexes14, this.displayOptions.Names14, this.displayOptions.Checked15, this.displayOptions.Alignment15, LayoutOptionsForm.defaultOptions.Names14);
            this.RebuildListView(this.aty, this.displayOptions.Indexes15, this.displayOptions.Names15, this.displayOptions.Checked16, this.displayOptions.Alignment16, LayoutOptionsForm.defaultOptions.Names15);
            this.RebuildListView(this.aud, this.displayOptions.Indexes16, this.displayOptions.Names16, this.displayOptions.Checked17, this.displayOptions.Alignment17, LayoutOptionsForm.defaultOptions.Names16);
            this.RebuildListView(this.awx, this.displayOptions.Indexes10, this.displayOptions.Names10, this.displayOptions.Checked11, this.displayOptions.Alignment11, LayoutOptionsForm.defaultOptions.Names10);
            this.RebuildListView(this.axc, this.displayOptions.Indexes11, this.displayOptions.Names11, this.displayOptions.Checked12, this.displayOptions.Alignment12, LayoutOptionsForm.defaultOptions.Names11);
            this.RebuildListView(this.avo, this.displayOptions.Indexes12, this.displayOptions.Names12, this.displayOptions.Checked13, this.displayOptions.Alignment13, LayoutOptionsForm.defaultOptions.Names12);
            this.RebuildListView(this.ayw, this.displayOptions.Indexes13, this.displayOptions.Names13, this.displayOptions.Checked14, this.displayOptions.Alignment14, LayoutOptionsForm.defaultOptions.Names13);
            this.RebuildListView(this.awh, this.displayOptions.Indexes17, this.displayOptions.Names17, this.displayOptions.Checked18, this.displayOptions.Alignment18, LayoutOptionsForm.defaultOptions.Names17);
            this.RebuildListView(this.awq, this.displayOptions.Indexes18, this.displayOptions.Names18, this.displayOptions.Checked19, this.displayOptions.Alignment19, LayoutOptionsForm.defaultOptions.Names18);
            this.RebuildListView(this.avi, this.displayOptions.Indexes19, this.displayOptions.Names19, this.displayOptions.Checked20, this.displayOptions.Alignment20, LayoutOptionsForm.defaultOptions.Names19);
            this.RebuildListView(this.bbv, this.displayOptions.Indexes23, this.displayOptions.Names23, this.displayOptions.Checked24, this.displayOptions.Alignment24, LayoutOptionsForm.defaultOptions.Names23);
            this.RebuildListView(this.bcd, this.displayOptions.Indexes24, this.displayOptions.Names24, this.displayOptions.Checked25, this.displayOptions.Alignment25, LayoutOptionsForm.defaultOptions.Names24);
            this.RebuildListView(this.ben, this.displayOptions.Indexes20, this.displayOptions.Names20, this.displayOptions.Checked21, this.displayOptions.Alignment21, LayoutOptionsForm.defaultOptions.Names20);
            this.RebuildListView(this.bee, this.displayOptions.Indexes21, this.displayOptions.Names21, this.displayOptions.Checked22, this.displayOptions.Alignment22, LayoutOptionsForm.defaultOptions.Names21);
            this.RebuildListView(this.bev, this.displayOptions.Indexes22, this.displayOptions.Names22, this.displayOptions.Checked23, this.displayOptions.Alignment23, LayoutOptionsForm.defaultOptions.Names22);
        }

        /// <summary>
        /// Shows fontName in both the list and the sample box axr, at fontSize points.
        /// </summary>
        private void SetFontSelection(string fontName, int fontSize)
        {
            // IndexOf returns -1 when the name is not in the list, and a SelectedIndex of -1
            // clears the selection instead of throwing.
            this.auo.SelectedIndex = this.auo.Items.IndexOf(fontName);
            // This throws ArgumentOutOfRangeException if fontSize is outside aum's range.
            this.aum.Value = (decimal)fontSize;
            this.axr.Text = fontName;
            // The Font constructor throws ArgumentException when the size is zero or negative. For
            // example, fontSize 0 fails here even after aum accepted it.
            this.axr.Font = new System.Drawing.Font(fontName, (float)fontSize);
        }

        #endregion
    }
}
