// Stand-in of the Civil 3D host: see README.md.
namespace Autodesk.AutoCAD.Runtime { }
