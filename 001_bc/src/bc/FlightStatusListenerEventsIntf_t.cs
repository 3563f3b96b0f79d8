/*
 * Declares the five notifications a flight-status listener raises. AirportsByAirportCodeRetrieved
 * and AirportsByPositionRetrieved share one handler type, so a single method can serve both
 * lookups. RequestCompleted reports the request and a success flag.
 */
using bc;

namespace bc
{
    unsafe interface FlightStatusListenerEventsIntf_t
    {
        event FlightStatusAirportRetrievedEventHandler AirportsByAirportCodeRetrieved;
        event FlightStatusAirportRetrievedEventHandler AirportsByPositionRetrieved;
        event FlightStatusFlightRetrievedEventHandler  FlightsByQuickSearchRetrieved;
        event FlightStatusAirlineRetrievedEventHandler AirlineListRetrieved;
        event FlightStatusRequestCompleteEventHandler  RequestCompleted;
    }
}
