// The Pipe Networks and Sample Line Groups tabs, driven from the main window on the
// sample drawing (with a third, unconnected structure, a cover rule on the pipe and two more sample lines).
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

public class PipeSampleLineTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static ListView L(Form form, string name) => (ListView)form.Controls.Find(name, true).Single();
    static string[] Texts(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    static T Get<T>(Document doc, string name) where T : Autodesk.AutoCAD.DatabaseServices.DBObject
        => doc.Database.Objects.OfType<T>().Single(o => (string)o.GetType().GetProperty("Name").GetValue(o) == name);

    static void With(Action<ProjectExplorerForm, Document> act)
    {
        var doc = Host.SampleDrawing.Create("Pipes.dwg");
        var db = doc.Database;
        var s1 = Get<Structure>(doc, "Structure - (1)");
        s1.PartData.Add(PartContextType.StructRimToSumpHeight, new PartDataField());
        // The pipe gets a part data field with value 0.3 and a distance list of 0.3 and 0.45; the
        // Inner Width edit later picks from these.
        Get<Pipe>(doc, "Pipe - (1)").PartData.Add((PartContextType)401, new PartDataField { Value = 0.3, ValueList = new PartDataList(PartCatalogDataType.Distance, 0.3, 0.45) });
        // Structure 3 takes its network, part type, surface and styles from structure 1 but is
        // joined to no pipe, so no path can reach it.
        db.Add(new Structure { Name = "Structure - (3)", NetworkId = s1.NetworkId, PartType = s1.PartType, Location = new Autodesk.AutoCAD.Geometry.Point3d(50, 20, 100), RefSurfaceId = s1.RefSurfaceId, StyleId = s1.StyleId, RuleSetStyleId = s1.RuleSetStyleId });
        var rule = new NetworkRule { Name = "Cover" };
        db.Add(rule);
        // The Minimum Cover parameter of 2 on a rule added to the pipe's rule set is what the
        // cover warning in the pipe tooltip is measured against.
        rule.ParamsDouble.Add(new Autodesk.Civil.Runtime.ParamDouble { DisplayName = "Minimum Cover", Value = 2 });
        ((PipeRuleSetStyle)db.GetObject(Get<Pipe>(doc, "Pipe - (1)").RuleSetStyleId)).AddRule(rule.ObjectId);
        var line = Get<SampleLine>(doc, "0+050.00");
        db.Add(new SampleLineStyle { Name = "Major" });
        foreach (var station in new[] { 75.0, 100.0 })
        {
            // The name is built from the station, so 75 gives "0+075.00" and 100 gives "0+100.00",
            // sorting after the drawing's "0+050.00".
            var extra = new SampleLine { Name = "0+" + station.ToString("000") + ".00", GroupId = line.GroupId, Number = (int)station, Station = station, StyleId = line.StyleId };
            db.Add(extra);
            var section = new Section { Name = "EG", SampleLineId = extra.ObjectId };
            db.Add(section);
            // Each extra section gets two points at offsets -20 and 20; for station 75 they sit at
            // elevations 100.75 and 101.75.
            section.SectionPoints.Add(-20, 100 + station / 100);
            section.SectionPoints.Add(20, 101 + station / 100);
        }
        AcadApp.DocumentManager.Activate(doc);
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        // A fixed window size makes the list layouts and preview sizes the same on every run.
        form.Bounds = new System.Drawing.Rectangle(0, 0, 1270, 1000);
        form.UpdatePreviewSizes();
        foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
        // The editor reports it is idle once before the test acts, as it does between commands.
        doc.Editor.RaiseEnteringQuiescentState();
        try { act(form, doc); }
        finally
        {
            // The dialog hook is cleared before closing, so dialogs raised while closing are not
            // answered by a leftover handler.
            AcadApp.BeforeShowModalDialog = null;
            form.Close();
            AcadApp.DocumentManager.Close(doc);
        }
    }

    /// <summary>
    /// The sample line name is read from the column titled "Sample Line", found by its header, so
    /// the result does not depend on which column comes first.
    /// </summary>
    static string[] Names(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[list.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Sample Line").Index].Text).ToArray();

    static void Select(ListView list, string text) => list.Items.Cast<ListViewItem>().Single(i => i.Text == text).Selected = true;

    static void Tab(Form form, string name)
    {
        // The page's parent TabControl is switched, as clicking the tab would do.
        var tab = (TabPage)form.Controls.Find(name, true).Single();
        ((TabControl)tab.Parent).SelectedTab = tab;
    }

    static void OpenNetwork(ProjectExplorerForm form)
    {
        Tab(form, "tabPipeNetworks");
        Select(L(form, "lvPipeNetworks"), "Network - (1)");
    }

    // A double click on the cell of the named column of the selected row: the pointer is put over the
    // cell (the editors hit-test the pointer), fill sets the dialog's controls, and its OK button is pressed
    // (the dialog is closed when OK is disabled).
    static void EditCell(ProjectExplorerForm form, ListView list, string column, Action<Form> fill)
    {
        // With every column 8 px wide, all columns fit on screen. DoEvents lets the list lay
        // itself out before the row bounds are read.
        foreach (ColumnHeader c in list.Columns) c.Width = 8;
        System.Windows.Forms.Application.DoEvents();
        var r = list.SelectedItems[0].Bounds;
        // DisplayIndex is used because it gives the on-screen position, which can differ from the
        // column index. The cell at display position 3 spans 24 to 31 px, and +4 aims at its
        // middle, 28.
        int x = 8 * list.Columns.Cast<ColumnHeader>().Single(c => c.Text == column).DisplayIndex + 4;
        Cursor.Position = list.PointToScreen(new System.Drawing.Point(r.X + x, r.Y + r.Height / 2));
        // The dialog is filled once Shown fires, after it is on screen inside its modal loop. OK
        // is pressed, or the dialog is closed when OK is disabled, so the call that opened it
        // returns.
        AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) => { fill(f); var ok = F<Button>(f, "btnOk"); if (ok.Enabled) ok.PerformClick(); else f.Close(); };
        // The protected OnDoubleClick is called through reflection to raise the list's DoubleClick
        // event at the pointer position set above.
        typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(list, new object[] { EventArgs.Empty });
        AcadApp.BeforeShowModalDialog = null;
    }

    static void Set(Form f, string control, object value)
    {
        var c = F<Control>(f, control);
        // A NumericUpDown takes the value as a decimal. A ComboBox selects the item whose text
        // matches exactly; with no match, FindStringExact gives -1 and the selection is cleared.
        // Any other control gets its Text set.
        if (c is NumericUpDown n) n.Value = Convert.ToDecimal(value); else if (c is ComboBox b) b.SelectedIndex = b.FindStringExact((string)value); else c.Text = (string)value;
    }

    static ToolStripMenuItem MenuItem(ProjectExplorerForm form, string menuName, ListView list, string text)
    {
        var menu = F<ContextMenuStrip>(form, menuName);
        // The list is put in the menu's Tag, and then Opening is raised through reflection, before
        // the entry is looked up by its text.
        menu.Tag = list;
        typeof(ToolStripDropDown).GetMethod("OnOpening", Any).Invoke(menu, new object[] { new CancelEventArgs() });
        return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
    }

    // The network view drawn into a bitmap, as its Copy does.
    static System.Drawing.Bitmap View(ProjectExplorerForm form)
    {
        // Mono stretches the view's status strip over the panel; it is given its designed height.
        var strip = F<StatusStrip>(form, "bottomStatusStrip");
        strip.AutoSize = false;
        strip.Height = 25;
        // Redraw is given the form's current ActiveIds and true; the picture box then holds the
        // drawn view.
        form.GetType().GetMethod("Redraw", Any).Invoke(form, new object[] { F<int[]>(form, "ActiveIds"), true });
        return (System.Drawing.Bitmap)((PictureBox)form.Controls.Find("pBoxNetworkView", true).Single()).Image;
    }

    /// <summary>
    /// Clicks the dropdown entry with exactly this text, and throws if none or several match.
    /// </summary>
    static void Pick(ToolStripDropDownItem dropDown, string text) => dropDown.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text).PerformClick();

    [Fact]
    public void NetworkListsPartsDrawsProfileIsolatesSwapsAndRenames()
    {
        With((form, doc) =>
        {
            OpenNetwork(form);
            Assert.Equal(new[] { "Network - (1)" }, Texts(L(form, "lvPipeNetworks")));
            Assert.Equal(new[] { "Structure - (1)", "Structure - (2)", "Structure - (3)" }, Texts(L(form, "lvStructures")).OrderBy(t => t));
            var pipes = L(form, "lvPipes");
            Assert.Equal(new[] { "Pipe - (1)" }, Texts(pipes));
            // The pipe's cover is about 1.6 m on the TIN, under the rule's 2 m.
            Assert.Contains("Minimum pipe cover of 2", pipes.Items[0].ToolTipText);

            var start = F<ToolStripDropDownItem>(form, "FirstDropDown");
            var end = F<ToolStripDropDownItem>(form, "SecondDropDown");
            // Picking the two structures as start and end gives the path whose length and outline
            // the next checks read.
            Pick(start, "Structure - (1)");
            Pick(end, "Structure - (2)");
            // The path is the 60 m pipe between the two structures.
            Assert.Equal(60.0, F<double>(form, "minHeight"), 6);
            Assert.Equal("Distance: " + 60.0.ToString(F<string>(form, "numberFormat"), System.Globalization.CultureInfo.InvariantCulture), F<ToolStripItem>(form, "distanceLabel").Text);
            var pipe = Get<Pipe>(doc, "Pipe - (1)");
            Assert.Contains(pipe.ObjectId, F<System.Collections.Generic.Dictionary<ObjectId, System.Collections.Generic.List<Autodesk.AutoCAD.Geometry.Point2d[]>>>(form, "objectOutlines").Keys);
            // The view's lowest Y is the sump of structure 2.
            Assert.Equal(Get<Structure>(doc, "Structure - (2)").SumpElevation, F<double>(form, "minY"), 6);

            // The TICKS toggle marks the ground samples: the drawn view changes with it.
            var ticks = F<ToolStripButton>(form, "btnNvShowTicks");
            ticks.Checked = true;
            var on = View(form);
            ticks.Checked = false;
            var off = View(form);
            // Each index maps to a pixel, so for a 100 px wide bitmap, i = 250 gives (50, 2). At
            // least one pixel must differ between the two drawings.
            Assert.Contains(Enumerable.Range(0, on.Width * on.Height), i => on.GetPixel(i % on.Width, i / on.Width) != off.GetPixel(i % on.Width, i / on.Width));

            // Structure 3 is on no pipe: no path, and the view says so.
            Pick(end, "Structure - (3)");
            // A negative minHeight is how the form marks a missing path.
            Assert.True(F<double>(form, "minHeight") < 0);
            Assert.StartsWith("Distance: 0.", F<ToolStripItem>(form, "distanceLabel").Text);

            pipes.Items[0].Selected = true;
            // Isolating the selected pipe moves the end pick back to structure 2, and the 60 m
            // path returns.
            MenuItem(form, "CorridorMenu", pipes, "Isolate on Network View...").PerformClick();
            Assert.Equal("Structure - (2)", end.Text);
            Assert.Equal(Get<Structure>(doc, "Structure - (2)").ObjectId, end.Tag);
            Assert.Equal(60.0, F<double>(form, "minHeight"), 6);

            MenuItem(form, "CorridorMenu", pipes, "Swap Part...").PerformClick();
            // Swap Part hands the work to the host as a command, which is checked by its text.
            Assert.Contains(doc.SentCommands, c => c.Contains("_AeccSwapNetworkPart"));

            var nets = L(form, "lvPipeNetworks");
            // The network is renamed through the cell of its first column; the drawing and the
            // list must both show the new name.
            EditCell(form, nets, nets.Columns[0].Text, f => Set(f, "tbValue", "Storm"));
            Assert.Equal("Storm", Get<Network>(doc, "Storm").Name);
            Assert.Equal(new[] { "Storm" }, Texts(nets));

            // The pipe list is hidden while only structures show; a pipe erased meanwhile is gone when it comes back.
            Select(nets, "Storm");
            pipes.Items[0].Selected = true;
            var mode = F<ToolStripComboBox>(form, "cbFilterPipesAndStructures");
            // Filter entry 3 hides the pipe list. The pipe is erased while the list is hidden, and
            // entry 4 shows pipes again.
            mode.SelectedIndex = 3;
            pipe.Erase();
            mode.SelectedIndex = 4;
            Assert.Empty(pipes.Items);
        });
    }

    [Fact]
    public void EditsStructureAndPipeValues()
    {
        With((form, doc) =>
        {
            OpenNetwork(form);
            var s1 = Get<Structure>(doc, "Structure - (1)");
            var structures = L(form, "lvStructures");
            Select(structures, "Structure - (1)");
            EditCell(form, structures, "Surface Adjustment Value", f => Set(f, "nmValue", 0.25));
            Assert.Equal(0.25, s1.SurfaceAdjustmentValue);
            // The rim follows the adjustment: surface elevation at the insertion point plus 0.25.
            Assert.Equal(s1.SurfaceElevationAtInsertionPoint + 0.25, s1.RimElevation, 9);

            // Controlled by depth, the sump depth is editable; the control choices are Depth and Elevation.
            Select(structures, "Structure - (1)");
            EditCell(form, structures, "Sump Depth", f => Set(f, "nmValue", 0.8));
            Assert.Equal(0.8, s1.SumpDepth, 9);
            string[] choices = null;
            Select(structures, "Structure - (1)");
            // The combo's item texts are read before the choice is made, so the offered choices
            // can be checked separately from the result.
            EditCell(form, structures, "Control Sump By", f => { var box = F<ComboBox>(f, "cbValue"); choices = box.Items.Cast<object>().Select(box.GetItemText).ToArray(); Set(f, "cbValue", "Elevation"); });
            Assert.Equal(new[] { "Depth", "Elevation" }, choices);
            Assert.Equal(StructureControlSumpType.ByElevation, s1.ControlSumpBy);

            var pipe = Get<Pipe>(doc, "Pipe - (1)");
            var pipes = L(form, "lvPipes");
            string Cell(string column) => pipes.Items[0].SubItems[pipes.Columns.Cast<ColumnHeader>().Single(c => c.Text == column).Index].Text;
            // The pipe runs east.
            Assert.Equal("270°00'0.000\"", Cell("Start Direction"));
            // The inner diameter picked from the catalog shows in its column.
            pipes.Items[0].Selected = true;
            // The index is chosen instead of text; index 1 of the 0.3/0.45 list is 0.45.
            EditCell(form, pipes, "Inner Width", f => F<ComboBox>(f, "cbValue").SelectedIndex = 1);
            Assert.StartsWith("0.45", Cell("Inner Width"));
            pipes.Items[0].Selected = true;
            // Slope -2 % holding the end: the start rises to 1.2 m above the end.
            EditCell(form, pipes, "Slope", f => Set(f, "nmSlopeValue", -2));
            Assert.Equal(-0.02, pipe.Slope, 9);
            Assert.Equal(97.0, pipe.EndPoint.Z, 9);
            pipes.Items[0].Selected = true;
            EditCell(form, pipes, "End Invert Elevation", f => Set(f, "nmEndElevation", 96.5));
            // The stored end Z is 0.15 above the invert typed in (96.5 gives 96.65), and the start
            // stays at 98.2, so the end is the one that moves.
            Assert.Equal(96.65, pipe.EndPoint.Z, 9);
            Assert.Equal(98.2, pipe.StartPoint.Z, 9);

            pipes.Items[0].Selected = true;
            EditCell(form, pipes, "Junction Loss", f => Set(f, "nmValue", 0.1));
            Assert.Equal(0.1, pipe.JunctionLoss, 9);

            pipes.Items[0].Selected = true;
            var s3 = Get<Structure>(doc, "Structure - (3)");
            EditCell(form, pipes, "End Structure", f => Set(f, "cbValue", "Structure - (3)"));
            Assert.Equal(s3.ObjectId, pipe.EndStructureId);

            // A vertical drop pipe has no plan length: its slope dialog opens and its end invert is edited.
            doc.Database.Add(new Pipe { Name = "Drop", NetworkId = pipe.NetworkId, StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(50, 20, 99), EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(50, 20, 97), InnerDiameterOrWidth = 0.3, InnerHeight = 0.3, RefSurfaceId = pipe.RefSurfaceId, StyleId = pipe.StyleId, RuleSetStyleId = pipe.RuleSetStyleId });
            // Deselecting the network and opening it again reloads the lists, so the newly added
            // Drop pipe appears in them.
            L(form, "lvPipeNetworks").Items[0].Selected = false;
            OpenNetwork(form);
            Select(pipes, "Drop");
            EditCell(form, pipes, "End Invert Elevation", f => Set(f, "nmEndElevation", 96.0));
            // As for Pipe - (1), the stored Z is 0.15 above the invert entered: 96.0 gives 96.15.
            Assert.Equal(96.15, Get<Pipe>(doc, "Drop").EndPoint.Z, 9);
        });
    }

    [Fact]
    public void SampleLinesSectionViewStepsAndEdits()
    {
        With((form, doc) =>
        {
            Tab(form, "tabSampleLines");
            Assert.Equal(new[] { "SL Collection - 1" }, Texts(L(form, "lvSampleLineGroups")));
            Select(L(form, "lvSampleLineGroups"), "SL Collection - 1");
            var lines = L(form, "lvSampleLines");
            Assert.Equal(new[] { "0+050.00", "0+075.00", "0+100.00" }, Names(lines));
            // The offsets of the sections run from -20 to 20.
            Assert.Equal(-20.0, F<double>(form, "dataMin"));
            Assert.Equal(20.0, F<double>(form, "dataMax"));

            F<ToolStripItem>(form, "btnSvMoveToStartStation").PerformClick();
            Assert.Equal("0+050.00", Names(lines)[lines.SelectedIndices[0]]);
            // The drawing's own sample line has three section points, while each added line has
            // the two given above.
            Assert.Equal(3, L(form, "lvSampleLinePoints").Items.Count);
            // The section view's datum is the ground at the alignment.
            Assert.Equal(Get<TinSurface>(doc, "EG").FindElevationAtXY(50, 0), F<double>(form, "sampleStep"), 9);
            F<ToolStripItem>(form, "btnSvMoveToNextStation").PerformClick();
            Assert.Equal("0+075.00", Names(lines)[lines.SelectedIndices[0]]);
            Assert.Equal(2, L(form, "lvSampleLinePoints").Items.Count);
            // This section rises to the right (100.75 at -20, 101.75 at 20), and is drawn so: its white line lies higher right of the
            // origin (the offsets, negated when read, are mirrored back when drawn).
            var buffer = F<int[]>(form, "MediumBuffer");
            // DrawProfile is called directly with the form's own buffer, sample count and step, so
            // the preview image is drawn fresh.
            form.GetType().GetMethod("DrawProfile", Any).Invoke(form, new object[] { buffer, F<int>(form, "sampleCount"), F<double>(form, "sampleStep"), true });
            var image = (System.Drawing.Bitmap)F<PictureBox>(form, "MediumPreview").Image;
            // An ARGB value of -1 is opaque white, so these are the pixels of the drawn ground
            // line.
            var white = (from x in Enumerable.Range(0, image.Width) from y in Enumerable.Range(0, image.Height) where image.GetPixel(x, y).ToArgb() == -1 select new { x, y }).ToList();
            // buffer[0] is taken as the x of the origin. Screen y grows downward, so a larger
            // average y on the left means the line lies lower there.
            Assert.True(white.Where(p => p.x < buffer[0]).Average(p => p.y) > white.Where(p => p.x > buffer[0]).Average(p => p.y));
            F<ToolStripItem>(form, "btnSvMoveToEndStation").PerformClick();
            Assert.Equal("0+100.00", Names(lines)[lines.SelectedIndices[0]]);

            EditCell(form, lines, "Sample Line", f => Set(f, "tbValue", "Last"));
            Assert.Equal("Last", Get<SampleLine>(doc, "Last").Name);
            // The row is found again by its new name, because the list may have been rebuilt by
            // the rename.
            lines.Items[Array.IndexOf(Names(lines), "Last")].Selected = true;
            EditCell(form, lines, "Object Style", f => Set(f, "cbValue", "Major"));
            Assert.Equal("Major", Get<SampleLine>(doc, "Last").StyleName);
        });
    }
}
