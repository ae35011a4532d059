/*
 * Helpers that set up, fill, sort, reorder, style and annotate WinForms ListView controls, plus a
 * few small UI utilities. ConfigureListView clears a list and can rebuild its columns,
 * CreateListViewItem builds rows, and PopulateListView adds them, sorts and selects. The columns
 * and the rows line up only when both are built from the same columnOrder and visibleColumns
 * arrays. The parent Panel's Tag carries the context menu from PopulateListView to
 * ShowContextMenuOnRightClick. An item's ToolTipText carries a "title|text" pair from
 * SetItemToolTip to ShowSubItemToolTip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ProjectExplorer
{
    sealed class ListViewHelpers
    {
        /// <summary>
        /// Starting width in pixels for each new column; PopulateListView replaces it with
        /// header-based widths unless keepColumnWidths is set.
        /// </summary>
        static int DefaultColumnWidth = 100;

        /// <summary>
        /// Returns the index of the sub-item under the mouse pointer, but only when exactly one
        /// item is selected and its Tag is non-null; otherwise it returns -1.
        /// </summary>
        internal static int GetHitSubItemIndex(ListView listView)
        {
            int index = -1;

            if (listView.SelectedItems.Count == 1)
            {
                if (!(listView.SelectedItems[0].Tag == null))
                {
                    Point point = listView.PointToClient(Control.MousePosition);
                    ListViewHitTestInfo hit = default(ListViewHitTestInfo);

                    hit = listView.HitTest(point);
                    index = hit.Item.SubItems.IndexOf(hit.SubItem);
                }
            }

            return index;
        }

        /// <summary>
        /// Same hit test as GetHitSubItemIndex, but it runs whenever at least one item is selected
        /// and does not check the Tag.
        /// </summary>
        internal static int GetHitSubItemIndexFromSelection(ListView listView)
        {
            int index = -1;

            if (listView.SelectedItems.Count > 0)
            {
                Point point = listView.PointToClient(Control.MousePosition);
                ListViewHitTestInfo hit = default(ListViewHitTestInfo);

                hit = listView.HitTest(point);
                index = hit.Item.SubItems.IndexOf(hit.SubItem);
            }

            return index;
        }

        internal static void ConfigureListView(ListView listView,
                                               bool createColumns,
                                               string[] headers,
                                               int[] columnOrder,
                                               bool[] visibleColumns,
                                               HorizontalAlignment[] alignments,
                                               bool gridLines,
                                               int[] columnTags)
        {
            // BeginUpdate and EndUpdate bracket the reset so the list repaints once and not after
            // each change.
            listView.BeginUpdate();

            // Sorting, groups, column sizing and the sorter are reset before the items are
            // cleared, so the next PopulateListView starts with no sort in force.
            listView.Sorting = SortOrder.None;
            listView.Groups.Clear();
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.None);
            listView.ListViewItemSorter = null;

            listView.Items.Clear();

            // When createColumns is false, the existing columns stay as they are and only the rows
            // and settings are reset.
            if (createColumns) CreateColumns(listView, headers, columnOrder, visibleColumns, alignments, columnTags);

            listView.GridLines = gridLines;

            listView.EndUpdate();
        }

        /// <summary>
        /// Builds one column for each visible entry in display order. For example, headers {A,B,C}
        /// with columnOrder {2,0,1}, all visible, gives position 1 (B) for i=0, position 2 (C) for
        /// i=1 and position 0 (A) for i=2, so the columns read B, C, A.
        /// </summary>
        static void CreateColumns(ListView listView,
                                  string[] headers,
                                  int[] columnOrder,
                                  bool[] visibleColumns,
                                  HorizontalAlignment[] alignments,
                                  int[] columnTags)
        {
            listView.Columns.Clear();

            int count = headers.Length, position;

            for (int i = 0; i < count; i++)
            {
                // columnOrder maps a slot to a display position: slot i is shown for the entry
                // whose columnOrder value equals i. The index found there is used for headers,
                // visible flags, alignments and tags alike, so all those arrays must be as long as
                // columnOrder.
                position = Array.FindIndex(columnOrder, (j => j == i));

                // Entries whose slot appears nowhere in columnOrder, or whose flag is false, get
                // no column.
                if (position != -1 && visibleColumns[position])
                {
                    ColumnHeader header = new ColumnHeader();

                    header.Width = DefaultColumnWidth;
                    header.Text = headers[position];
                    header.TextAlign = alignments[position];
                    header.Tag = columnTags[position];
                    listView.Columns.Add(header);
                }
            }

            // An empty trailing column is always appended after the visible ones, even when
            // headers is empty.
            listView.Columns.Add("");
        }

        /// <summary>
        /// Appends items to whatever rows the list already holds; ConfigureListView is what clears
        /// them first.
        /// </summary>
        internal static void PopulateListView(ListView listView,
                                              List<ListViewItem> items,
                                              bool sort,
                                              int sortColumn,
                                              bool keepColumnWidths,
                                              string selectKey,
                                              bool skipSelection,
                                              ContextMenuStrip contextMenu)
        {
            listView.BeginUpdate();
            listView.Items.AddRange(items.ToArray());

            // HeaderSize sizes each column to fit both its header and its contents.
            if (!keepColumnWidths) listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // Every fill resets the sort column and order from any earlier fill. A sorter is installed
            // only when a column is sorted, so unsorted rows keep the order they are added or moved in.
            listView.ListViewItemSorter = null;
            if (sort) SortByColumn(listView, sortColumn, true);
            // An empty selectKey selects the first row; any other key selects the row whose Name
            // matches, and nothing is selected if none matches. Selection happens before EndUpdate
            // so the scroll from EnsureVisible lands in the same repaint.
            if (!skipSelection) if (listView.Items.Count > 0) if (selectKey == "") listView.Items[0].Selected = true; else SelectItemByKey(listView, selectKey);
            listView.EndUpdate();
            // The menu is stored on the parent, which must be a Panel; ShowContextMenuOnRightClick
            // reads it from there.
            if (!(contextMenu == null)) ((Panel)listView.Parent).Tag = contextMenu;
        }

        internal static void ShowContextMenuOnRightClick(MouseEventArgs e,
                                                         ListView listView)
        {
            // The menu opens only for a right click inside the focused item's bounds, so a right
            // click on empty space does nothing.
            if (e.Button == MouseButtons.Right)
            {
                Rectangle focusedBounds = listView.FocusedItem.Bounds, bounds;

                bounds = focusedBounds;

                if (bounds.Contains(e.Location))
                {
                    if (!(((Panel)listView.Parent).Tag == null))
                    {
                        ContextMenuStrip menu = (ContextMenuStrip)((Panel)listView.Parent).Tag;

                        // The menu's Tag records which list opened it, so one menu can be shared
                        // by several lists.
                        menu.Tag = listView;
                        menu.Show(Cursor.Position);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the direction when the same column is sorted again and starts at Ascending for a
        /// new column. With descendingFirst false, sorting column 2 twice gives Ascending, then
        /// Descending. Nothing happens on an empty list.
        /// </summary>
        internal static void SortByColumn(ListView listView, int column, bool descendingFirst)
        {
            if (listView.Items.Count > 0)
            {
                // An existing sorter is reused so that dwa and dwb from the last call decide the
                // toggle.
                ColumnSorter sorter = (ColumnSorter)listView.ListViewItemSorter ?? new ColumnSorter();

                if (descendingFirst) sorter.dwb = SortOrder.Descending;

                if (column == sorter.dwa)
                {
                    if (sorter.dwb == SortOrder.Ascending) sorter.dwb = SortOrder.Descending;
                    else sorter.dwb = SortOrder.Ascending;
                }
                else
                {
                    sorter.dwa = column;
                    sorter.dwb = SortOrder.Ascending;
                }

                listView.ListViewItemSorter = sorter;
                listView.Sort();
            }
        }

        internal static void SelectItemByKey(ListView listView, string key)
        {
            ListViewItem[] found;

            // With searchAllSubItems false, Find matches items by Name only; only the first match
            // is selected and scrolled into view.
            found = listView.Items.Find(key, false);

            if (found.Length > 0)
            {
                found[0].Selected = true;
                found[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Builds one row from values laid out like CreateColumns' headers. highlightedColumns and
        /// styledColumns are indexed by source position, not display slot, and styledColumns must
        /// be as long as columnOrder.
        /// </summary>
        internal static ListViewItem CreateListViewItem(int indentCount,
                                                        int imageIndex,
                                                        object tag,
                                                        string[] values,
                                                        int[] columnOrder,
                                                        bool[] visibleColumns,
                                                        int[] highlightedColumns,
                                                        Color highlightColor,
                                                        int[] styledColumns,
                                                        Color styledForeColor,
                                                        Font styledFont)
        {
            int count;
            ListViewItem item = new ListViewItem();
            bool first = true;

            item.Tag = tag;
            item.IndentCount = indentCount;

            // A negative imageIndex leaves the item's default image.
            if (imageIndex >= 0) item.ImageIndex = imageIndex;

            count = values.Length;

            for (int i = 0; i < count; i++)
            {
                // Uses the same slot mapping as CreateColumns, so values line up with the headers
                // only when both get the same columnOrder and visibleColumns.
                int position = Array.FindIndex(columnOrder, (j => j == i));

                if (position != -1 && visibleColumns[position])
                {
                    if (first)
                    {
                        item.Text = values[position];
                        // Turning off the item-wide style lets each sub-item keep its own colors
                        // and font.
                        item.UseItemStyleForSubItems = false;
                    }
                    else item.SubItems.Add(values[position]);

                    if (highlightedColumns.Length > 0)
                        foreach (int column in highlightedColumns)
                            if (column == position)
                                item.SubItems[item.SubItems.Count - 1].BackColor = highlightColor;

                    // The style runs after the highlight and resets BackColor to the window color,
                    // so a position that is both highlighted and styled ends up unhighlighted.
                    if (styledColumns[position] > 0) { ApplySubItemStyle(item.SubItems[item.SubItems.Count - 1], styledFont, styledForeColor); }

                    first = false;
                }
            }

            return item;
        }

        /// <summary>
        /// Moves each selected row up one place. If any selected row is already at the top, nothing
        /// moves, so the selection keeps its shape. For example, rows 2 and 3 become rows 1 and 2,
        /// with row 1 shifted below them.
        /// </summary>
        internal static void MoveSelectedItemsUp(ListView listView)
        {
            int target = 0;

            foreach (ListViewItem item in listView.SelectedItems)
                if (item.Index == 0)
                {
                    listView.Focus();
                    return;
                }

            foreach (ListViewItem item in listView.SelectedItems)
            {
                target = item.Index - 1;
                listView.Items.Remove(item);
                listView.Items.Insert(target, item);

                item.EnsureVisible();
            }

            listView.Focus();
        }

        internal static void ApplySubItemStyle(ListViewItem.ListViewSubItem subItem, Font font, Color foreColor)
        {
            subItem.Font = font;
            subItem.ForeColor = foreColor;
            subItem.BackColor = SystemColors.Window;
        }

        internal static void ApplyInfoColorSchemeToListView(ListView listView)
        {
            listView.ForeColor = SystemColors.InfoText;
            listView.BackColor = SystemColors.Info;
        }

        internal static void ApplyInfoColorSchemeToTree(TreeView treeView)
        {
            treeView.ForeColor = SystemColors.InfoText;
            treeView.BackColor = SystemColors.Info;
        }

        /// <summary>
        /// Mirror of MoveSelectedItemsUp. Selected rows are handled from the bottom up so that each
        /// row moves into a place the row below it has already left. With rows 2 and 3 selected out
        /// of six, row 3 goes to 4 first, then row 2 goes to 3.
        /// </summary>
        internal static void MoveSelectedItemsDown(ListView listView)
        {
            int last = listView.Items.Count - 1, target;
            ListViewItem item;

            foreach (ListViewItem selected in listView.SelectedItems)
            {
                if (selected.Index == last)
                {
                    listView.Focus();
                    return;
                }
            }

            for (int i = listView.SelectedItems.Count - 1; i >= 0; i--)
            {
                item = listView.SelectedItems[i];
                target = item.Index + 1;
                listView.Items.Remove(item);
                listView.Items.Insert(target, item);
                item.EnsureVisible();
            }

            listView.Focus();
        }

        internal static void OpenHelpPage()
        {
            // Hands the address to the shell's default handler; any exception is discarded, so a
            // failed launch shows nothing.
            try
            {
                System.Diagnostics.Process.Start(@"http://www.helpdocs.example/docs/cvx2/");
            }
            catch { }
        }

        /// <summary>
        /// Does nothing when lines is empty. Otherwise the lines are joined with no separator, and
        /// the item's image and the font and color of every sub-item are set.
        /// </summary>
        internal static void SetItemToolTip(string[] lines,
                                            ListViewItem item,
                                            int imageIndex,
                                            Color foreColor,
                                            Font font,
                                            ToolTip toolTip,
                                            string title)
        {
            string text, line;
            int index;
            string[] source = lines;

            if (lines.Length == 0) return;

            toolTip.ToolTipTitle = title;

            text = "";
            index = 0;
            while (index < source.Length)
            {
                line = source[index];
                text += line;
                index++;
            }

            // The title and text are packed into one string that ShowSubItemToolTip splits on '|'.
            // The pair survives that split only while the title holds no '|'; a '|' in the text
            // cuts the shown text at that point.
            item.ToolTipText = title + "|" + text;

            item.ImageIndex = imageIndex;

            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                subItem.Font = font;

            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                subItem.ForeColor = foreColor;
        }

        /// <summary>
        /// The caller keeps the returned location and passes it back on the next mouse move, so the
        /// tip is redrawn only when the pointer has actually moved.
        /// </summary>
        internal static Point ShowSubItemToolTip(Point lastLocation,
                                                 ToolTip toolTip,
                                                 MouseEventArgs e,
                                                 ListView listView)
        {
            ListViewHitTestInfo hit = listView.HitTest(e.X, e.Y);

            if (lastLocation != e.Location)
            {
                if (!(hit.Item == null) && !(hit.SubItem == null) && !(hit.Item.ToolTipText == ""))
                {
                    string[] parts = hit.Item.ToolTipText.Split('|');

                    toolTip.ToolTipTitle = parts[0];
                    // The tip shows 3 pixels below and to the right of the pointer for up to 20
                    // seconds.
                    toolTip.Show(parts[1], hit.Item.ListView, e.X + 3, e.Y + 3, 20000);
                }
                else toolTip.SetToolTip(listView, string.Empty);
            }

            return e.Location;
        }

        internal static string EllipsizeText(string text, Font font, int width)
        {
            Size size;
            TextFormatFlags flags;
            // With ModifyString, MeasureText writes the shortened text into the string it is
            // given. The copy keeps the caller's string unchanged.
            string result = string.Copy(text);

            size = new Size(width, 0);
            // PathEllipsis replaces the middle of text that is too wide with an ellipsis and keeps
            // its start and end; the height of 0 limits only the width.
            flags = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;

            TextRenderer.MeasureText(result, font, size, flags);

            return result;
        }
    }
}
