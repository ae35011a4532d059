  /*
   * Opens the matching Civil 3D property editor for an object chosen in the explorer, and renames
   * corridor baselines, baseline regions and offset baselines. EditProperties first runs a short
   * locked transaction that counts a point group's points, turns away block references with no
   * attributes, or preselects any other object. After the lock is released it sends an editing
   * command chosen by the object's exact runtime class. RenameBaselineEntry checks the new name
   * against invalidNamePattern, then opens the corridor for write and picks which level to rename
   * from which indices are negative. It refuses names already used by siblings and commits only
   * when a rename happens.
   */
  using Autodesk.AutoCAD.ApplicationServices;
  using Autodesk.AutoCAD.DatabaseServices;
  using Autodesk.AutoCAD.Runtime;
  using Autodesk.Civil.DatabaseServices;
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Text.RegularExpressions;
  using ObreRel.C3D.ProjectExplorer;

  internal sealed partial class SurfaceDescriber
  {
    internal static void EditProperties(ObjectId objectId) 
    {
      // Stays 0 unless the object is a point group; the last dispatch check uses it, so an empty
      // point group opens no dialog.
      int pointCount = 0;

      if (objectId.IsNull)
      {
        return;
      }

      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      // The lock and transaction cover only the preparation step; both are disposed before any
      // command is sent below.
      DocumentLock docLock = doc.LockDocument();
      try 
      {
        Transaction tr = doc.Database.TransactionManager.StartTransaction();
        try 
        {
          // Comparing ObjectClass with == matches only that exact runtime class, not derived
          // classes.
          if (objectId.ObjectClass == RXObject.GetClass(typeof(PointGroup))) 
          {
            pointCount = CountGroupPoints(objectId);
          }
          else if (objectId.ObjectClass == RXObject.GetClass(typeof(BlockReference)))
          {
            BlockReference blockRef = tr.GetObject(objectId, OpenMode.ForRead) as BlockReference;
            // If the cast gives null, nothing is shown and the method goes on to commit as usual.
            if (blockRef != null && blockRef.AttributeCollection.Count == 0)
            {
              MessageBox.Show("This block reference contains no editable attributes.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
              // Returning here skips Commit, so the finally blocks dispose an uncommitted,
              // read-only transaction and then the lock; no command is sent.
              return;
            }
          }
          else 
          {
            // Every class other than point groups and block references is put in the implied
            // selection, so the command sent below acts on this object. A class that has no
            // command below is only selected.
            EntityStyler.SetImpliedSelection(tr, new List<ObjectId>(new ObjectId[] { objectId }));
          }
          tr.Commit();
        }
        finally
        {
          if (tr != null)
          {
            tr.Dispose();
          }
        }
      }
      finally
      {
        if (docLock != null)
        {
          docLock.Dispose();
        }
      }

      // The runtime-class checks below run in order, and the first match sends its command and
      // returns. The four surface classes share one command.
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Alignment)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditAlignmentProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Profile)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditProfileProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Network)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditNetworkProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Structure)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditStructureProps");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Pipe)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditPipeProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(FeatureLine)))
      {
        RentadorProjectExplorer.SendCommand("_AeccFeatureLineProps");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Parcel)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditParcelProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(TinSurface)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSurfaceProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(GridSurface)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSurfaceProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(TinVolumeSurface)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSurfaceProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(GridVolumeSurface)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSurfaceProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Assembly)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditAssemblyProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Subassembly)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSubassemblyProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(Corridor)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditCorridorProperties");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(SampleLineGroup)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSampleLineGroupProps");
        return;
      }
      if (objectId.ObjectClass == RXObject.GetClass(typeof(SampleLine)))
      {
        RentadorProjectExplorer.SendCommand("_AeccEditSampleLinesProperties");
        return;
      }
      // Only block references that have at least one attribute get here, because the others
      // returned early.
      if (objectId.ObjectClass == RXObject.GetClass(typeof(BlockReference)))
      {
        RentadorProjectExplorer.SendCommand("_eattedit");
        return;
      }
      // For a point group, pointCount must be positive; a group with 0 points falls through and
      // nothing happens.
      if (objectId.ObjectClass == RXObject.GetClass(typeof(PointGroup)) && pointCount > 0)
      {
        RentadorProjectExplorer.SendCommand("_AeccShowPointGroupProperties");
      }
    }
    
    /// <summary>
    /// Returns true only after the new name is written and the transaction is committed; every
    /// rejection shows a message or returns quietly with false.
    /// </summary>
    internal static bool RenameBaselineEntry(ObjectId corridorId, int baselineIndex, int regionIndex, int offsetIndex, string newName) 
    {
      bool renamed = false;
      string duplicateMessage = "The name you entered ({0}) is a duplicate. Please enter a new name.";

      Regex namePattern = new Regex(invalidNamePattern);
      // A name that fails the pattern is refused before the document is locked or anything is
      // opened.
      if (!namePattern.IsMatch(newName))
      {
        string invalidMessage = "The name you entered ({0}) contains invalid characters. Please enter a new name.";
        MessageBox.Show(string.Format(invalidMessage, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return renamed;
      }
      
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      DocumentLock docLock = doc.LockDocument();
      try 
      {
        Transaction tr = doc.Database.TransactionManager.StartTransaction();
        try 
        {
          Corridor corridor = tr.GetObject(corridorId, OpenMode.ForWrite) as Corridor;

          // A null result means the id is not a corridor, so the method returns false without
          // committing.
          if (corridor == null)
          {
            return renamed;
          }

          // Both indices negative means the baseline itself is renamed. A regionIndex of 0 or more
          // with a negative offsetIndex renames a region, and both 0 or more renames an offset
          // baseline.
          if (regionIndex < 0 && offsetIndex < 0)
          {
            List<string> baselineNames = new List<string>();
            // The entry being renamed is left out of the list, so entering its current name again
            // is not treated as a duplicate.
            for (int i = 0; i < corridor.Baselines.Count; i++)
            {
              if (i != baselineIndex)
              {
                baselineNames.Add(corridor.Baselines[i].Name.ToString());
              }
            }
            // List.Contains compares case-sensitively, so "Left" is refused if a sibling is named
            // "Left" but accepted if the sibling is named "left".
            if (baselineNames.Contains(newName))
            {
              MessageBox.Show(string.Format(duplicateMessage, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
              return renamed;
            }
            // An out-of-range baselineIndex throws here or when the names are gathered; the
            // finally blocks then dispose the transaction without committing.
            corridor.Baselines[baselineIndex].Name = newName;

            renamed = true;
            // Commit must come before the return; the finally blocks then dispose the transaction
            // and the lock.
            tr.Commit();
            return renamed;
          }

          if (regionIndex >= 0 && offsetIndex < 0)
          {
            Baseline baseline = corridor.Baselines[baselineIndex];
            List<string> regionNames = new List<string>();
            for (int i = 0; i < baseline.BaselineRegions.Count; i++)
            {
              if (i != regionIndex)
              {
                regionNames.Add(baseline.BaselineRegions[i].Name.ToString());
              }
            }
            if (regionNames.Contains(newName))
            {
              MessageBox.Show(string.Format(duplicateMessage, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
              return renamed;
            }
            baseline.BaselineRegions[regionIndex].Name = newName;

            renamed = true;
            tr.Commit();
            return renamed;
          }

          if (regionIndex >= 0 && offsetIndex >= 0)
          {
            BaselineRegion region = corridor.Baselines[baselineIndex].BaselineRegions[regionIndex];
            List<string> offsetNames = new List<string>();
            for (int i = 0; i < region.OffsetBaselines.Count; i++)
            {
              if (i != offsetIndex)
              {
                offsetNames.Add(region.OffsetBaselines[i].Name.ToString());
              }
            }
            if (offsetNames.Contains(newName))
            {
              MessageBox.Show(string.Format(duplicateMessage, newName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
              return renamed;
            }
            region.OffsetBaselines[offsetIndex].Name = newName;

            renamed = true;
            tr.Commit();
            return renamed;
          }
        }
        finally
        {
          if (tr != null)
          {
            tr.Dispose();
          }
        }
      }
      finally
      {
        if (docLock != null)
        {
          docLock.Dispose();
        }
      }
      // Reached when no branch applies, for example regionIndex -1 with offsetIndex 0; the
      // transaction is disposed without a commit and false is returned.
      return renamed;
    }
  }
