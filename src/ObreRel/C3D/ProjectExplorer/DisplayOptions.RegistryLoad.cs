/*
 * Reads the Options subkey under HKEY_CURRENT_USER\<BaseKey> and copies each stored value onto the
 * matching DisplayOptions member. A member whose value is absent keeps whatever it held before the
 * call. Scalar settings come first: doubles and ints go through Convert, strings are cast, and
 * flag entries are passed to RegistryFlags.IsRegistryFlagSet. Report header and footer fields are
 * rebuilt as key/value lists from a stored count plus numbered name pairs. The remaining blocks
 * walk per-table arrays that must already exist, filling slot i from a value whose name ends in
 * i+1. A wrong registry type or text that won't convert throws out of the method, with the members
 * read before it already updated.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObreRel.C3D.ProjectExplorer
{
    internal sealed partial class DisplayOptions
    {
        /// <summary>
        /// Returns default(bool), which is false, on every path, including after a full load, so
        /// the result does not report whether any settings were found. Exceptions from the Convert
        /// calls and string casts are not caught here and reach the caller.
        /// </summary>
        internal bool LoadSettings(string BaseKey)
        {
            // OpenSubKey with a single argument opens the key read-only and returns null, rather
            // than throwing, when the subkey does not exist. With BaseKey "A\B" the opened path is
            // "A\B\Options" under the current user hive. The using block releases the handle even
            // when a conversion further down throws.
            using (RegistryKey RegKey2 = Registry.CurrentUser.OpenSubKey(BaseKey + "\\Options"))
            {
                // When the Options key is missing, all loading is skipped and every member keeps
                // the value it had before the call.
                if (RegKey2 != null)
                {
                    // RowIndex is shared throughout the method. It first holds the stored header
                    // count, then the footer count, and afterwards serves as the slot index for
                    // every array loop, which is why each of those loops starts by setting it back
                    // to 0.
                    var RowIndex = default(int);
                    // HeaderFieldIndex and FooterFieldIndex each count only within their own field
                    // loop. Unlike RowIndex, they are not reused elsewhere.
                    var HeaderFieldIndex = default(int);
                    // These strings are scratch holders for registry value names and read values.
                    // Several of them are later reused as value-name buffers in unrelated array
                    // loops, so each one means something only until the next statement assigns it.
                    string KeyRegName = default(string);
                    string ValueRegName = default(string);
                    string Key = default(string);
                    string Value = default(string);
                    var FooterFieldIndex = default(int);
                    string keyRegName1 = default(string);
                    string valueRegName1 = default(string);
                    string key1 = default(string);
                    string value1 = default(string);
                    string value2 = default(string);
                    if (RegKey2.GetValue("AlignmentIntervalTangent") != null)
                        this.AlignmentIntervalTangent = Convert.ToDouble(RegKey2.GetValue("AlignmentIntervalTangent"));
                    if (RegKey2.GetValue("AlignmentIntervalCurve") != null)
                        this.AlignmentIntervalCurve = Convert.ToDouble(RegKey2.GetValue("AlignmentIntervalCurve"));
                    if (RegKey2.GetValue("AlignmentIntervalSpiral") != null)
                        this.AlignmentIntervalSpiral = Convert.ToDouble(RegKey2.GetValue("AlignmentIntervalSpiral"));
                    if (RegKey2.GetValue("ProfileIntervalCurve") != null)
                        this.ProfileIntervalCurve = Convert.ToDouble(RegKey2.GetValue("ProfileIntervalCurve"));
                    // Any double is accepted as stored. Zero and negative elevations are not
                    // clamped or range-checked here.
                    if (RegKey2.GetValue("DefaultElevation") != null)
                        this.DefaultElevation = Convert.ToDouble(RegKey2.GetValue("DefaultElevation"));
                    // Decimal-place counts go through Convert.ToInt32. A DWORD 3 gives 3 and the
                    // string "3" parses to 3, but the string "3.0" throws FormatException. There
                    // is no range check, so a negative count is kept as read.
                    if (RegKey2.GetValue("WorldDecimalPlaces") != null)
                        this.WorldDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("WorldDecimalPlaces"));
                    if (RegKey2.GetValue("StationDecimalPlaces") != null)
                        this.StationDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("StationDecimalPlaces"));
                    if (RegKey2.GetValue("BearingDecimalPlaces") != null)
                        this.BearingDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("BearingDecimalPlaces"));
                    if (RegKey2.GetValue("ElevationDecimalPlaces") != null)
                        this.ElevationDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("ElevationDecimalPlaces"));
                    if (RegKey2.GetValue("AreaDecimalPlaces") != null)
                        this.AreaDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("AreaDecimalPlaces"));
                    // A REG_QWORD value arrives as a long. Convert.ToInt32 throws
                    // OverflowException when that long is outside the Int32 range.
                    if (RegKey2.GetValue("VolumeDecimalPlaces") != null)
                        this.VolumeDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("VolumeDecimalPlaces"));
                    if (RegKey2.GetValue("PercentDecimalPlaces") != null)
                        this.PercentDecimalPlaces = Convert.ToInt32(RegKey2.GetValue("PercentDecimalPlaces"));
                    // AlignmentStationFormat, BearingDisplayType and AzimuthFormat are stored as
                    // raw integers. Nothing here maps a number to a particular format or rejects
                    // an unknown code.
                    if (RegKey2.GetValue("AlignmentStationFormat") != null)
                        this.AlignmentStationFormat = Convert.ToInt32(RegKey2.GetValue("AlignmentStationFormat"));
                    if (RegKey2.GetValue("BearingDisplayType") != null)
                        this.BearingDisplayType = Convert.ToInt32(RegKey2.GetValue("BearingDisplayType"));
                    if (RegKey2.GetValue("AzimuthFormat") != null)
                        this.AzimuthFormat = Convert.ToInt32(RegKey2.GetValue("AzimuthFormat"));
                    // Each flag is first tested for presence and only then read through
                    // RegistryFlags.IsRegistryFlagSet, which receives the value name and the open
                    // key. An absent flag therefore keeps the member's current boolean instead of
                    // forcing it to false.
                    if (RegKey2.GetValue("UseDwgAmbientDisplayUnits") != null)
                        this.UseDwgAmbientDisplayUnits = RegistryFlags.IsRegistryFlagSet("UseDwgAmbientDisplayUnits", RegKey2);
                    // String members use a direct cast, so a value stored as a number rather than
                    // text throws InvalidCastException. An empty REG_SZ is not null, so it
                    // replaces the member with an empty string.
                    if (RegKey2.GetValue("ReportFileName") != null)
                        this.ReportFileName = (string)RegKey2.GetValue("ReportFileName");
                    // The logo path is stored exactly as read. Nothing here checks that the file
                    // exists.
                    if (RegKey2.GetValue("ReportLogoFilePath") != null)
                        this.ReportLogoFilePath = (string)RegKey2.GetValue("ReportLogoFilePath");
                    // The preferred font name is not checked against installed fonts at this
                    // point.
                    if (RegKey2.GetValue("ReportPreferredFont") != null)
                        this.ReportPreferredFont = (string)RegKey2.GetValue("ReportPreferredFont");
                    if (RegKey2.GetValue("ReportShowLogo") != null)
                        this.ReportShowLogo = RegistryFlags.IsRegistryFlagSet("ReportShowLogo", RegKey2);
                    // The report layout codes (logo alignment, file type, orientation, header and
                    // footer alignment, cell vertical alignment, table design, page size and page
                    // units) are plain Convert.ToInt32 reads with no range check.
                    if (RegKey2.GetValue("ReportLogoAlignment") != null)
                        this.ReportLogoAlignment = Convert.ToInt32(RegKey2.GetValue("ReportLogoAlignment"));
                    if (RegKey2.GetValue("ReportFileType") != null)
                        this.ReportFileType = Convert.ToInt32(RegKey2.GetValue("ReportFileType"));
                    if (RegKey2.GetValue("ReportPaperOrientation") != null)
                        this.ReportPaperOrientation = Convert.ToInt32(RegKey2.GetValue("ReportPaperOrientation"));
                    if (RegKey2.GetValue("ReportPageHeaderAlignment") != null)
                        this.ReportPageHeaderAlignment = Convert.ToInt32(RegKey2.GetValue("ReportPageHeaderAlignment"));
                    if (RegKey2.GetValue("ReportPageFooterAlignment") != null)
                        this.ReportPageFooterAlignment = Convert.ToInt32(RegKey2.GetValue("ReportPageFooterAlignment"));
                    if (RegKey2.GetValue("ReportCellVerticalAlignment") != null)
                        this.ReportCellVerticalAlignment = Convert.ToInt32(RegKey2.GetValue("ReportCellVerticalAlignment"));
                    if (RegKey2.GetValue("ReportDocxTableDesign") != null)
                        this.ReportDocxTableDesign = Convert.ToInt32(RegKey2.GetValue("ReportDocxTableDesign"));
                    if (RegKey2.GetValue("ReportPageSize") != null)
                        this.ReportPageSize = Convert.ToInt32(RegKey2.GetValue("ReportPageSize"));
                    if (RegKey2.GetValue("ReportPageUnits") != null)
                        this.ReportPageUnits = Convert.ToInt32(RegKey2.GetValue("ReportPageUnits"));
                    // The font size is read as an integer, so a fractional size stored as text,
                    // such as "10.5", throws FormatException.
                    if (RegKey2.GetValue("ReportFontSize") != null)
                        this.ReportFontSize = Convert.ToInt32(RegKey2.GetValue("ReportFontSize"));
                    // The five show switches for report header, report footer, page header, page
                    // footer and column headers are read independently. A stored value for one
                    // does not affect the others.
                    if (RegKey2.GetValue("ReportShowReportHeader") != null)
                        this.ReportShowReportHeader = RegistryFlags.IsRegistryFlagSet("ReportShowReportHeader", RegKey2);
                    if (RegKey2.GetValue("ReportShowReportFooter") != null)
                        this.ReportShowReportFooter = RegistryFlags.IsRegistryFlagSet("ReportShowReportFooter", RegKey2);
                    if (RegKey2.GetValue("ReportShowPageHeader") != null)
                        this.ReportShowPageHeader = RegistryFlags.IsRegistryFlagSet("ReportShowPageHeader", RegKey2);
                    if (RegKey2.GetValue("ReportShowPageFooter") != null)
                        this.ReportShowPageFooter = RegistryFlags.IsRegistryFlagSet("ReportShowPageFooter", RegKey2);
                    if (RegKey2.GetValue("ReportShowColumnHeaders") != null)
                        this.ReportShowColumnHeaders = RegistryFlags.IsRegistryFlagSet("ReportShowColumnHeaders", RegKey2);
                    // Page margins are converted to double and kept exactly as converted, with no
                    // unit conversion applied here.
                    if (RegKey2.GetValue("ReportPageMarginTop") != null)
                        this.ReportPageMarginTop = Convert.ToDouble(RegKey2.GetValue("ReportPageMarginTop"));
                    if (RegKey2.GetValue("ReportPageMarginBottom") != null)
                        this.ReportPageMarginBottom = Convert.ToDouble(RegKey2.GetValue("ReportPageMarginBottom"));
                    if (RegKey2.GetValue("ReportPageMarginLeft") != null)
                        this.ReportPageMarginLeft = Convert.ToDouble(RegKey2.GetValue("ReportPageMarginLeft"));
                    if (RegKey2.GetValue("ReportPageMarginRight") != null)
                        this.ReportPageMarginRight = Convert.ToDouble(RegKey2.GetValue("ReportPageMarginRight"));
                    // Cell margins use the same conversion as the page margins but are separate
                    // members, so loading one set does not alter the other.
                    if (RegKey2.GetValue("ReportCellMarginTop") != null)
                        this.ReportCellMarginTop = Convert.ToDouble(RegKey2.GetValue("ReportCellMarginTop"));
                    if (RegKey2.GetValue("ReportCellMarginBottom") != null)
                        this.ReportCellMarginBottom = Convert.ToDouble(RegKey2.GetValue("ReportCellMarginBottom"));
                    if (RegKey2.GetValue("ReportCellMarginLeft") != null)
                        this.ReportCellMarginLeft = Convert.ToDouble(RegKey2.GetValue("ReportCellMarginLeft"));
                    if (RegKey2.GetValue("ReportCellMarginRight") != null)
                        this.ReportCellMarginRight = Convert.ToDouble(RegKey2.GetValue("ReportCellMarginRight"));
                    // Header fields load only when ReportHeaderFieldCount exists. The list is
                    // replaced with a new empty list before reading, so previously held fields are
                    // discarded even if none of the numbered pairs are found.
                    if (RegKey2.GetValue("ReportHeaderFieldCount") != null)
                    {
                        // The count is not validated. Zero or a negative count leaves the new list
                        // empty, and a count larger than the number of stored pairs only adds
                        // lookups, because absent pairs are skipped.
                        RowIndex = Convert.ToInt32(RegKey2.GetValue("ReportHeaderFieldCount"));
                        this.ReportHeaderFields = new List<KeyValuePair<string, string>>();
                        // Pair names are numbered from 1, so loop index 0 reads
                        // ReportHeaderFieldsKey1 and ReportHeaderFieldsValue1.
                        HeaderFieldIndex = 0;
                        while (HeaderFieldIndex < RowIndex)
                        {
                            KeyRegName = "ReportHeaderFieldsKey" + (HeaderFieldIndex + 1);
                            ValueRegName = "ReportHeaderFieldsValue" + (HeaderFieldIndex + 1);
                            // The non-short-circuit & evaluates both lookups every time. A pair is
                            // kept only when both halves exist. With a count of 3 and only Key2
                            // missing, the list holds pairs 1 and 3, so it can be shorter than the
                            // stored count and later pairs shift to lower positions.
                            if (RegKey2.GetValue(KeyRegName) != null & RegKey2.GetValue(ValueRegName) != null)
                            {
                                // Both halves are cast to string, so a numeric registry value here
                                // throws InvalidCastException. The list does not check for
                                // repeated keys, so duplicates are kept side by side.
                                Key = (string)RegKey2.GetValue(KeyRegName);
                                Value = (string)RegKey2.GetValue(ValueRegName);
                                this.ReportHeaderFields.Add(new KeyValuePair<string, string>(Key, Value));
                            }
                            // The index advances whether or not the pair was added, so a gap in
                            // the numbering never ends the loop early.
                            HeaderFieldIndex += 1;
                        }
                    }
                    // Footer fields use the same scheme, with their own count and numbered names.
                    // The footer list is likewise replaced whenever the footer count value exists.
                    if (RegKey2.GetValue("ReportFooterFieldCount") != null)
                    {
                        // RowIndex is overwritten with the footer count here, so the header count
                        // is no longer available after this point.
                        RowIndex = Convert.ToInt32(RegKey2.GetValue("ReportFooterFieldCount"));
                        this.ReportFooterFields = new List<KeyValuePair<string, string>>();
                        FooterFieldIndex = 0;
                        while (FooterFieldIndex < RowIndex)
                        {
                            keyRegName1 = "ReportFooterFieldsKey" + (FooterFieldIndex + 1);
                            valueRegName1 = "ReportFooterFieldsValue" + (FooterFieldIndex + 1);
                            // Example: with a count of 2 and both Key1/Value1 and Key2/Value2
                            // present, the list gets two pairs in order 1, 2. If Value1 is absent,
                            // only pair 2 remains, and it sits at position 0.
                            if (RegKey2.GetValue(keyRegName1) != null & RegKey2.GetValue(valueRegName1) != null)
                            {
                                key1 = (string)RegKey2.GetValue(keyRegName1);
                                value1 = (string)RegKey2.GetValue(valueRegName1);
                                this.ReportFooterFields.Add(new KeyValuePair<string, string>(key1, value1));
                            }
                            FooterFieldIndex += 1;
                        }
                    }
                    // Page header and footer text are plain strings. An absent value leaves the
                    // previous text in place rather than clearing it.
                    if (RegKey2.GetValue("ReportPageHeaderText") != null)
                        this.ReportPageHeaderText = (string)RegKey2.GetValue("ReportPageHeaderText");
                    if (RegKey2.GetValue("ReportPageFooterText") != null)
                        this.ReportPageFooterText = (string)RegKey2.GetValue("ReportPageFooterText");
                    // The point label texts are cast like the other string settings. A stored
                    // empty string becomes an empty label rather than falling back to an earlier
                    // one.
                    if (RegKey2.GetValue("AlignmentTangentPointLabel") != null)
                        this.AlignmentTangentPointLabel = (string)RegKey2.GetValue("AlignmentTangentPointLabel");
                    if (RegKey2.GetValue("AlignmentStartPointLabel") != null)
                        this.AlignmentStartPointLabel = (string)RegKey2.GetValue("AlignmentStartPointLabel");
                    if (RegKey2.GetValue("AlignmentEndPointLabel") != null)
                        this.AlignmentEndPointLabel = (string)RegKey2.GetValue("AlignmentEndPointLabel");
                    if (RegKey2.GetValue("AlignmentCrestPointLabel") != null)
                        this.AlignmentCrestPointLabel = (string)RegKey2.GetValue("AlignmentCrestPointLabel");
                    if (RegKey2.GetValue("AlignmentSagPointLabel") != null)
                        this.AlignmentSagPointLabel = (string)RegKey2.GetValue("AlignmentSagPointLabel");
                    if (RegKey2.GetValue("AlignmentInfinityRadiusLabel") != null)
                        this.AlignmentInfinityRadiusLabel = (string)RegKey2.GetValue("AlignmentInfinityRadiusLabel");
                    // Each visibility switch below is read only when its value is present, so a
                    // missing one keeps its previous state.
                    if (RegKey2.GetValue("ShowAlignmentTangentPoints") != null)
                        this.ShowAlignmentTangentPoints = RegistryFlags.IsRegistryFlagSet("ShowAlignmentTangentPoints", RegKey2);
                    if (RegKey2.GetValue("ShowProfileTangentPoints") != null)
                        this.ShowProfileTangentPoints = RegistryFlags.IsRegistryFlagSet("ShowProfileTangentPoints", RegKey2);
                    if (RegKey2.GetValue("ShowProfileHighLowPoints") != null)
                        this.ShowProfileHighLowPoints = RegistryFlags.IsRegistryFlagSet("ShowProfileHighLowPoints", RegKey2);
                    // The Use...Interval flags are loaded separately from the interval distances
                    // read at the top of the method. Loading one does not load or reset the other.
                    if (RegKey2.GetValue("UseAlignmentLineInterval") != null)
                        this.UseAlignmentLineInterval = RegistryFlags.IsRegistryFlagSet("UseAlignmentLineInterval", RegKey2);
                    if (RegKey2.GetValue("UseAlignmentCurveInterval") != null)
                        this.UseAlignmentCurveInterval = RegistryFlags.IsRegistryFlagSet("UseAlignmentCurveInterval", RegKey2);
                    if (RegKey2.GetValue("UseAlignmentSpiralInterval") != null)
                        this.UseAlignmentSpiralInterval = RegistryFlags.IsRegistryFlagSet("UseAlignmentSpiralInterval", RegKey2);
                    if (RegKey2.GetValue("UseProfileCurveInterval") != null)
                        this.UseProfileCurveInterval = RegistryFlags.IsRegistryFlagSet("UseProfileCurveInterval", RegKey2);
                    // From here on, every table is loaded by walking an existing array by its
                    // Length. Each if/do-while pair behaves like a for loop, so a zero-length
                    // array reads nothing. Slot i reads the value whose name ends in i+1, so slot
                    // 0 of ColumnHeaders comes from AlignmentsColumnNames1.
                    RowIndex = 0;
                    // Reading Length requires ColumnHeaders to already be a non-null array. Its
                    // size, not anything stored in the registry, decides how many names are looked
                    // up, so numbered values beyond it are ignored.
                    if (RowIndex < this.ColumnHeaders.Length)
                    {
                        do
                        {
                            // value2 is only a name buffer here. It is reused as the name buffer
                            // by most of the loops that follow.
                            value2 = "AlignmentsColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ColumnHeaders[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnHeaders.Length);
                    }
                    // ColumnWidths is filled from the AlignmentsColumnIndexes values. For a
                    // length-4 array, AlignmentsColumnIndexes1 through AlignmentsColumnIndexes4
                    // are read into slots 0 to 3.
                    RowIndex = 0;
                    if (RowIndex < this.ColumnWidths.Length)
                    {
                        do
                        {
                            KeyRegName = "AlignmentsColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(KeyRegName) != null)
                                this.ColumnWidths[RowIndex] = Convert.ToInt32(RegKey2.GetValue(KeyRegName));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnWidths.Length);
                    }
                    // ColumnVisibility takes the AlignmentsColumnChecked values. The numbered name
                    // built in ValueRegName is passed to RegistryFlags.IsRegistryFlagSet, and only
                    // after a presence test.
                    RowIndex = 0;
                    if (RowIndex < this.ColumnVisibility.Length)
                    {
                        do
                        {
                            ValueRegName = "AlignmentsColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(ValueRegName) != null)
                                this.ColumnVisibility[RowIndex] = RegistryFlags.IsRegistryFlagSet(ValueRegName, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnVisibility.Length);
                    }
                    // ColumnAlignments takes the AlignmentsColumnAlignment values cast to
                    // HorizontalAlignment, where 0 is Left, 1 is Right and 2 is Center. A stored
                    // 2, for example, makes that column centred.
                    RowIndex = 0;
                    if (RowIndex < this.ColumnAlignments.Length)
                    {
                        do
                        {
                            Key = "AlignmentsColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(Key) != null)
                                this.ColumnAlignments[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(Key));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnAlignments.Length);
                    }
                    // The second table maps by position: ColumnFormats from
                    // AlignmentEntityColumnNames, ColumnSpans from AlignmentEntityColumnIndexes,
                    // Checked1 from AlignmentEntityColumnChecked and Alignment1 from
                    // AlignmentEntityColumnAlignment.
                    RowIndex = 0;
                    if (RowIndex < this.ColumnFormats.Length)
                    {
                        do
                        {
                            Value = "AlignmentEntityColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(Value) != null)
                                this.ColumnFormats[RowIndex] = (string)RegKey2.GetValue(Value);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnFormats.Length);
                    }
                    // ColumnSpans may differ in length from ColumnFormats. Each loop checks only
                    // its own array's Length, so the four arrays of one table are never required
                    // to match.
                    RowIndex = 0;
                    if (RowIndex < this.ColumnSpans.Length)
                    {
                        do
                        {
                            key1 = "AlignmentEntityColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(key1) != null)
                                this.ColumnSpans[RowIndex] = Convert.ToInt32(RegKey2.GetValue(key1));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ColumnSpans.Length);
                    }
                    // Checked1 slot 2 is read from AlignmentEntityColumnChecked3. A missing value
                    // keeps whatever boolean that slot already holds.
                    RowIndex = 0;
                    if (RowIndex < this.Checked1.Length)
                    {
                        do
                        {
                            keyRegName1 = "AlignmentEntityColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(keyRegName1) != null)
                                this.Checked1[RowIndex] = RegistryFlags.IsRegistryFlagSet(keyRegName1, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked1.Length);
                    }
                    // Alignment1 uses the same integer-to-HorizontalAlignment cast as
                    // ColumnAlignments, again without checking whether the number is a defined
                    // member.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment1.Length)
                    {
                        do
                        {
                            valueRegName1 = "AlignmentEntityColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(valueRegName1) != null)
                                this.Alignment1[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(valueRegName1));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment1.Length);
                    }
                    // The per-page counts for surface triangles and point group points sit between
                    // the table blocks. They are plain integers with no check against zero or
                    // negative values.
                    if (RegKey2.GetValue("SurfaceTrianglesPerPage") != null)
                        this.SurfaceTrianglesPerPage = Convert.ToInt32(RegKey2.GetValue("SurfaceTrianglesPerPage"));
                    if (RegKey2.GetValue("PointGroupPointsPerPage") != null)
                        this.PointGroupPointsPerPage = Convert.ToInt32(RegKey2.GetValue("PointGroupPointsPerPage"));
                    // From the surface table onward, each table uses NamesN and IndexesN together
                    // with CheckedN+1 and AlignmentN+1. For the surface table these are Names5,
                    // Indexes5, Checked6 and Alignment6. This one-step offset is what pairs each
                    // name array with its flag and alignment arrays.
                    RowIndex = 0;
                    if (RowIndex < this.Names5.Length)
                    {
                        do
                        {
                            key1 = "SurfaceColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(key1) != null)
                                this.Names5[RowIndex] = (string)RegKey2.GetValue(key1);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names5.Length);
                    }
                    // Indexes5 takes SurfaceColumnIndexes values. Since no loop reads another
                    // loop's result, the loops could run in any order and produce the same
                    // members.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes5.Length)
                    {
                        do
                        {
                            keyRegName1 = "SurfaceColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(keyRegName1) != null)
                                this.Indexes5[RowIndex] = Convert.ToInt32(RegKey2.GetValue(keyRegName1));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes5.Length);
                    }
                    // Checked6 holds the surface table's flags, read from SurfaceColumnChecked1
                    // onward into slot 0 onward.
                    RowIndex = 0;
                    if (RowIndex < this.Checked6.Length)
                    {
                        do
                        {
                            valueRegName1 = "SurfaceColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(valueRegName1) != null)
                                this.Checked6[RowIndex] = RegistryFlags.IsRegistryFlagSet(valueRegName1, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked6.Length);
                    }
                    // Alignment6 finishes the surface table. An exception in any later block
                    // leaves this table and everything above it already loaded.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment6.Length)
                    {
                        do
                        {
                            value1 = "SurfaceColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value1) != null)
                                this.Alignment6[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value1));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment6.Length);
                    }
                    // The triangle table loads into Names6, Indexes6, Checked7 and Alignment7 from
                    // the TriangleColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names6.Length)
                    {
                        do
                        {
                            value1 = "TriangleColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value1) != null)
                                this.Names6[RowIndex] = (string)RegKey2.GetValue(value1);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names6.Length);
                    }
                    // Registry value names are case-insensitive on Windows, so a stored
                    // triangleColumnIndexes1 is found by this lookup as well.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes6.Length)
                    {
                        do
                        {
                            value2 = "TriangleColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes6[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes6.Length);
                    }
                    // Checked7 pairs with Names6 under the one-step offset. Slot 0 reads
                    // TriangleColumnChecked1.
                    RowIndex = 0;
                    if (RowIndex < this.Checked7.Length)
                    {
                        do
                        {
                            value2 = "TriangleColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked7[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked7.Length);
                    }
                    // Alignment7 accepts any integer through the enum cast. For example, a stored
                    // 1 right-aligns the first triangle column.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment7.Length)
                    {
                        do
                        {
                            value2 = "TriangleColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment7[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment7.Length);
                    }
                    // The cell table loads into Names7, Indexes7, Checked8 and Alignment8 from the
                    // CellColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names7.Length)
                    {
                        do
                        {
                            value2 = "CellColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names7[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names7.Length);
                    }
                    // If Indexes7 has length 0, the guarding if skips the do block entirely and no
                    // CellColumnIndexes value is looked up.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes7.Length)
                    {
                        do
                        {
                            value2 = "CellColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes7[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes7.Length);
                    }
                    // Checked8 receives the cell table flags. Values beyond Checked8.Length are
                    // never read.
                    RowIndex = 0;
                    if (RowIndex < this.Checked8.Length)
                    {
                        do
                        {
                            value2 = "CellColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked8[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked8.Length);
                    }
                    // Alignment8 finishes the cell table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment8.Length)
                    {
                        do
                        {
                            value2 = "CellColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment8[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment8.Length);
                    }
                    // The corridor table starts the offset at its lowest numbers: Names1,
                    // Indexes1, Checked2 and Alignment2, from the CorridorColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names1.Length)
                    {
                        do
                        {
                            value2 = "CorridorColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names1[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names1.Length);
                    }
                    // Indexes1 slot 0 comes from CorridorColumnIndexes1. A text value that is not
                    // an integer throws FormatException here.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes1.Length)
                    {
                        do
                        {
                            value2 = "CorridorColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes1[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes1.Length);
                    }
                    // Checked2 holds the corridor flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked2.Length)
                    {
                        do
                        {
                            value2 = "CorridorColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked2[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked2.Length);
                    }
                    // Alignment2 finishes the corridor table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment2.Length)
                    {
                        do
                        {
                            value2 = "CorridorColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment2[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment2.Length);
                    }
                    // The corridor region table loads into Names2, Indexes2, Checked3 and
                    // Alignment3 from the CorridorRegionColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names2.Length)
                    {
                        do
                        {
                            value2 = "CorridorRegionColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names2[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names2.Length);
                    }
                    // Indexes2 uses the CorridorRegionColumnIndexes prefix. Its names do not
                    // collide with CorridorColumnIndexes because the full prefix differs before
                    // the number.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes2.Length)
                    {
                        do
                        {
                            value2 = "CorridorRegionColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes2[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes2.Length);
                    }
                    // Checked3 holds the corridor region flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked3.Length)
                    {
                        do
                        {
                            value2 = "CorridorRegionColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked3[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked3.Length);
                    }
                    // Alignment3 finishes the corridor region table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment3.Length)
                    {
                        do
                        {
                            value2 = "CorridorRegionColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment3[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment3.Length);
                    }
                    // The corridor line table loads into Names3, Indexes3, Checked4 and Alignment4
                    // from the CorridorLineColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names3.Length)
                    {
                        do
                        {
                            value2 = "CorridorLineColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names3[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names3.Length);
                    }
                    // Indexes3 slot 4 reads CorridorLineColumnIndexes5, following the i+1 naming
                    // used throughout.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes3.Length)
                    {
                        do
                        {
                            value2 = "CorridorLineColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes3[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes3.Length);
                    }
                    // Checked4 holds the corridor line flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked4.Length)
                    {
                        do
                        {
                            value2 = "CorridorLineColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked4[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked4.Length);
                    }
                    // Alignment4 finishes the corridor line table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment4.Length)
                    {
                        do
                        {
                            value2 = "CorridorLineColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment4[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment4.Length);
                    }
                    // The corridor point table loads into Names4, Indexes4, Checked5 and
                    // Alignment5 from the CorridorPointColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names4.Length)
                    {
                        do
                        {
                            value2 = "CorridorPointColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names4[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names4.Length);
                    }
                    // Indexes4 is filled only where a CorridorPointColumnIndexes value exists.
                    // Other slots keep their prior integers.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes4.Length)
                    {
                        do
                        {
                            value2 = "CorridorPointColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes4[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes4.Length);
                    }
                    // Checked5 holds the corridor point flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked5.Length)
                    {
                        do
                        {
                            value2 = "CorridorPointColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked5[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked5.Length);
                    }
                    // Alignment5 finishes the corridor point table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment5.Length)
                    {
                        do
                        {
                            value2 = "CorridorPointColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment5[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment5.Length);
                    }
                    // The point group table loads into Names8, Indexes8, Checked9 and Alignment9
                    // from the PointGroupColumn values. The numbering resumes after the cell
                    // table's Names7 set.
                    RowIndex = 0;
                    if (RowIndex < this.Names8.Length)
                    {
                        do
                        {
                            value2 = "PointGroupColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names8[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names8.Length);
                    }
                    // Indexes8 reads PointGroupColumnIndexes values. Its page size was already set
                    // earlier from PointGroupPointsPerPage, independently of these columns.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes8.Length)
                    {
                        do
                        {
                            value2 = "PointGroupColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes8[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes8.Length);
                    }
                    // Checked9 holds the point group flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked9.Length)
                    {
                        do
                        {
                            value2 = "PointGroupColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked9[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked9.Length);
                    }
                    // Alignment9 finishes the point group table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment9.Length)
                    {
                        do
                        {
                            value2 = "PointGroupColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment9[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment9.Length);
                    }
                    // The point table loads into Names9, Indexes9, Checked10 and Alignment10 from
                    // the PointColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names9.Length)
                    {
                        do
                        {
                            value2 = "PointColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names9[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names9.Length);
                    }
                    // Indexes9 slot 0 comes from PointColumnIndexes1.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes9.Length)
                    {
                        do
                        {
                            value2 = "PointColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes9[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes9.Length);
                    }
                    // Checked10 holds the point table flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked10.Length)
                    {
                        do
                        {
                            value2 = "PointColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked10[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked10.Length);
                    }
                    // Alignment10 finishes the point table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment10.Length)
                    {
                        do
                        {
                            value2 = "PointColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment10[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment10.Length);
                    }
                    // The site feature lines table loads into Names10, Indexes10, Checked11 and
                    // Alignment11 from the SiteFeatureLinesColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names10.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinesColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names10[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names10.Length);
                    }
                    // Indexes10 reads SiteFeatureLinesColumnIndexes values, converted to int
                    // without a range check.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes10.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinesColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes10[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes10.Length);
                    }
                    // Checked11 holds the site feature lines flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked11.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinesColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked11[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked11.Length);
                    }
                    // Alignment11 finishes the site feature lines table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment11.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinesColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment11[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment11.Length);
                    }
                    // The site parcels table loads into Names11, Indexes11, Checked12 and
                    // Alignment12 from the SiteParcelsColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names11.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelsColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names11[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names11.Length);
                    }
                    // Indexes11 uses the SiteParcelsColumnIndexes names. A REG_QWORD value larger
                    // than Int32 throws OverflowException in this loop.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes11.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelsColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes11[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes11.Length);
                    }
                    // Checked12 holds the site parcels flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked12.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelsColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked12[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked12.Length);
                    }
                    // Alignment12 finishes the site parcels table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment12.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelsColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment12[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment12.Length);
                    }
                    // The site feature line points table loads into Names12, Indexes12, Checked13
                    // and Alignment13 from the SiteFeatureLinePointsColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names12.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinePointsColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names12[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names12.Length);
                    }
                    // Indexes12 reads SiteFeatureLinePointsColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes12.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinePointsColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes12[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes12.Length);
                    }
                    // Checked13 holds the site feature line points flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked13.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinePointsColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked13[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked13.Length);
                    }
                    // Alignment13 finishes the site feature line points table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment13.Length)
                    {
                        do
                        {
                            value2 = "SiteFeatureLinePointsColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment13[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment13.Length);
                    }
                    // The site parcel points table loads into Names13, Indexes13, Checked14 and
                    // Alignment14 from the SiteParcelPointsColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names13.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelPointsColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names13[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names13.Length);
                    }
                    // Indexes13 reads SiteParcelPointsColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes13.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelPointsColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes13[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes13.Length);
                    }
                    // Checked14 holds the site parcel points flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked14.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelPointsColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked14[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked14.Length);
                    }
                    // Alignment14 finishes the site parcel points table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment14.Length)
                    {
                        do
                        {
                            value2 = "SiteParcelPointsColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment14[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment14.Length);
                    }
                    // The pipe network table loads into Names14, Indexes14, Checked15 and
                    // Alignment15 from the PipeNetworkColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names14.Length)
                    {
                        do
                        {
                            value2 = "PipeNetworkColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names14[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names14.Length);
                    }
                    // Indexes14 reads PipeNetworkColumnIndexes values. An array of length 3, for
                    // example, reads suffixes 1, 2 and 3 only.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes14.Length)
                    {
                        do
                        {
                            value2 = "PipeNetworkColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes14[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes14.Length);
                    }
                    // Checked15 holds the pipe network flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked15.Length)
                    {
                        do
                        {
                            value2 = "PipeNetworkColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked15[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked15.Length);
                    }
                    // Alignment15 finishes the pipe network table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment15.Length)
                    {
                        do
                        {
                            value2 = "PipeNetworkColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment15[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment15.Length);
                    }
                    // The pipe table loads into Names15, Indexes15, Checked16 and Alignment16 from
                    // the PipeColumn values. The PipeColumn prefix is shorter than
                    // PipeNetworkColumn, and the registry matches whole names, so the two sets
                    // stay apart.
                    RowIndex = 0;
                    if (RowIndex < this.Names15.Length)
                    {
                        do
                        {
                            value2 = "PipeColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names15[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names15.Length);
                    }
                    // Indexes15 reads PipeColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes15.Length)
                    {
                        do
                        {
                            value2 = "PipeColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes15[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes15.Length);
                    }
                    // Checked16 holds the pipe flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked16.Length)
                    {
                        do
                        {
                            value2 = "PipeColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked16[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked16.Length);
                    }
                    // Alignment16 finishes the pipe table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment16.Length)
                    {
                        do
                        {
                            value2 = "PipeColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment16[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment16.Length);
                    }
                    // The structure table loads into Names16, Indexes16, Checked17 and Alignment17
                    // from the StructureColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names16.Length)
                    {
                        do
                        {
                            value2 = "StructureColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names16[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names16.Length);
                    }
                    // Indexes16 reads StructureColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes16.Length)
                    {
                        do
                        {
                            value2 = "StructureColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes16[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes16.Length);
                    }
                    // Checked17 holds the structure flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked17.Length)
                    {
                        do
                        {
                            value2 = "StructureColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked17[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked17.Length);
                    }
                    // Alignment17 finishes the structure table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment17.Length)
                    {
                        do
                        {
                            value2 = "StructureColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment17[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment17.Length);
                    }
                    // The sample line group table loads into Names17, Indexes17, Checked18 and
                    // Alignment18 from the SampleLineGroupColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names17.Length)
                    {
                        do
                        {
                            value2 = "SampleLineGroupColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names17[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names17.Length);
                    }
                    // Indexes17 reads SampleLineGroupColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes17.Length)
                    {
                        do
                        {
                            value2 = "SampleLineGroupColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes17[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes17.Length);
                    }
                    // Checked18 holds the sample line group flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked18.Length)
                    {
                        do
                        {
                            value2 = "SampleLineGroupColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked18[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked18.Length);
                    }
                    // Alignment18 finishes the sample line group table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment18.Length)
                    {
                        do
                        {
                            value2 = "SampleLineGroupColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment18[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment18.Length);
                    }
                    // The sample line table loads into Names18, Indexes18, Checked19 and
                    // Alignment19 from the SampleLineColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names18.Length)
                    {
                        do
                        {
                            value2 = "SampleLineColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names18[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names18.Length);
                    }
                    // Indexes18 reads SampleLineColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes18.Length)
                    {
                        do
                        {
                            value2 = "SampleLineColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes18[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes18.Length);
                    }
                    // Checked19 holds the sample line flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked19.Length)
                    {
                        do
                        {
                            value2 = "SampleLineColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked19[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked19.Length);
                    }
                    // Alignment19 finishes the sample line table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment19.Length)
                    {
                        do
                        {
                            value2 = "SampleLineColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment19[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment19.Length);
                    }
                    // The sample line point table loads into Names19, Indexes19, Checked20 and
                    // Alignment20 from the SampleLinePointColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names19.Length)
                    {
                        do
                        {
                            value2 = "SampleLinePointColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names19[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names19.Length);
                    }
                    // Indexes19 reads SampleLinePointColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes19.Length)
                    {
                        do
                        {
                            value2 = "SampleLinePointColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes19[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes19.Length);
                    }
                    // Checked20 holds the sample line point flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked20.Length)
                    {
                        do
                        {
                            value2 = "SampleLinePointColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked20[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked20.Length);
                    }
                    // Alignment20 finishes the sample line point table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment20.Length)
                    {
                        do
                        {
                            value2 = "SampleLinePointColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment20[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment20.Length);
                    }
                    // The block table loads into Names20, Indexes20, Checked21 and Alignment21
                    // from the BlockTableColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names20.Length)
                    {
                        do
                        {
                            value2 = "BlockTableColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names20[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names20.Length);
                    }
                    // Indexes20 reads BlockTableColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes20.Length)
                    {
                        do
                        {
                            value2 = "BlockTableColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes20[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes20.Length);
                    }
                    // Checked21 holds the block table flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked21.Length)
                    {
                        do
                        {
                            value2 = "BlockTableColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked21[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked21.Length);
                    }
                    // Alignment21 finishes the block table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment21.Length)
                    {
                        do
                        {
                            value2 = "BlockTableColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment21[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment21.Length);
                    }
                    // The block reference table loads into Names21, Indexes21, Checked22 and
                    // Alignment22 from the BlockReferenceColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names21.Length)
                    {
                        do
                        {
                            value2 = "BlockReferenceColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names21[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names21.Length);
                    }
                    // Indexes21 reads BlockReferenceColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes21.Length)
                    {
                        do
                        {
                            value2 = "BlockReferenceColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes21[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes21.Length);
                    }
                    // Checked22 holds the block reference flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked22.Length)
                    {
                        do
                        {
                            value2 = "BlockReferenceColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked22[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked22.Length);
                    }
                    // Alignment22 finishes the block reference table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment22.Length)
                    {
                        do
                        {
                            value2 = "BlockReferenceColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment22[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment22.Length);
                    }
                    // The block attributes table loads into Names22, Indexes22, Checked23 and
                    // Alignment23 from the BlockAttributesColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names22.Length)
                    {
                        do
                        {
                            value2 = "BlockAttributesColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names22[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names22.Length);
                    }
                    // Indexes22 reads BlockAttributesColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes22.Length)
                    {
                        do
                        {
                            value2 = "BlockAttributesColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes22[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes22.Length);
                    }
                    // Checked23 holds the block attributes flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked23.Length)
                    {
                        do
                        {
                            value2 = "BlockAttributesColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked23[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked23.Length);
                    }
                    // Alignment23 finishes the block attributes table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment23.Length)
                    {
                        do
                        {
                            value2 = "BlockAttributesColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment23[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment23.Length);
                    }
                    // The assembly table loads into Names23, Indexes23, Checked24 and Alignment24
                    // from the AssemblyColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names23.Length)
                    {
                        do
                        {
                            value2 = "AssemblyColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names23[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names23.Length);
                    }
                    // Indexes23 reads AssemblyColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes23.Length)
                    {
                        do
                        {
                            value2 = "AssemblyColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes23[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes23.Length);
                    }
                    // Checked24 holds the assembly flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked24.Length)
                    {
                        do
                        {
                            value2 = "AssemblyColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked24[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked24.Length);
                    }
                    // Alignment24 finishes the assembly table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment24.Length)
                    {
                        do
                        {
                            value2 = "AssemblyColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment24[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment24.Length);
                    }
                    // The subassembly table loads into Names24, Indexes24, Checked25 and
                    // Alignment25 from the SubAssemblyColumn values.
                    RowIndex = 0;
                    if (RowIndex < this.Names24.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names24[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names24.Length);
                    }
                    // Indexes24 reads SubAssemblyColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes24.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes24[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes24.Length);
                    }
                    // Checked25 holds the subassembly flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked25.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked25[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked25.Length);
                    }
                    // Alignment25 finishes the subassembly table.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment25.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment25[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment25.Length);
                    }
                    // The subassembly parameters table is the last numbered set: Names25,
                    // Indexes25, Checked26 and Alignment26, from the SubAssemblyParamsColumn
                    // values.
                    RowIndex = 0;
                    if (RowIndex < this.Names25.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyParamsColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Names25[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Names25.Length);
                    }
                    // Indexes25 reads SubAssemblyParamsColumnIndexes values.
                    RowIndex = 0;
                    if (RowIndex < this.Indexes25.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyParamsColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Indexes25[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Indexes25.Length);
                    }
                    // Checked26 holds the subassembly parameter flags.
                    RowIndex = 0;
                    if (RowIndex < this.Checked26.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyParamsColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Checked26[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Checked26.Length);
                    }
                    // Alignment26 closes the offset-numbered arrays.
                    RowIndex = 0;
                    if (RowIndex < this.Alignment26.Length)
                    {
                        do
                        {
                            value2 = "SubAssemblyParamsColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.Alignment26[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.Alignment26.Length);
                    }
                    // The report builder tables use array names that match their registry
                    // prefixes. The set table reads ReportBuilderSetColumnNames, Indexes, Checked
                    // and Alignment into the arrays of the same names.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderSetColumnNames.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderSetColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderSetColumnNames[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderSetColumnNames.Length);
                    }
                    // ReportBuilderSetColumnIndexes values are converted with Convert.ToInt32,
                    // like every other Indexes array.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderSetColumnIndexes.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderSetColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderSetColumnIndexes[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderSetColumnIndexes.Length);
                    }
                    // ReportBuilderSetColumnChecked flags are read through
                    // RegistryFlags.IsRegistryFlagSet only when present.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderSetColumnChecked.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderSetColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderSetColumnChecked[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderSetColumnChecked.Length);
                    }
                    // ReportBuilderSetColumnAlignment values are cast to HorizontalAlignment
                    // without validation.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderSetColumnAlignment.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderSetColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderSetColumnAlignment[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderSetColumnAlignment.Length);
                    }
                    // The content table reads the ReportBuilderContentColumn values into the four
                    // arrays of matching names.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderContentColumnNames.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderContentColumnNames" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderContentColumnNames[RowIndex] = (string)RegKey2.GetValue(value2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderContentColumnNames.Length);
                    }
                    // ReportBuilderContentColumnIndexes slot 0 comes from
                    // ReportBuilderContentColumnIndexes1.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderContentColumnIndexes.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderContentColumnIndexes" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderContentColumnIndexes[RowIndex] = Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderContentColumnIndexes.Length);
                    }
                    // ReportBuilderContentColumnChecked flags keep their prior value wherever no
                    // numbered entry exists.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderContentColumnChecked.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderContentColumnChecked" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderContentColumnChecked[RowIndex] = RegistryFlags.IsRegistryFlagSet(value2, RegKey2);
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderContentColumnChecked.Length);
                    }
                    // This is the final array loop. Once it finishes, every member this method
                    // touches has been read.
                    RowIndex = 0;
                    if (RowIndex < this.ReportBuilderContentColumnAlignment.Length)
                    {
                        do
                        {
                            value2 = "ReportBuilderContentColumnAlignment" + (RowIndex + 1);
                            if (RegKey2.GetValue(value2) != null)
                                this.ReportBuilderContentColumnAlignment[RowIndex] = (HorizontalAlignment)Convert.ToInt32(RegKey2.GetValue(value2));
                            RowIndex += 1;
                        }
                        while (RowIndex < this.ReportBuilderContentColumnAlignment.Length);
                    }
                }
            }
            // This line is reached both when the key was missing and after a complete load. By
            // this point the using block has already released RegKey2.
            return default;
        }
    }
}
