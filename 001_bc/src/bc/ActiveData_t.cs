/*
 * Singleton holding the user's active route, track, waypoint and KML and JNX overlay state in
 * native code. Its private constructor gets the native implementation from
 * Module1.CreateActiveDataImpl and hands it to the base class. Every query or clear method
 * forwards the stored mImpl pointer to a matching Module1 function. Each kind of item pairs an
 * IsKnown check with an Id getter, and route and track also return the object itself. Callers such
 * as the adventure editor test IsKnown before asking for the id.
 */
namespace bc
{
using System;
using NativeInterop;
using System.Windows.Forms;

// singleton class
internal class ActiveData_t : ActiveDataBase_t<ActiveData_t>, IDisposable
	{
	/// <summary>
	/// The singleton's native active data (route, track, waypoint and overlays the user works on).
	/// </summary>
	private unsafe ActiveData_t()
		: base( Module1.CreateActiveDataImpl() )
		{
		} // ActiveData_t
	public unsafe bool ActiveRouteIsKnown()
		{
		return Module1.IsActiveRouteKnown( this.mImpl );
		} // ActiveRouteIsKnown
	/// <summary>
	/// Returns Module1's raw pointer as is; nothing here checks first that an active route is
	/// known.
	/// </summary>
	public unsafe gdb.RouteId_t* ActiveRouteId()
		{
		return Module1.GetActiveRouteId( this.mImpl );
		} // ActiveRouteId
	public unsafe gdb.Route_t* ActiveRoute()
		{
		return Module1.GetActiveRoute( this.mImpl );
		} // ActiveRoute
	public unsafe bool ActiveTrackIsKnown()
		{
		return Module1.IsActiveTrackKnown( this.mImpl );
		} // ActiveTrackIsKnown
	public unsafe gdb.TrackId_t* ActiveTrackId()
		{
		return Module1.GetActiveTrackId( this.mImpl );
		} // ActiveTrackId
	public unsafe gdb.Track_t* ActiveTrack()
		{
		return Module1.GetActiveTrack( this.mImpl );
		} // ActiveTrack
	public unsafe bool ActiveWaypointIsKnown()
		{
		return Module1.IsActiveWaypointKnown( this.mImpl );
		} // ActiveWaypointIsKnown
	public unsafe gdb.WaypointId_t* ActiveWaypointId()
		{
		return Module1.GetActiveWaypointId( this.mImpl );
		} // ActiveWaypointId
	public unsafe bool ActiveKmlOverlayDataIsKnown()
		{
		return Module1.IsActiveKmlOverlayDataKnown( this.mImpl );
		} // ActiveKmlOverlayDataIsKnown
	public unsafe gdb.KmlOverlayDataId_t* ActiveKmlOverlayDataId()
		{
		return Module1.GetActiveKmlOverlayDataId( this.mImpl );
		} // ActiveKmlOverlayDataId
	public unsafe bool ActiveJnxOverlayDataIsKnown()
		{
		return Module1.IsActiveJnxOverlayDataKnown( this.mImpl );
		} // ActiveJnxOverlayDataIsKnown
	public unsafe gdb.JnxOverlayDataId_t* ActiveJnxOverlayDataId()
		{
		return Module1.GetActiveJnxOverlayDataId( this.mImpl );
		} // ActiveJnxOverlayDataId
	/// <summary>
	/// The sub-selection queries and clears act only on the native state behind mImpl and hold no
	/// managed copy.
	/// </summary>
	public unsafe bool RouteHasSubSelection()
		{
		return Module1.RouteHasSubSelection( this.mImpl );
		} // RouteHasSubSelection
	public unsafe void ClearRouteSubSelection()
		{
		Module1.ClearRouteSubSelection( this.mImpl );
		} // ClearRouteSubSelection
	public unsafe bool TrackHasSubSelection()
		{
		return Module1.TrackHasSubSelection( this.mImpl );
		} // TrackHasSubSelection
	public unsafe void ClearTrackSubSelection()
		{
		Module1.ClearTrackSubSelection( this.mImpl );
		} // ClearTrackSubSelection
	/// <summary>
	/// Releases nothing here, including the native implementation handed to the base constructor.
	/// </summary>
	protected virtual void Dispose( bool aDisposing )
		{
		} // Dispose
	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		} // Dispose
	} // ActiveData_t
} // bc
