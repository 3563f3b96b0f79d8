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

    public SimpleKmlOverlayProperties_t(KmlOverlayTag_t aOverlay)
      : base(Module1.GetDefaultSymbolImageList().ImageList.Images[(int)FolderDataListImageList_t.ImageTypes_t.eKml], aOverlay)
    {
      mOverlay = aOverlay;
    }

    private void ReleaseResources()
    {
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
