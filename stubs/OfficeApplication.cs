// Stand-in for an Office application, which this machine lacks: a COM object made from a native
// IUnknown (QueryInterface, AddRef, Release over a reference count), so that Marshal.IsComObject is
// true for it and Marshal.FinalReleaseComObject accepts it. It has no Quit.
using System;
using System.Runtime.InteropServices;

namespace caltevia.Common.Utility.Dev.Stubs
{
    public static class OfficeApplication
    {
        private delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr result);
        private delegate int RefCountMethod(IntPtr self);

        private static readonly Guid IUnknownId = new Guid("00000000-0000-0000-C000-000000000046");
        // Kept alive for as long as native code may call them.
        private static readonly QueryInterfaceMethod _queryInterface = QueryInterface;
        private static readonly RefCountMethod _addRef = AddRef;
        private static readonly RefCountMethod _release = Release;
        private static readonly IntPtr _vtable = MakeVTable();

        /// <summary>Makes a new instance: a runtime callable wrapper over a native IUnknown.</summary>
        public static object Create()
        {
            IntPtr unknown = Marshal.AllocHGlobal(IntPtr.Size * 2);
            Marshal.WriteIntPtr(unknown, _vtable);
            Marshal.WriteInt32(unknown, IntPtr.Size, 1);
            object application = Marshal.GetObjectForIUnknown(unknown);
            // The wrapper holds its own reference.
            Marshal.Release(unknown);
            return application;
        }

        private static IntPtr MakeVTable()
        {
            IntPtr vtable = Marshal.AllocHGlobal(IntPtr.Size * 3);
            Marshal.WriteIntPtr(vtable, 0, Marshal.GetFunctionPointerForDelegate(_queryInterface));
            Marshal.WriteIntPtr(vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(_addRef));
            Marshal.WriteIntPtr(vtable, IntPtr.Size * 2, Marshal.GetFunctionPointerForDelegate(_release));
            return vtable;
        }

        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr result)
        {
            if (iid != IUnknownId)
            {
                result = IntPtr.Zero;
                return unchecked((int)0x80004002); // E_NOINTERFACE
            }
            AddRef(self);
            result = self;
            return 0;
        }

        private static int AddRef(IntPtr self)
        {
            int count = Marshal.ReadInt32(self, IntPtr.Size) + 1;
            Marshal.WriteInt32(self, IntPtr.Size, count);
            return count;
        }

        private static int Release(IntPtr self)
        {
            int count = Marshal.ReadInt32(self, IntPtr.Size) - 1;
            Marshal.WriteInt32(self, IntPtr.Size, count);
            if (count == 0)
                Marshal.FreeHGlobal(self);
            return count;
        }
    }
}
