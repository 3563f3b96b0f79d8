using System;
using System.Collections.Generic;
using bc;
using clr;
using std;
using belvivel;

namespace belvivel {
    /// <summary>
    /// A current request to build
    /// </summary>
    internal partial class BuildRequest_t : IDisposable {
        /// <summary>
        /// Source DGs to build from.
        /// </summary>
        private IList<DisplayGroup_t> mSources;
        
        /// <summary>
        /// List of every track.
        /// </summary>
        private readonly edm mTargetTrackIds;


        /// <summary>
        /// List of source DGs to build from.
        /// </summary>
        public IList<DisplayGroup_t> DisplayGroupSources {
            get {
                // Returns the stored list itself, not a copy.
                IList<DisplayGroup_t> pr = mSources;
                return pr;
            }
        }

        /// <summary>
        /// A track list containing every track from
        /// the source lists.
        /// </summary>
        public unsafe jr* TargetTrackIds {
            get {
                // The pointer belongs to mTargetTrackIds, so callers must not keep it after
                // disposal.
                jr* pr = mTargetTrackIds.Get();
                return pr;
            }
        }

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases anything; the finalizer path does nothing here.
            if (disposing)
            {
                try
                {
                    bafx();
                }
                finally
                {
                    // In the finally block so the native track list is released even when bafx
                    // throws.
                    mTargetTrackIds.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


    }
}
