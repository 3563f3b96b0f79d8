/*
 * Callback types taking a native file-share request pointer, for progress and for completion with
 * a success flag.
 */
namespace bc {

  internal unsafe delegate void ProgressUpdatedHandler_t(global::glo.FileShareRequest_t * aRequest);
  internal unsafe delegate void RequestCompletedHandler_t(global::glo.FileShareRequest_t * aRequest, bool aSuccess);

}
