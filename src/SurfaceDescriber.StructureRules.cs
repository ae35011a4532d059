/*
 * Checks a pipe network structure against its design rules and turns each failure into a text
 * line, and looks up the two structures at the ends of a pipe. GetRuleViolations first compares
 * rim and surface elevation, then reads the rule set (overridden or from the style). It takes the
 * largest connected pipe width from GetMaxPipeDiameter and the drops across the structure from
 * GetConnectedPipeDepths, and tests them against the rule parameters. GetPipeStructureIds opens
 * its own transaction on the active document, so it needs no caller transaction.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal sealed partial class SurfaceDescriber
{
	static SurfaceDescriber()
	{
		SurfaceDescriber.invalidNamePattern = "^[^<>/\\\\+\":;=|,*?']+$";
		SurfaceDescriber.CachedSubtitle = "3AMS_REPORTBUILDER_CONTENT";
		SurfaceDescriber.CachedPrefix = "3AMS_OUTPUTGENERATION_HISTORY";
		SurfaceDescriber.CachedSuffix = "3AMS_OBJECTSETS_LIST";
		SurfaceDescriber.CachedSeparator = "3AMS_OBJECTSETS_CONTENT";
		SurfaceDescriber.CachedFormat = "3AMS_OUTPUTVERSION_DIRECTORY";
	}

	/// <summary>
	/// Returns one line per violation, each starting with " - " and ending in a newline. An empty
	/// array means no violation was found.
	/// </summary>
	internal static string[] GetRuleViolations(Transaction transaction, Structure structure, string label, string numberFormat, string unitsSuffix, int precision)
	{
		List<string> strs = new List<string>();
		// Any exception here skips only the elevation check; the pipe and rule checks still run.
		try
		{
			double surfaceElevationAtInsertionPoint = structure.SurfaceElevationAtInsertionPoint + structure.SurfaceAdjustmentValue;
			// Both values are rounded to the report precision before comparing, but the message
			// shows the unrounded values. With precision 2, a rim of 100.004 and a surface of
			// 100.001 both become 100.00, so no line is added.
			double rimElevation = Math.Round(structure.RimElevation, precision);
			double num = Math.Round(surfaceElevationAtInsertionPoint, precision);
			if (rimElevation != num)
			{
				string str = (structure.SurfaceAdjustmentValue == 0 ? " - The rim elevation of this structure ({0}) does not match the elevation of the reference surface ({1}).\n" : " - The rim elevation of this structure ({0}) does not match the adjusted elevation of the reference surface ({1}).\n");
				strs.Add(string.Format(str, string.Concat(structure.RimElevation.ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix), string.Concat(surfaceElevationAtInsertionPoint.ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix)));
			}
		}
		catch
		{
		}
		int connectedPipesCount = structure.ConnectedPipesCount;
		// With no pipes there is nothing to measure, and GetMaxPipeDiameter would call Max on an
		// empty list, so the method stops here.
		if (connectedPipesCount <= 0)
		{
			strs.Add(" - There are no pipes connected to this structure.\n");
			return strs.ToArray();
		}
		ObjectIdCollection objectIdCollection = new ObjectIdCollection();
		ObjectId ruleSetStyleId = structure.RuleSetStyleId;
		StructureRuleSetStyle ruleSetStyle = ruleSetStyleId.GetObject(OpenMode.ForRead) as StructureRuleSetStyle;
		// An override on the structure replaces the style's rule set completely. Without one, a
		// missing style means there are no rules to check.
		if (structure.OverrideRuleSet)
		{
			objectIdCollection = structure.GetOverriddenRuleIds();
		}
		else
		{
			if (ruleSetStyle == null)
			{
				return strs.ToArray();
			}
			objectIdCollection = ruleSetStyle.GetRuleIds();
		}
		if (objectIdCollection.Count <= 0)
		{
			return strs.ToArray();
		}
		double[] numArray = SurfaceDescriber.GetConnectedPipeDepths(transaction, structure, connectedPipesCount);
		double num1 = SurfaceDescriber.GetMaxPipeDiameter(transaction, structure, connectedPipesCount);
		foreach (ObjectId objectId in objectIdCollection)
		{
			NetworkRule networkRule = objectId.GetObject(OpenMode.ForRead) as NetworkRule;
			// Defaults to 0, the first entry of the depth array. If several parameters match, the
			// last one wins.
			int num2 = 0;
			foreach (ParamLong paramsLong in networkRule.ParamsLong)
			{
				if (paramsLong.DisplayName != "Drop Reference Location")
				{
					continue;
				}
				num2 = paramsLong.Value;
			}
			foreach (ParamDouble paramsDouble in networkRule.ParamsDouble)
			{
				if (paramsDouble.DisplayName == "Maximum pipe diameter or width")
				{
					double value = paramsDouble.Value;
					// Only the amount above the limit is reported. A widest pipe of 0.60 under a
					// limit of 0.45 gives "violated by 0.15".
					if (num1 <= value)
					{
						continue;
					}
					strs.Add(string.Format(" - Maximum diameter or width of {0} for connected pipe(s) is violated by {1}.\n", string.Concat(value.ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix), string.Concat((num1 - value).ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix)));
				}
				else
				{
					// The drop rule applies only to structures of part type 102, the same type for
					// which GetConnectedPipeDepths computes non-zero drops.
					if (structure.PartType != (PartType)102 || !(paramsDouble.DisplayName == "Maximum Drop Value"))
					{
						continue;
					}
					double num3 = paramsDouble.Value;
					// The reference location picks one drop from the array: 0 is outer top, 1 is
					// centre, 2 is invert.
					double num4 = numArray[num2];
					if (num4 <= num3)
					{
						continue;
					}
					strs.Add(string.Format(" - Maximum pipe drop of {0} across structure is violated by {1}.\n", string.Concat(num3.ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix), string.Concat((num4 - num3).ToString(numberFormat, CultureInfo.InvariantCulture), unitsSuffix)));
				}
			}
		}
		return strs.ToArray();
	}

	/// <summary>
	/// Reads the inner diameter or width of each connected pipe index and returns the largest. The
	/// caller makes sure pipeCount is positive.
	/// </summary>
	private static double GetMaxPipeDiameter(Transaction transaction, Structure structure, int pipeCount)
	{
		List<double> nums = new List<double>();
		for (int i = 0; i < pipeCount; i++)
		{
			nums.Add(structure.get_PipeInnerDiameterOrWidth(i));
		}
		return nums.Max();
	}

	/// <summary>
	/// Each drop is the shallowest outflowing depth minus the shallowest inflowing depth, taken
	/// separately for outer top, centre and invert. Inflow inverts at 2.0 and 2.5 with an outflow
	/// invert at 3.1 give an invert drop of 1.1.
	/// </summary>
	private static double[] GetConnectedPipeDepths(Transaction transaction, Structure structure, int pipeCount)
	{
		List<double> nums = new List<double>();
		List<double> nums1 = new List<double>();
		List<double> nums2 = new List<double>();
		List<double> nums3 = new List<double>();
		List<double> nums4 = new List<double>();
		List<double> nums5 = new List<double>();
		double num = 0;
		double num1 = 0;
		double num2 = 0;
		PartType partType = structure.PartType;
		if (partType != (PartType)102)
		{
			return new double[] { num1, num, num2 };
		}
		for (int i = 0; i < pipeCount; i++)
		{
			if (!structure.IsConnectedPipeFlowingIn(i))
			{
				continue;
			}
			nums1.Add(structure.get_PipeOuterTopDepth(i));
			nums2.Add(structure.get_PipeCenterDepth(i));
			nums.Add(structure.get_PipeInvertDepth(i));
		}
		for (int j = 0; j < pipeCount; j++)
		{
			if (!structure.IsConnectedPipeFlowingOut(j))
			{
				continue;
			}
			nums3.Add(structure.get_PipeOuterTopDepth(j));
			nums4.Add(structure.get_PipeCenterDepth(j));
			nums5.Add(structure.get_PipeInvertDepth(j));
		}
		// Without at least one inflowing and one outflowing pipe there is no drop, so all three
		// values stay 0.
		if (nums.Count == 0 || nums3.Count == 0)
		{
			return new double[] { num1, num, num2 };
		}
		num = nums4.Min() - nums2.Min();
		num1 = nums3.Min() - nums1.Min();
		num2 = nums5.Min() - nums.Min();
		return new double[] { num1, num, num2 };
	}

	internal static ObjectIdCollection GetPipeStructureIds(ObjectId pipeId, ref string startStructureName, ref string endStructureName)
	{
		ObjectIdCollection objectIdCollection = new ObjectIdCollection();
		// Two null slots are added first, so callers can always read index 0 (start) and index 1
		// (end), even when the method returns early.
		int num = objectIdCollection.Add(ObjectId.Null);
		num = objectIdCollection.Add(ObjectId.Null);
		ObjectIdCollection objectIdCollection1 = objectIdCollection;
		// On an early return, the ref names keep whatever value the caller passed in.
		if (pipeId.IsNull || pipeId.IsErased)
		{
			return objectIdCollection1;
		}
		using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
		{
			Pipe pipe = transaction.GetObject(pipeId, OpenMode.ForRead) as Pipe;
			if (pipe == null)
			{
				return objectIdCollection1;
			}
			objectIdCollection[0] = pipe.StartStructureId;
			objectIdCollection[1] = pipe.EndStructureId;
			startStructureName = SurfaceDescriber.GetStructureName(pipe.StartStructureId);
			endStructureName = SurfaceDescriber.GetStructureName(pipe.EndStructureId);
		}
		return objectIdCollection1;
	}
}
