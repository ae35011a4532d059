/*
 * Context-menu commands for the project explorer form. Each surface and feature-line command
 * follows the same path: read the single selected ListView item's ObjectId, lock the active
 * document, open the object for write in a transaction, edit it, commit, then repopulate the
 * affected list. The Create*MenuItem methods store in each item's Tag the data its click handler
 * later unpacks. The Tag is either a bare ObjectId or a ListView/ObjectId pair, and the handler's
 * cast must match that choice. The dialog helpers show modal forms through AcApp.ShowModalDialog
 * and return the DialogResult together with the chosen values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CivilSurface = Autodesk.Civil.DatabaseServices.Surface;

internal sealed partial class ProjectExplorerForm : Form
 {
  private void RebuildSurfaceClick(object sender, EventArgs e)
  {
   ListView list = lvSurfaces;
   // Runs only with exactly one selection, so GetSingleSelectedObjectId has one item to read.
   if (list.SelectedItems.Count != 1)
   {
    return;
   }
   ObjectId id = GetSingleSelectedObjectId(list);
   Document document = AcApp.DocumentManager.MdiActiveDocument;
   // The document lock is required because this handler runs from a modeless form, outside an
   // AutoCAD command context.
   using (document.LockDocument())
   {
    using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
    {
     // The `as` cast gives null when the id is not a Civil surface, and then nothing is committed.
     CivilSurface surface = transaction.GetObject(id, OpenMode.ForWrite) as CivilSurface;
     if (surface != null)
     {
      try
      {
       surface.Rebuild();
      }
      catch (Autodesk.Civil.SurfaceException)
      {
       MessageBox.Show("The operation was unsuccessful.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      // Commit runs after the catch, so it happens whether or not Rebuild threw a
      // SurfaceException.
      transaction.Commit();
     }
    }
   }
   // The list is rebuilt after the transaction is disposed, so it reads the committed state; the
   // current selected name is passed back in.
   PopulateSurfaceListView(false, lvSurfaces, lvTriangles, GetSingleSelectedName(lvSurfaces), displayOptions.Widths5, ItemContextMenu);
  }

  private void RaiseSurfaceClick(object sender, EventArgs e)
  {
   ListView list = lvSurfaces;
   if (list.SelectedItems.Count != 1)
   {
    return;
   }
   ObjectId id = GetSingleSelectedObjectId(list);
   Document document = AcApp.DocumentManager.MdiActiveDocument;
   using (document.LockDocument())
   {
    using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
    {
     CivilSurface surface = transaction.GetObject(id, OpenMode.ForWrite) as CivilSurface;
     if (surface != null)
     {
      // The delta starts at 0 and is filled in by PromptDistance through ref.
      double delta = 0d;
      TinSurface tinSurface = surface as TinSurface;
      if (tinSurface != null)
      {
       DialogResult result = PromptDistance("Raise or lower entire surface by:", displayOptions.WorldDecimalPlaces, ref delta, true);
       if (result == DialogResult.OK)
       {
        try
        {
         // For example, a delta of -0.5 lowers every point of the TIN surface by 0.5 drawing
         // units.
         tinSurface.RaiseSurface(delta);
        }
        catch (Autodesk.Civil.SurfaceException)
        {
         MessageBox.Show("The operation was unsuccessful.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        transaction.Commit();
       }
      }
      else
      {
       // Surfaces that are not TinSurface still get the prompt, called with false as its last
       // argument, but its result is ignored and the transaction is never committed.
       PromptDistance("Raise or lower entire surface by:", displayOptions.WorldDecimalPlaces, ref delta, false);
      }
     }
    }
   }
   PopulateSurfaceListView(false, lvSurfaces, lvTriangles, GetSingleSelectedName(lvSurfaces), displayOptions.Widths5, ItemContextMenu);
  }

  private void AdjustFeatureLineClick(object sender, EventArgs e)
  {
   ListView list = lvSiteContent;
   if (list.SelectedItems.Count != 1)
   {
    return;
   }
   ObjectId id = GetSingleSelectedObjectId(list);
   double delta = 0d;
   // The prompt comes before the document lock, so cancelling returns without opening a
   // transaction.
   DialogResult result = PromptDistance("Featureline Elevation Adjustment", displayOptions.WorldDecimalPlaces, ref delta, true);
   if (result != DialogResult.OK)
   {
    return;
   }
   bool changed = false;
   Document document = AcApp.DocumentManager.MdiActiveDocument;
   using (document.LockDocument())
   {
    using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
    {
     FeatureLine featureLine = transaction.GetObject(id, OpenMode.ForWrite) as FeatureLine;
     if (featureLine != null)
     {
      // CivilBridge.RaiseFeatureLine reports through its return value whether anything changed;
      // that value alone decides whether to commit.
      changed = CivilBridge.RaiseFeatureLine(featureLine, delta);
     }
     if (!changed)
     {
      // Returning inside the using disposes the transaction uncommitted, which aborts any partial
      // edits, and it also skips the list refresh.
      return;
     }
     transaction.Commit();
    }
   }
   // The point list is refreshed only after a committed change.
   AddFeatureLinePoints(false, lvSiteContent, FeatureLineTargets, displayOptions.Widths12);
  }

  private ToolStripMenuItem CreateCorridorMenuItem(ObjectId id, bool enabled, string name)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Quick Report...";
   item.Tag = id;
   item.Name = name;
   // The transaction is read-only and never committed, so disposing it only ends the read.
   using (Transaction transaction = AcApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
   {
    // The same id is opened under three casts; at most one of them can be non-null, and that one
    // decides which handler the item gets.
    Corridor corridor = transaction.GetObject(id, OpenMode.ForRead) as Corridor;
    Alignment alignment = transaction.GetObject(id, OpenMode.ForRead) as Alignment;
    Profile profile = transaction.GetObject(id, OpenMode.ForRead) as Profile;
    if (corridor != null)
    {
     // Corridors get OnCollectNamedEntriesClick; alignments and profiles share
     // OnCollectItemNamesClick; any other type falls through to OnBuildKeyedListClick.
     item.Click += new EventHandler(OnCollectNamedEntriesClick);
    }
    else if (alignment != null)
    {
     item.Click += new EventHandler(OnCollectItemNamesClick);
    }
    else if (profile != null)
    {
     item.Click += new EventHandler(OnCollectItemNamesClick);
    }
    else
    {
     item.Click += new EventHandler(OnBuildKeyedListClick);
    }
   }
   item.Enabled = enabled;
   return item;
  }

  private ToolStripMenuItem CreateEditMenuItem(ListView list, bool enabled)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Edit...";
   item.Enabled = enabled;
   item.Click += new EventHandler(EditItemClick);
   return item;
  }

  private void EditItemClick(object sender, EventArgs e)
  {
   EditSelectedValue(lvBlockAttributes);
  }

  private ToolStripMenuItem CreateRefreshMenuItem(ListView list, bool enabled)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Refresh";
   item.Enabled = false;
   return item;
  }

  private ToolStripMenuItem CreateIsolateMenuItem(ObjectId id, bool enabled)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Isolate on Network View...";
   item.Enabled = enabled;
   item.Tag = id;
   item.Click += new EventHandler(IsolateOnNetworkClick);
   return item;
  }

  private ToolStripMenuItem CreateSwapMenuItem(ListView list, ObjectId id, bool enabled)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Swap Part...";
   item.Enabled = enabled;
   // The Tag pairs the list with the id because SwapPartClick casts the Tag back to exactly this
   // KeyValuePair type.
   item.Tag = new KeyValuePair<ListView, ObjectId>(list, id);
   item.Click += new EventHandler(SwapPartClick);
   return item;
  }

  private void SwapPartClick(object sender, EventArgs e)
  {
   KeyValuePair<ListView, ObjectId> pair = (KeyValuePair<ListView, ObjectId>)((ToolStripMenuItem)sender).Tag;
   ObjectId id = pair.Value;
   // Only the id half of the pair is used here.
   SurfaceDescriber.DeleteNetworkPart(id);
  }

  private ToolStripMenuItem CreatePropertiesMenuItem(ListView list, ObjectId id, string name, bool enabled)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Properties...";
   item.Enabled = enabled;
   // ShowItemDetails expects this pair in the Tag and the item's Name as the selected name.
   item.Tag = new KeyValuePair<ListView, ObjectId>(list, id);
   item.Name = name;
   item.Click += new EventHandler(ShowItemDetails);
   return item;
  }

  private void ShowItemDetails(object sender, EventArgs e)
  {
   KeyValuePair<ListView, ObjectId> pair = (KeyValuePair<ListView, ObjectId>)((ToolStripMenuItem)sender).Tag;
   ListView list = pair.Key;
   ObjectId id = pair.Value;
   string name = ((ToolStripMenuItem)sender).Name;
   // ActiveList and SelectedName are set before EditProperties runs, so form state records which
   // list and item the edit came from.
   ActiveList = list;
   SelectedName = name;
   SurfaceDescriber.EditProperties(id);
  }

  private ToolStripMenuItem CreateShowMenuItem(ListView list, ObjectId id, string name)
  {
   ToolStripMenuItem item = new ToolStripMenuItem();
   item.Text = "Properties...";
   item.Enabled = true;
   // Unlike CreatePropertiesMenuItem, the Tag here is a bare ObjectId, which ShowObjectProperties
   // casts back directly.
   item.Tag = id;
   item.Name = name;
   item.Click += new EventHandler(ShowObjectProperties);
   return item;
  }

  private void ShowObjectProperties(object sender, EventArgs e)
  {
   ObjectId id = (ObjectId)((ToolStripMenuItem)sender).Tag;
   SurfaceDescriber.EditProperties(id);
  }

  private void IsolateOnNetworkClick(object sender, EventArgs e)
  {
   ObjectId id = (ObjectId)((ToolStripMenuItem)sender).Tag;
   RefreshDropDownLabels(id);
  }

  private void RefreshDropDownLabels(ObjectId id)
  {
   string firstName = "";
   string secondName = "";
   // GetPipeStructureIds fills both names through ref and returns the ids; the code indexes
   // positions 0 and 1, so the collection must hold at least two entries.
   ObjectIdCollection ids = SurfaceDescriber.GetPipeStructureIds(id, ref firstName, ref secondName);
   FirstDropDown.Text = firstName;
   SecondDropDown.Text = secondName;
   FirstDropDown.Tag = ids[0];
   SecondDropDown.Tag = ids[1];
   // The drop-down Tags hold the ids so UpdateProfileData and later code can read the current pair
   // back from the controls.
   UpdateProfileData(FirstDropDown.Tag, SecondDropDown.Tag);
   Redraw(ActiveIds, false);
  }

  private DialogResult ShowObjectPicker(ListView list, ObjectId id, out ObjectId selectedId, out string selectedName)
  {
   // The out values default to ObjectId.Null and an empty string, and they stay that way unless
   // the dialog returns OK.
   selectedId = ObjectId.Null;
   selectedName = string.Empty;
   AlignmentSelectorForm form = new AlignmentSelectorForm(displayOptions, id, ObjectId.Null, IconImages.Images);
   // The width arrays are new and zero-filled, with lengths matching the configured column counts.
   FillAlignmentTree(form.AlignmentsList, null, true, null, "", new int[displayOptions.ColumnWidths.Length], null);
   PopulateSurfaceListView(true, form.SurfacesList, null, "", new int[displayOptions.Indexes5.Length], null);
   DialogResult result = AcApp.ShowModalDialog(this.Handle, form, false);
   if (result == DialogResult.OK)
   {
    selectedId = form.SelectedId;
    selectedName = form.SelectedName;
   }
   return result;
  }

  private DialogResult ShowHistoryDialog(bool showAll)
  {
   int count = GroupIndexes.Count;
   int lastIndex = 0;
   // The guard avoids calling Last() on an empty collection, which would throw; with no groups,
   // lastIndex stays 0.
   if (GroupIndexes.Count > 0)
   {
    // Takes the first element of the last group; for example, if the last group is {12, 15},
    // lastIndex is 12.
    lastIndex = GroupIndexes.Last()[0];
   }
   OutputHistoryForm form = new OutputHistoryForm(HeaderFont, preferenceOptions.WarningHighlightColor, showAll, count, lastIndex);
   return AcApp.ShowModalDialog(this.Handle, form, false);
  }

  private DialogResult ShowChoiceDialog(string title, string label, ref int selectedKey, Dictionary<int, string> choices)
  {
   // OnTabChangedRefresh is detached while the modal dialog runs, so activation during the dialog
   // does not trigger a tab refresh; it is reattached as soon as the dialog returns.
   Activated -= new EventHandler(OnTabChangedRefresh);
   EditEnumForm form = new EditEnumForm(title, label, selectedKey, choices);
   DialogResult result = AcApp.ShowModalDialog(this.Handle, form, false);
   Activated += new EventHandler(OnTabChangedRefresh);
   if (result == DialogResult.OK)
   {
    // On OK the caller's key is replaced with the form's choice; otherwise the key is unchanged
    // and the current tab is refreshed instead.
    selectedKey = form.SelectedKey;
   }
   else
   {
    RefreshSelectedTab();
   }
   return result;
  }
 }
