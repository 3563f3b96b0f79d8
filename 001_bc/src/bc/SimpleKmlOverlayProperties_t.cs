using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleKmlOverlayProperties_t : SimpleBalloonControl_t
  {
    private KmlOverlayTag_t     mOverlay;

    // Publics

    public KmlOverlayTag_t Overlay
    {
      get
      {
        // Read-only; the overlay cannot be replaced through this property.
        return (mOverlay);
      }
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
