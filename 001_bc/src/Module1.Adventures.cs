/*
 * Bridges native adventure, track, waypoint and index records held in raw memory to the managed
 * display-group, selection and timer objects. It also copies embedded web resources (scripts,
 * styles, an HTML template and images) to disk. Native records are read and written at fixed byte
 * offsets. Managed objects are reached through GCHandle values stored as 32-bit ints inside native
 * slots, which the Allocate, Set, Get and Free helpers create, retarget, read and release in that
 * order. Delete-style helpers take a flags word whose low bit decides whether the block is freed
 * after its contents are torn down. Unregister, pause and resume go to the global native adventure
 * manager and ignore the manager pointer passed in.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TrackIdsDiffer(gdb.TrackId_t* lhs, gdb.TrackId_t* rhs)
	{
		// Compares only the string held 28 bytes into each id and returns true when those strings
		// are not equal; the other bytes of the ids play no part.
		return !AreStringsEqual((Standard.NativeString*)((byte*)lhs + 28), (Standard.NativeString*)((byte*)rhs + 28));
	}

	internal unsafe static void ReleaseThumbnailRef(App.Core.aso* thumbnailRef)
	{
		// Reinterprets the reference as the owner slot DestroyThumbnail reads, so the thumbnail
		// pointer it holds is destroyed and freed.
		DestroyThumbnail((Standard.ast*)thumbnailRef);
	}

	internal unsafe static App.Core.AnchorHandle* ClearPointer(App.Core.AnchorHandle* handle)
	{
		*(int*)handle = 0;
		return handle;
	}

	internal unsafe static void DestroyThumbnail(Standard.ast* owner)
	{
		// The owner's first word holds the thumbnail pointer; a null pointer makes the call a
		// no-op.
		gdb.Thumbnail_t* thumbnail_t = *(gdb.Thumbnail_t**)owner;
		if (thumbnail_t != null)
		{
			// Contents are torn down before the block itself is deleted. The owner slot is not
			// cleared here.
			DestroyThumbnailContents(thumbnail_t);
			delete((void*)thumbnail_t);
		}
	}

	internal unsafe static void* DeleteThumbnail(gdb.Thumbnail_t* thumbnail, uint flags)
	{
		// Contents are always destroyed; the low flag bit alone decides whether the block is
		// freed. With flags 0 the memory stays allocated; with flags 1 it is deleted and the
		// returned pointer no longer refers to live memory.
		DestroyThumbnailContents(thumbnail);
		if ((flags & 1) != 0)
		{
			delete((void*)thumbnail);
		}
		return thumbnail;
	}

	/// <summary>
	/// Empty body: the call leaves the index untouched, as do the other Release helpers below.
	/// </summary>
	internal unsafe static void ReleaseIndexBaseA(boost.multi_index.detail.WaypointIndex* index)
	{
	}

	internal unsafe static void ReleaseIndexBaseC(boost.multi_index.detail.RouteIndex* index)
	{
	}

	internal unsafe static void ReleaseIndexBaseE(boost.multi_index.detail.TrackIndex* index)
	{
	}

	internal unsafe static void ReleaseIndexBaseG(boost.multi_index.detail.OverlayIndex* index)
	{
	}

	internal unsafe static void ReleaseIndexBaseI(boost.multi_index.detail.SecondOverlayIndex* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abn* AllocateIndexNodeA(boost.multi_index.pe* index)
	{
		// Allocates one 80-byte node. RaiseOutOfMemory is called on a null result, and if it
		// returns, the null pointer is passed back.
		void* intPtr = @new(80u);
		if (intPtr == null)
		{
			RaiseOutOfMemory();
		}
		return (boost.multi_index.detail.abn*)intPtr;
	}

	internal unsafe static void ReleaseIndexBaseO(boost.multi_index.detail.abo* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abp* AllocateIndexNodeB(boost.multi_index.RouteIndex* index)
	{
		// Same pattern as AllocateIndexNodeA but with a 76-byte node.
		void* intPtr = @new(76u);
		if (intPtr == null)
		{
			RaiseOutOfMemory();
		}
		return (boost.multi_index.detail.abp*)intPtr;
	}

	internal unsafe static void ReleaseIndexBaseQ(boost.multi_index.detail.abq* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abr* AllocateIndexNodeC(boost.multi_index.ph* index)
	{
		// Same pattern with an 80-byte node.
		void* intPtr = @new(80u);
		if (intPtr == null)
		{
			RaiseOutOfMemory();
		}
		return (boost.multi_index.detail.abr*)intPtr;
	}

	internal unsafe static void ReleaseIndexBaseS(boost.multi_index.detail.abs* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abt* AllocateIndexNodeD(boost.multi_index.xy* index)
	{
		// Same pattern with a 72-byte node; AllocateIndexNodeE below uses the same size.
		void* intPtr = @new(72u);
		if (intPtr == null)
		{
			RaiseOutOfMemory();
		}
		return (boost.multi_index.detail.abt*)intPtr;
	}

	internal unsafe static void ReleaseIndexBaseU(boost.multi_index.detail.abu* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abv* AllocateIndexNodeE(boost.multi_index.xz* index)
	{
		void* intPtr = @new(72u);
		if (intPtr == null)
		{
			RaiseOutOfMemory();
		}
		return (boost.multi_index.detail.abv*)intPtr;
	}

	internal unsafe static void ReleaseIndexBaseW(boost.multi_index.detail.abw* index)
	{
	}

	internal unsafe static boost.multi_index.detail.abn* InsertIndexEntry(boost.multi_index.detail.WaypointIndex* index, gdb.WaypointId_t* v, boost.multi_index.detail.abn* x)
	{
		// When okb hands back x itself, oka is run on x; whatever okb returns is returned either
		// way.
		boost.multi_index.detail.abn* ptr = (boost.multi_index.detail.abn*)okb((boost.multi_index.detail.abo*)index, v, (boost.multi_index.detail.abz*)x);
		if (ptr == x)
		{
			oka(index, x);
		}
		return ptr;
	}

	internal unsafe static boost.multi_index.detail.abn* AllocateIndexNodeArray(uint _Count, boost.multi_index.detail.abn* __unnamed001)
	{
		void* result = null;
		// A zero count returns null without allocating anything.
		if (_Count != 0)
		{
			// Guards the 32-bit product below: 53687091 * 80 = 4294967280 still fits in a uint,
			// while 53687092 * 80 = 4294967360 would wrap past 4294967295 and request a tiny
			// block.
			if (_Count > 53687091u)
			{
				RaiseOutOfMemory();
				return null;
			}
			void* intPtr = @new(_Count * 80u);
			if (intPtr == null)
			{
				RaiseOutOfMemory();
				return null;
			}
			result = intPtr;
		}
		return (boost.multi_index.detail.abn*)result;
	}

	internal unsafe static boost.multi_index.detail.abp* AllocateIndexNodeBArray(uint _Count, boost.multi_index.detail.abp* __unnamed001)
	{
		void* result = null;
		if (_Count != 0)
		{
			// Overflow guard for 76-byte elements: 56512727 * 76 = 4294967252 fits, while 56512728
			// * 76 = 4294967328 would wrap.
			if (_Count > 56512727u)
			{
				RaiseOutOfMemory();
				return null;
			}
			void* intPtr = @new(_Count * 76u);
			if (intPtr == null)
			{
				RaiseOutOfMemory();
				return null;
			}
			result = intPtr;
		}
		return (boost.multi_index.detail.abp*)result;
	}

	internal unsafe static void ReleaseNonCopyable(boost.noncopyable_.noncopyable* instance)
	{
	}

	internal unsafe static void DeletePointerAndClear(App.Core.AnchorHandle* handle)
	{
		// Deletes the block the first word points to, then zeroes the word so the slot no longer
		// names the freed block.
		delete((void*)(*(int*)handle));
		*(int*)handle = 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsWaypointIteratorEqual(gdb.wpt_iterator* aLhs, gdb.wpt_iterator* aRhs)
	{
		return xfg(aLhs, aRhs);
	}

	internal static bc.AdventureManager_t GetAdventureManager()
	{
		return bc.AdventureManager_t.Instance;
	}

	/// <summary>
	/// Empty: registration, removal and reset notifications to this observer are ignored.
	/// </summary>
	internal unsafe static void OnAdventureRegistered(adv.ManagerObserver_t* observer, adv.Adventure_t* adventure)
	{
	}

	internal unsafe static void OnAdventureRemoved(adv.ManagerObserver_t* observer, Standard.NativeOverlayId* id)
	{
	}

	internal unsafe static void OnObserverReset(adv.ManagerObserver_t* observer)
	{
	}

	internal unsafe static void UnregisterAdventure(bc.AdventureManagerImpl_t* manager, Standard.NativeOverlayId* aId)
	{
		// The manager argument is not used; the id goes to the global native adventure manager.
		UnregisterNativeAdventure(GetNativeAdventureManager(), aId);
	}

	internal unsafe static bc.AdventureEvents_t GetAdventureEvents(bc.AdventureManagerImpl_t* manager)
	{
		// The events object sits behind a GCHandle stored 12 bytes into the manager;
		// NotifyAdventureMetadataChanged reads the same slot.
		return GetAdventureEventsFromHandle((AdventureEventsHandle*)((byte*)manager + 12));
	}

	internal unsafe static void AddAdventureDisplayGroup(bc.AdventureManagerImpl_t* manager, adv.Adventure_t* aAdventure)
	{
		// The adventure's id is read 960 bytes into the native adventure, the same offset
		// RenameAdventureDisplayGroup uses. The group is added with false as the second argument.
		GetDisplayGroupManager().AddDisplayGroup(FindAdventureDisplayGroup(manager, (Standard.NativeOverlayId*)((byte*)aAdventure + 960)), false);
	}

	internal unsafe static void RemoveAdventureDisplayGroup(bc.AdventureManagerImpl_t* manager, Standard.NativeOverlayId* aId)
	{
		// The group is looked up before anything is removed. EraseAdventureManagerEntry on the map
		// 4 bytes into the manager runs last, after the group's files are cleaned up and the group
		// is fully removed from the display group manager.
		bc.Adventure_t adventure_t = FindAdventureDisplayGroup(manager, aId);
		adventure_t.CleanupFiles();
		GetDisplayGroupManager().RemoveDisplayGroupComplete(adventure_t);
		EraseAdventureManagerEntry((Standard.ate*)((byte*)manager + 4), aId);
	}

	/// <summary>
	/// Empty: resetting the manager and adventure-change notifications have no effect here.
	/// </summary>
	internal unsafe static void ResetAdventureManager(bc.AdventureManagerImpl_t* manager)
	{
	}

	internal unsafe static void OnAdventureChanged(bc.AdventureManagerImpl_t* manager, adv.Adventure_t* aAdventure)
	{
	}

	internal unsafe static void NotifyAdventureMetadataChanged(bc.AdventureManagerImpl_t* manager, adv.Adventure_t* aAdventure, adv.MetadataType_t aMetadataType)
	{
		// Only a Name change has extra work, renaming the display group. Every metadata type, Name
		// included, is then passed on to the events object, and this happens after the rename.
		switch (aMetadataType)
		{
		case adv.MetadataType_t.Name:
			RenameAdventureDisplayGroup(manager, aAdventure);
			break;
		}
		GetAdventureEventsFromHandle((AdventureEventsHandle*)((byte*)manager + 12)).OnAdventureMetadataUpdated(aAdventure, aMetadataType);
	}

	internal unsafe static void RenameAdventureDisplayGroup(bc.AdventureManagerImpl_t* manager, adv.Adventure_t* aAdventure)
	{
		// Reads the native name, finds the group by the id 960 bytes into the adventure, then
		// renames it through the global display group manager.
		string displayName = ToManagedStringOrNull(GetAdventureName(aAdventure));
		bc.DisplayGroup_t group = FindAdventureDisplayGroup(manager, (Standard.NativeOverlayId*)((byte*)aAdventure + 960));
		GetDisplayGroupManager().RenameDisplayGroupComplete(group, displayName);
	}

	internal unsafe static void PauseAdventureManager(bc.AdventureManagerImpl_t* manager)
	{
		// As with UnregisterAdventure, the manager pointer is ignored; the global native manager
		// is paused, and ResumeAdventureManager resumes that same manager.
		PauseNativeAdventureManager(GetNativeAdventureManager());
	}

	internal unsafe static void ResumeAdventureManager(bc.AdventureManagerImpl_t* manager)
	{
		ResumeNativeAdventureManager(GetNativeAdventureManager());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDisplayGroupHandle(DisplayGroupHandle* handle)
	{
		// The slot holds a GCHandle as a 32-bit int. It is rebuilt, freed, and the slot is zeroed,
		// so GetDisplayGroupFromHandle must not read this slot again until a new handle is stored.
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static DisplayGroupHandle* SetDisplayGroupHandleTarget(DisplayGroupHandle* handle, bc.DisplayGroup_t t)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		// Retargets the existing handle in place; the slot's value does not change, and the handle
		// must already be allocated.
		gCHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.DisplayGroup_t GetDisplayGroupFromHandle(DisplayGroupHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		// A target of another type makes the cast throw InvalidCastException; a null target gives
		// null.
		return (bc.DisplayGroup_t)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAdventureHandle(ati* handle)
	{
		// Same free-and-zero pattern as FreeDisplayGroupHandle, for an adventure slot.
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.Adventure_t GetAdventureFromHandle(ati* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.Adventure_t)gCHandle.Target;
	}

	internal unsafe static void ClearNodeList(Standard.atj* list)
	{
		ClearNodeContainer(list);
	}

	internal unsafe static void DeleteNodeBuffer(Standard.atm* buffer)
	{
		// Frees the buffer the first word points to but leaves the word as it is.
		delete((void*)(*(int*)buffer));
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeAdventureEventsHandle(AdventureEventsHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureEventsImpl_t GetAdventureEventsFromHandle(AdventureEventsHandle* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.AdventureEventsImpl_t)gCHandle.Target;
	}

	internal unsafe static void ClearNodeContainer(Standard.atj* container)
	{
		// The first word is the start pointer; zero means nothing is allocated, so the clear is
		// skipped.
		if ((*(int*)container) != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)container);
			// Elements from the start pointer up to the end pointer at offset 4 are tidied before
			// the block itself is deleted.
			DestroyNodeRange(container, (Standard.NativeOverlayId*)(*(int*)container), (Standard.NativeOverlayId*)(*(int*)((byte*)container + 4)));
			// After the delete, all three words (start, end and the one at offset 8) are zeroed,
			// so a second clear sees zero and does nothing.
			delete((void*)(*(int*)container));
			*(int*)container = 0;
			*(int*)((byte*)container + 4) = 0;
			*(int*)((byte*)container + 8) = 0;
		}
	}

	internal unsafe static void DestroyNodeRange(Standard.atj* container, Standard.NativeOverlayId* _First, Standard.NativeOverlayId* _Last)
	{
		// Steps 24 bytes per element. A range from p to p+72 is three elements, each tidied with
		// true and 0. _Last must be reachable from _First in 24-byte steps.
		for (; _First != _Last; _First = (Standard.NativeOverlayId*)((byte*)_First + 24))
		{
			TidyNarrowString(_First, true, 0u);
		}
	}

	internal unsafe static Standard.atn* InitializeNodeContainer(Standard.atn* container, Standard.ato* _Al)
	{
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)container = (int)onc((Standard.atr*)container);
		return container;
	}

	internal unsafe static Standard.atu* InitializeNodeIterator(Standard.atu* iterator, Standard.atq* _Pnode, Standard.att* _Plist)
	{
		*(Standard.atq**)iterator = _Pnode;
		return iterator;
	}

	internal unsafe static Standard.atq* AllocateNodeArray(uint _Count, Standard.atq* __unnamed001)
	{
		void* result = null;
		if (_Count != 0)
		{
			// Overflow guard for 44-byte elements: 97612893 * 44 = 4294967292 fits in a uint, and
			// one more would wrap.
			if (_Count > 97612893u)
			{
				RaiseOutOfMemory();
				return null;
			}
			void* intPtr = @new(_Count * 44u);
			if (intPtr == null)
			{
				RaiseOutOfMemory();
				return null;
			}
			result = intPtr;
		}
		return (Standard.atq*)result;
	}

	[SpecialName]
	internal unsafe static ati* CopyAdventureHandle(ati* handle, ati* r)
	{
		IntPtr intPtr = new IntPtr(*(int*)r);
		// Allocates a fresh GCHandle to the same target as r. The two handles are then separate:
		// each has to be freed on its own, and freeing one leaves the other valid.
		IntPtr intPtr2 = (IntPtr)GCHandle.Alloc(((GCHandle)intPtr).Target);
		*(int*)handle = (int)intPtr2.ToPointer();
		return handle;
	}

	internal unsafe static void CopyStringValue(Standard.NativeOverlayId* target, Standard.NativeOverlayId* _Right)
	{
		// The word 20 bytes in is tested against 16. Below it, size (the word at offset 16) plus
		// one bytes are copied straight from _Right into target; for example, size 5 copies 6
		// bytes.
		if ((uint)(*(int*)((byte*)_Right + 20)) < 16)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 16) + 1);
			if (num != 0)
			{
				memmove((void*)target, (void*)_Right, num);
			}
		}
		else
		{
			// Otherwise only the first word, a pointer, is taken over, and _Right's copy is zeroed
			// afterwards so the two objects do not both hold it.
			sbyte** ptr = (sbyte**)target;
			bool flag = false;
			try
			{
				if (target != null)
				{
					*(int*)target = *(int*)_Right;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					delete((void*)ptr, (void*)target);
				}
			}
			*(int*)_Right = 0;
		}
		*(int*)((byte*)target + 16) = *(int*)((byte*)_Right + 16);
		*(int*)((byte*)target + 20) = *(int*)((byte*)_Right + 20);
		// With both size words copied, _Right is reset through TidyNarrowString with false and 0,
		// and target now holds what _Right held.
		TidyNarrowString(_Right, false, 0u);
	}

	internal unsafe static win.CallbackTimerIntf_t* GetAnimatorTimer(bc.AdventureModeAnimator_t* animator)
	{
		// Returns an interior pointer 208 bytes into the animator, not a separate object; it is
		// valid only as long as the animator is.
		return (win.CallbackTimerIntf_t*)((byte*)animator + 208);
	}

	internal unsafe static void SetAnimatorSynchronizingObject(bc.AdventureModeAnimator_t* animator, ISynchronizeInvoke aSynchronizingObject)
	{
		// The managed timer is reached through the GCHandle 220 bytes in. Its SynchronizingObject,
		// through which System.Timers.Timer raises Elapsed, is set before xpa runs on the
		// animator.
		GetTimerFromHandle((ns*)((byte*)animator + 220)).SynchronizingObject = aSynchronizingObject;
		xpa((adv.AdventureModeAnimator_t*)animator);
	}

	internal unsafe static void StopAnimatorTimer(bc.AdventureModeAnimator_t* animator)
	{
		// pqm runs on the same 208-byte offset that GetAnimatorTimer returns.
		pqm((bc.CallbackTimer_t*)((byte*)animator + 208));
	}

	[SecuritySafeCritical]
	internal unsafe static System.Timers.Timer GetTimerFromHandle(ns* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (System.Timers.Timer)gCHandle.Target;
	}

	internal static bc.AdventureModeController_t GetAdventureModeController()
	{
		return bc.AdventureModeController_t.Instance;
	}

	internal unsafe static void* DeleteAdventureListVector(Standard.arv* vector, uint flags)
	{
		// Same flag rule as DeleteThumbnail: the contents are always cleared, and the block is
		// freed only when bit 0 is set.
		ClearAdventureListVector(vector);
		if ((flags & 1) != 0)
		{
			delete((void*)vector);
		}
		return vector;
	}

	internal unsafe static void* DeleteAdventureNodeBuffer(Standard.WaypointIdList* list, uint flags)
	{
		// Same flag rule: the list is always destroyed, and the block is freed only when bit 0 is
		// set.
		DestroyWaypointIdList(list);
		if ((flags & 1) != 0)
		{
			delete((void*)list);
		}
		return list;
	}

	internal unsafe static void ClearAdventureListVector(Standard.arv* vector)
	{
		// Same layout and clear rule as ClearNodeContainer, but the elements are torn down by
		// DestroyAdventureListRange.
		if ((*(int*)vector) != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)vector);
			DestroyAdventureListRange(vector, (Standard.auu*)(*(int*)vector), (Standard.auu*)(*(int*)((byte*)vector + 4)));
			delete((void*)(*(int*)vector));
			*(int*)vector = 0;
			*(int*)((byte*)vector + 4) = 0;
			*(int*)((byte*)vector + 8) = 0;
		}
	}

	internal unsafe static void DestroyAdventureListRange(Standard.arv* vector, Standard.auu* _First, Standard.auu* _Last)
	{
		// For each 24-byte element only the waypoint id list 8 bytes in is destroyed.
		for (; _First != _Last; _First = (Standard.auu*)((byte*)_First + 24))
		{
			DestroyWaypointIdList((Standard.WaypointIdList*)((byte*)_First + 8));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPositionInBox(geo.Box_t* box, geo.Position_t* aPosition)
	{
		// A nonzero first byte makes every position fall outside, so such a box contains nothing.
		if ((*(byte*)box) != 0)
		{
			return false;
		}
		// The position's first int must be at most the box's int at offset 4 and at least the one
		// at offset 12. With 100 and 50 there, 75 passes while 120 and 40 fail. The position's
		// second int reaches BoxContainsLongitude only after both bounds pass.
		int latitude = *(int*)aPosition;
		return latitude <= *(int*)((byte*)box + 4) && latitude >= *(int*)((byte*)box + 12) && BoxContainsLongitude(box, (geo.Semicircle_t*)((byte*)aPosition + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBoxWithinBox(geo.Box_t* box, geo.Box_t* aBox)
	{
		bool flag;
		// Both boxes need a zero first byte; a box with that byte set is never inside another box
		// and never contains one.
		if ((*(byte*)box) == 0 && (*(byte*)aBox) == 0)
		{
			// aBox counts as inside when both of its corner positions, at offsets 4 and 12, lie
			// inside box; the second corner is checked only if the first passes.
			geo.Position_t* ptr = (geo.Position_t*)((byte*)aBox + 4);
			bool flag2;
			if (IsPositionInBox(box, ptr))
			{
				ptr = (geo.Position_t*)((byte*)aBox + 12);
				flag2 = IsPositionInBox(box, ptr);
			}
			else
			{
				flag2 = false;
			}
			flag = flag2;
		}
		else
		{
			flag = false;
		}
		return flag;
	}

	internal unsafe static geo.Box_t* GetTrackBounds(gdb.Track_t* track)
	{
		// Bounds are computed on demand when the byte 233 bytes into the track is zero; the
		// returned box at offset 152 points into the track itself.
		if ((*((byte*)track + 233)) == 0)
		{
			ComputeTrackBounds(track);
		}
		return (geo.Box_t*)((byte*)track + 152);
	}

	internal static void ExtractAdventureWebFiles(ResourceManager aResManager, string aOutDir)
	{
		// Writes seven text resources through SaveResourceFile and six images through
		// SaveResourceImage into aOutDir.
		string aResName = "jquery.min.js";
		SaveResourceFile(aResManager, aOutDir, aResName);
		string aResName2 = "jquery.ad-gallery.css";
		SaveResourceFile(aResManager, aOutDir, aResName2);
		string aResName3 = "jquery.ad-gallery.js";
		SaveResourceFile(aResManager, aOutDir, aResName3);
		string aResName4 = "youtube.swfobject.js";
		SaveResourceFile(aResManager, aOutDir, aResName4);
		string aResName5 = "template.css";
		SaveResourceFile(aResManager, aOutDir, aResName5);
		string aResName6 = "template.js";
		SaveResourceFile(aResManager, aOutDir, aResName6);
		string aResName7 = "template.html";
		SaveResourceFile(aResManager, aOutDir, aResName7);
		string aResName8 = "ad_next.png";
		SaveResourceImage(aResManager, aOutDir, aResName8);
		string aResName9 = "ad_prev.png";
		SaveResourceImage(aResManager, aOutDir, aResName9);
		string aResName10 = "ad_scroll_back.png";
		SaveResourceImage(aResManager, aOutDir, aResName10);
		string aResName11 = "ad_scroll_forward.png";
		SaveResourceImage(aResManager, aOutDir, aResName11);
		string aResName12 = "loader.gif";
		SaveResourceImage(aResManager, aOutDir, aResName12);
		string aResName13 = "exit.png";
		SaveResourceImage(aResManager, aOutDir, aResName13);
	}

	internal static Uri GetAdventureTemplateUri()
	{
		// Resources come from the named resource table in this assembly. Every call extracts all
		// the files again before building the URI for template.html in the same folder.
		ResourceManager aResManager = new ResourceManager("bc.AdventureModeMediaFormHtml_t", Assembly.GetExecutingAssembly());
		string outputDirectory = GetAdventureWebFolder();
		ExtractAdventureWebFiles(aResManager, outputDirectory);
		return new Uri(System.IO.Path.Combine(GetAdventureWebFolder(), "template.html"));
	}

	internal static void ExtractPropertiesPageFiles(ResourceManager aResManager, string aOutDir)
	{
		// Writes eleven text resources and fifteen images; several names, such as the gallery
		// scripts, the template files and loader.gif, are also written by
		// ExtractAdventureWebFiles.
		string aResName = "jquery.min.js";
		SaveResourceFile(aResManager, aOutDir, aResName);
		string aResName2 = "jquery.ad-gallery.css";
		SaveResourceFile(aResManager, aOutDir, aResName2);
		string aResName3 = "jquery.ad-gallery.js";
		SaveResourceFile(aResManager, aOutDir, aResName3);
		string aResName4 = "jquery.balloon.js";
		SaveResourceFile(aResManager, aOutDir, aResName4);
		string aResName5 = "jquery.MetaData.js";
		SaveResourceFile(aResManager, aOutDir, aResName5);
		string aResName6 = "jquery.rating.css";
		SaveResourceFile(aResManager, aOutDir, aResName6);
		string aResName7 = "jquery.rating.js";
		SaveResourceFile(aResManager, aOutDir, aResName7);
		string aResName8 = "youtube.swfobject.js";
		SaveResourceFile(aResManager, aOutDir, aResName8);
		string aResName9 = "template.css";
		SaveResourceFile(aResManager, aOutDir, aResName9);
		string aResName10 = "template.js";
		SaveResourceFile(aResManager, aOutDir, aResName10);
		string aResName11 = "template.html";
		SaveResourceFile(aResManager, aOutDir, aResName11);
		string aResName12 = "ad_edit.png";
		SaveResourceImage(aResManager, aOutDir, aResName12);
		string aResName13 = "ad_next.png";
		SaveResourceImage(aResManager, aOutDir, aResName13);
		string aResName14 = "ad_prev.png";
		SaveResourceImage(aResManager, aOutDir, aResName14);
		string aResName15 = "ad_playback.png";
		SaveResourceImage(aResManager, aOutDir, aResName15);
		string aResName16 = "ad_graph.png";
		SaveResourceImage(aResManager, aOutDir, aResName16);
		string aResName17 = "ad_scroll_back.png";
		SaveResourceImage(aResManager, aOutDir, aResName17);
		string aResName18 = "ad_scroll_forward.png";
		SaveResourceImage(aResManager, aOutDir, aResName18);
		string aResName19 = "ad_tb_bubble.png";
		SaveResourceImage(aResManager, aOutDir, aResName19);
		string aResName20 = "ad_tb_no_bubble.png";
		SaveResourceImage(aResManager, aOutDir, aResName20);
		string aResName21 = "ad_tb_playback.png";
		SaveResourceImage(aResManager, aOutDir, aResName21);
		string aResName22 = "ad_tb_properties.png";
		SaveResourceImage(aResManager, aOutDir, aResName22);
		string aResName23 = "loader.gif";
		SaveResourceImage(aResManager, aOutDir, aResName23);
		string aResName24 = "loading.gif";
		SaveResourceImage(aResManager, aOutDir, aResName24);
		string aResName25 = "opa75.png";
		SaveResourceImage(aResManager, aOutDir, aResName25);
		string aResName26 = "star.png";
		SaveResourceImage(aResManager, aOutDir, aResName26);
	}

	internal unsafe static string GetPropertiesPageDirectory()
	{
		// The folder AdventurePropertiesPage is appended to the path from xpu and created if
		// missing, so callers can write into it at once; CreateDirectory also creates any missing
		// parent folders.
		string result = System.IO.Path.Combine(ToManagedStringOrNull(xpu()), "AdventurePropertiesPage");
		if (!Directory.Exists(result))
		{
			Directory.CreateDirectory(result);
		}
		return result;
	}

	internal static void AppendHtmlTableRow(string aLabel, string aValue, ref string aHtml)
	{
		// Appends one row. For example, label "Name" and value "Hike" add <tr><td
		// class="rightalign_t">Name</td><td>Hike</td></tr>. The label and value are inserted
		// exactly as given.
		aHtml = aHtml + "<tr>" + "<td class=\"rightalign_t\">" + aLabel + "</td>" + "<td>" + aValue + "</td>" + "</tr>";
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTrackIteratorEqual(gdb.trk_iterator* aLhs, gdb.trk_iterator* aRhs)
	{
		return xms(aLhs, aRhs);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSelectionLayerActive(bc.AdventureSelectionDisplayLayer_t* layer)
	{
		// Ignores the layer; the result depends only on the current selection.
		return IsSelectedGroupAdventureOrDevice();
	}

	internal unsafe static bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type GetOrCreateSelectionDelegate(msclr.delegate_map.@internal.avg* delegateMap, bc.AdventureSelectionDisplayLayer_t* pNativeTarget)
	{
		// The handle slot sits 4 bytes into the delegate map. Its target is created on the first
		// call only, so every later call returns that same proxy, even if a different
		// pNativeTarget is passed.
		msclr.delegate_map.@internal.avg* ptr = (msclr.delegate_map.@internal.avg*)((byte*)delegateMap + 4);
		if (GetDelegateHandleTarget((avh*)ptr) == null)
		{
			SetDelegateHandleTarget((avh*)ptr, new bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type(pNativeTarget));
		}
		return GetDelegateHandleTarget((avh*)ptr);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static avh* AllocateDelegateHandle(avh* handle)
	{
		// The handle is allocated with a null target, which GetOrCreateSelectionDelegate fills on
		// first use; the int stored here is released by FreeDelegateHandle.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr.ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDelegateHandle(avh* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static avh* SetDelegateHandleTarget(avh* handle, bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type t)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type GetDelegateHandleTarget(avh* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type GetSelectionDelegate(avh* handle)
	{
		// Performs the same read as GetDelegateHandleTarget.
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.AdventureSelectionDisplayLayer_t.delegate_proxy_type)gCHandle.Target;
	}

	internal unsafe static void SubscribeSelectionLayer3dEvents(bc.AdventureSelectionDisplayLayer3d_t* layer)
	{
		// The 3D layer keeps its delegate map 124 bytes in. Both events subscribe through the same
		// cached proxy, so one proxy serves both selection changes and renames.
		msclr.delegate_map.@internal.avi* delegateMap = (msclr.delegate_map.@internal.avi*)((byte*)layer + 124);
		GetSelection().Events().DisplayGroupSelectionChanged += new bc.SelectedDisplayGroupChangedHandler_t(GetOrCreateSelection3dDelegate(delegateMap, layer).DisplayGroupSelectionChanged);
		GetDisplayGroupManager().DisplayGroupRenamed += new bc.DisplayGroupRenamedHandler_t(GetOrCreateSelection3dDelegate(delegateMap, layer).DisplayGroupRenamed);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLayer3dSelectionActive(bc.AdventureSelectionDisplayLayer3d_t* layer)
	{
		// Like IsSelectionLayerActive, this ignores the layer.
		return IsSelectedGroupAdventureOrDevice();
	}

	internal unsafe static bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type GetOrCreateSelection3dDelegate(msclr.delegate_map.@internal.avi* delegateMap, bc.AdventureSelectionDisplayLayer3d_t* pNativeTarget)
	{
		// Same create-once rule as GetOrCreateSelectionDelegate, for the 3D proxy type.
		msclr.delegate_map.@internal.avi* ptr = (msclr.delegate_map.@internal.avi*)((byte*)delegateMap + 4);
		if (GetSelection3dDelegateTarget((avj*)ptr) == null)
		{
			SetSelection3dDelegateTarget((avj*)ptr, new bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type(pNativeTarget));
		}
		return GetSelection3dDelegateTarget((avj*)ptr);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static avj* AllocateSelection3dDelegateHandle(avj* handle)
	{
		// The handle is allocated empty, and GetOrCreateSelection3dDelegate fills its target.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr.ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSelection3dDelegateHandle(avj* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static avj* SetSelection3dDelegateTarget(avj* handle, bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type t)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type GetSelection3dDelegateTarget(avj* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type GetSelection3dDelegate(avj* handle)
	{
		IntPtr value = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)value;
		return (bc.AdventureSelectionDisplayLayer3d_t.delegate_proxy_type)gCHandle.Target;
	}

	internal static string EncodeImageNameBase64(string aImagePath)
	{
		// Only the file name without its extension is encoded, first as UTF-8 and then as Base64;
		// for example, C:\pics\a.jpg gives "a", which becomes "YQ==".
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(System.IO.Path.GetFileNameWithoutExtension(aImagePath)));
	}

	internal unsafe static string BuildThumbnailPath(string aImagePath, Standard.NativeString* aSuffix)
	{
		// The result stays in the image's folder: for C:\pics\a.jpg and suffix "small" it is
		// C:\pics\YQ==_small.jpg.
		return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(aImagePath), EncodeImageNameBase64(aImagePath) + "_" + ToManagedStringOrNull(aSuffix) + ".jpg");
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAdventureSelected()
	{
		// True only when the selected group is an Adventure_t; a null selection gives false.
		return (GetSelection().SelectedDisplayGroup() as bc.Adventure_t == null) ? false : true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSelectedAdventureReady()
	{
		bool result = false;
		// The selection is read once for each type test. The adventure is checked first, and the
		// device branch runs only if the adventure branch fails; both need IsReady and
		// CanPlayAdventure on the underlying adventure.
		bc.Adventure_t adventure_t = GetSelection().SelectedDisplayGroup() as bc.Adventure_t;
		bc.AdventureDevice_t adventureDevice_t = GetSelection().SelectedDisplayGroup() as bc.AdventureDevice_t;
		if (adventure_t != null && adventure_t.IsReady && CanPlayAdventure(adventure_t.Adventure))
		{
			result = true;
		}
		else if (adventureDevice_t != null && adventureDevice_t.IsReady && CanPlayAdventure(adventureDevice_t.Adventure))
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDeviceSelected()
	{
		return (GetSelection().SelectedDisplayGroup() as bc.AdventureDevice_t == null) ? false : true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSelectedGroupAdventureOrDevice()
	{
		return IsGroupAdventureOrDevice(GetSelection().SelectedDisplayGroup());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGroupAdventure(bc.DisplayGroup_t aGroup)
	{
		return (aGroup as bc.Adventure_t == null) ? false : true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGroupDevice(bc.DisplayGroup_t aGroup)
	{
		return (aGroup as bc.AdventureDevice_t == null) ? false : true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGroupAdventureOrDevice(bc.DisplayGroup_t aGroup)
	{
		// True when the group is either type; null gives false.
		return aGroup as bc.Adventure_t != null || aGroup as bc.AdventureDevice_t != null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNonEmptyFile(string aFilePath)
	{
		FileInfo fileInfo = new FileInfo(aFilePath);
		// A missing file and a zero-length file both give false.
		if (fileInfo.Exists && fileInfo.Length != 0)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsWaypointSupported(gdb.WaypointId_t* aWaypointId, gdb.Waypoint_t* aWaypoint)
	{
		bool result = true;
		// The int 52 bytes into the id picks the rule: 14 needs HasPhotoPath, 16 needs a nonzero
		// int 476 bytes into the waypoint, and any other value counts as supported. The two tests
		// are separate ifs, but a single value can match only one of them.
		if ((*(int*)((byte*)aWaypointId + 52)) == 14)
		{
			result = HasPhotoPath(aWaypoint);
		}
		if ((*(int*)((byte*)aWaypointId + 52)) == 16)
		{
			result = (*(int*)((byte*)aWaypoint + 476)) != 0;
		}
		return result;
	}

	internal static void SaveResourceImage(ResourceManager aResManager, string aOutDir, string aResName)
	{
		// The resource must be an Image; any other object makes the cast throw, and a missing one
		// makes Save throw.
		string text = System.IO.Path.Combine(aOutDir, aResName);
		((Image)aResManager.GetObject(aResName)).Save(text);
	}

	internal unsafe static string GetWaypointImagePath(gdb.WaypointId_t* aWaypointId, gdb.Waypoint_t* aWaypoint)
	{
		string result;
		// Unsupported waypoints give an empty string, not null.
		if (!IsWaypointSupported(aWaypointId, aWaypoint))
		{
			result = string.Empty;
		}
		else
		{
			// The path is the string 264 bytes into the waypoint.
			Standard.NativeString* aSuffix = (Standard.NativeString*)((byte*)aWaypoint + 264);
			result = ToManagedStringOrNull(aSuffix);
			// For the value 16 only, a missing file or a false result from xpx on the thumbnail
			// 260 bytes in swaps in the fallback path. For 14 the stored path is returned even if
			// the file is absent.
			if ((*(int*)((byte*)aWaypointId + 52)) == 16 && (!File.Exists(result) || !xpx((gdb.Thumbnail_t*)((byte*)aWaypoint + 260))))
			{
				result = GetFallbackWaypointImagePath();
			}
		}
		return result;
	}

	internal unsafe static void* DeleteAirportInfo(gcs.AirportInfo_t* info, uint flags)
	{
		// Same flag rule as the other Delete helpers: the contents are always destroyed, and the
		// block is freed only when bit 0 is set.
		DestroyAirportInfo(info);
		if ((flags & 1) != 0)
		{
			delete((void*)info);
		}
		return info;
	}
}
