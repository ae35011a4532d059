/*
 * Copies what the user set in the layout options dialog back into the displayOptions object held
 * by the form, which the form's other parts read from and write to. SaveDisplayOptions reads
 * numeric spinners, check boxes, radio groups, combo boxes, twenty-four list views and two grids,
 * then writes each value to its matching property or array slot. ReadFieldPairs turns a grid's
 * rows into key/value pairs for the report header and footer. No value is checked here. The casts
 * depend on the controls having been filled with the right kinds of values: whole-number spinners,
 * int-valued combo boxes, and list view items tagged with int slots and HorizontalAlignment
 * values.
 */
using ObreRel.C3D.ProjectExplorer;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal sealed partial class LayoutOptionsForm : Form
    {
        /// <summary>
        /// Writes every control's current state into displayOptions in one pass, overwriting
        /// earlier values. It throws partway through on a bad cast or an out-of-range slot, and the
        /// properties already written stay changed. It should run only after the controls have been
        /// loaded, because empty combo boxes or untagged list items make the casts fail.
        /// </summary>
        private void SaveDisplayOptions()
        {
            // NumericUpDown.Value is a decimal, so the (int) cast cuts off any fraction toward
            // zero (2.7 becomes 2). It throws OverflowException only for values outside the int
            // range, which the spinner's Minimum and Maximum keep it from reaching.
            this.displayOptions.WorldDecimalPlaces = (int) this.NumericUpDown05.Value;
            this.displayOptions.PercentDecimalPlaces = (int) this.NumericUpDown06.Value;
            this.displayOptions.StationDecimalPlaces = (int) this.NumericUpDown16.Value;
            this.displayOptions.BearingDecimalPlaces = (int) this.NumericUpDown21.Value;
            this.displayOptions.ElevationDecimalPlaces = (int) this.NumericUpDown13.Value;
            this.displayOptions.AreaDecimalPlaces = (int) this.NumericUpDown15.Value;
            this.displayOptions.VolumeDecimalPlaces = (int) this.NumericUpDown14.Value;
            // These interval values are converted from decimal to double, so a fractional interval
            // such as 25.5 is kept, apart from the usual binary rounding of doubles.
            this.displayOptions.AlignmentIntervalCurve = (double) this.NumericUpDown02.Value;
            this.displayOptions.AlignmentIntervalTangent = (double) this.NumericUpDown03.Value;
            this.displayOptions.AlignmentIntervalSpiral = (double) this.NumericUpDown01.Value;
            this.displayOptions.ProfileIntervalCurve = (double) this.NumericUpDown22.Value;
            // Checkbox states are copied as plain booleans. A three-state box in the Indeterminate
            // state still reports Checked as true.
            this.displayOptions.ShowAlignmentTangentPoints = CheckBox05.Checked;
            this.displayOptions.UseAlignmentLineInterval = CheckBox12.Checked;
            this.displayOptions.UseAlignmentCurveInterval = CheckBox11.Checked;
            this.displayOptions.UseProfileCurveInterval = CheckBox13.Checked;
            this.displayOptions.UseAlignmentSpiralInterval = CheckBox10.Checked;
            this.displayOptions.ShowProfileTangentPoints = CheckBox04.Checked;
            this.displayOptions.ShowProfileHighLowPoints = CheckBox08.Checked;
            // If neither RadioButton07 nor RadioButton06 is checked, AlignmentStationFormat keeps whatever
            // value it already had.
            if (this.RadioButton07.Checked)
            {
                // The two radio buttons are tested in order, so if both were somehow checked,
                // RadioButton07 wins and the format becomes 0.
                this.displayOptions.AlignmentStationFormat = 0;
            }
            else if (this.RadioButton06.Checked)
            {
                this.displayOptions.AlignmentStationFormat = 1;
            }
            // Unlike the footer choice, this is a two-way choice: BearingDisplayType is 0 only when
            // RadioButton09 is checked and 1 in every other case.
            if (this.RadioButton09.Checked)
            {
                this.displayOptions.BearingDisplayType = 0;
            }
            else
            {
                this.displayOptions.BearingDisplayType = 1;
            }
            // SelectedValue is unboxed straight to int. This needs the combo box bound with int
            // values, and it throws if nothing is selected (null) or if the bound value is another
            // numeric type, such as long.
            this.displayOptions.AzimuthFormat = (int) this.ComboBox19.SelectedValue;
            // Each list view item's Tag holds its fixed slot in the target arrays, and item.Index
            // is its current position in the list after any reordering. For example, an item
            // tagged 3 that the user moved to the top writes its text, checked state, position 0
            // and alignment into slot 3 of each array.
            foreach (ListViewItem item in this.ListView17.Items)
            {
                // A Tag outside the arrays' bounds throws. If two items shared a Tag, the later
                // one in the list would overwrite the earlier one's values.
                this.displayOptions.ColumnHeaders[(int) item.Tag] = item.Text;
                this.displayOptions.ColumnVisibility[(int) item.Tag] = item.Checked;
                this.displayOptions.ColumnWidths[(int) item.Tag] = item.Index;
                // SubItems[1].Tag must hold a boxed HorizontalAlignment, so each item needs at
                // least two subitems. Without them, the index or the cast throws.
                this.displayOptions.ColumnAlignments[(int) item.Tag] = (HorizontalAlignment) item.SubItems[1].Tag;
            }
            // The loops below repeat the same pattern. Each list view is tied to one fixed group
            // of four arrays (text, checked, position, alignment). The group's number does not
            // follow the list view's number, so when adding a list view, the correct array group
            // has to be matched by hand.
            foreach (ListViewItem item2 in this.ListView01.Items)
            {
                this.displayOptions.ColumnFormats[(int) item2.Tag] = item2.Text;
                this.displayOptions.Checked1[(int) item2.Tag] = item2.Checked;
                this.displayOptions.ColumnSpans[(int) item2.Tag] = item2.Index;
                this.displayOptions.Alignment1[(int) item2.Tag] = (HorizontalAlignment) item2.SubItems[1].Tag;
            }
            foreach (ListViewItem item3 in this.ListView20.Items)
            {
                this.displayOptions.Names1[(int) item3.Tag] = item3.Text;
                this.displayOptions.Checked2[(int) item3.Tag] = item3.Checked;
                this.displayOptions.Indexes1[(int) item3.Tag] = item3.Index;
                this.displayOptions.Alignment2[(int) item3.Tag] = (HorizontalAlignment) item3.SubItems[1].Tag;
            }
            foreach (ListViewItem item4 in this.ListView09.Items)
            {
                this.displayOptions.Names2[(int) item4.Tag] = item4.Text;
                this.displayOptions.Checked3[(int) item4.Tag] = item4.Checked;
                this.displayOptions.Indexes2[(int) item4.Tag] = item4.Index;
                this.displayOptions.Alignment3[(int) item4.Tag] = (HorizontalAlignment) item4.SubItems[1].Tag;
            }
            foreach (ListViewItem item5 in this.ListView19.Items)
            {
                this.displayOptions.Names3[(int) item5.Tag] = item5.Text;
                this.displayOptions.Checked4[(int) item5.Tag] = item5.Checked;
                this.displayOptions.Indexes3[(int) item5.Tag] = item5.Index;
                this.displayOptions.Alignment4[(int) item5.Tag] = (HorizontalAlignment) item5.SubItems[1].Tag;
            }
            foreach (ListViewItem item6 in this.ListView05.Items)
            {
                this.displayOptions.Names4[(int) item6.Tag] = item6.Text;
                this.displayOptions.Checked5[(int) item6.Tag] = item6.Checked;
                this.displayOptions.Indexes4[(int) item6.Tag] = item6.Index;
                this.displayOptions.Alignment5[(int) item6.Tag] = (HorizontalAlignment) item6.SubItems[1].Tag;
            }
            // The page counts are truncated to whole numbers, like the decimal-place spinners
            // above.
            this.displayOptions.SurfaceTrianglesPerPage = (int) this.NumericUpDown11.Value;
            this.displayOptions.PointGroupPointsPerPage = (int) this.NumericUpDown12.Value;
            foreach (ListViewItem item7 in this.ListView06.Items)
            {
                this.displayOptions.Names5[(int) item7.Tag] = item7.Text;
                this.displayOptions.Checked6[(int) item7.Tag] = item7.Checked;
                this.displayOptions.Indexes5[(int) item7.Tag] = item7.Index;
                this.displayOptions.Alignment6[(int) item7.Tag] = (HorizontalAlignment) item7.SubItems[1].Tag;
            }
            foreach (ListViewItem item8 in this.ListView10.Items)
            {
                this.displayOptions.Names6[(int) item8.Tag] = item8.Text;
                this.displayOptions.Checked7[(int) item8.Tag] = item8.Checked;
                this.displayOptions.Indexes6[(int) item8.Tag] = item8.Index;
                this.displayOptions.Alignment7[(int) item8.Tag] = (HorizontalAlignment) item8.SubItems[1].Tag;
            }
            foreach (ListViewItem item9 in this.ListView18.Items)
            {
                this.displayOptions.Names7[(int) item9.Tag] = item9.Text;
                this.displayOptions.Checked8[(int) item9.Tag] = item9.Checked;
                this.displayOptions.Indexes7[(int) item9.Tag] = item9.Index;
                this.displayOptions.Alignment8[(int) item9.Tag] = (HorizontalAlignment) item9.SubItems[1].Tag;
            }
            foreach (ListViewItem item10 in this.ListView15.Items)
            {
                this.displayOptions.Names10[(int) item10.Tag] = item10.Text;
                this.displayOptions.Checked11[(int) item10.Tag] = item10.Checked;
                this.displayOptions.Indexes10[(int) item10.Tag] = item10.Index;
                this.displayOptions.Alignment11[(int) item10.Tag] = (HorizontalAlignment) item10.SubItems[1].Tag;
            }
            foreach (ListViewItem item11 in this.ListView16.Items)
            {
                this.displayOptions.Names11[(int) item11.Tag] = item11.Text;
                this.displayOptions.Checked12[(int) item11.Tag] = item11.Checked;
                this.displayOptions.Indexes11[(int) item11.Tag] = item11.Index;
                this.displayOptions.Alignment12[(int) item11.Tag] = (HorizontalAlignment) item11.SubItems[1].Tag;
            }
            foreach (ListViewItem item12 in this.ListView08.Items)
            {
                this.displayOptions.Names12[(int) item12.Tag] = item12.Text;
                this.displayOptions.Checked13[(int) item12.Tag] = item12.Checked;
                this.displayOptions.Indexes12[(int) item12.Tag] = item12.Index;
                this.displayOptions.Alignment13[(int) item12.Tag] = (HorizontalAlignment) item12.SubItems[1].Tag;
            }
            foreach (ListViewItem item13 in this.ListView21.Items)
            {
                this.displayOptions.Names13[(int) item13.Tag] = item13.Text;
                this.displayOptions.Checked14[(int) item13.Tag] = item13.Checked;
                this.displayOptions.Indexes13[(int) item13.Tag] = item13.Index;
                this.displayOptions.Alignment14[(int) item13.Tag] = (HorizontalAlignment) item13.SubItems[1].Tag;
            }
            foreach (ListViewItem item14 in this.ListView13.Items)
            {
                this.displayOptions.Names14[(int) item14.Tag] = item14.Text;
                this.displayOptions.Checked15[(int) item14.Tag] = item14.Checked;
                this.displayOptions.Indexes14[(int) item14.Tag] = item14.Index;
                this.displayOptions.Alignment15[(int) item14.Tag] = (HorizontalAlignment) item14.SubItems[1].Tag;
            }
            // ListView04 fills the 16/17 array group and ListView03 fills the 15/16 group.
            // Swapping either target would send one list view's settings to the other's arrays.
            foreach (ListViewItem item15 in this.ListView04.Items)
            {
                this.displayOptions.Names16[(int) item15.Tag] = item15.Text;
                this.displayOptions.Checked17[(int) item15.Tag] = item15.Checked;
                this.displayOptions.Indexes16[(int) item15.Tag] = item15.Index;
                this.displayOptions.Alignment17[(int) item15.Tag] = (HorizontalAlignment) item15.SubItems[1].Tag;
            }
            foreach (ListViewItem item16 in this.ListView03.Items)
            {
                this.displayOptions.Names15[(int) item16.Tag] = item16.Text;
                this.displayOptions.Checked16[(int) item16.Tag] = item16.Checked;
                this.displayOptions.Indexes15[(int) item16.Tag] = item16.Index;
                this.displayOptions.Alignment16[(int) item16.Tag] = (HorizontalAlignment) item16.SubItems[1].Tag;
            }
            foreach (ListViewItem item17 in this.ListView11.Items)
            {
                this.displayOptions.Names8[(int) item17.Tag] = item17.Text;
                this.displayOptions.Checked9[(int) item17.Tag] = item17.Checked;
                this.displayOptions.Indexes8[(int) item17.Tag] = item17.Index;
                this.displayOptions.Alignment9[(int) item17.Tag] = (HorizontalAlignment) item17.SubItems[1].Tag;
            }
            foreach (ListViewItem item18 in this.ListView02.Items)
            {
                this.displayOptions.Names9[(int) item18.Tag] = item18.Text;
                this.displayOptions.Checked10[(int) item18.Tag] = item18.Checked;
                this.displayOptions.Indexes9[(int) item18.Tag] = item18.Index;
                this.displayOptions.Alignment10[(int) item18.Tag] = (HorizontalAlignment) item18.SubItems[1].Tag;
            }
            foreach (ListViewItem item19 in this.ListView12.Items)
            {
                this.displayOptions.Names17[(int) item19.Tag] = item19.Text;
                this.displayOptions.Checked18[(int) item19.Tag] = item19.Checked;
                this.displayOptions.Indexes17[(int) item19.Tag] = item19.Index;
                this.displayOptions.Alignment18[(int) item19.Tag] = (HorizontalAlignment) item19.SubItems[1].Tag;
            }
            foreach (ListViewItem item20 in this.ListView14.Items)
            {
                this.displayOptions.Names18[(int) item20.Tag] = item20.Text;
                this.displayOptions.Checked19[(int) item20.Tag] = item20.Checked;
                this.displayOptions.Indexes18[(int) item20.Tag] = item20.Index;
                this.displayOptions.Alignment19[(int) item20.Tag] = (HorizontalAlignment) item20.SubItems[1].Tag;
            }
            foreach (ListViewItem item21 in this.ListView07.Items)
            {
                this.displayOptions.Names19[(int) item21.Tag] = item21.Text;
                this.displayOptions.Checked20[(int) item21.Tag] = item21.Checked;
                this.displayOptions.Indexes19[(int) item21.Tag] = item21.Index;
                this.displayOptions.Alignment20[(int) item21.Tag] = (HorizontalAlignment) item21.SubItems[1].Tag;
            }
            foreach (ListViewItem item22 in this.ListView25.Items)
            {
                this.displayOptions.Names20[(int) item22.Tag] = item22.Text;
                this.displayOptions.Checked21[(int) item22.Tag] = item22.Checked;
                this.displayOptions.Indexes20[(int) item22.Tag] = item22.Index;
                this.displayOptions.Alignment21[(int) item22.Tag] = (HorizontalAlignment) item22.SubItems[1].Tag;
            }
            foreach (ListViewItem item23 in this.ListView24.Items)
            {
                this.displayOptions.Names21[(int) item23.Tag] = item23.Text;
                this.displayOptions.Checked22[(int) item23.Tag] = item23.Checked;
                this.displayOptions.Indexes21[(int) item23.Tag] = item23.Index;
                this.displayOptions.Alignment22[(int) item23.Tag] = (HorizontalAlignment) item23.SubItems[1].Tag;
            }
            foreach (ListViewItem item24 in this.ListView26.Items)
            {
                this.displayOptions.Names22[(int) item24.Tag] = item24.Text;
                this.displayOptions.Checked23[(int) item24.Tag] = item24.Checked;
                this.displayOptions.Indexes22[(int) item24.Tag] = item24.Index;
                this.displayOptions.Alignment23[(int) item24.Tag] = (HorizontalAlignment) item24.SubItems[1].Tag;
            }
            foreach (ListViewItem item25 in this.ListView22.Items)
            {
                this.displayOptions.Names23[(int) item25.Tag] = item25.Text;
                this.displayOptions.Checked24[(int) item25.Tag] = item25.Checked;
                this.displayOptions.Indexes23[(int) item25.Tag] = item25.Index;
                this.displayOptions.Alignment24[(int) item25.Tag] = (HorizontalAlignment) item25.SubItems[1].Tag;
            }
            foreach (ListViewItem item26 in this.ListView23.Items)
            {
                this.displayOptions.Names24[(int) item26.Tag] = item26.Text;
                this.displayOptions.Checked25[(int) item26.Tag] = item26.Checked;
                this.displayOptions.Indexes24[(int) item26.Tag] = item26.Index;
                this.displayOptions.Alignment25[(int) item26.Tag] = (HorizontalAlignment) item26.SubItems[1].Tag;
            }
            // Text is used instead of SelectedItem, so a file name the user typed, and not chosen
            // from the list, is saved as is.
            this.displayOptions.ReportFileName = this.ComboBox08.Text;
            // ImageLocation is only the path last given to the picture box. If an image was set
            // through the Image property instead, this may be null or may point to an earlier
            // image.
            this.displayOptions.ReportLogoFilePath = this.PictureBox01.ImageLocation;
            this.displayOptions.ReportShowLogo = this.CheckBox06.Checked;
            // SelectedItem is null when the stored font is not installed; the stored font is kept then.
            if (this.ComboBox01.SelectedItem != null)
                this.displayOptions.ReportPreferredFont = this.ComboBox01.SelectedItem.ToString();
            // SelectedIndex is stored as is, so it is -1 when nothing is selected. Otherwise it
            // depends on the combo box items staying in the order the stored indexes expect.
            this.displayOptions.ReportPageSize = this.ComboBox02.SelectedIndex;
            this.displayOptions.ReportPageUnits = this.ComboBox03.SelectedIndex;
            this.displayOptions.ReportPaperOrientation = this.ComboBox09.SelectedIndex;
            // These five alignment and design values use the same int unboxing as ComboBox19 and
            // fail the same way when a combo box has no selection.
            this.displayOptions.ReportLogoAlignment = (int) this.ComboBox12.SelectedValue;
            this.displayOptions.ReportPageHeaderAlignment = (int) this.ComboBox04.SelectedValue;
            this.displayOptions.ReportPageFooterAlignment = (int) this.ComboBox06.SelectedValue;
            this.displayOptions.ReportCellVerticalAlignment = (int) this.ComboBox10.SelectedValue;
            this.displayOptions.ReportDocxTableDesign = (int) this.ComboBox11.SelectedValue;
            // The font size is truncated to a whole number of points.
            this.displayOptions.ReportFontSize = (int) this.NumericUpDown04.Value;
            this.displayOptions.ReportShowReportHeader = this.CheckBox03.Checked;
            this.displayOptions.ReportShowReportFooter = this.CheckBox01.Checked;
            this.displayOptions.ReportShowPageHeader = this.CheckBox02.Checked;
            this.displayOptions.ReportShowPageFooter = this.CheckBox09.Checked;
            this.displayOptions.ReportShowColumnHeaders = this.CheckBox07.Checked;
            // Page and cell margins keep their fractions as doubles, in whatever units the
            // spinners show.
            this.displayOptions.ReportPageMarginTop = (double) this.NumericUpDown10.Value;
            this.displayOptions.ReportPageMarginBottom = (double) this.NumericUpDown09.Value;
            this.displayOptions.ReportPageMarginLeft = (double) this.NumericUpDown08.Value;
            this.displayOptions.ReportPageMarginRight = (double) this.NumericUpDown07.Value;
            this.displayOptions.ReportCellMarginTop = (double) this.NumericUpDown19.Value;
            this.displayOptions.ReportCellMarginBottom = (double) this.NumericUpDown20.Value;
            this.displayOptions.ReportCellMarginLeft = (double) this.NumericUpDown18.Value;
            this.displayOptions.ReportCellMarginRight = (double) this.NumericUpDown17.Value;
            // Each call builds a new list, so the stored header and footer fields are replaced,
            // not merged. DataGridView02 holds the header fields and DataGridView01 the footer
            // fields.
            this.displayOptions.ReportHeaderFields = this.ReadFieldPairs(this.DataGridView02);
            this.displayOptions.ReportFooterFields = this.ReadFieldPairs(this.DataGridView01);
            // These combo boxes are read by Text, so both a chosen entry and freely typed text are
            // saved. An empty box saves an empty string.
            this.displayOptions.ReportPageHeaderText = this.ComboBox05.Text;
            this.displayOptions.ReportPageFooterText = this.ComboBox07.Text;
            // The alignment point labels are taken as typed or chosen, with no trimming and no
            // check for blank values.
            this.displayOptions.AlignmentStartPointLabel = this.ComboBox14.Text;
            this.displayOptions.AlignmentEndPointLabel = this.ComboBox18.Text;
            this.displayOptions.AlignmentTangentPointLabel = this.ComboBox15.Text;
            this.displayOptions.AlignmentInfinityRadiusLabel = this.ComboBox16.Text;
            this.displayOptions.AlignmentCrestPointLabel = this.ComboBox13.Text;
            this.displayOptions.AlignmentSagPointLabel = this.ComboBox17.Text;
            // The five totals positions are checked in order from RadioButton05 down to
            // RadioButton01. If none is checked, ReportFileType keeps its earlier value.
            if (this.RadioButton05.Checked)
            {
                // The numbers 0 to 4 follow the order in which the buttons are tested. Moving a
                // button within the chain changes which value it writes.
                this.displayOptions.ReportFileType = 0;
            }
            else if (this.RadioButton04.Checked)
            {
                this.displayOptions.ReportFileType = 1;
            }
            else if (this.RadioButton03.Checked)
            {
                this.displayOptions.ReportFileType = 2;
            }
            else if (this.RadioButton02.Checked)
            {
                this.displayOptions.ReportFileType = 3;
            }
            else if (this.RadioButton01.Checked)
            {
                this.displayOptions.ReportFileType = 4;
            }
        }

        /// <summary>
        /// Reads the first two columns of every real row of the grid into a list of pairs, in row
        /// order. A grid with only the new-row placeholder gives an empty list, not null. The grid
        /// must have at least two columns, or Cells[1] throws.
        /// </summary>
        private List<KeyValuePair<string, string>> ReadFieldPairs(DataGridView dgv)
        {
            string key;
            string str2;
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // Commits any cell that is still being edited, so a value the user typed but never
            // confirmed by leaving the cell reaches Cell.Value before it is read. Without this,
            // the last typed entry could be lost.
            dgv.EndEdit();
            // DataGridViewRowCollection is enumerated through the non-generic IEnumerable, and
            // each element is cast to DataGridViewRow by the foreach.
            foreach (DataGridViewRow row in (IEnumerable) dgv.Rows)
            {
                // The blank row at the bottom that lets the user add rows is skipped, so it never
                // becomes an empty pair.
                if (!row.IsNewRow)
                {
                    // Both parts are reset for every row, so a row with an empty cell gets an
                    // empty string and not the previous row's value.
                    key = "";
                    str2 = "";
                    if (row.Cells[0].Value != null)
                    {
                        // Cell values can be any object type, so ToString turns numbers or other
                        // types into text. For example, a cell holding the integer 5 gives the key
                        // "5".
                        key = row.Cells[0].Value.ToString();
                    }
                    if (row.Cells[1].Value != null)
                    {
                        str2 = row.Cells[1].Value.ToString();
                    }
                    // Rows are added even when both cells are empty, giving an ("", "") pair.
                    // Duplicate keys are kept as separate entries.
                    list.Add(new KeyValuePair<string, string>(key, str2));
                }
            }
            return list;
        }
    }
