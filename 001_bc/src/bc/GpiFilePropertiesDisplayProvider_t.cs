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
    private readonly ItemHandle mGpiFileManagerItem;
    private String mName;
    private PositionTag_t mPosition;
    private GpiFileDataResultSimpleProperties_t mGpiSimplePropertiesControl;

    /// <summary>
    /// The click handlers are removed before the balloon goes, so the buttons no longer keep this
    /// provider alive or call into it afterwards.
    /// </summary>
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
    /// <summary>
    /// The item handle is released in finally so its native reference is dropped even if Reset
    /// throws.
    /// </summary>
    protected virtual void Dispose (Boolean disposing) {
      if (disposing) {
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
