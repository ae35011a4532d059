// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static Autodesk.AutoCAD.Windows.Window MainWindow { get; } = new Autodesk.AutoCAD.Windows.Window();
        /// <summary>The COM application; its GetInterfaceObject answers through AcadApplicationClass.InterfaceObjectFactory.</summary>
        public static object AcadApplication { get; } = new Autodesk.AutoCAD.Interop.AcadApplicationClass();

        /// <summary>The stand-in's own hook: called with each form just before it is shown modally
        /// (a test can attach to form.Shown here to answer the dialog).</summary>
        public static Action<Form> BeforeShowModalDialog { get; set; }

        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow, bool persist)
        {
            BeforeShowModalDialog?.Invoke(formToShow);
            return owner == null ? formToShow.ShowDialog() : formToShow.ShowDialog(owner);
        }
        public static DialogResult ShowModalDialog(IntPtr owner, Form formToShow, bool persist)
            => ShowModalDialog(owner == IntPtr.Zero ? null : Control.FromHandle(owner), formToShow, persist);

        public static void ShowModelessDialog(Form formToShow) => ShowModelessDialog(null, formToShow, true);
        public static void ShowModelessDialog(IWin32Window owner, Form formToShow, bool persist)
        {
            if (owner == null) formToShow.Show(); else formToShow.Show(owner);
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document d) { Document = d; }
        public Document Document { get; }
    }
    public class DocumentBeginCloseEventArgs : EventArgs
    {
    }
    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
    public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public class DocumentLock : DisposableWrapper
    {
        readonly Document doc;
        internal DocumentLock(Document d) { doc = d; d.LockCount++; }
        public override void Dispose() { if (!IsDisposed) doc.LockCount--; base.Dispose(); }
    }

    public class Document : DisposableWrapper
    {
        /// <summary>The stand-in's own means: a document showing db under the given name (path).</summary>
        public Document(Database db, string name)
        {
            Database = db;
            Name = name;
            Editor = new Editor(this);
            if (string.IsNullOrEmpty(db.Filename)) db.Filename = name;
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; set; }
        /// <summary>The stand-in's readable state: locks now held.</summary>
        public int LockCount { get; internal set; }
        public DocumentLock LockDocument() => new DocumentLock(this);

        public event DocumentBeginCloseEventHandler BeginDocumentClose;
        public event EventHandler ImpliedSelectionChanged;

        internal bool RaiseBeginClose()
        {
            BeginDocumentClose?.Invoke(this, new DocumentBeginCloseEventArgs());
            return true;
        }
        internal void RaiseImpliedSelectionChanged() => ImpliedSelectionChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>The stand-in's record of the command strings sent to this document, in order.</summary>
        public List<string> SentCommands { get; } = new List<string>();

        /// <summary>Records and prints the command string (no command runs; a test may then call
        /// Editor.RaiseEnteringQuiescentState as the host would once the command ended).</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentCommands.Add(command);
            Console.WriteLine("Command: " + command);
        }

        /// <summary>The stand-in's own means to save the drawing: raises Database.BeginSave.</summary>
        public void Save() => Database.SaveAs(Name);
    }

    public class DocumentCollection : DisposableWrapper, IEnumerable
    {
        readonly List<Document> docs = new List<Document>();

        public int Count => docs.Count;
        public Document MdiActiveDocument { get; private set; }
        public IEnumerator GetEnumerator() => docs.GetEnumerator();

        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentDestroyedEventHandler DocumentDestroyed;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        /// <summary>The stand-in's own means: opens d; it becomes active when no document is.</summary>
        public void Add(Document d)
        {
            if (!docs.Contains(d)) docs.Add(d);
            if (MdiActiveDocument == null) Activate(d);
        }

        /// <summary>The stand-in's own means: switches the active document, raising
        /// DocumentToBeDeactivated (old), DocumentActivated and DocumentBecameCurrent (new).</summary>
        public void Activate(Document d)
        {
            if (!docs.Contains(d)) docs.Add(d);
            if (MdiActiveDocument == d) return;
            if (MdiActiveDocument != null) DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(MdiActiveDocument));
            MdiActiveDocument = d;
            DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(d));
            DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(d));
        }

        /// <summary>The stand-in's own means: closes d, raising BeginDocumentClose, DocumentToBeDestroyed,
        /// then DocumentDestroyed; another open document becomes active.</summary>
        public void Close(Document d)
        {
            if (!docs.Contains(d) || !d.RaiseBeginClose()) return;
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(d));
            bool wasActive = MdiActiveDocument == d;
            docs.Remove(d);
            if (wasActive)
            {
                MdiActiveDocument = null;
                if (docs.Count > 0) Activate(docs[docs.Count - 1]);
            }
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs(d.Name));
            d.Dispose();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        static readonly Dictionary<string, object> sysvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "CVPORT", (short)2 }, { "TILEMODE", (short)1 },
        };

        /// <summary>The one document collection (the same as ApplicationServices.Application.DocumentManager).</summary>
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Version Version { get; set; } = new Version(19, 1, 0, 0);

        public static object GetSystemVariable(string name)
        {
            if (string.Equals(name, "TILEMODE", StringComparison.OrdinalIgnoreCase) && DocumentManager.MdiActiveDocument != null)
                return (short)(DocumentManager.MdiActiveDocument.Database.TileMode ? 1 : 0);
            object v;
            if (!sysvars.TryGetValue(name, out v)) throw new ArgumentException("eInvalidInput: " + name);
            return v;
        }

        public static void SetSystemVariable(string name, object value)
        {
            if (string.Equals(name, "TILEMODE", StringComparison.OrdinalIgnoreCase) && DocumentManager.MdiActiveDocument != null)
                DocumentManager.MdiActiveDocument.Database.TileMode = Convert.ToInt32(value) != 0;
            sysvars[name] = value;
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    using Autodesk.AutoCAD.ApplicationServices;

    public class SelectionSet : DisposableWrapper
    {
        SelectionSet(ObjectId[] ids) { ids_ = ids ?? new ObjectId[0]; }
        readonly ObjectId[] ids_;
        public static SelectionSet FromObjectIds(ObjectId[] ids) => new SelectionSet((ObjectId[])ids?.Clone());
        internal ObjectId[] GetObjectIds() => (ObjectId[])ids_.Clone();
    }

    public class Editor : DisposableWrapper
    {
        readonly Document doc;
        internal Editor(Document d) { doc = d; }

        /// <summary>The stand-in's readable state: the current view (a copy is handed out).</summary>
        public ViewTableRecord CurrentView { get; private set; } = new ViewTableRecord
        { CenterPoint = new Autodesk.AutoCAD.Geometry.Point2d(0, 0), Height = 100, Width = 150 };
        /// <summary>The stand-in's readable state: the implied (pick-first) selection.</summary>
        public ObjectId[] ImpliedSelection { get; private set; } = new ObjectId[0];
        /// <summary>The stand-in's readable state: how often UpdateScreen was called.</summary>
        public int ScreenUpdates { get; private set; }

        public ViewTableRecord GetCurrentView() => CurrentView.Copy();
        public void SetCurrentView(ViewTableRecord value) { CurrentView = value.Copy(); }

        public void SetImpliedSelection(SelectionSet selectionSet) => SetImpliedSelection(selectionSet?.GetObjectIds());
        public void SetImpliedSelection(ObjectId[] selectedObjects)
        {
            ImpliedSelection = selectedObjects == null ? new ObjectId[0] : (ObjectId[])selectedObjects.Clone();
            doc.RaiseImpliedSelectionChanged();
        }

        public void UpdateScreen() { ScreenUpdates++; }

        public void WriteMessage(string message) => Console.Write(message);
        public void WriteMessage(string message, params object[] parameter)
            => Console.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));

        public event EventHandler EnteringQuiescentState;
        /// <summary>The stand-in's own means: the host went idle (after a command).</summary>
        public void RaiseEnteringQuiescentState() => EnteringQuiescentState?.Invoke(this, EventArgs.Empty);
    }
}
