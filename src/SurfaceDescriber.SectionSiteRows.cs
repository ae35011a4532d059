/*
 * Turns Civil 3D objects into rows of display strings: the sections under a sample line, the
 * feature lines and parcels of a site, and the vertices of one feature line. GetSectionPointGroups
 * reads each section's points into groups keyed by section id and an integer code.
 * FormatSectionPointRows then formats only the groups whose id matches one section, giving
 * numbered rows of offset, elevation, width, height and slope. For sites, each Collect method
 * walks the site's ids and calls its Read counterpart to fill one fixed-length row per object.
 * Every object is opened for read through the caller's transaction, and measurements are formatted
 * with the invariant culture.
 */
#region ProjectExplorer application

using System;
using System.Collections.Generic;
using System.Globalization;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using Section = Autodesk.Civil.DatabaseServices.Section;

#endregion ProjectExplorer application

internal sealed partial class SurfaceDescriber
{
  /// <summary>
  /// Returns an empty list when the id is erased or does not open as a sample line. Each section
  /// that opens yields one entry whose key pairs the section id with an integer chosen by source
  /// type, and whose value is a one-element array holding that section's points.
  /// </summary>
  internal static List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> GetSectionPointGroups( Transaction tr, ObjectId sourceId )
  {
    List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> sectionXyData =
      new List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>();

    if( sourceId.IsErased ) return sectionXyData;

    SampleLine sampleLine = tr.GetObject( sourceId, OpenMode.ForRead ) as SampleLine;
    if( sampleLine == null ) return sectionXyData;

    ObjectIdCollection sectionIds = sampleLine.GetSectionIds();
    foreach( ObjectId id in sectionIds )
    {
      Section section = tr.GetObject( id, OpenMode.ForRead ) as Section;
      if( section != null )
      {
        Point2dCollection pts = new Point2dCollection();
        // Points whose Y is NaN are dropped, so a collection can hold fewer points than
        // SectionPoints. X is stored negated, and FormatSectionPointRows negates it again so the
        // offset it shows has the section point's own sign.
        foreach( SectionPoint sp in section.SectionPoints )
          if( !double.IsNaN( sp.Location.Y ) )
            pts.Add( new Point2d( -sp.Location.X, sp.Location.Y ) );

        // Source types not matched below keep this default. The value travels with the section id,
        // but FormatSectionPointRows only reads the id half of the key.
        int pointOfInterestSquences = 36;
        SectionSourceType sourceType = section.SourceType;
        switch( sourceType )
        {
          case SectionSourceType.TinSurface:
            pointOfInterestSquences = 42;
            break;
          case SectionSourceType.Corridor:
            pointOfInterestSquences = 41;
            break;
          case SectionSourceType.Material:
            pointOfInterestSquences = 53;
            break;
          case SectionSourceType.PressurePipeNetwork:
            pointOfInterestSquences = 39;
            break;
        }

        sectionXyData.Add( new KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>( new KeyValuePair<ObjectId, int>( id, pointOfInterestSquences ), new Point2dCollection[] { pts } ) );
      }
    }
    return sectionXyData;
  }

