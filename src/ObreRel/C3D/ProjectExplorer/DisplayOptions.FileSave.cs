/*
 * Writes the display, report and column-layout settings held by DisplayOptions through a
 * SettingsReader built on a given file name, one WriteValue call per value, each with a section
 * name, a key and the value as text. Scalar options go under the DisplayOptions section. The
 * report header and footer field lists each get their own section, with a Count entry followed by
 * numbered Key and Value pairs. Each table's column settings are spread over four sections, whose
 * entries are keyed 1, 2, 3 and so on. The method only reads the class's members and assigns none
 * of them; its single return yields true, so a failure can only come out as an exception from a
 * write or a ToString call.
 */
namespace ObreRel.C3D.ProjectExplorer {
    internal sealed partial class DisplayOptions {
        /// <summary>
        /// The file name is not checked here and goes straight to the SettingsReader constructor.
        /// Anything that constructor or a later WriteValue throws leaves the method before the
        /// return, so a caller sees true only after every write below has been issued.
        /// </summary>
        internal bool SaveDisplayOptions2(string fileName) {
            // One SettingsReader instance receives every write below; the method makes no other
            // call on it besides WriteValue.
            SettingsReader f = new SettingsReader(fileName);

            // Each scalar option is turned into text by its own ToString, so the stored form
            // depends on the member's type: a bool gives True or False, an enum gives its member
            // name, and a double uses the current culture, so 2.5 can be written as 2,5 where a
            // comma is the decimal separator. A reference-typed member that is null would throw at
            // its ToString call.
            f.WriteValue("DisplayOptions", "AlignmentIntervalTangent", AlignmentIntervalTangent.ToString());
            f.WriteValue("DisplayOptions", "AlignmentIntervalCurve", AlignmentIntervalCurve.ToString());
            f.WriteValue("DisplayOptions", "AlignmentIntervalSpiral", AlignmentIntervalSpiral.ToString());
            f.WriteValue("DisplayOptions", "ProfileIntervalCurve", ProfileIntervalCurve.ToString());
            f.WriteValue("DisplayOptions", "DefaultElevation", DefaultElevation.ToString());
            // The decimal-place counts for the different kinds of values are written as seven
            // separate keys of the same section, one per kind, so changing one count touches only
            // its own key.
            f.WriteValue("DisplayOptions", "WorldDecimalPlaces", WorldDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "BearingDecimalPlaces", BearingDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "StationDecimalPlaces", StationDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "ElevationDecimalPlaces", ElevationDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "PercentDecimalPlaces", PercentDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "AreaDecimalPlaces", AreaDecimalPlaces.ToString());
            f.WriteValue("DisplayOptions", "VolumeDecimalPlaces", VolumeDecimalPlaces.ToString());
            // For enum-typed members, these three keys hold the member name that ToString yields.
            // The column alignments further down differ: they are cast to int first and stored as
            // numbers.
            f.WriteValue("DisplayOptions", "AlignmentStationFormat", AlignmentStationFormat.ToString());
            f.WriteValue("DisplayOptions", "BearingDisplayType", BearingDisplayType.ToString());
            f.WriteValue("DisplayOptions", "AzimuthFormat", AzimuthFormat.ToString());
            f.WriteValue("DisplayOptions", "UseDwgAmbientDisplayUnits", UseDwgAmbientDisplayUnits.ToString());
            // The report settings start here. ToString on a string returns the same text, so file
            // paths and font names are stored as they are, with no quoting or escaping applied by
            // this method.
            f.WriteValue("DisplayOptions", "ReportFileName", ReportFileName.ToString());
            f.WriteValue("DisplayOptions", "ReportLogoFilePath", ReportLogoFilePath.ToString());
            f.WriteValue("DisplayOptions", "ReportPreferredFont", ReportPreferredFont.ToString());
            f.WriteValue("DisplayOptions", "ReportShowLogo", ReportShowLogo.ToString());
            f.WriteValue("DisplayOptions", "ReportLogoAlignment", ReportLogoAlignment.ToString());
            f.WriteValue("DisplayOptions", "ReportFileType", ReportFileType.ToString());
            f.WriteValue("DisplayOptions", "ReportPaperOrientation", ReportPaperOrientation.ToString());
            f.WriteValue("DisplayOptions", "ReportPageSize", ReportPageSize.ToString());
            f.WriteValue("DisplayOptions", "ReportPageUnits", ReportPageUnits.ToString());
            f.WriteValue("DisplayOptions", "ReportPageHeaderAlignment", ReportPageHeaderAlignment.ToString());
            f.WriteValue("DisplayOptions", "ReportPageFooterAlignment", ReportPageFooterAlignment.ToString());
            f.WriteValue("DisplayOptions", "ReportCellVerticalAlignment", ReportCellVerticalAlignment.ToString());
            f.WriteValue("DisplayOptions", "ReportDocxTableDesign", ReportDocxTableDesign.ToString());
            f.WriteValue("DisplayOptions", "ReportFontSize", ReportFontSize.ToString());
            f.WriteValue("DisplayOptions", "ReportShowReportHeader", ReportShowReportHeader.ToString());
            f.WriteValue("DisplayOptions", "ReportShowReportFooter", ReportShowReportFooter.ToString());
            f.WriteValue("DisplayOptions", "ReportShowPageHeader", ReportShowPageHeader.ToString());
            f.WriteValue("DisplayOptions", "ReportShowPageFooter", ReportShowPageFooter.ToString());
            f.WriteValue("DisplayOptions", "ReportShowColumnHeaders", ReportShowColumnHeaders.ToString());
            // The four page margins, and after them the four cell margins, are written in top,
            // bottom, left, right order. Each value has its own key, so reordering these calls
            // would not change which key receives which value.
            f.WriteValue("DisplayOptions", "ReportPageMarginTop", ReportPageMarginTop.ToString());
            f.WriteValue("DisplayOptions", "ReportPageMarginBottom", ReportPageMarginBottom.ToString());
            f.WriteValue("DisplayOptions", "ReportPageMarginLeft", ReportPageMarginLeft.ToString());
            f.WriteValue("DisplayOptions", "ReportPageMarginRight", ReportPageMarginRight.ToString());
            f.WriteValue("DisplayOptions", "ReportCellMarginTop", ReportCellMarginTop.ToString());
            f.WriteValue("DisplayOptions", "ReportCellMarginBottom", ReportCellMarginBottom.ToString());
            f.WriteValue("DisplayOptions", "ReportCellMarginLeft", ReportCellMarginLeft.ToString());
            f.WriteValue("DisplayOptions", "ReportCellMarginRight", ReportCellMarginRight.ToString());

            // The header field list gets its own section: first a Count entry holding the list's
            // size, then numbered Key and Value entries. With two fields, the section gets
            // Count=2, Key1, Value1, Key2 and Value2; with an empty list, only Count=0 is written
            // and the loop body never runs.
            f.WriteValue("ReportHeaderFields", "Count", ReportHeaderFields.Count.ToString());
            for (int h = 0; h < ReportHeaderFields.Count; h++) {
                // p turns the zero-based loop index into a one-based suffix, so index 0 is written
                // as Key1 and Value1, keeping the numbering in step with the Count written above.
                int p = h + 1;
                // Both the Key and the Value of each entry go through ToString, so an entry whose
                // Key or Value is null would throw here, after earlier entries of this section
                // have already been passed to WriteValue.
                f.WriteValue("ReportHeaderFields", "Key" + p.ToString(), ReportHeaderFields[h].Key.ToString());
                f.WriteValue("ReportHeaderFields", "Value" + p.ToString(), ReportHeaderFields[h].Value.ToString());
            }

            // Writing returns to the DisplayOptions section for the page header and footer texts,
            // even though these calls come after the ReportHeaderFields entries.
            f.WriteValue("DisplayOptions", "ReportPageHeaderText", ReportPageHeaderText.ToString());
            f.WriteValue("DisplayOptions", "ReportPageFooterText", ReportPageFooterText.ToString());

            // The footer list uses the same layout as the header list, with v as the one-based
            // suffix. For three fields, the section receives Count=3, then Key1, Value1, Key2,
            // Value2, Key3 and Value3.
            f.WriteValue("ReportFooterFields", "Count", ReportFooterFields.Count.ToString());
            for (int t = 0; t < ReportFooterFields.Count; t++) {
                int v = t + 1;
                f.WriteValue("ReportFooterFields", "Key" + v.ToString(), ReportFooterFields[t].Key.ToString());
                f.WriteValue("ReportFooterFields", "Value" + v.ToString(), ReportFooterFields[t].Value.ToString());
            }

            // The point labels are written as text. The flags after them record whether tangent
            // points, profile high and low points and each of the four interval settings are
            // switched on. Each Use flag is stored under its own key, apart from the matching
            // interval value written at the top of the method.
            f.WriteValue("DisplayOptions", "AlignmentTangentPointLabel", AlignmentTangentPointLabel.ToString());
            f.WriteValue("DisplayOptions", "AlignmentStartPointLabel", AlignmentStartPointLabel.ToString());
            f.WriteValue("DisplayOptions", "AlignmentEndPointLabel", AlignmentEndPointLabel.ToString());
            f.WriteValue("DisplayOptions", "AlignmentCrestPointLabel", AlignmentCrestPointLabel.ToString());
            f.WriteValue("DisplayOptions", "AlignmentSagPointLabel", AlignmentSagPointLabel.ToString());
            f.WriteValue("DisplayOptions", "AlignmentInfinityRadiusLabel", AlignmentInfinityRadiusLabel.ToString());
            f.WriteValue("DisplayOptions", "ShowAlignmentTangentPoints", ShowAlignmentTangentPoints.ToString());
            f.WriteValue("DisplayOptions", "ShowProfileTangentPoints", ShowProfileTangentPoints.ToString());
            f.WriteValue("DisplayOptions", "ShowProfileHighLowPoints", ShowProfileHighLowPoints.ToString());
            f.WriteValue("DisplayOptions", "UseAlignmentLineInterval", UseAlignmentLineInterval.ToString());
            f.WriteValue("DisplayOptions", "UseAlignmentCurveInterval", UseAlignmentCurveInterval.ToString());
            f.WriteValue("DisplayOptions", "UseAlignmentSpiralInterval", UseAlignmentSpiralInterval.ToString());
            f.WriteValue("DisplayOptions", "UseProfileCurveInterval", UseProfileCurveInterval.ToString());

            // From here on, each table's column layout is spread over four sections, one per
            // array. Each array has its own loop bounded by its own Length, so the arrays need not
            // be the same length, and each section receives exactly as many entries as its array
            // has. Keys are one-based: a three-element array is written under keys 1, 2 and 3, and
            // an empty array writes nothing to its section. Unlike the header and footer lists, no
            // count entry is written.
            for (int i = 0; i < ColumnHeaders.Length; i++)
                f.WriteValue("AlignmentsColumnNames", (i + 1).ToString(), ColumnHeaders[i].ToString());
            // The values of ColumnWidths are stored in the section named AlignmentsColumnIndexes.
            for (int i = 0; i < ColumnWidths.Length; i++)
                f.WriteValue("AlignmentsColumnIndexes", (i + 1).ToString(), ColumnWidths[i].ToString());
            for (int i = 0; i < ColumnVisibility.Length; i++)
                f.WriteValue("AlignmentsColumnChecked", (i + 1).ToString(), ColumnVisibility[i].ToString());
            // Alignment values are cast to int before ToString, so each is stored as its numeric
            // value: an element whose underlying value is 2 is written as 2, not as a member name.
            // The stored text therefore does not depend on the member names.
            for (int i = 0; i < ColumnAlignments.Length; i++)
                f.WriteValue("AlignmentsColumnAlignment", (i + 1).ToString(), ((int)ColumnAlignments[i]).ToString());

            // The alignment entity table uses ColumnFormats, ColumnSpans, Checked1 and Alignment1
            // for its four sections, in the same Names, Indexes, Checked, Alignment order as the
            // group above.
            for (int i = 0; i < ColumnFormats.Length; i++)
                f.WriteValue("AlignmentEntityColumnNames", (i + 1).ToString(), ColumnFormats[i].ToString());
            for (int i = 0; i < ColumnSpans.Length; i++)
                f.WriteValue("AlignmentEntityColumnIndexes", (i + 1).ToString(), ColumnSpans[i].ToString());
            for (int i = 0; i < Checked1.Length; i++)
                f.WriteValue("AlignmentEntityColumnChecked", (i + 1).ToString(), Checked1[i].ToString());
            for (int i = 0; i < Alignment1.Length; i++)
                f.WriteValue("AlignmentEntityColumnAlignment", (i + 1).ToString(), ((int)Alignment1[i]).ToString());

            // Two page-size settings interrupt the column groups and go back into the
            // DisplayOptions section, written with ToString like the scalar options at the top.
            f.WriteValue("DisplayOptions", "SurfaceTrianglesPerPage", SurfaceTrianglesPerPage.ToString());
            f.WriteValue("DisplayOptions", "PointGroupPointsPerPage", PointGroupPointsPerPage.ToString());

            // Surface columns pair Names5 and Indexes5 with Checked6 and Alignment6. In this group
            // and in every group after it, the suffix of the checked and alignment arrays runs one
            // ahead of the names and indexes. To find the array behind a given section, read it
            // off that section's loop rather than matching suffixes.
            for (int i = 0; i < Names5.Length; i++)
                f.WriteValue("SurfaceColumnNames", (i + 1).ToString(), Names5[i].ToString());
            for (int i = 0; i < Indexes5.Length; i++)
                f.WriteValue("SurfaceColumnIndexes", (i + 1).ToString(), Indexes5[i].ToString());
            for (int i = 0; i < Checked6.Length; i++)
                f.WriteValue("SurfaceColumnChecked", (i + 1).ToString(), Checked6[i].ToString());
            for (int i = 0; i < Alignment6.Length; i++)
                f.WriteValue("SurfaceColumnAlignment", (i + 1).ToString(), ((int)Alignment6[i]).ToString());

            // Triangle columns follow the surface columns and use the arrays with suffixes 6 and
            // 7, with alignments again stored as int values.
            for (int i = 0; i < Names6.Length; i++)
                f.WriteValue("TriangleColumnNames", (i + 1).ToString(), Names6[i].ToString());
            for (int i = 0; i < Indexes6.Length; i++)
                f.WriteValue("TriangleColumnIndexes", (i + 1).ToString(), Indexes6[i].ToString());
            for (int i = 0; i < Checked7.Length; i++)
                f.WriteValue("TriangleColumnChecked", (i + 1).ToString(), Checked7[i].ToString());
            for (int i = 0; i < Alignment7.Length; i++)
                f.WriteValue("TriangleColumnAlignment", (i + 1).ToString(), ((int)Alignment7[i]).ToString());

            // Cell columns use suffixes 7 and 8, following the same four-section order.
            for (int i = 0; i < Names7.Length; i++)
                f.WriteValue("CellColumnNames", (i + 1).ToString(), Names7[i].ToString());
            for (int i = 0; i < Indexes7.Length; i++)
                f.WriteValue("CellColumnIndexes", (i + 1).ToString(), Indexes7[i].ToString());
            for (int i = 0; i < Checked8.Length; i++)
                f.WriteValue("CellColumnChecked", (i + 1).ToString(), Checked8[i].ToString());
            for (int i = 0; i < Alignment8.Length; i++)
                f.WriteValue("CellColumnAlignment", (i + 1).ToString(), ((int)Alignment8[i]).ToString());

            // The four corridor tables use suffixes 1 to 5, so they are written after the cell
            // columns even though their suffixes are lower. Each table has its own section prefix:
            // Corridor, CorridorRegion, CorridorLine and CorridorPoint.
            for (int i = 0; i < Names1.Length; i++)
                f.WriteValue("CorridorColumnNames", (i + 1).ToString(), Names1[i].ToString());
            for (int i = 0; i < Indexes1.Length; i++)
                f.WriteValue("CorridorColumnIndexes", (i + 1).ToString(), Indexes1[i].ToString());
            for (int i = 0; i < Checked2.Length; i++)
                f.WriteValue("CorridorColumnChecked", (i + 1).ToString(), Checked2[i].ToString());
            for (int i = 0; i < Alignment2.Length; i++)
                f.WriteValue("CorridorColumnAlignment", (i + 1).ToString(), ((int)Alignment2[i]).ToString());

            for (int i = 0; i < Names2.Length; i++)
                f.WriteValue("CorridorRegionColumnNames", (i + 1).ToString(), Names2[i].ToString());
            for (int i = 0; i < Indexes2.Length; i++)
                f.WriteValue("CorridorRegionColumnIndexes", (i + 1).ToString(), Indexes2[i].ToString());
            for (int i = 0; i < Checked3.Length; i++)
                f.WriteValue("CorridorRegionColumnChecked", (i + 1).ToString(), Checked3[i].ToString());
            for (int i = 0; i < Alignment3.Length; i++)
                f.WriteValue("CorridorRegionColumnAlignment", (i + 1).ToString(), ((int)Alignment3[i]).ToString());

            for (int i = 0; i < Names3.Length; i++)
                f.WriteValue("CorridorLineColumnNames", (i + 1).ToString(), Names3[i].ToString());
            for (int i = 0; i < Indexes3.Length; i++)
                f.WriteValue("CorridorLineColumnIndexes", (i + 1).ToString(), Indexes3[i].ToString());
            for (int i = 0; i < Checked4.Length; i++)
                f.WriteValue("CorridorLineColumnChecked", (i + 1).ToString(), Checked4[i].ToString());
            for (int i = 0; i < Alignment4.Length; i++)
                f.WriteValue("CorridorLineColumnAlignment", (i + 1).ToString(), ((int)Alignment4[i]).ToString());

            for (int i = 0; i < Names4.Length; i++)
                f.WriteValue("CorridorPointColumnNames", (i + 1).ToString(), Names4[i].ToString());
            for (int i = 0; i < Indexes4.Length; i++)
                f.WriteValue("CorridorPointColumnIndexes", (i + 1).ToString(), Indexes4[i].ToString());
            for (int i = 0; i < Checked5.Length; i++)
                f.WriteValue("CorridorPointColumnChecked", (i + 1).ToString(), Checked5[i].ToString());
            for (int i = 0; i < Alignment5.Length; i++)
                f.WriteValue("CorridorPointColumnAlignment", (i + 1).ToString(), ((int)Alignment5[i]).ToString());

            // Point group and point columns continue with suffixes 8 to 10, keeping the one-ahead
            // offset for their checked and alignment arrays.
            for (int i = 0; i < Names8.Length; i++)
                f.WriteValue("PointGroupColumnNames", (i + 1).ToString(), Names8[i].ToString());
            for (int i = 0; i < Indexes8.Length; i++)
                f.WriteValue("PointGroupColumnIndexes", (i + 1).ToString(), Indexes8[i].ToString());
            for (int i = 0; i < Checked9.Length; i++)
                f.WriteValue("PointGroupColumnChecked", (i + 1).ToString(), Checked9[i].ToString());
            for (int i = 0; i < Alignment9.Length; i++)
                f.WriteValue("PointGroupColumnAlignment", (i + 1).ToString(), ((int)Alignment9[i]).ToString());

            for (int i = 0; i < Names9.Length; i++)
                f.WriteValue("PointColumnNames", (i + 1).ToString(), Names9[i].ToString());
            for (int i = 0; i < Indexes9.Length; i++)
                f.WriteValue("PointColumnIndexes", (i + 1).ToString(), Indexes9[i].ToString());
            for (int i = 0; i < Checked10.Length; i++)
                f.WriteValue("PointColumnChecked", (i + 1).ToString(), Checked10[i].ToString());
            for (int i = 0; i < Alignment10.Length; i++)
                f.WriteValue("PointColumnAlignment", (i + 1).ToString(), ((int)Alignment10[i]).ToString());

            // The four site tables, for feature lines, parcels and their points, take suffixes 10
            // to 14. Each section is keyed from 1, the same as every other column section.
            for (int i = 0; i < Names10.Length; i++)
                f.WriteValue("SiteFeatureLinesColumnNames", (i + 1).ToString(), Names10[i].ToString());
            for (int i = 0; i < Indexes10.Length; i++)
                f.WriteValue("SiteFeatureLinesColumnIndexes", (i + 1).ToString(), Indexes10[i].ToString());
            for (int i = 0; i < Checked11.Length; i++)
                f.WriteValue("SiteFeatureLinesColumnChecked", (i + 1).ToString(), Checked11[i].ToString());
            for (int i = 0; i < Alignment11.Length; i++)
                f.WriteValue("SiteFeatureLinesColumnAlignment", (i + 1).ToString(), ((int)Alignment11[i]).ToString());

            for (int i = 0; i < Names11.Length; i++)
                f.WriteValue("SiteParcelsColumnNames", (i + 1).ToString(), Names11[i].ToString());
            for (int i = 0; i < Indexes11.Length; i++)
                f.WriteValue("SiteParcelsColumnIndexes", (i + 1).ToString(), Indexes11[i].ToString());
            for (int i = 0; i < Checked12.Length; i++)
                f.WriteValue("SiteParcelsColumnChecked", (i + 1).ToString(), Checked12[i].ToString());
            for (int i = 0; i < Alignment12.Length; i++)
                f.WriteValue("SiteParcelsColumnAlignment", (i + 1).ToString(), ((int)Alignment12[i]).ToString());

            for (int i = 0; i < Names12.Length; i++)
                f.WriteValue("SiteFeatureLinePointsColumnNames", (i + 1).ToString(), Names12[i].ToString());
            for (int i = 0; i < Indexes12.Length; i++)
                f.WriteValue("SiteFeatureLinePointsColumnIndexes", (i + 1).ToString(), Indexes12[i].ToString());
            for (int i = 0; i < Checked13.Length; i++)
                f.WriteValue("SiteFeatureLinePointsColumnChecked", (i + 1).ToString(), Checked13[i].ToString());
            for (int i = 0; i < Alignment13.Length; i++)
                f.WriteValue("SiteFeatureLinePointsColumnAlignment", (i + 1).ToString(), ((int)Alignment13[i]).ToString());

            for (int i = 0; i < Names13.Length; i++)
                f.WriteValue("SiteParcelPointsColumnNames", (i + 1).ToString(), Names13[i].ToString());
            for (int i = 0; i < Indexes13.Length; i++)
                f.WriteValue("SiteParcelPointsColumnIndexes", (i + 1).ToString(), Indexes13[i].ToString());
            for (int i = 0; i < Checked14.Length; i++)
                f.WriteValue("SiteParcelPointsColumnChecked", (i + 1).ToString(), Checked14[i].ToString());
            for (int i = 0; i < Alignment14.Length; i++)
                f.WriteValue("SiteParcelPointsColumnAlignment", (i + 1).ToString(), ((int)Alignment14[i]).ToString());

            // Pipe network, pipe and structure columns take suffixes 14 to 17, with each alignment
            // entry again stored as an int.
            for (int i = 0; i < Names14.Length; i++)
                f.WriteValue("PipeNetworkColumnNames", (i + 1).ToString(), Names14[i].ToString());
            for (int i = 0; i < Indexes14.Length; i++)
                f.WriteValue("PipeNetworkColumnIndexes", (i + 1).ToString(), Indexes14[i].ToString());
            for (int i = 0; i < Checked15.Length; i++)
                f.WriteValue("PipeNetworkColumnChecked", (i + 1).ToString(), Checked15[i].ToString());
            for (int i = 0; i < Alignment15.Length; i++)
                f.WriteValue("PipeNetworkColumnAlignment", (i + 1).ToString(), ((int)Alignment15[i]).ToString());

            for (int i = 0; i < Names15.Length; i++)
                f.WriteValue("PipeColumnNames", (i + 1).ToString(), Names15[i].ToString());
            for (int i = 0; i < Indexes15.Length; i++)
                f.WriteValue("PipeColumnIndexes", (i + 1).ToString(), Indexes15[i].ToString());
            for (int i = 0; i < Checked16.Length; i++)
                f.WriteValue("PipeColumnChecked", (i + 1).ToString(), Checked16[i].ToString());
            for (int i = 0; i < Alignment16.Length; i++)
                f.WriteValue("PipeColumnAlignment", (i + 1).ToString(), ((int)Alignment16[i]).ToString());

            for (int i = 0; i < Names16.Length; i++)
                f.WriteValue("StructureColumnNames", (i + 1).ToString(), Names16[i].ToString());
            for (int i = 0; i < Indexes16.Length; i++)
                f.WriteValue("StructureColumnIndexes", (i + 1).ToString(), Indexes16[i].ToString());
            for (int i = 0; i < Checked17.Length; i++)
                f.WriteValue("StructureColumnChecked", (i + 1).ToString(), Checked17[i].ToString());
            for (int i = 0; i < Alignment17.Length; i++)
                f.WriteValue("StructureColumnAlignment", (i + 1).ToString(), ((int)Alignment17[i]).ToString());

            // The three sample line tables take suffixes 17 to 20 and follow the same four-loop
            // layout.
            for (int i = 0; i < Names17.Length; i++)
                f.WriteValue("SampleLineGroupColumnNames", (i + 1).ToString(), Names17[i].ToString());
            for (int i = 0; i < Indexes17.Length; i++)
                f.WriteValue("SampleLineGroupColumnIndexes", (i + 1).ToString(), Indexes17[i].ToString());
            for (int i = 0; i < Checked18.Length; i++)
                f.WriteValue("SampleLineGroupColumnChecked", (i + 1).ToString(), Checked18[i].ToString());
            for (int i = 0; i < Alignment18.Length; i++)
                f.WriteValue("SampleLineGroupColumnAlignment", (i + 1).ToString(), ((int)Alignment18[i]).ToString());

            for (int i = 0; i < Names18.Length; i++)
                f.WriteValue("SampleLineColumnNames", (i + 1).ToString(), Names18[i].ToString());
            for (int i = 0; i < Indexes18.Length; i++)
                f.WriteValue("SampleLineColumnIndexes", (i + 1).ToString(), Indexes18[i].ToString());
            for (int i = 0; i < Checked19.Length; i++)
                f.WriteValue("SampleLineColumnChecked", (i + 1).ToString(), Checked19[i].ToString());
            for (int i = 0; i < Alignment19.Length; i++)
                f.WriteValue("SampleLineColumnAlignment", (i + 1).ToString(), ((int)Alignment19[i]).ToString());

            for (int i = 0; i < Names19.Length; i++)
                f.WriteValue("SampleLinePointColumnNames", (i + 1).ToString(), Names19[i].ToString());
            for (int i = 0; i < Indexes19.Length; i++)
                f.WriteValue("SampleLinePointColumnIndexes", (i + 1).ToString(), Indexes19[i].ToString());
            for (int i = 0; i < Checked20.Length; i++)
                f.WriteValue("SampleLinePointColumnChecked", (i + 1).ToString(), Checked20[i].ToString());
            for (int i = 0; i < Alignment20.Length; i++)
                f.WriteValue("SampleLinePointColumnAlignment", (i + 1).ToString(), ((int)Alignment20[i]).ToString());

            // The three block tables, for the block table, block references and block attributes,
            // take suffixes 20 to 23.
            for (int i = 0; i < Names20.Length; i++)
                f.WriteValue("BlockTableColumnNames", (i + 1).ToString(), Names20[i].ToString());
            for (int i = 0; i < Indexes20.Length; i++)
                f.WriteValue("BlockTableColumnIndexes", (i + 1).ToString(), Indexes20[i].ToString());
            for (int i = 0; i < Checked21.Length; i++)
                f.WriteValue("BlockTableColumnChecked", (i + 1).ToString(), Checked21[i].ToString());
            for (int i = 0; i < Alignment21.Length; i++)
                f.WriteValue("BlockTableColumnAlignment", (i + 1).ToString(), ((int)Alignment21[i]).ToString());

            for (int i = 0; i < Names21.Length; i++)
                f.WriteValue("BlockReferenceColumnNames", (i + 1).ToString(), Names21[i].ToString());
            for (int i = 0; i < Indexes21.Length; i++)
                f.WriteValue("BlockReferenceColumnIndexes", (i + 1).ToString(), Indexes21[i].ToString());
            for (int i = 0; i < Checked22.Length; i++)
                f.WriteValue("BlockReferenceColumnChecked", (i + 1).ToString(), Checked22[i].ToString());
            for (int i = 0; i < Alignment22.Length; i++)
                f.WriteValue("BlockReferenceColumnAlignment", (i + 1).ToString(), ((int)Alignment22[i]).ToString());

            for (int i = 0; i < Names22.Length; i++)
                f.WriteValue("BlockAttributesColumnNames", (i + 1).ToString(), Names22[i].ToString());
            for (int i = 0; i < Indexes22.Length; i++)
                f.WriteValue("BlockAttributesColumnIndexes", (i + 1).ToString(), Indexes22[i].ToString());
            for (int i = 0; i < Checked23.Length; i++)
                f.WriteValue("BlockAttributesColumnChecked", (i + 1).ToString(), Checked23[i].ToString());
            for (int i = 0; i < Alignment23.Length; i++)
                f.WriteValue("BlockAttributesColumnAlignment", (i + 1).ToString(), ((int)Alignment23[i]).ToString());

            // Assembly, subassembly and subassembly parameter columns take the last suffixes, 23
            // to 26.
            for (int i = 0; i < Names23.Length; i++)
                f.WriteValue("AssemblyColumnNames", (i + 1).ToString(), Names23[i].ToString());
            for (int i = 0; i < Indexes23.Length; i++)
                f.WriteValue("AssemblyColumnIndexes", (i + 1).ToString(), Indexes23[i].ToString());
            for (int i = 0; i < Checked24.Length; i++)
                f.WriteValue("AssemblyColumnChecked", (i + 1).ToString(), Checked24[i].ToString());
            for (int i = 0; i < Alignment24.Length; i++)
                f.WriteValue("AssemblyColumnAlignment", (i + 1).ToString(), ((int)Alignment24[i]).ToString());

            for (int i = 0; i < Names24.Length; i++)
                f.WriteValue("SubAssemblyColumnNames", (i + 1).ToString(), Names24[i].ToString());
            for (int i = 0; i < Indexes24.Length; i++)
                f.WriteValue("SubAssemblyColumnIndexes", (i + 1).ToString(), Indexes24[i].ToString());
            for (int i = 0; i < Checked25.Length; i++)
                f.WriteValue("SubAssemblyColumnChecked", (i + 1).ToString(), Checked25[i].ToString());
            for (int i = 0; i < Alignment25.Length; i++)
                f.WriteValue("SubAssemblyColumnAlignment", (i + 1).ToString(), ((int)Alignment25[i]).ToString());

            for (int i = 0; i < Names25.Length; i++)
                f.WriteValue("SubAssemblyParamsColumnNames", (i + 1).ToString(), Names25[i].ToString());
            for (int i = 0; i < Indexes25.Length; i++)
                f.WriteValue("SubAssemblyParamsColumnIndexes", (i + 1).ToString(), Indexes25[i].ToString());
            for (int i = 0; i < Checked26.Length; i++)
                f.WriteValue("SubAssemblyParamsColumnChecked", (i + 1).ToString(), Checked26[i].ToString());
            for (int i = 0; i < Alignment26.Length; i++)
                f.WriteValue("SubAssemblyParamsColumnAlignment", (i + 1).ToString(), ((int)Alignment26[i]).ToString());

            // The two report builder tables use arrays named the same as their sections and
            // otherwise keep the same layout, with alignments cast to int.
            for (int i = 0; i < ReportBuilderSetColumnNames.Length; i++)
                f.WriteValue("ReportBuilderSetColumnNames", (i + 1).ToString(), ReportBuilderSetColumnNames[i].ToString());
            for (int i = 0; i < ReportBuilderSetColumnIndexes.Length; i++)
                f.WriteValue("ReportBuilderSetColumnIndexes", (i + 1).ToString(), ReportBuilderSetColumnIndexes[i].ToString());
            for (int i = 0; i < ReportBuilderSetColumnChecked.Length; i++)
                f.WriteValue("ReportBuilderSetColumnChecked", (i + 1).ToString(), ReportBuilderSetColumnChecked[i].ToString());
            for (int i = 0; i < ReportBuilderSetColumnAlignment.Length; i++)
                f.WriteValue("ReportBuilderSetColumnAlignment", (i + 1).ToString(), ((int)ReportBuilderSetColumnAlignment[i]).ToString());

            // The report builder content columns are the last group written; nothing else is
            // passed to the SettingsReader after them.
            for (int i = 0; i < ReportBuilderContentColumnNames.Length; i++)
                f.WriteValue("ReportBuilderContentColumnNames", (i + 1).ToString(), ReportBuilderContentColumnNames[i].ToString());
            for (int i = 0; i < ReportBuilderContentColumnIndexes.Length; i++)
                f.WriteValue("ReportBuilderContentColumnIndexes", (i + 1).ToString(), ReportBuilderContentColumnIndexes[i].ToString());
            for (int i = 0; i < ReportBuilderContentColumnChecked.Length; i++)
                f.WriteValue("ReportBuilderContentColumnChecked", (i + 1).ToString(), ReportBuilderContentColumnChecked[i].ToString());
            for (int i = 0; i < ReportBuilderContentColumnAlignment.Length; i++)
                f.WriteValue("ReportBuilderContentColumnAlignment", (i + 1).ToString(), ((int)ReportBuilderContentColumnAlignment[i]).ToString());

            // true is returned once every WriteValue call has been issued. There is no path that
            // returns false, so a caller testing the result learns only that no exception escaped.
            return true;
        }
    }
}
