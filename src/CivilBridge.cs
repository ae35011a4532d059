/*
 * Wraps the Civil 3D COM interop objects behind .NET managed entities so callers get plain arrays,
 * numbers, strings and success flags. Each helper casts the wrapper's AcadObject to the matching
 * COM interface and reads or writes one property or method. Most read helpers swallow exceptions
 * and return a fallback such as 0, -1, "" or an empty array. Feature line per-vertex helpers all
 * start from GetFeatureLinePoints' flat x,y,z array and make one COM call per vertex. Parcel
 * helpers walk ParcelLoops by loop and segment index, and the surface helpers hand raw COM output
 * arrays to FaceCollection or TinSurfaceData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AECC.Interop.Land;
using Autodesk.AECC.Interop.UiLand;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal static class CivilBridge
{
	/// <summary>
	/// Set by InitializeInterop. The helpers below reach COM through each wrapper's AcadObject, not
	/// through this field.
	/// </summary>
	internal static Autodesk.AutoCAD.Interop.AcadApplication AutoCadApp;

	/// <summary>
	/// Holds the land UI application object from GetInterfaceObject. It stays null when
	/// InitializeInterop fails at or before that step.
	/// </summary>
	internal static Autodesk.AECC.Interop.UiLand.AeccApplication CivilApp;

	/// <summary>
	/// Returns true only when both application objects were obtained. A thrown exception returns
	/// false with no editor message, and AutoCadApp keeps whatever was assigned before a later step
	/// failed.
	/// </summary>
	internal static bool InitializeInterop()
	{
		try
		{
			Autodesk.AutoCAD.Interop.AcadApplication acadApplication = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication as Autodesk.AutoCAD.Interop.AcadApplication;
			CivilBridge.AutoCadApp = acadApplication;
			if (CivilBridge.AutoCadApp == null)
			{
				// Writing to the editor needs an active document, so the message is skipped when
				// none is open. The method still reports failure.
				bool flag = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument != null;
				if (flag)
				{
					Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Failed to Initialize Acad.AcadApplication\n");
				}
				return false;
			}
			CivilBridge.CivilApp = CivilBridge.AutoCadApp.GetInterfaceObject("AeccXUiLand.AeccApplication.10.4") as Autodesk.AECC.Interop.UiLand.AeccApplication;
			bool flag2 = CivilBridge.CivilApp == null;
			if (flag2)
			{
				bool flag3 = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument != null;
				if (flag3)
				{
					Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Failed to Initialize AeccXUiLand.AeccApplication\n");
				}
				return false;
			}
		}
		catch
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns a flat array of x,y,z triples, one triple per vertex. For example, two vertices give
	/// 6 values. Any failure, including a COM result that cannot convert to double[], yields an
	/// empty array, so the per-vertex helpers then return empty arrays.
	/// </summary>
	internal static double[] GetFeatureLinePoints(FeatureLine fl)
	{
		double[] result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			dynamic points = aeccLandFeatureLine.GetPoints(AeccLandFeatureLinePointType.aeccLandFeatureLinePointAll);
			result = points;
		}
		catch
		{
			result = new double[0];
		}
		return result;
	}

	/// <summary>
	/// Returns only x and y of the vertex at the given index. The index is not range-checked, so an
	/// index at or past the vertex count, or an empty point array, throws IndexOutOfRangeException.
	/// </summary>
	internal static double[] GetFeatureLinePoint(FeatureLine fl, int index)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		double[] result = new double[2];
		result[0] = points[index * 3];
		result[1] = points[index * 3 + 1];
		return result;
	}

	/// <summary>
	/// The result has one entry per vertex: the 2D distance along the feature line at that vertex.
	/// It is found by passing each triple back to Get2dDistanceAtPoint.
	/// </summary>
	internal static double[] GetFeatureLineDistances(FeatureLine fl)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		double[] distances = new double[points.Length / 3];
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		int index = 0;
		for (int i = 0; i < points.Length; i += 3)
		{
			double[] point = new double[3];
			point[0] = points[i];
			point[1] = points[i + 1];
			point[2] = points[i + 2];
			distances[index] = aeccLandFeatureLine.Get2dDistanceAtPoint(point);
			index++;
		}
		return distances;
	}

	/// <summary>
	/// Fills two parallel arrays, one entry per vertex, from GetGradesAtPoint's two outputs. Both
	/// arrays have length points.Length / 3 and are empty when no points were read.
	/// </summary>
	internal static void GetFeatureLineGrades(FeatureLine fl, out double[] firstGrades, out double[] secondGrades)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		firstGrades = new double[points.Length / 3];
		secondGrades = new double[points.Length / 3];
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		int index = 0;
		for (int i = 0; i < points.Length; i += 3)
		{
			double[] point = new double[3];
			point[0] = points[i];
			point[1] = points[i + 1];
			point[2] = points[i + 2];
			double firstGrade;
			double secondGrade;
			aeccLandFeatureLine.GetGradesAtPoint(point, out firstGrade, out secondGrade);
			firstGrades[index] = firstGrade;
			secondGrades[index] = secondGrade;
			index++;
		}
	}

	/// <summary>
	/// Entry k is the 2D distance between vertex k-1 and vertex k, and entry 0 is always 0. With
	/// three vertices, the result is [0, d(v0,v1), d(v1,v2)], so the sum of the entries is the 2D
	/// length along the vertices.
	/// </summary>
	internal static double[] GetFeatureLineSegmentLengths(FeatureLine fl)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		double[] lengths = new double[points.Length / 3];
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		int index = 0;
		for (int i = 0; i < points.Length; i += 3)
		{
			double length = 0.0;
			// The first vertex has no predecessor, so i - 3 would index before the array start.
			if (index > 0)
			{
				double[] start = new double[3];
				start[0] = points[i - 3];
				start[1] = points[i - 2];
				start[2] = points[i - 1];
				double[] end = new double[3];
				end[0] = points[i];
				end[1] = points[i + 1];
				end[2] = points[i + 2];
				length = aeccLandFeatureLine.Get2dDistanceBetweenPoints(start, end);
			}
			lengths[index] = length;
			index++;
		}
		return lengths;
	}

	/// <summary>
	/// Asks COM for the bulge at each vertex in order, giving one value per triple.
	/// </summary>
	internal static double[] GetFeatureLineBulges(FeatureLine fl)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		double[] bulges = new double[points.Length / 3];
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		int index = 0;
		for (int i = 0; i < points.Length; i += 3)
		{
			double[] point = new double[3];
			point[0] = points[i];
			point[1] = points[i + 1];
			point[2] = points[i + 2];
			bulges[index] = aeccLandFeatureLine.GetBulgeAtPoint(point);
			index++;
		}
		return bulges;
	}

	/// <summary>
	/// One deflection angle per vertex, in vertex order, taken from the COM object at each vertex
	/// triple.
	/// </summary>
	internal static double[] GetFeatureLineDeflectionAngles(FeatureLine fl)
	{
		double[] points = CivilBridge.GetFeatureLinePoints(fl);
		double[] angles = new double[points.Length / 3];
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		int index = 0;
		for (int i = 0; i < points.Length; i += 3)
		{
			double[] point = new double[3];
			point[0] = points[i];
			point[1] = points[i + 1];
			point[2] = points[i + 2];
			angles[index] = aeccLandFeatureLine.GetDeflectionAngleAtPoint(point);
			index++;
		}
		return angles;
	}

	/// <summary>
	/// A failed cast or property read gives 0.0. A caller cannot tell that apart from a zero-length
	/// line.
	/// </summary>
	internal static double GetFeatureLineLength2D(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.Length2D;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	internal static double GetFeatureLineLength3D(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.Length3D;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Reads PointsCount from COM instead of counting triples from GetFeatureLinePoints. Failure
	/// returns 0.
	/// </summary>
	internal static int GetFeatureLinePointCount(FeatureLine fl)
	{
		int result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.PointsCount;
		}
		catch
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Reads the COM MiniElevation property. Any exception is reported as 0.0, which is also a
	/// valid elevation.
	/// </summary>
	internal static double GetFeatureLineMinElevation(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.MiniElevation;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	internal static double GetFeatureLineMaxElevation(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.MaxElevation;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// As with the elevation readers, 0.0 is both the fallback and a possible real grade.
	/// </summary>
	internal static double GetFeatureLineMinGrade(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.MiniGrade;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	internal static double GetFeatureLineMaxGrade(FeatureLine fl)
	{
		double result;
		try
		{
			AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
			result = aeccLandFeatureLine.MaxGrade;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Success means the name reads back equal to what was written. Only ArgumentException is
	/// caught, so other COM errors propagate to the caller.
	/// </summary>
	internal static bool SetFeatureLineName(FeatureLine fl, string name)
	{
		bool flag = false;
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		if (aeccLandFeatureLine != null)
		{
			try
			{
				aeccLandFeatureLine.Name = name;
				if (aeccLandFeatureLine.Name == name)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
			}
			catch (ArgumentException)
			{
			}
		}
		return flag;
	}

	/// <summary>
	/// Any exception from RaiseFeatureLine is turned into false. A null COM object also gives false
	/// without a call.
	/// </summary>
	internal static bool RaiseFeatureLine(FeatureLine fl, double elevation)
	{
		bool flag = false;
		AeccLandFeatureLine aeccLandFeatureLine = (AeccLandFeatureLine)fl.AcadObject;
		if (aeccLandFeatureLine != null)
		{
			try
			{
				aeccLandFeatureLine.RaiseFeatureLine(elevation);
				flag = true;
			}
			catch
			{
				flag = false;
			}
		}
		return flag;
	}

	/// <summary>
	/// Returns an empty string when the parcel or its label style cannot be read.
	/// </summary>
	internal static string GetParcelAreaLabelStyleName(Parcel p)
	{
		string result = "";
		try
		{
			AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
			result = aeccParcel.AreaLabelStyle.Name;
		}
		catch
		{
			result = "";
		}
		return result;
	}

	/// <summary>
	/// -1 marks a failed read here, and also in GetParcelLoopCount.
	/// </summary>
	internal static int GetParcelNumber(Parcel p)
	{
		int result;
		try
		{
			AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
			result = aeccParcel.Number;
		}
		catch
		{
			result = -1;
		}
		return result;
	}

	internal static int GetParcelLoopCount(Parcel p)
	{
		int result;
		try
		{
			AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
			result = aeccParcel.ParcelLoops.Count;
		}
		catch
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Area and perimeter come from the parcel's Statistics object. Failure yields 0.0.
	/// </summary>
	internal static double GetParcelArea(Parcel p)
	{
		double result;
		try
		{
			AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
			result = aeccParcel.Statistics.Area;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	internal static double GetParcelPerimeter(Parcel p)
	{
		double result;
		try
		{
			AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
			result = aeccParcel.Statistics.Perimeter;
		}
		catch
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Returns [StartX, StartY, EndX, EndY] for one segment, or an empty array when loopIndex or
	/// segmentIndex is at or past its count. Negative indices reach the COM indexer unchecked.
	/// </summary>
	internal static double[] GetParcelSegmentCoordinates(Parcel p, int loopIndex, int segmentIndex)
	{
		AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
		if (loopIndex < aeccParcel.ParcelLoops.Count)
		{
			if (segmentIndex < aeccParcel.ParcelLoops[loopIndex].Count)
			{
				AeccParcelSegmentElement aeccParcelSegmentElement = aeccParcel.ParcelLoops[loopIndex][segmentIndex];
				double[] array = new double[4];
				array[0] = aeccParcelSegmentElement.StartX;
				array[1] = aeccParcelSegmentElement.StartY;
				array[2] = aeccParcelSegmentElement.EndX;
				array[3] = aeccParcelSegmentElement.EndY;
				return array;
			}
			return new double[0];
		}
		return new double[0];
	}

	/// <summary>
	/// Builds one 14-string row per segment across all loops. Columns: 1-based segment, 1-based
	/// loop, type, start X/Y/Z, end X/Y/Z, length, radius, tangent, bulge, delta. Each key is a new
	/// int[] {loop, segment, typeCode}, and arrays compare by reference, so a freshly built key
	/// will not find an existing entry.
	/// </summary>
	internal static Dictionary<int[], string[]> GetParcelSegmentTable(Parcel p, string numberFormat, string elevationFormat, string reserved, string suffix)
	{
		Dictionary<int[], string[]> dictionary = new Dictionary<int[], string[]>();
		AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
		AeccParcelLoops parcelLoops = aeccParcel.ParcelLoops;
		for (int loop = 0; loop < parcelLoops.Count; loop++)
		{
			int segmentCount = parcelLoops[loop].Count;
			for (int segment = 0; segment < segmentCount; segment++)
			{
				AeccParcelSegmentElement aeccParcelSegmentElement = parcelLoops[loop][segment];
				// Type code and label default to a line. The curve branch replaces them and fills
				// the four curve-only columns, which stay empty for lines.
				int segmentType = 48;
				string type = "Line";
				string bulge = "";
				string delta = "";
				string radius = "";
				string tangent = "";
				if (aeccParcelSegmentElement is AeccParcelSegmentCurve)
				{
					AeccParcelSegmentCurve aeccParcelSegmentCurve = (AeccParcelSegmentCurve)aeccParcelSegmentElement;
					type = "Curve";
					// InvariantCulture keeps '.' as the decimal separator. With numberFormat "F2"
					// and suffix "m", a bulge of 0.125 becomes "0.13m".
					bulge = aeccParcelSegmentCurve.Bulge.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
					delta = aeccParcelSegmentCurve.Delta.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
					radius = aeccParcelSegmentCurve.Radius.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
					tangent = aeccParcelSegmentCurve.Tangent.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
					segmentType = 49;
				}
				string[] array = new string[14];
				array[0] = (segment + 1).ToString();
				array[1] = (loop + 1).ToString();
				array[2] = type;
				array[3] = aeccParcelSegmentElement.StartX.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
				array[4] = aeccParcelSegmentElement.StartY.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
				// Z values use elevationFormat, while X, Y and length use numberFormat. Every
				// numeric column gets the same suffix.
				array[5] = aeccParcelSegmentElement.StartZ.ToString(elevationFormat, CultureInfo.InvariantCulture) + suffix;
				array[6] = aeccParcelSegmentElement.EndX.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
				array[7] = aeccParcelSegmentElement.EndY.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
				array[8] = aeccParcelSegmentElement.EndZ.ToString(elevationFormat, CultureInfo.InvariantCulture) + suffix;
				array[9] = aeccParcelSegmentElement.Length.ToString(numberFormat, CultureInfo.InvariantCulture) + suffix;
				array[10] = radius;
				array[11] = tangent;
				array[12] = bulge;
				array[13] = delta;
				dictionary.Add(new int[]
				{
					loop,
					segment,
					segmentType
				}, array);
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Same read-back check as SetFeatureLineName: true only when the stored name equals the
	/// requested one.
	/// </summary>
	internal static bool SetParcelName(Parcel p, string name)
	{
		bool flag = false;
		AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
		if (aeccParcel != null)
		{
			try
			{
				aeccParcel.Name = name;
				if (aeccParcel.Name == name)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
			}
			catch (ArgumentException)
			{
			}
		}
		return flag;
	}

	/// <summary>
	/// On any exception, shows a modal warning box and returns false. This means the UI thread
	/// blocks until the user dismisses it.
	/// </summary>
	internal static bool SetParcelStyle(Parcel p, ParcelStyle pS)
	{
		bool flag = false;
		string text = "The object style for this parcel could not be modified.";
		AeccParcel aeccParcel = (AeccParcel)p.AcadObject;
		if (aeccParcel != null)
		{
			try
			{
				// The style wrapper's AcadObject must cast to AeccParcelStyle, and a failed cast
				// lands in the same catch.
				aeccParcel.Style = (AeccParcelStyle)pS.AcadObject;
				flag = true;
			}
			catch
			{
				MessageBox.Show(text, "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}
		return flag;
	}

	/// <summary>
	/// The count is the integer quotient of the OutputCells array length by 12. For example, 30
	/// values give 2 and 11 values give 0. Any failure also returns 0.
	/// </summary>
	internal static int GetGridVolumeSurfaceCellCount(GridVolumeSurface s)
	{
		int result;
		try
		{
			AeccGridVolumeSurface aeccGridVolumeSurface = (AeccGridVolumeSurface)s.AcadObject;
			double[] array = (dynamic)aeccGridVolumeSurface.OutputCells;
			result = Convert.ToInt32(Math.Floor((double)array.Length / 12.0));
		}
		catch
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Passes OutputCells straight to FaceCollection through a dynamic conversion. Unlike the count
	/// helper, exceptions here are not caught.
	/// </summary>
	internal static FaceCollection CreateGridSurfaceData(GridVolumeSurface s)
	{
		AeccGridVolumeSurface aeccGridVolumeSurface = (AeccGridVolumeSurface)s.AcadObject;
		return new FaceCollection((dynamic)aeccGridVolumeSurface.OutputCells);
	}

	/// <summary>
	/// Hands the TIN volume surface's OutputTriangles array to TinSurfaceData unchanged. Cast or
	/// conversion errors propagate.
	/// </summary>
	internal static TinSurfaceData CreateTinSurfaceData(TinVolumeSurface s)
	{
		AeccTinVolumeSurface aeccTinVolumeSurface = (AeccTinVolumeSurface)s.AcadObject;
		return new TinSurfaceData((dynamic)aeccTinVolumeSurface.OutputTriangles);
	}
}