  /// <summary>
  /// Only entries whose section id equals sourceId are formatted. sectionPointIndex runs on across
  /// every matching collection, so dictionary keys and row numbers do not restart per collection:
  /// two collections of 3 points give keys 0 to 5 and numbers 1 to 6.
  /// </summary>
  internal static Dictionary<int, string[]> FormatSectionPointRows( ObjectId sourceId, string xFormat, string yFormat, string slopeFormat, string rssUnit, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> sectionXyData )
  {
    Dictionary<int, string[]> sectionPointData = new Dictionary<int, string[]>();
    int sectionPointIndex = -1;
    foreach( KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]> item in sectionXyData )
    {
      if( item.Key.Key != sourceId ) continue;

      Point2dCollection[] pointCollections = item.Value;
      for( int indx = 0; indx < pointCollections.Length; indx++ )
      {
        Point2dCollection points = pointCollections[indx];
        for( int count = 0; count < points.Count; count++ )
        {
          sectionPointIndex++;
          Point2d currentPoint = points[count];
          Point2d previousPoint = new Point2d( 0, 0 );

          double width = 0.0;
          double height = 0.0;
          double slope = 0.0;
          // The first point of each collection has no predecessor, so its width, height and slope
          // stay 0.
          if( count > 0 )
          {
            previousPoint = points[count - 1];

            // Width is unsigned and height is signed. With previous (-5, 100) and current (-15,
            // 98), width is 10, height is -2 and slope is -0.2.
            width = Math.Abs( currentPoint.X - previousPoint.X );
            height = currentPoint.Y - previousPoint.Y;
            // A vertical step (equal X, width 0) keeps slope 1 instead of dividing by zero.
            slope = 1;

            if( width != 0.0 ) slope = height / width;
          }

          string displayHeight = "";
          // A NaN elevation leaves the elevation cell empty rather than showing "NaN".
          if( !double.IsNaN( currentPoint.Y ) )
          {
            double value = currentPoint.Y;
            displayHeight = value.ToString( yFormat, CultureInfo.InvariantCulture ) + rssUnit;
          }

          // Column order is 1-based row number, offset, elevation, width, height, slope. Slope
          // carries no unit suffix.
          string[] pointData = new string[6];
          pointData[0] = ( sectionPointIndex + 1 ).ToString();
          pointData[1] = ( -currentPoint.X ).ToString( xFormat, CultureInfo.InvariantCulture ) + rssUnit;
          pointData[2] = displayHeight;
          pointData[3] = width.ToString( xFormat, CultureInfo.InvariantCulture ) + rssUnit;
          pointData[4] = height.ToString( xFormat, CultureInfo.InvariantCulture ) + rssUnit;
          pointData[5] = slope.ToString( slopeFormat, CultureInfo.InvariantCulture );

          sectionPointData.Add( sectionPointIndex, pointData );
        }
      }
    }
    return sectionPointData;
  }

  /// <summary>
  /// Feature lines with zero points are skipped, so every returned row is filled.
  /// ReadFeatureLineRow writes indexes 0 to 9, so siteDataLength must be at least 10; any extra
  /// cells stay null.
  /// </summary>
  internal static Dictionary<ObjectId, string[]> CollectFeatureLineRows( Transaction tr, ObjectId curSiteId, string xFormat, string yFormat, string slopeFormat, string distUnit, int siteDataLength )
  {
    Dictionary<ObjectId, string[]> siteData = new Dictionary<ObjectId, string[]>();
    Site site = tr.GetObject( curSiteId, OpenMode.ForRead ) as Site;
    if( site == null ) return siteData;

    ObjectIdCollection flIds = site.GetFeatureLineIds();
    foreach( ObjectId flid in flIds )
    {
      FeatureLine fl = tr.GetObject( flid, OpenMode.ForRead ) as FeatureLine;
      if( fl != null && CivilBridge.GetFeatureLinePointCount( fl ) != 0 )
      {
        string[] data = ReadFeatureLineRow( tr, flid, xFormat, yFormat, slopeFormat, distUnit, siteDataLength );
        siteData.Add( flid, data );
      }
    }
    return siteData;
  }

  /// <summary>
  /// Returns an all-null array of siteDataLength when the id is not a feature line or the line has
  /// no points. The point count is checked again here because this method can be called on its own.
  /// </summary>
  internal static string[] ReadFeatureLineRow( Transaction tr, ObjectId fixedLineId, string xFormat, string yFormat, string slopeFormat, string distUnit, int siteDataLength )
  {
    string[] curFixedLineData = new string[siteDataLength];

    FeatureLine fl = tr.GetObject( fixedLineId, OpenMode.ForRead ) as FeatureLine;
    if( fl == null ) return curFixedLineData;

    int flIndex = CivilBridge.GetFeatureLinePointCount( fl );
    if( flIndex == 0 ) return curFixedLineData;

    curFixedLineData[0] = fl.Name.ToString();
    curFixedLineData[1] = flIndex.ToString();
    curFixedLineData[2] = fl.StyleName.ToString();
    // Lengths use xFormat and elevations use yFormat, and both get the distance unit. Grades below
    // use slopeFormat with no unit. The handle goes last as a stable identifier.
    curFixedLineData[3] = CivilBridge.GetFeatureLineLength2D( fl ).ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
    curFixedLineData[4] = CivilBridge.GetFeatureLineLength3D( fl ).ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
    curFixedLineData[5] = CivilBridge.GetFeatureLineMinElevation( fl ).ToString( yFormat, CultureInfo.InvariantCulture ) + distUnit;
    curFixedLineData[6] = CivilBridge.GetFeatureLineMaxElevation( fl ).ToString( yFormat, CultureInfo.InvariantCulture ) + distUnit;
    curFixedLineData[7] = CivilBridge.GetFeatureLineMinGrade( fl ).ToString( slopeFormat, CultureInfo.InvariantCulture );
    curFixedLineData[8] = CivilBridge.GetFeatureLineMaxGrade( fl ).ToString( slopeFormat, CultureInfo.InvariantCulture );
    curFixedLineData[9] = fl.Handle.ToString();

    return curFixedLineData;
  }

  /// <summary>
  /// Every id that opens as a parcel gets a row. Its contents come from ReadParcelRow, which writes
  /// indexes 0 to 7, so parcelDataLength must be at least 8.
  /// </summary>
  internal static Dictionary<ObjectId, string[]> CollectParcelRows( Transaction tr, ObjectId curSiteId, string numFormat, string areaFormat, string slopeFormat, string distUnit, int parcelDataLength )
  {
    Dictionary<ObjectId, string[]> parcelData = new Dictionary<ObjectId, string[]>();
    Site site = tr.GetObject( curSiteId, OpenMode.ForRead ) as Site;
    if( site == null ) return parcelData;

    ObjectIdCollection parcelIds = site.GetParcelIds();
    foreach( ObjectId parcelid in parcelIds )
    {
      Parcel parcel = tr.GetObject( parcelid, OpenMode.ForRead ) as Parcel;
      if( parcel != null )
      {
        string[] data = ReadParcelRow( tr, parcelid, numFormat, areaFormat, distUnit, parcelDataLength );
        parcelData.Add( parcelid, data );
      }
    }
    return parcelData;
  }

  /// <summary>
  /// Returns an all-null array of parcelDataLength when the id is not a parcel. Otherwise it fills
  /// name, number, area, perimeter, style, area label style, loop count and handle in that order.
  /// </summary>
  internal static string[] ReadParcelRow( Transaction tr, ObjectId parcelId, string numFormat, string areaFormat, string distUnit, int parcelDataLength )
  {
    string[] parcelFeatureLineData = new string[parcelDataLength];

    Parcel parcel = tr.GetObject( parcelId, OpenMode.ForRead ) as Parcel;
    if( parcel == null ) return parcelFeatureLineData;

    parcelFeatureLineData[0] = parcel.Name.ToString();
    parcelFeatureLineData[1] = CivilBridge.GetParcelNumber( parcel ).ToString();
    parcelFeatureLineData[2] = CivilBridge.GetParcelArea( parcel ).ToString( areaFormat, CultureInfo.InvariantCulture ) + distUnit;
    parcelFeatureLineData[3] = CivilBridge.GetParcelPerimeter( parcel ).ToString( numFormat, CultureInfo.InvariantCulture ) + distUnit;
    parcelFeatureLineData[4] = parcel.StyleName.ToString();
    parcelFeatureLineData[5] = CivilBridge.GetParcelAreaLabelStyleName( parcel );
    parcelFeatureLineData[6] = CivilBridge.GetParcelLoopCount( parcel ).ToString();
    parcelFeatureLineData[7] = parcel.Handle.ToString();

    return parcelFeatureLineData;
  }

  /// <summary>
  /// The coordinates array holds flat x, y, z triples, one per vertex. The other CivilBridge arrays
  /// are read by vertex index, so each must have at least one entry per vertex, or indexing throws.
  /// </summary>
  internal static Dictionary<int, string[]> FormatFeatureLinePoints( Transaction tr, ObjectId featureLineId, string stationFormat, string xFormat, string zFormat, string slopeFormat, string distUnit )
  {
    Dictionary<int, string[]> viewportData = new Dictionary<int, string[]>();
    FeatureLine fl = tr.GetObject( featureLineId, OpenMode.ForRead ) as FeatureLine;
    if( fl == null ) return viewportData;

    double[] coordinates = CivilBridge.GetFeatureLinePoints( fl );
    double[] distances = CivilBridge.GetFeatureLineDistances( fl );
    double[] bulges = CivilBridge.GetFeatureLineBulges( fl );
    double[] deflections = CivilBridge.GetFeatureLineDeflectionAngles( fl );
    double[] segmentLengths = CivilBridge.GetFeatureLineSegmentLengths( fl );
    double[] gradesIn, gradesOut;
    CivilBridge.GetFeatureLineGrades( fl, out gradesIn, out gradesOut );

    int indx = 0;
    // coordIndex steps by 3 through the triples while indx counts vertices. For example, 6
    // coordinates give two rows, with keys 0 and 1 and numbers 1 and 2.
    for( int coordIndex = 0; coordIndex < coordinates.Length; coordIndex += 3 )
    {
      string[] xyData = new string[10];
      xyData[0] = ( indx + 1 ).ToString();
      xyData[1] = distances[indx].ToString( stationFormat, CultureInfo.InvariantCulture ) + distUnit;
      xyData[2] = coordinates[coordIndex].ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
      xyData[3] = coordinates[coordIndex + 1].ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
      // Elevation uses zFormat while the plan X and Y coordinates share xFormat.
      xyData[4] = coordinates[coordIndex + 2].ToString( zFormat, CultureInfo.InvariantCulture ) + distUnit;
      xyData[5] = segmentLengths[indx].ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
      xyData[6] = gradesIn[indx].ToString( slopeFormat, CultureInfo.InvariantCulture );
      xyData[7] = gradesOut[indx].ToString( slopeFormat, CultureInfo.InvariantCulture );
      xyData[8] = bulges[indx].ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;
      xyData[9] = deflections[indx].ToString( xFormat, CultureInfo.InvariantCulture ) + distUnit;

      viewportData.Add( indx, xyData );
      indx++;
    }
    return viewportData;
  }
}
