using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The join list's edits: the tracks are put one after the other, in the list's order, into the
	/// joined track (the active track while the dialog is up); Finish keeps it, Rollback deletes it.
	/// </summary>
	internal partial class TrackJoin_t
	{
		/// <summary>
		/// Lists the tracks of the index, in its order, and joins them at once.
		/// </summary>
		public unsafe TrackJoin_t(boost.multi_index.TrackIndex* aTracks)
		{
			mTracks = new List<FeatureJoinIntf_t.FeatureIntf_t>();
			mEndpoints = new NativeInterop.EndPointsWrapper(null);
			mJoinedTrack = new NativeInterop.NativeTrackHandle();
			Module1.ForEachTrackInIndex(aTracks, (aId, aTrack) => mTracks.Add(new q.Track_t(aId, aTrack)));
			UpdateJoinedTrack();
		}

		public virtual string Caption()
		{
			return "Join Tracks";
		}

		/// <summary>
		/// The join dialog wears the icon of the window it is opened over.
		/// </summary>
		public virtual Icon Icon()
		{
			return FeatureJoinOrder_t.OwnerIcon();
		}

		public virtual void MoveFeatureUp(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			if (FeatureJoinOrder_t.Move(mTracks, aFeature, -1))
			{
				UpdateJoinedTrack();
			}
		}

		public virtual void MoveFeatureDown(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			if (FeatureJoinOrder_t.Move(mTracks, aFeature, 1))
			{
				UpdateJoinedTrack();
			}
		}

		/// <summary>
		/// Shows which part of the joined track the picked feature is.
		/// </summary>
		public virtual unsafe void HighlightFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			Module1.HighlightTrack(aFeature == null ? null : ((q.Track_t)aFeature).mTrack.op_MemberSelection());
		}

		/// <summary>
		/// Keeps the joined track as it stands.
		/// </summary>
		public virtual unsafe void Finish()
		{
			Module1.HighlightTrack(null);
			StopWatching();
		}

		/// <summary>
		/// Deletes the joined track; the tracks it was made from stay as they were.
		/// </summary>
		public virtual unsafe void Rollback()
		{
			Module1.HighlightTrack(null);
			StopWatching();
			if (!mJoinedTrack.op_LogicalNot())
			{
				Module1.DeleteTrack(NativeInterop.NativeTrackHandle.op_PointerDereference(mJoinedTrack));
				mJoinedTrack.Reset(null);
			}
		}

		/// <summary>
		/// Rebuilds the joined track from the tracks in the list's order and makes it the active
		/// track; with the list empty there is no joined track.
		/// </summary>
		private unsafe void UpdateJoinedTrack()
		{
			List<IntPtr> vTracks = new List<IntPtr>();
			foreach (FeatureJoinIntf_t.FeatureIntf_t vFeature in mTracks)
			{
				vTracks.Add((IntPtr)((q.Track_t)vFeature).mTrack.op_MemberSelection());
			}
			StopWatching();
			gdb.TrackId_t* vJoined = mJoinedTrack.op_LogicalNot() ? null : NativeInterop.NativeTrackHandle.op_PointerDereference(mJoinedTrack);
			gdb.TrackId_t* vResult = Module1.JoinTracksInto(vJoined, vTracks);
			if (vResult != vJoined)
			{
				mJoinedTrack.Reset(vResult);
			}
			Module1.GetActiveTrackInfo().Events().ActiveTrackChanged += new ActiveDataEventHandler_t(HandleActiveTrackChanged);
		}

		private void StopWatching()
		{
			Module1.GetActiveTrackInfo().Events().ActiveTrackChanged -= new ActiveDataEventHandler_t(HandleActiveTrackChanged);
		}

		/// <summary>
		/// Lets go of the tracks in the list (the join owns them).
		/// </summary>
		private void OnDispose()
		{
			StopWatching();
			if (mTracks != null)
			{
				foreach (FeatureJoinIntf_t.FeatureIntf_t vFeature in mTracks)
				{
					vFeature.Dispose();
				}
				mTracks.Clear();
			}
		}
	}
}
