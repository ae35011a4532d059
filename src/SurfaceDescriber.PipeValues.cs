/*
 * Reads and writes values on Civil 3D pipe network objects in the active drawing. GetPipeValue and
 * GetReturnPeriod each open their own read transaction on the active document's database and
 * return 0 when the id is null or does not open as a Pipe. SetReturnPeriod locks the document
 * around a write transaction and commits only when the object opens as a Pipe. GetNetworkInfoMap
 * works inside a transaction the caller supplies and calls GetNetworkInfo once for each pipe
 * network id of the active Civil document, building a dictionary keyed by the opened Network with
 * an 11-element string row for each.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Checks each if block on its own, so exactly one branch matches any listed enum value, and
    /// any other value falls through to return 0.0. The elevation cases treat the endpoint Z as the
    /// centerline: with start Z 100.0 and InnerHeight 0.6, halfHeight is 0.3, so the invert is 99.7
    /// and the crown is 100.3.
    /// </summary>
    internal static double GetPipeValue(ObjectId pipeId, PipeProperty property)
    {
        Point3d point = new Point3d();
        double defaultValue = 0.0;

        if (pipeId == ObjectId.Null) return defaultValue;

        double value = defaultValue;
        // The transaction is only read from and never committed, so disposing it at the end of the
        // using block leaves the database unchanged.
        using (var transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            var pipe = transaction.GetObject(pipeId, OpenMode.ForRead) as Pipe;
            // The `as` cast yields null for an object of any other type, and the caller then gets
            // 0.0 with no error.
            if (pipe == null)
            {
                return value;
            }
            // Computed before the property is known, but only the four invert and crown branches
            // use it.
            double halfHeight = pipe.InnerHeight * 0.5;
            
            if (property == PipeProperty.StartEasting)
            {
                point = pipe.StartPoint;
                value = point.X;
            }
            if (property == PipeProperty.StartNorthing)
            {
                var startPoint = pipe.StartPoint;
                value = startPoint.Y; 
            }
            if (property == PipeProperty.StartInvertElevation)
            {
                var startPoint = pipe.StartPoint;
                value = startPoint.Z - halfHeight;
            }
            if (property == PipeProperty.StartCenterlineElevation)
            {
                var startPoint = pipe.StartPoint;
                value = startPoint.Z;
            }
            if (property == PipeProperty.StartCrownElevation)
            {
                var startPoint = pipe.StartPoint;
                value = startPoint.Z + halfHeight;
            }
            if (property == PipeProperty.EndEasting)
            {
                var endPoint = pipe.EndPoint;
                value = endPoint.X;
            }
            if (property == PipeProperty.EndNorthing)
            {
                var endPoint = pipe.EndPoint;
                value = endPoint.Y;
            }
            if (property == PipeProperty.EndInvertElevation)
            {
                var endPoint = pipe.EndPoint;
                value = endPoint.Z - halfHeight;
            }
            if (property == PipeProperty.EndCenterlineElevation)
            {
                var endPoint = pipe.EndPoint;
                value = endPoint.Z;
            }
            if (property == PipeProperty.EndCrownElevation)
            {
                var endPoint = pipe.EndPoint;
                value = endPoint.Z + halfHeight;
            }

            if (property == PipeProperty.HydraulicGradeLineUp)
            {
                value = pipe.HydraulicGradeLineUp;
            }
            if (property == PipeProperty.HydraulicGradeLineDown)
            {
                value = pipe.HydraulicGradeLineDown;
            }
            if (property == PipeProperty.EnergyGradeLineUp)
            {
                value = pipe.EnergyGradeLineUp;
            }
            if (property == PipeProperty.EnergyGradeLineDown)
            {
                value = pipe.EnergyGradeLineDown;
            }
            if (property == PipeProperty.FlowRate)
            {
                value = pipe.FlowRate;
            }
            if (property == PipeProperty.Slope)
            {
                value = pipe.Slope;
            }
            if (property == PipeProperty.JunctionLoss)
            {
                value = pipe.JunctionLoss;
            }
            if (property == PipeProperty.Length2D)
            {
                value = pipe.Length2DCenterToCenter;
            }
            if (property == PipeProperty.Length3D)
            {
                value = pipe.Length3DCenterToCenter;
            }
        }
        return value;
    }

    /// <summary>
    /// Follows the same guard pattern as GetPipeValue: a null id or an object that is not a Pipe
    /// yields 0.
    /// </summary>
    internal static Int32 GetReturnPeriod(ObjectId pipeId)
    {
        int defaultValue = 0;
        if (pipeId == ObjectId.Null) return defaultValue;
        int returnPeriod = defaultValue;

        using (var transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Pipe pipe = transaction.GetObject(pipeId, OpenMode.ForRead) as Pipe;
            if (pipe == null)
            {
                return returnPeriod;
            }
            returnPeriod = pipe.ReturnPeriod;
        }
        return returnPeriod;
    }

    /// <summary>
    /// The document lock is taken first and released last, because the transaction is nested inside
    /// it, so the pipe is modified only while the document is locked.
    /// </summary>
    internal static void SetReturnPeriod(ObjectId pipeId, int returnPeriod)
    {
        Autodesk.AutoCAD.ApplicationServices.Document document = Application.DocumentManager.MdiActiveDocument;
        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock documentLock = document.LockDocument())
        {
            using (var transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Pipe pipe = transaction.GetObject(pipeId, OpenMode.ForWrite) as Pipe;
                if (pipe == null)
                {
                    // Returning without Commit lets the transaction be disposed with no change
                    // written.
                    return;
                }
                pipe.ReturnPeriod = returnPeriod;
                // Without this Commit, disposing the transaction would discard the new return
                // period.
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// The caller must supply an active transaction and keep it open while the returned Network
    /// objects are used, since they are opened through it. Each row comes from GetNetworkInfo, and
    /// Dictionary.Add throws if the same key is added twice.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<Autodesk.Civil.DatabaseServices.Network, System.String[]> GetNetworkInfoMap
        (Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
    {
        System.Collections.Generic.Dictionary<Network, string[]> networks = new System.Collections.Generic.Dictionary<Network, string[]>();
        ObjectIdCollection networkIds = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetPipeNetworkIds();

        foreach (ObjectId networkId in networkIds)
        {
            var entry = GetNetworkInfo(transaction, networkId);
            networks.Add(entry.Key, entry.Value);
        }
        return networks;
    }

    /// <summary>
    /// Wraps most property reads in try/catch so that a failing lookup leaves its count at 0 or its
    /// name empty instead of abandoning the row. The parts list and the two label style lookups
    /// have no such guard, so exceptions from them reach the caller.
    /// </summary>
    internal static System.Collections.Generic.KeyValuePair<Autodesk.Civil.DatabaseServices.Network, System.String[]> GetNetworkInfo
        (Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId networkId)
    {
        Network network = transaction.GetObject(networkId, OpenMode.ForRead) as Network;
        int pipeCount;
        try
        {
            var pipeIds = network.GetPipeIds();
            pipeCount = pipeIds.Count;
        }
        catch
        { pipeCount = 0; }
        int structureCount;
        try
        {
            var structureIds = network.GetStructureIds();
            structureCount = structureIds.Count;
        }
        catch
        { structureCount = 0; }
        string alignmentName = "";
        try
        {
            var alignmentId = network.ReferenceAlignmentId;
            // The name is read only when a reference alignment is set; otherwise the column stays
            // an empty string.
            if (alignmentId.IsNull == false)
            {
                alignmentName = network.ReferenceAlignmentName;
            }
        }
        catch
        { }
        string surfaceName = "";
        try
        {
            var surfaceId = network.ReferenceSurfaceId;
            // As with the alignment, an unset reference surface leaves the surface column empty.
            if (surfaceId.IsNull == false)
            {
                surfaceName = network.ReferenceSurfaceName;
            }
        }
        catch
        { }
        string partsListName = "";
        var partsListId = network.PartsListId;
        if (partsListId.IsNull == false)
        {
            partsListName = network.PartsListName;
        }
        string structureLayerName = "";
        try
        {
            // Layer names are read only when the corresponding layer id is not null, and any
            // exception during the read also leaves the name empty.
            if (network.StructurePlanLayerId != ObjectId.Null)
            {
                structureLayerName = network.StructurePlanLayerName;
            }
        }
        catch
        { }
        string pipeLayerName = "";
        try
        {
            if (network.PipePlanLayerId != ObjectId.Null)
            {
                pipeLayerName = network.PipePlanLayerName;
            }
        }
        catch
        { }
        string structureLabelStyleName = "";
        var structureLabelStyleId = network.StructurePlanLabelStyleId;
        if (structureLabelStyleId.IsNull == false)
        {
            // The label style is opened read-only through the caller's transaction just to read
            // its Name.
            LabelStyle structureLabelStyle = transaction.GetObject(network.StructurePlanLabelStyleId, OpenMode.ForRead) as LabelStyle;
            structureLabelStyleName = structureLabelStyle.Name;
        }
        string pipeLabelStyleName = "";
        var pipeLabelStyleId = network.PipePlanLabelStyleId;
        if (pipeLabelStyleId.IsNull == false)
        {
            LabelStyle pipeLabelStyle = transaction.GetObject(network.PipePlanLabelStyleId, OpenMode.ForRead) as LabelStyle;
            pipeLabelStyleName = pipeLabelStyle.Name;
        }
        // Column order is fixed: 0 name, 1 structure count, 2 pipe count, 3 parts list, 4
        // alignment, 5 surface, 6 structure label style, 7 pipe label style, 8 structure layer, 9
        // pipe layer, 10 handle. Structures come before pipes even though pipes are counted first,
        // so a network with 12 pipes and 13 structures gives values[1] = "13" and values[2] =
        // "12".
        string[] values = new string[11];
        values[0] = network.Name;
        values[1] = structureCount.ToString();
        values[2] = pipeCount.ToString();
        values[3] = partsListName;
        values[4] = alignmentName;
        values[5] = surfaceName;
        values[6] = structureLabelStyleName;
        values[7] = pipeLabelStyleName;
        values[8] = structureLayerName;
        values[9] = pipeLayerName;
        // The handle string identifies the network within this drawing, so it can be used to find
        // the object again later.
        values[10] = network.Handle.ToString();

        return new System.Collections.Generic.KeyValuePair<Network, string[]>(network, values);
    }
}
