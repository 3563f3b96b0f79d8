/*
 * Two disposable owners. GraphicsScope holds a Graphics and disposes the old one when Reset gives
 * it a different one. SynchronizerHandle holds a native Synchronizer_t pointer and passes it to
 * Module1.xcu when it is built with a non-null one. Both route Dispose() to Dispose(true) and then
 * suppress finalization, while the false path runs their finalize helpers instead.
 */
using System;
using System.Drawing;

namespace NativeInterop
{
    internal partial class GraphicsScope :
        IDisposable
    {
        #region "Constructor and Destructor"

        public GraphicsScope( Graphics aHandle )
        {
            mHandle = aHandle;
        }

        public GraphicsScope()
        {
        }

        #endregion

        #region "Operations"

        /// <summary>
        /// The held Graphics is disposed only when a different object replaces it. Passing the one
        /// already held keeps it alive, and Reset(null) disposes the current one and leaves the
        /// scope empty.
        /// </summary>
        public void Reset( Graphics aHandle )
        {
            var current = mHandle;

            if( aHandle != current && current != null )
            {
                current.Dispose();
            }

            mHandle = aHandle;
        }

        public Graphics Get()
        {
            return mHandle;
        }

        public Graphics op_MemberSelection()
        {
            return mHandle;
        }

        #endregion

        #region "IDisposable"

        protected virtual void Dispose( bool aManualDispose )
        {
            if( aManualDispose )
            {
                DestroyScope();
            }
            else
            {
                FinalizeScope();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion

        private Graphics mHandle;
    }

    internal unsafe partial class SynchronizerHandle :
        IDisposable
    {
        #region "Constructor and Destructor"

        /// <summary>
        /// Copies the other handle's pointer and runs Init again, so the copy goes through the same
        /// Module1.xcu step as any new handle. Both handles then hold the same pointer.
        /// </summary>
        public SynchronizerHandle( SynchronizerHandle aOther )
        {
            mPtr = aOther.mPtr;
            Init();
        }

        public SynchronizerHandle( Threading.Synchronizer_t* aPointer )
        {
            mPtr = aPointer;
            Init();
        }

        #endregion

        #region "Operations"

        public Threading.Synchronizer_t* Get()
        {
            return mPtr;
        }

        #endregion

        #region "Helper Methods"

        private void Init()
        {
            if( mPtr != null )
            {
                Module1.xcu( (App.Core.ThreadSafeRefCounter_t*) mPtr );
            }
        }

        #endregion

        #region "IDisposable"

        protected virtual void Dispose( bool aManualDispose )
        {
            if( aManualDispose )
            {
                DestroyHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion

        private Threading.Synchronizer_t* mPtr;
    }
}
