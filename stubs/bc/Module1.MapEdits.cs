// Stand-in for the native engine's hit tests and point edits under the map tools (part of the
// engine stand-in, see stubs/bc/Module1.Engine.cs). A point, leg or waypoint is found under the
// mouse when it lies within gcPickPixels of the search position on the display (the tools' nearest
// search is their display, stubs/bc/Module1.Display.cs). The edits change the route's, track's or
// waypoint's points in the user-data store (stubs/bc/Module1.UserData.cs) with its update notice;
// a divide puts the second part in the selected group's store as a new item.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal unsafe partial class Module1
{
	private const double gcPickPixels = 8.0;

	/// <summary>The library's route or track whose item (not id) is aItem.</summary>
	private static UserItem_t LineItem(string aTable, void* aItem)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vEntry in UserTable(aTable, StoreDatabase(GetDataStore())))
		{
			if (vEntry.Value == (IntPtr)aItem)
			{
				return UserItemOf((void*)vEntry.Key);
			}
		}
		return null;
	}

	private static PointF ScreenOf(void* aSearch, long aPosition)
	{
		return ViewOf(aSearch).ToScreen(DisplayView_t.LatitudeOf((geo.Position_t*)&aPosition), DisplayView_t.LongitudeOf((geo.Position_t*)&aPosition));
	}

	/// <summary>The index of the point nearest the search position within the pick distance; -1, none.</summary>
	private static int NearestPoint(IList<long> aPoints, geo.Position_t* aSearchPosition, void* aSearch)
	{
		PointF vAt = ScreenOf(aSearch, *(long*)aSearchPosition);
		int vNearest = -1;
		double vDistance = gcPickPixels;
		for (int vIndex = 0; vIndex < aPoints.Count; vIndex++)
		{
			PointF vPoint = ScreenOf(aSearch, aPoints[vIndex]);
			double vHere = Math.Sqrt((vPoint.X - vAt.X) * (vPoint.X - vAt.X) + (vPoint.Y - vAt.Y) * (vPoint.Y - vAt.Y));
			if (vHere <= vDistance)
			{
				vNearest = vIndex;
				vDistance = vHere;
			}
		}
		return vNearest;
	}

	/// <summary>The index of the first point of the leg nearest the search position within the pick distance; -1, none.</summary>
	private static int NearestLeg(IList<long> aPoints, geo.Position_t* aSearchPosition, void* aSearch)
	{
		PointF vAt = ScreenOf(aSearch, *(long*)aSearchPosition);
		int vNearest = -1;
		double vDistance = gcPickPixels;
		for (int vIndex = 0; vIndex + 1 < aPoints.Count; vIndex++)
		{
			PointF vA = ScreenOf(aSearch, aPoints[vIndex]);
			PointF vB = ScreenOf(aSearch, aPoints[vIndex + 1]);
			double vLength = (vB.X - vA.X) * (vB.X - vA.X) + (vB.Y - vA.Y) * (vB.Y - vA.Y);
			double vT = vLength == 0 ? 0 : Math.Max(0, Math.Min(1, ((vAt.X - vA.X) * (vB.X - vA.X) + (vAt.Y - vA.Y) * (vB.Y - vA.Y)) / vLength));
			double vX = vA.X + vT * (vB.X - vA.X) - vAt.X;
			double vY = vA.Y + vT * (vB.Y - vA.Y) - vAt.Y;
			double vHere = Math.Sqrt(vX * vX + vY * vY);
			if (vHere <= vDistance)
			{
				vNearest = vIndex;
				vDistance = vHere;
			}
		}
		return vNearest;
	}

	private static void WritePolyline(geo.Polyline_t* aLine, IEnumerable<long> aPoints)
	{
		foreach (long vPoint in aPoints)
		{
			long vCopy = vPoint;
			AppendPolylinePosition(aLine, (geo.Position_t*)&vCopy);
		}
	}

	/// <summary>The point and its neighbours.</summary>
	private static List<long> Around(IList<long> aPoints, int aIndex)
	{
		int vFirst = Math.Max(0, aIndex - 1);
		return new List<long>(aPoints).GetRange(vFirst, Math.Min(aPoints.Count - 1, aIndex + 1) - vFirst + 1);
	}

	private static int IndexOf(UserItem_t aItem, geo.Position_t* aPosition)
	{
		return aItem == null ? -1 : aItem.Points.IndexOf(*(long*)aPosition);
	}

	private static void PointsChanged(UserItem_t aItem)
	{
		CountPoints(aItem);
		Updated(aItem);
	}

	// ---- Divide: at the point under the mouse, the line through its neighbours shown.

	private static App.Core.DivisionLineResult* DivisionLine(App.Core.DivisionLineResult* aResult, UserItem_t aItem, geo.Position_t* aSearchPosition, void* aSearch)
	{
		int vIndex = aItem == null ? -1 : NearestPoint(aItem.Points, aSearchPosition, aSearch);
		if (vIndex > 0 && vIndex < aItem.Points.Count - 1)
		{
			aResult->mFound = 1;
			*(long*)&aResult->mPosition = aItem.Points[vIndex];
			WritePolyline(&aResult->mLine, Around(aItem.Points, vIndex));
		}
		return aResult;
	}

	internal static App.Core.DivisionLineResult* RouteDivisionLine(App.Core.DivisionLineResult* aResult, gdb.Route_t* aRoute, Geometry.Position_t* aSearchPosition, MapDisplay.NearestSearchIntf_t* aSearch) { return DivisionLine(aResult, LineItem("Routes", aRoute), aSearchPosition, aSearch); }
	internal static App.Core.DivisionLineResult* TrackDivisionLine(App.Core.DivisionLineResult* aResult, gdb.Track_t* aTrack, Geometry.Position_t* aSearchPosition, MapDisplay.NearestSearchIntf_t* aSearch) { return DivisionLine(aResult, LineItem("Tracks", aTrack), aSearchPosition, aSearch); }

	/// <summary>The item ends at the point; the points from it on (with their times, elevations and names) make a new item of the same name in the selected group's store.</summary>
	private static void Divide(UserItem_t aItem, geo.Position_t* aPosition)
	{
		int vIndex = IndexOf(aItem, aPosition);
		if (vIndex <= 0 || vIndex >= aItem.Points.Count - 1)
		{
			return;
		}
		UserItem_t vRest = new UserItem_t();
		vRest.TakePoints(aItem.At(vIndex, aItem.Points.Count - vIndex));
		aItem.TakePoints(aItem.At(0, vIndex + 1));
		PointsChanged(aItem);
		InsertLine(GetSelection().DataStore(), aItem.Table, UserItemName((void*)aItem.Id), vRest.At(0, vRest.Points.Count));
	}

	internal static void DivideRoute(gdb.Route_t* aRoute, Geometry.Position_t* aPosition) { Divide(LineItem("Routes", aRoute), aPosition); }
	internal static void DivideTrack(gdb.Track_t* aTrack, Geometry.Position_t* aPosition) { Divide(LineItem("Tracks", aTrack), aPosition); }

	/// <summary>The track points list's Divide: at the point of that index.</summary>
	internal static void DivideTrackAt(gdb.Track_t* aTrack, int aIndex)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		if (vTrack != null && aIndex >= 0 && aIndex < vTrack.Points.Count)
		{
			long vAt = vTrack.Points[aIndex];
			Divide(vTrack, (geo.Position_t*)&vAt);
		}
	}

	// ---- Erase: the points from the one under the press to the one under the release.

	private static App.Core.EraseSegmentResult* EraseSegment(App.Core.EraseSegmentResult* aResult, UserItem_t aItem, geo.Position_t* aStart, geo.Position_t* aStop, void* aSearch)
	{
		int vStart = aItem == null ? -1 : NearestPoint(aItem.Points, aStart, aSearch);
		int vStop = aItem == null ? -1 : NearestPoint(aItem.Points, aStop, aSearch);
		if (vStart >= 0 && vStop >= 0 && vStart != vStop)
		{
			int vFirst = Math.Min(vStart, vStop);
			int vLast = Math.Max(vStart, vStop);
			aResult->mFound = 1;
			*(long*)&aResult->mStart = aItem.Points[vFirst];
			*(long*)&aResult->mStop = aItem.Points[vLast];
			WritePolyline(&aResult->mSegment, aItem.Points.GetRange(vFirst, vLast - vFirst + 1));
		}
		return aResult;
	}

	internal static App.Core.EraseSegmentResult* RouteEraseSegment(App.Core.EraseSegmentResult* aResult, gdb.Route_t* aRoute, Geometry.Position_t* aStart, Geometry.Position_t* aStop, MapDisplay.NearestSearchIntf_t* aSearch) { return EraseSegment(aResult, LineItem("Routes", aRoute), aStart, aStop, aSearch); }
	internal static App.Core.EraseSegmentResult* TrackEraseSegment(App.Core.EraseSegmentResult* aResult, gdb.Track_t* aTrack, Geometry.Position_t* aStart, Geometry.Position_t* aStop, MapDisplay.NearestSearchIntf_t* aSearch) { return EraseSegment(aResult, LineItem("Tracks", aTrack), aStart, aStop, aSearch); }

	private static void Erase(UserItem_t aItem, geo.Position_t* aStart, geo.Position_t* aStop)
	{
		int vStart = IndexOf(aItem, aStart);
		int vStop = IndexOf(aItem, aStop);
		if (vStart >= 0 && vStop >= 0)
		{
			aItem.TakePoints(aItem.At(0, Math.Min(vStart, vStop)).Concat(aItem.At(Math.Max(vStart, vStop) + 1, aItem.Points.Count - Math.Max(vStart, vStop) - 1)).ToList());
			PointsChanged(aItem);
		}
	}

	internal static void EraseRouteSegment(gdb.Route_t* aRoute, Geometry.Position_t* aStart, Geometry.Position_t* aStop) { Erase(LineItem("Routes", aRoute), aStart, aStop); }
	internal static void EraseTrackSegment(gdb.Track_t* aTrack, Geometry.Position_t* aStart, Geometry.Position_t* aStop) { Erase(LineItem("Tracks", aTrack), aStart, aStop); }

	// ---- Move: the point (or waypoint) under the mouse goes where it is dropped.

	internal static App.Core.MoveLineResult* TrackMoveLine(App.Core.MoveLineResult* aResult, gdb.Track_t* aTrack, Geometry.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vIndex = vTrack == null ? -1 : NearestPoint(vTrack.Points, aPosition, aSearch);
		if (vIndex >= 0)
		{
			aResult->mFound = 1;
			*(long*)&aResult->mPosition = vTrack.Points[vIndex];
			WritePolyline(&aResult->mLine, Around(vTrack.Points, vIndex));
		}
		return aResult;
	}

	internal static void MoveTrackPoint(gdb.Track_t* aTrack, Geometry.Position_t* aOld, Geometry.Position_t* aNew)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vIndex = IndexOf(vTrack, aOld);
		if (vIndex >= 0)
		{
			vTrack.Points[vIndex] = *(long*)aNew;
			PointsChanged(vTrack);
		}
	}

	// ---- The map menu's track edits at the click.

	/// <summary>The track's point nearest the click goes.</summary>
	internal static void DeleteTrackPoint(gdb.Track_t* aTrack, geo.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vIndex = vTrack == null ? -1 : NearestPoint(vTrack.Points, aPosition, aSearch);
		if (vIndex >= 0)
		{
			vTrack.TakePoints(vTrack.At(0, vIndex).Concat(vTrack.At(vIndex + 1, vTrack.Points.Count - vIndex - 1)).ToList());
			PointsChanged(vTrack);
		}
	}

	/// <summary>The track's segment is cut at the leg under the click: the leg's last point begins a new segment.</summary>
	internal static void SplitTrackSegment(gdb.Track_t* aTrack, geo.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vLeg = vTrack == null ? -1 : NearestLeg(vTrack.Points, aPosition, aSearch);
		if (vLeg >= 0 && vTrack.SegmentStarts.Add(vTrack.Points[vLeg + 1]))
		{
			PointsChanged(vTrack);
		}
	}

	/// <summary>The library's waypoints, in the order kept.</summary>
	private static List<UserItem_t> LibraryWaypoints()
	{
		List<UserItem_t> vWaypoints = new List<UserItem_t>();
		foreach (IntPtr vId in UserTable("Waypoints", StoreDatabase(GetDataStore())).Keys)
		{
			vWaypoints.Add(UserItemOf((void*)vId));
		}
		return vWaypoints;
	}

	internal static App.Core.MoveLineResult* WaypointMoveLine(App.Core.MoveLineResult* aResult, Geometry.Position_t* aPosition, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		List<UserItem_t> vWaypoints = LibraryWaypoints();
		int vIndex = NearestPoint(vWaypoints.ConvertAll(aWaypoint => aWaypoint.Position), aPosition, aSearch);
		if (vIndex >= 0)
		{
			aResult->mFound = 1;
			*(long*)&aResult->mPosition = vWaypoints[vIndex].Position;
			WritePolyline(&aResult->mLine, new[] { vWaypoints[vIndex].Position });
		}
		return aResult;
	}

	internal static void MoveWaypoint(Geometry.Position_t* aOld, Geometry.Position_t* aNew, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vWaypoint = LibraryWaypoints().Find(aWaypoint => aWaypoint.Position == *(long*)aOld);
		if (vWaypoint != null)
		{
			vWaypoint.Position = *(long*)aNew;
			Updated(vWaypoint);
		}
	}

	// ---- Insert: new points go into the leg under the mouse.

	/// <summary>The index of the point after the leg under the mouse (0: none); the leg's ends go in the insert line.</summary>
	internal static int FindTrackInsertIndex(gdb.Track_t* aTrack, Geometry.Position_t* aSearchPosition, Geometry.Polyline_t* aInsertLine, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vLeg = vTrack == null ? -1 : NearestLeg(vTrack.Points, aSearchPosition, aSearch);
		if (vLeg < 0)
		{
			return 0;
		}
		WritePolyline(aInsertLine, vTrack.Points.GetRange(vLeg, 2));
		return vLeg + 1;
	}

	/// <summary>The points go in at the index; the caller raises the update notice.</summary>
	private static int InsertPoints(UserItem_t aItem, int aIndex, geo.Polyline_t* aPolyline)
	{
		List<long> vPoints = PolylinePoints(aPolyline);
		if (aItem == null || aIndex < 0 || aIndex > aItem.Points.Count || vPoints.Count == 0)
		{
			return 0;
		}
		UserItem_t vNew = new UserItem_t { Points = vPoints };
		aItem.TakePoints(aItem.At(0, aIndex).Concat(vNew.At(0, vPoints.Count)).Concat(aItem.At(aIndex, aItem.Points.Count - aIndex)).ToList());
		return vPoints.Count;
	}

	internal static int InsertTrackPoints(gdb.Track_t* aTrack, int aIndex, Geometry.Polyline_t* aPolyline)
	{
		UserItem_t vTrack = LineItem("Tracks", aTrack);
		int vInserted = InsertPoints(vTrack, aIndex, aPolyline);
		if (vInserted > 0)
		{
			PointsChanged(vTrack);
		}
		return vInserted;
	}

	/// <summary>The leg under the mouse as a block holding the index of the point after it (null: none); the leg's ends go in the insert line.</summary>
	internal static gdb.Route_t.via_iterator* FindClosestRouteLeg(gdb.Route_t* aRoute, geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, MapDisplay.NearestSearchIntf_t* aSearch)
	{
		UserItem_t vRoute = LineItem("Routes", aRoute);
		int vLeg = vRoute == null ? -1 : NearestLeg(vRoute.Points, aSearchPosition, aSearch);
		if (vLeg < 0)
		{
			return null;
		}
		WritePolyline(aInsertLine, vRoute.Points.GetRange(vLeg, 2));
		int* vIterator = (int*)@new(8u);
		vIterator[0] = vLeg + 1;
		vIterator[1] = 0;
		return (gdb.Route_t.via_iterator*)vIterator;
	}

	/// <summary>
	/// The points go into the leg; the leg then runs from the last of them. The leg moves on before
	/// the update notice, which may end the insert and free the leg.
	/// </summary>
	internal static bool InsertRouteVias(gdb.Route_t* aRoute, gdb.Route_t.via_iterator* aLeg, geo.Polyline_t* aPolyline, App.Core.NearestResult* aNearest)
	{
		if (aLeg == null)
		{
			return false;
		}
		UserItem_t vRoute = LineItem("Routes", aRoute);
		int vInserted = InsertPoints(vRoute, *(int*)aLeg, aPolyline);
		*(int*)aLeg += vInserted;
		if (vInserted > 0)
		{
			PointsChanged(vRoute);
		}
		return vInserted > 0;
	}
}
