// Stand-in for the native engine's finders, devices and map pieces that the program calls and
// that are not part of it: the map products' city index and the address finder's component
// lists, base station contacts, device capability lists, DIB sections and image lists, the
// queued overlay transfers, trail overlays, track filtering, activity profile storage and the
// companion program's installer. It keeps what the code hands it (EngineStandIn_t) and answers
// from that: no city, address, contact, capability, image or queued overlay exists until the
// code puts one there.
using System;
using System.Collections.Generic;
using System.Drawing;
using bc;

/// <summary>A city of a map product's city index, as the stand-in keeps it.</summary>
internal sealed class CityEntry_t
{
	public string Name;
	public int Latitude;
	public int Longitude;
}

internal unsafe partial class Module1
{
	// ---- The city finder: the cities kept for a product ("Cities", product id).

	private static List<CityEntry_t> FinderCities(CityFinderImpl_t* aImpl)
	{
		return EngineStandIn_t.Answer<List<CityEntry_t>>("CityFinderCities", (IntPtr)aImpl) ?? new List<CityEntry_t>();
	}

	/// <summary>A finder over the product's cities; a product with no cities kept has no city index (null).</summary>
	internal static CityFinderImpl_t* CreateCityFinder(uint aProductId)
	{
		List<CityEntry_t> vCities = EngineStandIn_t.Answer<List<CityEntry_t>>("Cities", aProductId);
		if (vCities == null)
		{
			return null;
		}
		CityFinderImpl_t* vImpl = (CityFinderImpl_t*)@new(4u);
		*(uint*)vImpl = aProductId;
		EngineStandIn_t.Keep("CityFinderCities", (IntPtr)vImpl, vCities);
		return vImpl;
	}

	internal static void DestroyCityFinder(CityFinderImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("CityFinderCities", (IntPtr)aImpl, null);
		delete(aImpl);
	}

	internal static uint ExactCityMatch(CityFinderImpl_t* aImpl, string aLocationString)
	{
		List<CityEntry_t> vCities = FinderCities(aImpl);
		for (int vIndex = 0; vIndex < vCities.Count; vIndex++)
		{
			if (string.Equals(vCities[vIndex].Name, aLocationString, StringComparison.CurrentCultureIgnoreCase))
			{
				return (uint)vIndex;
			}
		}
		return uint.MaxValue;
	}

	internal static void CityPosition(CityFinderImpl_t* aImpl, uint aCityIndex, geo.Position_t* aResult)
	{
		List<CityEntry_t> vCities = FinderCities(aImpl);
		if (aCityIndex < (uint)vCities.Count)
		{
			*(int*)aResult = vCities[(int)aCityIndex].Latitude;
			*(int*)((byte*)aResult + 4) = vCities[(int)aCityIndex].Longitude;
		}
	}

	internal static void CityMatchList(CityFinderImpl_t* aImpl, string aText, int aMaxMatches, List<string> aMatches)
	{
		foreach (CityEntry_t vCity in FinderCities(aImpl))
		{
			if (aMatches.Count >= aMaxMatches)
			{
				break;
			}
			if (vCity.Name.StartsWith(aText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase))
			{
				aMatches.Add(vCity.Name);
			}
		}
	}

	// ---- The address finder: each component finder answers from the names kept for it
	// ("AddressComponents", finder) and remembers its last results and the selected one.

	internal static Native.AddressFindComponentDataProvider_t* CreateAddressFindComponentDataProvider()
	{
		Native.AddressFindComponentDataProvider_t* vProvider = (Native.AddressFindComponentDataProvider_t*)@new(4u);
		*(int*)vProvider = 0;
		return vProvider;
	}

	internal static void GetAddressFinderResults(Native.AddressFindComponentFinderIntf_t* aFinder, IList<string> aResultList, int aNumberOfItems, string aSearchString)
	{
		List<string> vResults = new List<string>();
		foreach (string vName in EngineStandIn_t.Answer<IEnumerable<string>>("AddressComponents", (IntPtr)aFinder) ?? new string[0])
		{
			if (vResults.Count >= aNumberOfItems)
			{
				break;
			}
			if (vName.StartsWith(aSearchString ?? string.Empty, StringComparison.CurrentCultureIgnoreCase))
			{
				vResults.Add(vName);
				aResultList.Add(vName);
			}
		}
		EngineStandIn_t.Keep("AddressFinderResults", (IntPtr)aFinder, vResults);
		ClearAddressComponentSelection(aFinder);
	}

	internal static bool HasAddressComponentSelection(Native.AddressFindComponentFinderIntf_t* aFinder)
	{
		return EngineStandIn_t.Answer<string>("AddressComponentSelection", (IntPtr)aFinder) != null;
	}

