/*
 * A single shared controller for the bird's-eye imagery download dialog. Once Initialize
 * subscribes it to tool selection, picking the create tool opens the dialog if none is open.
 * CreateBirdsEyeImagery forces that pick and then passes a bounding box, default name and device
 * to the dialog. When the dialog closes, the reference is dropped, so DialogIsOpen turns false and
 * the next pick opens a new dialog.
 */
using System;
using System.Windows.Forms;

using NativeInterop;
using geo;

namespace bc
{
  partial class BirdsEyeImageryDialogViewer_t : Singleton_t<BirdsEyeImageryDialogViewer_t>, IDisposable
  {
    #region Construction, Destruction

    /// <summary>
    /// The constructor is private, so the instance comes through the singleton base class.
    /// </summary>
    private BirdsEyeImageryDialogViewer_t()
      : base()
    {
      mDialog = null;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool aDisposing)
    {
    }

    #endregion


    #region Public members

    public void Initialize()
    {
        // Without this subscription, tool picks never open the dialog.
        Module1.GetToolBelt().ToolSelected += new ToolBelt_t.ToolSelectedHandler_t(this.HandleToolSelected);
    }

    public unsafe void CreateBirdsEyeImagery(Box_t* aBoundingBox, DataDevice_t aDevice, string aDefaultName)
    {
      if(null == mDialog)
      {
        // If forcing the selection raises ToolSelected at once, HandleToolSelected has set mDialog
        // by the next line. Otherwise the dialog stays null and nothing below is passed on.
        Module1.GetToolBelt().ForceSelect(ToolType_t.eBirdsEyeImageryCreate);
      }

      BirdsEyeImageryDownloadDialog_t downloadDialog = mDialog;

      if(null != downloadDialog)
      {
        downloadDialog.SetDefaultName(aDefaultName);
        downloadDialog.SetToolBoundingBox(aBoundingBox);

        // A null device leaves whatever device the dialog already holds.
        if(null != aDevice)
        {
          downloadDialog.SetDevice(aDevice);
        }
      }
    }

    public bool DialogIsOpen()
    {
      return(null != mDialog);
    }

    #endregion


    #region Private members
  
    /// <summary>
    /// Picking the create tool opens the download dialog, once: while it is open the same dialog
    /// serves every pick.
    /// </summary>
    private void HandleToolSelected(ToolType_t aType)
    {
      // Picks of other tools, and picks made while a dialog is open, are ignored.
      if (aType == ToolType_t.eBirdsEyeImageryCreate && mDialog == null)
      {
        mDialog = new BirdsEyeImageryDownloadDialog_t();
        mDialog.Closed += new EventHandler(this.HandleDialogClosed);
        mDialog.Show(Module1.GetApplication().MainWindowHandle);
      }
    }

    private void HandleDialogClosed(object aSender, EventArgs aEventArgs)
    {
      // The handler is unsubscribed and the reference cleared, so the closed dialog is no longer
      // reachable from here.
      mDialog.Closed -= new EventHandler(this.HandleDialogClosed);
      mDialog = null;
    }

    #endregion


    #region Private data

    private BirdsEyeImageryDownloadDialog_t mDialog;

    #endregion
  }
}
