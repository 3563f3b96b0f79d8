// Stand-in for the native engine's quick search managers and the routing engine's area
// avoidances (see README). The managers keep their client and the searches they are asked for;
// the places manager finds the library's waypoints whose names hold the text (map data, where
// other places would be, is not here). The avoidance areas are kept per activity
// profile, under their names, as the code adds, renames and deletes them.
using System;
using System.Collections.Generic;
using bc;

internal unsafe partial class Module1
{
	// ---- Quick search: a manager is a 4-byte block; its client is kept for it ("SearchClient").

	private static fnd.Manager_t* CreateSearchManager(FinderClientIntf_t aClient, string aKind)
	{
		fnd.Manager_t* vManager = (fnd.Manager_t*)@new(4u);
		*(int*)vManager = 0;
		EngineStandIn_t.Keep("SearchClient", (IntPtr)vManager, aClient);
		EngineStandIn_t.Keep("SearchKind", (IntPtr)vManager, aKind);
		return vManager;
	}

	internal static fnd.Manager_t* CreateQuickSearchManager(FinderClientIntf_t aClient)
	{
		return CreateSearchManager(aClient, "Places");
	}

	internal static fnd.Manager_t* CreateCitySearchManager(FinderClientIntf_t aClient)
	{
		return CreateSearchManager(aClient, "Cities");
	}

	/// <summary>
	/// The search asked for is kept (text, centre, score type, Yelp, route); the places manager
	/// hands its client each waypoint of the library whose name holds the text, as a user data
	/// result (a block whose count of users is at 4) with its name, label, position, waypoint and score.
	/// </summary>
	internal static void StartQuickSearch(fnd.Manager_t* aManager, string aText, geo.Position_t* aCenter, int aScoreType, bool aSearchYelp, gdb.RouteId_t* aRoute)
	{
		EngineStandIn_t.Keep("QuickSearch", (IntPtr)aManager, new object[] { aText, *(long*)aCenter, aScoreType, aSearchYelp, (IntPtr)aRoute });
		FinderClientIntf_t vClient = EngineStandIn_t.Answer<FinderClientIntf_t>("SearchClient", (IntPtr)aManager);
		if (vClient == null || EngineStandIn_t.Answer<string>("SearchKind", (IntPtr)aManager) != "Places")
		{
			return;
		}
		vClient.SearchStarted();
		foreach (IntPtr vId in new List<IntPtr>(UserTable("Waypoints", StoreDatabase(GetDataStore())).Keys))
		{
			string vName = UserItemName((void*)vId);
			if (vName.IndexOf(aText, StringComparison.CurrentCultureIgnoreCase) >= 0)
			{
				IntPtr vResult = (IntPtr)memset(@new(16u), 0, 16);
				EngineStandIn_t.Keep("ResultName", vResult, vName);
				EngineStandIn_t.Keep("ResultLabel", vResult, "Waypoint");
				EngineStandIn_t.Keep("ResultPosition", vResult, UserItemOf((void*)vId).Position);
				EngineStandIn_t.Keep("ResultWaypoint", vResult, vId);
				long vPosition = UserItemOf((void*)vId).Position;
				EngineStandIn_t.Keep("ResultScore", vResult, NameScore(vName, aText, vPosition, aRoute != null ? NearestOnRoute(aRoute, vPosition) : *(long*)aCenter));
				vClient.UserDataFound((Native.UserDataResult_t*)vResult);
			}
		}
		vClient.UserDataSearchComplete();
		vClient.SearchCompleted();
	}

	/// <summary>A found item's score, lower is better: the name as typed, then one that starts with the text, then nearer the centre.</summary>
	internal static double NameScore(string aName, string aText, long aPosition, long aCenter)
	{
		int vRank = string.Compare(aName, aText, StringComparison.CurrentCultureIgnoreCase) == 0 ? 0 : aName.StartsWith(aText, StringComparison.CurrentCultureIgnoreCase) ? 1 : 2;
		return vRank * 1e8 + PositionDistance((geo.Position_t*)&aPosition, (geo.Position_t*)&aCenter);
	}

	/// <summary>The first result is the better one (its kept score is lower).</summary>
	internal static bool IsLowerScore(fnd.ScoredResult_t* aFind0, fnd.ScoredResult_t* aFind1)
	{
		return EngineStandIn_t.Answer<double>("ResultScore", (IntPtr)aFind0) < EngineStandIn_t.Answer<double>("ResultScore", (IntPtr)aFind1);
	}

