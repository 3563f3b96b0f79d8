/*
 * Two wrappers built the same way, one for a PrintCanvasMapImage_t pointer and one for a
 * PrintCanvasMinimapImage_t pointer. The constructor stores the pointer, Reset() passes null on to
 * Reset, and Dispose(true) releases resources and then stops finalization, while Dispose(false)
 * releases native resources only.
 */
using bc;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class MapImageHandle : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)-1;

        private unsafe PrintCanvasMapImage_t* mPtr;

        /// <summary>
        /// The pointer is stored as given, with no null check and no copy.
        /// </summary>
        public unsafe MapImageHandle(PrintCanvasMapImage_t* p)
        {
            mPtr = p;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path runs ReleaseResources; the other path touches native
            // resources alone, because managed members may already have been finalized.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the runtime from finalizing an object that has already been released here.
            global::System.GC.SuppressFinalize((object)this);
        }
    }

    internal partial class MinimapImageHandle : System.IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)-1;

        private unsafe PrintCanvasMinimapImage_t* mPtr;

        /// <summary>
        /// As in the map image wrapper, the pointer is kept unchecked.
        /// </summary>
        public unsafe MinimapImageHandle(PrintCanvasMinimapImage_t* p)
        {
            mPtr = p;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize((object)this);
        }
    }
}
