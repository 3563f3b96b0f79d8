// Stand-in for the native engine's GPX reader and writer and its import reader (see README), on
// the NuGet package NetTopologySuite.IO.GPX. One reader and one writer serve the import, the
// exports and the devices' GPX files:
//   gdb.Database_t* vData = Module1.ReadGpxDatabase(aPath); // a new database (in no store) with the
//       file's waypoints, routes and tracks as the user-data store keeps them (Module1.UserData.cs);
//       hand it to MergeDatabase(aStore, vData) to put them in a store. Not GPX: InvalidDataException.
//   Module1.WriteGpxDatabase(aPath, aData);                // writes aData's items as GPX 1.1
//   GpxFile vGpx = Module1.ReadGpxFile(aPath); Module1.WriteGpxFile(aPath, vGpx); // the file itself
// Names, positions (semicircles to degrees), route and track points (with their elevations, names
// and times), links (a waypoint's, route's or track's) and a waypoint's elevation, notes (the GPX
// description) and symbol (its name as GPX's sym) go across; a track's segments are one line of
// points whose later segments' first points are kept (UserItem_t.SegmentStarts) and begin a
// segment again on writing. The item's fields that
// GPX has no element for (a waypoint's depth, address, phone and dates, a route's shaping points, ...) go in the item's extensions
// (sItemExtensions).
// The library's items are kept on disk the same way: Library.gpx in the program's data folder (the
// folder that Backup and Restore copy) is read at the start-up database check and written again
// whenever the library's items change.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using bc;
using NetTopologySuite.IO;

internal unsafe partial class Module1
{
	private const double cDegreesPerSemicircle = 180.0 / 2147483648.0;

	/// <summary>A position as the store keeps it: the latitude in the low word, the longitude in the high one.</summary>
	private static long ToPosition(GpxWaypoint aPoint)
	{
		int vLatitude = (int)Math.Round(aPoint.Latitude.Value / cDegreesPerSemicircle);
		int vLongitude = (int)Math.Round(aPoint.Longitude.Value / cDegreesPerSemicircle);
		return (uint)vLatitude | ((long)vLongitude << 32);
	}

	private static GpxWaypoint ToGpxPoint(long aPosition)
	{
		return new GpxWaypoint(new GpxLongitude((int)(aPosition >> 32) * cDegreesPerSemicircle), new GpxLatitude((int)aPosition * cDegreesPerSemicircle));
	}

	/// <summary>A route's or track's point with its time (where known), elevation and name where the item keeps them for every point.</summary>
	private static GpxWaypoint ToGpxPoint(UserItem_t aItem, int aIndex)
	{
		GpxWaypoint vPoint = ToGpxPoint(aItem.Points[aIndex]);
		vPoint = aItem.Times.Count == aItem.Points.Count && aItem.Times[aIndex].Ticks != 0 ? vPoint.WithTimestampUtc(aItem.Times[aIndex]) : vPoint;
		vPoint = aItem.Elevations.Count == aItem.Points.Count ? vPoint.WithElevationInMeters(aItem.Elevations[aIndex]) : vPoint;
		return aItem.PointNames.Count == aItem.Points.Count ? vPoint.WithName(aItem.PointNames[aIndex]) : vPoint;
	}

