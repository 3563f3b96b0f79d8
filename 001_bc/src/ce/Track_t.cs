/*
 * Represents a track as a feature with a display name and two native-backed handles, its id and
 * its data, both released when the object is disposed.
 */
using System;
using clr;

namespace ce
{
    internal class Track_t : bc.FeatureJoinIntf_t.FeatureIntf_t, IDisposable
    {
        public readonly bja mTrackId;
        public readonly ehj mTrack;
        public string mName;
        /// <summary>
        /// A list shows the track by mName, a public field that callers can set directly.
        /// </summary>
        public override string ToString()
        {
            string ret_ = mName;
            return ret_;
        }

        public void ReleaseManaged()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // Nested finally blocks release mTrackId even if ReleaseManaged or
                    // mTrack.Dispose throws.
                    try
                    {
                        mTrack.Dispose();
                    }
                    finally
                    {
                        mTrackId.Dispose();
                    }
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
