// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Interop
{
    public interface AcadApplication
    {
        object GetInterfaceObject(string ProgID);
    }

    /// <summary>The COM application behind ApplicationServices.Application.AcadApplication.</summary>
    public class AcadApplicationClass : AcadApplication
    {
        /// <summary>Registration hook: builds the COM object for a ProgID (the Civil part of the
        /// stand-in sets it to make its AECC COM objects). Null, or a null answer, means the ProgID
        /// is not registered, and GetInterfaceObject throws as COM does.</summary>
        public static Func<string, object> InterfaceObjectFactory { get; set; }

        public object GetInterfaceObject(string ProgID)
        {
            object o = InterfaceObjectFactory?.Invoke(ProgID);
            if (o == null) throw new COMException("Problem in loading application: " + ProgID);
            return o;
        }
    }
}
