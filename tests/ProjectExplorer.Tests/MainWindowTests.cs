// The main window opens on a stand-in drawing behind the licence check and follows
// document switches.
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Xunit;

/// <summary>
/// Each test activates drawings built in memory, opens the window through the licence path, and
/// checks tab captions and the alignment list. The finally block closes the window and the test's
/// drawings.
/// </summary>
public class MainWindowTests
{
    // One object of each category; the first drawing has one alignment, the second two.
    static Document Drawing(string name, int alignments)
    {
        var db = new Database();
        var site = new Site { Name = "Site 1" };
        db.Add(site);
        // With alignments of 0 the loop never runs, so the sample line group below gets
        // ObjectId.Null.
        var first = ObjectId.Null;
        for (int i = 1; i <= alignments; i++)
        {
            var alignment = new Alignment { Name = "Road " + i, SiteId = site.ObjectId };
            // Alignment i is a 100-unit horizontal line at y = 10 * i, so alignment 2 runs from
            // (0,20) to (100,20).
            alignment.AddLine(new Point2d(0, 10 * i), new Point2d(100, 10 * i));
            db.Add(alignment);
            if (i == 1) first = alignment.ObjectId;
        }
        // The sample line group is tied only to the first alignment, whatever the count.
        db.Add(new SampleLineGroup { Name = "Sections", AlignmentId = first });
        db.Add(new Corridor { Name = "Corridor 1" });
        db.Add(new Assembly { Name = "Assembly 1" });
        db.Add(new PointGroup { Name = "All Points", IncludeAll = true });
        var tin = new TinSurface { Name = "EG" };
        db.Add(tin);
        // A single triangle on three vertices is enough to count as one surface for "Surfaces
        // (1)".
        tin.AddTriangle(tin.AddVertex(new Point3d(0, 0, 1)), tin.AddVertex(new Point3d(10, 0, 2)), tin.AddVertex(new Point3d(0, 10, 3)));
        db.Add(new Network { Name = "Storm" });
        // The block definition and its model-space reference give the "AutoCAD Blocks (1)" count.
        using (var tr = db.TransactionManager.StartTransaction())
        {
            var table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
            var tree = new BlockTableRecord { Name = "Tree" };
            table.Add(tree);
            var model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            model.AppendEntity(new BlockReference(Point3d.Origin, tree.ObjectId));
            tr.Commit();
        }
        return new Document(db, name);
    }

    // The window as LicenseManager shows it once the licence check has passed.
    static ProjectExplorerForm Open()
    {
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        return form;
    }

    /// <summary>
    /// Find searches nested controls. Single throws if the name is missing or occurs twice, so a
    /// renamed tab fails here.
    /// </summary>
    static string Tab(Form form, string name) => form.Controls.Find(name, true).Single().Text;
    static ListView Alignments(Form form) => (ListView)form.Controls.Find("lvAlignments", true).Single();

    static void CloseAll(ProjectExplorerForm form, params Document[] docs)
    {
        form.Close();
        // The tip-of-day dialog opened with the window is closed too. ToList copies OpenForms
        // first because closing a form changes that collection.
        foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
        var manager = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
        foreach (var doc in docs) manager.Close(doc);
    }

    [Fact]
    public void OpensOnDrawingWithCountsAndFirstList()
    {
        var doc = Drawing("Opens.dwg", 1);
        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Activate(doc);
        var form = Open();
        try
        {
            // The host goes idle after the command, and the window refreshes.
            doc.Editor.RaiseEnteringQuiescentState();
            Assert.Equal("ProjectExplorer for AutoCAD Civil 3D [Opens.dwg]", form.Text);
            Assert.Equal("Alignments (1)", Tab(form, "tabAlignments"));
            Assert.Equal("Corridors (1)", Tab(form, "tabCorridors"));
            Assert.Equal("Point Groups (1)", Tab(form, "tabPointGroups"));
            Assert.Equal("Surfaces (1)", Tab(form, "tabSurfaces"));
            Assert.Equal("Sites (1)", Tab(form, "tabSites"));
            Assert.Equal("Pipe Networks (1)", Tab(form, "tabPipeNetworks"));
            Assert.Equal("Sample Line Groups (1)", Tab(form, "tabSampleLines"));
            Assert.Equal("Assemblies (1)", Tab(form, "tabAssemblies"));
            Assert.Equal("AutoCAD Blocks (1)", Tab(form, "tabBlocks"));
            // Object sets come from saved settings, which are cleared before each test, so a fresh
            // drawing shows 0.
            Assert.Equal("Object Sets (0)", Tab(form, "tabObjectSets"));
            Assert.Equal(new[] { "Road 1" }, Alignments(form).Items.Cast<ListViewItem>().Select(i => i.Text));
        }
        finally { CloseAll(form, doc); }
    }

    [Fact]
    public void ListsFollowTheActiveDocument()
    {
        var manager = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
        var one = Drawing("One.dwg", 1);
        var two = Drawing("Two.dwg", 2);
        manager.Activate(one);
        var form = Open();
        try
        {
            one.Editor.RaiseEnteringQuiescentState();
            Assert.Single(Alignments(form).Items);
            // Only activation happens here, with no quiescent event, so the caption and count
            // below must follow the document switch itself.
            manager.Activate(two);
            Assert.Equal("ProjectExplorer for AutoCAD Civil 3D [Two.dwg]", form.Text);
            Assert.Equal("Alignments (2)", Tab(form, "tabAlignments"));
            Assert.Equal(2, Alignments(form).Items.Count);
            // Closing a drawing that is not the active one leaves the active one listed and refreshing.
            var three = Drawing("Three.dwg", 3);
            // The third drawing is added and closed while Two.dwg stays active; the list must keep
            // Two.dwg's two alignments.
            manager.Add(three);
            manager.Close(three);
            Assert.Equal(2, Alignments(form).Items.Count);
            using (var tr = two.Database.TransactionManager.StartTransaction())
            {
                // The alignment is opened ForWrite so it can be renamed; the list shows "Road 9"
                // only after the quiescent event raised below.
                var road = (Alignment)tr.GetObject(two.Database.Objects.OfType<Alignment>().First().ObjectId, OpenMode.ForWrite);
                road.Name = "Road 9";
                tr.Commit();
            }
            two.Editor.RaiseEnteringQuiescentState();
            Assert.Contains("Road 9", Alignments(form).Items.Cast<ListViewItem>().Select(i => i.Text));
        }
        finally { CloseAll(form, one, two); }
    }
}
