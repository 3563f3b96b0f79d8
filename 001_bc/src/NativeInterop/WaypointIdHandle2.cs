/*
 * Holds a pointer to a gdb.WaypointId_t that is null while unknown. IsKnown tests that pointer for
 * null. Assign passes a new pointer to Value and returns this same handle. Dispose(true) calls
 * MakeUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class WaypointIdHandle2 : IDisposable
    {
        private unsafe gdb.WaypointId_t* mValue;

        public unsafe WaypointIdHandle2()
        {
            mValue = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                MakeUnknown();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsKnown()
        {
            return mValue != null;
        }

        public unsafe WaypointIdHandle2 Assign(gdb.WaypointId_t* rhs)
        {
            Value(rhs);
            return this;
        }
    }
}
