// Stand-in for the native map display's view (part of the engine stand-in, see
// stubs/bc/Module1.Engine.cs): each display keeps its centre, zoom level, bearing and size, and
// converts between screen points and positions with a plain linear projection (level 0 shows the
// whole world over 256 pixels, each level halves the span of a pixel). Nothing is drawn. The
// display is also its own nearest search, so the tools' screen points find their positions here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class DisplayView_t
{
	internal const uint gcMaxZoomLevel = 24;
	private const double gcSemicirclesPerDegree = 2147483648.0 / 180.0;

	/// <summary>The centre, in degrees.</summary>
	public double Latitude;
	public double Longitude;
	public uint ZoomLevel = 2;
	public double Bearing;
	public double Pitch;
	public Size Size;

	/// <summary>The degrees a pixel spans.</summary>
	public double DegreesPerPixel
	{
		get { return 360.0 / 256.0 / Math.Pow(2.0, ZoomLevel); }
	}

	/// <summary>
	/// The position under the screen point: the offset from the screen's centre is turned by the
	/// bearing (the top of the screen faces the bearing) and scaled.
	/// </summary>
	public void ToPosition(double aX, double aY, out double aLatitude, out double aLongitude)
	{
		double vDx = aX - Size.Width / 2.0;
		double vDy = aY - Size.Height / 2.0;
		double vAngle = Bearing * Math.PI / 180.0;
		double vEast = vDx * Math.Cos(vAngle) - vDy * Math.Sin(vAngle);
		double vNorth = -vDx * Math.Sin(vAngle) - vDy * Math.Cos(vAngle);
		aLatitude = Math.Max(-90.0, Math.Min(90.0, Latitude + vNorth * DegreesPerPixel));
		aLongitude = Longitude + vEast * DegreesPerPixel;
		aLongitude = aLongitude - 360.0 * Math.Floor((aLongitude + 180.0) / 360.0);
	}

	/// <summary>The screen point of the position (the inverse of ToPosition).</summary>
	public PointF ToScreen(double aLatitude, double aLongitude)
	{
		double vEast = (aLongitude - Longitude) / DegreesPerPixel;
		double vNorth = (aLatitude - Latitude) / DegreesPerPixel;
		double vAngle = Bearing * Math.PI / 180.0;
		double vDx = vEast * Math.Cos(vAngle) - vNorth * Math.Sin(vAngle);
		double vDy = -vEast * Math.Sin(vAngle) - vNorth * Math.Cos(vAngle);
		return new PointF((float)(vDx + Size.Width / 2.0), (float)(vDy + Size.Height / 2.0));
	}

	/// <summary>The centre moves to the position aDx, aDy pixels from it.</summary>
	public void Pan(int aDx, int aDy)
	{
		ToPosition(Size.Width / 2.0 + aDx, Size.Height / 2.0 + aDy, out Latitude, out Longitude);
	}

	/// <summary>The box (screen pixels) comes to the centre and the zoom level grows while it still fits.</summary>
	public void ZoomToBox(Rectangle aBox)
	{
		ToPosition(aBox.Left + aBox.Width / 2.0, aBox.Top + aBox.Height / 2.0, out Latitude, out Longitude);
		double vFit = Math.Min(Size.Width / (double)Math.Max(1, aBox.Width), Size.Height / (double)Math.Max(1, aBox.Height));
		int vLevels = vFit >= 1.0 ? (int)Math.Floor(Math.Log(vFit, 2.0)) : 0;
		ZoomLevel = (uint)Math.Min(gcMaxZoomLevel, ZoomLevel + (uint)vLevels);
	}

	/// <summary>
	/// The positions come to the centre; the zoom level becomes the closest at which their box
	/// fits inside the screen with a margin (a single position keeps the level).
	/// </summary>
	public unsafe void ShowPositions(List<long> aPositions, bool aZoom)
	{
		List<double> vLatitudes = aPositions.ConvertAll(aPosition => LatitudeOf((geo.Position_t*)&aPosition));
		List<double> vLongitudes = aPositions.ConvertAll(aPosition => LongitudeOf((geo.Position_t*)&aPosition));
		Latitude = (vLatitudes.Min() + vLatitudes.Max()) / 2.0;
		Longitude = (vLongitudes.Min() + vLongitudes.Max()) / 2.0;
		double vSpan = Math.Max((vLatitudes.Max() - vLatitudes.Min()) / Math.Max(1, Size.Height - 40), (vLongitudes.Max() - vLongitudes.Min()) / Math.Max(1, Size.Width - 40));
		if (aZoom && vSpan > 0.0)
		{
			ZoomLevel = (uint)Math.Max(0.0, Math.Min(gcMaxZoomLevel, Math.Floor(Math.Log(360.0 / 256.0 / vSpan, 2.0))));
		}
	}

	/// <summary>Whether every position lies on the screen.</summary>
	public unsafe bool Shows(List<long> aPositions)
	{
		return aPositions.TrueForAll(aPosition =>
		{
			PointF vPoint = ToScreen(LatitudeOf((geo.Position_t*)&aPosition), LongitudeOf((geo.Position_t*)&aPosition));
			return vPoint.X >= 0 && vPoint.Y >= 0 && vPoint.X <= Size.Width && vPoint.Y <= Size.Height;
		});
	}

	public static unsafe void Write(geo.Position_t* aPosition, double aLatitude, double aLongitude)
	{
		*(int*)aPosition = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(aLatitude * gcSemicirclesPerDegree)));
		*(int*)((byte*)aPosition + 4) = (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, Math.Round(aLongitude * gcSemicirclesPerDegree)));
	}

	public static unsafe double LatitudeOf(geo.Position_t* aPosition)
	{
		return *(int*)aPosition / gcSemicirclesPerDegree;
	}

	public static unsafe double LongitudeOf(geo.Position_t* aPosition)
	{
		return *(int*)((byte*)aPosition + 4) / gcSemicirclesPerDegree;
	}
}

