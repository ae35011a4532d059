/*
 * Builds and fills a two-column WinForms grid in which each row pairs a field name with a value
 * picked from, or typed into, a combo box of {Token} strings made from enum names.
 * InitializeColumns sets up the columns, FillRows replaces the rows through CreateRow, and
 * CommitComboBoxEdit keeps typed text as a new choice. Other helpers turn the action enum into
 * display labels and switch the grid between normal and greyed colors.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ObreRel.C3D.ProjectExplorer;

internal sealed class ActionDescriptions {
	/// <summary>
	/// Clears existing columns first so repeated calls don't stack them; values becomes the
	/// column-wide choice list, and both header texts come from resource lookups.
	/// </summary>
	internal static void InitializeColumns(DataGridView grid, string[] values) {
grid.Columns.Clear(); DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn(); nameColumn.HeaderText = ResourceStrings.GetString("OUI_DataGridColumnHeader_FieldName"); nameColumn.Width = 144; nameColumn.Name = "NameColumn"; DataGridViewComboBoxColumn valueColumn = new DataGridViewComboBoxColumn(); valueColumn.HeaderText = ResourceStrings.GetString("OUI_DataGridColumnHeader_FieldValue"); valueColumn.Width = 200; valueColumn.Name = "ValueColumn"; valueColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox; valueColumn.FlatStyle = FlatStyle.Flat; valueColumn.Items.AddRange(values); grid.Columns.Add(nameColumn); grid.Columns.Add(valueColumn);

	}

	/// <summary>
	/// Needs a current cell in a combo column, since the as-cast gives null otherwise. The typed
	/// text goes into the editor's list and the column's list before it is assigned, so the cell
	/// value is one of the choices; the same text typed again is added again, because nothing
	/// checks for it.
	/// </summary>
	internal static void CommitComboBoxEdit(DataGridView grid, DataGridViewComboBoxEditingControl editor) {
DataGridViewComboBoxColumn column = grid.Columns[grid.CurrentCell.ColumnIndex] as DataGridViewComboBoxColumn; editor.Items.Add(editor.Text); column.Items.Add(editor.Text); grid.CurrentCell.Value = editor.Text;

	}

	internal static string[] GetReportVariableTokens() {
// Wraps each enum name in braces in declaration order, so Drawing_Name becomes "{Drawing_Name}".
List<string> tokens = new List<string>(); string[] names = Enum.GetNames(typeof(ReportVariables)); for(int i = 0; i < names.Length; i++) { string name = names[i]; tokens.Add("{" + name + "}"); } return tokens.ToArray();

	}

	internal static string[] GetReportNameVariableTokens() {
List<string> tokens = new List<string>(); string[] names = Enum.GetNames(typeof(ReportNameVariables)); for(int i = 0; i < names.Length; i++) { string name = names[i]; tokens.Add("{" + name + "}"); } return tokens.ToArray();

	}

	internal static string[] GetObjectSetActionLabels() {
// Starts from the raw enum names, then overwrites entries 0 and 1 by index with display text, so
// GenerateReport shows as "Generate Report".
List<string> labels = new List<string>(); string[] names = Enum.GetNames(typeof(ObjectSetAction)); for(int i = 0; i < names.Length; i++) { string name = names[i]; labels.Add(name); } labels[0] = "None"; labels[1] = "Generate Report"; return labels.ToArray();

	}

	internal static string GetObjectSetActionText(ObjectSetAction action) {
// Any value outside the two named members returns the empty string.
string text = ""; switch(action) { default: return text; case ObjectSetAction.None: text = "None"; break; case ObjectSetAction.GenerateReport: text = "Generate Report"; break; } return text;

	}

	internal static void FillRows(DataGridView grid, List<KeyValuePair<string, string>> fields) {
// Every row gets the full report-variable token list, whatever list the column was given.
grid.Rows.Clear(); string[] tokens = GetReportVariableTokens(); foreach(KeyValuePair<string, string> field in fields) { string name = field.Key; string value = field.Value; DataGridViewRow row = CreateRow(tokens, name, value); grid.Rows.Add(row); }

	}

	internal static DataGridViewRow CreateRow(string[] values, string name, string value) {
// A stored value that is not one of the tokens, such as plain typed text, is appended to this
// cell's items so the combo box can hold and show it.
DataGridViewRow row = new DataGridViewRow(); DataGridViewTextBoxCell nameCell = new DataGridViewTextBoxCell(); nameCell.Value = name; DataGridViewComboBoxCell valueCell = new DataGridViewComboBoxCell(); valueCell.FlatStyle = FlatStyle.Flat; valueCell.Items.AddRange(values); if(!valueCell.Items.Contains(value)) { valueCell.Items.Add(value); } valueCell.Value = value; row.Cells.Add(nameCell); row.Cells.Add(valueCell); return row;

	}

	internal static void ApplyGridColors(DataGridView grid, bool enabled, Color disabledForeColor) {
// Sets grid, cells and headers together so the whole grid changes look; disabled uses the control
// background with the caller's text color.
grid.Enabled = enabled; if(enabled) { grid.ForeColor = SystemColors.WindowText; grid.BackgroundColor = SystemColors.Window; grid.DefaultCellStyle.BackColor = SystemColors.Window; grid.DefaultCellStyle.ForeColor = SystemColors.WindowText; grid.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Window; grid.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.WindowText; return; } grid.ForeColor = disabledForeColor; grid.BackgroundColor = SystemColors.Control; grid.DefaultCellStyle.BackColor = SystemColors.Control; grid.DefaultCellStyle.ForeColor = disabledForeColor; grid.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control; grid.ColumnHeadersDefaultCellStyle.ForeColor = disabledForeColor;

	}
}

// The {Token} names that ExpandTokens replaces, in its order; GetReportVariableTokens and
// GetReportNameVariableTokens list them for the report fields and report names.
internal enum ReportVariables { Drawing_Name, Drawing_Path, Report_Date, User_Name, Network_User_Name, User_Domain_Name, Machine_Name, OS_Version, Acad_Version, ProjectExplorer_Version, Report_Version, Report_Revision, ObjectSet_Name, Report_Name, Report_Path }

/// <summary>
/// Same members as ReportVariables, kept as a separate type for report names.
/// </summary>
internal enum ReportNameVariables { Drawing_Name, Drawing_Path, Report_Date, User_Name, Network_User_Name, User_Domain_Name, Machine_Name, OS_Version, Acad_Version, ProjectExplorer_Version, Report_Version, Report_Revision, ObjectSet_Name, Report_Name, Report_Path }

/// <summary>
/// Member order matters, since GetObjectSetActionLabels replaces labels by positions 0 and 1.
/// </summary>
internal enum ObjectSetAction { None, GenerateReport }
