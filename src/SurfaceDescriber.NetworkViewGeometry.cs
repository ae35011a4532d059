/*
 * Builds 2D profile geometry for an ordered run of pipe-network parts, with horizontal distance
 * along the run as X and elevation as Y. Each method walks the part ids in order and keeps a
 * running X that only pipes advance, by their 2D centre-to-centre length. Structures are placed at
 * the current X, so a structure sits where the previous pipe ended. The two dictionary builders
 * decide which pipe end goes on the left with IsNotPipeStart and the id just before the pipe.
 * GetNetworkSurfacePoints uses no direction check and samples ground elevations along the same
 * running X.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.Civil.DatabaseServices;

using aq = Autodesk.AutoCAD.ApplicationServices.Application;
using am = Autodesk.AutoCAD.DatabaseServices;
using cd = Autodesk.AutoCAD.DatabaseServices.Database;

using System.Runtime.Serialization.Json;
using System.Web;
using sh = Autodesk.AutoCAD.Internal.Utils;
using ad = Autodesk.Aec.ApplicationServices;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Returns, per part id, closed-outline polylines for circular structures and four wall lines
    /// per pipe; x is reset here and comes back as the total length of all pipes.
    /// </summary>
    private static Dictionary<ObjectId, List<Point2d[]>> BuildStructureAndPipeOutlines(Transaction transaction, ObjectIdCollection pipeIds, ref double x)
    {
        Dictionary<ObjectId, List<Point2d[]>> pipesList = new Dictionary<ObjectId, List<Point2d[]>>();
        // Structures do not move x, so the first structure is drawn centred on 0 and each later
        // one at the end of the pipe before it.
        x = 0;

        for (int i = 0; i < pipeIds.Count; i++)
        {
            ObjectId id = pipeIds[i];
            // Open the current part
            if (id == ObjectId.Null) continue;
            // Both casts are tried on the same id; for a Structure the Pipe cast yields null and
            // the reverse, so at most one branch below runs for a part.
            Structure structure = transaction.GetObject(id, OpenMode.ForRead) as Structure;
            Pipe pipe = transaction.GetObject(id, OpenMode.ForRead) as Pipe;

            if (structure != null)
            {
                // Only circular structures get outlines; any other type adds no entry and leaves x
                // unchanged.
                if (structure.PartType != PartType.Circular) continue;

                List<Point2d[]> drainTopDownView = new List<Point2d[]>();
                double manHolerimElevation = structure.RimElevation;
                double manHolesumpElevation = structure.SumpElevation;

                double frameDiameter = structure.FrameDiameter;
                double innerDiameterOrWidth = structure.InnerDiameterOrWidth;
                double wallThickness = structure.WallThickness;
                double frameHeight = structure.FrameHeight;
                double coneHeight = structure.ConeHeight;
                double floorThickness = structure.FloorThickness;
                // Frame outline at the rim: outer wall edge, down by frameHeight, in to the frame
                // opening, across the rim, and back out on the other side; e.g. x = 10,
                // frameDiameter = 0.6, wallThickness = 0.1 gives X values 9.6, 9.7, 10, 10.3,
                // 10.4.
                Point2d[] manHolePoints = new Point2d[9];
                manHolePoints[0] = new Point2d(x - (frameDiameter / 2 + wallThickness), manHolerimElevation);
                manHolePoints[1] = new Point2d(x - (frameDiameter / 2 + wallThickness), manHolerimElevation - frameHeight);
                manHolePoints[2] = new Point2d(x - frameDiameter / 2, manHolerimElevation - frameHeight);
                manHolePoints[3] = new Point2d(x - frameDiameter / 2, manHolerimElevation);
                manHolePoints[4] = new Point2d(x, manHolerimElevation);
                manHolePoints[5] = new Point2d(x + frameDiameter / 2, manHolerimElevation);
                manHolePoints[6] = new Point2d(x + frameDiameter / 2, manHolerimElevation - frameHeight);
                manHolePoints[7] = new Point2d(x + (frameDiameter / 2 + wallThickness), manHolerimElevation - frameHeight);
                manHolePoints[8] = new Point2d(x + (frameDiameter / 2 + wallThickness), manHolerimElevation);
                drainTopDownView.Add(manHolePoints);

                // Outer wall: starts under the frame, steps out, tapers over coneHeight to the
                // barrel's outer face, then runs down to sump minus floorThickness and back up the
                // other side.
                Point2d[] arc = new Point2d[8];
                arc[0] = new Point2d(x - frameDiameter / 2, manHolerimElevation - frameHeight);
                arc[1] = new Point2d(x - (frameDiameter / 2 + wallThickness), manHolerimElevation - frameHeight);
                arc[2] = new Point2d(x - (innerDiameterOrWidth * 0.5 + wallThickness), manHolerimElevation - frameHeight - coneHeight);
                arc[3] = new Point2d(x - (innerDiameterOrWidth * 0.5 + wallThickness), manHolesumpElevation - floorThickness);
                arc[4] = new Point2d(x + (innerDiameterOrWidth * 0.5 + wallThickness), manHolesumpElevation - floorThickness);
                arc[5] = new Point2d(x + (innerDiameterOrWidth * 0.5 + wallThickness), manHolerimElevation - frameHeight - coneHeight);
                arc[6] = new Point2d(x + (frameDiameter / 2 + wallThickness), manHolerimElevation - frameHeight);
                arc[7] = new Point2d(x + frameDiameter / 2, manHolerimElevation - frameHeight);
                drainTopDownView.Add(arc);

                // Inner wall: the same cone and barrel without wall thickness, ending at the sump
                // elevation rather than under the floor slab.
                Point2d[] innerWallPoints = new Point2d[6];
                innerWallPoints[0] = new Point2d(x - frameDiameter / 2, manHolerimElevation - frameHeight);
                innerWallPoints[1] = new Point2d(x - innerDiameterOrWidth * 0.5, manHolerimElevation - frameHeight - coneHeight);
                innerWallPoints[2] = new Point2d(x - innerDiameterOrWidth * 0.5, manHolesumpElevation);
                innerWallPoints[3] = new Point2d(x + innerDiameterOrWidth * 0.5, manHolesumpElevation);
                innerWallPoints[4] = new Point2d(x + innerDiameterOrWidth * 0.5, manHolerimElevation - frameHeight - coneHeight);
                innerWallPoints[5] = new Point2d(x + frameDiameter / 2, manHolerimElevation - frameHeight);
                drainTopDownView.Add(innerWallPoints);
                // Dictionary.Add throws if the same id appears twice in pipeIds.
                pipesList.Add(id, drainTopDownView);
            }

            // check if not null
            if (pipe != null)
            {
                // The id just before the pipe is handed to IsNotPipeStart to choose which pipe end
                // is drawn at the current x.
                ObjectId previousId = pipeIds[i - 1];

                List<Point2d[]> rcpTopDownView = new List<Point2d[]>();
                double InnerHeight = pipe.InnerHeight;
                // Vertical offsets from the pipe end elevation: outer top, inner top, inner
                // bottom, outer bottom; e.g. InnerHeight 0.6 and WallThickness 0.05 give 0.35,
                // 0.3, -0.3, -0.35.
                double[] offsets = new double[] { InnerHeight * 0.5 + pipe.WallThickness, InnerHeight * 0.5, -InnerHeight * 0.5, -InnerHeight * 0.5 - pipe.WallThickness };

                // When reversed, EndPoint.Z goes on the left and StartPoint.Z on the right, so the
                // line runs the way the run is traversed.
                bool reversed = IsNotPipeStart(transaction, pipe, previousId);
                foreach (double offset in offsets)
                {
                    if (reversed)
                    {
                        Point2d[] linearPoints = new Point2d[2];
                        linearPoints[0] = new Point2d(x, pipe.EndPoint.Z + offset);
                        linearPoints[1] = new Point2d(x + pipe.Length2DCenterToCenter, pipe.StartPoint.Z + offset);
                        rcpTopDownView.Add(linearPoints);
                    }
                    else
                    {
                        Point2d[] linearPoints = new Point2d[2];
                        linearPoints[0] = new Point2d(x, pipe.StartPoint.Z + offset);
                        linearPoints[1] = new Point2d(x + pipe.Length2DCenterToCenter, pipe.EndPoint.Z + offset);
                        rcpTopDownView.Add(linearPoints);
                    }
                }

                pipesList.Add(id, rcpTopDownView);
                // The next part starts where this pipe ends.
                x += pipe.Length2DCenterToCenter;
            }
        }
        return pipesList;
    }

    /// <summary>
    /// Returns, per part id, one vertical line per non-rectangular structure from sump to rim
    /// elevation, and one centreline per pipe between its end elevations, using the same running x
    /// and direction rule as BuildStructureAndPipeOutlines.
    /// </summary>
    private static Dictionary<ObjectId, List<Point2d[]>> SampleSurfaceElevations(Transaction transaction, ObjectIdCollection pipeIds)
    {
        Dictionary<ObjectId, List<Point2d[]>> pipesList = new Dictionary<ObjectId, List<Point2d[]>>();

        // Initialize the starting x-coordinate for the first Pipe line
        double x = 0;

        // Iterate through the parts
        for (int i = 0; i < pipeIds.Count; i++)
        {
            ObjectId id = pipeIds[i];
            // Open the current part
            Structure structure = transaction.GetObject(id, OpenMode.ForRead) as Structure;

            Pipe pipe = transaction.GetObject(id, OpenMode.ForRead) as Pipe;

            if (structure != null)
            {
                // Unlike BuildStructureAndPipeOutlines, only rectangular structures are skipped
                // here, so any other structure type still gets a line.
                if (structure.PartType == PartType.Rectangular) continue;

                List<Point2d[]> rcpTopDownView = new List<Point2d[]>();
                double width = structure.InnerDiameterOrWidth;
                double[] offsets = new double[] { 0 };

                foreach (double offset in offsets)
                {
                    // Both points share one X, giving a vertical segment at the structure's
                    // position; the single zero offset places it exactly at x.
                    Point2d[] pointSet = new Point2d[2];
                    pointSet[0] = new Point2d(x + offset, structure.SumpElevation);
                    pointSet[1] = new Point2d(x + offset, structure.RimElevation);
                    rcpTopDownView.Add(pointSet);
                }

                pipesList.Add(id, rcpTopDownView);
            }

            if (pipe != null)
            {
                // As in BuildStructureAndPipeOutlines, the preceding id decides which end
                // elevation is drawn first.
                ObjectId previousId = pipeIds[i - 1];

                List<Point2d[]> pipeTopDownView = new List<Point2d[]>();
                double width = pipe.InnerHeight;
                double[] offsets = new double[] { 0 };

                bool reversed = IsNotPipeStart(transaction, pipe, previousId);
                foreach (double offset in offsets)
                {
                    if (reversed)
                    {
                        Point2d[] linearPoints = new Point2d[2];
                        linearPoints[0] = new Point2d(x, pipe.EndPoint.Z + offset);
                        linearPoints[1] = new Point2d(x + pipe.Length2DCenterToCenter, pipe.StartPoint.Z + offset);
                        pipeTopDownView.Add(linearPoints);
                    } else {
                        Point2d[] linearPoints = new Point2d[2];
                        linearPoints[0] = new Point2d(x, pipe.StartPoint.Z + offset);
                        linearPoints[1] = new Point2d(x + pipe.Length2DCenterToCenter, pipe.EndPoint.Z + offset);
                        pipeTopDownView.Add(linearPoints);
                    }
                }
                pipesList.Add(id, pipeTopDownView);
                // x advances only here, keeping structure positions aligned with the ends of the
                // pipes before them.
                x += pipe.Length2DCenterToCenter;
            }
        }
        return pipesList;

    }

    /// <summary>
    /// Returns ground-surface points along the run: one per structure at its location and nine per
    /// pipe at tenths of its length. Each part is sampled on the surface given by its own
    /// RefSurfaceId.
    /// </summary>
    private static List<Point2d> GetNetworkSurfacePoints(Transaction transaction, ObjectId networkId, ObjectIdCollection partIds)
    {
        List<Point2d> surfacePoints = new List<Point2d>();
        double x = 0;

        Network network = transaction.GetObject(networkId, OpenMode.ForRead) as Network;
        // A missing or non-network id gives an empty list rather than an error.
        if (network == null) return surfacePoints;

        // If the network's reference surface id is null, or reading it throws, the result is empty
        // and no part is sampled.
        try
        {
            if (network.ReferenceSurfaceId.IsNull) return surfacePoints;
        }
        catch
        {
            return surfacePoints;
        }

        // Parts are taken in collection order; unlike the other two methods there is no pipe
        // direction check, so samples follow each pipe's own start-to-end direction.
        foreach (ObjectId id in partIds)
        {
            Structure structure = transaction.GetObject(id, OpenMode.ForRead) as Structure;
            Pipe pipe = transaction.GetObject(id, OpenMode.ForRead) as Pipe;

            if (structure != null)
            {
                try
                {
                    // Any failure while opening the surface or finding an elevation is swallowed
                    // and the part adds no points.
                    Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(structure.RefSurfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
                    if (surface != null)
                    {
                        // The surface is queried at the structure's plan X/Y, and the point is
                        // placed at the current running x.
                        double elevation = surface.FindElevationAtXY(structure.Location.X, structure.Location.Y);
                        surfacePoints.Add(new Point2d(x, elevation));
                    }
                }
                catch
                {
                }
            }

            if (pipe != null)
            {
                try
                {
                    Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(pipe.RefSurfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
                    if (surface != null)
                    {
                        // Nine interior samples; the pipe ends are left out, where the structures
                        // supply points.
                        double[] parameters = new double[] { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9 };
                        foreach (double parameter in parameters)
                        {
                            Point3d point = pipe.GetPointAtParam(parameter);
                            double elevation = surface.FindElevationAtXY(point.X, point.Y);
                            // The parameter is used as a fraction of the 2D length for the X
                            // value; e.g. x = 40, length 20, parameter 0.3 gives X = 46.
                            surfacePoints.Add(new Point2d(x + pipe.Length2DCenterToCenter * parameter, elevation));
                        }
                    }
                }
                catch
                {
                }
                // This sits outside the try, so a pipe whose sampling failed still moves x and
                // later parts keep their positions.
                x += pipe.Length2DCenterToCenter;
            }
        }
        return surfacePoints;
    }
}
