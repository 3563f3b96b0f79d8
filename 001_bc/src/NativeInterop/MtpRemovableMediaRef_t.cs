/*
 * Holds a counted reference to a native removable-media object and keeps the native count in step
 * as the held pointer changes. Construction with a pointer adds a reference. Set releases the old
 * pointer before it adds one for the new pointer. Get returns the raw pointer. The two op_Implicit
 * methods wrap this object in a DevicePointer or a RemovableMediaHandle and write the result
 * through the ref argument. Dispose(true) takes the managed path and suppresses finalization.
 */
namespace NativeInterop
{
    using System;
    using System.Runtime.CompilerServices;


    internal partial class MtpRemovableMediaRef : IDisposable
    {
        /// <summary>
        /// Builds a new DevicePointer around this wrapper and overwrites the caller's variable, not
        /// a return value.
        /// </summary>
        public void op_Implicit( ref DevicePointer a )
        {
            DevicePointer pointer = new DevicePointer( this );
            a = pointer;
        }

        public unsafe gdx.MtpRemovableMedia_t* Get()
        {
            return mPtr;
        }

        protected virtual void Dispose( Boolean disposing )
        {
            if ( disposing )
            {
                DisposeManaged();
                return;
            }
            DisposeNative();
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// A non-null pointer gets one reference here, matched by the release that Set performs
        /// when it replaces that pointer.
        /// </summary>
        public unsafe MtpRemovableMediaRef( gdx.MtpRemovableMedia_t* p )
        {
            this.mPtr = p;
            gdx.MtpRemovableMedia_t* pt = mPtr;
            if ( pt == null )
            {
                return;
            }
            Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*)pt );
        }

        private unsafe void Init()
        {
            gdx.MtpRemovableMedia_t* pt = mPtr;
            if ( pt == null )
            {
                return;
            }
            Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*)pt );
        }

        /// <summary>
        /// Setting the pointer that is already held does nothing, so the count never goes down and
        /// back up. Otherwise the old pointer, if not null, is released, the new one is stored, and
        /// it gets a reference unless it is null. For example, Set(b) while holding a releases a
        /// and adds b, and Set(null) only releases.
        /// </summary>
        public unsafe void Set( gdx.MtpRemovableMedia_t* aPtr )
        {
            if ( mPtr != aPtr )
            {
                gdx.MtpRemovableMedia_t* pt = mPtr;
                if ( pt != null )
                {
                    Module1.ReleaseReference( (App.Core.ThreadSafeRefCounter_t*)pt );
                }
                this.mPtr = aPtr;
                gdx.MtpRemovableMedia_t* mPtr1 = aPtr;
                if ( mPtr1 == null )
                {
                    return;
                }
                Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*)mPtr1 );
            }
        }

        /// <summary>
        /// Starts empty: nothing is held and nothing is counted until Set is called.
        /// </summary>
        public unsafe MtpRemovableMediaRef()
        {
            this.mPtr = null;
        }

        public void op_Implicit( ref RemovableMediaHandle a )
        {
            RemovableMediaHandle handle = new RemovableMediaHandle( this );
            a = handle;
        }

        private unsafe gdx.MtpRemovableMedia_t* mPtr;
    }
}
