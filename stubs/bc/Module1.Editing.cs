// Stand-in for the native engine's user-data database, selection, active data, map display and
// view, overlay downloads, activity profiles and address finder, as the program's editing, map
// and search functions drive them. Like stubs/bc/Module1.Engine.cs it keeps what the code hands
// it (EngineStandIn_t) and answers from that: a selection holds what was selected, an active item
// is the one selected, an index or database that nothing was put in is empty, an edit is kept for
// the data it was made on, and no map is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using bc;

internal partial class Module1
{
	// ---- Selection: one item, kept with its kind, per native selection.

	internal static unsafe void SetSelectionFromTag(SelectionImpl_t* aImpl, gdb.WaypointId_t* aKey) { SetSelection(aImpl, aKey); }
	internal static unsafe void SetSelectionFromTag(SelectionImpl_t* aImpl, gdb.RouteId_t* aKey) { SetSelection(aImpl, aKey); }
	internal static unsafe void SetSelectionFromTag(SelectionImpl_t* aImpl, gdb.TrackId_t* aKey) { SetSelection(aImpl, aKey); }
	internal static unsafe void SetSelectionFromTag(SelectionImpl_t* aImpl, gdb.KmlOverlayDataId_t* aKey) { SetSelection(aImpl, aKey); }
	internal static unsafe void SetSelectionFromTag(SelectionImpl_t* aImpl, gdb.JnxOverlayDataId_t* aKey) { SetSelection(aImpl, aKey); }

	/// <summary>The native block kept under aName for aOwner, made zeroed (an empty container) on first use.</summary>
	private static unsafe void* EmptyBlock(string aName, object aOwner, uint aSize)
	{
		IntPtr vBlock = EngineStandIn_t.Answer<IntPtr>(aName, aOwner);
		if (vBlock == IntPtr.Zero)
		{
			byte* vMemory = (byte*)@new(aSize);
			for (uint vIndex = 0; vIndex < aSize; vIndex++)
			{
				vMemory[vIndex] = 0;
			}
			vBlock = (IntPtr)vMemory;
			EngineStandIn_t.Keep(aName, aOwner, vBlock);
		}
		return (void*)vBlock;
	}

	internal static unsafe gdb.SelectionIntf_t* GetSelectionInterface(SelectionImpl_t* aImpl)
	{
		return (gdb.SelectionIntf_t*)aImpl;
	}

	internal static unsafe boost.multi_index.KmlOverlayIndex* GetSelectedKmlOverlays(SelectionImpl_t* aImpl)
	{
		return (boost.multi_index.KmlOverlayIndex*)EmptyBlock("SelectedKmlOverlays", (IntPtr)aImpl, (uint)sizeof(boost.multi_index.KmlOverlayIndex));
	}

	internal static unsafe boost.multi_index.JnxOverlayIndex* GetSelectedJnxOverlays(SelectionImpl_t* aImpl)
	{
		return (boost.multi_index.JnxOverlayIndex*)EmptyBlock("SelectedJnxOverlays", (IntPtr)aImpl, (uint)sizeof(boost.multi_index.JnxOverlayIndex));
	}

	/// <summary>Route points are sub-selected only when the code hands a sub-selection over; none is.</summary>
	internal static unsafe bool RouteHasSubSelection(SelectionImpl_t* aImpl)
	{
		return EngineStandIn_t.Answer<bool>("RouteSubSelection", (IntPtr)aImpl);
	}

	internal static unsafe bool TrackHasSubSelection(SelectionImpl_t* aImpl)
	{
		return EngineStandIn_t.Answer<bool>("TrackSubSelection", (IntPtr)aImpl);
	}

	/// <summary>The route whose points the lists show: the selected route.</summary>
	internal static unsafe gdb.RouteId_t* GetSubSelectedRouteId(SelectionImpl_t* aImpl)
	{
		return (gdb.RouteId_t*)Selected(aImpl, "Route");
	}

	internal static unsafe gdb.TrackId_t* GetSubSelectedTrackId(SelectionImpl_t* aImpl)
	{
		return (gdb.TrackId_t*)Selected(aImpl, "Track");
	}

	// ---- Active data: the item selected in the program's selection.

	internal static unsafe ActiveDataImplBase_t* CreateActiveDataImpl()
	{
		return (ActiveDataImplBase_t*)EmptyBlock("ActiveDataImpl", null, 4u);
	}

	private static unsafe IntPtr ActiveKey(string aKind)
	{
		return Selected(GetSelectionImpl(), aKind);
	}

	/// <summary>The program's one selection: the one that was set last.</summary>
	private static unsafe SelectionImpl_t* GetSelectionImpl()
	{
		return (SelectionImpl_t*)EngineStandIn_t.Answer<IntPtr>("SelectionImpl", null);
	}

	internal static unsafe bool IsActiveRouteKnown(ActiveDataImplBase_t* aImpl) { return ActiveKey("Route") != IntPtr.Zero; }
	internal static unsafe bool IsActiveTrackKnown(ActiveDataImplBase_t* aImpl) { return ActiveKey("Track") != IntPtr.Zero; }
	internal static unsafe bool IsActiveWaypointKnown(ActiveDataImplBase_t* aImpl) { return ActiveKey("Waypoint") != IntPtr.Zero; }
	internal static unsafe bool IsActiveKmlOverlayDataKnown(ActiveDataImplBase_t* aImpl) { return ActiveKey("KmlOverlay") != IntPtr.Zero; }
	internal static unsafe bool IsActiveJnxOverlayDataKnown(ActiveDataImplBase_t* aImpl) { return ActiveKey("JnxOverlay") != IntPtr.Zero; }
	internal static unsafe gdb.RouteId_t* GetActiveRouteId(ActiveDataImplBase_t* aImpl) { return (gdb.RouteId_t*)ActiveKey("Route"); }
	internal static unsafe gdb.TrackId_t* GetActiveTrackId(ActiveDataImplBase_t* aImpl) { return (gdb.TrackId_t*)ActiveKey("Track"); }
	internal static unsafe gdb.WaypointId_t* GetActiveWaypointId(ActiveDataImplBase_t* aImpl) { return (gdb.WaypointId_t*)ActiveKey("Waypoint"); }
	internal static unsafe gdb.KmlOverlayDataId_t* GetActiveKmlOverlayDataId(ActiveDataImplBase_t* aImpl) { return (gdb.KmlOverlayDataId_t*)ActiveKey("KmlOverlay"); }
	internal static unsafe gdb.JnxOverlayDataId_t* GetActiveJnxOverlayDataId(ActiveDataImplBase_t* aImpl) { return (gdb.JnxOverlayDataId_t*)ActiveKey("JnxOverlay"); }

