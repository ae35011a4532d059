/*
 * Handles the editing commands for two option grids and a few small helpers for the layout options
 * dialog. BuildGridContextMenu wires one shared context menu to both grids, and
 * ShowCellContextMenu stores the right-clicked cell in the menu's Tag before showing it. Each menu
 * handler then gets that cell back from Tag and the grid from SourceControl, so they only work
 * when the menu was opened through ShowCellContextMenu. The rest fills the unit combo box in
 * centimetres or inches, checks or unchecks a whole list, and confirms and saves the options when
 * the dialog is accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

using Autodesk.Civil.DataShortcuts;

internal sealed partial class LayoutOptionsForm:Form
{
   /// <summary>
   /// Clears the strip first so that a second call does not add the items and click handlers twice.
   /// Both grids share this one strip, so each handler has to find its grid through SourceControl.
   /// </summary>
   private void BuildGridContextMenu() {
      ContextMenuStrip24.Items.Clear();
      ToolStripMenuItem DataGridViewCellContextMenuStripCut = new ToolStripMenuItem("Cut");
      ToolStripMenuItem DataGridViewCellContextMenuStripCopy = new ToolStripMenuItem("Copy");
      ToolStripMenuItem DataGridViewCellContextMenuStripPaste = new ToolStripMenuItem("Paste");
      ToolStripMenuItem DataGridViewCellContextMenuStripInsertRow = new ToolStripMenuItem("Insert Row");
      ToolStripMenuItem DataGridViewCellContextMenuStripDeleteRow = new ToolStripMenuItem("Delete Row");
      ToolStripMenuItem DataGridViewCellContextMenuStripMoveUp = new ToolStripMenuItem("Move Up");
      ToolStripMenuItem DataGridViewCellContextMenuStripMoveDown = new ToolStripMenuItem("Move Down");
      this.ContextMenuStrip24.Items.AddRange(new ToolStripItem[] {
         DataGridViewCellContextMenuStripCut,
         DataGridViewCellContextMenuStripCopy,
         DataGridViewCellContextMenuStripPaste,
         new ToolStripSeparator(),
         DataGridViewCellContextMenuStripInsertRow,
         DataGridViewCellContextMenuStripDeleteRow,
         new ToolStripSeparator(),
         DataGridViewCellContextMenuStripMoveUp,
         DataGridViewCellContextMenuStripMoveDown
      });
      DataGridViewCellContextMenuStripCut.Click += new System.EventHandler(this.CutCellValue);
      DataGridViewCellContextMenuStripCopy.Click += new System.EventHandler(this.CopyCellValue);
      DataGridViewCellContextMenuStripPaste.Click += new System.EventHandler(this.PasteCellValue);
      DataGridViewCellContextMenuStripInsertRow.Click += new System.EventHandler(this.InsertRow);
      DataGridViewCellContextMenuStripDeleteRow.Click += new System.EventHandler(this.DeleteRow);
      DataGridViewCellContextMenuStripMoveUp.Click += new System.EventHandler(this.MoveRowUp);
      DataGridViewCellContextMenuStripMoveDown.Click += new System.EventHandler(this.MoveRowDown);
      this.DataGridView01.ContextMenuStrip = this.ContextMenuStrip24;
      this.DataGridView02.ContextMenuStrip = this.ContextMenuStrip24;
   }

   private void ShowCellContextMenu(object sender, DataGridViewCellMouseEventArgs e) {
      // Tag is reset before the header checks so that a later click on a header cell leaves no
      // stale cell for the handlers, which all return when Tag is null.
      this.ContextMenuStrip24.Tag = null;
      if (e.RowIndex == - 1) return;
      if (e.ColumnIndex == - 1) return;
      if (e.Button == MouseButtons.Right) {
         DataGridView DataGridView1 = sender as DataGridView;
         if (DataGridView1.IsCurrentCellInEditMode) return;
         // Despite its name, RowIsNewRow is true for ordinary rows, so every item, separators
         // included, is enabled only when the clicked row is not the grid's new-entry row.
         bool RowIsNewRow = (! DataGridView1.Rows[e.RowIndex].IsNewRow);
         foreach (ToolStripItem DataGridViewCellContextMenuStripItem in this.ContextMenuStrip24.Items) {
            DataGridViewCellContextMenuStripItem.Enabled = RowIsNewRow;
         }
         DataGridViewCell DataGridViewCell;
         DataGridViewCell = DataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
         // Making the clicked cell current highlights it, and the cell stored in Tag is the one
         // every handler acts on.
         DataGridView1.CurrentCell = DataGridViewCell;
         ContextMenuStrip24.Tag = DataGridView1.CurrentCell;
         ContextMenuStrip24.Show(Cursor.Position);
      }
   }

   /// <summary>
   /// Puts the cell's text on the clipboard and then blanks the cell. When the value is null, only
   /// an empty string goes to the clipboard and the method returns before any clearing.
   /// </summary>
   private void CutCellValue(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      if (DataGridViewCell1.Value == null) {
         Clipboard.SetData(DataFormats.Text, "");
         return;
      } else {
         Clipboard.SetData(DataFormats.Text, DataGridViewCell1.Value.ToString());
      }
      // A combo box cell can only show values that are in its Items, so the empty string is added
      // before the cell is set to it.
      DataGridViewComboBoxCell DataGridViewComboBoxCell1 = DataGridViewCell1 as DataGridViewComboBoxCell;
      if (DataGridViewComboBoxCell1 != null) {
         if (! DataGridViewComboBoxCell1.Items.Contains("")) {
            DataGridViewComboBoxCell1.Items.Add("");
         }
      }
      DataGridViewCell1.Value = "";
   }

   /// <summary>
   /// Same as cutting, but the cell keeps its value; a null value is copied as an empty string.
   /// </summary>
   private void CopyCellValue(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      if (DataGridViewCell1.Value == null) {
         Clipboard.SetData(DataFormats.Text, "");
      } else {
         Clipboard.SetData(DataFormats.Text, DataGridViewCell1.Value.ToString());
      }
   }

   private void PasteCellValue(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if ((DataGridViewCell1 == null)) return;
      DataGridViewComboBoxCell DataGridViewComboBoxCell1 = DataGridViewCell1 as DataGridViewComboBoxCell;
      // Only text-format data is read, and when the clipboard holds no text the cell is left
      // unchanged.
      object ClipboardData = Clipboard.GetData(DataFormats.Text);
      if (ClipboardData == null) return;
      string StringToPaste = ClipboardData.ToString();
      // The pasted text becomes a new choice in a combo box cell if it is not already one, so the
      // new value is valid for that cell.
      if (DataGridViewComboBoxCell1 != null) {
         if (! DataGridViewComboBoxCell1.Items.Contains(StringToPaste)) {
            DataGridViewComboBoxCell1.Items.Add(StringToPaste);
         }
      }
      DataGridViewCell1.Value = StringToPaste;
   }

   /// <summary>
   /// Inserts a blank row above the clicked row, then moves the current cell into the new row at
   /// the same column.
   /// </summary>
   private void InsertRow(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      DataGridView DataGridView1 = (DataGridView)ContextMenuStrip1.SourceControl;
      int Row1Index;
      Row1Index = DataGridViewCell1.OwningRow.Index;
      // The row is built by ActionDescriptions.CreateRow from this.choices and two empty strings.
      // Inserting it at the clicked row's index pushes the clicked row down by one.
      DataGridViewRow NewRow = ActionDescriptions.CreateRow(this.choices, "", "");
      DataGridView1.Rows.Insert(Row1Index, NewRow);
      DataGridView1.CurrentCell = DataGridView1.Rows[Row1Index].Cells[DataGridViewCell1.ColumnIndex];
   }

   /// <summary>
   /// Removes the whole row that owns the clicked cell from the grid the menu was opened on.
   /// </summary>
   private void DeleteRow(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      DataGridView DataGridView1 = (DataGridView)ContextMenuStrip1.SourceControl;
      DataGridView1.Rows.Remove(DataGridViewCell1.OwningRow);
   }

   /// <summary>
   /// The row is removed and reinserted one place higher. For a row at index 3, it is removed and
   /// then inserted at index 2, and the current cell follows it in the same column.
   /// </summary>
   private void MoveRowUp(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1;
      DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      DataGridView DataGridView1;
      DataGridView1 = (DataGridView)ContextMenuStrip1.SourceControl;
      DataGridViewRow Row1 = DataGridViewCell1.OwningRow;
      int Row1Index = Row1.Index;
      // The top row, index 0, cannot move up, so nothing happens.
      if (Row1Index < 1) return;
      DataGridView1.Rows.Remove(Row1);
      DataGridView1.Rows.Insert(Row1Index - 1, Row1);
      DataGridView1.CurrentCell = Row1.Cells[DataGridViewCell1.ColumnIndex];
   }

   private void MoveRowDown(object sender, EventArgs e) {
      ContextMenuStrip ContextMenuStrip1;
      ContextMenuStrip1 = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
      if (ContextMenuStrip1.Tag == null) return;
      DataGridViewCell DataGridViewCell1;
      DataGridViewCell1 = (DataGridViewCell)ContextMenuStrip1.Tag;
      if (DataGridViewCell1 == null) return;
      DataGridView DataGridView1;
      DataGridView1 = (DataGridView)ContextMenuStrip1.SourceControl;
      DataGridViewRow Row1 = DataGridViewCell1.OwningRow;
      int Row1Index = Row1.Index;
      // With Rows.Count of 5, rows at index 3 and 4 stay put, while a row at index 2 is removed
      // and reinserted at 3. The last row can never move down, and no row can be moved into the
      // last position.
      if (Row1Index >= DataGridView1.Rows.Count - 2) return;
      DataGridView1.Rows.Remove(Row1);
      DataGridView1.Rows.Insert(Row1Index + 1, Row1);
      DataGridView1.CurrentCell = Row1.Cells[DataGridViewCell1.ColumnIndex];
   }

   /// <summary>
   /// Sets every item in the list to the given check state, then gives the list focus again.
   /// </summary>
   private void SetAllItemsChecked(ListView TargetListView, bool CheckState) {
      foreach (ListViewItem ListItem in TargetListView.Items) ListItem.Checked = CheckState;
      TargetListView.Focus();
   }

   /// <summary>
   /// UnitIndex 0 lists each sample's two sizes in centimetres, and any other value lists them in
   /// inches. SelectedIndex must be a valid index for the refilled list.
   /// </summary>
   private void PopulateUnitCombo(int UnitIndex, int SelectedIndex) {
      this.ComboBox02.Items.Clear();
      if (UnitIndex == 0) {
         foreach (KeyValuePair<string, float[]> kv in this.Samples) {
            this.ComboBox02.Items.Add(kv.Key + " (" + kv.Value[0].ToString("F2", CultureInfo.InvariantCulture) + "cm x " + kv.Value[1].ToString("F2", CultureInfo.InvariantCulture) + "cm)");
         }
      } else {
         foreach (KeyValuePair<string, float[]> kv in this.Samples) {
            // The centimetre values are multiplied by 0.393701 to give inches, so 21.00cm is shown
            // as 8.27". The invariant culture keeps a dot as the decimal separator whatever the
            // locale.
            this.ComboBox02.Items.Add(kv.Key + " (" + (kv.Value[0] * 0.393701).ToString("F2", CultureInfo.InvariantCulture) + "\" x " + (kv.Value[1] * 0.393701).ToString("F2", CultureInfo.InvariantCulture) + "\")");
         }
      }
      this.ComboBox02.SelectedIndex = SelectedIndex;
   }

   /// <summary>
   /// Runs when the dialog is accepted. Setting DialogResult to None keeps a modal form from
   /// closing, which is how the trial restriction and Cancel leave the user in the dialog.
   /// </summary>
   private void ConfirmAndSaveLayout(object sender, EventArgs e) {
      if (LicenseManager.EvaluationAccepted) {
         // When LicenseManager.EvaluationAccepted is true and RadioButton04 is checked, the CSV
         // report option is refused. The user sees a warning and nothing is saved.
         if (this.RadioButton04.Checked) {
            string UnregisteredErrorMessage = "Report generation to the CSV file format is not available in unregistered trial mode.";
            UnregisteredErrorMessage = UnregisteredErrorMessage + Environment.NewLine + Environment.NewLine + "To use this feature, please register this product trial with Northwind Software or purchase a product license.";
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            MessageBox.Show(UnregisteredErrorMessage, "Unregistered Trial Restriction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }
      }
      // When KeepOpen is set, the user is asked whether to save first. Yes calls SaveTemplateAs,
      // and No skips it but still saves the display options.
      if (this.KeepOpen) {
         DialogResult exitResult = MessageBox.Show("Do you wish to save these Layout Options?", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
         if (exitResult == System.Windows.Forms.DialogResult.Cancel) {
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            return;
         }
         if (exitResult == System.Windows.Forms.DialogResult.Yes) {
            SaveTemplateAs();
         }
      }
      // Reached on every path that does not return earlier, so the display options are saved
      // whether or not a template was saved.
      SaveDisplayOptions();
   }

   /// <summary>
   /// Opens the help page through ListViewHelpers, ignoring the sender and event data.
   /// </summary>
   private void HandleActionClick(object sender, EventArgs e) {
      ListViewHelpers.OpenHelpPage();
   }
}
