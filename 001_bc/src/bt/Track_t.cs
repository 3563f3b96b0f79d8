/*
 * Feature entry for a track that holds native track and track id handles plus a display name,
 * which ToString returns. Disposal runs _Dispose, then releases the track handle, then the id
 * handle.
 */
namespace bt {
    internal partial class Track_t : bc.FeatureJoinIntf_t.FeatureIntf_t {
        public readonly clr.aly mTrackId;
        public readonly clr.crh mTrack;
        public string mName;

        public override string ToString() {
            return mName;
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                    _Dispose();
                }
                finally {
                    // Nested finally blocks release the id handle even if releasing the track
                    // throws.
                    try {
                        mTrack.Dispose();
                    }
                    finally {
                        mTrackId.Dispose();
                    }
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
