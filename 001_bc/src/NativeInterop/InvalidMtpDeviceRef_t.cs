/*
 * Wraps a native invalid-device pointer so that managed code holds a counted reference to it. The
 * constructor stores the pointer and, if it is not null, passes it to Module1.AddReference, cast
 * to the thread-safe counter type. Get hands back the raw pointer without touching the count.
 * Dispose(true) runs the managed cleanup path and suppresses finalization.
 */
using System;

namespace NativeInterop
{
    internal partial class InvalidMtpDeviceRef : IDisposable
    {
        /// <summary>
        /// A null pointer is stored as it is, and no reference is added, so Get then returns null.
        /// </summary>
        public unsafe InvalidMtpDeviceRef( gdx.InvalidDorlerenMtpDevice_t* p )
        {
            this.mPtr = p;
            gdx.InvalidDorlerenMtpDevice_t* pt = mPtr;
            if ( pt == null )
            {
                return;
            }
            Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*)pt );
        }

        public unsafe gdx.InvalidDorlerenMtpDevice_t* Get()
        {
            return mPtr;
        }

        /// <summary>
        /// Adds a reference for whatever mPtr already holds, with the same null guard as the
        /// constructor.
        /// </summary>
        private unsafe void Init()
        {
            gdx.InvalidDorlerenMtpDevice_t* pt = mPtr;
            if ( pt != null )
            {
                Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*)pt );
            }
        }

        protected virtual void Dispose( Boolean disposing )
        {
            if ( disposing )
            {
                DisposeManaged();
            }
            else
            {
                DisposeNative();
            }
        }

        /// <summary>
        /// Suppressing finalization after the managed path keeps the finalizer from running the
        /// native path for the same object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }

        private unsafe gdx.InvalidDorlerenMtpDevice_t* mPtr;
    }
}
