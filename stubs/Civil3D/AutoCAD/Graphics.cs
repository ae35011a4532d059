// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class Drawable : RXObject { }

    public enum TransientDrawingMode { Highlight = 1, Contrast = 4 }

    /// <summary>One transient as added: the drawable, its mode, subdrawing mode and viewports.</summary>
    public class TransientEntry
    {
        public Drawable Drawable { get; internal set; }
        public TransientDrawingMode Mode { get; internal set; }
        public int SubDrawingMode { get; internal set; }
        public IntegerCollection Viewports { get; internal set; }
    }

    public class TransientManager : RXObject
    {
        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        /// <summary>The stand-in's readable state: the transients now shown.</summary>
        public List<TransientEntry> Transients { get; } = new List<TransientEntry>();

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (drawable == null || Transients.Exists(t => t.Drawable == drawable)) return false;
            Transients.Add(new TransientEntry { Drawable = drawable, Mode = mode, SubDrawingMode = subDrawingMode, Viewports = viewportNumbers });
            return true;
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers)
            => Transients.RemoveAll(t => t.Drawable == drawable) > 0;
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public class Color : RXObject
    {
        Color(bool byLayer, System.Drawing.Color value) { IsByLayer = byLayer; ColorValue = value; }
        public bool IsByLayer { get; }
        public System.Drawing.Color ColorValue { get; }
        internal static Color ByLayer => new Color(true, System.Drawing.Color.Empty);
        public static Color FromColor(System.Drawing.Color value) => new Color(false, value);
        public override string ToString() => IsByLayer ? "BYLAYER" : $"{ColorValue.R},{ColorValue.G},{ColorValue.B}";
    }

    public struct EntityColor { }
}

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>The host's main window; Handle is that of a form set by the stand-in (or zero).</summary>
    public class Window
    {
        public IntPtr Handle => Form != null ? Form.Handle : IntPtr.Zero;
        /// <summary>The stand-in's own means: the form acting as the host's main window.</summary>
        public System.Windows.Forms.Form Form { get; set; }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils { }
}
