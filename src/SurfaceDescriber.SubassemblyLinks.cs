/*
 * Reads and writes Civil 3D subassembly data for the describer. One method sets a single typed
 * parameter on a subassembly inside a locked, committed transaction. Another works out whether all
 * sided subassemblies in an assembly group lie on one side. Two methods turn link and point
 * coordinates into 2D points, shifted by the subassembly's offset to its parent assembly plus a
 * caller-given assembly offset. The rest read code set style names and per-item style details. The
 * side and coordinate helpers work inside the caller's transaction, while the setter and style
 * readers start their own on the active document.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using Civil = Autodesk.Civil.ApplicationServices;
using mgd = Autodesk.AutoCAD.ApplicationServices.Core;

internal sealed partial class SurfaceDescriber
{

    /// <summary>
    /// paramType picks which value argument is applied: 0 uses sValue, 1 lValue, 2 dValue, 3
    /// bValue; any other value changes nothing but still reaches the commit. paramIndex indexes the
    /// matching parameter collection directly.
    /// </summary>
    internal static void SetSubassemblyParameter(ObjectId objId, ushort paramType, ushort paramIndex, string sValue, long lValue, double dValue, bool bValue, AngleFormat unit)
    {
        Document acdDoc = mgd.Application.DocumentManager.MdiActiveDocument;
        // The lock is held across opening the subassembly for write and committing, and released
        // only after the transaction is disposed.
        using (DocumentLock dLock = acdDoc.LockDocument())
        {
            using (Transaction acTrans = acdDoc.Database.TransactionManager.StartTransaction())
            {
                Subassembly SA_CSA = acTrans.GetObject(objId, OpenMode.ForWrite) as Subassembly;
                if (SA_CSA == null)
                {
                    // Returning here skips the commit, so the disposed transaction leaves the
                    // drawing unchanged when the id is not a subassembly.
                    return;
                }
                if (paramType == 0)
                {
                    SA_CSA.ParamsString[paramIndex].Value = sValue;
                }
                if (paramType == 1)
                {
                    // The long argument is narrowed to int by a cast before it is stored.
                    SA_CSA.ParamsLong[paramIndex].Value = (int)lValue;
                }
                if (paramType == 2)
                {
                    ParamDouble param = SA_CSA.ParamsDouble[paramIndex];
                    // Only angle-typed doubles are converted from the display unit given in unit;
                    // lengths, slopes and other kinds are stored exactly as passed.
                    switch (param.TypeInfo)
                    {
                        case TypeInfoDouble.Angle:
                            param.Value = UnitConverter.FromDisplayAngle(dValue, unit);
                            break;
                        default:
                            param.Value = dValue;
                            break;
                    }
                }
                if (paramType == 3)
                {
                    SA_CSA.ParamsBool[paramIndex].Value = bValue;
                }
                // Reached for every paramType once a subassembly was found, so a single parameter
                // write is saved per call.
                acTrans.Commit();
            }
        }
    }
    /// <summary>
    /// Returns -1 when every sided subassembly in the group is on the left and 1 when every one is
    /// on the right. It returns 0 when none has a side, when sides disagree, or when any id is null
    /// or not a subassembly. Example: Left, unsided, Left gives -1; Left then Right gives 0 as soon
    /// as the Right one is read.
    /// </summary>
    internal static int FindSideSubassemblyIndex(Transaction acTrans, AssemblyGroup aGroup)
    {
        const int NO_SPECIFIC_SIDE = 0;
        const int LEFT_SIDE = -1;
        const int RIGHT_SIDE = 1;

        ObjectIdCollection sasIds = aGroup.GetSubassemblyIds();

        int retVal = NO_SPECIFIC_SIDE;
        // actSide counts sided subassemblies seen so far, so the value 1 marks the first one,
        // which alone sets retVal.
        int actSide = NO_SPECIFIC_SIDE;
        foreach (ObjectId id in sasIds)
        {
            if (id == ObjectId.Null)
            {
                return NO_SPECIFIC_SIDE;
            }
            Subassembly sas = acTrans.GetObject(id, OpenMode.ForWrite) as Subassembly;
            if (sas is null)
            {
                return NO_SPECIFIC_SIDE;
            }
            // If subassembly is on the sids, 
            if (sas.HasSide)
            {
                actSide++;
                // If the first sided subassembly is neither Left nor Right, retVal stays 0 and
                // later subassemblies are not compared against it.
                if (actSide == 1)
                {
                    // First sub sets the mark
                    if (sas.Side == SubassemblySideType.Left)
                    {
                        retVal = LEFT_SIDE;
                    }
                    else
                    {
                        if (sas.Side == SubassemblySideType.Right)
                        {
                            retVal = RIGHT_SIDE;
                        }

                    }
                }
                else
                {
                    //This checls whether all are on the same side.
                    if (retVal != NO_SPECIFIC_SIDE)
                    {
                        if (retVal == LEFT_SIDE)
                        {
                            if (sas.Side == SubassemblySideType.Right)
                            {
                                // Returns the same value as NO_SPECIFIC_SIDE, written as a
                                // literal.
                                return 0;
                            }
                        }
                        if (retVal == RIGHT_SIDE)
                        {
                            if (sas.Side == SubassemblySideType.Left)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }
        return retVal;
    }
    private static string ResolveResourceString(Transaction acTrans, Subassembly subASSM, string filePathName)
    {
        // An empty path is passed back unchanged; any other text is resolved by the subassembly's
        // GetResourceString.
        return (filePathName != "") ? subASSM.GetResourceString(filePathName) : filePathName;
    }
    /// <summary>
    /// Each link becomes one point collection, in the link's own point order. Each point is the
    /// link point's offset and elevation plus OffsetToParentAssembly plus assemblyOffset. Example:
    /// offset 2.0, elevation -0.5, parent offset (10, 0), assemblyOffset (100, 50) gives (112,
    /// 49.5).
    /// </summary>
    internal static Point2dCollection[] GetLinkPointGroups(Transaction acTrans, ObjectId SASid, Vector2d assemblyOffset)
    {
        List<Point2dCollection> pntColls = new List<Point2dCollection>();
        Subassembly SAS = acTrans.GetObject(SASid, OpenMode.ForWrite) as Subassembly;
        // An id that is not a subassembly yields an empty array rather than null.
        if (!(SAS is null))
        {
            foreach (Link link in SAS.Links)
            {
                Point2dCollection pntColl = new Point2dCollection();
                foreach (Point p in link.Points)
                {
                    double x = p.Offset + SAS.OffsetToParentAssembly.X + assemblyOffset.X;
                    double y = p.Elevation + SAS.OffsetToParentAssembly.Y + assemblyOffset.Y;
                    Point2d pnt = new Point2d(x, y);
                    pntColl.Add(pnt);
                }
                // Links with fewer than two points cannot form a segment and are dropped, so the
                // array may be shorter than the link count.
                if (pntColl.Count > 1)
                {
                    pntColls.Add(pntColl);
                }
            }
        }
        return pntColls.ToArray();
    }
    /// <summary>
    /// Applies the same shift as GetLinkPointGroups to all of the subassembly's points as one flat
    /// collection, with no per-link grouping or minimum count.
    /// </summary>
    internal static Point2dCollection GetPointPositions(Transaction acTrans, ObjectId SASid, Vector2d assemblyOffset)
    {
        Point2dCollection pntColl = new Point2dCollection();
        Subassembly SAS = acTrans.GetObject(SASid, OpenMode.ForWrite) as Subassembly;
        if (!(SAS is null))
        {
            foreach (Point p in SAS.Points)
            {
                double x = p.Offset + SAS.OffsetToParentAssembly.X + assemblyOffset.X;
                double y = p.Elevation + SAS.OffsetToParentAssembly.Y + assemblyOffset.Y;
                Point2d pnt = new Point2d(x, y);
                pntColl.Add(pnt);
            }
        }
        return pntColl;
    }
    /// <summary>
    /// Gives the style's name, or an empty string when the id is not among the document's code set
    /// styles or does not open as a CodeSetStyle. The transaction only reads and is never
    /// committed.
    /// </summary>
    internal static string GetCodeSetStyleName(ObjectId styleId)
    {
        string cssName = "";
        Civil.CivilDocument civilDoc = Civil.CivilApplication.ActiveDocument;
        using (Transaction acTrans = mgd.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            if (civilDoc.Styles.CodeSetStyles.Contains(styleId))
            {
                CodeSetStyle cs = acTrans.GetObject(styleId, OpenMode.ForRead) as CodeSetStyle;
                if (!(cs is null))
                {
                    cssName = cs.Name;
                }
            }
        }
        return cssName;
    }
    /// <summary>
    /// Keys are 0-based positions in the style's item order. Each value has eight slots: code,
    /// description, code style, label style, render material, area fill, feature line style, and a
    /// last slot left empty. Slots 4 and 5 are filled only for shapes, slot 6 only for links, the
    /// rest empty. Other Style values give an empty dictionary.
    /// </summary>
    internal static Dictionary<int, string[]> GetSubentityStyleCodes(ObjectId csId, SubassemblySubentityStyleType Style)
    {
        Dictionary<int, string[]> itemDetails = new Dictionary<int, string[]>();
        Civil.CivilDocument civilDoc = Civil.CivilApplication.ActiveDocument;
        // The style is opened for write to set its subentity type, which needs the document lock
        // from this modeless window; the transaction is not committed, so the style is unchanged.
        using (DocumentLock dLock = mgd.Application.DocumentManager.MdiActiveDocument.LockDocument())
        using (Transaction acTrans = mgd.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            if (civilDoc.Styles.CodeSetStyles.Contains(csId))
            {
                CodeSetStyle cs = acTrans.GetObject(csId, OpenMode.ForWrite) as CodeSetStyle;
                if (!(cs is null))
                {
                    // The type is set before the loops, which then read the style's items under
                    // that type.
                    cs.SubentityStyleType = Style;
                    // Starting at -1 lets the increment at the top of each loop give the first
                    // item key 0.
                    int idx = -1;
                    if (Style == SubassemblySubentityStyleType.ShapeType)
                    {
                        foreach (CodeSetStyleItem item in cs)
                        {
                            idx++;
                            string[] vals = new string[8];
                            vals[0] = item.Code;
                            vals[1] = item.Description;
                            vals[2] = item.CodeStyleName;
                            vals[3] = item.LabelStyleName;
                            vals[4] = item.RenderMaterialStyleName;
                            vals[5] = item.MaterialAreaFillStyleName;
                            vals[6] = "";
                            vals[7] = "";
                            itemDetails.Add(idx, vals);
                        }
                    }
                    if (Style == SubassemblySubentityStyleType.LinkType)
                    {
                        foreach (CodeSetStyleItem item in cs)
                        {
                            idx++;
                            string[] vals = new string[8];
                            vals[0] = item.Code;
                            vals[1] = item.Description;
                            vals[2] = item.CodeStyleName;
                            vals[3] = item.LabelStyleName;
                            vals[4] = "";
                            vals[5] = "";
                            vals[6] = item.FeatureLineStyleName;
                            vals[7] = "";
                            itemDetails.Add(idx, vals);
                        }
                    }
                    if (Style == SubassemblySubentityStyleType.PointType)
                    {
                        foreach (CodeSetStyleItem item in cs)
                        {
                            idx++;
                            string[] vals = new string[8];
                            vals[0] = item.Code;
                            vals[1] = item.Description;
                            vals[2] = item.CodeStyleName;
                            vals[3] = item.LabelStyleName;
                            vals[4] = "";
                            vals[5] = "";
                            vals[6] = "";
                            vals[7] = "";
                            itemDetails.Add(idx, vals);
                        }
                    }
                    // If we didn't find a items in the code style set, Dictionary may appear hollow.
                }
            }
        }
        // Returned empty when the style id is not in the document or does not open as a
        // CodeSetStyle.
        return itemDetails;
    }
}
