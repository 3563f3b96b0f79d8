// Stand-in for the native engine's trip planner store (a trip is a list folder of the library with
// a folder per destination, its hub, and a list per day, holding the trip's places as waypoints of
// the library's store; a day of two or more stops is a route through them in their order, straight
// legs as the store's other routes, made again whenever the day's stops change), route stepping,
// flight status service, removable media scan, geocache visits, Loran tables, adventure file
// intake, result geometry and map unlock store (see README). It keeps what the code hands it
// (EngineStandIn_t) and answers from that: no trip, flight, Loran chain or result
// shape exists until the code puts one there; removable media are the drive roots that exist. The
// unlock store accepts no code, so no map is unlocked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using bc;

internal unsafe partial class Module1
{
	// ---- Trips: itineraries by day list id (the waypoint ids in order), destinations by trip folder.

	private static List<T> KeptList<T>(string aName, object aOwner)
	{
		List<T> vList = EngineStandIn_t.Answer<List<T>>(aName, aOwner);
		if (vList == null)
		{
			vList = new List<T>();
			EngineStandIn_t.Keep(aName, aOwner, vList);
		}
		return vList;
	}

	/// <summary>
	/// The trip's folder under the library, named as asked, with the destination's hub; it is the
	/// most recent trip. Answers the folder's id.
	/// </summary>
	internal static int CreateTrip(TripPlannerAddToTripTag_t aArgs)
	{
		ListFolderTag_t vTrip = (ListFolderTag_t)NewTripFolder(-1, GetFeatures().AllData, aArgs.TripName, "Trip");
		AddDestinationToTrip(vTrip.ListFolderId, aArgs);
		KeptList<ListFolderTag_t>("RecentTrips", null).Insert(0, vTrip);
		return vTrip.ListFolderId;
	}

	/// <summary>
	/// A hub named after the destination joins the trip after its others, with a list per day
	/// asked for (by dates, a day per date of the stay), named on from the trip's days before it
	/// ("Day 1", ...); the first day holds the start and the destination.
	/// </summary>
	internal static void AddDestinationToTrip(int aFolderId, TripPlannerAddToTripTag_t aArgs)
	{
		ListFolderTag_t vTrip = GetFeatures().ListFolder(aFolderId);
		string vName = aArgs.Destination != null ? UserItemName(aArgs.Destination) : aArgs.DestinationResult != null ? aArgs.DestinationResult.DisplayName() : null;
		int vDaysBefore = 0;
		vTrip.Children.ForEach(aHub => vDaysBefore += aHub.Children.FindAll(aDay => aDay is ListTag_t).Count);
		ListFolderTag_t vHub = (ListFolderTag_t)NewTripFolder(aFolderId, vTrip, vName, "Hub", vTrip.Children.Count + 1);
		int vDays = aArgs.UseDates ? (aArgs.ReturnDate.Date - aArgs.DepartureDate.Date).Days + 1 : (int)aArgs.NumberOfDays;
		for (int vDay = 1; vDay <= Math.Max(1, vDays); vDay++)
		{
			ListTag_t vList = (ListTag_t)NewTripFolder(vHub.ListFolderId, vHub, "Day " + (vDaysBefore + vDay), null, vDay);
			EngineStandIn_t.Keep("DayActivityProfile", vList.ListId, aArgs.ActivityProfile is int ? (int)aArgs.ActivityProfile : 0);
			if (vDay == 1)
			{
				PutPlace(vList, aArgs.StartingLocation, aArgs.StartingLocationResult);
				PutPlace(vList, aArgs.Destination, aArgs.DestinationResult);
			}
		}
	}

