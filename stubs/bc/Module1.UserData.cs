// Stand-in for the native engine's user-data store: the waypoints, routes and tracks of the library,
// its lists and the devices, the selection of them and the clipboard. How other code uses it:
// - Every data store (DataStore_t*: the library's GetDataStore(), a list's ListTag_t.DataStore, a
//   device's own) has one database, StoreDatabase(aStore). A database, a scratch database and a
//   selection index keep their items as EngineStandIn_t tables "Waypoints", "Routes" and "Tracks"
//   (item id -> item, both native blocks; the item's name, its key, is the native string 28 bytes
//   into the id). Items put into a list are in the library too (a device's list: in the device);
//   the same blocks stand in both.
// - Insert: InsertWaypoint(aStore, aName, aPosition), InsertRoute(aStore, aName, aPoints) and
//   InsertTrack(aStore, aName, aPoints) make a new item (aName made unique, "001" style when it
//   is null); InsertItem(aStore, aTable, aId, aItem) puts an existing item in. Import, paste and
//   devices hand a whole database to MergeDatabase(aStore, aData). Each insert raises the insert
//   notice to the store's observers (DisplayGroup_t.DatabaseEvents) and, when the selected group
//   shows that store, to the selection's DatabaseEvents (FolderDataListCache_t, the tags).
// - Enumerate: ForEachWaypoint/ForEachRoute/ForEachTrack(StoreDatabase(aStore), ...), Find*Id(aData,
//   aName), FindWaypoint/FindRoute/FindTrack(aData, aId), UserItemOf(aId) for an item's fields.
// - Remove: EraseItem(aStore, aTable, aId) takes it out with the erase notice; an item erased from
//   the library leaves every list.
// - Fields: Save*Tag keeps the tag's fields for the item (a new name re-keys it with the change-key
//   notice) and raises the update notice; Load*Tag gives them back. A route's and a track's points
//   are positions (latitude, longitude in semicircles, as geo.Position_t); their bounding box
//   follows from them. A polyline is 12 bytes with its points' first and last pointers at 4 and 8.
using System;
using System.Collections.Generic;
using System.Linq;
using bc;

/// <summary>An item's fields as the store keeps them for the tags to load.</summary>
internal sealed class UserItem_t
{
	internal string Table;
	internal IntPtr Id;
	internal IntPtr Item;
	internal long Position;
	/// <summary>A waypoint's elevation in metres, NaN where unknown.</summary>
	internal double Altitude = double.NaN;
	/// <summary>A waypoint's depth and proximity (metres) and temperature (°C), NaN where unknown.</summary>
	internal double Depth = double.NaN, Proximity = double.NaN, Temperature = double.NaN;
	internal List<long> Points = new List<long>();
	/// <summary>A track's point times (UTC; default, ticks 0, where unknown), one a point; none where no point has one.</summary>
	internal List<DateTime> Times = new List<DateTime>();
	/// <summary>A track's points (their positions) that begin a segment after the first.</summary>
	internal HashSet<long> SegmentStarts = new HashSet<long>();
	/// <summary>A route's points (their positions) made shaping points, which are no stops of their own.</summary>
	internal HashSet<long> ShapingPoints = new HashSet<long>();
	/// <summary>A route's or track's point elevations (metres, null where none) and names, one a point.</summary>
	internal List<double?> Elevations = new List<double?>();
	internal List<string> PointNames = new List<string>();
	internal gdb.Symbol_t Symbol;
	internal DisplayModeTag_t DisplayMode;
	internal string Notes = string.Empty;
	internal gdb.Color_t Color;
	/// <summary>A route's activity profile (0: none, Custom).</summary>
	internal int ProfileId;
	/// <summary>A waypoint's, route's or track's links (addresses or file paths).</summary>
	internal List<string> Links = new List<string>();
	/// <summary>A waypoint's address and phone.</summary>
	internal string Street = string.Empty, City = string.Empty, State = string.Empty, Zip = string.Empty, Country = string.Empty, Phone = string.Empty;

	/// <summary>This item's points at the indexes, for TakePoints.</summary>
	internal List<(UserItem_t Item, int Index)> At(IEnumerable<int> aIndexes)
	{
		return aIndexes.Select(aIndex => (this, aIndex)).ToList();
	}

	internal List<(UserItem_t Item, int Index)> At(int aFirst, int aCount)
	{
		return At(Enumerable.Range(aFirst, aCount));
	}

	/// <summary>
	/// Every edit of a line's points: they become the points listed (each an item, this one too,
	/// and a point's index), in that order, and the lists kept one a point follow them: each time,
	/// elevation and name where its item keeps them (else unknown: a default time, null; none kept
	/// where no point has one); a route's shaping points are those that were shaping points of their item.
	/// </summary>
	internal void TakePoints(List<(UserItem_t Item, int Index)> aPoints)
	{
		List<long> vPoints = aPoints.ConvertAll(aPoint => aPoint.Item.Points[aPoint.Index]);
		HashSet<long> vShaping = new HashSet<long>(aPoints.Where(aPoint => aPoint.Item.ShapingPoints.Contains(aPoint.Item.Points[aPoint.Index])).Select(aPoint => aPoint.Item.Points[aPoint.Index]));
		List<DateTime> vTimes = aPoints.ConvertAll(aPoint => aPoint.Item.Times.Count == aPoint.Item.Points.Count ? aPoint.Item.Times[aPoint.Index] : default(DateTime));
		List<double?> vElevations = aPoints.ConvertAll(aPoint => aPoint.Item.Elevations.Count == aPoint.Item.Points.Count ? aPoint.Item.Elevations[aPoint.Index] : null);
		List<string> vNames = aPoints.ConvertAll(aPoint => aPoint.Item.PointNames.Count == aPoint.Item.Points.Count ? aPoint.Item.PointNames[aPoint.Index] : null);
		Points = vPoints;
		Times = vTimes.Any(aTime => aTime.Ticks != 0) ? vTimes : new List<DateTime>();
		Elevations = vElevations.Any(aElevation => aElevation != null) ? vElevations : new List<double?>();
		PointNames = vNames.Any(aName => aName != null) ? vNames : new List<string>();
		ShapingPoints = vShaping;
	}

	/// <summary>Points through the waypoints, in order, each named as its waypoint and at its elevation, for TakePoints.</summary>
	internal static unsafe UserItem_t Through(IEnumerable<UserItem_t> aWaypoints)
	{
		UserItem_t vPoints = new UserItem_t();
		foreach (UserItem_t vWaypoint in aWaypoints)
		{
			vPoints.Points.Add(vWaypoint.Position);
			vPoints.PointNames.Add(Module1.UserItemName((void*)vWaypoint.Id));
			vPoints.Elevations.Add(double.IsNaN(vWaypoint.Altitude) ? (double?)null : vWaypoint.Altitude);
		}
		return vPoints;
	}
}

internal unsafe partial class Module1
{
	private static readonly string[] UserTables = { "Waypoints", "Routes", "Tracks" };

	/// <summary>The items of the table in the database, index or clipboard (made empty on first use).</summary>
	internal static Dictionary<IntPtr, IntPtr> UserTable(string aTable, void* aContainer)
	{
		Dictionary<IntPtr, IntPtr> vItems = EngineStandIn_t.Answer<Dictionary<IntPtr, IntPtr>>(aTable, (IntPtr)aContainer);
		if (vItems == null)
		{
			vItems = new Dictionary<IntPtr, IntPtr>();
			EngineStandIn_t.Keep(aTable, (IntPtr)aContainer, vItems);
		}
		return vItems;
	}

	internal static UserItem_t UserItemOf(void* aId)
	{
		return EngineStandIn_t.Answer<UserItem_t>("UserItem", (IntPtr)aId);
	}

	/// <summary>
	/// Ids are values: a copy (a tag's own) stands for the item whose key it holds. The item's
	/// own id in the container's table, found by pointer or by key; none, zero.
	/// </summary>
	internal static IntPtr StoreId(string aTable, void* aContainer, void* aId)
	{
		Dictionary<IntPtr, IntPtr> vItems = UserTable(aTable, aContainer);
		return aId == null || vItems.ContainsKey((IntPtr)aId) ? (IntPtr)aId : FindItemId(aContainer, aTable, UserItemName(aId));
	}

	/// <summary>The item an id stands for: its own, or the one of that key shown, or in the library.</summary>
	private static UserItem_t ResolveUserItem(string aTable, void* aId)
	{
		UserItem_t vItem = UserItemOf(aId);
		if (vItem == null)
		{
			IntPtr vId = StoreId(aTable, GetSelection().DisplayDatabase(), aId);
			vItem = UserItemOf((void*)(vId != IntPtr.Zero ? vId : StoreId(aTable, StoreDatabase(GetDataStore()), aId)));
		}
		return vItem;
	}

	/// <summary>The status bar's text for the active route or track: its name and length; none, empty.</summary>
	internal static string ActiveStatusText(string aTable, void* aId)
	{
		UserItem_t vItem = aId == null ? null : ResolveUserItem(aTable, aId);
		return vItem == null ? string.Empty : UserItemName(aId) + "  " + FormatDistance(PathLength(vItem.Points));
	}

	/// <summary>A copy of the id in new memory, with its own copy of the key.</summary>
	private static void* CloneUserId(void* aId, uint aSize)
	{
		if (aId == null)
		{
			return null;
		}
		void* vCopy = memmove(@new(aSize), aId, aSize);
		SetIdName(vCopy, UserItemName(aId));
		return vCopy;
	}

