/*
 * Base class for route-drawing workers used by the feature drawing tool. Subclasses supply Start,
 * AddPoints, CanContinueAdding and CreateTooltip. The base stores the tool passed to Initialize,
 * reports the routes domain, allows dragging and shows no popup list. Finish unhooks the
 * route-manager handlers, ends route drawing and clears Started; subclasses set Started through
 * the protected property.
 */
using NativeInterop;

namespace bc
{
/// <summary>
/// Route worker base class
/// </summary>
abstract partial class RouteDraw_t
   : RouteEditor_t, FeatureDrawIntf_t
{
unsafe abstract public bool Start(geo.Polyline_t* aPolyline,
                             Tool_t.ToolTarget_t aTarget,
                             App.Core.NearestResult* aNearestResultIntf);
abstract public bool CanContinueAdding();
unsafe abstract public bool AddPoints(geo.Polyline_t* aPolyline,
                                 Tool_t.ToolTarget_t aTarget,
                                 App.Core.NearestResult* aNearestResultIntf);
unsafe abstract public MapTooltipIntf_t CreateTooltip(geo.Position_t* aPosition,
                                                       Tool_t.ToolTarget_t    aTarget);
protected FeatureDrawingUpdateIntf_t mTool;
private bool mStarted;

public RouteDraw_t()
   : base()
{
	mStarted = false;
}

public virtual void Initialize(FeatureDrawingUpdateIntf_t  aTool)
{
	mTool = aTool;
}

public virtual ToolDomain_t ToolDomain()
{
    return ToolDomain_t.kRoutes;
}

public virtual void Select()
{
}

public virtual void Deselect()
{
}

public virtual bool SupportsDragging()
{
    return true;
}

unsafe public virtual bool CanInsert(geo.Position_t* position,
                            geo.Polyline_t* aInsertLine,
							Tool_t.ToolTarget_t aTarget)
{
	// Calls ResetVectorEnd on the position vector at byte offset 4 of the native insert line, then
	// always allows the insert; this depends on that native layout.
	Module1.ResetVectorEnd((Standard.NativePositionVector*)((byte*)aInsertLine + 4));
	return true;
}

public virtual void Finish()
{
    // Each handler is removed from its own event; removing a handler that was never added does
    // nothing.
    Module1.GetRouteManager().Events().BeforeActiveRouteChange -= RouteChanged;
    Module1.GetRouteManager().Events().ActiveRouteUpdated -= RouteUpdated;
    Module1.GetRouteManager().Events().ActiveRouteDeleted -= RouteDeleted;
    Module1.GetRouteDrawing().FinishDrawing();

	mStarted = false;
}

public virtual bool DisplayAnnotatedRubberBand()
{
    return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForRoutes();
}

public virtual bool DisplayPopupList()
{
    return false;
}

protected bool Started
{
    get { return mStarted; }
    set { mStarted = value; }
}

protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        // Base disposal runs even if ReleaseResources throws.
        try
        {
            ReleaseResources();
        }
        finally
        {
            base.Dispose(true);
        }
    }
    else
    {
        base.Dispose(false);
    }
}
}
}