	/// <summary>
	/// A list folder of the trip (aKind "Trip" or "Hub"), or a day list (no kind), under aParent,
	/// registered as the folder list's are, at its place aIndex among its hubs or days.
	/// </summary>
	private static DisplayGroup_t NewTripFolder(int aParentId, DisplayGroup_t aParent, string aName, string aKind, int aIndex = 0)
	{
		FolderDatabaseImpl_t* vDatabase = (FolderDatabaseImpl_t*)EngineStandIn_t.Answer<IntPtr>("FolderDatabaseImpl", null);
		int vId = aKind == null ? CreateFolderList(vDatabase, aParentId, aName) : CreateFolderListFolder(vDatabase, aParentId, aName);
		if (aKind != null)
		{
			EngineStandIn_t.Keep("TripFolderKind", new KeyValuePair<IntPtr, int>((IntPtr)vDatabase, vId), aKind);
		}
		EngineStandIn_t.Keep(aKind == null ? "TripDayIndex" : "TripHubIndex", new KeyValuePair<IntPtr, int>((IntPtr)aParent.FolderDatabase, vId), aIndex);
		DisplayGroup_t vFolder = aKind == null ? (DisplayGroup_t)GetFeatures().List(vId) : GetFeatures().ListFolder(vId);
		vFolder.SetParent(aParent);
		EngineStandIn_t.Keep("TripOfGroup", vFolder, aKind == "Trip" ? vFolder : EngineStandIn_t.Answer<DisplayGroup_t>("TripOfGroup", aParent));
		DisplayGroupManager_t vManager = GetDisplayGroupManager();
		if (!EngineStandIn_t.Answer<bool>("TripDaysNamedOn", vManager))
		{
			EngineStandIn_t.Keep("TripDaysNamedOn", vManager, true);
			vManager.DisplayGroupRemoved += NameTripDaysOn;
			vManager.DisplayGroupRenamed += NameDayRoute;
		}
		GetDisplayGroupManager().AddDisplayGroup(vFolder, true);
		return vFolder;
	}

	/// <summary>
	/// A hub or day gone from a trip that stays: the trip's day lists are named on through its
	/// hubs again ("Day 1", ...), as the itinerary numbers them.
	/// </summary>
	private static void NameTripDaysOn(DisplayGroup_t aGone)
	{
		if (aGone is ListTag_t)
		{
			EraseDayRoute(((ListTag_t)aGone).ListId);
		}
		DisplayGroup_t vTrip = EngineStandIn_t.Answer<DisplayGroup_t>("TripOfGroup", aGone);
		if (vTrip != null && vTrip != aGone && vTrip.Parent != null)
		{
			NameTripDays(vTrip, false);
		}
	}

	/// <summary>
	/// The trip's day lists in order through its hubs, named "Day 1", ... (aFromLast: the last
	/// first, so that each day route takes a name that its day's next one has left).
	/// </summary>
	private static void NameTripDays(DisplayGroup_t aTrip, bool aFromLast)
	{
		List<ListTag_t> vDays = TripDays(aTrip);
		for (int vIndex = 0; vIndex < vDays.Count; vIndex++)
		{
			int vDay = aFromLast ? vDays.Count - 1 - vIndex : vIndex;
			GetDisplayGroupManager().RenameDisplayGroup(vDays[vDay], "Day " + (vDay + 1));
		}
	}

	private static List<ListTag_t> TripDays(DisplayGroup_t aTrip)
	{
		List<ListTag_t> vDays = new List<ListTag_t>();
		foreach (DisplayGroup_t vHub in aTrip.Children.FindAll(aHub => aHub is ListFolderTag_t))
		{
			vDays.AddRange(vHub.Children.FindAll(aDay => aDay is ListTag_t).ConvertAll(aDay => (ListTag_t)aDay));
		}
		return vDays;
	}

	/// <summary>A day named (by the trip or by the user): its route takes its name.</summary>
	private static void NameDayRoute(DisplayGroup_t aGroup)
	{
		using IDisposable vRebuild = PauseUndo();
		IntPtr vRoute = aGroup is ListTag_t ? DayRouteOf((ListTag_t)aGroup) : IntPtr.Zero;
		if (vRoute != IntPtr.Zero && UserItemName((void*)vRoute) != aGroup.Name)
		{
			SaveName(UserItemOf((void*)vRoute), aGroup.Name, (void*)vRoute);
		}
	}

