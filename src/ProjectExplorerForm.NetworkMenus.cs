/*
 * Builds the right-click menus for the explorer's list views and routes the clicks that add
 * drawing objects to object sets. Each Opening handler takes its ListView from the menu's Tag,
 * rebuilds the menu from scratch and fills it from the current selection. The set submenus encode
 * a set index in each item's Name and the target ObjectId in its Tag. The click handlers read
 * those back, first creating a new set when the create entry was chosen, then add the object or
 * baselines to the set. Set positions come from enumerating SetNames, while a newly created set is
 * taken to be the last entry of objectSets.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;
using System.ComponentModel;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Civ = Autodesk.Civil.DatabaseServices;
using ToolTip = System.Windows.Forms.ToolTip;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

//--------------------------------------------------------------------------------------------
internal sealed partial class ProjectExplorerForm : System.Windows.Forms.Form
{
  //------------------------------------------------------------------------------------------
  // OnBaselineMenuOpening:
  // Create the context menu for the baseline list.
  //------------------------------------------------------------------------------------------
  private void OnBaselineMenuOpening(object sender, CancelEventArgs e)
  {
    // The menu's Tag must already hold the ListView this menu serves, or the cast fails before any
    // item is built.
    ListView listView = (ListView)BaselineMenu.Tag;

    // The menu is cleared on every opening so its items always match the selection at that moment
    // and never pile up.
    BaselineMenu.Items.Clear();

    ObjectId idSel = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    bool selected = false;
    string name = "";
    // CollectSelectedItems returns every selected id and fills idSel, name and selected through
    // the ref arguments, which the later builders use.
    List<ObjectId> ids = CollectSelectedItems(listView, ref idSel, ref name, ref selected);

    // With nothing selected the handler returns at once, leaving the menu empty and e.Cancel as it
    // came in.
    if (ids.Count > 0)
      BaselineMenu.Items.Add(BuildZoomToObjectsItem(ids));
    else
      return;

    BaselineMenu.Items.Add(BuildPanToObjectsItem(ids));

    BaselineMenu.Items.Add(new ToolStripSeparator()); // ------------------

    // The baseline menu offers no Select item, unlike the structure, corridor and section menus.
    BaselineMenu.Items.Add(CreateCorridorMenuItem(idSel, selected, ""));

    // AddObjectSetMenu puts the submenu into the menu itself and also returns it, so it is passed
    // to Items.Add here as well.
    BaselineMenu.Items.Add(AddObjectSetMenu(BaselineMenu, idSel, selected));

    BaselineMenu.Items.Add(new ToolStripSeparator()); // ------------------

    BaselineMenu.Items.Add(CreatePropertiesMenuItem(listView, idSel, name, selected));

    e.Cancel = false;
  }

  //------------------------------------------------------------------------------------------
  private void OnBaselineListMouseUp(object sender, MouseEventArgs e)
  {
    // Forwards the mouse-up to the shared helper for the lvStructures list.
    ListViewHelpers.ShowContextMenuOnRightClick(e, lvStructures);
  }

  //------------------------------------------------------------------------------------------
  // OnViewMenuOpening:
  // Create the context menu for the structure list.
  //------------------------------------------------------------------------------------------
  private void OnViewMenuOpening(object sender, CancelEventArgs e)
  {
    // Same rebuild pattern as the baseline menu, using StructureMenu and its tagged ListView.
    ListView listView = (ListView)StructureMenu.Tag;

    StructureMenu.Items.Clear();

    ObjectId idSel = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    bool selected = false;
    string name = "";
    List<ObjectId> ids = CollectSelectedItems(listView, ref idSel, ref name, ref selected);

    if (ids.Count > 0)
      StructureMenu.Items.Add(BuildSelectObjectsItem(ids));
    else
      return;

    StructureMenu.Items.Add(BuildZoomToObjectsItem(ids));

    StructureMenu.Items.Add(BuildPanToObjectsItem(ids));

    StructureMenu.Items.Add(new ToolStripSeparator()); // ------------------

    // The structure menu offers Swap where the baseline menu offers the corridor and object set
    // entries.
    StructureMenu.Items.Add(CreateSwapMenuItem(listView, idSel, selected));

    StructureMenu.Items.Add(new ToolStripSeparator()); // ------------------

    StructureMenu.Items.Add(CreatePropertiesMenuItem(listView, idSel, name, selected));

    e.Cancel = false;
  }

  //------------------------------------------------------------------------------------------
  private void OnSetListMouseUp(object sender, MouseEventArgs e)
  {
    // Forwards the mouse-up to the shared helper for the lvPipes list.
    ListViewHelpers.ShowContextMenuOnRightClick(e, lvPipes);
  }

  //------------------------------------------------------------------------------------------
  // OnCorridorMenuOpening2:
  // Create the context menu for a corridor.
  //------------------------------------------------------------------------------------------
  private void OnCorridorMenuOpening2(object sender, CancelEventArgs e)
  {
    ListView listView = (ListView)CorridorMenu.Tag;

    CorridorMenu.Items.Clear();

    ObjectId idSel = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    bool selected = false;
    string name = "";
    List<ObjectId> ids = CollectSelectedItems(listView, ref idSel, ref name, ref selected);

    if (ids.Count > 0)
      CorridorMenu.Items.Add(BuildSelectObjectsItem(ids));
    else
      return;

    CorridorMenu.Items.Add(BuildZoomToObjectsItem(ids));

    CorridorMenu.Items.Add(BuildPanToObjectsItem(ids));

    CorridorMenu.Items.Add(new ToolStripSeparator()); // ------------------

    // Isolate appears only in the corridor menu, in its own group between the view items and Swap.
    CorridorMenu.Items.Add(CreateIsolateMenuItem(idSel, selected));

    CorridorMenu.Items.Add(new ToolStripSeparator());  // ------------------

    CorridorMenu.Items.Add(CreateSwapMenuItem(listView, idSel, selected));

    CorridorMenu.Items.Add(new ToolStripSeparator());  // ------------------

    // Corridor properties.
    CorridorMenu.Items.Add(CreatePropertiesMenuItem(listView, idSel, name, selected));

    e.Cancel = false;
  }

  //------------------------------------------------------------------------------------------
  private void OnCorridorListMouseUp(object sender, MouseEventArgs e)
  {
    // Forwards the mouse-up to the shared helper for the lvSampleLineGroups list.
    ListViewHelpers.ShowContextMenuOnRightClick(e, lvSampleLineGroups);
  }

  //------------------------------------------------------------------------------------------
  // OnSetMenuOpening:
  // Create the context menu for the set list.
  //------------------------------------------------------------------------------------------
  private void OnSetMenuOpening(object sender, CancelEventArgs e)
  {
    // Builds the same items in the same order as the baseline menu, but on SetMenu.
    ListView listView = (ListView)SetMenu.Tag;

    SetMenu.Items.Clear();

    ObjectId idSel = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    bool selected = false;
    string name = "";
    List<ObjectId> ids = CollectSelectedItems(listView, ref idSel, ref name, ref selected);

    if (ids.Count > 0)
      SetMenu.Items.Add(BuildZoomToObjectsItem(ids));
    else
      return;

    SetMenu.Items.Add(BuildPanToObjectsItem(ids));

    SetMenu.Items.Add(new ToolStripSeparator()); // ------------------

    SetMenu.Items.Add(CreateCorridorMenuItem(idSel, selected, ""));

    SetMenu.Items.Add(AddObjectSetMenu(SetMenu, idSel, selected));

    SetMenu.Items.Add(new ToolStripSeparator()); // ------------------

    SetMenu.Items.Add(CreatePropertiesMenuItem(listView, idSel, name, selected));

    e.Cancel = false;
  }

  //------------------------------------------------------------------------------------------
  // Object set menu items.
  //------------------------------------------------------------------------------------------
  #region ListViewItem Contextmenu

  private ToolStripMenuItem AddObjectSetMenu(ContextMenuStrip menu, ObjectId id, bool selected)
  {
    // Submenu with one entry per known object set, plus a final entry that creates a new set.
    ToolStripMenuItem profItem = new ToolStripMenuItem("Add to Object Set");

    // Starts at -1 so the first set gets index 0. The index is its position in the SetNames
    // enumeration, not the dictionary key. With two sets the entries are named "0" and "1".
    int nProf = - 1;

    foreach (KeyValuePair<int, string[]> profKey in SetNames)
    {
      string name = profKey.Value[0];
      nProf++;

      profItem.DropDownItems.Add(CreateMenuItem(name, nProf, id, selected));
    }

    // The separator is added only when at least one set entry sits above the create entry.
    if (SetNames.Count > 0)
      profItem.DropDownItems.Add(new ToolStripSeparator());

    // Index -1 marks the create entry. OnSetItemClick tests for a negative value to prompt for a
    // new set.
    profItem.DropDownItems.Add(CreateMenuItem("Create Object Set...", -1, id, selected));

    menu.Items.Add(profItem);

    return profItem;
  }

  private ToolStripMenuItem AddBaselineMenu(ContextMenuStrip menu, ObjectId id, bool selected, int nMenuOption)
  {
    int nProf;
    // A negative nMenuOption means every baseline of the corridor. Otherwise it is the index of
    // one baseline.
    string itemMenuText = (nMenuOption < 0) ? "Add All Baselines to Object Set" : "Add Baseline to Object Set";
    ToolStripMenuItem baseItem = new ToolStripMenuItem(itemMenuText);

    nProf = - 1;

    // Uses the same 0-based numbering as AddObjectSetMenu, so a given index points to the same set
    // in both menus.
    foreach (KeyValuePair<int, string[]> profKey in SetNames)
    {
      string name = profKey.Value[0];
      nProf++;

      baseItem.DropDownItems.Add(CreateBaselineMenuItem(name, nProf, id, selected, nMenuOption));
    }

    if (SetNames.Count > 0)
      baseItem.DropDownItems.Add(new ToolStripSeparator());

    baseItem.DropDownItems.Add(CreateBaselineMenuItem("Create Object Set...", -1, id, selected, nMenuOption));

    menu.Items.Add(baseItem);

    return baseItem;
  }

  private ToolStripMenuItem CreateMenuItem(string strAcedCommand, int nProfId, ObjectId id, bool selected)
  {
    ToolStripMenuItem item = new ToolStripMenuItem();
    item.Text = strAcedCommand;
    // Every entry is disabled unless the selection yielded a usable single object.
    item.Enabled = selected;
    // The set index is stored as text in Name and parsed back in OnSetItemClick.
    item.Name = nProfId.ToString();
    item.Tag = id;

    item.Click += new EventHandler(OnSetItemClick);

    return item;
  }

  private ToolStripMenuItem CreateBaselineMenuItem(string strAcedCommand, int nProfId, ObjectId id, bool selected, int nMenuOption)
  {
    ToolStripMenuItem item = new ToolStripMenuItem();
    item.Text = strAcedCommand;
    item.Enabled = selected;

    // Name packs two integers as "set|option". For example, "1|-1" means set 1 with all baselines,
    // and "-1|2" means a new set with baseline 2.
    item.Name = nProfId.ToString() + "|" + nMenuOption.ToString();
    // The Tag holds the boxed ObjectId, which the click handler unboxes.
    item.Tag = id;

    item.Click += new EventHandler(OnBaselineItemClick);

    return item;
  }

  private void OnBaselineItemClick(object sender, EventArgs e)
  {
    int i;

    ObjectId id = (ObjectId)((ToolStripMenuItem)sender).Tag;

    // Part 0 of the split Name is the set index and part 1 is the baseline option, as written by
    // CreateBaselineMenuItem.
    i = int.Parse(((ToolStripMenuItem)sender).Name.Split('|')[0]);

    int k = int.Parse(((ToolStripMenuItem)sender).Name.Split('|')[1]);

    // A negative set index is the create entry. If the prompt is declined nothing is added, and if
    // a set is created it is taken to be the last entry of objectSets.
    if (i < 0)
    {
      if (!PromptCreateObjectSet())
        return;

      i = objectSets.Count - 1;
    }

    Document doc = AcadApp.DocumentManager.MdiActiveDocument;

    using (Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
    {
      // A negative option adds every baseline. The corridor is opened to read its baseline count,
      // and AddBaseline is called for indexes 0 through Count-1. For a corridor with three
      // baselines, that is 0, 1 and 2.
      if (k < 0)
      {
        Corridor corridor = acTrans.GetObject(id, OpenMode.ForRead) as Corridor;

        int m = 0;

        while (m < corridor.Baselines.Count)
        {
          AddBaseline(acTrans, id, m, i);

          m++;
        }
      }
      else
      {
        // A single baseline is added by its index within the corridor.
        AddBaseline(acTrans, id, k, i);
      }
    }
  }

  private void OnSetItemClick(object sender, EventArgs e)
  {
    int i;
    // The Name holds the set index written by CreateMenuItem. The value -1 means create a new set
    // first.
    i = int.Parse(((ToolStripMenuItem)sender).Name);

    if (i < 0)
    {
      if (!PromptCreateObjectSet())
        return;

      // The newly created set is assumed to be appended, so its index is Count-1.
      i = objectSets.Count - 1;
    }

    ObjectId id = (ObjectId)((ToolStripMenuItem)sender).Tag;

    AddObjectToSet(id, i);
  }

  #endregion

  //------------------------------------------------------------------------------------------
  private void OnSectionListMouseUp(object sender, MouseEventArgs e)
  {
    // Forwards the mouse-up to the shared helper for the lvSampleLines list.
    ListViewHelpers.ShowContextMenuOnRightClick(e, lvSampleLines);
  }

  //------------------------------------------------------------------------------------------
  // OnSectionMenuOpening2:
  // Create the context menu for the section list.
  //------------------------------------------------------------------------------------------
  private void OnSectionMenuOpening2(object sender, CancelEventArgs e)
  {
    // Builds the shortest of the menus: select, zoom, pan and properties only.
    ListView listView = (ListView)SectionMenu.Tag;

    SectionMenu.Items.Clear();

    ObjectId idSel = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
    bool selected = false;
    string name = "";
    List<ObjectId> ids = CollectSelectedItems(listView, ref idSel, ref name, ref selected);

    if (ids.Count > 0)
      SectionMenu.Items.Add(BuildSelectObjectsItem(ids));
    else
      return;

    SectionMenu.Items.Add(BuildZoomToObjectsItem(ids));

    SectionMenu.Items.Add(BuildPanToObjectsItem(ids));

    SectionMenu.Items.Add(new ToolStripSeparator()); // ------------------

    SectionMenu.Items.Add(CreatePropertiesMenuItem(listView, idSel, name, selected));

    e.Cancel = false;
  }

  //------------------------------------------------------------------------------------------
  private void OnViewListMouseUp(object sender, MouseEventArgs e)
  {
    // Forwards the mouse-up to the shared helper for the lvSampleLinePoints list.
    ListViewHelpers.ShowContextMenuOnRightClick(e, lvSampleLinePoints);
  }
}
//--------------------------------------------------------------------------------------------
