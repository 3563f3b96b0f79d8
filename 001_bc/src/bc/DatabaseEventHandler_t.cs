using System.Linq;

namespace bc
{
	// handler delegates

	/// <summary>
	/// A generic database event that has no parameters.
	/// </summary>
	public delegate void DatabaseEventHandler_t();

	/// <summary>
	/// An event occurred regarding a route.
	/// </summary>
	/// <param name="aRouteId">The route id</param>
	public unsafe delegate void DatabaseRouteEventHandler_t(Database.RouteId_t *aRouteId, Database.Route_t *aRoute);

	/// <summary>
	/// An event occurred regarding a track.
	/// </summary>
	/// <param name="aTrackId">The track id</param>
	public unsafe delegate void DatabaseTrackEventHandler_t(Database.TrackId_t *aTrackId, Database.Track_t *aTrack);

	/// <summary>
	/// An event occurred regarding a waypoint.
	/// </summary>
	/// <param name="aWaypointId">The waypoint id</param>
	public unsafe delegate void DatabaseWaypointEventHandler_t(Database.WaypointId_t *aWaypointId, Database.Waypoint_t *aWaypoint);

	/// <summary>
	/// Insert also receives the list of ground overlays; the update and erase forms do not.
	/// </summary>
	public unsafe delegate void DatabaseKmlOverlayDataInsertEventHandler_t(Database.KmlOverlayDataId_t *aOverlayId, Database.KmlOverlayData_t *aOverlay, Standard.KmlOverlayDataList *aGroundOverlays);
	public unsafe delegate void DatabaseKmlOverlayDataUpdateEventHandler_t(Database.KmlOverlayDataId_t *aOverlayId, Database.KmlOverlayData_t *aOverlay);
	public unsafe delegate void DatabaseKmlOverlayDataEraseEventHandler_t(Database.KmlOverlayDataId_t *aOverlayId);

	/// <summary>
	/// Called when a JNX overlay is inserted into the database
	/// </summary>
	/// <param name="aOverlayId">Id of overlay inserted</param>
	/// <param name="aOverlay">Overlay inserted</param>
	public unsafe delegate void DatabaseJnxOverlayDataInsertEventHandler_t(Database.JnxOverlayDataId_t *aOverlayId, Database.JnxOverlayData_t *aOverlay);
	/// <summary>
	/// Called when a JNX overlay is updated from the database
	/// </summary>
	/// <param name="aOverlayId">Id of overlay updated</param>
	/// <param name="aOverlay">Overlay updated</param>
	public unsafe delegate void DatabaseJnxOverlayDataUpdateEventHandler_t(Database.JnxOverlayDataId_t *aOverlayId, Database.JnxOverlayData_t *aOverlay);
	/// <summary>
	/// Called when a JNX overlay is erased from the database
	/// </summary>
	/// <param name="aOverlayId">Id of overlay erased</param>
	public unsafe delegate void DatabaseJnxOverlayDataEraseEventHandler_t(Database.JnxOverlayDataId_t *aOverlayId);

	/// <summary>
	/// An event to notify that transaction is complete
	/// </summary>
	/// <param name="aTableChanges">The tables changed by the transaction</param>
	public unsafe delegate void DatabaseTransactionCompleteEventHandler_t(Standard.TableChanges *aTableChanges);

	/// <summary>
	/// Erase handlers receive only the id, without the record.
	/// </summary>
	public unsafe delegate void DatabaseRouteEraseEventHandler_t(Database.RouteId_t *aRouteId);
	public unsafe delegate void DatabaseTrackEraseEventHandler_t(Database.TrackId_t *aTrackId);
	public unsafe delegate void DatabaseWaypointEraseEventHandler_t(Database.WaypointId_t *aWaypointId);
	/// <summary>
	/// Change-key handlers receive both the old and new key, so anything indexed by the old key can
	/// be moved to the new one.
	/// </summary>
	public unsafe delegate void DatabaseRouteChangeKeyEventHandler_t(Database.RouteId_t *aOldKey, Database.RouteId_t *aNewKey);
	public unsafe delegate void DatabaseTrackChangeKeyEventHandler_t(Database.TrackId_t *aOldKey, Database.TrackId_t *aNewKey);
	public unsafe delegate void DatabaseWaypointChangeKeyEventHandler_t(Database.WaypointId_t *aOldKey, Database.WaypointId_t *aNewKey);
    public unsafe delegate void DatabaseKmlOverlayDataChangeKeyEventHandler_t(Database.KmlOverlayDataId_t *aOldKey, Database.KmlOverlayDataId_t *aNewKey);
	/// <summary>
	/// One call covers waypoints, routes, tracks, Kml overlays, Jnx overlays and ground overlays.
	/// Jnx overlays come as a set, the others as lists.
	/// </summary>
	public unsafe delegate void DatabaseBulkEraseHandler_t(Standard.WaypointList2 *aWpts, Standard.RouteList *aRtes, Standard.TrackList *aTrks, Standard.CustomOverlayList *aKovls, Standard.JnxOverlaysSet *aJovls, Standard.GroundOverlayList *aGovls);
	/// <summary>
	/// Ground overlays have their own erase and update signatures, keyed by KmlGroundOverlayId_t.
	/// </summary>
	public unsafe delegate void DatabaseKmlGroundOverlayEraseEventHandler_t(Database.KmlGroundOverlayId_t *aId);
	public unsafe delegate void DatabaseKmlGroundOverlayUpdateEventHandler_t(Database.KmlGroundOverlayId_t *aId, Database.KmlGroundOverlay_t *aValue);

	/// <summary>
	/// Change-key form for Jnx overlays, matching the Kml overlay one.
	/// </summary>
	public unsafe delegate void DatabaseJnxOverlayDataChangeKeyEventHandler_t(Database.JnxOverlayDataId_t *aOldKey, Database.JnxOverlayDataId_t *aNewKey);
}
