/*
 * Builds one row of display strings for a Civil 3D surface, with one method each for TIN, grid and
 * TIN volume surfaces, and pairs it with two integer codes. Each method follows the same path. It
 * reads the general statistics only when the surface is current, and any exception there leaves
 * them at zero. It then looks up the style name through the caller's transaction and fills a
 * string array whose length the caller chooses. Slots 0–3 are always set, while slots 4–30 are set
 * only when the point count is positive; fields that do not apply to that surface kind get an
 * empty string. The returned key holds the code from GetDescriptionCode followed by a 1/0 flag
 * whose rule differs per method.
 */
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{
  /// <summary>
  /// Casts se to TinSurface before anything else, so passing a surface of another kind throws at
  /// once. The row's layout is shared with the grid and volume methods, so a slot index means the
  /// same field in all three.
  /// </summary>
  internal static KeyValuePair<int[], string[]> DescribeTinSurface(Autodesk.AutoCAD.DatabaseServices.Transaction tr, Autodesk.Civil.DatabaseServices.Surface se, int propertiesCount, string numberFormat, string elevationFormat, string slopeFormat, string areaFormat, string volumeFormat, string unitSuffix)
  {
    TinSurface loSurface = (TinSurface)se;
    int _NumberOfPoints = 0;
    double _MeanElevation = 0;
    double _MinimumElevation = 0;
    double _MaximumElevation = 0;
    Point2d _minc = new Point2d(0, 0);
    Point2d _maxc = new Point2d(0, 0);
    int _NumberOfTriangles = 0;
    // Only the general-properties read is guarded. Any exception is swallowed and leaves every
    // statistic at zero, which then skips the detail block and clears the flag, just as an empty
    // surface would.
    try
    {
      // An out-of-date surface or a stale reference is not queried, so it reports zero points.
      if (!se.IsOutOfDate && !se.IsReferenceStale)
      {
        Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties gensurprop = se.GetGeneralProperties();
        _NumberOfPoints = gensurprop.NumberOfPoints;
        _MeanElevation = gensurprop.MeanElevation;
        _MinimumElevation = gensurprop.MinimumElevation;
        _MaximumElevation = gensurprop.MaximumElevation;
        _minc = new Point2d(gensurprop.MinimumCoordinateX, gensurprop.MinimumCoordinateY);
        _maxc = new Point2d(gensurprop.MaximumCoordinateX, gensurprop.MaximumCoordinateY);
      }
    }
    catch
    {
    }
    // Stays empty when the surface has no style id.
    string stylename = "";
    if (se.StyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
    {
      SurfaceStyle loTinStyle = tr.GetObject(se.StyleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SurfaceStyle;
      stylename = loTinStyle.Name;
    }
    // Length comes from propertiesCount. When points exist, index 30 is written, so the caller
    // must pass at least 31. With zero points only slots 0–3 are filled and every later slot stays
    // null rather than empty.
    string[] PropertyValues = new string[propertiesCount];
    PropertyValues[0] = se.Name;
    PropertyValues[1] = "TIN Surface";
    PropertyValues[2] = stylename;
    PropertyValues[3] = _NumberOfPoints.ToString();

    if (_NumberOfPoints > 0)
    {
      TinSurfaceProperties l_TinSurfaceProperties;
      TerrainSurfaceProperties l_Terrainsurfaceprop;

      double lmin;
      double lmax;
      double pi;

      l_TinSurfaceProperties = loSurface.GetTinProperties();
      l_Terrainsurfaceprop = loSurface.GetTerrainProperties();
      _NumberOfTriangles = l_TinSurfaceProperties.NumberOfTriangles;

      // pi holds 1, so both grades are clamped to the range -1..1 before formatting. For example,
      // a maximum of 2.5 is shown as 1 and a minimum of -3 as -1, while -0.3 passes unchanged.
      lmin = l_Terrainsurfaceprop.MinimumGradeOrSlope;
      lmax = l_Terrainsurfaceprop.MaximumGradeOrSlope;
      pi = 1;
      if (lmax > pi)
      {
        lmax = pi;
      }
      if (lmin < -1 * pi)
      {
        lmin = -1 * pi;
      }

      // Slot layout: 4 is the triangle count, 5 is lock, 6–7 are the 2D/3D areas, 8–10 are the
      // min/mean/max elevations, and 11–12 are the grades. 13–15 hold grid-only fields, 16–19 the
      // extents, 20–29 volume-only fields, and 30 the handle.
      PropertyValues[4] = _NumberOfTriangles.ToString();
      PropertyValues[5] = se.Lock ? "Yes" : "No";
      // InvariantCulture keeps '.' as the decimal separator on any machine culture. Areas get no
      // unitSuffix, while elevations and coordinates do.
      PropertyValues[6] = l_Terrainsurfaceprop.SurfaceArea2D.ToString(areaFormat, CultureInfo.InvariantCulture);
      PropertyValues[7] = l_Terrainsurfaceprop.SurfaceArea3D.ToString(areaFormat, CultureInfo.InvariantCulture);
      PropertyValues[8] = _MinimumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[9] = _MeanElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[10] = _MaximumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[11] = lmin.ToString(slopeFormat, CultureInfo.InvariantCulture);
      PropertyValues[12] = lmax.ToString(slopeFormat, CultureInfo.InvariantCulture);
      PropertyValues[13] = "";
      PropertyValues[14] = "";
      PropertyValues[15] = "";
      PropertyValues[16] = _minc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[17] = _minc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[18] = _maxc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[19] = _maxc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[20] = "";
      PropertyValues[21] = "";
      PropertyValues[22] = "";
      PropertyValues[23] = "";
      PropertyValues[24] = "";
      PropertyValues[25] = "";
      PropertyValues[26] = "";
      PropertyValues[27] = "";
      PropertyValues[28] = "";
      PropertyValues[29] = "";
      PropertyValues[30] = se.Handle.ToString();
    }

    // transids[1] starts at 1 and is cleared below when the surface has no usable geometry.
    int[] transids = new int[2];
    transids[0] = GetDescriptionCode(tr, se, true);
    transids[1] = 1;

    SurfaceOperationCollection seops = se.Operations;

    // Overrides the description code with 47 if any operation in the collection was created from a
    // corridor. The loop does not stop at the first match, but every match writes the same value.
    if (_NumberOfPoints > 0)
    {
      for (int i = 0; i < seops.Count; i++)
      {
        if (seops[i] is SurfaceOperationCreatedFromCorridor)
        {
          transids[0] = 47;
        }
      }
    }


    // Either count being zero clears the flag. For example, 10 points but 0 triangles still gives
    // transids[1] = 0.
    if (_NumberOfTriangles == 0 || _NumberOfPoints == 0)
    {
      transids[1] = 0;
    }

    return new KeyValuePair<int[], string[]>(transids, PropertyValues);
  }

  /// <summary>
  /// Follows the same path as DescribeTinSurface, with these differences: it casts to GridSurface,
  /// puts the cell count in slot 4, fills the grid spacing and orientation in slots 13–15, skips
  /// the corridor check, and sets the flag from the point count alone.
  /// </summary>
  internal static KeyValuePair<int[], string[]> DescribeGridSurface(Autodesk.AutoCAD.DatabaseServices.Transaction tr, Autodesk.Civil.DatabaseServices.Surface se, int propertiesCount, string numberFormat, string elevationFormat, string slopeFormat, string areaFormat, string volumeFormat, string unitSuffix)
  {
    GridSurface lgsSurface = (GridSurface)se;

    int _NumberOfPoints = 0;
    double _MeanElevation = 0;
    double _MinimumElevation = 0;
    double _MaximumElevation = 0;
    Point2d _minc = new Point2d(0, 0);
    Point2d _maxc = new Point2d(0, 0);
    try
    {
      if (!se.IsOutOfDate && !se.IsReferenceStale)
      {
        Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties gensurprop = se.GetGeneralProperties();
        _NumberOfPoints = gensurprop.NumberOfPoints;
        _MeanElevation = gensurprop.MeanElevation;
        _MinimumElevation = gensurprop.MinimumElevation;
        _MaximumElevation = gensurprop.MaximumElevation;
        _minc = new Point2d(gensurprop.MinimumCoordinateX, gensurprop.MinimumCoordinateY);
        _maxc = new Point2d(gensurprop.MaximumCoordinateX, gensurprop.MaximumCoordinateY);
      }
    }
    catch
    {
    }

    string stylename = "";
    if (se.StyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
    {
      SurfaceStyle lTinStyle = tr.GetObject(se.StyleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SurfaceStyle;
      stylename = lTinStyle.Name;
    }
    string[] PropertyValues = new string[propertiesCount];
    PropertyValues[0] = se.Name;
    PropertyValues[1] = "Grid Surface";
    PropertyValues[2] = stylename;
    PropertyValues[3] = _NumberOfPoints.ToString();

    // As in the TIN method, slots from 4 on are written only when points exist, so propertiesCount
    // must reach 31 for non-empty grids.
    if (_NumberOfPoints > 0)
    {
      Autodesk.Civil.DatabaseServices.GridSurfaceProperties l_GridProperties;
      Autodesk.Civil.DatabaseServices.TerrainSurfaceProperties l_TerrainProperties;
      double lmin;
      double lmax;
      double pi;

      l_GridProperties = lgsSurface.GetGridProperties();
      l_TerrainProperties = lgsSurface.GetTerrainProperties();
      lmin = l_TerrainProperties.MinimumGradeOrSlope;
      lmax = l_TerrainProperties.MaximumGradeOrSlope;
      // The same clamp to -1..1 as the TIN method applies here.
      pi = 1;
      if (lmax > pi)
      {
        lmax = pi;
      }
      if (lmin < -1 * pi)
      {
        lmin = -1 * pi;
      }
      // Slot 4 carries the grid's cell count here, where the TIN method puts its triangle count.
      PropertyValues[4] = lgsSurface.Cells.Count.ToString();
      PropertyValues[5] = se.Lock ? "Yes" : "No";
      PropertyValues[6] = l_TerrainProperties.SurfaceArea2D.ToString(areaFormat, CultureInfo.InvariantCulture);
      PropertyValues[7] = l_TerrainProperties.SurfaceArea3D.ToString(areaFormat, CultureInfo.InvariantCulture);
      PropertyValues[8] = _MinimumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[9] = _MeanElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[10] = _MaximumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[11] = lmin.ToString(slopeFormat, CultureInfo.InvariantCulture);
      PropertyValues[12] = lmax.ToString(slopeFormat, CultureInfo.InvariantCulture);
      // Spacing and orientation are all formatted with numberFormat and suffixed with unitSuffix,
      // the same as coordinates.
      PropertyValues[13] = l_GridProperties.SpacingX.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[14] = l_GridProperties.SpacingY.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[15] = l_GridProperties.Orientation.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[16] = _minc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[17] = _minc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[18] = _maxc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[19] = _maxc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[20] = "";
      PropertyValues[21] = "";
      PropertyValues[22] = "";
      PropertyValues[23] = "";
      PropertyValues[24] = "";
      PropertyValues[25] = "";
      PropertyValues[26] = "";
      PropertyValues[27] = "";
      PropertyValues[28] = "";
      PropertyValues[29] = "";
      PropertyValues[30] = se.Handle.ToString();
    }
    int[] transids = new int[2];
    transids[0] = GetDescriptionCode(tr, se, true);
    transids[1] = 1;

    // Only the point count decides the flag here; a grid with points but zero cells keeps 1.
    if (_NumberOfPoints == 0)
    {
      transids[1] = 0;
    }

    return new KeyValuePair<int[], string[]>(transids, PropertyValues);
  }

  /// <summary>
  /// Follows the same path as DescribeTinSurface, but the cast to TinVolumeSurface happens only
  /// inside the point block, so with zero points no cast is made. It fills the volume slots and
  /// names the two compared surfaces. Its flag follows the surface state rather than the counts.
  /// </summary>
  internal static KeyValuePair<int[], string[]> DescribeTinVolumeSurface(Autodesk.AutoCAD.DatabaseServices.Transaction tr, Autodesk.Civil.DatabaseServices.Surface se, int propertiesCount, string numberFormat, string elevationFormat, string slopeFormat, string areaFormat, string volumeFormat, string unitSuffix)
  {
    int _NumberOfPoints = 0;
    double _MeanElevation = 0;
    double _MinimumElevation = 0;
    double _MaximumElevation = 0;
    Point2d _minc = new Point2d(0, 0);
    Point2d _maxc = new Point2d(0, 0);
    int _NumberOfTriangles = 0;
    try
    {
      if (!se.IsOutOfDate && !se.IsReferenceStale)
      {
        GeneralSurfaceProperties gensurprop = se.GetGeneralProperties();
        _NumberOfPoints = gensurprop.NumberOfPoints;
        _MeanElevation = gensurprop.MeanElevation;
        _MinimumElevation = gensurprop.MinimumElevation;
        _MaximumElevation = gensurprop.MaximumElevation;
        _minc = new Point2d(gensurprop.MinimumCoordinateX, gensurprop.MinimumCoordinateY);
        _maxc = new Point2d(gensurprop.MaximumCoordinateX, gensurprop.MaximumCoordinateY);
      }
    }
    catch
    {
    }

    string stylename = "";
    if (se.StyleId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
    {
      SurfaceStyle loTinStyle = tr.GetObject(se.StyleId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SurfaceStyle;
      stylename = loTinStyle.Name;
    }
    string[] PropertyValues = new string[propertiesCount];
    PropertyValues[0] = se.Name;
    PropertyValues[1] = "TIN Volume Surface";
    PropertyValues[2] = stylename;
    PropertyValues[3] = _NumberOfPoints.ToString();

    if (_NumberOfPoints > 0)
    {
      // Reached only when the general read succeeded with points, which also means the surface was
      // current.
      TinVolumeSurface loVol = (TinVolumeSurface)se;

      TinSurfaceProperties l_TinSurfaceProperties = loVol.GetTinProperties();
      _NumberOfTriangles = l_TinSurfaceProperties.NumberOfTriangles;

      VolumeSurfaceProperties l_TinVolumeSurfaceProperties = loVol.GetVolumeProperties();

      // Both referenced surfaces are opened through ObjectId.GetObject rather than tr. A null or
      // erased id, or an object that is not a Surface, leaves the name empty.
      ObjectId baseSurfaceId = l_TinVolumeSurfaceProperties.BaseSurface;
      Autodesk.Civil.DatabaseServices.Surface baseSurface = (baseSurfaceId.IsNull || baseSurfaceId.IsErased) ? null : baseSurfaceId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
      string baseSurfaceStr = "";
      if (baseSurface != null)
        baseSurfaceStr = baseSurface.Name;

      ObjectId compSurfaceId = l_TinVolumeSurfaceProperties.ComparisonSurface;
      Autodesk.Civil.DatabaseServices.Surface compSurface = (compSurfaceId.IsNull || compSurfaceId.IsErased) ? null : compSurfaceId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
      string compSurfaceStr = "";
      if (compSurface != null)
        compSurfaceStr = compSurface.Name;

      PropertyValues[4] = _NumberOfTriangles.ToString();
      PropertyValues[5] = se.Lock ? "Yes" : "No";
      // Area and grade slots are left empty for volume surfaces, as are the grid slots 13–15.
      PropertyValues[6] = "";
      PropertyValues[7] = "";
      PropertyValues[8] = _MinimumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[9] = _MeanElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[10] = _MaximumElevation.ToString(elevationFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[11] = "";
      PropertyValues[12] = "";
      PropertyValues[13] = "";
      PropertyValues[14] = "";
      PropertyValues[15] = "";
      PropertyValues[16] = _minc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[17] = _minc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[18] = _maxc.X.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      PropertyValues[19] = _maxc.Y.ToString(numberFormat, CultureInfo.InvariantCulture) + unitSuffix;
      // Slots 20–27 are the unadjusted cut/fill/net volumes, the cut and fill factors, and the
      // adjusted cut/fill/net volumes. Volumes use volumeFormat and the factors use numberFormat,
      // and none of them get unitSuffix.
      PropertyValues[20] = l_TinVolumeSurfaceProperties.UnadjustedCutVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      PropertyValues[21] = l_TinVolumeSurfaceProperties.UnadjustedFillVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      PropertyValues[22] = l_TinVolumeSurfaceProperties.UnadjustedNetVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      PropertyValues[23] = l_TinVolumeSurfaceProperties.CutFactor.ToString(numberFormat, CultureInfo.InvariantCulture);
      PropertyValues[24] = l_TinVolumeSurfaceProperties.FillFactor.ToString(numberFormat, CultureInfo.InvariantCulture);
      PropertyValues[25] = l_TinVolumeSurfaceProperties.AdjustedCutVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      PropertyValues[26] = l_TinVolumeSurfaceProperties.AdjustedFillVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      PropertyValues[27] = l_TinVolumeSurfaceProperties.AdjustedNetVolume.ToString(volumeFormat, CultureInfo.InvariantCulture);
      // Slots 28–29 hold the base and comparison surface names, empty when unresolved.
      PropertyValues[28] = baseSurfaceStr;
      PropertyValues[29] = compSurfaceStr;

      PropertyValues[30] = se.Handle.ToString();
    }

    int[] transids = new int[2];
    transids[0] = GetDescriptionCode(tr, se, true);
    transids[1] = 1;

    // The flag tracks the surface state, not the counts. A current volume surface with zero points
    // or triangles still reports 1, while an out-of-date or stale one reports 0.
    if (se.IsOutOfDate || se.IsReferenceStale)
    {
      transids[1] = 0;
    }

    return new KeyValuePair<int[], string[]>(transids, PropertyValues);
  }
}