	internal static void ClearAddressComponentSelection(Native.AddressFindComponentFinderIntf_t* aFinder)
	{
		EngineStandIn_t.Keep("AddressComponentSelection", (IntPtr)aFinder, null);
	}

	/// <summary>Selects the result at aIndex of the last results; an index past them selects nothing.</summary>
	internal static void SetSelectedAddressComponentIndex(Native.AddressFindComponentFinderIntf_t* aFinder, uint aIndex)
	{
		List<string> vResults = EngineStandIn_t.Answer<List<string>>("AddressFinderResults", (IntPtr)aFinder);
		EngineStandIn_t.Keep("AddressComponentSelection", (IntPtr)aFinder, vResults != null && aIndex < (uint)vResults.Count ? vResults[(int)aIndex] : null);
	}

	// ---- Base station contacts: what was kept for each snapshot.

	internal static string GetContactStatusString(bsm.ContactSnapshot_t* aContact)
	{
		return EngineStandIn_t.Answer<string>("ContactStatus", (IntPtr)aContact) ?? string.Empty;
	}

	internal static double GetContactDistance(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<double>("ContactDistance", (IntPtr)aContact); }
	internal static double GetContactDistanceTraveled(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<double>("ContactDistanceTraveled", (IntPtr)aContact); }
	internal static double GetContactSpeed(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<double>("ContactSpeed", (IntPtr)aContact); }
	internal static int GetContactBatteryLevel(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<int>("ContactBatteryLevel", (IntPtr)aContact); }
	internal static int GetContactGpsSignalLevel(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<int>("ContactGpsSignalLevel", (IntPtr)aContact); }
	internal static int GetContactCommSignalLevel(bsm.ContactSnapshot_t* aContact) { return EngineStandIn_t.Answer<int>("ContactCommSignalLevel", (IntPtr)aContact); }

	// ---- Image lists and DIB sections: a native block each, with the images kept for it.

	private static gdi.ImageList_t* NamedImageList(string aName)
	{
		IntPtr vList = EngineStandIn_t.Answer<IntPtr>(aName, null);
		if (vList == IntPtr.Zero)
		{
			vList = (IntPtr)@new(4u);
			EngineStandIn_t.Keep(aName, null, vList);
			EngineStandIn_t.Keep("ImageListImages", vList, new List<Image>());
		}
		return (gdi.ImageList_t*)vList;
	}

	internal static gdi.ImageList_t* GetSignalBarsImageList() { return NamedImageList("SignalBarsImageList"); }
	internal static gdi.ImageList_t* GetBatteryImageList() { return NamedImageList("BatteryImageList"); }

	/// <summary>The list's image at aIndex; none there gives null.</summary>
	internal static Image GetImageListImage(gdi.ImageList_t* aList, int aIndex)
	{
		List<Image> vImages = EngineStandIn_t.Answer<List<Image>>("ImageListImages", (IntPtr)aList);
		return vImages != null && aIndex >= 0 && aIndex < vImages.Count ? vImages[aIndex] : null;
	}

	/// <summary>The DIB section shown for a dynamic image list item: the one kept for it.</summary>
	internal static gdi.DibSection_t* GetDibSection(gdi.DynamicImageListItem_t* aItem)
	{
		return (gdi.DibSection_t*)EngineStandIn_t.Answer<IntPtr>("DibSection", (IntPtr)aItem);
	}

	internal static int GetDibSectionWidth(gdi.DibSection_t* aDib)
	{
		Image vImage = EngineStandIn_t.Answer<Image>("DibSectionImage", (IntPtr)aDib);
		return vImage == null ? 0 : vImage.Width;
	}

	internal static int GetDibSectionHeight(gdi.DibSection_t* aDib)
	{
		Image vImage = EngineStandIn_t.Answer<Image>("DibSectionImage", (IntPtr)aDib);
		return vImage == null ? 0 : vImage.Height;
	}

	/// <summary>The insert tools' marker: a DIB section of its own (freed with delete); the engine draws no image into it here.</summary>
	internal static gdi.DibSection_t* CreateInsertMarker()
	{
		gdi.DibSection_t* vDib = (gdi.DibSection_t*)@new(4u);
		*(int*)vDib = 0;
		return vDib;
	}

	// ---- Devices.

	/// <summary>Whether the capabilities kept for the list ("Capabilities", list) name aCapability.</summary>
	internal static bool HasCapability(Standard.CapabilityList* aCapabilities, gdx.Capability_t aCapability)
	{
		ICollection<gdx.Capability_t> vCapabilities = EngineStandIn_t.Answer<ICollection<gdx.Capability_t>>("Capabilities", (IntPtr)aCapabilities);
		return vCapabilities != null && vCapabilities.Contains(aCapability);
	}

