// Stand-in of the Civil 3D host (AutoCAD .NET API), written from the project's calls; not the real product.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public class DisposableWrapper : MarshalByRefObject, IDisposable
    {
        public bool IsDisposed { get; private set; }
        public virtual void Dispose() { IsDisposed = true; }
    }

    public class RXObject : DisposableWrapper
    {
        static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();
        // One RXClass per type, so ObjectId.ObjectClass == RXObject.GetClass(typeof(T)) compares by reference.
        public static RXClass GetClass(Type type)
        {
            lock (classes)
            {
                RXClass c;
                if (!classes.TryGetValue(type, out c)) classes[type] = c = new RXClass(type);
                return c;
            }
        }
    }

    public class RXClass : RXObject
    {
        internal RXClass(Type type) { Type = type; }
        public Type Type { get; }
        public string Name => Type.Name;
        public override string ToString() => Name;
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}
