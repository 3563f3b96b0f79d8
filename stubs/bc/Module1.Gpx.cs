// Stand-in for the native engine's GPX reader and writer and its import reader (see README), on
// the NuGet package NetTopologySuite.IO.GPX. One reader and one writer serve the import, the
// exports and the devices' GPX files:
//   gdb.Database_t* vData = Module1.ReadGpxDatabase(aPath); // a new database (in no store) with the
//       file's waypoints, routes and tracks as the user-data store keeps them (Module1.UserData.cs);
//       hand it to MergeDatabase(aStore, vData) to put them in a store. Not GPX: InvalidDataException.
//   Module1.WriteGpxDatabase(aPath, aData);                // writes aData's items as GPX 1.1
//   GpxFile vGpx = Module1.ReadGpxFile(aPath); Module1.WriteGpxFile(aPath, vGpx); // the file itself
// Names, positions (semicircles to degrees), route and track points and a waypoint's elevation and
// notes (the GPX description) go across; a track's segments are one line of points whose later
// segments' first points are kept (UserItem_t.SegmentStarts) and begin a segment again on writing.
// The library's items are kept on disk the same way: Library.gpx in the program's data folder (the
// folder that Backup and Restore copy) is read at the start-up database check and written again
// whenever the library's items change.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Xml;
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

	private static UserItem_t AddGpxItem(gdb.Database_t* aData, string aTable, string aName, IEnumerable<GpxWaypoint> aPoints, GpxWaypoint aPosition, string aNotes)
	{
		UserItem_t vItem = NewUserItem(aTable, aName);
		vItem.Points.AddRange(aPoints.Select(ToPosition));
		if (aPoints.All(aPoint => aPoint.TimestampUtc.HasValue))
		{
			vItem.Times.AddRange(aPoints.Select(aPoint => aPoint.TimestampUtc.Value));
		}
		if (aPosition != null)
		{
			vItem.Position = ToPosition(aPosition);
			vItem.Altitude = aPosition.ElevationInMeters ?? 0.0;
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
			AddGpxItem(vData, "Waypoints", vWaypoint.Name ?? "Waypoint", new GpxWaypoint[0], vWaypoint, vWaypoint.Description);
		}
		foreach (GpxRoute vRoute in vGpx.Routes)
		{
			AddGpxItem(vData, "Routes", vRoute.Name ?? "Route", vRoute.Waypoints, null, vRoute.Description);
		}
		foreach (GpxTrack vTrack in vGpx.Tracks)
		{
			UserItem_t vItem = AddGpxItem(vData, "Tracks", vTrack.Name ?? "Track", vTrack.Segments.SelectMany(aSegment => aSegment.Waypoints), null, vTrack.Description);
			vItem.SegmentStarts.UnionWith(vTrack.Segments.Skip(1).Where(aSegment => aSegment.Waypoints.Count > 0).Select(aSegment => ToPosition(aSegment.Waypoints[0])));
		}
		return vData;
	}

	internal static void WriteGpxDatabase(string aFile, gdb.Database_t* aData)
	{
		GpxFile vGpx = new GpxFile();
		foreach (IntPtr vId in UserTable("Waypoints", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			vGpx.Waypoints.Add(ToGpxPoint(vItem.Position).WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithElevationInMeters(vItem.Altitude != 0.0 ? vItem.Altitude : (double?)null));
		}
		foreach (IntPtr vId in UserTable("Routes", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			vGpx.Routes.Add(new GpxRoute().WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithWaypoints(vItem.Points.Select(ToGpxPoint)));
		}
		foreach (IntPtr vId in UserTable("Tracks", aData).Keys)
		{
			UserItem_t vItem = UserItemOf((void*)vId);
			List<List<GpxWaypoint>> vSegments = new List<List<GpxWaypoint>> { new List<GpxWaypoint>() };
			for (int vIndex = 0; vIndex < vItem.Points.Count; vIndex++)
			{
				if (vIndex > 0 && vItem.SegmentStarts.Contains(vItem.Points[vIndex]))
				{
					vSegments.Add(new List<GpxWaypoint>());
				}
				vSegments[vSegments.Count - 1].Add(vItem.Times.Count == vItem.Points.Count ? ToGpxPoint(vItem.Points[vIndex]).WithTimestampUtc(vItem.Times[vIndex]) : ToGpxPoint(vItem.Points[vIndex]));
			}
			vGpx.Tracks.Add(new GpxTrack().WithName(UserItemName((void*)vId)).WithDescription(vItem.Notes.Length > 0 ? vItem.Notes : null).WithSegments(vSegments.Select(aPoints => new GpxTrackSegment(new ImmutableGpxWaypointTable(aPoints), null)).ToImmutableArray()));
		}
		WriteGpxFile(aFile, vGpx);
	}

	// ---- The library's items on disk.

	private static readonly object sLibraryFileLock = new object();

	private static string LibraryFile()
	{
		return Path.Combine(GetAppDataPath(), "Library.gpx");
	}

	/// <summary>The library's items read from its file (no notices: nothing shows them yet); from then on each change writes the file.</summary>
	internal static void OpenLibraryFile()
	{
		if (EngineStandIn_t.Answer<DatabaseEventsImpl_t>("LibraryFileObserver", null) != null)
		{
			return;
		}
		if (File.Exists(LibraryFile()))
		{
			gdb.Database_t* vRead = ReadGpxDatabase(LibraryFile());
			gdb.Database_t* vLibrary = StoreDatabase(GetDataStore());
			foreach (string vTable in UserTables)
			{
				foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(vTable, vRead))
				{
					UserTable(vTable, vLibrary)[vItem.Key] = vItem.Value;
				}
				CountItems(vLibrary, vTable);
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

	private static void SaveLibraryFile()
	{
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
