/*
 * Route-drawing worker whose pending initial route lives in mRoute. It can keep adding points only
 * while the route manager knows the active route, and it never supports dragging. A change of
 * selection, of the selected display group or a completed database transaction calls
 * AbortInitialRoute. That method unhooks all three handlers, then resets the route and reports
 * RouteDeleted if one was held.
 */
using System;
using NativeInterop;

namespace bc
{
/// <summary>
/// Auto route worker
/// </summary>
unsafe partial class AutoRouteDraw_t
   : RouteDraw_t
{
private readonly RouteHandle mRoute;

/// <summary>
/// The worker starts with no initial route.
/// </summary>
public AutoRouteDraw_t()
{
    mRoute = new RouteHandle();
}

public override bool CanContinueAdding()
{
    return Module1.GetRouteManager().ActiveRouteIsKnown();
}

public override bool SupportsDragging()
{
    return false;
}

public override MapTooltipIntf_t CreateTooltip(geo.Position_t* aPosition,
                                                Tool_t.ToolTarget_t    aTarget)
{
    return Module1.CreateRouteTooltip(aPosition,
                                      aTarget,
                                      false);
}

private void AbortInitialRoute()
{
    RemoveInitialHandlers();
    // RouteDeleted is reported only when a route was actually held.
    if (mRoute.Get() != null)
    {
        mRoute.Reset();
        RouteDeleted();
    }
}

private void RemoveInitialHandlers()
{
    // Each removal builds a new delegate, which matches the subscribed one by target and method;
    // removing a handler that was never added does nothing.
    Module1.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(HandleSelectionChanged);
    Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupChanged);
    Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
}

private void HandleSelectionChanged()
{
    AbortInitialRoute();
}

protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        // The nested finally blocks let base disposal and then route-handle disposal run even if
        // ReleaseResources throws; the route handle is disposed last.
        try
        {
            ReleaseResources();
        }
        finally
        {
            try
            {
                base.Dispose(true);
            }
            finally
            {
                ((IDisposable)mRoute).Dispose();
            }
        }
    }
    else
    {
        base.Dispose(false);
    }
}

private void HandleDisplayGroupChanged(DisplayGroup_t  aNewSelectedGroup)
{
    AbortInitialRoute();
}

private void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
{
    AbortInitialRoute();
}
}
}
