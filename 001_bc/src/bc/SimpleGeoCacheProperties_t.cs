/*
 * Shows a geocache balloon with the geocache symbol image and the waypoint's name, and ties the
 * balloon's position to that waypoint. The waypoint's PositionChanged is relayed as the balloon's
 * own event, and that subscription is dropped on Dispose.
 */
using System;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleGeoCacheProperties_t : SimpleBalloonControl_t
  {
    private GeoCacheIntf_t     mGeoCache;
    private WaypointTag_t      mWaypoint;

    // Publics

    public GeoCacheIntf_t GeoCache { get { return (mGeoCache); } }
    public WaypointTag_t  Waypoint { get { return (mWaypoint); } }

    public override PositionTag_t Position
    {
      get
      {
        // Falls back to the geocache's position only when no waypoint is held; the setter follows
        // the same choice.
        return (mWaypoint != null ? mWaypoint.Position : mGeoCache.Position);
      }
      set
      {
        if(mWaypoint != null)
        {
          // The setter writes through without raising PositionChanged itself; the event comes from
          // the waypoint's own notification, relayed below.
          mWaypoint.Position = value;
        }
        else
        {
          mGeoCache.Position = value;
        }
      }
    }

    public SimpleGeoCacheProperties_t(WaypointTag_t aWaypoint)
      : base(Module1.GetDefaultSymbolImageList().ImageList.Images[(int)FolderDataListImageList_t.ImageTypes_t.eGeocache], aWaypoint)
    {
      mWaypoint = aWaypoint;
      mWaypoint.PositionChanged += new EventHandler(HandlePositionChanged);
    }

    // Member Methods

    void HandlePositionChanged(
      object    aSender,
      EventArgs aArgs)
    {
      // The waypoint, not this balloon, stays the sender.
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
  }
}
