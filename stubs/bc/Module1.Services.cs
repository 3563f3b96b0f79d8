// Stand-in for the native engine's application services as the program calls them: activity
// profiles, adventures and their media, trips, the start-up tasks' checks, the address finder's
// data providers, device transfers, the user-data database's lookups and the native timers. It
// keeps what the code hands it (EngineStandIn_t) and answers from that: no profile, trip, track,
// map or search result exists until the code puts one there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bc;

internal unsafe delegate void ContactVisitor_t(bsm.ContactSnapshot_t* aContact);
internal unsafe delegate void WaypointVisitor_t(Database.WaypointId_t* aId, Database.Waypoint_t* aWaypoint);
internal unsafe delegate void RouteVisitor_t(Database.RouteId_t* aId, Database.Route_t* aRoute);
internal unsafe delegate void TrackVisitor_t(Database.TrackId_t* aId, Database.Track_t* aTrack);
internal unsafe delegate void KmlOverlayVisitor_t(Database.KmlOverlayDataId_t* aId, Database.KmlOverlayData_t* aKovl);
internal unsafe delegate void JnxOverlayVisitor_t(Database.JnxOverlayDataId_t* aId, Database.JnxOverlayData_t* aJovl);

internal unsafe partial class Module1
{
	// ---- Activity profiles: the profiles kept by id, with their names.

	/// <summary>The profiles by id, read on first use from RoutePreferences.xml (each with the details SaveActivityProfile kept).</summary>
	private static Dictionary<int, string> ActivityProfiles()
	{
		Dictionary<int, string> vProfiles = EngineStandIn_t.Answer<Dictionary<int, string>>("ActivityProfiles", null);
		if (vProfiles == null)
		{
			vProfiles = new Dictionary<int, string>();
			EngineStandIn_t.Keep("ActivityProfiles", null, vProfiles);
			foreach (System.Xml.Linq.XElement vProfile in RoutePreferences().Elements("Profile"))
			{
				if (vProfile.Attribute("Name") != null)
				{
					vProfiles[(int)vProfile.Attribute("Id")] = (string)vProfile.Attribute("Name");
					EngineStandIn_t.Keep("ActivityProfileDetails", (int)vProfile.Attribute("Id"), new object[] { (int)vProfile.Attribute("Vehicle"), (string)vProfile.Attribute("Image"), (bool)vProfile.Attribute("Hidden") });
				}
			}
		}
		return vProfiles;
	}

	/// <summary>The id a new profile takes: after the highest kept, with or without a name (so it takes no one's route preferences), and
	/// after the last one handed out (LastId, kept in the file), so a removed profile's id, which routes may still hold, goes to no other.</summary>
	private static int NewActivityProfileId()
	{
		System.Xml.Linq.XElement vPreferences = RoutePreferences();
		IEnumerable<int> vIds = vPreferences.Elements("Profile").Select(aProfile => (int)aProfile.Attribute("Id")).Concat(ActivityProfiles().Keys);
		int vId = vIds.Concat(new[] { (int?)vPreferences.Attribute("LastId") ?? 0 }).Max() + 1;
		vPreferences.SetAttributeValue("LastId", vId);
		SaveRoutePreferences(vPreferences);
		return vId;
	}

	/// <summary>The profile's name and details written beside its route preferences.</summary>
	private static void WriteActivityProfile(int aProfileId, string aName, int aVehicleProfileId, string aImagePath, bool aHidden)
	{
		System.Xml.Linq.XElement vPreferences = RoutePreferences();
		System.Xml.Linq.XElement vProfile = ProfileElement(vPreferences, aProfileId);
		vProfile.SetAttributeValue("Name", aName);
		vProfile.SetAttributeValue("Vehicle", aVehicleProfileId);
		vProfile.SetAttributeValue("Image", aImagePath ?? string.Empty);
		vProfile.SetAttributeValue("Hidden", aHidden);
		SaveRoutePreferences(vPreferences);
	}

	internal static string GetActivityProfileName(int aProfileId)
	{
		string vName;
		return ActivityProfiles().TryGetValue(aProfileId, out vName) ? vName : string.Empty;
	}

