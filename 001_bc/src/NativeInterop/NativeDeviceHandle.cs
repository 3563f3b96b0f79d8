/*
 * Wraps a native device pointer and holds a reference on it. The constructor adds one through
 * Module1.AddReference, treating the device as a thread-safe reference counter, and skips that
 * when the pointer is null. Dispose() runs ReleaseOnDispose and suppresses finalization, while the
 * finalizer path runs ReleaseOnFinalize.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;


namespace NativeInterop
{
    unsafe internal partial class NativeDeviceHandle : IDisposable
    {
        gdx.DorlerenMtpDevice_t* mPtr;

        /// <summary>
        /// Hands the caller a new DevicePointer built around this handle through the ref argument.
        /// </summary>
        [SpecialName]
        public void op_Implicit(ref DevicePointer a)
        {
            DevicePointer devicePointer = new DevicePointer(this);
            a = devicePointer;
        }

        /// <summary>
        /// Returns the raw pointer without adding a reference.
        /// </summary>
        public gdx.DorlerenMtpDevice_t* Get()
        {
            return this.mPtr;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public NativeDeviceHandle(gdx.DorlerenMtpDevice_t* p)
        {
            this.mPtr = p;
            gdx.DorlerenMtpDevice_t* ptr = this.mPtr;
            if (ptr != null)
            {
                Module1.AddReference((App.Core.ThreadSafeRefCounter_t*)ptr);
            }
        }

        private void Init()
        {
            gdx.DorlerenMtpDevice_t* ptr = this.mPtr;
            if (ptr != null)
            {
                Module1.AddReference((App.Core.ThreadSafeRefCounter_t*)ptr);
            }
        }
    }
}
