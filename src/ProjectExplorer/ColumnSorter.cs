using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace ProjectExplorer
{
    // Orders list view rows by the text of one column (dwa) in the order dwb; texts that both read
    // as numbers are compared as numbers. SortOrder.None leaves the rows as they are.
    sealed class ColumnSorter : IComparer
    {
        internal int dwa;
        internal SortOrder dwb = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (dwb == SortOrder.None) return 0;
            string a = CellText((ListViewItem)x), b = CellText((ListViewItem)y);
            double da, db;
            int result = double.TryParse(a, NumberStyles.Float, CultureInfo.CurrentCulture, out da) && double.TryParse(b, NumberStyles.Float, CultureInfo.CurrentCulture, out db)
                ? da.CompareTo(db)
                : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            return dwb == SortOrder.Descending ? -result : result;
        }

        string CellText(ListViewItem item)
        {
            return dwa < item.SubItems.Count ? item.SubItems[dwa].Text : "";
        }
    }
}