	internal static gdb.WaypointId_t* CloneWaypointId(gdb.WaypointId_t* aId) { return (gdb.WaypointId_t*)CloneUserId(aId, (uint)sizeof(gdb.WaypointId_t)); }
	internal static gdb.RouteId_t* CloneRouteId(gdb.RouteId_t* aId) { return (gdb.RouteId_t*)CloneUserId(aId, (uint)sizeof(gdb.RouteId_t)); }
	internal static gdb.TrackId_t* CloneTrackId(gdb.TrackId_t* aId) { return (gdb.TrackId_t*)CloneUserId(aId, (uint)sizeof(gdb.TrackId_t)); }

	internal static string UserItemName(void* aId)
	{
		return ToManagedString((Standard.NativeString*)((byte*)aId + 28));
	}

	/// <summary>The library's own store, made on first use.</summary>
	internal static bc.DataStore_t* GetDataStore()
	{
		return (bc.DataStore_t*)EmptyBlock("DataStore", null, 4u);
	}

	/// <summary>The store that a folder database's root list shows: its device's, or the library's.</summary>
	internal static bc.DataStore_t* FolderDatabaseStore(bc.FolderDatabaseImpl_t* aDatabase)
	{
		object[] vMade = EngineStandIn_t.Answer<object[]>("ConstructFolderDatabase", (IntPtr)aDatabase);
		bc.DataDevice_t vDevice = vMade == null ? null : vMade[1] as bc.DataDevice_t;
		return vDevice == null ? GetDataStore() : vDevice.DataStore;
	}

	/// <summary>A new store for a list of the folder database: what is put into it is in the database's own store too.</summary>
	internal static bc.DataStore_t* CreateListDataStore(bc.FolderDatabaseImpl_t* aDatabase)
	{
		bc.DataStore_t* vStore = (bc.DataStore_t*)@new(4u);
		*(int*)vStore = 0;
		ForgetStore(vStore);
		ListStores()[(IntPtr)vStore] = (IntPtr)FolderDatabaseStore(aDatabase);
		return vStore;
	}

	/// <summary>
	/// The heap hands out freed blocks again: what was kept for an earlier store in the block (a gone
	/// device's database and its observers, which asked the gone device for a send, a gone list's
	/// library store) goes.
	/// </summary>
	private static void ForgetStore(bc.DataStore_t* aStore)
	{
		EngineStandIn_t.Keep("StoreDatabase", (IntPtr)aStore, null);
		EngineStandIn_t.Keep("StoreObservers", (IntPtr)aStore, null);
		ListStores().Remove((IntPtr)aStore);
	}

	/// <summary>The lists' stores, each with the store that holds its items too.</summary>
	private static Dictionary<IntPtr, IntPtr> ListStores()
	{
		Dictionary<IntPtr, IntPtr> vStores = EngineStandIn_t.Answer<Dictionary<IntPtr, IntPtr>>("ListStores", null);
		if (vStores == null)
		{
			vStores = new Dictionary<IntPtr, IntPtr>();
			EngineStandIn_t.Keep("ListStores", null, vStores);
		}
		return vStores;
	}

	internal static gdb.Database_t* StoreDatabase(bc.DataStore_t* aStore)
	{
		return (gdb.Database_t*)EmptyBlock("StoreDatabase", (IntPtr)(aStore == null ? GetDataStore() : aStore), SizeOfDatabase());
	}

	/// <summary>The database's item count for the table, where the code reads it (Database_t's tables).</summary>
	private static void CountItems(gdb.Database_t* aData, string aTable)
	{
		uint vCount = (uint)UserTable(aTable, aData).Count;
		if (aTable == "Waypoints") aData->Wpts.Table.mNodeCount = vCount;
		else if (aTable == "Routes") aData->Rtes.Table.mNodeCount = vCount;
		else if (aTable == "Tracks") aData->Trks.Table.mNodeCount = vCount;
	}

	internal static gdb.Database_t* ConstructDatabase(gdb.Database_t* aDatabase)
	{
		memset(aDatabase, 0, (int)SizeOfDatabase());
		foreach (string vTable in UserTables)
		{
			EngineStandIn_t.Keep(vTable, (IntPtr)aDatabase, null);
		}
		return aDatabase;
	}

	internal static void DestroyDatabase(gdb.Database_t* aDatabase)
	{
		ConstructDatabase(aDatabase);
	}

	// ---- Notices.

	/// <summary>The store's observers (DisplayGroup_t.DatabaseEvents) and, when the selected group shows the store's database, the selection's.</summary>
	private static List<DatabaseEventsImpl_t> Listeners(bc.DataStore_t* aStore)
	{
		List<DatabaseEventsImpl_t> vListeners = new List<DatabaseEventsImpl_t>(EngineStandIn_t.Answer<List<DatabaseEventsImpl_t>>("StoreObservers", (IntPtr)aStore) ?? new List<DatabaseEventsImpl_t>());
		if (GetSelection().DisplayDatabase() == StoreDatabase(aStore))
		{
			vListeners.Add((DatabaseEventsImpl_t)GetSelection().DatabaseEvents());
		}
		return vListeners;
	}

	internal static DatabaseEventsObserver_t* ConstructDatabaseEventsObserver(DatabaseEventsObserver_t* aObserver, DatabaseEventsImpl_t aEvents, bc.DataStore_t* aStore)
	{
		List<DatabaseEventsImpl_t> vObservers = EngineStandIn_t.Answer<List<DatabaseEventsImpl_t>>("StoreObservers", (IntPtr)aStore) ?? new List<DatabaseEventsImpl_t>();
		vObservers.Add(aEvents);
		EngineStandIn_t.Keep("StoreObservers", (IntPtr)aStore, vObservers);
		return aObserver;
	}

	private static void NotifyInsert(bc.DataStore_t* aStore, string aTable, IntPtr aId, IntPtr aItem)
	{
		foreach (DatabaseEventsImpl_t vEvents in Listeners(aStore))
		{
			if (aTable == "Waypoints") vEvents.OnWaypointInsert((gdb.WaypointId_t*)aId, (gdb.Waypoint_t*)aItem);
			else if (aTable == "Routes") vEvents.OnRouteInsert((gdb.RouteId_t*)aId, (gdb.Route_t*)aItem);
			else if (aTable == "Tracks") vEvents.OnTrackInsert((gdb.TrackId_t*)aId, (gdb.Track_t*)aItem);
		}
	}

	private static void NotifyErase(bc.DataStore_t* aStore, string aTable, IntPtr aId)
	{
		foreach (DatabaseEventsImpl_t vEvents in Listeners(aStore))
		{
			if (aTable == "Waypoints") vEvents.OnWaypointErase((gdb.WaypointId_t*)aId);
			else if (aTable == "Routes") vEvents.OnRouteErase((gdb.RouteId_t*)aId);
			else if (aTable == "Tracks") vEvents.OnTrackErase((gdb.TrackId_t*)aId);
		}
	}

	private static void NotifyUpdate(bc.DataStore_t* aStore, string aTable, IntPtr aId, IntPtr aItem)
	{
		foreach (DatabaseEventsImpl_t vEvents in Listeners(aStore))
		{
			if (aTable == "Waypoints") vEvents.OnWaypointUpdate((gdb.WaypointId_t*)aId, (gdb.Waypoint_t*)aItem);
			else if (aTable == "Routes") vEvents.OnRouteUpdate((gdb.RouteId_t*)aId, (gdb.Route_t*)aItem);
			else if (aTable == "Tracks") vEvents.OnTrackUpdate((gdb.TrackId_t*)aId, (gdb.Track_t*)aItem);
		}
	}

	private static void NotifyChangeKey(bc.DataStore_t* aStore, string aTable, IntPtr aOldId, IntPtr aNewId)
	{
		foreach (DatabaseEventsImpl_t vEvents in Listeners(aStore))
		{
			if (aTable == "Waypoints") vEvents.OnWaypointChangeKey((gdb.WaypointId_t*)aOldId, (gdb.WaypointId_t*)aNewId);
			else if (aTable == "Routes") vEvents.OnRouteChangeKey((gdb.RouteId_t*)aOldId, (gdb.RouteId_t*)aNewId);
			else if (aTable == "Tracks") vEvents.OnTrackChangeKey((gdb.TrackId_t*)aOldId, (gdb.TrackId_t*)aNewId);
		}
	}

	/// <summary>Every store whose database holds the item: the library, the lists and the devices.</summary>
	private static List<IntPtr> StoresHolding(string aTable, IntPtr aId)
	{
		List<IntPtr> vStores = new List<IntPtr>();
		List<IntPtr> vCandidates = new List<IntPtr>(ListStores().Keys);
		vCandidates.Add((IntPtr)GetDataStore());
		vCandidates.AddRange(EngineStandIn_t.Answer<List<IntPtr>>("OtherStores", null) ?? new List<IntPtr>());
		foreach (IntPtr vStore in vCandidates)
		{
			if (!vStores.Contains(vStore) && UserTable(aTable, StoreDatabase((bc.DataStore_t*)vStore)).ContainsKey(aId))
			{
				vStores.Add(vStore);
			}
		}
		return vStores;
	}