	// ---- Queued overlay transfers: each queue an 8-byte block whose count at +4 follows the ids kept for it.

	internal static Standard.CustomOverlayList* ConstructCustomOverlayList(Standard.CustomOverlayList* aList)
	{
		*(int*)aList = 0;
		aList->_Mysize = 0u;
		return aList;
	}

	internal static Standard.JnxOverlaysSet* ConstructJnxOverlaysSet(Standard.JnxOverlaysSet* aSet)
	{
		*(int*)aSet = 0;
		aSet->_Mysize = 0u;
		return aSet;
	}

	private static void QueueOverlays(void* aQueue, IEnumerable<string> aIds)
	{
		HashSet<string> vQueued = EngineStandIn_t.Answer<HashSet<string>>("QueuedOverlays", (IntPtr)aQueue);
		if (vQueued == null)
		{
			vQueued = new HashSet<string>();
			EngineStandIn_t.Keep("QueuedOverlays", (IntPtr)aQueue, vQueued);
		}
		foreach (string vId in aIds ?? new string[0])
		{
			vQueued.Add(vId);
		}
		*(uint*)((byte*)aQueue + 4) = (uint)vQueued.Count;
	}

	/// <summary>Queues the database's overlays whose transfer did not complete (the ids kept for it).</summary>
	internal static void QueueIncompleteOverlays(Standard.KmlOverlayTree* aKovls, Standard.JnxOverlayTree* aJovls, gdb.Database_t* aData)
	{
		QueueOverlays(aKovls, EngineStandIn_t.Answer<IEnumerable<string>>("IncompleteKmlOverlays", (IntPtr)aData));
		QueueOverlays(aJovls, EngineStandIn_t.Answer<IEnumerable<string>>("IncompleteJnxOverlays", (IntPtr)aData));
	}

	// ---- Map pieces.

	internal static void UpdateTrailOverlay(MapDisplay.Trail_t* aTrail, MapDisplay.GeoProjectorIntf_t* aProjector, Standard.NativeValue* aSegments)
	{
		EngineStandIn_t.Keep("TrailOverlay", (IntPtr)aTrail, new object[] { (IntPtr)aProjector, (IntPtr)aSegments });
	}

	/// <summary>Keeps the filter asked for the track (by kind, value, selected points only, keep the original).</summary>
	internal static void FilterTrack(gdb.Track_t* aTrack, int aType, double aValue, bool aSelectedOnly, bool aSaveOriginal)
	{
		EngineStandIn_t.Keep("TrackFilter", (IntPtr)aTrack, new object[] { aType, aValue, aSelectedOnly, aSaveOriginal });
	}

	/// <summary>The number of track points in the selection's sub-selection; none without one.</summary>
	internal static int GetTrackSubSelectionSize()
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		return EngineStandIn_t.Answer<bool>("TrackSubSelection", (IntPtr)vImpl) ? EngineStandIn_t.Answer<int>("TrackSubSelectionSize", (IntPtr)vImpl) : 0;
	}

	// ---- Activity profiles (kept with the others in ActivityProfiles()).

	/// <summary>Stores the profile (a new one for id 0, numbered after the highest id) with its name, vehicle, image and hidden state.</summary>
	internal static void SaveActivityProfile(int aProfileId, string aName, int aVehicleProfileId, string aImagePath, bool aHidden)
	{
		Dictionary<int, string> vProfiles = ActivityProfiles();
		if (aProfileId == 0)
		{
			foreach (int vId in vProfiles.Keys)
			{
				aProfileId = Math.Max(aProfileId, vId);
			}
			aProfileId++;
		}
		vProfiles[aProfileId] = aName;
		EngineStandIn_t.Keep("ActivityProfileDetails", aProfileId, new object[] { aVehicleProfileId, aImagePath, aHidden });
	}

	/// <summary>The profile the routes share (as SetRoutesActivityProfile kept it); 0 when they differ or have none.</summary>
	internal static int GetRoutesActivityProfile(IList<UserDataKey_t> aRoutes)
	{
		int vShared = 0;
		for (int vIndex = 0; aRoutes != null && vIndex < aRoutes.Count; vIndex++)
		{
			int vProfile = EngineStandIn_t.Answer<int>("RouteActivityProfile", aRoutes[vIndex]);
			if (vIndex > 0 && vProfile != vShared)
			{
				return 0;
			}
			vShared = vProfile;
		}
		return vShared;
	}

	/// <summary>The companion program's installer is not part of this build: the request is kept, nothing is installed.</summary>
	internal static void InstallDorlerenExpress()
	{
		EngineStandIn_t.Keep("InstallDorlerenExpress", null, true);
	}
}
