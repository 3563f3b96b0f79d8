// Members that the native handles and their callers use: each handle solely owns its native object
// (or one reference on it, where the handle counts references) and frees it through Reset, with the
// native deleting destructor where the code has one for the type, else with delete.
// Disposing frees the object; the finalizer frees it too and leaves the mcFinalizedPtr mark behind.
namespace NativeInterop
{
	unsafe partial class AdventureRecipeHandle
	{
		/// <summary>
		/// This is the dispose path. Reset(null) deletes the AdventureRecipe_t still held and
		/// leaves mPtr null, so a second call finds null and deletes nothing.
		/// </summary>
		private void ReleaseManagedResources() { Reset(null); }
		private void ReleaseNativeResources() { Reset((global::adv.AdventureRecipe_t*)mcFinalizedPtr); }
		/// <summary>
		/// Stores aPtr in mPtr before freeing the old object, so mPtr never points at freed memory,
		/// even if delete throws. The old pointer is freed only when it differs from aPtr, is not
		/// null and is not the mcFinalizedPtr mark. Each guard keeps one case away from delete:
		/// setting the same object again, an empty handle, and a handle already finalized.
		/// </summary>
		public void Reset(global::adv.AdventureRecipe_t* aPtr) { global::adv.AdventureRecipe_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class AdventureRef
	{
		/// <summary>
		/// This path and FinalizePointer both pass null. Counted handles use no finalize mark, so
		/// after either one mPtr is null and any later call releases nothing.
		/// </summary>
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset(null); }
		/// <summary>
		/// Gives back one reference instead of deleting. The counter lies eight bytes into the
		/// Adventure_t: because the cast goes through byte*, + 8 counts bytes. An object at 0x1000
		/// therefore has its counter at 0x1008, not eight whole Adventure_t sizes further on. Reset
		/// adds no reference for aPtr, so the caller must hand over a reference it already owns.
		/// </summary>
		public void Reset(global::adv.Adventure_t* aPtr) { global::adv.Adventure_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseReference((App.Core.ThreadSafeRefCounter_t*)((byte*)vOld + 8)); }
	}
	unsafe partial class AnnotatedRubberBandHandle
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseUnmanaged() { Reset((global::ogl.AnnotatedRubberBand_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the pointer without giving up ownership. Callers must not delete it or keep it
		/// past the next Reset, and it reads null once the handle is disposed.
		/// </summary>
		public global::ogl.AnnotatedRubberBand_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Trace: holding A, Reset(B) stores B and deletes A. Reset(B) again finds vOld == aPtr and
		/// frees nothing. Reset(null) then deletes B and leaves the handle empty.
		/// </summary>
		public void Reset(global::ogl.AnnotatedRubberBand_t* aPtr) { global::ogl.AnnotatedRubberBand_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class AppDatabaseHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		/// <summary>
		/// On the finalizer path this deletes the AppDatabase_t and parks the mcFinalizedPtr mark
		/// in mPtr. From then on, op_MemberSelection and op_Implicit return that mark.
		/// </summary>
		private void ReleaseOnFinalize() { Reset((global::gfi.AppDatabase_t*)mcFinalizedPtr); }
		public global::gfi.AppDatabase_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Returns the same pointer as op_MemberSelection. It only lends the AppDatabase_t, which
		/// this handle's next Reset still deletes.
		/// </summary>
		public global::gfi.AppDatabase_t* op_Implicit() { return mPtr; }
		/// <summary>
		/// Reset takes ownership of aPtr, so no other deleting handle may hold the same pointer, or
		/// both would delete it.
		/// </summary>
		public void Reset(global::gfi.AppDatabase_t* aPtr) { global::gfi.AppDatabase_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class BaseStationClientHandle
	{
		private void ReleaseManaged() { Reset(null); }
		/// <summary>
		/// Leaves the mcFinalizedPtr mark. A later ReleaseManaged then finds the mark in vOld,
		/// skips delete and only clears mPtr to null.
		/// </summary>
		private void ReleaseUnmanaged() { Reset((global::bsm.BaseStationClient_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the BaseStationClient_t only when a different, real pointer replaces it. Calling
		/// Reset with the pointer already held changes nothing.
		/// </summary>
		public void Reset(global::bsm.BaseStationClient_t* aPtr) { global::bsm.BaseStationClient_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class BoxHandle
	{
		private void Destroy() { Reset(null); }
		/// <summary>
		/// Deletes the Box_t and leaves the mark. From then on op_PointerDereference hands out that
		/// mark, which is no longer a usable Box_t pointer.
		/// </summary>
		private void FinalizeNative() { Reset((global::geo.Box_t*)mcFinalizedPtr); }
		/// <summary>
		/// Reset(null) on an empty BoxHandle does nothing: vOld is null, so delete is never called
		/// with null.
		/// </summary>
		public void Reset(global::geo.Box_t* aPtr) { global::geo.Box_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class CardInstallHandle
	{
		/// <summary>
		/// BaseDestruct is the path that leaves the mcFinalizedPtr mark, and
		/// DisposeImplementation_t is the one that leaves the handle null.
		/// </summary>
		private void BaseDestruct() { Reset((global::bc.CardInstall_t*)mcFinalizedPtr); }
		private void DisposeImplementation_t() { Reset(null); }
		/// <summary>
		/// Disposing twice deletes only once: the second DisposeImplementation_t finds null in vOld
		/// and returns without calling delete.
		/// </summary>
		public void Reset(global::bc.CardInstall_t* aPtr) { global::bc.CardInstall_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ColorHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		/// <summary>
		/// Deletes the Color_t held, if any. It leaves the mark even when the handle was already
		/// empty, because mPtr is assigned before the guards run.
		/// </summary>
		private void ReleaseOnFinalize() { Reset((global::gdi.Color_t*)mcFinalizedPtr); }
		/// <summary>
		/// Once the finalize mark is in place, giving this handle a fresh Color_t replaces the
		/// mark, and the mark itself is never passed to delete.
		/// </summary>
		public void Reset(global::gdi.Color_t* aPtr) { global::gdi.Color_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ComponentHandle
	{
		private void Release() { Reset(null); }
		private void ReleaseFinalized() { Reset((global::fnd.AddressFindComponentBase_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees its AddressFindComponentBase_t with plain delete, whereas StreetHandle and
		/// PostalCodeComponentHandle hand theirs to Module1 dispose calls.
		/// </summary>
		public void Reset(global::fnd.AddressFindComponentBase_t* aPtr) { global::fnd.AddressFindComponentBase_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ContactSnapshotHandle
	{
		private void InternalDispose() { Reset(null); }
		/// <summary>
		/// On the finalizer path this deletes the ContactSnapshot_t and leaves the mark behind for
		/// the guard in Reset.
		/// </summary>
		private void InternalFinalize() { Reset((global::bsm.ContactSnapshot_t*)mcFinalizedPtr); }
		public void Reset(global::bsm.ContactSnapshot_t* aPtr) { global::bsm.ContactSnapshot_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class DatabaseHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gdb.Database_t*)mcFinalizedPtr); }
		/// <summary>
		/// Replacing the Database_t with a new one deletes the old one at once, leaving any pointer
		/// that op_PointerDereference gave out earlier dangling.
		/// </summary>
		public void Reset(global::gdb.Database_t* aPtr) { global::gdb.Database_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class DatabasePointer
	{
		private void Destroy() { Reset(null); }
		private void DestroyOnFinalize() { Reset((global::gfi.Database_t*)mcFinalizedPtr); }
		/// <summary>
		/// Get, op_MemberSelection and op_PointerDereference all return the same mPtr, and none of
		/// them moves ownership, so this handle still deletes the Database_t.
		/// </summary>
		public global::gfi.Database_t* Get() { return mPtr; }
		public global::gfi.Database_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::gfi.Database_t* aPtr) { global::gfi.Database_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Reads aHandle.mPtr directly, so a null aHandle throws NullReferenceException instead of
		/// yielding a null pointer.
		/// </summary>
		public static global::gfi.Database_t* op_PointerDereference(DatabasePointer aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class DataProviderHandle
	{
		private void Release() { Reset(null); }
		private void ReleaseFinalized() { Reset((global::fnd.AddressFindComponentDataProvider_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DisposeDataProvider with the argument 1u rather than delete. The
		/// usual three guards apply, so null, the same pointer and the mark never reach the
		/// disposer.
		/// </summary>
		public void Reset(global::fnd.AddressFindComponentDataProvider_t* aPtr) { global::fnd.AddressFindComponentDataProvider_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DisposeDataProvider((fnd.AddressFindComponentDataProvider_t*)vOld, 1u); }
	}
	unsafe partial class DataStorePointer
	{
		private void Destroy() { Reset(null); }
		/// <summary>
		/// Leaves the mark, and Get returns that mark afterwards. A non-null result from Get
		/// therefore does not by itself mean a live DataStore_t.
		/// </summary>
		private void DestroyOnFinalize() { Reset((global::bc.DataStore_t*)mcFinalizedPtr); }
		public global::bc.DataStore_t* Get() { return mPtr; }
		public void Reset(global::bc.DataStore_t* aPtr) { global::bc.DataStore_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class DataTransferHandle
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeUnmanaged() { Reset((global::bc.DataTransfer_t*)mcFinalizedPtr); }
		/// <summary>
		/// op_MemberSelection and op_PointerDereference return the same DataTransfer_t pointer: one
		/// is called on the handle, the other takes the handle as an argument.
		/// </summary>
		public global::bc.DataTransfer_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// A pointer read through either accessor is deleted here when the handle is disposed or
		/// given a new DataTransfer_t.
		/// </summary>
		public void Reset(global::bc.DataTransfer_t* aPtr) { global::bc.DataTransfer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		public static global::bc.DataTransfer_t* op_PointerDereference(DataTransferHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class DeviceFileHandle
	{
		private void DisposeManaged() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null rather than the mark, and Reset has no mark guard, so
		/// after finalization mPtr is simply null.
		/// </summary>
		private void DisposeUnmanaged() { Reset(null); }
		/// <summary>
		/// Gives back one reference through Module1.ReleaseRefCounter. The object pointer is cast
		/// straight to RefCounter_t*, so the counter is taken at the object's own address, unlike
		/// AdventureRef, which steps eight bytes in first.
		/// </summary>
		public void Reset(global::gdx.DorlerenDeviceFileIntf_t* aPtr) { global::gdx.DorlerenDeviceFileIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseRefCounter((App.Core.RefCounter_t*)vOld); }
	}
	unsafe partial class DeviceObserver
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::bc.UserDataObserver_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the UserDataObserver_t when it is replaced or released. Setting the same
		/// observer again keeps it alive, because vOld == aPtr.
		/// </summary>
		public void Reset(global::bc.UserDataObserver_t* aPtr) { global::bc.UserDataObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class DevicePointer
	{
		/// <summary>
		/// Dispose and finalize both call Set(null) with the same argument, so neither leaves an
		/// mcFinalizedPtr mark in this handle.
		/// </summary>
		private void Destroy() { Set(null); }
		private void DestroyOnFinalize() { Set(null); }
	}
	unsafe partial class DownloaderHandle
	{
		private void DestroyPointer() { Reset(null); }
		/// <summary>
		/// On the finalizer path this deletes the ThreadedBinaryDownloader_t and leaves the mark,
		/// so op_MemberSelection then returns the mark rather than null.
		/// </summary>
		private void FinalizePointer() { Reset((global::net.ThreadedBinaryDownloader_t*)mcFinalizedPtr); }
		/// <summary>
		/// The pointer that op_MemberSelection lends is the one deleted here, so callers must not
		/// keep it past the next Reset or disposal.
		/// </summary>
		public void Reset(global::net.ThreadedBinaryDownloader_t* aPtr) { global::net.ThreadedBinaryDownloader_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class EndpointHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.NativeEndpointList*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the NativeEndpointList it holds. Reset(null) on a handle that is already empty
		/// just stores null again.
		/// </summary>
		public void Reset(global::Standard.NativeEndpointList* aPtr) { global::Standard.NativeEndpointList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class EndPointsWrapper
	{
		private void OnDispose() { Reset(null); }
		/// <summary>
		/// This finalizer path for EndPoints_t stores the mark first, then deletes the object.
		/// </summary>
		private void OnFinalize() { Reset((global::bc.EndPoints_t*)mcFinalizedPtr); }
		public void Reset(global::bc.EndPoints_t* aPtr) { global::bc.EndPoints_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class FinderHandle
	{
		private void Release() { Reset(null); }
		private void ReleaseFinalized() { Reset((global::fnd.AddressFindComponentFinderIntf_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the finder through its interface pointer. A second Release after the first sees
		/// null and does nothing.
		/// </summary>
		public void Reset(global::fnd.AddressFindComponentFinderIntf_t* aPtr) { global::fnd.AddressFindComponentFinderIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class FindManagerHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.FindManager_t*)mcFinalizedPtr); }
		/// <summary>
		/// Handing this handle the FindManager_t it already holds changes nothing: vOld equals
		/// aPtr, so the object is not deleted.
		/// </summary>
		public void Reset(global::bc.FindManager_t* aPtr) { global::bc.FindManager_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class FindManagerListenerHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.FindManagerListener_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the FindManagerListener_t. Once the finalize mark is stored, ReleaseOnDispose
		/// only swaps the mark for null.
		/// </summary>
		public void Reset(global::bc.FindManagerListener_t* aPtr) { global::bc.FindManagerListener_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class FlightNodeHandle
	{
		private void DisposeManagedResources() { Reset(null); }
		/// <summary>
		/// This finalizer path stores the mark, then hands the FlightNode_t to
		/// Module1.ReleaseFlightNode.
		/// </summary>
		private void ReleaseNativeResources() { Reset((global::gcs.FlightNode_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.ReleaseFlightNode with 1u instead of delete, under the same three
		/// guards as the deleting handles.
		/// </summary>
		public void Reset(global::gcs.FlightNode_t* aPtr) { global::gcs.FlightNode_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.ReleaseFlightNode(vOld, 1u); }
		/// <summary>
		/// Lends the FlightNode_t pointer. A null aHandle throws NullReferenceException when its
		/// mPtr is read.
		/// </summary>
		public static global::gcs.FlightNode_t* op_PointerDereference(FlightNodeHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class FlightStatusRequestHandle
	{
		/// <summary>
		/// Both the dispose path and the finalize path call Set(null), so this handle never stores
		/// the finalize mark.
		/// </summary>
		private void DisposeManagedResources() { Set(null); }
		private void ReleaseNativeResources() { Set(null); }
	}
	unsafe partial class FolderDatabasePointer
	{
		private void Destroy() { Reset(null); }
		private void DestroyOnFinalize() { Reset((global::bc.FolderDatabaseImpl_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the FolderDatabaseImpl_t. The next Reset deletes it, so the pointer must not be
		/// kept past disposal.
		/// </summary>
		public global::bc.FolderDatabaseImpl_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.FolderDatabaseImpl_t* aPtr) { global::bc.FolderDatabaseImpl_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class GpiFileTransferHandle
	{
		/// <summary>
		/// Unlike most handles here, BaseDestruct is the finalizer path that stores the mark, and
		/// DisposeImplementation_t is the one that stores null.
		/// </summary>
		private void BaseDestruct() { Reset((global::bc.GpiFileTransfer_t*)mcFinalizedPtr); }
		private void DisposeImplementation_t() { Reset(null); }
		public void Reset(global::bc.GpiFileTransfer_t* aPtr) { global::bc.GpiFileTransfer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class GpsObserverHandle
	{
		private void DisposeManaged() { Reset(null); }
		/// <summary>
		/// Stores the mark and deletes the GpsDataObserver_t. A later DisposeManaged finds the mark
		/// and frees nothing more.
		/// </summary>
		private void DisposeUnmanaged() { Reset((global::bc.GpsDataObserver_t*)mcFinalizedPtr); }
		public void Reset(global::bc.GpsDataObserver_t* aPtr) { global::bc.GpsDataObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ImportDataHandle
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::ImportData_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the ImportData_t. Trace: holding A, Reset(null) deletes A; a second Reset(null)
		/// sees vOld as null and returns.
		/// </summary>
		public void Reset(global::ImportData_t* aPtr) { global::ImportData_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Lends the ImportData_t pointer that is held. After DisposeManaged it returns null.
		/// </summary>
		public static global::ImportData_t* op_PointerDereference(ImportDataHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class InvalidMtpDeviceRef
	{
		private void DisposeManaged() { Reset(null); }
		/// <summary>
		/// Dispose and finalize both pass null. Reset here has no mark guard, so the field ends up
		/// null either way.
		/// </summary>
		private void DisposeNative() { Reset(null); }
		/// <summary>
		/// Gives back one reference to the InvalidDorlerenMtpDevice_t. The counter is taken at the
		/// object's own address, because the cast adds no offset.
		/// </summary>
		public void Reset(global::gdx.InvalidDorlerenMtpDevice_t* aPtr) { global::gdx.InvalidDorlerenMtpDevice_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseReference((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class JnxDestinationsHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.aie*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the Standard.aie object. The handle still deletes it when it is reset or released.
		/// </summary>
		public global::Standard.aie* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.aie* aPtr) { global::Standard.aie* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class JnxDownloadsRemainingHandle
	{
		private void DestroyPointer() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the Standard.aig object. From then on op_MemberSelection
		/// hands out the mark.
		/// </summary>
		private void FinalizePointer() { Reset((global::Standard.aig*)mcFinalizedPtr); }
		public global::Standard.aig* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.aig* aPtr) { global::Standard.aig* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class JnxFileHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		/// <summary>
		/// This finalizer path for the jnx.File_t deletes the file object and puts the mark in its
		/// place in mPtr.
		/// </summary>
		private void ReleaseOnFinalize() { Reset((global::jnx.File_t*)mcFinalizedPtr); }
		/// <summary>
		/// Replacing one jnx.File_t with another deletes the first right after the second is
		/// stored.
		/// </summary>
		public void Reset(global::jnx.File_t* aPtr) { global::jnx.File_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class JnxOverlayDataHandle
	{
		/// <summary>
		/// Get and op_MemberSelection return the same JnxOverlayData_t pointer without giving up
		/// ownership.
		/// </summary>
		public global::gdb.JnxOverlayData_t* Get() { return mPtr; }
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gdb.JnxOverlayData_t*)mcFinalizedPtr); }
		public global::gdb.JnxOverlayData_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Frees through Module1.DisposeOverlayData with 1u rather than delete. The same three
		/// guards keep null, the held pointer and the mark from reaching it.
		/// </summary>
		public void Reset(global::gdb.JnxOverlayData_t* aPtr) { global::gdb.JnxOverlayData_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DisposeOverlayData(vOld, 1u); }
	}
	unsafe partial class JnxOverlayDataIdHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gdb.JnxOverlayDataId_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.JnxOverlayDataId_t* aPtr) { global::gdb.JnxOverlayDataId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Returns the held JnxOverlayDataId_t pointer. This handle still deletes the object.
		/// </summary>
		public static global::gdb.JnxOverlayDataId_t* op_PointerDereference(JnxOverlayDataIdHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class JnxOverlayQueuePointer
	{
		private void Destroy() { Reset(null); }
		private void DestroyOnFinalize() { Reset((global::Standard.JnxOverlaysSet*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the JnxOverlaysSet. It reads null once Destroy has run, and the mark once
		/// DestroyOnFinalize has.
		/// </summary>
		public global::Standard.JnxOverlaysSet* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.JnxOverlaysSet* aPtr) { global::Standard.JnxOverlaysSet* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class KmlDestinationsHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.aid*)mcFinalizedPtr); }
		public global::Standard.aid* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Deletes the Standard.aid object when it is replaced or released, but never when the
		/// handle is handed the pointer it already holds.
		/// </summary>
		public void Reset(global::Standard.aid* aPtr) { global::Standard.aid* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class KmlDownloadsRemainingHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.aif*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the Standard.aif object. The next Reset deletes it, so callers must not keep a
		/// copy of the pointer past that point.
		/// </summary>
		public global::Standard.aif* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.aif* aPtr) { global::Standard.aif* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class KmlGroundOverlayIdHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::gdb.KmlGroundOverlayId_t*)mcFinalizedPtr); }
		/// <summary>
		/// A property form of the same lending: it returns mPtr as is, which is null after
		/// DestroyPointer and the mark after FinalizePointer.
		/// </summary>
		public global::gdb.KmlGroundOverlayId_t* UnsafePointer { get { return mPtr; } }
		public void Reset(global::gdb.KmlGroundOverlayId_t* aPtr) { global::gdb.KmlGroundOverlayId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class KmlOverlayDataIdHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::gdb.KmlOverlayDataId_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.KmlOverlayDataId_t* aPtr) { global::gdb.KmlOverlayDataId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// A null aHandle throws NullReferenceException here. A disposed handle yields a null
		/// KmlOverlayDataId_t pointer.
		/// </summary>
		public static global::gdb.KmlOverlayDataId_t* op_PointerDereference(KmlOverlayDataIdHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class KmlOverlayQueuePointer
	{
		private void Destroy() { Reset(null); }
		private void DestroyOnFinalize() { Reset((global::Standard.CustomOverlayList*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the CustomOverlayList that is held. Deleting through it would leave Reset to
		/// delete it a second time.
		/// </summary>
		public global::Standard.CustomOverlayList* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.CustomOverlayList* aPtr) { global::Standard.CustomOverlayList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class LegacyCloudDeviceHandle
	{
		private void DisposeCppObject() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null, just like the dispose path, because this counted handle
		/// uses no mark.
		/// </summary>
		private void FinalizerImplementation() { Reset(null); }
		/// <summary>
		/// Gives back one reference through Module1.ReleaseRefCount, with the counter at the
		/// object's own address. Reset(p) adopts a reference the caller already owns and adds none.
		/// </summary>
		public void Reset(global::gdx.LegacyCloudDevice_t* aPtr) { global::gdx.LegacyCloudDevice_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseRefCount((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class LineHandle
	{
		private void DisposeManagedResources() { Reset(null); }
		/// <summary>
		/// Deletes the LineIntf_t through its interface pointer and stores the mark.
		/// </summary>
		private void ReleaseNativeResources() { Reset((global::gdb.LineIntf_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.LineIntf_t* aPtr) { global::gdb.LineIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class LocatorHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::fnd.YelpResultLocator_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the YelpResultLocator_t. RequesterHandle holds a
		/// YelpResultLocator_t.RequesterIntf_t separately and deletes that on its own.
		/// </summary>
		public void Reset(global::fnd.YelpResultLocator_t* aPtr) { global::fnd.YelpResultLocator_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class LoranTDHandle
	{
		private void OnDispose() { Reset(null); }
		private void OnFinalize() { Reset((global::geo.LoranTD_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the LoranTD_t. It reads null after OnDispose and the mark after OnFinalize.
		/// </summary>
		public global::geo.LoranTD_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::geo.LoranTD_t* aPtr) { global::geo.LoranTD_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ManagerHandle
	{
		private void DestroyManager() { Reset(null); }
		private void FinalizeManager() { Reset((global::fnd.Manager_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the Manager_t. Deleting through it would leave Reset to delete it a second time.
		/// </summary>
		public global::fnd.Manager_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::fnd.Manager_t* aPtr) { global::fnd.Manager_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class MapImageHandle
	{
		/// <summary>
		/// Here the finalizer path is ReleaseNativeResources, which stores the mark, and
		/// ReleaseResources is the dispose path, which stores null.
		/// </summary>
		private void ReleaseNativeResources() { Reset((global::bc.PrintCanvasMapImage_t*)mcFinalizedPtr); }
		private void ReleaseResources() { Reset(null); }
		public void Reset(global::bc.PrintCanvasMapImage_t* aPtr) { global::bc.PrintCanvasMapImage_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class MarkerStyle
	{
		private void Destruct() { Reset(null); }
		private void FinalizePointer() { Reset((global::gdi.DibSection_t*)mcFinalizedPtr); }
		/// <summary>
		/// The handle holds a DibSection_t, which Reset deletes whenever a different pointer
		/// replaces it, null included.
		/// </summary>
		public void Reset(global::gdi.DibSection_t* aPtr) { global::gdi.DibSection_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Lends the DibSection_t. The handle keeps ownership and deletes it on Destruct.
		/// </summary>
		public static global::gdi.DibSection_t* op_PointerDereference(MarkerStyle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class MassStorageHandle
	{
		private void __Dispose() { Reset(null); }
		/// <summary>
		/// Both paths pass null to this counted handle, so no mark is ever stored.
		/// </summary>
		private void __DisposeFinal() { Reset(null); }
		/// <summary>
		/// Gives back one reference on the DorlerenMassStorage_t through Module1.Release, with the
		/// counter taken at the object's own address.
		/// </summary>
		public void Reset(global::gdx.DorlerenMassStorage_t* aPtr) { global::gdx.DorlerenMassStorage_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.Release((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class MinimapImageHandle
	{
		/// <summary>
		/// This finalizer path stores the mark, then deletes the PrintCanvasMinimapImage_t.
		/// </summary>
		private void ReleaseNativeResources() { Reset((global::PrintCanvasMinimapImage_t*)mcFinalizedPtr); }
		private void ReleaseResources() { Reset(null); }
		public void Reset(global::PrintCanvasMinimapImage_t* aPtr) { global::PrintCanvasMinimapImage_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class MtpRemovableMediaRef
	{
		private void DisposeManaged() { Set(null); }
		/// <summary>
		/// DisposeManaged and DisposeNative both call Set(null), so the two paths end the same way.
		/// </summary>
		private void DisposeNative() { Set(null); }
	}
	unsafe partial class NativeAnimatorHandle
	{
		private void DisposeManagedState() { Reset(null); }
		/// <summary>
		/// Get and op_MemberSelection return the same AdventureModeAnimator_t pointer, and
		/// ownership stays with the handle.
		/// </summary>
		public global::bc.AdventureModeAnimator_t* Get() { return mPtr; }
		private void ReleaseNativeHandle() { Reset((global::bc.AdventureModeAnimator_t*)mcFinalizedPtr); }
		public global::bc.AdventureModeAnimator_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Deletes the AdventureModeAnimator_t once a different pointer replaces it. The same
		/// pointer is kept, and null and the mark are never deleted.
		/// </summary>
		public void Reset(global::bc.AdventureModeAnimator_t* aPtr) { global::bc.AdventureModeAnimator_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeArea
	{
		private void DestroyTarget() { Reset(null); }
		private void FinalizeTarget() { Reset((global::Overlay2.Area_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the Overlay2.Area_t. NativeAreaOverlay holds a MapDisplay.ToolArea_t and deletes
		/// that separately.
		/// </summary>
		public void Reset(global::Overlay2.Area_t* aPtr) { global::Overlay2.Area_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeAreaOverlay
	{
		private void DestroyTarget() { Reset(null); }
		private void FinalizeTarget() { Reset((global::MapDisplay.ToolArea_t*)mcFinalizedPtr); }
		public void Reset(global::MapDisplay.ToolArea_t* aPtr) { global::MapDisplay.ToolArea_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeAutoPointer
	{
		private void DisposeCppObject() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the Standard.azv object.
		/// </summary>
		private void FinalizerImplementation() { Reset((global::Standard.azv*)mcFinalizedPtr); }
		public void Reset(global::Standard.azv* aPtr) { global::Standard.azv* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeDeviceHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null. Reset here has no mark guard, so a finalized handle is
		/// left null.
		/// </summary>
		private void ReleaseOnFinalize() { Reset(null); }
		/// <summary>
		/// Gives back one reference to the DorlerenMtpDevice_t through Module1.ReleaseReference,
		/// with the counter taken at the object's own address.
		/// </summary>
		public void Reset(global::gdx.DorlerenMtpDevice_t* aPtr) { global::gdx.DorlerenMtpDevice_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseReference((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class NativeDisplayHandle
	{
		private void FinalizePointer() { Reset((global::bc.MapDisplay_t*)mcFinalizedPtr); }
		/// <summary>
		/// Get, op_MemberSelection and op_PointerDereference all return the same MapDisplay_t
		/// pointer, and none of them moves ownership.
		/// </summary>
		public global::bc.MapDisplay_t* Get() { return mPtr; }
		private void ReleasePointer() { Reset(null); }
		public global::bc.MapDisplay_t* op_MemberSelection() { return mPtr; }
		public static global::bc.MapDisplay_t* op_PointerDereference(NativeDisplayHandle aHandle) { return aHandle.mPtr; }
		/// <summary>
		/// The MapDisplay_t lent out by the three accessors is deleted here on release or
		/// replacement, so no caller may keep it past that point.
		/// </summary>
		public void Reset(global::bc.MapDisplay_t* aPtr) { global::bc.MapDisplay_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeHandle
	{
		private void DestroyNativeState() { Reset(null); }
		private void FinalizeNativeState() { Reset((global::Standard.NativeState*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the Standard.NativeState that is held when a different pointer replaces it.
		/// </summary>
		public void Reset(global::Standard.NativeState* aPtr) { global::Standard.NativeState* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeHandle2
	{
		private void Destroy() { Reset(null); }
		private void FinalizeNative() { Reset((global::geo.UserDatum_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the geo.UserDatum_t. Reset(p) takes ownership of p, so the caller must not
		/// delete it afterwards.
		/// </summary>
		public void Reset(global::geo.UserDatum_t* aPtr) { global::geo.UserDatum_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeIntPointer
	{
		private void Destruct() { Reset(null); }
		private void FinalizePointer() { Reset((int*)mcFinalizedPtr); }
		/// <summary>
		/// Holds an int* and deletes it through Module1.delete, under the same three guards as the
		/// typed handles.
		/// </summary>
		public void Reset(int* aPtr) { int* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeLocaleHandle
	{
		private void DisposeCppObject() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the Locale_t.
		/// </summary>
		private void FinalizerImplementation() { Reset((global::@base.system.Locale_t*)mcFinalizedPtr); }
		public void Reset(global::@base.system.Locale_t* aPtr) { global::@base.system.Locale_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeMarqueeHandle
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseUnmanaged() { Reset((global::bc.MarqueeImpl_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the MarqueeImpl_t. It reads null after ReleaseManaged and the mark after
		/// ReleaseUnmanaged.
		/// </summary>
		public global::bc.MarqueeImpl_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.MarqueeImpl_t* aPtr) { global::bc.MarqueeImpl_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeObject
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseNative() { Reset((global::Standard.WaypointIdList*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the WaypointIdList. A null aHandle throws NullReferenceException when mPtr is
		/// read.
		/// </summary>
		public static global::Standard.WaypointIdList* op_PointerDereference(NativeObject aHandle) { return aHandle.mPtr; }
		/// <summary>
		/// Frees through Module1.DeleteAdventureNodeBuffer with 1u instead of delete, under the
		/// usual three guards.
		/// </summary>
		public void Reset(global::Standard.WaypointIdList* aPtr) { global::Standard.WaypointIdList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DeleteAdventureNodeBuffer(vOld, 1u); }
	}
	unsafe partial class NativeObserver
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseUnmanaged() { Reset((global::bc.OnscreenControlObserver_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DeleteOnscreenControlObserver instead of delete; this call takes
		/// no second argument.
		/// </summary>
		public void Reset(global::bc.OnscreenControlObserver_t* aPtr) { global::bc.OnscreenControlObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DeleteOnscreenControlObserver(vOld); }
	}
	unsafe partial class NativeOverlay
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::MapDisplay.Overlay_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the Overlay_t. The handle deletes it on DisposeManaged or on replacement.
		/// </summary>
		public global::MapDisplay.Overlay_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::MapDisplay.Overlay_t* aPtr) { global::MapDisplay.Overlay_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeOverlayInfoList
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.NativeVector2*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the NativeVector2, which the handle deletes on DestroyPointer.
		/// </summary>
		public global::Standard.NativeVector2* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.NativeVector2* aPtr) { global::Standard.NativeVector2* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeOwner
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeUnmanaged() { Reset((global::Standard.NativeVector*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DeleteAaa with 1u instead of delete. Null, the held pointer and
		/// the mark never reach it.
		/// </summary>
		public void Reset(global::Standard.NativeVector* aPtr) { global::Standard.NativeVector* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DeleteAaa(vOld, 1u); }
		public static global::Standard.NativeVector* op_PointerDereference(NativeOwner aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class NativePersistentMarquee
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::bc.PersistentMarqueeImpl_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the PersistentMarqueeImpl_t. It reads null after DisposeManaged and the mark after
		/// DisposeNative.
		/// </summary>
		public global::bc.PersistentMarqueeImpl_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.PersistentMarqueeImpl_t* aPtr) { global::bc.PersistentMarqueeImpl_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativePhotoListHandle
	{
		private void DisposeManaged() { Reset(null); }
		/// <summary>
		/// This finalizer path stores the mark, then deletes the NativePhotoCollection.
		/// </summary>
		private void FinalizeNative() { Reset((global::NativePhotoCollection*)mcFinalizedPtr); }
		public void Reset(global::NativePhotoCollection* aPtr) { global::NativePhotoCollection* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativePointer
	{
		private void DestroyManaged() { Reset(null); }
		private void DestroyUnmanaged() { Reset((global::Standard.MediaPointList*)mcFinalizedPtr); }
		/// <summary>
		/// Returns the MediaPointList pointer without moving ownership. DestroyManaged deletes it
		/// later.
		/// </summary>
		public global::Standard.MediaPointList* Get() { return mPtr; }
		public void Reset(global::Standard.MediaPointList* aPtr) { global::Standard.MediaPointList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativePointerHandle
	{
		private void Destroy() { Reset(null); }
		private void FinalizePointer() { Reset((global::NativeVersionList*)mcFinalizedPtr); }
		public void Reset(global::NativeVersionList* aPtr) { global::NativeVersionList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Lends the NativeVersionList. A disposed handle yields null, and a finalized one yields
		/// the mark.
		/// </summary>
		public static global::NativeVersionList* op_PointerDereference(NativePointerHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class NativePointerHolder
	{
		private void DeleteLocal() { Reset(null); }
		private void FinalizeLocal() { Reset((global::App.Core.AnchorHandle*)mcFinalizedPtr); }
		public void Reset(global::App.Core.AnchorHandle* aPtr) { global::App.Core.AnchorHandle* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Lends the AnchorHandle object that this holder owns. Deleting it elsewhere would leave
		/// Reset to delete it a second time.
		/// </summary>
		public static global::App.Core.AnchorHandle* op_PointerDereference(NativePointerHolder aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class NativePointerHolder2
	{
		private void Cleanup() { Reset(null); }
		private void CleanupAtFinalize() { Reset((global::gdb.RoutePreferencesIntf_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the RoutePreferencesIntf_t through its interface pointer when it is released or
		/// replaced.
		/// </summary>
		public void Reset(global::gdb.RoutePreferencesIntf_t* aPtr) { global::gdb.RoutePreferencesIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativePolyline
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::geo.Polyline_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the geo.Polyline_t. Trace: holding A, Reset(A) keeps A, and Reset(B) stores B
		/// and deletes A.
		/// </summary>
		public void Reset(global::geo.Polyline_t* aPtr) { global::geo.Polyline_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeRectHolder
	{
		/// <summary>
		/// abkd stores null and deletes the Rect_t that is held. abke stores the mcFinalizedPtr
		/// mark instead, so only abke leaves the handle marked.
		/// </summary>
		private void abkd() { Reset(null); }
		private void abke() { Reset((global::gdi.Rect_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the gdi.Rect_t, and the holder keeps ownership.
		/// </summary>
		public global::gdi.Rect_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::gdi.Rect_t* aPtr) { global::gdi.Rect_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeRegionHandle
	{
		private void DisposeManaged() { Reset(null); }
		private void FinalizeNative() { Reset((global::Overlay2.GeoRegion_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the GeoRegion_t. Once FinalizeNative has stored the mark, DisposeManaged only
		/// clears it.
		/// </summary>
		public void Reset(global::Overlay2.GeoRegion_t* aPtr) { global::Overlay2.GeoRegion_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeResource
	{
		private void Destruct() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the TrackFilter_t.
		/// </summary>
		private void FinalizeNative() { Reset((global::gdb.TrackFilter_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.TrackFilter_t* aPtr) { global::gdb.TrackFilter_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeResultHandle
	{
		/// <summary>
		/// Returns the ResultIntf_t pointer without moving ownership.
		/// </summary>
		public global::fnd.ResultIntf_t* Get() { return mPtr; }
		/// <summary>
		/// ztd stores null and zte stores the mcFinalizedPtr mark. Both delete the ResultIntf_t
		/// that is held, if any.
		/// </summary>
		private void ztd() { Reset(null); }
		private void zte() { Reset((global::fnd.ResultIntf_t*)mcFinalizedPtr); }
		public void Reset(global::fnd.ResultIntf_t* aPtr) { global::fnd.ResultIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeRouteIdHandle
	{
		/// <summary>
		/// Returns the RouteId_t pointer, the same one op_PointerDereference gives, and the handle
		/// keeps ownership.
		/// </summary>
		public global::gdb.RouteId_t* Get() { return mPtr; }
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gdb.RouteId_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.RouteId_t* aPtr) { global::gdb.RouteId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeRubberBand
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::bc.RubberBandImpl_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the RubberBandImpl_t. NativeRubberPolyline holds a RubberPolylineImpl_t and
		/// deletes that on its own.
		/// </summary>
		public void Reset(global::bc.RubberBandImpl_t* aPtr) { global::bc.RubberBandImpl_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeRubberPolyline
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::bc.RubberPolylineImpl_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the RubberPolylineImpl_t, which reads null after DisposeManaged.
		/// </summary>
		public global::bc.RubberPolylineImpl_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.RubberPolylineImpl_t* aPtr) { global::bc.RubberPolylineImpl_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeSegments
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::Standard.NativeValue*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DestroyObject with 1u instead of delete, under the usual three
		/// guards.
		/// </summary>
		public void Reset(global::Standard.NativeValue* aPtr) { global::Standard.NativeValue* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DestroyObject(vOld, 1u); }
	}
	unsafe partial class NativeToolRegionHandle
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseUnmanaged() { Reset((global::MapDisplay.ToolRegion_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the ToolRegion_t when it is released or replaced by a different pointer.
		/// </summary>
		public void Reset(global::MapDisplay.ToolRegion_t* aPtr) { global::MapDisplay.ToolRegion_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeTrackHandle
	{
		private void ReleasePointer() { Reset(null); }
		/// <summary>
		/// This is the finalizer path for the TrackId_t; op_PointerDereference then returns the
		/// mark.
		/// </summary>
		private void ReleasePointerOnFinalize() { Reset((global::gdb.TrackId_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.TrackId_t* aPtr) { global::gdb.TrackId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeTrackWrapper
	{
		private void OnDispose() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the Track_t, after which op_MemberSelection returns the
		/// mark.
		/// </summary>
		private void OnFinalize() { Reset((global::gdb.Track_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.Track_t* aPtr) { global::gdb.Track_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeTrailOverlay
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::MapDisplay.Trail_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the Trail_t. A second DisposeManaged sees null and does nothing.
		/// </summary>
		public void Reset(global::MapDisplay.Trail_t* aPtr) { global::MapDisplay.Trail_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeViaIterator
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::gdb.Route_t.via_iterator*)mcFinalizedPtr); }
		/// <summary>
		/// Returns the via_iterator pointer without moving ownership. DestroyPointer deletes the
		/// iterator object.
		/// </summary>
		public global::gdb.Route_t.via_iterator* Get() { return mPtr; }
		public void Reset(global::gdb.Route_t.via_iterator* aPtr) { global::gdb.Route_t.via_iterator* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeViewController2d
	{
		private void DisposeManagedState() { Reset(null); }
		private void ReleaseNativeHandle() { Reset((global::map.AdventureModeViewController_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the map.AdventureModeViewController_t. NativeViewController3d holds the ogl type
		/// of the same name and deletes that separately.
		/// </summary>
		public void Reset(global::map.AdventureModeViewController_t* aPtr) { global::map.AdventureModeViewController_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeViewController3d
	{
		private void DisposeManagedState() { Reset(null); }
		private void ReleaseNativeHandle() { Reset((global::ogl.AdventureModeViewController_t*)mcFinalizedPtr); }
		public void Reset(global::ogl.AdventureModeViewController_t* aPtr) { global::ogl.AdventureModeViewController_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NativeWrapper
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseNative() { Reset((global::Standard.DeviceEntry*)mcFinalizedPtr); }
		/// <summary>
		/// op_MemberSelection and op_PointerDereference return the same DeviceEntry pointer, and
		/// ownership stays with this handle.
		/// </summary>
		public global::Standard.DeviceEntry* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Frees through Module1.DestroyDeviceRegistry with 1u instead of delete. The held pointer,
		/// null and the mark never reach it.
		/// </summary>
		public void Reset(global::Standard.DeviceEntry* aPtr) { global::Standard.DeviceEntry* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DestroyDeviceRegistry(vOld, 1u); }
		public static global::Standard.DeviceEntry* op_PointerDereference(NativeWrapper aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class NativeWrapper2
	{
		private void ReleaseManagedResources() { Reset(null); }
		private void ReleaseNativeResources() { Reset((global::ab.ThreadedBinaryDownloaderEventsObserver_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the ThreadedBinaryDownloaderEventsObserver_t. DownloaderHandle holds and deletes
		/// the downloader separately.
		/// </summary>
		public void Reset(global::ab.ThreadedBinaryDownloaderEventsObserver_t* aPtr) { global::ab.ThreadedBinaryDownloaderEventsObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NonsyncTransferHandle
	{
		private void __Dispose() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the NonsyncTransfer_t.
		/// </summary>
		private void __DisposeFinal() { Reset((global::bc.NonsyncTransfer_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the NonsyncTransfer_t, which reads null once __Dispose has run.
		/// </summary>
		public global::bc.NonsyncTransfer_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.NonsyncTransfer_t* aPtr) { global::bc.NonsyncTransfer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class NotifierHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::iou.Notifier_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the Notifier_t when it is released or replaced. Setting the same notifier again
		/// keeps it.
		/// </summary>
		public void Reset(global::iou.Notifier_t* aPtr) { global::iou.Notifier_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ObserverHandle
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeNative() { Reset((global::gdb.Observer_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the gdb.Observer_t. ObserverHandle2 holds a different observer type,
		/// AdventureUserDataListObserver_t.
		/// </summary>
		public void Reset(global::gdb.Observer_t* aPtr) { global::gdb.Observer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ObserverHandle2
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.AdventureUserDataListObserver_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the AdventureUserDataListObserver_t, which the handle still deletes on release.
		/// </summary>
		public global::bc.AdventureUserDataListObserver_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.AdventureUserDataListObserver_t* aPtr) { global::bc.AdventureUserDataListObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class OverlayChangeInfoHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::map.OverlayChangeInfo_t*)mcFinalizedPtr); }
		/// <summary>
		/// Stores the new pointer first, then deletes the OverlayChangeInfo_t that was held, if
		/// any.
		/// </summary>
		public void Reset(global::map.OverlayChangeInfo_t* aPtr) { global::map.OverlayChangeInfo_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class OverlayFactoryClientHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.OverlayFactoryClient_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the OverlayFactoryClient_t on release. The mark left by the finalizer path is
		/// never deleted.
		/// </summary>
		public void Reset(global::bc.OverlayFactoryClient_t* aPtr) { global::bc.OverlayFactoryClient_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class OverlayFactoryHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gcs.OverlayFactory_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the OverlayFactory_t. It reads null after ReleaseOnDispose and the mark after
		/// ReleaseOnFinalize.
		/// </summary>
		public global::gcs.OverlayFactory_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::gcs.OverlayFactory_t* aPtr) { global::gcs.OverlayFactory_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class PointerHandle
	{
		/// <summary>
		/// Here FinalizePointer stores the mark and ReleasePointer stores null.
		/// </summary>
		private void FinalizePointer() { Reset((global::Standard.CapabilityList*)mcFinalizedPtr); }
		private void ReleasePointer() { Reset(null); }
		public void Reset(global::Standard.CapabilityList* aPtr) { global::Standard.CapabilityList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		/// <summary>
		/// Lends the CapabilityList. A null aHandle throws NullReferenceException when mPtr is
		/// read.
		/// </summary>
		public static global::Standard.CapabilityList* op_PointerDereference(PointerHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class PositionHandle
	{
		private void Destruct() { Reset(null); }
		private void FinalizeNative() { Reset((global::geo.Position_t*)mcFinalizedPtr); }
		/// <summary>
		/// Lends the geo.Position_t, which the handle still deletes on Destruct.
		/// </summary>
		public static global::geo.Position_t* op_PointerDereference(PositionHandle aHandle) { return aHandle.mPtr; }
		public void Reset(global::geo.Position_t* aPtr) { global::geo.Position_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class PostalCodeComponentHandle
	{
		private void Release() { Reset(null); }
		private void ReleaseFinalized() { Reset((global::fnd.AddressFindPostalCodeComponent_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DisposePostalCodeComponent with 1u instead of delete. StreetHandle
		/// does the same through DisposeStreetComponent.
		/// </summary>
		public void Reset(global::fnd.AddressFindPostalCodeComponent_t* aPtr) { global::fnd.AddressFindPostalCodeComponent_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DisposePostalCodeComponent((fnd.AddressFindPostalCodeComponent_t*)vOld, 1u); }
	}
	unsafe partial class ProfileObserverHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.ProfileObserver_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the ProfileObserver_t when it is released or replaced by a different pointer.
		/// </summary>
		public void Reset(global::bc.ProfileObserver_t* aPtr) { global::bc.ProfileObserver_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ProfilePlotHandle
	{
		/// <summary>
		/// Get and op_MemberSelection return the same ProfilePlotBase_t pointer, and ownership
		/// stays with the handle.
		/// </summary>
		public global::bc.ProfilePlotBase_t* Get() { return mPtr; }
		private void ReleaseNativeResources() { Reset((global::bc.ProfilePlotBase_t*)mcFinalizedPtr); }
		private void ReleaseResources() { Reset(null); }
		public global::bc.ProfilePlotBase_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.ProfilePlotBase_t* aPtr) { global::bc.ProfilePlotBase_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ProgressHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::App.Core.aic*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the App.Core.aic object that is held. Null, the same pointer and the mark are
		/// all skipped.
		/// </summary>
		public void Reset(global::App.Core.aic* aPtr) { global::App.Core.aic* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class RegionHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::geo.Region_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the geo.Region_t. Once the finalize mark is in place, a later release only
		/// clears mPtr.
		/// </summary>
		public void Reset(global::geo.Region_t* aPtr) { global::geo.Region_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class RegionShapeOverlayHandle
	{
		/// <summary>
		/// Dispose and finalize both call Set(null), so no mark is ever stored.
		/// </summary>
		private void DestroyPointer() { Set(null); }
		private void FinalizePointer() { Set(null); }
		/// <summary>
		/// Lends the RegionShapeOverlay_t held in mPtr without moving ownership.
		/// </summary>
		public global::map.RegionShapeOverlay_t* op_MemberSelection() { return mPtr; }
	}
	unsafe partial class RegistryKeyHandle
	{
		private void InternalDispose() { Reset(null); }
		private void InternalFinalize() { Reset((global::win.RegKey_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DestroyRegistryKey with 1u instead of delete, under the usual
		/// three guards.
		/// </summary>
		public void Reset(global::win.RegKey_t* aPtr) { global::win.RegKey_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DestroyRegistryKey(vOld, 1u); }
	}
	unsafe partial class RemovableMediaHandle
	{
		/// <summary>
		/// Both paths call Set(null), so the dispose and finalize routes end the same way.
		/// </summary>
		private void DisposeCppObject() { Set(null); }
		private void FinalizerImplementation() { Set(null); }
	}
	unsafe partial class RequesterHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::fnd.YelpResultLocator_t.RequesterIntf_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the RequesterIntf_t through its pointer. It is held apart from the
		/// YelpResultLocator_t in LocatorHandle.
		/// </summary>
		public void Reset(global::fnd.YelpResultLocator_t.RequesterIntf_t* aPtr) { global::fnd.YelpResultLocator_t.RequesterIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ResourceHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.aii*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the Standard.aii object that is held when it is released or replaced.
		/// </summary>
		public void Reset(global::Standard.aii* aPtr) { global::Standard.aii* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class RouteHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::gdb.Route_t*)mcFinalizedPtr); }
		/// <summary>
		/// Returns the Route_t pointer without moving ownership. DestroyPointer deletes it.
		/// </summary>
		public global::gdb.Route_t* Get() { return mPtr; }
		public void Reset(global::gdb.Route_t* aPtr) { global::gdb.Route_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class RouteLineHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::gdb.RouteLine_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the RouteLine_t. Resetting the handle to null twice deletes the object only
		/// once.
		/// </summary>
		public void Reset(global::gdb.RouteLine_t* aPtr) { global::gdb.RouteLine_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class RouteWaypointHandle
	{
		private void DisposeManaged() { Reset(null); }
		private void DisposeUnmanaged() { Reset((global::gdb.RouteWaypoint_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the RouteWaypoint_t. DisposeUnmanaged leaves the mark, and DisposeManaged leaves
		/// null.
		/// </summary>
		public void Reset(global::gdb.RouteWaypoint_t* aPtr) { global::gdb.RouteWaypoint_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ScaleHandle
	{
		/// <summary>
		/// ReleaseNativeResources is the finalizer path that stores the mark, and ReleaseResources
		/// stores null.
		/// </summary>
		private void ReleaseNativeResources() { Reset((global::MapDisplay.Scale_t*)mcFinalizedPtr); }
		private void ReleaseResources() { Reset(null); }
		public void Reset(global::MapDisplay.Scale_t* aPtr) { global::MapDisplay.Scale_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class ScoredResultHandle
	{
		private void DestructorCore() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null, just like the dispose path, because this counted handle
		/// uses no mark.
		/// </summary>
		private void FinalizerCore() { Reset(null); }
		/// <summary>
		/// Lends the ScoredResult_t. The handle still holds the reference, so callers must not
		/// release it.
		/// </summary>
		public global::fnd.ScoredResult_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Gives back one reference through Module1.ReleaseRefCounter, with the counter at the
		/// object's own address. Reset adds no reference for aPtr.
		/// </summary>
		public void Reset(global::fnd.ScoredResult_t* aPtr) { global::fnd.ScoredResult_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseRefCounter((App.Core.RefCounter_t*)vOld); }
	}
	unsafe partial class ServiceFailureReporterHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::gcs.ServiceFailureReporter_t*)mcFinalizedPtr); }
		/// <summary>
		/// Stores the new pointer, then deletes the ServiceFailureReporter_t that was held, if any.
		/// </summary>
		public void Reset(global::gcs.ServiceFailureReporter_t* aPtr) { global::gcs.ServiceFailureReporter_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class SharedImageHandle
	{
		/// <summary>
		/// Both paths call Set(null), so this handle never stores the mark.
		/// </summary>
		private void ReleaseNativeResources() { Set(null); }
		private void ReleaseResources() { Set(null); }
	}
	unsafe partial class SharedObjectHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.aih*)mcFinalizedPtr); }
		/// <summary>
		/// op_MemberSelection and op_PointerDereference return the same Standard.aih pointer, and
		/// ownership stays with this handle.
		/// </summary>
		public global::Standard.aih* op_MemberSelection() { return mPtr; }
		public void Reset(global::Standard.aih* aPtr) { global::Standard.aih* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		public static global::Standard.aih* op_PointerDereference(SharedObjectHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class StreetHandle
	{
		private void Release() { Reset(null); }
		private void ReleaseFinalized() { Reset((global::fnd.AddressFindStreetComponent_t*)mcFinalizedPtr); }
		/// <summary>
		/// Frees through Module1.DisposeStreetComponent with 1u instead of delete. Null, the held
		/// pointer and the mark never reach it.
		/// </summary>
		public void Reset(global::fnd.AddressFindStreetComponent_t* aPtr) { global::fnd.AddressFindStreetComponent_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DisposeStreetComponent((fnd.AddressFindStreetComponent_t*)vOld, 1u); }
	}
	unsafe partial class SubscriptionInfoHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::Standard.SubscriptionInfoList*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the SubscriptionInfoList. Until then, op_PointerDereference lends the same
		/// pointer.
		/// </summary>
		public void Reset(global::Standard.SubscriptionInfoList* aPtr) { global::Standard.SubscriptionInfoList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class SynchronizerHandle
	{
		private void DestroyHandle() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null, because this counted handle uses no mark.
		/// </summary>
		private void FinalizeHandle() { Reset(null); }
		/// <summary>
		/// Gives back one reference on the Synchronizer_t through Module1.ReleaseRefCount, with the
		/// counter read at the object's own address.
		/// </summary>
		public void Reset(global::Threading.Synchronizer_t* aPtr) { global::Threading.Synchronizer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.ReleaseRefCount((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class SyncTransferHandle
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::bc.SyncTransfer_t*)mcFinalizedPtr); }
		/// <summary>
		/// op_MemberSelection and op_PointerDereference lend the same SyncTransfer_t, and the
		/// handle keeps ownership.
		/// </summary>
		public global::bc.SyncTransfer_t* op_MemberSelection() { return mPtr; }
		public void Reset(global::bc.SyncTransfer_t* aPtr) { global::bc.SyncTransfer_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
		public static global::bc.SyncTransfer_t* op_PointerDereference(SyncTransferHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class TimeHandle
	{
		/// <summary>
		/// Returns the Time_t pointer without moving ownership; it is the same pointer
		/// op_PointerDereference gives.
		/// </summary>
		public global::App.Core.Time_t* Get() { return mPtr; }
		private void ReleasePointer() { Reset(null); }
		private void ReleasePointerOnFinalize() { Reset((global::App.Core.Time_t*)mcFinalizedPtr); }
		public void Reset(global::App.Core.Time_t* aPtr) { global::App.Core.Time_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class TimeSpanHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::App.Core.TimeSpan_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the TimeSpan_t. Setting the same TimeSpan_t again keeps it, because vOld equals
		/// aPtr.
		/// </summary>
		public void Reset(global::App.Core.TimeSpan_t* aPtr) { global::App.Core.TimeSpan_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class TooltipHandle
	{
		private void DestroyPointer() { Reset(null); }
		/// <summary>
		/// The finalizer path passes null rather than the mark, and Reset has no mark guard, so the
		/// finalizer deletes the TooltipIntf_t through Module1.delete.
		/// </summary>
		private void FinalizePointer() { Reset(null); }
		private void Init() { }
		/// <summary>
		/// Deletes the TooltipIntf_t when a different pointer, null included, replaces it. Only the
		/// same pointer or an empty handle skips delete.
		/// </summary>
		public void Reset(global::map.TooltipIntf_t* aPtr) { global::map.TooltipIntf_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.delete(vOld); }
		/// <summary>
		/// Lends the TooltipIntf_t. A null aHandle throws NullReferenceException.
		/// </summary>
		public static global::map.TooltipIntf_t* op_PointerDereference(TooltipHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class TrackListHandle
	{
		/// <summary>
		/// Returns the TrackList pointer without moving ownership. ReleaseManagedResources deletes
		/// it.
		/// </summary>
		public global::Standard.TrackList* Get() { return mPtr; }
		private void ReleaseManagedResources() { Reset(null); }
		private void ReleaseNativeResources() { Reset((global::Standard.TrackList*)mcFinalizedPtr); }
		public void Reset(global::Standard.TrackList* aPtr) { global::Standard.TrackList* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class UniqueDeviceIdHandle
	{
		/// <summary>
		/// Stores the mark and frees the UniqueDeviceId_t through Module1.DestroyDeviceId.
		/// </summary>
		private void FinalizePointer() { Reset((global::win.UniqueDeviceId_t*)mcFinalizedPtr); }
		private void ReleasePointer() { Reset(null); }
		/// <summary>
		/// Frees through Module1.DestroyDeviceId with 1u instead of delete, under the usual three
		/// guards.
		/// </summary>
		public void Reset(global::win.UniqueDeviceId_t* aPtr) { global::win.UniqueDeviceId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DestroyDeviceId(vOld, 1u); }
		public static global::win.UniqueDeviceId_t* op_PointerDereference(UniqueDeviceIdHandle aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class UnlockWindowHandle
	{
		private void ReleaseOnDispose() { Reset(null); }
		private void ReleaseOnFinalize() { Reset((global::bc.UnlockWindowHandler_t*)mcFinalizedPtr); }
		/// <summary>
		/// Deletes the UnlockWindowHandler_t when it is released or replaced by a different
		/// pointer.
		/// </summary>
		public void Reset(global::bc.UnlockWindowHandler_t* aPtr) { global::bc.UnlockWindowHandler_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class UsbGpsHandle
	{
		private void __Dispose() { Reset(null); }
		/// <summary>
		/// Both paths pass null, because this counted handle uses no mark.
		/// </summary>
		private void __DisposeFinal() { Reset(null); }
		/// <summary>
		/// Gives back one reference on the UsbGps_t through Module1.Release, with the counter read
		/// at the object's own address.
		/// </summary>
		public void Reset(global::gdx.UsbGps_t* aPtr) { global::gdx.UsbGps_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null) Module1.Release((App.Core.ThreadSafeRefCounter_t*)vOld); }
	}
	unsafe partial class UserDataBuffer
	{
		private void DestroyPointer() { Reset(null); }
		private void FinalizePointer() { Reset((global::Standard.NativeBufferRange*)mcFinalizedPtr); }
		public global::Standard.NativeBufferRange* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Frees through Module1.DeleteAqvAndFree with 1u instead of delete; the usual three guards
		/// apply.
		/// </summary>
		public void Reset(global::Standard.NativeBufferRange* aPtr) { global::Standard.NativeBufferRange* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.DeleteAqvAndFree(vOld, 1u); }
		/// <summary>
		/// op_PointerDereference and op_MemberSelection lend the same NativeBufferRange pointer,
		/// and ownership stays with this handle.
		/// </summary>
		public static global::Standard.NativeBufferRange* op_PointerDereference(UserDataBuffer aHandle) { return aHandle.mPtr; }
	}
	unsafe partial class WaypointHandle
	{
		private void DestructorCore() { Reset(null); }
		/// <summary>
		/// Stores the mark, then deletes the WaypointId_t, after which op_PointerDereference
		/// returns the mark.
		/// </summary>
		private void FinalizerCore() { Reset((global::gdb.WaypointId_t*)mcFinalizedPtr); }
		public void Reset(global::gdb.WaypointId_t* aPtr) { global::gdb.WaypointId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
	unsafe partial class WaypointIdHandle
	{
		private void Destroy() { Reset(null); }
		private void FinalizeNative() { Reset((global::gdb.WaypointId_t*)mcFinalizedPtr); }
		/// <summary>
		/// Get, op_MemberSelection and op_PointerDereference all lend the same WaypointId_t, and
		/// the handle keeps ownership.
		/// </summary>
		public global::gdb.WaypointId_t* Get() { return mPtr; }
		public global::gdb.WaypointId_t* op_MemberSelection() { return mPtr; }
		/// <summary>
		/// Deletes the WaypointId_t. Giving this handle a pointer that another handle also holds
		/// would make both of them delete it.
		/// </summary>
		public void Reset(global::gdb.WaypointId_t* aPtr) { global::gdb.WaypointId_t* vOld = mPtr; mPtr = aPtr; if (vOld != aPtr && vOld != null && vOld != mcFinalizedPtr) Module1.delete(vOld); }
	}
}
