// A small sample drawing made in code on the stand-in host (stubs/Civil3D): one object of each category
// the plug-in's window lists. Shared by the host example and the tests.
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;

namespace Host
{
    public static class SampleDrawing
    {
        /// <summary>
        /// Returns obj itself so a call can sit inside an initializer, as in StyleId = Add(db, new
        /// AlignmentStyle { ... }).ObjectId below.
        /// </summary>
        static T Add<T>(Database db, T obj) where T : DBObject
        {
            db.Add(obj);
            return obj;
        }

        /// <summary>A document named name (its drawing's file name) holding the sample drawing.</summary>
        public static Document Create(string name = "Sample.dwg")
        {
            var db = new Database();

            // Alignment: a 100 m line east, then a quarter arc of radius 100 turning left; its profile and profile view.
            var alignment = Add(db, new Alignment { Name = "Alignment - (1)", StyleId = Add(db, new AlignmentStyle { Name = "Standard" }).ObjectId });
            alignment.AddLine(new Point2d(0, 0), new Point2d(100, 0));
            // The centre (100, 100) lies 100 north of the line's end (100, 0), so the radius is
            // 100; turning π/2 to the left ends the arc at (200, 100).
            alignment.AddArc(new Point2d(100, 100), Math.PI / 2);
            var profile = Add(db, new Profile { Name = "Alignment - (1) Design", AlignmentId = alignment.ObjectId, ProfileType = ProfileType.FG, StyleId = Add(db, new ProfileStyle { Name = "Design Profile" }).ObjectId });
            profile.AddPVI(0, 100);
            profile.AddPVI(120, 103);
            // The last PVI sits on the alignment's end so the profile spans all of it; with 100 +
            // 100 × π/2 that is about station 257.08.
            profile.AddPVI(alignment.EndingStation, 101);
            // The range 95 to 110 holds every PVI elevation (100, 103, 101).
            Add(db, new ProfileView { Name = "PV - (1)", AlignmentId = alignment.ObjectId, Origin = new Point3d(0, -200, 0), StationStart = 0, StationEnd = alignment.EndingStation, ElevationMin = 95, ElevationMax = 110, VerticalScale = 10 });

            // Surfaces: a TIN of four triangles around the alignment, and a 2 x 2 cell grid.
            var surfaceStyle = Add(db, new SurfaceStyle { Name = "Contours 1m and 5m" }).ObjectId;
            var tin = Add(db, new TinSurface { Name = "EG", StyleId = surfaceStyle });
            int a = tin.AddVertex(new Point3d(-20, -50, 98)), b = tin.AddVertex(new Point3d(250, -50, 99)),
                c = tin.AddVertex(new Point3d(250, 150, 104)), d = tin.AddVertex(new Point3d(-20, 150, 101)), m = tin.AddVertex(new Point3d(120, 50, 102));
            // Each triangle takes one side of the rectangle a-b-c-d plus m, so together they tile
            // it without gaps.
            tin.AddTriangle(a, b, m); tin.AddTriangle(b, c, m); tin.AddTriangle(c, d, m); tin.AddTriangle(d, a, m);
            var grid = Add(db, new GridSurface { Name = "DEM", StyleId = surfaceStyle, Origin = new Point2d(0, 0), SpacingX = 50, SpacingY = 50, Columns = 2, Rows = 2 });
            // Two columns and two rows of cells have three nodes per axis, hence i and j run to 2
            // inclusive; node (2, 2) gets 100 + 2 - 1 = 101.
            for (int i = 0; i <= 2; i++)
                for (int j = 0; j <= 2; j++) grid.SetElevation(i, j, 100 + i - j * 0.5);

            // Site with a feature line and a parcel.
            var site = Add(db, new Site { Name = "Site 1" });
            var featureLine = Add(db, new FeatureLine { Name = "FL 1", SiteId = site.ObjectId, StyleId = Add(db, new FeatureLineStyle { Name = "Grading" }).ObjectId });
            featureLine.AddPoint(new Point3d(10, 60, 101));
            featureLine.AddPoint(new Point3d(60, 60, 101.5), 0.2);
            featureLine.AddPoint(new Point3d(90, 90, 102));
            var parcel = Add(db, new Parcel { Name = "Property : 1", Number = 1, SiteId = site.ObjectId, StyleId = Add(db, new ParcelStyle { Name = "Property" }).ObjectId });
            // An 80 by 60 rectangle, area 4800.
            parcel.AddLoop(new[] { new Point3d(0, 20, 0), new Point3d(80, 20, 0), new Point3d(80, 80, 0), new Point3d(0, 80, 0) });

            // COGO points and a point group of them.
            var pointStyle = Add(db, new PointStyle { Name = "Basic" }).ObjectId;
            Add(db, new CogoPoint { PointNumber = 1, PointName = "P1", Easting = 10, Northing = 10, Elevation = 99.5, RawDescription = "EP", StyleId = pointStyle });
            Add(db, new CogoPoint { PointNumber = 2, PointName = "P2", Easting = 50, Northing = 30, Elevation = 100.2, RawDescription = "TREE", StyleId = pointStyle });
            Add(db, new PointGroup { Name = "All Points", IncludeAll = true, PointStyleId = pointStyle });

            // Assembly with one subassembly and its parameters; the code set style its links use.
            var codeSet = Add(db, new CodeSetStyle { Name = "All Codes" });
            // Code "Top" must match the link code parameter and the corridor feature line name
            // below.
            codeSet.Add(SubassemblySubentityStyleType.LinkType, new CodeSetStyleItem { Code = "Top", Description = "Top" });
            var assembly = Add(db, new Assembly { Name = "Road Assembly", CodeSetStyleId = codeSet.ObjectId, StyleId = Add(db, new AssemblyStyle { Name = "Basic" }).ObjectId });
            var lane = Add(db, new Subassembly { Name = "Lane (Right)", AssemblyId = assembly.ObjectId, HasSide = true, Side = SubassemblySideType.Right });
            lane.GeometryGenerator.MacroOrClassName = "LaneSuperelevationAOR";
            var link = lane.Links.Add(new Link());
            link.Points.Add(new Autodesk.Civil.DatabaseServices.Point(0, 0));
            // The link ends 3.5 out, matching the Width parameter, and falls 0.07, a slope of -2%.
            link.Points.Add(new Autodesk.Civil.DatabaseServices.Point(3.5, -0.07));
            lane.ParamsDouble.Add(new ParamDouble { DisplayName = "Width", Value = 3.5 });
            lane.ParamsString.Add(new ParamString { DisplayName = "Top Link Code", Value = "Top" });
            // Value 0 is the "Right" item, matching Side = Right on the subassembly.
            var side = new ParamLong { DisplayName = "Side", Value = 0 };
            side.AddEnum("Side", "Right", 0);
            side.AddEnum("Side", "Left", 1);
            lane.ParamsLong.Add(side);
            lane.ParamsBool.Add(new ParamBool { DisplayName = "Use Superelevation", Value = false });
            assembly.Groups.Add(new AssemblyGroup("(1)")).AddSubassembly(lane.ObjectId);

            // Corridor along the alignment: one baseline, one region, one feature line of code Top.
            var corridor = Add(db, new Corridor { Name = "Corridor - (1)", CodeSetStyleId = codeSet.ObjectId, StyleId = Add(db, new CorridorStyle { Name = "Basic" }).ObjectId });
            // Stations 0 to 100 keep the baseline and region on the straight part of the
            // alignment.
            var baseline = corridor.Baselines.Add(new Baseline { Name = "Baseline (1)", AlignmentId = alignment.ObjectId, ProfileId = profile.ObjectId, StartStation = 0, EndStation = 100 });
            baseline.BaselineRegions.Add(new BaselineRegion { Name = "RG - Road Assembly - (1)", StartStation = 0, EndStation = 100, AssemblyId = assembly.ObjectId });
            var top = baseline.MainBaselineFeatureLines.Add(new CorridorFeatureLine("Top"));
            // Each point lies at the outer end of the link: offset 3.5, elevation -0.07.
            foreach (double station in new[] { 0.0, 50.0, 100.0 })
                top.FeatureLinePoints.Add(new FeatureLinePoint(station, 3.5, baseline.StationOffsetElevationToXYZ(new Point3d(station, 3.5, -0.07))));

            // Pipe network on the TIN: two structures and a pipe between them.
            var partsList = Add(db, new PartsList { Name = "Standard" });
            var network = Add(db, new Network { Name = "Network - (1)", PartsListId = partsList.ObjectId, ReferenceSurfaceId = tin.ObjectId, ReferenceAlignmentId = alignment.ObjectId });
            var structureStyle = Add(db, new StructureStyle { Name = "Standard" }).ObjectId;
            var structureRules = Add(db, new StructureRuleSetStyle { Name = "Basic" }).ObjectId;
            Structure s1 = null, s2 = null;
            foreach (var x in new[] { 20.0, 80.0 })
            {
                // The first pass finds s1 still null and is named (1); the second is named (2).
                var s = Add(db, new Structure { Name = "Structure - (" + (s1 == null ? 1 : 2) + ")", NetworkId = network.ObjectId, PartType = PartType.StructJunction, Location = new Point3d(x, -10, 100), InnerDiameterOrWidth = 1.2, WallThickness = 0.1, AutomaticRimSurfaceAdjustment = true, ControlSumpBy = StructureControlSumpType.ByDepth, SumpDepth = 0.5, RefSurfaceId = tin.ObjectId, RefAlignmentId = alignment.ObjectId, StyleId = structureStyle, RuleSetStyleId = structureRules });
                if (s1 == null) s1 = s; else s2 = s;
            }
            // The ends sit at the two structures' x and y; the inverts fall 0.5 over 60, about
            // 0.83%.
            Add(db, new Pipe
            {
                Name = "Pipe - (1)", NetworkId = network.ObjectId, StartStructureId = s1.ObjectId, EndStructureId = s2.ObjectId,
                StartPoint = new Point3d(20, -10, 97.5), EndPoint = new Point3d(80, -10, 97.0), InnerDiameterOrWidth = 0.3, InnerHeight = 0.3, WallThickness = 0.03,
                RefSurfaceId = tin.ObjectId, RefAlignmentId = alignment.ObjectId,
                StyleId = Add(db, new PipeStyle { Name = "Single Line" }).ObjectId, RuleSetStyleId = Add(db, new PipeRuleSetStyle { Name = "Basic" }).ObjectId,
            });

            // Sample line group with a sample line at station 50 and the TIN's section there.
            var group = Add(db, new SampleLineGroup { Name = "SL Collection - 1", AlignmentId = alignment.ObjectId });
            // The name is station 50 written as 0+050.00.
            var sampleLine = Add(db, new SampleLine { Name = "0+050.00", GroupId = group.ObjectId, Number = 1, Station = 50, StyleId = Add(db, new SampleLineStyle { Name = "Standard" }).ObjectId });
            var section = Add(db, new Section { Name = "EG", SampleLineId = sampleLine.ObjectId, SourceType = SectionSourceType.TinSurface });
            foreach (double offset in new[] { -20.0, 0.0, 20.0 })
            {
                // C# needs ref arguments assigned before the call; PointLocation writes easting
                // and northing back into them.
                double e = 0, n = 0;
                alignment.PointLocation(50, offset, ref e, ref n);
                section.SectionPoints.Add(offset, tin.FindElevationAtXY(e, n));
            }

            // Block definition with an attribute definition, and a reference to it in model space with its attribute.
            var blockTable = (BlockTable)db.GetObject(db.BlockTableId);
            var block = new BlockTableRecord { Name = "MANHOLE_TAG" };
            blockTable.Add(block);
            block.AppendEntity(new Circle { Center = Point3d.Origin, Radius = 1 });
            block.AppendEntity(new AttributeDefinition { Tag = "ID", Prompt = "Id", TextString = "MH", Position = new Point3d(1.5, 0, 0), Height = 0.5 });
            var modelSpace = (BlockTableRecord)db.GetObject(blockTable[BlockTableRecord.ModelSpace]);
            var reference = new BlockReference(new Point3d(20, -15, 0), block.ObjectId);
            modelSpace.AppendEntity(reference);
            // Position = insertion point (20, -15) + the definition's offset (1.5, 0); the tag
            // "ID" matches the definition.
            reference.AttributeCollection.AppendAttribute(new AttributeReference { Tag = "ID", TextString = "MH-1", Position = new Point3d(21.5, -15, 0), Height = 0.5 });

            return new Document(db, name);
        }
    }
}
