/*
 * Checks the static SurfaceDescriber methods against small drawings built in memory. Each test
 * creates a new Database wrapped in a Document, adds it to the host's document manager and makes
 * it active. It fills the drawing with Civil objects through Add, then reads rows, counts or
 * measurements, mostly inside a transaction opened on that database. The assertions compare
 * formatted strings, so each expected value follows from the format strings passed in, such as
 * "0.00", and from the geometry built in the test. Helpers build shared fixtures: a straight
 * alignment, structures and pipes, and a corridor with an assembly and feature lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using ObreRel.C3D.AssemblyPlugin;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

// The test classes share the host's one document manager (and its active drawing), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Rows of the lists and reports (SurfaceDescriber) on small stand-in drawings.
[Collection("Drawing")]
public class DescriberTests
{
    /// <summary>
    /// Each call adds another document and makes it active. The history test ignores the returned
    /// Database and still expects its first LoadEntries to come back empty.
    /// </summary>
    static Database NewDrawing()
    {
        var db = new Database();
        var doc = new Document(db, "describer.dwg");
        AcApp.DocumentManager.Add(doc);
        AcApp.DocumentManager.Activate(doc);
        return db;
    }

    /// <summary>
    /// Adds the object and hands back the same typed reference so setup can keep setting its
    /// properties.
    /// </summary>
    static T Add<T>(Database db, T o) where T : DBObject { db.Add(o); return o; }

    [Fact]
    public void OutputHistoryAndObjectSetsAreKeptInTheDrawing()
    {
        NewDrawing();
        Assert.Empty(SurfaceDescriber.LoadEntries());
        // Each AddEntry starts from a freshly loaded list, so the second call sees the first entry
        // and both end up stored.
        SurfaceDescriber.AddEntry(SurfaceDescriber.LoadEntries(), @"C:\out\a.docx", "Set 1", 3, 1, "ann");
        SurfaceDescriber.AddEntry(SurfaceDescriber.LoadEntries(), @"C:\out\b.csv", "Set 2", 4, 2, "bob");
        var list = SurfaceDescriber.LoadEntries();
        // An entry's Value holds path, set name and user, while its Key holds the two numbers
        // passed in around a day count.
        Assert.Equal(new[] { @"C:\out\b.csv", "Set 2", "bob" }, list[1].Value);
        Assert.Equal(new[] { 4, 2 }, new[] { list[1].Key[0], list[1].Key[2] });
        // Key[1] is the number of days from DateTime(1, 1, 1) to today's UTC date, which the test
        // recomputes the same way.
        Assert.Equal((DateTime.UtcNow.Date - new DateTime(1, 1, 1)).Days, list[0].Key[1]);
        // Removing the first entry and saving the rest leaves only Set 2 after reloading.
        list.RemoveAt(0);
        SurfaceDescriber.SaveEntries(list);
        Assert.Equal("Set 2", SurfaceDescriber.LoadEntries().Single().Value[1]);
        SurfaceDescriber.ClearEntries();
        Assert.Empty(SurfaceDescriber.LoadEntries());

        // CreateEntry builds an index pair from a number and five strings, and LoadIndex returns
        // those strings with the set name first.
        SurfaceDescriber.SaveEntries(new List<KeyValuePair<int, string[]>> { SurfaceDescriber.CreateEntry(1, "Set 1", "a", "b", "c", "d") });
        Assert.Equal(new[] { "Set 1", "a", "b", "c", "d" }, SurfaceDescriber.LoadIndex().Single().Value);
        var records = new List<int[]>();
        // AddDateRecord adds to the list passed by ref, and the int[] overload of SaveEntries
        // stores it for LoadRecords to return unchanged.
        SurfaceDescriber.AddDateRecord(ref records);
        SurfaceDescriber.SaveEntries(records);
        Assert.Equal(records[0], SurfaceDescriber.LoadRecords().Single());
    }

    [Fact]
    public void ProfileRowsFollowTheAlignmentAndGrades()
    {
        var db = NewDrawing();
        // The alignment runs 100 east and then 100 north, 200 in all, while the profile only spans
        // stations 0 to 100.
        var a = Add(db, new Alignment { Name = "Road" });
        a.AddLine(new Point2d(0, 0), new Point2d(100, 0));
        a.AddLine(new Point2d(100, 100));
        var p = Add(db, new Profile { Name = "FG", AlignmentId = a.ObjectId, ProfileType = ProfileType.FG });
        // The grades are +0.10 (10 to 15 over 50), then -0.06 (15 to 12 over 50), so station 50 is
        // a high point.
        p.AddPVI(0, 10);
        p.AddPVI(50, 15);
        p.AddPVI(100, 12);
        var kinds = new List<ColumnKind>();
        using (var t = db.TransactionManager.StartTransaction())
        {
            var rows = SurfaceDescriber.BuildProfileRows(t, a, p, "0.00", "0.00", "0.00", "0.000", "", true, true, true, 0, 25, 0, "",
                ObjectId.Null, true, false, false, 2, "Mid", "End", "Start", "inf", "HP", "LP", "0.00", AngleFormat.Degrees,
                AngleDisplayMode.Decimal, ref kinds, true, 10).Values.ToList();
            Assert.Equal(9, rows.Count);
            Assert.Equal(new[] { "3", "0+50.00", "50.00", "0.00", "15.00", "0.00", "inf" }, rows[2].Take(7));
            // Cell 13 carries the high-point text "HP" passed in, since the grade turns from
            // rising to falling at 0+50.
            Assert.Equal("HP", rows[2][13]);
            // The last PVI reads 12.00 with the "End" label, and its grade cell shows (12 - 15) /
            // 50 = -0.060 in the "0.000" format.
            Assert.Equal(new[] { "12.00", "End", "-0.060" }, new[] { rows[4][4], rows[4][13], rows[4][9] });
            // Elements 1, 4 and 5 are kept. At station 1+50, past the profile's end, the elevation
            // cell is empty while cell 5 still reads "90.00".
            Assert.Equal(new[] { "1+50.00", "", "90.00" }, rows[6].Skip(1).Take(5).Where((v, i) => i != 1 && i != 2));
        }
    }

    /// <summary>
    /// Structures lie on the x axis and are named after their x, with the location's z at the rim
    /// elevation.
    /// </summary>
    static Structure AddStructure(Database db, Network n, double x, double rim)
        => Add(db, new Structure { Name = "S" + x, NetworkId = n.ObjectId, Location = new Point3d(x, 0, rim), RimElevation = rim, InnerDiameterOrWidth = 1, PartType = PartType.Circular });

    /// <summary>
    /// Pipe ends take their x from the two structures and their z from the given inverts.
    /// </summary>
    static Pipe AddPipe(Database db, Network n, Structure s, Structure e, double z0, double z1)
        => Add(db, new Pipe { Name = "P" + s.Location.X, NetworkId = n.ObjectId, StartStructureId = s.ObjectId, EndStructureId = e.ObjectId,
            StartPoint = new Point3d(s.Location.X, 0, z0), EndPoint = new Point3d(e.Location.X, 0, z1), InnerDiameterOrWidth = 0.5, InnerHeight = 0.5 });

    [Fact]
    public void NetworkPathRunsThroughConnectedPipesOnly()
    {
        var db = NewDrawing();
        var n = Add(db, new Network { Name = "Storm" });
        // s1, s2 and s3 are chained by two pipes, while lone at x 200 has none.
        Structure s1 = AddStructure(db, n, 0, 20), s2 = AddStructure(db, n, 40, 19), s3 = AddStructure(db, n, 100, 18), lone = AddStructure(db, n, 200, 18);
        AddPipe(db, n, s1, s2, 17, 16);
        AddPipe(db, n, s2, s3, 16, 15);
        var sWalls = new Dictionary<ObjectId, List<Point2d[]>>();
        var pWalls = new Dictionary<ObjectId, List<Point2d[]>>();
        var ground = new List<Point2d>();
        double minX = 0, maxX = 0, minY = 0, maxY = 0, width = 0, rotation = 0;
        // The span from s1 to s3 is 40 + 60 = 100 along the pipes, and the highest elevation
        // reached is s1's rim of 20.
        double length = SurfaceDescriber.GetElevationSpan(n.ObjectId, s1.ObjectId, s3.ObjectId, ref sWalls, ref pWalls, ref ground,
            ref minX, ref maxX, ref minY, ref maxY, ref width, ref rotation, 0);
        Assert.Equal(100, length, 6);
        // Keys are filtered to structures, so the Null key and pipe entries are ignored, and the
        // expected order follows the path.
        Assert.Equal(new[] { s1.ObjectId, s2.ObjectId, s3.ObjectId }, sWalls.Keys.Where(k => k != ObjectId.Null && db.GetObject(k) is Structure));
        Assert.Equal(20, maxY, 6);

        // The same dictionaries are passed again. With no pipe reaching lone, the length is zero
        // or less and sWalls ends up empty, although the first call filled it.
        length = SurfaceDescriber.GetElevationSpan(n.ObjectId, s1.ObjectId, lone.ObjectId, ref sWalls, ref pWalls, ref ground,
            ref minX, ref maxX, ref minY, ref maxY, ref width, ref rotation, 0);
        Assert.True(length <= 0);
        Assert.Empty(sWalls);
    }

    [Fact]
    public void PipeRuleViolationsNameEachBrokenRule()
    {
        var db = NewDrawing();
        var n = Add(db, new Network { Name = "Storm" });
        Structure s1 = AddStructure(db, n, 0, 20), s2 = AddStructure(db, n, 40, 19);
        // The Minimum Slope of 1.0 is reported below as 0.010, and the Maximum Length is 30.
        var rule = Add(db, new NetworkRule());
        rule.ParamsDouble.Add(new ParamDouble { DisplayName = "Minimum Slope", Value = 1.0 });
        rule.ParamsDouble.Add(new ParamDouble { DisplayName = "Maximum Length", Value = 30 });
        var set = Add(db, new PipeRuleSetStyle { Name = "Rules" });
        set.AddRule(rule.ObjectId);
        // This pipe drops 0.2 over 40, a slope of 0.005. It misses the minimum by 0.010 - 0.005 =
        // 0.005 and exceeds the 30 maximum length by 10.
        var pipe = AddPipe(db, n, s1, s2, 17, 16.8);
        // Clearing the end structure produces the first message.
        pipe.EndStructureId = ObjectId.Null;
        pipe.RuleSetStyleId = set.ObjectId;
        using (var t = db.TransactionManager.StartTransaction())
        {
            Assert.Equal(new[]
            {
                " - There is no structure assigned to the end of this pipe.\n",
                " - Minimum pipe slope of 0.010 is violated by 0.005.\n",
                " - Maximum pipe length of 30.00 is violated by 10.00.\n"
            }, SurfaceDescriber.GetPipeRuleViolations(t, pipe, "0.00", "0.00", "0.000", ""));
            // The pipe now drops 0.5 over 25, a slope of 0.02, is shorter than 30 and has its end
            // structure again, so no rule is broken.
            pipe.StartPoint = new Point3d(0, 0, 17.5);
            pipe.EndPoint = new Point3d(25, 0, 17);
            pipe.EndStructureId = s2.ObjectId;
            Assert.Empty(SurfaceDescriber.GetPipeRuleViolations(t, pipe, "0.00", "0.00", "0.000", ""));
        }
    }

    [Fact]
    public void BlockRowsCountNestedUseAndEditThePlacement()
    {
        var db = NewDrawing();
        // The drawing is in millimetres and the Door block in metres, which yields the 1000.00
        // factor and "m" in the reference row.
        db.Insunits = UnitsValue.Millimeters;
        ObjectId doorRef;
        using (var t = db.TransactionManager.StartTransaction())
        {
            var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForWrite);
            var door = new BlockTableRecord { Name = "Door", Units = UnitsValue.Meters };
            var wall = new BlockTableRecord { Name = "Wall" };
            bt.Add(door);
            bt.Add(wall);
            var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            // Door is placed once in model space and once inside Wall, and Wall is placed once in
            // model space.
            doorRef = ms.AppendEntity(new BlockReference(new Point3d(1, 2, 3), door.ObjectId));
            wall.AppendEntity(new BlockReference(Point3d.Origin, door.ObjectId));
            ms.AppendEntity(new BlockReference(new Point3d(5, 5, 0), wall.ObjectId));
            var rows = SurfaceDescriber.CollectBlockReports(t, false, false, false, false, false).Values.ToDictionary(r => r.Value[0], r => r.Value);
            // With every flag false, Door counts 3 and Wall 1. Setting the first flag brings Door
            // down to 2.
            Assert.Equal(new[] { "3", "1" }, new[] { rows["Door"][1], rows["Wall"][1] });
            Assert.Equal("2", SurfaceDescriber.CollectBlockReports(t, true, false, false, false, false).Values.First(r => r.Value[0] == "Door").Value[1]);
            var refRow = SurfaceDescriber.CollectBlockReferenceRows(t, door.ObjectId, true, false, "0.00", "0.0", "", AngleFormat.NorthAzimuthClockwise, "0.00", AngleDisplayMode.Decimal)[doorRef].Value;
            // Cells 5 and 6 are skipped. A rotation of 0 radians points east, which reads 90.00 as
            // a clockwise north azimuth.
            Assert.Equal(new[] { "Door", "1.00", "2.00", "3.0", "1.00", "90.00", "1000.00", "m" }, refRow.Where((v, i) => i < 5 || i > 6).Take(8));
            // Committed so the calls below, which take only the reference id, see the placed
            // reference.
            t.Commit();
        }
        // Rotation 0 given as a north azimuth points north, which reads back as 90 in plain
        // degrees.
        SurfaceDescriber.SetBlockProperty(doorRef, BlockProperty.Rotation, 0, AngleFormat.NorthAzimuthClockwise);
        SurfaceDescriber.SetBlockProperty(doorRef, BlockProperty.PositionX, 7, AngleFormat.Degrees);
        Assert.Equal(90, SurfaceDescriber.GetBlockProperty(doorRef, BlockProperty.Rotation, AngleFormat.Degrees), 9);
        Assert.Equal(7, SurfaceDescriber.GetBlockProperty(doorRef, BlockProperty.PositionX, AngleFormat.Degrees));
    }

    [Fact]
    public void SurfaceTrianglesAreMeasuredAndFiltered()
    {
        var db = NewDrawing();
        var s = Add(db, new TinSurface { Name = "EG" });
        // a, b and c lie flat at z 10. d at (10, 10) is raised to 14, so triangle b, d, c climbs 4
        // over its 10-long edges b–d and d–c.
        int a = s.AddVertex(new Point3d(0, 0, 10)), b = s.AddVertex(new Point3d(10, 0, 10)), c = s.AddVertex(new Point3d(0, 10, 10)), d = s.AddVertex(new Point3d(10, 10, 14));
        s.AddTriangle(a, b, c);
        s.AddTriangle(b, d, c);
        using (var t = db.TransactionManager.StartTransaction())
        {
            var metrics = SurfaceDescriber.CollectTriangleMetrics(t, s, false);
            Assert.Equal(2, metrics.Count);
            // The flat first triangle has zeros in cells 1 to 3, while the second shows 0.4,
            // matching that 4-over-10 rise.
            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, metrics[0].Skip(1).Take(3));
            Assert.Equal(0.4, metrics[1][1], 9);
            // √200 ≈ 14.14 is the length of the diagonal edge b–c shared by both triangles.
            Assert.Equal(Math.Sqrt(200), metrics[1][15], 9);
            var steep = new PlotSettings { IsLocked = true, PlotOrigin = new Point2d(0.3, 1) };
            // With IsLocked set and 0.3 as the first origin value, only triangle 1 comes back: its
            // 0.4 is above 0.3, and the flat triangle's 0 is not.
            Assert.Equal(new uint[] { 1 }, SurfaceDescriber.FilterPointNumbers(metrics, true, steep));
            var box = new PlotSettings { IsEnabled = true, Origin = new Point3d(0, 0, 0), UpperBound = new Point3d(10, 9, 0) };
            // Both triangles reach y = 10, beyond the box's upper y of 9, and none is returned.
            Assert.Empty(SurfaceDescriber.FilterPointNumbers(metrics, true, box));
        }
    }

    [Fact]
    public void SiteParcelRowsMeasureTheLoops()
    {
        var db = NewDrawing();
        var site = Add(db, new Site { Name = "Lots" });
        var parcel = Add(db, new Parcel { Name = "Lot 1", Number = 7, SiteId = site.ObjectId });
        // The outer loop is 20 by 10, with area 200 and perimeter 60. The inner 2 by 2 loop takes
        // away area 4 and adds perimeter 8, giving 196.0m and 68.00m.
        parcel.AddLoop(new[] { new Point3d(0, 0, 0), new Point3d(20, 0, 0), new Point3d(20, 10, 0), new Point3d(0, 10, 0) });
        parcel.AddLoop(new[] { new Point3d(2, 2, 0), new Point3d(4, 2, 0), new Point3d(4, 4, 0), new Point3d(2, 4, 0) });
        using (var t = db.TransactionManager.StartTransaction())
        {
            var row = SurfaceDescriber.CollectParcelRows(t, site.ObjectId, "0.00", "0.0", "0.00", "m", 8)[parcel.ObjectId];
            Assert.Equal(new[] { "Lot 1", "7", "196.0m", "68.00m" }, row.Take(4));
            // Cell 6 counts the two loops.
            Assert.Equal("2", row[6]);
        }
    }

    [Fact]
    public void PointGroupRowsListItsPoints()
    {
        var db = NewDrawing();
        // The marker rotation is π/2 minus 45°30'04.5" in radians, so as a clockwise north azimuth
        // it reads 45°30'04.50" in the DMS format.
        Add(db, new CogoPoint { PointNumber = 1, Easting = 10, Northing = 20, Elevation = 5, RawDescription = "TREE OAK", DescriptionFormat = "$1 $0", MarkerRotation = Math.PI / 2 - (45 + 30 / 60.0 + 4.5 / 3600) * Math.PI / 180 });
        // Point 2 has no elevation and shows an empty cell, and point 3 stays outside the group.
        Add(db, new CogoPoint { PointNumber = 2, Easting = 11, Northing = 21, Elevation = double.NaN });
        Add(db, new CogoPoint { PointNumber = 3, Easting = 12, Northing = 22, Elevation = 7 });
        var group = Add(db, new PointGroup { Name = "Trees" });
        group.IncludeNumbers(1, 2);
        using (var t = db.TransactionManager.StartTransaction())
        {
            var rows = SurfaceDescriber.GetPointGroupPointRows(t, group.ObjectId, "0.00", "0.000", "", true, AngleFormat.NorthAzimuthClockwise, "0.00", AngleDisplayMode.DegreesMinutesSeconds);
            Assert.Equal(new uint[] { 1, 2 }, rows.Keys);
            Assert.Equal(new[] { "1", "", "10.00", "20.00", "5.000" }, rows[1].Take(5));
            // The format "$1 $0" swaps the two words of "TREE OAK".
            Assert.Equal("OAK TREE", rows[1][7]);
            Assert.Equal("45°30'04.50\"", rows[1][25]);
            Assert.Equal("", rows[2][4]);
            PointGroup g;
            // Cell 1 of the details is the group's point count.
            Assert.Equal("2", SurfaceDescriber.GetPointGroupDetails(t, group.ObjectId, out g, "")[1]);
        }
    }

    static Alignment Straight(Database db, double length)
    {
        var a = Add(db, new Alignment { Name = "CL" });
        a.AddLine(new Point2d(0, 0), new Point2d(length, 0));
        return a;
    }

    [Fact]
    public void SampleLineGroupRowSpansItsLines()
    {
        var db = NewDrawing();
        var a = Straight(db, 200);
        var group = Add(db, new SampleLineGroup { Name = "SLG", AlignmentId = a.ObjectId });
        // Sample lines at 10, 60 and 150.5 give the row its first and last stations 0+10.0 and
        // 1+50.5, plus a count of 3.
        foreach (double sta in new[] { 10.0, 60.0, 150.5 })
            Add(db, new SampleLine { Name = "SL" + sta, GroupId = group.ObjectId, Station = sta });
        using (var t = db.TransactionManager.StartTransaction())
        {
            var row = SurfaceDescriber.BuildSampleLineGroupRow(t, a, group.ObjectId, "0.0", "", "", 2).Value;
            Assert.Equal(new[] { "SLG", "0+10.0", "1+50.5", "CL", "3" }, row.Take(5));
        }
    }

    static Corridor Corridor(Database db, out Assembly assembly)
    {
        var a = Straight(db, 100);
        assembly = Add(db, new Assembly { Name = "Lane" });
        // Two subassemblies sit in the main group and a third in an offset assembly 5 units
        // across, three in all.
        var group = assembly.Groups.Add(new AssemblyGroup("G"));
        group.AddSubassembly(Add(db, new Subassembly { Name = "L" }).ObjectId);
        group.AddSubassembly(Add(db, new Subassembly { Name = "R" }).ObjectId);
        assembly.OffsetAssemblies.Add(new OffsetAssembly("Off", new Vector2d(5, 0))).Groups.Add(new AssemblyGroup("G"))
            .AddSubassembly(Add(db, new Subassembly { Name = "O" }).ObjectId);
        var corridor = Add(db, new Corridor { Name = "Road" });
        var baseline = corridor.Baselines.Add(new Baseline { Name = "BL", AlignmentId = a.ObjectId, StartStation = 0, EndStation = 100 });
        baseline.BaselineRegions.Add(new BaselineRegion { Name = "R1", StartStation = 0, EndStation = 100, AssemblyId = assembly.ObjectId });
        // Three feature lines, two of them coded ETW, each get points at stations 0, 25, 50 and
        // 100.
        foreach (string code in new[] { "ETW", "ETW", "Crown" })
        {
            var line = baseline.MainBaselineFeatureLines.Add(new CorridorFeatureLine(code));
            foreach (double sta in new[] { 0.0, 25, 50, 100 })
                line.FeatureLinePoints.Add(new FeatureLinePoint(sta, 3, new Point3d(sta, -3, 10)));
        }
        return corridor;
    }

    [Fact]
    public void CorridorBaselineRowCountsStationsAndFeatureLines()
    {
        var db = NewDrawing();
        Assembly assembly;
        var corridor = Corridor(db, out assembly);
        using (var t = db.TransactionManager.StartTransaction())
        {
            Assert.Equal(new[] { "Road", "1" }, SurfaceDescriber.CorridorSummaryRow(t, corridor).Take(2));
            var row = SurfaceDescriber.BaselineRow(t, corridor, corridor.Baselines[0], "0.00", "", 2);
            // Start and end come from the baseline's stations 0 and 100. The 4 and 3 match the
            // four point stations and the three feature lines.
            Assert.Equal(new[] { "BL", "CL", "", "", "0+00.00", "1+00.00", "4", "3", "Road" }, row.Take(9));
            var codes = SurfaceDescriber.CountFeatureLinesByCode(t, corridor.ObjectId, 0);
            // The two lines sharing code ETW are counted under one key.
            Assert.Equal(2, codes["ETW"]);
        }
    }

    [Fact]
    public void AssemblyRowCountsSubassembliesAndCorridors()
    {
        var db = NewDrawing();
        Assembly assembly;
        Corridor(db, out assembly);
        int count = 0;
        using (var t = db.TransactionManager.StartTransaction())
        {
            // count is passed by ref and comes back as 3: the two main subassemblies plus the
            // offset one.
            var row = SurfaceDescriber.GetAssemblyInfo(t, assembly.ObjectId, ref count).Value;
            Assert.Equal(new[] { "Lane", "1", "", "" }, row.Take(4));
            // Cell 5 repeats the count of 3, and cell 6 reads 1, with one corridor built on the
            // assembly.
            Assert.Equal(new[] { "3", "1" }, row.Skip(5).Take(2));
            Assert.Equal(3, count);
        }
    }
}
