using System;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using AcadCoreApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace ObreRel.C3D.ProjectExplorer
{
	/// <summary>
	/// The plug-in's command class. The host runs ProjectExplorer, which goes through the licence
	/// check before the main window opens.
	/// </summary>
	public static class RentadorProjectExplorer
	{
		internal static readonly Version PluginVersion = Assembly.GetExecutingAssembly().GetName().Version;

		internal static Version Version => PluginVersion;

		internal static Version apk => PluginVersion;

		/// <summary>
		/// Sends a command to the active document as if typed; the trailing space ends it.
		/// </summary>
		internal static void SendCommand(string command)
		{
			if (AcadCoreApplication.DocumentManager.MdiActiveDocument != null)
			{
				AcadCoreApplication.DocumentManager.MdiActiveDocument.SendStringToExecute(command + " ", true, false, false);
			}
		}

		[CommandMethod("ProjectExplorer")]
		public static void ProjectExplorer()
		{
			LicenseManager.RunStartupLicensing(Version.ToString());
		}
	}
}
