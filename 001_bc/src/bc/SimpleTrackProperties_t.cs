using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class SimpleTrackProperties_t : SimpleBalloonControl_t
  {
    private TrackTag_t mTrack;

    // Publics

    public TrackTag_t Track { get { return (mTrack); } }

    public SimpleTrackProperties_t(TrackTag_t aTrack)
      : base(Module1.GetDefaultSymbolImageList().ImageList.Images[(int)FolderDataListImageList_t.ImageTypes_t.eTrack], aTrack)
    {
      mTrack = aTrack;
      mPosition = CalculateBalloonPosition();
      Module1.GetActiveGroup().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
    }

    /// <summary>
    /// The balloon stands at the centre of the track's bounding box.
    /// </summary>
    protected override unsafe PositionTag_t CalculateBalloonPosition()
    {
      return (new PositionTag_t(Module1.GetBoxCenter(mTrack.BoundingBox)));
    }

    private void HandleActiveTrackUpdated()
    {
      // Clear the caching position so it gets recalculated
      mPosition = null;

      // The balloon position may have changed; update it
      Position = CalculateBalloonPosition();
    }

    private void ReleaseResources()
    {
      Module1.GetActiveGroup().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(HandleActiveTrackUpdated);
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
