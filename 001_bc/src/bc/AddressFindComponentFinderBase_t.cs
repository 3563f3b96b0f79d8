using System;
using NativeInterop;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Common base for the address component finders; the native finder lives in mFinderImpl.
    /// </summary>
    internal abstract class AddressFindComponentFinderBase_t : AddressFindComponentFinderIntf_t, IDisposable
    {
        protected readonly FinderHandle mFinderImpl;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.mFinderImpl.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Stops the finalizer after explicit release.
            GC.SuppressFinalize(this);
        }
    }
}
