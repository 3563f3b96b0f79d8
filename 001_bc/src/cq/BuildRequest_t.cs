/*
 * Carries the source display groups and a wrapper of target track ids, whose native pointer
 * TargetTrackIds returns. Dispose(true) runs abpo, then disposes mTargetTrackIds in a finally, so
 * the disposal happens even if abpo throws.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using bc;
using clr;
using std;

#endregion

namespace cq;

internal partial class BuildRequest_t : IDisposable
{
	private IList<DisplayGroup_t> mSources;

	private readonly cpu mTargetTrackIds;

	public IList<DisplayGroup_t> DisplayGroupSources => mSources;

	public unsafe pi* TargetTrackIds => mTargetTrackIds.Get();

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				abpo();
			}
			finally
			{
				((IDisposable)mTargetTrackIds).Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