	/// <summary>
	/// An empty day joins the hub at aIndex among its days (past the last, after them), with the
	/// trip's activity profile, and the trip's days are named on again. Answers its list id.
	/// </summary>
	internal static int InsertTripDay(int aHubFolderId, int aIndex)
	{
		ListFolderTag_t vHub = GetFeatures().ListFolder(aHubFolderId);
		DisplayGroup_t vTrip = EngineStandIn_t.Answer<DisplayGroup_t>("TripOfGroup", vHub);
		List<DisplayGroup_t> vDays = vHub.Children.FindAll(aDay => aDay is ListTag_t);
		aIndex = Math.Max(0, Math.Min(aIndex, vDays.Count));
		for (int vDay = 0; vDay < vDays.Count; vDay++)
		{
			EngineStandIn_t.Keep("TripDayIndex", new KeyValuePair<IntPtr, int>((IntPtr)vHub.FolderDatabase, ((ListTag_t)vDays[vDay]).ListId), vDay + (vDay < aIndex ? 1 : 2));
		}
		int vProfile = TripDays(vTrip).ConvertAll(aDay => EngineStandIn_t.Answer<int>("DayActivityProfile", aDay.ListId)).Find(aProfile => aProfile != 0);
		ListTag_t vList = (ListTag_t)NewTripFolder(aHubFolderId, vHub, "Day", null, aIndex + 1);
		EngineStandIn_t.Keep("DayActivityProfile", vList.ListId, vProfile);
		vHub.SortChildren();
		NameTripDays(vTrip, true);
		return vList.ListId;
	}

	/// <summary>
	/// A place of the trip joins the day's list and its itinerary: a waypoint of the library (given,
	/// or found by the search) itself, another place found as a new waypoint at its position.
	/// </summary>
	private static void PutPlace(ListTag_t aDay, gdb.WaypointId_t* aWaypoint, ScoredResult_t aResult)
	{
		fnd.ScoredResult_t* vResult = aResult != null ? aResult.GetFindResult() : null;
		IntPtr vId = aWaypoint != null ? (IntPtr)FindWaypointId(StoreDatabase(GetDataStore()), UserItemName(aWaypoint)) : EngineStandIn_t.Answer<IntPtr>("ResultWaypoint", (IntPtr)vResult);
		if (vId != IntPtr.Zero)
		{
			InsertItem(aDay.DataStore, "Waypoints", vId, UserItemOf((void*)vId).Item);
		}
		else if (vResult != null)
		{
			geo.Position_t vPosition;
			GetResultPosition((fnd.ResultIntf_t*)vResult, &vPosition);
			vId = (IntPtr)InsertWaypoint(aDay.DataStore, aResult.DisplayName(), &vPosition);
		}
		else
		{
			return;
		}
		InsertWaypointInItinerary(aDay.ListId, (gdb.WaypointId_t*)vId, int.MaxValue, StoreDatabase(aDay.DataStore));
	}

	/// <summary>The trip folders kept as recent ("RecentTrips"), latest first, while they are in the library.</summary>
	internal static void GetRecentTrips(List<ListFolderTag_t> aTrips)
	{
		aTrips.AddRange(KeptList<ListFolderTag_t>("RecentTrips", null).FindAll(aTrip => aTrip.Parent != null));
	}

	/// <summary>The waypoints of the day list's itinerary, in order.</summary>
	internal static List<IntPtr> GetItineraryWaypoints(int aDayListId)
	{
		return KeptList<IntPtr>("Itinerary", aDayListId);
	}

	/// <summary>The trip folder of the day whose route the id stands for; none, -1.</summary>
	internal static int GetTripFolderOfRoute(gdb.RouteId_t* aRouteId)
	{
		ListTag_t vDay = GetFeatures().List(DayOfRoute(aRouteId));
		ListFolderTag_t vTrip = vDay != null ? EngineStandIn_t.Answer<DisplayGroup_t>("TripOfGroup", vDay) as ListFolderTag_t : null;
		return vTrip != null ? vTrip.ListFolderId : -1;
	}

