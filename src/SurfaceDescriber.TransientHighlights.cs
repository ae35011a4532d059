/*
 * Stores groups of drawing object references in the active drawing's named objects dictionary, and
 * turns highlighting of entities and of temporary graphics on and off. Each SaveEntries overload
 * locks the active document and opens the named objects dictionary in a transaction. It then
 * either deletes a keyed entry or rewrites it as an Xrecord. The highlight methods take an enable
 * flag. When the flag is set, they lock the document, build markers, arrowheads or closed
 * polylines at Z = 0, and keep them in the caller's DBObjectCollection. When it is cleared, they
 * pass that same collection to ClearTransients, so the caller must keep it between the two calls.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Color = System.Drawing.Color;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Profile = Autodesk.Civil.DatabaseServices.Profile;

internal sealed partial class SurfaceDescriber
{
    /// <summary>
    /// Removes the CachedSubtitle entry from the named objects dictionary. The list is read only
    /// for its Count, which is returned on success; -1 means there is no usable document or
    /// dictionary.
    /// </summary>
    internal static int SaveEntries(List<KeyValuePair<ObjectId, string>> openedDrawings)
    {
        int result = 0;

        // The loop leaves i at 0 when exactly one document is open and at 1 otherwise. The test
        // below therefore returns -1 only when no document is open (1 >= 0) or none is active.
        // With one document 0 >= 1 is false, and with two 1 >= 2 is false.
        int i = 0;
        while (i < 1 && Application.DocumentManager.Count != 1)
            i++;

        if (i >= Application.DocumentManager.Count
                || Application.DocumentManager.MdiActiveDocument == null)
            return -1;

        Document doc = Application.DocumentManager.MdiActiveDocument;

        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                DBDictionary nod = trans.GetObject(doc.Database.NamedObjectsDictionaryId,
                        OpenMode.ForWrite) as DBDictionary;

                // Returning here disposes the transaction without Commit, which aborts it, so the
                // drawing is left unchanged.
                if (nod == null)
                {
                    return -1;
                }
                else
                {
                    if (nod.Contains(CachedSubtitle))
                        nod.Remove(CachedSubtitle);

                    trans.Commit();
                }
            }

            // The result is set only after the transaction has committed, so a non-negative return
            // value is always the list's Count.
            result = openedDrawings.Count;
        }

        return result;
    }

    /// <summary>
    /// Rewrites the CachedSeparator Xrecord from nested groups, or deletes it when no groups are
    /// given. Returns the group count, or -1 under the same document and dictionary checks as the
    /// other overload.
    /// </summary>
    internal static int SaveEntries(List<List<KeyValuePair<ObjectId, string>>> openedDrawings)
    {
        int result = 0;

        int i = 0;
        while (i < 1 && Application.DocumentManager.Count != 1)
            i++;

        if (i >= Application.DocumentManager.Count
                || Application.DocumentManager.MdiActiveDocument == null)
            return -1;

        Document doc = Application.DocumentManager.MdiActiveDocument;

        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                DBDictionary nod = trans.GetObject(doc.Database.NamedObjectsDictionaryId,
                        OpenMode.ForWrite) as DBDictionary;

                if (nod == null)
                {
                    return -1;
                }
                else
                {
                    // An empty outer list removes the stored record instead of saving an Xrecord
                    // that would hold only a zero count.
                    if (openedDrawings.Count == 0)
                    {
                        if (nod.Contains(CachedSeparator))
                            nod.Remove(CachedSeparator);
                    }
                    else
                    {
                        // The layout is one group-code-90 integer holding the group count, then a
                        // (soft pointer, 90 group index, text) triple for each entry. Groups of 2
                        // and 1 entries give [2, id,0,text, id,0,text, id,1,text], which is ten
                        // values.
                        ResultBuffer list = new ResultBuffer();
                        list.Add(new TypedValue(90, openedDrawings.Count));

                        // Starting at -1 makes the first group's index 0 after the increment
                        // below. Here result serves as the running group index and is overwritten
                        // with the count after commit.
                        result = -1;
                        foreach (var drawings in openedDrawings)
                        {
                            result++;
                            foreach (var keys in drawings)
                            {
                                list.Add(new TypedValue(
                                        (int)DxfCode.SoftPointerId, keys.Key));
                                list.Add(new TypedValue(90, result));
                                list.Add(new TypedValue((
                                        int)DxfCode.Text, keys.Value.ToString()));
                            }
                        }

                        // SetAt replaces any entry already stored under this key. The new record
                        // is also registered with the transaction so it is written when the
                        // transaction commits.
                        Xrecord newXrec = new Xrecord();
                        newXrec.Data = list;
                        nod.SetAt(CachedSeparator, newXrec);
                        trans.AddNewlyCreatedDBObject(newXrec, true);
                    }

                    trans.Commit();
                }
            }

            result = openedDrawings.Count;
        }

        return result;
    }

    /// <summary>
    /// Turns the standard highlight on or off for each listed entity, and for a Profile also for
    /// its alignment. Null ids are skipped. Any exception is swallowed and ends the loop, so later
    /// ids are left unchanged. This includes an id that is not an Entity, where the cast gives
    /// null. The transaction is never committed, and every object is opened only for read.
    /// </summary>
    internal static void SetEntitiesHighlight(List<ObjectId> objectIds, bool enable)
    {
        Document doc = Application.DocumentManager.MdiActiveDocument;

        using (DocumentLock docLock = doc.LockDocument())
        {
            using (Transaction trans = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    foreach (var id in objectIds)
                    {
                        if (id.IsNull) continue;

                        var entity = trans.GetObject(id, OpenMode.ForRead) as Entity;

                        if (enable)
                            entity.Highlight();
                        else
                            entity.Unhighlight();

                        var profile = entity as Profile;
                        if (profile != null)
                        {
                            // The alignment is looked up through the profile's AlignmentId. If
                            // that id does not give an Entity, the call throws and the catch below
                            // absorbs it.
                            var alignment = trans.GetObject(
                                    profile.AlignmentId, OpenMode.ForRead) as Entity;
                            if (enable)
                                alignment.Highlight();
                            else
                                alignment.Unhighlight();
                        }
                    }
                }
                catch
                {
                    // this method should fail gracefully
                }
            }
        }
    }

    /// <summary>
    /// Draws a point marker at every cell's start point. For cells that have a reference point, it
    /// also draws an arrowhead toward that point. Everything is flattened to Z = 0 and coloured
    /// with highlightColor. With enable false, it clears the transients held in groupEntities.
    /// </summary>
    internal static void HighlightTransientGroups(
            List<ColumnKind> tableCells, bool enable, DBObjectCollection groupEntities, Color highlightColor)
    {
        if (enable)
        {
            Document activeDoc = Application.DocumentManager.MdiActiveDocument;

            using (DocumentLock docLock = activeDoc.LockDocument())
            {
                using (Transaction trans = activeDoc.Database.TransactionManager.StartTransaction())
                {
                    TransientManager tm = TransientManager.CurrentTransientManager;
                    var ints = new IntegerCollection();
                    var pt = default(Point3d);
                    Point3d pt0, pt1;

                    foreach (ColumnKind cell in tableCells)
                    {
                        pt0 = cell.StartPoint;
                        // Dropping Z puts every marker in the XY plane, whatever the elevation of
                        // the cell's points.
                        pt = new Point3d(pt0.X, pt0.Y, 0);
                        DrawPointMarker(trans, tm, ints, groupEntities,
                                pt, cell.Angle, true, true, highlightColor);

                        if (cell.HasReferencePoint)
                        {
                            pt0 = cell.ReferencePoint;
                            pt1 = new Point3d(pt0.X, pt0.Y, 0);
                            // Both points go to DrawArrowhead by ref. pt is reassigned from the
                            // next cell's start point at the top of each iteration, so any change
                            // made to it there does not carry over.
                            DrawArrowhead(trans, tm, groupEntities, ints,
                                    ref pt, ref pt1, cell.Angle, highlightColor);
                        }
                    }
                    trans.Commit();
                }
            }
        }
        else
            ClearTransients(groupEntities);
    }

    /// <summary>
    /// Marks each point with the same marker helper. It passes a fixed 0.5 where
    /// HighlightTransientGroups passes a cell's angle.
    /// </summary>
    internal static void DrawTransientPoints(Point3dCollection dwgPoints, bool enable,
            DBObjectCollection groupEntities, Color highlightColor)
    {
        if (enable)
        {
            Document activeDoc = Application.DocumentManager.MdiActiveDocument;

            using (DocumentLock docLock = activeDoc.LockDocument())
            {
                using (Transaction trans = activeDoc.Database.TransactionManager.StartTransaction())
                {
                    TransientManager tm = TransientManager.CurrentTransientManager;
                    var ints = new IntegerCollection();

                    foreach (Point3d pt3d in dwgPoints)
                    {
                        var pt = new Point3d(pt3d.X, pt3d.Y, 0);
                        DrawPointMarker(trans, tm, ints, groupEntities, pt, 0.5, true, true, highlightColor);
                    }
                    trans.Commit();
                }
            }
        }
        else
            ClearTransients(groupEntities);
    }

    /// <summary>
    /// Treats dwgPoints as consecutive runs of vertexSize points and draws each run as a closed
    /// transient polyline. vertexSize must be positive and must divide the point count. For
    /// example, 8 points with vertexSize 4 give two quadrilaterals from indices 0–3 and 4–7, while
    /// 7 points would index past the end in the last run.
    /// </summary>
    internal static void DrawTransientPointGroups(Point3dCollection dwgPoints, bool enable,
            DBObjectCollection groupEntities, int vertexSize, Color highlightColor)
    {
        if (enable)
        {
            Document activeDoc = Application.DocumentManager.MdiActiveDocument;

            using (DocumentLock docLock = activeDoc.LockDocument())
            {
                using (Transaction trans = activeDoc.Database.TransactionManager.StartTransaction())
                {
                    TransientManager tm = TransientManager.CurrentTransientManager;
                    var ints = new IntegerCollection();

                    for (int i = 0; i < dwgPoints.Count; i += vertexSize)
                    {
                        var pt2ds = new List<Point2d>();
                        for (int j = 0; j < vertexSize; j++)
                            pt2ds.Add(new Point2d(dwgPoints[i + j].X, dwgPoints[i + j].Y));
                        CreatePolylineEntity(trans, tm, groupEntities, ints, pt2ds.ToArray(), highlightColor);                        }
                    trans.Commit();
                }
            }
        }
        else
            ClearTransients(groupEntities);
    }

    /// <summary>
    /// Builds a closed lightweight polyline that is never appended to the database. It is kept in
    /// groupEntities, the collection the disable path passes to ClearTransients. It is shown
    /// through the transient manager in highlight mode. At least one vertex is needed, because an
    /// empty array leaves the polyline null and the property assignments below throw.
    /// </summary>
    private static void CreatePolylineEntity(Transaction trans, TransientManager tm, DBObjectCollection groupEntities,
            IntegerCollection ints, Point2d[] verts, Color highlightColor)
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
        trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

        Polyline closedpolyline = null;
        Point2d p2d;
        for (int i = 0; i < verts.Length; i++)
        {
            p2d = verts[i];
            if (i == 0)
            {
                // The polyline is created at the first vertex with room for all vertices, and its
                // normal is set to +Z to match the flattened points.
                closedpolyline = new Polyline(verts.Length);
                closedpolyline.Normal = Vector3d.ZAxis;
            }
            // Each vertex is inserted at index 0, so the stored order is the reverse of verts: [A,
            // B, C] becomes [C, B, A]. Once the outline is closed, it has the same shape with the
            // opposite winding.
            closedpolyline.AddVertexAt(0, p2d, 0, -1, -1);
        }
        closedpolyline.Closed = true;
        closedpolyline.Color = Autodesk.AutoCAD.Colors.Color.FromColor(highlightColor);
        groupEntities.Add(closedpolyline);

        // The polyline is registered only with the transient manager and never becomes part of the
        // drawing.
        tm.AddTransient(closedpolyline, TransientDrawingMode.Highlight, 128, ints);
    }
}