	/// <summary>The active item in the selected group's database, else in the library's (the group may have changed since).</summary>
	private static unsafe IntPtr ActiveItem(string aTable, IntPtr aId)
	{
		IntPtr vItem = FindItem(GetSelectionDisplayDatabase(GetSelectionImpl()), aTable, (void*)aId);
		return vItem != IntPtr.Zero ? vItem : FindItem(StoreDatabase(GetDataStore()), aTable, (void*)aId);
	}

	internal static unsafe gdb.Route_t* GetActiveRoute(ActiveDataImplBase_t* aImpl)
	{
		return ActiveKey("Route") == IntPtr.Zero ? null : (gdb.Route_t*)ActiveItem("Routes", ActiveKey("Route"));
	}

	internal static unsafe gdb.Track_t* GetActiveTrack(ActiveDataImplBase_t* aImpl)
	{
		return ActiveKey("Track") == IntPtr.Zero ? null : (gdb.Track_t*)ActiveItem("Tracks", ActiveKey("Track"));
	}

	internal static unsafe bool RouteHasSubSelection(ActiveDataImplBase_t* aImpl)
	{
		return RouteHasSubSelection(GetSelectionImpl());
	}

	internal static unsafe bool TrackHasSubSelection(ActiveDataImplBase_t* aImpl)
	{
		return TrackHasSubSelection(GetSelectionImpl());
	}

	internal static unsafe void ClearRouteSubSelection(ActiveDataImplBase_t* aImpl)
	{
		EngineStandIn_t.Keep("RouteSubSelection", (IntPtr)GetSelectionImpl(), false);
	}

	// ---- User-data database: scratch databases and the edits made on data.

	internal static unsafe uint SizeOfDatabase()
	{
		return (uint)sizeof(gdb.Database_t);
	}

	private static unsafe void Edit(string aEdit, void* aData, object aArgs)
	{
		EngineStandIn_t.Keep(aEdit, (IntPtr)aData, aArgs);
	}

	/// <summary>The join dialog over the selected routes or tracks; the joined item goes into the selected group's store.</summary>
	private static void ShowJoinDialog(FeatureJoinIntf_t aJoin)
	{
		sUndo.Sessions++;
		try
		{
			using (FeatureJoinDialog_t vDialog = new FeatureJoinDialog_t(GetApplication().MainWindowHandle))
			using (aJoin)
			{
				vDialog.Display(aJoin);
			}
		}
		finally
		{
			sUndo.Sessions--;
		}
		NativeInterop.Singleton_t<PageManager_t>.Instance.ResumePageDisplay();
	}

	internal static unsafe void JoinRoutes(DataStore_t* aStore, boost.multi_index.detail.RouteIndex* aRoutes) { ShowJoinDialog(new AutoRouteJoin_t((boost.multi_index.RouteIndex*)aRoutes)); }
	internal static unsafe void JoinTracks(DataStore_t* aStore, boost.multi_index.detail.TrackIndex* aTracks) { ShowJoinDialog(new TrackJoin_t((boost.multi_index.TrackIndex*)aTracks)); }
	internal static unsafe void CreateRouteFromTrack(DataStore_t* aStore, gdb.Track_t* aTrack) { CreateLineFrom(aStore, "Routes", LineOf("Tracks", aTrack)); }
	internal static unsafe void CreateTrackFromRoute(DataStore_t* aStore, gdb.Route_t* aRoute) { CreateLineFrom(aStore, "Tracks", LineOf("Routes", aRoute)); }

	/// <summary>A new route or track in the store with the other's points, named as it is.</summary>
	private static unsafe void CreateLineFrom(DataStore_t* aStore, string aTable, UserItem_t aSource)
	{
		if (aSource != null && aSource.Points.Count > 0)
		{
			InsertLine(aStore, aTable, UserItemName((void*)aSource.Id), aSource.At(0, aSource.Points.Count));
		}
	}

	/// <summary>The track's sub-selected points (and their times, elevations and names) leave it; nothing is sub-selected then.</summary>
	internal static unsafe void DeleteSelectedTrackPoints(gdb.Track_t* aTrack)
	{
		int vFirst, vLast;
		UserItem_t vTrack = LineOf("Tracks", aTrack);
		if (vTrack != null && GetActiveTrackSubSelection(out vFirst, out vLast) && vFirst < vTrack.Points.Count)
		{
			int vCount = Math.Min(vLast, vTrack.Points.Count - 1) - vFirst + 1;
			vTrack.TakePoints(vTrack.At(Enumerable.Range(0, vTrack.Points.Count).Where(aIndex => aIndex < vFirst || aIndex >= vFirst + vCount)));
			EngineStandIn_t.Keep("TrackSubSelection", (IntPtr)GetSelectionImpl(), false);
			LineChanged(vTrack);
		}
	}

	/// <summary>The copied track points go in before the first sub-selected point (at the end without one); their times too where both have times.</summary>
	internal static unsafe void PasteTrackPoints(gdb.Track_t* aTrack)
	{
		List<long> vPoints = new List<long>();
		List<DateTime> vTimes = new List<DateTime>();
		UserItem_t vTrack = LineOf("Tracks", aTrack);
		int vFirst, vLast;
		if (vTrack != null && ClipboardTrackPoints(vPoints, vTimes))
		{
			int vAt = GetActiveTrackSubSelection(out vFirst, out vLast) ? Math.Min(vFirst, vTrack.Points.Count) : vTrack.Points.Count;
			UserItem_t vCopied = new UserItem_t { Points = vPoints, Times = vTimes };
			vTrack.TakePoints(vTrack.At(0, vAt).Concat(vCopied.At(0, vPoints.Count)).Concat(vTrack.At(vAt, vTrack.Points.Count - vAt)).ToList());
			LineChanged(vTrack);
		}
	}

