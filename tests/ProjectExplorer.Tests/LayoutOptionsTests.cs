using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObreRel.C3D.ProjectExplorer;
using Xunit;

public class LayoutOptionsTests
{
    static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // Options with a font this machine has (the dialog keeps only installed fonts selectable).
    static DisplayOptions Options()
    {
        var options = new DisplayOptions();
        options.ReportPreferredFont = FontFamily.Families[0].Name;
        return options;
    }

    // Opens the dialog as the main window does (paper sizes in cm), shown modeless so the test can press its buttons.
    static LayoutOptionsForm Open(DisplayOptions options, string tab)
    {
        var sizes = Enumerable.Range(0, 12).Select(i => new KeyValuePair<string, float[]>("P" + i, new[] { 21f + i, 29.7f })).ToList();
        var form = new LayoutOptionsForm(options, SystemFonts.DefaultFont, tab, Color.Blue, sizes, Color.Gray, true, "", false);
        form.Show();
        return form;
    }

    [Fact]
    public void OpeningShowsTheOptionsInTheControls()
    {
        DisplayOptions options = Options();
        options.ColumnHeaders[0] = "Name of Alignment";
        options.ReportFileType = 4;
        options.SurfaceTrianglesPerPage = 123;
        using (LayoutOptionsForm form = Open(options, "tabSurfaces"))
        {
            Assert.Equal("tabSurfaces", F<TabControl>(form, "MainTabs").SelectedTab.Name);
            Assert.Contains("Name of Alignment", F<ListView>(form, "ListView17").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(123m, F<NumericUpDown>(form, "NumericUpDown11").Value);
            Assert.True(F<RadioButton>(form, "RadioButton01").Checked);
            // docx output enables the page layout; the paper list shows the sizes given.
            Assert.True(F<ComboBox>(form, "ComboBox02").Enabled);
            Assert.Equal("P11 (32.00cm x 29.70cm)", F<ComboBox>(form, "ComboBox02").Text);
        }
    }

    [Fact]
    public void OkGivesTheChangedColumnChoiceAndCancelChangesNothing()
    {
        // The default report font (Times New Roman) is not installed on these machines: OK keeps it.
        DisplayOptions options = new DisplayOptions();
        using (LayoutOptionsForm form = Open(options, "tabAlignments"))
        {
            F<Button>(form, "Button53").PerformClick(); // Clear All under the alignment columns
            F<Button>(form, "Button01").PerformClick(); // OK
            Assert.All(form.displayOptions.DeepCopy().ColumnVisibility, Assert.False);
            Assert.Equal("Times New Roman", form.displayOptions.ReportPreferredFont);
        }
        Assert.Contains(true, options.ColumnVisibility);

        using (LayoutOptionsForm form = Open(options, "tabAlignments"))
        {
            F<Button>(form, "Button53").PerformClick();
            F<Button>(form, "Button02").PerformClick(); // Cancel
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            Assert.Equal(options.ColumnVisibility, form.displayOptions.ColumnVisibility);
        }
    }

    [Fact]
    public void TemplateSavedAndOpenedThroughTheDialog()
    {
        string path = Path.Combine(Path.GetTempPath(), "layout-" + Guid.NewGuid().ToString("N") + ".ini");
        using (LayoutOptionsForm form = Open(Options(), "tabReports"))
        {
            F<NumericUpDown>(form, "NumericUpDown11").Value = 77;
            // The Save dialog's FileOk handler, with the file the user chose.
            F<SaveFileDialog>(form, "SaveFileDialog01").FileName = path;
            form.GetType().GetMethod("SaveTemplate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, new CancelEventArgs() });
            Assert.EndsWith("[" + Path.GetFileName(path) + "]", form.Text);
        }
        using (LayoutOptionsForm form = Open(Options(), "tabReports"))
        {
            form.LoadTemplate(path); // what Open does with the chosen file
            Assert.Equal(77m, F<NumericUpDown>(form, "NumericUpDown11").Value);
            Assert.Equal(path, form.footer);
            F<ToolStripButton>(form, "ToolStripButton01").PerformClick(); // New: defaults, no template
            Assert.Equal(250m, F<NumericUpDown>(form, "NumericUpDown11").Value);
            Assert.Equal("", form.footer);
        }
        File.Delete(path);
    }
}