	/// <summary>
	/// The day list whose route the id stands for, found by the route's own id in the library
	/// (which a new name keeps), while the day holds that route; none, -1.
	/// </summary>
	private static int DayOfRoute(void* aRouteId)
	{
		IntPtr vRoute = aRouteId != null ? StoreId("Routes", StoreDatabase(GetDataStore()), aRouteId) : IntPtr.Zero;
		object vDay = vRoute != IntPtr.Zero ? EngineStandIn_t.Answer<object>("DayOfRoute", vRoute) : null;
		return vDay is int && DayRouteOf(GetFeatures().List((int)vDay)) == vRoute ? (int)vDay : -1;
	}

	/// <summary>The day's route ("DayRoute") while its list holds it; none, zero.</summary>
	private static IntPtr DayRouteOf(ListTag_t aDay)
	{
		IntPtr vRoute = aDay != null ? EngineStandIn_t.Answer<IntPtr>("DayRoute", aDay.ListId) : IntPtr.Zero;
		return vRoute != IntPtr.Zero && UserTable("Routes", StoreDatabase(aDay.DataStore)).ContainsKey(vRoute) ? vRoute : IntPtr.Zero;
	}

	internal static void InsertWaypointInItinerary(int aDayListId, gdb.WaypointId_t* aWaypoint, int aIndex, gdb.Database_t* aDatabase)
	{
		List<IntPtr> vItinerary = KeptList<IntPtr>("Itinerary", aDayListId);
		vItinerary.Insert(Math.Max(0, Math.Min(aIndex, vItinerary.Count)), (IntPtr)aWaypoint);
		MakeDayRoute(aDayListId);
	}

	internal static void RemoveWaypointFromItinerary(int aDayListId, int aIndex, gdb.Database_t* aDatabase)
	{
		List<IntPtr> vItinerary = KeptList<IntPtr>("Itinerary", aDayListId);
		if (aIndex >= 0 && aIndex < vItinerary.Count)
		{
			IntPtr vStop = vItinerary[aIndex];
			vItinerary.RemoveAt(aIndex);
			// The day's list loses the waypoint too, unless the day stops there again.
			ListTag_t vDay = GetFeatures().List(aDayListId);
			if (vDay != null && !vItinerary.Contains(vStop))
			{
				EraseItem(vDay.DataStore, "Waypoints", vStop);
			}
			MakeDayRoute(aDayListId);
		}
	}

	/// <summary>
	/// The stop at aFromIndex of a day leaves it for the day aToDayListId at aToIndex (the library's
	/// waypoint leaves the day's list and joins that day's); both days' routes are made again.
	/// </summary>
	internal static void TransferWaypointToItinerary(int aFromDayListId, int aFromIndex, int aToDayListId, int aToIndex, gdb.Database_t* aDatabase)
	{
		List<IntPtr> vFrom = GetItineraryWaypoints(aFromDayListId);
		ListTag_t vTo = GetFeatures().List(aToDayListId);
		if (aFromIndex >= 0 && aFromIndex < vFrom.Count && vTo != null)
		{
			IntPtr vStop = vFrom[aFromIndex];
			RemoveWaypointFromItinerary(aFromDayListId, aFromIndex, aDatabase);
			InsertItem(vTo.DataStore, "Waypoints", vStop, UserItemOf((void*)vStop).Item);
			InsertWaypointInItinerary(aToDayListId, (gdb.WaypointId_t*)vStop, aToIndex, aDatabase);
		}
	}

	/// <summary>
	/// The stop at aFromIndex of the day goes to aToIndex of its stops without it (a drop within
	/// the day, Move Up and Move Down); the day's route is made again.
	/// </summary>
	internal static void MoveWaypointInItinerary(int aDayListId, int aFromIndex, int aToIndex, gdb.Database_t* aDatabase)
	{
		List<IntPtr> vItinerary = GetItineraryWaypoints(aDayListId);
		if (aFromIndex >= 0 && aFromIndex < vItinerary.Count && aToIndex >= 0 && aToIndex < vItinerary.Count && aToIndex != aFromIndex)
		{
			IntPtr vStop = vItinerary[aFromIndex];
			vItinerary.RemoveAt(aFromIndex);
			vItinerary.Insert(aToIndex, vStop);
			MakeDayRoute(aDayListId);
		}
	}

