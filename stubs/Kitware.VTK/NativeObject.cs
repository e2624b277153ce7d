// Stand-in for Kitware's ActiViz .NET (see README): the base of every bridge class. A wrapper holds
// one reference on a native VTK 9.1 object of libvtkglue.so and gives it back once collected.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Kitware.mummy.Runtime
{
    public class NativeObject
    {
        internal const string Glue = "vtkglue";

        [DllImport(Glue)] static extern IntPtr vtk_New(string className);
        [DllImport(Glue)] static extern void vtk_Register(IntPtr o);
        [DllImport(Glue)] static extern void vtk_UnRegister(IntPtr o);
        [DllImport(Glue)] static extern int vtk_IsA(IntPtr o, string className);

        // Collected wrappers queue their objects here; they are released on a caller's thread,
        // since VTK's reference counting is not safe from the finalizer thread.
        static readonly ConcurrentQueue<IntPtr> collected = new ConcurrentQueue<IntPtr>();

        public IntPtr Handle { get; private set; }

        /// <summary>Creates the VTK object named like the wrapper's class, e.g. vtkPoints::New().</summary>
        protected NativeObject()
        {
            ReleaseCollected();
            Handle = vtk_New(GetType().Name);
            if (Handle == IntPtr.Zero) throw new NotSupportedException(GetType().Name);
        }

        ~NativeObject()
        {
            if (Handle != IntPtr.Zero) collected.Enqueue(Handle);
        }

        static void ReleaseCollected()
        {
            IntPtr o;
            while (collected.TryDequeue(out o)) vtk_UnRegister(o);
        }

        /// <summary>Wraps an object that VTK returned, with a reference of its own; null stays null.</summary>
        protected static T Wrap<T>(IntPtr o, bool owned = false) where T : NativeObject
        {
            if (o == IntPtr.Zero) return null;
            ReleaseCollected();
            if (!owned) vtk_Register(o);
            T wrapper = (T)FormatterServices.GetUninitializedObject(typeof(T));
            wrapper.Handle = o;
            return wrapper;
        }

        protected static T DownCast<T>(NativeObject o) where T : NativeObject
        {
            return o != null && vtk_IsA(o.Handle, typeof(T).Name) != 0 ? Wrap<T>(o.Handle) : null;
        }

        /// <summary>The pointer to hand to VTK; a C# null becomes a null pointer.</summary>
        protected static IntPtr H(NativeObject o)
        {
            return o == null ? IntPtr.Zero : o.Handle;
        }
    }
}
