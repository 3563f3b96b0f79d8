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
