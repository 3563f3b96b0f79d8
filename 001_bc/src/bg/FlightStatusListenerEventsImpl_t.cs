/*
 * Turns flight status listener callbacks into .NET events. Each On... method passes its native
 * request pointer and result straight to the matching raise_ method. That method invokes the
 * subscribed handlers synchronously on the calling thread. Subscribing and unsubscribing lock on
 * the instance, while raising takes no lock.
 */
using bc;
using glo;
using std;

namespace bg
{
   class FlightStatusListenerEventsImpl_t : FlightStatusListenerEventsIntf_t
   {
   /// <summary>
   /// These are the backing delegates for the five public events. The two airport events share one
   /// handler type but stay separate through their own fields.
   /// </summary>
   private event FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrievedEvent;
   private event FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrievedEvent;
   private event FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrievedEvent;
   private event FlightStatusAirlineRetrievedEventHandler AirlineListRetrievedEvent;
   private event FlightStatusRequestCompleteEventHandler RequestCompletedEvent;
   /// <summary>
   /// Add and remove lock on this, so concurrent subscriptions to any of the five events cannot
   /// lose a handler through the delegate's read-modify-write.
   /// </summary>
   public virtual event FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved
   {
   add {
      lock (this)
         AirportsByAirportCodeRetrievedEvent+=value;
      }
   remove {
      lock (this)
         AirportsByAirportCodeRetrievedEvent-=value;
      }
   }
   protected virtual unsafe void raise_AirportsByAirportCodeRetrieved(bfj* value0, blh* value1)
   {
   // Copying the delegate into a local before the null check means a handler removed on another
   // thread after the check cannot lead to a call on null. Handlers run in subscription order, and
   // an exception from one stops the rest.
   var action = AirportsByAirportCodeRetrievedEvent;
   if (action != null)
      action(value0, value1);
   }
   public virtual event FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved
   {
   add {
      lock (this)
         AirportsByPositionRetrievedEvent+=value;
      }
   remove {
      lock (this)
         AirportsByPositionRetrievedEvent-=value;
      }
   }
   protected virtual unsafe void raise_AirportsByPositionRetrieved(bfj* value0, blh* value1)
   {
   var action = AirportsByPositionRetrievedEvent;
   if (action != null)
      action(value0, value1);
   }
   public virtual event FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved
   {
   add {
      lock (this)
         FlightsByQuickSearchRetrievedEvent+=value;
      }
   remove {
      lock (this)
         FlightsByQuickSearchRetrievedEvent-=value;
      }
   }
   protected virtual unsafe void raise_FlightsByQuickSearchRetrieved(bfj* value0, bli* value1)
   {
   var action = FlightsByQuickSearchRetrievedEvent;
   if (action != null)
      action(value0, value1);
   }
   public virtual event FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved
   {
   add {
      lock (this)
         AirlineListRetrievedEvent+=value;
      }
   remove {
      lock (this)
         AirlineListRetrievedEvent-=value;
      }
   }
   protected virtual unsafe void raise_AirlineListRetrieved(bfj* value0, blj* value1)
   {
   var action = AirlineListRetrievedEvent;
   if (action != null)
      action(value0, value1);
   }
   public virtual event FlightStatusRequestCompleteEventHandler RequestCompleted
   {
   add {
      lock (this)
         RequestCompletedEvent+=value;
      }
   remove {
      lock (this)
         RequestCompletedEvent-=value;
      }
   }
   protected virtual unsafe void raise_RequestCompleted(bfj* value0, bool value1)
   {
   var action = RequestCompletedEvent;
   if (action != null)
      action(value0, value1);
   }
   /// <summary>
   /// The pointers are passed on unchanged, so handlers see the same native objects the caller
   /// holds.
   /// </summary>
   public unsafe void OnAirportsByAirportCodeRetrieved(bfj* aRequest, blh* aAirportInfos)
   {
   raise_AirportsByAirportCodeRetrieved(aRequest, aAirportInfos);
   }
   public unsafe void OnAirportsByPositionRetrieved(bfj* aRequest, blh* aAirportInfos)
   {
   raise_AirportsByPositionRetrieved(aRequest, aAirportInfos);
   }
   public unsafe void OnFlightsByQuickSearchRetrieved(bfj* aRequest, bli* aFlights)
   {
   raise_FlightsByQuickSearchRetrieved(aRequest, aFlights);
   }
   public unsafe void OnAirlineListRetrieved(bfj* aRequest, blj* aAirlines)
   {
   raise_AirlineListRetrieved(aRequest, aAirlines);
   }
   /// <summary>
   /// Raises RequestCompleted with the request pointer and the success flag exactly as received.
   /// </summary>
   public unsafe void OnRequestCompleted(bfj* aRequest, bool aSuccess)
   {
   raise_RequestCompleted(aRequest, aSuccess);
   }
   }
}
