/*
 * Static helpers that connect native memory layouts to managed objects. The largest group resolves
 * a managed database-events object through a handle stored at byte offset 8 of an observer, and
 * forwards each insert, update, erase, key-change, clear and transaction callback to the matching
 * On method. Other helpers initialise, allocate, erase and free native trees, lists, maps and
 * shared pointers by reading and writing 32-bit words at fixed byte offsets. A GCHandle slot ties
 * native memory to a BackgroundWorker: it must be initialised before a worker is assigned or
 * cancellation is queried. A few Windows Forms helpers load an image list, pick the control
 * nearest a point and draw a selection frame.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Two keys match when both are unset (first word zero), or when both are set and the strings
	/// at byte offset 28 of their resolved ids are equal. If only one is set, the result is false.
	/// Unset keys are never resolved, so GetWaypointId is only reached for set handles.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameWaypointKey(App.Core.WaypointHandle* aLhs, App.Core.WaypointHandle* aRhs)
	{
		bool lhsSet = *(int*)aLhs != 0;
		bool rhsSet = *(int*)aRhs != 0;
		if (lhsSet && rhsSet)
		{
			// The right-hand id is resolved first. The left-hand id is resolved inline in the
			// comparison below, and both comparisons read the string at offset 28.
			gdb.WaypointId_t* rhsKey = GetWaypointId((App.Core.WaypointHandleBase*)aRhs);
			return AreStringsEqual((Standard.NativeString*)((byte*)GetWaypointId((App.Core.WaypointHandleBase*)aLhs) + 28), (Standard.NativeString*)((byte*)rhsKey + 28));
		}
		return lhsSet == rhsSet;
	}

	/// <summary>
	/// The cancel function's storage is treated as a BackgroundWorkerHandle, so it is released
	/// through the same routine that frees worker handles.
	/// </summary>
	internal static unsafe void DestroyCancelFunction(NativeInterop.CancelFunction_t* aFunction)
	{
		FreeBackgroundWorkerHandle((BackgroundWorkerHandle*)aFunction);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value in the first word of the
	/// native handle. AssignBackgroundWorker later sets the target, so this must run first or that
	/// call will rebuild a GCHandle from an uninitialised word.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe BackgroundWorkerHandle* InitBackgroundWorkerHandle(BackgroundWorkerHandle* aHandle)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)aHandle = (int)handle;
		return aHandle;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the 32-bit value written by InitBackgroundWorkerHandle and
	/// replaces its target with the worker. The handle itself is not reallocated, so the same
	/// native slot can be reassigned any number of times.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe BackgroundWorkerHandle* AssignBackgroundWorker(BackgroundWorkerHandle* aHandle, BackgroundWorker aWorker)
	{
		IntPtr pointer = new IntPtr(*(int*)aHandle);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = aWorker;
		return aHandle;
	}

	internal static unsafe void DestroyItemArray(Standard.ItemArray* aArray)
	{
		FreeItemArray(aArray);
	}

	/// <summary>
	/// The head and size words are zeroed before the head node is created, so the size stays 0.
	/// Only the pointer returned by CreateKeyNodeTreeHead is written back into the first word. The
	/// comparer and allocator arguments are not read.
	/// </summary>
	internal static unsafe Standard.KeyNodeTree* InitKeyNodeTree(Standard.KeyNodeTree* aTree, Standard.KeyNodeCompare* aCompare, Standard.KeyNodeAllocator* aAllocator)
	{
		*(int*)aTree = 0;
		*(int*)((byte*)aTree + 4) = 0;
		*(int*)aTree = (int)CreateKeyNodeTreeHead((Standard.KeyNodeTreeBase*)aTree);
		return aTree;
	}

	/// <summary>
	/// Each node is 116 bytes, and 37025580 is the largest count whose byte size still fits in a
	/// uint (37025580 × 116 = 4294967280). A larger count raises out-of-memory instead of wrapping
	/// to a small allocation. A count of 0 returns null without raising.
	/// </summary>
	internal static unsafe Standard.KeyNode* AllocateKeyNodes(uint aCount, Standard.KeyNode* aUnused)
	{
		void* memory = null;
		if (aCount != 0u)
		{
			if (37025580u < aCount)
			{
				RaiseOutOfMemory();
				return null;
			}
			memory = @new(aCount * 116u);
			if (memory == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.KeyNode*)memory;
	}

	/// <summary>
	/// The word at offset 4 of the context holds a BackgroundWorkerHandle pointer, and the worker's
	/// CancellationPending flag is read through it. This is the same slot whose address
	/// GetWorkerContextData returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCancellationPending(Standard.WorkerContext* aContext)
	{
		return GetBackgroundWorker((BackgroundWorkerHandle*)*(int*)((byte*)aContext + 4)).CancellationPending;
	}

	/// <summary>
	/// Returns the address of offset 4, not its contents. Callers therefore see the slot that
	/// IsCancellationPending dereferences as the worker handle.
	/// </summary>
	internal static unsafe void* GetWorkerContextData(Standard.WorkerContext* aContext)
	{
		return (void*)((byte*)aContext + 4);
	}

	/// <summary>
	/// Clearing first makes the images take indices 0 to 8 in the order added: mainTrack is 0,
	/// track is 1, and route is 8. Code that selects images by index depends on this order, so new
	/// resources should be appended at the end.
	/// </summary>
	internal static void LoadAdventureImages(ImageList aImageList)
	{
		aImageList.Images.Clear();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(bc.AdventureUserDataList_t));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("mainTrack"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("track"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("video"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("annotation"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("waypoint"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("geocache"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("birdseye"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("overlay"));
		aImageList.Images.Add((Image)componentResourceManager.GetObject("route"));
		IDisposable disposable = componentResourceManager as IDisposable;
		if (disposable != null)
		{
			disposable.Dispose();
		}
	}

	/// <summary>
	/// This and the next three inserts pass a fixed false flag and NilTag to their core routine.
	/// They return the caller's result buffer, which the core routine fills, so the call can be
	/// used as an expression.
	/// </summary>
	internal static unsafe Standard.KmlOverlayKeyInsertResult* InsertKmlOverlayKey(Standard.KmlOverlayKeySet* aSet, Standard.KmlOverlayKeyInsertResult* aResult, gdb.KmlOverlayDataId_t* aValue)
	{
		InsertKmlOverlayKeyCore(aSet, aResult, false, aValue, NilTag);
		return aResult;
	}

	internal static unsafe Standard.RouteKeyInsertResult* InsertRouteKey(Standard.ContainerPair* aSet, Standard.RouteKeyInsertResult* aResult, gdb.RouteId_t* aValue)
	{
		InsertRouteKeyCore(aSet, aResult, false, aValue, NilTag);
		return aResult;
	}

	internal static unsafe Standard.WaypointKeyInsertResult* InsertWaypointKey(Standard.WaypointKeySet* aSet, Standard.WaypointKeyInsertResult* aResult, gdb.WaypointId_t* aValue)
	{
		InsertWaypointKeyCore(aSet, aResult, false, aValue, NilTag);
		return aResult;
	}

	internal static unsafe Standard.TrackKeyInsertResult* InsertTrackKey(Standard.TrackKeySet* aSet, Standard.TrackKeyInsertResult* aResult, gdb.TrackId_t* aValue)
	{
		InsertTrackKeyCore(aSet, aResult, false, aValue, NilTag);
		return aResult;
	}

	/// <summary>
	/// Every Forward method below resolves the events object this same way, through the handle at
	/// byte offset 8 of the observer. A change to that offset must be made in all of them.
	/// </summary>
	internal static unsafe bc.DatabaseEvents_t GetObserverEvents(bc.AdventureUserDataListObserver_t* aObserver)
	{
		return GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8));
	}

	/// <summary>
	/// Passes both the old and new key pointers unchanged. The events object receives the native
	/// pointers, not copies.
	/// </summary>
	internal static unsafe void ForwardRouteChangeKey(bc.AdventureUserDataListObserver_t* aObserver, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnRouteChangeKey(aOldKey, aNewKey);
	}

	internal static unsafe void ForwardRoutesCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnRoutesCleared();
	}

	internal static unsafe void ForwardRouteErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.RouteId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnRouteErase(aKey);
	}

	internal static unsafe void ForwardRouteInsert(bc.AdventureUserDataListObserver_t* aObserver, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnRouteInsert(aKey, aValue);
	}

	internal static unsafe void ForwardRouteUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnRouteUpdate(aKey, aValue);
	}

	/// <summary>
	/// Forwards the start of a transaction. ForwardTransactionComplete, near the end of this group,
	/// forwards the table changes once the transaction completes.
	/// </summary>
	internal static unsafe void ForwardStartTransaction(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnStartTransaction();
	}

	internal static unsafe void ForwardTrackChangeKey(bc.AdventureUserDataListObserver_t* aObserver, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTrackChangeKey(aOldKey, aNewKey);
	}

	internal static unsafe void ForwardTracksCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTracksCleared();
	}

	internal static unsafe void ForwardTrackErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.TrackId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTrackErase(aKey);
	}

	internal static unsafe void ForwardTrackInsert(bc.AdventureUserDataListObserver_t* aObserver, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTrackInsert(aKey, aValue);
	}

	internal static unsafe void ForwardTrackUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTrackUpdate(aKey, aValue);
	}

	internal static unsafe void ForwardWaypointChangeKey(bc.AdventureUserDataListObserver_t* aObserver, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnWaypointChangeKey(aOldKey, aNewKey);
	}

	internal static unsafe void ForwardWaypointsCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnWaypointsCleared();
	}

	internal static unsafe void ForwardWaypointErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.WaypointId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnWaypointErase(aKey);
	}

	internal static unsafe void ForwardWaypointInsert(bc.AdventureUserDataListObserver_t* aObserver, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnWaypointInsert(aKey, aValue);
	}

	internal static unsafe void ForwardWaypointUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnWaypointUpdate(aKey, aValue);
	}

	internal static unsafe void ForwardKmlOverlayDataChangeKey(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlOverlayDataChangeKey(aOldKey, aNewKey);
	}

	internal static unsafe void ForwardKmlOverlayDatasCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlOverlayDatasCleared();
	}

	internal static unsafe void ForwardKmlOverlayDataErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlOverlayDataId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlOverlayDataErase(aKey);
	}

	/// <summary>
	/// Unlike the other insert forwards, this one also passes an overlay list pointer through to
	/// the handler.
	/// </summary>
	internal static unsafe void ForwardKmlOverlayDataInsert(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue, Standard.KmlOverlayDataList* aGovls)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlOverlayDataInsert(aKey, aValue, aGovls);
	}

	internal static unsafe void ForwardKmlOverlayDataUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlOverlayDataUpdate(aKey, aValue);
	}

	internal static unsafe void ForwardJnxOverlayDataChangeKey(bc.AdventureUserDataListObserver_t* aObserver, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnJnxOverlayDataChangeKey(aOldKey, aNewKey);
	}

	internal static unsafe void ForwardJnxOverlayDatasCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnJnxOverlayDatasCleared();
	}

	internal static unsafe void ForwardJnxOverlayDataErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.JnxOverlayDataId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnJnxOverlayDataErase(aKey);
	}

	internal static unsafe void ForwardJnxOverlayDataInsert(bc.AdventureUserDataListObserver_t* aObserver, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnJnxOverlayDataInsert(aKey, aValue);
	}

	internal static unsafe void ForwardJnxOverlayDataUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnJnxOverlayDataUpdate(aKey, aValue);
	}

	internal static unsafe void ForwardKmlGroundOverlaysCleared(bc.AdventureUserDataListObserver_t* aObserver)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlGroundOverlaysCleared();
	}

	internal static unsafe void ForwardKmlGroundOverlayErase(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlGroundOverlayId_t* aKey)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlGroundOverlayErase(aKey);
	}

	internal static unsafe void ForwardKmlGroundOverlayUpdate(bc.AdventureUserDataListObserver_t* aObserver, gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnKmlGroundOverlayUpdate(aKey, aValue);
	}

	/// <summary>
	/// Forwards six collections in one call, one per record kind, so the handler receives a whole
	/// batch erase at once instead of one erase callback per item.
	/// </summary>
	internal static unsafe void ForwardBulkErase(bc.AdventureUserDataListObserver_t* aObserver, Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnBulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
	}

	/// <summary>
	/// Hands the table-change summary to the events object at offset 8, like the other forwards.
	/// </summary>
	internal static unsafe void ForwardTransactionComplete(bc.AdventureUserDataListObserver_t* aObserver, Standard.TableChanges* aTableChanges)
	{
		GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)aObserver + 8)).OnTransactionComplete(aTableChanges);
	}

	internal static bc.BirdsEyeImageryDialogViewer_t GetBirdsEyeImageryDialogViewer()
	{
		return NativeInterop.Singleton_t<bc.BirdsEyeImageryDialogViewer_t>.Instance;
	}

	/// <summary>
	/// Deletes the pointer held in the first word, then zeroes it so the slot no longer refers to
	/// freed memory.
	/// </summary>
	internal static unsafe void ReleaseNativeHandle4(App.Core.NativeHandle4* aHandle)
	{
		delete(*(int*)aHandle);
		*(int*)aHandle = 0;
	}

	/// <summary>
	/// Reports empty only when both 32-bit words at offsets 164 and 220 are zero. A non-zero value
	/// in either word makes the data non-empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsJnxOverlayDataEmpty(gdb.JnxOverlayData_t* aData)
	{
		return *(int*)((byte*)aData + 164) == 0 && *(int*)((byte*)aData + 220) == 0;
	}

	/// <summary>
	/// Only the node pointer is stored; the list argument is not used. The same holds for
	/// InitNodeListCursor and InitSequenceConstIterator.
	/// </summary>
	internal static unsafe Standard.ItemListIterator* InitItemListIterator(Standard.ItemListIterator* aIterator, Standard.ItemListNode* aNode, Standard.ItemListValues* aList)
	{
		*(int*)aIterator = (int)aNode;
		return aIterator;
	}

	/// <summary>
	/// The same zero-then-create pattern as InitKeyNodeTree: the size word stays 0 and the first
	/// word receives the new head node.
	/// </summary>
	internal static unsafe Standard.NodeList* InitNodeList(Standard.NodeList* aList)
	{
		*(int*)aList = 0;
		*(int*)((byte*)aList + 4) = 0;
		*(int*)aList = (int)CreateNodeListHead((Standard.NodeListBase*)aList, 0, 0);
		return aList;
	}

	/// <summary>
	/// This and the other Free* helpers delete the pointer in the first word but leave it in place.
	/// The owning structure must not be used afterwards.
	/// </summary>
	internal static unsafe void FreeRawBlock(Standard.RawBlock* aBlock)
	{
		delete(*(int*)aBlock);
	}

	internal static unsafe void FreeRawArray(Standard.RawArray* aArray)
	{
		delete(*(int*)aArray);
	}

	internal static unsafe void FreeRawStorage(Standard.RawStorage* aStorage)
	{
		delete(*(int*)aStorage);
	}

	internal static unsafe void FreeRawBuffer(Standard.RawBuffer* aBuffer)
	{
		delete(*(int*)aBuffer);
	}

	internal static unsafe Standard.NodeListBase* InitNodeListBase(Standard.NodeListBase* aList, Standard.NodeListAllocator* aAllocator)
	{
		*(int*)aList = 0;
		*(int*)((byte*)aList + 4) = 0;
		*(int*)aList = (int)CreateNodeListHead(aList, 0, 0);
		return aList;
	}

	/// <summary>
	/// The list argument is not read; only the node is deleted.
	/// </summary>
	internal static unsafe void FreeNodeListNode(Standard.NodeListBase* aList, Standard.NodeListNode* aNode)
	{
		delete((void*)aNode);
	}

	internal static unsafe Standard.NodeListCursor* InitNodeListCursor(Standard.NodeListCursor* aCursor, Standard.NodeListNode* aNode, Standard.NodeListValues* aList)
	{
		*(int*)aCursor = (int)aNode;
		return aCursor;
	}

	/// <summary>
	/// Walks the tree, recursing into the child at offset 8 and looping down the child at offset 0,
	/// so recursion depth grows with only one side. A non-zero byte at offset 13 marks the sentinel
	/// node that ends each path. Each visited node has the provider inside its value (offset 16,
	/// then 8) destroyed before the node memory is deleted.
	/// </summary>
	internal static unsafe void EraseProviderTree(Standard.ProviderTree* aTree, Standard.ProviderTreeNode* aRootNode)
	{
		Standard.ProviderTreeNode* node = aRootNode;
		while (*(sbyte*)((byte*)node + 13) == 0)
		{
			EraseProviderTree(aTree, (Standard.ProviderTreeNode*)*(int*)((byte*)node + 8));
			// The next node is read before the current one is deleted, because its link lives
			// inside the memory freed below.
			node = (Standard.ProviderTreeNode*)*(int*)node;
			Standard.ProviderTreeEntry* entry = (Standard.ProviderTreeEntry*)((byte*)aRootNode + 16);
			DestroyProvider((gcs.Provider_t*)((byte*)entry + 8));
			delete((void*)aRootNode);
			aRootNode = node;
		}
	}

	/// <summary>
	/// Nodes are 200 bytes, and 21474836 × 200 = 4294967200 is the largest product that fits in a
	/// uint. Zero returns null without raising.
	/// </summary>
	internal static unsafe Standard.ProviderTreeNode* AllocateProviderTreeNodes(uint aCount, Standard.ProviderTreeNode* aUnused)
	{
		void* memory = null;
		if (aCount != 0u)
		{
			if (21474836u < aCount)
			{
				RaiseOutOfMemory();
				return null;
			}
			memory = @new(aCount * 200u);
			if (memory == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.ProviderTreeNode*)memory;
	}

	/// <summary>
	/// Swapping a list with itself does nothing. Otherwise the container proxies are swapped first,
	/// then the head pointer at offset 0 and the size at offset 4, so both lists keep a matching
	/// head and size.
	/// </summary>
	internal static unsafe void SwapNodeLists(Standard.NodeList* aList, Standard.NodeList* aRight)
	{
		if (aList != aRight)
		{
			SwapContainerProxies((Standard._Container_base0*)aList, (Standard._Container_base0*)aRight);
			Standard.NodeListNode* head = (Standard.NodeListNode*)*(int*)aList;
			*(int*)aList = *(int*)aRight;
			*(int*)aRight = (int)head;
			uint size = (uint)*(int*)((byte*)aList + 4);
			*(int*)((byte*)aList + 4) = *(int*)((byte*)aRight + 4);
			*(int*)((byte*)aRight + 4) = (int)size;
		}
	}

	internal static unsafe void SpliceNodeList(Standard.NodeList* aList, Standard.NodeListIterator aWhere, Standard.NodeList* aRight, Standard.NodeListIterator aFirst, Standard.NodeListIterator aLast, uint aCount)
	{
		SpliceNodeListCore(aList, aWhere, aRight, aFirst, aLast, aCount);
	}

	/// <summary>
	/// Multiplies the raw value by 2^-32; a raw value of 2147483648 gives 0.5. The scaled field is
	/// computed once, so it does not follow later changes to the raw value unless this runs again.
	/// </summary>
	internal static void InitFirstScaledValue()
	{
		FirstScaledValue = FirstRawValue * 2.3283064365386963e-10;
	}

	/// <summary>
	/// Releases only the storage contents. DeleteSetStorageOwner additionally deletes the storage
	/// object.
	/// </summary>
	internal static unsafe void DestroySetStorage(Standard.SetStorage* aStorage)
	{
		ReleaseSetStorage(aStorage);
	}

	/// <summary>
	/// Uses the same 2^-32 scaling as InitFirstScaledValue, applied to the second raw value.
	/// </summary>
	internal static void InitSecondScaledValue()
	{
		SecondScaledValue = SecondRawValue * 2.3283064365386963e-10;
	}

	/// <summary>
	/// A child directly under the point wins. Otherwise only vertical distance to each child's top
	/// or bottom edge counts, and horizontal position is ignored. For a point at Y=50, a child
	/// spanning 60–80 scores 10 and one spanning 20–45 scores 5, so the second is chosen. Ties keep
	/// the earliest child, because the comparison is strict. With no children the result is null.
	/// </summary>
	internal static Control FindNearestControl(Point aPoint, TableLayoutPanel aTable)
	{
		Control control = aTable.GetChildAtPoint(aPoint);
		if (control != null)
		{
			return control;
		}
		int smallestDistance = int.MaxValue;
		foreach (Control child in aTable.Controls)
		{
			int distance;
			if (aPoint.Y < child.Top)
			{
				distance = child.Top - aPoint.Y;
			}
			else if (aPoint.Y > child.Bottom)
			{
				distance = aPoint.Y - child.Bottom;
			}
			else
			{
				// A point inside a child's vertical span scores 0. No later child can beat that,
				// so the first such child is kept.
				distance = 0;
			}
			if (distance < smallestDistance)
			{
				smallestDistance = distance;
				control = child;
			}
		}
		return control;
	}

	/// <summary>
	/// Fills a black bar placed 4 pixels above the bottom edge, Width−1 wide and Height−4 tall. It
	/// then draws two adjacent vertical lines on each side, making two-pixel borders. For a
	/// rectangle at (0,0) of size 20×10, the bar starts at (0,6) with size 19×6, the left lines are
	/// at x=0 and x=1, and the right lines are at x=19 and x=18.
	/// </summary>
	internal static void DrawSelectionFrame(Rectangle aRectangle, Graphics aGraphics)
	{
		Size barSize = new Size(aRectangle.Width - 1, aRectangle.Height - 4);
		Point barLocation = new Point(aRectangle.Left, aRectangle.Bottom - 4);
		Rectangle bar = new Rectangle(barLocation, barSize);
		aGraphics.FillRectangle(Brushes.Black, bar);
		Point outerLeftBottom = new Point(aRectangle.Left, aRectangle.Bottom - 1);
		Point outerLeftTop = new Point(aRectangle.Left, aRectangle.Top);
		aGraphics.DrawLine(Pens.Black, outerLeftTop, outerLeftBottom);
		Point innerLeftBottom = new Point(aRectangle.Left + 1, aRectangle.Bottom - 2);
		Point innerLeftTop = new Point(aRectangle.Left + 1, aRectangle.Top + 1);
		aGraphics.DrawLine(Pens.Black, innerLeftTop, innerLeftBottom);
		Point outerRightBottom = new Point(aRectangle.Right - 1, aRectangle.Bottom - 1);
		Point outerRightTop = new Point(aRectangle.Right - 1, aRectangle.Top);
		aGraphics.DrawLine(Pens.Black, outerRightTop, outerRightBottom);
		Point innerRightBottom = new Point(aRectangle.Right - 2, aRectangle.Bottom - 2);
		Point innerRightTop = new Point(aRectangle.Right - 2, aRectangle.Top + 1);
		aGraphics.DrawLine(Pens.Black, innerRightTop, innerRightBottom);
	}

	internal static unsafe void FreeFlightTreeHead(Standard.FlightTree* aTree)
	{
		delete(*(int*)aTree);
	}

	internal static unsafe Standard.FlightTree* InitFlightTree(Standard.FlightTree* aTree, Standard.FlightTreeCompare* aCompare, Standard.FlightTreeAllocator* aAllocator)
	{
		*(int*)aTree = 0;
		*(int*)((byte*)aTree + 4) = 0;
		*(int*)aTree = (int)CreateFlightTreeHead((Standard.FlightTreeHead*)aTree);
		return aTree;
	}

	/// <summary>
	/// Same erase walk as EraseProviderTree. Here each node's string at offset 16 is released
	/// before the node is deleted.
	/// </summary>
	internal static unsafe void EraseFlightTree(Standard.FlightTreeValues* aTree, Standard.FlightTreeNode* aRootNode)
	{
		Standard.FlightTreeNode* node = aRootNode;
		while (*(sbyte*)((byte*)node + 13) == 0)
		{
			EraseFlightTree(aTree, (Standard.FlightTreeNode*)*(int*)((byte*)node + 8));
			node = (Standard.FlightTreeNode*)*(int*)node;
			gcs.FlightNode_t* flightNode = (gcs.FlightNode_t*)((byte*)aRootNode + 16);
			ReleaseNativeString((Standard.NativeString*)flightNode, true, 0u);
			delete((void*)aRootNode);
			aRootNode = node;
		}
	}

	/// <summary>
	/// Nodes are 64 bytes, and 67108863 × 64 = 4294967232 is the largest product that fits in a
	/// uint. Zero returns null without raising.
	/// </summary>
	internal static unsafe Standard.FlightTreeNode* AllocateFlightTreeNodes(uint aCount, Standard.FlightTreeNode* aUnused)
	{
		void* memory = null;
		if (aCount != 0u)
		{
			if (67108863u < aCount)
			{
				RaiseOutOfMemory();
				return null;
			}
			memory = @new(aCount * 64u);
			if (memory == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.FlightTreeNode*)memory;
	}

	/// <summary>
	/// The iterator receives the first word of the sequence, which is its first node. Equality of
	/// two iterators compares only these node pointers.
	/// </summary>
	internal static unsafe Standard.SequenceIterator* GetSequenceBegin(Standard.LinkedSequence* aSequence, Standard.SequenceIterator* aIterator)
	{
		*(int*)aIterator = *(int*)aSequence;
		return aIterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreSequenceIteratorsEqual(Standard.SequenceIterator* aLeft, Standard.SequenceIterator* aRight)
	{
		return *(int*)aLeft == *(int*)aRight;
	}

	internal static unsafe Standard.SequenceConstIterator* InitSequenceConstIterator(Standard.SequenceConstIterator* aIterator, Standard.SequenceNode* aNode, Standard.SequenceValues* aList)
	{
		*(int*)aIterator = (int)aNode;
		return aIterator;
	}

	internal static bc.TripPlannerManager_t GetTripPlannerManager()
	{
		return bc.TripPlannerManager_t.Instance;
	}

	/// <summary>
	/// Appends a copy of a 376-byte element, where offset 0 holds the first element, offset 4 the
	/// end of the used range and offset 8 the end of capacity. If the value lives inside the list,
	/// its index is taken before ReserveWaypoints may move the storage, and its address is rebuilt
	/// afterwards. For example, begin 1000 and value 1752 give index 2; after a move to 5000 the
	/// source becomes 5752.
	/// </summary>
	internal static unsafe void AppendRouteWaypoint(Standard.WaypointList* aList, gdb.RouteWaypoint_t* aValue)
	{
		uint last = (uint)*(int*)((byte*)aList + 4);
		gdb.RouteWaypoint_t* source = aValue;
		if ((uint)aValue < last && (uint)*(int*)aList <= (uint)aValue)
		{
			int index = ((int)aValue - *(int*)aList) / 376;
			if ((int)last == *(int*)((byte*)aList + 8))
			{
				ReserveWaypoints(aList, 1u);
			}
			source = (gdb.RouteWaypoint_t*)(index * 376 + *(int*)aList);
		}
		else if ((int)last == *(int*)((byte*)aList + 8))
		{
			ReserveWaypoints(aList, 1u);
		}
		// The new element is constructed at the old end. The end is advanced by 376 only after
		// construction succeeds, because the finally block rethrows on failure before the size
		// changes.
		gdb.RouteWaypoint_t* slot = (gdb.RouteWaypoint_t*)*(int*)((byte*)aList + 4);
		bool constructed = false;
		try
		{
			if (slot != null)
			{
				CopyRouteWaypoint(slot, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)slot, (void*)slot);
			}
		}
		*(int*)((byte*)aList + 4) = *(int*)((byte*)aList + 4) + 376;
	}

	/// <summary>
	/// A null owner pointer is skipped. Otherwise the contents are released before the storage
	/// object itself is deleted, so nothing inside it outlives the object.
	/// </summary>
	internal static unsafe void DeleteSetStorageOwner(Standard.SetStorageOwner* aOwner)
	{
		uint storage = (uint)*(int*)aOwner;
		if (storage != 0u)
		{
			Standard.SetStorage* setStorage = (Standard.SetStorage*)storage;
			ReleaseSetStorage(setStorage);
			delete((void*)setStorage);
		}
	}

	internal static unsafe void FreeNameMapHead(Standard.NameMapValues* aMap)
	{
		delete(*(int*)aMap);
	}

	internal static unsafe void FreeLabelMapHead(Standard.LabelMapValues* aMap)
	{
		delete(*(int*)aMap);
	}

	/// <summary>
	/// Follows the same zero-then-create pattern as the tree and list initialisers. InitLabelMap
	/// below is identical apart from its head routine.
	/// </summary>
	internal static unsafe Standard.NameMap* InitNameMap(Standard.NameMap* aMap, Standard.NameMapCompare* aCompare, Standard.NameMapAllocator* aAllocator)
	{
		*(int*)aMap = 0;
		*(int*)((byte*)aMap + 4) = 0;
		*(int*)aMap = (int)CreateNameMapHead((Standard.NameMapBase*)aMap);
		return aMap;
	}

	internal static unsafe Standard.LabelMap* InitLabelMap(Standard.LabelMap* aMap, Standard.LabelMapCompare* aCompare, Standard.LabelMapAllocator* aAllocator)
	{
		*(int*)aMap = 0;
		*(int*)((byte*)aMap + 4) = 0;
		*(int*)aMap = (int)CreateLabelMapHead((Standard.LabelMapBase*)aMap);
		return aMap;
	}

	/// <summary>
	/// Same erase walk as the other trees. Here the string at byte 4 of each entry (node offset 20)
	/// is released before the node is deleted. EraseLabelMap below does the same for label maps.
	/// </summary>
	internal static unsafe void EraseNameMap(Standard.NameMap* aMap, Standard.NameMapNode* aRootNode)
	{
		Standard.NameMapNode* node = aRootNode;
		while (*(sbyte*)((byte*)node + 13) == 0)
		{
			EraseNameMap(aMap, (Standard.NameMapNode*)*(int*)((byte*)node + 8));
			node = (Standard.NameMapNode*)*(int*)node;
			Standard.NameMapEntry* entry = (Standard.NameMapEntry*)((byte*)aRootNode + 16);
			ReleaseNativeString((Standard.NativeString*)((byte*)entry + 4), true, 0u);
			delete((void*)aRootNode);
			aRootNode = node;
		}
	}

	internal static unsafe void EraseLabelMap(Standard.LabelMap* aMap, Standard.LabelMapNode* aRootNode)
	{
		Standard.LabelMapNode* node = aRootNode;
		while (*(sbyte*)((byte*)node + 13) == 0)
		{
			EraseLabelMap(aMap, (Standard.LabelMapNode*)*(int*)((byte*)node + 8));
			node = (Standard.LabelMapNode*)*(int*)node;
			Standard.LabelMapEntry* entry = (Standard.LabelMapEntry*)((byte*)aRootNode + 16);
			ReleaseNativeString((Standard.NativeString*)((byte*)entry + 4), true, 0u);
			delete((void*)aRootNode);
			aRootNode = node;
		}
	}

	/// <summary>
	/// Nodes are 44 bytes, and 97612893 × 44 = 4294967292 is the largest product that fits in a
	/// uint. AllocateLabelMapNodes uses the same limit.
	/// </summary>
	internal static unsafe Standard.NameMapNode* AllocateNameMapNodes(uint aCount, Standard.NameMapNode* aUnused)
	{
		void* memory = null;
		if (aCount != 0u)
		{
			if (97612893u < aCount)
			{
				RaiseOutOfMemory();
				return null;
			}
			memory = @new(aCount * 44u);
			if (memory == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.NameMapNode*)memory;
	}

	internal static unsafe Standard.LabelMapNode* AllocateLabelMapNodes(uint aCount, Standard.LabelMapNode* aUnused)
	{
		void* memory = null;
		if (aCount != 0u)
		{
			if (97612893u < aCount)
			{
				RaiseOutOfMemory();
				return null;
			}
			memory = @new(aCount * 44u);
			if (memory == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.LabelMapNode*)memory;
	}

	/// <summary>
	/// An unset handle (first word zero) never matches, even if the id it is compared with is
	/// empty. Otherwise the strings at offset 28 of the two ids are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameRouteKey(App.Core.RouteHandle* aHandle, gdb.RouteId_t* aRhs)
	{
		if (*(int*)aHandle != 0)
		{
			return AreStringsEqual((Standard.NativeString*)((byte*)GetRouteId((App.Core.RouteHandleBase*)aHandle) + 28), (Standard.NativeString*)((byte*)aRhs + 28));
		}
		return false;
	}

	/// <summary>
	/// Third instance of the 2^-32 scaling.
	/// </summary>
	internal static void InitThirdScaledValue()
	{
		ThirdScaledValue = ThirdRawValue * 2.3283064365386963e-10;
	}

	/// <summary>
	/// Chains three calls: it reads the master product selection, converts it to the native product
	/// type, and asks whether that product is supported.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMasterProductSupported()
	{
		return IsProductSupported(ToNativeProduct(GetProductManager().MasterProductSelection()));
	}

	/// <summary>
	/// The control block is at offset 4, and only a non-zero one is released. The fields are not
	/// cleared, unlike ResetSharedEntryPtr. The same holds for the other ReleaseShared*Ptr helpers.
	/// </summary>
	internal static unsafe void ReleaseSharedItemPtr(Standard.SharedItemPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe void ReleaseSharedRecordPtr(Standard.SharedRecordPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe void FreeEntryListHead(Standard.EntryList* aList)
	{
		delete(*(int*)aList);
	}

	internal static unsafe void ReleaseSharedEntryPtr(Standard.SharedEntryPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe Standard.EntryIterator* GetEntryRangeBegin(Standard.EntryRange* aRange, Standard.EntryIterator* aIterator)
	{
		*(int*)aIterator = *(int*)aRange;
		return aIterator;
	}

	internal static unsafe Standard.EntryList* InitEntryList(Standard.EntryList* aList, Standard.EntryListAllocator* aAllocator)
	{
		*(int*)aList = 0;
		*(int*)((byte*)aList + 4) = 0;
		*(int*)aList = (int)CreateEntryListHead((Standard.EntryListBase*)aList, 0, 0);
		return aList;
	}

	internal static unsafe void FreeEntryListNode(Standard.EntryListBase* aList, Standard.EntryListNode* aNode)
	{
		delete((void*)aNode);
	}

	/// <summary>
	/// Moves both words, object and control block, and zeroes the source. Ownership transfers
	/// without releasing or adding a reference, so the count is unchanged.
	/// </summary>
	internal static unsafe Standard.SharedEntryPtr* MoveSharedEntryPtr(Standard.SharedEntryPtr* aPointer, Standard.SharedEntrySource* aRight)
	{
		*(int*)aPointer = *(int*)aRight;
		*(int*)((byte*)aPointer + 4) = *(int*)((byte*)aRight + 4);
		*(int*)aRight = 0;
		*(int*)((byte*)aRight + 4) = 0;
		return aPointer;
	}

	/// <summary>
	/// Releases the reference first, then clears both words so the pointer reads as empty. Calling
	/// it again does nothing.
	/// </summary>
	internal static unsafe void ResetSharedEntryPtr(Standard.SharedEntryPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
		*(int*)((byte*)aPointer + 4) = 0;
		*(int*)aPointer = 0;
	}

	internal static unsafe void ResetSharedEntrySource(Standard.SharedEntrySource* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
		*(int*)((byte*)aPointer + 4) = 0;
		*(int*)aPointer = 0;
	}

	/// <summary>
	/// Reads a C struct tm as consecutive ints: seconds, minutes, hour, day of month, month counted
	/// from 0, and years since 1900. Hence the +1 and +1900. Milliseconds are always 0.
	/// Out-of-range fields make the DateTime constructor throw ArgumentOutOfRangeException.
	/// </summary>
	internal static unsafe DateTime ToUtcDateTime(tm* aUTCTime)
	{
		int* fields = (int*)aUTCTime;
		DateTime utcTime = new DateTime(fields[5] + 1900, fields[4] + 1, fields[3], fields[2], fields[1], fields[0], 0, DateTimeKind.Utc);
		return utcTime;
	}

	/// <summary>
	/// Deletes and then zeroes the pointer, like ReleaseNativeHandle4. ReleaseOwnedArray below does
	/// the same.
	/// </summary>
	internal static unsafe void ReleaseOwnedObject(App.Core.OwnedObjectPtr* aPointer)
	{
		delete(*(int*)aPointer);
		*(int*)aPointer = 0;
	}

	internal static unsafe void ReleaseOwnedArray(App.Core.OwnedArrayPtr* aPointer)
	{
		delete(*(int*)aPointer);
		*(int*)aPointer = 0;
	}

	/// <summary>
	/// True only when the int at offset 20 equals exactly 1; any other value gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsActiveDataInStateOne(bc.ActiveDataImplBase_t* aData)
	{
		return *(int*)((byte*)aData + 20) == 1;
	}

	/// <summary>
	/// The proxy is created lazily on the first call for the given target and stored in the handle
	/// at offset 4. Later calls return the stored proxy, even if a different pNativeTarget is
	/// passed.
	/// </summary>
	internal static unsafe bc.ActiveDataImplBase_t.delegate_proxy_type GetDelegateProxy(msclr.delegate_map.@internal.DelegateProxyHolder* aMap, bc.ActiveDataImplBase_t* pNativeTarget)
	{
		msclr.delegate_map.@internal.DelegateProxyHolder* holder = (msclr.delegate_map.@internal.DelegateProxyHolder*)((byte*)aMap + 4);
		if (GetHandleTarget((DelegateProxyHandle*)holder) == null)
		{
			SetHandleTarget((DelegateProxyHandle*)holder, new bc.ActiveDataImplBase_t.delegate_proxy_type(pNativeTarget));
		}
		return GetHandleTarget((DelegateProxyHandle*)holder);
	}

	internal static unsafe void ReleaseSharedDataPtr(Standard.SharedDataPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe void ReleaseSharedInfoPtr(Standard.SharedInfoPtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe void ReleaseSharedStatePtr(Standard.SharedStatePtr* aPointer)
	{
		uint controlBlock = (uint)*(int*)((byte*)aPointer + 4);
		if (controlBlock != 0u)
		{
			ReleaseSharedControlBlock(controlBlock);
		}
	}

	internal static unsafe void FreeRawPool(Standard.RawPool* aPool)
	{
		delete(*(int*)aPool);
	}

	internal static unsafe void FreeRawChunk(Standard.RawChunk* aChunk)
	{
		delete(*(int*)aChunk);
	}

	internal static unsafe void FreeRawSlab(Standard.RawSlab* aSlab)
	{
		delete(*(int*)aSlab);
	}

	internal static unsafe void FreeRawSegment(Standard.RawSegment* aSegment)
	{
		delete(*(int*)aSegment);
	}

	/// <summary>
	/// Same erase walk as the other trees. Each node's entry at offset 16 is destroyed through
	/// DestroyCacheTreeEntry before the node memory is deleted.
	/// </summary>
	internal static unsafe void EraseCacheTree(Standard.CacheTree* aTree, Standard.CacheTreeNode* aRootNode)
	{
		Standard.CacheTreeNode* node = aRootNode;
		while (*(sbyte*)((byte*)node + 13) == 0)
		{
			EraseCacheTree(aTree, (Standard.CacheTreeNode*)*(int*)((byte*)node + 8));
			node = (Standard.CacheTreeNode*)*(int*)node;
			DestroyCacheTreeEntry((Standard.CacheTreeEntry*)((byte*)aRootNode + 16), 0u);
			delete((void*)aRootNode);
			aRootNode = node;
		}
	}
}
