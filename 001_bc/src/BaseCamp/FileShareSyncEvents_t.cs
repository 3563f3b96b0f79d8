using System;
using System.Runtime.CompilerServices;
using bc;

namespace BaseCamp {
// Begin class FileShareSyncEvents_t
  internal class FileShareSyncEvents_t {
// Begin field RequestCompletedHandler_t FileShareSyncEvents_t::mRequestCompleted
    private RequestCompletedHandler_t mRequestCompleted;
// End field RequestCompletedHandler_t FileShareSyncEvents_t::mRequestCompleted

// Begin field ProgressUpdatedHandler_t FileShareSyncEvents_t::mProgressUpdated
    private ProgressUpdatedHandler_t mProgressUpdated;
// End field ProgressUpdatedHandler_t FileShareSyncEvents_t::mProgressUpdated

// Begin event FileShareSyncEvents_t::RequestCompleted
    public event RequestCompletedHandler_t RequestCompleted
    {
      // Add and remove lock on this object so handlers added at the same time from different
      // threads are not lost.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        mRequestCompleted = (RequestCompletedHandler_t)Delegate.Combine(mRequestCompleted, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        mRequestCompleted = (RequestCompletedHandler_t)Delegate.Remove(mRequestCompleted, value);
      }
    }
// End event FileShareSyncEvents_t::RequestCompleted

// Begin event FileShareSyncEvents_t::ProgressUpdated
    public event ProgressUpdatedHandler_t ProgressUpdated
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        mProgressUpdated = (ProgressUpdatedHandler_t)Delegate.Combine(mProgressUpdated, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        mProgressUpdated = (ProgressUpdatedHandler_t)Delegate.Remove(mProgressUpdated, value);
      }
    }
// End event FileShareSyncEvents_t::ProgressUpdated

// Begin method FileShareSyncEvents_t::OnRequestCompleted
    public unsafe void OnRequestCompleted(glo.FileShareRequest_t * aRequest, bool aSuccess)
    {
      // The handler list is copied to a local first, so a handler removed on another thread cannot
      // make it null between the check and the call.
      RequestCompletedHandler_t requestCompletedHandler = mRequestCompleted;
      if (requestCompletedHandler != null)
        requestCompletedHandler(aRequest, aSuccess);
    }
// End method FileShareSyncEvents_t::OnRequestCompleted

// Begin method FileShareSyncEvents_t::OnProgressUpdated
    public unsafe void OnProgressUpdated(glo.FileShareRequest_t * aRequest)
    {
      // Same local-copy pattern as OnRequestCompleted; handlers run on the thread that calls this
      // method.
      ProgressUpdatedHandler_t progressUpdatedHandler = mProgressUpdated;
      if (progressUpdatedHandler != null)
        progressUpdatedHandler(aRequest);
    }
// End method FileShareSyncEvents_t::OnProgressUpdated
  }
// End class FileShareSyncEvents_t
} //end of namespace BaseCamp
