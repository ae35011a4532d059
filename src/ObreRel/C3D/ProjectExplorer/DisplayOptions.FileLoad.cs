/*
 * Fills the display options and grid column settings of DisplayOptions from an INI-style settings
 * file and reports whether the whole read succeeded. LoadSettings2 opens the file through
 * SettingsReader and pulls each value by section and key. It reads scalars for intervals,
 * precision, labels and report layout, then two counted key/value lists for report headers and
 * footers. Last come per-entity grid column arrays, where each array's existing length decides how
 * many numbered keys are read. Every assignment writes straight into the instance's properties and
 * arrays. If any read or parse throws, the load stops and returns false, and everything already
 * assigned stays applied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;

namespace ObreRel.C3D.ProjectExplorer
{
    internal sealed partial class DisplayOptions
    {
        #region Methods

        /// <summary>
        /// This function reads the display options values from a ini file
        /// </summary>
        /// <param name="iniPathFile">the full path to the ini file</param>
        internal bool LoadSettings2(string iniPathFile)
        {
            // File.Exists returns false for a null or empty path, an invalid path or one the
            // process cannot access. All of those cases take this early exit instead of throwing.
            if (!File.Exists(iniPathFile))
            {
                // Nothing has been assigned yet at this point, so a missing file leaves every
                // property exactly as it was before the call.
                return false;
            }

            // Every later read goes through this one reader by section name and key. Any returned
            // text that a Parse call below cannot convert throws and ends the load in the catch
            // block.
            SettingsReader iniFile = new SettingsReader(iniPathFile);

            // Scratch values for building the header list. sectionIndex turns the zero-based loop
            // counter into the one-based key suffix used in the file, and both the header and the
            // footer loops share it.
            int headerFieldsCount;
            string headerKeyValueKey;
            string headerKeyValueValue;
            int sectionIndex;

            // Footer counterparts of the header scratch values. The two lists are built by
            // separate loops that share only sectionIndex.
            int footerFieldsCount;
            string footerKeyValueKey;
            string footerKeyValueValue;

            // Shared counter for every grid column loop below. Each loop resets it to zero, so no
            // loop depends on the value the previous one left.
            int columnCount;

            // All reads below run in one try block, so the first failing read or parse stops the
            // load. Properties assigned before it keep their new values, and the ones after it
            // keep whatever they held before the call.
            try
            {
                #region Display Options

                // double.Parse without a format provider uses the current thread culture, so the
                // decimal and group separators written in the file must match the culture the
                // program runs under.
                AlignmentIntervalTangent = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "AlignmentIntervalTangent")));
                AlignmentIntervalCurve = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "AlignmentIntervalCurve")));
                AlignmentIntervalSpiral = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "AlignmentIntervalSpiral")));
                ProfileIntervalCurve = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ProfileIntervalCurve")));
                // DefaultElevation is parsed the same way. No range is enforced, so a negative or
                // zero elevation is accepted as it stands.
                DefaultElevation = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "DefaultElevation")));

                // Precision settings are stored as raw integers. int.Parse accepts surrounding
                // whitespace and a leading sign, so a negative count of decimal places is stored
                // without any range check here.
                WorldDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "WorldDecimalPlaces")));
                StationDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "StationDecimalPlaces")));
                BearingDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "BearingDecimalPlaces")));
                ElevationDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ElevationDecimalPlaces")));
                AreaDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "AreaDecimalPlaces")));
                VolumeDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "VolumeDecimalPlaces")));
                PercentDecimalPlaces = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "PercentDecimalPlaces")));
                // AlignmentStationFormat sits with the precision values but is likewise a raw
                // integer choice with no check against a set of allowed values.
                AlignmentStationFormat = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "AlignmentStationFormat")));

                BearingDisplayType = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "BearingDisplayType")));
                AzimuthFormat = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "AzimuthFormat")));
                // bool.Parse accepts True or False in any letter case with surrounding whitespace.
                // Text such as 1, 0 or yes throws and makes the whole load return false.
                UseDwgAmbientDisplayUnits = (bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "UseDwgAmbientDisplayUnits")));

                // report generation
                ReportFileName = iniFile.ReadValueInSection("DisplayOptions", "ReportFileName");
                // Text settings such as the report file name, logo path and font are copied
                // without parsing or validation, so these lines cannot fail on format. Whether the
                // path or font exists is not checked here.
                ReportLogoFilePath = iniFile.ReadValueInSection("DisplayOptions", "ReportLogoFilePath");
                ReportPreferredFont = iniFile.ReadValueInSection("DisplayOptions", "ReportPreferredFont");

                // ReportShowLogo follows the same bool.Parse rule as UseDwgAmbientDisplayUnits
                // above.
                ReportShowLogo = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowLogo"));
                // Logo alignment, file type, orientation, header and footer alignment, vertical
                // cell alignment, table design, page size and page units are all kept as integers
                // without range checks. Code that uses these properties receives whatever number
                // the file holds.
                ReportLogoAlignment = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportLogoAlignment")));
                ReportFileType = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportFileType")));

                ReportPaperOrientation = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPaperOrientation")));
                ReportPageHeaderAlignment = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageHeaderAlignment")));
                ReportPageFooterAlignment = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageFooterAlignment")));

                ReportCellVerticalAlignment = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportCellVerticalAlignment")));
                ReportDocxTableDesign = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportDocxTableDesign")));
                ReportPageSize = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageSize")));

                ReportPageUnits = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageUnits")));
                // The font size is parsed as a whole number, so fractional text such as 10.5
                // throws and ends the load.
                ReportFontSize = (int.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportFontSize")));
                // The five show flags for report header, report footer, page header, page footer
                // and column headers each need True or False text. The header and footer field
                // lists read below are loaded even when the matching show flag is False.
                ReportShowReportHeader = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowReportHeader"));

                ReportShowReportFooter = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowReportFooter"));
                ReportShowPageHeader = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowPageHeader"));
                ReportShowPageFooter = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowPageFooter"));

                ReportShowColumnHeaders = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportShowColumnHeaders"));
                // Page and cell margins are doubles parsed with the current culture, like the
                // interval values. No sign or range check is made, so a negative margin is stored.
                ReportPageMarginTop = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageMarginTop")));
                ReportPageMarginBottom = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageMarginBottom")));
                ReportPageMarginLeft = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageMarginLeft")));
                ReportPageMarginRight = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportPageMarginRight")));
                ReportCellMarginTop = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportCellMarginTop")));
                ReportCellMarginBottom = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportCellMarginBottom")));
                ReportCellMarginLeft = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportCellMarginLeft")));
                ReportCellMarginRight = (double.Parse(iniFile.ReadValueInSection("DisplayOptions", "ReportCellMarginRight")));

                // Header fields use a counted layout: Count gives N, and the pairs come from keys
                // Key1..KeyN and Value1..ValueN. For example, Count=2 reads Key1, Value1, Key2,
                // Value2 in that order and yields two pairs.
                headerFieldsCount = Int32.Parse(iniFile.ReadValueInSection("ReportHeaderFields", "Count"));
                // A new list replaces the previous one whenever Count parses, so fields from an
                // earlier load are dropped rather than merged. If a later Key or Value read
                // throws, the property holds only the pairs added so far.
                ReportHeaderFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                // The loop bound is the parsed Count, not the number of keys in the file. Entries
                // numbered above Count are ignored, and a Count of zero or below skips the loop
                // and leaves an empty list.
                for (int count = 0; count < headerFieldsCount; count++)
                {
                    // Keys in the file start at 1, so loop index 0 maps to Key1 and Value1.
                    sectionIndex = count + 1;
                    // The key and value for one pair are read with the same index before the pair
                    // is built, so the Nth pair always combines KeyN with ValueN.
                    headerKeyValueKey = iniFile.ReadValueInSection("ReportHeaderFields", "Key" + sectionIndex.ToString());
                    headerKeyValueValue = iniFile.ReadValueInSection("ReportHeaderFields", "Value" + sectionIndex.ToString());
                    // Pairs are appended in key order. Repeated keys become separate entries,
                    // because a List of KeyValuePair does not enforce unique keys.
                    ReportHeaderFields.Add(new System.Collections.Generic.KeyValuePair<string, string>(headerKeyValueKey, headerKeyValueValue));
                }

                // Footer fields use the same Count plus one-based KeyN/ValueN layout in their own
                // section, and their list is also rebuilt from scratch on each load.
                footerFieldsCount = Int32.Parse(iniFile.ReadValueInSection("ReportFooterFields", "Count"));
                ReportFooterFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                for (int count = 0; count < footerFieldsCount; count++)
                {
                    sectionIndex = count + 1;
                    // Same one-based pairing as the header loop: iteration 0 reads Key1 and Value1
                    // from ReportFooterFields.
                    footerKeyValueKey = iniFile.ReadValueInSection("ReportFooterFields", "Key" + sectionIndex.ToString());
                    footerKeyValueValue = iniFile.ReadValueInSection("ReportFooterFields", "Value" + sectionIndex.ToString());
                    ReportFooterFields.Add(new System.Collections.Generic.KeyValuePair<string, string>(footerKeyValueKey, footerKeyValueValue));
                }

                // The page header and footer texts come from the main DisplayOptions section, not
                // from the field sections read just above.
                ReportPageHeaderText = iniFile.ReadValueInSection("DisplayOptions", "ReportPageHeaderText");
                ReportPageFooterText = iniFile.ReadValueInSection("DisplayOptions", "ReportPageFooterText");
                #endregion

                #region Display Groups

                // Point labels are taken as plain strings and stored as read, so any text the file
                // holds becomes the label.
                AlignmentTangentPointLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentTangentPointLabel");
                AlignmentStartPointLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentStartPointLabel");
                AlignmentEndPointLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentEndPointLabel");
                AlignmentCrestPointLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentCrestPointLabel");
                AlignmentSagPointLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentSagPointLabel");
                AlignmentInfinityRadiusLabel = iniFile.ReadValueInSection("DisplayOptions", "AlignmentInfinityRadiusLabel");

                // Each toggle must be valid True or False text. One malformed flag here stops the
                // load and leaves every grid column array below unchanged.
                ShowAlignmentTangentPoints = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ShowAlignmentTangentPoints"));
                ShowProfileTangentPoints = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ShowProfileTangentPoints"));
                ShowProfileHighLowPoints = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "ShowProfileHighLowPoints"));
                UseAlignmentLineInterval = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "UseAlignmentLineInterval"));
                UseAlignmentCurveInterval = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "UseAlignmentCurveInterval"));
                UseAlignmentSpiralInterval = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "UseAlignmentSpiralInterval"));
                UseProfileCurveInterval = bool.Parse(iniFile.ReadValueInSection("DisplayOptions", "UseProfileCurveInterval"));
                #endregion

                #region Grid Options

                // Alignments options
                for (columnCount = 0; columnCount < ColumnHeaders.Length; columnCount++)
                {
                    // Each grid column array is filled element by element and must already exist
                    // before this call. Its Length, not the file, fixes how many keys are read,
                    // and the keys are the one-based column numbers as text. With a five-element
                    // array, keys "1" to "5" are read and a key "6" in the file is ignored. A null
                    // array throws on Length and ends the load.
                    ColumnHeaders[columnCount] = iniFile.ReadValueInSection("AlignmentsColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < ColumnWidths.Length; columnCount++)
                {
                    // Widths must be integer text. int.Parse performs no range check, so a zero or
                    // negative width is stored.
                    ColumnWidths[columnCount] = int.Parse(iniFile.ReadValueInSection("AlignmentsColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ColumnVisibility.Length; columnCount++)
                {
                    // Visibility flags follow the bool.Parse rule, one flag per column number.
                    ColumnVisibility[columnCount] = bool.Parse(iniFile.ReadValueInSection("AlignmentsColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ColumnAlignments.Length; columnCount++)
                {
                    // The integer is cast to the Windows Forms HorizontalAlignment enum, where 0
                    // is Left, 1 is Right and 2 is Center. The cast does not validate, so any
                    // other integer is stored as an undefined enum value instead of throwing.
                    ColumnAlignments[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("AlignmentsColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ColumnFormats.Length; columnCount++)
                {
                    // ColumnFormats, ColumnSpans, Checked1 and Alignment1 are filled from the four
                    // AlignmentEntity sections, in the same names, indexes, checked and alignment
                    // order as the group above.
                    ColumnFormats[columnCount] = iniFile.ReadValueInSection("AlignmentEntityColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < ColumnSpans.Length; columnCount++)
                {
                    // ColumnSpans are parsed as integers per column, like the other index arrays,
                    // with no check that values are distinct or in range.
                    ColumnSpans[columnCount] = int.Parse(iniFile.ReadValueInSection("AlignmentEntityColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked1.Length; columnCount++)
                {
                    Checked1[columnCount] = bool.Parse(iniFile.ReadValueInSection("AlignmentEntityColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment1.Length; columnCount++)
                {
                    Alignment1[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("AlignmentEntityColumnAlignment", (columnCount + 1).ToString()));
                }

                // Surface options
                SurfaceTrianglesPerPage = int.Parse(iniFile.ReadValueInSection("DisplayOptions", "SurfaceTrianglesPerPage"));
                // Both page counts come from the main DisplayOptions section. They are plain
                // integers with no check, so zero or a negative count is stored.
                PointGroupPointsPerPage = int.Parse(iniFile.ReadValueInSection("DisplayOptions", "PointGroupPointsPerPage"));
                // From here each entity uses four sections ending in ColumnNames, ColumnIndexes,
                // ColumnChecked and ColumnAlignment. Within a group the array suffixes differ: the
                // Surface sections fill Names5, Indexes5, Checked6 and Alignment6. The Checked and
                // Alignment arrays are therefore numbered one higher than the Names and Indexes
                // arrays they pair with.
                for (columnCount = 0; columnCount < Names5.Length; columnCount++)
                {
                    Names5[columnCount] = iniFile.ReadValueInSection("SurfaceColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes5.Length; columnCount++)
                {
                    // Index values are parsed per column. Nothing here checks that they are
                    // distinct or lie within the number of columns.
                    Indexes5[columnCount] = int.Parse(iniFile.ReadValueInSection("SurfaceColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked6.Length; columnCount++)
                {
                    Checked6[columnCount] = bool.Parse(iniFile.ReadValueInSection("SurfaceColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment6.Length; columnCount++)
                {
                    Alignment6[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SurfaceColumnAlignment", (columnCount + 1).ToString()));
                }
                // Triangle columns fill Names6, Indexes6, Checked7 and Alignment7, continuing the
                // one-higher numbering for the flag and alignment arrays.
                for (columnCount = 0; columnCount < Names6.Length; columnCount++)
                {
                    Names6[columnCount] = iniFile.ReadValueInSection("TriangleColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes6.Length; columnCount++)
                {
                    Indexes6[columnCount] = int.Parse(iniFile.ReadValueInSection("TriangleColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked7.Length; columnCount++)
                {
                    Checked7[columnCount] = bool.Parse(iniFile.ReadValueInSection("TriangleColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment7.Length; columnCount++)
                {
                    Alignment7[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("TriangleColumnAlignment", (columnCount + 1).ToString()));
                }

                // Cell options
                for (columnCount = 0; columnCount < Names7.Length; columnCount++)
                {
                    // Cell columns continue the pattern with Names7, Indexes7, Checked8 and
                    // Alignment8.
                    Names7[columnCount] = iniFile.ReadValueInSection("CellColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes7.Length; columnCount++)
                {
                    Indexes7[columnCount] = int.Parse(iniFile.ReadValueInSection("CellColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked8.Length; columnCount++)
                {
                    Checked8[columnCount] = bool.Parse(iniFile.ReadValueInSection("CellColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment8.Length; columnCount++)
                {
                    Alignment8[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("CellColumnAlignment", (columnCount + 1).ToString()));
                }

                // Corridor options
                for (columnCount = 0; columnCount < Names1.Length; columnCount++)
                {
                    // The corridor groups restart at suffix 1: the corridor sections fill Names1,
                    // Indexes1, Checked2 and Alignment2. Regions, lines and points then take name
                    // and index suffixes 2, 3 and 4, with flag and alignment arrays one higher.
                    Names1[columnCount] = iniFile.ReadValueInSection("CorridorColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes1.Length; columnCount++)
                {
                    // An unparsable corridor index stops the load here, so this group's remaining
                    // arrays and every group below keep their previous values.
                    Indexes1[columnCount] = int.Parse(iniFile.ReadValueInSection("CorridorColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked2.Length; columnCount++)
                {
                    Checked2[columnCount] = bool.Parse(iniFile.ReadValueInSection("CorridorColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment2.Length; columnCount++)
                {
                    Alignment2[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("CorridorColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names2.Length; columnCount++)
                {
                    // Corridor region columns use Names2 and Indexes2 together with Checked3 and
                    // Alignment3.
                    Names2[columnCount] = iniFile.ReadValueInSection("CorridorRegionColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes2.Length; columnCount++)
                {
                    Indexes2[columnCount] = int.Parse(iniFile.ReadValueInSection("CorridorRegionColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked3.Length; columnCount++)
                {
                    Checked3[columnCount] = bool.Parse(iniFile.ReadValueInSection("CorridorRegionColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment3.Length; columnCount++)
                {
                    Alignment3[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("CorridorRegionColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names3.Length; columnCount++)
                {
                    // Corridor line columns use Names3 and Indexes3 together with Checked4 and
                    // Alignment4.
                    Names3[columnCount] = iniFile.ReadValueInSection("CorridorLineColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes3.Length; columnCount++)
                {
                    Indexes3[columnCount] = int.Parse(iniFile.ReadValueInSection("CorridorLineColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked4.Length; columnCount++)
                {
                    Checked4[columnCount] = bool.Parse(iniFile.ReadValueInSection("CorridorLineColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment4.Length; columnCount++)
                {
                    Alignment4[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("CorridorLineColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names4.Length; columnCount++)
                {
                    // Corridor point columns use Names4 and Indexes4 together with Checked5 and
                    // Alignment5.
                    Names4[columnCount] = iniFile.ReadValueInSection("CorridorPointColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes4.Length; columnCount++)
                {
                    Indexes4[columnCount] = int.Parse(iniFile.ReadValueInSection("CorridorPointColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked5.Length; columnCount++)
                {
                    Checked5[columnCount] = bool.Parse(iniFile.ReadValueInSection("CorridorPointColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment5.Length; columnCount++)
                {
                    Alignment5[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("CorridorPointColumnAlignment", (columnCount + 1).ToString()));
                }

                // Point group and point columns take name and index suffixes 8 and 9, with flag
                // and alignment arrays at 9 and 10.
                for (columnCount = 0; columnCount < Names8.Length; columnCount++)
                {
                    Names8[columnCount] = iniFile.ReadValueInSection("PointGroupColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes8.Length; columnCount++)
                {
                    Indexes8[columnCount] = int.Parse(iniFile.ReadValueInSection("PointGroupColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked9.Length; columnCount++)
                {
                    Checked9[columnCount] = bool.Parse(iniFile.ReadValueInSection("PointGroupColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment9.Length; columnCount++)
                {
                    Alignment9[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("PointGroupColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names9.Length; columnCount++)
                {
                    Names9[columnCount] = iniFile.ReadValueInSection("PointColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes9.Length; columnCount++)
                {
                    Indexes9[columnCount] = int.Parse(iniFile.ReadValueInSection("PointColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked10.Length; columnCount++)
                {
                    Checked10[columnCount] = bool.Parse(iniFile.ReadValueInSection("PointColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment10.Length; columnCount++)
                {
                    Alignment10[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("PointColumnAlignment", (columnCount + 1).ToString()));
                }
                // Site feature lines, parcels, feature line points and parcel points take name and
                // index suffixes 10 to 13. Their flag and alignment arrays are 11 to 14.
                for (columnCount = 0; columnCount < Names10.Length; columnCount++)
                {
                    Names10[columnCount] = iniFile.ReadValueInSection("SiteFeatureLinesColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes10.Length; columnCount++)
                {
                    Indexes10[columnCount] = int.Parse(iniFile.ReadValueInSection("SiteFeatureLinesColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked11.Length; columnCount++)
                {
                    Checked11[columnCount] = bool.Parse(iniFile.ReadValueInSection("SiteFeatureLinesColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment11.Length; columnCount++)
                {
                    Alignment11[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SiteFeatureLinesColumnAlignment", (columnCount + 1).ToString()));
                }

                for (columnCount = 0; columnCount < Names11.Length; columnCount++)
                {
                    Names11[columnCount] = iniFile.ReadValueInSection("SiteParcelsColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes11.Length; columnCount++)
                {
                    Indexes11[columnCount] = int.Parse(iniFile.ReadValueInSection("SiteParcelsColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked12.Length; columnCount++)
                {
                    Checked12[columnCount] = bool.Parse(iniFile.ReadValueInSection("SiteParcelsColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment12.Length; columnCount++)
                {
                    Alignment12[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SiteParcelsColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names12.Length; columnCount++)
                {
                    Names12[columnCount] = iniFile.ReadValueInSection("SiteFeatureLinePointsColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes12.Length; columnCount++)
                {
                    Indexes12[columnCount] = int.Parse(iniFile.ReadValueInSection("SiteFeatureLinePointsColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked13.Length; columnCount++)
                {
                    Checked13[columnCount] = bool.Parse(iniFile.ReadValueInSection("SiteFeatureLinePointsColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment13.Length; columnCount++)
                {
                    Alignment13[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SiteFeatureLinePointsColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names13.Length; columnCount++)
                {
                    Names13[columnCount] = iniFile.ReadValueInSection("SiteParcelPointsColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes13.Length; columnCount++)
                {
                    Indexes13[columnCount] = int.Parse(iniFile.ReadValueInSection("SiteParcelPointsColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked14.Length; columnCount++)
                {
                    Checked14[columnCount] = bool.Parse(iniFile.ReadValueInSection("SiteParcelPointsColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment14.Length; columnCount++)
                {
                    Alignment14[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SiteParcelPointsColumnAlignment", (columnCount + 1).ToString()));
                }

                // Pipe network, pipe and structure columns take name and index suffixes 14 to 16.
                // Their flag and alignment arrays are 15 to 17.
                for (columnCount = 0; columnCount < Names14.Length; columnCount++)
                {
                    Names14[columnCount] = iniFile.ReadValueInSection("PipeNetworkColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes14.Length; columnCount++)
                {
                    Indexes14[columnCount] = int.Parse(iniFile.ReadValueInSection("PipeNetworkColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked15.Length; columnCount++)
                {
                    Checked15[columnCount] = bool.Parse(iniFile.ReadValueInSection("PipeNetworkColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment15.Length; columnCount++)
                {
                    Alignment15[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("PipeNetworkColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names15.Length; columnCount++)
                {
                    Names15[columnCount] = iniFile.ReadValueInSection("PipeColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes15.Length; columnCount++)
                {
                    Indexes15[columnCount] = int.Parse(iniFile.ReadValueInSection("PipeColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked16.Length; columnCount++)
                {
                    Checked16[columnCount] = bool.Parse(iniFile.ReadValueInSection("PipeColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment16.Length; columnCount++)
                {
                    Alignment16[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("PipeColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names16.Length; columnCount++)
                {
                    Names16[columnCount] = iniFile.ReadValueInSection("StructureColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes16.Length; columnCount++)
                {
                    Indexes16[columnCount] = int.Parse(iniFile.ReadValueInSection("StructureColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked17.Length; columnCount++)
                {
                    Checked17[columnCount] = bool.Parse(iniFile.ReadValueInSection("StructureColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment17.Length; columnCount++)
                {
                    Alignment17[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("StructureColumnAlignment", (columnCount + 1).ToString()));
                }

                // Sample line groups, sample lines and sample line points take name and index
                // suffixes 17 to 19. Their flag and alignment arrays are 18 to 20.
                for (columnCount = 0; columnCount < Names17.Length; columnCount++)
                {
                    Names17[columnCount] = iniFile.ReadValueInSection("SampleLineGroupColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes17.Length; columnCount++)
                {
                    Indexes17[columnCount] = int.Parse(iniFile.ReadValueInSection("SampleLineGroupColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked18.Length; columnCount++)
                {
                    Checked18[columnCount] = bool.Parse(iniFile.ReadValueInSection("SampleLineGroupColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment18.Length; columnCount++)
                {
                    Alignment18[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SampleLineGroupColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names18.Length; columnCount++)
                {
                    Names18[columnCount] = iniFile.ReadValueInSection("SampleLineColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes18.Length; columnCount++)
                {
                    Indexes18[columnCount] = int.Parse(iniFile.ReadValueInSection("SampleLineColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked19.Length; columnCount++)
                {
                    Checked19[columnCount] = bool.Parse(iniFile.ReadValueInSection("SampleLineColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment19.Length; columnCount++)
                {
                    Alignment19[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SampleLineColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names19.Length; columnCount++)
                {
                    Names19[columnCount] = iniFile.ReadValueInSection("SampleLinePointColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes19.Length; columnCount++)
                {
                    Indexes19[columnCount] = int.Parse(iniFile.ReadValueInSection("SampleLinePointColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked20.Length; columnCount++)
                {
                    Checked20[columnCount] = bool.Parse(iniFile.ReadValueInSection("SampleLinePointColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment20.Length; columnCount++)
                {
                    Alignment20[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SampleLinePointColumnAlignment", (columnCount + 1).ToString()));
                }

                // Block table, block reference and block attribute columns take name and index
                // suffixes 20 to 22. Their flag and alignment arrays are 21 to 23.
                for (columnCount = 0; columnCount < Names20.Length; columnCount++)
                {
                    Names20[columnCount] = iniFile.ReadValueInSection("BlockTableColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes20.Length; columnCount++)
                {
                    Indexes20[columnCount] = int.Parse(iniFile.ReadValueInSection("BlockTableColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked21.Length; columnCount++)
                {
                    Checked21[columnCount] = bool.Parse(iniFile.ReadValueInSection("BlockTableColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment21.Length; columnCount++)
                {
                    Alignment21[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("BlockTableColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names21.Length; columnCount++)
                {
                    Names21[columnCount] = iniFile.ReadValueInSection("BlockReferenceColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes21.Length; columnCount++)
                {
                    Indexes21[columnCount] = int.Parse(iniFile.ReadValueInSection("BlockReferenceColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked22.Length; columnCount++)
                {
                    Checked22[columnCount] = bool.Parse(iniFile.ReadValueInSection("BlockReferenceColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment22.Length; columnCount++)
                {
                    Alignment22[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("BlockReferenceColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names22.Length; columnCount++)
                {
                    Names22[columnCount] = iniFile.ReadValueInSection("BlockAttributesColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes22.Length; columnCount++)
                {
                    Indexes22[columnCount] = int.Parse(iniFile.ReadValueInSection("BlockAttributesColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked23.Length; columnCount++)
                {
                    Checked23[columnCount] = bool.Parse(iniFile.ReadValueInSection("BlockAttributesColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment23.Length; columnCount++)
                {
                    Alignment23[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("BlockAttributesColumnAlignment", (columnCount + 1).ToString()));
                }

                // Assembly and subassembly columns take name and index suffixes 23 and 24. Their
                // flag and alignment arrays are 24 and 25.
                for (columnCount = 0; columnCount < Names23.Length; columnCount++)
                {
                    Names23[columnCount] = iniFile.ReadValueInSection("AssemblyColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes23.Length; columnCount++)
                {
                    Indexes23[columnCount] = int.Parse(iniFile.ReadValueInSection("AssemblyColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked24.Length; columnCount++)
                {
                    Checked24[columnCount] = bool.Parse(iniFile.ReadValueInSection("AssemblyColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment24.Length; columnCount++)
                {
                    Alignment24[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("AssemblyColumnAlignment", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Names24.Length; columnCount++)
                {
                    Names24[columnCount] = iniFile.ReadValueInSection("SubAssemblyColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes24.Length; columnCount++)
                {
                    Indexes24[columnCount] = int.Parse(iniFile.ReadValueInSection("SubAssemblyColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked25.Length; columnCount++)
                {
                    Checked25[columnCount] = bool.Parse(iniFile.ReadValueInSection("SubAssemblyColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment25.Length; columnCount++)
                {
                    Alignment25[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SubAssemblyColumnAlignment", (columnCount + 1).ToString()));
                }

                // Subassembly parameter columns use Names25 and Indexes25 with Checked26 and
                // Alignment26, the last of the numbered groups.
                for (columnCount = 0; columnCount < Names25.Length; columnCount++)
                {
                    Names25[columnCount] = iniFile.ReadValueInSection("SubAssemblyParamsColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < Indexes25.Length; columnCount++)
                {
                    Indexes25[columnCount] = int.Parse(iniFile.ReadValueInSection("SubAssemblyParamsColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Checked26.Length; columnCount++)
                {
                    Checked26[columnCount] = bool.Parse(iniFile.ReadValueInSection("SubAssemblyParamsColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < Alignment26.Length; columnCount++)
                {
                    Alignment26[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("SubAssemblyParamsColumnAlignment", (columnCount + 1).ToString()));
                }

                // The report builder arrays leave the numbered scheme: each array has the same
                // name as the section it reads, so every target maps one to one to its section.
                for (columnCount = 0; columnCount < ReportBuilderSetColumnNames.Length; columnCount++)
                {
                    ReportBuilderSetColumnNames[columnCount] = iniFile.ReadValueInSection("ReportBuilderSetColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < ReportBuilderSetColumnIndexes.Length; columnCount++)
                {
                    ReportBuilderSetColumnIndexes[columnCount] = int.Parse(iniFile.ReadValueInSection("ReportBuilderSetColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ReportBuilderSetColumnChecked.Length; columnCount++)
                {
                    ReportBuilderSetColumnChecked[columnCount] = bool.Parse(iniFile.ReadValueInSection("ReportBuilderSetColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ReportBuilderSetColumnAlignment.Length; columnCount++)
                {
                    ReportBuilderSetColumnAlignment[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("ReportBuilderSetColumnAlignment", (columnCount + 1).ToString()));
                }

                // Report builder content columns follow the same one-to-one naming between array
                // and section.
                for (columnCount = 0; columnCount < ReportBuilderContentColumnNames.Length; columnCount++)
                {
                    ReportBuilderContentColumnNames[columnCount] = iniFile.ReadValueInSection("ReportBuilderContentColumnNames", (columnCount + 1).ToString());
                }
                for (columnCount = 0; columnCount < ReportBuilderContentColumnIndexes.Length; columnCount++)
                {
                    ReportBuilderContentColumnIndexes[columnCount] = int.Parse(iniFile.ReadValueInSection("ReportBuilderContentColumnIndexes", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ReportBuilderContentColumnChecked.Length; columnCount++)
                {
                    ReportBuilderContentColumnChecked[columnCount] = bool.Parse(iniFile.ReadValueInSection("ReportBuilderContentColumnChecked", (columnCount + 1).ToString()));
                }
                for (columnCount = 0; columnCount < ReportBuilderContentColumnAlignment.Length; columnCount++)
                {
                    ReportBuilderContentColumnAlignment[columnCount] = (HorizontalAlignment)int.Parse(iniFile.ReadValueInSection("ReportBuilderContentColumnAlignment", (columnCount + 1).ToString()));
                }
                #endregion
                // Reached only when every read and parse above succeeded, so true means every
                // setting listed in this method was taken from the file.
                return true;
            }
            catch
            {
                // Any exception ends up here, whether from parsing, a null array or the reader,
                // and is reported only as false. The caller learns that the load failed but not
                // which key caused it, and settings assigned before the failure remain in place.
                return false;
            }
        }
        #endregion
    }
}
