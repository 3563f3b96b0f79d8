/*
 * Shows a waypoint balloon using the device map's image for the waypoint's symbol and the
 * waypoint's name. Its position reads and writes the waypoint directly instead of the base cache.
 * The waypoint's PositionChanged is relayed as the balloon's event until Dispose unsubscribes.
 */
using System;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleWaypointProperties_t : SimpleBalloonControl_t
  {
    private WaypointTag_t mWaypoint;

    // Publics

    public WaypointTag_t Waypoint { get { return (mWaypoint); } }

    public override PositionTag_t Position
    {
      get
      {
        return (mWaypoint.Position);
      }
      set
      {
        // Unlike the base setter, there is no equality check here, so every assignment reaches the
        // waypoint, including the base handlers' re-assignment of the same value.
        mWaypoint.Position = value;
      }
    }

    public SimpleWaypointProperties_t(WaypointTag_t aWaypoint)
      : base(Module1.GetDeviceMap().SymbolImage(aWaypoint.Symbol), aWaypoint)
    {
      mWaypoint = aWaypoint;
      mWaypoint.PositionChanged += new EventHandler(HandlePositionChanged);
    }

    // Member Methods

    protected override PositionTag_t CalculateBalloonPosition()
    {
      return (Position);
    }

    void HandlePositionChanged(
      object    aSender,
      EventArgs aArgs)
    {
      // The sender passed on is the waypoint.
      RaisePositionChanged(aSender, aArgs);
    }

    private void ReleaseResources()
    {
      mWaypoint.PositionChanged -= new EventHandler(HandlePositionChanged);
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
  }//End: SimpleWaypointProperties_t

}//End: bc
