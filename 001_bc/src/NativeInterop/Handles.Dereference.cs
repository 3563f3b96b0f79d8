/*
 * Each accessor returns the handle's stored field unchanged, adding no reference and handing over
 * no ownership. The native object therefore stays with the handle, and any pointer read out goes
 * stale once the handle's Reset or disposal frees it.
 */
namespace NativeInterop
{
	// The handle operators the code calls and the handles lacked: op_PointerDereference (the C++
	// `*handle`) hands out the held native pointer, op_MemberSelection (`handle->`) the held object.

	unsafe partial class BoxHandle
	{
		/// <summary>
		/// Reads aHandle.mPtr directly, so a null aHandle throws NullReferenceException. After
		/// Destroy it yields null, and after finalization it yields the mcFinalizedPtr mark.
		/// </summary>
		public static geo.Box_t* op_PointerDereference(BoxHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class NativeIntPointer
	{
		public static int* op_PointerDereference(NativeIntPointer aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class NativePointerHolder2
	{
		public static Database.RoutePreferencesIntf_t* op_PointerDereference(NativePointerHolder2 aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class NativeRouteIdHandle
	{
		public static gdb.RouteId_t* op_PointerDereference(NativeRouteIdHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class NativeTrackHandle
	{
		public static gdb.TrackId_t* op_PointerDereference(NativeTrackHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class ScoredResultHandle
	{
		public static fnd.ScoredResult_t* op_PointerDereference(ScoredResultHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class TimeHandle
	{
		public static App.Core.Time_t* op_PointerDereference(TimeHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class WaypointHandle
	{
		/// <summary>
		/// WaypointHandle and WaypointIdHandle both hold a gdb.WaypointId_t*, so either operator
		/// yields the same pointer type.
		/// </summary>
		public static gdb.WaypointId_t* op_PointerDereference(WaypointHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class WaypointIdHandle
	{
		public static gdb.WaypointId_t* op_PointerDereference(WaypointIdHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class NativeTrackWrapper
	{
		/// <summary>
		/// An instance method rather than a static one: it is called on the handle itself and
		/// returns its Track_t pointer, which is null after OnDispose.
		/// </summary>
		public gdb.Track_t* op_MemberSelection() { return mPtr; }
	}

	partial class MarineFormatterHolder
	{
		/// <summary>
		/// Returns the mHandle field itself rather than a pointer, unlike every other accessor
		/// here.
		/// </summary>
		public bc.MarineLineFormatter_t op_MemberSelection() { return mHandle; }
	}

	unsafe partial class StreetHandle
	{
		public static Native.AddressFindStreetComponent_t* op_PointerDereference(StreetHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class ComponentHandle
	{
		public static Native.AddressFindComponentBase_t* op_PointerDereference(ComponentHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class PostalCodeComponentHandle
	{
		public static Native.AddressFindPostalCodeComponent_t* op_PointerDereference(PostalCodeComponentHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class JnxFileHandle
	{
		public static jnx.File_t* op_PointerDereference(JnxFileHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class DatabaseHandle
	{
		/// <summary>
		/// The Database_t returned stays owned by the handle. Deleting it through this pointer
		/// would make the handle's later Reset delete it a second time.
		/// </summary>
		public static gdb.Database_t* op_PointerDereference(DatabaseHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class SubscriptionInfoHandle
	{
		public static Standard.SubscriptionInfoList* op_PointerDereference(SubscriptionInfoHandle aHandle) { return aHandle.mPtr; }
	}
}