	/// <summary>
	/// The track points in the clipboard's text as the track points list copies them (a row a
	/// line, tab-separated cells): each row's position, and its time where the row has one.
	/// </summary>
	internal static unsafe bool ClipboardTrackPoints(List<long> aPoints, List<DateTime> aTimes)
	{
		string vTimeFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
		string vText = System.Windows.Forms.Clipboard.ContainsText() ? System.Windows.Forms.Clipboard.GetText() : string.Empty;
		foreach (string vLine in vText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] vCells = vLine.Split('\t');
			string vPosition = vCells.FirstOrDefault(aCell => sHemispherePosition.IsMatch(aCell));
			if (vPosition == null)
			{
				continue;
			}
			aPoints.Add(*(long*)ParsePosition(vPosition).NativePosition);
			foreach (string vCell in vCells)
			{
				DateTime vTime;
				if (DateTime.TryParseExact(vCell, vTimeFormat, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AssumeLocal, out vTime))
				{
					aTimes.Add(vTime.ToUniversalTime());
					break;
				}
			}
		}
		return aPoints.Count > 0;
	}
	internal static unsafe void SetTrackToMapElevation(gdb.Track_t* aTrack) { Edit("SetTrackToMapElevation", aTrack, null); }
	internal static unsafe void InvertRoute(gdb.Route_t* aRoute) { Invert(LineOf("Routes", aRoute)); }
	internal static unsafe void InvertTrack(gdb.Track_t* aTrack) { Invert(LineOf("Tracks", aTrack)); }

	/// <summary>The points (and their times, elevations and names) in the other order.</summary>
	private static void Invert(UserItem_t aLine)
	{
		if (aLine != null)
		{
			aLine.TakePoints(aLine.At(Enumerable.Range(0, aLine.Points.Count).Reverse()));
			LineChanged(aLine);
		}
	}

	/// <summary>A store's route or track recounts its points and its holders hear of the update; a join's copy has none.</summary>
	private static unsafe void LineChanged(UserItem_t aLine)
	{
		if (UserItemOf((void*)aLine.Id) == aLine)
		{
			CountPoints(aLine);
			Updated(aLine);
		}
	}

	/// <summary>The route or track whose block that is: in the selected group's store, the library, or a join's copy.</summary>
	private static unsafe UserItem_t LineOf(string aTable, void* aBlock)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(aTable, GetSelection().DisplayDatabase()))
		{
			if (vItem.Value == (IntPtr)aBlock)
			{
				return UserItemOf((void*)vItem.Key);
			}
		}
		return LineItem(aTable, aBlock) ?? EngineStandIn_t.Answer<UserItem_t>("LineCopy", (IntPtr)aBlock);
	}

	/// <summary>
	/// The route's vias between its first and last point go in the order of the shortest length
	/// (its legs are straight): a trip day's stops follow, and its route is made again.
	/// </summary>
	internal static unsafe void OptimizeRoute(gdb.Route_t* aRoute)
	{
		UserItem_t vRoute = LineOf("Routes", aRoute);
		if (vRoute == null || vRoute.Points.Count < 4)
		{
			return;
		}
		List<int> vOrder = ShortestOrder(vRoute.Points);
		int vDay = DayOfRoute((void*)vRoute.Id);
		if (vDay >= 0 && GetItineraryWaypoints(vDay).Count == vOrder.Count)
		{
			List<IntPtr> vStops = GetItineraryWaypoints(vDay);
			List<IntPtr> vOptimized = vOrder.ConvertAll(aIndex => vStops[aIndex]);
			vStops.Clear();
			vStops.AddRange(vOptimized);
			MakeDayRoute(vDay);
			return;
		}
		vRoute.TakePoints(vRoute.At(vOrder));
		LineChanged(vRoute);
	}

	/// <summary>The points' order (their indexes) from the first to the last through all the others by the shortest path: exactly up to 12 between, else by reversing stretches while that shortens it.</summary>
	private static unsafe List<int> ShortestOrder(List<long> aPoints)
	{
		int vCount = aPoints.Count;
		double[,] vLegs = new double[vCount, vCount];
		for (int vFrom = 0; vFrom < vCount; vFrom++)
		{
			for (int vTo = 0; vTo < vCount; vTo++)
			{
				long vA = aPoints[vFrom], vB = aPoints[vTo];
				vLegs[vFrom, vTo] = PositionDistance((geo.Position_t*)&vA, (geo.Position_t*)&vB);
			}
		}
		List<int> vOrder = Enumerable.Range(0, vCount).ToList();
		int vVias = vCount - 2;
		if (vVias <= 12)
		{
			// Held-Karp: the shortest way from the first point through the vias of a set, ending at a via of it.
			double[,] vBest = new double[1 << vVias, vVias];
			int[,] vBefore = new int[1 << vVias, vVias];
			for (int vSet = 1; vSet < 1 << vVias; vSet++)
			{
				for (int vLast = 0; vLast < vVias; vLast++)
				{
					int vRest = vSet & ~(1 << vLast);
					vBest[vSet, vLast] = vRest == 0 ? vLegs[0, vLast + 1] : double.MaxValue;
					vBefore[vSet, vLast] = -1;
					for (int vPrevious = 0; vRest != vSet && vPrevious < vVias; vPrevious++)
					{
						if ((vRest & (1 << vPrevious)) != 0 && vBest[vRest, vPrevious] + vLegs[vPrevious + 1, vLast + 1] < vBest[vSet, vLast])
						{
							vBest[vSet, vLast] = vBest[vRest, vPrevious] + vLegs[vPrevious + 1, vLast + 1];
							vBefore[vSet, vLast] = vPrevious;
						}
					}
				}
			}
			int vAll = (1 << vVias) - 1;
			List<int> vPath = new List<int> { vCount - 1 };
			for (int vSet = vAll, vAt = Enumerable.Range(0, vVias).OrderBy(aLast => vBest[vAll, aLast] + vLegs[aLast + 1, vCount - 1]).First(), vNext; vAt >= 0; vSet &= ~(1 << vAt), vAt = vNext)
			{
				vNext = vBefore[vSet, vAt];
				vPath.Insert(0, vAt + 1);
			}
			vPath.Insert(0, 0);
			return vPath;
		}
		for (bool vShorter = true; vShorter; )
		{
			vShorter = false;
			for (int vFirst = 1; vFirst < vCount - 2; vFirst++)
			{
				for (int vLast = vFirst + 1; vLast < vCount - 1; vLast++)
				{
					if (vLegs[vOrder[vFirst - 1], vOrder[vLast]] + vLegs[vOrder[vFirst], vOrder[vLast + 1]] < vLegs[vOrder[vFirst - 1], vOrder[vFirst]] + vLegs[vOrder[vLast], vOrder[vLast + 1]] - 1e-6)
					{
						vOrder.Reverse(vFirst, vLast - vFirst + 1);
						vShorter = true;
					}
				}
			}
		}
		return vOrder;
	}

	internal static unsafe void RecalculateRoutes(boost.multi_index.detail.RouteIndex* aRoutes) { Edit("RecalculateRoutes", aRoutes, null); }

	/// <summary>Each route of the index loses its shaping points.</summary>
	internal static unsafe void RemoveShapingPoints(boost.multi_index.detail.RouteIndex* aRoutes)
	{
		foreach (IntPtr vId in UserTable("Routes", aRoutes).Keys.ToList())
		{
			UserItem_t vRoute = UserItemOf((void*)vId);
			if (vRoute != null && vRoute.ShapingPoints.Count > 0)
			{
				vRoute.TakePoints(vRoute.At(Enumerable.Range(0, vRoute.Points.Count).Where(aIndex => !vRoute.ShapingPoints.Contains(vRoute.Points[aIndex]))));
				LineChanged(vRoute);
			}
		}
	}

	/// <summary>The data is printed as File > Print prints the map (PrintSystem_t checks for a printer first), centred on the data's positions where it has any.</summary>
	internal static unsafe void PrintDatabase(gdb.Database_t* aData)
	{
		List<long> vPositions = DataPositions(aData);
		int* vBox = stackalloc int[5];
		using (PrintSystem_t vPrint = new PrintSystem_t())
		{
			if (vPositions.Count == 0) vPrint.Print();
			else vPrint.Print((geo.Box_t*)PositionsBox(vPositions, vBox));
		}
	}

	/// <summary>The box around the positions, written to aBox: not empty, the north-west corner at 4, the south-east corner at 12 (latitude in a position's low word, longitude in its high one).</summary>
	private static unsafe int* PositionsBox(List<long> aPositions, int* aBox)
	{
		aBox[0] = 0;
		aBox[1] = aPositions.Max(aPosition => (int)aPosition);
		aBox[2] = aPositions.Min(aPosition => (int)(aPosition >> 32));
		aBox[3] = aPositions.Min(aPosition => (int)aPosition);
		aBox[4] = aPositions.Max(aPosition => (int)(aPosition >> 32));
		return aBox;
	}

	/// <summary>
	/// The engine hands the request on to the program's BirdsEye wizard, named after the data and
	/// for the device, with the box around the data's positions (none when it has no positions).
	/// </summary>
	internal static unsafe void ShowBirdsEyeImageryDialog(DataDevice_t aDevice, gdb.Database_t* aData, string aName)
	{
		List<long> vPositions = DataPositions(aData);
		if (vPositions.Count == 0)
		{
			GetApplicationFeatures().LaunchBirdsEyeWizard(null, aDevice, aName);
			return;
		}
		int* vBox = stackalloc int[5];
		GetApplicationFeatures().LaunchBirdsEyeWizard((geo.Box_t*)PositionsBox(vPositions, vBox), aDevice, aName);
	}

	/// <summary>Any data fits a group, unless an incompatibility was kept for that group.</summary>
	internal static unsafe bool IsDataCompatible(gdb.Database_t* aData, DisplayGroup_t aDestination, ref string aMessage)
	{
		string vMessage = EngineStandIn_t.Answer<string>("Incompatibility", aDestination);
		if (vMessage != null)
		{
			aMessage = vMessage;
		}
		return vMessage == null;
	}

	internal static bool IsGroupCompatible(DisplayGroup_t aSource, DisplayGroup_t aDestination, ref string aMessage)
	{
		string vMessage = EngineStandIn_t.Answer<string>("Incompatibility", aDestination);
		if (vMessage != null)
		{
			aMessage = vMessage;
		}
		return vMessage == null;
	}

	internal static unsafe void Abort(NativeInterop.AbortIntf_t* aAbort)
	{
		EngineStandIn_t.Keep("Aborted", (IntPtr)aAbort, true);
	}

	// ---- Overlay downloads: none runs until the code starts one.

	internal static unsafe bool IsAnyOverlayDownloading(boost.multi_index.JnxOverlayIndex* aOverlays) { return EngineStandIn_t.Answer<bool>("OverlayDownloading", (IntPtr)aOverlays); }
	internal static unsafe bool IsAnyOverlayIncomplete(boost.multi_index.JnxOverlayIndex* aOverlays) { return EngineStandIn_t.Answer<bool>("OverlayIncomplete", (IntPtr)aOverlays); }
	internal static unsafe bool HasAnyOverlayFailedTiles(boost.multi_index.JnxOverlayIndex* aOverlays) { return EngineStandIn_t.Answer<bool>("OverlayFailedTiles", (IntPtr)aOverlays); }

	internal static unsafe void CancelOverlayDownloads(boost.multi_index.JnxOverlayIndex* aOverlays)
	{
		EngineStandIn_t.Keep("OverlayDownloading", (IntPtr)aOverlays, false);
	}

	internal static unsafe void ResumeOverlayDownloads(boost.multi_index.JnxOverlayIndex* aOverlays)
	{
		EngineStandIn_t.Keep("OverlayDownloading", (IntPtr)aOverlays, !aOverlays->Empty());
	}

	internal static void ResumeAllOverlayDownloads()
	{
		EngineStandIn_t.Keep("OverlayDownloadsResumed", null, true);
	}

	internal static unsafe void DownloadOverlaysAgain(boost.multi_index.JnxOverlayIndex* aOverlays)
	{
		EngineStandIn_t.Keep("OverlayDownloading", (IntPtr)aOverlays, !aOverlays->Empty());
		EngineStandIn_t.Keep("OverlayFailedTiles", (IntPtr)aOverlays, false);
	}

	internal static unsafe void DownloadFailedOverlayTiles(boost.multi_index.JnxOverlayIndex* aOverlays)
	{
		DownloadOverlaysAgain(aOverlays);
	}

	// ---- Map display and view: each display keeps its view (centre, zoom level, bearing, size)
	// and converts between screen points and positions with a plain linear projection; nothing is
	// drawn. The map events observing a display hear when its scale, bearing or size changes.

	/// <summary>The map events observing the display (ConstructMapEventsObserver adds them).</summary>
	private static List<MapEvents_t> DisplayObservers(IntPtr aDisplay)
	{
		List<MapEvents_t> vObservers = new List<MapEvents_t>();
		foreach (IntPtr vObserver in EngineStandIn_t.Answer<List<IntPtr>>("DisplayObservers", aDisplay) ?? new List<IntPtr>())
		{
			object[] vKept = EngineStandIn_t.Answer<object[]>("ConstructMapEventsObserver", vObserver);
			if (vKept != null)
			{
				vObservers.Add((MapEvents_t)vKept[0]);
			}
		}
		return vObservers;
	}

	/// <summary>The display's aspect changed: its observers hear it (and of a new scale or screen size), its on-screen controls too; then it draws again.</summary>
	private static unsafe void DisplayAspectChanged(IntPtr aDisplay, bool aScaleChanged, bool aSizeChanged)
	{
		map.Aspect_t* vAspect = (map.Aspect_t*)EmptyBlock("DisplayAspect", aDisplay, 4u);
		foreach (MapEvents_t vEvents in DisplayObservers(aDisplay))
		{
			if (aScaleChanged)
			{
				vEvents.OnScaleUpdated();
			}
			if (aSizeChanged)
			{
				vEvents.OnScreenSizeChanged();
			}
			vEvents.OnUpdateAspect(vAspect);
		}
		foreach (IntPtr vObserver in (EngineStandIn_t.Answer<List<IntPtr>>("ControlObservers", aDisplay) ?? new List<IntPtr>()).ToArray())
		{
			NotifyAspectChanged((bc.OnscreenControlObserver_t*)vObserver);
		}
		DrawDisplay(aDisplay);
	}

	/// <summary>
	/// The display draws (nothing, here) in its own time, as the engine's drawing thread does: once it has finished, its
	/// observers hear so, and the map collection's too for its master display. Changes made meanwhile are in the same drawing.
	/// </summary>
	private static unsafe void DrawDisplay(IntPtr aDisplay)
	{
		if (EngineStandIn_t.Answer<bool>("DisplayDrawing", aDisplay))
		{
			return;
		}
		EngineStandIn_t.Keep("DisplayDrawing", aDisplay, true);
		System.Windows.Forms.Timer vDrawing = new System.Windows.Forms.Timer { Interval = 1 };
		vDrawing.Tick += delegate
		{
			vDrawing.Dispose();
			EngineStandIn_t.Keep("DisplayDrawing", aDisplay, false);
			foreach (MapEvents_t vEvents in DisplayObservers(aDisplay))
			{
				vEvents.OnMapFinishedDrawing();
			}
			if (aDisplay == (IntPtr)MasterDisplay())
			{
				bc.MapDisplayCollection_t.Instance.Events()?.OnMapFinishedDrawing();
			}
		};
		vDrawing.Start();
	}

	/// <summary>The display a scale or projector belongs to.</summary>
	private static unsafe IntPtr DisplayOfView(void* aView)
	{
		return EngineStandIn_t.Answer<IntPtr>("DisplayOfView", (IntPtr)aView);
	}

	/// <summary>The view of a display, or of the display a scale, projector or nearest search (the display itself) belongs to.</summary>
	internal static unsafe DisplayView_t ViewOf(void* aDisplayOrView)
	{
		// Scales and projectors are never freed, so their addresses name no display; a display's may
		// be one an earlier display had.
		IntPtr vDisplay = DisplayOfView(aDisplayOrView);
		return EngineStandIn_t.Answer<DisplayView_t>("DisplayView", vDisplay != IntPtr.Zero ? vDisplay : (IntPtr)aDisplayOrView) ?? new DisplayView_t();
	}

	internal static unsafe void CreateMapDisplay(NativeInterop.NativeDisplayHandle aDisplay, tdb.ProductSelection_t* aProductSelection, mpl.MapFactory_t* aMapFactory, map.MapCache_t* aMapCache, map.Orientation_t aOrientation)
	{
		// The display is a block of its own, so each view's scale, projector and observers are its own.
		byte* vDisplay = (byte*)@new(16u);
		*(long*)vDisplay = 0;
		*(long*)(vDisplay + 8) = 0;
		aDisplay.Reset((MapDisplay_t*)vDisplay);
		EngineStandIn_t.Keep("MapDisplay", (IntPtr)vDisplay, new object[] { (IntPtr)aProductSelection, (IntPtr)aMapFactory, (IntPtr)aMapCache, aOrientation });
		EngineStandIn_t.Keep("DisplayView", (IntPtr)vDisplay, new DisplayView_t());
		EngineStandIn_t.Keep("DisplayObservers", (IntPtr)vDisplay, null);
		EngineStandIn_t.Keep("ControlObservers", (IntPtr)vDisplay, null);
		EngineStandIn_t.Keep("DisplayDrawing", (IntPtr)vDisplay, false);
	}

	internal static unsafe map.ScaleIntf_t* DisplayScale(map.DisplayIntf_t* aDisplay)
	{
		map.ScaleIntf_t* vScale = (map.ScaleIntf_t*)EmptyBlock("DisplayScale", (IntPtr)aDisplay, 16u);
		EngineStandIn_t.Keep("DisplayOfView", (IntPtr)vScale, (IntPtr)aDisplay);
		return vScale;
	}

	internal static unsafe map.ProjectorIntf_t* DisplayProjector(map.DisplayIntf_t* aDisplay)
	{
		map.ProjectorIntf_t* vProjector = (map.ProjectorIntf_t*)EmptyBlock("DisplayProjector", (IntPtr)aDisplay, 16u);
		EngineStandIn_t.Keep("DisplayOfView", (IntPtr)vProjector, (IntPtr)aDisplay);
		return vProjector;
	}

	internal static unsafe void ResizeDisplay(MapDisplay_t* aDisplay, int aWidth, int aHeight)
	{
		DisplayView_t vView = ViewOf(aDisplay);
		System.Drawing.Size vSize = new System.Drawing.Size(aWidth, aHeight);
		if (vView.Size != vSize)
		{
			vView.Size = vSize;
			DisplayAspectChanged((IntPtr)aDisplay, false, true);
		}
	}

	/// <summary>The centre moves by aDx, aDy pixels (the scale holds the centre: its observers hear of a new scale).</summary>
	internal static unsafe void PanScale(map.ScaleIntf_t* aScale, int aDx, int aDy)
	{
		DisplayView_t vView = ViewOf(aScale);
		vView.Pan(aDx, aDy);
		DisplayAspectChanged(DisplayOfView(aScale), true, false);
	}

	internal static unsafe void SetScaleZoomLevel(map.ScaleIntf_t* aScale, uint aZoomLevel)
	{
		ViewOf(aScale).ZoomLevel = Math.Min(aZoomLevel, DisplayView_t.gcMaxZoomLevel);
		DisplayAspectChanged(DisplayOfView(aScale), true, false);
	}

	/// <summary>The scale takes the reference scale's centre and zoom level (the mini map follows the main view's).</summary>
	internal static unsafe void FollowReferenceScale(map.ScaleIntf_t* aScale, MapDisplay.GeoScaleIntf_t* aReference)
	{
		DisplayView_t vReference = ViewOf(aReference);
		DisplayView_t vView = ViewOf(aScale);
		vView.Latitude = vReference.Latitude;
		vView.Longitude = vReference.Longitude;
		SetScaleZoomLevel(aScale, vReference.ZoomLevel);
	}

	/// <summary>One zoom level in or out; level 0 is the widest.</summary>
	internal static unsafe void ZoomScale(map.ScaleIntf_t* aScale, bool aZoomIn)
	{
		uint vLevel = ViewOf(aScale).ZoomLevel;
		SetScaleZoomLevel(aScale, aZoomIn ? vLevel + 1 : (vLevel > 0 ? vLevel - 1 : 0));
	}

	/// <summary>The bearing turns by the delta (kept within 0 to 360); the pitch is the one given.</summary>
	internal static unsafe void RotateProjector(map.ProjectorIntf_t* aProjector, float aBearingDelta, double aPitch)
	{
		DisplayView_t vView = ViewOf(aProjector);
		double vBearing = (vView.Bearing + aBearingDelta) % 360.0;
		vView.Bearing = vBearing < 0 ? vBearing + 360.0 : vBearing;
		vView.Pitch = aPitch;
		DisplayAspectChanged(DisplayOfView(aProjector), false, false);
	}

	internal static unsafe void AlignNorth(MapDisplay.DisplayIntf_t* aDisplay)
	{
		ViewOf(aDisplay).Bearing = 0.0;
		DisplayAspectChanged((IntPtr)aDisplay, false, false);
	}

	/// <summary>A copy of the user data for the auto-save; the engine holds no user data here.</summary>
	internal static unsafe gfi.AppDatabase_t* SnapshotUserData()
	{
		return (gfi.AppDatabase_t*)EngineStandIn_t.Answer<IntPtr>("UserData", null);
	}
}

