/*
 * Request object holding a list of display groups as sources and a native collection of target
 * track ids, which TargetTrackIds exposes as a raw pointer. Disposal runs _Dispose and then
 * releases the id collection.
 */
namespace ck {
    using System;
    using std = global::std;

    internal partial class BuildRequest_t : System.IDisposable {
        private System.Collections.Generic.IList<bc.DisplayGroup_t> mSources;
        private readonly clr.cue mTargetTrackIds;

        public System.Collections.Generic.IList<bc.DisplayGroup_t> DisplayGroupSources {
            get {
                return mSources;
            }
        }
        public unsafe std.pe* TargetTrackIds {
            get {
                return mTargetTrackIds.Get();
            }
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                    _Dispose();
                }
                finally {
                    // Released in finally so the id collection is freed even if _Dispose throws.
                    mTargetTrackIds.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
