/*
 * Records an event subscription by reflection (target object, event looked up by name, handler) so
 * the handler can be removed and added again later. Requests are kept in a static list that every
 * Detach_t instance shares. CancelReattach drops this instance's own request from that list and
 * forgets it. Disposing with true hands off to ReleaseManaged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace NativeInterop
{

  internal partial class Detach_t : IDisposable
  {

    #region CLASS DetachRequest_t
    /// <summary>
    /// Two requests are equal when they have the same target object reference, the same event name
    /// and equal delegates, so List.Remove can find a matching request even if it is a different
    /// instance.
    /// </summary>
    private class DetachRequest_t : IEquatable<DetachRequest_t>
    {
      private object mObject;
      private EventInfo mEventInfo;
      private Delegate mHandler;

      public DetachRequest_t(object aObj, string aEventName, Delegate aHandler)
      {
        mObject = aObj;
        mEventInfo = aObj.GetType().GetEvent(aEventName);
        mHandler = aHandler;
      }

      public void RemoveEventHandler()
      {
        mEventInfo.RemoveEventHandler(mObject, mHandler);
      }

      public void AddEventHandler()
      {
        mEventInfo.AddEventHandler(mObject, mHandler);
      }

      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public override bool Equals(object aObj)
      {
        if(aObj == null)
          return base.Equals(aObj);

        DetachRequest_t detachRequest = aObj as DetachRequest_t;
        if(detachRequest == null)
          throw new InvalidCastException("The 'obj' argument is not a DetachRequest_t.");

        return Equals(detachRequest);
      }

      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      public virtual bool Equals(DetachRequest_t aRequest)
      {
        // The delegate == operator compares target and method, so two separately created delegates
        // for the same method on the same object count as equal.
        return aRequest.mObject == mObject &&
               aRequest.mEventInfo.Name == mEventInfo.Name &&
               aRequest.mHandler == mHandler;
      }
    }
    #endregion

    public void CancelReattach()
    {
      DetachRequest_t local = mRequest;
      // Remove uses the Equals overrides above and takes out only the first matching entry.
      sRequestsList.Remove(local);
      mRequest = null;
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseManaged();
      }
    }


    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #region Fields
    private DetachRequest_t mRequest;
    private static List<DetachRequest_t> sRequestsList = new List<DetachRequest_t>();
    #endregion
  }
}
