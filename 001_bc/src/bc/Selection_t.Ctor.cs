using System;
using System.Runtime.InteropServices;

namespace bc
{
	internal unsafe partial class Selection_t
	{
		/// <summary>
		/// Made once, through Singleton_t. The native selection (SelectionImpl_t, 152 bytes, zeroed:
		/// an empty selection) holds its managed parts in GC handles at the offsets that
		/// Module1.SelectionEvents's accessors read: the display group updates' proxy (108), the selected
		/// display group (112), the selection events (116), the database events (124), the
		/// adventure events (128) and the sorted order (148). The selection follows display group
		/// updates until Unregister.
		/// </summary>
		private Selection_t()
		{
			mImpl = (SelectionImpl_t*)Module1.@new(152);
			Module1.memset(mImpl, 0, 152);
			Module1.AllocDelegateProxyHandle((DelegateProxyHandle*)((byte*)mImpl + 108));
			Module1.AllocDisplayGroupHandle((DisplayGroupHandle*)((byte*)mImpl + 112));
			AllocHandle((byte*)mImpl + 116);
			AllocHandle((byte*)mImpl + 124);
			AllocHandle((byte*)mImpl + 128);
			Module1.AllocSortedOrderHandle((SortedOrderHandle*)((byte*)mImpl + 148));
			Module1.SetSelectionEvents((msclr.SelectionEventsGcRoot*)((byte*)mImpl + 116), new SelectionEventsImpl_t());
			Module1.SetDatabaseEvents((msclr.DatabaseEventsGcRoot*)((byte*)mImpl + 124), new DatabaseEventsImpl_t());
			Module1.SetAdventureEvents((msclr.AdventureEventsGcRoot*)((byte*)mImpl + 128), new AdventureEventsImpl_t());
			Module1.GetDisplayGroupManager().DisplayGroupUpdated += new DisplayGroupUpdatedHandler_t(Module1.GetOrCreateDelegateProxy((msclr.delegate_map.@internal.DelegateMap*)((byte*)mImpl + 104), mImpl).DisplayGroupUpdated);
		}

		/// <summary>An empty GC handle in the 4-byte slot, as AllocDisplayGroupHandle makes one.</summary>
		private static void AllocHandle(byte* aSlot)
		{
			*(int*)aSlot = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
		}
	}
}
