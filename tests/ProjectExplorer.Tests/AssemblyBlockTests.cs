// The Assemblies and AutoCAD Blocks tabs on the sample drawing, driven from the window.
using System;
using System.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Xunit;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;

/// <summary>
/// Each test opens the sample drawing through Run and shows the explorer window on one tab. It then
/// drives the window as a user would: it selects list rows, calls the window's private handlers by
/// reflection and answers the modal dialogs they open through Answer. Afterwards it checks both the
/// drawing objects and the rows the lists show.
/// </summary>
public class AssemblyBlockTests
{
    /// <summary>
    /// Searches the whole control tree below c. Single throws when no control, or more than one,
    /// carries the name, so a renamed or duplicated control fails the test right here.
    /// </summary>
    static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();
    /// <summary>
    /// Flattens each row into its subitem texts joined by "|", with the item text first, so an
    /// empty cell shows as "||", as in "Width|3.5000||Input".
    /// </summary>
    static string[] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
    /// <summary>
    /// Finds a private instance method by name. A missing name makes Invoke run on null and throw,
    /// and an overloaded name makes GetMethod throw AmbiguousMatchException.
    /// </summary>
    static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    /// <summary>
    /// Reads a private field, which is how the tests reach the window's internal state such as its
    /// picture polylines, context menus and option objects.
    /// </summary>
    static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    /// <summary>
    /// Name is read through dynamic binding, so T needs no static Name property. Single throws when
    /// the name is missing or shared by several objects of that type.
    /// </summary>
    static T Get<T>(Document doc, string name) => doc.Database.Objects.OfType<T>().Single(o => ((dynamic)o).Name == name);

    /// <summary>
    /// Clearing first leaves exactly one selected row, which SelectedItems[0] in the callers relies
    /// on. The match is on the first column only, and First throws when no row has that text.
    /// </summary>
    static void Select(ListView list, string text)
    {
        list.SelectedItems.Clear();
        list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
    }

    // Answers the next modal dialogs: fill sets the dialog's field, then OK is clicked.
    static void Answer(Action<Form> fill) => Acad.BeforeShowModalDialog = f => f.Shown += (s, e) =>
    {
        // Filling waits for Shown so the dialog's controls exist and hold their loaded values. The
        // hook stays in place for every later modal dialog until another Answer replaces it or Run
        // clears it.
        fill(f);
        Find<Button>(f, "btnOk").PerformClick();
    };

    // Double-click on a cell: the window finds the column under the mouse pointer. The window sits at
    // (0, 0) (see Run) and the columns are narrowed, so the cell is on the screen and in the list.
    static void DoubleClickCell(ProjectExplorerForm form, ListView list, string row, int column, string handler)
    {
        Select(list, row);
        // At 40 pixels a column, column 7 starts about 280 pixels in, well inside the
        // 1270-pixel-wide window.
        foreach (ColumnHeader c in list.Columns) c.Width = 40;
        // Bounds are in the list's client coordinates, hence the PointToScreen conversion below.
        var cell = list.SelectedItems[0].SubItems[column].Bounds;
        // The point sits 3 pixels right of the cell's left edge and halfway down, so it lies
        // inside the cell and not on a column border.
        Cursor.Position = list.PointToScreen(new System.Drawing.Point(cell.Left + 3, cell.Top + cell.Height / 2));
        // The handler is called directly with the list as sender and empty arguments, so only the
        // cursor position tells it which cell was hit.
        Call(form, handler, list, EventArgs.Empty);
    }

    /// <summary>
    /// Builds a fresh copy of the sample drawing and lets build change it before the window exists.
    /// It then opens the window on the given tab and runs job. The finally block tears everything
    /// down even when an assertion in job throws.
    /// </summary>
    static void Run(string tab, Action<Document> build, Action<ProjectExplorerForm, Document> job)
    {
        var doc = Host.SampleDrawing.Create("Tabs14.dwg");
        // build may be null when the test needs the sample drawing unchanged.
        build?.Invoke(doc);
        Acad.DocumentManager.Activate(doc);
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        // A fixed origin and size keep the screen coordinates in DoubleClickCell predictable. The
        // preview sizes are then recalculated from these bounds.
        form.Bounds = new System.Drawing.Rectangle(0, 0, 1270, 1000);
        form.UpdatePreviewSizes();
        try
        {
            doc.Editor.RaiseEnteringQuiescentState();
            // The tab is chosen by a TabPage found by name, so a wrong tab name fails in Find
            // instead of leaving the default tab shown.
            Find<TabControl>(form, "tabControlExplorer").SelectedTab = Find<TabPage>(form, tab);
            job(form, doc);
        }
        finally
        {
            // Clearing the hook first stops a later test's dialogs from being answered by this
            // test's callback.
            Acad.BeforeShowModalDialog = null;
            form.Close();
            // OpenForms is copied with ToList because closing a form removes it from that
            // collection during the loop.
            foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
            Acad.DocumentManager.Close(doc);
        }
    }