	// The selection's notices of erased, re-keyed and cleared items (Module1.SelectionEvents's forwarders).
	private static DatabaseEventsImpl_t SelectionDatabaseEvents(SelectionImpl_t* aImpl) { return GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((byte*)aImpl + 124)); }
	internal static void NotifyWaypointErase(SelectionImpl_t* aImpl, gdb.WaypointId_t* aKey) { SelectionDatabaseEvents(aImpl).OnWaypointErase(aKey); }
	internal static void NotifyRouteErase(SelectionImpl_t* aImpl, gdb.RouteId_t* aKey) { SelectionDatabaseEvents(aImpl).OnRouteErase(aKey); }
	internal static void NotifyTrackErase(SelectionImpl_t* aImpl, gdb.TrackId_t* aKey) { SelectionDatabaseEvents(aImpl).OnTrackErase(aKey); }
	internal static void NotifyWaypointKeyReplace(SelectionImpl_t* aImpl, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey) { SelectionDatabaseEvents(aImpl).OnWaypointChangeKey(aOldKey, aNewKey); }
	internal static void NotifyRouteKeyReplace(SelectionImpl_t* aImpl, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey) { SelectionDatabaseEvents(aImpl).OnRouteChangeKey(aOldKey, aNewKey); }
	internal static void NotifyTrackKeyReplace(SelectionImpl_t* aImpl, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey) { SelectionDatabaseEvents(aImpl).OnTrackChangeKey(aOldKey, aNewKey); }
	internal static void NotifyWaypointReset(SelectionImpl_t* aImpl) { SelectionDatabaseEvents(aImpl).OnWaypointsCleared(); }
	internal static void NotifyRouteReset(SelectionImpl_t* aImpl) { SelectionDatabaseEvents(aImpl).OnRoutesCleared(); }
	internal static void NotifyTrackReset(SelectionImpl_t* aImpl) { SelectionDatabaseEvents(aImpl).OnTracksCleared(); }

	// ---- Inserting, renaming and erasing.

	/// <summary>aName, or aName and a number, so that no item of the table in the library or the store holds it.</summary>
	private static string UniqueName(bc.DataStore_t* aStore, string aTable, string aName)
	{
		Func<string, bool> vTaken = aCandidate => FindItemId(StoreDatabase(GetDataStore()), aTable, aCandidate) != IntPtr.Zero || FindItemId(StoreDatabase(aStore), aTable, aCandidate) != IntPtr.Zero;
		if (aName == null)
		{
			int vNumber = 1;
			while (vTaken(vNumber.ToString("000")))
			{
				vNumber++;
			}
			return vNumber.ToString("000");
		}
		string vName = aName;
		for (int vNumber = 1; vTaken(vName); vNumber++)
		{
			vName = aName + " " + vNumber;
		}
		return vName;
	}

	private static IntPtr FindItemId(void* aData, string aTable, string aName)
	{
		foreach (IntPtr vId in UserTable(aTable, aData).Keys)
		{
			if (UserItemName((void*)vId) == aName)
			{
				return vId;
			}
		}
		return IntPtr.Zero;
	}

	/// <summary>A new item of the table under aName: its id (the name at 28) and its item block, with its fields.</summary>
	private static UserItem_t NewUserItem(string aTable, string aName)
	{
		uint vIdSize = aTable == "Waypoints" ? (uint)sizeof(gdb.WaypointId_t) : aTable == "Routes" ? (uint)sizeof(gdb.RouteId_t) : (uint)sizeof(gdb.TrackId_t);
		uint vItemSize = aTable == "Waypoints" ? (uint)sizeof(gdb.Waypoint_t) : aTable == "Routes" ? (uint)sizeof(gdb.Route_t) : (uint)sizeof(gdb.Track_t);
		UserItem_t vItem = new UserItem_t { Table = aTable, Id = (IntPtr)memset(@new(vIdSize), 0, (int)vIdSize), Item = (IntPtr)memset(@new(vItemSize), 0, (int)vItemSize) };
		SetIdName((void*)vItem.Id, aName);
		EngineStandIn_t.Keep("UserItem", vItem.Id, vItem);
		KeepWaypointDates(vItem, true);
		return vItem;
	}

	/// <summary>
	/// A waypoint's dates (UTC, by its id), outside its fields so that they take no part in its undo
	/// state: made now (aMade), and changed now; the tags show them as local times.
	/// </summary>
	private static void KeepWaypointDates(UserItem_t aItem, bool aMade)
	{
		if (aItem.Table == "Waypoints")
		{
			DateTime vNow = DateTime.UtcNow;
			if (aMade)
			{
				EngineStandIn_t.Keep("WaypointCreated", aItem.Id, vNow);
			}
			EngineStandIn_t.Keep("WaypointModified", aItem.Id, vNow);
		}
	}

	private static string DateText(DateTime aTime)
	{
		return aTime.Ticks == 0 ? string.Empty : aTime.ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture);
	}

	internal static void SetIdName(void* aId, string aName)
	{
		Standard.NativeString* vName = ClearString((Standard.NativeString*)((byte*)aId + 28));
		fixed (char* vChars = aName)
		{
			AssignCharacters(vName, vChars, (uint)aName.Length);
		}
	}

	/// <summary>The point counts where the code reads them, and a track's bounds (at 152, known: 233 set); its duration is worked out again.</summary>
	private static void CountPoints(UserItem_t aItem)
	{
		if (aItem.Table == "Routes") ((gdb.Route_t*)aItem.Item)->Waypoints.Size = (uint)aItem.Points.Count;
		else if (aItem.Table == "Tracks")
		{
			((gdb.Track_t*)aItem.Item)->Waypoints.Size = (uint)aItem.Points.Count;
			((gdb.Track_t*)aItem.Item)->DurationSet = false;
			BoundPoints(aItem.Points, (geo.Box_t*)((byte*)aItem.Item + 152));
			*((byte*)aItem.Item + 233) = 1;
		}
	}

	/// <summary>The box around the points (empty, flag 1, when there are none): north and west at 4 and 8, south and east at 12 and 16.</summary>
	private static void BoundPoints(List<long> aPoints, geo.Box_t* aBox)
	{
		InitializeBox(aBox);
		foreach (long vPoint in aPoints)
		{
			int vLatitude = (int)vPoint, vLongitude = (int)(vPoint >> 32);
			int* vSides = (int*)((byte*)aBox + 4);
			bool vFirst = *(byte*)aBox == 1;
			vSides[0] = vFirst ? vLatitude : Math.Max(vSides[0], vLatitude);
			vSides[1] = vFirst ? vLongitude : Math.Min(vSides[1], vLongitude);
			vSides[2] = vFirst ? vLatitude : Math.Min(vSides[2], vLatitude);
			vSides[3] = vFirst ? vLongitude : Math.Max(vSides[3], vLongitude);
			*(byte*)aBox = 0;
		}
	}

	/// <summary>Puts the item into the store's database (and a list's item into the library) with the insert notices.</summary>
	internal static void InsertItem(bc.DataStore_t* aStore, string aTable, IntPtr aId, IntPtr aItem)
	{
		List<IntPtr> vStores = new List<IntPtr> { (IntPtr)aStore };
		if (ListStores().ContainsKey((IntPtr)aStore))
		{
			vStores.Add(ListStores()[(IntPtr)aStore]);
		}
		else if (aStore != GetDataStore())
		{
			List<IntPtr> vOthers = EngineStandIn_t.Answer<List<IntPtr>>("OtherStores", null) ?? new List<IntPtr>();
			if (!vOthers.Contains((IntPtr)aStore))
			{
				vOthers.Add((IntPtr)aStore);
			}
			EngineStandIn_t.Keep("OtherStores", null, vOthers);
		}
		foreach (IntPtr vStore in vStores)
		{
			gdb.Database_t* vData = StoreDatabase((bc.DataStore_t*)vStore);
			if (!UserTable(aTable, vData).ContainsKey(aId))
			{
				UserTable(aTable, vData)[aId] = aItem;
				CountItems(vData, aTable);
				RecordInsert(vStore, aTable, aId, aItem);
				NotifyInsert((bc.DataStore_t*)vStore, aTable, aId, aItem);
			}
		}
	}

	/// <summary>Takes the item out of the store with the erase notice; out of the library, it leaves every store.</summary>
	internal static void EraseItem(bc.DataStore_t* aStore, string aTable, IntPtr aId)
	{
		if (aStore == GetDataStore())
		{
			NotifyActive(aTable, aId, "Deleted");
			ForgetTag(aTable, aId);
		}
		List<IntPtr> vStores = aStore == GetDataStore() ? StoresHolding(aTable, aId) : new List<IntPtr> { (IntPtr)aStore };
		foreach (IntPtr vStore in vStores)
		{
			gdb.Database_t* vData = StoreDatabase((bc.DataStore_t*)vStore);
			IntPtr vItem;
			if (UserTable(aTable, vData).TryGetValue(aId, out vItem) && UserTable(aTable, vData).Remove(aId))
			{
				CountItems(vData, aTable);
				RecordErase(vStore, aTable, aId, vItem);
				NotifyErase((bc.DataStore_t*)vStore, aTable, aId);
			}
		}
		Unselect(aId);
	}

	internal static gdb.WaypointId_t* InsertWaypoint(bc.DataStore_t* aStore, string aName, geo.Position_t* aPosition)
	{
		UserItem_t vItem = NewUserItem("Waypoints", UniqueName(aStore, "Waypoints", aName));
		vItem.Position = *(long*)aPosition;
		InsertItem(aStore, "Waypoints", vItem.Id, vItem.Item);
		return (gdb.WaypointId_t*)vItem.Id;
	}

	internal static gdb.RouteId_t* InsertRoute(bc.DataStore_t* aStore, string aName, IList<long> aPoints)
	{
		return (gdb.RouteId_t*)InsertLine(aStore, "Routes", aName ?? "Route", aPoints);
	}

	internal static gdb.TrackId_t* InsertTrack(bc.DataStore_t* aStore, string aName, IList<long> aPoints)
	{
		return (gdb.TrackId_t*)InsertLine(aStore, "Tracks", aName ?? "Track", aPoints);
	}

	private static IntPtr InsertLine(bc.DataStore_t* aStore, string aTable, string aName, IList<long> aPoints, IList<DateTime> aTimes = null)
	{
		UserItem_t vSource = new UserItem_t { Points = new List<long>(aPoints), Times = new List<DateTime>(aTimes ?? new DateTime[0]) };
		return InsertLine(aStore, aTable, aName, vSource.At(0, aPoints.Count));
	}

	/// <summary>A new route or track of the points listed (see UserItem_t.TakePoints) in the store.</summary>
	private static IntPtr InsertLine(bc.DataStore_t* aStore, string aTable, string aName, List<(UserItem_t Item, int Index)> aPoints)
	{
		UserItem_t vItem = NewUserItem(aTable, UniqueName(aStore, aTable, aName));
		vItem.TakePoints(aPoints);
		CountPoints(vItem);
		InsertItem(aStore, aTable, vItem.Id, vItem.Item);
		return vItem.Id;
	}

	/// <summary>A copy of the item under a new id (its fields copied), not yet in any store.</summary>
	private static UserItem_t CopyUserItem(string aTable, IntPtr aId, string aName)
	{
		UserItem_t vSource = UserItemOf((void*)aId);
		UserItem_t vCopy = NewUserItem(aTable, aName);
		if (vSource != null)
		{
			vCopy.Position = vSource.Position;
			vCopy.Altitude = vSource.Altitude;
			vCopy.Depth = vSource.Depth;
			vCopy.Proximity = vSource.Proximity;
			vCopy.Temperature = vSource.Temperature;
			vCopy.Points.AddRange(vSource.Points);
			vCopy.Times.AddRange(vSource.Times);
			vCopy.SegmentStarts.UnionWith(vSource.SegmentStarts);
			vCopy.ShapingPoints.UnionWith(vSource.ShapingPoints);
			vCopy.Elevations.AddRange(vSource.Elevations);
			vCopy.PointNames.AddRange(vSource.PointNames);
			vCopy.Symbol = vSource.Symbol;
			vCopy.DisplayMode = vSource.DisplayMode;
			vCopy.Notes = vSource.Notes;
			vCopy.Color = vSource.Color;
			vCopy.ProfileId = vSource.ProfileId;
			vCopy.Links.AddRange(vSource.Links);
			vCopy.Street = vSource.Street;
			vCopy.City = vSource.City;
			vCopy.State = vSource.State;
			vCopy.Zip = vSource.Zip;
			vCopy.Country = vSource.Country;
			vCopy.Phone = vSource.Phone;
		}
		CountPoints(vCopy);
		return vCopy;
	}

	/// <summary>
	/// The database's items go into the store (import, paste, a device's data, data dropped on a
	/// list): an item of the library is put in as it is, an item the store already holds or one
	/// from elsewhere goes in as a copy under a name no item of the library holds.
	/// </summary>
	internal static void MergeDatabase(bc.DataStore_t* aStore, gdb.Database_t* aData)
	{
		foreach (string vTable in UserTables)
		{
			foreach (KeyValuePair<IntPtr, IntPtr> vItem in new List<KeyValuePair<IntPtr, IntPtr>>(UserTable(vTable, aData)))
			{
				bool vInLibrary = UserTable(vTable, StoreDatabase(GetDataStore())).ContainsKey(vItem.Key);
				if (vInLibrary && !UserTable(vTable, StoreDatabase(aStore)).ContainsKey(vItem.Key) && aStore != GetDataStore())
				{
					InsertItem(aStore, vTable, vItem.Key, vItem.Value);
				}
				else
				{
					UserItem_t vCopy = CopyUserItem(vTable, vItem.Key, UniqueName(aStore, vTable, UserItemName((void*)vItem.Key)));
					InsertItem(aStore, vTable, vCopy.Id, vCopy.Item);
				}
			}
		}
	}

	internal static void MergeDataStore(bc.DataStore_t* aStore, bc.DataStore_t* aSource)
	{
		MergeDatabase(aStore, StoreDatabase(aSource));
	}

	// ---- The named colours of routes and tracks: a plain palette (0 is no colour; magenta, which
	// is drawn transparent, stands for a transparent line). Each: its name, its value, its RGB
	// (red in the low byte).

	private static readonly string[] sColorNames = { "Transparent", "Black", "Dark Red", "Dark Green", "Dark Yellow", "Dark Blue", "Dark Magenta", "Dark Cyan", "Light Gray", "Dark Gray", "Red", "Green", "Yellow", "Blue", "Cyan", "White" };
	private static readonly uint[] sColorValues = { 0xFF00FF, 0x000000, 0x000080, 0x008000, 0x008080, 0x800000, 0x800080, 0x808000, 0xC0C0C0, 0x808080, 0x0000FF, 0x00FF00, 0x00FFFF, 0xFF0000, 0xFFFF00, 0xFFFFFF };

	internal static List<Tuple<string, gdb.Color_t, uint>> GetNamedColors()
	{
		List<Tuple<string, gdb.Color_t, uint>> vColors = new List<Tuple<string, gdb.Color_t, uint>>();
		for (int vIndex = 0; vIndex < sColorNames.Length; vIndex++)
		{
			vColors.Add(Tuple.Create(sColorNames[vIndex], gdb.Color_t.kColor_Magenta + vIndex, sColorValues[vIndex]));
		}
		return vColors;
	}

	// ---- The tags' fields.

	/// <summary>
	/// A new name re-keys the item: its id and the tag's (aTagId) take the name, the tag kept
	/// under the old key goes under the new one, and the stores holding it hear of the change of key.
	/// </summary>
	private static void SaveName(UserItem_t aItem, string aName, void* aTagId)
	{
		string vOldName = UserItemName((void*)aItem.Id);
		if (aName == null || aName == vOldName)
		{
			return;
		}
		List<IntPtr> vStores = StoresHolding(aItem.Table, aItem.Id);
		UserItem_t vOld = NewUserItem(aItem.Table, vOldName);
		EngineStandIn_t.Keep("UserItem", vOld.Id, null);
		SetIdName((void*)aItem.Id, vStores.Count == 0 ? aName : UniqueName((bc.DataStore_t*)vStores[0], aItem.Table, aName));
		SetIdName(aTagId, UserItemName((void*)aItem.Id));
		ForgetTag(aItem.Table, vOld.Id, aItem.Id);
		foreach (IntPtr vStore in vStores)
		{
			NotifyChangeKey((bc.DataStore_t*)vStore, aItem.Table, vOld.Id, aItem.Id);
		}
		RecordRename(aItem, vOldName);
		NotifyActive(aItem.Table, aItem.Id, "ChangedKey");
	}

	/// <summary>The tag kept under the item's key lets it go (it left), or goes under aNewId's key (it took another).</summary>
	private static void ForgetTag(string aTable, IntPtr aId, IntPtr aNewId = default(IntPtr))
	{
		if (aTable == "Waypoints") WaypointTag_t.HandleWaypointErase((gdb.WaypointId_t*)aId, (gdb.WaypointId_t*)aNewId);
		else if (aTable == "Routes") RouteTag_t.HandleRouteErase((gdb.RouteId_t*)aId, (gdb.RouteId_t*)aNewId);
		else if (aTable == "Tracks") TrackTag_t.HandleTrackErase((gdb.TrackId_t*)aId, (gdb.TrackId_t*)aNewId);
	}

	/// <summary>The tags made for the item reload first, then the stores holding it hear of the update, then the active item's listeners; last, the stores' listeners hear that the transaction is complete (its table's change bit: waypoints 0, routes 1, tracks 2).</summary>
	private static void Updated(UserItem_t aItem)
	{
		RecordUpdate(aItem);
		KeepWaypointDates(aItem, false);
		if (aItem.Table == "Waypoints") WaypointTag_t.HandleWaypointUpdate((gdb.WaypointId_t*)aItem.Id, (gdb.Waypoint_t*)aItem.Item);
		else if (aItem.Table == "Routes") RouteTag_t.HandleRouteUpdate((gdb.RouteId_t*)aItem.Id, (gdb.Route_t*)aItem.Item);
		else if (aItem.Table == "Tracks") TrackTag_t.HandleTrackUpdate((gdb.TrackId_t*)aItem.Id, (gdb.Track_t*)aItem.Item);
		List<DatabaseEventsImpl_t> vListeners = new List<DatabaseEventsImpl_t>();
		foreach (IntPtr vStore in StoresHolding(aItem.Table, aItem.Id))
		{
			NotifyUpdate((bc.DataStore_t*)vStore, aItem.Table, aItem.Id, aItem.Item);
			vListeners.AddRange(Listeners((bc.DataStore_t*)vStore).FindAll(aListener => !vListeners.Contains(aListener)));
		}
		NotifyActive(aItem.Table, aItem.Id, "Updated");
		Standard.TableChanges vChanges = new Standard.TableChanges { mFlags = 1 << Array.IndexOf(UserTables, aItem.Table) };
		foreach (DatabaseEventsImpl_t vEvents in vListeners)
		{
			vEvents.OnTransactionComplete(&vChanges);
		}
	}

	internal static void LoadWaypointTag(WaypointTag_t aTag, gdb.WaypointId_t* aId, gdb.Waypoint_t* aWaypoint)
	{
		UserItem_t vItem = ResolveUserItem("Waypoints", aId);
		if (vItem != null)
		{
			long vPosition = vItem.Position;
			aTag.Position = new PositionTag_t((geo.Position_t*)&vPosition);
			aTag.Altitude = vItem.Altitude;
			aTag.Depth = vItem.Depth;
			aTag.Proximity = vItem.Proximity;
			aTag.Temperature = vItem.Temperature;
			aTag.Symbol = vItem.Symbol;
			aTag.Description = vItem.Notes;
			aTag.Links = new List<string>(vItem.Links);
			aTag.Street = vItem.Street;
			aTag.City = vItem.City;
			aTag.State = vItem.State;
			aTag.Zip = vItem.Zip;
			aTag.Country = vItem.Country;
			aTag.Phone = vItem.Phone;
			aTag.DisplayMode = vItem.DisplayMode ?? DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName);
			aTag.DateCreated = DateText(EngineStandIn_t.Answer<DateTime>("WaypointCreated", vItem.Id));
			aTag.DateModified = DateText(EngineStandIn_t.Answer<DateTime>("WaypointModified", vItem.Id));
		}
	}

	internal static void SaveWaypointTag(WaypointTag_t aTag, gdb.WaypointId_t* aId)
	{
		UserItem_t vItem = ResolveUserItem("Waypoints", aId);
		if (vItem != null)
		{
			if (aTag.Position != null)
			{
				vItem.Position = *(long*)aTag.Position.NativePosition;
			}
			vItem.Altitude = aTag.Altitude;
			vItem.Depth = aTag.Depth;
			vItem.Proximity = aTag.Proximity;
			vItem.Temperature = aTag.Temperature;
			vItem.Symbol = aTag.Symbol;
			vItem.Notes = aTag.Description;
			vItem.Links = new List<string>(aTag.Links);
			vItem.Street = aTag.Street;
			vItem.City = aTag.City;
			vItem.State = aTag.State;
			vItem.Zip = aTag.Zip;
			vItem.Country = aTag.Country;
			vItem.Phone = aTag.Phone;
			// The mode LoadWaypointTag shows for none stays none until another is chosen.
			vItem.DisplayMode = vItem.DisplayMode == null && aTag.DisplayMode == DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName) ? null : aTag.DisplayMode;
			SaveName(vItem, aTag.Name, aId);
			Updated(vItem);
		}
	}

	internal static void LoadRouteTag(RouteTag_t aTag, gdb.RouteId_t* aId, gdb.Route_t* aRoute)
	{
		UserItem_t vItem = ResolveUserItem("Routes", aId);
		if (vItem != null)
		{
			aTag.Color = vItem.Color;
			aTag.Notes = vItem.Notes;
			aTag.Links = new List<string>(vItem.Links);
			aTag.ProfileId = vItem.ProfileId;
			aTag.ViaCount = vItem.Points.Count;
			aTag.Length = PathLength(vItem.Points);
			aTag.Heading = FormatCourse(RouteCourse(aId));
			BoundPoints(vItem.Points, aTag.BoundingBox);
		}
	}

	/// <summary>The point the share of the way from aFrom to aTo (straight in latitude and longitude).</summary>
	private static long Between(long aFrom, long aTo, double aShare)
	{
		int vLatitude = (int)Math.Round((int)aFrom + ((long)(int)aTo - (int)aFrom) * aShare);
		int vLongitude = (int)Math.Round((int)(aFrom >> 32) + ((long)(int)(aTo >> 32) - (int)(aFrom >> 32)) * aShare);
		return (uint)vLatitude | ((long)vLongitude << 32);
	}

	/// <summary>
	/// The point aDistance metres along the path: aLeg is the index of the end of the leg it lies on
	/// (the last leg past the end), aShare the part of that leg behind it; a path of one point, that point.
	/// </summary>
	private static long PointAlong(List<long> aPoints, double aDistance, out int aLeg, out double aShare)
	{
		aLeg = 1;
		aShare = 0.0;
		if (aPoints.Count < 2)
		{
			return aPoints.Count > 0 ? aPoints[0] : 0;
		}
		for (double vLeft = aDistance; aLeg < aPoints.Count; aLeg++)
		{
			long vFrom = aPoints[aLeg - 1], vTo = aPoints[aLeg];
			double vLeg = PositionDistance((geo.Position_t*)&vFrom, (geo.Position_t*)&vTo);
			if (vLeft <= vLeg || aLeg == aPoints.Count - 1)
			{
				aShare = vLeg > 0.0 ? Math.Max(0.0, Math.Min(1.0, vLeft / vLeg)) : 0.0;
				break;
			}
			vLeft -= vLeg;
		}
		return Between(aPoints[aLeg - 1], aPoints[aLeg], aShare);
	}

	/// <summary>The length of the path through the points, leg by leg.</summary>
	private static double PathLength(List<long> aPoints)
	{
		double vLength = 0.0;
		for (int vIndex = 1; vIndex < aPoints.Count; vIndex++)
		{
			long vFrom = aPoints[vIndex - 1], vTo = aPoints[vIndex];
			vLength += PositionDistance((geo.Position_t*)&vFrom, (geo.Position_t*)&vTo);
		}
		return vLength;
	}

	/// <summary>
	/// The area in square metres that the path encloses, closed from its last point back to its first,
	/// on the sphere that PositionDistance measures.
	/// </summary>
	private static double PathArea(List<long> aPoints)
	{
		double vSum = 0.0;
		for (int vIndex = 0; vIndex < aPoints.Count; vIndex++)
		{
			long vFrom = aPoints[vIndex], vTo = aPoints[(vIndex + 1) % aPoints.Count];
			double vFromLatitude = DisplayView_t.LatitudeOf((geo.Position_t*)&vFrom) * Math.PI / 180.0, vToLatitude = DisplayView_t.LatitudeOf((geo.Position_t*)&vTo) * Math.PI / 180.0;
			vSum += (DisplayView_t.LongitudeOf((geo.Position_t*)&vTo) - DisplayView_t.LongitudeOf((geo.Position_t*)&vFrom)) * Math.PI / 180.0 * (2.0 + Math.Sin(vFromLatitude) + Math.Sin(vToLatitude));
		}
		return Math.Abs(vSum) * 6371008.8 * 6371008.8 / 2.0;
	}

	internal static void SaveRouteTag(RouteTag_t aTag, gdb.RouteId_t* aId)
	{
		UserItem_t vItem = ResolveUserItem("Routes", aId);
		if (vItem != null)
		{
			vItem.Color = aTag.Color;
			vItem.Notes = aTag.Notes;
			vItem.Links = new List<string>(aTag.Links);
			vItem.ProfileId = aTag.ProfileId;
			SaveName(vItem, aTag.Name, aId);
			Updated(vItem);
		}
	}

	internal static void LoadTrackTag(TrackTag_t aTag, gdb.TrackId_t* aId, gdb.Track_t* aTrack)
	{
		UserItem_t vItem = ResolveUserItem("Tracks", aId);
		if (vItem != null)
		{
			aTag.Color = vItem.Color;
			aTag.Notes = vItem.Notes;
			aTag.Links = new List<string>(vItem.Links);
			aTag.Points = vItem.Points.Count;
			double vLength = PathLength(vItem.Points);
			aTag.Length = vLength;
			aTag.Area = PathArea(vItem.Points);
			List<DateTime> vTimes = vItem.Times.FindAll(aTime => aTime.Ticks != 0);
			aTag.ElapsedTime = vTimes.Count > 1 ? vTimes[vTimes.Count - 1] - vTimes[0] : TimeSpan.Zero;
			aTag.AvgSpeed = aTag.ElapsedTime.TotalSeconds > 0 ? vLength / aTag.ElapsedTime.TotalSeconds : 0.0;
			BoundPoints(vItem.Points, aTag.BoundingBox);
		}
	}

	internal static void SaveTrackTag(TrackTag_t aTag, gdb.TrackId_t* aId)
	{
		UserItem_t vItem = ResolveUserItem("Tracks", aId);
		if (vItem != null)
		{
			vItem.Color = aTag.Color;
			vItem.Notes = aTag.Notes;
			vItem.Links = new List<string>(aTag.Links);
			SaveName(vItem, aTag.Name, aId);
			Updated(vItem);
		}
	}

	// ---- Points taken from other items (rows dropped on a route or a track): each point with its name, elevation and time.

	/// <summary>
	/// The points of the items keyed (in the selected group's store, else the library's), in the
	/// order given, for TakePoints: a waypoint's position with its name and elevation, a route's or
	/// a track's points with their names, elevations and times.
	/// </summary>
	internal static List<(UserItem_t Item, int Index)> PointsOfData(IEnumerable<UserDataKey_t> aData)
	{
		List<(UserItem_t Item, int Index)> vPoints = new List<(UserItem_t Item, int Index)>();
		foreach (UserDataKey_t vKey in aData)
		{
			string vTable = vKey.Type == UserDataKey_t.Type_t.eRoute ? "Routes" : vKey.Type == UserDataKey_t.Type_t.eTrack ? "Tracks" : "Waypoints";
			UserItem_t vItem = KeyedItem(vTable, vKey.Name);
			if (vItem != null && vTable == "Waypoints")
			{
				vPoints.AddRange(UserItem_t.Through(new[] { vItem }).At(0, 1));
			}
			else if (vItem != null)
			{
				vPoints.AddRange(vItem.At(0, vItem.Points.Count));
			}
		}
		return vPoints;
	}

	/// <summary>The item of the table named so: in the selected group's store, else the library's; none, null.</summary>
	internal static UserItem_t KeyedItem(string aTable, string aName)
	{
		IntPtr vId = FindItemId(GetSelection().DisplayDatabase(), aTable, aName);
		return UserItemOf((void*)(vId != IntPtr.Zero ? vId : FindItemId(StoreDatabase(GetDataStore()), aTable, aName)));
	}

	/// <summary>The points (see TakePoints) go into the route or track at the index (kept within its points); the stores holding it hear of the update.</summary>
	internal static void InsertLinePoints(UserItem_t aLine, int aIndex, List<(UserItem_t Item, int Index)> aPoints)
	{
		if (aLine != null && aPoints.Count > 0)
		{
			aIndex = Math.Max(0, Math.Min(aIndex, aLine.Points.Count));
			aLine.TakePoints(aLine.At(0, aIndex).Concat(aPoints).Concat(aLine.At(aIndex, aLine.Points.Count - aIndex)).ToList());
			CountPoints(aLine);
			Updated(aLine);
		}
	}

	internal static gdb.WaypointId_t* FindWaypointId(gdb.Database_t* aDatabase, string aKey) { return (gdb.WaypointId_t*)FindItemId(aDatabase, "Waypoints", aKey); }
	internal static gdb.RouteId_t* FindRouteId(gdb.Database_t* aDatabase, string aKey) { return (gdb.RouteId_t*)FindItemId(aDatabase, "Routes", aKey); }
	internal static gdb.TrackId_t* FindTrackId(gdb.Database_t* aDatabase, string aKey) { return (gdb.TrackId_t*)FindItemId(aDatabase, "Tracks", aKey); }

	// ---- A track's points as the track points list reads them: a point is a block with its
	// position at 0, its time (UTC ticks, 0 when unknown) at 8 and its elevation (metres, NaN when
	// unknown) at 16, refreshed from the track's item in the store that holds it (the selected
	// group's, a unit's too, or the library's).

	/// <summary>Whether the track's points have times (the time, leg time and leg speed columns).</summary>
	internal static bool TrackHasTimes(gdb.Track_t* aTrackData)
	{
		UserItem_t vTrack = LineOf("Tracks", aTrackData);
		return vTrack != null && vTrack.Points.Count > 0 && vTrack.Times.Count == vTrack.Points.Count;
	}

	internal static gdb.Trackpoint_t* GetTrackpoint(gdb.Track_t* aTrack, uint aIndex)
	{
		UserItem_t vTrack = LineOf("Tracks", aTrack);
		if (vTrack == null || aIndex >= vTrack.Points.Count)
		{
			return null;
		}
		long* vPoint = (long*)EmptyBlock("Trackpoint", new KeyValuePair<IntPtr, uint>((IntPtr)aTrack, aIndex), 24u);
		vPoint[0] = vTrack.Points[(int)aIndex];
		vPoint[1] = vTrack.Times.Count == vTrack.Points.Count ? vTrack.Times[(int)aIndex].Ticks : 0;
		*(double*)(vPoint + 2) = vTrack.Elevations.Count == vTrack.Points.Count ? vTrack.Elevations[(int)aIndex] ?? double.NaN : double.NaN;
		return (gdb.Trackpoint_t*)vPoint;
	}

	/// <summary>Whether any of the track's points has an elevation (the elevation column).</summary>
	internal static bool TrackHasElevations(gdb.Track_t* aTrackData)
	{
		UserItem_t vTrack = LineOf("Tracks", aTrackData);
		return vTrack != null && vTrack.Elevations.Count == vTrack.Points.Count && vTrack.Elevations.Any(aElevation => aElevation != null);
	}

	internal static string GetAltitudeText(gdb.Trackpoint_t* aTrackpoint)
	{
		return aTrackpoint == null ? string.Empty : FormatElevation(*(double*)((long*)aTrackpoint + 2));
	}

	internal static string GetTimeText(gdb.Trackpoint_t* aTrackpoint)
	{
		return aTrackpoint == null || ((long*)aTrackpoint)[1] == 0 ? string.Empty : new DateTime(((long*)aTrackpoint)[1], DateTimeKind.Utc).ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture);
	}

	internal static string GetPositionText(gdb.Trackpoint_t* aTrackpoint)
	{
		return aTrackpoint == null ? string.Empty : FormatPositionWithGeoSettings(new PositionTag_t((geo.Position_t*)aTrackpoint));
	}

	/// <summary>The leg from the point to the next: its length, time, speed (with times) and course (degrees true).</summary>
	internal static void GetLegTexts(gdb.Trackpoint_t* aTrackpoint, gdb.Trackpoint_t* aNext, ref string aLegLength, ref string aLegTime, ref string aLegSpeed, ref string aLegCourse)
	{
		if (aTrackpoint == null || aNext == null)
		{
			return;
		}
		double vLength = PositionDistance((geo.Position_t*)aTrackpoint, (geo.Position_t*)aNext);
		aLegLength = FormatDistance(vLength);
		if (((long*)aTrackpoint)[1] != 0 && ((long*)aNext)[1] != 0)
		{
			TimeSpan vTime = new TimeSpan(((long*)aNext)[1] - ((long*)aTrackpoint)[1]);
			aLegTime = string.Format("{0}:{1:D2}:{2:D2}", (int)vTime.TotalHours, vTime.Minutes, vTime.Seconds);
			aLegSpeed = vTime.TotalSeconds > 0 ? FormatSpeed(vLength / vTime.TotalSeconds) : string.Empty;
		}
		aLegCourse = CourseText((geo.Position_t*)aTrackpoint, (geo.Position_t*)aNext);
	}

	/// <summary>The initial great-circle course from one position to the other, in whole degrees true.</summary>
	private static string CourseText(geo.Position_t* aFrom, geo.Position_t* aTo)
	{
		return FormatCourse(Course(aFrom, aTo));
	}

	/// <summary>A course in whole degrees true, as a leg's is shown; NaN (no course), empty.</summary>
	internal static string FormatCourse(double aDegrees)
	{
		return double.IsNaN(aDegrees) ? string.Empty : Math.Round(aDegrees) % 360.0 + "\u00b0";
	}

	/// <summary>The route's course from its first point to its last, as a leg's (NaN with fewer than two points).</summary>
	internal static double RouteCourse(gdb.RouteId_t* aId)
	{
		UserItem_t vItem = ResolveUserItem("Routes", aId);
		if (vItem == null || vItem.Points.Count < 2)
		{
			return double.NaN;
		}
		long vFirst = vItem.Points[0], vLast = vItem.Points[vItem.Points.Count - 1];
		return Course((geo.Position_t*)&vFirst, (geo.Position_t*)&vLast);
	}

	/// <summary>The initial great-circle course from one position to the other, in degrees true (0 to 360).</summary>
	private static double Course(geo.Position_t* aFrom, geo.Position_t* aTo)
	{
		double vLat1 = DisplayView_t.LatitudeOf(aFrom) * Math.PI / 180.0;
		double vLat2 = DisplayView_t.LatitudeOf(aTo) * Math.PI / 180.0;
		double vDLon = (DisplayView_t.LongitudeOf(aTo) - DisplayView_t.LongitudeOf(aFrom)) * Math.PI / 180.0;
		double vCourse = Math.Atan2(Math.Sin(vDLon) * Math.Cos(vLat2), Math.Cos(vLat1) * Math.Sin(vLat2) - Math.Sin(vLat1) * Math.Cos(vLat2) * Math.Cos(vDLon)) * 180.0 / Math.PI;
		return (vCourse + 360.0) % 360.0;
	}

	/// <summary>
	/// The route's stops, one a point: named by the point's own name where it has one, else as the
	/// library's waypoint at that position, else by the position; each with the leg that reaches it
	/// (length, course), the distance so far, its elevation (in the elevation unit, where the point
	/// has one) and whether it was made a shaping point.
	/// </summary>
	internal static List<RouteStopItem_t> RouteStops(gdb.RouteId_t* aRouteId)
	{
		List<RouteStopItem_t> vStops = new List<RouteStopItem_t>();
		UserItem_t vRoute = ResolveUserItem("Routes", aRouteId);
		List<UserItem_t> vWaypoints = LibraryWaypoints();
		double vTotal = 0.0;
		for (int vIndex = 0; vRoute != null && vIndex < vRoute.Points.Count; vIndex++)
		{
			long vPoint = vRoute.Points[vIndex], vPrevious = vRoute.Points[Math.Max(0, vIndex - 1)];
			double vLeg = PositionDistance((geo.Position_t*)&vPrevious, (geo.Position_t*)&vPoint);
			vTotal += vLeg;
			PositionTag_t vPosition = new PositionTag_t((geo.Position_t*)&vPoint);
			long vAt = vPoint;
			UserItem_t vWaypoint = vWaypoints.Find(aWaypoint => aWaypoint.Position == vAt);
			string vName = vRoute.PointNames.Count == vRoute.Points.Count && !string.IsNullOrEmpty(vRoute.PointNames[vIndex]) ? vRoute.PointNames[vIndex] : vWaypoint == null ? null : UserItemName((void*)vWaypoint.Id);
			string vPositionText = FormatPositionWithGeoSettings(vPosition);
			double? vElevation = vRoute.Elevations.Count == vRoute.Points.Count ? vRoute.Elevations[vIndex] : null;
			vStops.Add(new RouteStopItem_t(vIndex, vName ?? vPositionText, vPosition, vPositionText, vIndex == 0 ? string.Empty : FormatDistance(vLeg), FormatDistance(vTotal), vIndex == 0 ? string.Empty : CourseText((geo.Position_t*)&vPrevious, (geo.Position_t*)&vPoint), vElevation == null ? string.Empty : FormatElevation(vElevation.Value), vRoute.ShapingPoints.Contains(vPoint)));
		}
		return vStops;
	}

	// ---- The selection: the items selected, in the order selected; the first of a kind is the active one.

	private static List<KeyValuePair<string, IntPtr>> SelectedItems(SelectionImpl_t* aImpl)
	{
		List<KeyValuePair<string, IntPtr>> vItems = EngineStandIn_t.Answer<List<KeyValuePair<string, IntPtr>>>("Selection", (IntPtr)aImpl);
		if (vItems == null)
		{
			vItems = new List<KeyValuePair<string, IntPtr>>();
			EngineStandIn_t.Keep("Selection", (IntPtr)aImpl, vItems);
		}
		return vItems;
	}

	/// <summary>The item alone is selected (none for a null key).</summary>
	private static void Select(SelectionImpl_t* aImpl, string aKind, void* aKey)
	{
		EngineStandIn_t.Keep("SelectionImpl", null, (IntPtr)aImpl);
		List<KeyValuePair<string, IntPtr>> vItems = new List<KeyValuePair<string, IntPtr>>();
		IntPtr vKey = ShownId(aImpl, aKind + "s", aKey);
		if (vKey != IntPtr.Zero)
		{
			vItems.Add(new KeyValuePair<string, IntPtr>(aKind + "s", vKey));
		}
		ChangeSelection(aImpl, vItems);
	}

	/// <summary>
	/// The selection becomes aItems: the selection's listeners hear before (unless they have heard
	/// already) and after, and the active data's hear of each kind whose active (first selected)
	/// item changes.
	/// </summary>
	private static void ChangeSelection(SelectionImpl_t* aImpl, List<KeyValuePair<string, IntPtr>> aItems, bool aBeforeHeard = false)
	{
		bv.ActiveDataEventsImpl_t vActive = (bv.ActiveDataEventsImpl_t)GetActiveData().Events();
		List<string> vChanged = new List<string>();
		foreach (string vKind in new[] { "Waypoint", "Route", "Track" })
		{
			KeyValuePair<string, IntPtr> vNew = aItems.Find(aItem => aItem.Key == vKind + "s");
			if (vNew.Value != Selected(aImpl, vKind))
			{
				vChanged.Add(vKind);
			}
		}
		if (vChanged.Contains("Waypoint")) vActive.OnBeforeActiveWaypointChange();
		if (vChanged.Contains("Route")) vActive.OnBeforeActiveRouteChange();
		if (vChanged.Contains("Track")) vActive.OnBeforeActiveTrackChange();
		if (!aBeforeHeard)
		{
			GetSelectionEventsImpl((SelectionEventsHandle*)((byte*)aImpl + 116)).OnBeforeSelectionChanged();
		}
		SelectedItems(aImpl).Clear();
		SelectedItems(aImpl).AddRange(aItems);
		// Another active route or track has none of the old one's points sub-selected.
		if (vChanged.Contains("Route")) EngineStandIn_t.Keep("RouteSubSelection", (IntPtr)aImpl, false);
		if (vChanged.Contains("Track")) EngineStandIn_t.Keep("TrackSubSelection", (IntPtr)aImpl, false);
		NotifySelectionChanged(aImpl);
		if (vChanged.Contains("Waypoint")) vActive.OnActiveWaypointChanged();
		if (vChanged.Contains("Route")) vActive.OnActiveRouteChanged();
		if (vChanged.Contains("Track")) vActive.OnActiveTrackChanged();
		if (vChanged.Count > 0)
		{
			vActive.OnActiveDataChanged();
		}
	}

	/// <summary>
	/// The selection lets go of its items once its listeners have heard before (another group's items
	/// are not in the group selected next); the active data's listeners hear as for any change.
	/// </summary>
	internal static void ReleaseSelection(gdb.Selection_t* p0)
	{
		if (SelectedItems((SelectionImpl_t*)p0).Count > 0)
		{
			ChangeSelection((SelectionImpl_t*)p0, new List<KeyValuePair<string, IntPtr>>(), true);
		}
	}

	/// <summary>The active data's listeners hear of a change (Updated, Deleted, ChangedKey) to an active item.</summary>
	private static void NotifyActive(string aTable, IntPtr aId, string aChange)
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		if (vImpl != null && aTable.Length > 1 && Selected(vImpl, aTable.Substring(0, aTable.Length - 1)) == aId)
		{
			bv.ActiveDataEventsImpl_t vActive = (bv.ActiveDataEventsImpl_t)GetActiveData().Events();
			switch (aTable + aChange)
			{
				case "WaypointsUpdated": vActive.OnActiveWaypointUpdated(); break;
				case "WaypointsDeleted": vActive.OnActiveWaypointDeleted(); break;
				case "WaypointsChangedKey": vActive.OnActiveWaypointChangedKey(); break;
				case "RoutesUpdated": vActive.OnActiveRouteUpdated(); break;
				case "RoutesDeleted": vActive.OnActiveRouteDeleted(); break;
				case "RoutesChangedKey": vActive.OnActiveRouteChangedKey(); break;
				case "TracksUpdated": vActive.OnActiveTrackUpdated(); break;
				case "TracksDeleted": vActive.OnActiveTrackDeleted(); break;
				case "TracksChangedKey": vActive.OnActiveTrackChangedKey(); break;
			}
		}
	}

	private static IntPtr Selected(SelectionImpl_t* aImpl, string aKind)
	{
		foreach (KeyValuePair<string, IntPtr> vItem in SelectedItems(aImpl))
		{
			if (vItem.Key == aKind + "s")
			{
				return vItem.Value;
			}
		}
		return IntPtr.Zero;
	}

	private static void Unselect(IntPtr aId)
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		if (vImpl != null && SelectedItems(vImpl).Exists(aItem => aItem.Value == aId))
		{
			ChangeSelection(vImpl, SelectedItems(vImpl).FindAll(aItem => aItem.Value != aId));
		}
	}

	internal static void SetSelection(SelectionImpl_t* aImpl, gdb.WaypointId_t* aKey) { Select(aImpl, "Waypoint", aKey); }
	internal static void SetSelection(SelectionImpl_t* aImpl, gdb.RouteId_t* aKey) { Select(aImpl, "Route", aKey); }
	internal static void SetSelection(SelectionImpl_t* aImpl, gdb.TrackId_t* aKey) { Select(aImpl, "Track", aKey); }
	internal static void SetSelection(SelectionImpl_t* aImpl, gdb.KmlOverlayDataId_t* aKey) { Select(aImpl, "KmlOverlay", aKey); }
	internal static void SetSelection(SelectionImpl_t* aImpl, gdb.JnxOverlayDataId_t* aKey) { Select(aImpl, "JnxOverlay", aKey); }

	internal static bool IsSelectionEmpty(SelectionImpl_t* aImpl)
	{
		return SelectedItems(aImpl).Count == 0;
	}

	internal static uint GetSelectionSize(SelectionImpl_t* aImpl)
	{
		return (uint)SelectedItems(aImpl).Count;
	}

	internal static void ClearSelection(SelectionImpl_t* aImpl)
	{
		if (SelectedItems(aImpl).Count > 0)
		{
			ChangeSelection(aImpl, new List<KeyValuePair<string, IntPtr>>());
		}
	}

	/// <summary>A row selected beside the others (Ctrl or Shift in the data list) joins the selection.</summary>
	internal static void AddToSelection(System.Windows.Forms.ListViewItem aItem)
	{
		KeyValuePair<string, IntPtr> vItem;
		SelectionImpl_t* vImpl = GetSelectionImpl();
		if (vImpl != null && SelectionItemOf(aItem.Tag, out vItem) && !SelectedItems(vImpl).Contains(vItem))
		{
			ChangeSelection(vImpl, new List<KeyValuePair<string, IntPtr>>(SelectedItems(vImpl)) { vItem });
		}
	}

	internal static void RemoveFromSelection(System.Windows.Forms.ListViewItem aItem)
	{
		KeyValuePair<string, IntPtr> vItem;
		if (SelectionItemOf(aItem.Tag, out vItem))
		{
			Unselect(vItem.Value);
		}
	}

	private static bool SelectionItemOf(object aTag, out KeyValuePair<string, IntPtr> aItem)
	{
		WaypointTag_t vWaypoint = aTag as WaypointTag_t;
		RouteTag_t vRoute = aTag as RouteTag_t;
		TrackTag_t vTrack = aTag as TrackTag_t;
		string vTable = vWaypoint != null ? "Waypoints" : vRoute != null ? "Routes" : vTrack != null ? "Tracks" : null;
		void* vId = vWaypoint != null ? (void*)vWaypoint.Id : vRoute != null ? (void*)vRoute.Id : vTrack != null ? (void*)vTrack.Id : null;
		aItem = new KeyValuePair<string, IntPtr>(vTable, vTable == null || GetSelectionImpl() == null ? IntPtr.Zero : ShownId(GetSelectionImpl(), vTable, vId));
		return aItem.Value != IntPtr.Zero;
	}

	/// <summary>The selected group's database: the one its data store holds (the library's when no group is selected); the selection asking is the program's one selection.</summary>
	internal static gdb.Database_t* GetSelectionDisplayDatabase(SelectionImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("SelectionImpl", null, (IntPtr)aImpl);
		DisplayGroup_t vGroup = GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)aImpl + 112));
		return StoreDatabase(vGroup == null ? GetDataStore() : vGroup.DataStore);
	}

	/// <summary>The item's own id in the selected group's database, else in the library's (a find result); none, zero.</summary>
	private static IntPtr ShownId(SelectionImpl_t* aImpl, string aTable, void* aKey)
	{
		IntPtr vId = StoreId(aTable, GetSelectionDisplayDatabase(aImpl), aKey);
		return vId != IntPtr.Zero ? vId : StoreId(aTable, StoreDatabase(GetDataStore()), aKey);
	}

	/// <summary>The selected items of the table (from the selected group's database, else the library's) into the index or database.</summary>
	private static void* FillSelected(SelectionImpl_t* aImpl, string aTable, void* aContainer)
	{
		Dictionary<IntPtr, IntPtr> vItems = UserTable(aTable, aContainer);
		vItems.Clear();
		Dictionary<IntPtr, IntPtr> vShown = UserTable(aTable, GetSelectionDisplayDatabase(aImpl));
		Dictionary<IntPtr, IntPtr> vLibrary = UserTable(aTable, StoreDatabase(GetDataStore()));
		foreach (KeyValuePair<string, IntPtr> vItem in SelectedItems(aImpl))
		{
			if (vItem.Key == aTable && (vShown.ContainsKey(vItem.Value) || vLibrary.ContainsKey(vItem.Value)))
			{
				vItems[vItem.Value] = vShown.ContainsKey(vItem.Value) ? vShown[vItem.Value] : vLibrary[vItem.Value];
			}
		}
		return aContainer;
	}

	private static void* SelectedIndex(SelectionImpl_t* aImpl, string aTable)
	{
		byte* vIndex = (byte*)FillSelected(aImpl, aTable, EmptyBlock("Selected" + aTable, (IntPtr)aImpl, 8u));
		*(uint*)(vIndex + 3) = (uint)UserTable(aTable, vIndex).Count;
		return vIndex;
	}

	internal static boost.multi_index.detail.WaypointIndex* GetSelectedWaypoints(SelectionImpl_t* aImpl) { return (boost.multi_index.detail.WaypointIndex*)SelectedIndex(aImpl, "Waypoints"); }
	internal static boost.multi_index.detail.RouteIndex* GetSelectedRoutes(SelectionImpl_t* aImpl) { return (boost.multi_index.detail.RouteIndex*)SelectedIndex(aImpl, "Routes"); }
	internal static boost.multi_index.detail.TrackIndex* GetSelectedTracks(SelectionImpl_t* aImpl) { return (boost.multi_index.detail.TrackIndex*)SelectedIndex(aImpl, "Tracks"); }

	internal static void BuildSelectionDatabase(SelectionImpl_t* aImpl, gdb.Database_t* aDatabase)
	{
		foreach (string vTable in UserTables)
		{
			FillSelected(aImpl, vTable, aDatabase);
			CountItems(aDatabase, vTable);
		}
	}

	// ---- Edits on the selected data.

	/// <summary>The selected items of aData leave the store (a list keeps them in the library).</summary>
	internal static void RemoveSelectedData(bc.DataStore_t* aStore, gdb.Database_t* aData)
	{
		EraseSelected(aStore, aData, false);
	}

	/// <summary>The selected items of aData are deleted: from the library and every list when the store is one of them.</summary>
	internal static void DeleteSelectedData(bc.DataStore_t* aStore, gdb.Database_t* aData)
	{
		EraseSelected(aStore, aData, true);
	}

	private static void EraseSelected(bc.DataStore_t* aStore, gdb.Database_t* aData, bool aDelete)
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		if (vImpl == null)
		{
			return;
		}
		bool vLibrary = aStore == GetDataStore() || (ListStores().ContainsKey((IntPtr)aStore) && ListStores()[(IntPtr)aStore] == (IntPtr)GetDataStore());
		foreach (KeyValuePair<string, IntPtr> vItem in new List<KeyValuePair<string, IntPtr>>(SelectedItems(vImpl)))
		{
			if (UserTable(vItem.Key, aData).ContainsKey(vItem.Value))
			{
				EraseItem(aDelete && vLibrary ? GetDataStore() : aStore, vItem.Key, vItem.Value);
			}
		}
	}

	/// <summary>Each selected item of aData gets a copy in the store.</summary>
	internal static void DuplicateSelectedData(bc.DataStore_t* aStore, gdb.Database_t* aData)
	{
		gdb.Database_t* vSelected = ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
		BuildSelectionDatabase(GetSelectionImpl(), vSelected);
		foreach (string vTable in UserTables)
		{
			foreach (IntPtr vId in new List<IntPtr>(UserTable(vTable, vSelected).Keys))
			{
				UserItem_t vCopy = CopyUserItem(vTable, vId, UniqueName(aStore, vTable, UserItemName((void*)vId)));
				InsertItem(aStore, vTable, vCopy.Id, vCopy.Item);
			}
		}
		DestroyDatabase(vSelected);
		delete(vSelected);
	}

	/// <summary>A route through the waypoints of the index, in the store.</summary>
	internal static void CreateRouteFromWaypoints(bc.DataStore_t* aStore, boost.multi_index.detail.WaypointIndex* aWaypoints)
	{
		List<long> vPoints = new List<long>();
		foreach (IntPtr vId in UserTable("Waypoints", aWaypoints).Keys)
		{
			UserItem_t vWaypoint = UserItemOf((void*)vId);
			if (vWaypoint != null)
			{
				vPoints.Add(vWaypoint.Position);
			}
		}
		if (vPoints.Count > 0)
		{
			InsertRoute(aStore, null, vPoints);
		}
	}

	/// <summary>A new waypoint at the position in the selected group's store, and selected.</summary>
	internal static void CreateWaypointAtPosition(geo.Position_t* aPosition)
	{
		GetSelection().Set(InsertWaypoint(GetSelection().DataStore(), null, aPosition));
	}

	/// <summary>The positions of the polyline's points (the first and last pointers at 4 and 8).</summary>
	internal static List<long> PolylinePoints(geo.Polyline_t* aPolyline)
	{
		List<long> vPoints = new List<long>();
		if (aPolyline != null)
		{
			for (long* vPoint = (long*)*(int*)((byte*)aPolyline + 4); vPoint != null && vPoint < (long*)*(int*)((byte*)aPolyline + 8); vPoint++)
			{
				vPoints.Add(*vPoint);
			}
		}
		return vPoints;
	}

	/// <summary>A new track from the drawn line in the selected group's store; it becomes the selected (active) track.</summary>
	internal static bool StartTrack(Geometry.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		List<long> vPoints = PolylinePoints((geo.Polyline_t*)aPolyline);
		if (vPoints.Count == 0)
		{
			return false;
		}
		GetSelection().Set(InsertTrack(GetSelection().DataStore(), null, vPoints));
		return true;
	}

	internal static bool AppendTrackPoints(gdb.Track_t* aTrack, Geometry.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vTrack in UserTable("Tracks", StoreDatabase(GetDataStore())))
		{
			if (vTrack.Value == (IntPtr)aTrack)
			{
				UserItem_t vItem = UserItemOf((void*)vTrack.Key);
				UserItem_t vNew = new UserItem_t { Points = PolylinePoints((geo.Polyline_t*)aPolyline) };
				vItem.TakePoints(vItem.At(0, vItem.Points.Count).Concat(vNew.At(0, vNew.Points.Count)).ToList());
				CountPoints(vItem);
				Updated(vItem);
				return true;
			}
		}
		return false;
	}

	// ---- The clipboard: a copy of the items copied last.

	internal static bool CopyToClipboard(gdb.Database_t* aData, string aTextToAppend)
	{
		gdb.Database_t* vCopy = ConstructDatabase((gdb.Database_t*)EmptyBlock("ClipboardData", null, SizeOfDatabase()));
		foreach (string vTable in UserTables)
		{
			foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(vTable, aData))
			{
				UserItem_t vItemCopy = CopyUserItem(vTable, vItem.Key, UserItemName((void*)vItem.Key));
				UserTable(vTable, vCopy)[vItemCopy.Id] = vItemCopy.Item;
				EngineStandIn_t.Keep("ClipboardSource", vItemCopy.Id, vItem.Key);
			}
		}
		EngineStandIn_t.Keep("ClipboardText", null, aTextToAppend);
		if (!string.IsNullOrEmpty(aTextToAppend))
		{
			System.Windows.Forms.Clipboard.SetText(aTextToAppend);
		}
		return ClipboardHasData();
	}

	internal static bool ClipboardHasData()
	{
		gdb.Database_t* vCopy = (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("ClipboardData", null);
		if (vCopy == null)
		{
			return false;
		}
		foreach (string vTable in UserTables)
		{
			if (UserTable(vTable, vCopy).Count > 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// New copies of the clipboard's items into aData (so each paste adds items), but a library item
	/// copied and still there comes itself: a list it is pasted into then holds it (MergeDatabase),
	/// the library gets a copy.
	/// </summary>
	internal static bool PasteFromClipboard(gdb.Database_t* aData)
	{
		if (!ClipboardHasData())
		{
			return false;
		}
		gdb.Database_t* vCopy = (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("ClipboardData", null);
		foreach (string vTable in UserTables)
		{
			foreach (IntPtr vId in UserTable(vTable, vCopy).Keys)
			{
				IntPtr vSource = EngineStandIn_t.Answer<IntPtr>("ClipboardSource", vId);
				if (UserTable(vTable, StoreDatabase(GetDataStore())).ContainsKey(vSource))
				{
					UserTable(vTable, aData)[vSource] = UserTable(vTable, StoreDatabase(GetDataStore()))[vSource];
					continue;
				}
				UserItem_t vItem = CopyUserItem(vTable, vId, UserItemName((void*)vId));
				UserTable(vTable, aData)[vItem.Id] = vItem.Item;
			}
			CountItems(aData, vTable);
		}
		return true;
	}
}