	/// <summary>The day's route, if it has one, is erased and the day holds none.</summary>
	private static void EraseDayRoute(int aDayListId)
	{
		using IDisposable vRebuild = PauseUndo();
		IntPtr vOld = EngineStandIn_t.Answer<IntPtr>("DayRoute", aDayListId);
		EngineStandIn_t.Keep("DayRoute", aDayListId, IntPtr.Zero);
		if (vOld != IntPtr.Zero)
		{
			EraseItem(GetDataStore(), "Routes", vOld);
		}
	}

	/// <summary>
	/// The day's route ("DayRoute") made again through its stops in order, named as the day and kept
	/// in its list (and its day kept for its id): the old one is erased, a new one made when the day
	/// has two or more stops, and the library's listeners hear the transaction complete. Where the
	/// old one was the active route (its window open), the new one is selected in its place, so the
	/// active route's listeners hear of it and show its stops.
	/// </summary>
	private static void MakeDayRoute(int aDayListId)
	{
		RecordItinerary(aDayListId);
		using IDisposable vRebuild = PauseUndo();
		SelectionImpl_t* vSelection = GetSelectionImpl();
		IntPtr vOld = EngineStandIn_t.Answer<IntPtr>("DayRoute", aDayListId);
		bool vActive = vSelection != null && vOld != IntPtr.Zero && Selected(vSelection, "Route") == vOld;
		EraseDayRoute(aDayListId);
		List<IntPtr> vStops = GetItineraryWaypoints(aDayListId);
		ListTag_t vDay = GetFeatures().List(aDayListId);
		IntPtr vRoute = IntPtr.Zero;
		if (vStops.Count >= 2 && vDay != null)
		{
			UserItem_t vVias = new UserItem_t { Points = vStops.ConvertAll(aStop => UserItemOf((void*)aStop).Position), PointNames = vStops.ConvertAll(aStop => UserItemName((void*)aStop)) };
			vRoute = InsertLine(vDay.DataStore, "Routes", vDay.Name, vVias.At(0, vStops.Count));
			EngineStandIn_t.Keep("DayOfRoute", vRoute, aDayListId);
		}
		EngineStandIn_t.Keep("DayRoute", aDayListId, vRoute);
		Standard.TableChanges vChanges = new Standard.TableChanges { mFlags = 1 << Array.IndexOf(UserTables, "Routes") };
		foreach (DatabaseEventsImpl_t vEvents in Listeners(GetDataStore()))
		{
			vEvents.OnTransactionComplete(&vChanges);
		}
		if (vActive && vRoute != IntPtr.Zero)
		{
			Select(vSelection, "Route", (void*)vRoute);
		}
	}

	/// <summary>The day's route as the store keeps it; none, null.</summary>
	internal static gdb.RouteId_t* GetTripDayRoute(int aDayListId)
	{
		return (gdb.RouteId_t*)EngineStandIn_t.Answer<IntPtr>("DayRoute", aDayListId);
	}

	/// <summary>
	/// The vias at the indexes of the route go to the clipboard: a trip day's stops, its route's
	/// vias, as the library's waypoints (a paste brings each itself).
	/// </summary>
	internal static void CopySomeVias(int[] aRouteIndexArray, RouteTag_t aRouteTag)
	{
		int vDay = aRouteTag != null ? DayOfRoute(aRouteTag.Id) : -1;
		if (vDay < 0)
		{
			return;
		}
		List<IntPtr> vStops = GetItineraryWaypoints(vDay);
		gdb.Database_t* vVias = ConstructDatabase((gdb.Database_t*)EmptyBlock("CopiedVias", null, SizeOfDatabase()));
		foreach (int vIndex in aRouteIndexArray)
		{
			if (vIndex >= 0 && vIndex < vStops.Count)
			{
				UserTable("Waypoints", vVias)[vStops[vIndex]] = UserItemOf((void*)vStops[vIndex]).Item;
			}
		}
		CountItems(vVias, "Waypoints");
		CopyToClipboard(vVias, null);
	}

