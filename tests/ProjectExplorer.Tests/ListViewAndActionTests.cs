/*
 * Checks the ListViewHelpers column and sort routines on a list hosted in a shown form. It also
 * checks the fixed texts that ActionDescriptions gives for report variables and object set
 * actions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProjectExplorer;
using Xunit;

public class ListViewAndActionTests
{
    [Fact]
    public void CheckedColumnsShowInTheirOrderAndRowsSortByAColumn()
    {
        var lv = new ListView { View = View.Details };
        var panel = new Panel();
        // The list is put in a panel on a shown form so it has a parent and a created handle
        // before it is configured.
        panel.Controls.Add(lv);
        var form = new Form();
        form.Controls.Add(panel);
        form.Show();
        string[] headers = { "Name", "Length", "Style" };
        // order gives the source column shown in each position, so Length (1) comes before Name
        // (0). Style is hidden and keeps an empty header.
        int[] order = { 1, 0, 2 };
        bool[] visible = { true, true, false };
        var align = new HorizontalAlignment[3];
        ListViewHelpers.ConfigureListView(lv, true, headers, order, visible, align, false, new[] { 0, 1, 2 });
        Assert.Equal(new[] { "Length", "Name", "" }, lv.Columns.Cast<ColumnHeader>().Select(c => c.Text));

        var items = new List<ListViewItem>();
        foreach (var row in new[] { new[] { "B", "10", "s" }, new[] { "A", "9", "s" }, new[] { "C", "100", "s" } })
            items.Add(ListViewHelpers.CreateListViewItem(0, -1, row[0], row, order, visible, new int[0], Color.Empty, new int[3], Color.Empty, null));
        // An item carries only the visible columns, in display order: Length 10, then Name B.
        Assert.Equal(new[] { "10", "B" }, items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

        ListViewHelpers.PopulateListView(lv, items, true, 0, false, "", true, null);
        // Sorting on column 0, Length, gives 9, 10, 100, where text order would give 10, 100, 9.
        Assert.Equal(new[] { "9", "10", "100" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
        ListViewHelpers.SortByColumn(lv, 1, false);
        Assert.Equal(new[] { "A", "B", "C" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        // Sorting again on the same column reverses the order.
        ListViewHelpers.SortByColumn(lv, 1, false);
        Assert.Equal(new[] { "C", "B", "A" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        form.Close();
    }

    [Fact]
    public void TokenListsAndActionLabels()
    {
        string[] tokens = ActionDescriptions.GetReportVariableTokens();
        Assert.Equal("{Drawing_Name}", tokens[0]);
        Assert.Contains("{ObjectSet_Name}", tokens);
        Assert.All(ActionDescriptions.GetReportNameVariableTokens(), t => Assert.Matches("^\\{[A-Za-z_]+\\}$", t));
        Assert.Equal(new[] { "None", "Generate Report" }, ActionDescriptions.GetObjectSetActionLabels());
        Assert.Equal("Generate Report", ActionDescriptions.GetObjectSetActionText(ObjectSetAction.GenerateReport));
    }
}