	// ---- The item's fields that GPX has no element for, in its <extensions>: one element a field (in
	// cItemExtensions' namespace, named as below), written where the item keeps a value, read back by
	// its name (in any namespace). Another field is one more line here.
	private static readonly XNamespace cItemExtensions = "urn:bc:user-data";
	private static readonly (string Name, Func<UserItem_t, string> Get, Action<UserItem_t, string> Set)[] sItemExtensions =
	{
		("Depth", aItem => ExtensionNumber(aItem.Depth), (aItem, aText) => aItem.Depth = ExtensionNumber(aText)),
		("Proximity", aItem => ExtensionNumber(aItem.Proximity), (aItem, aText) => aItem.Proximity = ExtensionNumber(aText)),
		("Temperature", aItem => ExtensionNumber(aItem.Temperature), (aItem, aText) => aItem.Temperature = ExtensionNumber(aText)),
		("Color", aItem => aItem.Color == 0 ? null : ExtensionNumber((int)aItem.Color), (aItem, aText) => aItem.Color = (gdb.Color_t)ExtensionNumber(aText)),
		("DisplayMode", aItem => aItem.DisplayMode == null ? null : ExtensionNumber((int)aItem.DisplayMode.Enum), (aItem, aText) => aItem.DisplayMode = DisplayModeTag_t.DisplayMode((gdb.DisplayMode_t)ExtensionNumber(aText))),
		("ActivityProfile", aItem => aItem.ProfileId == 0 ? null : ExtensionNumber(aItem.ProfileId), (aItem, aText) => aItem.ProfileId = (int)ExtensionNumber(aText)),
		("ShapingPoints", aItem => aItem.ShapingPoints.Count == 0 ? null : string.Join(" ", aItem.ShapingPoints.Select(aPoint => aPoint.ToString(System.Globalization.CultureInfo.InvariantCulture))), (aItem, aText) => aItem.ShapingPoints.UnionWith(aText.Split(' ').Select(aPoint => long.Parse(aPoint, System.Globalization.CultureInfo.InvariantCulture)).Where(aItem.Points.Contains))),
		("Street", aItem => ExtensionText(aItem.Street), (aItem, aText) => aItem.Street = aText),
		("City", aItem => ExtensionText(aItem.City), (aItem, aText) => aItem.City = aText),
		("State", aItem => ExtensionText(aItem.State), (aItem, aText) => aItem.State = aText),
		("Zip", aItem => ExtensionText(aItem.Zip), (aItem, aText) => aItem.Zip = aText),
		("Country", aItem => ExtensionText(aItem.Country), (aItem, aText) => aItem.Country = aText),
		("Phone", aItem => ExtensionText(aItem.Phone), (aItem, aText) => aItem.Phone = aText),
		("Created", aItem => ExtensionTime(aItem, "WaypointCreated"), (aItem, aText) => EngineStandIn_t.Keep("WaypointCreated", aItem.Id, ExtensionTime(aText))),
		("Modified", aItem => ExtensionTime(aItem, "WaypointModified"), (aItem, aText) => EngineStandIn_t.Keep("WaypointModified", aItem.Id, ExtensionTime(aText))),
	};

	private static string ExtensionNumber(double aValue)
	{
		return double.IsNaN(aValue) ? null : aValue.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
	}

	private static string ExtensionText(string aText)
	{
		return aText.Length == 0 ? null : aText;
	}

