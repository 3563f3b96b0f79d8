using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleRouteProperties_t : SimpleBalloonControl_t
  {
    private RouteTag_t mRoute;

    // Publics

    public RouteTag_t Route { get { return (mRoute); } }

    private void HandleActiveRouteDataUpdated()
    {
      // Clear the caching position so it gets recalculated
      mPosition = null;

      // The balloon position may have changed; update it
      Position = CalculateBalloonPosition();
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
