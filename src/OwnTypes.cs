// The project's own small types that the first commit uses and defines nowhere (enums and helpers),
// written from their callers.
using System;
using System.Collections.Generic;

using System.Globalization;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

/// <summary>
/// Editable pipe columns; a column's Tag (DisplayOptions.Widths15) is cast to this, 0 = not editable.
/// </summary>
internal enum PipeProperty
{
    None = 0,
    Name = 1,
    InnerDiameter = 2,
    Slope = 3,
    StartInvertElevation = 5,
    EndInvertElevation = 6,
    Material = 7,
    FlowDirectionMethod = 8,
    StartStructure = 9,
    EndStructure = 10,
    HydraulicGradeLineUp = 11,
    HydraulicGradeLineDown = 12,
    EnergyGradeLineUp = 13,
    EnergyGradeLineDown = 14,
    FlowRate = 15,
    JunctionLoss = 16,
    ReturnPeriod = 17,
    StartEasting = 18,
    StartNorthing = 19,
    EndEasting = 20,
    EndNorthing = 21,
    StartCenterlineElevation = 22,
    EndCenterlineElevation = 23,
    StartCrownElevation = 24,
    EndCrownElevation = 25,
    InnerHeight = 26,
    Style = 29,
    RuleSetStyle = 30,
    Length2D = 36,
    Length3D = 37
}

/// <summary>
/// Editable structure columns; a column's Tag (DisplayOptions.Widths16) is cast to this, 0 = not editable.
/// </summary>
internal enum EditKind
{
    None = 0,
    Name = 1,
    Easting = 2,
    Northing = 3,
    Rotation = 4,
    ConeHeight = 5,
    FloorThickness = 6,
    WallThickness = 7,
    FrameHeight = 8,
    InnerDiameter = 9,
    InnerWidth = 10,
    BarrelPipeClearance = 11,
    StructureHeight = 12,
    SumpElevation = 13,
    SumpDepth = 14,
    ControlSumpBy = 15,
    SlabThickness = 16,
    VerticalPipeClearance = 17,
    InnerLength = 18,
    RimElevation = 19,
    RimToSumpHeight = 20,
    Style = 21,
    RuleSet = 22,
    AutomaticRimSurfaceAdjustment = 23,
    SurfaceAdjustment = 24
}

/// <summary>
/// Editable block reference columns (DisplayOptions.Widths21).
/// </summary>
internal enum BlockProperty
{
    None = 0,
    PositionX = 1,
    PositionY = 2,
    PositionZ = 3,
    ScaleX = 4,
    ScaleY = 5,
    ScaleZ = 6,
    Rotation = 7
}

/// <summary>
/// Editable sample line, feature line and parcel columns (DisplayOptions.Widths18, 10, 11).
/// </summary>
internal enum SampleLineColumnKind { None = 0, Name = 1, Style = 2 }

internal enum FeatureLineColumnKind { None = 0, Name = 1, Style = 2 }

internal enum ParcelColumnKind { None = 0, Name = 1, Style = 2 }

/// <summary>
/// Editable alignment and profile columns.
/// </summary>
internal enum EditTarget { None = 0, Name = 1, Style = 2 }

/// <summary>
/// Editable columns of the other lists, by the column defaults in DisplayOptions.2.cs: surfaces
/// (Widths5), corridors (Widths1), baselines and regions (Widths2), point groups (Widths8), points
/// (Widths9), networks (Widths14), assemblies (Widths23), subassemblies and the other one-column lists.
/// </summary>
internal enum SurfaceAction { None = 0, Name = 1, Style = 2, Locked = 3 }

internal enum CorridorProperty { None = 0, Name = 1, CodeSetStyle = 3, RebuildAutomatic = 4, RegionLockMode = 5 }

internal enum EditScope { None = 0, Name = 1, ProfileStartStation = 2, ProfileEndStation = 3, RegionAssembly = 4 }

internal enum PointGroupAction
{
    None = 0,
    Name = 1,
    Style = 2,
    Locked = 4,
    PointStyleOverride = 5,
    PointLabelStyleOverride = 6,
    ElevationOverride = 7,
    RawDescriptionOverride = 9
}

internal enum PointEditField
{
    None = 0,
    Name = 1,
    Easting = 2,
    Northing = 3,
    Elevation = 4,
    RawDescription = 5,
    DescriptionFormat = 6,
    ScaleXY = 8,
    ScaleZ = 9,
    Rotation = 10,
    LabelRotation = 11,
    Style = 12,
    Locked = 13
}

