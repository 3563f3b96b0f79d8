/*
 * Track_t wraps a track id and a track object, and reports mName as its string form. On disposal
 * it calls Track, then disposes mTrack and then mTrackId.
 */
using clr;
using System;
using bc;

namespace bi
{
  unsafe class Track_t : bc.FeatureJoinIntf_t.FeatureIntf_t, IDisposable
  {
    public readonly clr.bka mTrackId;
    public readonly clr.dxy mTrack;

    public string mName = "";

    public override string ToString()
    {
      return mName;
    } // ToString

    public void Track()
    {
    }

    protected virtual void Dispose(bool aDispose)
    {
      if (aDispose)
      {
        // Because the finally blocks are nested, both mTrack and mTrackId are disposed, in that
        // order, even if Track or the mTrack disposal throws.
        try { Track(); }
        finally
        {
          try { mTrack.Dispose(); }
          finally { mTrackId.Dispose(); }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
