/*
 * Holds a mutable set of plot geometry points and state flags using AutoCAD geometry types,
 * exposed through internal properties that read and write the backing fields directly. The
 * constructor calls InitializeDefaults, which callers can also invoke later to restore the same
 * starting values.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;


sealed class PlotSettings
{

    //  Internal Member Variables.................................................
    private Point3d origin;
    /// <summary>
    /// Together with origin, the defaults span a box from (0,0,0) to (100,100,100).
    /// </summary>
    private Point3d upperBound;
    private Point2d plotOrigin;
    private Point2d plotSize;
    private Point2d viewCenter;
    /// <summary>
    /// All four flags start false after construction or a reset.
    /// </summary>
    private bool isEnabled;
    private bool isVisible;
    private bool isLocked;
    private bool isModified;

    //  Properties for external references..........................................
    internal Point3d Origin { get => origin; set => origin = value; }
    internal Point3d UpperBound { get => upperBound; set => upperBound = value; }
    internal Point2d PlotOrigin { get => plotOrigin; set => plotOrigin = value; }
    internal Point2d PlotSize { get => plotSize; set => plotSize = value; }
    internal Point2d ViewCenter { get => viewCenter; set => viewCenter = value; }
    internal bool IsEnabled { get => isEnabled; set => isEnabled = value; }
    internal bool IsVisible { get => isVisible; set => isVisible = value; }
    internal bool IsLocked { get => isLocked; set => isLocked = value; }
    internal bool IsModified { get => isModified; set => isModified = value; }

    //  Class constructor

    internal PlotSettings() { InitializeDefaults(); }

    //  Initialize all private Member Variables...................................
    internal void InitializeDefaults(){
        // Values are assigned through the properties rather than the fields, so a reset behaves
        // like any outside assignment.
        IsEnabled = false;
        IsVisible = false;
        IsLocked = false;
        IsModified = false;
           

        Origin = new Point3d(0, 0, 0);
        UpperBound = new Point3d(100, 100, 100);

        // All three 2D points default to X = 0, Y = 100.
        PlotOrigin = new Point2d(0, 100);
        PlotSize = new Point2d(0, 100);
        ViewCenter = new Point2d(0, 100);

        return;
    }                   
}