internal partial class Module1
{
	/// <summary>The screen point of the position on the display (the display is the nearest search the tools hold).</summary>
	internal static unsafe PointF PositionToScreen(MapDisplay.NearestSearchIntf_t* aSearch, geo.Position_t* aPosition)
	{
		return ViewOf(aSearch).ToScreen(DisplayView_t.LatitudeOf(aPosition), DisplayView_t.LongitudeOf(aPosition));
	}

	/// <summary>The positions of a database's waypoints and of its routes' and tracks' points.</summary>
	internal static unsafe List<long> DataPositions(gdb.Database_t* aData)
	{
		List<long> vPositions = new List<long>();
		foreach (string vTable in UserTables)
		{
			foreach (IntPtr vId in UserTable(vTable, aData).Keys)
			{
				UserItem_t vItem = UserItemOf((void*)vId);
				if (vTable == "Waypoints") vPositions.Add(vItem.Position);
				else vPositions.AddRange(vItem.Points);
			}
		}
		return vPositions;
	}

	/// <summary>The main view's display shows the positions (zoomed to fit them, or only centred on them).</summary>
	internal static unsafe void ShowPositions(List<long> aPositions, bool aZoom)
	{
		map.DisplayIntf_t* vDisplay = MasterDisplay();
		if (vDisplay != null && aPositions.Count > 0)
		{
			ViewOf(vDisplay).ShowPositions(aPositions, aZoom);
			DisplayAspectChanged((IntPtr)vDisplay, true, false);
		}
	}

	/// <summary>Show On Map: the main view zooms to the data.</summary>
	internal static unsafe void ZoomToDatabase(gdb.Database_t* aData) { ShowPositions(DataPositions(aData), true); }

	internal static unsafe void PanToDatabase(gdb.Database_t* aData) { ShowPositions(DataPositions(aData), false); }

	/// <summary>Data is on the map when all its positions lie on the main view's screen.</summary>
	internal static unsafe bool IsDatabaseVisibleOnMap(gdb.Database_t* aData)
	{
		map.DisplayIntf_t* vDisplay = MasterDisplay();
		return vDisplay != null && ViewOf(vDisplay).Shows(DataPositions(aData));
	}

