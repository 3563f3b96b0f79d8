using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace q
{
	partial class Track_t : bc.FeatureJoinIntf_t.FeatureIntf_t
	{
		public readonly NativeInterop.NativeTrackHandle mTrackId;
		public readonly NativeInterop.NativeTrackWrapper mTrack;
		public string mName;

		/// <summary>
		/// The feature holds its own copies of the track and its id, named as the track is.
		/// </summary>
		public unsafe Track_t(gdb.TrackId_t* aId, gdb.Track_t* aTrack)
		{
			this.mTrackId = new NativeInterop.NativeTrackHandle(Module1.CloneTrackId(aId));
			this.mTrack = new NativeInterop.NativeTrackWrapper(Module1.CloneTrack(aTrack));
			this.mName = Module1.GetTrackName(aTrack);
		}
		public override string ToString()
		{
			return this.mName;
		}

		/// <summary>
		/// The track's own release step before its handles go; it holds nothing else (bd's copy
		/// shows it empty).
		/// </summary>
		private void aboy()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Nested finally blocks still release the track, then its identifier, even when
				// aboy or the track's own Dispose throws.
				try
				{
					this.aboy();
				}
				finally
				{
					try
					{
						this.mTrack.Dispose();
					}
					finally
					{
						this.mTrackId.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Cleanup has already run, so no finalizer pass is needed.
			GC.SuppressFinalize(this);
		}
	}
}
