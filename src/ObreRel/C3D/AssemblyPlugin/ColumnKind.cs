/*
 * Holds the state of one alignment and profile position: station range, elevations, grade, points,
 * entity kinds, counts, curvature values and a reference point. Every member is a plain get/set
 * with no validation, so callers keep related fields consistent, such as EndStation relative to
 * StartStation. The constructor calls ResetDefaults, which assigns only the entity kinds, styles,
 * ProfileIndex and IsEnabled. Numeric fields and points start at their type defaults.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using ClassGenerators;
using ClassGeneric;
using ObreRel.C3D.AssemblyPlugin;
using ObreRel.C3D.ProjectExplorer;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ObreRel.C3D.AssemblyPlugin
{
	internal sealed class ColumnKind
	{
		internal ColumnKind()
		{
			ResetDefaults();
		}

		internal Point3d StartPoint
		{
			get => startPoint;
			set => startPoint = value;
		}

		internal double StartStation
		{
			get => startStation;
			set => startStation = value;
		}

		internal double EndStation
		{
			get => endStation;
			set => endStation = value;
		}

		internal double StartElevation
		{
			get => startElevation;
			set => startElevation = value;
		}

		internal double EndElevation
		{
			get => endElevation;
			set => endElevation = value;
		}

		internal double Grade
		{
			get => grade;
			set => grade = value;
		}

		internal ItemState SubEntityStyle
		{
			get => subEntityStyle;
			set => subEntityStyle = value;
		}

		internal ItemKind ProfileStyle
		{
			get => profileStyle;
			set => profileStyle = value;
		}

		internal AlignmentEntityType EntityType
		{
			get => entityType;
			set => entityType = value;
		}

		internal AlignmentSubEntityType SubEntityType
		{
			get => subEntityType;
			set => subEntityType = value;
		}

		internal ProfileEntityType ProfileEntityType
		{
			get => profileEntityType;
			set => profileEntityType = value;
		}

		internal int EntityCount
		{
			get => entityCount;
			set => entityCount = value;
		}

		internal int SubEntityCount
		{
			get => subEntityCount;
			set => subEntityCount = value;
		}

		internal int ProfileIndex
		{
			get => profileIndex;
			set => profileIndex = value;
		}

		internal Point3d Location
		{
			get => location;
			set => location = value;
		}

		internal bool IsEnabled
		{
			get => isEnabled;
			set => isEnabled = value;
		}

		/// <summary>
		/// Direction of the alignment at the station, in radians anticlockwise from the X axis.
		/// </summary>
		internal double Angle { get; set; }

		/// <summary>
		/// Alignment radius at the station; infinity on a straight.
		/// </summary>
		internal double Radius { get; set; }

		/// <summary>
		/// Vertical curve K value; infinity on a tangent.
		/// </summary>
		internal double K { get; set; }

		/// <summary>
		/// The point found on the reference alignment, set together with HasReferencePoint.
		/// </summary>
		internal Point3d ReferencePoint { get; set; }

		/// <summary>
		/// ReferencePoint is meaningful only while this is true. ResetDefaults clears neither of
		/// them, so a reused instance keeps its last reference point.
		/// </summary>
		internal bool HasReferencePoint { get; set; }

		/// <summary>
		/// Can also return a reused instance to its starting kinds. StartPoint, Location, stations,
		/// elevations, grade, counts, Angle, Radius and K are not touched and keep their last
		/// values.
		/// </summary>
		internal void ResetDefaults()
		{
			EntityType = AlignmentEntityType.Line;
			SubEntityType = AlignmentSubEntityType.Line;
			ProfileEntityType = ProfileEntityType.None;
			ProfileStyle = ItemKind.EntireDrawing;
			// -1 is outside every zero-based list index, so a freshly reset instance does not
			// select the first profile.
			ProfileIndex = -1;
			// A new or reset instance starts disabled, and a caller has to set IsEnabled
			// explicitly before relying on it.
			IsEnabled = false;
			SubEntityStyle = ItemState.Label;
		}

		private Point3d startPoint;

		private double startStation;

		private double endStation;

		private double startElevation;

		private double endElevation;

		private double grade;

		private ItemState subEntityStyle;

		private ItemKind profileStyle;

		private AlignmentEntityType entityType;

		private AlignmentSubEntityType subEntityType;

		private ProfileEntityType profileEntityType;

		private int entityCount;

		private int subEntityCount;

		private int profileIndex;

		private Point3d location;

		private bool isEnabled;
	}
}
