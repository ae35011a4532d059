// The Point Groups and Surfaces tabs, driven from the main window on the sample drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

public class PointGroupSurfaceTests
{
    /// <summary>
    /// Public and non-public instance members, used to reach the form's private fields and methods.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    /// <summary>
    /// Searches all nested controls, and Single throws unless exactly one control has the name.
    /// </summary>
    static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();
    static string[] Col(ListView list, int column) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
    static void Click(Form form, string strip, string button) => Find<ToolStrip>(form, strip).Items[button].PerformClick();
    /// <summary>
    /// Returns the first object of that type in database order.
    /// </summary>
    static T Get<T>(Database db) where T : DBObject => db.Objects.OfType<T>().First();

    // The sample drawing with a second point and surface style and TIN and grid volume surfaces
    // between EG and DEM; pages hold 1 point or 3 faces.
    static void Run(string tab, Action<ProjectExplorerForm, Database> job)
    {
        var doc = Host.SampleDrawing.Create("Tabs12.dwg");
        var db = doc.Database;
        db.Add(new PointStyle { Name = "Cross" });
        db.Add(new SurfaceStyle { Name = "Border" });
        // EG and DEM are fetched before the volume surfaces are added, so First cannot pick up VOL
        // or GVOL.
        ObjectId eg = Get<TinSurface>(db).ObjectId, dem = Get<GridSurface>(db).ObjectId;
        var volume = new TinVolumeSurface { Name = "VOL", BaseSurfaceId = eg, ComparisonSurfaceId = dem };
        db.Add(volume);
        // One triangle on three vertices; the surface list later reports VOL with 3 and 1.
        volume.AddTriangle(volume.AddVertex(new Point2d(10, 10)), volume.AddVertex(new Point2d(90, 10)), volume.AddVertex(new Point2d(10, 90)));
        db.Add(new GridVolumeSurface { Name = "GVOL", BaseSurfaceId = eg, ComparisonSurfaceId = dem, SpacingX = 50, SpacingY = 50, Columns = 2, Rows = 2 });
        AcadApp.DocumentManager.Activate(doc);
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        // Page sizes are set for the test and put back before closing saves the settings.
        var options = (ObreRel.C3D.ProjectExplorer.PreferenceOptions)typeof(ProjectExplorerForm).GetField("preferenceOptions", Any).GetValue(form);
        // The current page sizes are kept in a tuple so the finally block can restore them.
        var sizes = (options.PointGroupPointsPerPage, options.SurfaceTrianglesPerPage);
        try
        {
            (options.PointGroupPointsPerPage, options.SurfaceTrianglesPerPage) = (1, 3);
            doc.Editor.RaiseEnteringQuiescentState();
            Find<TabControl>(form, "tabControlExplorer").SelectedTab = Find<TabPage>(form, tab);
            job(form, db);
        }
        finally
        {
            (options.PointGroupPointsPerPage, options.SurfaceTrianglesPerPage) = sizes;
            AcadApp.BeforeShowModalDialog = null;
            form.Close();
            // Tip-of-the-day dialogs still open after the form closes are closed, so they do not
            // stay open into later tests.
            foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
            AcadApp.DocumentManager.Close(doc);
        }
    }

    static ListView Select(Form form, string list, string name)
    {
        var view = Find<ListView>(form, list);
        // Other selections are cleared first, so the edits and menus act on this row alone.
        view.SelectedItems.Clear();
        view.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
        return view;
    }