	/// <summary>
	/// The on-screen control's observer of the display that aScale belongs to (a block of its own, freed
	/// with DeleteOnscreenControlObserver; the control is held in both its handles): it hears each change of the display's aspect.
	/// </summary>
	internal static unsafe bc.OnscreenControlObserver_t* CreateOnscreenControlObserver(bc.OnscreenControl_t aControl, map.ScaleIntf_t* aScale)
	{
		bc.OnscreenControlObserver_t* vObserver = (bc.OnscreenControlObserver_t*)@new(12u);
		*(int*)&vObserver->parent = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(aControl));
		*(int*)&vObserver->owner = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(aControl));
		IntPtr vDisplay = DisplayOfView(aScale);
		List<IntPtr> vObservers = EngineStandIn_t.Answer<List<IntPtr>>("ControlObservers", vDisplay) ?? new List<IntPtr>();
		vObservers.Add((IntPtr)vObserver);
		EngineStandIn_t.Keep("ControlObservers", vDisplay, vObservers);
		EngineStandIn_t.Keep("ControlObserverDisplay", (IntPtr)vObserver, vDisplay);
		return vObserver;
	}

	/// <summary>The observer goes with its control: it leaves its display's observers, lets go of the control and its block is freed.</summary>
	internal static unsafe void DeleteOnscreenControlObserver(bc.OnscreenControlObserver_t* aObserver)
	{
		EngineStandIn_t.Answer<List<IntPtr>>("ControlObservers", EngineStandIn_t.Answer<IntPtr>("ControlObserverDisplay", (IntPtr)aObserver))?.Remove((IntPtr)aObserver);
		FreeOnscreenControlHandle(&aObserver->parent);
		FreeOnscreenControlHandle(&aObserver->owner);
		delete(aObserver);
	}

	internal static unsafe uint GetScaleZoomLevel(map.ScaleIntf_t* aScale)
	{
		return ViewOf(aScale).ZoomLevel;
	}

	/// <summary>The display's zoom levels, 0 (the widest) to gcMaxZoomLevel.</summary>
	internal static uint GetZoomLevelCount()
	{
		return DisplayView_t.gcMaxZoomLevel + 1;
	}

	/// <summary>A level is named by the distance (in the distance units) that 100 pixels span on the equator at it.</summary>
	internal static unsafe Standard.NativeString* GetZoomLevelName(uint aLevel)
	{
		string vName = FormatDistance(100 * 360.0 / 256.0 / Math.Pow(2.0, aLevel) * Math.PI / 180.0 * 6371008.8);
		IntPtr vString = EngineStandIn_t.Answer<IntPtr>("ZoomLevelName", vName);
		if (vString == IntPtr.Zero)
		{
			vString = (IntPtr)NewNativeString(vName);
			EngineStandIn_t.Keep("ZoomLevelName", vName, vString);
		}
		return (Standard.NativeString*)vString;
	}

	/// <summary>The great-circle distance between two positions, in metres (a sphere of the earth's mean radius).</summary>
	internal static unsafe double PositionDistance(geo.Position_t* aFrom, geo.Position_t* aTo)
	{
		double vLat1 = DisplayView_t.LatitudeOf(aFrom) * Math.PI / 180.0;
		double vLat2 = DisplayView_t.LatitudeOf(aTo) * Math.PI / 180.0;
		double vDLat = vLat2 - vLat1;
		double vDLon = (DisplayView_t.LongitudeOf(aTo) - DisplayView_t.LongitudeOf(aFrom)) * Math.PI / 180.0;
		double vH = Math.Sin(vDLat / 2) * Math.Sin(vDLat / 2) + Math.Cos(vLat1) * Math.Cos(vLat2) * Math.Sin(vDLon / 2) * Math.Sin(vDLon / 2);
		return 2.0 * 6371008.8 * Math.Asin(Math.Min(1.0, Math.Sqrt(vH)));
	}
}
