/*
 * Builds a checkable three-column list from parallel arrays, lets the user rename a row in place
 * or pick its horizontal alignment in a modal dialog, and turns enum values into the display text
 * used on the form. RebuildListView detaches the list's double-click, item-check, mouse-down and
 * key-down handlers while it refills the rows, then reattaches them; those handlers then drive the
 * editing. OnListMouseDown, OnItemCheck and OnListKeyDown share the IsBusy flag so that a
 * double-click can edit a row without toggling its checkbox. Smaller handlers enable labels and
 * numeric inputs together with their check boxes and radio buttons, and the load and closing
 * handlers move options between displayOptions, the controls and one stored key path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Novacode;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

    internal sealed partial class LayoutOptionsForm : Form
	{
		/// <summary>
		/// Refills list c from parallel arrays indexed the same way: e holds each entry's display
		/// position, f the row text, h the checked state, p the alignment and t the last column's
		/// text. f, h, p and t must each be at least as long as e. Rows are added in the order of
		/// positions 0 through e.Length - 1, not in array order. An empty e leaves the list with
		/// its three column headers and no rows.
		/// </summary>
		private void RebuildListView(ListView c, int[] e, string[] f, bool[] h, HorizontalAlignment[] p, string[] t)
		{
			// Handlers are removed before the rebuild and added again at the end. This keeps
			// OnItemCheck and the others from running while rows are cleared and added, and it
			// stops repeated rebuilds from attaching a handler more than once.
			c.DoubleClick -= new EventHandler(OnListDoubleClick);
			c.ItemCheck -= new ItemCheckEventHandler(this.OnItemCheck);
			c.MouseDown -= new MouseEventHandler(OnListMouseDown);
			c.KeyDown -= new KeyEventHandler(this.OnListKeyDown);
			ListView.ColumnHeaderCollection columns = c.Columns;
			columns.Clear();
			c.Items.Clear();
			// Clearing the columns and items before applying the color scheme and adding the
			// headers means each call starts from an empty list, whatever an earlier call left
			// behind.
			ListViewHelpers.ApplyInfoColorSchemeToListView(c);
			c.Columns.Add("", "Column Label", 145, HorizontalAlignment.Left, 0);
			c.Columns.Add("", "Parameter Name", 200, HorizontalAlignment.Left, 0);
			c.Columns.Add("", "Justify", 60, HorizontalAlignment.Center, 0);
			// The predicate is created once and bound to this one matcher object. Changing
			// matcher.ExpectedValue on each pass changes what the same delegate tests, so no new
			// delegate is needed for each position.
			Predicate<int> predicate = null;
			ExpectedValueMatcher matcher = new ExpectedValueMatcher();
			matcher.ExpectedValue = 0;
			// The loop visits positions 0 to e.Length - 1. If matching means equality, then e =
			// {2, 0, 1} adds the rows for indices 1, 2 and 0, in that order.
			while (matcher.ExpectedValue <= (int)e.Length - 1)
			{
				int[] numArray = e;
				if (predicate == null)
				{
					predicate = new Predicate<int>(matcher.Matches);
				}
				// FindIndex returns the first matching index. If a position appears twice in e,
				// only the first entry with it is listed. If a position is missing, it gives -1
				// and no row is added for it.
				int num = Array.FindIndex<int>(numArray, predicate);
				if (num != -1)
				{
					ListViewItem listViewItem = new ListViewItem(f[num]);
					// The Tag keeps the entry's index in the source arrays, so a row can be mapped
					// back to its data after the display order has changed.
					listViewItem.Tag = num;
					listViewItem.Checked = h[num];
					// This has to be false for the per-subitem font and color below to show;
					// otherwise the item's own style is used for every cell.
					listViewItem.UseItemStyleForSubItems = false;
					string str = LayoutOptionsForm.GetAlignmentName(p[num]);
					listViewItem.SubItems.Add(str);
					// The alignment value is stored in the Tag next to its display text.
					// OnListDoubleClick casts this Tag back to HorizontalAlignment, so it must
					// always hold that type.
					listViewItem.SubItems[1].Tag = p[num];
					listViewItem.SubItems.Add(t[num]);
					// Only the first two cells get the header font and highlight color; the third
					// cell keeps the list's default style.
					ListViewHelpers.ApplySubItemStyle(listViewItem.SubItems[0], LayoutOptionsForm.HeaderFont, HighlightColor);
					ListViewHelpers.ApplySubItemStyle(listViewItem.SubItems[1], LayoutOptionsForm.HeaderFont, HighlightColor);
					c.Items.Add(listViewItem);
				}
				matcher.ExpectedValue = matcher.ExpectedValue + 1;
			}
			c.DoubleClick += new EventHandler(OnListDoubleClick);
			c.ItemCheck += new ItemCheckEventHandler(this.OnItemCheck);
			c.MouseDown += new MouseEventHandler(OnListMouseDown);
			c.KeyDown += new KeyEventHandler(this.OnListKeyDown);
		}

		/// <summary>
		/// Maps each listed TableDesign value to a spaced, readable name, such as
		/// ColorfulGridAccent1 to "Colorful Grid - Accent 1". Any value not listed gets the empty
		/// string that str starts with.
		/// </summary>
		private static string GetTableDesignName(Novacode.TableDesign c)
		{
			string str = "";
			switch (c)
			{
				case TableDesign.ColorfulGrid:
				{
					str = "Colorful Grid";
					break;
				}
				case TableDesign.ColorfulGridAccent1:
				{
					str = "Colorful Grid - Accent 1";
					break;
				}
				case TableDesign.ColorfulGridAccent2:
				{
					str = "Colorful Grid - Accent 2";
					break;
				}
				case TableDesign.ColorfulGridAccent3:
				{
					str = "Colorful Grid - Accent 3";
					break;
				}
				case TableDesign.ColorfulGridAccent4:
				{
					str = "Colorful Grid - Accent 4";
					break;
				}
				case TableDesign.ColorfulGridAccent5:
				{
					str = "Colorful Grid - Accent 5";
					break;
				}
				case TableDesign.ColorfulGridAccent6:
				{
					str = "Colorful Grid - Accent 6";
					break;
				}
				case TableDesign.ColorfulList:
				{
					str = "Colorful List";
					break;
				}
				case TableDesign.ColorfulListAccent1:
				{
					str = "Colorful List - Accent 1";
					break;
				}
				case TableDesign.ColorfulListAccent2:
				{
					str = "Colorful List - Accent 2";
					break;
				}
				case TableDesign.ColorfulListAccent3:
				{
					str = "Colorful List - Accent 3";
					break;
				}
				case TableDesign.ColorfulListAccent4:
				{
					str = "Colorful List - Accent 4";
					break;
				}
				case TableDesign.ColorfulListAccent5:
				{
					str = "Colorful List - Accent 5";
					break;
				}
				case TableDesign.ColorfulListAccent6:
				{
					str = "Colorful List - Accent 6";
					break;
				}
				case TableDesign.ColorfulShading:
				{
					str = "Colorful Shading";
					break;
				}
				case TableDesign.ColorfulShadingAccent1:
				{
					str = "Colorful Shading - Accent 1";
					break;
				}
				case TableDesign.ColorfulShadingAccent2:
				{
					str = "Colorful Shading - Accent 2";
					break;
				}
				case TableDesign.ColorfulShadingAccent3:
				{
					str = "Colorful Shading - Accent 3";
					break;
				}
				case TableDesign.ColorfulShadingAccent4:
				{
					str = "Colorful Shading - Accent 4";
					break;
				}
				case TableDesign.ColorfulShadingAccent5:
				{
					str = "Colorful Shading - Accent 5";
					break;
				}
				case TableDesign.ColorfulShadingAccent6:
				{
					str = "Colorful Shading - Accent 6";
					break;
				}
				case TableDesign.Custom:
				{
					str = "Custom";
					break;
				}
				case TableDesign.DarkList:
				{
					str = "Dark List";
					break;
				}
				case TableDesign.DarkListAccent1:
				{
					str = "Dark List - Accent 1";
					break;
				}
				case TableDesign.DarkListAccent2:
				{
					str = "Dark List - Accent 2";
					break;
				}
				case TableDesign.DarkListAccent3:
				{
					str = "Dark List - Accent 3";
					break;
				}
				case TableDesign.DarkListAccent4:
				{
					str = "Dark List - Accent 4";
					break;
				}
				case TableDesign.DarkListAccent5:
				{
					str = "Dark List - Accent 5";
					break;
				}
				case TableDesign.DarkListAccent6:
				{
					str = "Dark List - Accent 6";
					break;
				}
				case TableDesign.LightGrid:
				{
					str = "Light Grid";
					break;
				}
				case TableDesign.LightGridAccent1:
				{
					str = "Light Grid - Accent 1";
					break;
				}
				case TableDesign.LightGridAccent2:
				{
					str = "Light Grid - Accent 2";
					break;
				}
				case TableDesign.LightGridAccent3:
				{
					str = "Light Grid - Accent 3";
					break;
				}
				case TableDesign.LightGridAccent4:
				{
					str = "Light Grid - Accent 4";
					break;
				}
				case TableDesign.LightGridAccent5:
				{
					str = "Light Grid - Accent 5";
					break;
				}
				case TableDesign.LightGridAccent6:
				{
					str = "Light Grid - Accent 6";
					break;
				}
				case TableDesign.LightList:
				{
					str = "Light List";
					break;
				}
				case TableDesign.LightListAccent1:
				{
					str = "Light List - Accent 1";
					break;
				}
				case TableDesign.LightListAccent2:
				{
					str = "Light List - Accent 2";
					break;
				}
				case TableDesign.LightListAccent3:
				{
					str = "Light List - Accent 3";
					break;
				}
				case TableDesign.LightListAccent4:
				{
					str = "Light List - Accent 4";
					break;
				}
				case TableDesign.LightListAccent5:
				{
					str = "Light List - Accent 5";
					break;
				}
				case TableDesign.LightListAccent6:
				{
					str = "Light List - Accent 6";
					break;
				}
				case TableDesign.LightShading:
				{
					str = "Light Shading";
					break;
				}
				case TableDesign.LightShadingAccent1:
				{
					str = "Light Shading - Accent 1";
					break;
				}
				case TableDesign.LightShadingAccent2:
				{
					str = "Light Shading - Accent 2";
					break;
				}
				case TableDesign.LightShadingAccent3:
				{
					str = "Light Shading - Accent 3";
					break;
				}
				case TableDesign.LightShadingAccent4:
				{
					str = "Light Shading - Accent 4";
					break;
				}
				case TableDesign.LightShadingAccent5:
				{
					str = "Light Shading - Accent 5";
					break;
				}
				case TableDesign.LightShadingAccent6:
				{
					str = "Light Shading - Accent 6";
					break;
				}
				case TableDesign.MediumGrid1:
				{
					str = "Medium Grid 1";
					break;
				}
				case TableDesign.MediumGrid1Accent1:
				{
					str = "Medium Grid 1 - Accent 1";
					break;
				}
				case TableDesign.MediumGrid1Accent2:
				{
					str = "Medium Grid 1 - Accent 2";
					break;
				}
				case TableDesign.MediumGrid1Accent3:
				{
					str = "Medium Grid 1 - Accent 3";
					break;
				}
				case TableDesign.MediumGrid1Accent4:
				{
					str = "Medium Grid 1 - Accent 4";
					break;
				}
				case TableDesign.MediumGrid1Accent5:
				{
					str = "Medium Grid 1 - Accent 5";
					break;
				}
				case TableDesign.MediumGrid1Accent6:
				{
					str = "Medium Grid 1 - Accent 6";
					break;
				}
				case TableDesign.MediumGrid2:
				{
					str = "Medium Grid 2";
					break;
				}
				case TableDesign.MediumGrid2Accent1:
				{
					str = "Medium Grid 2 - Accent 1";
					break;
				}
				case TableDesign.MediumGrid2Accent2:
				{
					str = "Medium Grid 2 - Accent 2";
					break;
				}
				case TableDesign.MediumGrid2Accent3:
				{
					str = "Medium Grid 2 - Accent 3";
					break;
				}
				case TableDesign.MediumGrid2Accent4:
				{
					str = "Medium Grid 2 - Accent 4";
					break;
				}
				case TableDesign.MediumGrid2Accent5:
				{
					str = "Medium Grid 2 - Accent 5";
					break;
				}
				case TableDesign.MediumGrid2Accent6:
				{
					str = "Medium Grid 2 - Accent 6";
					break;
				}
				case TableDesign.MediumGrid3:
				{
					str = "Medium Grid 3";
					break;
				}
				case TableDesign.MediumGrid3Accent1:
				{
					str = "Medium Grid 3 - Accent 1";
					break;
				}
				case TableDesign.MediumGrid3Accent2:
				{
					str = "Medium Grid 3 - Accent 2";
					break;
				}
				case TableDesign.MediumGrid3Accent3:
				{
					str = "Medium Grid 3 - Accent 3";
					break;
				}
				case TableDesign.MediumGrid3Accent4:
				{
					str = "Medium Grid 3 - Accent 4";
					break;
				}
				case TableDesign.MediumGrid3Accent5:
				{
					str = "Medium Grid 3 - Accent 5";
					break;
				}
				case TableDesign.MediumGrid3Accent6:
				{
					str = "Medium Grid 3 - Accent 6";
					break;
				}
				case TableDesign.MediumList1:
				{
					str = "Medium List 1";
					break;
				}
				case TableDesign.MediumList1Accent1:
				{
					str = "Medium List 1 - Accent 1";
					break;
				}
				case TableDesign.MediumList1Accent2:
				{
					str = "Medium List 1 - Accent 2";
					break;
				}
				case TableDesign.MediumList1Accent3:
				{
					str = "Medium List 1 - Accent 3";
					break;
				}
				case TableDesign.MediumList1Accent4:
				{
					str = "Medium List 1 - Accent 4";
					break;
				}
				case TableDesign.MediumList1Accent5:
				{
					str = "Medium List 1 - Accent 5";
					break;
				}
				case TableDesign.MediumList1Accent6:
				{
					str = "Medium List 1 - Accent 6";
					break;
				}
				case TableDesign.MediumList2:
				{
					str = "Medium List 2";
					break;
				}
				case TableDesign.MediumList2Accent1:
				{
					str = "Medium List 2 - Accent 1";
					break;
				}
				case TableDesign.MediumList2Accent2:
				{
					str = "Medium List 2 - Accent 2";
					break;
				}
				case TableDesign.MediumList2Accent3:
				{
					str = "Medium List 2 - Accent 3";
					break;
				}
				case TableDesign.MediumList2Accent4:
				{
					str = "Medium List 2 - Accent 4";
					break;
				}
				case TableDesign.MediumList2Accent5:
				{
					str = "Medium List 2 - Accent 5";
					break;
				}
				case TableDesign.MediumList2Accent6:
				{
					str = "Medium List 2 - Accent 6";
					break;
				}
				case TableDesign.MediumShading1:
				{
					str = "Medium Shading 1";
					break;
				}
				case TableDesign.MediumShading1Accent1:
				{
					str = "Medium Shading 1 - Accent 1";
					break;
				}
				case TableDesign.MediumShading1Accent2:
				{
					str = "Medium Shading 1 - Accent 2";
					break;
				}
				case TableDesign.MediumShading1Accent3:
				{
					str = "Medium Shading 1 - Accent 3";
					break;
				}
				case TableDesign.MediumShading1Accent4:
				{
					str = "Medium Shading 1 - Accent 4";
					break;
				}
				case TableDesign.MediumShading1Accent5:
				{
					str = "Medium Shading 1 - Accent 5";
					break;
				}
				case TableDesign.MediumShading1Accent6:
				{
					str = "Medium Shading 1 - Accent 6";
					break;
				}
				case TableDesign.MediumShading2:
				{
					str = "Medium Shading 2";
					break;
				}
				case TableDesign.MediumShading2Accent1:
				{
					str = "Medium Shading 2 - Accent 1";
					break;
				}
				case TableDesign.MediumShading2Accent2:
				{
					str = "Medium Shading 2 - Accent 2";
					break;
				}
				case TableDesign.MediumShading2Accent3:
				{
					str = "Medium Shading 2 - Accent 3";
					break;
				}
				case TableDesign.MediumShading2Accent4:
				{
					str = "Medium Shading 2 - Accent 4";
					break;
				}
				case TableDesign.MediumShading2Accent5:
				{
					str = "Medium Shading 2 - Accent 5";
					break;
				}
				case TableDesign.MediumShading2Accent6:
				{
					str = "Medium Shading 2 - Accent 6";
					break;
				}
				case TableDesign.None:
				{
					str = "None";
					break;
				}
				case TableDesign.TableGrid:
				{
					str = "Table Grid";
					break;
				}
				case TableDesign.TableNormal:
				{
					str = "Table Normal";
					break;
				}
			}
			return str;
		}

		/// <summary>
		/// Gives the text shown in the list's alignment cell. RebuildListView and OnListDoubleClick
		/// both write cell text through this method, so the text always matches the value stored in
		/// the cell's Tag. Values other than the three named ones give "Unknown".
		/// </summary>
		private static string GetAlignmentName(HorizontalAlignment c)
		{
			string str = "";
			switch (c)
			{
				case HorizontalAlignment.Left:
				{
					str = "Left";
					break;
				}
				case HorizontalAlignment.Right:
				{
					str = "Right";
					break;
				}
				case HorizontalAlignment.Center:
				{
					str = "Center";
					break;
				}
				default:
				{
					str = "Unknown";
					break;
				}
			}
			return str;
		}

		/// <summary>
		/// Has no default branch, so an AngleFormat value outside the four cases returns the empty
		/// string.
		/// </summary>
		private static string GetAzimuthName(AngleFormat c)
		{
			string str = "";
			switch (c)
			{
				case AngleFormat.NorthAzimuthAnticlockwise:
				{
					str = "North Azimuth; Anticlockwise";
					break;
				}
				case AngleFormat.NorthAzimuthClockwise:
				{
					str = "North Azimuth; Clockwise";
					break;
				}
				case AngleFormat.SouthAzimuthAnticlockwise:
				{
					str = "South Azimuth; Anti-clockwise";
					break;
				}
				case AngleFormat.SouthAzimuthClockwise:
				{
					str = "South Azimuth; Clockwise";
					break;
				}
			}
			return str;
		}

		/// <summary>
		/// Works like GetAlignmentName: values other than Top, Bottom and Center give "Unknown".
		/// </summary>
		private static string GetVerticalAlignmentName(Novacode.VerticalAlignment c)
		{
			string str = "";
			switch (c)
			{
				case Novacode.VerticalAlignment.Top:
				{
					str = "Top";
					break;
				}
				case Novacode.VerticalAlignment.Bottom:
				{
					str = "Bottom";
					break;
				}
				case Novacode.VerticalAlignment.Center:
				{
					str = "Center";
					break;
				}
				default:
				{
					str = "Unknown";
					break;
				}
			}
			return str;
		}

		/// <summary>
		/// The chained assignment enables or disables the label and its numeric input together from
		/// the check box. For example, clearing CheckBox12 disables both NumericUpDown03 and
		/// Label03.
		/// </summary>
		private void OnThirdCheckChanged(object c, EventArgs e)
		{
			this.Label03.Enabled = (this.NumericUpDown03.Enabled = this.CheckBox12.Checked);
		}

		private void OnSecondCheckChanged(object c, EventArgs e)
		{
			this.Label02.Enabled = (this.NumericUpDown02.Enabled = this.CheckBox11.Checked);
		}

		private void OnFirstCheckChanged(object c, EventArgs e)
		{
			this.Label01.Enabled = (this.NumericUpDown01.Enabled = this.CheckBox10.Checked);
		}

		private void OnLengthCheckChanged(object c, EventArgs e)
		{
			this.Label38.Enabled = (this.NumericUpDown22.Enabled = this.CheckBox13.Checked);
		}

		/// <summary>
		/// Acts only while RadioButton07 is checked. It sets Label24 and NumericUpDown16 from
		/// RadioButton06.Checked, so the pair follows RadioButton06 and not this button.
		/// </summary>
		private void OnRelativeRadioChanged(object c, EventArgs e)
		{
			if (this.RadioButton07.Checked)
			{
				this.Label24.Enabled = (this.NumericUpDown16.Enabled = this.RadioButton06.Checked);
			}
		}

		/// <summary>
		/// The guard limits the update to calls where RadioButton06 is checked. In those calls the
		/// assignment always enables Label24 and NumericUpDown16.
		/// </summary>
		private void OnAbsoluteRadioChanged(object c, EventArgs e)
		{
			if (this.RadioButton06.Checked)
			{
				this.Label24.Enabled = (this.NumericUpDown16.Enabled = this.RadioButton06.Checked);
			}
		}

		private void OnIgnoredEventA(object c, EventArgs e)
		{
		}

		private void OnIgnoredEventB(object c, EventArgs e)
		{
		}

		/// <summary>
		/// Decides what to edit from the cell that was hit, as reported by
		/// GetHitSubItemIndexFromSelection. Column 0 starts in-place label editing on the first
		/// selected row. Column 1 opens an enum picker for the alignment. A negative index, or
		/// column 2, does nothing.
		/// </summary>
		private void OnListDoubleClick(object c, EventArgs e)
		{
			ListView listView = c as ListView;
			int num = ListViewHelpers.GetHitSubItemIndexFromSelection(listView);
			if (num >= 0)
			{
				// The clicked column's header text becomes the picker's caption.
				string text = listView.Columns[num].Text;
				if (num == 0)
				{
					listView.SelectedItems[0].BeginEdit();
				}
				if (num == 1)
				{
					string str = text;
					// The current alignment is read back from the Tag that RebuildListView stored.
					// It becomes the picker's preselected key and the source of the enum's
					// key/name dictionary.
					HorizontalAlignment tag1 = (HorizontalAlignment)listView.SelectedItems[0].SubItems[1].Tag;
					Dictionary<int, string> nums = SurfaceDescriber.EnumToDictionary(tag1);
					EditEnumForm editForm = new EditEnumForm("Edit Value", str, (int)tag1, nums);
					// The picker is shown modally through the AutoCAD host, with this form's
					// handle as owner. Nothing changes unless the dialog returns OK.
					if (Application.ShowModalDialog(this.Handle, editForm, false) == System.Windows.Forms.DialogResult.OK)
					{
						tag1 = (HorizontalAlignment)editForm.SelectedKey;
						// The chosen alignment goes to every selected row, not only the one
						// clicked, so a multi-selection is updated in a single step. Both the cell
						// text and the Tag are updated so they stay in step.
						IEnumerator enumerator = listView.SelectedItems.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								ListViewItem current = (ListViewItem)enumerator.Current;
								current.SubItems[1].Text = LayoutOptionsForm.GetAlignmentName(tag1);
								current.SubItems[1].Tag = tag1;
							}
						}
						finally
						{
							// The enumerator is disposed in finally if it supports IDisposable,
							// the same cleanup a foreach loop performs.
							IDisposable disposable = enumerator as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A left-button press with more than one click marks the list busy. The ItemCheck that the
		/// double-click would raise can then be cancelled in OnItemCheck.
		/// </summary>
		private void OnListMouseDown(object c, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (e.Clicks > 1)
				{
					this.IsBusy = true;
				}
			}
		}

		/// <summary>
		/// While busy, the check change is undone by putting back the current value, so a
		/// double-click only edits the row. The flag is cleared on every check event, so only one
		/// toggle is ever blocked.
		/// </summary>
		private void OnItemCheck(object c, ItemCheckEventArgs e)
		{
			if (this.IsBusy)
			{
				e.NewValue = e.CurrentValue;
			}
			this.IsBusy = false;
		}

		/// <summary>
		/// Any key press clears the busy flag, so a keyboard toggle is never cancelled by an
		/// earlier double-click.
		/// </summary>
		private void OnListKeyDown(object c, KeyEventArgs e)
		{
			this.IsBusy = false;
		}

		/// <summary>
		/// First writes the controls' values through SaveDisplayOptions, then has displayOptions
		/// store them under the key path string. This order makes the stored settings reflect the
		/// current controls.
		/// </summary>
		private void OnFormLoad2(object c, EventArgs e)
		{
			this.SaveDisplayOptions();
			this.displayOptions.SaveDisplayOptions("Software\\VALNEBEX Solutions\\ProjectExplorer\\2.0");
		}

		/// <summary>
		/// Reloads displayOptions from the same key path, then pushes the values into the controls
		/// with LoadOptionsToControls. Both this handler and OnFormLoad2 must use the same path
		/// string.
		/// </summary>
		private void OnFormClosing(object c, EventArgs e)
		{
			this.displayOptions.LoadSettings("Software\\VALNEBEX Solutions\\ProjectExplorer\\2.0");
			this.LoadOptionsToControls();
		}

		private void OnKeyDownSuppressReturn(object c, KeyEventArgs e)
		{
			// Marking the Enter key as suppressed means no KeyPress event follows it for the
			// control that raised this event.
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// On Enter, the control gets focus and all of its text is selected, ready to be replaced.
		/// The cast gives null for any sender that is not a NumericUpDown, so this handler must
		/// only be attached to NumericUpDown controls.
		/// </summary>
		private void OnNumericKeyDown(object c, KeyEventArgs e)
		{
			NumericUpDown tag = c as NumericUpDown;
			if (e.KeyCode == Keys.Return)
			{
				tag.Select();
				tag.Select(0, tag.Text.Length);
			}
		}

		/// <summary>
		/// Disposes the designer component container only when disposing is true and a container
		/// exists. The base Dispose is always called, whatever the value of disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.Components != null)
			{
				this.Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
