/*
 * Fills the form's lists for object sets and for the object chosen inside a set. RefreshDetailView
 * casts the chosen drawing object to each Civil 3D type it supports and hands off to the matching
 * builder. It then attaches that builder's key handlers to lvObjectSetDetail. It also detaches
 * every such handler at the start of each refresh, so the handlers follow the current object.
 * PopulateGroupItems lists each object set with its object count, type label and paths, and a
 * status from ValidateOutputPaths plus a tooltip of path warnings. SplitAndTrimFields parses the
 * stored corridor string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

internal sealed partial class ProjectExplorerForm : Form
{
  #region ListViewItem Selection

  /// <summary>
  /// Rebuilds the detail list for the one object selected in lvObjectSets and lvObjectSetContent. It
  /// clears the list first, so an empty list is left when no single object is chosen.
  /// </summary>
  private void RefreshDetailView(bool UpdateColumnWidth)
  {
    // The active document supplies the database for every transaction this method opens.
    Document doc = 
      AcadApplication.DocumentManager.MdiActiveDocument;

    ListView.ListViewItemCollection viewItems = 
      lvObjectSetDetail.Items;

    // Clearing items and Tag first means every early return below leaves an empty detail list.
    viewItems.Clear();
    lvObjectSetDetail.Tag = null;

    // Every key handler that any branch below may attach is removed here, so repeated refreshes
    // never stack duplicate handlers. In C#, removing a handler that was never attached does
    // nothing.
    lvObjectSetDetail.KeyDown -= 
      (ExpandSidebarItems);

    lvObjectSetDetail.KeyDown -=
      (ExpandPrimaryTree);

    lvObjectSetDetail.KeyDown -=
      (SelectListNode);

    lvObjectSetDetail.KeyDown -=
      (ApplySelectedPointsWithCtrl);

    lvObjectSetDetail.KeyDown -=
      (SelectKeyedPoints);

    lvObjectSetDetail.KeyDown -=
      (SelectTaggedItem);

    lvObjectSetDetail.KeyDown -=
      (PassKeyDownToPanel);

    lvObjectSetDetail.KeyDown -=
      (HandleDetailKeyDown);

    lvObjectSetDetail.KeyDown -=
      (PassKeyDownToToolbar);

    lvObjectSetDetail.KeyDown -=
      (CommitListSelectionOnKey);

    lvObjectSetDetail.KeyUp -=
      (DeselectKeyedPoints);

    lvObjectSetDetail.KeyUp -=
      (CollapseSidebarItems);

    lvObjectSetDetail.KeyUp -=
      (CollapsePrimaryTree);

    lvObjectSetDetail.KeyUp -=
      (DeselectListNode);

    lvObjectSetDetail.KeyUp -=
      (ApplySelectedPoints);

    lvObjectSetDetail.KeyUp -=
      (DeselectTaggedItem);

    lvObjectSetDetail.KeyUp -=
      (PassKeyUpToPanel);

    lvObjectSetDetail.KeyUp -=
      (HandleDetailKeyUp);

    lvObjectSetDetail.KeyUp -=
      (PassKeyUpToToolbar);

    lvObjectSetDetail.KeyUp -=
      (CommitListSelectionOnKeyAlt);

    // The surface branch attaches this handler, so it is detached along with the key handlers.
    lvObjectSetDetail.SelectedIndexChanged -=
      (StartTimerForSurfaceLists);

    // Both buttons start disabled: only the alignment branch re-enables Compare To, and only the
    // corridor branch re-enables Filter.
    btnObjectSetFilter.Enabled =
      btnObjectSetCompareTo.Enabled =
      false;

    // Exactly one set and exactly one object must be selected; with none or several, the list
    // stays empty and no handlers are attached.
    if (lvObjectSets.SelectedItems.Count != 1 || lvObjectSetContent.SelectedItems.Count != 1)
    {
      return;
    }

    ObjectId objectId;
    int selectedGroupIndex = 
      lvObjectSets.SelectedItems[0].Index;

    int selectedItemIndex = 
      lvObjectSetContent.SelectedItems[0].Index;

    // objectSets is indexed by set, then by object; Key is the drawing object's id and Value is a
    // string that the alignment and corridor branches parse.
    objectId = objectSets[selectedGroupIndex][selectedItemIndex].Key;

    // Erased, invalid or null ids leave the list empty instead of failing in GetObject.
    if (objectId.IsErased || !objectId.IsValid || objectId.IsNull)
    {
      return;
    }

    Profile profile;
    Surface surface;
    Corridor corridor;
    PointGroup pointGroup;
    Assembly assembly;
    FeatureLine featureLine;
    SampleLineGroup sampleLineGroup;
    Network network;
    Parcel parcel;
    BlockTableRecord blockTableRecord;
    Alignment alignment;

    using (Transaction transaction = doc.Database.TransactionManager.StartTransaction())
    {
      // The object is opened read-only only to find its type; each cast below yields null unless
      // the object is that type.
      DBObject dbObject = transaction.GetObject
      (
        objectId, 
        OpenMode.ForRead
      );

      profile = 
        dbObject as Profile;

      surface =
        dbObject as Surface;

      corridor =
        dbObject as Corridor;

      pointGroup =
        dbObject as PointGroup;

      assembly =
        dbObject as Assembly;

      featureLine =
        dbObject as FeatureLine;

      sampleLineGroup =
        dbObject as SampleLineGroup;

      network =
        dbObject as Network;

      parcel =
        dbObject as Parcel;

      blockTableRecord =
        dbObject as BlockTableRecord;

      // A profile is shown through its parent alignment: opening the profile's AlignmentId sends
      // both profiles and alignments down the alignment branch.
      if (profile == null)
      {
        alignment = dbObject as Alignment;
      }
      else
      {
        alignment = transaction.GetObject
        (
          profile.AlignmentId,
          OpenMode.ForRead
        ) as Alignment;
      }
    }

    // Branches are tried in this order: alignment or profile, assembly, corridor, point group,
    // surface, feature line, parcel, block table record, network, sample line group. Any other
    // type leaves the list empty.
    if(alignment != null)
    {
      btnObjectSetCompareTo.Enabled = true;

      // These ref locals only receive what BuildProfileList reports back; this method does not
      // read them afterwards.
      Dictionary<ColumnKind, string[]> specifiedFormatValues =
        new Dictionary<ColumnKind, string[]>();

      List<ColumnKind> specifiedFormatValuesKeys =
        new List<ColumnKind>();

      double plotOrdinate = 0;
      double plotScale = 0;
      double pointStyle = 0;
      double pointSize = 0;
      double pointSizeScale = 0;
      int pointCodeStatus = -1;
      ObjectId pointStyleId = ObjectId.Null;

      ObjectId alignmentObjectId = ObjectId.Null;
      using (Transaction handleTransaction = doc.Database.TransactionManager.StartTransaction())
      {
        // The stored Value string is resolved as a handle, and the resulting id, not objectId, is
        // what BuildProfileList receives.
        alignmentObjectId = SurfaceDescriber.GetObjectIdFromHandle
        (
          handleTransaction,
          objectSets[selectedGroupIndex][selectedItemIndex].Value
        );
      }

      BuildProfileList
      (
        UpdateColumnWidth, 
        lvObjectSetContent, 
        lvObjectSetDetail, 
        alignmentObjectId,
        ref specifiedFormatValues, 
        ref specifiedFormatValuesKeys, 
        ref plotOrdinate,
        ref plotScale,
        ref pointStyle, 
        ref pointSize, 
        ref pointSizeScale, 
        false, 
        ref pointStyleId, 
        ref pointCodeStatus
      );

      // Alignments get the sidebar expand/collapse pair; the next refresh detaches it.
      lvObjectSetDetail.KeyDown +=
        ExpandSidebarItems;

      lvObjectSetDetail.KeyUp +=
        CollapseSidebarItems;
    }
    else if (assembly != null)
    {
      // The zeroed array is sized to match Widths24.
      BuildAssemblyTree
      (
        UpdateColumnWidth, 
        lvObjectSetContent, 
        lvObjectSetDetail, 
        "", 
        new int[displayOptions.Widths24.Length]
      );
      lvObjectSetDetail.KeyDown +=
        HandleDetailKeyDown;

      lvObjectSetDetail.KeyUp +=
        HandleDetailKeyUp;
    }
    else if (corridor != null)
    {
      btnObjectSetFilter.Enabled = true;

      // Corridor Value is pipe-separated: the first field must parse as an integer, or
      // Convert.ToInt32 throws, and the last field holds comma-separated entries. For example,
      // "2|a, b" gives firstField 2 and entries "a" and "b".
      string[] fields =
        objectSets[selectedGroupIndex][selectedItemIndex].Value.Split('|');

      string[] entries =
        SplitAndTrimFields(fields);

      int firstField =
        Convert.ToInt32(fields[0]);

      FillCorridorItems
      (
        UpdateColumnWidth,
        lvObjectSetContent,
        lvObjectSetDetail,
        entries,
        0,
        3,
        firstField,
        -1,
        -1,
        false,
        displayOptions.AlignmentStationFormat,
        false
      );

      lvObjectSetDetail.KeyDown +=
        SelectTaggedItem;

      lvObjectSetDetail.KeyUp +=
        DeselectTaggedItem;
    }
    else if (pointGroup != null)
    {
      // Point rows are keyed by a uint; the keys are sorted ascending so pages list points in key
      // order.
      Dictionary<uint, string[]> pointRows =
        new Dictionary<uint, string[]>();

      List<uint> pointKeys =
        new List<uint>();

      using (var tr = doc.Database.TransactionManager.StartTransaction())
      {
        pointRows = SurfaceDescriber.GetPointGroupPointRows
        (
          tr, 
          objectId, 
          numberFormat, 
          ContextName, 
          unitSuffix, 
          IsLoading, 
          (AngleFormat)displayOptions.AzimuthFormat, 
          LabelStyleName, 
          (AngleDisplayMode)displayOptions.BearingDisplayType
        );
        pointKeys = new List<uint>(pointRows.Keys);
        pointKeys.Sort();
      }

      // Paging starts at page 0 with PointGroupPointsPerPage rows per page.
      FillSubEntries
      (
        UpdateColumnWidth, 
        displayOptions.PointGroupPointsPerPage,
        0,
        lvObjectSetContent,
        lvObjectSetDetail, 
        "", 
        pointRows, 
        pointKeys, 
        displayOptions.Widths9
      );

      lvObjectSetDetail.KeyDown +=
        SelectListNode;

      lvObjectSetDetail.KeyUp +=
        DeselectListNode;

    }
    else if(surface != null)
    {
      // A volume surface can also cast to its base TIN or grid type, so the TIN and grid branches
      // below require the volume cast to be null.
      TinSurface tinSurface =
        surface as TinSurface;
      GridSurface gridSurface =
        surface as GridSurface;
      TinVolumeSurface tinVolumeSurface =
        surface as TinVolumeSurface;
      GridVolumeSurface gridVolumeSurface =
        surface as GridVolumeSurface;
      using (Transaction surfaceTransaction = doc.Database.TransactionManager.StartTransaction())
      {
        if (tinSurface != null && tinVolumeSurface == null)
        {
          Dictionary<uint, double[]> tinSurfaceDictionary =
            SurfaceDescriber.CollectTriangleMetrics
            (
              surfaceTransaction,
              surface, 
              false
            );

          // Unlike the point-group keys, these keys are not sorted, so rows follow the
          // dictionary's enumeration order.
          List<uint> valueIndexes =
            new List<uint>(tinSurfaceDictionary.Keys);
          PopulateTinSurfaceSubListView
          (
            UpdateColumnWidth, 
            displayOptions.SurfaceTrianglesPerPage,
            0,
            lvObjectSetContent,
            lvObjectSetDetail, 
            tinSurfaceDictionary, 
            valueIndexes
          );
        }
        else if (tinVolumeSurface != null)
        {
          Dictionary<uint, double[]> tinVolumeSurfaceDictionary =
            SurfaceDescriber.CollectVolumeFaceMetrics
            (
              surfaceTransaction,
              surface,
              false
            );

          List<uint> valueIndexes =
            new List<uint>(tinVolumeSurfaceDictionary.Keys);
          PopulateTinVolumeSurfaceSubListView
          (
            UpdateColumnWidth,
            displayOptions.SurfaceTrianglesPerPage,
            0,
            lvObjectSetContent,
            lvObjectSetDetail,
            tinVolumeSurfaceDictionary,
            valueIndexes
          );
        }
        else if (gridSurface != null && gridVolumeSurface == null)
        {
          Dictionary<uint, double[]> gridSurfaceDictionary =
            SurfaceDescriber.CollectGridSurfaceData
            (
              surfaceTransaction,
              surface,
              false
            );

          List<uint> valueIndexes =
            new List<uint>(gridSurfaceDictionary.Keys);
          // Grid surfaces reuse SurfaceTrianglesPerPage as their page size.
          PopulateGridSurfaceSubListView
          (
            UpdateColumnWidth,
            displayOptions.SurfaceTrianglesPerPage,
            0,
            lvObjectSetContent,
            lvObjectSetDetail,
            gridSurfaceDictionary,
            valueIndexes
          );
        }
        else if (gridVolumeSurface != null)
        {
          Dictionary<uint, double[]> gridVolumeSurfaceDictionary =
            SurfaceDescriber.CollectVolumeSurfaceData
            (
              surfaceTransaction,
              surface,
              false
            );

          List<uint> valueIndexes =
            new List<uint>(gridVolumeSurfaceDictionary.Keys);
          PopulateGridVolumeSurfaceSubListView
          (
            UpdateColumnWidth,
            displayOptions.SurfaceTrianglesPerPage,
            0,
            lvObjectSetContent,
            lvObjectSetDetail,
            gridVolumeSurfaceDictionary,
            valueIndexes
          );
        }

        // These handlers are attached for any surface, even one that matched none of the four
        // subtypes and so produced no rows.
        lvObjectSetDetail.SelectedIndexChanged +=
          StartTimerForSurfaceLists;

        lvObjectSetDetail.KeyDown +=
          SelectKeyedPoints;

        lvObjectSetDetail.KeyUp +=
          DeselectKeyedPoints;
      }
    }
    else if(featureLine != null)
    {
      AddFeatureLinePoints
      (
        UpdateColumnWidth,
        lvObjectSetContent,
        lvObjectSetDetail,
        new int[displayOptions.Widths12.Length]
      );

      // Feature lines and parcels share the same Ctrl-aware point handlers.
      lvObjectSetDetail.KeyDown += 
        ApplySelectedPointsWithCtrl;

      lvObjectSetDetail.KeyUp +=
        ApplySelectedPoints;
    }
    else if (parcel != null)
    {
      AddParcelPoints
      (
        UpdateColumnWidth, 
        lvObjectSetContent, 
        lvObjectSetDetail
      );
      lvObjectSetDetail.KeyDown += 
        (ApplySelectedPointsWithCtrl);
      lvObjectSetDetail.KeyUp += 
        (ApplySelectedPoints);
    }
    else if (blockTableRecord != null)
    {
      PopulateEntityList
      (
        UpdateColumnWidth,
        lvObjectSetContent,
        lvObjectSetDetail,
        "",
        new int[displayOptions.Widths21.Length]
      );
      lvObjectSetDetail.KeyDown +=
        (CommitListSelectionOnKey);
      lvObjectSetDetail.KeyUp += 
        (CommitListSelectionOnKeyAlt);
    }
    else if (network != null)
    {
      CollectStructureItems(
        ObjectId.Null,
        UpdateColumnWidth,
        lvObjectSetContent,
        lvObjectSetDetail,
        new int[displayOptions.Indexes16.Length],
        ""
      );
      lvObjectSetDetail.KeyDown +=
        (PassKeyDownToPanel);
      lvObjectSetDetail.KeyUp += 
        (PassKeyUpToPanel);
    }
    else
    {
      // Sample line groups are the last type tried; any other object leaves the list empty with no
      // handlers.
      if (sampleLineGroup != null)
      {
        // The section points are filled through ref for LoadAlignmentSections and not used again
        // here.
        Dictionary<ObjectId, List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>>> 
          sectionPoints = 
          new Dictionary<ObjectId, 
          List<KeyValuePair<KeyValuePair<ObjectId, int>, 
          Point2dCollection[]>>>();

        LoadAlignmentSections(
          UpdateColumnWidth, 
          lvObjectSetContent, 
          lvObjectSetDetail, 
          false, 
          ref sectionPoints, 
          "", 
          new int[displayOptions.Indexes18.Length]
        );
        lvObjectSetDetail.KeyDown += 
          (PassKeyDownToToolbar);

        lvObjectSetDetail.KeyUp += 
          (PassKeyUpToToolbar);
      }
    }
  }
  #endregion (End ListViewItem Selection)

  #region Object Sets

  /// <summary>
  /// Builds one row per SetNames entry. setIndex counts the entries in enumeration order and also
  /// indexes objectSets, so both collections must be in the same order.
  /// </summary>
  private void PopulateGroupItems(bool UpdateColumnWidth, ListView listView, string selectedKey)
  {
    ListViewHelpers.ConfigureListView
    (
      listView,
      false,
      displayOptions.ReportBuilderSetColumnNames,
      displayOptions.ReportBuilderSetColumnIndexes,
      displayOptions.ReportBuilderSetColumnChecked,
      displayOptions.ReportBuilderSetColumnAlignment,
      false,
      new int[displayOptions.ReportBuilderSetColumnIndexes.Length]
    );

    List<ListViewItem> items =
      new List<ListViewItem>();

    int setIndex = -1;
    foreach (KeyValuePair<int, string[]> dataLine in SetNames)
    {
      setIndex++;

      // The type labels are indexed by dataLine.Key, so a key outside the label array throws.
      string[] setTypeNames =
        ActionDescriptions.GetObjectSetActionLabels();

      // Value holds the set name at 0, the layout options path at 2 and the output path at 3;
      // element 1 is not read here.
      string setName = dataLine.Value[0];
      string setTypeName = setTypeNames[dataLine.Key];
      int objectCount = objectSets[setIndex].Count;
      string objectCountText = objectCount.ToString();
      string layoutOptionsXmlPath = dataLine.Value[2];
      string outputPath = dataLine.Value[3];

      List<string> messages;
      // status depends only on the set type. messages collects path warnings, which are produced
      // only for type 1 sets.
      int status = ValidateOutputPaths(dataLine, out messages);

      string[] columns = new string[5];
      columns[0] = setName;
      columns[1] = objectCountText;
      columns[2] = setTypeName;
      columns[3] = layoutOptionsXmlPath;
      columns[4] = outputPath;

      ListViewItem item = ListViewHelpers.CreateListViewItem
      (
        0,
        status,
        setIndex,
        columns,
        displayOptions.ReportBuilderSetColumnIndexes,
        displayOptions.ReportBuilderSetColumnChecked,
        new int[0],
        preferenceOptions.ConstraintHighlightColor,
        new int[displayOptions.ReportBuilderSetColumnIndexes.Length],
        preferenceOptions.EditableValueHighlightColor,
        DefaultFont
      );
      // The item's Name is its set index as text.
      item.Name = setIndex.ToString();

      // The warning messages become the item's tooltip lines, under the set name.
      ListViewHelpers.SetItemToolTip
      (
        messages.ToArray(),
        item,
        89,
        preferenceOptions.WarningHighlightColor,
        HeaderFont,
        ItemToolTip,
        setName
      );

      items.Add(item);
    }

    ListViewHelpers.PopulateListView
    (
      listView,
      items,
      false,
      0,
      preferenceOptions.AutoResizeColumns,
      selectedKey,
      true,
      rootMenu
    );

    // Adding sets and viewing history are always allowed; Run and Remove need at least one set.
    btnAddObjectSet.Enabled = true;
    btnReportHistory.Enabled = true;

    if (SetNames.Count > 0)
    {
      btnRunActions.Enabled = true;
      btnRemObjectSet.Enabled = true;
    }
    else
    {
      btnRunActions.Enabled = false;
      btnRemObjectSet.Enabled = false;
    }
  }
  #endregion (End Object Sets)

  #region Static Methods

  /// <summary>
  /// Only the last field is split. Empty pieces are dropped before trimming, so a blank piece
  /// survives as an empty string: "a, ,b" becomes "a", "" and "b". An empty fields array throws.
  /// </summary>
  private static string[] SplitAndTrimFields(string[] fields)
  {
    string lastField = fields[fields.Length - 1];

    string[] entries = lastField.Split
    (
      new char[] { ',' },
      StringSplitOptions.RemoveEmptyEntries
    );

    for (int index = 0; index < entries.Length; index++)
    {
      entries[index] = entries[index].Trim();
    }

    return entries;
  }

  /// <summary>
  /// Maps set type to a status value: key 0 gives 59, key 1 gives 61, and any other key gives 62.
  /// </summary>
  private static int ValidateOutputPaths
  (
    KeyValuePair<int, string[]> dataLine, 
    out List<string> messages
   )
  {
    // messages is always assigned, so callers can call ToArray on it without a null check.
    messages = new List<string>();

    int status;
    switch (dataLine.Key)
    {
      case 0:
        status = 59;
        break;
      case 1:
        status = 61;
        break;
      default:
        status = 62;
        break;
    }

    // Only type 1 sets have their layout options file and output folder checked. File.Exists and
    // Directory.Exists return false rather than throwing for missing, empty or null paths, so a
    // bad path produces a warning.
    if (dataLine.Key == 1)
    {
      string[] objectSetInfoArray =
        dataLine.Value;

      string layoutOptionsXmlPath =
        objectSetInfoArray[2];

      if(!File.Exists(layoutOptionsXmlPath))
      {
        messages.Add
        (
          " - The Layout Options file for this Object Set does not exist.\n"
        );
      }

      string outputPath =
        objectSetInfoArray[3];

      if (!Directory.Exists(outputPath))
      {
        messages.Add
        (
          " - The output path for this Object Set is invalid.\n"
        );
      }
    }

    // A failed path check does not change the status; it only adds messages.
    return status;
  }
  #endregion (End static methods)
}
