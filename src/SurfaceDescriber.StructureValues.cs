/*
 * Lists the style names from the active Civil document's parts list, surface, point, feature line
 * and parcel style collections, and reads or writes single values on structures and pipes in the
 * active drawing. The five list methods share one pattern: each walks a style collection, opens
 * every non-null id through the caller's transaction, keeps only objects of the expected style
 * type, and can sort the pairs by name through CompareByName. GetStructureValue and
 * SetStructureValue take the same EditKind choices. Readers open and discard their own
 * transaction, while setters take a document lock and commit. SetPipeValue turns invert and crown
 * elevations into the centreline height it stores in the pipe's end points.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;

internal sealed partial class SurfaceDescriber
{
   /// <summary>
   /// Returns (id, name) pairs for every parts list in the active document. The caller owns
   /// transaction c, which must already be started, and the objects are opened read-only through
   /// it. When e is true the pairs are sorted by name; otherwise they keep the collection's
   /// enumeration order. An empty collection gives an empty list, never null.
   /// </summary>
   internal static List<KeyValuePair<ObjectId, string>> ListPartsListStyles(Transaction c, bool e)
   {
      List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      using (PartsListCollection partsListSet = activeDocument.Styles.PartsListSet)
      {
         using (IEnumerator<ObjectId> enumerator1 = ((StyleCollectionBase)partsListSet).GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               ObjectId item = enumerator1.Current;
               // Null ids are skipped before GetObject is called, and the `as` cast drops any
               // object that is not a PartsList, so the list can hold fewer entries than the
               // collection.
               if (!item.IsNull)
               {
                  PartsList partsList = c.GetObject(item, OpenMode.ForRead) as PartsList;
                  if (partsList != null)
                  {
                     list.Add(new KeyValuePair<ObjectId, string>(item, partsList.Name));
                  }
               }
            }
         }
         // Sorting runs after enumeration has finished, so the enumerator never sees a list that
         // is still being reordered.
         if (e)
         {
            list.Sort(CompareByName);
         }
      }
      return list;
   }

   /// <summary>
   /// Same pattern as ListPartsListStyles, applied to surface styles: c supplies the read
   /// transaction and e turns on sorting by name.
   /// </summary>
   internal static List<KeyValuePair<ObjectId, string>> ListSurfaceStyles(Transaction c, bool e)
   {
      List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      using (SurfaceStyleCollection surfaceStyles = activeDocument.Styles.SurfaceStyles)
      {
         using (IEnumerator<ObjectId> enumerator1 = ((StyleCollectionBase)surfaceStyles).GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               ObjectId item = enumerator1.Current;
               if (!item.IsNull)
               {
                  SurfaceStyle surfaceStyle = c.GetObject(item, OpenMode.ForRead) as SurfaceStyle;
                  if (surfaceStyle != null)
                  {
                     list.Add(new KeyValuePair<ObjectId, string>(item, surfaceStyle.Name));
                  }
               }
            }
         }
         if (e)
         {
            list.Sort(CompareByName);
         }
      }
      return list;
   }

   /// <summary>
   /// Same pattern applied to point styles. Entries whose object is not a PointStyle are left out.
   /// </summary>
   internal static List<KeyValuePair<ObjectId, string>> ListPointStyles(Transaction c, bool e)
   {
      List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      using (PointStyleCollection pointStyles = activeDocument.Styles.PointStyles)
      {
         using (IEnumerator<ObjectId> enumerator1 = ((StyleCollectionBase)pointStyles).GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               ObjectId item = enumerator1.Current;
               if (!item.IsNull)
               {
                  PointStyle pointStyle = c.GetObject(item, OpenMode.ForRead) as PointStyle;
                  if (pointStyle != null)
                  {
                     list.Add(new KeyValuePair<ObjectId, string>(item, pointStyle.Name));
                  }
               }
            }
         }
         if (e)
         {
            list.Sort(CompareByName);
         }
      }
      return list;
   }

   /// <summary>
   /// Same pattern applied to feature line styles, with results keyed by the style's ObjectId.
   /// </summary>
   internal static List<KeyValuePair<ObjectId, string>> ListFeatureLineStyles(Transaction c, bool e)
   {
      List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      using (FeatureLineStyleCollection featureLineStyles = activeDocument.Styles.FeatureLineStyles)
      {
         using (IEnumerator<ObjectId> enumerator1 = ((StyleCollectionBase)featureLineStyles).GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               ObjectId item = enumerator1.Current;
               if (!item.IsNull)
               {
                  FeatureLineStyle featureLineStyle = c.GetObject(item, OpenMode.ForRead) as FeatureLineStyle;
                  if (featureLineStyle != null)
                  {
                     list.Add(new KeyValuePair<ObjectId, string>(item, featureLineStyle.Name));
                  }
               }
            }
         }
         if (e)
         {
            list.Sort(CompareByName);
         }
      }
      return list;
   }

   /// <summary>
   /// Same pattern applied to parcel styles. The returned ids stay valid after c ends, but the
   /// names are only a snapshot.
   /// </summary>
   internal static List<KeyValuePair<ObjectId, string>> ListParcelStyles(Transaction c, bool e)
   {
      List<KeyValuePair<ObjectId, string>> list = new List<KeyValuePair<ObjectId, string>>();
      CivilDocument activeDocument = CivilApplication.ActiveDocument;
      using (ParcelStyleCollection parcelStyles = activeDocument.Styles.ParcelStyles)
      {
         using (IEnumerator<ObjectId> enumerator1 = ((StyleCollectionBase)parcelStyles).GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               ObjectId item = enumerator1.Current;
               if (!item.IsNull)
               {
                  ParcelStyle parcelStyle = c.GetObject(item, OpenMode.ForRead) as ParcelStyle;
                  if (parcelStyle != null)
                  {
                     list.Add(new KeyValuePair<ObjectId, string>(item, parcelStyle.Name));
                  }
               }
            }
         }
         if (e)
         {
            list.Sort(CompareByName);
         }
      }
      return list;
   }

   /// <summary>
   /// Orders pairs by name using string.CompareTo, which compares in the current culture, so the
   /// result can differ between locales. List.Sort is not stable, so two styles with the same name
   /// can come out in either order.
   /// </summary>
   private static int CompareByName(KeyValuePair<ObjectId, string> c1, KeyValuePair<ObjectId, string> c2)
   {
      return c1.Value.CompareTo(c2.Value);
   }

   internal static string GetStructureName(ObjectId c)
   {
      string text = "";
      // A null id returns the empty string without opening a transaction. The same empty string is
      // returned when the id does not refer to a Structure.
      if (c == ObjectId.Null)
      {
         return text;
      }
      // The transaction is only used for reading and is disposed without a commit, so nothing in
      // the drawing changes. It runs against the database of the document that is active at call
      // time.
      using (Transaction transaction =
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
      {
         if (transaction.GetObject(c, OpenMode.ForRead) is Structure structure)
         {
            text = structure.Name;
         }
      }
      return text;
   }

   /// <summary>
   /// Returns the structure value chosen by e, and sets f to say whether that value applies to this
   /// structure. f is set to true first, so a null id, an object that is not a Structure, or an
   /// unmatched kind all return 0.0 with f still true. Each kind matches at most one of the
   /// separate if blocks below.
   /// </summary>
   internal static double GetStructureValue(ObjectId c, EditKind e, ref bool f, AngleFormat h)
   {
      double result = 0.0;
      f = true;
      if (c == ObjectId.Null)
      {
         return result;
      }
      using (Transaction transaction =
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
      {
         if (transaction.GetObject(c, OpenMode.ForRead) is Structure structure)
         {
            if (e == EditKind.Easting)
            {
               result = structure.Easting;
            }
            if (e == EditKind.Northing)
            {
               result = structure.Northing;
            }
            if (e == EditKind.RimElevation)
            {
               result = structure.RimElevation;
            }
            if (e == EditKind.SurfaceAdjustment)
            {
               result = structure.SurfaceAdjustmentValue;
            }
            if (e == EditKind.RimToSumpHeight)
            {
               result = structure.RimToSumpHeight;
               // Rim-to-sump height is still read for every structure, but f is cleared unless the
               // part is a junction structure.
               if (structure.PartType != PartType.StructJunction)
               {
                  f = false;
               }
            }
            if (e == EditKind.SumpDepth)
            {
               result = structure.SumpDepth;
               // f stays true only when the structure is a junction and its sump is controlled by
               // depth. For example, a junction controlled by elevation returns its SumpDepth with
               // f false.
               if (structure.PartType != PartType.StructJunction || structure.ControlSumpBy != StructureControlSumpType.ByDepth)
               {
                  f = false;
               }
            }
            if (e == EditKind.SumpElevation)
            {
               result = structure.SumpElevation;
               if (structure.PartType != PartType.StructJunction || structure.ControlSumpBy != StructureControlSumpType.ByElevation)
               {
                  f = false;
               }
            }
            if (e == EditKind.Rotation)
            {
               // The stored rotation goes through UnitConverter.ConvertAngle with format h.
               // SetStructureValue uses FromDisplayAngle with h on the write path, so a read
               // followed by a write should pass the same h to both.
               result = UnitConverter.ConvertAngle(structure.Rotation, h);
            }
         }
      }
      return result;
   }

   /// <summary>
   /// Writes f into the property chosen by e on the structure with id c, inside a document lock and
   /// a transaction that is committed at the end. If c is not a Structure, the method returns early
   /// and the transaction is disposed without a commit, so nothing changes.
   /// </summary>
   internal static void SetStructureValue(ObjectId c, EditKind e, double f, AngleFormat h)
   {
      Document doc2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

      using (DocumentLock documentLock = doc2.LockDocument())
      {
         using (Transaction transaction = doc2.Database.TransactionManager.StartTransaction())
         {
            if (!(transaction.GetObject(c, OpenMode.ForWrite) is Structure structure))
            {
               return;
            }
            if (e == EditKind.Easting)
            {
               // Easting and northing rebuild Location and keep its other two coordinates. For
               // example, a structure at (10, 20, 5) given f = 12 for easting moves to (12, 20,
               // 5).
               structure.Location = new Autodesk.AutoCAD.Geometry.Point3d(f, structure.Location.Y, structure.Location.Z);
            }
            if (e == EditKind.Northing)
            {
               structure.Location = new Autodesk.AutoCAD.Geometry.Point3d(structure.Location.X, f, structure.Location.Z);
            }
            if (e == EditKind.RimElevation)
            {
               structure.RimElevation = f;
            }
            if (e == EditKind.SurfaceAdjustment)
            {
               structure.SurfaceAdjustmentValue = f;
            }
            // Unlike GetStructureValue, the setter does not check part type or sump control mode,
            // so every kind is written whatever the structure is.
            if (e == EditKind.RimToSumpHeight)
            {
               structure.RimToSumpHeight = f;
            }
            if (e == EditKind.Rotation)
            {
               structure.Rotation = UnitConverter.FromDisplayAngle(f, h);
            }
            if (e == EditKind.SumpDepth)
            {
               structure.SumpDepth = f;
            }
            if (e == EditKind.SumpElevation)
            {
               structure.SumpElevation = f;
            }
            // Commit runs whenever the object is a Structure, even when e matched none of the
            // cases above, in which case nothing has been modified.
            transaction.Commit();
         }
      }
   }

   /// <summary>
   /// Writes f into the pipe property chosen by e, under a document lock, and commits the change.
   /// If c is not a Pipe, the method returns before anything is written.
   /// </summary>
   internal static void SetPipeValue(ObjectId c, PipeProperty e, double f)
   {
      Document doc2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

      using (DocumentLock documentLock = doc2.LockDocument())
      {
         using (Transaction transaction = doc2.Database.TransactionManager.StartTransaction())
         {
            if (!(transaction.GetObject(c, OpenMode.ForWrite) is Pipe pipe))
            {
               return;
            }
            // Half the inner height is the distance from the pipe's centreline to its invert and
            // to its crown. It is taken before any change, and invert and crown inputs are turned
            // into the centreline Z stored in the end point. For example, with an inner height of
            // 0.6, an invert of 100.0 gives Z 100.3, and a crown of 100.6 also gives Z 100.3.
            double num = pipe.InnerHeight * 0.5;
            if (e == PipeProperty.StartEasting)
            {
               // Start and end coordinates are each replaced one axis at a time, keeping the other
               // two from the current point.
               pipe.StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(f, pipe.StartPoint.Y, pipe.StartPoint.Z);
            }
            if (e == PipeProperty.StartNorthing)
            {
               pipe.StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.StartPoint.X, f, pipe.StartPoint.Z);
            }
            if (e == PipeProperty.StartInvertElevation)
            {
               pipe.StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, f + num);
            }
            if (e == PipeProperty.StartCenterlineElevation)
            {
               pipe.StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, f);
            }
            if (e == PipeProperty.StartCrownElevation)
            {
               pipe.StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, f - num);
            }
            if (e == PipeProperty.EndEasting)
            {
               pipe.EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(f, pipe.EndPoint.Y, pipe.EndPoint.Z);
            }
            if (e == PipeProperty.EndNorthing)
            {
               pipe.EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.EndPoint.X, f, pipe.EndPoint.Z);
            }
            if (e == PipeProperty.EndInvertElevation)
            {
               pipe.EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, f + num);
            }
            if (e == PipeProperty.EndCenterlineElevation)
            {
               pipe.EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, f);
            }
            if (e == PipeProperty.EndCrownElevation)
            {
               pipe.EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, f - num);
            }
            if (e == PipeProperty.HydraulicGradeLineUp)
            {
               pipe.HydraulicGradeLineUp = f;
            }
            if (e == PipeProperty.HydraulicGradeLineDown)
            {
               pipe.HydraulicGradeLineDown = f;
            }
            if (e == PipeProperty.EnergyGradeLineUp)
            {
               pipe.EnergyGradeLineUp = f;
            }
            if (e == PipeProperty.EnergyGradeLineDown)
            {
               pipe.EnergyGradeLineDown = f;
            }
            if (e == PipeProperty.FlowRate)
            {
               pipe.FlowRate = f;
            }
            if (e == PipeProperty.Slope)
            {
               // Sets the slope while holding the start point, so the end point moves to match. An
               // end elevation written in the same call would therefore not survive, but each call
               // sets only one property.
               pipe.SetSlopeHoldStart(f);
            }
            if (e == PipeProperty.JunctionLoss)
            {
               pipe.JunctionLoss = f;
            }
            // Committed even when no property matched e, which leaves the pipe unchanged.
            transaction.Commit();
         }
      }
   }
}