internal enum NetworkAction { None = 0, Name = 1, PartsList = 6 }

internal enum AssemblyColumnType { None = 0, Name = 1, CodeSetStyle = 2, Type = 3, Style = 4 }

internal enum AuxColumnType { None = 0, Name = 1 }

internal enum StructureValueKind { None = 0, Name = 1 }

/// <summary>
/// The pipe elevation the slope editor holds: crown, centerline or invert.
/// </summary>
internal enum CoordinateSystem
{
    Invert = 0,
    Centerline = 1,
    Crown = 2
}

/// <summary>
/// Direction base of displayed angles (DisplayOptions "AzimuthFormat"); Degrees is a plain
/// anticlockwise angle from the X axis.
/// </summary>
internal enum AngleFormat
{
    NorthAzimuthAnticlockwise = 0,
    NorthAzimuthClockwise = 1,
    SouthAzimuthAnticlockwise = 2,
    SouthAzimuthClockwise = 3,
    Degrees = 4
}

/// <summary>
/// Angle text (DisplayOptions "BearingDisplayType": 0 degrees-minutes-seconds, 1 decimal degrees).
/// </summary>
internal enum AngleDisplayMode
{
    DegreesMinutesSeconds = 0,
    Decimal = 1
}

/// <summary>
/// The alignment point code of a listed station (ColumnKind.ProfileStyle). The callers name the
/// same codes differently: Middle (Line, Tangent) is the start point, End (Arc, Curve) the end
/// point and Start (Spiral) a tangent point between entities, as the labels of the entity table
/// show them.
/// </summary>
internal enum ItemKind
{
    EntireDrawing = 0,
    Middle = 1,
    End = 2,
    Start = 3,
    Line = Middle,
    Arc = End,
    Spiral = Start,
    Tangent = Middle,
    Curve = End
}

/// <summary>
/// The profile point code of a listed station (ColumnKind.SubEntityStyle): start point (Middle,
/// Vertex), end point (End), tangent point (Start, Begin), crest and sag.
/// </summary>
internal enum ItemState
{
    Label = 0,
    Middle = 1,
    End = 2,
    Start = 3,
    HighPoint = 4,
    LowPoint = 5,
    Intersection = 6,
    Begin = Start,
    Vertex = Middle
}

/// <summary>
/// When the report version number goes up (PreferenceOptions.IncrementReportVersionBy).
/// </summary>
internal enum ReportIncrement
{
    Session = 0,
    Day = 1,
    Week = 2,
    Month = 3,
    Year = 4
}

/// <summary>
/// Angle and station text of the lists. Angles are stored in radians, anticlockwise from the X axis.
/// </summary>
internal static class UnitConverter
{
    /// <summary>
    /// Radians to displayed degrees in the given direction base, 0 to 360.
    /// </summary>
    internal static double ConvertAngle(double radians, AngleFormat format)
    {
        double degrees = radians * 180.0 / Math.PI;
        switch (format)
        {
            case AngleFormat.NorthAzimuthAnticlockwise: degrees = degrees - 90.0; break;
            case AngleFormat.NorthAzimuthClockwise: degrees = 90.0 - degrees; break;
            case AngleFormat.SouthAzimuthAnticlockwise: degrees = degrees + 90.0; break;
            case AngleFormat.SouthAzimuthClockwise: degrees = 270.0 - degrees; break;
            default: return degrees;
        }
        degrees %= 360.0;
        return degrees < 0 ? degrees + 360.0 : degrees;
    }

    /// <summary>
    /// Displayed degrees in the given direction base back to radians.
    /// </summary>
    internal static double FromDisplayAngle(double degrees, AngleFormat format)
    {
        switch (format)
        {
            case AngleFormat.NorthAzimuthAnticlockwise: degrees = degrees + 90.0; break;
            case AngleFormat.NorthAzimuthClockwise: degrees = 90.0 - degrees; break;
            case AngleFormat.SouthAzimuthAnticlockwise: degrees = degrees - 90.0; break;
            case AngleFormat.SouthAzimuthClockwise: degrees = 270.0 - degrees; break;
        }
        return degrees * Math.PI / 180.0;
    }

