// Stand-in for the native profile plotter (the elevation and activity graphs of routes and tracks,
// on screen and printed). It draws no graph: each plot is a native block that keeps what it was
// made from, the area it was last drawn in, the point marked on it and the point under the
// cursor (EngineStandIn_t), so the profile views and printed pages run through it.
using System;

internal partial class Module1
{
	private static unsafe bc.ProfilePlotBase_t* NewProfilePlot(params object[] aSource)
	{
		bc.ProfilePlotBase_t* vPlot = (bc.ProfilePlotBase_t*)@new((uint)sizeof(bc.ProfilePlotBase_t));
		EngineStandIn_t.Keep("ProfilePlot", (IntPtr)vPlot, aSource);
		EngineStandIn_t.Keep("ProfilePlotMark", (IntPtr)vPlot, null);
		EngineStandIn_t.Keep("ProfilePlotCursor", (IntPtr)vPlot, null);
		return vPlot;
	}

	/// <summary>The items a route or track vector's iterators stand on (the vector itself goes when its maker is done).</summary>
	private static unsafe object[] VectorItems(int* aVector)
	{
		object[] vItems = new object[(aVector[1] - aVector[0]) >> 2];
		for (int vIndex = 0; vIndex < vItems.Length; vIndex++)
		{
			vItems[vIndex] = (IntPtr)((int*)aVector[0])[vIndex];
		}
		return vItems;
	}

	internal static unsafe bc.ProfilePlotBase_t* CreateProfilePlot(Standard.RouteList2* aRoutes) { return NewProfilePlot(VectorItems((int*)aRoutes)); }
	internal static unsafe bc.ProfilePlotBase_t* CreateProfilePlot(Standard.TrackList2* aTracks) { return NewProfilePlot(VectorItems((int*)aTracks)); }
	internal static unsafe bc.ProfilePlotBase_t* CreateProfilePlot(Standard.NativeString* aName, gdb.Track_t* aTrack) { return NewProfilePlot((IntPtr)aName, (IntPtr)aTrack); }
	internal static unsafe bc.ProfilePlotBase_t* CreateProfilePlot(Standard.NativeString* aName, gdb.Route_t* aRoute) { return NewProfilePlot((IntPtr)aName, (IntPtr)aRoute); }

	/// <summary>A printed page's plot, sized to the rectangle it is printed in.</summary>
	internal static unsafe bc.ProfilePlotBase_t* CreatePrintProfilePlot(gdb.RouteId_t* aRoute, gdi.Rect_t* aRect)
	{
		bc.ProfilePlotBase_t* vPlot = NewProfilePlot((IntPtr)aRoute);
		EngineStandIn_t.Keep("ProfilePlotArea", (IntPtr)vPlot, *aRect);
		return vPlot;
	}

	internal static unsafe bc.ProfilePlotBase_t* CreatePrintProfilePlot(bc.TrackTag_t aTrack, gdi.Rect_t* aRect)
	{
		bc.ProfilePlotBase_t* vPlot = NewProfilePlot(aTrack);
		EngineStandIn_t.Keep("ProfilePlotArea", (IntPtr)vPlot, *aRect);
		return vPlot;
	}

	/// <summary>Keeps the area the plot is drawn in (and whether only the selected range is); nothing is drawn.</summary>
	internal static unsafe void RenderProfilePlot(bc.ProfilePlotBase_t* aPlot, gdi.Rect_t* aRect, gdi.RenderIntf_t* aRender, bool aSelectedRange)
	{
		EngineStandIn_t.Keep("ProfilePlotArea", (IntPtr)aPlot, *aRect);
		EngineStandIn_t.Keep("ProfilePlotSelectedRange", (IntPtr)aPlot, aSelectedRange);
	}

	internal static unsafe void RenderRectangleOutline(gdi.RenderIntf_t* aRender, gdi.Rect_t* aRect, gdi.Color_t* aColor)
	{
		EngineStandIn_t.Keep("RectangleOutline", (IntPtr)aRender, *aRect);
	}

	internal static unsafe void MarkProfilePoint(bc.ProfilePlotBase_t* aPlot, int aX, int aY)
	{
		EngineStandIn_t.Keep("ProfilePlotMark", (IntPtr)aPlot, new System.Drawing.Point(aX, aY));
	}

	internal static unsafe void TrackProfileCursor(bc.ProfilePlotBase_t* aPlot, int aX, int aY)
	{
		EngineStandIn_t.Keep("ProfilePlotCursor", (IntPtr)aPlot, new System.Drawing.Point(aX, aY));
	}

	/// <summary>The animator's distance along the plot (metres), kept until cleared.</summary>
	internal static unsafe void SetProfileAnimatorDistance(bc.ProfilePlotBase_t* aPlot, double aDistance)
	{
		EngineStandIn_t.Keep("ProfilePlotAnimatorDistance", (IntPtr)aPlot, aDistance);
	}

	internal static unsafe void ClearProfileAnimatorDistance(bc.ProfilePlotBase_t* aPlot)
	{
		EngineStandIn_t.Keep("ProfilePlotAnimatorDistance", (IntPtr)aPlot, null);
	}

	/// <summary>Keeps the printed size asked for; no graph is drawn, so there is no image (null).</summary>
	internal static unsafe System.Drawing.Image RenderProfilePlotImage(bc.ProfilePlotBase_t* aPlot, int aWidth, int aHeight)
	{
		EngineStandIn_t.Keep("ProfilePlotImageSize", (IntPtr)aPlot, new System.Drawing.Size(aWidth, aHeight));
		return null;
	}
}