	/// <summary>
	/// The clipboard's waypoints join the day's list and its itinerary at aIndex, in order (a
	/// library waypoint itself, another as the copy the paste makes).
	/// </summary>
	internal static void PasteInItinerary(int aDayListId, int aIndex)
	{
		ListTag_t vDay = GetFeatures().List(aDayListId);
		gdb.Database_t* vPasted = ConstructDatabase((gdb.Database_t*)EmptyBlock("PastedVias", null, SizeOfDatabase()));
		if (vDay == null || !PasteFromClipboard(vPasted))
		{
			return;
		}
		foreach (KeyValuePair<IntPtr, IntPtr> vWaypoint in new List<KeyValuePair<IntPtr, IntPtr>>(UserTable("Waypoints", vPasted)))
		{
			InsertItem(vDay.DataStore, "Waypoints", vWaypoint.Key, vWaypoint.Value);
			InsertWaypointInItinerary(aDayListId, (gdb.WaypointId_t*)vWaypoint.Key, aIndex++, null);
		}
	}

	internal static void SetRouteViaActivityProfile(gdb.RouteId_t* aRouteId, int aViaIndex, int aProfileId)
	{
		EngineStandIn_t.Keep("RouteViaActivityProfile", new KeyValuePair<IntPtr, int>((IntPtr)aRouteId, aViaIndex), aProfileId);
	}

	/// <summary>The speed the engine routes an activity's straight legs at (its default for other roads).</summary>
	private const double cDirectSpeedKph = 72.0;

