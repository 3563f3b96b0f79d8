/*
 * Tag pairing a display group id with a native route id handle, whose pointer RouteId returns;
 * disposing releases the route id handle.
 */
namespace df {
    using System;
    using gdb = global::gdb;

    internal class RouteInfoTag_t : System.IDisposable {
        private Guid mDisplayGroupId;
        private readonly clr.alp mRouteId;

        public Guid DisplayGroupId {
            get {
                return mDisplayGroupId;
            }
        }
        public unsafe gdb.RouteId_t* RouteId {
            get {
                return mRouteId.Get();
            }
        }

        public void _Dispose() {
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                }
                finally {
                    // Released in finally on explicit disposal only; called with false, as from a
                    // finalizer, nothing is released.
                    mRouteId.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
