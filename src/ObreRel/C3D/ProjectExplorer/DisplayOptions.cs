/*
 * Holds the Project Explorer's display settings as in-memory state. This covers twenty-six
 * numbered groups of column arrays (checked flags, horizontal alignments, indexes, widths and
 * names, though not every group has every kind), two per-page counts and the report builder column
 * arrays. It also holds scalar options for intervals, decimal places, report layout and point
 * labels. The constructor and ResetOptions both run InitializeDefaults to fill these values. The
 * array properties hand out and store the array references themselves, so callers share state with
 * the instance. DeepCopy gives an independent instance by cloning each array and header/footer
 * list field, so an edited copy cannot alter the original.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace ObreRel.C3D.ProjectExplorer
{
	#region Serializable settings structure

	internal sealed partial class DisplayOptions
	{
		#region DisplayOptions Accessors

		/// <summary>
		/// Each getter returns the stored array itself rather than a copy, so Checked1[0] = false
		/// changes this instance directly. Each setter stores the caller's array with no null or
		/// length check, and from then on the caller and this instance share that array.
		/// </summary>
		internal bool[] Checked1 { get { return checked1; } set { checked1 = value; } }
		/// <summary>
		/// Alignment values are System.Windows.Forms.HorizontalAlignment (Left, Right or Center).
		/// Nothing here ties the length of this array to Checked1 or the other group 1 arrays, so
		/// code that walks them together must check lengths itself.
		/// </summary>
		internal HorizontalAlignment[] Alignment1 { get { return alignList1; } set { alignList1 = value; } }
		internal int[] Indexes1 { get { return indexes1; } set { indexes1 = value; } }
		/// <summary>
		/// Widths1 reads and writes intList2, not a field named after its group. The intList
		/// numbers do not follow the group numbers (group 2 uses intList4, group 5 uses intList8),
		/// so find a group's width field through its accessor, not by name.
		/// </summary>
		internal int[] Widths1 { get { return intList2; } set { intList2 = value; } }
		/// <summary>
		/// Names1 reads and writes the field dev; the namesN fields declared below start at names2.
		/// </summary>
		internal string[] Names1 { get { return dev; } set { dev = value; } }

		/// <summary>
		/// Group 2 has the same five kinds of arrays as group 1, each with its own backing field.
		/// </summary>
		internal bool[] Checked2 { get { return checked2; } set { checked2 = value; } }
		internal HorizontalAlignment[] Alignment2 { get { return alignList2; } set { alignList2 = value; } }
		internal int[] Indexes2 { get { return indexes2; } set { indexes2 = value; } }
		internal int[] Widths2 { get { return intList4; } set { intList4 = value; } }
		internal string[] Names2 { get { return names2; } set { names2 = value; } }

		/// <summary>
		/// Groups 3 and 4, like groups 6, 7, 13, 19 and 25, have no Widths accessor, only checked,
		/// alignment, index and name arrays.
		/// </summary>
		internal bool[] Checked3 { get { return checked3; } set { checked3 = value; } }
		internal HorizontalAlignment[] Alignment3 { get { return alignList3; } set { alignList3 = value; } }
		internal int[] Indexes3 { get { return indexes3; } set { indexes3 = value; } }
		internal string[] Names3 { get { return names3; } set { names3 = value; } }

		internal bool[] Checked4 { get { return checked4; } set { checked4 = value; } }
		internal HorizontalAlignment[] Alignment4 { get { return alignList4; } set { alignList4 = value; } }
		internal int[] Indexes4 { get { return indexes4; } set { indexes4 = value; } }
		internal string[] Names4 { get { return names4; } set { names4 = value; } }

		internal bool[] Checked5 { get { return checked5; } set { checked5 = value; } }
		internal HorizontalAlignment[] Alignment5 { get { return alignList5; } set { alignList5 = value; } }
		/// <summary>
		/// Group 5 also carries two scalar page sizes: SurfaceTrianglesPerPage is stored in count5
		/// and PointGroupPointsPerPage in scalarInt2. As plain ints they accept zero or negative
		/// values, and nothing here checks them.
		/// </summary>
		internal int SurfaceTrianglesPerPage { get { return count5; } set { count5 = value; } }
		internal int PointGroupPointsPerPage { get { return scalarInt2; } set { scalarInt2 = value; } }
		internal int[] Indexes5 { get { return indexes5; } set { indexes5 = value; } }
		internal int[] Widths5 { get { return intList8; } set { intList8 = value; } }
		internal string[] Names5 { get { return names5; } set { names5 = value; } }

		internal bool[] Checked6 { get { return checked6; } set { checked6 = value; } }
		internal HorizontalAlignment[] Alignment6 { get { return alignList6; } set { alignList6 = value; } }
		internal int[] Indexes6 { get { return indexes6; } set { indexes6 = value; } }
		internal string[] Names6 { get { return names6; } set { names6 = value; } }

		internal bool[] Checked7 { get { return checked7; } set { checked7 = value; } }
		internal HorizontalAlignment[] Alignment7 { get { return alignList7; } set { alignList7 = value; } }
		internal int[] Indexes7 { get { return indexes7; } set { indexes7 = value; } }
		internal string[] Names7 { get { return names7; } set { names7 = value; } }

		internal bool[] Checked8 { get { return checked8; } set { checked8 = value; } }
		internal HorizontalAlignment[] Alignment8 { get { return alignList8; } set { alignList8 = value; } }
		internal int[] Indexes8 { get { return indexes8; } set { indexes8 = value; } }
		internal int[] Widths8 { get { return intList12; } set { intList12 = value; } }
		internal string[] Names8 { get { return names8; } set { names8 = value; } }

		internal bool[] Checked9 { get { return checked9; } set { checked9 = value; } }
		internal HorizontalAlignment[] Alignment9 { get { return alignList9; } set { alignList9 = value; } }
		internal int[] Indexes9 { get { return indexes9; } set { indexes9 = value; } }
		internal int[] Widths9 { get { return intList14; } set { intList14 = value; } }
		internal string[] Names9 { get { return names9; } set { names9 = value; } }

		internal bool[] Checked10 { get { return checked10; } set { checked10 = value; } }
		internal HorizontalAlignment[] Alignment10 { get { return alignList10; } set { alignList10 = value; } }
		internal int[] Indexes10 { get { return indexes10; } set { indexes10 = value; } }
		internal int[] Widths10 { get { return intList16; } set { intList16 = value; } }
		internal string[] Names10 { get { return names10; } set { names10 = value; } }

		internal bool[] Checked11 { get { return checked11; } set { checked11 = value; } }
		internal HorizontalAlignment[] Alignment11 { get { return alignList11; } set { alignList11 = value; } }
		internal int[] Indexes11 { get { return indexes11; } set { indexes11 = value; } }
		internal int[] Widths11 { get { return intList18; } set { intList18 = value; } }
		internal string[] Names11 { get { return names11; } set { names11 = value; } }

		internal bool[] Checked12 { get { return checked12; } set { checked12 = value; } }
		internal HorizontalAlignment[] Alignment12 { get { return alignList12; } set { alignList12 = value; } }
		internal int[] Indexes12 { get { return indexes12; } set { indexes12 = value; } }
		internal int[] Widths12 { get { return intList20; } set { intList20 = value; } }
		internal string[] Names12 { get { return names12; } set { names12 = value; } }

		internal bool[] Checked13 { get { return checked13; } set { checked13 = value; } }
		internal HorizontalAlignment[] Alignment13 { get { return alignList13; } set { alignList13 = value; } }
		internal int[] Indexes13 { get { return indexes13; } set { indexes13 = value; } }
		internal string[] Names13 { get { return names13; } set { names13 = value; } }

		internal bool[] Checked14 { get { return checked14; } set { checked14 = value; } }
		internal HorizontalAlignment[] Alignment14 { get { return alignList14; } set { alignList14 = value; } }
		internal int[] Indexes14 { get { return indexes14; } set { indexes14 = value; } }
		internal int[] Widths14 { get { return intList23; } set { intList23 = value; } }
		internal string[] Names14 { get { return names14; } set { names14 = value; } }

		internal bool[] Checked15 { get { return checked15; } set { checked15 = value; } }
		internal HorizontalAlignment[] Alignment15 { get { return alignList15; } set { alignList15 = value; } }
		internal int[] Indexes15 { get { return indexes15; } set { indexes15 = value; } }
		internal int[] Widths15 { get { return intList25; } set { intList25 = value; } }
		internal string[] Names15 { get { return names15; } set { names15 = value; } }

		internal bool[] Checked16 { get { return checked16; } set { checked16 = value; } }
		internal HorizontalAlignment[] Alignment16 { get { return alignList16; } set { alignList16 = value; } }
		internal int[] Indexes16 { get { return indexes16; } set { indexes16 = value; } }
		internal int[] Widths16 { get { return intList27; } set { intList27 = value; } }
		internal string[] Names16 { get { return names16; } set { names16 = value; } }

		internal bool[] Checked17 { get { return checked17; } set { checked17 = value; } }
		internal HorizontalAlignment[] Alignment17 { get { return alignList17; } set { alignList17 = value; } }
		internal int[] Indexes17 { get { return indexes17; } set { indexes17 = value; } }
		internal int[] Widths17 { get { return intList29; } set { intList29 = value; } }
		internal string[] Names17 { get { return names17; } set { names17 = value; } }

		internal bool[] Checked18 { get { return checked18; } set { checked18 = value; } }
		internal HorizontalAlignment[] Alignment18 { get { return alignList18; } set { alignList18 = value; } }
		internal int[] Indexes18 { get { return indexes18; } set { indexes18 = value; } }
		internal int[] Widths18 { get { return intList31; } set { intList31 = value; } }
		internal string[] Names18 { get { return names18; } set { names18 = value; } }

		internal bool[] Checked19 { get { return checked19; } set { checked19 = value; } }
		internal HorizontalAlignment[] Alignment19 { get { return alignList19; } set { alignList19 = value; } }
		internal int[] Indexes19 { get { return indexes19; } set { indexes19 = value; } }
		internal string[] Names19 { get { return names19; } set { names19 = value; } }

		internal bool[] Checked20 { get { return checked20; } set { checked20 = value; } }
		internal HorizontalAlignment[] Alignment20 { get { return alignList20; } set { alignList20 = value; } }
		internal int[] Indexes20 { get { return indexes20; } set { indexes20 = value; } }
		internal int[] Widths20 { get { return intList34; } set { intList34 = value; } }
		internal string[] Names20 { get { return names20; } set { names20 = value; } }

		internal bool[] Checked21 { get { return checked21; } set { checked21 = value; } }
		internal HorizontalAlignment[] Alignment21 { get { return alignList21; } set { alignList21 = value; } }
		internal int[] Indexes21 { get { return indexes21; } set { indexes21 = value; } }
		internal int[] Widths21 { get { return intList36; } set { intList36 = value; } }
		internal string[] Names21 { get { return names21; } set { names21 = value; } }

		internal bool[] Checked22 { get { return checked22; } set { checked22 = value; } }
		internal HorizontalAlignment[] Alignment22 { get { return alignList22; } set { alignList22 = value; } }
		internal int[] Indexes22 { get { return indexes22; } set { indexes22 = value; } }
		/// <summary>
		/// Widths22 reads and writes dir, not an intList field.
		/// </summary>
		internal int[] Widths22 { get { return dir; } set { dir = value; } }
		internal string[] Names22 { get { return names22; } set { names22 = value; } }

		internal bool[] Checked23 { get { return checked23; } set { checked23 = value; } }
		internal HorizontalAlignment[] Alignment23 { get { return alignList23; } set { alignList23 = value; } }
		/// <summary>
		/// Indexes23 reads and writes div, which is declared with the intList width fields rather
		/// than with the indexesN fields.
		/// </summary>
		internal int[] Indexes23 { get { return div; } set { div = value; } }
		internal int[] Widths23 { get { return intList40; } set { intList40 = value; } }
		internal string[] Names23 { get { return names23; } set { names23 = value; } }

		internal bool[] Checked24 { get { return checked24; } set { checked24 = value; } }
		internal HorizontalAlignment[] Alignment24 { get { return alignList24; } set { alignList24 = value; } }
		internal int[] Indexes24 { get { return indexes24; } set { indexes24 = value; } }
		internal int[] Widths24 { get { return intList42; } set { intList42 = value; } }
		internal string[] Names24 { get { return names24; } set { names24 = value; } }

		internal bool[] Checked25 { get { return checked25; } set { checked25 = value; } }
		internal HorizontalAlignment[] Alignment25 { get { return alignList25; } set { alignList25 = value; } }
		internal int[] Indexes25 { get { return indexes25; } set { indexes25 = value; } }
		internal string[] Names25 { get { return names25; } set { names25 = value; } }

		/// <summary>
		/// Group 26 has only checked flags and alignments; no index, width or name array belongs to
		/// it.
		/// </summary>
		internal bool[] Checked26 { get { return checked26; } set { checked26 = value; } }
		internal HorizontalAlignment[] Alignment26 { get { return alignList26; } set { alignList26 = value; } }

		#region Report Builder
		/// <summary>
		/// The report builder set columns are auto-properties with no explicit backing fields.
		/// Auto-properties still keep their values in private instance fields, so DeepCopy's field
		/// scan clones these arrays as well.
		/// </summary>
		public int[] ReportBuilderSetColumnIndexes { get; set; }
		public string[] ReportBuilderSetColumnNames { get; set; }
		public bool[] ReportBuilderSetColumnChecked { get; set; }
		public HorizontalAlignment[] ReportBuilderSetColumnAlignment { get; set; }

		/// <summary>
		/// The content columns use the same four kinds of arrays as the set columns, and nothing
		/// here checks that they have equal lengths.
		/// </summary>
		public int[] ReportBuilderContentColumnIndexes { get; set; }
		public string[] ReportBuilderContentColumnNames { get; set; }
		public bool[] ReportBuilderContentColumnChecked { get; set; }
		public HorizontalAlignment[] ReportBuilderContentColumnAlignment { get; set; }
		#endregion

		#region Backing fields and named settings

		// Backing fields of the numbered groups above.
		private bool[] checked1, checked2, checked3, checked4, checked5, checked6, checked7, checked8, checked9, checked10, checked11, checked12, checked13, checked14, checked15, checked16, checked17, checked18, checked19, checked20, checked21, checked22, checked23, checked24, checked25, checked26;
		private HorizontalAlignment[] alignList1, alignList2, alignList3, alignList4, alignList5, alignList6, alignList7, alignList8, alignList9, alignList10, alignList11, alignList12, alignList13, alignList14, alignList15, alignList16, alignList17, alignList18, alignList19, alignList20, alignList21, alignList22, alignList23, alignList24, alignList25, alignList26;
		/// <summary>
		/// These fields have no initializers, so each array is null until InitializeDefaults or a
		/// setter assigns it. DeepCopy leaves a null field null in the copy.
		/// </summary>
		private int[] indexes1, indexes2, indexes3, indexes4, indexes5, indexes6, indexes7, indexes8, indexes9, indexes10, indexes11, indexes12, indexes13, indexes14, indexes15, indexes16, indexes17, indexes18, indexes19, indexes20, indexes21, indexes22, indexes24, indexes25;
		private string[] names2, names3, names4, names5, names6, names7, names8, names9, names10, names11, names12, names13, names14, names15, names16, names17, names18, names19, names20, names21, names22, names23, names24, names25, dev;
		/// <summary>
		/// These hold the width arrays of the groups that have one, together with dir (Widths22)
		/// and div (Indexes23).
		/// </summary>
		private int[] intList2, intList4, intList8, intList12, intList14, intList16, intList18, intList20, intList23, intList25, intList27, intList29, intList31, intList34, intList36, intList40, intList42, dir, div;
		/// <summary>
		/// count5 and scalarInt2 are value types, so MemberwiseClone in DeepCopy already gives the
		/// copy its own values.
		/// </summary>
		private int count5, scalarInt2;

		// Each is named after the registry/INI key it is loaded from and saved under (see
		// LoadSettings and SaveDisplayOptions).
		internal double AlignmentIntervalTangent { get; set; }
		internal double AlignmentIntervalCurve { get; set; }
		internal double AlignmentIntervalSpiral { get; set; }
		internal double ProfileIntervalCurve { get; set; }
		internal double DefaultElevation { get; set; }
		/// <summary>
		/// Decimal place counts are plain ints with no range check in this class, so a negative or
		/// very large value is stored as given.
		/// </summary>
		internal int WorldDecimalPlaces { get; set; }
		internal int StationDecimalPlaces { get; set; }
		internal int BearingDecimalPlaces { get; set; }
		internal int ElevationDecimalPlaces { get; set; }
		internal int AreaDecimalPlaces { get; set; }
		internal int VolumeDecimalPlaces { get; set; }
		internal int PercentDecimalPlaces { get; set; }
		/// <summary>
		/// These three formats are stored as ints, not enums, so any int is accepted here.
		/// </summary>
		internal int AlignmentStationFormat { get; set; }
		internal int BearingDisplayType { get; set; }
		internal int AzimuthFormat { get; set; }
		internal bool UseDwgAmbientDisplayUnits { get; set; }

		/// <summary>
		/// DeepCopy shares string references between the original and the copy. A string cannot be
		/// changed in place, so assigning a new string to the copy's property leaves the original's
		/// value unchanged.
		/// </summary>
		internal string ReportFileName { get; set; }
		internal string ReportLogoFilePath { get; set; }
		internal string ReportPreferredFont { get; set; }
		internal bool ReportShowLogo { get; set; }
		internal int ReportLogoAlignment { get; set; }
		internal int ReportFileType { get; set; }
		internal int ReportPaperOrientation { get; set; }
		internal int ReportPageSize { get; set; }
		internal int ReportPageUnits { get; set; }
		internal int ReportPageHeaderAlignment { get; set; }
		internal int ReportPageFooterAlignment { get; set; }
		internal int ReportCellVerticalAlignment { get; set; }
		internal int ReportDocxTableDesign { get; set; }
		internal int ReportFontSize { get; set; }
		internal bool ReportShowReportHeader { get; set; }
		internal bool ReportShowReportFooter { get; set; }
		internal bool ReportShowPageHeader { get; set; }
		internal bool ReportShowPageFooter { get; set; }
		internal bool ReportShowColumnHeaders { get; set; }
		internal double ReportPageMarginTop { get; set; }
		internal double ReportPageMarginBottom { get; set; }
		internal double ReportPageMarginLeft { get; set; }
		internal double ReportPageMarginRight { get; set; }
		internal double ReportCellMarginTop { get; set; }
		internal double ReportCellMarginBottom { get; set; }
		internal double ReportCellMarginLeft { get; set; }
		internal double ReportCellMarginRight { get; set; }
		/// <summary>
		/// DeepCopy gives the copy a new List holding the same KeyValuePair entries.
		/// KeyValuePair&lt;string, string&gt; is a struct of two immutable strings, so adding,
		/// removing or replacing a header field in the copy does not touch the original list. A
		/// null list stays null.
		/// </summary>
		internal List<KeyValuePair<string, string>> ReportHeaderFields { get; set; }
		internal List<KeyValuePair<string, string>> ReportFooterFields { get; set; }
		internal string ReportPageHeaderText { get; set; }
		internal string ReportPageFooterText { get; set; }

		internal string AlignmentTangentPointLabel { get; set; }
		internal string AlignmentStartPointLabel { get; set; }
		internal string AlignmentEndPointLabel { get; set; }
		internal string AlignmentCrestPointLabel { get; set; }
		internal string AlignmentSagPointLabel { get; set; }
		internal string AlignmentInfinityRadiusLabel { get; set; }
		internal bool ShowAlignmentTangentPoints { get; set; }
		internal bool ShowProfileTangentPoints { get; set; }
		internal bool ShowProfileHighLowPoints { get; set; }
		internal bool UseAlignmentLineInterval { get; set; }
		internal bool UseAlignmentCurveInterval { get; set; }
		internal bool UseAlignmentSpiralInterval { get; set; }
		internal bool UseProfileCurveInterval { get; set; }

		// Alignment list columns (Alignments*): ColumnWidths holds the column indexes.
		internal string[] ColumnHeaders { get; set; }
		internal int[] ColumnWidths { get; set; }
		internal int[] ColumnOrder { get; set; }
		internal bool[] ColumnVisibility { get; set; }
		internal HorizontalAlignment[] ColumnAlignments { get; set; }
		// Alignment entity columns (AlignmentEntity*), with Checked1 and Alignment1.
		internal string[] ColumnFormats { get; set; }
		internal int[] ColumnSpans { get; set; }

		#endregion

		#endregion

		#region DisplayOptions in-place constructor

		/// <summary>
		/// The constructor only calls InitializeDefaults, the same routine ResetOptions runs.
		/// </summary>
		internal DisplayOptions()
		{
			InitializeDefaults();
		}

		#endregion

		#region Reset Routine

		/// <summary>
		/// Resets all display options to the program original pre-compile defaults.
		/// </summary>

		internal void ResetOptions()
		{
			// Resets this instance in place rather than creating a new one, so code holding a
			// reference to this DisplayOptions object sees the reset values.
			InitializeDefaults();
		}

		/// <summary>
		/// Returns a copy that shares no array or list with this instance, so edits to the copy
		/// (as the Layout Options dialog makes them) leave the original untouched.
		/// </summary>
		internal DisplayOptions DeepCopy()
		{
			// MemberwiseClone copies every field as is. Ints, doubles, bools and enums become
			// independent, but array and list fields still point at this instance's objects until
			// the loop below replaces them.
			DisplayOptions copy = (DisplayOptions)MemberwiseClone();

			// The scan covers instance fields of both visibilities: the private backing fields
			// declared above and the fields behind the auto-properties. Static fields are not
			// touched.
			foreach (FieldInfo field in typeof(DisplayOptions).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				object value = field.GetValue(this);
				// Array.Clone makes a new array with the same elements, one level deep. Bool, int
				// and HorizontalAlignment elements become fully separate, and string elements are
				// shared but immutable. For example, if Checked2 is {true, false}, setting
				// copy.Checked2[0] = false leaves this.Checked2[0] true. A null field fails both
				// type tests and stays null. Any other reference-type field, such as a plain
				// string, keeps the reference MemberwiseClone gave it.
				if (value is Array array)
					field.SetValue(copy, array.Clone());
				else if (value is List<KeyValuePair<string, string>> list)
					field.SetValue(copy, new List<KeyValuePair<string, string>>(list));
			}

			// The returned copy shares no array or header/footer list with this instance, so
			// editing it leaves this instance's arrays and lists as they were.
			return copy;
		}

		#endregion
	}

	#endregion
}
