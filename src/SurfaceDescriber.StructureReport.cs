/*
 * Turns pipe network parts into rows of report text and connects pipes to structures.
 * BuildStructureRecord opens one structure through the caller's Transaction and fills a
 * fixed-position string array of column values. It pairs that array with a second array from
 * GetRuleViolations and keys the pair by the structure. BuildNetworkPipeRecords does the same for
 * a network's pipes: it gets the pipe ids, filters them with FilterPipesAtStructure, and passes
 * each one to BuildPipeReport together with a lookup built once per network. Every object is read
 * through the caller's transaction, so that transaction must stay open while these methods run and
 * while the returned Structure and Pipe keys are used.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

#region "Handy Functions"
internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns the structure as the key, and as the value a pair of this structure's column array
    /// and the array from GetRuleViolations. Indices 0 to 47 are written, so rowCount must be at
    /// least 48 or the writes throw IndexOutOfRangeException. If the id does not open as a
    /// Structure, the key is null, every slot of the column array is null, and the second array is
    /// empty.
    /// </summary>
    private static KeyValuePair<Structure, KeyValuePair<string[], string[]>> BuildStructureRecord(Transaction tr, ObjectId StructureId, string DecS, string DecA, string DecE, string Spacer, int rowCount, int DecCoord, AngleFormat UnitOrientation, string DecAng, AngleDisplayMode DirectionOrientation, Dictionary<string, string> dctDescriptions, int maxRows)
    {
        string[] data = new string[rowCount];
        Structure s = tr.GetObject(StructureId, OpenMode.ForRead) as Structure;
        if (s != null)
        {
            // maxRows is passed straight through. The number of entries that come back is later
            // written to column 46.
            string[] data2 = GetRuleViolations(tr, s, DecA, DecE, Spacer, maxRows);
            string align = "", alignSta = "", alignOff = "";
            // Alignment columns stay empty when there is no reference alignment or any step
            // throws. If FormatStation throws after align is set, the name is kept but the station
            // and offset stay empty.
            try
            {
                if (s.RefAlignmentId.IsNull == false)
                {
                    Alignment al = tr.GetObject(s.RefAlignmentId, OpenMode.ForRead) as Alignment;
                    if (al != null)
                    {
                        align = s.RefAlignmentName;
                        alignSta = UnitConverter.FormatStation(tr, al, s.Station, DecS, Spacer, DecCoord);
                        alignOff = s.Offset.ToString(DecA, CultureInfo.InvariantCulture) + Spacer;
                    }
                }
            }
            catch { }

            string surf = "";
            try
            {
                if (s.RefSurfaceId.IsNull == false)
                {
                    // Filled only when a reference surface is set. A failing read leaves the
                    // column empty instead of aborting the row.
                    surf = s.SurfaceElevationAtInsertionPoint.ToString(DecE, CultureInfo.InvariantCulture) + Spacer;
                }
            }
            catch { }

            PartDataRecord pd = s.PartData;
            PartContextType[] conTypes = pd.GetSupportedContexts();
            string partdescription = "";
            // A PartDescription with no entry in dctDescriptions gives an empty description column
            // rather than an error.
            if (dctDescriptions.ContainsKey(s.PartDescription))
            {
                partdescription = dctDescriptions[s.PartDescription];
            }

            string SizeHW = "";
            // Null structures get no size name, so column 45 is empty for them.
            if (s.PartType != PartType.StructNull)
            {
                SizeHW = s.PartSizeName;
            }

            string boundingshape = "";
            // Each optional property below is read only when the part's supported contexts include
            // it. Otherwise its column stays as an empty string, so every row keeps the same
            // column positions.
            if (conTypes.Contains(PartContextType.StructBoundingShape))
            {
                // Bounding shape values not listed here leave the column empty.
                switch (s.BoundingShape)
                {
                    case BoundingShapeType.Box:
                        boundingshape = "Box";
                        break;
                    case BoundingShapeType.Cylinder:
                        boundingshape = "Cylinder";
                        break;
                    case BoundingShapeType.Sphere:
                        boundingshape = "Sphere";
                        break;
                    case BoundingShapeType.Undefined:
                        boundingshape = "Undefined";
                        break;
                }
            }

            string cover = "";
            if (conTypes.Contains(PartContextType.StructCover))
            {
                cover = s.Cover;
            }

            string grateSize = "";
            if (conTypes.Contains(PartContextType.StructGrate))
            {
                grateSize = s.Grate;
            }

            string Frame = "";
            if (conTypes.Contains(PartContextType.StructFrame))
            {
                Frame = s.Frame;
            }

            // Numbers are formatted with InvariantCulture so the decimal separator is always a
            // period, whatever the machine's locale. Spacer is appended after the number; for
            // example, 12.3456 with DecE "0.00" gives "12.35" followed by Spacer.
            string RimElev = s.RimElevation.ToString(DecE, CultureInfo.InvariantCulture) + Spacer;

            string RtSH = "";
            string Sumpelev = "";
            string Sumph = "";
            string csumpby = "";
            // Rim-to-sump height, sump elevation, sump depth and the control-by name are filled
            // together under this single context check. Only the three numbers get Spacer; the
            // name does not.
            if (conTypes.Contains(PartContextType.StructRimToSumpHeight))
            {
                RtSH = s.RimToSumpHeight.ToString(DecA, CultureInfo.InvariantCulture) + Spacer;
                Sumpelev = s.SumpElevation.ToString(DecE, CultureInfo.InvariantCulture) + Spacer;
                Sumph = s.SumpDepth.ToString(DecE, CultureInfo.InvariantCulture) + Spacer;
                csumpby = GetSumpTypeName(s.ControlSumpBy);
            }

            string hazenWilliams = "";
            if (conTypes.Contains(PartContextType.FlowAnalysisHazenWilliams))
            {
                // Values from part data fields are formatted by GetDataFieldValue with DecE.
                // Unlike the direct property columns, no Spacer is appended to them here.
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.FlowAnalysisHazenWilliams);
                hazenWilliams = GetDataFieldValue(tr, pdf, DecE);
            }
            string barrelDiameter = "";
            if (conTypes.Contains(PartContextType.StructBarrelDiameter))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructBarrelDiameter);
                barrelDiameter = GetDataFieldValue(tr, pdf, DecE);
            }
            string manningsN = "";
            if (conTypes.Contains(PartContextType.FlowAnalysisManningsN))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.FlowAnalysisManningsN);
                manningsN = GetDataFieldValue(tr, pdf, DecE);
            }
            string floorThickness = "";
            if (conTypes.Contains(PartContextType.StructFloorThickness))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructFloorThickness);
                floorThickness = GetDataFieldValue(tr, pdf, DecE);
            }
            string frameHeight = "";
            if (conTypes.Contains(PartContextType.StructFrameHeight))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructFrameHeight);
                frameHeight = GetDataFieldValue(tr, pdf, DecE);
            }
            string frameSize = "";
            // Frame diameter is preferred. Frame width is used only when the part has no diameter
            // context, so column 32 holds at most one of the two.
            if (conTypes.Contains(PartContextType.StructFrameDiameter))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructFrameDiameter);
                frameSize = GetDataFieldValue(tr, pdf, DecE);
            }
            else if (conTypes.Contains(PartContextType.StructFrameWidth))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructFrameWidth);
                frameSize = GetDataFieldValue(tr, pdf, DecE);
            }
            string innerDiameter = "";
            if (conTypes.Contains(PartContextType.StructInnerDiameter))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructInnerDiameter);
                innerDiameter = GetDataFieldValue(tr, pdf, DecE);
            }
            string barrelPipeClearance = "";
            if (conTypes.Contains(PartContextType.StructBarrelPipeClearance))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructBarrelPipeClearance);
                barrelPipeClearance = GetDataFieldValue(tr, pdf, DecE);
            }
            string slabThickness = "";
            if (conTypes.Contains(PartContextType.StructSlabThickness))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructSlabThickness);
                slabThickness = GetDataFieldValue(tr, pdf, DecE);
            }
            string wallthickness = "";
            if (conTypes.Contains(PartContextType.StructWallThickness))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructWallThickness);
                wallthickness = GetDataFieldValue(tr, pdf, DecE);
            }
            string innerWidth = "";
            if (conTypes.Contains(PartContextType.StructInnerWidth))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructInnerWidth);
                innerWidth = GetDataFieldValue(tr, pdf, DecE);
            }
            string bodySize = "";
            // Height takes precedence over length for the body size column. The same pattern picks
            // diameter over width for the outer size column below.
            if (conTypes.Contains(PartContextType.StructHeight))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructHeight);
                bodySize = GetDataFieldValue(tr, pdf, DecE);
            }
            else if (conTypes.Contains(PartContextType.StructLength))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructLength);
                bodySize = GetDataFieldValue(tr, pdf, DecE);
            }
            string outerSize = "";
            if (conTypes.Contains(PartContextType.StructDiameter))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructDiameter);
                outerSize = GetDataFieldValue(tr, pdf, DecE);
            }
            else if (conTypes.Contains(PartContextType.StructWidth))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructWidth);
                outerSize = GetDataFieldValue(tr, pdf, DecE);
            }
            string coneHeight = "";
            if (conTypes.Contains(PartContextType.StructConeHeight))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructConeHeight);
                coneHeight = GetDataFieldValue(tr, pdf, DecE);
            }
            string vertPipeClearance = "";
            if (conTypes.Contains(PartContextType.StructVertPipeClearance))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructVertPipeClearance);
                vertPipeClearance = GetDataFieldValue(tr, pdf, DecE);
            }
            string innerLength = "";
            if (conTypes.Contains(PartContextType.StructInnerLength))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructInnerLength);
                innerLength = GetDataFieldValue(tr, pdf, DecE);
            }
            string barrelHeight = "";
            if (conTypes.Contains(PartContextType.StructBarrelHeight))
            {
                PartDataField pdf = pd.GetDataFieldBy(PartContextType.StructBarrelHeight);
                barrelHeight = GetDataFieldValue(tr, pdf, DecE);
            }

            string partType = "";
            // Part types not named here fall to "Unknown Structure", so column 1 is never empty
            // for an opened structure.
            switch (s.PartType)
            {
                case PartType.StructEquipment:
                    partType = "Equipment Structure";
                    break;
                case PartType.StructGeneral:
                    partType = "General Structure";
                    break;
                case PartType.StructInletOutlet:
                    partType = "Inlet/Outlet Structure";
                    break;
                case PartType.StructJunction:
                    partType = "Junction Structure";
                    break;
                case PartType.StructNull:
                    partType = "Null Structure";
                    break;
                case PartType.Undefined:
                    partType = "Undefined Structure";
                    break;
                default:
                    partType = "Unknown Structure";
                    break;
            }

            // In degrees-minutes-seconds mode the rotation is converted to a direction value and then to
            // text. Otherwise the converted number is printed with the angle format.
            string strDir = "";
            // Both branches pass the raw rotation through ConvertAngle with UnitOrientation. They
            // differ only in how the converted value becomes text.
            if (DirectionOrientation == AngleDisplayMode.DegreesMinutesSeconds)
            {
                strDir = UnitConverter.FormatAngle(UnitConverter.ConvertAngle(s.Rotation, UnitOrientation), DecAng);
            }
            else
            {
                double rotation = UnitConverter.ConvertAngle(s.Rotation, UnitOrientation);
                strDir = rotation.ToString(DecAng, CultureInfo.InvariantCulture);
            }

            // Column order is positional and must match whatever reads these rows. Changing an
            // index shifts every consumer's column.
            data[0] = s.Name.ToString();
            data[1] = partType;
            data[2] = s.PartSubType;
            data[3] = boundingshape;
            data[4] = s.StyleName;
            data[5] = s.ConnectedPipesCount.ToString();
            data[6] = s.Easting.ToString(DecA, CultureInfo.InvariantCulture) + Spacer;
            data[7] = s.Northing.ToString(DecA, CultureInfo.InvariantCulture) + Spacer;
            data[8] = RimElev;
            data[9] = s.SurfaceAdjustmentValue.ToString(DecE, CultureInfo.InvariantCulture) + Spacer;
            // Yes or No flag for automatic rim surface adjustment.
            data[10] = s.AutomaticRimSurfaceAdjustment == true ? "Yes" : "No";
            data[11] = surf;
            data[12] = s.RefSurfaceName;
            data[13] = align;
            data[14] = alignSta;
            data[15] = alignOff;
            data[16] = s.RuleSetStyleName;
            data[17] = s.OverrideRuleSet == true ? "Yes" : "No";
            data[18] = s.Material;
            data[19] = bodySize;
            data[20] = wallthickness;
            data[21] = innerDiameter;
            data[22] = barrelDiameter;
            data[23] = RtSH;
            data[24] = csumpby;
            data[25] = Sumph;
            data[26] = Sumpelev;
            data[27] = hazenWilliams;
            data[28] = manningsN;
            data[29] = barrelPipeClearance;
            data[30] = slabThickness;
            data[31] = Frame;
            data[32] = frameSize;
            data[33] = floorThickness;
            data[34] = frameHeight;
            data[35] = cover;
            data[36] = grateSize;
            data[37] = strDir;
            data[38] = innerWidth;
            data[39] = outerSize;
            data[40] = coneHeight;
            data[41] = vertPipeClearance;
            data[42] = innerLength;
            data[43] = barrelHeight;
            data[44] = partdescription;
            data[45] = SizeHW;
            // Column 46 holds the count of rule-violation entries returned in the paired second
            // array.
            data[46] = data2.Length.ToString();
            // The handle text is the last column.
            data[47] = s.Handle.ToString();
            return new KeyValuePair<Structure, KeyValuePair<string[], string[]>>(s, new KeyValuePair<string[], string[]>(data, data2));
        }
        return new KeyValuePair<Structure, KeyValuePair<string[], string[]>>(s, new KeyValuePair<string[], string[]>(data, new string[0]));
    }

    /// <summary>
    /// Returns false only when the structure id is null or erased. Otherwise it returns true even
    /// if ConnectToStructure throws, because the exception is swallowed, so true means only that
    /// the id passed these checks. The add flag is forwarded unchanged to ConnectToStructure.
    /// </summary>
    internal static bool ConnectPipeToStructure(Transaction tr, ConnectorPositionType pos, Pipe pipe, ObjectId structureId, bool add)
    {
        // An erased id is checked separately because it is not null but still cannot be connected
        // to.
        if (structureId.IsNull == true)
        {
            return false;
        }
        if (structureId.IsErased == true)
        {
            return false;
        }
        try
        {
            pipe.ConnectToStructure(pos, structureId, add);
        }
        catch { }
        return true;
    }

    /// <summary>
    /// Returns an empty dictionary when the id does not open as a Network. Each pipe's entry is its
    /// column array paired with the second array that BuildPipeReport returns.
    /// </summary>
    internal static Dictionary<Pipe, KeyValuePair<string[], string[]>> BuildNetworkPipeRecords(Transaction tr, ObjectId NetworkId, ObjectId ManhFilter, string DecS, string DecA, string DecE, string DecP, string Spacer, int rowCount, int DecCoord, AngleFormat UnitOrientation, string DecAng, AngleDisplayMode DirectionOrientation)
    {
        Dictionary<string, string> dictSN = new Dictionary<string, string>();
        Dictionary<Pipe, KeyValuePair<string[], string[]>> dctPipe = new Dictionary<Pipe, KeyValuePair<string[], string[]>>();
        Network n = tr.GetObject(NetworkId, OpenMode.ForRead) as Network;
        if (n != null)
        {
            ObjectIdCollection pipeObjs = n.GetPipeIds();
            // The full pipe id list is replaced by the filtered one, so only ids that survive
            // FilterPipesAtStructure with ManhFilter are reported.
            pipeObjs = FilterPipesAtStructure(tr, pipeObjs, ManhFilter);
            // Built once per network and shared by every BuildPipeReport call, instead of being
            // rebuilt for each pipe.
            dictSN = MapPartSizesToFamilies(tr, n);

            foreach (ObjectId o in pipeObjs)
            {
                // Null ids in the filtered collection are skipped rather than passed to
                // BuildPipeReport.
                if (o == ObjectId.Null) { continue; }
                KeyValuePair<Pipe, KeyValuePair<string[], string[]>> kvp = BuildPipeReport(tr, o, DecS, DecA, DecE, DecP, Spacer, rowCount, DecCoord, UnitOrientation, DecAng, DirectionOrientation, dictSN);
                // Dictionary.Add throws ArgumentException if the same Pipe key comes back for two
                // ids, which would stop the whole network from being reported.
                dctPipe.Add(kvp.Key, kvp.Value);
            }
        }

        return dctPipe;
    }
}
#endregion
