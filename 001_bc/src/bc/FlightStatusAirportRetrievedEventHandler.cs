/*
 * Declares an unsafe callback that receives the request and the list of airport infos retrieved
 * for it.
 */
namespace bc
{
	internal unsafe delegate void FlightStatusAirportRetrievedEventHandler(App.Core.FlightStatusRequest *aRequest, Standard.AirportInfoList *aAirportInfos);
}
