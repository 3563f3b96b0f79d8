using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleRouteProperties_t : SimpleBalloonControl_t
  {
    private RouteTag_t mRoute;

    // Publics

    public RouteTag_t Route { get { return (mRoute); } }

    public SimpleRouteProperties_t(RouteTag_t aRoute)
      : base(Module1.GetProfileBadgeById(aRoute.ProfileId), aRoute)
    {
      mRoute = aRoute;
      mPosition = CalculateBalloonPosition();
      Module1.GetActiveGroup().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
    }

    /// <summary>
    /// The balloon stands at the centre of the route's bounding box.
    /// </summary>
    protected override unsafe PositionTag_t CalculateBalloonPosition()
    {
      return (new PositionTag_t(Module1.GetBoxCenter(mRoute.BoundingBox)));
    }

    private void HandleActiveRouteDataUpdated()
    {
      // Clear the caching position so it gets recalculated
      mPosition = null;

      // The balloon position may have changed; update it
      Position = CalculateBalloonPosition();
    }

    private void ReleaseResources()
    {
      Module1.GetActiveGroup().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // If disposing is true, dispose all managed resources.
      if(disposing)
      {
        try
        {
          ReleaseResources();
        }
        finally
        {
          // Call the parent
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
