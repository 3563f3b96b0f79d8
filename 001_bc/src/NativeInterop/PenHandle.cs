/*
 * Owns a single System.Drawing Pen. Get returns it, and Reset replaces it, disposing the pen it
 * replaces. Dispose(bool) sends true to ReleaseManaged and false to ReleaseUnmanaged.
 */
namespace NativeInterop
{
    using Common;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    internal partial class PenHandle : IDisposable
    {
        private Pen mHandle;

        public PenHandle()
        {
        }

        public Pen Get()
        {
            return this.mHandle;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseManaged();
            }
            else
            {
                this.ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passing the held pen again keeps it undisposed, and an empty handle has nothing to
        /// dispose. Passing null disposes the held pen and leaves the handle empty.
        /// </summary>
        public void Reset(Pen aHandle)
        {
            Pen mHandle = this.mHandle;
            if ((aHandle != mHandle) && (mHandle != null))
            {
                mHandle.Dispose();
            }
            this.mHandle = aHandle;
        }
    }
}
