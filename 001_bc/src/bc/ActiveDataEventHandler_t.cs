/*
 * Declares one parameterless callback type and an interface that raises change notifications
 * through it for five kinds of active item: route, track, waypoint, KML overlay and JNX overlay.
 * Each kind has a Before...Change, Changed, ChangedKey, Updated and Deleted event, and routes and
 * tracks also have SubSelectionChanged. No argument is passed, so a handler learns only that
 * something happened, not which item changed or how.
 */
namespace bc
{
	#region Public Events
	/// <summary>
	/// Takes no arguments, and every event in the interface below uses this one signature.
	/// </summary>
	internal delegate void ActiveDataEventHandler_t();

	internal interface ActiveDataEvents_t
	{
		event ActiveDataEventHandler_t ActiveDataChanged;

		/// <summary>
		/// The Before event is declared apart from Changed, so a listener can subscribe to the
		/// change and to its announcement separately; the shown code fixes no firing order.
		/// </summary>
		event ActiveDataEventHandler_t BeforeActiveRouteChange;
		event ActiveDataEventHandler_t ActiveRouteChanged;
		event ActiveDataEventHandler_t ActiveRouteChangedKey;
		event ActiveDataEventHandler_t ActiveRouteUpdated;
		event ActiveDataEventHandler_t ActiveRouteDeleted;
		event ActiveDataEventHandler_t ActiveRouteSubSelectionChanged;

		event ActiveDataEventHandler_t BeforeActiveTrackChange;
		event ActiveDataEventHandler_t ActiveTrackChanged;
		event ActiveDataEventHandler_t ActiveTrackChangedKey;
		event ActiveDataEventHandler_t ActiveTrackUpdated;
		event ActiveDataEventHandler_t ActiveTrackDeleted;
		event ActiveDataEventHandler_t ActiveTrackSubSelectionChanged;

		event ActiveDataEventHandler_t BeforeActiveWaypointChange;
		event ActiveDataEventHandler_t ActiveWaypointChanged;
		event ActiveDataEventHandler_t ActiveWaypointChangedKey;
		event ActiveDataEventHandler_t ActiveWaypointUpdated;
		event ActiveDataEventHandler_t ActiveWaypointDeleted;

		/// <summary>
		/// The two overlay groups have no SubSelectionChanged event, unlike routes and tracks.
		/// </summary>
		event ActiveDataEventHandler_t BeforeActiveKmlOverlayDataChange;
		event ActiveDataEventHandler_t ActiveKmlOverlayDataChanged;
		event ActiveDataEventHandler_t ActiveKmlOverlayDataChangedKey;
		event ActiveDataEventHandler_t ActiveKmlOverlayDataUpdated;
		event ActiveDataEventHandler_t ActiveKmlOverlayDataDeleted;

		event ActiveDataEventHandler_t BeforeActiveJnxOverlayDataChange;
		event ActiveDataEventHandler_t ActiveJnxOverlayDataChanged;
		event ActiveDataEventHandler_t ActiveJnxOverlayDataChangedKey;
		event ActiveDataEventHandler_t ActiveJnxOverlayDataUpdated;
		event ActiveDataEventHandler_t ActiveJnxOverlayDataDeleted;
	}
	#endregion
}
