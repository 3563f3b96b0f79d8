/*
 * Wraps a pointer to a native result object so managed code can test it for null and release it
 * through the dispose pattern. The pointer arrives through the constructor. Dispose(true) and
 * Dispose(false) take separate release steps. Reset passes null to the one-argument overload.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class NativeResultHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr;
        private unsafe fnd.ResultIntf_t* mPtr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            if (aDisposing)
            {
                this.ztd();
            }
            else
            {
                this.zte();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        static unsafe NativeResultHandle()
        {
            // Runs once, before the type is first used; the value is shared by every instance.
            mcFinalizedPtr = (void*) (-1);
        }

        public unsafe NativeResultHandle(fnd.ResultIntf_t* p)
        {
            this.mPtr = p;
        }

        public unsafe void Reset()
        {
            this.Reset(null);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool op_LogicalNot()
        {
            return (this.mPtr == null);
        }
    }
}
