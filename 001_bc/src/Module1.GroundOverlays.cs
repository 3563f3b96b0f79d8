/*
 * Low-level helpers that work directly on native object layouts whose pointers are stored in
 * 32-bit int slots: owning pointer holders, vectors of 232-byte download records, tree node
 * chains, GDI+ font and graphics wrappers, and print-layer callbacks. The vector-like structures
 * share one layout, with the first element at offset 0, the end of the used part at 4 and the end
 * of capacity at 8. AppendDownload grows that layout through ReserveDownloadSlots, and the Release
 * methods destroy or free the buffer and then zero all three words. The Clone methods deep-copy an
 * owned pointee into fresh memory, and the Allocate methods reject element counts whose byte size
 * would overflow 32 bits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;

internal partial class Module1
{
	/// <summary>
	/// Reinterprets the record holder as an unlock holder and passes it to mom, the same call
	/// AssignUnlock uses to empty a holder when the source is null.
	/// </summary>
	internal static unsafe void ClearHolder(App.Core.RecordHandle* holder)
	{
		mom((App.Core.UnlockHolder*)holder);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.LookAtHolder* AssignLookAtHolder(App.Core.LookAtHolder* target, App.Core.LookAtHolder* aOther)
	{
		// The copy goes through CloneDegreesBox, which allocates a new object and copy-constructs
		// it from aOther's pointee; target is returned so calls can be chained.
		CloneDegreesBox((App.Core.DegreesBoxHolder*)target, (App.Core.DegreesBoxHolder*)aOther);
		return target;
	}

	internal static unsafe void ClearDownloads(Standard.DownloadVector* downloads)
	{
		ReleaseDownloads(downloads);
	}

	internal static unsafe void AppendDownload(Standard.DownloadVector* downloads, net.Download_t* _Val)
	{
		// Word 4 is the end of the used elements; word 0 is the first element and word 8 is the
		// end of capacity, so the vector is full when the end reaches word 8.
		uint last = (uint)(*(int*)((nint)downloads + 4));
		// An argument inside [first, last) is an element of this same vector, and growing the
		// buffer would move it, so its position must be saved as an index first.
		bool isOwnElement = (nuint)(nint)_Val < last && (uint)(*(int*)downloads) <= (nuint)(nint)_Val;
		net.Download_t* source = _Val;
		if (isOwnElement)
		{
			// The index is the byte distance divided by the 232-byte stride; for example, _Val at
			// first + 464 gives index 2.
			nint index = ((nint)_Val - *(int*)downloads) / 232;
			if ((int)last == *(int*)((nint)downloads + 8))
			{
				ReserveDownloadSlots(downloads, 1u);
			}
			// Re-derives the source from the possibly reallocated buffer: index 2 becomes new
			// first + 464, so the copy never reads freed memory.
			source = (net.Download_t*)(index * 232 + *(int*)downloads);
		}
		else if ((int)last == *(int*)((nint)downloads + 8))
		{
			ReserveDownloadSlots(downloads, 1u);
		}
		// The slot is read after any reserve because reserving can replace the buffer and change
		// word 4.
		net.Download_t* slot = (net.Download_t*)*(int*)((nint)downloads + 4);
		bool constructed = false;
		// If CopyConstructDownload throws, constructed stays false and delete(slot, slot) runs.
		// The exception then propagates before word 4 is advanced, so the element count is
		// unchanged.
		try
		{
			if (slot != null)
			{
				CopyConstructDownload(slot, source);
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
		*(int*)((nint)downloads + 4) = *(int*)((nint)downloads + 4) + 232;
	}

	internal static unsafe void FreeVectorBuffer(Standard.VectorHandle* vector)
	{
		// Frees the buffer at word 0 without destroying elements or resetting the other words, so
		// the caller must handle both.
		delete((void*)*(int*)vector);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.LookAtHandle* AssignLookAtHandle(App.Core.LookAtHandle* target, App.Core.LookAtHandle* aOther)
	{
		CloneLookAt((App.Core.LookAtPtr*)target, (App.Core.LookAtPtr*)aOther);
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.IconHolder* AssignIconHolder(App.Core.IconHolder* target, App.Core.IconHolder* aOther)
	{
		CloneIcon((App.Core.IconPtr*)target, (App.Core.IconPtr*)aOther);
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.DegreesBoxHandle* AssignDegreesBoxHandle(App.Core.DegreesBoxHandle* target, App.Core.DegreesBoxHandle* aOther)
	{
		AssignDegreesBoxPtr((App.Core.DegreesBoxPtr*)target, (App.Core.DegreesBoxPtr*)aOther);
		return target;
	}

	internal static unsafe void AddRefCount(App.Core.RefCountedHandle* handle)
	{
		// A zero word means no shared counter is attached; otherwise the count kept at offset 4 of
		// the counter object is raised by one.
		uint counter = (uint)(*(int*)handle);
		if (counter != 0u)
		{
			App.Core.RefCounter_t* refCounter = (App.Core.RefCounter_t*)counter;
			*(int*)((nint)refCounter + 4) = *(int*)((nint)refCounter + 4) + 1;
		}
	}

	internal static unsafe void DestroyDownloadRange(Standard.DownloadVector* downloads, net.Download_t* _First, net.Download_t* _Last)
	{
		net.Download_t* current = _First;
		// Steps 232 bytes at a time until it reaches _Last, so both pointers must lie on the same
		// element grid; equal pointers destroy nothing.
		while ((nint)current != (nint)_Last)
		{
			DestroyDownload(current);
			current = (net.Download_t*)((nint)current + 232);
		}
	}

	internal static unsafe void ReleaseDownloads(Standard.DownloadVector* downloads)
	{
		// A null first pointer means no buffer, so repeated calls do nothing once the words have
		// been zeroed.
		if (*(int*)downloads != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)downloads);
			// Elements are destroyed before their buffer is freed, and all three words are then
			// zeroed so the vector reads as empty.
			DestroyDownloadRange(downloads, (net.Download_t*)*(int*)downloads, (net.Download_t*)*(int*)((nint)downloads + 4));
			delete((void*)*(int*)downloads);
			*(int*)downloads = 0;
			*(int*)((nint)downloads + 4) = 0;
			*(int*)((nint)downloads + 8) = 0;
		}
	}

	/// <summary>
	/// Only _Parg is stored; _Pvector is accepted but not used.
	/// </summary>
	internal static unsafe Standard.VectorProxy* InitVectorProxy(Standard.VectorProxy* proxy, net.Download_t* _Parg, Standard._Container_base0* _Pvector)
	{
		*(int*)proxy = (int)_Parg;
		return proxy;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.LookAtPtr* CloneLookAt(App.Core.LookAtPtr* target, App.Core.LookAtPtr* aOther)
	{
		gdb.KmlGroundOverlay_t.LookAtType_t* copy = null;
		// A null source leaves copy null, so the target also becomes null. Otherwise a 40-byte
		// object is allocated and copy-constructed through str.
		if (*(int*)aOther != 0)
		{
			gdb.KmlGroundOverlay_t.LookAtType_t* memory = (gdb.KmlGroundOverlay_t.LookAtType_t*)@new(40u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					copy = str(memory, (gdb.KmlGroundOverlay_t.LookAtType_t*)*(int*)aOther);
				}
				constructed = true;
			}
			finally
			{
				// Runs only when the constructor throws. The fresh memory is freed and the
				// exception continues, and target is not written.
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
		}
		*(int*)target = (int)copy;
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.IconPtr* CloneIcon(App.Core.IconPtr* target, App.Core.IconPtr* aOther)
	{
		gdb.KmlGroundOverlay_t.Icon_t* copy = null;
		if (*(int*)aOther != 0)
		{
			// Same pattern as CloneLookAt with a 96-byte object copied by CopyConstructKmlIcon; a
			// null source yields a null target.
			gdb.KmlGroundOverlay_t.Icon_t* memory = (gdb.KmlGroundOverlay_t.Icon_t*)@new(96u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					copy = CopyConstructKmlIcon(memory, (gdb.KmlGroundOverlay_t.Icon_t*)*(int*)aOther);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
		}
		*(int*)target = (int)copy;
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.DegreesBoxHolder* CloneDegreesBox(App.Core.DegreesBoxHolder* target, App.Core.DegreesBoxHolder* aOther)
	{
		gdb.KmlGroundOverlay_t.DegreesBox_t* copy = null;
		if (*(int*)aOther != 0)
		{
			// Same pattern with a 96-byte DegreesBox copied by CopyConstructDegreesBox.
			gdb.KmlGroundOverlay_t.DegreesBox_t* memory = (gdb.KmlGroundOverlay_t.DegreesBox_t*)@new(96u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					copy = CopyConstructDegreesBox(memory, (gdb.KmlGroundOverlay_t.DegreesBox_t*)*(int*)aOther);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
		}
		*(int*)target = (int)copy;
		return target;
	}

	/// <summary>
	/// Both words are zeroed before suc runs so it sees a defined state; its result then becomes
	/// word 0. The tag and _Al arguments are not read.
	/// </summary>
	internal static unsafe Standard.VectorHandle* InitEmptyVector(Standard.VectorHandle* vector, Standard.ur* tag, Standard.bxx* _Al)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)vector = (int)suc((Standard.bxy*)vector);
		return vector;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.UnlockHolder* AssignUnlock(App.Core.UnlockHolder* target, App.Core.UnlockHolder* aRhs)
	{
		// Self-assignment is skipped, so the held object is never overwritten with itself.
		if ((nint)target != (nint)aRhs)
		{
			uint value = (uint)(*(int*)aRhs);
			if (value != 0u)
			{
				// A non-null source is copied into the target, reusing the target's existing
				// object when there is one.
				AssignUnlockValue(target, (gdb.JnxDeviceUnlock_t*)value);
			}
			else
			{
				// A null source empties the target through mom.
				mom(target);
			}
		}
		return target;
	}

	internal static unsafe void AssignUnlockValue(App.Core.UnlockHolder* holder, gdb.JnxDeviceUnlock_t* aValue)
	{
		// An existing object is overwritten in place through pkh. Otherwise a 72-byte object is
		// allocated and constructed by mpf, and the holder is set only after construction
		// succeeds.
		uint existing = (uint)(*(int*)holder);
		if (existing != 0u)
		{
			pkh((gdb.JnxDeviceUnlock_t*)existing, aValue);
		}
		else
		{
			gdb.JnxDeviceUnlock_t* memory = (gdb.JnxDeviceUnlock_t*)@new(72u);
			gdb.JnxDeviceUnlock_t* copy = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					copy = mpf(memory, aValue);
				}
				constructed = true;
			}
			finally
			{
				// When mpf throws, the new memory is freed and the holder keeps its null value.
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
			*(int*)holder = (int)copy;
		}
	}

	/// <summary>
	/// Zeroes both words, then stores suh's result in word 0; the allocator argument is unused.
	/// </summary>
	internal static unsafe Standard.RootVector* InitRootVector(Standard.RootVector* vector, Standard.bxz* allocator)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)vector = (int)suh(vector);
		return vector;
	}

	/// <summary>
	/// Same as InitRootVector but fills word 0 from sui.
	/// </summary>
	internal static unsafe Standard.RootVectorAlt* InitRootVectorAlt(Standard.RootVectorAlt* vector, Standard.byb* allocator)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)vector = (int)sui(vector);
		return vector;
	}

	/// <summary>
	/// Stores only the node pointer; _Plist is ignored.
	/// </summary>
	internal static unsafe Standard.TreeIterator* InitTreeIterator(Standard.TreeIterator* iterator, Standard.NodeBlock72* _Pnode, Standard.byg* _Plist)
	{
		*(int*)iterator = (int)_Pnode;
		return iterator;
	}

	internal static unsafe Standard.NodeBlock72* AllocateNodes72(uint _Count, Standard.NodeBlock72* typeHint)
	{
		// A zero count returns null without allocating.
		if (_Count == 0u)
		{
			return null;
		}
		// The limit is the largest count whose byte size fits in 32 bits: 59652323 * 72 =
		// 4294967256, while 59652324 * 72 would wrap. Larger counts, or a null result from new, go
		// to RaiseOutOfMemory.
		if (_Count <= 59652323u)
		{
			void* memory = @new(_Count * 72u);
			if (memory != null)
			{
				return (Standard.NodeBlock72*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe Standard.EntryBlock272* AllocateEntries272(uint _Count, Standard.EntryBlock272* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 15790320 * 272 = 4294967040, the last multiple of 272 below 2^32.
		if (_Count <= 15790320u)
		{
			void* memory = @new(_Count * 272u);
			if (memory != null)
			{
				return (Standard.EntryBlock272*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe Standard.EntryBlock308* AllocateEntries308(uint _Count, Standard.EntryBlock308* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 13944699 * 308 = 4294967292, so the product cannot wrap.
		if (_Count <= 13944699u)
		{
			void* memory = @new(_Count * 308u);
			if (memory != null)
			{
				return (Standard.EntryBlock308*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe Standard.EntryBlock80* AllocateEntries80(uint _Count, Standard.EntryBlock80* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 53687091 * 80 = 4294967280, the highest count that fits.
		if (_Count <= 53687091u)
		{
			void* memory = @new(_Count * 80u);
			if (memory != null)
			{
				return (Standard.EntryBlock80*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe Standard.EntryBlockAlt80* AllocateEntriesAlt80(uint _Count, Standard.EntryBlockAlt80* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// Same 80-byte limit as AllocateEntries80.
		if (_Count <= 53687091u)
		{
			void* memory = @new(_Count * 80u);
			if (memory != null)
			{
				return (Standard.EntryBlockAlt80*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe bc.DownloadStatus_t* CopyAssignStatus(bc.DownloadStatus_t* target, bc.DownloadStatus_t* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		// The third word is a shared counter pointer. After it is copied, both statuses hold a
		// reference, so the count at offset 4 is raised; a zero pointer is copied without
		// counting.
		int counter = *(int*)((nint)source + 8);
		*(int*)((nint)target + 8) = counter;
		if (counter != 0)
		{
			App.Core.RefCounter_t* refCounter = (App.Core.RefCounter_t*)counter;
			*(int*)((nint)refCounter + 4) = *(int*)((nint)refCounter + 4) + 1;
		}
		return target;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsEqualPointer(Standard.byu* left, Standard.byu* _Right)
	{
		// Compares only the first word of each operand, so two values match when they hold the
		// same pointer.
		return *(int*)left == *(int*)_Right;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.MultipartHolder* CloneMultipartPost(App.Core.MultipartHolder* target, App.Core.MultipartHolder* aOther)
	{
		net.MultipartFormPost_t* copy = null;
		// A null source gives a null target. Otherwise 12 bytes are allocated and filled by
		// CopyMultipartFormPost, and copy is set only after that returns.
		if (*(int*)aOther != 0)
		{
			net.MultipartFormPost_t* memory = (net.MultipartFormPost_t*)@new(12u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					net.MultipartFormPost_t* source = (net.MultipartFormPost_t*)*(int*)aOther;
					CopyMultipartFormPost((Standard.aiw*)memory, (Standard.aiw*)source);
					copy = memory;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
		}
		*(int*)target = (int)copy;
		return target;
	}

	internal static unsafe Standard.byt* CopyPointerValue(Standard.bza* source, Standard.byt* target)
	{
		*(int*)target = *(int*)source;
		return target;
	}

	internal static unsafe Standard.byv* CopyBlockPointer(Standard.bzb* source, Standard.byv* target)
	{
		*(int*)target = *(int*)source;
		return target;
	}

	/// <summary>
	/// A null _Ptr skips construction but still counts as success, so nothing is deleted.
	/// </summary>
	internal static unsafe void ConstructWithCleanup(Standard.byh* allocator, Standard.bxr* _Ptr, Standard.bxr* source)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ssr(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe map.OverlayChangeInfo_t* ResetOverlayChange(map.OverlayChangeInfo_t* info)
	{
		// InitializeBox fills the box at the front. Then the ints at 20 and 24, the byte at 28,
		// and the balance's int and flag byte at 32 and 36 are zeroed.
		InitializeBox((geo.Box_t*)info);
		*(int*)((nint)info + 20) = 0;
		*(int*)((nint)info + 24) = 0;
		*(sbyte*)((nint)info + 28) = 0;
		App.Core.CreditBalance* balance = (App.Core.CreditBalance*)((nint)info + 32);
		*(int*)balance = 0;
		*(sbyte*)((nint)balance + 4) = 0;
		return info;
	}

	internal static bc.OverlayManager_t GetOverlayManager()
	{
		// Every caller gets the same shared instance.
		return NativeInterop.Singleton_t<bc.OverlayManager_t>.Instance;
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe System.Guid GetGuidFromHandle(akw* handle)
	{
		System.IntPtr pointer = new System.IntPtr(*(int*)handle);
		// Word 0 must hold a live GCHandle; a zero value makes this conversion throw
		// InvalidOperationException.
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		// Unboxing throws InvalidCastException when the handle's target is not a Guid.
		return (System.Guid)gcHandle.Target;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualToPointer(int* lhs, App.Core.qf* rhs)
	{
		// The byte at offset 4 of rhs acts as a presence flag. When it is clear, mni is never
		// called and the result is true (not equal); otherwise the value mni points to is compared
		// with *lhs.
		bool isEqual = *(byte*)((nint)rhs + 4) != 0 && *mni((App.Core.qc*)rhs) == *lhs;
		return !isEqual;
	}

	internal static unsafe Standard.ajv* AllocateRecords72(uint _Count, Standard.ajv* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// Same 72-byte limit as AllocateNodes72.
		if (_Count <= 59652323u)
		{
			void* memory = @new(_Count * 72u);
			if (memory != null)
			{
				return (Standard.ajv*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe akw* CopyAssignHandle(akw* target, akw* r)
	{
		System.IntPtr sourcePointer = new System.IntPtr(*(int*)r);
		System.Runtime.InteropServices.GCHandle sourceHandle = (System.Runtime.InteropServices.GCHandle)sourcePointer;
		// Allocates a second GCHandle to the same object instead of sharing r's handle, so each
		// holder can free its own handle independently.
		System.IntPtr copy = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(sourceHandle.Target);
		*(int*)target = (int)copy.ToPointer();
		return target;
	}

	internal static unsafe void ConstructOverlayChangeWithCleanup(Standard.akj* allocator, map.OverlayChangeInfo_t* _Ptr, map.OverlayChangeInfo_t* source)
	{
		bool constructed = false;
		try
		{
			// A null _Ptr skips the copy and counts as success; a throwing copy triggers
			// delete(_Ptr, _Ptr) before the exception continues.
			if (_Ptr != null)
			{
				CopyConstructOverlayChangeInfo(_Ptr, source);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void FreeAndClearPointer(App.Core.bzi* holder)
	{
		// Zeroing after delete lets a repeated call or a later destructor see null instead of a
		// freed pointer.
		delete((void*)*(int*)holder);
		*(int*)holder = 0;
	}

	internal static unsafe void FreeAndClearSolidPointer(App.Core.bzj* holder)
	{
		delete((void*)*(int*)holder);
		*(int*)holder = 0;
	}

	internal static unsafe void FreeSolidBackgroundParam(plt.SolidBackgroundParam_t* param)
	{
		// The color pointer lives at offset 4; it is freed and then nulled for the same reason.
		App.Core.bzj* colorHolder = (App.Core.bzj*)((nint)param + 4);
		delete((void*)*(int*)colorHolder);
		*(int*)colorHolder = 0;
	}

	/// <summary>
	/// Copies field by field: the byte at 0, the ints at 4 to 20, the float at 24, the ints at 28
	/// to 36, and the bytes at 40 and 41, then returns target.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe plt.AreaPlotParam_t* CopyAssignAreaPlotParam(plt.AreaPlotParam_t* target, plt.AreaPlotParam_t* source)
	{
		*(byte*)target = *(byte*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)target + 12) = *(int*)((nint)source + 12);
		*(int*)((nint)target + 16) = *(int*)((nint)source + 16);
		*(int*)((nint)target + 20) = *(int*)((nint)source + 20);
		*(float*)((nint)target + 24) = *(float*)((nint)source + 24);
		*(int*)((nint)target + 28) = *(int*)((nint)source + 28);
		*(int*)((nint)target + 32) = *(int*)((nint)source + 32);
		*(int*)((nint)target + 36) = *(int*)((nint)source + 36);
		*(byte*)((nint)target + 40) = *(byte*)((nint)source + 40);
		*(byte*)((nint)target + 41) = *(byte*)((nint)source + 41);
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.bzj* CopyAssignSolidHolder(App.Core.bzj* target, App.Core.bzj* aOther)
	{
		CloneColor((App.Core.bzo*)target, (App.Core.bzo*)aOther);
		return target;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe App.Core.bzo* CloneColor(App.Core.bzo* target, App.Core.bzo* aOther)
	{
		gdi.Color_t* copy = null;
		if (*(int*)aOther != 0)
		{
			// A color occupies 4 bytes, so one int copy reproduces it; a null source gives a null
			// target.
			gdi.Color_t* memory = (gdi.Color_t*)@new(4u);
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					gdi.Color_t* sourceColor = (gdi.Color_t*)*(int*)aOther;
					*(int*)memory = *(int*)sourceColor;
					copy = memory;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)memory);
				}
			}
		}
		*(int*)target = (int)copy;
		return target;
	}

	internal static System.Drawing.Rectangle NormalizeRectangle(System.Drawing.Rectangle aBox)
	{
		// Flips negative extents so width and height become positive while covering the same area:
		// X 10 with Width -4 becomes X 6 with Width 4.
		System.Drawing.Rectangle box = aBox;
		if (box.Width < 0)
		{
			box.X = box.X + box.Width;
			box.Width = -box.Width;
		}
		if (box.Height < 0)
		{
			box.Y = box.Y + box.Height;
			box.Height = -box.Height;
		}
		return box;
	}

	internal static void RefreshDriverCheck(bc.ApplicationOptions_t aOptions)
	{
		// Runs the check again on every call and overwrites the stored result.
		aOptions.DriverCheckResult = RunDriverCheck();
	}

	internal static unsafe void ReleaseMarqueeImpl(bc.PersistentMarqueeImpl_t* marquee)
	{
		// Passes the int at offset 12 of the marquee to xrq.
		xrq(*(int*)((nint)marquee + 12));
	}

	internal static bc.PhotoWaypointStackManager_t GetPhotoWaypointStack()
	{
		return bc.PhotoWaypointStackManager_t.Instance;
	}

	internal static unsafe void DisposeRegion(gdi.Region_t* region)
	{
		DestroyRegionBase((App.Core.RegionBase_t*)region);
	}

	/// <summary>
	/// Converts int to float, which is exact while each value's magnitude stays at or below 2^24.
	/// </summary>
	internal static unsafe gdi.Rect_t* ConvertRectangleToRect(gdi.Rect_t* target, System.Drawing.Rectangle aRectangle)
	{
		*(float*)target = aRectangle.X;
		*(float*)((nint)target + 4) = aRectangle.Y;
		*(float*)((nint)target + 8) = aRectangle.Width;
		*(float*)((nint)target + 12) = aRectangle.Height;
		return target;
	}

	internal static unsafe void DestroyVectorStorage(Standard.cbl* list)
	{
		ReleaseVectorStorage(list);
	}

	internal static unsafe void ReleaseVectorStorage(Standard.cbl* list)
	{
		// A null first pointer means nothing to release. Otherwise the buffer is freed without any
		// per-element destruction, and all three words are zeroed.
		if (*(int*)list != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)list);
			delete((void*)*(int*)list);
			*(int*)list = 0;
			*(int*)((nint)list + 4) = 0;
			*(int*)((nint)list + 8) = 0;
		}
	}

	internal static unsafe void ResetCommunicationsError(iol.Exception_t* error)
	{
		yff((App.Core.CommunicationsError_t*)error);
	}

	internal static unsafe void ResetBadFrame(iol.BadFrame_t* error)
	{
		yff((App.Core.CommunicationsError_t*)error);
	}

	internal static void InitRandomUnitValue()
	{
		// The factor equals 2^-32, so an iwa value in the unsigned 32-bit range maps into [0, 1).
		iwj = iwa * 2.3283064365386963e-10;
	}

	internal static unsafe void FreeStorage(Standard.ccp* storage)
	{
		delete((void*)*(int*)storage);
	}

	/// <summary>
	/// Returns result unchanged; iterator is not read or written.
	/// </summary>
	internal static unsafe Standard.ccw* CopyAssignIdentity(Standard.ccw* iterator, Standard.ccw* result)
	{
		return result;
	}

	internal static unsafe void ReleaseContainerStorage(Standard.cco* list)
	{
		if (*(int*)list != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)list);
			delete((void*)*(int*)list);
			*(int*)list = 0;
			*(int*)((nint)list + 4) = 0;
			*(int*)((nint)list + 8) = 0;
		}
	}

	internal static unsafe void ReleaseSetStorage(Standard.aqj* list)
	{
		if (*(int*)list != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)list);
			delete((void*)*(int*)list);
			*(int*)list = 0;
			*(int*)((nint)list + 4) = 0;
			*(int*)((nint)list + 8) = 0;
		}
	}

	internal static unsafe void DeallocateNode(Standard.ccv* tree, Standard.cdg* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal static unsafe void DestroyTreeNodes(Standard.cch* tree, Standard.cdg* _Rootnode)
	{
		Standard.cdg* node = _Rootnode;
		// A nonzero byte at offset 13 ends the walk. Each node first recurses into the child at
		// offset 8 and then continues the loop with the child at offset 0, so recursion goes down
		// one side only.
		while (*(sbyte*)((nint)node + 13) == 0)
		{
			DestroyTreeNodes(tree, (Standard.cdg*)*(int*)((nint)node + 8));
			Standard.cdg* next = (Standard.cdg*)*(int*)node;
			delete((void*)node);
			node = next;
		}
	}

	internal static unsafe Standard.adx* AllocateNodes52(uint _Count, Standard.adx* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 82595524 * 52 = 4294967248, the highest count that fits.
		if (_Count <= 82595524u)
		{
			void* memory = @new(_Count * 52u);
			if (memory != null)
			{
				return (Standard.adx*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe Standard.cdg* AllocateNodes32(uint _Count, Standard.cdg* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 134217727 * 32 = 4294967264.
		if (_Count <= 134217727u)
		{
			void* memory = @new(_Count * 32u);
			if (memory != null)
			{
				return (Standard.cdg*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe void DestroyNewNode(Standard.aeb* list, Standard.adx* _Newnode)
	{
		// The payload at offset 16 is destroyed by nxf before the node's memory is freed.
		nxf((Standard.aeg*)((nint)_Newnode + 16));
		delete((void*)_Newnode);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsReady(bc.PrintCanvasImageBase_t* canvas)
	{
		// The image is always reported ready, and the page-begin and viewport hooks below do
		// nothing.
		return true;
	}

	internal static unsafe void OnPrintPageBegin(bc.PrintCanvasImageBase_t* canvas)
	{
	}

	/// <summary>
	/// Both extents are set to zero; the write order has no effect.
	/// </summary>
	internal static unsafe gdi.Size_t* GetZeroSize(bc.PrintCanvasImageBase_t* canvas, gdi.Size_t* result)
	{
		*(float*)((nint)result + 4) = 0f;
		*(float*)result = 0f;
		return result;
	}

	internal static unsafe gdi.Rect_t* GetZeroRect(bc.PrintCanvasImageBase_t* canvas, gdi.Rect_t* result)
	{
		*(float*)result = 0f;
		*(float*)((nint)result + 4) = 0f;
		*(float*)((nint)result + 8) = 0f;
		*(float*)((nint)result + 12) = 0f;
		return result;
	}

	internal static unsafe void OnPrintViewport(bc.PrintCanvasImageBase_t* canvas, gdi.Rect_t* borders)
	{
	}

	internal static unsafe void ApplyHighQualityGraphics(bc.PrintCanvasImageBase_t* canvas, Gdiplus.Graphics* aGraphics)
	{
		// Each setter's failure is stored at offset 4 of the wrapper. Later calls still run, so a
		// later failure overwrites an earlier one, and success never clears a stored status.
		Gdiplus.Status status = GdipSetSmoothingMode(*(int*)aGraphics, Gdiplus.SmoothingMode.SmoothingModeAntiAlias);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)aGraphics + 4) = (int)status;
		}
		status = GdipSetTextRenderingHint(*(int*)aGraphics, Gdiplus.TextRenderingHint.TextRenderingHintAntiAlias);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)aGraphics + 4) = (int)status;
		}
		status = GdipSetCompositingQuality(*(int*)aGraphics, Gdiplus.CompositingQuality.CompositingQualityHighQuality);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)aGraphics + 4) = (int)status;
		}
		status = GdipSetInterpolationMode(*(int*)aGraphics, Gdiplus.InterpolationMode.InterpolationModeHighQuality);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)aGraphics + 4) = (int)status;
		}
		// Page units are set to points, so later drawing coordinates are read as points.
		status = GdipSetPageUnit(*(int*)aGraphics, Gdiplus.Unit.UnitPoint);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)aGraphics + 4) = (int)status;
		}
	}

	internal static unsafe Gdiplus.Bitmap* RenderMapImage(bc.PrintCanvasMapImage_t* canvas, geo.Position_t* aMapCenter, gdi.Rect_t* aMapScreenExtents, uint aZoomLevel)
	{
		// Renders only when the word at offset 4 is zero; otherwise the existing bitmap is reused.
		// The wait cursor is shown during rendering.
		if (*(int*)((nint)canvas + 4) == 0)
		{
			GetApplication().MainWindowHandle.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// tbq receives the extents before RenderPrintMapImage draws into the canvas.
			tbq((bc.PrintCanvasImageBase_t*)canvas, aMapScreenExtents);
			RenderPrintMapImage(canvas, aMapCenter, aMapScreenExtents, aZoomLevel);
			GetApplication().MainWindowHandle.Cursor = System.Windows.Forms.Cursors.Default;
		}
		// Returns the canvas bitmap in both cases, whether it was just rendered or already
		// present.
		return GetPrintCanvasBitmap((bc.PrintCanvasImageBase_t*)canvas);
	}

	/// <summary>
	/// Zeroes both words, then stores tcm's result in word 0.
	/// </summary>
	internal static unsafe Standard.auh* InitRootVectorBuffer(Standard.auh* vector)
	{
		*(int*)vector = 0;
		*(int*)((nint)vector + 4) = 0;
		*(int*)vector = (int)tcm((Standard.aur*)vector);
		return vector;
	}

	internal static unsafe void ReleaseRootBuffer(Standard.auo* vector)
	{
		delete((void*)*(int*)vector);
	}

	/// <summary>
	/// Uses the same setup as InitRootVectorBuffer; _Parg and _Al are not read.
	/// </summary>
	internal static unsafe Standard.aum* InitVectorWithAllocator(Standard.aum* tree, App.Core.cea* _Parg, Standard.ceb* _Al)
	{
		*(int*)tree = 0;
		*(int*)((nint)tree + 4) = 0;
		*(int*)tree = (int)tcm((Standard.aur*)tree);
		return tree;
	}

	internal static unsafe void DestroyRootNodes(Standard.aum* tree, Standard.auq* _Rootnode)
	{
		Standard.auq* node = _Rootnode;
		// Uses the same walk as DestroyTreeNodes: it recurses through offset 8, loops through
		// offset 0 and stops at a node whose byte at 13 is set.
		while (*(sbyte*)((nint)node + 13) == 0)
		{
			DestroyRootNodes(tree, (Standard.auq*)*(int*)((nint)node + 8));
			Standard.auq* next = (Standard.auq*)*(int*)node;
			delete((void*)node);
			node = next;
		}
	}

	internal static unsafe Standard.auq* AllocateNodes20(uint _Count, Standard.auq* typeHint)
	{
		if (_Count == 0u)
		{
			return null;
		}
		// 214748364 * 20 = 4294967280.
		if (_Count <= 214748364u)
		{
			void* memory = @new(_Count * 20u);
			if (memory != null)
			{
				return (Standard.auq*)memory;
			}
		}
		RaiseOutOfMemory();
		return null;
	}

	internal static unsafe void OnCopyrightPosition(bc.PrintLayerCopyright_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnCopyrightCircle(bc.PrintLayerCopyright_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	internal static unsafe int GetCopyrightOrder(bc.PrintLayerCopyright_t* layer)
	{
		return 3;
	}

	internal static unsafe map.RenderPhase_t GetCopyrightRenderPhase(bc.PrintLayerCopyright_t* layer)
	{
		return (map.RenderPhase_t)1;
	}

	internal static unsafe int GetFindResultsOrder(bc.PrintLayerFindResults_t* layer)
	{
		return 4;
	}

	internal static unsafe map.RenderPhase_t GetFindResultsRenderPhase(bc.PrintLayerFindResults_t* layer)
	{
		return (map.RenderPhase_t)2;
	}

	internal static unsafe void OnFindResultsPosition(bc.PrintLayerFindResults_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnFindResultsCircle(bc.PrintLayerFindResults_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnFindResultsEnd(bc.PrintLayerFindResults_t* layer)
	{
	}

	internal static unsafe void AddFindResult(bc.PrintLayerFindResults_t* layer, Standard.NativeString* aText, geo.Position_t* aPosition, Standard.NativeString* aDescription)
	{
		// The layer pointer is moved back 4 bytes before the call, so the callee receives an
		// address 4 bytes before the one passed in. The position now comes before the text.
		AddPrintFindResult((bc.PrintLayerFindResults_t*)((nint)layer - 4), aPosition, aText, aDescription);
	}

	internal static unsafe void AddFindResult(bc.PrintLayerFindResults_t* layer, Standard.NativeString* aText, geo.Region_t* aRegion, Standard.NativeString* aDescription)
	{
		// The region overload makes the same 4-byte pointer shift and the same argument
		// reordering.
		AddPrintFindResult((bc.PrintLayerFindResults_t*)((nint)layer - 4), aRegion, aText, aDescription);
	}

	internal static unsafe void DisposeCemStorage(App.Core.cdv* storage)
	{
		// Forwards to DisposeRegionHolder, which destroys and frees a non-null region but leaves
		// the holder's word unchanged.
		DisposeRegionHolder((Standard.cem*)storage);
	}

	internal static unsafe void ReleaseCekBuffer(App.Core.IntHandle* buffer)
	{
		// Frees the buffer and nulls the word so a later release finds null.
		delete((void*)*(int*)buffer);
		*(int*)buffer = 0;
	}

	internal static unsafe void ReleaseBupContainer(Standard.RectList* list)
	{
		ReleaseBupStorage(list);
	}

	internal static unsafe void ResetBupEnd(Standard.RectList* list)
	{
		// Sets the end equal to the first pointer, which empties the list but keeps its buffer and
		// capacity.
		ReleaseContainerBase((Standard._Container_base0*)list);
		*(int*)((nint)list + 4) = *(int*)list;
	}

	internal static unsafe void DisposeRegionHolder(Standard.cem* holder)
	{
		gdi.Region_t* region = (gdi.Region_t*)*(int*)holder;
		if (region != null)
		{
			DestroyRegionBase((App.Core.RegionBase_t*)region);
			delete((void*)region);
		}
	}

	internal static unsafe void ReleaseBupStorage(Standard.RectList* list)
	{
		if (*(int*)list != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)list);
			delete((void*)*(int*)list);
			*(int*)list = 0;
			*(int*)((nint)list + 4) = 0;
			*(int*)((nint)list + 8) = 0;
		}
	}

	internal static unsafe void OnFooterPosition(bc.PrintLayerFooter_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnFooterCircle(bc.PrintLayerFooter_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	internal static unsafe int GetFooterOrder(bc.PrintLayerFooter_t* layer)
	{
		return 7;
	}

	internal static unsafe map.RenderPhase_t GetFooterRenderPhase(bc.PrintLayerFooter_t* layer)
	{
		return (map.RenderPhase_t)1;
	}

	internal static unsafe void DisposeFontFamilyHolder(App.Core.ces* holder)
	{
		DeleteFontFamilyObject((Standard.cev*)holder);
	}

	internal static unsafe void DisposeFontHolder(App.Core.cet* holder)
	{
		DeleteFontObject((Standard.ceu*)holder);
	}

	internal static unsafe void DeleteFontObject(Standard.ceu* holder)
	{
		// The native font handle at word 0 is released first through GdipDeleteFont, then the
		// wrapper memory is freed through GdipFree. A null holder does nothing.
		Gdiplus.Font* font = (Gdiplus.Font*)*(int*)holder;
		if (font != null)
		{
			GdipDeleteFont(*(int*)font);
			GdipFree((void*)font);
		}
	}

	internal static unsafe void DeleteFontFamilyObject(Standard.cev* holder)
	{
		// Same two-step release for a font family.
		Gdiplus.FontFamily* family = (Gdiplus.FontFamily*)*(int*)holder;
		if (family != null)
		{
			GdipDeleteFontFamily(*(int*)family);
			GdipFree((void*)family);
		}
	}

	internal static unsafe void ReplaceFontPointer(Standard.ceu* holder, Gdiplus.Font* _Ptr)
	{
		Gdiplus.Font* current = (Gdiplus.Font*)*(int*)holder;
		// The old font is deleted only when it differs from _Ptr and is non-null, so passing the
		// current font keeps it alive. The holder then takes _Ptr, which may be null.
		if ((nint)_Ptr != (nint)current && current != null)
		{
			GdipDeleteFont(*(int*)current);
			GdipFree((void*)current);
		}
		*(int*)holder = (int)_Ptr;
	}
}
