/*
 * Declares an unsafe callback that receives the request and the list of airlines retrieved for it.
 */
namespace bc
{
	internal unsafe delegate void FlightStatusAirlineRetrievedEventHandler(App.Core.FlightStatusRequest *aRequest, Standard.AirlineList *aAirlines);
}
