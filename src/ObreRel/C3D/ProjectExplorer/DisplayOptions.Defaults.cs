/*
 * Gives a display-options object its starting values: sampling intervals, decimal places, point
 * labels, report layout and page settings, and then a group of parallel column arrays for each
 * table. Most tables follow one recipe: a literal caption array, an index array holding 0 to n-1,
 * sometimes a Widths array that is zero except at a few chosen positions, a Checked array that
 * starts all true, and an alignment array that starts all Right before single positions are
 * overridden. Every array of a table is sized from that table's caption array, so they stay the
 * same length. The first two tables use descriptive names (ColumnHeaders, ColumnFormats). The
 * numbered tables pair NamesN, IndexesN and WidthsN with CheckedN+1 and AlignmentN+1.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObreRel.C3D.ProjectExplorer
{
    internal sealed partial class DisplayOptions
    {
        /// <summary>
        /// Only assigns values, and builds new arrays and lists rather than editing existing ones,
        /// so anything set before a call is replaced. Apart from the lengths of arrays it has just
        /// created, it reads no state, so every call produces the same defaults.
        /// </summary>
        private void InitializeDefaults()
        {
            // The four interval values are set here, and the Use...Interval flags further down
            // turn three of them on. The flag for ProfileIntervalCurve starts false, so its value
            // of 10 is stored but switched off by default.
            AlignmentIntervalTangent = 10d;
            AlignmentIntervalCurve = 5d;
            AlignmentIntervalSpiral = 5d;
            ProfileIntervalCurve = 10d;
            DefaultElevation = 0d;
            // Decimal-place counts by kind of value: 4 for world coordinates, 3 for stations,
            // bearings and elevations, 2 for percentages, and 1 for areas and volumes.
            WorldDecimalPlaces = 4;
            StationDecimalPlaces = 3;
            BearingDecimalPlaces = 3;
            ElevationDecimalPlaces = 3;
            AreaDecimalPlaces = 1;
            VolumeDecimalPlaces = 1;
            PercentDecimalPlaces = 2;
            // These three format selectors are stored as plain integer codes, all 0. This method
            // gives them no meaning, so changing one means checking how the code that reads it
            // maps the number.
            AlignmentStationFormat = 0;
            BearingDisplayType = 0;
            AzimuthFormat = 0;
            // Every display and interval flag starts true except UseProfileCurveInterval and
            // UseDwgAmbientDisplayUnits, which start false.
            ShowAlignmentTangentPoints = true;
            ShowProfileTangentPoints = true;
            ShowProfileHighLowPoints = true;
            UseAlignmentLineInterval = true;
            UseAlignmentCurveInterval = true;
            UseAlignmentSpiralInterval = true;
            UseProfileCurveInterval = false;
            UseDwgAmbientDisplayUnits = false;
            // The captions for alignment key points are fixed English literals, so any change of
            // wording or language has to be made in these strings.
            AlignmentTangentPointLabel = "Tangent Point";
            AlignmentStartPointLabel = "Start Point";
            AlignmentEndPointLabel = "End Point";
            AlignmentCrestPointLabel = "Crest Point";
            AlignmentSagPointLabel = "Sag Point";
            AlignmentInfinityRadiusLabel = "Infinity";
            ReportLogoFilePath = "";
            // The braces in this template are stored as literal characters, and this method does
            // not expand them. A token that is renamed elsewhere has to be renamed in this literal
            // as well.
            ReportFileName = "{ObjectSet_Name} - {Drawing_Name}";
            ReportPreferredFont = "Times New Roman";
            ReportShowLogo = false;
            // The report layout choices are stored as bare integer codes: logo 1, page header and
            // footer 2, cell vertical 1, table design 10, file type 0, orientation 1 and page size
            // 11. Their meaning comes only from the code that reads them.
            ReportLogoAlignment = 1;
            ReportPageHeaderAlignment = 2;
            ReportPageFooterAlignment = 2;
            ReportCellVerticalAlignment = 1;
            ReportDocxTableDesign = 10;
            ReportFileType = 0;
            ReportPaperOrientation = 1;
            ReportFontSize = 10;
            ReportPageSize = 11;
            ReportPageUnits = 0;
            // All five report section switches start on: report header, report footer, page
            // header, page footer and column headers.
            ReportShowReportHeader = true;
            ReportShowReportFooter = true;
            ReportShowPageHeader = true;
            ReportShowPageFooter = true;
            ReportShowColumnHeaders = true;
            // Page margins are 1 on all four sides. Cell margins are 0.1 at the top and bottom and
            // 0.2 at the left and right. This method attaches no unit to these doubles.
            ReportPageMarginTop = 1d;
            ReportPageMarginBottom = 1d;
            ReportPageMarginLeft = 1d;
            ReportPageMarginRight = 1d;
            ReportCellMarginTop = 0.1;
            ReportCellMarginBottom = 0.1;
            ReportCellMarginLeft = 0.2;
            ReportCellMarginRight = 0.2;

            // Header fields are label/value pairs held in a List rather than a dictionary, so they
            // keep the order they were added in and a label could appear twice. Five pairs are
            // added, and the version pair puts two brace tokens into one value.
            ReportHeaderFields = new List<KeyValuePair<string, string>>();
            ReportHeaderFields.Add(new KeyValuePair<string, string>("Drawing:", "{Drawing_Name}.dwg"));
            ReportHeaderFields.Add(new KeyValuePair<string, string>("Drawing Path:", "{Drawing_Path}"));
            ReportHeaderFields.Add(new KeyValuePair<string, string>("Report Date:", "{Report_Date}"));
            ReportHeaderFields.Add(new KeyValuePair<string, string>("Reported By:", "{User_Name}"));
            ReportHeaderFields.Add(new KeyValuePair<string, string>("Report Version:", "{Report_Version} ({Report_Revision})"));
            // The page header and page footer texts are single template strings. The footer text
            // puts two tokens around the literal word "of".
            ReportPageHeaderText = "{Drawing_Name}.dwg";
            ReportPageFooterText = "{Page_Number} of {Page_Count}";
            // The footer list holds one pair, with its text in the label and nothing in the value.
            ReportFooterFields = new List<KeyValuePair<string, string>>();
            ReportFooterFields.Add(new KeyValuePair<string, string>("END OF REPORT", ""));

            // The main table has 13 captions, at positions 0 to 12. The arrays below are sized
            // from this length, and later lines set fixed positions (0, 2, 3, 7, 11, 12).
            // Inserting or reordering a caption therefore moves those settings to other columns. A
            // position beyond the end would throw IndexOutOfRangeException.
            ColumnHeaders = new string[] { "Alignment/Profile Name", "Type", "Object Style", "Site", "Start Station", "End Station", "Length", "Entity Count", "Minimum Elevation", "Maximum Elevation", "Offset", "Design Check Set", "AutoCAD Handle" };
            // Unlike the numbered Widths arrays further down, ColumnWidths ends up holding each
            // position's own index, 0 through 12.
            ColumnWidths = new int[ColumnHeaders.Length];

            // The bound i <= Length - 1 is the same as i < Length, so every slot is visited once.
            // The same bound appears in every loop in this method.
            for (int i = 0; i <= ColumnWidths.Length - 1; i++)
            {
                ColumnWidths[i] = i;
            }

            // ColumnOrder is zeroed first, then gets 1 at the name column and 2 at Object Style.
            // The result is 1, 0, 2, 0, ... 0. The two assignments must come after the loop, or
            // the loop would reset them.
            ColumnOrder = new int[ColumnHeaders.Length];

            for (int i = 0; i <= ColumnHeaders.Length - 1; i++)
            {
                ColumnOrder[i] = 0;
            }

            ColumnOrder[0] = 1;
            ColumnOrder[2] = 2;
            // All 13 columns start visible, and the next step hides only position 12, the AutoCAD
            // Handle caption.
            ColumnVisibility = new bool[ColumnHeaders.Length];

            for (int i = 0; i <= ColumnVisibility.Length - 1; i++)
            {
                ColumnVisibility[i] = true;
            }

            ColumnVisibility[12] = false;
            // Alignment starts Right everywhere. The text columns 0 to 3 and 11 then become Left,
            // and Entity Count (7) and the handle (12) become Center. Stations, length, elevations
            // and offset (4 to 6, 8 to 10) keep Right.
            ColumnAlignments = new HorizontalAlignment[ColumnHeaders.Length];

            for (int i = 0; i <= ColumnAlignments.Length - 1; i++)
            {
                ColumnAlignments[i] = HorizontalAlignment.Right;
            }

            ColumnAlignments[0] = HorizontalAlignment.Left;
            ColumnAlignments[1] = HorizontalAlignment.Left;
            ColumnAlignments[2] = HorizontalAlignment.Left;
            ColumnAlignments[3] = HorizontalAlignment.Left;
            ColumnAlignments[7] = HorizontalAlignment.Center;
            ColumnAlignments[11] = HorizontalAlignment.Left;
            ColumnAlignments[12] = HorizontalAlignment.Center;

            // The second table has 25 captions, from Point at 0 to Target Profile Gradient at 24.
            // Its companion arrays are ColumnSpans, Checked1 and Alignment1, all sized from this
            // length.
            ColumnFormats = new string[] { "Point", "Station", "Easting", "Northing", "Elevation", "Bearing", "Alignment Radius", "Entity Group", "Entity", "Gradient", "Profile Radius", "Profile Entity", "Alignment Point Code", "Profile Point Code", "Design Speed", "Target Name", "Distance to Target 2D", "Slope to Target", "Elevation Difference", "Target Station", "Target Easting", "Target Northing", "Target Elevation", "Target Alignment Radius", "Target Profile Gradient" };
            // ColumnSpans ends up holding each position's own index, 0 through 24, in the same way
            // as the Indexes arrays below.
            ColumnSpans = new int[ColumnFormats.Length];

            for (int i = 0; i <= ColumnFormats.Length - 1; i++)
            {
                ColumnSpans[i] = i;
            }

            // All 25 columns start checked, and no position is unchecked afterward, so this table
            // has no hidden column.
            Checked1 = new bool[ColumnFormats.Length];

            for (int i = 0; i <= ColumnFormats.Length - 1; i++)
            {
                Checked1[i] = true;
            }

            // Right is the default. Point (0) and Target Name (15) are moved to Left, and the
            // group, entity and point code columns at 7, 8, 11, 12 and 13 are moved to Center.
            Alignment1 = new HorizontalAlignment[ColumnFormats.Length];

            for (int i = 0; i <= Alignment1.Length - 1; i++)
            {
                Alignment1[i] = HorizontalAlignment.Right;
            }

            Alignment1[0] = HorizontalAlignment.Left;
            Alignment1[7] = HorizontalAlignment.Center;
            Alignment1[8] = HorizontalAlignment.Center;
            Alignment1[11] = HorizontalAlignment.Center;
            Alignment1[12] = HorizontalAlignment.Center;
            Alignment1[13] = HorizontalAlignment.Center;
            Alignment1[15] = HorizontalAlignment.Left;
            // Both per-page counts start at 250 and are stored as plain ints. This method does not
            // check their range.
            SurfaceTrianglesPerPage = 250;
            PointGroupPointsPerPage = 250;

            // The surface table has 31 captions, at positions 0 to 30, with AutoCAD Handle last.
            // Its Checked and Alignment arrays carry the suffix 6, not 5, so edits must touch
            // Names5, Indexes5 and Widths5 together with Checked6 and Alignment6.
            Names5 = new string[] { "Surface Name", "Surface Type", "Surface Style", "Points Count", "Triangles Count", "Locked", "Area 2D", "Area 3D", "Minimum Elevation", "Mean Elevation", "Maximum Elevation", "Minimum Slope", "Maximum Slope", "Grid X", "Grid Y", "Grid Orientation", "Minimum X", "Minimum Y", "Maximum X", "Maximum Y", "Unadjusted Cut Volume", "Unadjusted Fill Volume", "Unadjusted Net Volume", "Cut Factor", "Fill Factor", "Adjusted Cut Volume", "Adjusted Fill Volume", "Adjusted Net Volume", "Base Surface", "Comparison Surface", "AutoCAD Handle" };
            // Each Indexes array holds the identity order. For example, with 31 captions Indexes5
            // becomes 0, 1, 2, ..., 30.
            Indexes5 = new int[Names5.Length];

            for (int i = 0; i <= Names5.Length - 1; i++)
            {
                Indexes5[i] = i;
            }

            // Widths5 is zeroed, then the distinct values 1, 2 and 3 go to Surface Name (0),
            // Surface Style (2) and Locked (5). Every other position stays 0.
            Widths5 = new int[Names5.Length];

            for (int i = 0; i <= Names5.Length - 1; i++)
            {
                Widths5[i] = 0;
            }

            Widths5[0] = 1;
            Widths5[2] = 2;
            Widths5[5] = 3;
            // All surface columns start checked, and the next step unchecks position 30. That
            // fixed index matches the handle only while the handle is the 31st caption.
            Checked6 = new bool[Names5.Length];

            for (int i = 0; i <= Names5.Length - 1; i++)
            {
                Checked6[i] = true;
            }

            Checked6[30] = false;
            // Names, type, style and the base and comparison surfaces (0 to 2, 28, 29) end Left.
            // The two counts and Locked (3 to 5) and the handle (30) end Center. The measured
            // values between them keep Right.
            Alignment6 = new HorizontalAlignment[Names5.Length];

            for (int i = 0; i <= Alignment6.Length - 1; i++)
            {
                Alignment6[i] = HorizontalAlignment.Right;
            }

            Alignment6[0] = HorizontalAlignment.Left;
            Alignment6[1] = HorizontalAlignment.Left;
            Alignment6[2] = HorizontalAlignment.Left;
            Alignment6[3] = HorizontalAlignment.Center;
            Alignment6[4] = HorizontalAlignment.Center;
            Alignment6[5] = HorizontalAlignment.Center;
            Alignment6[28] = HorizontalAlignment.Left;
            Alignment6[29] = HorizontalAlignment.Left;
            Alignment6[30] = HorizontalAlignment.Center;

            // The triangle table has 19 captions: an index, three edge slopes, three vertices and
            // six edge lengths. It has no Widths array, all columns stay checked, and only Index
            // is moved to Left.
            Names6 = new string[] { "Index", "Edge A Slope", "Edge B Slope", "Edge C Slope", "Vertex 1 Easting", "Vertex 1 Northing", "Vertex 1 Elevation", "Vertex 2 Easting", "Vertex 2 Northing", "Vertex 2 Elevation", "Vertex 3 Easting", "Vertex 3 Northing", "Vertex 3 Elevation", "Edge A 2D Length", "Edge B 2D Length", "Edge C 2D Length", "Edge A 3D Length", "Edge B 3D Length", "Edge C 3D Length" };
            Indexes6 = new int[Names6.Length];

            for (int i = 0; i <= Names6.Length - 1; i++)
            {
                Indexes6[i] = i;
            }

            Checked7 = new bool[Names6.Length];

            for (int i = 0; i <= Names6.Length - 1; i++)
            {
                Checked7[i] = true;
            }

            Alignment7 = new HorizontalAlignment[Names6.Length];

            for (int i = 0; i <= Alignment7.Length - 1; i++)
            {
                Alignment7[i] = HorizontalAlignment.Right;
            }

            Alignment7[0] = HorizontalAlignment.Left;

            // This table has 17 captions, with top, right, bottom and left edges and corner
            // vertices. It is built like the table above: no Widths array, all columns checked,
            // and only Index set to Left.
            Names7 = new string[] { "Index", "Edge Top Slope", "Edge Right Slope", "Edge Bottom Slope", "Edge Left Slope", "Vertex Top Left Easting", "Vertex Top Left Northing", "Vertex Top Left Elevation", "Vertex Top Right Easting", "Vertex Top Right Northing", "Vertex Top Right Elevation", "Vertex Bottom Right Easting", "Vertex Bottom Right Northing", "Vertex Bottom Right Elevation", "Vertex Bottom Left Easting", "Vertex Bottom Left Northing", "Vertex Bottom Left Elevation" };
            Indexes7 = new int[Names7.Length];

            for (int i = 0; i <= Names7.Length - 1; i++)
            {
                Indexes7[i] = i;
            }

            Checked8 = new bool[Names7.Length];

            for (int i = 0; i <= Names7.Length - 1; i++)
            {
                Checked8[i] = true;
            }

            Alignment8 = new HorizontalAlignment[Names7.Length];

            for (int i = 0; i <= Alignment8.Length - 1; i++)
            {
                Alignment8[i] = HorizontalAlignment.Right;
            }

            Alignment8[0] = HorizontalAlignment.Left;

            // The corridor table has 9 captions, with the handle at 8. Widths1 gets 1 at Corridor
            // Name, 3 at Code Set Style, 4 at Automatic Rebuild and 5 at Region Lock Mode.
            Names1 = new string[] { "Corridor Name", "Baselines", "Object Style", "Code Set Style", "Automatic Rebuild", "Region Lock Mode", "Corridor Surfaces", "Slope Patterns", "AutoCAD Handle" };
            Indexes1 = new int[Names1.Length];

            for (int i = 0; i <= Names1.Length - 1; i++)
            {
                Indexes1[i] = i;
            }

            Widths1 = new int[Names1.Length];

            for (int i = 0; i <= Names1.Length - 1; i++)
            {
                Widths1[i] = 0;
            }

            Widths1[0] = 1;
            Widths1[3] = 3;
            Widths1[4] = 4;
            Widths1[5] = 5;
            Checked2 = new bool[Names1.Length];

            for (int i = 0; i <= Names1.Length - 1; i++)
            {
                Checked2[i] = true;
            }

            Checked2[8] = false;
            // After the overrides below, all nine positions are Left or Center, so no corridor
            // column keeps the Right set by the loop.
            Alignment2 = new HorizontalAlignment[Names1.Length];

            for (int i = 0; i <= Alignment2.Length - 1; i++)
            {
                Alignment2[i] = HorizontalAlignment.Right;
            }

            Alignment2[0] = HorizontalAlignment.Left;
            Alignment2[1] = HorizontalAlignment.Center;
            Alignment2[2] = HorizontalAlignment.Left;
            Alignment2[3] = HorizontalAlignment.Left;
            Alignment2[4] = HorizontalAlignment.Center;
            Alignment2[5] = HorizontalAlignment.Left;
            Alignment2[6] = HorizontalAlignment.Center;
            Alignment2[7] = HorizontalAlignment.Center;
            Alignment2[8] = HorizontalAlignment.Center;

            // This table has 10 captions. Its last one, Corridor AutoCAD Handle at 9, is the one
            // unchecked. Widths2 gets 1 at Name, 2 at Start Station, 3 at End Station and 4 at
            // Assembly.
            Names2 = new string[] { "Name", "Alignment", "Profile", "Assembly", "Start Station", "End Station", "Station Count", "Feature Line Count", "Corridor Name", "Corridor AutoCAD Handle" };
            Indexes2 = new int[Names2.Length];

            for (int i = 0; i <= Names2.Length - 1; i++)
            {
                Indexes2[i] = i;
            }

            Widths2 = new int[Names2.Length];

            for (int i = 0; i <= Names2.Length - 1; i++)
            {
                Widths2[i] = 0;
            }

            Widths2[0] = 1;
            Widths2[3] = 4;
            Widths2[4] = 2;
            Widths2[5] = 3;
            Checked3 = new bool[Names2.Length];

            for (int i = 0; i <= Names2.Length - 1; i++)
            {
                Checked3[i] = true;
            }

            Checked3[9] = false;
            // Text columns 0 to 3 and Corridor Name (8) end Left. The two counts (6, 7) and the
            // handle (9) end Center. Start and End Station (4, 5) keep Right.
            Alignment3 = new HorizontalAlignment[Names2.Length];

            for (int i = 0; i <= Alignment3.Length - 1; i++)
            {
                Alignment3[i] = HorizontalAlignment.Right;
            }

            Alignment3[0] = HorizontalAlignment.Left;
            Alignment3[1] = HorizontalAlignment.Left;
            Alignment3[2] = HorizontalAlignment.Left;
            Alignment3[3] = HorizontalAlignment.Left;
            Alignment3[6] = HorizontalAlignment.Center;
            Alignment3[7] = HorizontalAlignment.Center;
            Alignment3[8] = HorizontalAlignment.Left;
            Alignment3[9] = HorizontalAlignment.Center;

            // This table has 9 captions and no Widths array, and all columns stay checked. Name
            // and the last two text columns (7, 8) end Left, Points and Breaks (5, 6) end Center,
            // and stations and offsets keep Right.
            Names3 = new string[] { "Name", "Start Station", "End Station", "Start Offset", "End Offset", "Points", "Breaks", "Object Style", "Baseline" };
            Indexes3 = new int[Names3.Length];

            for (int i = 0; i <= Names3.Length - 1; i++)
            {
                Indexes3[i] = i;
            }

            Checked4 = new bool[Names3.Length];

            for (int i = 0; i <= Names3.Length - 1; i++)
            {
                Checked4[i] = true;
            }

            Alignment4 = new HorizontalAlignment[Names3.Length];

            for (int i = 0; i <= Alignment4.Length - 1; i++)
            {
                Alignment4[i] = HorizontalAlignment.Right;
            }

            Alignment4[0] = HorizontalAlignment.Left;
            Alignment4[5] = HorizontalAlignment.Center;
            Alignment4[6] = HorizontalAlignment.Center;
            Alignment4[7] = HorizontalAlignment.Left;
            Alignment4[8] = HorizontalAlignment.Left;

            // This table has 11 captions, all checked, and no Widths array. Point, Baseline,
            // Region and Assembly end Left, while Point Code (10) keeps Right along with the
            // numbers.
            Names4 = new string[] { "Point", "Station", "Easting", "Northing", "Elevation", "Offset from Baseline", "Baseline Bearing", "Baseline", "Region", "Assembly", "Point Code" };
            Indexes4 = new int[Names4.Length];

            for (int i = 0; i <= Names4.Length - 1; i++)
            {
                Indexes4[i] = i;
            }

            Checked5 = new bool[Names4.Length];

            for (int i = 0; i <= Names4.Length - 1; i++)
            {
                Checked5[i] = true;
            }

            Alignment5 = new HorizontalAlignment[Names4.Length];

            for (int i = 0; i <= Alignment5.Length - 1; i++)
            {
                Alignment5[i] = HorizontalAlignment.Right;
            }

            Alignment5[0] = HorizontalAlignment.Left;
            Alignment5[7] = HorizontalAlignment.Left;
            Alignment5[8] = HorizontalAlignment.Left;
            Alignment5[9] = HorizontalAlignment.Left;

            // The point group table has 11 captions, with the handle at 10. Seven positions get
            // distinct nonzero Widths8 values, for example Point Group Name 1, Point Style 2 and
            // Locked 4.
            Names8 = new string[] { "Point Group Name", "Point Count", "Classification", "Locked", "Point Style", "Override Point Style", "Point Label Style", "Override Point Label Style", "Override Raw Description", "Override Elevation", "AutoCAD Handle" };
            Indexes8 = new int[Names8.Length];

            for (int i = 0; i <= Names8.Length - 1; i++)
            {
                Indexes8[i] = i;
            }

            Widths8 = new int[Names8.Length];

            for (int i = 0; i <= Names8.Length - 1; i++)
            {
                Widths8[i] = 0;
            }

            Widths8[0] = 1;
            Widths8[3] = 4;
            Widths8[4] = 2;
            Widths8[5] = 5;
            Widths8[7] = 6;
            Widths8[8] = 9;
            Widths8[9] = 7;
            Checked9 = new bool[Names8.Length];

            for (int i = 0; i <= Names8.Length - 1; i++)
            {
                Checked9[i] = true;
            }

            Checked9[10] = false;
            // Every position from 0 to 10 is overridden below, alternating Left for names and
            // styles with Center for counts, flags and the handle, so no column keeps Right.
            Alignment9 = new HorizontalAlignment[Names8.Length];

            for (int i = 0; i <= Alignment9.Length - 1; i++)
            {
                Alignment9[i] = HorizontalAlignment.Right;
            }

            Alignment9[0] = HorizontalAlignment.Left;
            Alignment9[1] = HorizontalAlignment.Center;
            Alignment9[2] = HorizontalAlignment.Left;
            Alignment9[3] = HorizontalAlignment.Center;
            Alignment9[4] = HorizontalAlignment.Left;
            Alignment9[5] = HorizontalAlignment.Center;
            Alignment9[6] = HorizontalAlignment.Left;
            Alignment9[7] = HorizontalAlignment.Center;
            Alignment9[8] = HorizontalAlignment.Center;
            Alignment9[9] = HorizontalAlignment.Center;
            Alignment9[10] = HorizontalAlignment.Center;

            // The point table has 33 captions, positions 0 to 32, with the handle last and
            // unchecked. Widths9 gives twelve positions distinct nonzero values, with Name 1,
            // Easting 2, Northing 3 and Elevation 4.
            Names9 = new string[] { "Point", "Name", "Easting", "Northing", "Elevation", "Elevation Override", "Raw Description", "Full Description", "Description Format", "Raw Description Override", "Full Description Override", "Grid Easting", "Grid Northing", "Longitude", "Latitude", "Scale Factor", "Convergence", "Point Style", "Point Style Override", "Point Label Style", "Point Label Style Override", "Point Layer", "Project Version", "X-Y Scale Factor", "Z Scale Factor", "Marker Rotation", "Label Rotation", "Checked Out", "Locked", "Movable", "Project Point", "Survey Point", "AutoCAD Handle" };
            Indexes9 = new int[Names9.Length];

            for (int i = 0; i <= Names9.Length - 1; i++)
            {
                Indexes9[i] = i;
            }

            Widths9 = new int[Names9.Length];

            for (int i = 0; i <= Names9.Length - 1; i++)
            {
                Widths9[i] = 0;
            }

            Widths9[1] = 1;
            Widths9[2] = 2;
            Widths9[3] = 3;
            Widths9[4] = 4;
            Widths9[6] = 5;
            Widths9[8] = 6;
            Widths9[17] = 12;
            Widths9[23] = 8;
            Widths9[24] = 9;
            Widths9[25] = 10;
            Widths9[26] = 11;
            Widths9[28] = 13;
            Checked10 = new bool[Names9.Length];

            for (int i = 0; i <= Names9.Length - 1; i++)
            {
                Checked10[i] = true;
            }

            Checked10[32] = false;
            // Descriptions, styles and the layer (1, 6 to 10, 17 to 21) end Left. Project Version
            // (22), the status flags (27 to 31) and the handle (32) end Center. The coordinates,
            // grid, geographic and scale values keep Right.
            Alignment10 = new HorizontalAlignment[Names9.Length];

            for (int i = 0; i <= Alignment10.Length - 1; i++)
            {
                Alignment10[i] = HorizontalAlignment.Right;
            }

            Alignment10[0] = HorizontalAlignment.Left;
            Alignment10[1] = HorizontalAlignment.Left;
            Alignment10[6] = HorizontalAlignment.Left;
            Alignment10[7] = HorizontalAlignment.Left;
            Alignment10[8] = HorizontalAlignment.Left;
            Alignment10[9] = HorizontalAlignment.Left;
            Alignment10[10] = HorizontalAlignment.Left;
            Alignment10[17] = HorizontalAlignment.Left;
            Alignment10[18] = HorizontalAlignment.Left;
            Alignment10[19] = HorizontalAlignment.Left;
            Alignment10[20] = HorizontalAlignment.Left;
            Alignment10[21] = HorizontalAlignment.Left;
            Alignment10[22] = HorizontalAlignment.Center;
            Alignment10[27] = HorizontalAlignment.Center;
            Alignment10[28] = HorizontalAlignment.Center;
            Alignment10[29] = HorizontalAlignment.Center;
            Alignment10[30] = HorizontalAlignment.Center;
            Alignment10[31] = HorizontalAlignment.Center;
            Alignment10[32] = HorizontalAlignment.Center;

            // This table has 10 captions, with the handle at 9. Widths10 marks only Name (1) and
            // Object Style (2). This loop's bound uses Indexes10.Length, which equals
            // Names10.Length because one array is sized from the other.
            Names10 = new string[] { "Name", "Point Count", "Object Style", "2D Length", "3D Length", "Minimum Elevation", "Maximum Elevation", "Minimum Gradient", "Maximum Gradient", "AutoCAD Handle" };
            Indexes10 = new int[Names10.Length];

            for (int i = 0; i <= Indexes10.Length - 1; i++)
            {
                Indexes10[i] = i;
            }

            Widths10 = new int[Names10.Length];

            for (int i = 0; i <= Names10.Length - 1; i++)
            {
                Widths10[i] = 0;
            }

            Widths10[0] = 1;
            Widths10[2] = 2;
            Checked11 = new bool[Names10.Length];

            for (int i = 0; i <= Checked11.Length - 1; i++)
            {
                Checked11[i] = true;
            }

            Checked11[9] = false;
            Alignment11 = new HorizontalAlignment[Names10.Length];

            for (int i = 0; i <= Alignment11.Length - 1; i++)
            {
                Alignment11[i] = HorizontalAlignment.Right;
            }

            Alignment11[0] = HorizontalAlignment.Left;
            Alignment11[1] = HorizontalAlignment.Center;
            Alignment11[2] = HorizontalAlignment.Left;
            Alignment11[9] = HorizontalAlignment.Center;

            // This table has 8 captions, with the handle at 7. Area and Perimeter keep Right,
            // Number and Segment Count end Center, and the name and the two style columns end
            // Left.
            Names11 = new string[] { "Name", "Number", "Area", "Perimeter", "Object Style", "Area Label Style", "Segment Count", "AutoCAD Handle" };
            Indexes11 = new int[Names11.Length];

            for (int i = 0; i <= Indexes11.Length - 1; i++)
            {
                Indexes11[i] = i;
            }

            Widths11 = new int[Names11.Length];

            for (int i = 0; i <= Names11.Length - 1; i++)
            {
                Widths11[i] = 0;
            }

            Widths11[0] = 1;
            Widths11[4] = 2;
            Checked12 = new bool[Names11.Length];

            for (int i = 0; i <= Checked12.Length - 1; i++)
            {
                Checked12[i] = true;
            }

            Checked12[7] = false;
            Alignment12 = new HorizontalAlignment[Names11.Length];

            for (int i = 0; i <= Alignment12.Length - 1; i++)
            {
                Alignment12[i] = HorizontalAlignment.Right;
            }

            Alignment12[0] = HorizontalAlignment.Left;
            Alignment12[1] = HorizontalAlignment.Center;
            Alignment12[4] = HorizontalAlignment.Left;
            Alignment12[5] = HorizontalAlignment.Left;
            Alignment12[6] = HorizontalAlignment.Center;
            Alignment12[7] = HorizontalAlignment.Center;

            // This table has 10 captions, all checked. Only Point is moved to Left, so Station
            // through Deflection Angle keep Right.
            Names12 = new string[] { "Point", "Station", "Easting", "Northing", "Elevation", "2D Distance", "Gradient In", "Gradient Out", "Bulge", "Deflection Angle" };
            Indexes12 = new int[Names12.Length];

            for (int i = 0; i <= Names12.Length - 1; i++)
            {
                Indexes12[i] = i;
            }

            // Nothing below sets Widths12, so every entry stays at the zero that C# gives a new
            // int array. That is the same state the explicit zeroing loops produce elsewhere.
            Widths12 = new int[Names12.Length];
            Checked13 = new bool[Names12.Length];

            for (int i = 0; i <= Names12.Length - 1; i++)
            {
                Checked13[i] = true;
            }

            Alignment13 = new HorizontalAlignment[Names12.Length];

            for (int i = 0; i <= Alignment13.Length - 1; i++)
            {
                Alignment13[i] = HorizontalAlignment.Right;
            }

            Alignment13[0] = HorizontalAlignment.Left;

            // This table has 14 captions and no Widths array, and all columns stay checked.
            // Segment ends Left, Boundary ends Center and Type ends Left, while the coordinates
            // and geometry values keep Right.
            Names13 = new string[] { "Segment", "Boundary", "Type", "Start Easting", "Start Northing", "Start Elevation", "End Easting", "End Northing", "End Elevation", "Length", "Radius", "Tangent", "Bulge", "Deflection Angle" };
            Indexes13 = new int[Names13.Length];

            for (int i = 0; i <= Names13.Length - 1; i++)
            {
                Indexes13[i] = i;
            }

            Checked14 = new bool[Names13.Length];

            for (int i = 0; i <= Names13.Length - 1; i++)
            {
                Checked14[i] = true;
            }

            Alignment14 = new HorizontalAlignment[Names13.Length];

            for (int i = 0; i <= Alignment14.Length - 1; i++)
            {
                Alignment14[i] = HorizontalAlignment.Right;
            }

            Alignment14[0] = HorizontalAlignment.Left;
            Alignment14[1] = HorizontalAlignment.Center;
            Alignment14[2] = HorizontalAlignment.Left;

            // The pipe network table has 11 captions, with the handle at 10. Widths14 marks only
            // Pipe Network Name (1) and Parts List (6). Every Alignment15 position is overridden
            // below, so none stays Right.
            Names14 = new string[] { "Pipe Network Name", "Structure Count", "Pipe Count", "Parts List", "Default Reference Alignment", "Default Reference Surface", "Structure Plan Label Style", "Pipe Plan Label Style", "Structure Plan Layer", "Pipe Plan Layer", "AutoCAD Handle" };
            Indexes14 = new int[Names14.Length];

            for (int i = 0; i <= Names14.Length - 1; i++)
            {
                Indexes14[i] = i;
            }

            Widths14 = new int[Names14.Length];

            for (int i = 0; i <= Names14.Length - 1; i++)
            {
                Widths14[i] = 0;
            }

            Widths14[0] = 1;
            Widths14[3] = 6;
            Checked15 = new bool[Names14.Length];

            for (int i = 0; i <= Names14.Length - 1; i++)
            {
                Checked15[i] = true;
            }

            Checked15[10] = false;
            Alignment15 = new HorizontalAlignment[Names14.Length];

            for (int i = 0; i <= Alignment15.Length - 1; i++)
            {
                Alignment15[i] = HorizontalAlignment.Right;
            }

            Alignment15[0] = HorizontalAlignment.Left;
            Alignment15[1] = HorizontalAlignment.Center;
            Alignment15[2] = HorizontalAlignment.Center;
            Alignment15[3] = HorizontalAlignment.Left;
            Alignment15[4] = HorizontalAlignment.Left;
            Alignment15[5] = HorizontalAlignment.Left;
            Alignment15[6] = HorizontalAlignment.Left;
            Alignment15[7] = HorizontalAlignment.Left;
            Alignment15[8] = HorizontalAlignment.Left;
            Alignment15[9] = HorizontalAlignment.Left;
            Alignment15[10] = HorizontalAlignment.Center;

            // The pipe table has 57 captions, positions 0 to 56, with the handle last and
            // unchecked. Because so many later lines use fixed positions up to 56, inserting a
            // caption here shifts most of the Widths15 and Alignment16 settings.
            Names15 = new string[] { "Pipe Name", "Part Type", "Shape", "Object Style", "Path Type", "Path Radius", "Start Structure", "Start Easting", "Start Northing", "Start Invert Elevation", "Start Centerline Elevation", "Start Crown Elevation", "End Structure", "End Easting", "End Northing", "End Invert Elevation", "End Centerline Elevation", "End Crown Elevation", "Rule Set Style", "Override Rule Set", "Render Material", "Inner Width", "Inner Height", "Wall Thickness", "Reference Alignment", "Start Station", "End Station", "Start Offset", "End Offset", "Reference Surface", "Minimum Cover", "Maximum Cover", "Start Cover", "End Cover", "Slope", "2D Length (Center to Center)", "3D Length (Center to Center)", "2D Length (To Inside Edge)", "3D Length (To Inside Edge)", "Start Direction", "End Direction", "Flow Direction", "Pipe Flow Direction Method", "Chord Length", "Radius Point Easting", "Radius Point Northing", "Hydraulic Grade Line Up", "Hydraulic Grade Line Down", "Energy Grade Line Up", "Energy Grade Line Down", "Flow Rate", "Junction Loss", "Return Period", "Part Description", "Part Size Name", "Rule Violations", "AutoCAD Handle" };
            Indexes15 = new int[Names15.Length];

            for (int i = 0; i <= Names15.Length - 1; i++)
            {
                Indexes15[i] = i;
            }

            Widths15 = new int[Names15.Length];

            for (int i = 0; i <= Names15.Length - 1; i++)
            {
                Widths15[i] = 0;
            }

            // Twenty-seven positions get nonzero values, all different from each other and between
            // 1 and 30. For example, Pipe Name gets 1, Inner Width 2, Slope 3 and Start Invert
            // Elevation 5. When a value is changed, the others need checking so it does not repeat
            // one of them.
            Widths15[0] = 1;
            Widths15[3] = 29;
            Widths15[6] = 9;
            Widths15[7] = 18;
            Widths15[8] = 19;
            Widths15[9] = 5;
            Widths15[10] = 22;
            Widths15[11] = 24;
            Widths15[12] = 10;
            Widths15[13] = 20;
            Widths15[14] = 21;
            Widths15[15] = 6;
            Widths15[16] = 23;
            Widths15[17] = 25;
            Widths15[18] = 30;
            Widths15[21] = 2;
            Widths15[22] = 26;
            Widths15[23] = 7;
            Widths15[34] = 3;
            Widths15[42] = 8;
            Widths15[46] = 11;
            Widths15[47] = 12;
            Widths15[48] = 13;
            Widths15[49] = 14;
            Widths15[50] = 15;
            Widths15[51] = 16;
            Widths15[52] = 17;
            Checked16 = new bool[Names15.Length];

            for (int i = 0; i <= Names15.Length - 1; i++)
            {
                Checked16[i] = true;
            }

            Checked16[56] = false;
            // Names, part and style text, the structure names, Render Material and the reference
            // objects end Left. Override Rule Set, the two flow-direction columns (41, 42), Return
            // Period (52), Rule Violations and the handle end Center. The measurements keep Right.
            Alignment16 = new HorizontalAlignment[Names15.Length];

            for (int i = 0; i <= Alignment16.Length - 1; i++)
            {
                Alignment16[i] = HorizontalAlignment.Right;
            }

            Alignment16[0] = HorizontalAlignment.Left;
            Alignment16[1] = HorizontalAlignment.Left;
            Alignment16[2] = HorizontalAlignment.Left;
            Alignment16[3] = HorizontalAlignment.Left;
            Alignment16[4] = HorizontalAlignment.Left;
            Alignment16[6] = HorizontalAlignment.Left;
            Alignment16[12] = HorizontalAlignment.Left;
            Alignment16[18] = HorizontalAlignment.Left;
            Alignment16[19] = HorizontalAlignment.Center;
            Alignment16[20] = HorizontalAlignment.Left;
            Alignment16[24] = HorizontalAlignment.Left;
            Alignment16[29] = HorizontalAlignment.Left;
            Alignment16[41] = HorizontalAlignment.Center;
            Alignment16[42] = HorizontalAlignment.Center;
            Alignment16[52] = HorizontalAlignment.Center;
            Alignment16[53] = HorizontalAlignment.Left;
            Alignment16[54] = HorizontalAlignment.Left;
            Alignment16[55] = HorizontalAlignment.Center;
            Alignment16[56] = HorizontalAlignment.Center;

            // The structure table has 48 captions, positions 0 to 47, with the handle last and
            // unchecked.
            Names16 = new string[] { "Structure Name", "Part Type", "Part Subtype", "Shape", "Object Style", "Connected Pipes", "Easting", "Northing", "Insertion Rim Elevation", "Surface Adjustment Value", "Automatic Surface Adjustment", "Surface Elevation", "Reference Surface", "Reference Alignment", "Station", "Offset", "Rule Set Style", "Override Rule Set", "Render Material", "Inner Width", "Inner Length", "Outer Height", "Cone Height", "Rim to Sump Height", "Control Sump By", "Sump Depth", "Sump Elevation", "Floor Thickness", "Wall Thickness", "Headwall Base Thickness", "Headwall Base Width", "Frame", "Frame Width", "Frame Height", "Frame Length", "Cover", "Grate", "Rotation Angle", "Outer Length", "Outer Width", "Vertical Pipe Clearance", "Barrel Pipe Clearance", "Barrel Height", "Slab Thickness", "Part Description", "Part Size Name", "Rule Violations", "AutoCAD Handle" };
            Indexes16 = new int[Names16.Length];

            for (int i = 0; i <= Names16.Length - 1; i++)
            {
                Indexes16[i] = i;
            }

            Widths16 = new int[Names16.Length];

            for (int i = 0; i <= Names16.Length - 1; i++)
            {
                Widths16[i] = 0;
            }

            // The twenty-four nonzero entries hold each value from 1 to 24 exactly once. For
            // example, Structure Name gets 1, Easting 2, Northing 3 and Rotation Angle 4.
            Widths16[0] = 1;
            Widths16[4] = 21;
            Widths16[6] = 2;
            Widths16[7] = 3;
            Widths16[8] = 19;
            Widths16[9] = 24;
            Widths16[10] = 23;
            Widths16[16] = 22;
            Widths16[19] = 10;
            Widths16[20] = 18;
            Widths16[21] = 12;
            Widths16[22] = 5;
            Widths16[23] = 20;
            Widths16[24] = 15;
            Widths16[25] = 14;
            Widths16[26] = 13;
            Widths16[27] = 6;
            Widths16[28] = 7;
            Widths16[30] = 11;
            Widths16[32] = 9;
            Widths16[33] = 8;
            Widths16[34] = 17;
            Widths16[37] = 4;
            Widths16[43] = 16;
            Checked17 = new bool[Names16.Length];

            for (int i = 0; i <= Names16.Length - 1; i++)
            {
                Checked17[i] = true;
            }

            Checked17[47] = false;
            // Text and style columns end Left. Connected Pipes, Automatic Surface Adjustment,
            // Override Rule Set, Control Sump By, Rule Violations and the handle end Center.
            // Dimensions and elevations keep Right.
            Alignment17 = new HorizontalAlignment[Names16.Length];

            for (int i = 0; i <= Alignment17.Length - 1; i++)
            {
                Alignment17[i] = HorizontalAlignment.Right;
            }

            Alignment17[0] = HorizontalAlignment.Left;
            Alignment17[1] = HorizontalAlignment.Left;
            Alignment17[2] = HorizontalAlignment.Left;
            Alignment17[3] = HorizontalAlignment.Left;
            Alignment17[4] = HorizontalAlignment.Left;
            Alignment17[5] = HorizontalAlignment.Center;
            Alignment17[10] = HorizontalAlignment.Center;
            Alignment17[12] = HorizontalAlignment.Left;
            Alignment17[13] = HorizontalAlignment.Left;
            Alignment17[16] = HorizontalAlignment.Left;
            Alignment17[17] = HorizontalAlignment.Center;
            Alignment17[18] = HorizontalAlignment.Left;
            Alignment17[24] = HorizontalAlignment.Center;
            Alignment17[31] = HorizontalAlignment.Left;
            Alignment17[35] = HorizontalAlignment.Left;
            Alignment17[36] = HorizontalAlignment.Left;
            Alignment17[44] = HorizontalAlignment.Left;
            Alignment17[45] = HorizontalAlignment.Left;
            Alignment17[46] = HorizontalAlignment.Center;
            Alignment17[47] = HorizontalAlignment.Center;

            // This table has 6 captions, with the handle at 5. Only Name gets a Widths17 value
            // (1). Alignment Name ends Left, and Sample Line Count and the handle end Center.
            Names17 = new string[] { "Name", "Start Station", "End Station", "Alignment Name", "Sample Line Count", "AutoCAD Handle" };
            Indexes17 = new int[Names17.Length];

            for (int i = 0; i <= Names17.Length - 1; i++)
            {
                Indexes17[i] = i;
            }

            Widths17 = new int[Names17.Length];

            for (int i = 0; i <= Names17.Length - 1; i++)
            {
                Widths17[i] = 0;
            }

            Widths17[0] = 1;
            Checked18 = new bool[Names17.Length];

            for (int i = 0; i <= Names17.Length - 1; i++)
            {
                Checked18[i] = true;
            }

            Checked18[5] = false;
            Alignment18 = new HorizontalAlignment[Names17.Length];

            for (int i = 0; i <= Names17.Length - 1; i++)
            {
                Alignment18[i] = HorizontalAlignment.Right;
            }

            Alignment18[0] = HorizontalAlignment.Left;
            Alignment18[3] = HorizontalAlignment.Left;
            Alignment18[4] = HorizontalAlignment.Center;
            Alignment18[5] = HorizontalAlignment.Center;

            Names18 = new string[] { "Index", "Sample Line", "Station", "Object Style", "AutoCAD Handle" };
            Indexes18 = new int[Names18.Length];

            for (int i = 0; i <= Names18.Length - 1; i++)
            {
                Indexes18[i] = i;
            }

            Widths18 = new int[Names18.Length];

            for (int i = 0; i <= Names18.Length - 1; i++)
            {
                Widths18[i] = 0;
            }

            Widths18[1] = 1;
            Widths18[3] = 2;
            Checked19 = new bool[Names18.Length];

            for (int i = 0; i <= Names18.Length - 1; i++)
            {
                Checked19[i] = true;
            }

            Checked19[4] = false;
            Alignment19 = new HorizontalAlignment[Names18.Length];

            for (int i = 0; i <= Names18.Length - 1; i++)
            {
                Alignment19[i] = HorizontalAlignment.Right;
            }

            Alignment19[0] = HorizontalAlignment.Left;
            Alignment19[1] = HorizontalAlignment.Left;
            Alignment19[3] = HorizontalAlignment.Left;
            Alignment19[4] = HorizontalAlignment.Center;

            // This table has 6 captions and no Widths array, all checked. Only Point is moved to
            // Left, so the offsets, elevation and slope keep Right.
            Names19 = new string[] { "Point", "Alignment Offset", "Elevation", "Horizontal Offset from Previous Point", "Vertical Offset from Previous Point", "Slope from Previous Point" };
            Indexes19 = new int[Names19.Length];

            for (int i = 0; i <= Names19.Length - 1; i++)
            {
                Indexes19[i] = i;
            }

            Checked20 = new bool[Names19.Length];

            for (int i = 0; i <= Names19.Length - 1; i++)
            {
                Checked20[i] = true;
            }

            Alignment20 = new HorizontalAlignment[Names19.Length];

            for (int i = 0; i <= Alignment20.Length - 1; i++)
            {
                Alignment20[i] = HorizontalAlignment.Right;
            }

            Alignment20[0] = HorizontalAlignment.Left;

            // The block table has 8 captions, with the handle at 7. Widths20 is zeroed but no
            // position gets a nonzero value. The four flag-like columns and Attributes end Center,
            // and Comments ends Left.
            Names20 = new string[] { "Block Name", "Count", "Dynamic", "Explodable", "Preview Icon", "Attributes", "Comments", "AutoCAD Handle" };
            Indexes20 = new int[Names20.Length];

            for (int i = 0; i <= Names20.Length - 1; i++)
            {
                Indexes20[i] = i;
            }

            Widths20 = new int[Names20.Length];

            for (int i = 0; i <= Names20.Length - 1; i++)
            {
                Widths20[i] = 0;
            }

            Checked21 = new bool[Names20.Length];

            for (int i = 0; i <= Names20.Length - 1; i++)
            {
                Checked21[i] = true;
            }

            Checked21[7] = false;
            Alignment21 = new HorizontalAlignment[Names20.Length];

            for (int i = 0; i <= Names20.Length - 1; i++)
            {
                Alignment21[i] = HorizontalAlignment.Right;
            }

            Alignment21[0] = HorizontalAlignment.Left;
            Alignment21[1] = HorizontalAlignment.Center;
            Alignment21[2] = HorizontalAlignment.Center;
            Alignment21[3] = HorizontalAlignment.Center;
            Alignment21[4] = HorizontalAlignment.Center;
            Alignment21[5] = HorizontalAlignment.Center;
            Alignment21[6] = HorizontalAlignment.Left;
            Alignment21[7] = HorizontalAlignment.Center;

            // This table has 11 captions, with the handle at 10. Widths21 gives positions 1 to 7
            // their own index as value, so Easting gets 1 through Rotation 7.
            Names21 = new string[] { "Block Reference", "Easting", "Northing", "Elevation", "Scale X", "Scale Y", "Scale Z", "Rotation", "Unit Factor", "Unit", "AutoCAD Handle" };
            Indexes21 = new int[Names21.Length];

            for (int i = 0; i <= Names21.Length - 1; i++)
            {
                Indexes21[i] = i;
            }

            Widths21 = new int[Names21.Length];

            for (int i = 0; i <= Names21.Length - 1; i++)
            {
                Widths21[i] = 0;
            }

            Widths21[1] = 1;
            Widths21[2] = 2;
            Widths21[3] = 3;
            Widths21[4] = 4;
            Widths21[5] = 5;
            Widths21[6] = 6;
            Widths21[7] = 7;
            Checked22 = new bool[Names21.Length];

            for (int i = 0; i <= Names21.Length - 1; i++)
            {
                Checked22[i] = true;
            }

            Checked22[10] = false;
            // The result is Block Reference Left, positions 1 to 8 Right, and Unit and the handle
            // Center. The explicit Right lines give the same value the loop already set.
            Alignment22 = new HorizontalAlignment[Names21.Length];

            for (int i = 0; i <= Names21.Length - 1; i++)
            {
                Alignment22[i] = HorizontalAlignment.Right;
            }

            Alignment22[0] = HorizontalAlignment.Left;
            Alignment22[1] = HorizontalAlignment.Right;
            Alignment22[2] = HorizontalAlignment.Right;
            Alignment22[3] = HorizontalAlignment.Right;
            Alignment22[4] = HorizontalAlignment.Right;
            Alignment22[5] = HorizontalAlignment.Right;
            Alignment22[6] = HorizontalAlignment.Right;
            Alignment22[7] = HorizontalAlignment.Right;
            Alignment22[8] = HorizontalAlignment.Right;
            Alignment22[9] = HorizontalAlignment.Center;
            Alignment22[10] = HorizontalAlignment.Center;

            // The attribute table has 9 captions, with the handle at 8. Only Attribute Value gets
            // a Widths22 value. The tag and both value columns end Left, and the five flags and
            // the handle end Center.
            Names22 = new string[] { "Attribute Tag", "Attribute Value", "MText Value", "Multiple Lines", "Invisible", "Constant", "Verifiable", "Preset", "AutoCAD Handle" };
            Indexes22 = new int[Names22.Length];

            for (int i = 0; i <= Names22.Length - 1; i++)
            {
                Indexes22[i] = i;
            }

            Widths22 = new int[Names22.Length];

            for (int i = 0; i <= Names22.Length - 1; i++)
            {
                Widths22[i] = 0;
            }

            Widths22[1] = 1;
            Checked23 = new bool[Names22.Length];

            for (int i = 0; i <= Names22.Length - 1; i++)
            {
                Checked23[i] = true;
            }

            Checked23[8] = false;
            Alignment23 = new HorizontalAlignment[Names22.Length];

            for (int i = 0; i <= Alignment23.Length - 1; i++)
            {
                Alignment23[i] = HorizontalAlignment.Right;
            }

            Alignment23[0] = HorizontalAlignment.Left;
            Alignment23[1] = HorizontalAlignment.Left;
            Alignment23[2] = HorizontalAlignment.Left;
            Alignment23[3] = HorizontalAlignment.Center;
            Alignment23[4] = HorizontalAlignment.Center;
            Alignment23[5] = HorizontalAlignment.Center;
            Alignment23[6] = HorizontalAlignment.Center;
            Alignment23[7] = HorizontalAlignment.Center;
            Alignment23[8] = HorizontalAlignment.Center;

            // The assembly table has 8 captions, with the handle at 7. Widths23 gives Assembly
            // Name 1, Code Set Style 2, Type 3 and Object Style 4. Every Alignment24 position is
            // overridden below.
            Names23 = new string[] { "Assembly Name", "Corridors", "Code Set Style", "Object Style", "Type", "Subassemblies", "Offset Assemblies", "AutoCAD Handle" };
            Indexes23 = new int[Names23.Length];

            for (int i = 0; i <= Names23.Length - 1; i++)
            {
                Indexes23[i] = i;
            }

            Widths23 = new int[Names23.Length];

            for (int i = 0; i <= Names23.Length - 1; i++)
            {
                Widths23[i] = 0;
            }

            Widths23[0] = 1;
            Widths23[2] = 2;
            Widths23[3] = 4;
            Widths23[4] = 3;
            Checked24 = new bool[Names23.Length];

            for (int i = 0; i <= Names23.Length - 1; i++)
            {
                Checked24[i] = true;
            }

            Checked24[7] = false;
            Alignment24 = new HorizontalAlignment[Names23.Length];

            for (int i = 0; i <= Alignment24.Length - 1; i++)
            {
                Alignment24[i] = HorizontalAlignment.Right;
            }

            Alignment24[0] = HorizontalAlignment.Left;
            Alignment24[1] = HorizontalAlignment.Center;
            Alignment24[2] = HorizontalAlignment.Left;
            Alignment24[3] = HorizontalAlignment.Left;
            Alignment24[4] = HorizontalAlignment.Left;
            Alignment24[5] = HorizontalAlignment.Center;
            Alignment24[6] = HorizontalAlignment.Center;
            Alignment24[7] = HorizontalAlignment.Center;

            // This table has 9 captions, with the handle at 8. Only Subassembly Name gets a
            // Widths24 value. The counts and Type end Center and the name columns end Left, so no
            // position keeps Right.
            Names24 = new string[] { "Subassembly Name", ".NET Class Name", "Links", "Points", "Shapes", "Type", ".NET Assembly Name", "Group Name", "AutoCAD Handle" };
            Indexes24 = new int[Names24.Length];

            for (int i = 0; i <= Names24.Length - 1; i++)
            {
                Indexes24[i] = i;
            }

            Widths24 = new int[Names24.Length];

            for (int i = 0; i <= Names24.Length - 1; i++)
            {
                Widths24[i] = 0;
            }

            Widths24[0] = 1;
            Checked25 = new bool[Names24.Length];

            for (int i = 0; i <= Names24.Length - 1; i++)
            {
                Checked25[i] = true;
            }

            Checked25[8] = false;
            Alignment25 = new HorizontalAlignment[Names24.Length];

            for (int i = 0; i <= Alignment25.Length - 1; i++)
            {
                Alignment25[i] = HorizontalAlignment.Right;
            }

            Alignment25[0] = HorizontalAlignment.Left;
            Alignment25[1] = HorizontalAlignment.Left;
            Alignment25[2] = HorizontalAlignment.Center;
            Alignment25[3] = HorizontalAlignment.Center;
            Alignment25[4] = HorizontalAlignment.Center;
            Alignment25[5] = HorizontalAlignment.Center;
            Alignment25[6] = HorizontalAlignment.Left;
            Alignment25[7] = HorizontalAlignment.Left;
            Alignment25[8] = HorizontalAlignment.Center;

            // This table has 4 captions, all checked and no Widths array. Every position is
            // overridden to Left, so the Right loop leaves no trace.
            Names25 = new string[] { "Value Name", "Value", "Description", "Type" };
            Indexes25 = new int[Names25.Length];

            for (int i = 0; i <= Names25.Length - 1; i++)
            {
                Indexes25[i] = i;
            }

            Checked26 = new bool[Names25.Length];

            for (int i = 0; i <= Names25.Length - 1; i++)
            {
                Checked26[i] = true;
            }

            Alignment26 = new HorizontalAlignment[Names25.Length];

            for (int i = 0; i <= Alignment26.Length - 1; i++)
            {
                Alignment26[i] = HorizontalAlignment.Right;
            }

            Alignment26[0] = HorizontalAlignment.Left;
            Alignment26[1] = HorizontalAlignment.Left;
            Alignment26[2] = HorizontalAlignment.Left;
            Alignment26[3] = HorizontalAlignment.Left;

            // The report-builder set table uses named arrays instead of a numbered suffix and has
            // no Widths array. Its 5 columns start checked, Count ends Center, and the other four
            // end Left.
            ReportBuilderSetColumnNames = new string[] { "Name", "Count", "Action", "Options", "Output Path" };
            ReportBuilderSetColumnIndexes = new int[ReportBuilderSetColumnNames.Length];

            for (int i = 0; i <= ReportBuilderSetColumnNames.Length - 1; i++)
            {
                ReportBuilderSetColumnIndexes[i] = i;
            }

            ReportBuilderSetColumnChecked = new bool[ReportBuilderSetColumnNames.Length];

            for (int i = 0; i <= ReportBuilderSetColumnNames.Length - 1; i++)
            {
                ReportBuilderSetColumnChecked[i] = true;
            }

            ReportBuilderSetColumnAlignment = new HorizontalAlignment[ReportBuilderSetColumnNames.Length];

            for (int i = 0; i <= ReportBuilderSetColumnNames.Length - 1; i++)
            {
                ReportBuilderSetColumnAlignment[i] = HorizontalAlignment.Right;
            }

            ReportBuilderSetColumnAlignment[0] = HorizontalAlignment.Left;
            ReportBuilderSetColumnAlignment[1] = HorizontalAlignment.Center;
            ReportBuilderSetColumnAlignment[2] = HorizontalAlignment.Left;
            ReportBuilderSetColumnAlignment[3] = HorizontalAlignment.Left;
            ReportBuilderSetColumnAlignment[4] = HorizontalAlignment.Left;

            // The content table has 6 captions, all checked, and no handle column. Every position
            // is overridden to Left.
            ReportBuilderContentColumnNames = new string[] { "Index", "Name", "Type", "Parent Name", "Compared Target Object", "Content Filter" };
            ReportBuilderContentColumnIndexes = new int[ReportBuilderContentColumnNames.Length];

            for (int i = 0; i <= ReportBuilderContentColumnNames.Length - 1; i++)
            {
                ReportBuilderContentColumnIndexes[i] = i;
            }

            ReportBuilderContentColumnChecked = new bool[ReportBuilderContentColumnNames.Length];

            for (int i = 0; i <= ReportBuilderContentColumnNames.Length - 1; i++)
            {
                ReportBuilderContentColumnChecked[i] = true;
            }

            ReportBuilderContentColumnAlignment = new HorizontalAlignment[ReportBuilderContentColumnNames.Length];

            for (int i = 0; i <= ReportBuilderContentColumnNames.Length - 1; i++)
            {
                ReportBuilderContentColumnAlignment[i] = HorizontalAlignment.Right;
            }

            ReportBuilderContentColumnAlignment[0] = HorizontalAlignment.Left;
            ReportBuilderContentColumnAlignment[1] = HorizontalAlignment.Left;
            ReportBuilderContentColumnAlignment[2] = HorizontalAlignment.Left;
            ReportBuilderContentColumnAlignment[3] = HorizontalAlignment.Left;
            ReportBuilderContentColumnAlignment[4] = HorizontalAlignment.Left;
            ReportBuilderContentColumnAlignment[5] = HorizontalAlignment.Left;
        }
    }
}