    /// <summary>
    /// Degrees as degrees, minutes and seconds text; the seconds use secondsFormat.
    /// </summary>
    internal static string FormatAngle(double degrees, string secondsFormat)
    {
        string sign = degrees < 0 ? "-" : "";
        double value = Math.Abs(degrees);
        int d = (int)Math.Floor(value);
        double minutes = (value - d) * 60.0;
        int m = (int)Math.Floor(minutes);
        double s = (minutes - m) * 60.0;
        string seconds = s.ToString(secondsFormat, CultureInfo.InvariantCulture);
        if (double.Parse(seconds, CultureInfo.InvariantCulture) >= 60.0)
        {
            s = 0; m++;
            if (m == 60) { m = 0; d++; }
            seconds = s.ToString(secondsFormat, CultureInfo.InvariantCulture);
        }
        if (s < 9.5 && !seconds.StartsWith("0"))
            seconds = "0" + seconds;
        return sign + d.ToString(CultureInfo.InvariantCulture) + "°" + m.ToString("00", CultureInfo.InvariantCulture) + "'" + seconds + "\"";
    }

    /// <summary>
    /// Station text: with plusDigits &gt; 0 the station is split at 10^plusDigits ("1+00.00" for 2),
    /// otherwise the plain number; the suffix follows.
    /// </summary>
    internal static string FormatStation(Transaction transaction, Alignment alignment, double station, string format, string suffix, int plusDigits)
    {
        if (plusDigits <= 0)
            return station.ToString(format, CultureInfo.InvariantCulture) + suffix;
        double unit = Math.Pow(10, plusDigits);
        string sign = station < 0 ? "-" : "";
        string text = Math.Abs(station).ToString(format, CultureInfo.InvariantCulture);
        double rounded = double.Parse(text, CultureInfo.InvariantCulture);
        double whole = Math.Floor(rounded / unit);
        string rest = (rounded - whole * unit).ToString(format, CultureInfo.InvariantCulture);
        int point = rest.IndexOf('.');
        int intDigits = point < 0 ? rest.Length : point;
        if (intDigits < plusDigits)
            rest = new string('0', plusDigits - intDigits) + rest;
        return sign + whole.ToString(CultureInfo.InvariantCulture) + "+" + rest + suffix;
    }
}

/// <summary>
/// Readable names of the host's type enums ("CurveSpiralCurve" -> "Curve Spiral Curve").
/// </summary>
internal static class AlignmentTypeNames
{
    internal static string GetName(Enum value)
    {
        string name = value.ToString();
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < name.Length; i++)
        {
            if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1]))
                text.Append(' ');
            text.Append(name[i]);
        }
        return text.ToString();
    }

    /// <summary>
    /// A report title made fit for a file name: characters a file name can't hold become '_'.
    /// </summary>
    internal static string ToFileName(string title)
    {
        char[] chars = title.ToCharArray();
        char[] invalid = Path.GetInvalidFileNameChars();
        for (int i = 0; i < chars.Length; i++)
            if (Array.IndexOf(invalid, chars[i]) >= 0)
                chars[i] = '_';
        return new string(chars);
    }
}

/// <summary>
/// The cells of a grid volume surface from its COM OutputCells: 12 numbers (four x,y,z corners) a cell.
/// </summary>
internal sealed class FaceCollection : IEnumerable<QuadCorners>
{
    private readonly List<QuadCorners> cells = new List<QuadCorners>();

    internal FaceCollection(double[] values)
    {
        for (int i = 0; i + 12 <= values.Length; i += 12)
            cells.Add(new QuadCorners(ReadPoints(values, i, 4)));
    }

    internal static Point3d[] ReadPoints(double[] values, int start, int count)
    {
        Point3d[] points = new Point3d[count];
        for (int j = 0; j < count; j++)
            points[j] = new Point3d(values[start + 3 * j], values[start + 3 * j + 1], values[start + 3 * j + 2]);
        return points;
    }

    public IEnumerator<QuadCorners> GetEnumerator() { return cells.GetEnumerator(); }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
}

/// <summary>
/// The triangles of a TIN volume surface from its COM OutputTriangles: 9 numbers a triangle.
/// </summary>
internal sealed class TinSurfaceData : IEnumerable<TriangleCorners>
{
    private readonly List<TriangleCorners> triangles = new List<TriangleCorners>();

    internal TinSurfaceData(double[] values)
    {
        for (int i = 0; i + 9 <= values.Length; i += 9)
            triangles.Add(new TriangleCorners(FaceCollection.ReadPoints(values, i, 3)));
    }

    public IEnumerator<TriangleCorners> GetEnumerator() { return triangles.GetEnumerator(); }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
