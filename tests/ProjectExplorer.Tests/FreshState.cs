// Each test starts as on a fresh machine: the window saves its settings in the registry when it closes,
// and a later window reads them, so they are removed before each test; after it the console, the modal
// dialog hook, the accepted trial and the document manager (static) are given back as at the start.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Microsoft.Win32;
using Xunit.Sdk;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;

[assembly: FreshState]

[AttributeUsage(AttributeTargets.Assembly)]
sealed class FreshStateAttribute : BeforeAfterTestAttribute
{
    static readonly System.IO.TextWriter console = Console.Out;

    public override void Before(MethodInfo test) => Registry.CurrentUser.DeleteSubKeyTree(@"Software\VALNEBEX Solutions\ProjectExplorer\2.0", false);

    public override void After(MethodInfo test)
    {
        Console.SetOut(console);
        Acad.BeforeShowModalDialog = null;
        LicenseManager.EvaluationAccepted = false;
        foreach (var doc in Acad.DocumentManager.Cast<Document>().ToList()) Acad.DocumentManager.Close(doc);
    }
}
