namespace bc
{
using NativeInterop;

/*
Singleton class 
*/
internal abstract class ActiveDataBase_t<T> : Singleton_t<T>
	where T : class
	{
	/// <summary>
	/// Each call forwards the native implementation pointer passed to the constructor to Module1.
	/// </summary>
	public unsafe void UpdateActiveRoute()
		{
		Module1.UpdateActiveDataRoute( this.mImpl );
		} // UpdateActiveRoute
	public unsafe void UpdateActiveTrack()
		{
		Module1.UpdateActiveDataTrack( this.mImpl );
		} // UpdateActiveTrack
	public unsafe void SaveActiveRoute()
		{
		Module1.SaveActiveDataRoute( this.mImpl );
		} // SaveActiveRoute
	public unsafe void SaveActiveTrack()
		{
		Module1.SaveActiveDataTrack( this.mImpl );
		} // SaveActiveTrack
	public unsafe void SaveActiveWaypoint()
		{
		Module1.SaveActiveDataWaypoint( this.mImpl );
		} // SaveActiveWaypoint
	public unsafe void SaveActiveKmlOverlayData()
		{
		Module1.SaveActiveDataKmlOverlay( this.mImpl );
		} // SaveActiveKmlOverlayData
	public unsafe void SaveActiveJnxOverlayData()
		{
		Module1.SaveActiveDataJnxOverlay( this.mImpl );
		} // SaveActiveJnxOverlayData
	public ActiveDataEvents_t Events()
		{
		return mEvents;
		} // Events
	/// <summary>
	/// The native active data this wraps (the same pointer the events are built over).
	/// </summary>
	public unsafe gdb.ActiveData_t* NativeActiveData()
		{
		return (gdb.ActiveData_t*)mImpl;
		} // NativeActiveData
	/// <summary>
	/// The events object is built over the same native pointer, cast to the active-data type.
	/// </summary>
	protected unsafe ActiveDataBase_t( ActiveDataImplBase_t* aImpl )
		{
		mImpl = aImpl;
		mEvents = new bv.ActiveDataEventsImpl_t( (gdb.ActiveData_t*)aImpl );
		} // ActiveDataBase_t
	protected unsafe ActiveDataImplBase_t* mImpl;
	private ActiveDataEvents_t mEvents;
	} // ActiveDataBase_t
} // bc