	/// <summary>One menu item a profile, with its image and tagged with its id, each clicking through aHandler.</summary>
	internal static void PopulateActivityProfileDropDown(NativeInterop.ToolStripDropDownButton_t aDropDown, EventHandler aHandler)
	{
		aDropDown.DropDownItems.Clear();
		foreach (KeyValuePair<int, string> vProfile in new SortedDictionary<int, string>(ActivityProfiles()))
		{
			ToolStripMenuItem vItem = new ToolStripMenuItem(vProfile.Value, GetProfileImageById(vProfile.Key));
			vItem.Tag = vProfile.Key;
			vItem.Click += aHandler;
			aDropDown.DropDownItems.Add(vItem);
		}
	}

	internal static bool ContainsActivityProfile(win.ActivityProfileStore_t* aStore, int aProfileId)
	{
		return ActivityProfiles().ContainsKey(aProfileId);
	}

	/// <summary>Each route shown takes the profile through its tag, kept with the route's other fields (SaveRouteTag).</summary>
	internal static void SetRoutesActivityProfile(IList<UserDataKey_t> aRoutes, int aProfileId)
	{
		foreach (UserDataKey_t vRoute in aRoutes)
		{
			RouteTag_t vTag = RouteTag_t.Route(vRoute.Name);
			if (vTag != null)
			{
				vTag.ProfileId = aProfileId;
			}
		}
	}

	/// <summary>The profiles, kept beside Library.gpx: each profile's id, name and details as attributes, its 136-byte block of route preferences in Base64; the last id handed out as the root's LastId.</summary>
	private static string RoutePreferencesFile()
	{
		return System.IO.Path.Combine(GetAppDataPath(), "RoutePreferences.xml");
	}

	private static System.Xml.Linq.XElement RoutePreferences()
	{
		return System.IO.File.Exists(RoutePreferencesFile()) ? System.Xml.Linq.XElement.Load(RoutePreferencesFile()) : new System.Xml.Linq.XElement("RoutePreferences");
	}

	/// <summary>The profile's kept route preferences (none kept: all zero) copied into aBlock.</summary>
	internal static void ReadProfileRouteCalculationData(int aProfileId, void* aBlock)
	{
		memset(aBlock, 0, 136);
		foreach (System.Xml.Linq.XElement vProfile in RoutePreferences().Elements("Profile"))
		{
			if ((int)vProfile.Attribute("Id") == aProfileId)
			{
				byte[] vData = Convert.FromBase64String(vProfile.Value);
				System.Runtime.InteropServices.Marshal.Copy(vData, 0, (IntPtr)aBlock, Math.Min(vData.Length, 136));
			}
		}
	}

