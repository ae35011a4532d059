/*
 * Moves the active AutoCAD document's view so that it frames a point list, one entity or a set of
 * object ids, and sets the editor's implied selection. ZoomToObjectIds gathers the two extents
 * corners of each entity and passes them to ZoomToPoints. ZoomToPoints reduces any point list to
 * one bounding box. ZoomToEntity uses a single entity's extents directly. All of these end in
 * Zoom, which maps the box into view coordinates and writes a new center, width and height to the
 * current view. Only ZoomToObjectIds reads the Transaction, to open entities; exceptions in the
 * internal helpers are caught and discarded without any report.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System;
using Autodesk.AutoCAD.ApplicationServices;

namespace ProjectExplorer
{
    /// <summary>
    /// Holds only static helpers, so no state is shared between calls.
    /// </summary>
    internal sealed class EntityStyler
    {

        /// <summary>
        /// Zoom to the window zoomp1-zoomp2 using a zoom factor. If pCen is not the origin, the view is centered on pCen.
        /// If both corners are empty, the drawing extents are used.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="zoomp1"></param>
        /// <param name="zoomp2"></param>
        /// <param name="pCen"></param>
        /// <param name="factor"></param>
        static void Zoom(Transaction c, Point3d zoomp1, Point3d zoomp2, Point3d pCen, double factor)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            // A default Point3d is the origin, so an origin corner counts as empty. Extents are
            // substituted only when both corners are empty, so a single origin corner is kept as a
            // real point.
            if (zoomp1.Equals(new Point3d()) || zoomp2.Equals(new Point3d()))
            {
                //  Use the current extents to determine the boundary of the drawing view window.
                object vport = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CVPORT");
                int active = Convert.ToInt32(vport);
                // TileMode set means model space. Otherwise CVPORT 1 is the paper space viewport
                // itself, and any other number is a model space viewport inside a layout, which
                // uses model extents.
                if (db.TileMode)  //in model view
                {
                    if (zoomp1.Equals(new Point3d()) && zoomp2.Equals(new Point3d()))
                    {
                        zoomp1 = db.Extmin;
                        zoomp2 = db.Extmax;
                    }
                }
                else
                {
                    if (active == 1)  //in paper view
                    {
                        if (zoomp1.Equals(new Point3d()) && zoomp2.Equals(new Point3d()))
                        {
                            zoomp1 = db.Pextmin;
                            zoomp2 = db.Pextmax;
                        }
                    }
                    else
                    {
                        if (zoomp1.Equals(new Point3d()) && zoomp2.Equals(new Point3d()))
                        {
                            zoomp1 = db.Extmin;
                            zoomp2 = db.Extmax;
                        }
                    }
                }
            }
            using (ViewTableRecord view = doc.Editor.GetCurrentView())
            {
                // The plane matrix for the view direction, moved to the target and turned by the
                // negative twist, maps view coordinates to world coordinates. It is inverted later
                // to go the other way.
                Matrix3d tran = Matrix3d.PlaneToWorld(view.ViewDirection);
                Extents3d extMod = new Extents3d();
                //Build the transformation of the view: direction, target, then twist
                tran = Matrix3d.Displacement(view.Target - Point3d.Origin) * tran;
                tran = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * tran;
                // A non-origin center replaces both corners with a window the size of the current
                // view around pCen. Any corners passed in are then ignored.
                if (pCen.DistanceTo(Point3d.Origin) != 0.0)
                {
                    zoomp1 = new Point3d(pCen.X - (view.Width / 2.0), pCen.Y - (view.Height / 2.0), 0.0);
                    zoomp2 = new Point3d((view.Width / 2.0) + pCen.X, (view.Height / 2.0) + pCen.Y, 0.0);
                }
                // A temporary Line's bounds normalize the corners whatever their order; corners
                // (10,0,0) and (0,5,0) give min (0,0,0) and max (10,5,0).
                using (Line line = new Line(zoomp1, zoomp2))
                {
                    Autodesk.AutoCAD.Geometry.Point3d minpt = line.Bounds.Value.MinPoint;
                    Extents3d extentsI = line.Bounds.Value;
                    extMod = new Extents3d(minpt, extentsI.MaxPoint);
                }
                // The current view's aspect ratio, used below to fit the box.
                double num = view.Width / view.Height;
                tran = tran.Inverse();
                // From here extMod is in view coordinates, so its X and Y are screen width and
                // height.
                extMod.TransformBy(tran);
                Point2d pt2;
                double width;
                double height;
                if (pCen.DistanceTo(Point3d.Origin) != 0.0)
                {
                    width = view.Width;
                    height = view.Height;
                    // With factor 0 only the center moves, so the world point must be converted to
                    // view coordinates before it is used as the center.
                    if (factor == 0.0)  //if no factor, meaning we are just moving
                    {
                        pCen = pCen.TransformBy(tran);
                    }
                    pt2 = new Point2d(pCen.X, pCen.Y);
                }
                else
                {
                    // When fitting a box, the size is the box's span in view coordinates and the
                    // center is its midpoint.
                    width = extMod.MaxPoint.X - extMod.MinPoint.X;
                    height = extMod.MaxPoint.Y - extMod.MinPoint.Y;
                    pt2 = new Point2d((extMod.MaxPoint.X + extMod.MinPoint.X) * 0.5, (extMod.MaxPoint.Y + extMod.MinPoint.Y) * 0.5);
                }
                // Grows the height to match the view's aspect ratio when the box is relatively
                // wide. With ratio 2, width 100 and height 30, the test 100 > 60 sets height to
                // 50.
                if (width > (height * num))
                {
                    height = width / num;
                }
                // Factor 0 keeps the view size unchanged. Otherwise the fitted size is scaled, so
                // with factor 1.2 the example above becomes 120 by 60, leaving a margin.
                if (factor != 0.0)
                {
                    view.Height = height * factor;
                    view.Width = width * factor;
                }
                view.CenterPoint = pt2;
                // The view record is only changed in memory until it is written back here.
                doc.Editor.SetCurrentView(view);
            }
        }
        /// <summary>
        /// View a list of points
        /// </summary>
        /// <param name="c"></param>
        /// <param name="zoomblock"></param>
        /// <param name="zoominraio"></param>
        internal static void ZoomToPoints(Transaction c, List<Point3d> zoomblock, double zoominraio)
        {
            Point3d minpoint = new Point3d();
            Point3d maxpoint = new Point3d();
            // An empty list returns without touching the view.
            if (zoomblock.Count == 0)
            {
                return;
            }
            if (zoomblock.Count == 1)
            {
                Point3d point3d = zoomblock[0];
                // A single point has no extent, so it is padded into a 10 by 10 box in X and Y.
                // The point (3,4) gives corners (-2,-1) and (8,9), and a NaN Z is flattened to 0.
                Vector3d offset = new Vector3d(5.0, 5.0, 0.0);
                if (!double.IsNaN(point3d.Z))
                {
                    minpoint = point3d.TransformBy(Matrix3d.Displacement(-offset));
                    maxpoint = point3d.TransformBy(Matrix3d.Displacement(offset));
                }
                else
                {
                    Point3d flatPoint = new Point3d(point3d.X, point3d.Y, 0);
                    minpoint = flatPoint.TransformBy(Matrix3d.Displacement(-offset));
                    maxpoint = flatPoint.TransformBy(Matrix3d.Displacement(offset));
                }
                // An origin center tells Zoom to fit the window rather than recenter.
                Zoom(c, minpoint, maxpoint, new Point3d(), zoominraio);
                return;
            }
            double minX = 0;
            double minY = 0;
            double minZ = 0;
            double maxX = 0;
            double maxY = 0;
            double maxZ = 0;
            // The first point seeds all bounds, and later points only widen them. A NaN Z is
            // skipped, so if the first Z is NaN, the Z bounds start at 0.
            int index = -1;
            foreach (Point3d point3d in zoomblock)
            {
                index++;
                if (index == 0)
                {
                    minX = point3d.X;
                    minY = point3d.Y;
                    if (!double.IsNaN(point3d.Z))
                    {
                        minZ = point3d.Z;
                    }
                    maxX = point3d.X;
                    maxY = point3d.Y;
                    if (!double.IsNaN(point3d.Z))
                    {
                        maxZ = point3d.Z;
                    }
                }
                else
                {
                    if (point3d.X < minX)
                    {
                        minX = point3d.X;
                    }
                    if (point3d.Y < minY)
                    {
                        minY = point3d.Y;
                    }
                    if (point3d.Z < minZ && !double.IsNaN(point3d.Z))
                    {
                        minZ = point3d.Z;
                    }
                    if (point3d.X > maxX)
                    {
                        maxX = point3d.X;
                    }
                    if (point3d.Y > maxY)
                    {
                        maxY = point3d.Y;
                    }
                    if (point3d.Z > maxZ && !double.IsNaN(point3d.Z))
                    {
                        maxZ = point3d.Z;
                    }
                }
            }
            // If both corners come out at the origin, Zoom treats them as empty and fits the
            // drawing extents instead.
            minpoint = new Point3d(minX, minY, minZ);
            maxpoint = new Point3d(maxX, maxY, maxZ);
            Zoom(c, minpoint, maxpoint, new Point3d(), zoominraio);
        }

        /// <summary>
        /// Select a list of entities
        /// </summary>
        /// <param name="c"></param>
        /// <param name="object_id"></param>
        internal static void SetImpliedSelection(Transaction c, List<ObjectId> object_id)
        {
            Editor activeEditor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            // The ids become the editor's pre-selection for the next command, and UpdateScreen
            // redraws so the highlight shows. Any failure is ignored.
            SelectionSet selectionSet = SelectionSet.FromObjectIds(object_id.ToArray());
            try
            {
                activeEditor.SetImpliedSelection(selectionSet);
                activeEditor.UpdateScreen();
            }
            catch
            {
            }
        }
        internal static void ZoomToEntity(Transaction c, Entity poly, double zoomfactor)
        {
            Point3d minpoint = new Point3d();
            Point3d maxpoint = new Point3d();
            try
            {
                // GeometricExtents can throw for an entity with no geometry. The catch then leaves
                // the view unchanged.
                Extents3d extents = poly.GeometricExtents;
                minpoint = extents.MinPoint;
                Extents3d extents2 = poly.GeometricExtents;
                maxpoint = extents2.MaxPoint;
                Zoom(c, minpoint, maxpoint, new Point3d(), zoomfactor);
            }
            catch
            {
            }
        }
        internal static void ZoomToObjectIds(Transaction c, List<ObjectId> zoomobject, double zoomfactor)
        {
            List<Point3d> list = new List<Point3d>();
            try
            {
                foreach (ObjectId current in zoomobject)
                {
                    // An id that is not an entity, or an entity without extents, raises an
                    // exception. That ends the loop, so no zoom happens for the whole list.
                    Entity entity = c.GetObject(current, OpenMode.ForRead) as Entity;
                    list.Add(entity.GeometricExtents.MinPoint);
                    list.Add(entity.GeometricExtents.MaxPoint);
                }
                // The two corners per entity let ZoomToPoints compute one box enclosing every
                // entity.
                ZoomToPoints(c, list, zoomfactor);
            }
            catch
            {
            }
        }
    }
}