	private static double ExtensionNumber(string aText)
	{
		return double.Parse(aText, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>A waypoint's date kept under aName (Module1.UserData.cs KeepWaypointDates), in UTC.</summary>
	private static string ExtensionTime(UserItem_t aItem, string aName)
	{
		DateTime vTime = EngineStandIn_t.Answer<DateTime>(aName, aItem.Id);
		return aItem.Table != "Waypoints" || vTime.Ticks == 0 ? null : vTime.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
	}

	private static DateTime ExtensionTime(string aText)
	{
		return DateTime.Parse(aText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
	}

	/// <summary>The waypoint symbols with their names, as GPX's sym names them.</summary>
	private static IEnumerable<KeyValuePair<gdb.Symbol_t, string>> NamedSymbols()
	{
		return WaypointSymbolGroups((gdb.WaypointImages_t*)gdb.WaypointImages_t.Instance).SelectMany(aGroup => aGroup.Value);
	}

	/// <summary>The item's extensions to write; none kept, null (no element).</summary>
	private static XElement[] ItemExtensions(UserItem_t aItem)
	{
		XElement[] vElements = sItemExtensions.Where(aField => aField.Get(aItem) != null).Select(aField => new XElement(cItemExtensions + aField.Name, aField.Get(aItem))).ToArray();
		return vElements.Length == 0 ? null : vElements;
	}

	/// <summary>The item takes the fields its extensions hold (as the GPX reader hands them: XElements).</summary>
	private static void ReadItemExtensions(UserItem_t aItem, object aExtensions)
	{
		foreach (XElement vElement in aExtensions as IEnumerable<XElement> ?? Enumerable.Empty<XElement>())
		{
			foreach (var vField in sItemExtensions.Where(aField => vElement.Name.LocalName == aField.Name))
			{
				vField.Set(aItem, vElement.Value);
			}
		}
	}

	private static UserItem_t AddGpxItem(gdb.Database_t* aData, string aTable, string aName, IEnumerable<GpxWaypoint> aPoints, GpxWaypoint aPosition, string aNotes)
	{
		UserItem_t vItem = NewUserItem(aTable, aName);
		vItem.Points.AddRange(aPoints.Select(ToPosition));
		if (aPoints.Any(aPoint => aPoint.TimestampUtc.HasValue))
		{
			vItem.Times.AddRange(aPoints.Select(aPoint => aPoint.TimestampUtc ?? default(DateTime)));
		}
		vItem.Elevations.AddRange(aPoints.Select(aPoint => aPoint.ElevationInMeters));
		vItem.PointNames.AddRange(aPoints.Select(aPoint => aPoint.Name));
		if (aPosition != null)
		{
			vItem.Position = ToPosition(aPosition);
			vItem.Altitude = aPosition.ElevationInMeters ?? double.NaN;
		}
		vItem.Notes = aNotes ?? string.Empty;
		CountPoints(vItem);
		UserTable(aTable, aData)[vItem.Id] = vItem.Item;
		CountItems(aData, aTable);
		return vItem;
	}

	internal static gdb.Database_t* ReadGpxDatabase(string aFile)
	{
		GpxFile vGpx = ReadGpxFile(aFile);
		gdb.Database_t* vData = ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
		foreach (GpxWaypoint vWaypoint in vGpx.Waypoints)
		{
			UserItem_t vItem = AddGpxItem(vData, "Waypoints", vWaypoint.Name ?? "Waypoint", new GpxWaypoint[0], vWaypoint, vWaypoint.Description);
			vItem.Links.AddRange(vWaypoint.Links.Select(aLink => aLink.HrefString));
			vItem.Symbol = NamedSymbols().FirstOrDefault(aSymbol => string.Equals(aSymbol.Value, vWaypoint.SymbolText, StringComparison.OrdinalIgnoreCase)).Key;
			ReadItemExtensions(vItem, vWaypoint.Extensions);
		}
		foreach (GpxRoute vRoute in vGpx.Routes)
		{
			UserItem_t vItem = AddGpxItem(vData, "Routes", vRoute.Name ?? "Route", vRoute.Waypoints, null, vRoute.Description);
			ReadItemExtensions(vItem, vRoute.Extensions);
			vItem.Links.AddRange(vRoute.Links.Select(aLink => aLink.HrefString));
		}
		foreach (GpxTrack vTrack in vGpx.Tracks)
		{
			UserItem_t vItem = AddGpxItem(vData, "Tracks", vTrack.Name ?? "Track", vTrack.Segments.SelectMany(aSegment => aSegment.Waypoints), null, vTrack.Description);
			ReadItemExtensions(vItem, vTrack.Extensions);
			vItem.Links.AddRange(vTrack.Links.Select(aLink => aLink.HrefString));
			vItem.SegmentStarts.UnionWith(vTrack.Segments.Skip(1).Where(aSegment => aSegment.Waypoints.Count > 0).Select(aSegment => ToPosition(aSegment.Waypoints[0])));
		}
		return vData;
	}

	/// <summary>Writes the data's items as GPX; a track of more than aMaxTrackPoints points (0: no limit) keeps those its shape needs most (ShapePoints, as Filter Track's Maximum Points); with aStripShapingPoints a route with shaping points goes without them, and with aSendOriginalRoute also whole after that.</summary>
	internal static void WriteGpxDatabase(string aFile, gdb.Database_t* aData, int aMaxTrackPoints = 0, bool aStripShapingPoints = false, bool aSendOriginalRoute = false)
	{
		GpxFile vGpx = new GpxFile();
		foreach (IntPtr vId in UserTable("Waypoints", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			vGpx.Waypoints.Add(ToGpxPoint(vItem.Position).WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithElevationInMeters(double.IsNaN(vItem.Altitude) ? (double?)null : vItem.Altitude).WithLinks(GpxLinks(vItem))
				.WithSymbolText(NamedSymbols().FirstOrDefault(aSymbol => aSymbol.Key == vItem.Symbol).Value).WithExtensions(ItemExtensions(vItem)));
		}
		foreach (IntPtr vId in UserTable("Routes", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			List<int> vAll = Enumerable.Range(0, vItem.Points.Count).ToList();
			List<int> vStops = vAll.FindAll(aIndex => !vItem.ShapingPoints.Contains(vItem.Points[aIndex]));
			foreach (List<int> vSent in !aStripShapingPoints || vStops.Count == vAll.Count ? new[] { vAll } : aSendOriginalRoute ? new[] { vStops, vAll } : new[] { vStops })
			{
				vGpx.Routes.Add(new GpxRoute().WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithLinks(GpxLinks(vItem)).WithWaypoints(vSent.Select(aIndex => ToGpxPoint(vItem, aIndex))).WithExtensions(ItemExtensions(vItem)));
			}
		}
		foreach (IntPtr vId in UserTable("Tracks", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			HashSet<int> vKept = aMaxTrackPoints > 0 && vItem.Points.Count > aMaxTrackPoints ? ShapePoints(vItem.Points, 0, vItem.Points.Count - 1, aMaxTrackPoints, 0.0) : null;
			List<List<GpxWaypoint>> vSegments = new List<List<GpxWaypoint>> { new List<GpxWaypoint>() };
			for (int vIndex = 0; vIndex < vItem.Points.Count; vIndex++)
			{
				if (vKept != null && !vKept.Contains(vIndex))
				{
					continue;
				}
				if (vIndex > 0 && vItem.SegmentStarts.Contains(vItem.Points[vIndex]))
				{
					vSegments.Add(new List<GpxWaypoint>());
				}
				vSegments[vSegments.Count - 1].Add(ToGpxPoint(vItem, vIndex));
			}
			vGpx.Tracks.Add(new GpxTrack().WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithLinks(GpxLinks(vItem)).WithSegments(vSegments.Select(aPoints => new GpxTrackSegment(new ImmutableGpxWaypointTable(aPoints), null)).ToImmutableArray()).WithExtensions(ItemExtensions(vItem)));
		}
		WriteGpxFile(aFile, vGpx);
	}

	private static ImmutableArray<GpxWebLink> GpxLinks(UserItem_t aItem)
	{
		return aItem.Links.Select(aLink => new GpxWebLink(aLink, null, null)).ToImmutableArray();
	}

	// ---- The library's items on disk.

	private static readonly object sLibraryFileLock = new object();

	private static string LibraryFile()
	{
		return Path.Combine(GetAppDataPath(), "Library.gpx");
	}

	/// <summary>The library's items read from its file, each with its insert notice (a list built before the read shows them); from then on each change writes the file.</summary>
	internal static void OpenLibraryFile()
	{
		if (EngineStandIn_t.Answer<DatabaseEventsImpl_t>("LibraryFileObserver", null) != null)
		{
			return;
		}
		using IDisposable vStartRead = PauseUndo();
		if (File.Exists(LibraryFile()))
		{
			gdb.Database_t* vRead = ReadGpxDatabase(LibraryFile());
			foreach (string vTable in UserTables)
			{
				foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(vTable, vRead))
				{
					InsertItem(GetDataStore(), vTable, vItem.Key, vItem.Value);
				}
			}
		}
		DatabaseEventsImpl_t vEvents = SavingEvents(SaveLibraryFile);
		ConstructDatabaseEventsObserver(null, vEvents, GetDataStore());
		EngineStandIn_t.Keep("LibraryFileObserver", null, vEvents);
	}

	/// <summary>Notices that save on every insert, update, change of key and erase.</summary>
	private static DatabaseEventsImpl_t SavingEvents(Action aSave)
	{
		DatabaseEventsImpl_t vEvents = new DatabaseEventsImpl_t();
		vEvents.WaypointInsert += (aId, aItem) => aSave();
		vEvents.RouteInsert += (aId, aItem) => aSave();
		vEvents.TrackInsert += (aId, aItem) => aSave();
		vEvents.WaypointUpdate += (aId, aItem) => aSave();
		vEvents.RouteUpdate += (aId, aItem) => aSave();
		vEvents.TrackUpdate += (aId, aItem) => aSave();
		vEvents.WaypointChangeKey += (aOld, aNew) => aSave();
		vEvents.RouteChangeKey += (aOld, aNew) => aSave();
		vEvents.TrackChangeKey += (aOld, aNew) => aSave();
		vEvents.WaypointErase += aId => aSave();
		vEvents.RouteErase += aId => aSave();
		vEvents.TrackErase += aId => aSave();
		return vEvents;
	}

	/// <summary>With aSave false (/AllowMultipleInstances: MainForm_t hands the switch on) the library's changes are not written from the start on, and a change is kept as unsaved (HasUnsavedChanges) instead.</summary>
	internal static void SaveLibraryChanges(bool aSave)
	{
		EngineStandIn_t.Keep("LibraryNotSaved", null, !aSave);
		EngineStandIn_t.Keep("LibraryChanged", null, false);
	}

	/// <summary>Whether a change to the library (its items, Library.gpx, or its lists, Lists.xml) is written; one that is not is kept as unsaved.</summary>
	private static bool LibraryWritten()
	{
		bool vNotSaved = EngineStandIn_t.Answer<bool>("LibraryNotSaved", null);
		if (vNotSaved)
		{
			EngineStandIn_t.Keep("LibraryChanged", null, true);
		}
		return !vNotSaved;
	}

	private static void SaveLibraryFile()
	{
		if (!LibraryWritten())
		{
			return;
		}
		lock (sLibraryFileLock)
		{
			WriteGpxDatabase(LibraryFile(), StoreDatabase(GetDataStore()));
		}
	}

	// ---- Import: a file read is a 4-byte block; its database, or why it has none, is kept for it.

	internal static ImportData_t* ReadImportFile(string aFile)
	{
		ImportData_t* vData = (ImportData_t*)@new(4u);
		*(int*)vData = 0;
		// A block's address comes again after its delete: nothing kept for an earlier import stays.
		foreach (string vName in new[] { "ImportDatabase", "ImportHasErrors", "ImportDetails" })
		{
			EngineStandIn_t.Keep(vName, (IntPtr)vData, null);
		}
		EngineStandIn_t.Keep("ImportFileName", (IntPtr)vData, aFile);
		try
		{
			EngineStandIn_t.Keep("ImportDatabase", (IntPtr)vData, (IntPtr)ReadGpxDatabase(aFile));
			EngineStandIn_t.Keep("ImportStatus", (IntPtr)vData, "Imported");
		}
		catch (Exception vException) when (vException is InvalidDataException || vException is IOException || vException is UnauthorizedAccessException)
		{
			EngineStandIn_t.Keep("ImportHasErrors", (IntPtr)vData, true);
			EngineStandIn_t.Keep("ImportStatus", (IntPtr)vData, "Not imported");
			EngineStandIn_t.Keep("ImportDetails", (IntPtr)vData, vException.Message);
		}
		return vData;
	}

	internal static gdb.Database_t* GetImportDatabase(ImportData_t* aData)
	{
		return (gdb.Database_t*)EngineStandIn_t.Answer<IntPtr>("ImportDatabase", (IntPtr)aData);
	}

	internal static GpxFile ReadGpxFile(string aFile)
	{
		try
		{
			using (XmlReader vReader = XmlReader.Create(aFile))
			{
				if (vReader.MoveToContent() != XmlNodeType.Element || vReader.LocalName != "gpx")
				{
					throw new InvalidDataException("The file is not a GPX file.");
				}
			}
			using (XmlReader vReader = XmlReader.Create(aFile))
			{
				return GpxFile.ReadFrom(vReader, new GpxReaderSettings());
			}
		}
		catch (Exception vException) when (vException is XmlException || vException is FormatException || vException is ArgumentException)
		{
			throw new InvalidDataException("The file is not a GPX file: " + vException.Message, vException);
		}
	}

	internal static void WriteGpxFile(string aFile, GpxFile aGpx)
	{
		XmlWriterSettings vSettings = new XmlWriterSettings();
		vSettings.Indent = true;
		using (XmlWriter vWriter = XmlWriter.Create(aFile, vSettings))
		{
			aGpx.WriteTo(vWriter, new GpxWriterSettings());
		}
	}
}
