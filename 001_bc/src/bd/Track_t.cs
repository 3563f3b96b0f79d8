/*
 * Track feature that shows its name as text and owns two disposable members. Dispose(true) runs
 * the empty Destroy, then disposes mTrack and then mTrackId, each step in a finally, so later
 * steps still run if an earlier one throws. The finalizer path, Dispose(false), releases neither
 * member.
 */
using System;
using bc;
using clr;

namespace bd {
    class Track_t: FeatureJoinIntf_t.FeatureIntf_t, IDisposable {
         ~Track_t() {
            Dispose(false);
        }
        public void Destroy()
        {
        }
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool disposing)
        {
             if (disposing) {
                  try {
                     Destroy();
                 } finally {
                    try {
                        mTrack.Dispose();
                    } finally {
                        mTrackId.Dispose();
                    }
                }
            }
        }
        public void Dispose()
        {
             Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        public override string ToString() {
            return mName;
        }
        public readonly bop mTrackId;
        public readonly ffq mTrack;
        public string mName;
    }
}
