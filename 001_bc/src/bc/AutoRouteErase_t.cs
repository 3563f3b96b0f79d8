/*
 * Route-erase worker that follows the active route while its tool is selected. Select attaches
 * RouteChanged to three route-manager events and Deselect detaches it from the same three;
 * Initialize only stores the erase tool.
 */
namespace bc
{
/// <summary>
/// Auto route erase worker
/// </summary>
partial class AutoRouteErase_t 
   : RouteEditor_t, FeatureEraseIntf_t
{
private FeatureEraseTool_t mTool;

public virtual void Initialize(FeatureEraseTool_t aTool)
{
	mTool = aTool;
}

public virtual void Select()
{
    // One delegate serves all three events; Deselect can detach it with a new delegate because
    // delegates are equal when target and method match.
    ActiveDataEventHandler_t ptr = RouteChanged;
    Module1.GetRouteManager().Events().BeforeActiveRouteChange += ptr;
    Module1.GetRouteManager().Events().ActiveRouteUpdated += ptr;
    Module1.GetRouteManager().Events().ActiveRouteDeleted += ptr;
}

public virtual void Deselect()
{
    ActiveDataEventHandler_t ptr = RouteChanged;
    Module1.GetRouteManager().Events().BeforeActiveRouteChange -= ptr;
    Module1.GetRouteManager().Events().ActiveRouteUpdated -= ptr;
    Module1.GetRouteManager().Events().ActiveRouteDeleted -= ptr;
}
protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        base.Dispose(true);
    }
    else
    {
        base.Dispose(false);
    }
}
}
}