	/// <summary>
	/// The point aStep of aSteps along the route's legs, with the distance to it from the route's
	/// start and, where the route keeps an activity profile (a trip day keeps its trip's), the time
	/// to it at the activity's speed; no nearby city, as no map data is installed.
	/// </summary>
	internal static void GetRoutePositionAtStep(gdb.RouteId_t* aRouteId, int aStep, int aSteps, geo.Position_t* aPosition, out string aTimeAndDistance, out string aNearbyCity)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRouteId);
		List<long> vPoints = vRoute != null ? vRoute.Points : new List<long>();
		double vAlong = aSteps <= 0 ? 0.0 : PathLength(vPoints) * Math.Max(0, Math.Min(aStep, aSteps)) / aSteps;
		*(long*)aPosition = PointAlong(vPoints, vAlong, out int vLeg, out double vShare);
		aTimeAndDistance = FormatDistance(vAlong);
		if (EngineStandIn_t.Answer<int>("DayActivityProfile", DayOfRoute(aRouteId)) != 0)
		{
			aTimeAndDistance = TimeSpan.FromHours(vAlong / 1000.0 / cDirectSpeedKph).ToString("h\\:mm") + "  " + aTimeAndDistance;
		}
		aNearbyCity = string.Empty;
	}

	/// <summary>
	/// The point of the route's legs nearest to aPosition (legs straight in latitude and longitude),
	/// for a search along the route; a route with no points, aPosition itself.
	/// </summary>
	internal static long NearestOnRoute(gdb.RouteId_t* aRouteId, long aPosition)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRouteId);
		List<long> vPoints = vRoute != null ? vRoute.Points : new List<long>();
		long vNearest = vPoints.Count > 0 ? vPoints[0] : aPosition;
		for (int vIndex = 1; vIndex < vPoints.Count; vIndex++)
		{
			double vFromLatitude = (int)vPoints[vIndex - 1], vFromLongitude = (int)(vPoints[vIndex - 1] >> 32);
			double vLatitude = (int)vPoints[vIndex] - vFromLatitude, vLongitude = (int)(vPoints[vIndex] >> 32) - vFromLongitude;
			double vSquare = vLatitude * vLatitude + vLongitude * vLongitude;
			double vShare = vSquare > 0.0 ? Math.Max(0.0, Math.Min(1.0, (((int)aPosition - vFromLatitude) * vLatitude + ((int)(aPosition >> 32) - vFromLongitude) * vLongitude) / vSquare)) : 0.0;
			long vPoint = Between(vPoints[vIndex - 1], vPoints[vIndex], vShare);
			if (PositionDistance((geo.Position_t*)&vPoint, (geo.Position_t*)&aPosition) < PositionDistance((geo.Position_t*)&vNearest, (geo.Position_t*)&aPosition))
			{
				vNearest = vPoint;
			}
		}
		return vNearest;
	}

	/// <summary>The flight status service is not here: the request is kept and none is pending (null).</summary>
	internal static gcs.FlightStatusSyncRequest_t* RequestFlightStatus(string aAirline, string aFlightNumber, ComboBox aDepartures, ComboBox aArrivals)
	{
		EngineStandIn_t.Keep("FlightStatusRequest", null, new object[] { aAirline, aFlightNumber });
		return null;
	}

	// ---- Profiles, playback, driving speeds, map files.

	internal static void GetActivityProfileIds(List<int> aProfileIds)
	{
		aProfileIds.AddRange(ActivityProfiles().Keys);
	}

	internal static double GetAnimatorTotalDistance(AdventureModeAnimator_t* aAnimator)
	{
		return EngineStandIn_t.Answer<double>("AnimatorTotalDistance", (IntPtr)aAnimator);
	}

	internal static IList<double> GetDefaultDrivingSpeeds()
	{
		return KeptList<double>("DefaultDrivingSpeeds", null);
	}

	internal static string GetGpiFileCopyright(string aFile)
	{
		return EngineStandIn_t.Answer<string>("GpiFileCopyright", aFile) ?? string.Empty;
	}

	internal static List<GroundOverlayTag_t> GetGroundOverlays(KmlOverlayTag_t aOverlay)
	{
		return KeptList<GroundOverlayTag_t>("GroundOverlays", aOverlay);
	}

	internal static List<NativeInterop.NamedChainItem> GetLoranChains()
	{
		return KeptList<NativeInterop.NamedChainItem>("LoranChains", null);
	}

	internal static List<NativeInterop.NamedStationItem> GetLoranStations(NativeInterop.LoranChainType_t aChain)
	{
		return KeptList<NativeInterop.NamedStationItem>("LoranStations", aChain);
	}

	// ---- Removable media: a drive root that exists, as a 4-byte block keeping its path.

	internal static gdx.RemovableMedia_t* OpenRemovableMedia(string aRoot)
	{
		if (!Directory.Exists(aRoot))
		{
			return null;
		}
		gdx.RemovableMedia_t* vMedia = (gdx.RemovableMedia_t*)@new(4u);
		*(int*)vMedia = 0;
		EngineStandIn_t.Keep("RemovableMediaRoot", (IntPtr)vMedia, aRoot);
		return vMedia;
	}

	internal static bool HasInvalidDeviceXml(gdx.RemovableMedia_t* aMedia)
	{
		return EngineStandIn_t.Answer<bool>("InvalidDeviceXml", (IntPtr)aMedia);
	}

	internal static bool HasUserDataFolder(gdx.RemovableMedia_t* aMedia)
	{
		return EngineStandIn_t.Answer<bool>("UserDataFolder", (IntPtr)aMedia);
	}

	internal static bool HasMapFiles(gdx.RemovableMedia_t* aMedia)
	{
		return EngineStandIn_t.Answer<bool>("MapFiles", (IntPtr)aMedia);
	}

	// ---- Geocaches: visits by the waypoint's name; tags and data handed over are kept.

	internal static bool IsGeocacheFound(gdb.WaypointId_t* aWaypointId)
	{
		object vVisit = EngineStandIn_t.Answer<object>("GeocacheVisit", ToManagedString((Standard.NativeString*)((byte*)aWaypointId + 28)));
		return vVisit is gdb.GeocacheVisit_t.VisitType_t && (gdb.GeocacheVisit_t.VisitType_t)vVisit == gdb.GeocacheVisit_t.VisitType_t.Found;
	}

	internal static void SetGeocacheVisit(gdb.WaypointId_t* aWaypointId, gdb.GeocacheVisit_t.VisitType_t aVisitType)
	{
		EngineStandIn_t.Keep("GeocacheVisit", ToManagedString((Standard.NativeString*)((byte*)aWaypointId + 28)), aVisitType);
	}

	internal static void LoadGeoCacheTag(GeoCacheTag_t aTag, gdb.WaypointId_t* aWaypointId)
	{
		EngineStandIn_t.Keep("GeoCacheTag", (IntPtr)aWaypointId, aTag);
	}

	internal static void LoadGeoCacheData(GeoCacheTag_t aTag, gdb.GeocacheData_t* aData, App.Core.FlaggedBlock* aTime)
	{
		EngineStandIn_t.Keep("GeoCacheTagData", aTag, new object[] { (IntPtr)aData, (IntPtr)aTime });
	}

	// ---- Adventures: an adventure takes the photos and videos given to it.

	private static readonly string[] sAdventureMediaExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff", ".mp4", ".avi", ".mov", ".wmv", ".mpg", ".mpeg" };

	internal static bool ImportAdventureFile(adv.Adventure_t* aAdventure, string aFile)
	{
		if (Array.IndexOf(sAdventureMediaExtensions, Path.GetExtension(aFile).ToLowerInvariant()) < 0)
		{
			return false;
		}
		KeptList<string>("AdventureFiles", (IntPtr)aAdventure).Add(aFile);
		return true;
	}

	// ---- Find results and routes made from them.

	internal static gdi.DibSection_t* CreatePinMarker()
	{
		return CreateInsertMarker();
	}

	internal static geo.Region_t* GetResultRegion(fnd.ResultIntf_t* aResult)
	{
		return (geo.Region_t*)EngineStandIn_t.Answer<IntPtr>("ResultRegion", (IntPtr)aResult);
	}

	internal static Standard.NativeValue* GetResultTrailSegments(fnd.ResultIntf_t* aResult)
	{
		return (Standard.NativeValue*)EngineStandIn_t.Answer<IntPtr>("ResultTrailSegments", (IntPtr)aResult);
	}

	internal static string GetResultDistanceString(fnd.ResultIntf_t* aResult)
	{
		return EngineStandIn_t.Answer<string>("ResultDistanceString", (IntPtr)aResult) ?? string.Empty;
	}

	/// <summary>The waypoint kept for the result ("WaypointFromFindResult"); none, null.</summary>
	internal static WaypointTag_t CreateWaypointFromFindResult(FindResult_t aResult)
	{
		return EngineStandIn_t.Answer<WaypointTag_t>("WaypointFromFindResult", aResult);
	}

	/// <summary>The turn directions kept for the route ("RouteTurnDirections"); none, an empty list.</summary>
	internal static IList<RouteLineItem_t> GetRouteTurnDirections(gdb.RouteId_t* aRouteId)
	{
		return KeptList<RouteLineItem_t>("RouteTurnDirections", (IntPtr)aRouteId);
	}

	/// <summary>The route asked for is kept for the group (start, end, activity profile); routing is not here.</summary>
	internal static void CreateRouteBetweenWaypoints(gdb.WaypointId_t* aStart, gdb.WaypointId_t* aEnd, int aProfileId, DisplayGroup_t aDest)
	{
		KeptList<object[]>("RoutesAsked", aDest).Add(new object[] { (IntPtr)aStart, (IntPtr)aEnd, aProfileId });
	}

	// ---- Map unlocks: the unlock service is not here; no code is accepted, so none is held.

	internal static List<KeyValuePair<string, string>> GetMapUnlockCodes()
	{
		return new List<KeyValuePair<string, string>>();
	}

	internal static bool AddMapUnlockCode(string aCode, string aComment)
	{
		return false;
	}
}
