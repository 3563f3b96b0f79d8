/*
 * Turns calls on the flight-status listener interface into .NET events that managed code can
 * subscribe to. Each public On method forwards its raw request pointer and result pointer, or
 * success flag, to a protected virtual raise method. That method invokes whatever handlers are
 * attached to the matching event. Subscribing and unsubscribing go through synchronized accessors
 * that replace the private delegate fields. This class never reads, copies or null-checks the
 * pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Core;
using bc;
using Standard;

namespace am
{
    internal class FlightStatusListenerEventsImpl_t : FlightStatusListenerEventsIntf_t
    {
        /// <summary>
        /// Each field holds the multicast delegate behind one event. It is null while nothing is
        /// subscribed, and only the synchronized add and remove accessors write it.
        /// </summary>
        private FlightStatusAirportRetrievedEventHandler airportsByAirportCodeRetrieved;
        private FlightStatusAirportRetrievedEventHandler airportsByPositionRetrieved;
        private FlightStatusFlightRetrievedEventHandler flightsByQuickSearchRetrieved;
        private FlightStatusAirlineRetrievedEventHandler airlineListRetrieved;
        private FlightStatusRequestCompleteEventHandler requestCompleted;

        public virtual event FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved
        {
            // Synchronized locks on this instance, so two threads subscribing at once cannot both
            // read the old list and lose one handler. Delegate.Combine builds a new immutable
            // delegate rather than changing the existing one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.airportsByAirportCodeRetrieved = (FlightStatusAirportRetrievedEventHandler)Delegate.Combine(this.airportsByAirportCodeRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching entry from the invocation list. It
                // leaves the list unchanged if the handler is absent, and yields null when the
                // only handler is removed.
                this.airportsByAirportCodeRetrieved = (FlightStatusAirportRetrievedEventHandler)Delegate.Remove(this.airportsByAirportCodeRetrieved, value);
            }
        }

        protected virtual unsafe void raise_AirportsByAirportCodeRetrieved(FlightStatusRequest* value0, AirportInfoList* value1)
        {
            // The raise methods take no lock, so the field is copied to a local first. An
            // unsubscribe on another thread between the null check and the call then cannot
            // produce a null invocation; handlers removed after the copy may still run once.
            FlightStatusAirportRetrievedEventHandler flightStatusAirportRetrievedEvent = this.airportsByAirportCodeRetrieved;
            if (flightStatusAirportRetrievedEvent != null)
            {
                // Handlers run in subscription order on the thread that called the On method. An
                // exception in one handler skips the remaining handlers and propagates back to
                // that caller.
                flightStatusAirportRetrievedEvent(value0, value1);
            }
        }

        public virtual event FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.airportsByPositionRetrieved = (FlightStatusAirportRetrievedEventHandler)Delegate.Combine(this.airportsByPositionRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.airportsByPositionRetrieved = (FlightStatusAirportRetrievedEventHandler)Delegate.Remove(this.airportsByPositionRetrieved, value);
            }
        }

        /// <summary>
        /// Position-based airport lookups report through the same handler type as airport-code
        /// lookups. Subscribers therefore tell the two apart only by which event fired or by the
        /// request pointer.
        /// </summary>
        protected virtual unsafe void raise_AirportsByPositionRetrieved(FlightStatusRequest* value0, AirportInfoList* value1)
        {
            FlightStatusAirportRetrievedEventHandler flightStatusAirportRetrievedEvent = this.airportsByPositionRetrieved;
            if (flightStatusAirportRetrievedEvent != null)
            {
                flightStatusAirportRetrievedEvent(value0, value1);
            }
        }

        public virtual event FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.flightsByQuickSearchRetrieved = (FlightStatusFlightRetrievedEventHandler)Delegate.Combine(this.flightsByQuickSearchRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.flightsByQuickSearchRetrieved = (FlightStatusFlightRetrievedEventHandler)Delegate.Remove(this.flightsByQuickSearchRetrieved, value);
            }
        }

        /// <summary>
        /// The handler receives the same FlightList pointer that was passed into
        /// OnFlightsByQuickSearchRetrieved. No copy is made.
        /// </summary>
        protected virtual unsafe void raise_FlightsByQuickSearchRetrieved(FlightStatusRequest* value0, FlightList* value1)
        {
            FlightStatusFlightRetrievedEventHandler flightStatusFlightRetrievedEvent = this.flightsByQuickSearchRetrieved;
            if (flightStatusFlightRetrievedEvent != null)
            {
                flightStatusFlightRetrievedEvent(value0, value1);
            }
        }

        public virtual event FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.airlineListRetrieved = (FlightStatusAirlineRetrievedEventHandler)Delegate.Combine(this.airlineListRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.airlineListRetrieved = (FlightStatusAirlineRetrievedEventHandler)Delegate.Remove(this.airlineListRetrieved, value);
            }
        }

        protected virtual unsafe void raise_AirlineListRetrieved(FlightStatusRequest* value0, AirlineList* value1)
        {
            FlightStatusAirlineRetrievedEventHandler flightStatusAirlineRetrievedEvent = this.airlineListRetrieved;
            if (flightStatusAirlineRetrievedEvent != null)
            {
                flightStatusAirlineRetrievedEvent(value0, value1);
            }
        }

        public virtual event FlightStatusRequestCompleteEventHandler RequestCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.requestCompleted = (FlightStatusRequestCompleteEventHandler)Delegate.Combine(this.requestCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.requestCompleted = (FlightStatusRequestCompleteEventHandler)Delegate.Remove(this.requestCompleted, value);
            }
        }

        /// <summary>
        /// U1 marshals the bool as a single byte when this signature crosses a native boundary,
        /// instead of the default four-byte form.
        /// </summary>
        protected virtual unsafe void raise_RequestCompleted(FlightStatusRequest* value0, [MarshalAs(UnmanagedType.U1)] bool value1)
        {
            FlightStatusRequestCompleteEventHandler flightStatusRequestCompleteEvent = this.requestCompleted;
            if (flightStatusRequestCompleteEvent != null)
            {
                flightStatusRequestCompleteEvent(value0, value1);
            }
        }

        /// <summary>
        /// The On methods are the entry points of the listener interface. Routing them through the
        /// virtual raise methods lets a subclass intercept or replace dispatch without touching
        /// subscription handling.
        /// </summary>
        public unsafe void OnAirportsByAirportCodeRetrieved(FlightStatusRequest* aRequest, AirportInfoList* aAirportInfos)
        {
            this.raise_AirportsByAirportCodeRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnAirportsByPositionRetrieved(FlightStatusRequest* aRequest, AirportInfoList* aAirportInfos)
        {
            this.raise_AirportsByPositionRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnFlightsByQuickSearchRetrieved(FlightStatusRequest* aRequest, FlightList* aFlights)
        {
            this.raise_FlightsByQuickSearchRetrieved(aRequest, aFlights);
        }

        public unsafe void OnAirlineListRetrieved(FlightStatusRequest* aRequest, AirlineList* aAirlines)
        {
            this.raise_AirlineListRetrieved(aRequest, aAirlines);
        }

        /// <summary>
        /// The success flag is forwarded unchanged, so RequestCompleted handlers must check it
        /// themselves. Nothing here suppresses the event on failure.
        /// </summary>
        public unsafe void OnRequestCompleted(FlightStatusRequest* aRequest, [MarshalAs(UnmanagedType.U1)] bool aSuccess)
        {
            this.raise_RequestCompleted(aRequest, aSuccess);
        }
    }
}
