// The Alignments, Corridors and Sites tabs, driven from the main window on the
// sample drawing.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

public class AlignmentSiteCorridorTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
    static T C<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    static string[] Col(ListView list, string column)
    {
        int c = list.Columns.Cast<ColumnHeader>().Single(h => h.Text == column).Index;
        return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[c].Text).ToArray();
    }
    static string Cell(ListView list, string station, string column)
        => Col(list, column)[Array.IndexOf(Col(list, "Station"), station)];
    static void Select(ListView list, string text) => list.Items.Cast<ListViewItem>().Single(i => i.Text == text).Selected = true;
    static T Get<T>(Document doc, string name) where T : Autodesk.AutoCAD.DatabaseServices.DBObject
        => doc.Database.Objects.OfType<T>().Single(o => (string)o.GetType().GetProperty("Name").GetValue(o) == name);

    static void With(string tab, Action<ProjectExplorerForm, Document> act, Action<Document> build = null)
    {
        var doc = Host.SampleDrawing.Create("Tabs11.dwg");
        build?.Invoke(doc);
        AcadApp.DocumentManager.Activate(doc);
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
        doc.Editor.RaiseEnteringQuiescentState();
        var tabs = C<TabControl>(form, "tabControlExplorer");
        tabs.SelectedTab = C<TabPage>(form, tab);
        try { act(form, doc); }
        finally
        {
            AcadApp.BeforeShowModalDialog = null;
            form.Close();
            AcadApp.DocumentManager.Close(doc);
        }
    }

    // A double click on the named cell of the selected row (the editors hit-test the pointer); fill (if
    // given) sets the dialog's controls and its OK button is pressed.
    static void EditCell(ListView list, string column, Action<Form> fill)
    {
        foreach (ColumnHeader c in list.Columns) c.Width = 20;
        var r = list.SelectedItems[0].SubItems[list.Columns.Cast<ColumnHeader>().Single(c => c.Text == column).Index].Bounds;
        Cursor.Position = list.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        if (fill != null) AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) => { fill(f); ((Button)f.AcceptButton).PerformClick(); };
        typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(list, new object[] { EventArgs.Empty });
        if (fill != null) AcadApp.BeforeShowModalDialog = null;
    }

    // The profile view drawn into an image: the number of pixels that are not the background.
    static int Drawn(ProjectExplorerForm form)
    {
        var box = C<PictureBox>(form, "pBoxProfileView");
        Call(form, "DrawPlot", F<int[]>(form, "SmallBuffer"), true);
        var image = (Bitmap)box.Image;
        box.Image = null;
        int n = 0, back = image.GetPixel(0, 0).ToArgb();
        for (int x = 0; x < image.Width; x++)
            for (int y = 0; y < image.Height; y++)
                if (image.GetPixel(x, y).ToArgb() != back) n++;
        return n;
    }

    [Fact]
    public void AlignmentsListEntityTableAndProfileView()
    {
        With("tabAlignments", (form, doc) =>
        {
            doc.Database.Add(new Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle { Name = "Major" });
            var alignments = C<ListView>(form, "lvAlignments");
            Assert.Equal(new[] { "Alignment - (1)", "Alignment - (1) Design" }, Col(alignments, "Alignment/Profile Name"));
            Assert.Equal("257.080", Col(alignments, "End Station")[0]);

            // The profile's rows: alignment start, every 10 on the line, the tangent point at 100, every 5 on the
            // arc (the PVI at 120, a crest, among them) and the end; elevations on the straight grades.
            C<NumericUpDown>(form, "nmIntervalTangents").Value = 10;
            var scales = F<ToolStripDropDownButton>(form, "footerDropDown"); // 1 : 100 ... 1 : 1
            scales.DropDownItems[4].PerformClick();
            Select(alignments, "Alignment - (1) Design");
            var entities = C<ListView>(form, "lvAlignmentEntities");
            Assert.Equal(43, entities.Items.Count);
            Assert.Equal(new[] { "", "Start Point", "Tangent Point", "End Point" }, new[] { "10.000", "0.000", "100.000", "257.080" }.Select(st => Cell(entities, st, "Alignment Point Code")));
            Assert.Equal(new[] { "Crest Point", "103.000", "Arc", "Line" }, new[] { Cell(entities, "120.000", "Profile Point Code"), Cell(entities, "120.000", "Elevation"), Cell(entities, "100.000", "Entity"), Cell(entities, "90.000", "Entity") });
            Assert.Equal("102.500", Cell(entities, "100.000", "Elevation"));
            // More than 16 rows stay in station order; the bearing on the arc is the exact tangent's.
            Assert.Equal(Col(entities, "Station").OrderBy(double.Parse), Col(entities, "Station"));
            Assert.Equal("298°38'52.403\"", Cell(entities, "150.000", "Bearing"));

            // A line interval of 25 lists 25, 50 and 75 on the line, and is kept in the options.
            C<NumericUpDown>(form, "nmIntervalTangents").Value = 25;
            Assert.Equal(37, entities.Items.Count);
            Assert.Equal("75.000", Cell(entities, "75.000", "Station"));
            var options = F<object>(form, "displayOptions");
            Assert.Equal(25.0, options.GetType().GetProperty("AlignmentIntervalTangent", Any).GetValue(options));

            // Grouped by entity: the line's rows and the arc's rows.
            C<ComboBox>(form, "cbGroupAlignmentEntities").SelectedIndex = 1;
            Assert.Equal(new[] { "Alignment Entity Group 1 (Line)", "Alignment Entity Group 2 (Arc)" }, entities.Groups.Cast<ListViewGroup>().Select(g => g.Header));
            Assert.Equal(4, entities.Groups[0].Items.Count);

            // The profile view is drawn; another vertical scale and a wheel zoom change it.
            // Mono lays the profile view's status strip out taller than Windows does: the user gives the view room.
            form.Height = 1000;
            C<SplitContainer>(form, "splitProfiles").SplitterDistance = 450;
            int plain = Drawn(form);
            Assert.True(plain > 1000);
            // The design (FG) profile's ordinates and ticks are drawn: turning them off changes the view.
            var preferences = F<ObreRel.C3D.ProjectExplorer.PreferenceOptions>(form, "preferenceOptions");
            preferences.ProfileViewShowProfileOrdinates = preferences.ProfileViewShowTicks = false;
            Assert.NotEqual(plain, Drawn(form));
            preferences.ProfileViewShowProfileOrdinates = preferences.ProfileViewShowTicks = true;
            scales.DropDownItems[7].PerformClick();
            int scaled = Drawn(form);
            Assert.NotEqual(plain, scaled);
            F<ToolStripMenuItem>(form, "footerSubItemTwo").PerformClick();
            Call(form, "OnMouseWheelZoom", null, new MouseEventArgs(MouseButtons.None, 0, 10, 10, -240));
            Assert.NotEqual(scaled, Drawn(form));
            scales.DropDownItems[4].PerformClick();
            C<ComboBox>(form, "cbGroupAlignmentEntities").SelectedIndex = 0;
            C<NumericUpDown>(form, "nmIntervalTangents").Value = 10;

            // Rename the alignment and give it another style, from its cells.
            Select(alignments, "Alignment - (1)");
            EditCell(alignments, "Alignment/Profile Name", f => F<TextBox>(f, "tbValue").Text = "Main Road");
            Select(alignments, "Main Road");
            EditCell(alignments, "Object Style", f => { var box = F<ComboBox>(f, "cbValue"); box.SelectedIndex = box.FindStringExact("Major"); });
            var alignment = Get<Alignment>(doc, "Main Road");
            Assert.Equal("Major", alignment.StyleName);
            Assert.Equal(new[] { "Main Road", "Major" }, new[] { Col(alignments, "Alignment/Profile Name")[0], Col(alignments, "Object Style")[0] });
        });
    }

    static TreeNode Node(TreeView tree, string text) => Nodes(tree.Nodes).Single(n => n.Text == text);
    static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

    // Opens the context menu of list (as a right click does) and gives its item named text.
    static ToolStripMenuItem Menu(ListView list, string text)
    {
        var menu = (ContextMenuStrip)((Panel)list.Parent).Tag;
        menu.Tag = list;
        typeof(ToolStripDropDown).GetMethod("OnOpening", Any).Invoke(menu, new object[] { new System.ComponentModel.CancelEventArgs() });
        return menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
    }

    [Fact]
    public void SitesTreeContentAndRaise()
    {
        With("tabSites", (form, doc) =>
        {
            doc.Database.Add(new Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle { Name = "Ditch" });
            var tree = C<TreeView>(form, "tvSites");
            Assert.Equal(new[] { "Sites", "Site 1", "Alignments (1)", "Feature Lines (1)", "Parcels (1)" }, Nodes(tree.Nodes).Select(n => n.Text));
            var content = C<ListView>(form, "lvSiteContent");
            var detail = C<ListView>(form, "lvSiteDetail");

            tree.SelectedNode = Node(tree, "Alignments (1)");
            Assert.Equal(new[] { "Alignment - (1)", "Alignment - (1) Design" }, Col(content, "Alignment/Profile Name"));
            Select(content, "Alignment - (1) Design");
            Assert.Equal("103.000", Cell(detail, "120.000", "Elevation"));

            tree.SelectedNode = Node(tree, "Parcels (1)");
            Select(content, "Property : 1");
            Assert.Equal("4800.0", Col(content, "Area")[0]);
            Assert.Equal(new[] { "80.0000", "60.0000", "80.0000", "60.0000" }, Col(detail, "Length"));

            // The feature line's points; renamed, restyled, then raised by 2.
            tree.SelectedNode = Node(tree, "Feature Lines (1)");
            Select(content, "FL 1");
            Assert.Equal(new[] { "101.000", "101.500", "102.000" }, Col(detail, "Elevation"));
            EditCell(content, "Name", f => F<TextBox>(f, "tbValue").Text = "Ditch Line");
            Select(content, "Ditch Line");
            EditCell(content, "Object Style", f => { var box = F<ComboBox>(f, "cbValue"); box.SelectedIndex = box.FindStringExact("Ditch"); });
            Assert.Equal("Ditch", Get<FeatureLine>(doc, "Ditch Line").StyleName);
            Select(content, "Ditch Line");
            AcadApp.BeforeShowModalDialog = f => f.Shown += (o, e) => { F<NumericUpDown>(f, "nmValue").Value = 2; ((Button)f.AcceptButton).PerformClick(); };
            Menu(content, "Raise or Lower...").PerformClick();
            Assert.Equal(new[] { "103.000", "103.500", "104.000" }, Col(detail, "Elevation"));
        }, d => Get<Alignment>(d, "Alignment - (1)").SiteId = Get<Site>(d, "Site 1").ObjectId);
    }

    // Answers each prompt with the next of values, and closes each message box, keeping its text.
    static System.Collections.Generic.List<string> Answer(Action act, params double[] values)
    {
        var texts = new System.Collections.Generic.List<string>();
        var seen = new System.Collections.Generic.List<Form>();
        int next = 0;
        AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) => { F<NumericUpDown>(f, "nmValue").Value = (decimal)values[next++]; ((Button)f.AcceptButton).PerformClick(); };
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    if (!seen.Contains(box)) { seen.Add(box); texts.Add(F<string>(box, "msgbox_text")); }
                    box.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            act();
        }
        AcadApp.BeforeShowModalDialog = null;
        return texts;
    }

    [Fact]
    public void CorridorsBaselinesCodesAndStations()
    {
        With("tabCorridors", (form, doc) =>
        {
            var corridors = C<ListView>(form, "lvCorridors");
            Select(corridors, "Corridor - (1)");
            // A side chosen while no code is: no lines, and no fault.
            var lines = F<ListView>(form, "lvCorridorLines");
            F<ToolStripButton>(form, "btnCorridorCodesLeft").Checked = false;
            F<ToolStripButton>(form, "btnCorridorCodesLeft").Checked = true;
            Assert.Empty(lines.Items);
            var regions = C<ListView>(form, "lvCorridorRegions");
            Assert.Equal(new[] { "Baseline (1)", "RG - Road Assembly - (1)" }, Col(regions, "Name"));
            Assert.Equal("2", Col(regions, "Feature Line Count")[0]);

            // The code filter counts the lines by code; a code and a side narrow the lines.
            Select(regions, "RG - Road Assembly - (1)");
            var filter = F<ToolStripComboBox>(form, "cbCorridorCodeFilter");
            Assert.Equal(new[] { "Show All  (2)", "Top  (1)", "ETW  (1)" }, filter.Items.Cast<string>());
            Assert.Equal(new[] { "Baseline (1)", "ETW", "Top" }, Col(lines, "Name").OrderBy(n => n));
            Assert.True(lines.Items.Cast<ListViewItem>().Single(i => i.Text == "Baseline (1)").SubItems[1].Font.Bold);
            F<ToolStripButton>(form, "btnCorridorCodesRight").Checked = false;
            Assert.Equal(new[] { "Baseline (1)", "ETW" }, Col(lines, "Name").OrderBy(n => n));
            F<ToolStripButton>(form, "btnCorridorCodesRight").Checked = true;
            filter.SelectedIndex = 1;
            Assert.Equal(new[] { "Baseline (1)", "Top" }, Col(lines, "Name").OrderBy(n => n));

            // The stations of the Top line.
            Select(lines, "Top");
            var points = F<ListView>(form, "lvCorridorPoints");
            Assert.Equal(new[] { "0.000", "50.000", "100.000" }, Col(points, "Station"));
            Assert.Equal(new[] { "3.5000", "3.5000", "3.5000" }, Col(points, "Offset from Baseline"));
            // The baseline heads east; its own stations lie on its profile.
            Assert.All(Col(points, "Baseline Bearing"), b => Assert.Equal("270°00'0.000\"", b));
            Select(lines, "Baseline (1)");
            Assert.Equal(new[] { "100.000", "101.250", "102.500" }, Col(points, "Elevation"));
            Assert.All(Col(points, "Baseline Bearing"), b => Assert.Equal("270°00'0.000\"", b));

            // The region's start station: 150 lies past the baseline and is refused, 20 is taken.
            Select(regions, "RG - Road Assembly - (1)");
            var messages = Answer(() => EditCell(regions, "Start Station", null), 150, 20);
            Assert.Equal(new[] { "The specified value is out of range." }, messages);
            var corridor = Get<Corridor>(doc, "Corridor - (1)");
            Assert.Equal(20.0, corridor.Baselines[0].BaselineRegions[0].StartStation);

            // Rebuild the out-of-date corridor from its menu.
            Assert.True(corridor.IsOutOfDate);
            Select(corridors, "Corridor - (1)");
            Menu(corridors, "Rebuild Corridor").PerformClick();
            Assert.False(corridor.IsOutOfDate);

            // A baseline with no alignment lists its rows; its baseline row gives no stations.
            var second = corridor.Baselines.Add(new Baseline { Name = "Baseline (2)" });
            second.BaselineRegions.Add(new BaselineRegion { Name = "RG - (2)", AssemblyId = corridor.Baselines[0].BaselineRegions[0].AssemblyId });
            second.MainBaselineFeatureLines.Add(new CorridorFeatureLine("Top"));
            doc.Editor.RaiseEnteringQuiescentState();
            Select(corridors, "Corridor - (1)");
            Select(regions, "RG - (2)");
            Select(lines, "Baseline (2)");
            Assert.Empty(points.Items);
        }, d =>
        {
            var corridor = Get<Corridor>(d, "Corridor - (1)");
            corridor.IsOutOfDate = true;
            var baseline = corridor.Baselines[0];
            var etw = baseline.MainBaselineFeatureLines.Add(new CorridorFeatureLine("ETW"));
            foreach (double station in new[] { 0.0, 100.0 })
                etw.FeatureLinePoints.Add(new FeatureLinePoint(station, -3.5, baseline.StationOffsetElevationToXYZ(new Autodesk.AutoCAD.Geometry.Point3d(station, -3.5, -0.07))));
        });
    }
}
