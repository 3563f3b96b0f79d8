/*
 * Carries display-group sources and target track ids for a build. Dispose runs Destroy and then
 * releases mTargetTrackIds.
 */
using clr;
using System;
using System.Collections.Generic;

namespace ci
{
  unsafe partial class BuildRequest_t : IDisposable
  {
    /// <summary>
    /// The property hands out this list itself, so callers share it and their changes show up here.
    /// </summary>
    IList<bc.DisplayGroup_t> mSources;

    readonly clr.ebi mTargetTrackIds;

    public IList<bc.DisplayGroup_t> DisplayGroupSources { get { return mSources; } }
    public unsafe std.jm* TargetTrackIds { get { return mTargetTrackIds.Get(); } }

    protected virtual void Dispose(bool aDispose)
    {
      if (aDispose)
      {
        // The finally releases mTargetTrackIds even when Destroy throws.
        try { Destroy(); }
        finally { mTargetTrackIds.Dispose(); }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
