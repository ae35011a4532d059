// ListViewHelpers and EntityStyler (namespace ProjectExplorer) and AboutDialog and ColumnKind
// (ObreRel.C3D.AssemblyPlugin) are used across the plug-in without a using of their own.
global using ProjectExplorer;
global using ObreRel.C3D.AssemblyPlugin;

// Named by `using` lines in AboutDialog.cs and ColumnKind.cs; nothing is declared in them.
namespace ClassGeneric { }
namespace ClassGenerators { }
