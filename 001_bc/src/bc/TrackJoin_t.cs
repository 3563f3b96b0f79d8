/*
 * Joins a list of track features into a single native joined track. Reversing or removing a
 * feature changes that feature's native track or the list, then calls UpdateJoinedTrack to rebuild
 * the result. HandleActiveTrackChanged compares the active track with the joined track and raises
 * AbortJoin when they cannot be matched. Dispose runs OnDispose and then releases the joined track
 * and the end points, in that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// Track joining type, the feature join implementation for tracks.
    /// </summary>
    /// <seealso cref="bc.FeatureJoinIntf_t" />
    internal partial class TrackJoin_t : FeatureJoinIntf_t
    {
        /// <summary>
        /// Backing delegate for AbortJoin; it is null while nothing is subscribed.
        /// </summary>
        private EventHandler mAbortJoin;

        public virtual event EventHandler AbortJoin
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot drop each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mAbortJoin = (EventHandler)Delegate.Combine(this.mAbortJoin, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mAbortJoin = (EventHandler)Delegate.Remove(this.mAbortJoin, value);
            }
        }

        [SpecialName]
        protected virtual void raise_AbortJoin(object value0, EventArgs value1)
        {
            // The local copy stops a handler removed between the null check and the call from
            // causing a null invocation.
            EventHandler handler = this.mAbortJoin;
            if (handler != null)
            {
                handler.Invoke(value0, value1);
            }
        }


        /// <summary>
        /// Live list returned by Features; callers that edit it change the join directly.
        /// </summary>
        private List<FeatureJoinIntf_t.FeatureIntf_t> mTracks;

        private readonly EndPointsWrapper mEndpoints;

        private readonly NativeTrackHandle mJoinedTrack;

        private CommonMapView2d_t m2dMap = null;

        private MapView3d_t m3dMap = null;

        #region Public Functions

        /// <summary>
        /// Reverses the feature.
        /// </summary>
        /// <param name="aFeature">A feature.</param>
        public virtual unsafe void ReverseFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
        {
            // The cast throws InvalidCastException if the feature is not a q.Track_t. The joined
            // track is rebuilt only after the native reverse returns.
            Module1.ReverseTrack(((q.Track_t)aFeature).mTrack.op_MemberSelection());
            UpdateJoinedTrack();
        }

        /// <summary>
        /// Removes the feature.
        /// </summary>
        /// <param name="aFeature">A feature.</param>
        public virtual void RemoveFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
        {
            // A feature that is not in the list leaves the list unchanged, but the joined track is
            // still rebuilt.
            if (this.mTracks.Contains(aFeature))
            {
                this.mTracks.Remove(aFeature);
            }
            UpdateJoinedTrack();
        }


        /// <summary>
        /// Gets the features.
        /// </summary>
        /// <value>
        /// The features.
        /// </value>
        public virtual List<FeatureJoinIntf_t.FeatureIntf_t> Features
        {
            get
            {
                return this.mTracks;
            }
        }

        /// <summary>
        /// Releases the joined track and its end points.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases the joined track and its end points.
        /// </summary>
        /// <param name="aDisposing">true when called from Dispose.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            // With aDisposing false, nothing is released here.
            if (aDisposing)
            {
                // Nested finally blocks release each resource even if an earlier step throws:
                // OnDispose first, then the joined track, then the end points.
                try
                {
                    OnDispose();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mJoinedTrack).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)mEndpoints).Dispose();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the active track changed.
        /// </summary>
        private unsafe void HandleActiveTrackChanged()
        {
            // The join aborts unless all three hold: the active track is known, the joined track
            // handle is not empty, and the native strings at byte offset 28 of the active track id
            // and of the joined track are equal. For example, an unknown active track aborts at
            // once, because && stops before either string is read.
            if (!(Module1.GetActiveTrackInfo().ActiveTrackIsKnown()
                && !mJoinedTrack.op_LogicalNot()
                && Module1.AreStringsEqual(
                    (Standard.NativeString*)((byte*)Module1.GetActiveTrackInfo().ActiveTrackId() + 28),
                    (Standard.NativeString*)((byte*)NativeTrackHandle.op_PointerDereference(mJoinedTrack) + 28))))
            {
                raise_AbortJoin(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
