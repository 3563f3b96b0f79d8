/*
 * Turns flight status listener callbacks into .NET events. Each of the five On methods passes its
 * request pointer and payload unchanged to a protected raise method. That raise method invokes the
 * matching multicast delegate when at least one handler is attached. Subscribing and unsubscribing
 * are synchronized on the instance, and raising takes no lock, so handlers run on whatever thread
 * calls the On method.
 */
using System;
using std;
using glo;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace q
{
    class FlightStatusListenerEventsImpl_t : bc.FlightStatusListenerEventsIntf_t
    {
        /// <summary>
        /// There is one backing delegate per event, and each one is null while no handler is
        /// attached.
        /// </summary>
        private bc.FlightStatusAirportRetrievedEventHandler mAirportsByAirportCodeRetrieved;
        private bc.FlightStatusAirportRetrievedEventHandler mAirportsByPositionRetrieved;
        private bc.FlightStatusFlightRetrievedEventHandler mFlightsByQuickSearchRetrieved;
        private bc.FlightStatusAirlineRetrievedEventHandler mAirlineListRetrieved;
        private bc.FlightStatusRequestCompleteEventHandler mRequestCompleted;

        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved
        {
            // Synchronized on an instance member locks this object, so concurrent add and remove
            // calls cannot lose an update to the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine with a null field returns value alone, and adding the same
                // handler twice makes it run twice.
                mAirportsByAirportCodeRetrieved = (bc.FlightStatusAirportRetrievedEventHandler)Delegate.Combine(mAirportsByAirportCodeRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removes the last matching occurrence of the handler. Removing a handler that is
                // not attached leaves the field unchanged, and removing the only handler sets the
                // field back to null.
                mAirportsByAirportCodeRetrieved = (bc.FlightStatusAirportRetrievedEventHandler)Delegate.Remove(mAirportsByAirportCodeRetrieved, value);
            }
        }

        protected virtual unsafe void raise_AirportsByAirportCodeRetrieved(glo.brh* value0, std.cee* value1)
        {
            bc.FlightStatusAirportRetrievedEventHandler handler = null;

            // Copying to a local first means a concurrent remove that sets the field to null
            // cannot cause a call on null between the check and the invoke.
            handler = mAirportsByAirportCodeRetrieved;
            if (handler != null)
            {
                // Handlers run in subscription order. If one throws, the later handlers do not
                // run, and the exception reaches the caller of the On method.
                handler(value0, value1);
            }
        }

        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAirportsByPositionRetrieved = (bc.FlightStatusAirportRetrievedEventHandler)Delegate.Combine(mAirportsByPositionRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAirportsByPositionRetrieved = (bc.FlightStatusAirportRetrievedEventHandler)Delegate.Remove(mAirportsByPositionRetrieved, value);
            }
        }

        /// <summary>
        /// Same pattern as raise_AirportsByAirportCodeRetrieved, for the position-based airport
        /// results.
        /// </summary>
        protected virtual unsafe void raise_AirportsByPositionRetrieved(glo.brh* value0, std.cee* value1)
        {
            bc.FlightStatusAirportRetrievedEventHandler handler = null;

            handler = mAirportsByPositionRetrieved;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public virtual event bc.FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mFlightsByQuickSearchRetrieved = (bc.FlightStatusFlightRetrievedEventHandler)Delegate.Combine(mFlightsByQuickSearchRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mFlightsByQuickSearchRetrieved = (bc.FlightStatusFlightRetrievedEventHandler)Delegate.Remove(mFlightsByQuickSearchRetrieved, value);
            }
        }

        /// <summary>
        /// Flight results carry std.cef, a different payload type from the std.cee used by the
        /// airport events.
        /// </summary>
        protected virtual unsafe void raise_FlightsByQuickSearchRetrieved(glo.brh* value0, std.cef* value1)
        {
            bc.FlightStatusFlightRetrievedEventHandler handler = null;

            handler = mFlightsByQuickSearchRetrieved;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public virtual event bc.FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAirlineListRetrieved = (bc.FlightStatusAirlineRetrievedEventHandler)Delegate.Combine(mAirlineListRetrieved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAirlineListRetrieved = (bc.FlightStatusAirlineRetrievedEventHandler)Delegate.Remove(mAirlineListRetrieved, value);
            }
        }

        /// <summary>
        /// Airline results carry std.ceg; otherwise this follows the same copy, check and invoke
        /// pattern.
        /// </summary>
        protected virtual unsafe void raise_AirlineListRetrieved(glo.brh* value0, std.ceg* value1)
        {
            bc.FlightStatusAirlineRetrievedEventHandler handler = null;

            handler = mAirlineListRetrieved;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public virtual event bc.FlightStatusRequestCompleteEventHandler RequestCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mRequestCompleted = (bc.FlightStatusRequestCompleteEventHandler)Delegate.Combine(mRequestCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mRequestCompleted = (bc.FlightStatusRequestCompleteEventHandler)Delegate.Remove(mRequestCompleted, value);
            }
        }

        /// <summary>
        /// The bool is passed through unchanged from OnRequestCompleted as the request's success
        /// flag.
        /// </summary>
        protected virtual unsafe void raise_RequestCompleted(glo.brh* value0, bool value1)
        {
            bc.FlightStatusRequestCompleteEventHandler handler = null;

            handler = mRequestCompleted;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// The On methods only forward to the raise methods. Because those are protected virtual, a
        /// subclass can override them to change or suppress how events are delivered.
        /// </summary>
        public unsafe void OnAirportsByAirportCodeRetrieved(glo.brh* aRequest, std.cee* aAirportInfos)
        {
            // The pointers are passed on without copying, so handlers see the same native objects
            // that the caller passed in.
            this.raise_AirportsByAirportCodeRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnAirportsByPositionRetrieved(glo.brh* aRequest, std.cee* aAirportInfos)
        {
            this.raise_AirportsByPositionRetrieved(aRequest, aAirportInfos);
        }

        public unsafe void OnFlightsByQuickSearchRetrieved(glo.brh* aRequest, std.cef* aFlights)
        {
            this.raise_FlightsByQuickSearchRetrieved(aRequest, aFlights);
        }

        public unsafe void OnAirlineListRetrieved(glo.brh* aRequest, std.ceg* aAirlines)
        {
            this.raise_AirlineListRetrieved(aRequest, aAirlines);
        }

        public unsafe void OnRequestCompleted(glo.brh* aRequest, bool aSuccess)
        {
            this.raise_RequestCompleted(aRequest, aSuccess);
        }

    }

}
