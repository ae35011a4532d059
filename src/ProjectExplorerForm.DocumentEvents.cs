/*
 * Keeps the explorer form in step with the open AutoCAD drawings. It subscribes to document
 * manager events and, for the active drawing only, to that drawing's editor, selection, modify,
 * close and save events. When an object is opened for modify, its exact runtime type decides which
 * dirty and view flags are raised, and the quiescent-state handler then calls RefreshView. Before
 * a drawing is saved, deactivated or destroyed, the name, set and group lists are written through
 * SurfaceDescriber.SaveEntries. On deactivate or destroy they are also cleared and the drawing's
 * handlers removed, so the next activation reloads and re-plugs them for the new drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// ResolveActiveTabList fills the list view and name through ref parameters, which start as
    /// null and empty, so the dialog gets those if nothing is resolved; displayOptions is also
    /// passed by ref, so whatever the dialog assigns replaces the form's field.
    /// </summary>
    private void OnDisplayOptionsClick(object sender, EventArgs e)
    {
        LicenseManager.AcquireLicense();
        ListView list = null;
        string name = "";
        ResolveActiveTabList(ref list, ref name);
        ShowDisplayOptionsDialog(mainTabs.SelectedTab.Name, ref displayOptions, true, preferenceOptions.CategoryLabels, list, name);
    }

    private void OnPreferencesClick(object sender, EventArgs e)
    {
        LicenseManager.AcquireLicense();
        // A tabGeneral default is never overwritten here. Otherwise one of the four named tabs, if
        // selected, becomes the default; e.g. default tabAlignments with tabPipeNetworks selected
        // makes tabPipeNetworks the default, while a selected tab outside the four leaves it
        // unchanged.
        if (preferenceOptions.DefaultTabName != "tabGeneral")
        {
            if (mainTabs.SelectedTab.Name == "tabAlignments" || mainTabs.SelectedTab.Name == "tabAssemblies"
                || mainTabs.SelectedTab.Name == "tabPipeNetworks" || mainTabs.SelectedTab.Name == "tabSampleLines")
                preferenceOptions.DefaultTabName = mainTabs.SelectedTab.Name;
        }
        ShowPreferencesDialog(preferenceOptions.DefaultTabName, ref preferenceOptions);
    }

    // events to refresh entity lists
    private void PlugDocumentTab()
    {
        // docmanager events to update doclist                                    
        DocumentCollection dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
        dm.DocumentActivated += new DocumentCollectionEventHandler(OnDocumentActivated);
        dm.DocumentToBeDeactivated +=new DocumentCollectionEventHandler(OnDocumentToBeDeactivated);
        dm.DocumentBecameCurrent += new DocumentCollectionEventHandler(OnDocumentBecameCurrent);
        dm.DocumentToBeDestroyed +=new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
        dm.DocumentDestroyed += new DocumentDestroyedEventHandler(OnDocumentDestroyed);
        // Plugs the drawing already active at this moment, so it gets its handlers without waiting
        // for an activation event.
        PlugBuildingOpList();
    }

    private void UnplugDocEvents()
    {
        // Per-drawing handlers are removed first, the reverse of the order PlugDocumentTab adds
        // them.
        UnplugBuildingOpList();
        DocumentCollection dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
        // Removing with a new delegate works because delegates compare equal on target and method,
        // so this detaches the earlier subscription.
        dm.DocumentActivated -= new DocumentCollectionEventHandler(OnDocumentActivated);
        dm.DocumentToBeDeactivated -= new DocumentCollectionEventHandler(OnDocumentToBeDeactivated);
        dm.DocumentBecameCurrent -= new DocumentCollectionEventHandler(OnDocumentBecameCurrent);
        dm.DocumentToBeDestroyed -= new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
        dm.DocumentDestroyed -= new DocumentDestroyedEventHandler(OnDocumentDestroyed);
    }

    private void PlugBuildingOpList()
    {
        Database db;
        // Does nothing when no drawing is open or none is the MDI active document; handlers go
        // only on the active document and its database.
        if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count > 0) 
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument == null)
                return;

            Document adoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            adoc.Editor.EnteringQuiescentState += new EventHandler(OnQuiescentState);
            adoc.ImpliedSelectionChanged += new EventHandler(FormListUpdate);
            db = adoc.Database;
            db.ObjectOpenedForModify += new ObjectEventHandler(OnObjectOpenedForModify);
            adoc.BeginDocumentClose += new DocumentBeginCloseEventHandler(OnDocumentBeginClose);
            db.BeginSave += new DatabaseIOEventHandler(OnDatabaseBeginSave);
        }
    }

    /// <summary>
    /// Removal targets whichever drawing is active now, so it pairs with PlugBuildingOpList only
    /// while the same drawing is still active.
    /// </summary>
    private void UnplugBuildingOpList()
    {
        Database db;
        if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count > 0) 
        {
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument == null)
                return;

            Document adoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            adoc.Editor.EnteringQuiescentState -= new EventHandler(OnQuiescentState);
            adoc.ImpliedSelectionChanged -= new EventHandler(FormListUpdate);
            db = adoc.Database;
            db.ObjectOpenedForModify -= new ObjectEventHandler(OnObjectOpenedForModify);
            adoc.BeginDocumentClose -= new DocumentBeginCloseEventHandler(OnDocumentBeginClose);
            db.BeginSave -= new DatabaseIOEventHandler(OnDatabaseBeginSave);
        }
    }

    /// <summary>
    /// The same empty-then-three-lists save sequence as on deactivate and destroy, but the lists
    /// are not cleared here, so the form keeps its data after a save.
    /// </summary>
    private void OnDatabaseBeginSave(object sender, DatabaseIOEventArgs e)
    {
        SurfaceDescriber.SaveEntries(new List<KeyValuePair<ObjectId, string>>());
        SurfaceDescriber.SaveEntries(SetNames);
        SurfaceDescriber.SaveEntries(objectSets);
        SurfaceDescriber.SaveEntries(GroupIndexes);
    }

    private void OnDocumentBeginClose(object sender, DocumentBeginCloseEventArgs e)
    {
    }

    private void FormListUpdate(Object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Runs each time the editor enters a quiescent state, by which point the flags raised in
    /// OnObjectOpenedForModify during the preceding work are set.
    /// </summary>
    private void OnQuiescentState(object sender, EventArgs e)
    {
        RefreshView(null, "");
    }

    private void OnObjectOpenedForModify(object sender, ObjectEventArgs e)
    {
        // Types are compared exactly with GetType, so a subclass of a listed type matches no
        // branch and reaches the final else, setting nothing. For example, an Alignment sets
        // alignmentsDirty, lockAspect and autoFit, then falls through to set hasChanges2.
        if (e.DBObject.GetType() == typeof(Alignment) || e.DBObject.GetType() == typeof(Profile))
        {
            alignmentsDirty = true;
            lockAspect = true;
            autoFit = true;
        }
        else if (e.DBObject.GetType() == typeof(AttributeReference) || e.DBObject.GetType() == typeof(BlockTableRecord)
            || e.DBObject.GetType() == typeof(BlockReference) || e.DBObject.GetType() == typeof(AttributeDefinition))
        {
            // Branches that return set hasChanges2 themselves, because the return skips the shared hasChanges2 at
            // the end. Any recognised type sets hasChanges2, and an unrecognised type sets nothing.
            blocksDirty = true;
            hasChanges2 = true;
            return;
        }
        else if (e.DBObject.GetType() == typeof(Assembly))
        {
            assembliesDirty = true;
            corridorsDirty = true;
            hasChanges2 = true;
            return;
        }
        else if (e.DBObject.GetType() == typeof(Corridor))
        {
            corridorsDirty = true;
            assembliesDirty = true;
            showTooltips = true;
            lockAspect = true;
        }
        else if (e.DBObject.GetType() == typeof(PointGroup) || e.DBObject.GetType() == typeof(CogoPoint))
        {
            pointsDirty = true;
        }
        else if (e.DBObject.GetType() == typeof(Autodesk.Civil.DatabaseServices.Surface) || e.DBObject.GetType() == typeof(TinSurface)
             || e.DBObject.GetType() == typeof(GridSurface) || e.DBObject.GetType() == typeof(GridVolumeSurface)
             || e.DBObject.GetType() == typeof(TinVolumeSurface))
        {
            showTooltips = true;
        }
        else if (e.DBObject.GetType() == typeof(Site) || e.DBObject.GetType() == typeof(FeatureLine) || e.DBObject.GetType() == typeof(Parcel))
        {
            alignmentsDirty = true;
            lockAspect = true;
            autoFit = true;
        }
        else if (e.DBObject.GetType() == typeof(Network) || e.DBObject.GetType() == typeof(Structure) || e.DBObject.GetType() == typeof(Pipe))
        {
            ghostMode = true;
            hasChanges2 = true;
            return;
        }
        else if (e.DBObject.GetType() == typeof(SampleLineGroup) || e.DBObject.GetType() == typeof(SampleLine) 
            || e.DBObject.GetType() == typeof(CorridorSection) || (e.DBObject.GetType() == typeof(Autodesk.Civil.DatabaseServices.Section)))
        {
            lockAspect = true;
        }
        else
            return;
        // Reached only by branches that fall through; the branches that return set hasChanges2 themselves.
        hasChanges2 = true;
    }

    /// <summary>
    /// A null document is ignored. Otherwise the new drawing's items are loaded, the view refreshed
    /// and its handlers plugged, undoing what OnDocumentToBeDeactivated did for the previous
    /// drawing.
    /// </summary>
    private void OnDocumentActivated(object sender, DocumentCollectionEventArgs e)
    {
        if (e.Document == (Document)null)
            return;
        LoadDocumentItems();
        RefreshView(null, "");
        PlugBuildingOpList();
    }

    private void OnDocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
    {
        if (e.Document == (Document)null)
            return;
        // Each list is saved before it is cleared, so the lists are empty when the next drawing
        // becomes active.
        SurfaceDescriber.SaveEntries(new List<KeyValuePair<ObjectId, string>>());
        SurfaceDescriber.SaveEntries(SetNames);
        SetNames.Clear();
        SurfaceDescriber.SaveEntries(objectSets);
        objectSets.Clear();
        SurfaceDescriber.SaveEntries(GroupIndexes);
        GroupIndexes.Clear();
        // Called while the outgoing drawing is still the active one, since UnplugBuildingOpList
        // detaches from MdiActiveDocument.
        UnplugBuildingOpList();
        ResetViewState(false);
        RefreshSelectedTab();
    }

    private void OnDocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
    {
    }

    private void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
    {
        // Only the active drawing's lists and handlers are its own to save and release.
        if (e.Document == (Document)null || e.Document != Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument)
            return;
        // Follows the same save, clear, unplug and reset steps as OnDocumentToBeDeactivated, for
        // the active drawing that is about to close.
        SurfaceDescriber.SaveEntries(new List<KeyValuePair<ObjectId, string>>());
        SurfaceDescriber.SaveEntries(SetNames);
        SetNames.Clear();
        SurfaceDescriber.SaveEntries(objectSets);
        objectSets.Clear();
        SurfaceDescriber.SaveEntries(GroupIndexes);
        GroupIndexes.Clear();
        UnplugBuildingOpList();
        ResetViewState(false);
        RefreshSelectedTab();
    }

    private void OnDocumentDestroyed(object sender, DocumentDestroyedEventArgs e)
    {
    }
}
