/*
 * Shows one balloon for a point from a GPI file, either a tour position or a custom POI. The
 * balloon has buttons to make a waypoint, route to the point, add it to the selected route, open
 * more details or print. TourProperties and CustomPoiProperties resolve a name and position and
 * pass them to Display, which removes any current balloon before building the new one. The button
 * handlers act on the stored name and position, and every handler but print then hides the
 * balloon. The GPI file item reference is held until the next Display or Dispose.
 */
namespace bc {
  using System;
  using App.Core;
  using NativeInterop;
  using Standard;
  using fin;
  using poi;
  using System.Windows.Forms;

  internal partial class GpiFilePropertiesDisplayProvider_t : IDisposable {
    private enum Type_t {
      /// <summary>
      /// We have no point, display nothing.
      /// </summary>
      eNone,
      /// <summary>
      /// Our point is a simple custom POI.
      /// </summary>
      eCustomPoi,
      /// <summary>
      /// Our point is a tour.
      /// </summary>
      eTour
    };

    private BalloonPopupIntf_t mPropertiesBalloon;
    private Type_t mType;
    /// <summary>
    /// Created once and reassigned through op_Assign, so the reference moves with each displayed
    /// point instead of the field being replaced.
    /// </summary>
    private readonly ItemHandle mGpiFileManagerItem;
    private String mName;
    private PositionTag_t mPosition;
    private GpiFileDataResultSimpleProperties_t mGpiSimplePropertiesControl;

    /// <summary>
    /// Starts showing nothing, holding no GPI file item.
    /// </summary>
    public GpiFilePropertiesDisplayProvider_t() {
      mType = Type_t.eNone;
      mGpiFileManagerItem = new ItemHandle();
    }

    /// <summary>
    /// A tour of a GPI file: its balloon stands at the given position and is titled with the
    /// tour's track.
    /// </summary>
    public unsafe void TourProperties(gdb.TrackId_t* aTrackId, App.Core.GpiFileItem* aGpiFilePtr, geo.Position_t* aPosition) {
      TrackTag_t track = TrackTag_t.Track(aTrackId);
      // A track that cannot be found still gets a balloon, titled with an empty name.
      Display(Type_t.eTour, aGpiFilePtr, track != null ? track.Name : String.Empty, new PositionTag_t(aPosition));
    }

    /// <summary>
    /// A custom POI of a GPI file: its balloon stands at the POI's waypoint with its name.
    /// </summary>
    public unsafe void CustomPoiProperties(gdb.WaypointId_t* aWaypointId, App.Core.GpiFileItem* aGpiFilePtr) {
      WaypointTag_t waypoint = WaypointTag_t.Waypoint(aWaypointId);
      // An unknown waypoint only clears the current balloon. The stored type, item, name and
      // position keep their earlier values.
      if (waypoint == null) {
        HideProperties();
        return;
      }
      Display(Type_t.eCustomPoi, aGpiFilePtr, waypoint.Name, waypoint.Position);
    }

    private unsafe void Display(Type_t aType, App.Core.GpiFileItem* aGpiFilePtr, String aName, PositionTag_t aPosition) {
      // Removing the old balloon first means this provider shows one properties balloon at a time.
      HideProperties();
      mType = aType;
      // Releases the item held before and adds a reference to this one, unless both are the same
      // item.
      mGpiFileManagerItem.op_Assign(aGpiFilePtr);
      mName = aName;
      mPosition = aPosition;
      mGpiSimplePropertiesControl = new GpiFileDataResultSimpleProperties_t(mName, mPosition, new ImageHandle(null));
      // Visibility changes and click hookups between here and ResumeButtonLayout lay out in one
      // pass.
      mGpiSimplePropertiesControl.SuspendButtonLayout();
      BalloonPropertyActions_t buttons = mGpiSimplePropertiesControl.ActionButtons;
      buttons.CreateWaypointButton.Visible = true;
      buttons.CreateWaypointButton.Click += HandleCreateWaypointClicked;
      buttons.CreateRouteFromResultButton.Visible = true;
      buttons.CreateRouteFromResultButton.Click += HandleCreateRouteClicked;
      buttons.AddToSelectedRouteButton.Visible = true;
      buttons.AddToSelectedRouteButton.Click += HandleAddToRouteClicked;
      buttons.MoreInfoButton.Visible = true;
      buttons.MoreInfoButton.Click += HandleMoreInfoClicked;
      buttons.PrintButton.Visible = true;
      buttons.PrintButton.Click += HandlePrintClicked;
      mGpiSimplePropertiesControl.ResumeButtonLayout();
      mPropertiesBalloon = Module1.GetBalloonManager().AddControl(mGpiSimplePropertiesControl, mPosition, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
      mPropertiesBalloon.ClientOwner = true;
      mPropertiesBalloon.Closable = true;
      mPropertiesBalloon.ShowPopup();
    }

    public void HideProperties() {
      if (mPropertiesBalloon != null) {
        GpiFileDataResultSimpleProperties_t control = mPropertiesBalloon as GpiFileDataResultSimpleProperties_t;
        if (control != null) {
          control.ActionButtons.CreateWaypointButton.Click -= HandleCreateWaypointClicked;
          control.ActionButtons.CreateRouteFromResultButton.Click -= HandleCreateRouteClicked;
          control.ActionButtons.AddToSelectedRouteButton.Click -= HandleAddToRouteClicked;
          control.ActionButtons.MoreInfoButton.Click -= HandleMoreInfoClicked;
          control.ActionButtons.PrintButton.Click -= HandlePrintClicked;
        }
        Module1.GetBalloonManager().RemoveBalloon(mPropertiesBalloon);
        mPropertiesBalloon = null;
      }
    }
    public void Reset() {
    }

    private void HandleCreateWaypointClicked(object aSender, EventArgs aArgs) {
      // Only the name and position are known here, so every other waypoint field is passed empty.
      Module1.CreateWaypointFromPoint(mName, mPosition, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
      HideProperties();
    }

    private void HandleCreateRouteClicked(object aSender, EventArgs aArgs) {
      Module1.CreateRouteToPoint(mName, mPosition);
      HideProperties();
    }

    private void HandleAddToRouteClicked(object aSender, EventArgs aArgs) {
      Module1.AddPointToSelectedRoute(mName, mPosition);
      HideProperties();
    }

    /// <summary>
    /// Swaps the simple balloon for the paged details of the same point.
    /// </summary>
    private void HandleMoreInfoClicked(object aSender, EventArgs aArgs) {
      // The simple balloon is removed first, and the details balloon then takes its place in
      // mPropertiesBalloon. A later HideProperties therefore removes the details balloon.
      HideProperties();
      GpiFileDataResultProperties_t details = new GpiFileDataResultProperties_t(mName, mPosition, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
      mPropertiesBalloon = Module1.GetBalloonManager().AddControl(details, mPosition, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
      mPropertiesBalloon.ClientOwner = true;
      mPropertiesBalloon.Closable = true;
      mPropertiesBalloon.ShowPopup();
    }

    private void HandlePrintClicked(object aSender, EventArgs aArgs) {
      // Unlike the other actions, printing leaves the balloon open.
      Module1.PrintPoint(mName, mPosition, String.Empty);
    }
    protected virtual void Dispose (Boolean disposing) {
      if (disposing) {
        // The finally block releases the item reference even if Reset throws.
        try {
          Reset();
        }
        finally {
          mGpiFileManagerItem.Dispose();
        }
      }
    }

    public void Dispose () {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
