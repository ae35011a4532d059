/*
 * Copies stored report and display options into this form's controls, then works out which report
 * controls can be edited. LoadOptionsToControls reads the displayOptions field and sets the
 * numeric boxes, check boxes, radio buttons, combo boxes, the two field grids and the column list
 * views. The static defaultOptions supplies the default names handed to each list view.
 * UpdateControlStates keeps no state of its own: it recomputes enabled flags and colours from the
 * current radio and check box states plus the shared borderColor field, so its result follows
 * whatever the load or the user last set. SetFontSelection keeps the font list, size box and
 * sample label Label09 in step.
 */
using ObreRel.C3D.ProjectExplorer;
    internal sealed partial class LayoutOptionsForm : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Two derived switches drive this method. flag gates the page-level settings: page size,
        /// orientation, page margins, table design, page header and page footer. flag2 gates font,
        /// units, cell alignment, cell margins and logo. As a worked example, a form loaded with
        /// ReportFileType 2 keeps the font and cell margins editable while the page size and page
        /// margins grey out.
        /// </summary>
        private void UpdateControlStates()
        {
            // DataGridView02 is the grid that LoadOptionsToControls fills from ReportHeaderFields,
            // and CheckBox03 holds ReportShowReportHeader. DataGridView01 and CheckBox01 pair the
            // same way for the footer, so each grid's colours follow its own show switch and not
            // the file type radios.
            ActionDescriptions.ApplyGridColors(this.DataGridView02, this.CheckBox03.Checked, this.borderColor);
            ActionDescriptions.ApplyGridColors(this.DataGridView01, this.CheckBox01.Checked, this.borderColor);
            // After loading, ReportFileType 3 or 4 checks RadioButton02 or RadioButton01, which enables this group.
            // Index 2 (RadioButton03) leaves flag false.
            bool flag = this.RadioButton01.Checked || this.RadioButton02.Checked;
            // ComboBox11 holds ReportDocxTableDesign and CheckBox02 holds ReportShowPageHeader.
            // Disabling CheckBox02 leaves its Checked value alone, so the stored page header
            // choice survives a switch to another file type.
            this.ComboBox11.Enabled = flag;
            this.CheckBox02.Enabled = flag;
            // These three need both the group switch and CheckBox02. Unchecking CheckBox02 disables them even
            // while flag is true.
            this.ComboBox05.Enabled = (flag && this.CheckBox02.Checked);
            this.ComboBox04.Enabled = (flag && this.CheckBox02.Checked);
            this.Label19.Enabled = (flag && this.CheckBox02.Checked);
            // CheckBox09 holds ReportShowPageFooter and gates the footer text ComboBox07, the
            // alignment ComboBox06 and Label20, the same way CheckBox02 gates the header trio
            // above.
            this.CheckBox09.Enabled = flag;
            this.ComboBox07.Enabled = (flag && this.CheckBox09.Checked);
            this.ComboBox06.Enabled = (flag && this.CheckBox09.Checked);
            this.Label20.Enabled = (flag && this.CheckBox09.Checked);
            this.Label15.Enabled = flag;
            // ComboBox02 holds ReportPageSize and ComboBox09 holds ReportPaperOrientation; both
            // follow flag alone, as do the page margin boxes further down.
            this.ComboBox02.Enabled = flag;
            this.Label13.Enabled = flag;
            this.Label12.Enabled = flag;
            this.Label11.Enabled = flag;
            this.Label14.Enabled = flag;
            this.NumericUpDown09.Enabled = flag;
            this.NumericUpDown08.Enabled = flag;
            this.NumericUpDown07.Enabled = flag;
            this.NumericUpDown10.Enabled = flag;
            this.Label10.Enabled = flag;
            this.ComboBox09.Enabled = flag;
            // flag2 is false as soon as RadioButton05 or RadioButton04 is checked, which is ReportFileType 0 or 1 on
            // load. Index 2 gives flag2 true but flag false, and 3 or 4 make both true.
            bool flag2 = !this.RadioButton05.Checked && !this.RadioButton04.Checked;
            // CheckBox06 holds ReportShowLogo, ComboBox03 holds ReportPageUnits and ComboBox10
            // holds ReportCellVerticalAlignment.
            this.CheckBox06.Enabled = flag2;
            this.Label18.Enabled = flag2;
            this.ComboBox03.Enabled = flag2;
            this.ComboBox10.Enabled = flag2;
            // This reads CheckBox06.Enabled, so it has to stay after CheckBox06.Enabled is set from flag2.
            // Otherwise it would use the state from the previous call.
            this.Button12.Enabled = (this.CheckBox06.Checked && this.CheckBox06.Enabled);
            // These three copy Button12.Enabled, so they must come after it is computed.
            this.Label08.Enabled = this.Button12.Enabled;
            this.ComboBox12.Enabled = this.Button12.Enabled;
            this.PictureBox01.Enabled = this.Button12.Enabled;
            // Worked example: ReportFileType 0 checks RadioButton05, so flag2 becomes false and
            // CheckBox06 is disabled. Button12 and the logo controls then go disabled even when
            // ReportShowLogo is true, and the preview location is emptied.
            if (this.PictureBox01.Enabled)
            {
                // The control's own Name string is reused as the image location, so the picture
                // comes from whatever location that string denotes each time this runs with the
                // logo enabled.
                this.PictureBox01.ImageLocation = this.PictureBox01.Name;
            }
            else
            {
                this.PictureBox01.ImageLocation = "";
            }
            this.Label05.Enabled = flag2;
            this.Label04.Enabled = flag2;
            this.Label09.Enabled = flag2;
            // ComboBox01 and NumericUpDown04 are the font name and size that SetFontSelection
            // sets, and Label09 is its sample.
            this.ComboBox01.Enabled = flag2;
            this.NumericUpDown04.Enabled = flag2;
            if (flag2)
            {
                // When disabled, Label09 gets the Control background and the same borderColor foreground that
                // ApplyGridColors receives, so it matches the disabled grids.
                this.Label09.BackColor = System.Drawing.SystemColors.Window;
                this.Label09.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            else
            {
                this.Label09.BackColor = System.Drawing.SystemColors.Control;
                this.Label09.ForeColor = this.borderColor;
            }
            // These are the cell margin boxes loaded from the ReportCellMargin values, so they
            // share flag2 with the font and units rather than flag with the page margins.
            this.NumericUpDown20.Enabled = flag2;
            this.NumericUpDown18.Enabled = flag2;
            this.NumericUpDown17.Enabled = flag2;
            this.NumericUpDown19.Enabled = flag2;
        }

        /// <summary>
        /// Copies each displayOptions value into its control in one pass. Nothing here calls
        /// UpdateControlStates, so the enabled states only match these values once that method runs
        /// afterwards. Several setters validate their input. A NumericUpDown Value outside the
        /// control's Minimum and Maximum, or a ComboBox SelectedIndex below -1 or at or past its
        /// item count, throws ArgumentOutOfRangeException. Loading then stops at that line, and
        /// every later control keeps its previous value.
        /// </summary>
        private void LoadOptionsToControls()
        {
            // Controls are not paired by number: AlignmentIntervalSpiral goes to NumericUpDown01
            // and AlignmentIntervalCurve goes to NumericUpDown02. Match by option name, not by
            // control order, when adding a value.
            this.NumericUpDown02.Value = (decimal)this.displayOptions.AlignmentIntervalCurve;
            this.NumericUpDown03.Value = (decimal)this.displayOptions.AlignmentIntervalTangent;
            this.NumericUpDown01.Value = (decimal)this.displayOptions.AlignmentIntervalSpiral;
            this.NumericUpDown22.Value = (decimal)this.displayOptions.ProfileIntervalCurve;
            this.NumericUpDown05.Value = (decimal)this.displayOptions.WorldDecimalPlaces;
            this.NumericUpDown06.Value = (decimal)this.displayOptions.PercentDecimalPlaces;
            this.NumericUpDown16.Value = (decimal)this.displayOptions.StationDecimalPlaces;
            this.NumericUpDown21.Value = (decimal)this.displayOptions.BearingDecimalPlaces;
            this.NumericUpDown13.Value = (decimal)this.displayOptions.ElevationDecimalPlaces;
            this.NumericUpDown15.Value = (decimal)this.displayOptions.AreaDecimalPlaces;
            this.NumericUpDown14.Value = (decimal)this.displayOptions.VolumeDecimalPlaces;
            this.CheckBox05.Checked = this.displayOptions.ShowAlignmentTangentPoints;
            this.CheckBox04.Checked = this.displayOptions.ShowProfileTangentPoints;
            this.CheckBox08.Checked = this.displayOptions.ShowProfileHighLowPoints;
            this.CheckBox12.Checked = this.displayOptions.UseAlignmentLineInterval;
            this.CheckBox11.Checked = this.displayOptions.UseAlignmentCurveInterval;
            this.CheckBox10.Checked = this.displayOptions.UseAlignmentSpiralInterval;
            this.CheckBox13.Checked = this.displayOptions.UseProfileCurveInterval;
            this.NumericUpDown11.Value = (decimal)this.displayOptions.SurfaceTrianglesPerPage;
            this.NumericUpDown12.Value = (decimal)this.displayOptions.PointGroupPointsPerPage;
            // Only 0 and 1 are handled. Any other AlignmentStationFormat leaves both radio buttons, and
            // the enabled state of NumericUpDown16 and Label24, as they already were.
            if (this.displayOptions.AlignmentStationFormat == 0)
            {
                this.RadioButton07.Checked = true;
                // NumericUpDown16 was given StationDecimalPlaces above. Disabling it keeps that value; it only stops
                // editing.
                this.NumericUpDown16.Enabled = false;
                this.Label24.Enabled = false;
            }
            else if (this.displayOptions.AlignmentStationFormat == 1)
            {
                this.RadioButton06.Checked = true;
                this.NumericUpDown16.Enabled = true;
                this.Label24.Enabled = true;
            }
            // Only BearingDisplayType values 0 and 1 select a radio button. Other values select none
            // here.
            if (this.displayOptions.BearingDisplayType == 0)
            {
                this.RadioButton09.Checked = true;
            }
            else if (this.displayOptions.BearingDisplayType == 1)
            {
                this.RadioButton08.Checked = true;
            }
            this.ComboBox08.Text = this.displayOptions.ReportFileName;
            this.PopulateUnitCombo(this.displayOptions.ReportPageUnits, this.displayOptions.ReportPageSize);
            this.ShowPreview(this.displayOptions.ReportLogoFilePath);
            this.SetFontSelection(this.displayOptions.ReportPreferredFont, this.displayOptions.ReportFontSize);
            // ReportPageSize, ReportPageUnits and ReportPaperOrientation are used directly as list
            // positions, so each stored number must stay in step with the item order of its combo.
            this.ComboBox02.SelectedIndex = this.displayOptions.ReportPageSize;
            this.ComboBox03.SelectedIndex = this.displayOptions.ReportPageUnits;
            this.ComboBox09.SelectedIndex = this.displayOptions.ReportPaperOrientation;
            // ReportPageUnits 0 means centimetres and any other value means inches. The same number is
            // also used as ComboBox03's SelectedIndex.
            if (this.displayOptions.ReportPageUnits == 0)
            {
                // Only the captions change with the unit. The margin values loaded below are
                // copied as stored, with no conversion between centimetres and inches in this
                // method.
                this.GroupBox34.Text = "Page Margins (cm)";
                this.GroupBox41.Text = "Cell Margins (cm)";
            }
            else
            {
                this.GroupBox34.Text = "Page Margins (inches)";
                this.GroupBox41.Text = "Cell Margins (inches)";
            }
            // These six are matched by SelectedValue rather than by position, so they depend on
            // each combo's item values and not on item order.
            this.ComboBox12.SelectedValue = this.displayOptions.ReportLogoAlignment;
            this.ComboBox04.SelectedValue = this.displayOptions.ReportPageHeaderAlignment;
            this.ComboBox06.SelectedValue = this.displayOptions.ReportPageFooterAlignment;
            this.ComboBox10.SelectedValue = this.displayOptions.ReportCellVerticalAlignment;
            this.ComboBox11.SelectedValue = this.displayOptions.ReportDocxTableDesign;
            this.ComboBox19.SelectedValue = this.displayOptions.AzimuthFormat;
            // These show switches feed UpdateControlStates. CheckBox06 gates the logo controls,
            // CheckBox02 and CheckBox09 gate the page header and footer controls, and CheckBox03
            // and CheckBox01 set the header and footer grid colours.
            this.CheckBox06.Checked = this.displayOptions.ReportShowLogo;
            this.CheckBox03.Checked = this.displayOptions.ReportShowReportHeader;
            this.CheckBox01.Checked = this.displayOptions.ReportShowReportFooter;
            this.CheckBox02.Checked = this.displayOptions.ReportShowPageHeader;
            this.CheckBox09.Checked = this.displayOptions.ReportShowPageFooter;
            this.CheckBox07.Checked = this.displayOptions.ReportShowColumnHeaders;
            // Page margins go to NumericUpDown10, 09, 08 and 07, and cell margins go to 19, 20, 18
            // and 17, each set in top, bottom, left, right order. UpdateControlStates enables the
            // first set with flag and the second with flag2.
            this.NumericUpDown10.Value = (decimal)this.displayOptions.ReportPageMarginTop;
            this.NumericUpDown09.Value = (decimal)this.displayOptions.ReportPageMarginBottom;
            this.NumericUpDown08.Value = (decimal)this.displayOptions.ReportPageMarginLeft;
            this.NumericUpDown07.Value = (decimal)this.displayOptions.ReportPageMarginRight;
            this.NumericUpDown19.Value = (decimal)this.displayOptions.ReportCellMarginTop;
            this.NumericUpDown20.Value = (decimal)this.displayOptions.ReportCellMarginBottom;
            this.NumericUpDown18.Value = (decimal)this.displayOptions.ReportCellMarginLeft;
            this.NumericUpDown17.Value = (decimal)this.displayOptions.ReportCellMarginRight;
            // The header fields land in DataGridView02 and the footer fields in DataGridView01,
            // the same grids whose colours UpdateControlStates ties to CheckBox03 and CheckBox01.
            ActionDescriptions.FillRows(this.DataGridView02, this.displayOptions.ReportHeaderFields);
            ActionDescriptions.FillRows(this.DataGridView01, this.displayOptions.ReportFooterFields);
            this.ComboBox05.Text = this.displayOptions.ReportPageHeaderText;
            this.ComboBox07.Text = this.displayOptions.ReportPageFooterText;
            this.ComboBox14.Text = this.displayOptions.AlignmentStartPointLabel;
            this.ComboBox18.Text = this.displayOptions.AlignmentEndPointLabel;
            this.ComboBox15.Text = this.displayOptions.AlignmentTangentPointLabel;
            this.ComboBox16.Text = this.displayOptions.AlignmentInfinityRadiusLabel;
            this.ComboBox13.Text = this.displayOptions.AlignmentCrestPointLabel;
            this.ComboBox17.Text = this.displayOptions.AlignmentSagPointLabel;
            // Indexes 0 to 4 map to RadioButton05, RadioButton04, RadioButton03, RadioButton02 and RadioButton01 in that order. Any other value
            // checks none of them, which leaves flag false and flag2 as set by the current RadioButton05 and
            // RadioButton04 state.
            if (this.displayOptions.ReportFileType == 0)
            {
                this.RadioButton05.Checked = true;
            }
            else if (this.displayOptions.ReportFileType == 1)
            {
                this.RadioButton04.Checked = true;
            }
            else if (this.displayOptions.ReportFileType == 2)
            {
                this.RadioButton03.Checked = true;
            }
            else if (this.displayOptions.ReportFileType == 3)
            {
                this.RadioButton02.Checked = true;
            }
            else if (this.displayOptions.ReportFileType == 4)
            {
                this.RadioButton01.Checked = true;
            }
            // Each call hands one list view four parallel option collections, followed by the
            // default counterpart of the third argument: ColumnHeaders here, ColumnFormats next,
            // then NamesN. From the second call on the check and alignment sets run one number
            // ahead: ColumnSpans pairs with Checked1 and Alignment1, and ListView06 takes Indexes5
            // and Names5 with Checked6 and Alignment6. Keep that offset when adding a list view.
            this.RebuildListView(this.ListView17, this.displayOptions.ColumnWidths, this.displayOptions.ColumnHeaders, this.displayOptions.ColumnVisibility, this.displayOptions.ColumnAlignments, LayoutOptionsForm.defaultOptions.ColumnHeaders);
            this.RebuildListView(this.ListView01, this.displayOptions.ColumnSpans, this.displayOptions.ColumnFormats, this.displayOptions.Checked1, this.displayOptions.Alignment1, LayoutOptionsForm.defaultOptions.ColumnFormats);
            this.RebuildListView(this.ListView06, this.displayOptions.Indexes5, this.displayOptions.Names5, this.displayOptions.Checked6, this.displayOptions.Alignment6, LayoutOptionsForm.defaultOptions.Names5);
            this.RebuildListView(this.ListView10, this.displayOptions.Indexes6, this.displayOptions.Names6, this.displayOptions.Checked7, this.displayOptions.Alignment7, LayoutOptionsForm.defaultOptions.Names6);
            this.RebuildListView(this.ListView18, this.displayOptions.Indexes7, this.displayOptions.Names7, this.displayOptions.Checked8, this.displayOptions.Alignment8, LayoutOptionsForm.defaultOptions.Names7);
            this.RebuildListView(this.ListView20, this.displayOptions.Indexes1, this.displayOptions.Names1, this.displayOptions.Checked2, this.displayOptions.Alignment2, LayoutOptionsForm.defaultOptions.Names1);
            this.RebuildListView(this.ListView09, this.displayOptions.Indexes2, this.displayOptions.Names2, this.displayOptions.Checked3, this.displayOptions.Alignment3, LayoutOptionsForm.defaultOptions.Names2);
            this.RebuildListView(this.ListView19, this.displayOptions.Indexes3, this.displayOptions.Names3, this.displayOptions.Checked4, this.displayOptions.Alignment4, LayoutOptionsForm.defaultOptions.Names3);
            this.RebuildListView(this.ListView05, this.displayOptions.Indexes4, this.displayOptions.Names4, this.displayOptions.Checked5, this.displayOptions.Alignment5, LayoutOptionsForm.defaultOptions.Names4);
            this.RebuildListView(this.ListView11, this.displayOptions.Indexes8, this.displayOptions.Names8, this.displayOptions.Checked9, this.displayOptions.Alignment9, LayoutOptionsForm.defaultOptions.Names8);
            this.RebuildListView(this.ListView02, this.displayOptions.Indexes9, this.displayOptions.Names9, this.displayOptions.Checked10, this.displayOptions.Alignment10, LayoutOptionsForm.defaultOptions.Names9);
            this.RebuildListView(this.ListView13, this.displayOptions.Indexes14, this.displayOptions.Names14, this.displayOptions.Checked15, this.displayOptions.Alignment15, LayoutOptionsForm.defaultOptions.Names14);
            this.RebuildListView(this.ListView03, this.displayOptions.Indexes15, this.displayOptions.Names15, this.displayOptions.Checked16, this.displayOptions.Alignment16, LayoutOptionsForm.defaultOptions.Names15);
            this.RebuildListView(this.ListView04, this.displayOptions.Indexes16, this.displayOptions.Names16, this.displayOptions.Checked17, this.displayOptions.Alignment17, LayoutOptionsForm.defaultOptions.Names16);
            this.RebuildListView(this.ListView15, this.displayOptions.Indexes10, this.displayOptions.Names10, this.displayOptions.Checked11, this.displayOptions.Alignment11, LayoutOptionsForm.defaultOptions.Names10);
            this.RebuildListView(this.ListView16, this.displayOptions.Indexes11, this.displayOptions.Names11, this.displayOptions.Checked12, this.displayOptions.Alignment12, LayoutOptionsForm.defaultOptions.Names11);
            this.RebuildListView(this.ListView08, this.displayOptions.Indexes12, this.displayOptions.Names12, this.displayOptions.Checked13, this.displayOptions.Alignment13, LayoutOptionsForm.defaultOptions.Names12);
            this.RebuildListView(this.ListView21, this.displayOptions.Indexes13, this.displayOptions.Names13, this.displayOptions.Checked14, this.displayOptions.Alignment14, LayoutOptionsForm.defaultOptions.Names13);
            this.RebuildListView(this.ListView12, this.displayOptions.Indexes17, this.displayOptions.Names17, this.displayOptions.Checked18, this.displayOptions.Alignment18, LayoutOptionsForm.defaultOptions.Names17);
            this.RebuildListView(this.ListView14, this.displayOptions.Indexes18, this.displayOptions.Names18, this.displayOptions.Checked19, this.displayOptions.Alignment19, LayoutOptionsForm.defaultOptions.Names18);
            this.RebuildListView(this.ListView07, this.displayOptions.Indexes19, this.displayOptions.Names19, this.displayOptions.Checked20, this.displayOptions.Alignment20, LayoutOptionsForm.defaultOptions.Names19);
            // The sets do not follow list view numbers. ListView22 and ListView23 take sets 23 and
            // 24, while ListView25, ListView24 and ListView26 take sets 20, 21 and 22, so match
            // each list view to its set by name.
            this.RebuildListView(this.ListView22, this.displayOptions.Indexes23, this.displayOptions.Names23, this.displayOptions.Checked24, this.displayOptions.Alignment24, LayoutOptionsForm.defaultOptions.Names23);
            this.RebuildListView(this.ListView23, this.displayOptions.Indexes24, this.displayOptions.Names24, this.displayOptions.Checked25, this.displayOptions.Alignment25, LayoutOptionsForm.defaultOptions.Names24);
            this.RebuildListView(this.ListView25, this.displayOptions.Indexes20, this.displayOptions.Names20, this.displayOptions.Checked21, this.displayOptions.Alignment21, LayoutOptionsForm.defaultOptions.Names20);
            this.RebuildListView(this.ListView24, this.displayOptions.Indexes21, this.displayOptions.Names21, this.displayOptions.Checked22, this.displayOptions.Alignment22, LayoutOptionsForm.defaultOptions.Names21);
            this.RebuildListView(this.ListView26, this.displayOptions.Indexes22, this.displayOptions.Names22, this.displayOptions.Checked23, this.displayOptions.Alignment23, LayoutOptionsForm.defaultOptions.Names22);
        }

        /// <summary>
        /// Shows fontName in both the list and the sample box Label09, at fontSize points.
        /// </summary>
        private void SetFontSelection(string fontName, int fontSize)
        {
            // IndexOf returns -1 when fontName is not among the list items, which clears the list
            // selection while the label below still shows and uses that name.
            this.ComboBox01.SelectedIndex = this.ComboBox01.Items.IndexOf(fontName);
            // This throws ArgumentOutOfRangeException if fontSize is outside NumericUpDown04's range.
            this.NumericUpDown04.Value = (decimal)fontSize;
            // Because the size box is set before the label, a rejected size throws before
            // Label09's text or font changes, although ComboBox01 has already moved to the new
            // selection.
            this.Label09.Text = fontName;
            // The Font constructor throws ArgumentException when the size is zero or negative. For
            // example, fontSize 0 fails here even after NumericUpDown04 accepted it.
            this.Label09.Font = new System.Drawing.Font(fontName, (float)fontSize);
        }

        #endregion
    }