	/// <summary>The profile keeps the route preferences last handed out for it to edit (written to the file).</summary>
	internal static void SaveProfileRouteCalculationData(void* aController, int aProfileId)
	{
		byte[] vData = new byte[136];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)EmptyBlock("ProfileRouteCalculationDataEdited", aProfileId, 136u), vData, 0, 136);
		System.Xml.Linq.XElement vPreferences = RoutePreferences();
		ProfileElement(vPreferences, aProfileId).Value = Convert.ToBase64String(vData);
		SaveRoutePreferences(vPreferences);
	}

	/// <summary>The profile's element in the kept preferences (added where there is none).</summary>
	private static System.Xml.Linq.XElement ProfileElement(System.Xml.Linq.XElement aPreferences, int aProfileId)
	{
		System.Xml.Linq.XElement vProfile = aPreferences.Elements("Profile").FirstOrDefault(aProfile => (int)aProfile.Attribute("Id") == aProfileId);
		if (vProfile == null)
		{
			vProfile = new System.Xml.Linq.XElement("Profile", new System.Xml.Linq.XAttribute("Id", aProfileId));
			aPreferences.Add(vProfile);
		}
		return vProfile;
	}

	private static void SaveRoutePreferences(System.Xml.Linq.XElement aPreferences)
	{
		System.IO.Directory.CreateDirectory(GetAppDataPath());
		aPreferences.Save(RoutePreferencesFile());
	}

	/// <summary>The kept route preferences less the profile's.</summary>
	private static System.Xml.Linq.XElement RoutePreferencesWithout(int aProfileId)
	{
		System.Xml.Linq.XElement vPreferences = RoutePreferences();
		foreach (System.Xml.Linq.XElement vProfile in new List<System.Xml.Linq.XElement>(vPreferences.Elements("Profile")))
		{
			if ((int)vProfile.Attribute("Id") == aProfileId)
			{
				vProfile.Remove();
			}
		}
		return vPreferences;
	}

	/// <summary>The profile leaves the store with its route preferences (no later profile takes its id); a current
	/// profile no longer kept gives way to the lowest id left (0 with none); then the listeners hear of the removal.</summary>
	internal static void DeleteActivityProfile(int aProfileId)
	{
		Dictionary<int, string> vProfiles = ActivityProfiles();
		if (!vProfiles.Remove(aProfileId))
		{
			return;
		}
		if (System.IO.File.Exists(RoutePreferencesFile()))
		{
			RoutePreferencesWithout(aProfileId).Save(RoutePreferencesFile());
		}
		win.ProfileStatus* vStatus = (win.ProfileStatus*)GetActivityProfileStatus();
		if (!vProfiles.ContainsKey(*GetCurrentActivityProfileId(vStatus)))
		{
			SetCurrentActivityProfileId(vStatus, vProfiles.Count == 0 ? 0 : System.Linq.Enumerable.Min(vProfiles.Keys));
		}
		ActivityProfileListener.NotifyActivityProfileRemoved(aProfileId);
	}

	/// <summary>The current profile's id is written where GetCurrentActivityProfileId reads it; its listeners hear of a change.</summary>
	internal static void SetCurrentActivityProfileId(win.ProfileStatus* aStatus, int aProfileId)
	{
		int* vCurrent = GetCurrentActivityProfileId(aStatus);
		if (*vCurrent != aProfileId)
		{
			*vCurrent = aProfileId;
			ActivityProfileListener.NotifyCurrentActivityProfileChanged();
		}
	}

	// ---- Adventures.

	internal static Standard.NativeString* GetMetadataName(adv.Adventure_t.Metadata_t* aMetadata)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("MetadataName", (IntPtr)aMetadata);
	}

	internal static Standard.NativeString* GetMetadataActivity(adv.Adventure_t.Metadata_t* aMetadata)
	{
		return (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("MetadataActivity", (IntPtr)aMetadata);
	}

	internal static void CleanupAdventureFiles(adv.Adventure_t* aAdventure)
	{
		EngineStandIn_t.Keep("AdventureFilesCleaned", (IntPtr)aAdventure, true);
	}

	/// <summary>The list's 12-byte head is copied: both heads name the same points, and their holders free only the head.</summary>
	internal static Standard.MediaPointList* CopyMediaPointList(Standard.MediaPointList* aTarget, Standard.MediaPointList* aSource)
	{
		memmove(aTarget, aSource, 12u);
		return aTarget;
	}

	// ---- Trips, start-up tasks and the application.

	internal static bool HasRecentTrips()
	{
		List<ListFolderTag_t> vTrips = new List<ListFolderTag_t>();
		GetRecentTrips(vTrips);
		return vTrips.Count > 0;
	}

	/// <summary>The trip planner needs a detailed map: while one is needed the program's map-purchase message shows and the planner stays shut.</summary>
	internal static bool OkayToOpenTripPlanner()
	{
		if (!IsDetailedMapNeeded())
		{
			return true;
		}
		using (TripPlannerMapPurchaseDialog_t vDialog = new TripPlannerMapPurchaseDialog_t())
		{
			vDialog.Text = GetResourceManager().GetString("Trip Planner");
			vDialog.Label.Text = GetResourceManager().GetString("The Trip Planner needs a detailed map: purchase one to plan trips.");
			vDialog.ShowDialog(GetApplication().MainWindowHandle);
		}
		return false;
	}

	/// <summary>A detailed map is needed while none is installed (no map product is installed here).</summary>
	internal static bool IsDetailedMapNeeded()
	{
		return EngineStandIn_t.Answer<object>("InstalledDetailedMap", null) == null;
	}

	/// <summary>Keeps a detailed map in the stand-in: only a test's (or a try's) own call does; nothing in the program calls it.</summary>
	internal static void KeepDetailedMapForTests()
	{
		EngineStandIn_t.Keep("InstalledDetailedMap", null, true);
	}

	/// <summary>Whether the library holds a track (adventures are made from tracks).</summary>
	internal static bool HasTracks()
	{
		return UserTable("Tracks", StoreDatabase(GetDataStore())).Count > 0;
	}

	/// <summary>Exit is allowed unless an objection was kept.</summary>
	internal static void HandleAllowExit(CancelEventArgs aArgs, Form aForm)
	{
		if (EngineStandIn_t.Answer<string>("ExitObjection", null) != null)
		{
			aArgs.Cancel = true;
		}
	}

	internal static void SetMapDisplayOptions(int aQuality, int aLabelQuantity, int aIconSize, int aRouteWidth, int aTrackWidth, IntPtr aFont, double aElevationExaggeration)
	{
		EngineStandIn_t.Keep("MapDisplayOptions", null, new object[] { aQuality, aLabelQuantity, aIconSize, aRouteWidth, aTrackWidth, aFont, aElevationExaggeration });
	}

	/// <summary>
	/// The map display options last handed to SetMapDisplayOptions; false while none were. The font
	/// comes as a handle of its own (a copy of the map's, zero for none), which the caller owns.
	/// </summary>
	internal static bool GetMapDisplayOptions(out int aQuality, out int aLabelQuantity, out int aIconSize, out int aRouteWidth, out int aTrackWidth, out IntPtr aFont, out double aElevationExaggeration)
	{
		object[] vKept = EngineStandIn_t.Answer<object[]>("MapDisplayOptions", null) ?? new object[] { 0, 0, 0, 0, 0, IntPtr.Zero, 0.0 };
		aQuality = (int)vKept[0];
		aLabelQuantity = (int)vKept[1];
		aIconSize = (int)vKept[2];
		aRouteWidth = (int)vKept[3];
		aTrackWidth = (int)vKept[4];
		System.Drawing.Font vFont;
		aFont = sFonts.TryGetValue((IntPtr)vKept[5], out vFont) ? ToHfont(vFont) : IntPtr.Zero;
		aElevationExaggeration = (double)vKept[6];
		return EngineStandIn_t.Answer<object[]>("MapDisplayOptions", null) != null;
	}

	internal static void ZoomScaleToBox(map.ScaleIntf_t* aScale, int aLeft, int aTop, int aRight, int aBottom)
	{
		ViewOf(aScale).ZoomToBox(System.Drawing.Rectangle.FromLTRB(aLeft, aTop, aRight, aBottom));
		DisplayAspectChanged(DisplayOfView(aScale), true, false);
	}

	// ---- Positions in the user's position format and in grids: the geodesy is the engine's.

	private const string cDegrees = @"(\d+(?:\.\d+)?)°?(?:\s*(\d+(?:\.\d+)?)'?)?(?:\s*(\d+(?:\.\d+)?)""?)?";
	private static readonly System.Text.RegularExpressions.Regex sHemispherePosition = new System.Text.RegularExpressions.Regex(@"^\s*([NS])\s*" + cDegrees + @"\s*,?\s*([EW])\s*" + cDegrees + @"\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
	private static readonly System.Text.RegularExpressions.Regex sDecimalPosition = new System.Text.RegularExpressions.Regex(@"^\s*([-+]?\d+(?:\.\d+)?)\s*[,\s]\s*([-+]?\d+(?:\.\d+)?)\s*$");

	/// <summary>
	/// A position as the user types it, latitude first: hemisphere letters with degrees and
	/// optional minutes and seconds ("N45 30.000 W122 40.000"), or signed decimal degrees
	/// ("45.5, -122.6"). Anything else, or a position off the globe, is refused.
	/// </summary>
	internal static PositionTag_t ParsePosition(string aText)
	{
		System.Globalization.CultureInfo vInvariant = System.Globalization.CultureInfo.InvariantCulture;
		double vLatitude, vLongitude;
		System.Text.RegularExpressions.Match vMatch = sHemispherePosition.Match(aText);
		if (vMatch.Success)
		{
			Func<int, double> vDegrees = aGroup => Convert.ToDouble(vMatch.Groups[aGroup].Value, vInvariant)
				+ (vMatch.Groups[aGroup + 1].Success ? Convert.ToDouble(vMatch.Groups[aGroup + 1].Value, vInvariant) / 60 : 0)
				+ (vMatch.Groups[aGroup + 2].Success ? Convert.ToDouble(vMatch.Groups[aGroup + 2].Value, vInvariant) / 3600 : 0);
			vLatitude = char.ToUpperInvariant(vMatch.Groups[1].Value[0]) == 'S' ? -vDegrees(2) : vDegrees(2);
			vLongitude = char.ToUpperInvariant(vMatch.Groups[5].Value[0]) == 'W' ? -vDegrees(6) : vDegrees(6);
		}
		else if ((vMatch = sDecimalPosition.Match(aText)).Success)
		{
			vLatitude = Convert.ToDouble(vMatch.Groups[1].Value, vInvariant);
			vLongitude = Convert.ToDouble(vMatch.Groups[2].Value, vInvariant);
		}
		else
		{
			throw new FormatException("Not a position: " + aText);
		}
		if (Math.Abs(vLatitude) > 90 || Math.Abs(vLongitude) > 180)
		{
			throw new FormatException("Not a position: " + aText);
		}
		// Semicircles: 2^31 to 180 degrees.
		int* vPosition = stackalloc int[2];
		vPosition[0] = (int)Math.Round(vLatitude * 2147483648.0 / 180);
		vPosition[1] = (int)Math.Max(int.MinValue, Math.Round(vLongitude * 2147483648.0 / 180));
		return new PositionTag_t((geo.Position_t*)vPosition);
	}

	/// <summary>The position in the user's format: hemisphere, degrees and decimal minutes.</summary>
	internal static string FormatPositionWithGeoSettings(PositionTag_t aPosition)
	{
		int* vPosition = (int*)aPosition.NativePosition;
		Func<int, char, char, int, string> vFormat = (aValue, aPositive, aNegative, aWidth) =>
		{
			// Rounded to the minutes shown first, so 59.9996 minutes carry into the degrees.
			double vMinutes = Math.Round(Math.Abs(aValue * 180.0 / 2147483648.0) * 60, 3);
			int vWhole = (int)(vMinutes / 60);
			return (aValue < 0 ? aNegative : aPositive) + vWhole.ToString(new string('0', aWidth)) + " " + (vMinutes - vWhole * 60).ToString("00.000", System.Globalization.CultureInfo.InvariantCulture);
		};
		return vFormat(vPosition[0], 'N', 'S', 2) + " " + vFormat(vPosition[1], 'E', 'W', 3);
	}

	/// <summary>A position in a grid: the one grid offered (GetGridTypes) is the user's position format.</summary>
	internal static string FormatPositionInGrid(PositionTag_t aPosition, geo.Grids_t aGrid)
	{
		return FormatPositionWithGeoSettings(aPosition);
	}

	internal static PositionTag_t ParsePositionInGrid(string aText, geo.Grids_t aGrid)
	{
		return ParsePosition(aText);
	}

	// ---- The address finder's data providers.

	internal static bool IncludesAddressSearchTypePostalCode(Native.AddressFindComponentDataProvider_t* aProvider) { return EngineStandIn_t.Answer<bool>("PostalCodeSearch", (IntPtr)aProvider); }
	internal static bool IncludesAddressSearchTypeIntersection(Native.AddressFindComponentDataProvider_t* aProvider) { return EngineStandIn_t.Answer<bool>("IntersectionSearch", (IntPtr)aProvider); }
	internal static bool fnd_GetIsGeolytixDataProvider(Native.AddressFindComponentDataProvider_t* aProvider) { return EngineStandIn_t.Answer<bool>("GeolytixDataProvider", (IntPtr)aProvider); }
	internal static bool fnd_GetIsMapMarkerDataProvider(Native.AddressFindComponentDataProvider_t* aProvider) { return EngineStandIn_t.Answer<bool>("MapMarkerDataProvider", (IntPtr)aProvider); }
	internal static void HandleProductChanged(Native.AddressFindComponentDataProvider_t* aProvider, uint aProductId) { EngineStandIn_t.Keep("ProviderProduct", (IntPtr)aProvider, aProductId); }
	internal static void HandleNearestPointChanged(Native.AddressFindComponentDataProvider_t* aProvider, geo.Position_t* aPosition) { EngineStandIn_t.Keep("ProviderNearestPoint", (IntPtr)aProvider, (IntPtr)aPosition); }
	internal static void HandleCityChanged(Native.AddressFindComponentDataProvider_t* aProvider, Native.AddressFindComponentBase_t* aCity) { EngineStandIn_t.Keep("ProviderCity", (IntPtr)aProvider, (IntPtr)aCity); }
	internal static void HandleStateChanged(Native.AddressFindComponentDataProvider_t* aProvider, Native.AddressFindComponentBase_t* aState) { EngineStandIn_t.Keep("ProviderState", (IntPtr)aProvider, (IntPtr)aState); }
	internal static void HandleCountryChanged(Native.AddressFindComponentDataProvider_t* aProvider, Native.AddressFindComponentBase_t* aCountry) { EngineStandIn_t.Keep("ProviderCountry", (IntPtr)aProvider, (IntPtr)aCountry); }

	// ---- The user-data database's lookups: it holds only what was kept for it.

	internal static void ForEachContact(Standard.NativeContactList* aContacts, ContactVisitor_t aVisit)
	{
		List<IntPtr> vContacts = EngineStandIn_t.Answer<List<IntPtr>>("Contacts", (IntPtr)aContacts);
		if (vContacts != null)
		{
			foreach (IntPtr vContact in vContacts)
			{
				aVisit((bsm.ContactSnapshot_t*)vContact);
			}
		}
	}

	private static void ForEachItem(gdb.Database_t* aDatabase, string aTable, Action<IntPtr, IntPtr> aVisit)
	{
		Dictionary<IntPtr, IntPtr> vItems = EngineStandIn_t.Answer<Dictionary<IntPtr, IntPtr>>(aTable, (IntPtr)aDatabase);
		if (vItems != null)
		{
			foreach (KeyValuePair<IntPtr, IntPtr> vItem in new List<KeyValuePair<IntPtr, IntPtr>>(vItems))
			{
				aVisit(vItem.Key, vItem.Value);
			}
		}
	}

	/// <summary>The item under the id's key (ids are values: a copy finds the item too).</summary>
	private static IntPtr FindItem(gdb.Database_t* aDatabase, string aTable, void* aId)
	{
		IntPtr vItem;
		return aId != null && UserTable(aTable, aDatabase).TryGetValue(StoreId(aTable, aDatabase, aId), out vItem) ? vItem : IntPtr.Zero;
	}

	internal static void ForEachWaypoint(gdb.Database_t* aDatabase, WaypointVisitor_t aVisit) { ForEachItem(aDatabase, "Waypoints", (vId, vItem) => aVisit((Database.WaypointId_t*)vId, (Database.Waypoint_t*)vItem)); }
	internal static void ForEachRoute(gdb.Database_t* aDatabase, RouteVisitor_t aVisit) { ForEachItem(aDatabase, "Routes", (vId, vItem) => aVisit((Database.RouteId_t*)vId, (Database.Route_t*)vItem)); }
	internal static void ForEachTrack(gdb.Database_t* aDatabase, TrackVisitor_t aVisit) { ForEachItem(aDatabase, "Tracks", (vId, vItem) => aVisit((Database.TrackId_t*)vId, (Database.Track_t*)vItem)); }
	internal static void ForEachKmlOverlayData(gdb.Database_t* aDatabase, KmlOverlayVisitor_t aVisit) { ForEachItem(aDatabase, "KmlOverlays", (vId, vItem) => aVisit((Database.KmlOverlayDataId_t*)vId, (Database.KmlOverlayData_t*)vItem)); }
	internal static void ForEachJnxOverlayData(gdb.Database_t* aDatabase, JnxOverlayVisitor_t aVisit) { ForEachItem(aDatabase, "JnxOverlays", (vId, vItem) => aVisit((Database.JnxOverlayDataId_t*)vId, (Database.JnxOverlayData_t*)vItem)); }
	internal static gdb.Waypoint_t* FindWaypoint(gdb.Database_t* aDatabase, gdb.WaypointId_t* aId) { return (gdb.Waypoint_t*)FindItem(aDatabase, "Waypoints", aId); }
	internal static gdb.Route_t* FindRoute(gdb.Database_t* aDatabase, gdb.RouteId_t* aId) { return (gdb.Route_t*)FindItem(aDatabase, "Routes", aId); }
	internal static gdb.Track_t* FindTrack(gdb.Database_t* aDatabase, gdb.TrackId_t* aId) { return (gdb.Track_t*)FindItem(aDatabase, "Tracks", aId); }
	internal static gdb.KmlOverlayData_t* FindKmlOverlayData(gdb.Database_t* aDatabase, gdb.KmlOverlayDataId_t* aId) { return (gdb.KmlOverlayData_t*)FindItem(aDatabase, "KmlOverlays", aId); }
	internal static gdb.JnxOverlayData_t* FindJnxOverlayData(gdb.Database_t* aDatabase, gdb.JnxOverlayDataId_t* aId) { return (gdb.JnxOverlayData_t*)FindItem(aDatabase, "JnxOverlays", aId); }

	// ---- Native timers.

	internal static void OnCallbackTimerElapsed(CallbackTimer_t* aTimer, object aSender, System.Timers.ElapsedEventArgs aArgs)
	{
		EngineStandIn_t.Keep("TimerElapsed", (IntPtr)aTimer, aArgs.SignalTime);
	}

	/// <summary>The 12-byte native value, copied as it stands.</summary>
	internal static void CopyNativeValue(Standard.NativeValue* aTarget, Standard.NativeValue* aSource)
	{
		memmove(aTarget, aSource, 12u);
	}

	// ---- Loading and checking the program's data at start, and the data lists' edits.

	/// <summary>The database passes unless a fault was kept for it.</summary>
	internal static bool CheckGfiDatabase(void* aController)
	{
		OpenLibraryFile();
		return EngineStandIn_t.Answer<string>("GfiDatabaseFault", (IntPtr)aController) == null;
	}

	internal static void LoadKmlData(void* aController) { EngineStandIn_t.Keep("KmlDataLoaded", (IntPtr)aController, true); }
	internal static void LoadPhotoData(void* aController) { EngineStandIn_t.Keep("PhotoDataLoaded", (IntPtr)aController, true); }
	internal static void LoadActivityProfiles(win.ActivityProfileStore_t* aStore) { EngineStandIn_t.Keep("ActivityProfilesLoaded", (IntPtr)aStore, ActivityProfiles()); }

	/// <summary>The geocache log's icon, as kept for its type; none otherwise.</summary>
	internal static void GetGeoCacheLogIcon(ref NativeInterop.IconData aIcon, string aType)
	{
		NativeInterop.IconData vIcon = EngineStandIn_t.Answer<NativeInterop.IconData>("GeoCacheLogIcon", aType);
		if (vIcon != null)
		{
			aIcon = vIcon;
		}
	}

	internal static void RenameQueuedKmlOverlay(Standard.KmlOverlayTree* aQueue, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey) { EngineStandIn_t.Keep("QueuedRename", (IntPtr)aQueue, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey }); }
	internal static void RenameQueuedJnxOverlay(Standard.JnxOverlayTree* aQueue, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey) { EngineStandIn_t.Keep("QueuedRename", (IntPtr)aQueue, new object[] { (IntPtr)aOldKey, (IntPtr)aNewKey }); }
	internal static void EraseQueuedKmlOverlays(Standard.KmlOverlayTree* aQueue, Standard.CustomOverlayList* aKovls) { EngineStandIn_t.Keep("QueuedErase", (IntPtr)aQueue, (IntPtr)aKovls); }
	internal static void EraseQueuedJnxOverlays(Standard.JnxOverlayTree* aQueue, Standard.JnxOverlaysSet* aJovls) { EngineStandIn_t.Keep("QueuedErase", (IntPtr)aQueue, (IntPtr)aJovls); }

	internal static void HandleLayer3dDisplayGroupSelectionChanged(AdventureSelectionDisplayLayer3d_t* aLayer, DisplayGroup_t aGroup) { EngineStandIn_t.Keep("Layer3dGroup", (IntPtr)aLayer, aGroup); }
	internal static void HandleLayer3dDisplayGroupRenamed(AdventureSelectionDisplayLayer3d_t* aLayer, DisplayGroup_t aGroup) { EngineStandIn_t.Keep("Layer3dGroup", (IntPtr)aLayer, aGroup); }

	// Rows dropped on a route's or a track's row: the dropped items' points (of the kinds each takes) become its last points.
	internal static void AddPointsToRoute(RouteTag_t aRoute, DisplayGroupDataDragDrop_t aData) { AppendDroppedPoints(ResolveUserItem("Routes", aRoute.Id), aData, UserDataKey_t.Type_t.eWaypoint, UserDataKey_t.Type_t.eGeoCache, UserDataKey_t.Type_t.eGeotaggedPhoto); }
	internal static void AddRoutesToRoute(RouteTag_t aRoute, DisplayGroupDataDragDrop_t aData) { AppendDroppedPoints(ResolveUserItem("Routes", aRoute.Id), aData, UserDataKey_t.Type_t.eRoute); }
	internal static void AddTracksToRoute(RouteTag_t aRoute, DisplayGroupDataDragDrop_t aData) { AppendDroppedPoints(ResolveUserItem("Routes", aRoute.Id), aData, UserDataKey_t.Type_t.eTrack); }
	internal static void AddDataToTrack(TrackTag_t aTrack, DisplayGroupDataDragDrop_t aData) { AppendDroppedPoints(ResolveUserItem("Tracks", aTrack.Id), aData, UserDataKey_t.Type_t.eWaypoint, UserDataKey_t.Type_t.eGeoCache, UserDataKey_t.Type_t.eGeotaggedPhoto, UserDataKey_t.Type_t.eRoute, UserDataKey_t.Type_t.eTrack); }

	private static void AppendDroppedPoints(UserItem_t aLine, DisplayGroupDataDragDrop_t aData, params UserDataKey_t.Type_t[] aTypes)
	{
		InsertLinePoints(aLine, int.MaxValue, PointsOfData(new List<UserDataKey_t>(aData.UserDataList).FindAll(aKey => Array.IndexOf(aTypes, aKey.Type) >= 0)));
	}

	// ---- MTP units: what is kept for the unit's media (its identity, device file, visit log, sync).

	/// <summary>The identity kept for the media (plug-and-play id, storage id, unit id, software version, part number); none kept, empty.</summary>
	internal static void GetMtpDeviceIdentity(gdx.MtpRemovableMedia_t* aMedia, out string aPnpId, out string aStorageId, out uint aUnitId, out ushort aSoftwareVersion, out string aPartNumber)
	{
		object[] vIdentity = EngineStandIn_t.Answer<object[]>("MtpDeviceIdentity", (IntPtr)aMedia) ?? new object[] { string.Empty, string.Empty, 0u, (ushort)0, string.Empty };
		aPnpId = (string)vIdentity[0];
		aStorageId = (string)vIdentity[1];
		aUnitId = (uint)vIdentity[2];
		aSoftwareVersion = (ushort)vIdentity[3];
		aPartNumber = (string)vIdentity[4];
	}

	/// <summary>The media's device file pointer holder (4 bytes: the device file kept for it, or none).</summary>
	internal static App.Core.FileIntfPointer* GetMtpDeviceFile(gdx.MtpRemovableMedia_t* aMedia)
	{
		int* vHolder = (int*)EmptyBlock("MtpDeviceFileHolder", (IntPtr)aMedia, 4u);
		*vHolder = (int)EngineStandIn_t.Answer<IntPtr>("MtpDeviceFile", (IntPtr)aMedia);
		return (App.Core.FileIntfPointer*)vHolder;
	}

	/// <summary>A copy of the geocache visit log's path kept for the media (the caller frees it); none kept, none.</summary>
	internal static void* GetMtpGeocacheVisitLog(gdx.MtpRemovableMedia_t* aMedia)
	{
		string vPath = EngineStandIn_t.Answer<string>("MtpGeocacheVisitLog", (IntPtr)aMedia);
		return vPath == null ? null : NewNativeString(vPath);
	}

	internal static bool MtpSupportsUserDataSync(gdx.MtpRemovableMedia_t* aMedia)
	{
		return EngineStandIn_t.Answer<bool>("MtpUserDataSync", (IntPtr)aMedia);
	}
}
