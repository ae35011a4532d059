/*
 * Drives the add-in's dialogs as a user would. Each test builds a form, shows it modeless, sets
 * its private controls through reflection with F, presses buttons with Click and then checks the
 * values the form exposes. AnswerMessageBox gets a test past a modal message box. NewDrawing puts
 * a fresh database into the static document manager for the dialogs that take object ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using ObreRel.C3D.ProjectExplorer;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other, which these need because
/// they share the static document manager.
/// </summary>
[Collection("Drawing")]
public class DialogTests
{
    /// <summary>
    /// Reads an instance field of any visibility by name and casts it. If a control is renamed,
    /// GetField returns null and the call throws, so the test fails loudly.
    /// </summary>
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    static void Click(Form form, string button) => F<Button>(form, button).PerformClick();

    // Runs act, answering the message box it shows with OK; returns the box's text (Mono's MessageBoxForm).
    static string AnswerMessageBox(Action act)
    {
        string text = null;
        // A Windows Forms timer ticks on this thread's message loop. Its handler therefore runs
        // only while act is pumping messages, which a modal message box does until it is closed.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Until a box is visible, the tick returns and waits another 50 ms.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box == null) return;
            timer.Stop();
            text = F<string>(box, "msgbox_text");
            box.Close();
        };
        timer.Start();
        act();
        timer.Stop();
        return text;
    }

    static Database NewDrawing(string name)
    {
        var db = new Database();
        var doc = new Autodesk.AutoCAD.ApplicationServices.Document(db, name);
        // FreshState closes every open document after each test, so each drawing made here lives
        // for one test only.
        AcadApp.DocumentManager.Add(doc);
        AcadApp.DocumentManager.Activate(doc);
        return db;
    }

    [Fact]
    public void PreferencesOkReturnsChangesAndRestoreDefaultsResets()
    {
        // The culture is saved so the finally block can restore it even when an assertion fails.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // The exaggeration list is written as invariant text; a comma-decimal locale must read it back unchanged.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var defaults = new PreferenceOptions();
            using (var form = new PreferencesForm(defaults) { ExaggerationChoices = new[] { 1, 5, 10 } })
            {
                form.Show();
                CheckBox grid = F<CheckBox>(form, "cbPvShowGrid");
                grid.Checked = !defaults.ProfileViewShowGrid;
                // Index 1 of the choices {1, 5, 10} is 5, which the OK check below reads back as
                // 5.0.
                F<ComboBox>(form, "cbPvVerticalExaggeration").SelectedIndex = 1;
                Click(form, "btnOk");
                Assert.Equal(!defaults.ProfileViewShowGrid, form.preferences.ProfileViewShowGrid);
                Assert.Equal(5.0, form.preferences.ProfileViewScaleExaggeration);

                Click(form, "btnReset");
                Click(form, "btnOk");
                Assert.Equal(defaults.ProfileViewShowGrid, form.preferences.ProfileViewShowGrid);
                Assert.Equal(defaults.ProfileViewScaleExaggeration, form.preferences.ProfileViewScaleExaggeration);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void EditSlopeHoldModesRecomputeTheOtherValues()
    {
        // An end elevation being edited opens with Hold Start Elevation.
        using (var form = new EditSlopeForm(1, 50, 50.0025, 100, 100.5, 3, 2, CoordinateSystem.Invert, PipeProperty.EndInvertElevation))
        {
            form.Show();
            NumericUpDown start = F<NumericUpDown>(form, "nmStartElevation"), end = F<NumericUpDown>(form, "nmEndElevation");
            NumericUpDown slope = F<NumericUpDown>(form, "nmSlopeValue");
            ComboBox mode = F<ComboBox>(form, "cbEditType");
            Assert.Equal(0, mode.SelectedIndex);

            end.Value = 101m;                       // hold start: a change of 1 over 50 is 2 %
            Assert.Equal(2m, slope.Value);
            // The 3D length follows the new end: for a rise of 1 over 50 it is sqrt(50² + 1²) =
            // sqrt(2501).
            Assert.Equal((decimal)Math.Sqrt(2501), F<NumericUpDown>(form, "nmLength3d").Value);

            mode.SelectedIndex = 1;                 // hold end: 4 % over 50 puts start 2 below end
            slope.Value = 4m;
            Assert.Equal(99m, start.Value);

            mode.SelectedIndex = 2;                 // hold slope: end keeps the change of 2
            start.Value = 90m;
            Assert.Equal(92m, end.Value);

            Click(form, "btnOk");
            Assert.Equal((4.0, 90.0, 92.0), (form.SlopePercent, form.StartElevation, form.EndElevation));
        }
    }

    [Fact]
    public void TriangleFilterRejectsInvertedRangeAndStoresValidOne()
    {
        Database db = NewDrawing("filter.dwg");
        ObjectId id = db.Add(new Autodesk.Civil.DatabaseServices.TinSurface());
        var settings = new PlotSettings();
        using (var form = new TriangleFilterForm(id, 2, ref settings))
        {
            form.Show();
            form.FilterXY.Checked = true;
            form.MinX.Value = 50;
            form.MaxX.Value = 10;
            // With the range inverted (min 50, max 10), OK shows an error box, which
            // AnswerMessageBox closes and whose text it returns.
            string message = AnswerMessageBox(() => Click(form, "btnOk"));
            // The ?? fallback stops a missing resource from matching a null text when no box
            // appeared.
            Assert.Equal(ResourceStrings.GetString("ERR_InvalidCoordinateRange") ?? "missing", message);
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.False(settings.IsEnabled);

            // A valid range of 50 to 80 is accepted on the next OK and stored in settings.
            form.MaxX.Value = 80;
            Click(form, "btnOk");
            Assert.True(settings.IsEnabled);
            Assert.Equal((50.0, 80.0), (settings.Origin.X, settings.UpperBound.X));
        }
    }

    [Fact]
    public void CodeSetStyleReturnsCheckedCodesInListOrder()
    {
        Database db = NewDrawing("codes.dwg");
        var style = new CodeSetStyle { Name = "Basic" };
        foreach (string code in new[] { "Top", "Datum", "Pave" })
            style.Add(SubassemblySubentityStyleType.LinkType, new CodeSetStyleItem { Code = code });
        ObjectId id = db.Add(style);
        // The initial string "pave, Top" is matched without regard to case and shown in the
        // style's list order, with Top before Pave.
        using (var form = new CodeSetStyleForm(new PreferenceOptions(), id, true, false, false, "pave, Top"))
        {
            form.Show();
            Assert.Equal("Top, Pave", F<Label>(form, "lbDelimitedString").Text);
            ListView links = F<ListView>(form, "lvLinkCodes");
            links.Items[2].Selected = true;         // Pave moves to the top
            Click(form, "btnMoveUp");
            Click(form, "btnMoveUp");
            links.Items[2].Checked = true;          // Datum, now last
            Click(form, "btnOk");
            // The result follows the list order after the moves (Pave, Top, Datum) and includes
            // the newly checked Datum.
            Assert.Equal("Pave, Top, Datum", form.delimitedCodes);
        }
    }

    [Fact]
    public void ObjectSetFormReturnsWhatWasTyped()
    {
        using (var form = new ObjectSetForm("Create Object Set", "Set 1", "", 0, "", "", SystemFonts.DefaultFont, Color.Gray, new List<KeyValuePair<string, float[]>>(), Color.Blue, true))
        {
            form.Show();
            F<TextBox>(form, "tbName").Text = "Kerbs";
            F<TextBox>(form, "tbDescription").Text = "North side";
            // Index 1 of the action list is Generate Report, the second of the labels None and
            // Generate Report.
            F<ComboBox>(form, "cbAction").SelectedIndex = 1;
            F<TextBox>(form, "tbOptionsFilePath").Text = "/tmp/kerbs.ini";
            F<TextBox>(form, "tbOutputPath").Text = "/tmp/out";
            Click(form, "btnOk");
            Assert.Equal(("Kerbs", "North side", ObjectSetAction.GenerateReport, "/tmp/kerbs.ini", "/tmp/out"),
                (form.ObjectName, form.Description, form.Action, form.OptionsFilePath, form.OutputPath));
        }
    }
}
