/*
 * Holds the display groups a build works over, plus a native track list handle, and frees both
 * through the standard dispose pattern.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using bc;
using NativeInterop;
using Standard;

namespace av
{
	internal partial class BuildRequest_t : IDisposable
	{
		/// <summary>
		/// A request over whole display groups: no target tracks.
		/// </summary>
		public unsafe BuildRequest_t(IList<DisplayGroup_t> aSources)
		{
			mSources = aSources;
			// The handle wraps null, which matches the no-target-tracks case in the summary.
			mTargetTrackIds = new TrackListHandle(null);
		}

		/// <summary>
		/// Wraps the single group in a one-element list.
		/// </summary>
		public BuildRequest_t(DisplayGroup_t aSource) : this(new List<DisplayGroup_t> { aSource })
		{
		}

		public IList<DisplayGroup_t> DisplayGroupSources
		{
			get
			{
				return this.mSources;
			}
		}

		public unsafe TrackList* TargetTrackIds
		{
			get
			{
				return this.mTargetTrackIds.Get();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// When A_0 is false, nothing is released.
			if (A_0)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					// Runs in finally, so the native handle is still disposed if ReleaseManaged
					// throws.
					this.mTargetTrackIds.Dispose();
				}
			}
		}

		private void ReleaseManaged()
		{
			mSources = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private IList<DisplayGroup_t> mSources;

		private readonly TrackListHandle mTargetTrackIds;
	}
}
