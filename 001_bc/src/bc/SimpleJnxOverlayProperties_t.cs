using System;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleJnxOverlayProperties_t : SimpleBalloonControl_t
  {
    private JnxOverlayTag_t   mOverlay;

    private Label             mWarningLabel;

    // Publics

    public JnxOverlayTag_t JnxOverlay
    {
      get
      {
        return (mOverlay);
      }
    }

    // Member Methods

    private void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs)
    {
      // Any change to the selected map product is handled by MapProductChanged.
      MapProductChanged();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // If disposing is true, dispose all managed resources.
      if(disposing)
      {
        // ReleaseResources runs before base disposal; the finally block ensures base disposal
        // still happens if it throws.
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
