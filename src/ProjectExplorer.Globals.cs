/*
 * Computes the elevation extent of a route between two structures of a pipe network and reports a
 * pipe's design-rule violations as text lines. GetElevationSpan reads the network and both
 * structures in one transaction on the active document's database. It asks helper methods for the
 * route, its outlines, its surface samples and its network surface points, then takes the overall
 * vertical range from all three point sets. GetPipeRuleViolations works on the caller's
 * transaction. It checks one pipe against its override rules or its rule-set style and formats
 * each breach with the caller's format strings and unit.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed partial class SurfaceDescriber
{
	/// <summary>
	/// Returns the route length and fills the ref outputs. Every output is reset before any early
	/// exit, so callers always get empty collections and zeros when the network or structure ids
	/// are missing, not in the database as the expected type, identical, or joined by no path.
	/// </summary>
	internal static double GetElevationSpan(Autodesk.AutoCAD.DatabaseServices.ObjectId ntwkId, object startStructureId, object endStructureId, ref System.Collections.Generic.Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, System.Collections.Generic.List<Autodesk.AutoCAD.Geometry.Point2d[]>> sCrossingWalls, ref System.Collections.Generic.Dictionary<Autodesk.AutoCAD.DatabaseServices.ObjectId, System.Collections.Generic.List<Autodesk.AutoCAD.Geometry.Point2d[]>> pCrossingWalls, ref List<Autodesk.AutoCAD.Geometry.Point2d> allCrossingWalls, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double stackWidth, ref double rotation, double uStructClip)
	{
		double length = 0.0;
		sCrossingWalls = new Dictionary<ObjectId, List<Point2d[]>>();
		pCrossingWalls = new Dictionary<ObjectId, List<Point2d[]>>();
		allCrossingWalls = new List<Point2d>();
		minX = 0.0;
		maxX = 0.0;
		minY = 0.0;
		maxY = 0.0;
		stackWidth = 1.0;
		// Because stackWidth was just set to 1.0, rotation equals uStructClip, so an input of 0.5
		// gives a rotation of 0.5.
		rotation = stackWidth * uStructClip;

		if (ntwkId == ObjectId.Null)
			return length;
		if (startStructureId == null || endStructureId == null)
			return length;

		ObjectId startId = (ObjectId)startStructureId;
		ObjectId endId = (ObjectId)endStructureId;
		if (startId == ObjectId.Null || endId == ObjectId.Null)
			return length;
		// A route from a structure to itself has no span, so it returns length 0 without opening a
		// transaction.
		if (startId == endId)
			return length;

		using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
		{
			Network network = tr.GetObject(ntwkId, OpenMode.ForRead) as Network;
			if (network == null)
				return length;

			Structure startStructure = tr.GetObject(startId, OpenMode.ForRead) as Structure;
			Structure endStructure = tr.GetObject(endId, OpenMode.ForRead) as Structure;
			if (startStructure == null || endStructure == null)
				return length;

			// length is passed by reference so the search can set it. An empty path ends here with
			// the outputs still empty.
			ObjectIdCollection path = FindShortestPath(tr, startId, endId, ref length);
			if (path.Count == 0)
				return length;

			// The same length is passed on again by reference before maxX is taken from it, so the
			// horizontal extent runs from 0 to the value the outline step leaves in it.
			sCrossingWalls = BuildStructureAndPipeOutlines(tr, path, ref length);
			pCrossingWalls = SampleSurfaceElevations(tr, path);
			allCrossingWalls = GetNetworkSurfacePoints(tr, ntwkId, path);
			minX = 0.0;
			maxX = length;

			// The first structure or pipe outline point seeds minY and maxY. Later points, and the
			// later loops, can only widen the range. If the outlines hold no points, the range
			// keeps its initial 0 and so always includes 0.
			int pointCount = 0;
			foreach (KeyValuePair<ObjectId, List<Point2d[]>> pair in sCrossingWalls)
			{
				foreach (Point2d[] outline in pair.Value)
				{
					foreach (Point2d pt in outline)
					{
						if (pointCount == 0)
						{
							minY = pt.Y;
							maxY = pt.Y;
						}
						else
						{
							if (pt.Y < minY)
								minY = pt.Y;
							if (pt.Y > maxY)
								maxY = pt.Y;
						}
						pointCount++;
					}
				}
			}

			foreach (KeyValuePair<ObjectId, List<Point2d[]>> pair in pCrossingWalls)
			{
				foreach (Point2d[] outline in pair.Value)
				{
					foreach (Point2d pt in outline)
					{
						if (pt.Y < minY)
							minY = pt.Y;
						if (pt.Y > maxY)
							maxY = pt.Y;
					}
				}
			}

			foreach (Point2d pt in allCrossingWalls)
			{
				if (pt.Y < minY)
					minY = pt.Y;
				if (pt.Y > maxY)
					maxY = pt.Y;
			}
		}
		return length;
	}

	/// <summary>
	/// Returns one text line per problem, each starting with " - " and ending with a newline. The
	/// two missing-structure checks come first and are reported even when no rules apply.
	/// </summary>
	internal static string[] GetPipeRuleViolations(Autodesk.AutoCAD.DatabaseServices.Transaction t, Autodesk.Civil.DatabaseServices.Pipe pipe, string dimFormat, string dimFormatSin, string dimFormatAngle, string unit)
	{
		List<string> violations = new List<string>();

		if (pipe.StartStructureId.IsNull)
			violations.Add(" - There is no structure assigned to the start of this pipe.\n");
		if (pipe.EndStructureId.IsNull)
			violations.Add(" - There is no structure assigned to the end of this pipe.\n");

		ObjectIdCollection ruleIds = new ObjectIdCollection();
		PipeRuleSetStyle ruleSet = pipe.RuleSetStyleId.GetObject(OpenMode.ForRead) as PipeRuleSetStyle;
		// Overridden rules take precedence over the style's rules. With neither available, only
		// the structure messages are returned.
		if (pipe.OverrideRuleSet)
		{
			ruleIds = pipe.GetOverriddenRuleIds();
		}
		else if (ruleSet != null)
		{
			ruleIds = ruleSet.GetRuleIds();
		}
		else
		{
			return violations.ToArray();
		}

		if (ruleIds.Count == 0)
			return violations.ToArray();

		// Each cover and slope limit is reported at most once, but a flag is set only when that
		// limit is breached. A later rule with the same name is still checked if an earlier one
		// passed, while length limits can be reported once per matching rule.
		bool minCoverReported = false;
		bool maxCoverReported = false;
		bool minSlopeReported = false;
		bool maxSlopeReported = false;

		foreach (ObjectId ruleId in ruleIds)
		{
			NetworkRule rule = ruleId.GetObject(OpenMode.ForRead) as NetworkRule;
			foreach (ParamDouble param in rule.ParamsDouble)
			{
				if (param.DisplayName == "Maximum Cover" && !maxCoverReported)
				{
					double maxCover = param.Value;
					Point3d[] locations = new Point3d[0];
					double[] stations = new double[0];
					double[] covers = new double[0];
					// The cover check is delegated to the pipe. The amount over is taken from the
					// pipe's MaximumCover, not from the returned arrays.
					if (!pipe.IsMaxCoverViolated(maxCover, ref locations, ref stations, ref covers))
						continue;
					violations.Add(string.Format(" - Maximum pipe cover of {0} is violated by {1}.\n",
						maxCover.ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit,
						(pipe.MaximumCover - maxCover).ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit));
					maxCoverReported = true;
					continue;
				}

				if (param.DisplayName == "Minimum Cover" && !minCoverReported)
				{
					double minCover = param.Value;
					Point3d[] locations = new Point3d[0];
					double[] stations = new double[0];
					double[] covers = new double[0];
					if (!pipe.IsMinCoverViolated(minCover, ref locations, ref stations, ref covers))
						continue;
					violations.Add(string.Format(" - Minimum pipe cover of {0} is violated by {1}.\n",
						minCover.ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit,
						(minCover - pipe.MinimumCover).ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit));
					minCoverReported = true;
					continue;
				}

				// Slope direction is ignored, and the value is rounded to 4 places as a decimal so
				// comparisons avoid binary noise. A slope of -0.02513 becomes 0.0251.
				decimal slope = Math.Round((decimal)Math.Abs(pipe.Slope), 4);

				if (param.DisplayName == "Maximum Slope" && !maxSlopeReported)
				{
					// The rule value is divided by 100, so a rule of 2.0 becomes 0.02. With the
					// pipe slope of 0.0251, the message reports a breach of 0.0051.
					decimal maxSlope = Math.Round((decimal)(param.Value / 100.0), 4);
					if (slope > maxSlope)
					{
						violations.Add(string.Format(" - Maximum pipe slope of {0} is violated by {1}.\n",
							maxSlope.ToString(dimFormatAngle, CultureInfo.InvariantCulture) + unit,
							(slope - maxSlope).ToString(dimFormatAngle, CultureInfo.InvariantCulture) + unit));
						maxSlopeReported = true;
					}
					continue;
				}

				if (param.DisplayName == "Minimum Slope" && !minSlopeReported)
				{
					decimal minSlope = Math.Round((decimal)(param.Value / 100.0), 4);
					if (slope < minSlope)
					{
						violations.Add(string.Format(" - Minimum pipe slope of {0} is violated by {1}.\n",
							minSlope.ToString(dimFormatAngle, CultureInfo.InvariantCulture) + unit,
							(minSlope - slope).ToString(dimFormatAngle, CultureInfo.InvariantCulture) + unit));
						minSlopeReported = true;
					}
					continue;
				}

				// Length rules compare the 3D center-to-center length. Both length checks run for
				// every parameter that reaches this point.
				double pipeLength = pipe.Length3DCenterToCenter;

				if (param.DisplayName == "Maximum Length")
				{
					double maxLength = param.Value;
					if (pipeLength > maxLength)
					{
						violations.Add(string.Format(" - Maximum pipe length of {0} is violated by {1}.\n",
							maxLength.ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit,
							(pipeLength - maxLength).ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit));
					}
				}

				if (param.DisplayName == "Minimum Length")
				{
					double minLength = param.Value;
					if (pipeLength < minLength)
					{
						violations.Add(string.Format(" - Minimum pipe length of {0} is violated by {1}.\n",
							minLength.ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit,
							(minLength - pipeLength).ToString(dimFormatSin, CultureInfo.InvariantCulture) + unit));
					}
				}
			}
		}
		return violations.ToArray();
	}
}
