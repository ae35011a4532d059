/*
 * Fills the explorer's alignment list with a row for each alignment followed by rows for its
 * profiles. It also fills the profile list with one row per entity for the selected alignment and
 * profile. FillAlignmentTree and BuildProfileList each read the drawing inside their own
 * transaction and turn objects into string rows through SurfaceDescriber. They then hand the
 * finished ListViewItems to ListViewHelpers.PopulateListView in one batch. BuildProfileList refits
 * the preview when the alignment changes, remembering the last fitted alignment in its
 * newAlignmentID ref parameter, and then calls BuildGroupMap to put the rows into ListView groups.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;


using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices.Styles;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C3DApp = Autodesk.Civil.ApplicationServices.CivilApplication;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Exception = System.Exception;
using Color = Autodesk.AutoCAD.Colors.Color;
using CilAlignment = Autodesk.Civil.DatabaseServices.Alignment;
using EntityColor = Autodesk.AutoCAD.Colors.EntityColor;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using ListViewItem = System.Windows.Forms.ListViewItem;
using System.Linq;
using Autodesk.AutoCAD.Colors;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Builds level-0 rows for alignments and level-1 rows for each alignment's profiles, keeping
    /// them in a single list so each profile row directly follows its alignment. When oSite is
    /// null, every alignment in the active Civil document is listed; otherwise only that site's
    /// alignments are listed.
    /// </summary>
    private void FillAlignmentTree(ListView oListViewAlignment, ListView oListViewProfile, bool flag, Site oSite, string selectedKey, int[] columnFlags, ContextMenuStrip contextMenu)
    {
        // The profile list shows entities of a previously selected alignment, so it is emptied
        // before the alignment rows are rebuilt. The list may be null when the caller has no
        // profile list.
        if (oListViewProfile != null)
        {
            oListViewProfile.BeginUpdate();
            oListViewProfile.Items.Clear();
            oListViewProfile.EndUpdate();
        }
        ListViewHelpers.ConfigureListView(oListViewAlignment, flag, this.displayOptions.ColumnHeaders, this.displayOptions.ColumnWidths, this.displayOptions.ColumnVisibility, this.displayOptions.ColumnAlignments, false, columnFlags);
        List<ListViewItem> list = new List<ListViewItem>();
        // The dictionary records every row that is actually added, keyed by ObjectId. Its count
        // later decides whether the preview is redrawn. Add throws on a repeated id, so the same
        // profile must not be reported twice for one fill.
        Dictionary<ObjectId, string[]> dictionary = new Dictionary<ObjectId, string[]>();
        // Objects are only opened ForRead here. The transaction is disposed without Commit, which
        // aborts it.
        using (Transaction current = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            ObjectIdCollection alignmentIds;
            if (oSite == null)
            {
                alignmentIds = C3DApp.ActiveDocument.GetAlignmentIds();
            }
            else
            {
                alignmentIds = oSite.GetAlignmentIds();
            }
            foreach (ObjectId alignmentId in alignmentIds)
            {
                string[] alignmentValues = SurfaceDescriber.DescribeAlignment(current, alignmentId, this.NetworkStyleName, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix, this.displayOptions.AlignmentStationFormat);
                // An empty description array is how DescribeAlignment marks an alignment that
                // should not be listed. Its profiles are skipped along with it.
                if (alignmentValues.Length == 0)
                {
                    continue;
                }
                Alignment alignment = current.GetObject(alignmentId, OpenMode.ForRead) as Alignment;
                ListViewItem alignmentItem = ListViewHelpers.CreateListViewItem(0, GetAlignmentImageIndex(alignment, true), alignmentId, alignmentValues, this.displayOptions.ColumnWidths, this.displayOptions.ColumnVisibility, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnFlags, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                // The item's Name is set to the object's handle string, which gives each row a
                // stable text key. The same form is used for profile rows.
                alignmentItem.Name = alignment.Handle.ToString();
                List<string> alignmentStatus = new List<string>();
                this.AppendAlignmentStatus(current, alignment, alignmentItem, alignmentStatus);
                dictionary.Add(alignmentId, alignmentValues);
                list.Add(alignmentItem);
                foreach (ObjectId profileId in alignment.GetProfileIds())
                {
                    Profile profile;
                    string[] profileValues = SurfaceDescriber.BuildProfileRow(current, alignment, profileId, this.NetworkStyleName, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix, out profile, this.displayOptions.AlignmentStationFormat);
                    ListViewItem profileItem = ListViewHelpers.CreateListViewItem(1, GetProfileImageIndex(profile, true), GetProfileObjectId(profile), profileValues, this.displayOptions.ColumnWidths, this.displayOptions.ColumnVisibility, new int[0], this.preferenceOptions.ConstraintHighlightColor, columnFlags, this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
                    profileItem.Name = GetProfileHandle(profile);
                    List<string> profileStatus = new List<string>();
                    this.AppendProfileStatus(current, alignment, profile, profileItem, profileStatus);
                    dictionary.Add(profile.ObjectId, profileValues);
                    list.Add(profileItem);
                }
            }
        }
        // The rows are pushed to the list in one call rather than one at a time. selectedKey is
        // passed along so the previous selection can be restored.
        ListViewHelpers.PopulateListView(oListViewAlignment, list, false, 0, this.preferenceOptions.AutoResizeColumns, selectedKey, true, contextMenu);
        // When nothing was listed and the target is lvAlignments, the preview is redrawn so
        // it does not keep showing stale geometry.
        if (dictionary.Count == 0 && oListViewAlignment == this.lvAlignments)
        {
            this.DrawPlot(this.SmallBuffer, false);
        }
    }

    /// <summary>
    /// Resets all outputs first, so an early return leaves gpInfo and losstation empty and
    /// originalIndex at -1. It then reads the alignment and profile selected in oListViewAlignment
    /// and builds one row per entity from SurfaceDescriber.BuildProfileRows. It returns the
    /// alignment's ObjectId, or ObjectId.Null when exactly one row is not selected.
    /// </summary>
    private ObjectId BuildProfileList(bool flag, ListView oListViewAlignment, ListView oListViewProfile, ObjectId selectedObjectId, ref Dictionary<ColumnKind, string[]> gpInfo, ref List<ColumnKind> losstation, ref double originx, ref double originy, ref double originz, ref double ratex, ref double ratez, bool refitView, ref ObjectId newAlignmentID, ref int originalIndex)
    {
        int[] widths;
        gpInfo = new Dictionary<ColumnKind, string[]>();
        losstation = new List<ColumnKind>();
        originalIndex = -1;
        ListViewHelpers.ConfigureListView(oListViewProfile, flag, this.displayOptions.ColumnFormats, this.displayOptions.ColumnSpans, this.displayOptions.Checked1, this.displayOptions.Alignment1, this.preferenceOptions.ShowGridLines, new int[this.displayOptions.ColumnSpans.Length]);
        // Everything below depends on a single selected row. With zero or several rows selected,
        // the profile list stays configured but empty.
        ObjectId oAlignmentID = this.GetSingleSelectedObjectId(oListViewAlignment);
        if (oAlignmentID.IsNull)
        {
            return ObjectId.Null;
        }
        Alignment alignment;
        Profile areaObject;
        using (Transaction current = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            alignment = this.GetSelectedAlignment(current, oListViewAlignment);
            areaObject = this.GetSelectedProfile(current, oListViewAlignment);
            // Origin and rate values are refreshed only when a refit is requested and the
            // alignment differs from the one last fitted. Otherwise the ref values the caller
            // passed in are kept as they are.
            if (refitView && newAlignmentID != alignment.ObjectId)
            {
                SurfaceDescriber.GetProfileIdsWithExtents(current, alignment, out originx, out originy, out originz, out ratex, out ratez);
            }
            if (areaObject != null)
            {
                // originalIndex receives the numeric ProfileType of the selected profile. It stays
                // -1 when the selected row is an alignment rather than a profile.
                originalIndex = (int)areaObject.ProfileType;
            }
            Dictionary<ColumnKind, string[]> dictionary = SurfaceDescriber.BuildProfileRows(current, alignment, areaObject, this.NetworkStyleName, this.numberFormat, this.ContextName, this.styleName, this.unitSuffix, this.displayOptions.ShowAlignmentTangentPoints, this.displayOptions.ShowProfileTangentPoints, this.displayOptions.ShowProfileHighLowPoints, this.displayOptions.AlignmentIntervalCurve, this.displayOptions.AlignmentIntervalTangent, this.displayOptions.AlignmentIntervalSpiral, this.styleFilter, selectedObjectId, this.displayOptions.UseAlignmentLineInterval, this.displayOptions.UseAlignmentCurveInterval, this.displayOptions.UseAlignmentSpiralInterval, this.displayOptions.AlignmentStationFormat, this.displayOptions.AlignmentStartPointLabel, this.displayOptions.AlignmentEndPointLabel, this.displayOptions.AlignmentTangentPointLabel, this.displayOptions.AlignmentInfinityRadiusLabel, this.displayOptions.AlignmentCrestPointLabel, this.displayOptions.AlignmentSagPointLabel, this.LabelStyleName, (AngleFormat)this.displayOptions.AzimuthFormat, (AngleDisplayMode)this.displayOptions.BearingDisplayType, ref losstation, this.displayOptions.UseProfileCurveInterval, this.displayOptions.ProfileIntervalCurve);
            gpInfo = dictionary;
        }
        // With a selected object, the last ten column indices of ColumnFormats are passed in the
        // argument slot where FillAlignmentTree passes an empty array. For example, 25 column
        // formats give indices 15 through 24.
        if (selectedObjectId != ObjectId.Null)
        {
            widths = new int[]
            {
                this.displayOptions.ColumnFormats.Length - 10,
                this.displayOptions.ColumnFormats.Length - 9,
                this.displayOptions.ColumnFormats.Length - 8,
                this.displayOptions.ColumnFormats.Length - 7,
                this.displayOptions.ColumnFormats.Length - 6,
                this.displayOptions.ColumnFormats.Length - 5,
                this.displayOptions.ColumnFormats.Length - 4,
                this.displayOptions.ColumnFormats.Length - 3,
                this.displayOptions.ColumnFormats.Length - 2,
                this.displayOptions.ColumnFormats.Length - 1
            };
        }
        else
        {
            widths = new int[0];
        }
        List<ListViewItem> list = new List<ListViewItem>();
        foreach (KeyValuePair<ColumnKind, string[]> keyValuePair in gpInfo)
        {
            int imageIndex;
            // The icon depends on both the entity kind and its state. For a Line the End state
            // picks 69, for an Arc the Middle state picks 69, and for a Spiral the End state picks
            // 69. Any other state of those three kinds picks 51.
            ItemState state = keyValuePair.Key.SubEntityStyle;
            switch (keyValuePair.Key.ProfileStyle)
            {
                case ItemKind.Line:
                    imageIndex = state == ItemState.End ? 69 : 51;
                    break;
                case ItemKind.Arc:
                    imageIndex = state == ItemState.Middle ? 69 : 51;
                    break;
                case ItemKind.Spiral:
                    imageIndex = state == ItemState.End ? 69 : 51;
                    break;
                default:
                    // Rows that are not line, arc or spiral entities are chosen by state alone.
                    // Begin, Middle and End give 67, HighPoint, LowPoint and Intersection give 88,
                    // and any other state gives 52.
                    switch (state)
                    {
                        case ItemState.Begin:
                        case ItemState.Middle:
                        case ItemState.End:
                            imageIndex = 67;
                            break;
                        case ItemState.HighPoint:
                        case ItemState.LowPoint:
                        case ItemState.Intersection:
                            imageIndex = 88;
                            break;
                        default:
                            imageIndex = 52;
                            break;
                    }
                    break;
            }
            // Each row's Tag is its ColumnKind key. BuildGroupMap later casts the Tag back to
            // ColumnKind to read the entity and profile indices.
            ListViewItem item = ListViewHelpers.CreateListViewItem(0, imageIndex, keyValuePair.Key, keyValuePair.Value, this.displayOptions.ColumnSpans, this.displayOptions.Checked1, widths, this.preferenceOptions.ConstraintHighlightColor, new int[this.displayOptions.ColumnSpans.Length], this.preferenceOptions.EditableValueHighlightColor, DefaultFont);
            list.Add(item);
        }
        // The preview is refit with the same check as above, and newAlignmentID is updated only
        // afterwards. Reloading the same alignment then keeps the user's current view.
        // ComputeCenter runs both before and after ComputeScale, so the centre is taken
        // again once the scale has changed.
        if (refitView && newAlignmentID != alignment.ObjectId)
        {
            this.SmallBuffer = this.ComputeCenter(this.previewBox.Width, this.previewBox.Height);
            this.ComputeScale(this.previewBox, this.preferenceOptions.ProfileViewScaleExaggeration, this.pageHeight, 100, this.rangeEnd, this.gutter, ref this.offsetX, ref this.offsetY, false);
            this.SmallBuffer = this.ComputeCenter(this.previewBox.Width, this.previewBox.Height);
            newAlignmentID = alignment.ObjectId;
        }
        ListViewHelpers.PopulateListView(oListViewProfile, list, false, 0, this.preferenceOptions.AutoResizeColumns, "", true, this.contextMenu2);
        ObjectId objectId = ObjectId.Null;
        ProfileType profileType = default(ProfileType);
        if (areaObject != null)
        {
            objectId = areaObject.ObjectId;
            profileType = areaObject.ProfileType;
        }
        // Grouping runs after the list is populated because BuildGroupMap walks oListView.Items.
        // When no profile is selected, it receives ObjectId.Null and the default ProfileType.
        this.BuildGroupMap(oListViewProfile, this.preferenceOptions.AlignmentEntityGroupStyle, objectId, profileType);
        return alignment.ObjectId;
    }

    /// <summary>
    /// Produces the handle string used as a profile row's Name, in the same form as the alignment
    /// rows.
    /// </summary>
    private static string GetProfileHandle(Profile oProfile)
    {
        return oProfile.Handle.ToString();
    }

    /// <summary>
    /// Returns the ObjectId boxed as object, so it can be passed as the row's tag argument.
    /// </summary>
    private static object GetProfileObjectId(Profile xProfile)
    {
        return xProfile.ObjectId;
    }

    /// <summary>
    /// Maps the integer value of the profile's type to an image index. TotalSubs chooses between
    /// the two columns; for example, type 4 gives 24 when true and 73 when false. Any type not
    /// listed falls back to 19.
    /// </summary>
    private static int GetProfileImageIndex(Profile xProfile, bool TotalSubs)
    {
        switch ((int)xProfile.ProfileType)
        {
            case 4:     return (TotalSubs ? 24 : 73);
            case 7:     return (TotalSubs ? 21 : 72);
            case 0:     return (TotalSubs ? 19 : 77);
            case 1:     return (TotalSubs ? 18 : 78);
            case 3:     return (TotalSubs ? 20 : 74);
            case 6:     return (TotalSubs ? 22 : 75);
            case 2:     return (TotalSubs ? 23 : 76);
        }
        return 19;
    }

    /// <summary>
    /// The switch tests the alignment type minus one, so an AlignmentType whose integer value is 1
    /// hits case 0 and returns 8 or 83. Unlisted values fall back to 8.
    /// </summary>
    private static int GetAlignmentImageIndex(CilAlignment xAlignment, bool TotalSubs)
    {
        switch ((int)xAlignment.AlignmentType - 1)
        {
            case 2:     return (TotalSubs ? 9   : 79);
            case 1:     return (TotalSubs ? 10  : 80);
            case 3:     return (TotalSubs ? 12  : 82);
            case 0:     return (TotalSubs ? 8   : 83);
            case 4:     return (TotalSubs ? 11  : 81);
        }
        return 8;
    }

    /// <summary>
    /// Clears the existing groups and then groups the rows according to the mode in TotalSubs. Mode
    /// 0 leaves the rows ungrouped, mode 1 groups by entity, mode 2 groups by entity and
    /// sub-entity, and mode 3 groups by profile entity. Any other mode also returns with no groups.
    /// Each label is numbered from the hashtable's count before the call, so with two keys stored
    /// the next label reads 3.
    /// </summary>
    private Hashtable BuildGroupMap(ListView oListView, int TotalSubs, ObjectId oSelectedProfile, ProfileType oSelectedProfileType)
    {
        Hashtable hashtable = new Hashtable();
        oListView.Groups.Clear();
        if (TotalSubs == 0)
        {
            return hashtable;
        }
        if (TotalSubs == 1)
        {
            oListView.BeginUpdate();
            foreach (object obj in oListView.Items)
            {
                ListViewItem listViewItem = (ListViewItem)obj;
                ColumnKind columnKind = (ColumnKind)listViewItem.Tag;
                string[] array2 = new string[5];
                array2[0] = "Alignment Entity Group ";
                array2[1] = (hashtable.Count + 1).ToString();
                array2[2] = " (";
                array2[3] = AlignmentTypeNames.GetName(columnKind.EntityType);
                array2[4] = ")";
                string text = string.Concat(array2);
                // The group key is the entity count alone, so all rows of the same alignment
                // entity share one group.
                this.AssignGroup(oListView, listViewItem, hashtable, Convert.ToString(columnKind.EntityCount), text, false);
            }
            oListView.EndUpdate();
            return hashtable;
        }
        if (TotalSubs == 2)
        {
            oListView.BeginUpdate();
            foreach (object obj2 in oListView.Items)
            {
                ListViewItem listViewItem2 = (ListViewItem)obj2;
                ColumnKind columnKind2 = (ColumnKind)listViewItem2.Tag;
                string[] array3 = new string[5];
                array3[0] = "Alignment Entity ";
                array3[1] = (hashtable.Count + 1).ToString();
                array3[2] = " (";
                array3[3] = AlignmentTypeNames.GetName(columnKind2.EntityType);
                array3[4] = ")";
                string text2 = string.Concat(array3);
                string groupIndexText = columnKind2.EntityCount.ToString();
                string text3 = ".";
                int entityIndex = columnKind2.SubEntityCount;
                // The key joins the entity and sub-entity counts with a dot; for example, entity 3
                // with sub-entity 2 gives the key "3.2".
                string text4 = groupIndexText + text3 + entityIndex.ToString();
                this.AssignGroup(oListView, listViewItem2, hashtable, text4, text2, false);
            }
            oListView.EndUpdate();
            return hashtable;
        }
        if (TotalSubs != 3)
        {
            return hashtable;
        }
        // Profile grouping applies only when a profile is selected and its type is FG. Otherwise
        // the groups stay cleared.
        if (oSelectedProfile == ObjectId.Null || oSelectedProfileType != ProfileType.FG)
        {
            return hashtable;
        }
        oListView.BeginUpdate();
        List<ListViewItem> list = new List<ListViewItem>();
        List<double> list2 = new List<double>();
        foreach (object obj3 in oListView.Items)
        {
            ListViewItem listViewItem3 = (ListViewItem)obj3;
            ColumnKind columnKind3 = (ColumnKind)listViewItem3.Tag;
            // Start stations are collected for every row in list order, so list2[i] always
            // describes oListView.Items[i]. The backward search below relies on this.
            list2.Add(columnKind3.StartStation);
            // Rows with a non-negative ProfileIndex are grouped at once. Rows with a negative
            // index are held back until every indexed row has its group.
            if (columnKind3.ProfileIndex >= 0)
            {
                string text5 = Convert.ToString(columnKind3.ProfileIndex);
                string[] array4 = new string[5];
                array4[0] = "Profile Entity ";
                array4[1] = (hashtable.Count + 1).ToString();
                array4[2] = " (";
                array4[3] = AlignmentTypeNames.GetName(columnKind3.ProfileEntityType);
                array4[4] = ")";
                string text6 = string.Concat(array4);
                this.AssignGroup(oListView, listViewItem3, hashtable, text5, text6, false);
                continue;
            }
            list.Add(listViewItem3);
        }
        foreach (ListViewItem listViewItem4 in list)
        {
            ColumnKind columnKind4 = (ColumnKind)listViewItem4.Tag;
            // -3 and -2 each go to a fixed key with an empty label. Only the -3 call passes true
            // as the final argument.
            if (columnKind4.ProfileIndex == -3)
            {
                this.AssignGroup(oListView, listViewItem4, hashtable, "-3", "", true);
            }
            else if (columnKind4.ProfileIndex == -2)
            {
                this.AssignGroup(oListView, listViewItem4, hashtable, "-2", "", false);
            }
            else if (columnKind4.ProfileIndex == -1)
            {
                // A -1 row joins the group of the row with the highest list position whose start
                // station is strictly lower than its own. If that row has no group, the search
                // stops there and the -1 row keeps no group. For example, a -1 row at station 150,
                // after rows at 100 and 200, takes the group of the row at 100.
                for (int i = list2.Count - 1; i >= 0; i--)
                {
                    if (list2[i] < columnKind4.StartStation)
                    {
                        if (oListView.Items[i].Group == null)
                        {
                            break;
                        }
                        listViewItem4.Group = oListView.Items[i].Group;
                        break;
                    }
                }
            }
        }
        oListView.EndUpdate();
        return hashtable;
    }

}
