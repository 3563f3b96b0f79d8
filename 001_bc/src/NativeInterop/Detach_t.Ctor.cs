using System;

namespace NativeInterop
{

  internal partial class Detach_t
  {
    /// <summary>
    /// Takes aHandler off the event named aEventName of aObj until this instance is disposed.
    /// While the same subscription is already detached by an outer instance, this one leaves it
    /// to the outer instance to put back.
    /// </summary>
    public Detach_t(object aObj, string aEventName, Delegate aHandler)
    {
      DetachRequest_t request = new DetachRequest_t(aObj, aEventName, aHandler);
      if(sRequestsList.Contains(request))
        return;

      request.RemoveEventHandler();
      sRequestsList.Add(request);
      mRequest = request;
    }

    /// <summary>
    /// A handler named by its method: the event's own EventHandler, which the event can take off.
    /// </summary>
    public Detach_t(object aObj, string aEventName, EventHandler aHandler)
      : this(aObj, aEventName, (Delegate)aHandler)
    {
    }

    /// <summary>
    /// Puts the handler back on the event, unless CancelReattach was called.
    /// </summary>
    private void ReleaseManaged()
    {
      DetachRequest_t request = mRequest;
      if(request == null)
        return;

      mRequest = null;
      sRequestsList.Remove(request);
      request.AddEventHandler();
    }
  }
}
