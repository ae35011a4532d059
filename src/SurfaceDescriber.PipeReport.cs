/*
 * Builds a text report for one Civil 3D pipe network part, opened read-only in the caller's
 * transaction. It collects the connected structure names, part data fields, shape, material,
 * bearings, alignment stations and offsets, rule set and arc geometry. Numbers are formatted with
 * the caller's format strings and the invariant culture, and most length values get the unit
 * string appended. Each value goes into a fixed slot, 0 to 56, of a string array, and the method
 * returns the pipe paired with that array and its rule violation messages. Two helpers turn the
 * flow direction enums into labels.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;

internal sealed partial class SurfaceDescriber
{
#region 個体データ_Civil3D標準機能

    #region 構造物データ
    #region 暗渠データ
    /// <summary>
    /// 暗渠個体データの取得
    /// </summary>
    private static KeyValuePair<Pipe, KeyValuePair<string[], string[]>> BuildPipeReport(
        Transaction tr, ObjectId objidCulvert,
        string stationFormat, string lengthFormat, string linearFormat, string slopeFormat,
        string unit, int propertyCount, int lenUnit,
        AngleFormat angleFormat,
        string bearingUnit,
        AngleDisplayMode angleDisplayMode,
        Dictionary<string, string> dicMaterial)
    {
        // The array is allocated before the type check so that even the early return hands back an
        // array of the requested length; in that case every slot is null.
        string[] properties = new string[propertyCount];
        Pipe culvert = tr.GetObject(objidCulvert, OpenMode.ForRead) as Pipe;
        // When the id does not open as a Pipe, the key of the result is null and the violations
        // array is empty, so callers must check the key before using it.
        if (culvert == null) return new KeyValuePair<Pipe, KeyValuePair<string[], string[]>>(
            culvert, new KeyValuePair<string[], string[]>(properties, (new string[0])));

        // Violations are gathered up front because their count fills slot 55 and the array itself
        // is returned as the second value of the result.
        string[] ruleViolations = GetPipeRuleViolations(tr, culvert,
            lengthFormat, linearFormat, slopeFormat, unit);

        // 始点終点のノード名
        string startNodeName = "";
        // A pipe need not be connected at either end; an unset id or a non-Structure object leaves
        // the node name as an empty string.
        if (culvert.StartStructureId != ObjectId.Null)
        {
            Structure startStructure =
                tr.GetObject(culvert.StartStructureId, OpenMode.ForRead) as Structure;
            if (startStructure != null)
                startNodeName = startStructure.Name.ToString();
        }
        string endNodeName = "";
        if (culvert.EndStructureId != ObjectId.Null)
        {
            Structure endStructure =
                tr.GetObject(culvert.EndStructureId, OpenMode.ForRead) as Structure;
            if (endStructure != null)
                endNodeName = endStructure.Name.ToString();
        }
        // The supported contexts decide which part data fields can be read below; a field whose
        // context is absent keeps its empty string rather than raising an error.
        PartDataRecord partDataRecord = culvert.PartData;
        PartContextType[] partContextType = partDataRecord.GetSupportedContexts();

        string materialWallThickness = "";
        // The dictionary is keyed by part description, and a missing key leaves slot 53 empty. A
        // null dictionary or a null description makes this lookup throw.
        if (dicMaterial.ContainsKey(culvert.PartDescription))
            materialWallThickness = dicMaterial[culvert.PartDescription];
        string partSizeName = culvert.PartSizeName;

        // 上流下流の縦断グレード（パーセント表記）
        string gradeAtStart = "";
        string gradeAtEnd = "";
        // The start grade prefers the SlopeStart field and falls back to SlopePercent. The end
        // grade has no fallback. Both are formatted with linearFormat, not slopeFormat.
        if (partContextType.Contains(PartContextType.SlopeStart))
        {
            PartDataField partDataField = partDataRecord.GetDataFieldBy(PartContextType.SlopeStart);
            gradeAtStart = GetDataFieldValue(tr, partDataField, linearFormat);
        }
        else if (partContextType.Contains(PartContextType.SlopePercent))
        {
            PartDataField partDataField = partDataRecord.GetDataFieldBy(PartContextType.SlopePercent);
            gradeAtStart = GetDataFieldValue(tr, partDataField, linearFormat);
        }
        if (partContextType.Contains(PartContextType.SlopeEnd))
        {
            PartDataField partDataField = partDataRecord.GetDataFieldBy(PartContextType.SlopeEnd);
            gradeAtEnd = GetDataFieldValue(tr, partDataField, linearFormat);
        }
        // 上流断面
        string areaStart = "";
        // The cross-section area at the start is read only when the part exposes that context;
        // there is no matching end-area value.
        if (partContextType.Contains(PartContextType.CrossSectionAreaStart))
        {
            PartDataField partDataField = partDataRecord.GetDataFieldBy(PartContextType.CrossSectionAreaStart);
            areaStart = GetDataFieldValue(tr, partDataField, linearFormat);
        }
        
        // 断面形状
        string shape = "";
        if (partContextType.Contains(PartContextType.CrossSectionalShape))
        {
            // The numbers in the case comments are the enum values. Any value outside the listed
            // cases becomes "Unknown", and a part without the shape context leaves slot 2 empty.
            switch (culvert.CrossSectionalShape)
            {
                case SweptShapeType.Arch: // 7
                    {
                        shape = "Arched"; break;
                    }
                case SweptShapeType.Circular: // 2
                    {
                        shape = "Circular"; break;
                    }
                case SweptShapeType.Custom: // 1
                    {
                        shape = "Custom Shape"; break;
                    }
                case SweptShapeType.Egg: // 5
                    {
                        shape = "Egg Shaped"; break;
                    }
                case SweptShapeType.Elliptical1: // 4
                    {
                        shape = "Elliptical"; break;
                    }
                case SweptShapeType.Elliptical2: // 6
                    {
                        shape = "Horizontal Elliptical"; break;
                    }
                case SweptShapeType.Rectangular: // 3
                    {
                        shape = "Rectangular"; break;
                    }
                case SweptShapeType.Undefined: // 0
                    {
                        shape = "Undefined"; break;
                    }
                default:
                    {
                        shape = "Unknown"; break;
                    }
            }
        }
        // 材料
        string material = "";
        if (partContextType.Contains(PartContextType.Material))
        {
            // Material is reported only when the part exposes that context, even though the
            // property is read straight from the pipe.
            material = culvert.Material;
        }
        // Half the inner height is subtracted from and added to each end's Z to give slots 9 to 11
        // and 15 to 17. For example, Z = 10.0 with InnerHeight 0.6 gives 9.7, 10.0 and 10.3.
        double innerRadius = culvert.InnerHeight * 0.5;
        // 半径
        string radiusOfArc = "";
        // A zero radius leaves slot 5 blank; the same test below decides whether chord length and
        // arc center are filled.
        if (culvert.Radius != 0)
        {
            radiusOfArc = culvert.Radius.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        }
        // 方位角
        string bearingStart = "";
        // Display mode 0 passes bearingUnit to FormatAngle. Any other mode uses bearingUnit as a
        // numeric format string on the converted angle.
        if (angleDisplayMode == 0)
        {
            bearingStart = UnitConverter.FormatAngle(
                UnitConverter.ConvertAngle(culvert.Bearing, angleFormat), bearingUnit);
        }
        else
            bearingStart = (UnitConverter.ConvertAngle(culvert.Bearing, angleFormat)
                ).ToString(bearingUnit, CultureInfo.InvariantCulture);
        // The end bearing copies the start bearing unless the sub-entity type's integer value is
        // 258. Only then is it taken from the 2D curve's end angle, using the same two display
        // branches.
        string bearingEnd = bearingStart;
        if ((int)culvert.SubEntityType == 258)
        {
            if (angleDisplayMode == 0)
                bearingEnd = UnitConverter.FormatAngle(
                    UnitConverter.ConvertAngle(culvert.Curve2d.EndAngle, angleFormat), bearingUnit);
            else
                bearingEnd = (UnitConverter.ConvertAngle(culvert.Curve2d.EndAngle, angleFormat)
                    ).ToString(bearingUnit, CultureInfo.InvariantCulture);
        }
        string refAlignmentName = "";
        string refAlignmentStartStation = "";
        string refAlignmentStartOffset = "";
        string refAlignmentEndStation = "";
        string refAlignmentEndOffset = "";
        // Any exception in this block is swallowed. Fields set before it keep their values and the
        // rest stay empty: if formatting the end station throws, the name, start station and start
        // offset are still reported.
        try
        {
            var alignId = culvert.RefAlignmentId;
            if (!alignId.IsNull)
            {
                Alignment align =
                    tr.GetObject(culvert.RefAlignmentId, OpenMode.ForRead) as Alignment;
                if (align != null)
                {
                    refAlignmentName = culvert.RefAlignmentName;
                    // Stations go through FormatStation with the alignment and lenUnit. Offsets
                    // are formatted directly with lengthFormat plus the unit.
                    refAlignmentStartStation = UnitConverter.FormatStation(tr, align, culvert.StartStation,
                        stationFormat, unit, lenUnit);
                    refAlignmentStartOffset = culvert.StartOffset.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
                    refAlignmentEndStation = UnitConverter.FormatStation(tr, align, culvert.EndStation,
                        stationFormat, unit, lenUnit);
                    refAlignmentEndOffset = culvert.EndOffset.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
                }
            }
        }
        catch { }
        // フローの向き
        string flowDirectionValue = FlowDirectionText(culvert.FlowDirection);
        // フローの方向の方法
        string flowDirectionMethodValue = FlowDirectionMethodText(culvert.FlowDirectionMethod);

        // パーツタイプ
        string partType = "";
        // The numbers in the case comments are the enum values. Unlisted part types become
        // "Unknown".
        switch (culvert.PartType)
        {
            case PartType.Channel: // 11
                {
                    partType = "Channel"; break;
                }
            case PartType.Conduit: // 13
                {
                    partType = "Conduit"; break;                        
                }
            case PartType.Pipe: // 10
                {
                    partType = "Pipe"; break;
                }
            case PartType.Wire: // 12
                {
                    partType = "Wire"; break;
                }
            case PartType.Undefined: // 0
                {
                    partType = "Undefined"; break;
                }
            default:
                {
                    partType = "Unknown"; break;
                }
        }
        // ルールセット
        string codeSet = "";
        ObjectId ruleSetStyleId = culvert.RuleSetStyleId;
        // This lookup opens the style through ObjectId.GetObject rather than the passed
        // transaction, and it sits outside the try block. An exception here, including a null cast
        // result whose Name is read, propagates to the caller.
        if (!ruleSetStyleId.IsNull)
        {
            Autodesk.Civil.DatabaseServices.Styles.PipeRuleSetStyle
                ruleStyle = ruleSetStyleId.GetObject(OpenMode.ForRead)
                as Autodesk.Civil.DatabaseServices.Styles.PipeRuleSetStyle;
            codeSet = ruleStyle.Name;
        }
        
        string trueLengthToFillet;
        string arcCenterX;
        string arcCenterY;
        // For an arc, slot 43 holds the straight planar distance between the end points, not the
        // arc length. For example, start (0,0) and end (3,4) give 5.
        if (culvert.Radius != 0)
        {
            double cordLength = Math.Sqrt(
                Math.Pow(culvert.EndPoint.X - culvert.StartPoint.X, 2.0) +
                Math.Pow(culvert.EndPoint.Y - culvert.StartPoint.Y, 2.0));
            trueLengthToFillet = (cordLength).ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
            // The center is read by casting the 2D curve to a circular arc. This runs only in the
            // nonzero-radius branch, where the curve is expected to be an arc.
            CircularArc2d arc = culvert.Curve2d as CircularArc2d;
            Point2d centerPoint = arc.Center;
            arcCenterX = centerPoint.X.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
            arcCenterY = centerPoint.Y.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        }
        else
        {
            // Straight pipes leave the chord and center slots as empty strings, not null, so every
            // slot in the array is filled.
            trueLengthToFillet = "";
            arcCenterX = "";
            arcCenterY = "";
        }
        // Values go in by fixed index 0 to 56, so a propertyCount below 57 throws
        // IndexOutOfRangeException here, and any slots beyond 56 stay null.
        properties[0] = culvert.Name;
        properties[1] = partType;
        properties[2] = shape;
        properties[3] = culvert.StyleName;
        // The sub-entity type is written with the enum's ToString, unlike the shape and part type,
        // which use the labels mapped above.
        properties[4] = culvert.SubEntityType.ToString();
        properties[5] = radiusOfArc;
        properties[6] = startNodeName;
        // Plan coordinates use lengthFormat, while the elevations in slots 9 to 11 and 15 to 17
        // use linearFormat. All of them get the unit suffix.
        properties[7] = culvert.StartPoint.X.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[8] = culvert.StartPoint.Y.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[9] = (culvert.StartPoint.Z - innerRadius).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[10] = (culvert.StartPoint.Z).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[11] = (culvert.StartPoint.Z + innerRadius).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[12] = endNodeName;
        properties[13] = culvert.EndPoint.X.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[14] = culvert.EndPoint.Y.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[15] = (culvert.EndPoint.Z - innerRadius).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[16] = (culvert.EndPoint.Z).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[17] = (culvert.EndPoint.Z + innerRadius).ToString(linearFormat, CultureInfo.InvariantCulture) + unit;
        properties[18] = codeSet;
        properties[19] = culvert.OverrideRuleSet ? "Yes" : "No";
        properties[20] = material;
        properties[21] = gradeAtStart;
        properties[22] = gradeAtEnd;
        properties[23] = areaStart;
        properties[24] = refAlignmentName;
        properties[25] = refAlignmentStartStation;
        properties[26] = refAlignmentEndStation;
        properties[27] = refAlignmentStartOffset;
        properties[28] = refAlignmentEndOffset;
        properties[29] = culvert.RefSurfaceName;
        properties[30] = culvert.MinimumCover.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[31] = culvert.MaximumCover.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[32] = culvert.CoverOfStartPoint.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[33] = culvert.CoverOfEndpoint.ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        // Slope uses slopeFormat and, unlike the length values, has no unit appended.
        properties[34] = culvert.Slope.ToString(slopeFormat, CultureInfo.InvariantCulture);
        properties[35] = (culvert.Length2DCenterToCenter).ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[36] = (culvert.Length3DCenterToCenter).ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[37] = (culvert.Length2DToInsideEdge).ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[38] = (culvert.Length3DToInsideEdge).ToString(lengthFormat, CultureInfo.InvariantCulture) + unit;
        properties[39] = bearingStart;
        properties[40] = bearingEnd;
        properties[41] = flowDirectionValue;
        properties[42] = flowDirectionMethodValue;
        properties[43] = trueLengthToFillet;
        properties[44] = arcCenterX;
        properties[45] = arcCenterY;
        // The hydraulic and energy grade lines, flow rate and junction loss all reuse lengthFormat
        // and get no unit suffix.
        properties[46] = culvert.HydraulicGradeLineUp.ToString(lengthFormat, CultureInfo.InvariantCulture);
        properties[47] = culvert.HydraulicGradeLineDown.ToString(lengthFormat, CultureInfo.InvariantCulture);
        properties[48] = culvert.EnergyGradeLineUp.ToString(lengthFormat, CultureInfo.InvariantCulture);
        properties[49] = culvert.EnergyGradeLineDown.ToString(lengthFormat, CultureInfo.InvariantCulture);
        properties[50] = culvert.FlowRate.ToString(lengthFormat, CultureInfo.InvariantCulture);
        properties[51] = culvert.JunctionLoss.ToString(lengthFormat, CultureInfo.InvariantCulture);
        // ReturnPeriod uses the parameterless ToString, so it is the one number here formatted
        // with the current culture.
        properties[52] = culvert.ReturnPeriod.ToString();
        properties[53] = materialWallThickness;
        properties[54] = partSizeName;
        // Slot 55 holds only the number of violations; the messages themselves travel in the
        // second value of the result.
        properties[55] = ruleViolations.Length.ToString();
        properties[56] = culvert.Handle.ToString();

        // The pipe is returned with the strings so callers can keep working with the opened
        // object; it stays valid only while the caller's transaction is open.
        return new KeyValuePair<Pipe, KeyValuePair<string[], string[]>>(
            culvert, new KeyValuePair<string[], string[]>(properties, ruleViolations));
    }
    #endregion
    #endregion

    #endregion

    #region 便利関数
    /// <summary>
    /// Maps the flow direction method to a display label; the numbers in the case comments are the
    /// enum values, and any unlisted value becomes "Unknown".
    /// </summary>
    internal static string FlowDirectionMethodText(Autodesk.Civil.DatabaseServices.FlowDirectionMethodType flowDirectionMethod)
    {
        string returnString = "";
        switch (flowDirectionMethod)
        {
            case Autodesk.Civil.DatabaseServices.FlowDirectionMethodType.Bidirectional: // 0
                {
                    returnString = "Bi-directional"; break;
                }
            case Autodesk.Civil.DatabaseServices.FlowDirectionMethodType.BySlope: // 3
                {
                    returnString = "By Slope"; break;
                }
            case Autodesk.Civil.DatabaseServices.FlowDirectionMethodType.EndToStart: // 2
                {
                    returnString = "End to Start"; break;
                }
            case Autodesk.Civil.DatabaseServices.FlowDirectionMethodType.StartToEnd: // 1
                {
                    returnString = "Start to End"; break;
                }
            default:
                {
                    returnString = "Unknown"; break;
                }
        }
        return returnString;
    }

    /// <summary>
    /// Uses the same labels as the method helper but has no by-slope case, because this enum
    /// describes the resolved direction; unlisted values become "Unknown".
    /// </summary>
    internal static string FlowDirectionText(Autodesk.Civil.DatabaseServices.FlowDirectionType flowDirection)
    {
        string returnString = "";
        switch (flowDirection)
        {
            case Autodesk.Civil.DatabaseServices.FlowDirectionType.Bidirectional: // 0
                {
                    returnString = "Bi-directional"; break;
                }
            case Autodesk.Civil.DatabaseServices.FlowDirectionType.EndToStart: // 2
                {
                    returnString = "End to Start"; break;
                }
            case Autodesk.Civil.DatabaseServices.FlowDirectionType.StartToEnd: // 1
                {
                    returnString = "Start to End"; break;
                }
            default:
                {
                    returnString = "Unknown"; break;
                }
        }
        return returnString;
    }

    #endregion
}
