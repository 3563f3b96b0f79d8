/*
 * Route-divide worker that follows the active route while its tool is selected. Select hooks one
 * RouteChanged handler to three route-manager events and Deselect unhooks it, so the two calls
 * must pair up or the handler stays attached.
 */
namespace bc
{
/// <summary>
/// Route divide worker
/// </summary>
partial class AutoRouteDivide_t
   : RouteEditor_t, 
      FeatureDivideIntf_t
{
private FeatureDivideTool_t mTool;

public virtual void Initialize(FeatureDivideTool_t  aTool)
{
	mTool = aTool;
}

public virtual void Select()
{
    // Delegates compare equal by target and method, so the new delegate built in Deselect removes
    // this one.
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
