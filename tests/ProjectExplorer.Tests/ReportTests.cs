// Reports (Quick Report and Run Action to txt, csv, htm and docx) and the output history,
// driven from the main window on the sample drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using DocumentFormat.OpenXml.Packaging;
using ObreRel.C3D.ProjectExplorer;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

public class ReportTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

    static ProjectExplorerForm Open(Document doc)
    {
        AcadApp.DocumentManager.Activate(doc);
        var form = new ProjectExplorerForm();
        LicenseManager.ShowMainForm(form);
        foreach (var tip in System.Windows.Forms.Application.OpenForms.OfType<TipOfDayDialog>().ToList()) tip.Close();
        doc.Editor.RaiseEnteringQuiescentState();
        // Default layout options (not those other runs left in the registry), with a report font
        // this machine has in place of Times New Roman.
        form.GetType().GetField("displayOptions", Any).SetValue(form, new DisplayOptions { ReportPreferredFont = "DejaVu Sans" });
        return form;
    }

    // Runs act while a timer answers message boxes with answer and saves a file dialog into folder;
    // modal dialogs go to fill (when given) and are OKed.
    static void Answer(Action act, DialogResult answer, string folder = null, Action<Form> fill = null)
    {
        AcadApp.BeforeShowModalDialog = f => f.Shown += (s, e) => { fill?.Invoke(f); ((Button)f.AcceptButton).PerformClick(); };
        using (var timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    if (box.GetType().Name == "MessageBoxForm") box.DialogResult = answer;
                    else if (box.GetType().Name == "DialogForm")
                    {
                        var dialog = (FileDialog)box.GetType().GetField("owner", Any).GetValue(box);
                        Func<string, object> part = n => typeof(FileDialog).GetField(n, Any).GetValue(dialog);
                        var name = (ComboBox)part("fileNameComboBox");
                        name.Text = Path.Combine(folder, name.Text);
                        ((Button)part("openSaveButton")).PerformClick();
                    }
            };
            timer.Start();
            act();
        }
        AcadApp.BeforeShowModalDialog = null;
    }

    static string Temp()
    {
        var dir = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static void Click(Form form, string button, DialogResult answer, Action<Form> fill = null)
        => Answer(() => F<ToolStripButton>(form, button).PerformClick(), answer, null, fill);

    [Fact]
    public void QuickReportOfAnAlignmentIsWrittenInEachFormat()
    {
        var doc = Host.SampleDrawing.Create("Report.dwg");
        var form = Open(doc);
        var dir = Temp();
        try
        {
            var list = F<ListView>(form, "lvAlignments");
            foreach (ListViewItem item in list.Items) item.Selected = item.Text == "Alignment - (1)";
            var menu = (ContextMenuStrip)((Panel)list.Parent).Tag;
            menu.Tag = list;
            var options = F<DisplayOptions>(form, "displayOptions");
            // The unregistered trial, as the refusing licence check leaves it (another test's floating-licence run clears it).
            LicenseManager.EvaluationAccepted = true;
            foreach (var (type, ext) in new[] { (0, "txt"), (1, "csv"), (2, "htm"), (4, "docx") })
            {
                options.ReportFileType = type;
                // Page units in inches: the margins are inches, the page-size table stays in centimetres.
                options.ReportPageUnits = type == 4 ? 1 : 0;
                typeof(ToolStripDropDown).GetMethod("OnOpening", Any).Invoke(menu, new object[] { new CancelEventArgs() });
                var quick = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Quick Report...");
                // The flags dialog: no reuse of the last options, no Layout Options dialog.
                Answer(() => quick.PerformClick(), DialogResult.No, dir,
                    f => { foreach (var box in f.Controls.OfType<CheckBox>()) box.Checked = false; });
                // Named from the report title "{ObjectSet_Name} - {Drawing_Name}".
                var file = Path.Combine(dir, "Quick Report - Report." + ext);
                string text = ext == "docx" ? Docx(file) : File.ReadAllText(file);
                // The alignment's name and style, and the point at station 225 on its arc (centre 100,100, radius 100).
                Assert.Contains("Alignment - (1)", text);
                Assert.Contains("Standard", text);
                Assert.Contains("225.000", text);
                Assert.Contains("194.8985", text);
                Assert.Contains("68.4678", text);
            }
            // In evaluation mode the columns from ConcurrentSeatLimit (4) on are masked: start and end
            // station, length (257.0796) and entity count (2).
            Assert.Equal("Alignment - (1),0,Standard,,X.XXX,XXX.XXX,XXX.XXXX,X,,,,",
                File.ReadAllLines(Path.Combine(dir, "Quick Report - Report.csv")).First(l => l.StartsWith("Alignment - (1),")));
            Assert.Equal(4, SurfaceDescriber.LoadEntries().Count);
        }
        finally { form.Close(); AcadApp.DocumentManager.Close(doc); Directory.Delete(dir, true); }
    }

    // The docx text; its page is Letter landscape (27.94 x 21.59 cm = 15840 x 12240 twips) with 1 inch margins.
    static string Docx(string file)
    {
        using (var word = WordprocessingDocument.Open(file, false))
        {
            var body = word.MainDocumentPart.Document.Body;
            var size = body.Descendants<W.PageSize>().Single();
            Assert.Equal(new uint[] { 15840, 12240 }, new[] { size.Width.Value, size.Height.Value });
            Assert.Equal(1440U, body.Descendants<W.PageMargin>().Single().Left.Value);
            Assert.Contains("Report.dwg", word.MainDocumentPart.HeaderParts.Single().Header.InnerText);
            return string.Join("|", body.Descendants<W.Text>().Select(t => t.Text));
        }
    }

    [Fact]
    public void RunActionWritesIntoTheOutputFolderAndTheHistoryListsIt()
    {
        var doc = Host.SampleDrawing.Create("Action.dwg");
        var form = Open(doc);
        var dir = Temp();
        try
        {
            // A set of the alignment whose action writes csv into a folder named without a trailing separator.
            string layout = Path.Combine(dir, "layout.ini"), output = Path.Combine(dir, "out");
            Directory.CreateDirectory(output);
            new DisplayOptions { ReportFileType = 1, ReportPreferredFont = "DejaVu Sans" }.SaveDisplayOptions2(layout);
            var alignment = doc.Database.Objects.OfType<Autodesk.Civil.DatabaseServices.Alignment>().Single().ObjectId;
            // A name with a comma is quoted in the csv, so the row keeps its columns.
            ((Autodesk.Civil.DatabaseServices.Alignment)doc.Database.GetObject(alignment)).Name = "Main, North";
            F<List<KeyValuePair<int, string[]>>>(form, "SetNames").Add(SurfaceDescriber.CreateEntry(1, "Roads", "", layout, output, ""));
            F<List<List<KeyValuePair<ObjectId, string>>>>(form, "objectSets").Add(new List<KeyValuePair<ObjectId, string>> { new KeyValuePair<ObjectId, string>(alignment, "") });
            F<TabControl>(form, "mainTabs").SelectedTab = (TabPage)form.Controls.Find("tabObjectSets", true).Single();
            form.GetType().GetMethod("RefreshView", Any).Invoke(form, new object[] { null, "" });
            F<ListView>(form, "lvObjectSets").Items[0].Selected = true;

            Click(form, "btnRunThisAction", DialogResult.No);
            string file = Path.Combine(output, "Roads - Action.csv");
            Assert.Contains("\"Main, North\",0,Standard,", File.ReadAllText(file));
            var entry = SurfaceDescriber.LoadEntries().Single();
            Assert.Equal(new[] { file, "Roads", Environment.UserName }, entry.Value);

            // VIEW HISTORY lists the entry; Clear History (confirmed) empties it.
            string[] listed = null;
            int left = -1;
            Click(form, "btnReportHistory", DialogResult.OK, f =>
            {
                var history = (ListView)f.Controls.Find("lvReportHistory", true).Single();
                listed = history.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text).ToArray();
                ((Button)f.Controls.Find("btnClearHistory", true).Single()).PerformClick();
                left = history.Items.Count;
            });
            Assert.Equal(new[] { "Roads - Action.csv", Environment.UserName }, listed.Take(2));
            Assert.Equal("Roads", listed[7]);
            Assert.Equal(0, left);
            Assert.Empty(SurfaceDescriber.LoadEntries());
        }
        finally { form.Close(); AcadApp.DocumentManager.Close(doc); Directory.Delete(dir, true); }
    }
}