/// <summary>
/// The engine's route and track drawing under the map tools (their points go into the user-data
/// store); the tools' hit tests and point edits are in stubs/bc/Module1.MapEdits.cs.
/// </summary>
internal partial class Module1
{


	/// <summary>A route starts from the drawn line's points (routed straight), kept for a block of its own until it is committed.</summary>
	internal static unsafe gdb.Route_t* CreateInitialRoute(geo.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		List<long> vPoints = PolylinePoints(aPolyline);
		if (vPoints.Count == 0)
		{
			return null;
		}
		gdb.Route_t* vRoute = (gdb.Route_t*)@new(8u);
		EngineStandIn_t.Keep("InitialRoute", (IntPtr)vRoute, vPoints);
		return vRoute;
	}

	/// <summary>The initial route and the line's points go into the selected group's store as a new route, the selected (active) one.</summary>
	internal static unsafe bool CommitInitialRoute(gdb.Route_t* aRoute, geo.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		List<long> vPoints = EngineStandIn_t.Answer<List<long>>("InitialRoute", (IntPtr)aRoute);
		if (vPoints == null)
		{
			return false;
		}
		EngineStandIn_t.Keep("InitialRoute", (IntPtr)aRoute, null);
		vPoints.AddRange(PolylinePoints(aPolyline));
		GetSelection().Set(InsertRoute(GetSelection().DataStore(), null, vPoints));
		return true;
	}

