/*
 * Builds the context-menu entries of the project explorer form, with one small factory per action.
 * Each factory creates a new ToolStripMenuItem, sets its caption, subscribes one Click handler of
 * this form and stores the action's target in Tag. That target is a single ObjectId, a list of
 * ObjectIds, a list of point numbers, a list of 3D points or an integer. Some factories also write
 * a numeric id into Name. Whether an entry is enabled comes either from a flag the caller passes
 * or, for the comparison and filter entries, from reading the target object in a short transaction
 * on the active drawing's database.
 */
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using System.Windows.Forms;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Name carries the caller's id as text (id 3 gives "3") while Tag holds the ObjectId; the
    /// point and shape code builders below follow the same pattern and differ only in caption and
    /// handler.
    /// </summary>
    private ToolStripMenuItem BuildSelectLinkCodesItem(ObjectId oId, ushort id)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Select Link Codes from Code Set Style...";
        tsmi.Click += HandleSelectLinkCodesClick;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString();
        return tsmi;
    }
    private ToolStripMenuItem BuildSelectPointCodesItem(ObjectId oId, ushort id)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Select Point Codes from Code Set Style...";
        tsmi.Click += HandleSelectPointCodesClick;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString();
        return tsmi;
    }
    private ToolStripMenuItem BuildSelectShapeCodesItem(ObjectId oId, ushort id)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Select Shape Codes from Code Set Style...";
        tsmi.Click += HandleSelectShapeCodesClick;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString();
        return tsmi;
    }
    /// <summary>
    /// Enabled only when both conditions hold: alignmentExists is true and
    /// SurfaceDescriber.GetAlignmentOf finds an alignment for oId. If no alignment is found the
    /// flag is ignored and the entry is disabled.
    /// </summary>
    private ToolStripMenuItem BuildRemoveComparisonItem(ObjectId oId, int id, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += ClearSelectedEntry;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString(); ;
        tsmi.Text = "Remove Comparison";
        // Needs an open active document, since the database is reached through MdiActiveDocument;
        // the transaction only reads and is disposed without a commit.
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.
            MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Alignment alignment = SurfaceDescriber.GetAlignmentOf(tr, oId);
            if (alignment != null)
                tsmi.Enabled = alignmentExists;
            else
                tsmi.Enabled = false;
        }
        return tsmi;
    }
    /// <summary>
    /// Enabled purely by object type: the entry is on when oId opens as a Corridor and off for any
    /// other object, such as a surface, and no flag is consulted.
    /// </summary>
    private ToolStripMenuItem BuildAddModifyFilterItem(ObjectId oId, int id)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += EditSelectedField;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString(); ;
        tsmi.Text = "Add/Modify Filter...";
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.
            MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            // The as-cast yields null instead of throwing for a non-corridor object, and that null
            // is what the enabled test below checks.
            Corridor corridor = tr.GetObject(oId, OpenMode.ForRead) as Corridor;
            if (corridor != null)
                tsmi.Enabled = true;
            else
                tsmi.Enabled = false;
        }
        return tsmi;
    }
    /// <summary>
    /// Combines the two tests above: the object must be a Corridor and alignmentExists must be
    /// true, so a corridor with the flag false still gives a disabled entry.
    /// </summary>
    private ToolStripMenuItem BuildRemoveFilterItem(ObjectId oId, int id, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += ClearLastField;
        tsmi.Tag = oId;
        tsmi.Name = id.ToString(); ;
        tsmi.Text = "Remove Filter";
        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.
            MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            Corridor corridor = tr.GetObject(oId, OpenMode.ForRead) as Corridor;
            if (corridor != null)
                tsmi.Enabled = alignmentExists;
            else
                tsmi.Enabled = false;
        }
        return tsmi;
    }
    /// <summary>
    /// Unlike the other id-based builders, no ObjectId is stored; the integer id goes into both
    /// Name and Tag.
    /// </summary>
    private ToolStripMenuItem BuildRemoveObjectItem(int id)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Name = id.ToString();
        tsmi.Text = "Remove Object from Object Set...";
        tsmi.Tag = id;
        tsmi.Click += RemoveSelectedObject;
        return tsmi;
    }
    private ToolStripMenuItem BuildSelectItem(ObjectId oId)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += ProcessTaggedObject;
        tsmi.Text = "Select";
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// Tag holds the list itself, not a copy, so changes the caller makes to that list afterwards
    /// show through Tag.
    /// </summary>
    private ToolStripMenuItem BuildSelectObjectsItem(List<ObjectId> assocAlignmentNames)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += ProcessTaggedObjects;
        tsmi.Text = "Select";
        tsmi.Tag = assocAlignmentNames;
        return tsmi;
    }
    private ToolStripMenuItem BuildZoomToItem(ObjectId oId)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += OnZoomToClick;
        tsmi.Text = "Zoom to";
        tsmi.Tag = oId;
        return tsmi;
    }
    private ToolStripMenuItem BuildPanToItem(ObjectId oId)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += OnPanToClick;
        tsmi.Text = "Pan to";
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// Multi-object counterparts of BuildZoomToItem and BuildPanToItem: same captions, but the
    /// handlers are ZoomToObjects and PanToObjects and Tag holds a list of ObjectIds.
    /// </summary>
    private ToolStripMenuItem BuildZoomToObjectsItem(List<ObjectId> oIds)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Zoom to";
        tsmi.Click += ZoomToObjects;
        tsmi.Tag = oIds;
        return tsmi;
    }
    private ToolStripMenuItem BuildPanToObjectsItem(List<ObjectId> oIds)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Pan to";
        tsmi.Click += PanToObjects;
        tsmi.Tag = oIds;
        return tsmi;
    }
    /// <summary>
    /// Same handler and Tag as BuildZoomToItem with a caller-chosen caption; BuildLabeledPanItem
    /// does the same for panning through OnPanToClick.
    /// </summary>
    private ToolStripMenuItem BuildLabeledZoomItem(string text, ObjectId oId)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = text;
        tsmi.Click += OnZoomToClick;
        tsmi.Tag = oId;
        return tsmi;
    }
    private ToolStripMenuItem BuildLabeledPanItem(string text, ObjectId oId)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = text;
        tsmi.Click += OnPanToClick;
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// Despite the shared "Zoom to" caption, this entry routes to ZoomToPointGroup rather than
    /// OnZoomToClick, and its enabled state is the caller's flag exactly as given.
    /// </summary>
    private ToolStripMenuItem BuildZoomToEnabledItem(ObjectId oId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = "Zoom to";
        tsmi.Enabled = alignmentExists;
        tsmi.Click += ZoomToPointGroup;
        tsmi.Tag = oId;
        return tsmi;
    }
    private ToolStripMenuItem BuildPanToEnabledItem(ObjectId oId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += PanToPointGroup;
        tsmi.Text = "Pan to";
        tsmi.Enabled = alignmentExists;
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// Routes to SelectObject, not ProcessTaggedObject as BuildSelectItem does, and the flag can
    /// disable it.
    /// </summary>
    private ToolStripMenuItem BuildSelectEnabledItem(ObjectId oId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += SelectObject;
        tsmi.Text = "Select";
        tsmi.Enabled = alignmentExists;
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// Tag is a list of point numbers rather than ObjectIds; the pan and select variants below
    /// share this shape and differ only in caption and handler.
    /// </summary>
    private ToolStripMenuItem BuildZoomToPointsItem(List<uint> pointNumbers)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Tag = pointNumbers;
        tsmi.Text = "Zoom to Point(s)";
        tsmi.Click += ZoomToPoints;
        return tsmi;
    }
    private ToolStripMenuItem BuildPanToPointsItem(List<uint> pointNumbers)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Tag = pointNumbers;
        tsmi.Text = "Pan to Point(s)";
        tsmi.Click += PanToPoints;
        return tsmi;
    }
    private ToolStripMenuItem BuildSelectPointsItem(List<uint> pointNumbers)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Tag = pointNumbers;
        tsmi.Text = "Select Point(s)";
        tsmi.Click += SelectPoints;
        return tsmi;
    }
    private ToolStripMenuItem BuildTextPointsItem(string text, List<Point3d> points)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = text;
        tsmi.Click += OnZoomToPointsClick;
        // An empty point list disables the entry, so OnZoomToPointsClick is not reached through it
        // with nothing to show.
        tsmi.Enabled = points.Count > 0 ? true : false;
        // The list is stored by reference, but the Count check above runs once when the entry is
        // built, so points added to the list later do not re-enable it.
        tsmi.Tag = points;
        return tsmi;
    }
    /// <summary>
    /// No empty-list check here: this entry stays enabled even when points is empty, so
    /// OnPanToPointsClick gets whatever list is passed.
    /// </summary>
    private ToolStripMenuItem BuildTextPointsTagItem(string text, List<Point3d> points)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Text = text;
        tsmi.Click += OnPanToPointsClick;
        tsmi.Tag = points;
        return tsmi;
    }
    /// <summary>
    /// Enabled follows the caller's flag; the surface raise and rebuild builders below use the same
    /// rule with their own handlers.
    /// </summary>
    private ToolStripMenuItem BuildRaiseOrLowerItem(ObjectId oId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += AdjustFeatureLineClick;
        tsmi.Text = "Raise or Lower...";
        tsmi.Enabled = alignmentExists;
        tsmi.Tag = oId;
        return tsmi;
    }
    private ToolStripMenuItem BuildRaiseOrLowerSurfaceItem(ObjectId oId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Click += RaiseSurfaceClick;
        tsmi.Text = "Raise or Lower Surface...";
        tsmi.Enabled = alignmentExists;
        tsmi.Tag = oId;
        return tsmi;
    }
    /// <summary>
    /// With alignmentExists false, the Rebuild Surface entry is still added to the menu but shown
    /// disabled, so its Click handler cannot be triggered from it.
    /// </summary>
    private ToolStripMenuItem BuildRebuildSurfaceItem(ObjectId objId, bool alignmentExists)
    {
        ToolStripMenuItem tsmi = new ToolStripMenuItem();
        tsmi.Enabled = alignmentExists;
        tsmi.Text = "Rebuild Surface";
        tsmi.Tag = objId;
        tsmi.Click += RebuildSurfaceClick;
        return tsmi;
    }
}
