using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

public class DialogTests
{
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    static void Click(Form form, string button) => F<Button>(form, button).PerformClick();

    // Runs act, answering the message box it shows with OK; returns the box's text (Mono's MessageBoxForm).
    static string AnswerMessageBox(Action act)
    {
        string text = null;
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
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
        AcadApp.DocumentManager.Add(doc);
        AcadApp.DocumentManager.Activate(doc);
        return db;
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
            string message = AnswerMessageBox(() => Click(form, "btnOk"));
            Assert.Equal(ResourceStrings.GetString("ERR_InvalidCoordinateRange") ?? "missing", message);
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.False(settings.IsEnabled);

            form.MaxX.Value = 80;
            Click(form, "btnOk");
            Assert.True(settings.IsEnabled);
            Assert.Equal((50.0, 80.0), (settings.Origin.X, settings.UpperBound.X));
        }
    }

}
