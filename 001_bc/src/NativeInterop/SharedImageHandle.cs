/*
 * Holds one counted reference to a native image-list item. Copying another handle, reading a
 * pointer through a NativeHandle, or calling Set each adds a reference. Set also releases the old
 * reference when the pointer changes.
 */
using System;

namespace NativeInterop {
    internal unsafe partial class SharedImageHandle : IDisposable {

        private gdi.DynamicImageListItem_t* mPtr;

        public SharedImageHandle( SharedImageHandle rhs ) {
            mPtr = rhs.mPtr;

            if( mPtr != null )
                Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*) mPtr );
        }

        public unsafe gdi.DynamicImageListItem_t* Get() { return mPtr; }

        private void Init() {
            if( mPtr != null )
                Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*) mPtr );
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing) {
            if( disposing ) {
                this.ReleaseResources();
            }
            else {
                this.ReleaseNativeResources();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public SharedImageHandle(App.Core.NativeHandle* aPtr) {
            // aPtr is read as the address of an item pointer, so it must be non-null; the item
            // pointer stored there may be null.
            mPtr = *(gdi.DynamicImageListItem_t**) aPtr;

            if( mPtr != null )
                Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*) mPtr );
        }

        public SharedImageHandle() {

        }

        public unsafe SharedImageHandle op_Assign(App.Core.NativeHandle* aPtr) {
            Set( *(gdi.DynamicImageListItem_t**) aPtr );
            // Returns this so the assignment can be chained.
            return this;
        }

        public unsafe void Set(gdi.DynamicImageListItem_t* aPtr) {
            // Setting the pointer already held does nothing, so one handle never counts an item
            // twice. Example: a handle holding q that is given p releases q and adds a reference
            // to p.
            if( mPtr != aPtr ) {
                if( mPtr != null )
                    Module1.ReleaseReference( (App.Core.ThreadSafeRefCounter_t*) mPtr );

                mPtr = aPtr;

                if( aPtr != null )
                    Module1.AddReference( (App.Core.ThreadSafeRefCounter_t*) aPtr );
            }
        }
    }
}
