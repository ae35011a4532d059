/*
 * Tests ProjectExplorer startup: the command writes its start message and stops once the licence
 * dialogs are cancelled, floating-licence mode set in the registry gives up after Retry then
 * Cancel, and the About dialog shows the unregistered trial. Answer drives every dialog with a
 * timer on the test thread while the action runs, and returns the dialog types in the order they
 * appeared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Infralution.Licensing.Forms;
using Microsoft.Win32;
using ObreRel.C3D.ProjectExplorer;
using Xunit;

public class StartTests
{
    // Answers each modal dialog of this thread that opens while run() goes on (a timer plays the user), in
    // turn with the given answers, the last one repeated. Gives the dialogs' types in order. Each tick acts
    // only on the topmost modal dialog opened by run() and answers it again while it stays open (Mono has
    // no active form under Xvfb), so neither a form left open before nor a lost answer upsets the order.
    static List<string> Answer(Action run, params DialogResult[] answers)
    {
        // Forms already open are excluded, so a leftover dialog can't be answered or counted.
        var before = Application.OpenForms.Cast<Form>().ToList();
        var seen = new List<Form>();
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened match, the topmost dialog, and
                // InvokeRequired skips forms owned by other threads.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && o.Visible && !o.InvokeRequired && !before.Contains(o));
                if (f == null) return;
                if (!seen.Contains(f)) seen.Add(f);
                // The index is the dialog's order of first appearance, capped at the last answer.
                // For example, with OK, Cancel the first dialog gets OK and the second and third
                // get Cancel.
                f.DialogResult = answers[Math.Min(seen.IndexOf(f), answers.Length - 1)];
            };
            timer.Start();
            // run() blocks in the dialogs' modal loops, and the timer keeps ticking on this thread
            // inside them.
            run();
        }
        return seen.Select(f => f.GetType().Name).ToList();
    }

    [Fact]
    public void CommandWritesStartAndEndsAtRefusedLicence()
    {
        var doc = new Document(new Database(), "start.dwg");
        AcadApp.DocumentManager.Add(doc);
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured to check the start message, and the finally restores it even
        // if Invoke throws.
        Console.SetOut(output);
        // The command is found by its registered global name, not by its method name.
        var command = typeof(RentadorProjectExplorer).GetMethods().Single(m => m.GetCustomAttributes<CommandMethodAttribute>().Any(a => a.GlobalName == "ProjectExplorer"));
        List<string> dialogs;
        try { dialogs = Answer(() => command.Invoke(null, null), DialogResult.OK, DialogResult.Cancel); }
        finally { Console.SetOut(console); }
        Assert.Contains(string.Format(ResourceStrings.aor("EUI_StartingProjectExplorer"), "\n", RentadorProjectExplorer.Version, "\n"), output.ToString());
        // With the answers OK, Cancel: the first evaluation dialog is OKed, the install form is
        // cancelled, and the evaluation dialog shown again is cancelled, after which no main form
        // remains.
        Assert.Equal(new[] { "EvaluationDialog", "AuthenticatedLicenseInstallForm", "EvaluationDialog" }, dialogs);
        Assert.Empty(Application.OpenForms.OfType<ProjectExplorerForm>());
    }

    [Fact]
    public void FloatingLicenceGivesUpAfterCancel()
    {
        const string path = @"Software\VALNEBEX Solutions\ProjectExplorer\1.0";
        // These machine-wide values put startup licensing on its floating-licence path.
        using (var key = Registry.LocalMachine.CreateSubKey(path))
        {
            key.SetValue("UseFloatingLicense", "1");
            key.SetValue("LicenseServerAddress", "licence-server");
            key.SetValue("LicenseServerPort", "8080");
        }
        try
        {
            // Two message boxes: the first is answered Retry, the second Cancel.
            Assert.Equal(new[] { "MessageBoxForm", "MessageBoxForm" }, Answer(() => LicenseManager.RunStartupLicensing("1.0"), DialogResult.Retry, DialogResult.Cancel));
            Assert.Null(LicenseManager.ActiveFloatingLicense);
            Assert.Empty(Application.OpenForms.OfType<ProjectExplorerForm>());
        }
        finally
        {
            using (var key = Registry.LocalMachine.OpenSubKey(path, true))
                foreach (var name in new[] { "UseFloatingLicense", "LicenseServerAddress", "LicenseServerPort" }) key.DeleteValue(name);
            // The in-memory flag is reset as well as the registry, so later tests start outside
            // floating mode.
            LicenseManager.UseFloatingLicense = false;
        }
    }

    [Fact]
    public void AboutShowsUnregisteredTrialAndItsLicenceButtonRefuses()
    {
        using (var about = new ObreRel.C3D.AssemblyPlugin.AboutDialog())
        {
            // Shown so its controls are created before they are read.
            about.Show();
            Assert.Equal(string.Format(ResourceStrings.GetString("AUI_ProductVersion"), RentadorProjectExplorer.Version), about.Controls["labelVersion"].Text);
            Assert.Equal(ResourceStrings.aor("LUI_UnregisteredTrial"), about.Controls["textBox3"].Text);
            // Same dialog sequence and answers as the command test.
            Assert.Equal(new[] { "EvaluationDialog", "AuthenticatedLicenseInstallForm", "EvaluationDialog" }, Answer(((Button)about.Controls["licenseButton"]).PerformClick, DialogResult.OK, DialogResult.Cancel));
            Assert.Null(LicenseManager.CurrentAuthenticatedLicense);
        }
    }
}