    // Opens the assembly's subassembly and returns the parameter list.
    static ListView OpenLane(ProjectExplorerForm form)
    {
        // Selecting the assembly fills the subassembly list, and selecting the lane there fills
        // the parameter list returned below.
        Select(Find<ListView>(form, "lvAssemblies"), "Road Assembly");
        Select(Find<ListView>(form, "lvSubAssemblies"), "Lane (Right)");
        return Find<ListView>(form, "lvSubAssemblyParams");
    }

    [Fact]
    public void AssemblyTreePictureAndParameters()
    {
        Run("tabAssemblies", null, (form, doc) =>
        {
            // Only the item text and the next three cells of the first row are compared.
            Assert.Equal("Road Assembly|1|All Codes|Basic", string.Join("|", Rows(Find<ListView>(form, "lvAssemblies"))[0].Split('|').Take(4)));
            var parameters = OpenLane(form);
            // The list holds "Baseline" and "(1)" ahead of the lane, so the lane's second cell is
            // read from index 2.
            Assert.Equal(new[] { "Baseline", "(1)", "Lane (Right)" }, Find<ListView>(form, "lvSubAssemblies").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("LaneSuperelevationAOR", Find<ListView>(form, "lvSubAssemblies").Items[2].SubItems[1].Text);
            // The picture holds the lane's one link, from (0, 0) to (3.5, -0.07).
            var link = ((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ObjectId, Point2dCollection[]>>)Field(form, "assemblyPolylines")).Single().Value.Single();
            Assert.Equal(new[] { new Point2d(0, 0), new Point2d(3.5, -0.07) }, link.Cast<Point2d>());
            Assert.Equal(new[] { "Top Link Code|Top||Input", "Side|Right||Input", "Width|3.5000||Input", "Use Superelevation|False||Input" }, Rows(parameters));
        });
    }

    [Fact]
    public void EditNumberTextAndChoiceRebuildsAutomaticCorridors()
    {
        // Declared outside the lambdas so the setup can create it and the final assertion can
        // still read it.
        Corridor manual = null;
        Run("tabAssemblies", doc =>
        {
            var auto = Get<Corridor>(doc, "Corridor - (1)");
            // Both corridors are out of date and the manual one also uses Road Assembly, but only
            // this one is set to rebuild automatically. The last two assertions check that the
            // edits cleared this flag and left the manual corridor stale.
            auto.RebuildAutomatic = true;
            auto.IsOutOfDate = true;
            manual = new Corridor { Name = "Manual", IsOutOfDate = true };
            doc.Database.Add(manual);
            manual.Baselines.Add(new Baseline { Name = "B" }).BaselineRegions.Add(new BaselineRegion { Name = "R", AssemblyId = Get<Assembly>(doc, "Road Assembly").ObjectId });
        }, (form, doc) =>
        {
            var parameters = OpenLane(form);
            // One callback serves all three dialog kinds by testing the form's type, since each
            // edited parameter opens a different editor.
            Answer(f =>
            {
                if (f is NumericValueDialog) Find<NumericUpDown>(f, "nmValue").Value = 4.25m;
                if (f is TextValueDialog) Find<TextBox>(f, "tbValue").Text = "Crown";
                // Choosing value 1 turns Side from Right into Left and stores 1 in the lane's
                // first long parameter.
                if (f is EditEnumForm) Find<ComboBox>(f, "cbValue").SelectedValue = 1;
            });
            // Side is edited last, so it is the row expected to be selected again after the list
            // is refilled.
            foreach (var name in new[] { "Width", "Top Link Code", "Side" })
            {
                Select(parameters, name);
                Call(form, "EditCategoryOnClick", parameters, EventArgs.Empty);
            }
            var lane = Get<Subassembly>(doc, "Lane (Right)");
            // 4.25 is shown with four decimals as "4.2500" in the refilled rows.
            Assert.Equal(4.25, lane.ParamsDouble[0].Value);
            Assert.Equal("Crown", lane.ParamsString[0].Value);
            Assert.Equal(1, lane.ParamsLong[0].Value);
            // The list is refilled from the drawing, the edited row selected again.
            Assert.Equal("Side", parameters.SelectedItems[0].Text);
            Assert.Equal(new[] { "Top Link Code|Crown||Input", "Side|Left||Input", "Width|4.2500||Input", "Use Superelevation|False||Input" }, Rows(parameters));
            Assert.False(Get<Corridor>(doc, "Corridor - (1)").IsOutOfDate);
            Assert.True(manual.IsOutOfDate);
        });
    }

    [Fact]
    public void LinkCodesPickedInCodeSetStyleAreWrittenBack()
    {
        // Adding a "Datum" link code to the assembly's code set style gives the picker dialog a
        // "Datum" entry to tick.
        Run("tabAssemblies", doc => Get<CodeSetStyle>(doc, "All Codes").Add(SubassemblySubentityStyleType.LinkType, new CodeSetStyleItem { Code = "Datum", Description = "Datum" }), (form, doc) =>
        {
            var parameters = OpenLane(form);
            Select(parameters, "Top Link Code");
            // The row is both selected and focused before the right-click reaches the mouse-down
            // handler.
            var row = parameters.FocusedItem = parameters.SelectedItems[0];
            // The right-button click, 2 pixels inside the row's corner, goes straight to the
            // private handler. The menu then read from gridContextThree is the one whose item the
            // test clicks.
            Call(form, "HandleSummaryMouseDown", parameters, new MouseEventArgs(MouseButtons.Right, 1, row.Bounds.X + 2, row.Bounds.Y + 2, 0));
            var menu = (ContextMenuStrip)Field(form, "gridContextThree");
            Answer(f => Find<ListView>(f, "lvLinkCodes").Items.Cast<ListViewItem>().Single(i => i.Text == "Datum").Checked = true);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Select Link Codes from Code Set Style...").PerformClick();
            menu.Close();
            // The ticked codes are written back as one comma-separated string, with "Top" ahead of
            // "Datum".
            Assert.Equal("Top, Datum", Get<Subassembly>(doc, "Lane (Right)").ParamsString[0].Value);
        });
    }

    [Fact]
    public void RenameAssemblyAndSubassembly()
    {
        Run("tabAssemblies", null, (form, doc) =>
        {
            Answer(f => Find<TextBox>(f, "tbValue").Text = "Main Road");
            // Column 0 is the name cell, and the dialog it opens is answered with "Main Road".
            DoubleClickCell(form, Find<ListView>(form, "lvAssemblies"), "Road Assembly", 0, "ProcessAssemblyListEdit");
            Assert.Equal("Main Road", Find<ListView>(form, "lvAssemblies").Items[0].Text);
            // The row now reads "Main Road", so the assembly is selected by that text before its
            // subassembly list is used.
            Select(Find<ListView>(form, "lvAssemblies"), "Main Road");
            Answer(f => Find<TextBox>(f, "tbValue").Text = "Lane R");
            DoubleClickCell(form, Find<ListView>(form, "lvSubAssemblies"), "Lane (Right)", 0, "ProcessItemListEdit");
            Assert.Equal("Lane R", Get<Subassembly>(doc, "Lane R").Name);
            Assert.Contains("Lane R", Find<ListView>(form, "lvSubAssemblies").Items.Cast<ListViewItem>().Select(i => i.Text));
        });
    }

    [Fact]
    public void BlockDefinitionsFollowPreferencesWithReferencesAndAttributes()
    {
        Run("tabBlocks", doc =>
        {
            // SPARE is defined but never placed, while the anonymous *U2 gets one reference in
            // model space. Together with MANHOLE_TAG from the sample drawing, they cover each case
            // the two preference flags filter.
            var table = (BlockTable)doc.Database.GetObject(doc.Database.BlockTableId);
            table.Add(new BlockTableRecord { Name = "SPARE" });
            var anonymous = new BlockTableRecord { Name = "*U2" };
            table.Add(anonymous);
            ((BlockTableRecord)doc.Database.GetObject(table[BlockTableRecord.ModelSpace])).AppendEntity(new BlockReference(Point3d.Origin, anonymous.ObjectId));
        }, (form, doc) =>
        {
            var blocks = Find<ListView>(form, "lvBlockTableRecords");
            // dynamic lets the test set the preference flags without naming the options type.
            dynamic preferences = Field(form, "preferenceOptions");
            string[] Listed(bool ignoreUnreferenced, bool ignoreAnonymous)
            {
                preferences.IgnoreUnreferencedBlocks = ignoreUnreferenced;
                preferences.IgnoreAnonymousBlocks = ignoreAnonymous;
                // The view state is reset and the view refreshed after each flag change, so the
                // list reflects the new preferences.
                Call(form, "ResetViewState", false);
                Call(form, "RefreshView", null, "");
                // Names starting "*Model" or "*Paper" are dropped and the rest sorted, so the
                // comparison depends neither on those entries nor on list order.
                return blocks.Items.Cast<ListViewItem>().Select(i => i.Text).Where(n => !n.StartsWith("*Model") && !n.StartsWith("*Paper")).OrderBy(n => n).ToArray();
            }
            // Ignoring unreferenced blocks removes SPARE, ignoring anonymous ones removes *U2, and
            // both flags together leave only MANHOLE_TAG.
            Assert.Equal(new[] { "*U2", "MANHOLE_TAG", "SPARE" }, Listed(false, false));
            Assert.Equal(new[] { "*U2", "MANHOLE_TAG" }, Listed(true, false));
            Assert.Equal(new[] { "MANHOLE_TAG", "SPARE" }, Listed(false, true));
            Assert.Equal(new[] { "MANHOLE_TAG" }, Listed(true, true));
            Assert.StartsWith("MANHOLE_TAG|1|No|Yes|No|Yes", Rows(blocks).Single(r => r.StartsWith("MANHOLE_TAG")));
            // A multiline attribute shows its text in the multiline column.
            doc.Database.Objects.OfType<BlockReference>().Single(r => r.Name == "MANHOLE_TAG").AttributeCollection.AppendAttribute(
                new AttributeReference { Tag = "NOTE", TextString = "Deep", IsMTextAttribute = true, MTextAttribute = new MText { Contents = "Deep" } });
            Select(blocks, "MANHOLE_TAG");
            // Selecting the definition fills the reference list, and selecting its reference fills
            // the attribute list read below.
            Select(Find<ListView>(form, "lvBlockReferences"), "MANHOLE_TAG");
            Assert.StartsWith("MANHOLE_TAG|20.0000|-15.0000|0.000|1.0000|1.0000|1.0000|", Rows(Find<ListView>(form, "lvBlockReferences")).Single());
            // Sorting puts ID before NOTE whatever order the list uses. ID's empty third cell
            // marks it as single-line, while NOTE repeats "Deep" in the multiline column.
            var attributes = Rows(Find<ListView>(form, "lvBlockAttributes")).OrderBy(r => r).ToArray();
            Assert.StartsWith("ID|MH-1||No|No", attributes[0]);
            Assert.StartsWith("NOTE|Deep|Deep|Yes|No", attributes[1]);
        });
    }

    [Fact]
    public void MoveScaleAndRotateReferenceThenEditAttribute()
    {
        Run("tabBlocks", null, (form, doc) =>
        {
            Select(Find<ListView>(form, "lvBlockTableRecords"), "MANHOLE_TAG");
            var references = Find<ListView>(form, "lvBlockReferences");
            var reference = doc.Database.Objects.OfType<BlockReference>().Single(r => r.Name == "MANHOLE_TAG");
            ((dynamic)Field(form, "displayOptions")).AzimuthFormat = 4; // angles in plain degrees
            // next is captured by the dialog callback, so setting it before each double-click
            // gives every edit its own value through one Answer.
            decimal next = 0;
            Answer(f => Find<NumericUpDown>(f, "nmValue").Value = next);
            // Each pair is a column index and a new value. Column 1 sets X to 25, column 4 the X
            // scale to 2, and column 7 the rotation to 90 degrees, which the drawing stores as π/2
            // radians.
            foreach (var edit in new[] { (1, 25m), (4, 2m), (7, 90m) })
            {
                next = edit.Item2;
                DoubleClickCell(form, references, "MANHOLE_TAG", edit.Item1, "OnPrimaryListEdit");
            }
            // Only X changed; Y stays -15, as the refreshed row also shows.
            Assert.Equal(new Point3d(25, -15, 0), reference.Position);
            Assert.Equal(2, reference.ScaleFactors.X);
            Assert.Equal(Math.PI / 2, reference.Rotation, 9);
            Assert.StartsWith("MANHOLE_TAG|25.0000|-15.0000|0.000|2.0000|1.0000|1.0000|", Rows(references).Single());

            // The reference is selected again so the attribute list shows its attributes before
            // the value edit.
            Select(references, "MANHOLE_TAG");
            var attributes = Find<ListView>(form, "lvBlockAttributes");
            Select(attributes, "ID");
            Answer(f => Find<TextBox>(f, "tbValue").Text = "MH-7");
            Call(form, "EditValueOnClick", attributes, EventArgs.Empty);
            // Single requires the drawing to hold exactly one attribute reference, which must now
            // carry the new text.
            Assert.Equal("MH-7", doc.Database.Objects.OfType<AttributeReference>().Single().TextString);
            Assert.StartsWith("ID|MH-7|", Rows(attributes).Single());
        });
    }
}