    // Runs act, answering the modal dialogs in turn: each answer fills its dialog, which is then
    // OKed (closed when OK is disabled). Message boxes are closed; their texts are returned.
    static List<string> Answer(Action act, params Action<Form>[] answers)
    {
        int n = 0;
        var messages = new List<string>();
        var seen = new List<Form>();
        AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) =>
        {
            // The nth dialog shown gets the nth answer. A dialog beyond the answers given throws
            // inside the handler, and fewer dialogs fail the count check after act.
            answers[n++](f);
            var ok = Find<Button>(f, "btnOk");
            if (ok.Enabled) ok.PerformClick(); else f.Close();
        };
        // This Windows Forms timer ticks on the UI thread every 50 ms, including inside modal
        // loops, so it can close message boxes that would otherwise block act.
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    // A box still open on a later tick is closed again, but its private text field
                    // is recorded only once, thanks to seen.
                    if (!seen.Contains(box)) { seen.Add(box); messages.Add((string)box.GetType().GetField("msgbox_text", Any).GetValue(box)); }
                    box.Close();
                }
            };
            timer.Start();
            // Act runs synchronously; the modal loops it opens pump messages, so the dialog
            // handlers and the timer run meanwhile.
            act();
        }
        AcadApp.BeforeShowModalDialog = null;
        // All answers must have been used, one dialog each.
        Assert.Equal(answers.Length, n);
        return messages;
    }

    // Double-clicks the cell under column header of the selected row (the handlers hit-test the pointer).
    static void Edit(ListView list, string header, params Action<Form>[] answers)
    {
        // The cell bounds come from the subitem itself, so the pointer lands 2 px inside the
        // cell's left edge without resizing columns.
        var cell = list.SelectedItems[0].SubItems[list.Columns.Cast<ColumnHeader>().First(h => h.Text == header).Index].Bounds;
        Cursor.Position = list.PointToScreen(new System.Drawing.Point(cell.X + 2, cell.Y + cell.Height / 2));
        // DoEvents lets the pointer move be handled before the double click is raised.
        System.Windows.Forms.Application.DoEvents();
        Answer(() => typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(list, new object[] { EventArgs.Empty }), answers);
    }

    static Action<Form> Text(string value) => f => Find<TextBox>(f, "tbValue").Text = value;
    static Action<Form> Number(decimal value) => f => Find<NumericUpDown>(f, "nmValue").Value = value;
    static Action<Form> Choose(string value) => f => { var c = Find<ComboBox>(f, "cbValue"); c.SelectedIndex = c.FindStringExact(value); };

    // Opens the list's context menu (as a right click does) and clicks the entry text.
    static void Menu(ListView list, string text)
    {
        // The context menu is kept in the Tag of the list's parent panel. The list goes in the
        // menu's Tag before Opening is raised.
        var menu = (ContextMenuStrip)((Panel)list.Parent).Tag;
        menu.Tag = list;
        typeof(ToolStripDropDown).GetMethod("OnOpening", Any).Invoke(menu, new object[] { new System.ComponentModel.CancelEventArgs() });
        menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == text).PerformClick();
    }

    [Fact]
    public void PointGroupListAndPagesOfPoints()
    {
        Run("tabPointGroups", (form, db) =>
        {
            var groups = Find<ListView>(form, "lvPointGroups");
            // Columns 0, 1, 3 and 4 of each group row are joined with "|".
            Assert.Equal(new[] { "All Points|2|No|Basic" }, groups.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.Text, i.SubItems[1].Text, i.SubItems[3].Text, i.SubItems[4].Text)));
            Select(form, "lvPointGroups", "All Points");
            var points = Find<ListView>(form, "lvCogoPoints");
            var pages = (ToolStripComboBox)Find<ToolStrip>(form, "tsPoints").Items["cbPointsPageList"];
            // Each label reads first to last of the count shown, with the full count in brackets;
            // two points at one per page give two pages.
            Assert.Equal(new[] { "1 to 1 of 2 (2)", "2 to 2 of 2 (2)" }, pages.Items.Cast<string>());
            Assert.Equal(new[] { "1|P1|10.0000|10.0000|99.500" }, points.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text))));
            // The drawing applies no transform: the grid columns are filled.
            Assert.Equal("10.0000", points.Items[0].SubItems[points.Columns.Cast<ColumnHeader>().Single(h => h.Text == "Grid Easting").Index].Text);
            var seen = new List<string>();
            // Starting on P1: Next gives P2, Previous P1, Last P2, Next on the last page stays at
            // P2, and First returns to P1.
            foreach (var button in new[] { "btnMoveToNextPointsPage", "btnMoveToPreviousPointsPage", "btnMoveToLastPointsPage", "btnMoveToNextPointsPage", "btnMoveToFirstPointsPage" })
            {
                Click(form, "tsPoints", button);
                seen.Add(Col(points, 1).Single());
            }
            Assert.Equal(new[] { "P2", "P1", "P2", "P2", "P1" }, seen);
        });
    }

    [Fact]
    public void PointFilterRefusesInvertedRangeAndNarrowsRows()
    {
        Run("tabPointGroups", (form, db) =>
        {
            Select(form, "lvPointGroups", "All Points");
            var points = Find<ListView>(form, "lvCogoPoints");
            var pages = (ToolStripComboBox)Find<ToolStrip>(form, "tsPoints").Items["cbPointsPageList"];
            bool refused = false;
            // Under a comma-decimal locale the invariant coordinates in the rows are still read right.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The filter dialog first gets an inverted X range, 60 to 20. Pressing OK must leave
            // it open with a message box, which Answer closes and records. The range is then set
            // to 20 to 60 for Answer's own OK.
            var messages = Answer(() => Click(form, "tsPoints", "btnApplyPointFilter"), f =>
            {
                var filter = (TriangleFilterForm)f;
                filter.FilterXY.Checked = true;
                (filter.MinX.Value, filter.MaxX.Value, filter.MinY.Value, filter.MaxY.Value) = (60, 20, 0, 100);
                Find<Button>(f, "btnOk").PerformClick();
                refused = f.Visible;
                filter.MaxX.Value = 60;
                filter.MinX.Value = 20;
            });
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            Assert.True(refused);
            Assert.Single(messages);
            // Filtered, one of the two points remains, and the bracket still gives the unfiltered
            // 2. P1 at easting 10 falls outside 20 to 60.
            Assert.Equal(new[] { "1 to 1 of 1 (2)" }, pages.Items.Cast<string>());
            Assert.Equal(new[] { "P2" }, Col(points, 1));
            Click(form, "tsPoints", "btnRemovePointFilter");
            // Removing the filter brings back both pages.
            Assert.Equal(2, pages.Items.Count);
        });
    }

    [Fact]
    public void EditPointGroupNameStyleAndLock()
    {
        Run("tabPointGroups", (form, db) =>
        {
            var groups = Select(form, "lvPointGroups", "All Points");
            Edit(groups, "Point Group Name", Text("Survey"));
            // Each later edit selects the row by its new name, "Survey", since the first edit
            // renamed it.
            Edit(Select(form, "lvPointGroups", "Survey"), "Point Style", Choose("Cross"));
            Edit(Select(form, "lvPointGroups", "Survey"), "Locked", Choose("Yes"));
            var group = Get<PointGroup>(db);
            Assert.Equal(("Survey", "Cross", true), (group.Name, ((PointStyle)group.PointStyleId.GetObject(OpenMode.ForRead)).Name, group.IsLocked));
            // Columns 3 and 4 of the group row show Locked and Point Style.
            Assert.Equal(new[] { "Survey|Yes|Cross" }, groups.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.Text, i.SubItems[3].Text, i.SubItems[4].Text)));
        });
    }

    [Fact]
    public void EditCogoPointNameDescriptionNorthingElevation()
    {
        Run("tabPointGroups", (form, db) =>
        {
            Select(form, "lvPointGroups", "All Points");
            var points = Find<ListView>(form, "lvCogoPoints");
            foreach (var edit in new[] { ("Name", Text("BM1")), ("Raw Description", Text("BENCH")), ("Northing", Number(12.5m)), ("Elevation", Number(101.25m)) })
            {
                // Row 0 is selected again before each edit, because Edit reads the selected row.
                points.Items[0].Selected = true;
                Edit(points, edit.Item1, edit.Item2);
            }
            var point = db.Objects.OfType<CogoPoint>().Single(p => p.PointNumber == 1);
            Assert.Equal(("BM1", "BENCH", 12.5, 101.25), (point.PointName, point.RawDescription, point.Northing, point.Elevation));
            // Columns 1, 2, 3, 4 and 6 are name, easting, northing, elevation and raw description;
            // coordinates show four decimals and elevation three.
            Assert.Equal(new[] { "BM1", "10.0000", "12.5000", "101.250", "BENCH" }, new[] { 1, 2, 3, 4, 6 }.Select(c => points.Items[0].SubItems[c].Text));
        });
    }

    [Fact]
    public void SurfacesListedByKindWithTheirFaces()
    {
        Run("tabSurfaces", (form, db) =>
        {
            var surfaces = Find<ListView>(form, "lvSurfaces");
            // Rows are read group by group, joining each row's text, group header and subitems 3
            // and 4; for VOL these are 3 and 1, the vertices and the triangle added in Run.
            Assert.Equal(new[] { "EG TIN Surfaces 5 4", "DEM Grid Surfaces 9 4", "GVOL Grid Volume Surfaces 9 4", "VOL TIN Volume Surfaces 3 1" },
                surfaces.Groups.Cast<ListViewGroup>().SelectMany(g => g.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.Text, g.Header, i.SubItems[3].Text, i.SubItems[4].Text))));
            var faces = Find<ListView>(form, "lvTriangles");
            // First face of each: a TIN triangle's corners; a grid cell's corners (elevations
            // 100 + column - row / 2); the volume surfaces' DEM minus EG at their corners.
            Select(form, "lvSurfaces", "EG");
            // After skipping four cells, nine cells give the x, y and z of the three corners of
            // EG's first triangle.
            Assert.Equal(new[] { "-20.0000", "-50.0000", "98.0000", "250.0000", "-50.0000", "99.0000", "120.0000", "50.0000", "102.0000" }, faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(4).Take(9).Select(s => s.Text));
            Select(form, "lvSurfaces", "DEM");
            Assert.Equal(new[] { "0.0000", "50.0000", "99.5000", "50.0000", "50.0000", "100.5000" }, faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(5).Take(6).Select(s => s.Text));
            var eg = Get<TinSurface>(db);
            var dem = Get<GridSurface>(db);
            // The expected values for the volume surfaces are DEM minus EG at the corner,
            // formatted to four decimals like the list.
            Func<double, double, string> difference = (x, y) => (dem.FindElevationAtXY(x, y) - eg.FindElevationAtXY(x, y)).ToString("0.0000");
            Select(form, "lvSurfaces", "GVOL");
            Assert.Equal(new[] { "0.0000", "50.0000", difference(0, 50) }, faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(5).Take(3).Select(s => s.Text));
            Select(form, "lvSurfaces", "VOL");
            Assert.Equal(new[] { "10.0000", "10.0000", difference(10, 10) }, faces.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(4).Take(3).Select(s => s.Text));
        });
    }

    [Fact]
    public void PagesOfTrianglesAndTriangleFilter()
    {
        Run("tabSurfaces", (form, db) =>
        {
            Select(form, "lvSurfaces", "EG");
            var faces = Find<ListView>(form, "lvTriangles");
            var pages = (ToolStripComboBox)Find<ToolStrip>(form, "tsTriangles").Items["cbSurfacePageList"];
            // Four faces at three per page give pages "1 to 3" and "4 to 4".
            Assert.Equal(new[] { "1 to 3 of 4 (4)", "4 to 4 of 4 (4)" }, pages.Items.Cast<string>());
            Assert.Equal(new[] { "1", "2", "3" }, Col(faces, 0));
            Click(form, "tsTriangles", "btnMoveToNextSurfacePage");
            Assert.Equal(new[] { "4" }, Col(faces, 0));
            Click(form, "tsTriangles", "btnMoveToFirstSurfacePage");
            // First and then Last must land on the last page whichever page was shown.
            Click(form, "tsTriangles", "btnMoveToLastSurfacePage");
            Assert.Equal(new[] { "4" }, Col(faces, 0));
            // Previous from the last page goes back to the three-face page.
            Click(form, "tsTriangles", "btnMoveToPreviousSurfacePage");
            Assert.Equal(3, faces.Items.Count);
            // Triangles with every corner between elevations 98 and 102: the first and the last.
            Answer(() => Click(form, "tsTriangles", "btnApplyTriangleFilter"), f =>
            {
                var filter = (TriangleFilterForm)f;
                filter.FilterElevation.Checked = true;
                (filter.MinZ.Value, filter.MaxZ.Value) = (98, 102);
            });
            // With elevations limited to 98 to 102, only faces 1 and 4 are left.
            Assert.Equal(new[] { "1", "4" }, Col(faces, 0));
            Click(form, "tsTriangles", "btnRemoveTriangleFilter");
            Assert.Equal(new[] { "1", "2", "3" }, Col(faces, 0));
        });
    }

    [Fact]
    public void EditSurfaceNameStyleAndLock()
    {
        Run("tabSurfaces", (form, db) =>
        {
            Edit(Select(form, "lvSurfaces", "EG"), "Surface Name", Text("Existing"));
            Edit(Select(form, "lvSurfaces", "Existing"), "Surface Style", Choose("Border"));
            Edit(Select(form, "lvSurfaces", "Existing"), "Locked", Choose("Yes"));
            var tin = Get<TinSurface>(db);
            Assert.Equal(("Existing", "Border", true), (tin.Name, ((SurfaceStyle)tin.StyleId.GetObject(OpenMode.ForRead)).Name, tin.Lock));
            var row = Find<ListView>(form, "lvSurfaces").Items.Cast<ListViewItem>().Single(i => i.Text == "Existing");
            Assert.Equal(("Border", "Yes"), (row.SubItems[2].Text, row.SubItems[5].Text));
        });
    }

    [Fact]
    public void RebuildSurfaceOpensItForWrite()
    {
        Run("tabSurfaces", (form, db) =>
        {
            var tin = Get<TinSurface>(db);
            tin.IsOutOfDate = true;
            var opened = new List<DBObject>();
            // Every object opened for write is recorded, so the rebuild can be shown to have
            // written to the TIN.
            db.ObjectOpenedForModify += (s, e) => opened.Add(e.DBObject);
            Menu(Select(form, "lvSurfaces", "EG"), "Rebuild Surface");
            Assert.False(tin.IsOutOfDate);
            Assert.Contains(tin, opened);
        });
    }

    [Fact]
    public void RaiseOrLowerSurfaceByDistance()
    {
        Run("tabSurfaces", (form, db) =>
        {
            var tin = Get<TinSurface>(db);
            var surfaces = Select(form, "lvSurfaces", "EG");
            // The surface is lowered by 1.5: the corner at 98 becomes 96.5, and the point (120,
            // 50), at 102 on the first triangle, becomes 100.5.
            Answer(() => Menu(surfaces, "Raise or Lower Surface..."), Number(-1.5m));
            var p = tin.GetGeneralProperties();
            Assert.Equal((96.5, 102.5, 100.5), (p.MinimumElevation, p.MaximumElevation, tin.FindElevationAtXY(120, 50)));
            // Subitem 8 of the EG row shows the new minimum elevation to three decimals.
            Assert.Equal("96.500", surfaces.Items.Cast<ListViewItem>().Single(i => i.Text == "EG").SubItems[8].Text);
            // A grid surface is prompted with OK disabled and stays as it is.
            var dem = Get<GridSurface>(db);
            bool canRaise = true;
            // The only answer records whether OK is enabled. With OK disabled, Answer closes the
            // dialog without applying it.
            Answer(() => Menu(Select(form, "lvSurfaces", "DEM"), "Raise or Lower Surface..."), f => canRaise = Find<Button>(f, "btnOk").Enabled);
            Assert.False(canRaise);
            Assert.Equal(99.0, dem.GetGeneralProperties().MinimumElevation);
        });
    }

    [Fact]
    public void PointGroupAndPointMenusSelectAndZoomToThePoints()
    {
        Run("tabPointGroups", (form, db) =>
        {
            var editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            Menu(Select(form, "lvPointGroups", "All Points"), "Select");
            // Select on the group puts both points, numbers 1 and 2, into the editor's implied
            // selection.
            Assert.Equal(new uint[] { 1, 2 }, editor.ImpliedSelection.Select(id => ((CogoPoint)id.GetObject(OpenMode.ForRead)).PointNumber).OrderBy(n => n));
            Menu(Find<ListView>(form, "lvPointGroups"), "Zoom to");
            Assert.Equal(new Point2d(30, 20), editor.CurrentView.CenterPoint);
            var points = Find<ListView>(form, "lvCogoPoints");
            points.Items[0].Selected = true;
            Menu(points, "Zoom to Point(s)");
            // Zooming to P1 centers the view on its coordinates, (10, 10), as listed in the point
            // rows.
            Assert.Equal(new Point2d(10, 10), editor.CurrentView.CenterPoint);
        });
    }
}