	/// <summary>The position kept for the result ("ResultPosition"); none kept, 0,0.</summary>
	internal static void GetResultPosition(fnd.ResultIntf_t* aResult, geo.Position_t* aPosition)
	{
		*(long*)aPosition = EngineStandIn_t.Answer<long>("ResultPosition", (IntPtr)aResult);
	}

	// ---- Area avoidances: the areas (20-byte boxes) of each profile, by name, in the order added.

	private static List<KeyValuePair<string, byte[]>> AreaAvoidances(int aProfileId)
	{
		List<KeyValuePair<string, byte[]>> vAreas = EngineStandIn_t.Answer<List<KeyValuePair<string, byte[]>>>("AreaAvoidances", aProfileId);
		if (vAreas == null)
		{
			vAreas = new List<KeyValuePair<string, byte[]>>();
			EngineStandIn_t.Keep("AreaAvoidances", aProfileId, vAreas);
		}
		return vAreas;
	}

	private static int FindAreaAvoidance(List<KeyValuePair<string, byte[]>> aAreas, string aName)
	{
		return aAreas.FindIndex(vArea => vArea.Key == aName);
	}

	internal static List<string> GetAreaAvoidanceNames(int aProfileId)
	{
		return AreaAvoidances(aProfileId).ConvertAll(vArea => vArea.Key);
	}

	/// <summary>The box becomes the profile's next area, named "Avoidance N" with the first N not taken.</summary>
	internal static void AddAreaAvoidance(int aProfileId, geo.Box_t* aBox)
	{
		List<KeyValuePair<string, byte[]>> vAreas = AreaAvoidances(aProfileId);
		byte[] vBox = new byte[20];
		for (int vIndex = 0; vIndex < 20; vIndex++)
		{
			vBox[vIndex] = ((byte*)aBox)[vIndex];
		}
		int vNumber = vAreas.Count + 1;
		while (FindAreaAvoidance(vAreas, "Avoidance " + vNumber) >= 0)
		{
			vNumber++;
		}
		vAreas.Add(new KeyValuePair<string, byte[]>("Avoidance " + vNumber, vBox));
	}

	internal static void DeleteAreaAvoidances(int aProfileId, List<string> aNames)
	{
		AreaAvoidances(aProfileId).RemoveAll(vArea => aNames.Contains(vArea.Key));
	}

	/// <summary>An empty name, or one another area of the profile has, is refused.</summary>
	internal static bool RenameAreaAvoidance(int aProfileId, string aOldName, string aNewName)
	{
		List<KeyValuePair<string, byte[]>> vAreas = AreaAvoidances(aProfileId);
		int vIndex = FindAreaAvoidance(vAreas, aOldName);
		if (vIndex < 0 || aNewName.Trim().Length == 0 || (aNewName != aOldName && FindAreaAvoidance(vAreas, aNewName) >= 0))
		{
			return false;
		}
		vAreas[vIndex] = new KeyValuePair<string, byte[]>(aNewName, vAreas[vIndex].Value);
		return true;
	}

	/// <summary>The map view keeps the boxes of the named areas it is asked to show ("ViewBoxes").</summary>
	internal static void ZoomToAreaAvoidances(int aProfileId, List<string> aNames)
	{
		List<byte[]> vBoxes = new List<byte[]>();
		foreach (KeyValuePair<string, byte[]> vArea in AreaAvoidances(aProfileId))
		{
			if (aNames.Contains(vArea.Key))
			{
				vBoxes.Add(vArea.Value);
			}
		}
		EngineStandIn_t.Keep("ViewBoxes", null, vBoxes);
	}

	/// <summary>The 3D map's avoidance layer keeps the profile whose areas it shows (none while they are hidden).</summary>
	internal static void HandleAreaAvoidancesDisplayChanged3d(AreaAvoidanceDisplayLayer3d_t* aLayer)
	{
		EngineStandIn_t.Keep("AreaAvoidanceLayer3dProfile", (IntPtr)aLayer, ShouldShowAvoidances3d(aLayer) ? (object)GetCurrentProfileId3d(aLayer) : null);
	}
}
