/*
 * Keeps the state of a Yelp result location search: its status, the native locator and requester
 * handles, and an event raised on success. The event's add and remove accessors are synchronized
 * on the instance. Raising it copies the delegate to a local first, so a handler removed meanwhile
 * cannot empty the field between the null check and the call. Dispose releases the locator and
 * then the requester, and the requester is released even if the locator throws.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace bc {
  partial class YelpResultLocator_t: IDisposable {

    public event YelpResultLocationSearchSucceededHandler_t YelpResultLocationSearchSucceeded {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.mYelpResultLocationSearchSucceeded = (YelpResultLocationSearchSucceededHandler_t) System.Delegate.Combine(this.mYelpResultLocationSearchSucceeded, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.mYelpResultLocationSearchSucceeded = (YelpResultLocationSearchSucceededHandler_t) System.Delegate.Remove(this.mYelpResultLocationSearchSucceeded, value);
      }
    }
    YelpResultLocationSearchSucceededHandler_t mYelpResultLocationSearchSucceeded;

    [SpecialName]
    protected void raise_YelpResultLocationSearchSucceeded(object value0, PositionTag_t value1) {
      // The local copy is what gets called; later changes to the field do not affect this call.
      YelpResultLocationSearchSucceededHandler_t yelpResultLocationSearchSucceeded = this.mYelpResultLocationSearchSucceeded;
      if (yelpResultLocationSearchSucceeded != null) {
        yelpResultLocationSearchSucceeded(value0, value1);
      }
    }

    //*****************************************
    // Implements IDisposable
    //*****************************************
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
      if (aDisposing) {
        try {
          // If this throws, the finally still disposes the requester before the exception goes on.
          this.mLocator.Dispose();
        }
        finally {
          this.mRequester.Dispose();
        }
      }
    }

    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void HandleMapControlSizeChanged() {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SearchStarted() {
      // True for every status but eNotStarted. A failed search, eSearchFailed, therefore counts as
      // started.
      return (this.mSearchStatus != SearchStatus_t.eNotStarted);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool SearchSucceeded() {
      // True only for eSearchSuccess. An in-progress or failed search gives false.
      return (this.mSearchStatus == SearchStatus_t.eSearchSuccess);
    }

    private readonly NativeInterop.RequesterHandle mRequester;
    private readonly NativeInterop.LocatorHandle mLocator;

    private YelpResult_t mResult;
    private SearchStatus_t mSearchStatus;
    private MessageBalloon_t mMessageBalloon;
    private YelpLocatorProgressDialog_t mProgressDialog;
    private Control mMapControl;
    private DialogResult mDialogResult;

    /// <summary>
    /// Starts at eNotStarted, the enum's zero value and the default of mSearchStatus.
    /// </summary>
    private enum SearchStatus_t {
      eNotStarted,
      eSearchInProgress,
      eSearchSuccess,
      eSearchFailed
    }
  }
}
