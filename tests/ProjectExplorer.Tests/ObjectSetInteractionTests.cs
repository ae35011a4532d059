// Object sets, drawing interaction from the lists, and the window's small jobs,
// driven from the main window on the sample drawing.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

public class ObjectSetInteractionTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
    static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

    // The sample drawing with two more alignments, (2) and (3).
    static Document Drawing(string name)
    {
        var doc = Host.SampleDrawing.Create(name);
        for (int i = 2; i <= 3; i++)
        {
            var alignment = new Alignment { Name = "Alignment - (" + i + ")" };
            alignment.AddLine(new Point2d(0, 50 * i), new Point2d(80, 50 * i));
            doc.Database.Add(alignment);
        }
        AcadApp.DocumentManager.Activate(doc);
        return doc;
    }

    static ProjectExplorerForm Open(Document doc)
    {
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
        doc.Editor.RaiseEnteringQuiescentState();
        return form;
    }

    static void Close(ProjectExplorerForm form, Document doc)
    {
        AcadApp.BeforeShowModalDialog = null;
        form.Close();
        AcadApp.DocumentManager.Close(doc);
    }

    // Runs act while a timer answers every message box with Yes; modal dialogs are filled by fill and OKed.
    static void Answer(Action act, Action<Form> fill = null)
    {
        AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) => { fill?.Invoke(f); ((Button)f.AcceptButton).PerformClick(); };
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    box.DialogResult = DialogResult.Yes;
            };
            timer.Start();
            act();
        }
        AcadApp.BeforeShowModalDialog = null;
    }

    // Opens the context menu of list (as a right click does) and gives the item at path.
    static ToolStripMenuItem Menu(ListView list, params string[] path)
    {
        var menu = (ContextMenuStrip)((Panel)list.Parent).Tag;
        menu.Tag = list;
        typeof(ToolStripDropDown).GetMethod("OnOpening", Any).Invoke(menu, new object[] { new CancelEventArgs() });
        ToolStripItemCollection items = menu.Items;
        ToolStripMenuItem item = null;
        foreach (var text in path)
        {
            item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
            items = item.DropDownItems;
        }
        return item;
    }

    static void Select(ListView list, string text)
    {
        foreach (ListViewItem item in list.Items) item.Selected = item.Text == text;
    }

    static void Show(ProjectExplorerForm form, string tab)
    {
        F<TabControl>(form, "mainTabs").SelectedTab = (TabPage)form.Controls.Find(tab, true).Single();
        Call(form, "RefreshView", null, "");
        System.Windows.Forms.Application.DoEvents();
    }

    static void Click(ProjectExplorerForm form, string button, Action<Form> fill = null)
        => Answer(() => F<ToolStripItem>(form, button).PerformClick(), fill);

    static string Row(ListViewItem item) => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
    static string[] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + (i.SubItems.Count > 4 ? i.SubItems[4].Text : "")).ToArray();

    [Fact]
    public void ObjectSetsAreEditedAndSurviveReopening()
    {
        var doc = Drawing("Sets.dwg");
        var form = Open(doc);
        try
        {
            // Create a set from the toolbar; the dialog is answered with a name.
            Show(form, "tabObjectSets");
            Click(form, "btnAddObjectSet", f => f.Controls.Find("tbName", true).Single().Text = "Road Set");
            var sets = F<ListView>(form, "lvObjectSets");
            Assert.Equal(new[] { "Road Set|None" }, sets.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[2].Text));

            // Add alignments from the alignments list, and the corridor's baselines from the corridors list.
            Show(form, "tabAlignments");
            var alignments = F<ListView>(form, "lvAlignments");
            foreach (var name in new[] { "Alignment - (1)", "Alignment - (3)" })
            {
                Select(alignments, name);
                Menu(alignments, "Add to Object Set", "Road Set").PerformClick();
            }
            Show(form, "tabCorridors");
            var corridors = F<ListView>(form, "lvCorridors");
            Select(corridors, "Corridor - (1)");
            Menu(corridors, "Add All Baselines to Object Set", "Road Set").PerformClick();

            // The content, with a warning for the erased alignment.
            doc.Database.Objects.OfType<Alignment>().Single(a => a.Name == "Alignment - (3)").Erase();
            Show(form, "tabObjectSets");
            Select(sets, "Road Set");
            var content = F<ListView>(form, "lvObjectSetContent");
            Assert.Equal(new[] { "Alignment - (1)|", "{Invalid Object}|", "Baseline (1)|" }, Rows(content));
            Assert.Contains("This object no longer exists", content.Items[1].ToolTipText);

            // Move the baseline up, remove the erased entry.
            Select(content, "3");
            Click(form, "btnReportMoveUp");
            Select(content, "3");
            Click(form, "btnReportRemoveItem");
            Assert.Equal(new[] { "Alignment - (1)|", "Baseline (1)|" }, Rows(content));
            Assert.Equal("2", sets.Items[0].SubItems[1].Text);

            // Compare the alignment to (2); filter the baseline by its feature line code.
            Select(content, "1");
            Click(form, "btnObjectSetCompareTo", f => Select(((ObreRel.C3D.ProjectExplorer.AlignmentSelectorForm)f).AlignmentsList, "Alignment - (2)"));
            Select(content, "2");
            Click(form, "btnObjectSetFilter", f => F<ListView>(f, "lvValues").Items[0].Selected = true);
            Assert.Equal(new[] { "Alignment - (1)|Alignment - (2)", "Baseline (1)|" }, Rows(content));
            Assert.Equal("0|Top", F<System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ObjectId, string>>>>(form, "objectSets")[0][1].Value);

            // Closing and reopening the window keeps the set.
            form.Close();
            form = Open(doc);
            Show(form, "tabObjectSets");
            sets = F<ListView>(form, "lvObjectSets");
            content = F<ListView>(form, "lvObjectSetContent");
            Select(sets, "Road Set");
            Assert.Equal(new[] { "Alignment - (1)|Alignment - (2)", "Baseline (1)|" }, Rows(content));

            // Entry details: the baseline's feature line by code, the alignment's stations beside the compared one.
            var details = F<ListView>(form, "lvObjectSetDetail");
            Select(content, "2");
            Assert.Matches(@"^Top\|0\.0*\|100\.0*\|3\.50*\|3\.50*\|", Row(details.Items[0])); // code, stations, offsets
            Select(content, "1");
            Assert.Contains("|Alignment - (2)|", Row(details.Items[0]));
            // Alignment (2) ends at 80: the row at 90 has no target point.
            int targetEasting = details.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Target Easting").Index;
            Assert.Equal(new[] { "80.0000", "" }, new[] { 8, 9 }.Select(i => details.Items[i].SubItems[targetEasting].Text));
            // With no entry selected, the alignment's compare button is off again.
            Assert.True(F<ToolStripItem>(form, "btnObjectSetCompareTo").Enabled);
            Select(content, "none");
            Assert.False(F<ToolStripItem>(form, "btnObjectSetCompareTo").Enabled);

            // Rename the set from its menu.
            Answer(() => Menu(sets, "Rename Object Set...").PerformClick(), f => f.Controls.Find("tbName", true).Single().Text = "Main Set");
            Assert.Equal(new[] { "Main Set" }, Texts(sets));
            Select(sets, "Main Set");

            // Clear the set, then delete it.
            Select(content, "1");
            Click(form, "btnClearSelectionSet");
            Assert.Empty(content.Items);
            Assert.Equal("0", sets.Items[0].SubItems[1].Text);
            Answer(() => Menu(sets, "Delete Object Set...").PerformClick());
            Assert.Empty(sets.Items);
            Assert.Equal("Object Sets (0)", form.Controls.Find("tabObjectSets", true).Single().Text);
        }
        finally { Close(form, doc); }
    }

    static void Key(ListView list, Keys key)
    {
        Call(list, "OnKeyDown", new KeyEventArgs(key));
        Call(list, "OnKeyUp", new KeyEventArgs(key));
    }

    // Mono keeps the keyboard state that Control.ModifierKeys reads in its X11 driver.
    static void Ctrl(bool down)
    {
        var keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        F<byte[]>(keyboard, "key_state_table")[(int)Keys.ControlKey] = (byte)(down ? 0x80 : 0);
    }

    [Fact]
    public void ListsSelectZoomPanHighlightAndEditInTheDrawing()
    {
        var doc = Drawing("Interact.dwg");
        var form = Open(doc);
        try
        {
            Show(form, "tabAlignments");
            var list = F<ListView>(form, "lvAlignments");
            var second = doc.Database.Objects.OfType<Alignment>().Single(a => a.Name == "Alignment - (2)");
            var third = doc.Database.Objects.OfType<Alignment>().Single(a => a.Name == "Alignment - (3)");
            var editor = doc.Editor;

            // Menu: the alignment (2) runs from (0,100) to (80,100); zoom fits its 80 m, pan keeps the size.
            Select(list, "Alignment - (2)");
            Menu(list, "Select").PerformClick();
            Assert.Equal(new[] { second.ObjectId }, editor.ImpliedSelection);
            Menu(list, "Zoom to").PerformClick();
            Assert.Equal(new Point2d(40, 100), editor.CurrentView.CenterPoint);
            Assert.Equal(80, editor.CurrentView.Width, 6);
            Select(list, "Alignment - (3)");
            Menu(list, "Pan to").PerformClick();
            Assert.Equal(new Point2d(40, 150), editor.CurrentView.CenterPoint);
            Assert.Equal(80, editor.CurrentView.Width, 6);

            // Keys: S selects (3); from a wide view Z zooms to (2); P pans to (3).
            Key(list, Keys.S);
            Assert.Equal(new[] { third.ObjectId }, editor.ImpliedSelection);
            editor.SetCurrentView(new ViewTableRecord { Width = 300, Height = 200 });
            Select(list, "Alignment - (2)");
            Key(list, Keys.Z);
            Assert.Equal(new Point2d(40, 100), editor.CurrentView.CenterPoint);
            Assert.Equal(80, editor.CurrentView.Width, 6);
            Select(list, "Alignment - (3)");
            Key(list, Keys.P);
            Assert.Equal(new Point2d(40, 150), editor.CurrentView.CenterPoint);
            Assert.Equal(80, editor.CurrentView.Width, 6);

            // Holding Ctrl highlights the selected alignment until the key is let go.
            Ctrl(true);
            Call(list, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
            Ctrl(false);
            Assert.True(third.IsHighlighted);
            Call(list, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
            Assert.False(third.IsHighlighted);

            // Properties sends the alignment's edit command.
            Menu(list, "Properties...").PerformClick();
            Assert.Equal("_AeccEditAlignmentProperties ", doc.SentCommands.Last());
        }
        finally { Close(form, doc); }
    }

    static string[] Columns(ListView list) => list.Columns.Cast<ColumnHeader>().Select(c => c.Text + ":" + c.Width).ToArray();

    [Fact]
    public void ResetLayoutSortAndCategoryLabels()
    {
        var doc = Drawing("Small.dwg");
        var form = Open(doc);
        try
        {
            // Reset Layout brings back the default columns after they were changed.
            Show(form, "tabAlignments");
            var alignments = F<ListView>(form, "lvAlignments");
            var reset = F<Button>(form, "btnResetLayout");
            reset.PerformClick();
            var defaults = Columns(alignments);
            Assert.Equal("Type", alignments.Columns[1].Text);
            Assert.DoesNotContain(defaults, c => c.StartsWith("AutoCAD Handle"));
            var options = F<ObreRel.C3D.ProjectExplorer.DisplayOptions>(form, "displayOptions");
            options.ColumnVisibility[1] = false;
            options.ColumnVisibility[12] = true;
            Call(form, "ResetViewState", true);
            Assert.NotEqual(defaults, Columns(alignments));
            reset.PerformClick();
            Assert.Equal(defaults, Columns(alignments));
            Assert.Equal(4, alignments.Items.Count); // refilled: three alignments and the profile

            // A header click sorts the surfaces by type (Grid before TIN), a second click reverses.
            Show(form, "tabSurfaces");
            var surfaces = F<ListView>(form, "lvSurfaces");
            Call(surfaces, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "DEM", "EG" }, Texts(surfaces));
            Call(surfaces, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "EG", "DEM" }, Texts(surfaces));

            // The tab strip's menu turns the category labels off, then on again (or the other way round).
            var tab = form.Controls.Find("tabAlignments", true).Single();
            var menu = F<ContextMenuStrip>(form, "gridContextFour");
            var seen = new[] { tab.Text, "", "" };
            for (int i = 1; i <= 2; i++)
            {
                Call(F<TabControl>(form, "mainTabs"), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                menu.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Show Category Labels").PerformClick();
                menu.Close();
                seen[i] = tab.Text;
            }
            Assert.Equal(new[] { "(3)", "Alignments (3)" }, seen.Skip(1).OrderBy(s => s.Length));
            Assert.Equal(seen[0], seen[2]);
        }
        finally { Close(form, doc); }
    }
}
