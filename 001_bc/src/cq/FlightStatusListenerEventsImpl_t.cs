/*
 * Turns native flight status callbacks into .NET events. Each On* method calls the matching
 * raise_* method, which invokes its event with the same pointers. Airport results by code and by
 * position share one handler type; flights, airlines and completion each have their own.
 */
using System.Runtime.InteropServices;

namespace cq {
    internal class FlightStatusListenerEventsImpl_t : bc.FlightStatusListenerEventsIntf_t {
        /// <summary>
        /// Events are virtual, so a subclass can replace how handlers are added or removed.
        /// </summary>
        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved;
        /// <summary>
        /// The null-conditional call means nothing happens, and nothing throws, when there are no
        /// subscribers.
        /// </summary>
        protected unsafe virtual void raise_AirportsByAirportCodeRetrieved( glo.bid* value0, std.bpk* value1 ) {
            AirportsByAirportCodeRetrieved?.Invoke(value0, value1);
        }

        public virtual event bc.FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved;
        protected unsafe virtual void raise_AirportsByPositionRetrieved( glo.bid* value0, std.bpk* value1 ) {
            AirportsByPositionRetrieved?.Invoke(value0, value1);
        }

        public virtual event bc.FlightStatusFlightRetrievedEventHandler FlightsByQuickSearchRetrieved;
        protected unsafe virtual void raise_FlightsByQuickSearchRetrieved( glo.bid* value0, std.bpl* value1 ) {
            FlightsByQuickSearchRetrieved?.Invoke(value0, value1);
        }

        public virtual event bc.FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved;
        protected unsafe virtual void raise_AirlineListRetrieved( glo.bid* value0, std.bpm* value1 ) {
            AirlineListRetrieved?.Invoke(value0, value1);
        }

        public virtual event bc.FlightStatusRequestCompleteEventHandler RequestCompleted;
        /// <summary>
        /// value1 is marshalled as a one-byte bool, the same as aSuccess on OnRequestCompleted.
        /// </summary>
        protected unsafe virtual void raise_RequestCompleted( glo.bid* value0, [MarshalAs( UnmanagedType.U1 )] bool value1 ) {
            RequestCompleted?.Invoke(value0, value1);
        }

        // Functions
        public unsafe void OnAirportsByAirportCodeRetrieved( glo.bid* aRequest, std.bpk* aAirportInfos ) {
            raise_AirportsByAirportCodeRetrieved( aRequest, aAirportInfos );
            return;
        }

        public unsafe void OnAirportsByPositionRetrieved( glo.bid* aRequest, std.bpk* aAirportInfos ) {
            raise_AirportsByPositionRetrieved( aRequest, aAirportInfos );
            return;
        }

        public unsafe void OnFlightsByQuickSearchRetrieved( glo.bid* aRequest, std.bpl* aFlights ) {
            raise_FlightsByQuickSearchRetrieved( aRequest, aFlights );
            return;
        }

        public unsafe void OnAirlineListRetrieved( glo.bid* aRequest, std.bpm* aAirlines ) {
            raise_AirlineListRetrieved( aRequest, aAirlines );
            return;
        }

        /// <summary>
        /// Completion is its own event, separate from the data events, and reports success or
        /// failure for aRequest.
        /// </summary>
        public unsafe void OnRequestCompleted( glo.bid* aRequest, [MarshalAs( UnmanagedType.U1 )] bool aSuccess ) {
            raise_RequestCompleted( aRequest, aSuccess );
            return;
        }
    }
}
