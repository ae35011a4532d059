/*
 * Saves the explorer's display, report and column-layout settings under HKEY_CURRENT_USER so they
 * can be restored in a later session. SaveDisplayOptions opens or creates the "Options" subkey
 * beneath the caller's path and writes each setting there as a string value. Booleans are written
 * as "1"/"0", alignment arrays as their elements cast to int, and everything else through
 * ToString. The header and footer field lists are stored as a count followed by numbered key/value
 * pairs, while each table's column arrays are stored as numbered entries with no count. The key is
 * disposed in a finally block, and an exception from any write reaches the caller after the
 * earlier values have already been stored.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Web;

namespace ObreRel.C3D.ProjectExplorer { 
	internal sealed partial class DisplayOptions {
		/// <summary>
		/// Values land in the "Options" child of registryPath, which is relative to
		/// HKEY_CURRENT_USER. Each call overwrites same-named values but never deletes any, so a
		/// name this call no longer writes keeps whatever an earlier save put there. There is no
		/// catch block: if a write throws, values written before it are stored and later ones keep
		/// their old contents.
		/// </summary>
		internal bool SaveDisplayOptions(string registryPath) {
			bool result = false;
			// CreateSubKey opens the subkey if it exists and otherwise creates it along with any
			// missing parent keys, so the first save needs no setup. For example, a registryPath
			// of "Software\Foo" writes into HKCU\Software\Foo\Options.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath + @"\Options");

			try {
				// Every SetValue here passes a string, so each value is stored as registry string
				// data whatever the member's type, and a loader has to parse each one back into
				// its member's type.
				key.SetValue(@"AlignmentIntervalTangent", AlignmentIntervalTangent.ToString());
				key.SetValue(@"AlignmentIntervalCurve", AlignmentIntervalCurve.ToString());
				key.SetValue(@"AlignmentIntervalSpiral", AlignmentIntervalSpiral.ToString());
				key.SetValue(@"ProfileIntervalCurve", ProfileIntervalCurve.ToString());
				// ToString on floating-point values follows the current thread culture, so a value
				// such as 0.5 may be stored as "0,5"; reading it back needs a parse with a
				// matching culture.
				key.SetValue(@"DefaultElevation", DefaultElevation.ToString());
				// The decimal-place counts are stored in their text form, so a value of 3 is
				// written as "3". Nothing here checks them against a range, so whatever the
				// members hold is saved.
				key.SetValue(@"WorldDecimalPlaces", WorldDecimalPlaces.ToString());
				key.SetValue(@"BearingDecimalPlaces", BearingDecimalPlaces.ToString());
				key.SetValue(@"StationDecimalPlaces", StationDecimalPlaces.ToString());
				key.SetValue(@"ElevationDecimalPlaces", ElevationDecimalPlaces.ToString());
				key.SetValue(@"PercentDecimalPlaces", PercentDecimalPlaces.ToString());
				key.SetValue(@"AreaDecimalPlaces", AreaDecimalPlaces.ToString());
				key.SetValue(@"VolumeDecimalPlaces", VolumeDecimalPlaces.ToString());
				key.SetValue(@"AlignmentStationFormat", AlignmentStationFormat.ToString());
				key.SetValue(@"BearingDisplayType", BearingDisplayType.ToString());
				key.SetValue(@"AzimuthFormat", AzimuthFormat.ToString());
				// Booleans are written as "1" for true and "0" for false, not "True"/"False", so a
				// reader must compare against "1".
				key.SetValue(@"UseDwgAmbientDisplayUnits", UseDwgAmbientDisplayUnits ? "1" : "0");
				// If any of these members is null, calling ToString on it throws a
				// NullReferenceException. The save then stops at that point, with every value
				// above already written.
				key.SetValue(@"ReportFileName", ReportFileName.ToString());
				key.SetValue(@"ReportLogoFilePath", ReportLogoFilePath.ToString());
				key.SetValue(@"ReportPreferredFont", ReportPreferredFont.ToString());
				key.SetValue(@"ReportShowLogo", ReportShowLogo ? "1" : "0");

				key.SetValue(@"ReportLogoAlignment", ReportLogoAlignment.ToString());
				key.SetValue(@"ReportFileType", ReportFileType.ToString());
				key.SetValue(@"ReportPaperOrientation", ReportPaperOrientation.ToString());
				key.SetValue(@"ReportPageSize", ReportPageSize.ToString());
				key.SetValue(@"ReportPageUnits", ReportPageUnits.ToString());
				key.SetValue(@"ReportPageHeaderAlignment", ReportPageHeaderAlignment.ToString());
				key.SetValue(@"ReportPageFooterAlignment", ReportPageFooterAlignment.ToString());
				key.SetValue(@"ReportCellVerticalAlignment", ReportCellVerticalAlignment.ToString());
				key.SetValue(@"ReportDocxTableDesign", ReportDocxTableDesign.ToString());
				key.SetValue(@"ReportFontSize", ReportFontSize.ToString());

				// Header, footer and column-header visibility use the same "1"/"0" encoding as the
				// other flags.
				key.SetValue(@"ReportShowReportHeader", ReportShowReportHeader ? "1" : "0");
				key.SetValue(@"ReportShowReportFooter", ReportShowReportFooter ? "1" : "0");
				key.SetValue(@"ReportShowPageHeader", ReportShowPageHeader ? "1" : "0");
				key.SetValue(@"ReportShowPageFooter", ReportShowPageFooter ? "1" : "0");
				key.SetValue(@"ReportShowColumnHeaders", ReportShowColumnHeaders ? "1" : "0");

				// Margins are written exactly as the members hold them, with current-culture
				// number formatting. Nothing in this method converts them between units.
				key.SetValue(@"ReportPageMarginTop", ReportPageMarginTop.ToString());
				key.SetValue(@"ReportPageMarginBottom", ReportPageMarginBottom.ToString());
				key.SetValue(@"ReportPageMarginLeft", ReportPageMarginLeft.ToString());
				key.SetValue(@"ReportPageMarginRight", ReportPageMarginRight.ToString());
				key.SetValue(@"ReportCellMarginTop", ReportCellMarginTop.ToString());
				key.SetValue(@"ReportCellMarginBottom", ReportCellMarginBottom.ToString());
				key.SetValue(@"ReportCellMarginLeft", ReportCellMarginLeft.ToString());
				key.SetValue(@"ReportCellMarginRight", ReportCellMarginRight.ToString());
				// The count is written so a loader can read exactly that many pairs. This matters
				// because pairs from an earlier, longer list are never removed. For example,
				// saving three fields and then two leaves ReportHeaderFieldsKey3 and
				// ReportHeaderFieldsValue3 in the key, but ReportHeaderFieldCount reads "2".
				key.SetValue(@"ReportHeaderFieldCount", ReportHeaderFields.Count.ToString());

				for (int i = 0; i < ReportHeaderFields.Count; i++) {
					// Registry names are 1-based while the list is 0-based. Element 0 is stored as
					// ReportHeaderFieldsKey1/ReportHeaderFieldsValue1, and element 1 as
					// ReportHeaderFieldsKey2/ReportHeaderFieldsValue2.
					int number = i + 1;
					// Both Key and Value go through ToString, so neither may be null for any
					// element. An empty list writes only the count "0".
					key.SetValue(@"ReportHeaderFieldsKey" + number.ToString(), ReportHeaderFields[i].Key.ToString());
					key.SetValue(@"ReportHeaderFieldsValue" + number.ToString(), ReportHeaderFields[i].Value.ToString());
				}

				// Footer fields use the same count-then-pairs layout under their own names, so the
				// header and footer lists can have different lengths.
				key.SetValue(@"ReportFooterFieldCount", ReportFooterFields.Count.ToString());

				for (int i = 0; i < ReportFooterFields.Count; i++) {
					int number = i + 1;
					key.SetValue(@"ReportFooterFieldsKey" + number.ToString(), ReportFooterFields[i].Key.ToString());
					key.SetValue(@"ReportFooterFieldsValue" + number.ToString(),
					  ReportFooterFields[i].Value.ToString());
				}

				// Page header and footer text are single values, kept apart from the numbered
				// field pairs above.
				key.SetValue(@"ReportPageHeaderText", ReportPageHeaderText.ToString());
				key.SetValue(@"ReportPageFooterText", ReportPageFooterText.ToString());
				// Label texts are stored as given. An empty string is written as an empty value
				// rather than left out, so a loader finds the name present.
				key.SetValue(@"AlignmentTangentPointLabel", AlignmentTangentPointLabel.ToString());
				key.SetValue(@"AlignmentStartPointLabel", AlignmentStartPointLabel.ToString());
				key.SetValue(@"AlignmentEndPointLabel", AlignmentEndPointLabel.ToString());
				key.SetValue(@"AlignmentCrestPointLabel", AlignmentCrestPointLabel.ToString());
				key.SetValue(@"AlignmentSagPointLabel", AlignmentSagPointLabel.ToString());
				key.SetValue(@"AlignmentInfinityRadiusLabel", AlignmentInfinityRadiusLabel.ToString());
				key.SetValue(@"ShowAlignmentTangentPoints", ShowAlignmentTangentPoints ? "1" : "0");
				key.SetValue(@"ShowProfileTangentPoints", ShowProfileTangentPoints ? "1" : "0");
				key.SetValue(@"ShowProfileHighLowPoints", ShowProfileHighLowPoints ? "1" : "0");
				// These Use flags are saved separately from the interval values written at the
				// top, so an interval keeps its stored value even while its flag is "0".
				key.SetValue(@"UseAlignmentLineInterval", UseAlignmentLineInterval ? "1" : "0");
				key.SetValue(@"UseAlignmentCurveInterval", UseAlignmentCurveInterval ? "1" : "0");
				key.SetValue(@"UseAlignmentSpiralInterval", UseAlignmentSpiralInterval ? "1" : "0");
				key.SetValue(@"UseProfileCurveInterval", UseProfileCurveInterval ? "1" : "0");

				// From here on, each table's column layout is saved as four numbered series
				// (names, indexes, checked, alignment), each 1-based, with no count written. A
				// loader must know each array's length or read names until one is missing. If an
				// array shrinks between saves, the higher-numbered values from the earlier save
				// stay in the key.
				for (int i = 0; i < ColumnHeaders.Length; i++) {
					key.SetValue(@"AlignmentsColumnNames" + (i + 1).ToString(), ColumnHeaders[i].ToString());
				}

				// ColumnWidths is stored under the name "AlignmentsColumnIndexes". A loader has to
				// match the registry names written here, not the member names.
				for (int i = 0; i < ColumnWidths.Length; i++) {
					key.SetValue(@"AlignmentsColumnIndexes" + (i + 1).ToString(), ColumnWidths[i].ToString());
				}

				// Each loop bounds itself by its own array's Length, so the series of one table
				// need not match in length. For example, 10 headers and 8 flags write
				// AlignmentsColumnNames1 to 10 but only AlignmentsColumnChecked1 to 8.
				for (int i = 0; i < ColumnVisibility.Length; i++) {
					key.SetValue(@"AlignmentsColumnChecked" + (i + 1).ToString(), ColumnVisibility[i] ? "1" : "0");
				}

				// Alignment elements are cast to int before ToString, so the stored text is a
				// number such as "2" rather than a name. Reading it back needs an int parse and a
				// cast to the element type.
				for (int i = 0; i < ColumnAlignments.Length; i++) {
					key.SetValue(@"AlignmentsColumnAlignment" + (i + 1).ToString(), ((int)ColumnAlignments[i]).ToString());
				}

				// The AlignmentEntity series is written from ColumnFormats, ColumnSpans, Checked1
				// and Alignment1. ColumnFormats goes under the "Names" prefix and ColumnSpans
				// under the "Indexes" prefix.
				for (int i = 0; i < ColumnFormats.Length; i++) {
					key.SetValue(@"AlignmentEntityColumnNames" + (i + 1).ToString(), ColumnFormats[i].ToString());
				}

				for (int i = 0; i < ColumnSpans.Length; i++) {
					key.SetValue(@"AlignmentEntityColumnIndexes" + (i + 1).ToString(), ColumnSpans[i].ToString());
				}

				for (int i = 0; i < Checked1.Length; i++) {
					key.SetValue(@"AlignmentEntityColumnChecked" + (i + 1).ToString(), Checked1[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment1.Length; i++) {
					key.SetValue(@"AlignmentEntityColumnAlignment" + (i + 1).ToString(), ((int)Alignment1[i]).ToString());
				}

				// Registry values are looked up by name, so placing these two scalars between
				// column series has no effect on reading. The order of writes within the method
				// can change without changing the result.
				key.SetValue(@"SurfaceTrianglesPerPage", SurfaceTrianglesPerPage.ToString());
				key.SetValue(@"PointGroupPointsPerPage", PointGroupPointsPerPage.ToString());

				// Within one table the numbered members do not share a suffix. The surface table
				// takes Names5 and Indexes5 but Checked6 and Alignment6, and every table that
				// follows uses Checked and Alignment one higher than its Names and Indexes. Keep
				// this pairing when editing, since the prefix string is what ties the four series
				// together.
				for (int i = 0; i < Names5.Length; i++) {
					key.SetValue(@"SurfaceColumnNames" + (i + 1).ToString(), Names5[i].ToString());
				}

				for (int i = 0; i < Indexes5.Length; i++) {
					key.SetValue(@"SurfaceColumnIndexes" + (i + 1).ToString(), Indexes5[i].ToString());
				}

				for (int i = 0; i < Checked6.Length; i++) {
					key.SetValue(@"SurfaceColumnChecked" + (i + 1).ToString(), Checked6[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment6.Length; i++) {
					key.SetValue(@"SurfaceColumnAlignment" + (i + 1).ToString(), ((int)Alignment6[i]).ToString());
				}

				// The triangle table follows the same pattern, with Names6 and Indexes6 paired
				// with Checked7 and Alignment7.
				for (int i = 0; i < Names6.Length; i++) {
					key.SetValue(@"TriangleColumnNames" + (i + 1).ToString(), Names6[i].ToString());
				}

				for (int i = 0; i < Indexes6.Length; i++) {
					key.SetValue(@"TriangleColumnIndexes" + (i + 1).ToString(), Indexes6[i].ToString());
				}

				for (int i = 0; i < Checked7.Length; i++) {
					key.SetValue(@"TriangleColumnChecked" + (i + 1).ToString(), Checked7[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment7.Length; i++) {
					key.SetValue(@"TriangleColumnAlignment" + (i + 1).ToString(), ((int)Alignment7[i]).ToString());
				}

				// The cell table uses Names7 and Indexes7 with Checked8 and Alignment8.
				for (int i = 0; i < Names7.Length; i++) {
					key.SetValue(@"CellColumnNames" + (i + 1).ToString(), Names7[i].ToString());
				}

				for (int i = 0; i < Indexes7.Length; i++) {
					key.SetValue(@"CellColumnIndexes" + (i + 1).ToString(), Indexes7[i].ToString());
				}

				for (int i = 0; i < Checked8.Length; i++) {
					key.SetValue(@"CellColumnChecked" + (i + 1).ToString(), Checked8[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment8.Length; i++) {
					key.SetValue(@"CellColumnAlignment" + (i + 1).ToString(), ((int)Alignment8[i]).ToString());
				}

				// The corridor tables restart at Names1 and Checked2 even though they come after
				// the cell table, so the member suffix does not follow the write order. Match each
				// member by the prefix written here.
				for (int i = 0; i < Names1.Length; i++) {
					key.SetValue(@"CorridorColumnNames" + (i + 1).ToString(), Names1[i].ToString());
				}

				for (int i = 0; i < Indexes1.Length; i++) {
					key.SetValue(@"CorridorColumnIndexes" + (i + 1).ToString(), Indexes1[i].ToString());
				}

				for (int i = 0; i < Checked2.Length; i++) {
					key.SetValue(@"CorridorColumnChecked" + (i + 1).ToString(), Checked2[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment2.Length; i++) {
					key.SetValue(@"CorridorColumnAlignment" + (i + 1).ToString(), ((int)Alignment2[i]).ToString());
				}

				// Corridor regions use Names2 and Indexes2 with Checked3 and Alignment3.
				for (int i = 0; i < Names2.Length; i++) {
					key.SetValue(@"CorridorRegionColumnNames" + (i + 1).ToString(), Names2[i].ToString());
				}

				for (int i = 0; i < Indexes2.Length; i++) {
					key.SetValue(@"CorridorRegionColumnIndexes" + (i + 1).ToString(), Indexes2[i].ToString());
				}

				for (int i = 0; i < Checked3.Length; i++) {
					key.SetValue(@"CorridorRegionColumnChecked" + (i + 1).ToString(), Checked3[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment3.Length; i++) {
					key.SetValue(@"CorridorRegionColumnAlignment" + (i + 1).ToString(), ((int)Alignment3[i]).ToString());
				}

				// Corridor lines use Names3 and Indexes3 with Checked4 and Alignment4.
				for (int i = 0; i < Names3.Length; i++) {
					key.SetValue(@"CorridorLineColumnNames" + (i + 1).ToString(), Names3[i].ToString());
				}

				for (int i = 0; i < Indexes3.Length; i++) {
					key.SetValue(@"CorridorLineColumnIndexes" + (i + 1).ToString(), Indexes3[i].ToString());
				}

				for (int i = 0; i < Checked4.Length; i++) {
					key.SetValue(@"CorridorLineColumnChecked" + (i + 1).ToString(), Checked4[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment4.Length; i++) {
					key.SetValue(@"CorridorLineColumnAlignment" + (i + 1).ToString(), ((int)Alignment4[i]).ToString());
				}

				// Corridor points use Names4 and Indexes4 with Checked5 and Alignment5. This
				// closes the run that surfaces resumed at Names5.
				for (int i = 0; i < Names4.Length; i++) {
					key.SetValue(@"CorridorPointColumnNames" + (i + 1).ToString(), Names4[i].ToString());
				}

				for (int i = 0; i < Indexes4.Length; i++) {
					key.SetValue(@"CorridorPointColumnIndexes" + (i + 1).ToString(), Indexes4[i].ToString());
				}

				for (int i = 0; i < Checked5.Length; i++) {
					key.SetValue(@"CorridorPointColumnChecked" + (i + 1).ToString(), Checked5[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment5.Length; i++) {
					key.SetValue(@"CorridorPointColumnAlignment" + (i + 1).ToString(), ((int)Alignment5[i]).ToString());
				}

				// The point group table picks up at Names8 with Checked9, continuing past the cell
				// table's Names7.
				for (int i = 0; i < Names8.Length; i++) {
					key.SetValue(@"PointGroupColumnNames" + (i + 1).ToString(), Names8[i].ToString());
				}

				for (int i = 0; i < Indexes8.Length; i++) {
					key.SetValue(@"PointGroupColumnIndexes" + (i + 1).ToString(), Indexes8[i].ToString());
				}

				for (int i = 0; i < Checked9.Length; i++) {
					key.SetValue(@"PointGroupColumnChecked" + (i + 1).ToString(), Checked9[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment9.Length; i++) {
					key.SetValue(@"PointGroupColumnAlignment" + (i + 1).ToString(), ((int)Alignment9[i]).ToString());
				}

				// Points use Names9 and Indexes9 with Checked10 and Alignment10.
				for (int i = 0; i < Names9.Length; i++) {
					key.SetValue(@"PointColumnNames" + (i + 1).ToString(), Names9[i].ToString());
				}

				for (int i = 0; i < Indexes9.Length; i++) {
					key.SetValue(@"PointColumnIndexes" + (i + 1).ToString(), Indexes9[i].ToString());
				}

				for (int i = 0; i < Checked10.Length; i++) {
					key.SetValue(@"PointColumnChecked" + (i + 1).ToString(), Checked10[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment10.Length; i++) {
					key.SetValue(@"PointColumnAlignment" + (i + 1).ToString(), ((int)Alignment10[i]).ToString());
				}

				// The site tables continue the sequence: feature lines use 10/11, parcels 11/12,
				// feature line points 12/13 and parcel points 13/14.
				for (int i = 0; i < Names10.Length; i++) {
					key.SetValue(@"SiteFeatureLinesColumnNames" + (i + 1).ToString(), Names10[i].ToString());
				}

				for (int i = 0; i < Indexes10.Length; i++) {
					key.SetValue(@"SiteFeatureLinesColumnIndexes" + (i + 1).ToString(), Indexes10[i].ToString());
				}

				for (int i = 0; i < Checked11.Length; i++) {
					key.SetValue(@"SiteFeatureLinesColumnChecked" + (i + 1).ToString(), Checked11[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment11.Length; i++) {
					key.SetValue(@"SiteFeatureLinesColumnAlignment" + (i + 1).ToString(), ((int)Alignment11[i]).ToString());
				}

				for (int i = 0; i < Names11.Length; i++) {
					key.SetValue(@"SiteParcelsColumnNames" + (i + 1).ToString(), Names11[i].ToString());
				}

				for (int i = 0; i < Indexes11.Length; i++) {
					key.SetValue(@"SiteParcelsColumnIndexes" + (i + 1).ToString(), Indexes11[i].ToString());
				}

				for (int i = 0; i < Checked12.Length; i++) {
					key.SetValue(@"SiteParcelsColumnChecked" + (i + 1).ToString(), Checked12[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment12.Length; i++) {
					key.SetValue(@"SiteParcelsColumnAlignment" + (i + 1).ToString(), ((int)Alignment12[i]).ToString());
				}

				for (int i = 0; i < Names12.Length; i++) {
					key.SetValue(@"SiteFeatureLinePointsColumnNames" + (i + 1).ToString(), Names12[i].ToString());
				}

				for (int i = 0; i < Indexes12.Length; i++) {
					key.SetValue(@"SiteFeatureLinePointsColumnIndexes" + (i + 1).ToString(), Indexes12[i].ToString());
				}

				for (int i = 0; i < Checked13.Length; i++) {
					key.SetValue(@"SiteFeatureLinePointsColumnChecked" + (i + 1).ToString(), Checked13[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment13.Length; i++) {
					key.SetValue(@"SiteFeatureLinePointsColumnAlignment" + (i + 1).ToString(), ((int)Alignment13[i]).ToString());
				}

				for (int i = 0; i < Names13.Length; i++) {
					key.SetValue(@"SiteParcelPointsColumnNames" + (i + 1).ToString(), Names13[i].ToString());
				}

				for (int i = 0; i < Indexes13.Length; i++) {
					key.SetValue(@"SiteParcelPointsColumnIndexes" + (i + 1).ToString(), Indexes13[i].ToString());
				}

				for (int i = 0; i < Checked14.Length; i++) {
					key.SetValue(@"SiteParcelPointsColumnChecked" + (i + 1).ToString(), Checked14[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment14.Length; i++) {
					key.SetValue(@"SiteParcelPointsColumnAlignment" + (i + 1).ToString(), ((int)Alignment14[i]).ToString());
				}

				// The pipe network, pipe and structure tables use 14/15, 15/16 and 16/17
				// respectively.
				for (int i = 0; i < Names14.Length; i++) {
					key.SetValue(@"PipeNetworkColumnNames" + (i + 1).ToString(), Names14[i].ToString());
				}

				for (int i = 0; i < Indexes14.Length; i++) {
					key.SetValue(@"PipeNetworkColumnIndexes" + (i + 1).ToString(), Indexes14[i].ToString());
				}

				for (int i = 0; i < Checked15.Length; i++) {
					key.SetValue(@"PipeNetworkColumnChecked" + (i + 1).ToString(), Checked15[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment15.Length; i++) {
					key.SetValue(@"PipeNetworkColumnAlignment" + (i + 1).ToString(), ((int)Alignment15[i]).ToString());
				}

				for (int i = 0; i < Names15.Length; i++) {
					key.SetValue(@"PipeColumnNames" + (i + 1).ToString(), Names15[i].ToString());
				}

				for (int i = 0; i < Indexes15.Length; i++) {
					key.SetValue(@"PipeColumnIndexes" + (i + 1).ToString(), Indexes15[i].ToString());
				}

				for (int i = 0; i < Checked16.Length; i++) {
					key.SetValue(@"PipeColumnChecked" + (i + 1).ToString(), Checked16[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment16.Length; i++) {
					key.SetValue(@"PipeColumnAlignment" + (i + 1).ToString(), ((int)Alignment16[i]).ToString());
				}

				for (int i = 0; i < Names16.Length; i++) {
					key.SetValue(@"StructureColumnNames" + (i + 1).ToString(), Names16[i].ToString());
				}

				for (int i = 0; i < Indexes16.Length; i++) {
					key.SetValue(@"StructureColumnIndexes" + (i + 1).ToString(), Indexes16[i].ToString());
				}

				for (int i = 0; i < Checked17.Length; i++) {
					key.SetValue(@"StructureColumnChecked" + (i + 1).ToString(), Checked17[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment17.Length; i++) {
					key.SetValue(@"StructureColumnAlignment" + (i + 1).ToString(), ((int)Alignment17[i]).ToString());
				}

				// The sample line group, sample line and sample line point tables use 17/18, 18/19
				// and 19/20.
				for (int i = 0; i < Names17.Length; i++) {
					key.SetValue(@"SampleLineGroupColumnNames" + (i + 1).ToString(), Names17[i].ToString());
				}

				for (int i = 0; i < Indexes17.Length; i++) {
					key.SetValue(@"SampleLineGroupColumnIndexes" + (i + 1).ToString(), Indexes17[i].ToString());
				}

				for (int i = 0; i < Checked18.Length; i++) {
					key.SetValue(@"SampleLineGroupColumnChecked" + (i + 1).ToString(), Checked18[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment18.Length; i++) {
					key.SetValue(@"SampleLineGroupColumnAlignment" + (i + 1).ToString(), ((int)Alignment18[i]).ToString());
				}

				for (int i = 0; i < Names18.Length; i++) {
					key.SetValue(@"SampleLineColumnNames" + (i + 1).ToString(), Names18[i].ToString());
				}

				for (int i = 0; i < Indexes18.Length; i++) {
					key.SetValue(@"SampleLineColumnIndexes" + (i + 1).ToString(), Indexes18[i].ToString());
				}

				for (int i = 0; i < Checked19.Length; i++) {
					key.SetValue(@"SampleLineColumnChecked" + (i + 1).ToString(), Checked19[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment19.Length; i++) {
					key.SetValue(@"SampleLineColumnAlignment" + (i + 1).ToString(), ((int)Alignment19[i]).ToString());
				}

				for (int i = 0; i < Names19.Length; i++) {
					key.SetValue(@"SampleLinePointColumnNames" + (i + 1).ToString(), Names19[i].ToString());
				}

				for (int i = 0; i < Indexes19.Length; i++) {
					key.SetValue(@"SampleLinePointColumnIndexes" + (i + 1).ToString(), Indexes19[i].ToString());
				}

				for (int i = 0; i < Checked20.Length; i++) {
					key.SetValue(@"SampleLinePointColumnChecked" + (i + 1).ToString(), Checked20[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment20.Length; i++) {
					key.SetValue(@"SampleLinePointColumnAlignment" + (i + 1).ToString(), ((int)Alignment20[i]).ToString());
				}

				// The block table, block reference and block attribute tables use 20/21, 21/22 and
				// 22/23.
				for (int i = 0; i < Names20.Length; i++) {
					key.SetValue(@"BlockTableColumnNames" + (i + 1).ToString(), Names20[i].ToString());
				}

				for (int i = 0; i < Indexes20.Length; i++) {
					key.SetValue(@"BlockTableColumnIndexes" + (i + 1).ToString(), Indexes20[i].ToString());
				}

				for (int i = 0; i < Checked21.Length; i++) {
					key.SetValue(@"BlockTableColumnChecked" + (i + 1).ToString(), Checked21[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment21.Length; i++) {
					key.SetValue(@"BlockTableColumnAlignment" + (i + 1).ToString(), ((int)Alignment21[i]).ToString());
				}

				for (int i = 0; i < Names21.Length; i++) {
					key.SetValue(@"BlockReferenceColumnNames" + (i + 1).ToString(), Names21[i].ToString());
				}

				for (int i = 0; i < Indexes21.Length; i++) {
					key.SetValue(@"BlockReferenceColumnIndexes" + (i + 1).ToString(), Indexes21[i].ToString());
				}

				for (int i = 0; i < Checked22.Length; i++) {
					key.SetValue(@"BlockReferenceColumnChecked" + (i + 1).ToString(), Checked22[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment22.Length; i++) {
					key.SetValue(@"BlockReferenceColumnAlignment" + (i + 1).ToString(), ((int)Alignment22[i]).ToString());
				}

				for (int i = 0; i < Names22.Length; i++) {
					key.SetValue(@"BlockAttributesColumnNames" + (i + 1).ToString(), Names22[i].ToString());
				}

				for (int i = 0; i < Indexes22.Length; i++) {
					key.SetValue(@"BlockAttributesColumnIndexes" + (i + 1).ToString(), Indexes22[i].ToString());
				}

				for (int i = 0; i < Checked23.Length; i++) {
					key.SetValue(@"BlockAttributesColumnChecked" + (i + 1).ToString(), Checked23[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment23.Length; i++) {
					key.SetValue(@"BlockAttributesColumnAlignment" + (i + 1).ToString(), ((int)Alignment23[i]).ToString());
				}

				// The assembly, subassembly and subassembly parameter tables use 23/24, 24/25 and
				// 25/26. Alignment26 is the highest suffix written.
				for (int i = 0; i < Names23.Length; i++) {
					key.SetValue(@"AssemblyColumnNames" + (i + 1).ToString(), Names23[i].ToString());
				}

				for (int i = 0; i < Indexes23.Length; i++) {
					key.SetValue(@"AssemblyColumnIndexes" + (i + 1).ToString(), Indexes23[i].ToString());
				}

				for (int i = 0; i < Checked24.Length; i++) {
					key.SetValue(@"AssemblyColumnChecked" + (i + 1).ToString(), Checked24[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment24.Length; i++) {
					key.SetValue(@"AssemblyColumnAlignment" + (i + 1).ToString(), ((int)Alignment24[i]).ToString());
				}

				for (int i = 0; i < Names24.Length; i++) {
					key.SetValue(@"SubAssemblyColumnNames" + (i + 1).ToString(), Names24[i].ToString());
				}

				for (int i = 0; i < Indexes24.Length; i++) {
					key.SetValue(@"SubAssemblyColumnIndexes" + (i + 1).ToString(), Indexes24[i].ToString());
				}

				for (int i = 0; i < Checked25.Length; i++) {
					key.SetValue(@"SubAssemblyColumnChecked" + (i + 1).ToString(), Checked25[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment25.Length; i++) {
					key.SetValue(@"SubAssemblyColumnAlignment" + (i + 1).ToString(), ((int)Alignment25[i]).ToString());
				}

				for (int i = 0; i < Names25.Length; i++) {
					key.SetValue(@"SubAssemblyParamsColumnNames" + (i + 1).ToString(), Names25[i].ToString());
				}

				for (int i = 0; i < Indexes25.Length; i++) {
					key.SetValue(@"SubAssemblyParamsColumnIndexes" + (i + 1).ToString(), Indexes25[i].ToString());
				}

				for (int i = 0; i < Checked26.Length; i++) {
					key.SetValue(@"SubAssemblyParamsColumnChecked" + (i + 1).ToString(), Checked26[i] ? "1" : "0");
				}

				for (int i = 0; i < Alignment26.Length; i++) {
					key.SetValue(@"SubAssemblyParamsColumnAlignment" + (i + 1).ToString(), ((int)Alignment26[i]).ToString());
				}

				// The report builder series are the only column series whose member names match
				// their registry prefixes. They keep the same 1-based layout with no count.
				for (int i = 0; i < ReportBuilderSetColumnNames.Length; i++) {
					key.SetValue(@"ReportBuilderSetColumnNames" + (i + 1).ToString(), ReportBuilderSetColumnNames[i].ToString());
				}

				for (int i = 0; i < ReportBuilderSetColumnIndexes.Length; i++) {
					key.SetValue(@"ReportBuilderSetColumnIndexes" + (i + 1).ToString(), ReportBuilderSetColumnIndexes[i].ToString());
				}

				for (int i = 0; i < ReportBuilderSetColumnChecked.Length; i++) {
					key.SetValue(@"ReportBuilderSetColumnChecked" + (i + 1).ToString(), ReportBuilderSetColumnChecked[i] ? "1" : "0");
				}

				for (int i = 0; i < ReportBuilderSetColumnAlignment.Length; i++) {
					key.SetValue(@"ReportBuilderSetColumnAlignment" + (i + 1).ToString(), ((int)ReportBuilderSetColumnAlignment[i]).ToString());
				}

				// The report builder content columns are the last values written before the key is
				// released.
				for (int i = 0; i < ReportBuilderContentColumnNames.Length; i++) {
					key.SetValue(@"ReportBuilderContentColumnNames" + (i + 1).ToString(), ReportBuilderContentColumnNames[i].ToString());
				}

				for (int i = 0; i < ReportBuilderContentColumnIndexes.Length; i++) {
					key.SetValue(@"ReportBuilderContentColumnIndexes" + (i + 1).ToString(), ReportBuilderContentColumnIndexes[i].ToString());
				}

				for (int i = 0; i < ReportBuilderContentColumnChecked.Length; i++) {
					key.SetValue(@"ReportBuilderContentColumnChecked" + (i + 1).ToString(), ReportBuilderContentColumnChecked[i] ? "1" : "0");
				}

				for (int i = 0; i < ReportBuilderContentColumnAlignment.Length; i++) {
					key.SetValue(@"ReportBuilderContentColumnAlignment" + (i + 1).ToString(), ((int)ReportBuilderContentColumnAlignment[i]).ToString());
				}
			}
			finally {
				// The finally block runs whether the writes finish or one throws, so the registry
				// handle is released in both cases. Any exception is not caught here and reaches
				// the caller.
				if (key != null) {
					key.Dispose();
				}
			}

			return result;
		}
	}
}