	/// <summary>The line's points go on at the end of the route (of the library) with the update notice.</summary>
	internal static unsafe bool AppendRouteVias(gdb.Route_t* aRoute, geo.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vRoute in UserTable("Routes", StoreDatabase(GetDataStore())))
		{
			if (vRoute.Value == (IntPtr)aRoute)
			{
				UserItem_t vItem = UserItemOf((void*)vRoute.Key);
				UserItem_t vNew = new UserItem_t { Points = PolylinePoints(aPolyline) };
				vItem.TakePoints(vItem.At(0, vItem.Points.Count).Concat(vNew.At(0, vNew.Points.Count)).ToList());
				CountPoints(vItem);
				Updated(vItem);
				return true;
			}
		}
		return false;
	}

	internal static unsafe gdi.DibSection_t* CreateWaypointDragImage(Geometry.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch, NativeInterop.SharedImageHandle aImage)
	{
		return null;
	}

	// ---- Tags over the database's routes, tracks, KML and BirdsEye (JNX) overlays.

	internal static unsafe gdb.KmlOverlayDataId_t* FindKmlOverlayDataId(gdb.Database_t* aDatabase, string aKey) { return (gdb.KmlOverlayDataId_t*)EngineStandIn_t.Answer<IntPtr>("KmlOverlayId:" + aKey, (IntPtr)aDatabase); }
	internal static unsafe void LoadKmlOverlayTag(KmlOverlayTag_t aTag, gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay) { EngineStandIn_t.Keep("KmlOverlayTag", (IntPtr)aId, aTag); }
	internal static unsafe void SaveKmlOverlayTag(KmlOverlayTag_t aTag, gdb.KmlOverlayDataId_t* aId) { EngineStandIn_t.Keep("KmlOverlayTag", (IntPtr)aId, aTag); }
	internal static unsafe gdb.JnxOverlayDataId_t* FindJnxOverlayDataId(gdb.Database_t* aDatabase, string aKey) { return (gdb.JnxOverlayDataId_t*)EngineStandIn_t.Answer<IntPtr>("JnxOverlayId:" + aKey, (IntPtr)aDatabase); }

	/// <summary>The tag is kept for its id and for the overlay it was loaded from: the overlay's draw order is the tag's.</summary>
	internal static unsafe void LoadJnxOverlayTag(JnxOverlayTag_t aTag, gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		EngineStandIn_t.Keep("JnxOverlayTag", (IntPtr)aId, aTag);
		EngineStandIn_t.Keep("JnxOverlayTag", (IntPtr)aOverlay, aTag);
	}

	internal static unsafe void SaveJnxOverlayTag(JnxOverlayTag_t aTag, gdb.JnxOverlayDataId_t* aId) { EngineStandIn_t.Keep("JnxOverlayTag", (IntPtr)aId, aTag); }

	/// <summary>The selected group's database holds the overlay's new data under its id; its tag reloads from it.</summary>
	internal static unsafe void UpdateJnxOverlay(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
	{
		Dictionary<IntPtr, IntPtr> vItems = EngineStandIn_t.Answer<Dictionary<IntPtr, IntPtr>>("JnxOverlays", (IntPtr)GetSelection().DisplayDatabase());
		if (vItems != null && vItems.ContainsKey((IntPtr)aId))
		{
			vItems[(IntPtr)aId] = (IntPtr)aOverlay;
		}
		JnxOverlayTag_t.HandleJnxOverlayDataUpdate(aId, aOverlay);
	}

	internal static unsafe int GetJnxOverlayDrawOrder(gdb.JnxOverlayData_t* aOverlay)
	{
		JnxOverlayTag_t vTag = EngineStandIn_t.Answer<JnxOverlayTag_t>("JnxOverlayTag", (IntPtr)aOverlay);
		return vTag == null ? 0 : vTag.DrawOrder;
	}

	// The overlay's provider, area and download status are the engine's: what was kept for the overlay, else empty.
	internal static unsafe string GetJnxOverlayProviderName(gdb.JnxOverlayData_t* aOverlay) { return EngineStandIn_t.Answer<string>("JnxOverlayProviderName", (IntPtr)aOverlay); }
	internal static unsafe double GetJnxOverlayArea(gdb.JnxOverlayData_t* aOverlay) { return EngineStandIn_t.Answer<double>("JnxOverlayArea", (IntPtr)aOverlay); }
	internal static unsafe string GetJnxOverlayDownloadStatusString(gdb.JnxOverlayData_t* aOverlay) { return EngineStandIn_t.Answer<string>("JnxOverlayDownloadStatus", (IntPtr)aOverlay); }
}

