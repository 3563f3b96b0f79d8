/*
 * Holds the inputs of a build request: the display groups to read from and a native set of target
 * track ids. The eki wrapper owns the track ids and releases them on disposal.
 */
using System;
using System.Collections.Generic;
using clr;
using std;

namespace ay
{
    internal partial class BuildRequest_t : IDisposable
    {
        private IList<bc.DisplayGroup_t> mSources;
        private readonly eki mTargetTrackIds;
        /// <summary>
        /// Returns the stored list itself, not a copy, so changes made by callers affect this
        /// request.
        /// </summary>
        public IList<bc.DisplayGroup_t> DisplayGroupSources
        {
            get
            {
                var ret_ = mSources;
                return ret_;
            }
        }

        /// <summary>
        /// Read through the wrapper that Dispose releases, so use the pointer only while the
        /// request is alive.
        /// </summary>
        public unsafe jm* TargetTrackIds
        {
            get
            {
                var ret_ = mTargetTrackIds.Get();
                return ret_;
            }
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.ayfv();
                }
                finally
                {
                    // In finally, so the track id wrapper is released even when ayfv throws.
                    mTargetTrackIds.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
