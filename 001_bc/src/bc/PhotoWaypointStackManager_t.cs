/*
 * Keeps photo waypoint stacks in step with the map through a lazily created singleton. Once
 * Initialize hooks the scale and display group selection events, each change rebuilds the stacks
 * through Module1. A rebuild also removes any open stack balloon. The class opens the balloon for
 * picking a photo within a stack and keeps a reference to it, so a rebuild can take it down.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
  partial class PhotoWaypointStackManager_t : IDisposable
  {
    #region Singleton Methods

    private static readonly object mSyncLock = new object();

    private static PhotoWaypointStackManager_t mInstance;


    public static PhotoWaypointStackManager_t Instance
    {
      get
      {
        if (mInstance == null)
        {
          lock (mSyncLock)
          {
            if (mInstance == null)
              mInstance = new PhotoWaypointStackManager_t();
          }
        }

        return mInstance;
      }
    }

    private PhotoWaypointStackManager_t()
    {
      // The factor stays 0 until the first scale event with a different factor, so the stacking
      // run by Initialize uses 0.
      mLastScaleFactor = 0d;
    }

    #endregion

    #region Member Methods


    protected virtual void Dispose(
      [MarshalAs(UnmanagedType.U1)] 
      bool aDisposing)
    {
    }

    public void Dispose()
    {
      Dispose (true);
      GC.SuppressFinalize(this);
    }

    public void Initialize()
    {
      Module1.GetSystemFacade().Events().ScaleUpdated += HandleScaleUpdated;
      Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupSelectionChanged;

      UpdatePhotoStacks();
    }

    public unsafe void DisplayPhotoWaypointSelectionBalloon(Guid aDisplayGroupId, UInt32* aStackId, geo.Position_t* aPosition)
    {
      PhotoWaypointSelectionBalloon_t balloon = new PhotoWaypointSelectionBalloon_t(aDisplayGroupId, aStackId, aPosition);
      // The balloon is added with singleton priority and kept in mBalloon so that
      // UpdatePhotoStacks can remove it later.
      BalloonPopupIntf_t bp = Module1.GetBalloonManager().AddControl(balloon, new PositionTag_t(aPosition), BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
      mBalloon = bp;

      bp.ClientOwner = true;
      mBalloon.Closable = true;
      mBalloon.ShowPopup();
    }

    #endregion

    #region Handlers
    private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
    {
	    UpdatePhotoStacks();
    }
    /// <summary>
    /// Stacks are worked out again only when the map's scale has changed.
    /// </summary>
    private void HandleScaleUpdated()
    {
      double scaleFactor = Module1.GetMapScaleFactor();
      // The comparison is exact, so any change rebuilds the stacks, while repeated updates at the
      // same scale do nothing.
      if (scaleFactor != mLastScaleFactor)
      {
        mLastScaleFactor = scaleFactor;
        UpdatePhotoStacks();
      }
    }

    /// <summary>
    /// The photo waypoints lying on one another at the current scale are stacked again; a stack
    /// balloon still open belongs to the old stacks and goes.
    /// </summary>
    private void UpdatePhotoStacks()
    {
      if (mBalloon != null)
      {
        Module1.GetBalloonManager().RemoveBalloon(mBalloon);
        mBalloon = null;
      }
      Module1.UpdatePhotoWaypointStacks(mLastScaleFactor);
    }

    private void HandleSingletonBalloonRemoved()
    {
      // Forgets the balloon so the next rebuild does not try to remove it.
      mBalloon = null;
    }
    #endregion

    #region fields
    private double mLastScaleFactor;
    private BalloonPopupIntf_t mBalloon;
    #endregion
  }
}
