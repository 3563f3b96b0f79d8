namespace bc
{
	/// <summary>
	/// Routes, tracks, waypoints, Kml overlays and Jnx overlays each expose change-key, cleared,
	/// erase, insert and update events.
	/// </summary>
	public interface DatabaseEvents_t
	{
		event DatabaseRouteChangeKeyEventHandler_t RouteChangeKey;

        /// <summary>
        /// Cleared events carry no ids, so handlers cannot tell which items went and must drop all
        /// of that kind.
        /// </summary>
        event DatabaseEventHandler_t RoutesCleared;

        /// <summary>
        /// Wires up an event that fires when routes are deleted
        /// </summary>
        event DatabaseRouteEraseEventHandler_t RouteErase;

        /// <summary>
        /// Wires up an event that fires when a route is inserted.
        /// </summary>
        event DatabaseRouteEventHandler_t RouteInsert;

        /// <summary>
        /// Wires up an event that fires when a route is updated.
        /// </summary>
        event DatabaseRouteEventHandler_t RouteUpdate;

		event DatabaseTrackChangeKeyEventHandler_t TrackChangeKey;

        event DatabaseEventHandler_t TracksCleared;

        /// <summary>
        /// Wires up an event that fires when tracks are deleted
        /// </summary>
        event DatabaseTrackEraseEventHandler_t TrackErase;

        /// <summary>
        /// Wires up an event that fires when a track is inserted.
        /// </summary>
        event DatabaseTrackEventHandler_t TrackInsert;

		/// <summary>
		/// Wires up an event that fires when an track is updated.
		/// </summary>
		event DatabaseTrackEventHandler_t TrackUpdate;

		event DatabaseWaypointChangeKeyEventHandler_t WaypointChangeKey;

        event DatabaseEventHandler_t WaypointsCleared;

        /// <summary>
        /// Wires up an event that fires when waypoints are deleted
        /// </summary>
        event DatabaseWaypointEraseEventHandler_t WaypointErase;

        /// <summary>
        /// Wires up an event that fires when a waypoint is inserted.
        /// </summary>
        event DatabaseWaypointEventHandler_t WaypointInsert;

		/// <summary>
		/// Wires up an event that fires when an waypoint is updated.
		/// </summary>
		event DatabaseWaypointEventHandler_t WaypointUpdate;

		event DatabaseKmlOverlayDataChangeKeyEventHandler_t KmlOverlayDataChangeKey;

        event DatabaseEventHandler_t KmlOverlayDatasCleared;

        /// <summary>
        /// Wires up an event that fires when overlays are deleted
        /// </summary>
        event DatabaseKmlOverlayDataEraseEventHandler_t KmlOverlayDataErase;

        /// <summary>
        /// Wires up an event that fires when a overlay is inserted.
        /// </summary>
        event DatabaseKmlOverlayDataInsertEventHandler_t KmlOverlayDataInsert;

        /// <summary>
        /// Wires up an event that fires when an overlay is updated.
        /// </summary>
        event DatabaseKmlOverlayDataUpdateEventHandler_t KmlOverlayDataUpdate;

		event DatabaseJnxOverlayDataChangeKeyEventHandler_t JnxOverlayDataChangeKey;

		event DatabaseEventHandler_t JnxOverlayDatasCleared;

		/// <summary>
		/// Wires up an event that fires when overlays are deleted
		/// </summary>
		event DatabaseJnxOverlayDataEraseEventHandler_t JnxOverlayDataErase;

		/// <summary>
		/// Wires up an event that fires when an overlay is inserted.
		/// </summary>
		event DatabaseJnxOverlayDataInsertEventHandler_t JnxOverlayDataInsert;

		/// <summary>
		/// Wires up an event that fires when an overlay is updated.
		/// </summary>
		event DatabaseJnxOverlayDataUpdateEventHandler_t JnxOverlayDataUpdate;

		/// <summary>
		/// Ground overlays expose only cleared, erase and update events.
		/// </summary>
		event DatabaseEventHandler_t KmlGroundOverlaysCleared;
		event DatabaseKmlGroundOverlayEraseEventHandler_t KmlGroundOverlayErase;
		event DatabaseKmlGroundOverlayUpdateEventHandler_t KmlGroundOverlayUpdate;

		/// <summary>
		/// A single bulk event can report erasures across all six collections at once.
		/// </summary>
		event DatabaseBulkEraseHandler_t BulkErase;

		/// <summary>
		/// StartTransaction carries nothing; TransactionComplete reports the changed tables.
		/// </summary>
		event DatabaseEventHandler_t StartTransaction;

        event DatabaseTransactionCompleteEventHandler_t TransactionComplete;

        /// <summary>
        /// Event invalidating lists like the data page.
        /// </summary>
        event DatabaseEventHandler_t ListDataInvalidated;
	}
}
