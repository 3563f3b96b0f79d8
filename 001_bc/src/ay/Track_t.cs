/*
 * Holds a track id, a track and a display name that ToString returns. Dispose(true) runs abnx,
 * then disposes mTrack and then mTrackId; the nested finally blocks make each later step run even
 * if an earlier one throws.
 */
#region

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using bc;
using clr;

#endregion

namespace ay;

internal partial class Track_t : FeatureJoinIntf_t.FeatureIntf_t
{
	public readonly alh mTrackId;

	public readonly cmm mTrack;

	public string mName;

	public override string ToString()
	{
		return mName;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				abnx();
			}
			finally
			{
				try
				{
					((IDisposable)mTrack).Dispose();
				}
				finally
				{
					((IDisposable)mTrackId).Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
