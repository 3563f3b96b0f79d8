namespace bc
{
    partial class GeoRegion_t: NativeInterop.GeoRegionIntf_t 
    {
        private readonly NativeInterop.NativeToolRegionHandle mRegionOverlay;

        /// <summary>
        /// The region leaves the map before the control goes.
        /// </summary>
        private void ReleaseResources() {
            mRegionOverlay.Reset();
        }

        /// <summary>
        /// Releases unmanaged, and optionally managed, resources used by this control.
        /// </summary>
        /// <param name="aDisposing"> Releases managed object references if set to true.</param>
        protected override void Dispose(bool aDisposing) 
        {
            // The nested finally blocks dispose the overlay handle even if ReleaseResources or
            // base disposal throws. On the finalizer path the handle is left to its own finalizer.
            if(aDisposing) { 
                try {
                    ReleaseResources();
                } finally {
                    try {
                        base.Dispose(aDisposing);
                    } finally {
                        mRegionOverlay.Dispose();
                    }
                }
            } else {
                base.Dispose(aDisposing);
            }
        }
    }
}
