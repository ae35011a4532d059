/*
 * Round-trip tests for the display and preference option classes. Edited changes every writable
 * property. The options are then saved to a fresh registry key or a temporary INI file and read
 * back into a new object. Dump renders every instance field, sorted by name, and both dumps must
 * be identical. Other tests check that DeepCopy leaves the source untouched when the copy's arrays
 * and lists change, and that ResetOptions brings back known defaults after an edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ObreRel.C3D.ProjectExplorer;
using Xunit;

public class OptionsTests
{
    // Every field of the object as text, so two option sets can be compared whole.
    static string Dump(object o) => string.Join("\n", o.GetType()
        .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(f => f.Name)
        .Select(f => f.Name + "=" + Text(f.GetValue(o))));
    /// <summary>
    /// Colors are compared by their ARGB value, because System.Drawing.Color equality also weighs
    /// how the color was made (named or from ARGB). Non-string sequences are joined with "|" so
    /// array and list contents enter the comparison rather than their type name.
    /// </summary>
    static string Text(object v) => v is Color c ? c.ToArgb().ToString()
        : v is IEnumerable e && !(v is string) ? string.Join("|", e.Cast<object>()) : Convert.ToString(v);

    // Changes every stored setting (the Widths arrays and ColumnOrder are never stored).
    static T Edited<T>(T o)
    {
        foreach (var p in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            // Properties without a setter are skipped even when they hold arrays, so only writable
            // properties are changed.
            if (p.Name.StartsWith("Widths") || p.Name == "ColumnOrder" || !p.CanWrite) continue;
            object v = p.GetValue(o);
            // Arrays are changed element by element in place. A list of pairs gets one pair
            // appended. Any other value is replaced with Next of itself.
            if (v is Array a) for (int i = 0; i < a.Length; i++) a.SetValue(Next(a.GetValue(i)), i);
            else if (v is List<KeyValuePair<string, string>> l) l.Add(new KeyValuePair<string, string>("K:", "{User_Name}"));
            else p.SetValue(o, Next(v));
        }
        return o;
    }
    /// <summary>
    /// Each value moves to a different one of the same type: true becomes false, 3 becomes 4, 1.5
    /// becomes 2.0 and "a" becomes "ax". HorizontalAlignment cycles through its three values, so
    /// Center (2) becomes (2+1)%3 = 0, Left. A color is XORed with a nonzero constant. Any other
    /// type is returned unchanged.
    /// </summary>
    static object Next(object v) => v is bool b ? !b : v is int i ? i + 1 : v is double d ? d + 0.5 : v is float f ? f + 0.5f
        : v is string s ? s + "x" : v is HorizontalAlignment h ? (object)(HorizontalAlignment)(((int)h + 1) % 3)
        : v is Color c ? Color.FromArgb(c.ToArgb() ^ 0x102030) : v;

    [Fact]
    public void RegistrySaveThenLoadGivesSameOptions()
    {
        // A new GUID key under HKCU keeps runs apart. The cleanup passes false, so a key that was
        // never created does not throw.
        string key = @"Software\ProjectExplorerTests\" + Guid.NewGuid().ToString("N");
        try
        {
            var saved = Edited(new DisplayOptions());
            saved.SaveDisplayOptions(key);
            var loaded = new DisplayOptions();
            loaded.LoadSettings(key);
            // The default orientation is 1 (see ResetOptionsRestoresDefaults), and Edited adds 1,
            // so 2 shows the edited value survived the round trip.
            Assert.Equal(2, loaded.ReportPaperOrientation);
            Assert.Equal(Dump(saved), Dump(loaded));
        }
        finally { Registry.CurrentUser.DeleteSubKeyTree(key, false); }
    }

    [Fact]
    public void IniTemplateSaveThenLoadGivesSameOptions()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            var saved = Edited(new DisplayOptions());
            Assert.True(saved.SaveDisplayOptions2(path));
            var loaded = new DisplayOptions();
            Assert.True(loaded.LoadSettings2(path));
            Assert.Equal(Dump(saved), Dump(loaded));
            // A file that does not exist makes the load report false instead of throwing.
            Assert.False(new DisplayOptions().LoadSettings2(path + ".missing"));
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void DeepCopySharesNothing()
    {
        var original = new DisplayOptions();
        string before = Dump(original);
        var copy = original.DeepCopy();
        Assert.Equal(before, Dump(copy));
        // Widths1 and ColumnOrder are changed here even though Edited leaves them alone, so their
        // copying is checked as well.
        copy.Names5[0] = "x"; copy.Checked6[0] = false; copy.Widths1[0] = 9; copy.ColumnOrder[0] = 9;
        copy.ColumnHeaders[0] = "x"; copy.ReportBuilderContentColumnChecked[0] = false;
        copy.ReportHeaderFields.Clear();
        Assert.Equal(before, Dump(original));
    }

    [Fact]
    public void PreferenceOptionsSaveThenLoadGivesSame()
    {
        string key = @"Software\ProjectExplorerTests\" + Guid.NewGuid().ToString("N");
        try
        {
            var saved = Edited(new PreferenceOptions());
            saved.SaveToRegistry(key);
            var loaded = new PreferenceOptions();
            loaded.LoadFromRegistry(key);
            Assert.Equal(Dump(saved), Dump(loaded));
        }
        finally { Registry.CurrentUser.DeleteSubKeyTree(key, false); }
    }

    [Fact]
    public void ResetOptionsRestoresDefaults()
    {
        var d = Edited(new DisplayOptions());
        d.ResetOptions();
        Assert.Equal(10d, d.AlignmentIntervalTangent);
        Assert.Equal(1, d.ReportPaperOrientation);
        Assert.Equal("Surface Name", d.Names5[0]);
        Assert.Equal(5, d.ReportHeaderFields.Count);
        Assert.Single(d.ReportFooterFields);
        Assert.False(d.Checked6[30]);
    }
}
