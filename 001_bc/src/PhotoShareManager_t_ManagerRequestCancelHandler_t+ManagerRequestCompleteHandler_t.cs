/// <summary>
/// Callback types for a request that is cancelled, or completes with a success flag and message.
/// </summary>
internal delegate void PhotoShareManagerRequestCancelHandler_t();
internal delegate void PhotoShareManagerRequestCompleteHandler_t(bool aSucceded, string aMessage);