internal unsafe delegate void IndexRouteVisitor_t(gdb.RouteId_t* aId, gdb.Route_t* aRoute);
internal unsafe delegate void IndexTrackVisitor_t(gdb.TrackId_t* aId, gdb.Track_t* aTrack);

/// <summary>Joining routes and tracks: the joined item is a route or track of the store.</summary>
internal partial class Module1
{
	/// <summary>The routes kept for the index; an index nothing was put in holds none.</summary>
	internal static unsafe void ForEachRouteInIndex(boost.multi_index.RouteIndex* aRoutes, IndexRouteVisitor_t aVisit)
	{
		Dictionary<IntPtr, IntPtr> vRoutes = EngineStandIn_t.Answer<Dictionary<IntPtr, IntPtr>>("Routes", (IntPtr)aRoutes);
		if (vRoutes != null)
		{
			foreach (KeyValuePair<IntPtr, IntPtr> vRoute in new List<KeyValuePair<IntPtr, IntPtr>>(vRoutes))
			{
				aVisit((gdb.RouteId_t*)vRoute.Key, (gdb.Route_t*)vRoute.Value);
			}
		}
	}

	internal static unsafe void ForEachTrackInIndex(boost.multi_index.TrackIndex* aTracks, IndexTrackVisitor_t aVisit)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vTrack in new List<KeyValuePair<IntPtr, IntPtr>>(UserTable("Tracks", aTracks)))
		{
			aVisit((gdb.TrackId_t*)vTrack.Key, (gdb.Track_t*)vTrack.Value);
		}
	}

	/// <summary>A join's own copy of a route or track block, with a copy of its points and times (named by the item's id).</summary>
	private static unsafe void* CloneLine(string aTable, void* aBlock, uint aSize)
	{
		void* vClone = CloneBlock(aBlock, aSize);
		UserItem_t vSource = LineOf(aTable, aBlock);
		if (vClone != null && vSource != null)
		{
			EngineStandIn_t.Keep("LineCopy", (IntPtr)vClone, new UserItem_t { Table = aTable, Id = vSource.Id, Item = (IntPtr)vClone, Points = new List<long>(vSource.Points), Times = new List<DateTime>(vSource.Times), Elevations = new List<double?>(vSource.Elevations), PointNames = new List<string>(vSource.PointNames) });
		}
		return vClone;
	}

	/// <summary>
	/// The lines' points one after the other go into the joined item (its id a copy the join
	/// owns): a new one in the selected group's store, selected; with no lines, none.
	/// </summary>
	private static unsafe IntPtr JoinLinesInto(string aTable, void* aInto, List<IntPtr> aLines)
	{
		List<UserItem_t> vLines = aLines.ConvertAll(aLine => LineOf(aTable, (void*)aLine)).FindAll(aLine => aLine != null);
		UserItem_t vJoined = aInto == null ? null : ResolveUserItem(aTable, aInto);
		if (vLines.Count == 0)
		{
			if (vJoined != null)
			{
				EraseItem(GetDataStore(), aTable, vJoined.Id);
			}
			return IntPtr.Zero;
		}
		UserItem_t vNew = vJoined ?? NewUserItem(aTable, UniqueName(GetSelection().DataStore(), aTable, aTable == "Routes" ? "Route" : "Track"));
		vNew.TakePoints(vLines.SelectMany(aLine => aLine.At(0, aLine.Points.Count)).ToList());
		if (vJoined != null)
		{
			LineChanged(vJoined);
			return (IntPtr)aInto;
		}
		vJoined = vNew;
		CountPoints(vJoined);
		InsertItem(GetSelection().DataStore(), aTable, vJoined.Id, vJoined.Item);
		if (aTable == "Routes") GetSelection().Set((gdb.RouteId_t*)vJoined.Id);
		else GetSelection().Set((gdb.TrackId_t*)vJoined.Id);
		return (IntPtr)CloneUserId((void*)vJoined.Id, aTable == "Routes" ? (uint)sizeof(gdb.RouteId_t) : (uint)sizeof(gdb.TrackId_t));
	}

	/// <summary>A copy of the native block, as it stands, in new memory.</summary>
	private static unsafe void* CloneBlock(void* aSource, uint aSize)
	{
		return aSource == null ? null : memmove(@new(aSize), aSource, aSize);
	}

	internal static unsafe gdb.Route_t* CloneRoute(gdb.Route_t* aRoute) { return (gdb.Route_t*)CloneLine("Routes", aRoute, (uint)sizeof(gdb.Route_t)); }
	internal static unsafe gdb.Track_t* CloneTrack(gdb.Track_t* aTrack) { return (gdb.Track_t*)CloneLine("Tracks", aTrack, (uint)sizeof(gdb.Track_t)); }
	internal static unsafe string GetRouteName(gdb.Route_t* aRoute) { return LineName("Routes", aRoute); }
	internal static unsafe string GetTrackName(gdb.Track_t* aTrack) { return LineName("Tracks", aTrack); }

	private static unsafe string LineName(string aTable, void* aBlock)
	{
		UserItem_t vLine = LineOf(aTable, aBlock);
		return vLine == null ? string.Empty : UserItemName((void*)vLine.Id);
	}
	internal static unsafe void HighlightRoute(gdb.Route_t* aRoute) { EngineStandIn_t.Keep("Highlighted", null, (IntPtr)aRoute); }
	internal static unsafe void HighlightTrack(gdb.Track_t* aTrack) { EngineStandIn_t.Keep("Highlighted", null, (IntPtr)aTrack); }
	/// <summary>The item leaves the library and every list.</summary>
	internal static unsafe void DeleteRoute(gdb.RouteId_t* aId) { EraseItem(GetDataStore(), "Routes", StoreId("Routes", StoreDatabase(GetDataStore()), aId)); }
	internal static unsafe void DeleteTrack(gdb.TrackId_t* aId) { EraseItem(GetDataStore(), "Tracks", StoreId("Tracks", StoreDatabase(GetDataStore()), aId)); }
	internal static unsafe void RecalculateRoute(gdb.Route_t* aRoute) { Edit("RecalculateRoute", aRoute, null); }

	/// <summary>The routes are joined into the one given, else into a new one; with none, there is no joined route.</summary>
	internal static unsafe gdb.RouteId_t* JoinRoutesInto(gdb.RouteId_t* aInto, List<IntPtr> aRoutes)
	{
		return (gdb.RouteId_t*)JoinLinesInto("Routes", aInto, aRoutes);
	}

	internal static unsafe gdb.TrackId_t* JoinTracksInto(gdb.TrackId_t* aInto, List<IntPtr> aTracks)
	{
		return (gdb.TrackId_t*)JoinLinesInto("Tracks", aInto, aTracks);
	}
}

/// <summary>Regions drawn on the map and the engine's handle references.</summary>
internal partial class Module1
{
	/// <summary>The region inside the drawn line, kept with the line it was made from.</summary>
	internal static unsafe Geometry.Region_t* CreatePolylineRegion(geo.Polyline_t* aPolyline)
	{
		void* vRegion = EmptyBlock("PolylineRegion", (IntPtr)aPolyline, (uint)sizeof(Geometry.Region_t));
		EngineStandIn_t.Keep("PolylineRegion", (IntPtr)aPolyline, IntPtr.Zero);
		EngineStandIn_t.Keep("RegionLine", (IntPtr)vRegion, (IntPtr)aPolyline);
		return (Geometry.Region_t*)vRegion;
	}

	internal static unsafe void DestroyPolylineRegion(Geometry.Region_t* aRegion)
	{
		EngineStandIn_t.Keep("RegionLine", (IntPtr)aRegion, null);
		delete(aRegion);
	}

	internal static unsafe void ReleaseNativeHandle(App.Core.NativeHandle5* aHandle)
	{
		EngineStandIn_t.Keep("ReleasedHandle", (IntPtr)aHandle, true);
	}
}
