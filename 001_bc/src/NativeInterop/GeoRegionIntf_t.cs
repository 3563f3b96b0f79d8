using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    /// <summary>
    /// Base for the dispose pattern; subclasses override Dispose(bool). There is no finalizer here,
    /// so Dispose(false) only comes from subclass code.
    /// </summary>
    abstract class GeoRegionIntf_t : IDisposable 
    {
        public GeoRegionIntf_t() {}

        /// <summary>
        /// Releases unmanaged, and optionally managed, resources used by this control.
        /// </summary>
        /// <param name="aDisposing"> Releases managed object references if set to true.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // Stops a later finalizer run after explicit disposal.
            GC.SuppressFinalize(this);
        }
    }

    partial class NativeToolRegionHandle : IDisposable
    {
        private static unsafe void* mcFinalizedPtr = (void*)(-1);
        private unsafe MapDisplay.ToolRegion_t* mPtr;

        public unsafe NativeToolRegionHandle() {
            mPtr = null;
        }

        ~NativeToolRegionHandle() {
            Dispose(false);
        }

        public unsafe void Reset() {
            Reset(null);
        }

        /// <summary>
        /// The finalizer thread must not touch other managed objects, so that path runs only
        /// ReleaseUnmanaged.
        /// </summary>
        protected virtual void Dispose(bool aDisposing) {
            if (aDisposing) {
                ReleaseManaged();
            } else {
                ReleaseUnmanaged();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
