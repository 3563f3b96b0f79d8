/*
 * Declares an unsafe callback that receives the request and the list of flights retrieved for it.
 */
namespace bc
{
	internal unsafe delegate void FlightStatusFlightRetrievedEventHandler(App.Core.FlightStatusRequest *aRequest, Standard.FlightList *aFlights);
}
