/*
 * Connects native structures, read at fixed byte offsets, with managed WinForms and data objects.
 * It keeps managed objects reachable from native memory through GCHandle slots, shows confirmation
 * dialogs, routes editor keyboard shortcuts, and answers device, display-group and capability
 * questions. The observer callbacks keep four counters inside the native observer as routes,
 * tracks and waypoints are added or removed. PushDeviceLimits later reads those counters, asks the
 * data device to check its limits, then resets them. Native slots hold 32-bit addresses read as
 * uint and widened. A GCHandle slot must be filled by AllocGCHandle before any get or set, and
 * emptied by a matching free call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using bc;

internal partial class Module1
{
	/// <summary>
	/// Reads the handle slot four bytes into a and builds a proxy around pNativeTarget only when
	/// the slot's target is null. Later calls therefore return the first proxy, even if they pass a
	/// different pNativeTarget. The slot must already hold a handle, because the getter casts the
	/// stored pointer back to a GCHandle.
	/// </summary>
	internal unsafe static bc.UserDataCanvas_t.delegate_proxy_type GetOrCreateDelegateProxy(msclr.delegate_map.@internal.cok* a, bc.UserDataCanvas_t* pNativeTarget)
	{
		msclr.delegate_map.@internal.cok* ptr = (msclr.delegate_map.@internal.cok*)((byte*)a + 4);
		bool flag = GetGCHandleTarget((col*)ptr) == null;
		if (flag)
		{
			SetGCHandleTarget((col*)ptr, new bc.UserDataCanvas_t.delegate_proxy_type(pNativeTarget));
		}
		return GetGCHandleTarget((col*)ptr);
	}

	/// <summary>
	/// Allocates a normal handle with a null target and writes its address into the slot.
	/// GetOrCreateDelegateProxy relies on that null target to tell that no proxy exists yet.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static col* AllocGCHandle(col* a)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)a = intPtr.ToPointer();
		return a;
	}

	/// <summary>
	/// Frees the handle and nulls the slot. After this, a get, set or second free on the slot
	/// fails, because a zero pointer cannot be cast back to a GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGCHandle(col* a)
	{
		IntPtr value = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(void**)a = null;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place; no new handle is allocated, so the
	/// address in the slot stays the same.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static col* SetGCHandleTarget(col* a, bc.UserDataCanvas_t.delegate_proxy_type t)
	{
		IntPtr value = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)value;
		handle.Target = t;
		return a;
	}

	[SecuritySafeCritical]
	internal unsafe static bc.UserDataCanvas_t.delegate_proxy_type GetGCHandleTarget(col* a)
	{
		IntPtr intPtr = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)intPtr;
		return (bc.UserDataCanvas_t.delegate_proxy_type)handle.Target;
	}

	/// <summary>
	/// Reads the slot exactly as GetGCHandleTarget does and returns the same target.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static bc.UserDataCanvas_t.delegate_proxy_type GetGCHandleTargetValue(col* a)
	{
		IntPtr intPtr = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)intPtr;
		return (bc.UserDataCanvas_t.delegate_proxy_type)handle.Target;
	}

	/// <summary>
	/// Reads the value nya yields for the structure 592 bytes into the profile and accepts only the
	/// codes 1, 2, 5 and 13; any other code gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsProfileTypeSupported(pro.Profile_t* a)
	{
		win.pr* ptr = (win.pr*)((byte*)a + 592);
		return *(int*)nya(ptr) == 1 || *(int*)nya(ptr) == 2 || *(int*)nya(ptr) == 5 || *(int*)nya(ptr) == 13;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShowDeleteConfirmation([MarshalAs(UnmanagedType.U1)] bool aShowJnxWarning, [MarshalAs(UnmanagedType.U1)] bool aShowSonarWarning, bc.DeleteConfirmationDialog_t.Mode_t aMode)
	{
		DeleteConfirmationDialog_t deleteConfirmationDialog_t = null;
		// Skips the dialog and reports consent only when the mode does not call for it and neither
		// warning is requested. Either warning alone forces the dialog, even if ShouldDisplay is
		// false.
		bool flag = !bc.DeleteConfirmationDialog_t.ShouldDisplay(aMode) && !aShowJnxWarning && !aShowSonarWarning;
		bool result;
		if (flag)
		{
			result = true;
		}
		else
		{
			DeleteConfirmationDialog_t deleteConfirmationDialog_2 = new DeleteConfirmationDialog_t(GetApplication().MainWindowHandle, aShowJnxWarning, aShowSonarWarning, aMode);
			// flag2 turns true only after ShowDialog returns. An exception disposes the dialog in
			// the finally block; a normal return disposes it after the block. Either way it is
			// disposed exactly once.
			bool flag2 = false;
			try
			{
				deleteConfirmationDialog_t = deleteConfirmationDialog_2;
				// Only DialogResult.OK counts as consent; any other way of closing the dialog
				// gives false.
				result = deleteConfirmationDialog_t.ShowDialog() == DialogResult.OK;
				flag2 = true;
			}
			finally
			{
				if (!flag2)
				{
					((IDisposable)deleteConfirmationDialog_2).Dispose();
				}
			}
			((IDisposable)deleteConfirmationDialog_2).Dispose();
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShowRemoveFolderListConfirmation()
	{
		RemoveFolderListConfirmationDialog_t removeFolderListConfirmationDialog_t = null;
		// Same show-or-skip pattern as ShowDeleteConfirmation, but ShouldDisplay alone decides.
		// When it is false, the caller proceeds as if OK had been pressed.
		bool flag = bc.RemoveFolderListConfirmationDialog_t.ShouldDisplay();
		bool result;
		if (flag)
		{
			RemoveFolderListConfirmationDialog_t removeFolderListConfirmationDialog_2 = new RemoveFolderListConfirmationDialog_t(GetApplication().MainWindowHandle);
			bool flag2 = false;
			try
			{
				removeFolderListConfirmationDialog_t = removeFolderListConfirmationDialog_2;
				result = removeFolderListConfirmationDialog_t.ShowDialog() == DialogResult.OK;
				flag2 = true;
			}
			finally
			{
				if (!flag2)
				{
					((IDisposable)removeFolderListConfirmationDialog_2).Dispose();
				}
			}
			((IDisposable)removeFolderListConfirmationDialog_2).Dispose();
		}
		else
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShowDownloadAgainWarning()
	{
		DownloadAgainWarningDialog_t downloadAgainWarningDialog_t = null;
		// When ShouldDisplay is false, the warning is skipped and true is returned, so the caller
		// carries on.
		bool flag = bc.DownloadAgainWarningDialog_t.ShouldDisplay();
		bool result;
		if (flag)
		{
			DownloadAgainWarningDialog_t downloadAgainWarningDialog_2 = new DownloadAgainWarningDialog_t(GetApplication().MainWindowHandle);
			bool flag2 = false;
			try
			{
				downloadAgainWarningDialog_t = downloadAgainWarningDialog_2;
				result = downloadAgainWarningDialog_t.ShowDialog() == DialogResult.OK;
				flag2 = true;
			}
			finally
			{
				if (!flag2)
				{
					((IDisposable)downloadAgainWarningDialog_2).Dispose();
				}
			}
			((IDisposable)downloadAgainWarningDialog_2).Dispose();
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Looks only at direct children, in list order. Returns the first that is a DataDevice_t but
	/// not an AdventureDevice_t, or null when none qualifies or the list is empty.
	/// </summary>
	internal static bc.DataDevice_t FindDataDeviceInChildren(bc.DisplayGroup_t aDisplayGroup)
	{
		using (List<DisplayGroup_t>.Enumerator enumerator = aDisplayGroup.Children.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DisplayGroup_t current = enumerator.Current;
				DataDevice_t dataDevice_t = current as DataDevice_t;
				bool flag = !(current is AdventureDevice_t) && dataDevice_t != null;
				if (flag)
				{
					return dataDevice_t;
				}
			}
		}
		return null;
	}

	internal static UserDataEditor_t GetUserDataEditor()
	{
		return NativeInterop.Singleton_t<UserDataEditor_t>.Instance;
	}

	/// <summary>
	/// Starts from the node whose address sits four bytes into the header nine bytes before x, and
	/// from the matching node for a. Each round follows the link at offset 72 of the source node,
	/// stepping back 68 bytes to reach the next node. It looks up that node's counterpart in map
	/// through vna. It then points the target's field at 72 to the counterpart's field at 68, and
	/// the counterpart's field at 68 to the target's field at 68.
	/// </summary>
	internal unsafe static void UnlinkNodeRange(boost.multi_index.detail.RouteIndex* a, boost.multi_index.detail.RouteIndex* x, boost.multi_index.detail.cos* map)
	{
		byte* sourceHeader = (x != null) ? ((byte*)x - 9) : null;
		boost.multi_index.detail.abp* source = *(boost.multi_index.detail.abp**)(sourceHeader + 4);
		byte* targetHeader = (a != null) ? ((byte*)a - 9) : null;
		boost.multi_index.detail.abp* target = *(boost.multi_index.detail.abp**)(targetHeader + 4);
		boost.multi_index.detail.abp* next;
		do
		{
			boost.multi_index.detail.aby* link = *(boost.multi_index.detail.aby**)((byte*)source + 72);
			next = (link != null) ? (boost.multi_index.detail.abp*)((byte*)link - 68) : null;
			boost.multi_index.detail.abp* copy = vna(map, next);
			*(boost.multi_index.detail.abp**)((byte*)target + 72) = (copy != null) ? (boost.multi_index.detail.abp*)((byte*)copy + 68) : null;
			*(boost.multi_index.detail.abp**)((byte*)copy + 68) = (boost.multi_index.detail.abp*)((byte*)target + 68);
			source = next;
			target = copy;
			// The header is recomputed from x each round, so the loop stops once the walk comes
			// back to the node stored in x's header; vmz then runs with the same map.
			sourceHeader = (x != null) ? ((byte*)x - 9) : null;
		}
		while (next != *(boost.multi_index.detail.abp**)(sourceHeader + 4));
		vmz((boost.multi_index.detail.abq*)a, (boost.multi_index.detail.abq*)x, map);
	}

	/// <summary>
	/// Stores aPointee into the 32-bit slot at a. It first passes the counter eight bytes into the
	/// old pointee to ReleaseRefCount, then passes the counter eight bytes into the new pointee to
	/// xcu. Assigning the pointer already held does nothing, and a null old or new pointer skips
	/// that side.
	/// </summary>
	internal unsafe static void AssignRefCountedPointer(App.Core.ahc* a, adv.Adventure_t* aPointee)
	{
		uint num = *(uint*)a;
		bool flag = num != (uint)aPointee;
		bool flag2 = flag;
		if (flag2)
		{
			bool flag3 = num != 0U;
			bool flag4 = flag3;
			if (flag4)
			{
				App.Core.ThreadSafeRefCounter_t* x = (App.Core.ThreadSafeRefCounter_t*)(num + 8U);
				ReleaseRefCount(x);
			}
			*(int*)a = (int)((long)((ulong)aPointee));
			long num2 = (long)((ulong)aPointee);
			flag3 = (num2 != 0L);
			flag4 = flag3;
			if (flag4)
			{
				long num3 = (long)((ulong)aPointee);
				App.Core.ThreadSafeRefCounter_t* x2 = (App.Core.ThreadSafeRefCounter_t*)(num3 + 8L);
				xcu(x2);
			}
		}
	}

	internal unsafe static boost.multi_index.detail.abq* CopyIteratorPointer(boost.multi_index.detail.abq* a, boost.multi_index.detail.abq* x)
	{
		return a;
	}

	internal unsafe static Standard.bea* CopyRange(Standard.bea* a, boost.multi_index.detail.cop _First, boost.multi_index.detail.cop _Last, Standard.bea _Dest)
	{
		Standard._Nonscalar_ptr_iterator_tag tag = new Standard._Nonscalar_ptr_iterator_tag();
		vng(a, _First, _Last, _Dest, tag);
		return a;
	}

	internal unsafe static Standard.beb* CopyRangeOfBeb(Standard.beb* a, boost.multi_index.detail.coq _First, boost.multi_index.detail.coq _Last, Standard.beb _Dest)
	{
		Standard._Nonscalar_ptr_iterator_tag tag = new Standard._Nonscalar_ptr_iterator_tag();
		vnh(a, _First, _Last, _Dest, tag);
		return a;
	}

	/// <summary>
	/// Binary search over 8-byte entries, ordered by the 32-bit key in each entry's first four
	/// bytes. Returns the first entry whose key is not less than _Val's key, or _Last when every
	/// key is smaller.
	/// </summary>
	internal unsafe static boost.multi_index.detail.cou* LowerBoundByKey(boost.multi_index.detail.cou* _First, boost.multi_index.detail.cou* _Last, boost.multi_index.detail.cou* _Val, Standard.SamplePredicate _Pred, int* __unnamed004)
	{
		// The byte distance shifted right by 3 is the entry count, so _Last must lie a whole
		// number of entries after _First.
		int num = (int)(((byte*)_Last - (byte*)_First) >> 3);
		while (0 < num)
		{
			int num2 = num / 2;
			boost.multi_index.detail.cou* ptr = (boost.multi_index.detail.cou*)((byte*)_First + num2 * 8);
			bool flag = *(uint*)ptr < *(uint*)_Val;
			bool flag2 = flag;
			if (flag2)
			{
				_First = (boost.multi_index.detail.cou*)((byte*)ptr + 8);
				// A smaller key discards the probe and everything before it: count minus half
				// minus one. For keys 1, 3, 3, 7 and search key 3: index 2 keeps count 2, index 1
				// keeps count 1, then index 0 holds 1, so _First moves to index 1 and the count
				// becomes 0.
				num = -1 - num2 + num;
			}
			else
			{
				num = num2;
			}
		}
		return _First;
	}

	/// <summary>
	/// 2.3283064365386963E-10 equals 2 to the power -32, so laj is lah divided by 4294967296; lah
	/// of 2147483648 gives 0.5.
	/// </summary>
	internal static void UpdateScaledValue()
	{
		laj = lah * 2.3283064365386963E-10;
	}

	/// <summary>
	/// Delete is handled unless Control and Alt are both down. In that case the key reaches the
	/// Control switch below, which has no Delete case, so nothing happens. Shift+Delete only
	/// deletes; plain Delete removes when removal is enabled, and otherwise falls back to deleting.
	/// </summary>
	internal static void HandleKeyDown(KeyEventArgs e)
	{
		bool flag = e.KeyCode == Keys.Delete;
		if (flag)
		{
			bool flag2 = !e.Control || !e.Alt;
			if (flag2)
			{
				e.Handled = true;
				bool shift = e.Shift;
				if (shift)
				{
					bool flag3 = GetUserDataEditor().DeleteEnabled();
					if (flag3)
					{
						GetUserDataEditor().DeleteSelectedData();
					}
				}
				else
				{
					bool flag4 = GetUserDataEditor().RemoveEnabled();
					if (flag4)
					{
						GetUserDataEditor().RemoveSelectedData();
					}
					else
					{
						bool flag5 = GetUserDataEditor().DeleteEnabled();
						if (flag5)
						{
							GetUserDataEditor().DeleteSelectedData();
						}
					}
				}
				return;
			}
		}
		// Only Control with C, V, X, Y or Z is marked handled; other Control combinations pass
		// through. F2 without Control renames but leaves Handled false.
		bool control = e.Control;
		if (control)
		{
			switch (e.KeyCode)
			{
			case Keys.C:
				e.Handled = true;
				GetUserDataEditor().Copy();
				break;
			case Keys.V:
				e.Handled = true;
				GetUserDataEditor().Paste();
				break;
			case Keys.X:
				e.Handled = true;
				GetUserDataEditor().Cut();
				break;
			case Keys.Y:
				e.Handled = true;
				GetUserDataEditor().Redo();
				break;
			case Keys.Z:
				e.Handled = true;
				GetUserDataEditor().Undo();
				break;
			}
		}
		else
		{
			bool flag6 = e.KeyCode == Keys.F2;
			if (flag6)
			{
				GetUserDataEditor().RenameSelectedItem();
			}
		}
	}

	/// <summary>
	/// Gives focus to the map view obtained from the field 216 bytes into the display.
	/// </summary>
	internal unsafe static void FocusMapDisplay(bc.UserDataMapDisplay_t* a)
	{
		GetMapView2dBase((bca*)((byte*)a + 216)).Focus();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsMapEffectsAllowed(bc.UserDataMapEffectsLayer2D_t* a)
	{
		// Depends only on the global display mode: true in eMap and eMapWithFilters, false in
		// every other mode.
		return GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMap || GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMapWithFilters;
	}

	/// <summary>
	/// Returns true when the name contains any character from either the invalid-path set or the
	/// invalid-file-name set. So "track.gpx" gives false and "a?b" gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidFileName(string aName)
	{
		return aName.IndexOfAny(Path.GetInvalidPathChars()) != -1 || aName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasDataStoreEntry(string aName)
	{
		return vpf(GetSelection().DataStore(), aName);
	}

	/// <summary>
	/// Performs the same two character-set tests as IsValidFileName.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidFileNameStrict(string aName)
	{
		return aName.IndexOfAny(Path.GetInvalidPathChars()) != -1 || aName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1;
	}

	internal unsafe static void PushDeviceLimits(bc.UserDataObserver_t* a, Standard.TableChanges* aTableChanges)
	{
		// The four counters at +36, +40, +44 and +48 are kept by the NotifyUserData*Added and
		// *Removed notices and by NotifyRouteInserted. Any nonzero counter triggers a limit check,
		// which passes each one as a flag.
		bool flag = *(int*)((byte*)a + 36) != 0;
		bool flag2 = flag;
		bool flag3 = flag2;
		bool flag4 = flag;
		bool flag5 = flag4;
		bool flag6 = *(int*)((byte*)a + 40) != 0;
		bool flag7 = flag6;
		bool flag8 = flag7;
		bool flag9 = flag6;
		bool flag10 = flag9;
		bool flag11 = *(int*)((byte*)a + 44) != 0;
		bool flag12 = flag11;
		bool flag13 = flag12;
		bool flag14 = flag11;
		bool flag15 = flag14;
		bool flag16 = *(int*)((byte*)a + 48) != 0;
		bool flag17 = flag16;
		bool flag18 = flag17;
		bool flag19 = flag16;
		bool flag20 = flag19;
		// The copies reduce to a single test: run the check when any of the four counters is
		// nonzero. A removal with no matching addition leaves a counter at -1, which is nonzero
		// and still triggers the check.
		bool flag21;
		if (flag18)
		{
			flag21 = true;
		}
		else
		{
			bool flag22 = flag13;
			bool flag23 = flag22;
			bool flag24;
			if (!flag23)
			{
				flag24 = flag3 || flag10;
			}
			else
			{
				flag24 = true;
			}
			flag21 = flag24;
		}
		bool flag25 = flag21;
		bool flag26 = flag25;
		bool flag27 = flag26;
		if (flag27)
		{
			// Counters are zeroed only after a check, so changes keep accumulating across calls.
			// Adding one route and removing it before this runs leaves the counter at zero, and no
			// check happens.
			GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).CheckDeviceLimits(flag5, flag8, flag15, flag20);
			*(int*)((byte*)a + 36) = 0;
			*(int*)((byte*)a + 40) = 0;
			*(int*)((byte*)a + 44) = 0;
			*(int*)((byte*)a + 48) = 0;
		}
		// UpdateDatabase runs on every call, whether or not a limit check happened.
		GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32))
			.UpdateDatabase();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSupportsUserDataSync(bc.UserDataObserver_t* a)
	{
		// Every capability getter resolves the data device through the part 32 bytes into the
		// observer and reads one value; nothing is cached between calls.
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).SupportsUserDataSync;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSupportsSendingTracks(bc.UserDataObserver_t* a)
	{
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).SupportsSendingTracks;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSupportsSendingWaypoints(bc.UserDataObserver_t* a)
	{
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).SupportsSendingWaypoints;
	}

	internal unsafe static gdx.DeviceType_t GetDeviceType(bc.UserDataObserver_t* a)
	{
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).DeviceType();
	}

	internal unsafe static gdx.UserDataTransferType_t GetUserDataTransferType(bc.UserDataObserver_t* a)
	{
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).UserDataTransferType();
	}

	internal unsafe static Standard.CapabilityList* GetCapabilities(bc.UserDataObserver_t* a)
	{
		return GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).Capabilities;
	}

	internal unsafe static void NotifyUserDataRouteRemoved(bc.UserDataObserver_t* a, gdb.RouteId_t* key)
	{
		// The route counter can drop below zero when removals outnumber additions since the last
		// PushDeviceLimits.
		NotifyMultiFileRouteRemoved((gdx.MultiFileDbObserver_t*)a, key);
		*(int*)((byte*)a + 36) += -1;
	}

	internal unsafe static void NotifyUserDataRouteAdded(bc.UserDataObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		zcw((gdx.MultiFileDbObserver_t*)a, aKey, aValue);
		*(int*)((byte*)a + 36) += 1;
		// When the device reports a route point limit, a route whose 32-bit value at offset 4
		// exceeds it also bumps the counter at +40. With a limit of 250, a value of 300 bumps it
		// and 250 does not; with no limit, nothing is bumped.
		ulong? maxRoutePts = GetDataDeviceSafe((SyncTransferBase*)((byte*)a + 32)).DeviceLimits().MaxRoutePts;
		bool flag = maxRoutePts != null;
		bool flag2 = flag;
		if (flag2)
		{
			ulong num = (ulong)((long)((ulong)(*(uint*)((byte*)aValue + 4))));
			bool flag3 = maxRoutePts.Value < num;
			bool flag4 = flag3;
			if (flag4)
			{
				*(int*)((byte*)a + 40) += 1;
			}
		}
	}

	internal unsafe static void NotifyUserDataTrackRemoved(bc.UserDataObserver_t* a, gdb.TrackId_t* aKey)
	{
		NotifyMultiFileTrackRemoved((gdx.MultiFileDbObserver_t*)a, aKey);
		*(int*)((byte*)a + 44) += -1;
	}

	internal unsafe static void NotifyUserDataTrackAdded(bc.UserDataObserver_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
	{
		NotifyMultiFileTrackAdded((gdx.MultiFileDbObserver_t*)a, aKey, aValue);
		*(int*)((byte*)a + 44) += 1;
	}

	internal unsafe static void NotifyUserDataWaypointRemoved(bc.UserDataObserver_t* a, gdb.WaypointId_t* aKey)
	{
		NotifyMultiFileWaypointRemoved((gdx.MultiFileDbObserver_t*)a, aKey);
		// The waypoint counter moves only for waypoints whose type, read 52 bytes into the key,
		// passes xgn. Other waypoints leave it unchanged.
		bool flag = xgn((gdb.WaypointType_t*)((byte*)aKey + 52));
		bool flag2 = flag;
		if (flag2)
		{
			*(int*)((byte*)a + 48) += -1;
		}
	}

	internal unsafe static void NotifyUserDataWaypointAdded(bc.UserDataObserver_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
	{
		NotifyMultiFileWaypointAdded((gdx.MultiFileDbObserver_t*)a, aKey, aValue);
		// Uses the same xgn test as removal, so additions and removals of the same waypoint cancel
		// out.
		bool flag = xgn((gdb.WaypointType_t*)((byte*)aKey + 52));
		bool flag2 = flag;
		if (flag2)
		{
			*(int*)((byte*)a + 48) += 1;
		}
	}

	internal unsafe static void NotifyRouteInserted(bc.UserDataObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
	{
		// Unlike NotifyUserDataRouteAdded, this bumps the counter at +40 on every insert, without
		// comparing against the route point limit.
		zcr((gdx.MultiFileDbObserver_t*)a, aKey, aValue);
		*(int*)((byte*)a + 40) += 1;
	}

	internal static bc.UserDataProvider_t GetUserDataProvider()
	{
		return NativeInterop.Singleton_t<UserDataProvider_t>.Instance;
	}

	internal static bc.UserSettings_t GetUserSettings()
	{
		return UserSettings_t.Instance;
	}

	internal unsafe static void SaveSettingsToRegistry(win.cox* a)
	{
		// Writes only when the byte at offset 96 is nonzero. The 8-byte value obtained from the
		// field at 88 is then passed to xiz, together with the key at offset 8 and the name at
		// offset 60.
		bool flag = *(byte*)((byte*)a + 96) != 0;
		bool flag2 = flag;
		if (flag2)
		{
			App.Core.TimeSpan_t* value = tig((App.Core.aaj*)((byte*)a + 88));
			void* value2 = value;
			xiz((win.RegKey_t*)((byte*)a + 8), (Standard.NativeString*)((byte*)a + 60), 3U, value2, 8U);
		}
	}

	internal static Uri GetClipboardUri()
	{
		string text = Clipboard.GetText();
		// Null or empty clipboard text returns null without calling ParseUri; any other text
		// returns whatever ParseUri gives.
		bool flag = !string.IsNullOrEmpty(text);
		Uri result;
		if (flag)
		{
			result = ParseUri(text);
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static string ExtractPageDescription(string aHtmlSource)
	{
		// The eow-description paragraph is tried first. Its line breaks become CRLF, its other
		// tags are removed and entities are decoded: "a<br/>b &amp; c" gives "a\r\nb & c".
		Match match = Regex.Match(aHtmlSource, "<p\\s*id=\"eow-description\"\\s*>(.+)</p>", RegexOptions.IgnoreCase);
		// RegexOptions.Singleline is not set, so the dot does not match a line feed. The paragraph
		// is found only when its text and closing tag are on the same line as the opening tag. The
		// greedy group runs to the last "</p>" on that line.
		bool success = match.Success;
		string result;
		if (success)
		{
			bool flag = match.Groups.Count == 2;
			bool flag2 = flag;
			if (flag2)
			{
				string text = match.Groups[1].ToString();
				text = text.ToString().Replace("<br />", "\r\n");
				text = text.Replace("<br/>", "\r\n");
				text = text.Replace("<br>", "\r\n");
				// The lazy pattern removes every remaining tag, including tags that span lines;
				// this runs after the line-break tags have already become CRLF.
				text = Regex.Replace(text, "<(.|\n)*?>", "");
				result = HttpUtility.HtmlDecode(text);
				return result;
			}
		}
		// Fallback: the entity-decoded content attribute of a description meta tag, where the
		// greedy group ends at the last quote before the closing bracket. If neither pattern
		// matches, the result is an empty string.
		match = Regex.Match(aHtmlSource, "<\\s*meta\\s+name=\"description\"\\s+content=\"(.+)\"\\s*>", RegexOptions.IgnoreCase);
		bool flag3 = match.Success && match.Groups.Count == 2;
		bool flag4 = flag3;
		if (flag4)
		{
			result = HttpUtility.HtmlDecode(match.Groups[1].ToString());
		}
		else
		{
			result = string.Empty;
		}
		return result;
	}

	internal unsafe static void InsertWaypointWithDataStore(bc.WaypointFactory_t* a, ref NativeInterop.WaypointIdHandle2 b, bc.FindResult_t aFindResult)
	{
		// Passes the data store of the current selection along with the factory, handle and find
		// result.
		vqu(a, ref b, GetSelection().DataStore(), aFindResult);
	}

	internal unsafe static void ClearExtFeatures(gdb.MapIds_t* a)
	{
		Standard.ks* ptr = (Standard.ks*)((byte*)a + 16);
		ClearVector(ptr);
	}

	/// <summary>
	/// Copies the leading fields one at a time: a 16-bit value, a byte at offset 2, and ints at 4,
	/// 8 and 12. The vectors at offset 16 are handed to pmb. Returns a, so calls can be chained.
	/// </summary>
	internal unsafe static gdb.MapIds_t* CopyMapIds(gdb.MapIds_t* a, gdb.MapIds_t* A_0)
	{
		*(ushort*)a = *(ushort*)A_0;
		*(byte*)((byte*)a + 2) = *(byte*)((byte*)A_0 + 2);
		*(int*)((byte*)a + 4) = *(int*)((byte*)A_0 + 4);
		*(int*)((byte*)a + 8) = *(int*)((byte*)A_0 + 8);
		*(int*)((byte*)a + 12) = *(int*)((byte*)A_0 + 12);
		Standard.ks* ptr = (Standard.ks*)((byte*)a + 16);
		Standard.ks* a2 = (Standard.ks*)((byte*)A_0 + 16);
		pmb(ptr, a2);
		return a;
	}

	internal unsafe static void ReleaseNativeBuffer(App.Core.cdt* a)
	{
		// Deletes the buffer whose 32-bit address is held at a, then zeroes the slot, so a
		// repeated release passes null to delete.
		long num = (long)((ulong)(*(uint*)a));
		delete((void*)num);
		*(int*)a = 0;
	}

	internal unsafe static double ComputeDistance(geo.Position_t* aSearchPosition, geo.Position_t* aWaypointPosition)
	{
		// Plain Euclidean distance on the raw integer coordinates at offsets 0 and 4, with no unit
		// conversion; positions (3, 4) and (0, 0) give 5.
		return Math.Sqrt(Math.Pow((double)(*(int*)((byte*)aSearchPosition + 4)) - (double)(*(int*)((byte*)aWaypointPosition + 4)), 2.0) + Math.Pow((double)(*(int*)aSearchPosition) - (double)(*(int*)aWaypointPosition), 2.0));
	}

	internal unsafe static void ClearRouteList(App.Core.bpf* a)
	{
		ClearWaypointList((App.Core.cpd*)a);
	}

	internal unsafe static void ReleaseStdNode(Standard.cpe* a)
	{
		// Unlike ReleaseNativeBuffer, this leaves the slot holding the freed address.
		long num = (long)((ulong)(*(uint*)a));
		delete((void*)num);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqualPointers(Standard.cpc* a, Standard.cpc* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal unsafe static void ClearWaypointList(App.Core.cpd* a)
	{
		// A null slot skips both xfm and delete; the slot is zeroed either way.
		ulong num = (ulong)((long)((ulong)(*(uint*)a)));
		bool flag = num != 0UL;
		bool flag2 = flag;
		if (flag2)
		{
			xfm((gdb.wpt_iterator*)num);
			delete((void*)num);
		}
		*(int*)a = 0;
	}

	internal unsafe static void FreeNode(Standard.cpf* a, Standard.cph* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal unsafe static Standard.cpi* InitNodeHolder(Standard.cpi* a, Standard.cph* _Pnode, Standard.cpg* _Plist)
	{
		*(Standard.cph**)a = _Pnode;
		return a;
	}

	internal static void ReadAllBindings(Control aControl)
	{
		// Binding.ReadValue copies each data-source value into the bound control property.
		// Bindings are read in collection order, and an exception stops the loop after the
		// enumerator is disposed.
		IEnumerator enumerator = aControl.DataBindings.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Binding binding = (Binding)enumerator.Current;
				binding.ReadValue();
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSupportedDisplayMode2(DisplayModeTag_t aDisplayMode)
	{
		// Accepts exactly the same five display modes as IsSupportedDisplayModeTag.
		return aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kPauseAutomaticRouteDraw || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kHighlight || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kExclude || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kAlert || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kShowChildren;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSupportedDisplayModeTag(DisplayModeTag_t aDisplayMode)
	{
		return aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kPauseAutomaticRouteDraw || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kHighlight || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kExclude || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kAlert || aDisplayMode.Enum == gdb.DisplayMode_t.DisplayMode_kShowChildren;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsDeviceAttention(DisplayGroup_t aDisplayGroup)
	{
		// A RemovableMedia_t is judged by its InvalidDorlerenDeviceXML flag before the Device_t
		// test runs, so an object of both kinds never reaches HasSoftwareVersion. Any other group
		// gives false.
		Device_t device_t = aDisplayGroup as Device_t;
		RemovableMedia_t removableMedia_t = aDisplayGroup as RemovableMedia_t;
		if (removableMedia_t != null)
		{
			return removableMedia_t.InvalidDorlerenDeviceXML;
		}
		if (device_t != null)
		{
			return device_t.HasSoftwareVersion;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ContainsDeviceNeedingAttention(DisplayGroup_t aDisplayGroup)
	{
		// Only GroupTag_t groups are searched, and only their direct children; the first child
		// needing attention returns true.
		GroupTag_t groupTag_t = aDisplayGroup as GroupTag_t;
		bool flag = groupTag_t != null;
		bool flag2 = flag;
		if (flag2)
		{
			using (List<DisplayGroup_t>.Enumerator enumerator = groupTag_t.Children.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DisplayGroup_t current = enumerator.Current;
					bool flag3 = !NeedsDeviceAttention(current);
					bool flag4 = flag3;
					if (flag4)
					{
						continue;
					}
					return true;
				}
			}
		}
		return false;
	}

	internal static GroupTag_t GetGroupTagFor(DisplayGroup_t aDisplayGroup)
	{
		// Returns null unless the group itself or one of its direct children needs attention.
		// Otherwise it returns the manager's group for it, which is null when that group is not a
		// GroupTag_t.
		bool flag = !NeedsDeviceAttention(aDisplayGroup) && !ContainsDeviceNeedingAttention(aDisplayGroup);
		bool flag2 = flag;
		GroupTag_t result;
		if (flag2)
		{
			result = null;
		}
		else
		{
			result = (GetDisplayGroupManager().GetGroup(aDisplayGroup) as GroupTag_t);
		}
		return result;
	}

	internal static void ShowDeviceUpdate(Device_t aDevice)
	{
		// When website updates are enabled, a fixed support page opens and aDevice is not used.
		bool flag = GetApplicationFeatures().UpdateViaWebsite();
		bool flag2 = flag;
		bool flag3 = flag2;
		if (flag3)
		{
			string url = "https://www.vendor.example/support/software/marine.html";
			OpenUrlInBrowser(url);
		}
		else
		{
			// With no device given, the selected group is used; it may not be a Device_t, and then
			// RunDeviceUpdater receives null.
			Device_t device_t = aDevice;
			bool flag4 = aDevice == null;
			if (flag4)
			{
				device_t = GetSelection().SelectedDisplayGroup() as Device_t;
			}
			RunDeviceUpdater(device_t);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanUpdateDevice()
	{
		// With website updates enabled, the result is true. Otherwise it is true only when the int
		// 16 bytes into the object returned by vsj is nonzero.
		bool flag = GetApplicationFeatures().UpdateViaWebsite();
		bool flag2 = flag;
		bool flag3 = !flag2;
		if (flag3)
		{
			bool flag4 = *(int*)((byte*)vsj() + 16) == 0;
			bool flag5 = flag4;
			if (flag5)
			{
				return false;
			}
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDeviceGroupSelectable()
	{
		bool flag = GetApplicationFeatures().UpdateViaWebsite();
		bool flag2 = flag;
		bool flag3 = !flag2;
		if (flag3)
		{
			bool flag4 = *(int*)((byte*)vsj() + 16) == 0;
			bool flag5 = flag4;
			if (flag5)
			{
				return false;
			}
		}
		// After the same gate as CanUpdateDevice, the selected group must lie under the device
		// manager's group. It must also not be a BaseStationGps_t, and it or one of its direct
		// children must need attention.
		DisplayGroup_t displayGroup_t = GetSelection().SelectedDisplayGroup();
		bool flag6 = !displayGroup_t.DescendsFrom(GetDeviceManager().Group);
		bool flag7 = flag6;
		bool result;
		if (flag7)
		{
			result = false;
		}
		else
		{
			bool flag8 = displayGroup_t is BaseStationGps_t;
			bool flag9 = flag8;
			if (flag9)
			{
				result = false;
			}
			else
			{
				bool flag10 = NeedsDeviceAttention(displayGroup_t) || ContainsDeviceNeedingAttention(displayGroup_t);
				result = flag10;
			}
		}
		return result;
	}

	internal unsafe static void OnYelpResultFound(ca.YelpResultRequester_t* a, geo.Position_t* aPosition)
	{
		// The locator comes from the handle slot four bytes into the requester. It receives the
		// native position wrapped in a PositionTag_t.
		GetYelpResultLocator((cpm*)((byte*)a + 4)).YelpResultFound(new bc.PositionTag_t(aPosition));
	}

	internal unsafe static void OnYelpResultNotFound(ca.YelpResultRequester_t* a)
	{
		GetYelpResultLocator((cpm*)((byte*)a + 4)).YelpResultNotFound();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeYelpLocatorHandle(cpm* a)
	{
		// Frees the locator handle and nulls its slot. The found and not-found callbacks read this
		// slot, so they cannot succeed after this call.
		IntPtr value = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(void**)a = null;
	}

	[SecuritySafeCritical]
	internal unsafe static YelpResultLocator_t GetYelpResultLocator(cpm* a)
	{
		IntPtr intPtr = new IntPtr(*(void**)a);
		GCHandle handle = (GCHandle)intPtr;
		return (YelpResultLocator_t)handle.Target;
	}

	internal static int CountLeafGroups(IList<DisplayGroup_t> aSources)
	{
		// Sums vtc over every source; an empty list gives 0.
		int num = 0;
		IEnumerator<DisplayGroup_t> enumerator = aSources.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				DisplayGroup_t current = enumerator.Current;
				num = vtc(current) + num;
			}
		}
		finally
		{
			IEnumerator<DisplayGroup_t> enumerator2 = enumerator;
			if (enumerator2 != null)
			{
				enumerator2.Dispose();
			}
		}
		return num;
	}

	internal static IList<DisplayGroup_t> GetDisplayableGroups()
	{
		IList<DisplayGroup_t> list = new List<DisplayGroup_t>();
		using (IEnumerator<DisplayGroup_t> enumerator = GetDisplayGroupManager().Groups.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				DisplayGroup_t current = enumerator.Current;
				// Groups for which vtc returns 0 are dropped first, the AllData group included.
				if (vtc(current) == 0)
				{
					continue;
				}
				bool flag4 = (object)current == (object)qvp().AllData;
				bool flag5 = flag4;
				bool flag6 = flag5;
				if (flag6)
				{
					list.Add(current);
				}
				else
				{
					// Any group other than AllData is kept unless it is a ListTag_t, a
					// ListFolderTag_t or a bc.Adventure_t.
					bool flag7 = !(current is ListTag_t) && !(current is ListFolderTag_t) && !(current is bc.Adventure_t);
					bool flag8 = flag7;
					bool flag9 = flag8;
					if (flag9)
					{
						list.Add(current);
					}
				}
			}
		}
		return list;
	}

	internal unsafe static void FreeStdList(Standard.cpr* a)
	{
		// Deletes the object whose 32-bit address is held at a; the slot is not cleared.
		long num = (long)((ulong)(*(uint*)a));
		delete((void*)num);
	}

	internal unsafe static Standard.cpw* InitNodeLink(Standard.cpw* a, Standard.cpu* _Pnode, Standard.cpv* _Plist)
	{
		*(Standard.cpu**)a = _Pnode;
		return a;
	}
}
