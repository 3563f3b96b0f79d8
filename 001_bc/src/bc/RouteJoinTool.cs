/*
 * Base class for joining routes. It holds the routes chosen for a join, the native endpoint list
 * and the handle of the joined route id. Removing a feature always calls UpdateJoinedRoute, even
 * when the feature was not in the list. On an active-route change, AbortJoin is raised if the
 * active route is unknown, if the joined-route handle fails its ! check, or if the strings of the
 * two ids differ. Route_t wraps one route, its id and a display name.
 */
using System;
using System.Collections.Generic;
using NativeInterop;

namespace bc
{
unsafe abstract partial class RouteJoin_t
   : FeatureJoinIntf_t
{
protected List<FeatureJoinIntf_t.FeatureIntf_t> mRoutes;
protected readonly EndpointHandle mEndpoints;
protected readonly NativeRouteIdHandle mJoinedRoute;
public virtual event EventHandler AbortJoin;

public virtual void RemoveFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
{
    if (mRoutes.Contains(aFeature) == true)
    {
        mRoutes.Remove(aFeature);
    }
    // Runs even when the feature was not in the list.
    UpdateJoinedRoute();
}

public virtual List<FeatureJoinIntf_t.FeatureIntf_t> Features
{
    get { return mRoutes; }
}

unsafe private void HandleActiveRouteChanged()
{
    // The strings compared are read at byte offset 28 of the active route id and of the joined
    // route id, so this depends on that native layout.
    if ((Module1.GetRouteManager().ActiveRouteIsKnown() == false)
        || (!mJoinedRoute == true)
        || (Module1.AreStringsEqual((Standard.NativeString*)((byte*)Module1.GetRouteManager().ActiveRouteId() + 28),
                                    (Standard.NativeString*)((byte*)mJoinedRoute.Get() + 28)) == false))
    {
        // Nothing happens when no handler is attached to AbortJoin.
        if (AbortJoin != null)
        {
            AbortJoin(this,
                       EventArgs.Empty);
        }
    }
}

unsafe protected abstract void RecalculateJoinedRoute(gdb.Route_t* aJoinedRoute);

protected virtual void Dispose(bool disposing)
{
    if (disposing)
    {
        // The endpoint list is disposed last, after the joined route id, even if an earlier step
        // throws.
        try
        {
            ReleaseResources();
        }
        finally
        {
            try
            {
                ((IDisposable)mJoinedRoute).Dispose();
            }
            finally
            {
                ((IDisposable)mEndpoints).Dispose();
            }
        }
    }
}

public void Dispose()
{
    Dispose(true);
    GC.SuppressFinalize(this);
}

/// <summary>
/// Abstracted Route feature
/// </summary>
unsafe public partial class Route_t
   : FeatureJoinIntf_t.FeatureIntf_t
{
public readonly NativeRouteIdHandle mRouteId;
public readonly RouteHandle mRoute;
public string mName;

public override string ToString()
{
    // Returns null when mName was never set.
    return mName;
}

protected virtual void Dispose(bool disposing)
{
    if (disposing)
    {
        try
        {
            // Route and id handles are still disposed if ReleaseResources throws; the id goes
            // last.
            ReleaseResources();
        }
        finally
        {
            try
            {
                ((IDisposable)mRoute).Dispose();
            }
            finally
            {
                ((IDisposable)mRouteId).Dispose();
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
}
}
