/*
 * Reads and writes properties of objects in the active AutoCAD drawing, and turns a Civil 3D
 * alignment's sample line groups and sample lines into rows of strings. The attribute and block
 * setters each lock the active document, open the object for write in their own transaction and
 * commit only after the change. The block getter opens its own read-only transaction. The Collect
 * methods use a transaction the caller supplies: they walk an alignment's groups or a group's
 * sample lines, skip erased ids, and key one row per object built by the matching Build*Row
 * helper. The crossing collector keys each live sample line id to the point groups
 * GetSectionPointGroups returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcApDocManager = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil.DatabaseServices;

internal sealed partial class SurfaceDescriber
{

    #region <------------ Text ------------>

    //Set Attribute Text
    internal static bool SetAttributeText(
        ObjectId acObjId,
        string msg)
    {
        // A null id returns false before any lock or transaction is taken.
        if (acObjId == ObjectId.Null)
        {
            return false;
        }

        Autodesk.AutoCAD.ApplicationServices.Document acDoc = AcApDocManager.DocumentManager.MdiActiveDocument;

        using (DocumentLock acDocLck = acDoc.LockDocument())
        {
            using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction())
            {
                // The as cast gives null for any object that is not an attribute reference;
                // returning then disposes the transaction uncommitted, so the drawing is left
                // unchanged.
                AttributeReference acAttRef = acTrans.GetObject(acObjId, OpenMode.ForWrite) as AttributeReference;

                if (acAttRef == null)
                {
                    return false;
                }

                acAttRef.TextString = msg;

                acTrans.Commit();
            }
        }

        // True is reached only after the commit has run.
        return true;
    }

    #endregion

    #region <------------ General Data ------------>

    //Get Block Property Value
    internal static double GetBlockProperty(
        ObjectId objId,
        BlockProperty pos,
        AngleFormat angleUnit)
    {
        // This 0.0 is returned when the id is not a block reference or when pos matches none of
        // the handled properties.
        double returnValue = 0.0;

        Transaction tr = AcApDocManager.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

        using (tr)
        {
            // The object is opened for read only, and the transaction is disposed by the using
            // block without a commit.
            BlockReference blkRef = tr.GetObject(objId, OpenMode.ForRead) as BlockReference;

            if (blkRef == null) return returnValue;

            //坐标
            if (pos == BlockProperty.PositionX)
            {
                returnValue = blkRef.Position.X;
            }
            if (pos == BlockProperty.PositionY)
            {
                returnValue = blkRef.Position.Y;
            }
            if (pos == BlockProperty.PositionZ)
            {
                returnValue = blkRef.Position.Z;
            }
            //尺寸
            if (pos == BlockProperty.ScaleX)
            {
                returnValue = blkRef.ScaleFactors.X;
            }
            if (pos == BlockProperty.ScaleY)
            {
                returnValue = blkRef.ScaleFactors.Y;
            }
            if (pos == BlockProperty.ScaleZ)
            {
                returnValue = blkRef.ScaleFactors.Z;
            }
            //旋转角度
            if (pos == BlockProperty.Rotation)
            {
                // Only rotation goes through UnitConverter with angleUnit; position and scale
                // values are returned in drawing units as stored.
                returnValue = UnitConverter.ConvertAngle(blkRef.Rotation, angleUnit);
            }

        }
        return returnValue;
    }

    /// <summary>
    /// The angle parameter carries the new value for whichever property pos selects, not only
    /// rotation. For example, PositionY with angle 5 on a block at (1,2,3) moves it to (1,5,3).
    /// </summary>
    internal static void SetBlockProperty(
        ObjectId objId,
        BlockProperty pos,
        double angle,
        AngleFormat angleUnit)
    {

        Autodesk.AutoCAD.ApplicationServices.Document doc = AcApDocManager.DocumentManager.MdiActiveDocument;

        using (DocumentLock Lock = doc.LockDocument())
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                BlockReference blkRef = tr.GetObject(objId, OpenMode.ForWrite) as BlockReference;

                // A non-block object returns here before Commit, so the disposed transaction
                // leaves the drawing unchanged.
                if (blkRef == null) return;

                //坐标
                if (pos == BlockProperty.PositionX)
                {
                    // Point3d is a value that cannot be edited in place, so a new point is built
                    // from the kept components and the replaced one.
                    blkRef.Position = new Point3d(angle,
                        blkRef.Position.Y, blkRef.Position.Z);
                }
                if (pos == BlockProperty.PositionY)
                {
                    blkRef.Position = new Point3d(blkRef.Position.X,
                        angle, blkRef.Position.Z);
                }
                if (pos == BlockProperty.PositionZ)
                {
                    blkRef.Position = new Point3d(blkRef.Position.X,
                        blkRef.Position.Y, angle);
                }
                //尺寸
                if (pos == BlockProperty.ScaleX)
                {
                    // Scale factors are rebuilt the same way, keeping the two axes that pos does
                    // not select.
                    blkRef.ScaleFactors = new Scale3d(angle,
                        blkRef.ScaleFactors.Y, blkRef.ScaleFactors.Z);
                }
                if (pos == BlockProperty.ScaleY)
                {
                    blkRef.ScaleFactors = new Scale3d(blkRef.ScaleFactors.X,
                        angle, blkRef.ScaleFactors.Z);
                }
                if (pos == BlockProperty.ScaleZ)
                {
                    blkRef.ScaleFactors = new Scale3d(blkRef.ScaleFactors.X,
                        blkRef.ScaleFactors.Y, angle);
                }
                //旋转角度
                if (pos == BlockProperty.Rotation)
                {
                    // The input is read as an angle in angleUnit and turned by UnitConverter into
                    // the value stored in Rotation.
                    blkRef.Rotation = UnitConverter.FromDisplayAngle(angle, angleUnit);
                }

                tr.Commit();
            }
        }
    }

    //=====This sub routine converts a given number to Excel Column. 
    internal static string GetColumnLabel(int columnNumber)
    {
        // Index 0 holds a placeholder so that column 1 maps to "A". The table has 105 entries, so
        // 27 gives "AA" and 104 gives "CZ".
        string[] arr = new string[]{
            "-","A","B","C","D","E","F","G","H","I","J","K","L",
            "M","N","O","P","Q","R","S","T","U","V","W","X","Y",
            "Z","AA","AB","AC","AD","AE","AF","AG","AH","AI","AJ","AK",
            "AL","AM","AN","AO","AP","AQ","AR","AS","AT","AU","AV","AW",
            "AX","AY","AZ","BA","BB","BC","BD","BE","BF","BG","BH","BI",
            "BJ","BK","BL","BM","BN","BO","BP","BQ","BR","BS","BT","BU",
            "BV","BW","BX","BY","BZ","CA","CB","CC","CD","CE","CF","CG",
            "CH","CI","CJ","CK","CL","CM","CN","CO","CP","CQ","CR","CS",
            "CT","CU","CV","CW","CX","CY","CZ"};

        // Any number from 105 up gets "?" instead of a label.
        if (columnNumber >= arr.Length) return "?";

        return arr[columnNumber];
    }

    #endregion

    #region <------------ Simple Quantity ------------>

    internal static Dictionary<SampleLineGroup, string[]> CollectSampleLineGroups(
        Transaction tr,
        ObjectId objId,
        string format,
        string unit,
        string order,
        int maxStationNumber)
    {
        Dictionary<SampleLineGroup, string[]> returnValue = new Dictionary<SampleLineGroup, string[]>();

        // The id must be an alignment; anything else gives an empty dictionary.
        Alignment aln = tr.GetObject(objId, OpenMode.ForRead) as Alignment;

        if (aln == null) return returnValue;

        // An alignment with no entities or with zero length yields no groups.
        if (aln.Entities.Count == 0 || aln.Length == 0) return returnValue;

        ObjectIdCollection sampleLineGroupIds = new ObjectIdCollection();

        // If GetSampleLineGroupIds throws, the exception is swallowed and the empty collection
        // built above is kept, so the result is empty.
        try
        {
            sampleLineGroupIds = aln.GetSampleLineGroupIds();
        }
        catch
        {
        }

        foreach (ObjectId sampleLineGroupId in sampleLineGroupIds)
        {
            // Erased groups, whether erased directly or effectively, get no row.
            if (sampleLineGroupId.IsErased || sampleLineGroupId.IsEffectivelyErased) continue;

            KeyValuePair<SampleLineGroup, string[]> temp = BuildSampleLineGroupRow(tr, aln,
               sampleLineGroupId, format,
               unit,
               order, maxStationNumber);

            returnValue.Add(temp.Key, temp.Value);
        }

        return returnValue;
    }

    internal static KeyValuePair<SampleLineGroup, string[]> BuildSampleLineGroupRow(
      Transaction tr,
      Alignment aln,
      ObjectId objId,
      string format,
      string unit,
      string order,
      int maxStationNumber
      )
    {
        // The row has six columns: group name, start station, end station, alignment name, count
        // of non-erased sample lines and group handle.
        SampleLineGroup sampleLineGroup = tr.GetObject(objId, OpenMode.ForRead) as SampleLineGroup;

        ObjectIdCollection sampleLineIds = sampleLineGroup.GetSampleLineIds();

        int numberActive = 0;
        foreach (ObjectId id in sampleLineIds)
        {
            // Only non-erased ids are counted, but erased ids still occupy the first and last
            // positions read below.
            if (!id.IsErased) numberActive += 1;
        }

        string stkStar = "";

        string stkEnd = "";

        // An empty group keeps both station strings empty.
        if (sampleLineIds.Count > 0)
        {
            ObjectId objidBegin = sampleLineIds[0];

            // If the first id is erased, the start station stays empty; the code does not look for
            // the next live line. The end station is handled the same way.
            if (!objidBegin.IsErased)
            {
                SampleLine sampleLineBegin = tr.GetObject(sampleLineIds[0], OpenMode.ForRead) as SampleLine;

                // The station text comes from UnitConverter.FormatStation, which receives the
                // alignment, format, order and maxStationNumber.
                stkStar = UnitConverter.FormatStation(tr, aln, sampleLineBegin.Station, format, order, maxStationNumber);
            }

            ObjectId objidEnd = sampleLineIds[sampleLineIds.Count - 1];

            if (!objidEnd.IsErased)
            {
                SampleLine sampleLineEnd = tr.GetObject(sampleLineIds[sampleLineIds.Count - 1], OpenMode.ForRead) as SampleLine;

                stkEnd = UnitConverter.FormatStation(tr, aln, sampleLineEnd.Station, format, order, maxStationNumber);
            }
        }

        string alnDetails = "";
        if (aln != null)
        {
            alnDetails = aln.Name;
        }

        string[] back = new string[] {
            sampleLineGroup.Name,
            stkStar,
            stkEnd,
            alnDetails,
            numberActive.ToString(),
            sampleLineGroup.Handle.ToString()
        };

        return new KeyValuePair<SampleLineGroup, string[]>(sampleLineGroup, back);

    }

    internal static Dictionary<SampleLine, string[]> CollectSampleLines(
        Transaction tr,
        ObjectId objId,
        string format,
        string unit)
    {
        Dictionary<SampleLine, string[]> returnValue = new Dictionary<SampleLine, string[]>();

        // The id must be a sample line group; anything else gives an empty dictionary.
        SampleLineGroup sll = tr.GetObject(objId, OpenMode.ForRead) as SampleLineGroup;

        if (sll == null) return returnValue;

        ObjectIdCollection sampleLineIds = sll.GetSampleLineIds();

        int idx = 0;
        foreach (ObjectId obj in sampleLineIds)
        {
            // idx is incremented before the erased check, so it is the 1-based position among all
            // ids. For ids [live, erased, live], the calls receive 1 and 3.
            idx += 1;

            if (obj.IsErased) continue;

            KeyValuePair<SampleLine, string[]> temp = BuildSampleLineRow(tr, obj, format, unit, idx);

            returnValue.Add(temp.Key, temp.Value);
        }

        return returnValue;
    }

    internal static KeyValuePair<SampleLine, string[]> BuildSampleLineRow(
        Transaction tr,
        ObjectId objId,
        string format,
        string unit,
        int number
        )
    {
        // The row has five columns: the sample line's own Number, its name, its station text, its
        // style name and its handle.
        SampleLine sl = tr.GetObject(objId, OpenMode.ForRead) as SampleLine;

        double sta = sl.Station;

        string SampleLineStyle = "";

        // With no style id, the style column stays an empty string.
        if (!sl.StyleId.IsNull)
        {
            Autodesk.Civil.DatabaseServices.Styles.SampleLineStyle sampleLineStyle
                = sl.StyleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.SampleLineStyle;

            SampleLineStyle = sampleLineStyle.Name;
        }

        int sampleNum = sl.Number;

        string number_0 = sampleNum.ToString();

        // The station is formatted with the invariant culture and the unit is appended directly.
        // For example, station 12.5 with format "0.00" and unit "m" gives "12.50m".
        string staValue = sta.ToString(format, CultureInfo.InvariantCulture) + unit;

        string[] back = new string[] {
            number_0,
            sl.Name,
            staValue,
            SampleLineStyle,
            sl.Handle.ToString()
        };

        return new KeyValuePair<SampleLine, string[]>(sl, back);

    }

    #endregion

    #region <------------ Crossing Quantity ------------>

    /// <summary>
    /// Maps each live sample line id in the group to the list that GetSectionPointGroups returns
    /// for it.
    /// </summary>
    internal static Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>>
        CollectGroupSampleLines(
        Transaction tr,
        ObjectId objId
        )
    {
        Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>> returnValue = new Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>>();

        SampleLineGroup sll = tr.GetObject(objId, OpenMode.ForRead) as SampleLineGroup;

        // A non-group id returns an empty dictionary.
        if (sll == null) return returnValue;

        ObjectIdCollection sampleLineIds = sll.GetSampleLineIds();

        foreach (ObjectId obj in sampleLineIds)
        {
            // Erased sample lines get no entry, so the dictionary can hold fewer keys than the
            // group has ids.
            if (obj.IsErased) continue;

            List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> r = GetSectionPointGroups(tr, obj);

            returnValue.Add(obj, r);

        }

        return returnValue;

    }
    #endregion
}
