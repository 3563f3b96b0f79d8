// Stand-in for the native engine's finders, devices and map pieces that the program calls and
// that are not part of it: the map products' city index and the address finder's component
// lists, base station contacts, device capability lists, DIB sections and image lists, the
// queued overlay transfers, trail overlays, track filtering, activity profile storage and the
// companion program's installer, the adventure builder's recipes, the stored JNX overlays and
// cloud devices' accounts. It keeps what the code hands it (EngineStandIn_t) and answers from
// that: no city, address, contact, capability, image, queued overlay, adventure recipe or
// account exists until the code puts one there.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

	/// <summary>Draws the image kept for the DIB section (none kept: nothing) at aBounds' top left, at its size.</summary>
	internal static void DrawDibSection(Graphics aGraphics, gdi.DibSection_t* aDib, Rectangle aBounds)
	{
		Image vImage = EngineStandIn_t.Answer<Image>("DibSectionImage", (IntPtr)aDib);
		if (vImage != null)
		{
			aGraphics.DrawImage(vImage, aBounds.X, aBounds.Y, vImage.Width, vImage.Height);
		}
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

	/// <summary>
	/// Filters the track's points (or its selected points), keeping each point's time, elevation and
	/// name with it; the range's first and last points always stay. Distance keeps a point that lies
	/// at least aValue metres from the last point kept, Time one at least aValue seconds after it (a
	/// track with every point's time only); Maximum Points keeps the aValue points that the track's shape needs
	/// most (ShapePoints), Auto the points that stray from the line between their neighbours by more
	/// than the range's extent over 2^(aValue + 3) (level 0, Fewer, keeps the fewest). The original
	/// is kept as a copy first when asked.
	/// </summary>
	internal static void FilterTrack(gdb.Track_t* aTrack, int aType, double aValue, bool aSelectedOnly, bool aSaveOriginal)
	{
		EngineStandIn_t.Keep("TrackFilter", (IntPtr)aTrack, new object[] { aType, aValue, aSelectedOnly, aSaveOriginal });
		UserItem_t vTrack = UserItemOfBlock("Tracks", aTrack);
		bc.TrackFilterDialog_t.FilterType_t vType = (bc.TrackFilterDialog_t.FilterType_t)aType;
		if (vTrack == null || vTrack.Points.Count < 3 || (vType == bc.TrackFilterDialog_t.FilterType_t.eTime && (vTrack.Times.Count != vTrack.Points.Count || vTrack.Times.Contains(default(DateTime)))))
		{
			return;
		}
		if (aSaveOriginal)
		{
			InsertLine(GetDataStore(), "Tracks", UserItemName((void*)vTrack.Id), vTrack.At(0, vTrack.Points.Count));
		}
		int vFirst = 0;
		int vLast = vTrack.Points.Count - 1;
		if (aSelectedOnly && !GetActiveTrackSubSelection(out vFirst, out vLast))
		{
			return;
		}
		List<long> vPoints = vTrack.Points;
		HashSet<int> vKept;
		switch (vType)
		{
			case bc.TrackFilterDialog_t.FilterType_t.eDistance:
				vKept = SpacedPoints(vFirst, vLast, (aKept, aNext) => { long vFrom = vPoints[aKept], vTo = vPoints[aNext]; return PositionDistance((geo.Position_t*)&vFrom, (geo.Position_t*)&vTo) >= aValue; });
				break;
			case bc.TrackFilterDialog_t.FilterType_t.eTime:
				vKept = SpacedPoints(vFirst, vLast, (aKept, aNext) => (vTrack.Times[aNext] - vTrack.Times[aKept]).TotalSeconds >= aValue);
				break;
			case bc.TrackFilterDialog_t.FilterType_t.eAuto:
				List<long> vRange = vPoints.GetRange(vFirst, vLast - vFirst + 1);
				double vExtent = Math.Sqrt(Math.Pow(vRange.Max(aPoint => (double)(int)aPoint) - vRange.Min(aPoint => (double)(int)aPoint), 2) + Math.Pow(vRange.Max(aPoint => (double)(int)(aPoint >> 32)) - vRange.Min(aPoint => (double)(int)(aPoint >> 32)), 2));
				vKept = ShapePoints(vPoints, vFirst, vLast, int.MaxValue, Math.Max(vExtent / Math.Pow(2.0, aValue + 3), double.Epsilon));
				break;
			default:
				vKept = ShapePoints(vPoints, vFirst, vLast, (int)aValue, 0.0);
				break;
		}
		vTrack.TakePoints(vTrack.At(Enumerable.Range(0, vPoints.Count).Where(aIndex => aIndex < vFirst || aIndex > vLast || vKept.Contains(aIndex))));
		CountPoints(vTrack);
		Updated(vTrack);
	}

	/// <summary>The range's first and last points, and each point between for which aFarEnough(the last point kept, it) holds.</summary>
	private static HashSet<int> SpacedPoints(int aFirst, int aLast, Func<int, int, bool> aFarEnough)
	{
		HashSet<int> vKept = new HashSet<int> { aFirst, aLast };
		for (int vIndex = aFirst + 1, vLastKept = aFirst; vIndex < aLast; vIndex++)
		{
			if (aFarEnough(vLastKept, vIndex))
			{
				vKept.Add(vIndex);
				vLastKept = vIndex;
			}
		}
		return vKept;
	}

	/// <summary>
	/// The points of the range that its shape needs most: its first and last, then, while fewer than
	/// aMaximum are kept, the point farthest from the line between the kept points around it, as
	/// long as it lies at least aTolerance (semicircles) from that line.
	/// </summary>
	internal static HashSet<int> ShapePoints(List<long> aPoints, int aFirst, int aLast, int aMaximum, double aTolerance)
	{
		List<int> vKept = new List<int> { aFirst, aLast };
		while (vKept.Count < aMaximum)
		{
			int vBest = -1;
			double vFarthest = aTolerance;
			for (int vGap = 1; vGap < vKept.Count; vGap++)
			{
				for (int vIndex = vKept[vGap - 1] + 1; vIndex < vKept[vGap]; vIndex++)
				{
					double vOff = OffLine(aPoints[vKept[vGap - 1]], aPoints[vKept[vGap]], aPoints[vIndex]);
					if (vBest < 0 ? vOff >= vFarthest : vOff > vFarthest)
					{
						vBest = vIndex;
						vFarthest = vOff;
					}
				}
			}
			if (vBest < 0)
			{
				break;
			}
			vKept.Insert(~vKept.BinarySearch(vBest), vBest);
		}
		return new HashSet<int>(vKept);
	}

	/// <summary>How far the point lies from the line between aFrom and aTo (in semicircles, latitude and longitude taken as plane coordinates).</summary>
	private static double OffLine(long aFrom, long aTo, long aPoint)
	{
		double vX = (int)(aTo >> 32) - (double)(int)(aFrom >> 32), vY = (int)aTo - (double)(int)aFrom;
		double vPx = (int)(aPoint >> 32) - (double)(int)(aFrom >> 32), vPy = (int)aPoint - (double)(int)aFrom;
		double vLength = vX * vX + vY * vY;
		double vAlong = vLength == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, (vPx * vX + vPy * vY) / vLength));
		return Math.Sqrt(Math.Pow(vPx - vAlong * vX, 2) + Math.Pow(vPy - vAlong * vY, 2));
	}

	/// <summary>The number of track points in the selection's sub-selection; none without one.</summary>
	internal static int GetTrackSubSelectionSize()
	{
		int vFirst;
		int vLast;
		return GetActiveTrackSubSelection(out vFirst, out vLast) ? vLast - vFirst + 1 : 0;
	}

	// ---- Activity profiles (kept with the others in ActivityProfiles()).

	/// <summary>Stores the profile (a new one for id 0, with an id no profile has had: one after the last handed out, LastId) with its name, vehicle, image and hidden state, also in its file.</summary>
	internal static void SaveActivityProfile(int aProfileId, string aName, int aVehicleProfileId, string aImagePath, bool aHidden)
	{
		Dictionary<int, string> vProfiles = ActivityProfiles();
		bool vAdded = aProfileId == 0;
		if (vAdded)
		{
			aProfileId = NewActivityProfileId();
		}
		vProfiles[aProfileId] = aName;
		EngineStandIn_t.Keep("ActivityProfileDetails", aProfileId, new object[] { aVehicleProfileId, aImagePath, aHidden });
		WriteActivityProfile(aProfileId, aName, aVehicleProfileId, aImagePath, aHidden);
		if (vAdded)
		{
			ActivityProfileListener.NotifyActivityProfileAdded(aProfileId);
		}
		else
		{
			ActivityProfileListener.NotifyActivityProfileUpdated(aProfileId);
		}
	}

	/// <summary>The profile the routes share (as their tags hold it); 0 when they differ or have none.</summary>
	internal static int GetRoutesActivityProfile(IList<UserDataKey_t> aRoutes)
	{
		int vShared = 0;
		for (int vIndex = 0; aRoutes != null && vIndex < aRoutes.Count; vIndex++)
		{
			RouteTag_t vTag = RouteTag_t.Route(aRoutes[vIndex].Name);
			int vProfile = vTag == null ? 0 : vTag.ProfileId;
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

	// ---- Map product searches: the POI categories kept for the search parameters
	// ("PoiCategories", parameters): each category's label and its subcategories' labels.

	private static List<KeyValuePair<IntPtr, List<IntPtr>>> PoiCategories(mpl.SearchParameters_t* aParameters)
	{
		return EngineStandIn_t.Answer<List<KeyValuePair<IntPtr, List<IntPtr>>>>("PoiCategories", (IntPtr)aParameters) ?? new List<KeyValuePair<IntPtr, List<IntPtr>>>();
	}

	internal static int PoiCategoryCount(mpl.SearchParameters_t* aParameters) { return PoiCategories(aParameters).Count; }
	internal static MapFeatures.ItemLabel_t* PoiCategoryLabel(mpl.SearchParameters_t* aParameters, int aCategory) { return (MapFeatures.ItemLabel_t*)PoiCategories(aParameters)[aCategory].Key; }
	internal static int PoiSubCategoryCount(mpl.SearchParameters_t* aParameters, int aCategory) { return PoiSubCategories(aParameters, aCategory).Count; }
	internal static MapFeatures.ItemLabel_t* PoiSubCategoryLabel(mpl.SearchParameters_t* aParameters, int aCategory, int aIndex) { return (MapFeatures.ItemLabel_t*)PoiSubCategories(aParameters, aCategory)[aIndex]; }

	/// <summary>The subcategories of the category whose label holds the id aCategory; an unknown category has none.</summary>
	private static List<IntPtr> PoiSubCategories(mpl.SearchParameters_t* aParameters, int aCategory)
	{
		foreach (KeyValuePair<IntPtr, List<IntPtr>> vCategory in PoiCategories(aParameters))
		{
			if (*(int*)vCategory.Key == aCategory)
			{
				return vCategory.Value;
			}
		}
		return new List<IntPtr>();
	}

	// ---- Adventures: the metadata's tags and cover photo as kept for it.

	internal static IEnumerable<string> GetMetadataTags(adv.Adventure_t.Metadata_t* aMetadata)
	{
		return EngineStandIn_t.Answer<IEnumerable<string>>("MetadataTags", (IntPtr)aMetadata) ?? new string[0];
	}

	internal static string GetMetadataCoverPhoto(adv.Adventure_t.Metadata_t* aMetadata)
	{
		return EngineStandIn_t.Answer<string>("MetadataCoverPhoto", (IntPtr)aMetadata) ?? string.Empty;
	}

	// ---- The adventure builder: one possible adventure for each target track (without targets,
	// each track of the sources), named as the track ("AdventureRecipe", recipe: score, name,
	// synopsis; "RecipeTrack", recipe: the track's id). Made, the adventure holds its track as its
	// main track and in its own database, and joins the adventure manager and the display.

	/// <summary>An empty list of possible adventures (a native block, freed with delete).</summary>
	internal static void* CreateAdventureList()
	{
		void* vList = @new(12u);
		*(long*)vList = 0;
		*(int*)((byte*)vList + 8) = 0;
		EngineStandIn_t.Keep("AdventureList", (IntPtr)vList, new List<IntPtr>());
		return vList;
	}

	private static List<IntPtr> AdventureRecipes(void* aList)
	{
		return EngineStandIn_t.Answer<List<IntPtr>>("AdventureList", (IntPtr)aList) ?? new List<IntPtr>();
	}

	internal static void FindPossibleAdventures(void* aList, IList<DisplayGroup_t> aSources, Standard.TrackList* aTargetTracks)
	{
		List<IntPtr> vTracks = aTargetTracks != null ? new List<IntPtr>(EngineStandIn_t.Answer<List<IntPtr>>("TrackListIds", (IntPtr)aTargetTracks) ?? new List<IntPtr>()) : new List<IntPtr>();
		foreach (DisplayGroup_t vSource in aTargetTracks == null && aSources != null ? aSources : new DisplayGroup_t[0])
		{
			foreach (IntPtr vTrack in new List<IntPtr>(UserTable("Tracks", StoreDatabase(vSource.DataStore)).Keys))
			{
				if (!vTracks.Contains(vTrack)) vTracks.Add(vTrack);
			}
		}
		List<IntPtr> vRecipes = new List<IntPtr>();
		foreach (IntPtr vTrack in vTracks)
		{
			IntPtr vRecipe = (IntPtr)@new(4u);
			*(int*)vRecipe = 0;
			EngineStandIn_t.Keep("AdventureRecipe", vRecipe, new object[] { 0, UserItemName((void*)vTrack), string.Empty });
			EngineStandIn_t.Keep("RecipeTrack", vRecipe, vTrack);
			vRecipes.Add(vRecipe);
		}
		EngineStandIn_t.Keep("AdventureList", (IntPtr)aList, vRecipes);
	}

	internal static int AdventureRecipeCount(void* aList) { return AdventureRecipes(aList).Count; }
	internal static adv.AdventureRecipe_t* AdventureRecipeAt(void* aList, int aIndex) { return (adv.AdventureRecipe_t*)AdventureRecipes(aList)[aIndex]; }

	private static object RecipeValue(adv.AdventureRecipe_t* aRecipe, int aIndex)
	{
		object[] vValues = EngineStandIn_t.Answer<object[]>("AdventureRecipe", (IntPtr)aRecipe);
		return vValues != null && aIndex < vValues.Length ? vValues[aIndex] : null;
	}

	internal static int GetAdventureRecipeScore(adv.AdventureRecipe_t* aRecipe) { return RecipeValue(aRecipe, 0) is int ? (int)RecipeValue(aRecipe, 0) : 0; }
	internal static string GetAdventureRecipeName(adv.AdventureRecipe_t* aRecipe) { return RecipeValue(aRecipe, 1) as string; }
	internal static string GetAdventureRecipeSynopsis(adv.AdventureRecipe_t* aRecipe) { return RecipeValue(aRecipe, 2) as string; }

	/// <summary>
	/// The adventure the recipe makes (a native block with its id, a wide string, at 960), named
	/// as its track, which is its main track and in its database; the manager adds its group,
	/// ready, under Adventures and the display shows it, selected (the wizard's photo, video and
	/// annotation tools add to the selected group). A recipe makes its adventure once (Back and
	/// Next again give the same one).
	/// </summary>
	internal static bc.Adventure_t CreateAdventure(adv.AdventureRecipe_t* aRecipe)
	{
		gdb.TrackId_t* vTrack = (gdb.TrackId_t*)EngineStandIn_t.Answer<IntPtr>("RecipeTrack", (IntPtr)aRecipe);
		UserItem_t vItem = UserItemOf(vTrack);
		bc.Adventure_t vMade = EngineStandIn_t.Answer<bc.Adventure_t>("RecipeAdventure", (IntPtr)aRecipe);
		if (vItem == null || vMade != null)
		{
			return vMade;
		}
		adv.Adventure_t* vAdventure = (adv.Adventure_t*)@new((uint)sizeof(adv.Adventure_t));
		memset(vAdventure, 0, sizeof(adv.Adventure_t));
		fixed (char* vId = Guid.NewGuid().ToString())
		{
			AssignCharacters(ClearString((Standard.NativeString*)((byte*)vAdventure + 960)), vId, 36u);
		}
		SetAdventureName(vAdventure, GetAdventureRecipeName(aRecipe));
		SetAdventureDescription(vAdventure, string.Empty);
		SetAdventureActivity(vAdventure, string.Empty);
		SetAdventureMainTrack(vAdventure, vTrack);
		UserTable("Tracks", GetAdventureDatabase(vAdventure))[(IntPtr)vTrack] = vItem.Item;
		int vHandle = (int)vAdventure;
		bc.Adventure_t vGroup = GetAdventureManager().Add((App.Core.NativeHandle5*)&vHandle);
		vGroup.SetIsReady(true);
		EngineStandIn_t.Keep("AdventureGroup", (IntPtr)vAdventure, vGroup);
		EngineStandIn_t.Keep("RecipeAdventure", (IntPtr)aRecipe, vGroup);
		GetDisplayGroupManager().AddDisplayGroup(vGroup, true);
		GetSelection().SelectDisplayGroup(vGroup.Id);
		return vGroup;
	}

	/// <summary>The adventure's own database as kept for it; else an empty one, made once and kept.</summary>
	internal static gdb.Database_t* GetAdventureDatabase(adv.Adventure_t* aAdventure)
	{
		gdb.Database_t* vDatabase = (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("AdventureDatabase", (IntPtr)aAdventure);
		if (vDatabase == null)
		{
			vDatabase = ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
			EngineStandIn_t.Keep("AdventureDatabase", (IntPtr)aAdventure, (IntPtr)vDatabase);
		}
		return vDatabase;
	}

	/// <summary>The adventure's own store, made once: its database is the adventure's.</summary>
	internal static bc.DataStore_t* GetAdventureDataStore(adv.Adventure_t* aAdventure)
	{
		bc.DataStore_t* vStore = (bc.DataStore_t*)EmptyBlock("AdventureDataStore", (IntPtr)aAdventure, 4u);
		EngineStandIn_t.Keep("StoreDatabase", (IntPtr)vStore, (IntPtr)GetAdventureDatabase(aAdventure));
		return vStore;
	}

	internal static void SetAdventureMainTrack(adv.Adventure_t* aAdventure, gdb.TrackId_t* aTrack)
	{
		EngineStandIn_t.Keep("AdventureMainTrack", (IntPtr)aAdventure, (IntPtr)aTrack);
	}

	internal static bool IsAdventureMainTrack(adv.Adventure_t* aAdventure, gdb.TrackId_t* aTrack)
	{
		return aTrack != null && EngineStandIn_t.Answer<IntPtr>("AdventureMainTrack", (IntPtr)aAdventure) == (IntPtr)aTrack;
	}

	// ---- A route's driving direction lines: the lines sub-selected and zoomed to, kept for the route.

	internal static void SetRouteLinesSubSelection(RouteTag_t aRoute, List<int> aLines)
	{
		EngineStandIn_t.Keep("RouteLinesSubSelection", aRoute, new List<int>(aLines));
	}

	internal static List<int> GetRouteLinesSubSelection(RouteTag_t aRoute)
	{
		List<int> vLines = EngineStandIn_t.Answer<List<int>>("RouteLinesSubSelection", aRoute);
		return vLines != null ? new List<int>(vLines) : new List<int>();
	}

	internal static void ZoomToRouteLines(RouteTag_t aRoute, List<int> aLines)
	{
		EngineStandIn_t.Keep("ZoomedRouteLines", aRoute, new List<int>(aLines));
	}

	/// <summary>Whether the queued set holds the overlay (by its id's text at +28).</summary>
	internal static bool JnxOverlaysSetContains(Standard.JnxOverlaysSet* aSet, gdb.JnxOverlayDataId_t* aId)
	{
		HashSet<string> vQueued = EngineStandIn_t.Answer<HashSet<string>>("QueuedOverlays", (IntPtr)aSet);
		return vQueued != null && aId != null && vQueued.Contains(ToManagedString((Standard.NativeString*)((byte*)aId + 28)));
	}

	/// <summary>The stored JNX overlays are the engine's: the load is kept for the application controller.</summary>
	internal static void LoadJnxData(void* aApplicationController)
	{
		EngineStandIn_t.Keep("JnxDataLoaded", (IntPtr)aApplicationController, true);
	}

	/// <summary>No account service: a cloud device's user name is the one kept for it, else empty.</summary>
	internal static string GetCloudDeviceUsername(gdx.LegacyCloudDevice_t* aDevice)
	{
		return EngineStandIn_t.Answer<string>("CloudDeviceUsername", (IntPtr)aDevice) ?? string.Empty;
	}

	/// <summary>An animator for the adventure (a native block of its own, freed with delete); none without an adventure.</summary>
	internal static bc.AdventureModeAnimator_t* CreateAdventureModeAnimator(bc.Adventure_t aAdventure)
	{
		if (aAdventure == null)
		{
			return null;
		}
		bc.AdventureModeAnimator_t* vAnimator = (bc.AdventureModeAnimator_t*)@new((uint)sizeof(bc.AdventureModeAnimator_t));
		for (int vIndex = 0; vIndex < sizeof(bc.AdventureModeAnimator_t); vIndex++)
		{
			((byte*)vAnimator)[vIndex] = 0;
		}
		// The heap hands out freed blocks again: what was kept for an earlier animator goes.
		foreach (string vKept in new[] { "AnimatorListeners", "PlaybackSpeed", "PlaybackDistance" })
		{
			EngineStandIn_t.Keep(vKept, (IntPtr)vAnimator, null);
		}
		EngineStandIn_t.Keep("AnimatorAdventure", (IntPtr)vAnimator, aAdventure);
		UserItem_t vTrack = AnimatorTrack(vAnimator);
		EngineStandIn_t.Keep("AnimatorTotalDistance", (IntPtr)vAnimator, vTrack == null ? 0.0 : PathLength(vTrack.Points));
		// Its timer (a GC handle at 220) steps it on the thread of the object that
		// SetAnimatorSynchronizingObject hands it; a tick queued before a stop is dropped.
		System.Timers.Timer vTimer = new System.Timers.Timer(gcAnimatorStep * 1000.0);
		IntPtr vHandle = (IntPtr)vAnimator;
		vTimer.Elapsed += (aSender, aArgs) => { if (vTimer.Enabled) AdvanceAnimation(vHandle, gcAnimatorStep); };
		*(int*)((byte*)vAnimator + 220) = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(vTimer));
		// The adventure goes on the map, which the main view's display draws (nothing, here) again.
		if (MasterDisplay() != null)
		{
			DrawDisplay((IntPtr)MasterDisplay());
		}
		return vAnimator;
	}

	/// <summary>The seconds between two steps of a running animator, which plays its track in a minute at 1x.</summary>
	private const double gcAnimatorStep = 0.1;

	/// <summary>The played adventure's main track, as the store keeps it.</summary>
	private static UserItem_t AnimatorTrack(bc.AdventureModeAnimator_t* aAnimator)
	{
		bc.Adventure_t vAdventure = EngineStandIn_t.Answer<bc.Adventure_t>("AnimatorAdventure", (IntPtr)aAnimator);
		IntPtr vTrack = vAdventure == null ? IntPtr.Zero : EngineStandIn_t.Answer<IntPtr>("AdventureMainTrack", (IntPtr)vAdventure.Adventure);
		return vTrack == IntPtr.Zero ? null : UserItemOf((void*)vTrack);
	}

	/// <summary>
	/// A running animator moves on by the seconds at its playback speed and tells its listeners
	/// where it is; at the end of the track it stops.
	/// </summary>
	private static void AdvanceAnimation(IntPtr aAnimator, double aSeconds)
	{
		adv.AdventureModeAnimator_t* vAnimator = (adv.AdventureModeAnimator_t*)aAnimator;
		if (vAnimator->state != AnimatorStateBits_t.Running)
		{
			return;
		}
		double vTotal = GetAnimatorTotalDistance((bc.AdventureModeAnimator_t*)vAnimator);
		double vStep = vTotal / 60.0 * PlaybackSpeed((bc.AdventureModeAnimator_t*)vAnimator) * aSeconds;
		EngineStandIn_t.Keep("PlaybackDistance", aAnimator, Math.Min(vTotal, EngineStandIn_t.Answer<double>("PlaybackDistance", aAnimator) + vStep));
		TellAnimatorPosition((bc.AdventureModeAnimator_t*)vAnimator);
		if (EngineStandIn_t.Answer<double>("PlaybackDistance", aAnimator) >= vTotal)
		{
			StopAnimation(vAnimator);
		}
	}

	/// <summary>
	/// The listeners hear the point at the played distance along the track (on its leg, in a
	/// straight line), the leg's course and speed, and the track's time there.
	/// </summary>
	private static void TellAnimatorPosition(bc.AdventureModeAnimator_t* aAnimator)
	{
		UserItem_t vTrack = AnimatorTrack(aAnimator);
		if (vTrack == null || vTrack.Points.Count == 0)
		{
			return;
		}
		double vDistance = EngineStandIn_t.Answer<double>("PlaybackDistance", (IntPtr)aAnimator);
		long vPosition = PointAlong(vTrack.Points, vDistance, out int vIndex, out double vPart);
		vIndex = Math.Min(vIndex, vTrack.Points.Count - 1);
		int vFrom = Math.Max(0, vIndex - 1);
		long vStart = vTrack.Points[vFrom], vEnd = vTrack.Points[vIndex];
		double vLeg = PositionDistance((geo.Position_t*)&vStart, (geo.Position_t*)&vEnd);
		bool vTimed = vTrack.Times.Count == vTrack.Points.Count;
		TimeSpan vLegTime = vTimed ? vTrack.Times[vIndex] - vTrack.Times[vFrom] : TimeSpan.Zero;
		string vTime = vTimed ? (vTrack.Times[vFrom] + TimeSpan.FromSeconds(Math.Round(vLegTime.TotalSeconds * vPart))).ToLocalTime().ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty;
		Standard.NativeString* vText = NewNativeString(vTime);
		foreach (AdventureModeAnimatorEvents_t vListener in AnimatorListeners((adv.AdventureModeAnimator_t*)aAnimator))
		{
			vListener.OnAdventureModeAnimatorPositionUpdated(vDistance, (geo.Position_t*)&vPosition, Course((geo.Position_t*)&vStart, (geo.Position_t*)&vEnd));
			vListener.OnAdventureModeAnimatorDistanceChanged(vDistance);
			vListener.OnAdventureModeAnimatorSpeedChanged(vLegTime.TotalSeconds > 0.0 ? vLeg / vLegTime.TotalSeconds : 0.0);
			vListener.OnAdventureModeAnimatorAdventureModeTimeChanged(vText);
		}
		TidyString(vText, true, 0u);
		delete(vText);
	}

	/// <summary>
	/// A map view's adventure mode view controller (a native block of its own; the 2D and the 3D
	/// view each have one). It listens to the animator and, once told a position, draws over its
	/// view the played track, fitted to the view with north up, and a marker at the animator's
	/// position, until adventure mode ends.
	/// </summary>
	internal static void* CreateAdventureModeViewController(bc.AdventureModeAnimator_t* aAnimator, MapView_t aView)
	{
		void* vController = @new(4u);
		*(int*)vController = 0;
		UserItem_t vTrack = AnimatorTrack(aAnimator);
		long? vAt = null;
		AdventureModeAnimatorEvents_t vEvents = new AdventureModeAnimatorEvents_t();
		vEvents.AdventureModeAnimatorPositionUpdated += (aDistance, aPosition, aBearing) =>
		{
			vAt = *(long*)aPosition;
			aView.Invalidate();
		};
		System.Windows.Forms.PaintEventHandler vPaint = (aSender, aArgs) =>
		{
			// The track keeps clear of the band at the bottom where the playback bar sits.
			Rectangle vArea = aView.ClientRectangle;
			vArea.Height = Math.Max(41, vArea.Height - 120);
			if (vAt.HasValue) PaintAdventure(aArgs.Graphics, vArea, vTrack.Points, vAt.Value);
		};
		aView.Paint += vPaint;
		AdventureModeController_t.AdventureModeEndHandler_t vEnd = null;
		vEnd = () =>
		{
			aView.Paint -= vPaint;
			aView.Invalidate();
			GetAdventureModeController().AdventureModeEnd -= vEnd;
		};
		GetAdventureModeController().AdventureModeEnd += vEnd;
		AddAnimatorListener(aAnimator, vEvents);
		return vController;
	}

	/// <summary>The track's points fitted into the bounds (a plain background under them) and a marker at the position.</summary>
	private static void PaintAdventure(Graphics aGraphics, Rectangle aBounds, List<long> aPoints, long aAt)
	{
		List<long> vAll = new List<long>(aPoints) { aAt };
		double vNorth = vAll.Max(aPoint => DisplayView_t.LatitudeOf((geo.Position_t*)&aPoint)), vSouth = vAll.Min(aPoint => DisplayView_t.LatitudeOf((geo.Position_t*)&aPoint));
		double vEast = vAll.Max(aPoint => DisplayView_t.LongitudeOf((geo.Position_t*)&aPoint)), vWest = vAll.Min(aPoint => DisplayView_t.LongitudeOf((geo.Position_t*)&aPoint));
		double vWidth = Math.Cos((vNorth + vSouth) / 2.0 * Math.PI / 180.0);
		double vScale = Math.Min(Math.Max(1, aBounds.Width - 40) / Math.Max(1e-9, (vEast - vWest) * vWidth), (aBounds.Height - 40) / Math.Max(1e-9, vNorth - vSouth));
		Func<long, PointF> vScreen = aPoint => new PointF(
			(float)(aBounds.Left + aBounds.Width / 2.0 + (DisplayView_t.LongitudeOf((geo.Position_t*)&aPoint) - (vEast + vWest) / 2.0) * vWidth * vScale),
			(float)(aBounds.Top + aBounds.Height / 2.0 - (DisplayView_t.LatitudeOf((geo.Position_t*)&aPoint) - (vNorth + vSouth) / 2.0) * vScale));
		aGraphics.Clear(Color.FromArgb(230, 232, 220));
		aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		if (aPoints.Count > 1)
		{
			aGraphics.DrawLines(Pens.DarkMagenta, aPoints.Select(vScreen).ToArray());
		}
		PointF vAt = vScreen(aAt);
		RectangleF vMark = new RectangleF(vAt.X - 6, vAt.Y - 6, 12, 12);
		aGraphics.FillEllipse(Brushes.White, vMark);
		aGraphics.DrawEllipse(Pens.DarkBlue, vMark);
	}

	// ---- The BirdsEye imagery service: no service here. Sessions, metadata requests and
	// subscription activations are refused; the factory keeps the area it is given.

	internal static gcs.OverlayFactory_t* CreateOverlayFactory()
	{
		gcs.OverlayFactory_t* vFactory = (gcs.OverlayFactory_t*)@new(8u);
		*(long*)vFactory = 0;
		return vFactory;
	}

	internal static bc.OverlayFactoryClient_t* CreateOverlayFactoryClient(bc.BirdsEyeImageryDownloadDialog_t aDialog)
	{
		bc.OverlayFactoryClient_t* vClient = (bc.OverlayFactoryClient_t*)@new(4u);
		*(int*)vClient = 0;
		EngineStandIn_t.Keep("OverlayFactoryClient", (IntPtr)vClient, aDialog);
		return vClient;
	}

	// A JNX file's overlay infos: a vector (begin, end) of 56-byte entries, each queued by its address.

	private static string OverlayInfoKey(Standard.NativeVector2* aInfos, uint aIndex)
	{
		return "OverlayInfo:" + (*(int*)aInfos + (int)aIndex * 56).ToString("X8");
	}

	/// <summary>No unlock service: the overlay info at aIndex is not unlocked for the device and joins the locked queue.</summary>
	internal static void ProcessJnxOverlayUnlock(gcs.OverlayFactory_t* aFactory, Standard.NativeVector2* aInfos, uint aIndex, DataDevice_t aDevice, Standard.JnxOverlaysSet* aUnlocked, Standard.JnxOverlaysSet* aLocked)
	{
		QueueOverlays(aLocked, new string[] { OverlayInfoKey(aInfos, aIndex) });
	}

	/// <summary>Every overlay info of the JNX file joins the locked queue.</summary>
	internal static void QueueLockedJnxOverlays(Standard.NativeVector2* aInfos, Standard.JnxOverlaysSet* aLocked)
	{
		List<string> vKeys = new List<string>();
		for (uint vIndex = 0; vIndex < (uint)((*((int*)aInfos + 1) - *(int*)aInfos) / 56); vIndex++)
		{
			vKeys.Add(OverlayInfoKey(aInfos, vIndex));
		}
		QueueOverlays(aLocked, vKeys);
	}

	/// <summary>Whether every queued overlay was kept as bought a la carte ("ALaCarteOverlay", its key); an empty queue is not.</summary>
	internal static bool AreALaCarteOverlays(Standard.JnxOverlaysSet* aOverlays)
	{
		HashSet<string> vQueued = EngineStandIn_t.Answer<HashSet<string>>("QueuedOverlays", (IntPtr)aOverlays);
		if (vQueued == null || vQueued.Count == 0)
		{
			return false;
		}
		foreach (string vKey in vQueued)
		{
			if (!EngineStandIn_t.Answer<bool>("ALaCarteOverlay", vKey))
			{
				return false;
			}
		}
		return true;
	}

	internal static bool OverlayFactoryStartSession(gcs.OverlayFactory_t* aFactory) { return false; }
	internal static bool OverlayFactoryRequestProviderMetadata(gcs.OverlayFactory_t* aFactory) { return false; }

	/// <summary>No subscription service: an activation never succeeds.</summary>
	internal static bool OverlayFactoryActivateSubscription(gcs.OverlayFactory_t* aFactory, string aUsername) { return false; }
	internal static bool OverlayFactoryActivateSubscription(gcs.OverlayFactory_t* aFactory, string aUsername, uint aSubscription) { return false; }

	internal static void OverlayFactorySetBoundingBox(gcs.OverlayFactory_t* aFactory, geo.Box_t* aBox)
	{
		geo.Box_t* vBox = (geo.Box_t*)EmptyBlock("OverlayFactoryBox", (IntPtr)aFactory, 20u);
		if (aBox != null && aBox != vBox)
		{
			*vBox = *aBox;
		}
	}

	/// <summary>The area the factory was last given (an empty box before).</summary>
	internal static geo.Box_t* OverlayFactoryProviderBoundingBox(gcs.OverlayFactory_t* aFactory)
	{
		geo.Box_t* vBox = (geo.Box_t*)EngineStandIn_t.Answer<IntPtr>("OverlayFactoryBox", (IntPtr)aFactory);
		return vBox != null ? vBox : InitializeBox((geo.Box_t*)EmptyBlock("OverlayFactoryBox", (IntPtr)aFactory, 20u));
	}

	internal static ulong OverlayFactoryEstimatedFileSize(gcs.OverlayFactory_t* aFactory) { return EngineStandIn_t.Answer<ulong>("EstimatedFileSize", (IntPtr)aFactory); }
	internal static double OverlayFactoryEstimatedArea(gcs.OverlayFactory_t* aFactory) { return EngineStandIn_t.Answer<double>("EstimatedArea", (IntPtr)aFactory); }
	internal static double OverlayFactoryExpiringALaCarteSqKm(gcs.OverlayFactory_t* aFactory) { return EngineStandIn_t.Answer<double>("ExpiringALaCarteSqKm", (IntPtr)aFactory); }
	internal static gcs.TileCountStatus_t OverlayFactoryTileCountStatus(gcs.OverlayFactory_t* aFactory) { return EngineStandIn_t.Answer<gcs.TileCountStatus_t>("TileCountStatus", (IntPtr)aFactory); }

	// The overlay, its id and file exist only once the service has made them (kept for the factory).
	internal static gdb.JnxOverlayDataId_t* OverlayFactoryCreateOverlayId(gcs.OverlayFactory_t* aFactory) { return (gdb.JnxOverlayDataId_t*)EngineStandIn_t.Answer<IntPtr>("OverlayId", (IntPtr)aFactory); }
	internal static gdb.JnxOverlayData_t* OverlayFactoryCreateOverlay(gcs.OverlayFactory_t* aFactory, string aName) { return (gdb.JnxOverlayData_t*)EngineStandIn_t.Answer<IntPtr>("Overlay", (IntPtr)aFactory); }
	internal static jnx.File_t* OverlayFactoryCreateJnxFile(gcs.OverlayFactory_t* aFactory) { return (jnx.File_t*)EngineStandIn_t.Answer<IntPtr>("JnxFile", (IntPtr)aFactory); }

	/// <summary>A database holding the overlay under its id (a zeroed database block; the overlay is kept for it).</summary>
	internal static gdb.Database_t* CreateOverlayDatabase(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		gdb.Database_t* vDatabase = ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
		EngineStandIn_t.Keep("DatabaseOverlay", (IntPtr)vDatabase, new object[] { (IntPtr)aId, (IntPtr)aOverlay });
		return vDatabase;
	}

	internal static void ZoomToRegion(geo.Region_t* aRegion)
	{
		EngineStandIn_t.Keep("ZoomedRegion", null, (IntPtr)aRegion);
	}

	// ---- The account service: not here. A login or display name is handed in and no one is signed in.

	internal static void SubmitLogin(gcs.LoginGuiControllerCallbackIntf_t* aClient, string aUsername, string aPassword, bool aRememberMe)
	{
		EngineStandIn_t.Keep("LoginUsername", (IntPtr)aClient, aUsername);
	}

	internal static void SubmitDisplayName(gcs.LoginGuiControllerCallbackIntf_t* aClient, string aDisplayName)
	{
		EngineStandIn_t.Keep("DisplayName", (IntPtr)aClient, aDisplayName);
	}

	// ---- Names and projection.

	/// <summary>
	/// The display mode's name: the one kept for it, else a name for its value (several enum names
	/// share a value, so the enum's own name would be any of them).
	/// </summary>
	internal static Standard.NativeString* GetDisplayModeName(gdb.DisplayMode_t aMode)
	{
		IntPtr vName = EngineStandIn_t.Answer<IntPtr>("DisplayModeName", aMode);
		if (vName == IntPtr.Zero)
		{
			string[] vNames = { "Symbol Only", "Symbol and Name", "Symbol and Description", "Photo", "Photo Always" };
			vName = (IntPtr)NewNativeString((int)aMode >= 0 && (int)aMode < vNames.Length ? vNames[(int)aMode] : aMode.ToString());
			EngineStandIn_t.Keep("DisplayModeName", aMode, vName);
		}
		return (Standard.NativeString*)vName;
	}

	/// <summary>A label of the program's string table: the one kept for the id, else empty.</summary>
	internal static string LoadResourceString(uint aId)
	{
		return EngineStandIn_t.Answer<string>("ResourceString", aId) ?? string.Empty;
	}

	/// <summary>The screen point of the position through the projector's kept projection; none kept gives the origin.</summary>
	internal static Point ProjectPosition(GeoProjectorIntf_t* aProjector, geo.Position_t* aPosition)
	{
		Func<int, int, Point> vProject = EngineStandIn_t.Answer<Func<int, int, Point>>("Projection", (IntPtr)aProjector);
		return vProject == null ? Point.Empty : vProject(*(int*)aPosition, *(int*)((byte*)aPosition + 4));
	}

	// ---- Imagery providers and finder results: what was kept for each.

	internal static string GetProviderName(gcs.Provider_t* aProvider) { return EngineStandIn_t.Answer<string>("ProviderName", (IntPtr)aProvider) ?? string.Empty; }
	internal static bool IsProviderVisibleOnMap(gcs.Provider_t* aProvider) { return EngineStandIn_t.Answer<bool>("ProviderVisibleOnMap", (IntPtr)aProvider); }

	/// <summary>The resolution options kept for the vector: each option's handle and name.</summary>
	private static List<KeyValuePair<IntPtr, string>> ResolutionOptions(Standard.ProviderResolutionOptionVector* aOptions)
	{
		return EngineStandIn_t.Answer<List<KeyValuePair<IntPtr, string>>>("ResolutionOptions", (IntPtr)aOptions) ?? new List<KeyValuePair<IntPtr, string>>();
	}

	internal static IEnumerable<string> GetProviderResolutionOptionNames(Standard.ProviderResolutionOptionVector* aOptions)
	{
		List<string> vNames = new List<string>();
		foreach (KeyValuePair<IntPtr, string> vOption in ResolutionOptions(aOptions))
		{
			vNames.Add(vOption.Value);
		}
		return vNames;
	}

	internal static Standard.ProviderResolutionOptionHandle* GetProviderResolutionOption(Standard.ProviderResolutionOptionVector* aOptions, uint aIndex)
	{
		List<KeyValuePair<IntPtr, string>> vOptions = ResolutionOptions(aOptions);
		return aIndex < (uint)vOptions.Count ? (Standard.ProviderResolutionOptionHandle*)vOptions[(int)aIndex].Key : null;
	}

	internal static string GetResultName(fnd.ResultIntf_t* aResult) { return EngineStandIn_t.Answer<string>("ResultName", (IntPtr)aResult) ?? string.Empty; }
	internal static string GetResultLabel(fnd.ResultIntf_t* aResult) { return EngineStandIn_t.Answer<string>("ResultLabel", (IntPtr)aResult) ?? string.Empty; }
	internal static int GetResultSymbolIndex(fnd.ResultIntf_t* aResult) { return EngineStandIn_t.Answer<int>("ResultSymbolIndex", (IntPtr)aResult); }

	/// <summary>The logo image files the installed map products name (kept with the products); none installed, none.</summary>
	internal static IList<string> GetLogoImageFiles()
	{
		return EngineStandIn_t.Answer<IList<string>>("LogoImageFiles", null) ?? new List<string>();
	}

	// ---- Track id lists: a 12-byte block each, with the ids kept for it.

	private static Standard.TrackList* NewTrackList(List<IntPtr> aIds)
	{
		Standard.TrackList* vList = (Standard.TrackList*)@new(12u);
		for (int vIndex = 0; vIndex < 12; vIndex++)
		{
			((byte*)vList)[vIndex] = 0;
		}
		EngineStandIn_t.Keep("TrackListIds", (IntPtr)vList, aIds);
		return vList;
	}

	internal static Standard.TrackList* CopyTrackList(Standard.TrackList* aTracks)
	{
		return NewTrackList(new List<IntPtr>(EngineStandIn_t.Answer<List<IntPtr>>("TrackListIds", (IntPtr)aTracks) ?? new List<IntPtr>()));
	}

	internal static Standard.TrackList* CreateTrackList(Database.TrackId_t* aTrackId)
	{
		return NewTrackList(new List<IntPtr> { (IntPtr)aTrackId });
	}

	/// <summary>A copy of the overlay id: its own block with the key text (at 28) copied.</summary>
	internal static gdb.JnxOverlayDataId_t* CopyJnxOverlayDataId(gdb.JnxOverlayDataId_t* aId)
	{
		byte* vCopy = (byte*)@new(52u);
		for (int vIndex = 0; vIndex < 52; vIndex++)
		{
			vCopy[vIndex] = 0;
		}
		Standard.NativeString* vKey = ClearString((Standard.NativeString*)(vCopy + 28));
		string vText = aId == null ? string.Empty : ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		fixed (char* vChars = vText)
		{
			AssignCharacters(vKey, vChars, (uint)vText.Length);
		}
		return (gdb.JnxOverlayDataId_t*)vCopy;
	}

	/// <summary>No imagery service: a refund request is never sent.</summary>
	internal static bool OverlayFactoryRequestRefund(gcs.OverlayFactory_t* aFactory, gdb.JnxOverlayDataId_t* aId) { return false; }

	/// <summary>An observer of the active data for the events object (its own block, freed with delete). The active data is
	/// the selection's first item of each kind, so a change of the selection is a change of the active data.</summary>
	internal static void* ConstructActiveDataObserver(bv.ActiveDataEventsImpl_t aEvents, gdb.ActiveData_t* aActiveData)
	{
		void* vObserver = @new(8u);
		*(long*)vObserver = 0;
		EngineStandIn_t.Keep("ActiveDataObserver", (IntPtr)vObserver, new object[] { aEvents, (IntPtr)aActiveData });
		GetSelection().Events().SelectionChanged += aEvents.OnActiveDataChanged;
		return vObserver;
	}

	// ---- Printing: the canvases are blocks of their own; the map engine draws no image here.

	internal static bc.PrintCanvasMapImage_t* CreatePrintMapImage()
	{
		bc.PrintCanvasMapImage_t* vCanvas = (bc.PrintCanvasMapImage_t*)@new(4u);
		*(int*)vCanvas = 0;
		return vCanvas;
	}

	internal static PrintCanvasMinimapImage_t* CreatePrintMinimapImage()
	{
		PrintCanvasMinimapImage_t* vCanvas = (PrintCanvasMinimapImage_t*)@new(4u);
		*(int*)vCanvas = 0;
		return vCanvas;
	}

	internal static Gdiplus.Bitmap* RenderMinimapImage(PrintCanvasMinimapImage_t* aCanvas, geo.Position_t* aCenter, gdi.Rect_t* aExtents, uint aZoomLevel)
	{
		EngineStandIn_t.Keep("MinimapRender", (IntPtr)aCanvas, new object[] { *(long*)aCenter, aZoomLevel });
		return (Gdiplus.Bitmap*)EngineStandIn_t.Answer<IntPtr>("MinimapImage", (IntPtr)aCanvas);
	}

	/// <summary>
	/// Compares the MTP storages attached (the ids kept as "MtpStorages") with the known ids: the
	/// known ones no longer attached are named removed, and the known ids become the attached ones.
	/// New storages get no device here (the device engine is not part of this build).
	/// </summary>
	internal static void FindMtpDevices(HashSet<string> aKnownIds, List<Device_t> aAddedDevices, HashSet<string> aRemovedIds, List<string> aErrorMessages)
	{
		HashSet<string> vAttached = new HashSet<string>(EngineStandIn_t.Answer<IEnumerable<string>>("MtpStorages", null) ?? new string[0]);
		foreach (string vId in aKnownIds)
		{
			if (!vAttached.Contains(vId))
			{
				aRemovedIds.Add(vId);
			}
		}
		aKnownIds.IntersectWith(vAttached);
	}

	internal static void UpdateRasterBasemap(byte* aManager, byte* aProvider, geo.Region_t* aRegion)
	{
		EngineStandIn_t.Keep("RasterBasemap", (IntPtr)aManager, new object[] { (IntPtr)aProvider, (IntPtr)aRegion });
	}

	/// <summary>An empty photo list: its photos and skipped photos, two zeroed 12-byte vectors.</summary>
	internal static NativePhotoCollection* CreatePhotoCollection()
	{
		return (NativePhotoCollection*)memset(@new(24u), 0, 24);
	}

	/// <summary>No imagery service: a validation request is never sent.</summary>
	internal static bool OverlayFactoryValidateOverlay(gcs.OverlayFactory_t* aFactory, jnx.File_t* aFile) { return false; }

	internal static void ClearTrackSubSelection(ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("TrackSubSelection", (IntPtr)GetSelectionImpl(), false);
	}

	/// <summary>The default image of a data list image type: the one kept for it, else a blank 24x24 image (the symbol set is the engine's).</summary>
	internal static Image GetDefaultSymbolImage(FolderDataListImageList_t.ImageTypes_t aType)
	{
		Image vImage = EngineStandIn_t.Answer<Image>("DefaultSymbolImage", aType);
		if (vImage == null)
		{
			vImage = new Bitmap(24, 24);
			EngineStandIn_t.Keep("DefaultSymbolImage", aType, vImage);
		}
		return vImage;
	}

	/// <summary>The symbol's image as kept for it, else a blank 16x16 placeholder (a frame, kept for it); no symbol (invalid), none.</summary>
	internal static Image GetSymbolImage(gdb.Symbol_t aSymbol)
	{
		Image vImage = EngineStandIn_t.Answer<Image>("SymbolImage", aSymbol);
		if (vImage == null && aSymbol != gdb.Symbol_t.invalid)
		{
			vImage = new Bitmap(16, 16);
			using (Graphics vGraphics = Graphics.FromImage(vImage))
			{
				vGraphics.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
			}
			EngineStandIn_t.Keep("SymbolImage", aSymbol, vImage);
		}
		return vImage;
	}

	/// <summary>
	/// The engine's waypoint symbols (no map product's symbol set is installed here) by group, each
	/// with its name: symbol 1 is the first named, and so on in this order (0 is Symbol_t.invalid, no
	/// symbol; 1 and 2 are the geocache symbols FINDTYPE and NOTFINDTYPE).
	/// </summary>
	private static readonly KeyValuePair<string, string[]>[] cWaypointSymbols =
	{
		new KeyValuePair<string, string[]>("Geocaches", new[] { "Geocache Found", "Geocache" }),
		new KeyValuePair<string, string[]>("Markers", new[] { "Flag", "Pin", "Circle", "Square", "Triangle", "Diamond", "Star" }),
		new KeyValuePair<string, string[]>("Places", new[] { "Residence", "Building", "Parking Area", "Gas Station", "Restaurant", "Lodging", "Shopping Center", "Hospital" }),
		new KeyValuePair<string, string[]>("Outdoors", new[] { "Trail Head", "Summit", "Campground", "Picnic Area", "Drinking Water", "Scenic Area", "Fishing Area", "Boat Ramp" }),
	};

	/// <summary>The waypoint symbols of the image set by group: each group's name and its symbols with their names, in symbol order.</summary>
	internal static List<KeyValuePair<string, List<KeyValuePair<gdb.Symbol_t, string>>>> WaypointSymbolGroups(gdb.WaypointImages_t* aImages)
	{
		List<KeyValuePair<string, List<KeyValuePair<gdb.Symbol_t, string>>>> vGroups = new List<KeyValuePair<string, List<KeyValuePair<gdb.Symbol_t, string>>>>();
		int vSymbol = 1;
		foreach (KeyValuePair<string, string[]> vGroup in cWaypointSymbols)
		{
			vGroups.Add(new KeyValuePair<string, List<KeyValuePair<gdb.Symbol_t, string>>>(vGroup.Key, vGroup.Value.Select(aName => new KeyValuePair<gdb.Symbol_t, string>(aImages->Symbol(vSymbol++), aName)).ToList()));
		}
		return vGroups;
	}

	/// <summary>The symbol's image as an image list item (one a symbol, kept) whose DIB section shows GetSymbolImage's image.</summary>
	internal static gdi.DynamicImageListItem_t* GetSymbolImageItem(gdb.Symbol_t aSymbol)
	{
		IntPtr vItem = EngineStandIn_t.Answer<IntPtr>("SymbolImageItem", aSymbol);
		if (vItem == IntPtr.Zero)
		{
			vItem = (IntPtr)@new(4u);
			*(int*)vItem = 0;
			IntPtr vDib = (IntPtr)@new(4u);
			*(int*)vDib = 0;
			EngineStandIn_t.Keep("SymbolImageItem", aSymbol, vItem);
			EngineStandIn_t.Keep("DibSection", vItem, vDib);
		}
		EngineStandIn_t.Keep("DibSectionImage", EngineStandIn_t.Answer<IntPtr>("DibSection", vItem), GetSymbolImage(aSymbol));
		return (gdi.DynamicImageListItem_t*)vItem;
	}

	/// <summary>The main view zooms to the positions.</summary>
	internal static void ZoomToPositions(List<PositionTag_t> aPositions)
	{
		ShowPositions(aPositions.ConvertAll(aPosition => *(long*)aPosition.NativePosition), true);
	}

	/// <summary>The main view's display (its master display; none before the view has one).</summary>
	internal static map.DisplayIntf_t* MasterDisplay()
	{
		return bc.MapDisplayCollection_t.InstanceExists ? (map.DisplayIntf_t*)GetMapProductsController().GetMasterDisplay() : null;
	}

	/// <summary>The main view's display centres on the position.</summary>
	internal static void PanToPosition(PositionTag_t aPosition)
	{
		ShowPositions(new List<long> { *(long*)aPosition.NativePosition }, false);
	}

	/// <summary>The warning kept for the overlay under the product selection; none, none.</summary>
	internal static string JnxOverlayWarning(gdb.JnxOverlayDataId_t* aId, tdb.ProductSelection_t* aSelection)
	{
		return EngineStandIn_t.Answer<string>("JnxOverlayWarning", new KeyValuePair<IntPtr, IntPtr>((IntPtr)aId, (IntPtr)aSelection)) ?? string.Empty;
	}

	// ---- Trip planner data: airports and airlines kept ("Airports", "Airlines"), matched by text.

	internal static IEnumerable<AirportInfo_t> FindAirports(string aText)
	{
		List<AirportInfo_t> vFound = new List<AirportInfo_t>();
		foreach (AirportInfo_t vAirport in EngineStandIn_t.Answer<IEnumerable<AirportInfo_t>>("Airports", null) ?? new AirportInfo_t[0])
		{
			if (TextMatches(vAirport.Name, aText) || TextMatches(vAirport.City, aText) || TextMatches(vAirport.Code, aText))
			{
				vFound.Add(vAirport);
			}
		}
		return vFound;
	}

	internal static IEnumerable<string> FindAirlines(string aText)
	{
		List<string> vFound = new List<string>();
		foreach (string vAirline in EngineStandIn_t.Answer<IEnumerable<string>>("Airlines", null) ?? new string[0])
		{
			if (TextMatches(vAirline, aText))
			{
				vFound.Add(vAirline);
			}
		}
		return vFound;
	}

	private static bool TextMatches(string aValue, string aText)
	{
		return aValue != null && aValue.IndexOf(aText, StringComparison.CurrentCultureIgnoreCase) >= 0;
	}

	// ---- The folder database's lists and list folders: each new one gets the next id and keeps
	// its parent folder and name; trips' hubs and days are ordered by the index kept for them.

	private static int NewFolderEntry(bc.FolderDatabaseImpl_t* aDatabase, int aParentId, string aName, bool aIsFolder)
	{
		if (string.IsNullOrEmpty(aName))
		{
			// An entry made with no name gets the first "New List" / "New Folder" (then "... 2", "... 3") that no other entry of its parent holds.
			bc.DisplayGroup_t vParent = FolderDatabaseTag(aDatabase, aParentId, true) ?? FolderDatabaseTag(aDatabase, aParentId, false);
			string vBase = aIsFolder ? "New Folder" : "New List";
			aName = vBase;
			for (int vNumber = 2; vParent != null && vParent.Children.Exists(aChild => aChild.Name == aName); vNumber++)
			{
				aName = vBase + " " + vNumber;
			}
		}
		int vId = EngineStandIn_t.Answer<int>("FolderDatabaseNextId", (IntPtr)aDatabase) + 1;
		EngineStandIn_t.Keep("FolderDatabaseNextId", (IntPtr)aDatabase, vId);
		EngineStandIn_t.Keep("FolderEntry", new KeyValuePair<IntPtr, int>((IntPtr)aDatabase, vId), new object[] { aParentId, aName, aIsFolder });
		return vId;
	}

	internal static int CreateFolderList(bc.FolderDatabaseImpl_t* aDatabase, int aParentId, string aName) { return NewFolderEntry(aDatabase, aParentId, aName, false); }
	internal static int CreateFolderListFolder(bc.FolderDatabaseImpl_t* aDatabase, int aParentId, string aName) { return NewFolderEntry(aDatabase, aParentId, aName, true); }

	internal static int GetTripHubIndex(gfi.Database_t* aDatabase, int aListFolderId) { return EngineStandIn_t.Answer<int>("TripHubIndex", new KeyValuePair<IntPtr, int>((IntPtr)aDatabase, aListFolderId)); }
	internal static int GetTripDayIndex(gfi.Database_t* aDatabase, int aListId) { return EngineStandIn_t.Answer<int>("TripDayIndex", new KeyValuePair<IntPtr, int>((IntPtr)aDatabase, aListId)); }

	// The list record's kind as kept for it.
	internal static bool IsSmartList(NativeInterop.ListHandle aList) { return EngineStandIn_t.Answer<bool>("SmartList", (IntPtr)(gfi.List_t*)aList); }
	internal static bool IsUnlistedList(NativeInterop.ListHandle aList) { return EngineStandIn_t.Answer<bool>("UnlistedList", (IntPtr)(gfi.List_t*)aList); }

	/// <summary>Writes the trip's itinerary page: the trip's name, its hubs, their days and each day's stops.</summary>
	internal static void WriteTripItinerary(int aTripFolderId, string aPath)
	{
		Func<string, string> vHtml = System.Net.WebUtility.HtmlEncode;
		bc.ListFolderTag_t vTrip = GetFeatures().ListFolder(aTripFolderId);
		System.Text.StringBuilder vPage = new System.Text.StringBuilder("<html><body><h1>" + vHtml(vTrip.Name) + "</h1>");
		foreach (bc.ListFolderTag_t vHub in vTrip.Children.FindAll(aGroup => aGroup is bc.ListFolderTag_t))
		{
			vPage.Append("<h2>" + vHtml(vHub.Name) + "</h2>");
			foreach (bc.ListTag_t vDay in vHub.Children.FindAll(aGroup => aGroup is bc.ListTag_t))
			{
				vPage.Append("<h3>" + vHtml(vDay.Name) + "</h3><ol>");
				foreach (IntPtr vStop in GetItineraryWaypoints(vDay.ListId))
				{
					vPage.Append("<li>" + vHtml(UserItemName((void*)vStop)) + "</li>");
				}
				vPage.Append("</ol>");
			}
		}
		System.IO.File.WriteAllText(aPath, vPage.Append("</body></html>").ToString());
	}

	internal static gdb.RoutePreferencesIntf_t* GetRoutePreferences(gdb.RouteId_t* aRouteId)
	{
		return (gdb.RoutePreferencesIntf_t*)EngineStandIn_t.Answer<IntPtr>("RoutePreferences", (IntPtr)aRouteId);
	}

	// ---- The map display collection.

	internal static void DestroyMapDisplayCollection(bc.MapDisplayCollectionImpl_t* aImpl)
	{
		EngineStandIn_t.Keep("MapDisplayCollectionDestroyed", (IntPtr)aImpl, true);
	}

	/// <summary>The observer leaves its display's observers.</summary>
	internal static void DestroyMapEventsObserver(bc.MapEventsObserver_t* aObserver)
	{
		object[] vKept = EngineStandIn_t.Answer<object[]>("ConstructMapEventsObserver", (IntPtr)aObserver);
		if (vKept != null)
		{
			List<IntPtr> vObservers = EngineStandIn_t.Answer<List<IntPtr>>("DisplayObservers", vKept[1]);
			if (vObservers != null)
			{
				vObservers.Remove((IntPtr)aObserver);
			}
		}
		EngineStandIn_t.Keep("ConstructMapEventsObserver", (IntPtr)aObserver, null);
	}

	internal static void SelectProduct(bc.MapDisplayCollectionImpl_t* aImpl, uint aProductId)
	{
		EngineStandIn_t.Keep("SelectedProduct", (IntPtr)aImpl, aProductId);
	}

	/// <summary>The collection's master scale: the master display's (before there is one, a zeroed block kept for the collection).</summary>
	internal static MapDisplay.GeoScaleIntf_t* MasterScale(MapDisplay.DisplayCollection_t* aCollection)
	{
		map.DisplayIntf_t* vMaster = *(map.DisplayIntf_t**)((byte*)aCollection + 104);
		return vMaster == null ? (MapDisplay.GeoScaleIntf_t*)EmptyBlock("MasterScale", (IntPtr)aCollection, 16u) : (MapDisplay.GeoScaleIntf_t*)DisplayScale(vMaster);
	}

	// ---- Adventures' metadata set by the creation wizard, kept by the metadata's address where
	// GetMetadataName, GetMetadataDescription, GetMetadataActivity, GetMetadataTags and
	// GetMetadataCoverPhoto read it.

	private static void SetMetadataText(string aName, adv.Adventure_t* aAdventure, string aText)
	{
		IntPtr vMetadata = (IntPtr)(&aAdventure->Metadata);
		Standard.NativeString* vString = (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>(aName, vMetadata);
		if (vString == null)
		{
			EngineStandIn_t.Keep(aName, vMetadata, (IntPtr)NewNativeString(aText));
			return;
		}
		fixed (char* vChars = aText ?? string.Empty)
		{
			AssignCharacters(vString, vChars, (uint)(aText ?? string.Empty).Length);
		}
	}

	/// <summary>A new name is the adventure's display group's too.</summary>
	internal static void SetAdventureName(adv.Adventure_t* aAdventure, string aName)
	{
		SetMetadataText("MetadataName", aAdventure, aName);
		GetDisplayGroupManager().RenameDisplayGroupComplete(EngineStandIn_t.Answer<bc.Adventure_t>("AdventureGroup", (IntPtr)aAdventure), aName);
	}

	internal static void SetAdventureDescription(adv.Adventure_t* aAdventure, string aDescription) { SetMetadataText("MetadataDescription", aAdventure, aDescription); }
	internal static void SetAdventureActivity(adv.Adventure_t* aAdventure, string aActivity) { SetMetadataText("MetadataActivity", aAdventure, aActivity); }

	internal static void SetAdventureTags(adv.Adventure_t* aAdventure, List<string> aTags)
	{
		EngineStandIn_t.Keep("MetadataTags", (IntPtr)(&aAdventure->Metadata), new List<string>(aTags));
	}

	/// <summary>The photo file's path is kept as the cover, and the adventure's metadata listeners hear of it.</summary>
	internal static void SetAdventureCoverPhoto(adv.Adventure_t* aAdventure, string aPath)
	{
		EngineStandIn_t.Keep("MetadataCoverPhoto", (IntPtr)(&aAdventure->Metadata), aPath);
		((AdventureEventsImpl_t)GetAdventureManager().AdventureEvents).OnAdventureMetadataUpdated(aAdventure, adv.MetadataType_t.MetadataType_CoverPhoto);
	}

	// ---- Routes' directions: the items kept for the route id; its stops and via points: its points (Module1.UserData.cs).

	internal static void CreateRouteDisplayItems(gdb.RouteId_t* aRouteId, List<RouteDirectionItem_t> aDirections, List<RouteStopItem_t> aStops)
	{
		aDirections.AddRange(EngineStandIn_t.Answer<IEnumerable<RouteDirectionItem_t>>("RouteDirections", (IntPtr)aRouteId) ?? new RouteDirectionItem_t[0]);
		aStops.AddRange(RouteStops(aRouteId));
	}

	internal static void CreateRouteViaPointTags(gdb.RouteId_t* aRouteId, List<RouteWaypointTag_t> aViaPoints)
	{
		foreach (RouteStopItem_t vStop in RouteStops(aRouteId))
		{
			gdb.WaypointId_t* vWaypoint = FindWaypointId(StoreDatabase(GetDataStore()), vStop.Text);
			aViaPoints.Add(new RouteWaypointTag_t(vWaypoint == null ? null : CloneWaypointId(vWaypoint), false));
		}
	}

	/// <summary>The device is asked to eject (the device engine is not part of this build; the request is kept).</summary>
	internal static void EjectDevice(Device_t aDevice)
	{
		EngineStandIn_t.Keep("EjectRequested", aDevice, true);
	}

	// ---- The find engine: it keeps the search asked for ("Find") and runs it at once through the
	// client's callbacks. The user data finder hands back the library's waypoints, routes and
	// tracks whose name holds the text (all of them for no text), each as a result block with its
	// name, database, key and place (a route's or track's first point) kept for it; the map
	// finders (points of interest, addresses, trails, online listings) search map products' data,
	// and none is installed here, so they find nothing.

	/// <summary>aFilter null: the top results of every search type; else its search type only.</summary>
	internal static void StartFind(FinderClientIntf_t aClient, FindFilter_t aFilter, string aText)
	{
		EngineStandIn_t.Keep("Find", null, new object[] { aFilter, aText });
		aClient.SearchStarted();
		if (aFilter == null || aFilter.SearchType == SearchType_t.eUserData)
		{
			foreach (IntPtr vResult in FindUserData(aText))
			{
				aClient.UserDataFound((Native.UserDataResult_t*)vResult);
			}
			aClient.UserDataSearchComplete();
		}
		if (aFilter == null || aFilter.SearchType == SearchType_t.ePoint) aClient.POISearchComplete();
		if (aFilter == null || aFilter.SearchType == SearchType_t.eAddress) aClient.AddressSearchComplete();
		if (aFilter == null || aFilter.SearchType == SearchType_t.eNamedTrail) aClient.NamedTrailsSearchComplete();
		if (aFilter == null || aFilter.SearchType == SearchType_t.eYelp) aClient.YelpSearchComplete();
		aClient.SearchCompleted();
	}

	private static readonly string[] sFindTables = { "Waypoints", "Routes", "Tracks" };
	private static readonly UserDataKey_t.Type_t[] sFindKeyTypes = { UserDataKey_t.Type_t.eWaypoint, UserDataKey_t.Type_t.eRoute, UserDataKey_t.Type_t.eTrack };

	/// <summary>A result block for each of the library's items whose name holds aText (any case), best first (NameScore).</summary>
	private static List<IntPtr> FindUserData(string aText)
	{
		List<IntPtr> vResults = new List<IntPtr>();
		gdb.Database_t* vDatabase = StoreDatabase(GetDataStore());
		for (int vTable = 0; vTable < sFindTables.Length; vTable++)
		{
			foreach (IntPtr vId in UserTable(sFindTables[vTable], vDatabase).Keys)
			{
				string vName = UserItemName((void*)vId);
				if (vName.IndexOf(aText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase) < 0)
				{
					continue;
				}
				IntPtr vResult = (IntPtr)@new(4u);
				*(int*)vResult = 0;
				EngineStandIn_t.Keep("ResultName", vResult, vName);
				EngineStandIn_t.Keep("ResultLabel", vResult, vName);
				EngineStandIn_t.Keep("ResultDatabase", vResult, (IntPtr)vDatabase);
				EngineStandIn_t.Keep("ResultKey", vResult, new UserDataKey_t(vName, sFindKeyTypes[vTable]));
				UserItem_t vItem = UserItemOf((void*)vId);
				EngineStandIn_t.Keep("ResultPosition", vResult, vItem == null ? 0L : vItem.Points.Count > 0 ? vItem.Points[0] : vItem.Position);
				vResults.Add(vResult);
			}
		}
		return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(vResults, aResult => NameScore(EngineStandIn_t.Answer<string>("ResultName", aResult), aText ?? string.Empty, EngineStandIn_t.Answer<long>("ResultPosition", aResult), EngineStandIn_t.Answer<long>("FindCenter", null))));
	}

	internal static gdb.Database_t* GetUserDataResultDatabase(Native.UserDataResult_t* aResult) { return (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("ResultDatabase", (IntPtr)aResult); }
	internal static UserDataKey_t GetUserDataResultKey(Native.UserDataResult_t* aResult) { return EngineStandIn_t.Answer<UserDataKey_t>("ResultKey", (IntPtr)aResult); }

	/// <summary>Why a search type found nothing, for the find pane.</summary>
	internal static string GetFindHelpMessage(SearchType_t aSearchType)
	{
		return aSearchType == SearchType_t.eUserData ? "No user data matches the search." : "No installed map holds data for this search.";
	}

	internal static void CancelFind() { EngineStandIn_t.Keep("Find", null, null); }
	internal static void SetFindCenter(geo.Position_t* aPosition) { EngineStandIn_t.Keep("FindCenter", null, *(long*)aPosition); }
	internal static void ShowFindResultMarkers(bool aShow) { EngineStandIn_t.Keep("FindResultMarkers", null, aShow); }

	/// <summary>Whether the selected products hold items of the type (the types kept for the selection).</summary>
	internal static bool IsFindItemTypeSupported(tdb.ProductSelection_t* aSelection, mpl.Items_t aItem)
	{
		ICollection<mpl.Items_t> vTypes = EngineStandIn_t.Answer<ICollection<mpl.Items_t>>("FindItemTypes", (IntPtr)aSelection);
		return vTypes != null && vTypes.Contains(aItem);
	}

	// ---- A route's stops as the stops list edits them: the route's own points in the store (with
	// their names, elevations and shaping marks), its holders hearing of each change.

	/// <summary>The points of aPoints go in after the stop at aInsertAfter (-1: first; past the end: last).</summary>
	private static void InsertRouteStops(RouteTag_t aRoute, int aInsertAfter, UserItem_t aPoints)
	{
		InsertLinePoints(ResolveUserItem("Routes", aRoute.Id), aInsertAfter + 1, aPoints.At(0, aPoints.Points.Count));
	}

	/// <summary>The waypoints of the keys, in order: in the selected group's store, else the library.</summary>
	private static List<UserItem_t> KeyedWaypoints(IEnumerable<string> aNames)
	{
		return aNames.Select(aName => KeyedItem("Waypoints", aName)).Where(aWaypoint => aWaypoint != null).ToList();
	}

	internal static void InsertRouteStop(RouteTag_t aRoute, int aInsertAfter, gdb.WaypointId_t* aWaypoint)
	{
		InsertRouteStops(aRoute, aInsertAfter, UserItem_t.Through(KeyedWaypoints(new[] { UserItemName(aWaypoint) })));
	}

	/// <summary>A found waypoint with its name and elevation; another place as a point at its position, named as the result.</summary>
	internal static void InsertRouteStopFromResult(RouteTag_t aRoute, int aInsertAfter, FindResult_t aResult)
	{
		UserDataKey_t vKey = EngineStandIn_t.Answer<UserDataKey_t>("ResultKey", (IntPtr)aResult.NativeResult);
		IntPtr vFound = EngineStandIn_t.Answer<IntPtr>("ResultWaypoint", (IntPtr)aResult.NativeResult);
		List<UserItem_t> vWaypoints = vFound != IntPtr.Zero && UserItemOf((void*)vFound) != null ? new List<UserItem_t> { UserItemOf((void*)vFound) } : KeyedWaypoints(vKey != null && vKey.Type == UserDataKey_t.Type_t.eWaypoint ? new[] { vKey.Name } : new string[0]);
		UserItem_t vPoints = UserItem_t.Through(vWaypoints);
		if (vWaypoints.Count == 0)
		{
			geo.Position_t vPosition;
			GetResultPosition(aResult.NativeResult, &vPosition);
			vPoints.Points.Add(*(long*)&vPosition);
			vPoints.PointNames.Add(aResult.Name);
		}
		InsertRouteStops(aRoute, aInsertAfter, vPoints);
	}

	/// <summary>The waypoints among the data dropped, in order.</summary>
	internal static void InsertRouteStopsFromData(RouteTag_t aRoute, int aInsertAfter, IList<UserDataKey_t> aData)
	{
		InsertRouteStops(aRoute, aInsertAfter, UserItem_t.Through(KeyedWaypoints(aData.Where(aKey => aKey.Type == UserDataKey_t.Type_t.eWaypoint).Select(aKey => aKey.Name))));
	}

	/// <summary>The clipboard's waypoints go in as stops from the index on, in order.</summary>
	internal static void PasteSomeVias(int aIndex, RouteTag_t aRoute)
	{
		gdb.Database_t* vCopy = (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("ClipboardData", null);
		if (vCopy != null)
		{
			InsertRouteStops(aRoute, aIndex - 1, UserItem_t.Through(UserTable("Waypoints", vCopy).Keys.Select(aId => UserItemOf((void*)aId))));
		}
	}

	internal static void DeleteRouteStops(RouteTag_t aRoute, int[] aIndices)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRoute.Id);
		if (vRoute != null)
		{
			vRoute.TakePoints(vRoute.At(Enumerable.Range(0, vRoute.Points.Count).Where(aIndex => !aIndices.Contains(aIndex))));
			LineChanged(vRoute);
		}
	}

	/// <summary>Moves the stops at the indices (in their order) to follow the stop at aInsertAfter (-1: to the front).</summary>
	internal static void MoveRouteStops(RouteTag_t aRoute, int[] aIndices, int aInsertAfter)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRoute.Id);
		if (vRoute == null)
		{
			return;
		}
		List<int> vStops = Enumerable.Range(0, vRoute.Points.Count).ToList();
		List<int> vMoved = aIndices.Where(aIndex => aIndex >= 0 && aIndex < vStops.Count).Distinct().ToList();
		vStops.RemoveAll(vMoved.Contains);
		int vAt = aInsertAfter < 0 ? 0 : aInsertAfter >= vRoute.Points.Count ? vStops.Count : vMoved.Contains(aInsertAfter) ? Math.Min(aInsertAfter, vStops.Count) : vStops.IndexOf(aInsertAfter) + 1;
		vStops.InsertRange(vAt, vMoved);
		vRoute.TakePoints(vRoute.At(vStops));
		LineChanged(vRoute);
	}

	/// <summary>The route's points at the indices (its stops, one a point) become shaping points, or stops again; the route's holders hear of the update.</summary>
	internal static void SetRouteStopsShaping(RouteTag_t aRoute, int[] aIndices, bool aShaping)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRoute.Id);
		foreach (int vIndex in aIndices)
		{
			if (vRoute != null && vIndex >= 0 && vIndex < vRoute.Points.Count)
			{
				if (aShaping)
				{
					vRoute.ShapingPoints.Add(vRoute.Points[vIndex]);
				}
				else
				{
					vRoute.ShapingPoints.Remove(vRoute.Points[vIndex]);
				}
			}
		}
		if (vRoute != null)
		{
			LineChanged(vRoute);
		}
	}

	/// <summary>As the map's Divide: the route ends at the stop, a new route of its name goes on from it.</summary>
	internal static void DivideRouteAtStop(RouteTag_t aRoute, int aIndex)
	{
		UserItem_t vRoute = ResolveUserItem("Routes", aRoute.Id);
		if (vRoute != null && aIndex > 0 && aIndex < vRoute.Points.Count - 1)
		{
			long vAt = vRoute.Points[aIndex];
			Divide(vRoute, (geo.Position_t*)&vAt);
		}
	}

	/// <summary>The arrival time editor is the engine's: no time is edited here (false).</summary>
	internal static bool EditRouteStopArrivalTime(RouteTag_t aRoute, int aViaIndex) { return false; }

	/// <summary>Builds the collection's native part in the memory given (zeroed; the managed collection is kept for it) and answers it.</summary>
	internal static bc.MapDisplayCollectionImpl_t* ConstructMapDisplayCollection(bc.MapDisplayCollectionImpl_t* aMemory, bc.MapDisplayCollection_t aCollection)
	{
		for (int vIndex = 0; vIndex < sizeof(bc.MapDisplayCollectionImpl_t); vIndex++)
		{
			((byte*)aMemory)[vIndex] = 0;
		}
		EngineStandIn_t.Keep("MapDisplayCollection", (IntPtr)aMemory, aCollection);
		return aMemory;
	}

	/// <summary>The map position under the screen point of the display (the search the tools hold is their display).</summary>
	internal static void ScreenToPosition(MapDisplay.NearestSearchIntf_t* aSearch, int aX, int aY, geo.Position_t* aResult)
	{
		double vLatitude;
		double vLongitude;
		ViewOf(aSearch).ToPosition(aX, aY, out vLatitude, out vLongitude);
		DisplayView_t.Write(aResult, vLatitude, vLongitude);
	}

	// ---- The active track's sub-selection: a range of point indices kept with the selection.

	internal static void SetActiveTrackSubSelection(int aFirst, int aLast)
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		EngineStandIn_t.Keep("TrackSubSelection", (IntPtr)vImpl, true);
		EngineStandIn_t.Keep("TrackSubSelectionRange", (IntPtr)vImpl, new[] { Math.Min(aFirst, aLast), Math.Max(aFirst, aLast) });
	}

	internal static bool GetActiveTrackSubSelection(out int aFirst, out int aLast)
	{
		SelectionImpl_t* vImpl = GetSelectionImpl();
		int[] vRange = EngineStandIn_t.Answer<int[]>("TrackSubSelectionRange", (IntPtr)vImpl);
		bool vKnown = EngineStandIn_t.Answer<bool>("TrackSubSelection", (IntPtr)vImpl) && vRange != null;
		aFirst = vKnown ? vRange[0] : -1;
		aLast = vKnown ? vRange[1] : -1;
		return vKnown;
	}

	internal static void ZoomToActiveTrackSubSelection(bool aKeepScale)
	{
		int vFirst;
		int vLast;
		if (GetActiveTrackSubSelection(out vFirst, out vLast))
		{
			EngineStandIn_t.Keep("ViewTrackRange", null, new object[] { vFirst, vLast, aKeepScale });
		}
	}


	/// <summary>
	/// The waypoint at the position: the library's one that the nearest search finds there (without
	/// a search, one exactly there), else a new one made there as the map menu's Create Waypoint
	/// makes one (in the selected group's store, and selected).
	/// </summary>
	internal static Database.WaypointId_t* WaypointAtPosition(geo.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		List<UserItem_t> vWaypoints = LibraryWaypoints();
		List<long> vPositions = vWaypoints.ConvertAll(aWaypoint => aWaypoint.Position);
		int vIndex = aSearch == null ? vPositions.IndexOf(*(long*)aPosition) : NearestPoint(vPositions, aPosition, aSearch);
		if (vIndex >= 0)
		{
			return (Database.WaypointId_t*)vWaypoints[vIndex].Id;
		}
		gdb.WaypointId_t* vMade = InsertWaypoint(GetSelection().DataStore(), null, aPosition);
		GetSelection().Set(vMade);
		return (Database.WaypointId_t*)vMade;
	}

	/// <summary>No map error report service here: the report is kept, nothing is sent.</summary>
	internal static void SendMapErrorReport(geo.Position_t* aPosition) { EngineStandIn_t.Keep("MapErrorReport", null, *(long*)aPosition); }

	/// <summary>A region made of the box: its own block with the box's 20 bytes (freed by DestroyBoxRegion).</summary>
	internal static geo.Region_t* CreateBoxRegion(geo.Box_t* aBox)
	{
		geo.Box_t* vRegion = (geo.Box_t*)@new(20u);
		*vRegion = *aBox;
		return (geo.Region_t*)vRegion;
	}

	internal static void DestroyBoxRegion(geo.Region_t* aRegion)
	{
		delete(aRegion);
	}

	// ---- Library list memberships: the lists kept as holding an item (list index to name).

	private static Dictionary<int, string> ListsHolding(object aItem)
	{
		Dictionary<int, string> vLists = EngineStandIn_t.Answer<Dictionary<int, string>>("ListsHolding", aItem);
		if (vLists == null)
		{
			vLists = new Dictionary<int, string>();
			EngineStandIn_t.Keep("ListsHolding", aItem, vLists);
		}
		return vLists;
	}

	internal static void GetListsHoldingItem(object aItem, List<NativeInterop.TagPair> aTags)
	{
		foreach (KeyValuePair<int, string> vList in ListsHolding(aItem))
		{
			aTags.Add(new NativeInterop.TagPair(vList.Key, vList.Value));
		}
	}

	internal static void RemoveItemFromList(object aItem, int aListIndex)
	{
		ListsHolding(aItem).Remove(aListIndex);
	}

	/// <summary>One tag per route kept as passing through the waypoint (the route's info and name).</summary>
	internal static void GetRoutesThroughWaypoint(WaypointTag_t aWaypoint, List<NativeInterop.TagPair> aTags)
	{
		foreach (KeyValuePair<object, string> vRoute in EngineStandIn_t.Answer<IEnumerable<KeyValuePair<object, string>>>("RoutesThrough", aWaypoint) ?? new KeyValuePair<object, string>[0])
		{
			aTags.Add(new NativeInterop.TagPair(vRoute.Key, vRoute.Value));
		}
	}

	/// <summary>A photo waypoint (type 14) named after the photo at the position, in the selected list.</summary>
	internal static void CreatePhotoWaypointAtPosition(geo.Position_t* aPosition, string aPhotoPath)
	{
		InsertMediaWaypoint(aPosition, System.IO.Path.GetFileNameWithoutExtension(aPhotoPath), 14, aPhotoPath);
	}

	/// <summary>A video waypoint (type 16) at the position; its video is set in its properties.</summary>
	internal static void CreateVideoWaypointAtPosition(geo.Position_t* aPosition)
	{
		InsertMediaWaypoint(aPosition, null, 16, string.Empty);
	}

	/// <summary>The waypoint with its type in its id (at 52) and its file's path where GetWaypointImagePath reads it (264), and as its link.</summary>
	private static void InsertMediaWaypoint(geo.Position_t* aPosition, string aName, int aType, string aPath)
	{
		UserItem_t vItem = NewUserItem("Waypoints", UniqueName(GetSelection().DataStore(), "Waypoints", aName));
		vItem.Position = *(long*)aPosition;
		*(int*)((byte*)vItem.Id + 52) = aType;
		if (aPath.Length > 0)
		{
			vItem.Links.Add(aPath);
		}
		fixed (char* vChars = aPath)
		{
			AssignCharacters(ClearString((Standard.NativeString*)((byte*)vItem.Item + 264)), vChars, (uint)aPath.Length);
		}
		InsertIntoSelectedList(vItem);
	}

	/// <summary>The waypoint goes into the selected list, whose listeners (the adventure wizard's list) then hear that the transaction is complete.</summary>
	private static void InsertIntoSelectedList(UserItem_t aItem)
	{
		InsertItem(GetSelection().DataStore(), "Waypoints", aItem.Id, aItem.Item);
		Standard.TableChanges vChanges = new Standard.TableChanges { mFlags = 1 };
		foreach (DatabaseEventsImpl_t vEvents in Listeners(GetSelection().DataStore()))
		{
			vEvents.OnTransactionComplete(&vChanges);
		}
	}

	/// <summary>The product's use restrictions as kept for it ("ProductRestrictions"); none otherwise.</summary>
	internal static void GetProductRestrictions(tdb.Product_t* aProduct, List<string> aRestrictions)
	{
		aRestrictions.AddRange(EngineStandIn_t.Answer<IEnumerable<string>>("ProductRestrictions", (IntPtr)aProduct) ?? new string[0]);
	}

	// ---- Map items shown in balloons (the map database's records): their positions, address
	// parts and texts as kept for each record; none kept gives position 0 and empty texts.

	internal static void GetPointPosition(mpl.Point_t* aPoint, geo.Position_t* aPosition)
	{
		*(long*)aPosition = EngineStandIn_t.Answer<long>("PointPosition", (IntPtr)aPoint);
	}

	internal static void GetYelpResultPosition(fnd.YelpResult_t* aResult, geo.Position_t* aPosition)
	{
		*(long*)aPosition = EngineStandIn_t.Answer<long>("YelpResultPosition", (IntPtr)aResult);
	}

	private static string RecordPart(string aName, void* aRecord, int aIndex)
	{
		string[] vParts = EngineStandIn_t.Answer<string[]>(aName, (IntPtr)aRecord);
		return vParts != null && aIndex < vParts.Length && vParts[aIndex] != null ? vParts[aIndex] : string.Empty;
	}

	/// <summary>Street, city, state, postal code and country, in that order as kept for the record.</summary>
	internal static void GetAddressParts(MDB_nrst_adr_tag_type* aAddress, mpl.Map_t* aMap, out string aStreet, out string aCity, out string aState, out string aPostalCode, out string aCountry)
	{
		aStreet = RecordPart("AddressParts", aAddress, 0);
		aCity = RecordPart("AddressParts", aAddress, 1);
		aState = RecordPart("AddressParts", aAddress, 2);
		aPostalCode = RecordPart("AddressParts", aAddress, 3);
		aCountry = RecordPart("AddressParts", aAddress, 4);
	}

	/// <summary>The address parts as GetAddressParts, then the phone number.</summary>
	internal static void GetExtendedInfo(MDB_upinfo_tag_type* aInfo, mpl.Map_t* aMap, out string aStreet, out string aCity, out string aState, out string aPostalCode, out string aCountry, out string aPhoneNumber)
	{
		aStreet = RecordPart("ExtendedInfo", aInfo, 0);
		aCity = RecordPart("ExtendedInfo", aInfo, 1);
		aState = RecordPart("ExtendedInfo", aInfo, 2);
		aPostalCode = RecordPart("ExtendedInfo", aInfo, 3);
		aCountry = RecordPart("ExtendedInfo", aInfo, 4);
		aPhoneNumber = RecordPart("ExtendedInfo", aInfo, 5);
	}

	internal static string GetAuxInfoText(MDB_aux_info_tag_type* aInfo) { return RecordPart("AuxInfoText", aInfo, 0); }
	internal static string GetClearanceText(MDB_lcl_clear_info_tag_type* aInfo) { return RecordPart("ClearanceText", aInfo, 0); }

	// ---- What the balloon's buttons ask of the engine for the item shown: kept, by kind.

	internal static void CreateWaypointFromPoint(string aName, PositionTag_t aPosition, string aStreet, string aCity, string aState, string aPostalCode, string aCountry, string aPhoneNumber)
	{
		EngineStandIn_t.Keep("WaypointFromPoint", aPosition, new string[] { aName, aStreet, aCity, aState, aPostalCode, aCountry, aPhoneNumber });
	}

	internal static void AddPointToTrip(string aName, PositionTag_t aPosition) { EngineStandIn_t.Keep("PointAddedToTrip", aPosition, aName); }
	internal static void CreateRouteToPoint(string aName, PositionTag_t aPosition) { EngineStandIn_t.Keep("RouteToPoint", aPosition, aName); }
	internal static void AddPointToSelectedRoute(string aName, PositionTag_t aPosition) { EngineStandIn_t.Keep("PointAddedToRoute", aPosition, aName); }
	internal static void PrintPoint(string aName, PositionTag_t aPosition, string aText) { EngineStandIn_t.Keep("PointPrinted", aPosition, new string[] { aName, aText }); }

	// ---- The map's nearest-item search: the library's waypoints within the pick distance of the
	// position on the search's display (first the waypoint's tag, second its name), nearest first;
	// the tooltip kept for a position, none otherwise.

	internal static void GetNearestResults(MapDisplay.NearestSearchIntf_t* aSearch, geo.Position_t* aPosition, List<NativeInterop.TagPair> aResults)
	{
		PointF vAt = ScreenOf(aSearch, *(long*)aPosition);
		Func<UserItem_t, double> vPixels = aWaypoint => { PointF vPoint = ScreenOf(aSearch, aWaypoint.Position); return Math.Sqrt((vPoint.X - vAt.X) * (vPoint.X - vAt.X) + (vPoint.Y - vAt.Y) * (vPoint.Y - vAt.Y)); };
		foreach (UserItem_t vWaypoint in System.Linq.Enumerable.OrderBy(LibraryWaypoints().FindAll(aWaypoint => vPixels(aWaypoint) <= gcPickPixels), vPixels))
		{
			aResults.Add(new NativeInterop.TagPair(WaypointTag_t.Waypoint((gdb.WaypointId_t*)vWaypoint.Id), UserItemName((void*)vWaypoint.Id)));
		}
	}

	internal static NativeInterop.MapTooltipIntf_t CreateNearestTooltip(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
	{
		return EngineStandIn_t.Answer<NativeInterop.MapTooltipIntf_t>("NearestTooltip", *(long*)aPosition);
	}

	/// <summary>The nearest item's properties (a double click on the map).</summary>
	internal static void DisplayNearestProperties(MapDisplay.NearestSearchIntf_t* aSearch, geo.Position_t* aPosition)
	{
		List<NativeInterop.TagPair> vResults = new List<NativeInterop.TagPair>();
		GetNearestResults(aSearch, aPosition, vResults);
		if (vResults.Count > 0)
		{
			DisplayNearestResultProperties(vResults[0].First);
		}
	}

	/// <summary>The picked waypoint becomes the selection and its properties show.</summary>
	internal static void DisplayNearestResultProperties(object aItem)
	{
		WaypointTag_t vWaypoint = aItem as WaypointTag_t;
		if (vWaypoint != null)
		{
			GetSelection().Set(vWaypoint);
			GetUserDataEditor().ShowProperties();
		}
	}

	// ---- Photo waypoints on the map: the map's scale factor and the photo waypoints and their
	// stacks as kept per display group ("PhotoWaypoints", "PhotoStack:" + stack id).

	internal static double GetMapScaleFactor() { return EngineStandIn_t.Answer<double>("MapScaleFactor", null); }

	internal static void UpdatePhotoWaypointStacks(double aScaleFactor)
	{
		EngineStandIn_t.Keep("PhotoStacksScaleFactor", null, aScaleFactor);
	}

	internal static void GetPhotoWaypoints(Guid aDisplayGroupId, List<NativeInterop.TagPair> aWaypoints)
	{
		aWaypoints.AddRange(EngineStandIn_t.Answer<IEnumerable<NativeInterop.TagPair>>("PhotoWaypoints", aDisplayGroupId) ?? new NativeInterop.TagPair[0]);
	}

	internal static void GetPhotoStackWaypoints(Guid aDisplayGroupId, uint aStackId, List<NativeInterop.TagPair> aWaypoints)
	{
		aWaypoints.AddRange(EngineStandIn_t.Answer<IEnumerable<NativeInterop.TagPair>>("PhotoStack:" + aStackId, aDisplayGroupId) ?? new NativeInterop.TagPair[0]);
	}

	internal static void SelectPhotoWaypoint(object aWaypoint)
	{
		EngineStandIn_t.Keep("SelectedPhotoWaypoint", null, aWaypoint);
	}

	// ---- The map's rubber bands: blocks of their own (freed with delete) that keep where they
	// start; the map draws them.

	/// <summary>The band (87 bytes: active at 84, draw-last-line at 86), kept with its search, projector and start.</summary>
	internal static RubberBandImpl_t* CreateRubberBandImpl(MapDisplay.NearestSearchIntf_t* aSearch, MapDisplay.GeoProjectorIntf_t* aProjector, geo.Position_t* aStart)
	{
		byte* vBand = (byte*)@new(87u);
		for (int vIndex = 0; vIndex < 87; vIndex++)
		{
			vBand[vIndex] = 0;
		}
		EngineStandIn_t.Keep("RubberBand", (IntPtr)vBand, new object[] { (IntPtr)aSearch, (IntPtr)aProjector, aStart == null ? 0L : *(long*)aStart });
		return (RubberBandImpl_t*)vBand;
	}

	internal static map.AnnotatedRubberBand_t* CreateAnnotatedRubberBandImpl(RubberBandImpl_t* aBand, map.ToolDisplayLayer_t* aLayer, int aLineWidth)
	{
		map.AnnotatedRubberBand_t* vAnnotated = (map.AnnotatedRubberBand_t*)@new(4u);
		*(int*)vAnnotated = 0;
		EngineStandIn_t.Keep("AnnotatedRubberBand", (IntPtr)vAnnotated, new object[] { (IntPtr)aBand, (IntPtr)aLayer, aLineWidth });
		return vAnnotated;
	}

	// ---- A file import's result (the importer is the engine's): file, status, details and
	// whether it had errors or warnings, as kept for the import data.

	internal static string GetImportFileName(ImportData_t* aData) { return EngineStandIn_t.Answer<string>("ImportFileName", (IntPtr)aData) ?? string.Empty; }
	internal static string GetImportStatus(ImportData_t* aData) { return EngineStandIn_t.Answer<string>("ImportStatus", (IntPtr)aData) ?? string.Empty; }
	internal static string GetImportDetails(ImportData_t* aData) { return EngineStandIn_t.Answer<string>("ImportDetails", (IntPtr)aData) ?? string.Empty; }
	internal static bool ImportHasErrors(ImportData_t* aData) { return EngineStandIn_t.Answer<bool>("ImportHasErrors", (IntPtr)aData); }
	internal static bool ImportHasWarnings(ImportData_t* aData) { return EngineStandIn_t.Answer<bool>("ImportHasWarnings", (IntPtr)aData); }

	/// <summary>No account service: nobody is signed in, so cloud storage is not turned on; the request is kept.</summary>
	internal static void ToggleCloudStorage()
	{
		EngineStandIn_t.Keep("CloudStorageToggleRequested", null, true);
	}

	// ---- Overlay downloads: the download service is not here. Each queue keeps the ids queued
	// on it and cancelled ones leave it; the downloader answers nothing.

	private static List<IntPtr> DownloadQueue(void* aDestinations)
	{
		List<IntPtr> vQueue = EngineStandIn_t.Answer<List<IntPtr>>("OverlayDownloads", (IntPtr)aDestinations);
		if (vQueue == null)
		{
			vQueue = new List<IntPtr>();
			EngineStandIn_t.Keep("OverlayDownloads", (IntPtr)aDestinations, vQueue);
		}
		return vQueue;
	}

	internal static void QueueKmlOverlayDownload(Standard.aid* aDestinations, Standard.aif* aRemaining, gdb.KmlOverlayDataId_t* aId) { DownloadQueue(aDestinations).Add((IntPtr)aId); }
	internal static void QueueJnxOverlayDownload(Standard.aie* aDestinations, Standard.aig* aRemaining, gdb.JnxOverlayDataId_t* aId) { DownloadQueue(aDestinations).Add((IntPtr)aId); }
	internal static void CancelKmlOverlayDownload(Standard.aid* aDestinations, Standard.aif* aRemaining, gdb.KmlOverlayDataId_t* aId) { DownloadQueue(aDestinations).Remove((IntPtr)aId); }
	internal static void CancelJnxOverlayDownload(Standard.aie* aDestinations, Standard.aig* aRemaining, gdb.JnxOverlayDataId_t* aId) { DownloadQueue(aDestinations).Remove((IntPtr)aId); }

	/// <summary>The queues start again from the database's downloads (the ids kept for it).</summary>
	internal static void ReplaceOverlayDownloads(Standard.aid* aKmlDestinations, Standard.aif* aKmlRemaining, Standard.aie* aJnxDestinations, Standard.aig* aJnxRemaining, gdb.Database_t* aDatabase)
	{
		DownloadQueue(aKmlDestinations).Clear();
		DownloadQueue(aJnxDestinations).Clear();
		DownloadQueue(aKmlDestinations).AddRange(EngineStandIn_t.Answer<IEnumerable<IntPtr>>("KmlOverlayDownloads", (IntPtr)aDatabase) ?? new IntPtr[0]);
		DownloadQueue(aJnxDestinations).AddRange(EngineStandIn_t.Answer<IEnumerable<IntPtr>>("JnxOverlayDownloads", (IntPtr)aDatabase) ?? new IntPtr[0]);
	}

	/// <summary>A downloader of its own (a block freed with delete).</summary>
	internal static net.ThreadedBinaryDownloader_t* CreateThreadedBinaryDownloader()
	{
		net.ThreadedBinaryDownloader_t* vDownloader = (net.ThreadedBinaryDownloader_t*)@new(4u);
		*(int*)vDownloader = 0;
		return vDownloader;
	}

	internal static void CancelDownloads(net.ThreadedBinaryDownloader_t* aDownloader) { EngineStandIn_t.Keep("DownloadsCancelled", (IntPtr)aDownloader, true); }
	internal static void ShutdownDownloader(net.ThreadedBinaryDownloader_t* aDownloader) { EngineStandIn_t.Keep("DownloaderShutDown", (IntPtr)aDownloader, true); }

	/// <summary>Keeps a copy of the changed tile's record (33 bytes) with the changes of the list.</summary>
	internal static void AppendOverlayChange(Standard.aih* aChanges, map.OverlayChangeInfo_t* aChange)
	{
		List<byte[]> vChanges = EngineStandIn_t.Answer<List<byte[]>>("OverlayChanges", (IntPtr)aChanges);
		if (vChanges == null)
		{
			vChanges = new List<byte[]>();
			EngineStandIn_t.Keep("OverlayChanges", (IntPtr)aChanges, vChanges);
		}
		byte[] vCopy = new byte[sizeof(map.OverlayChangeInfo_t)];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)aChange, vCopy, 0, vCopy.Length);
		vChanges.Add(vCopy);
	}

	internal static void SetOverlayArea(map.RegionShapeOverlay_t* aOverlay, void* aArea)
	{
		EngineStandIn_t.Keep("OverlayArea", (IntPtr)aOverlay, (IntPtr)aArea);
	}

	/// <summary>Keeps the time zone id where GetTimeZoneId reads it.</summary>
	internal static void SetTimeZoneId(win.NativeTimeZoneKey* aKey, string aId)
	{
		Standard.NativeString* vId = (Standard.NativeString*)EngineStandIn_t.Answer<IntPtr>("TimeZoneId", (IntPtr)aKey);
		if (vId == null)
		{
			EngineStandIn_t.Keep("TimeZoneId", (IntPtr)aKey, (IntPtr)NewNativeString(aId));
			return;
		}
		fixed (char* vChars = aId ?? string.Empty)
		{
			AssignCharacters(vId, vChars, (uint)(aId ?? string.Empty).Length);
		}
	}

	/// <summary>
	/// An annotation waypoint at the position, named and described so (its notes), with the
	/// annotation symbol in its id (where the properties page tests it) and as its symbol, in the
	/// selected list, as InsertMediaWaypoint puts the photo and video waypoints there.
	/// </summary>
	internal static void CreateAnnotation(PositionTag_t aPosition, string aName, string aDescription)
	{
		UserItem_t vItem = NewUserItem("Waypoints", UniqueName(GetSelection().DataStore(), "Waypoints", string.IsNullOrEmpty(aName) ? null : aName));
		vItem.Position = *(long*)aPosition.NativePosition;
		vItem.Notes = aDescription ?? string.Empty;
		vItem.Symbol = (gdb.Symbol_t)DorlerenSymbol_t.BaseCamp_Annotation;
		((gdb.WaypointId_t*)vItem.Id)->mSymbolId = (int)DorlerenSymbol_t.BaseCamp_Annotation;
		InsertIntoSelectedList(vItem);
	}

	/// <summary>A copy of the waypoint id list: a 12-byte block of its own with the ids kept for the source.</summary>
	internal static Standard.WaypointIdList* CopyWaypointIdList(Standard.WaypointIdList* aIds)
	{
		int* vList = (int*)@new(12u);
		vList[0] = vList[1] = vList[2] = 0;
		EngineStandIn_t.Keep("WaypointIdListIds", (IntPtr)vList, new List<IntPtr>(EngineStandIn_t.Answer<List<IntPtr>>("WaypointIdListIds", (IntPtr)aIds) ?? new List<IntPtr>()));
		return (Standard.WaypointIdList*)vList;
	}

	/// <summary>No unit info service: an update of the device's preloaded maps is known only when kept for the unit.</summary>
	internal static bool FetchDevicePreloadedMapUpdateInfo(uint aUnitId)
	{
		return EngineStandIn_t.Answer<bool>("PreloadedMapUpdate", aUnitId);
	}

	/// <summary>The animator keeps its listeners ("AnimatorListeners"), each once.</summary>
	internal static void AddAnimatorListener(bc.AdventureModeAnimator_t* aAnimator, AdventureModeAnimatorEvents_t aEvents)
	{
		List<AdventureModeAnimatorEvents_t> vListeners = EngineStandIn_t.Answer<List<AdventureModeAnimatorEvents_t>>("AnimatorListeners", (IntPtr)aAnimator);
		if (vListeners == null)
		{
			vListeners = new List<AdventureModeAnimatorEvents_t>();
			EngineStandIn_t.Keep("AnimatorListeners", (IntPtr)aAnimator, vListeners);
		}
		if (!vListeners.Contains(aEvents))
		{
			vListeners.Add(aEvents);
		}
	}

	internal static void SeekAnimation(bc.AdventureModeAnimator_t* aAnimator, double aDistance)
	{
		EngineStandIn_t.Keep("PlaybackDistance", (IntPtr)aAnimator, aDistance);
		TellAnimatorPosition(aAnimator);
	}

	/// <summary>The media image kept for the media point's waypoints; none, null.</summary>
	internal static Image CreateMediaPointImage(Standard.WaypointIdList* aWaypointIds)
	{
		return EngineStandIn_t.Answer<Image>("MediaPointImage", (IntPtr)aWaypointIds);
	}

	/// <summary>The recenter form's marker: a DIB section of its own (freed with delete); the engine draws no image into it here.</summary>
	internal static gdi.DibSection_t* CreateScreenCenterMarker()
	{
		return CreateInsertMarker();
	}

	/// <summary>The position grids offered (name to grid id): the one format positions are shown in (FormatPositionWithGeoSettings), under the grid id the options keep.</summary>
	internal static void GetGridTypes(Dictionary<string, int> aGrids)
	{
		aGrids["hddd\u00b0mm.mmm'"] = GetUserSettings().ApplicationOptions.LocalGridId;
	}

	/// <summary>The centre of the main view's display (latitude and longitude 0 before it has one).</summary>
	internal static void GetMapCenter(geo.Position_t* aCenter)
	{
		DisplayView_t vView = ViewOf(MasterDisplay());
		DisplayView_t.Write(aCenter, vView.Latitude, vView.Longitude);
	}

	/// <summary>The image files made for the media points: those kept for the list (the engine renders none here).</summary>
	internal static IList<string> CreateMediaPointImageFiles(Standard.MediaPointList* aMediaPoints)
	{
		return EngineStandIn_t.Answer<IList<string>>("MediaPointImageFiles", (IntPtr)aMediaPoints) ?? new List<string>();
	}

	/// <summary>The datums offered (name to datum id): the one positions are in, WGS 84, under the datum id the geo settings keep.</summary>
	internal static void GetDatumTypes(Dictionary<string, int> aDatums)
	{
		aDatums["WGS 84"] = geo.Global.Settings()->Position.Datum.Type;
	}

	// The grid and datum property sheets are the geodesy library's: the request is kept, nothing is shown.
	internal static void ShowGridProperties(UnitsOptionPanel_t aOwner, int aGrid) { EngineStandIn_t.Keep("GridPropertiesShown", aOwner, aGrid); }
	internal static void ShowDatumProperties(UnitsOptionPanel_t aOwner, int aDatum) { EngineStandIn_t.Keep("DatumPropertiesShown", aOwner, aDatum); }
}
