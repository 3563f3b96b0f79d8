/*
 * Holds a target display group and a target route id. Disposal runs RouteInfoTag and then releases
 * mTargetRouteId.
 */
using clr;
using System;

namespace bs
{
  class RouteInfoTag_t : IDisposable
  {
    bc.DisplayGroup_t mTargeDisplayGroup;
    readonly clr.sz mTargetRouteId;

    public bc.DisplayGroup_t TargetDisplayGroup { get { return mTargeDisplayGroup; } }
    /// <summary>
    /// The pointer is fetched from mTargetRouteId on every read rather than cached.
    /// </summary>
    public unsafe gdb.RouteId_t* TargetRouteId { get { return mTargetRouteId.Get(); } }

    public void RouteInfoTag()
    {
    }

    protected virtual void Dispose(bool aDispose)
    {
      if (aDispose)
      {
        // mTargetRouteId is disposed even if RouteInfoTag throws. The display group is not
        // disposed by this class.
        try { RouteInfoTag(); }
        finally { mTargetRouteId.Dispose(); }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
