using System;
using System.Runtime.InteropServices;
using bc;

/// <summary>
/// The program's selection (bc.SelectionImpl_t, 152 bytes) as the selection functions of
/// Module1.SelectionEvents.cs read it: the display-group-updated proxy's handle at 108, the selected display
/// group's handle at 112, the selection, database and adventure events' handles at 116, 124 and
/// 128, and the sorted order's handle at 148.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>Builds the selection in aMemory around its three events objects; nothing is selected yet.</summary>
	internal static SelectionImpl_t* ConstructSelectionImpl(SelectionImpl_t* aMemory, SelectionEvents_t aEvents, DatabaseEventsImpl_t aDatabaseEvents, AdventureEventsImpl_t aAdventureEvents)
	{
		for (int vIndex = 0; vIndex < 152; vIndex++)
		{
			((byte*)aMemory)[vIndex] = 0;
		}
		AllocDelegateProxyHandle((DelegateProxyHandle*)((byte*)aMemory + 108));
		AllocDisplayGroupHandle((DisplayGroupHandle*)((byte*)aMemory + 112));
		*(int*)((byte*)aMemory + 116) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(aEvents));
		*(int*)((byte*)aMemory + 124) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(aDatabaseEvents));
		*(int*)((byte*)aMemory + 128) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(aAdventureEvents));
		AllocSortedOrderHandle((SortedOrderHandle*)((byte*)aMemory + 148));
		return aMemory;
	}

	/// <summary>The database events object whose GC handle stands at aHandle (null while the handle holds none).</summary>
	internal static DatabaseEventsImpl_t GetDatabaseEventsFromHandle(DatabaseEventsHandle* aHandle)
	{
		return *(int*)aHandle == 0 ? null : (DatabaseEventsImpl_t)GCHandle.FromIntPtr((IntPtr)(*(int*)aHandle)).Target;
	}

	/// <summary>
	/// The registered group with the id becomes the selected one (at 112): the items selected in
	/// the group before are let go first (listeners told before), and the selection's listeners
	/// are told after. An id no group has changes nothing.
	/// </summary>
	internal static void ApplySelectedGroup(SelectionImpl_t* aImpl, Guid aId)
	{
		if (!GetDisplayGroupManager().Exists(aId))
		{
			return;
		}
		NotifyBeforeSelectionChanged(aImpl);
		SetDisplayGroupHandleTarget((DisplayGroupHandle*)((byte*)aImpl + 112), GetDisplayGroupManager()[aId]);
		NotifySelectionChanged(aImpl);
		GetSelectionEventsImpl((SelectionEventsHandle*)((byte*)aImpl + 116)).OnDisplayGroupSelectionChanged(GetDisplayGroupManager()[aId]);
	}
}
