/*
 * Turns backend notifications into .NET events. Each of the four On methods passes its pointer
 * unchanged to the matching raise method, which invokes the event's subscribers when there are
 * any.
 */
namespace bc {
    using NativeInterop;
    using App.Core;
    using poi;

  /// <summary>
  /// Handle the backend notifications and dispatch corresponding events.
  /// </summary>
  internal class GpiFileManagerEventsImpl_t : GpiFileManagerEvents_t {
    public virtual event GpiFileManagerEventHandler_t GpiFileAdded;

    protected virtual unsafe void raise_GpiFileAdded(GpiFileItem* value0) {
      // Copying the delegate to a local before the null check means a handler removed on another
      // thread cannot leave a null between the check and the call. Every raise method here follows
      // this pattern.
      GpiFileManagerEventHandler_t handler = this.GpiFileAdded;
      if (handler != null) {
        handler(value0);
      }
    }
    public virtual event GpiFileManagerRemoveEventHandler_t GpiFilesRemoved;

    protected virtual unsafe void raise_GpiFilesRemoved(Standard.GpiFile* value0) {
      GpiFileManagerRemoveEventHandler_t handler = this.GpiFilesRemoved;
      if (handler != null) {
        handler(value0);
      }
    }
    public virtual event GpiFileManagerEventHandler_t GpiFileEnabled;

    protected virtual unsafe void raise_GpiFileEnabled(GpiFileItem* value0) {
      GpiFileManagerEventHandler_t handler = this.GpiFileEnabled;
      if (handler != null) {
        handler(value0);
      }
    }
    public virtual event GpiFileManagerEventHandler_t GpiFileDisabled;

    protected virtual unsafe void raise_GpiFileDisabled(GpiFileItem* value0) {
      GpiFileManagerEventHandler_t handler = this.GpiFileDisabled;
      if (handler != null) {
        handler(value0);
      }

    }

    public unsafe void OnGpiFileAdded (GpiFileItem* aGpiFile) {
      raise_GpiFileAdded(aGpiFile);
    }

    /// <summary>
    /// Removal carries a file pointer rather than a file item, matching the remove handler's
    /// signature.
    /// </summary>
    public unsafe void OnGpiFilesRemoved (Standard.GpiFile* aGpiFile) {
      raise_GpiFilesRemoved(aGpiFile);
    }

    public unsafe void OnGpiFileEnabled (GpiFileItem* aGpiFile) {
      raise_GpiFileEnabled(aGpiFile);
    }

    public unsafe void OnGpiFileDisabled (GpiFileItem* aGpiFile) {
      raise_GpiFileDisabled(aGpiFile);
    }
  }
}
