/*
 * Owns a pointer to native route-preference data that starts out null, and splits disposal in two:
 * an explicit Dispose runs Cleanup, while any other path runs CleanupAtFinalize. A static pointer
 * shared by the whole class is set once, to (void*)-1, when the class is first used.
 */
namespace NativeInterop {
    using bc;
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    internal partial class NativePointerHolder2 : IDisposable {
        // Fields
        private static unsafe void* mcFinalizedPtr;
        private unsafe Database.RoutePreferencesIntf_t* mPtr;
        
        // Methods
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
            // Dispose() passes true; a caller passing false gets CleanupAtFinalize instead of
            // Cleanup.
            if (A_0) {
                this.Cleanup();
                return;
            }
            this.CleanupAtFinalize();
        }
        
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary> Initializes static state of the <see cref="NativePointerHolder2" /> class. </summary>
        static unsafe NativePointerHolder2() {
            void* voidPtr;
            voidPtr = (void*)-1;
            NativePointerHolder2.mcFinalizedPtr = voidPtr;
            return;
        }

        /// <summary> Initializes a new instance of the <see cref="NativePointerHolder2" /> class. </summary>
        public unsafe NativePointerHolder2() {
            this.mPtr = null;
        }
        
        /// <summary>
        /// Forwards null to the other Reset overload.
        /// </summary>
        public unsafe void Reset() { 
            this.Reset(null);
        }
    }
}
