/*
 * Helpers that draw temporary markers (line arrows, crosses and circles) as transient graphics in
 * the active drawing, resolve hexadecimal handle strings to object ids and Civil entities, hand a
 * pipe-network part to a command, and zoom to a point group's points. Each drawing helper adds
 * every entity it creates both to a caller-owned DBObjectCollection and to the TransientManager.
 * The caller keeps that collection and later passes it to ClearTransients, which erases and
 * disposes the entities. GetObjectIdFromHandle and GetCivilEntity chain naturally: the id from the
 * first feeds the second, and a null id yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using ObreRel.C3D.ProjectExplorer;

    internal sealed partial class SurfaceDescriber
    {
        /// <summary>
        /// Draws a shaft from start to end with a closed triangular head at end, in Highlight mode
        /// on the given viewports. The head extends 4 units back along the shaft and is 2 units
        /// wide. Start and end must differ, because the shaft length is used as a divisor.
        /// </summary>
        private static void DrawArrowhead(Transaction transaction, TransientManager transientManager, DBObjectCollection transients, Autodesk.AutoCAD.Geometry.IntegerCollection viewports, ref Autodesk.AutoCAD.Geometry.Point3d start, ref Autodesk.AutoCAD.Geometry.Point3d end, double angle, System.Drawing.Color color)
        {
            Line line2 = new Line(start, end);
            line2.Color = Color.FromColor(color);
            Autodesk.AutoCAD.Geometry.Vector3d vector3d = start - end;
            // Scales the back-pointing shaft direction to length 4. For example, with start
            // (10,0,0) and end (0,0,0), (10,0,0) is divided by 2.5, giving (4,0,0).
            Autodesk.AutoCAD.Geometry.Vector3d vector3d1 = vector3d.DivideBy(vector3d.Length / 4);
            // Unit vector at 90 degrees minus angle, where the 90 degrees is converted by
            // UnitConverter. The head corners sit one unit to each side of the point 4 units
            // behind the tip.
            Autodesk.AutoCAD.Geometry.Vector3d vector3d2 = new Autodesk.AutoCAD.Geometry.Vector3d(Math.Cos(-angle + UnitConverter.FromDisplayAngle(90, AngleFormat.Degrees)), Math.Sin(-angle + UnitConverter.FromDisplayAngle(90, AngleFormat.Degrees)), 0);
            Line line = new Line(end, end + vector3d1 + vector3d2);
            Line line1 = new Line(end, end + vector3d1 - vector3d2);
            Line line3 = new Line(end + vector3d1 + vector3d2, end + vector3d1 - vector3d2);
            line.Color = Color.FromColor(color);
            line1.Color = Color.FromColor(color);
            line3.Color = Color.FromColor(color);
            // Everything drawn must also go into transients; otherwise ClearTransients cannot
            // erase or dispose it later.
            transients.Add(line2);
            transients.Add(line);
            transients.Add(line1);
            transients.Add(line3);
            transientManager.AddTransient(line2, TransientDrawingMode.Highlight, 128, viewports);
            transientManager.AddTransient(line, TransientDrawingMode.Highlight, 128, viewports);
            transientManager.AddTransient(line1, TransientDrawingMode.Highlight, 128, viewports);
            transientManager.AddTransient(line3, TransientDrawingMode.Highlight, 128, viewports);
        }

        /// <summary>
        /// Erases each entity in transients from the current transient manager and disposes it. It
        /// returns without doing anything when no document is open or none is active. A null
        /// collection is allowed.
        /// </summary>
        internal static void ClearTransients(DBObjectCollection transients)
        {
            int num = Application.DocumentManager.Count;
            if (num == 0)
            {
                return;
            }
            if (Application.DocumentManager.MdiActiveDocument == null)
            {
                return;
            }
            Document mdiActiveDocument1 = Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock documentLock = mdiActiveDocument1.LockDocument())
            {
                using (Transaction transaction = mdiActiveDocument1.Database.TransactionManager.StartTransaction())
                {
                    Autodesk.AutoCAD.Geometry.IntegerCollection integerCollection = new Autodesk.AutoCAD.Geometry.IntegerCollection();
                    TransientManager transientManager = TransientManager.CurrentTransientManager;
                    if (transients != null)
                    {
                        foreach (DBObject current in transients)
                        {
                            // The empty IntegerCollection is passed as the viewport list for the
                            // erase.
                            transientManager.EraseTransient(current, integerCollection);
                            current.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws an X of two crossing lines at point, rotated by angle, and/or a circle of radius
        /// 0.5, in Contrast mode. Each cross arm reaches one unit from point, so each line is 2
        /// units long. With both flags false, nothing is drawn or added.
        /// </summary>
        private static void DrawPointMarker(Transaction transaction, TransientManager transientManager, Autodesk.AutoCAD.Geometry.IntegerCollection viewports, DBObjectCollection transients, Autodesk.AutoCAD.Geometry.Point3d point, double angle, bool drawCross, bool drawCircle, System.Drawing.Color color)
        {
            if (drawCross)
            {
                double num2 = UnitConverter.FromDisplayAngle(45, AngleFormat.Degrees);
                // The two directions lie 45 degrees on either side of -angle, so the lines cross
                // at right angles.
                Vector3d vector3d = new Vector3d(Math.Cos(-angle + num2), Math.Sin(-angle + num2), 0);
                Vector3d vector3d1 = new Vector3d(Math.Cos(-angle - num2), Math.Sin(-angle - num2), 0);
                Line line = new Line(point + vector3d, point + -vector3d);
                Line line1 = new Line(point + vector3d1, point + -vector3d1);
                line.Color = Color.FromColor(color);
                line1.Color = Color.FromColor(color);
                transients.Add(line);
                transients.Add(line1);
                transientManager.AddTransient(line, TransientDrawingMode.Contrast, 128, viewports);
                transientManager.AddTransient(line1, TransientDrawingMode.Contrast, 128, viewports);
            }
            if (drawCircle)
            {
                Circle circle = new Circle();
                circle.Center = point;
                circle.Radius = 0.5;
                circle.Color = Color.FromColor(color);
                transients.Add(circle);
                transientManager.AddTransient(circle, TransientDrawingMode.Contrast, 128, viewports);
            }
        }

        /// <summary>
        /// Turns a hexadecimal handle string into an ObjectId in the active document's database. It
        /// returns ObjectId.Null for an empty string, a failed lookup, or an erased or invalid id.
        /// A string that is not valid hexadecimal throws from Convert.ToInt64, which is outside the
        /// try.
        /// </summary>
        internal static ObjectId GetObjectIdFromHandle(Transaction transaction, string handleText)
        {
            ObjectId objectId = ObjectId.Null;
            bool flag = handleText == string.Empty;
            if (flag)
            {
                return objectId;
            }
            long num2 = Convert.ToInt64(handleText, 16);
            Handle handle = new Handle(num2);
            try
            {
                objectId = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handle, 0);
            }
            catch
            {
            }
            if (objectId.IsErased || !objectId.IsValid)
            {
                objectId = ObjectId.Null;
            }
            return objectId;
        }

        /// <summary>
        /// Opens id for read and returns it as a Civil entity. It returns null when id is Null or
        /// when the object is not a Civil entity.
        /// </summary>
        internal static Autodesk.Civil.DatabaseServices.Entity GetCivilEntity(Transaction transaction, ObjectId id)
        {
            if (id == ObjectId.Null)
            {
                return null;
            }
            Autodesk.Civil.DatabaseServices.Entity entity = transaction.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
            return entity;
        }

        /// <summary>
        /// Sets partId as the implied selection in a committed transaction, so the selection exists
        /// before the command starts. For structures and pipes, it then sends
        /// "_AeccSwapNetworkPart". For other classes, the part is only selected.
        /// </summary>
        internal static void DeleteNetworkPart(ObjectId partId)
        {
            bool isNull = partId.IsNull;
            if (isNull)
            {
                return;
            }
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Document document = mdiActiveDocument;
            using (DocumentLock documentLock = document.LockDocument())
            {
                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    EntityStyler.SetImpliedSelection(transaction, new List<ObjectId>(new ObjectId[] { partId }));
                    transaction.Commit();
                }
            }
            if (partId.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Structure)))
            {
                RentadorProjectExplorer.SendCommand("_AeccSwapNetworkPart");
                return;
            }
            if (partId.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Pipe)))
            {
                RentadorProjectExplorer.SendCommand("_AeccSwapNetworkPart");
            }
        }

        /// <summary>
        /// Collects the locations of the group's point numbers through GetPointLocations and passes
        /// them to EntityStyler.ZoomToPoints, with value passed through unchanged.
        /// </summary>
        internal static void ProcessPointGroup(Transaction transaction, PointGroup pointGroup, double value)
        {
            uint[] pointNumbers = pointGroup.GetPointNumbers();
            List<Autodesk.AutoCAD.Geometry.Point3d> point3ds = GetPointLocations(transaction, pointNumbers.Cast<uint>().ToList());
            EntityStyler.ZoomToPoints(transaction, point3ds, value);
        }
    }
