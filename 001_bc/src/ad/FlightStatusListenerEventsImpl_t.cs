/*
 * Turns calls on its five public On methods into managed events, so listener code can subscribe
 * with ordinary delegates instead of implementing bc.FlightStatusListenerEventsIntf_t itself. Each
 * event has its own private delegate field. Subscribing and removing run under a lock on the
 * instance. Each raise method reads its field once and invokes it with both arguments unchanged.
 * The request and result pointers are passed straight through and are never read or stored here.
 * Events may be subscribed before or after the first On call, and a call with no subscribers does
 * nothing.
 */
using System;

namespace ad
{
    internal class FlightStatusListenerEventsImpl_t : bc.FlightStatusListenerEventsIntf_t
    {
        /// <summary>
        /// Holds the invocation list for AirportsByAirportCodeRetrieved and is null while nobody is
        /// subscribed.
        /// </summary>
        private bc.FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved_field;

        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved
        {
            // Synchronized locks the instance, so two threads subscribing at once cannot lose a
            // handler in the read, combine and write below.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combine with a null field returns value itself. Subscribing the same handler
                // twice adds it twice, and it then runs twice per raise.
                this.AirportsByAirportCodeRetrieved_field = (bc.FlightStatusAirportRetrievedEventHandler)global::System.Delegate.Combine(this.AirportsByAirportCodeRetrieved_field, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove takes out only the last matching entry, so a handler added twice stays
                // subscribed once. Removing the last handler sets the field back to null, and
                // removing one that was never added leaves the field unchanged.
                this.AirportsByAirportCodeRetrieved_field = (bc.FlightStatusAirportRetrievedEventHandler)global::System.Delegate.Remove(this.AirportsByAirportCodeRetrieved_field, value);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual unsafe void raise_AirportsByAirportCodeRetrieved(glo.bqn* value0, std.cdg* value1)
        {
            bc.FlightStatusAirportRetrievedEventHandler a = null;
            // The field is copied to a local once, so a concurrent remove between the null check
            // and the call cannot cause a NullReferenceException. A handler removed after this
            // copy still receives this raise.
            a = this.AirportsByAirportCodeRetrieved_field;
            if (a != null)
            {
                // Handlers run in subscription order on the caller's thread. If one throws, the
                // later ones are skipped and the exception reaches whoever called the On method.
                a(value0, value1);
            }
        }

        /// <summary>
        /// Same add, remove and raise pattern as above. It shares its handler type with the
        /// airport-code event, so one handler method can serve both.
        /// </summary>
        private bc.FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved_field;

        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.AirportsByPositionRetrieved_field = (bc.FlightStatusAirportRetrievedEventHandler)global::System.Delegate.Combine(this.AirportsByPositionRetrieved_field, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.AirportsByPositionRetrieved_field = (bc.FlightStatusAirportRetrievedEventHandler)global::System.Delegate.Remove(this.AirportsByPositionRetrieved_field, value);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual unsafe void raise_AirportsByPositionRetrieved(glo.bqn* value0, std.cdg* value1)
        {
            bc.FlightStatusAirportRetrievedEventHandler a = null;
            a = this.AirportsByPositionRetrieved_field;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        /// <summary>
        /// Flight results use a separate handler type whose second argument is a std.cdh pointer
        /// rather than std.cdg.
        /// </summary>
        private bc.FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved_field;

        public virtual event bc.FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.FlightsByQuickSearchRetrieved_field = (bc.FlightStatusFlightRetrievedEventHandler)global::System.Delegate.Combine(this.FlightsByQuickSearchRetrieved_field, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.FlightsByQuickSearchRetrieved_field = (bc.FlightStatusFlightRetrievedEventHandler)global::System.Delegate.Remove(this.FlightsByQuickSearchRetrieved_field, value);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual unsafe void raise_FlightsByQuickSearchRetrieved(glo.bqn* value0, std.cdh* value1)
        {
            bc.FlightStatusFlightRetrievedEventHandler a = null;
            a = this.FlightsByQuickSearchRetrieved_field;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        /// <summary>
        /// Airline lists follow the same pattern, with a std.cdi pointer as the second argument.
        /// </summary>
        private bc.FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved_field;

        public virtual event bc.FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.AirlineListRetrieved_field = (bc.FlightStatusAirlineRetrievedEventHandler)global::System.Delegate.Combine(this.AirlineListRetrieved_field, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.AirlineListRetrieved_field = (bc.FlightStatusAirlineRetrievedEventHandler)global::System.Delegate.Remove(this.AirlineListRetrieved_field, value);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual unsafe void raise_AirlineListRetrieved(glo.bqn* value0, std.cdi* value1)
        {
            bc.FlightStatusAirlineRetrievedEventHandler a = null;
            a = this.AirlineListRetrieved_field;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        /// <summary>
        /// Completion passes the request together with a bool flag rather than a result pointer.
        /// </summary>
        private bc.FlightStatusRequestCompleteEventHandler RequestCompleted_field;

        public virtual event bc.FlightStatusRequestCompleteEventHandler RequestCompleted
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.RequestCompleted_field = (bc.FlightStatusRequestCompleteEventHandler)global::System.Delegate.Combine(this.RequestCompleted_field, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.RequestCompleted_field = (bc.FlightStatusRequestCompleteEventHandler)global::System.Delegate.Remove(this.RequestCompleted_field, value);
            }
        }

        /// <summary>
        /// Like the other raise methods, this is protected and virtual, so a subclass can change or
        /// intercept delivery without touching the event field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual unsafe void raise_RequestCompleted(glo.bqn* value0, bool value1)
        {
            bc.FlightStatusRequestCompleteEventHandler a = null;
            a = this.RequestCompleted_field;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        /// <summary>
        /// Each On method only forwards to its raise method, so all null checks and invocation
        /// order live in the raise methods.
        /// </summary>
        public unsafe void OnAirportsByAirportCodeRetrieved(glo.bqn* aRequest, std.cdg* aAirportInfos)
        {
            raise_AirportsByAirportCodeRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnAirportsByPositionRetrieved(glo.bqn* aRequest, std.cdg* aAirportInfos)
        {
            raise_AirportsByPositionRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnFlightsByQuickSearchRetrieved(glo.bqn* aRequest, std.cdh* aFlights)
        {
            raise_FlightsByQuickSearchRetrieved(aRequest, aFlights);
        }

        public unsafe void OnAirlineListRetrieved(glo.bqn* aRequest, std.cdi* aAirlines)
        {
            raise_AirlineListRetrieved(aRequest, aAirlines);
        }

        /// <summary>
        /// The bool reaches handlers unchanged as their second argument.
        /// </summary>
        public unsafe void OnRequestCompleted(glo.bqn* aRequest, bool aSuccess)
        {
            raise_RequestCompleted(aRequest, aSuccess);
        }

        /// <summary>
        /// Nothing to set up, because every event field starts out null.
        /// </summary>
        public FlightStatusListenerEventsImpl_t()
        {
        }
    }
}
