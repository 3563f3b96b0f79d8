using System;
using System.Runtime.InteropServices;

/// <summary>
/// The C++ runtime's heap. The code keeps pointers in 32-bit ints, so every block lies below 2 GB:
/// on a 64-bit process the heap maps its own chunks low (mmap at addresses below 2 GB); a 32-bit process
/// takes them from the process heap. Blocks are kept in power-of-two size classes with a 16-byte
/// header that holds the class (blocks are 16-byte aligned on 64-bit); blocks larger than the biggest class get a mapping of their own.
/// </summary>
internal static unsafe class NativeHeap_t
{
	private const int cHeader = 16;
	private const int cMinShift = 4;
	private const int cMaxShift = 20;
	private const int cChunkSize = 16 << 20;
	private const int cLarge = -1;

	private static readonly object mLock = new object();
	private static readonly int[] mFreeLists = new int[cMaxShift + 1];
	private static byte* mChunkNext;
	private static byte* mChunkEnd;

	[DllImport("libc", SetLastError = true)]
	private static extern IntPtr mmap(IntPtr aAddress, UIntPtr aLength, int aProtection, int aFlags, int aFd, IntPtr aOffset);

	[DllImport("libc", SetLastError = true)]
	private static extern int munmap(IntPtr aAddress, UIntPtr aLength);

	/// <summary>Hands out aSize zeroed bytes, 16-byte aligned, below 2 GB.</summary>
	internal static void* Allocate(uint aSize)
	{
		int vShift = cMinShift;
		while (vShift <= cMaxShift && (1u << vShift) < aSize)
		{
			vShift++;
		}
		byte* vBlock;
		if (vShift > cMaxShift)
		{
			vBlock = MapLow((ulong)aSize + cHeader);
			*(int*)vBlock = cLarge;
			*(uint*)(vBlock + 4) = aSize;
			return vBlock + cHeader;
		}
		lock (mLock)
		{
			int vFree = mFreeLists[vShift];
			if (vFree != 0)
			{
				vBlock = (byte*)vFree;
				mFreeLists[vShift] = *(int*)(vBlock + cHeader);
			}
			else
			{
				int vTotal = (1 << vShift) + cHeader;
				if (mChunkNext == null || mChunkEnd - mChunkNext < vTotal)
				{
					mChunkNext = MapLow(cChunkSize);
					mChunkEnd = mChunkNext + cChunkSize;
				}
				vBlock = mChunkNext;
				mChunkNext += vTotal;
			}
		}
		*(int*)vBlock = vShift;
		Clear(vBlock + cHeader, 1u << vShift);
		return vBlock + cHeader;
	}

	/// <summary>Gives a block back; null is ignored, as in C++.</summary>
	internal static void Free(void* aPointer)
	{
		if (aPointer == null)
		{
			return;
		}
		byte* vBlock = (byte*)aPointer - cHeader;
		int vShift = *(int*)vBlock;
		if (vShift == cLarge)
		{
			if (IntPtr.Size == 4)
			{
				Marshal.FreeHGlobal((IntPtr)vBlock);
			}
			else
			{
				munmap((IntPtr)vBlock, (UIntPtr)(*(uint*)(vBlock + 4) + (ulong)cHeader));
			}
			return;
		}
		if (vShift < cMinShift || vShift > cMaxShift)
		{
			throw new InvalidOperationException("delete of a pointer that the native heap did not hand out");
		}
		lock (mLock)
		{
			*(int*)(vBlock + cHeader) = mFreeLists[vShift];
			mFreeLists[vShift] = (int)vBlock;
		}
	}

	private static byte* MapLow(ulong aLength)
	{
		if (IntPtr.Size == 4)
		{
			byte* vHeap = (byte*)Marshal.AllocHGlobal((IntPtr)(long)aLength);
			Clear(vHeap, (uint)aLength);
			return vHeap;
		}
		// PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE (the same on x86-64
		// and aarch64, which has no MAP_32BIT): each 64 KB-aligned address from 256 MB up is tried until one is free.
		IntPtr vMemory = new IntPtr(-1);
		ulong vStep = (aLength + 0xFFFF) & ~0xFFFFUL;
		for (ulong vHint = 0x10000000; vMemory == new IntPtr(-1) && vHint + aLength <= 0x80000000UL; vHint += vStep)
		{
			vMemory = mmap((IntPtr)(long)vHint, (UIntPtr)aLength, 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
		}
		if (vMemory == new IntPtr(-1) || (ulong)vMemory + aLength > 0x80000000UL)
		{
			throw new OutOfMemoryException("no memory below 2 GB for the native heap");
		}
		return (byte*)vMemory;
	}

	private static void Clear(byte* aStart, uint aCount)
	{
		for (uint vIndex = 0; vIndex < aCount; vIndex++)
		{
			aStart[vIndex] = 0;
		}
	}
}

internal partial class Module1
{
	internal static unsafe void* @new(uint size)
	{
		return NativeHeap_t.Allocate(size);
	}

	/// <summary>The same delete for callers that hold the pointer as an int.</summary>
	internal static unsafe void delete(int pointer)
	{
		NativeHeap_t.Free((void*)pointer);
	}

	/// <summary>Sets count bytes at destination to the low byte of value.</summary>
	internal static unsafe void* memset(void* destination, int value, int count)
	{
		for (int vIndex = 0; vIndex < count; vIndex++)
		{
			((byte*)destination)[vIndex] = (byte)value;
		}
		return destination;
	}

	/// <summary>Copies count bytes; the ranges may overlap.</summary>
	internal static unsafe void* memmove(void* destination, void* source, uint count)
	{
		byte* vTarget = (byte*)destination;
		byte* vSource = (byte*)source;
		if (vTarget <= vSource || vTarget >= vSource + count)
		{
			for (uint vIndex = 0; vIndex < count; vIndex++)
			{
				vTarget[vIndex] = vSource[vIndex];
			}
		}
		else
		{
			for (uint vIndex = count; vIndex > 0; vIndex--)
			{
				vTarget[vIndex - 1] = vSource[vIndex - 1];
			}
		}
		return destination;
	}

	internal static unsafe void* GdipAlloc(uint size)
	{
		return NativeHeap_t.Allocate(size);
	}

	internal static unsafe void GdipFree(void* pointer)
	{
		NativeHeap_t.Free(pointer);
	}

	internal static unsafe void* OperatorNew(uint size)
	{
		return NativeHeap_t.Allocate(size);
	}

	internal static unsafe void OperatorDelete(void* pointer)
	{
		NativeHeap_t.Free(pointer);
	}

	// The runtime's container and handle helpers under the other names the code gives the same
	// native objects (the decompiled code names one type several ways).
	internal static unsafe void FreeStorage(uint storage) { NativeHeap_t.Free((void*)storage); }
	internal static unsafe void ClearStringVector(Standard.ju* self) { ClearStringVector((Standard.StringVector*)self); }
	internal static unsafe void ClearVector(Standard.ks* self) { ClearVector((Standard.NativeVector*)self); }
	internal static unsafe void DestroyArk(Standard.NativeOwner* self) { DestroyArk((Standard.ark*)self); }
	internal static unsafe void FreeContactInfos(Standard.ContactInfoList* list) { FreeContactInfos((Standard.bbt*)list); }
	internal static unsafe void ReleaseSetStorage(Standard.SetStorage* list) { ReleaseSetStorage((Standard.aqj*)list); }
	internal static unsafe bool IsSymbolEqualToOptional(gdb.Symbol_t* value, App.Core.OptionalSymbol* optional) { return IsSymbolEqualToOptional(value, (App.Core.aga*)optional); }
	internal static unsafe bool IsOptionalEqualToOptional(App.Core.DoubleValue* value, App.Core.OptionalDouble* optional) { return IsOptionalEqualToOptional(value, (App.Core.bbs*)optional); }
	internal static unsafe bool IsDisplayModeEqualToOptional(gdb.DisplayMode_t* value, App.Core.OptionalDisplayMode* optional) { return IsDisplayModeEqualToOptional(value, (App.Core.bby*)optional); }
	internal static unsafe bool IsOptionalNotGreater(Standard.NativeString* value, App.Core.OptionalString* optional) { return IsOptionalNotGreater(value, (App.Core.kv*)optional); }
	internal static unsafe void NotifyGeocacheVisitInsert(int selection, long* key, gdb.GeocacheVisit_t* value) { NotifyGeocacheVisitInsert((bc.SelectionImpl_t*)selection, key, value); }
	internal static unsafe void NotifyGeocacheVisitUpdate(int selection, long* key, gdb.GeocacheVisit_t* value) { NotifyGeocacheVisitUpdate((bc.SelectionImpl_t*)selection, key, value); }

	/// <summary>The managed proxy a delegate slot's GC handle holds.</summary>
	internal static unsafe bc.GdbDisplayLayer_t.delegate_proxy_type GetGcHandleTarget(DelegateSlot* slot)
	{
		return (bc.GdbDisplayLayer_t.delegate_proxy_type)GCHandle.FromIntPtr(new IntPtr(*(int*)slot)).Target;
	}

	/// <summary>The background worker the handle's GC handle holds (AssignBackgroundWorker set it).</summary>
	internal static unsafe System.ComponentModel.BackgroundWorker GetBackgroundWorker(BackgroundWorkerHandle* handle)
	{
		return (System.ComponentModel.BackgroundWorker)GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Target;
	}

	/// <summary>The download events object the sink's GC handle holds.</summary>
	internal static unsafe bo.ThreadBinaryDownloadEventsImpl_t GetDownloadEventSink(DownloadEventSink* sink)
	{
		return (bo.ThreadBinaryDownloadEventsImpl_t)GCHandle.FromIntPtr(new IntPtr(*(int*)sink)).Target;
	}

	/// <summary>The progress dialog the handle's GC handle holds (SetGcHandleTarget set it).</summary>
	internal static unsafe bc.ProgressDialog_t GetProgressDialog(ProgressHandle* handle)
	{
		return (bc.ProgressDialog_t)GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Target;
	}

	internal static unsafe bc.ActiveDataImplBase_t.delegate_proxy_type GetHandleTarget(DelegateProxyHandle* holder) { return GetHandleTarget((ans*)holder); }
	internal static unsafe DelegateProxyHandle* SetHandleTarget(DelegateProxyHandle* holder, bc.ActiveDataImplBase_t.delegate_proxy_type target) { SetHandleTarget((ans*)holder, target); return holder; }

	/// <summary>Degrees in a radian.</summary>
	internal const double ipe = 180.0 / Math.PI;

	internal const double HoursPerDay = 24.0;
	internal const double MinutesPerHour = 60.0;
	internal const double SecondsPerMinute = 60.0;

	// Statics of the native code's own initializers: each scaled value is its 32-bit raw value
	// times 2^-32 (InitRandomUnitValue, ScaleToUnitFactor, UpdateNormalizedRandom, InitScale,
	// UpdateScaledValue, ScaleRandomValue, Init*ScaledValue).
	internal static uint iwa;
	internal static double iwj;
	internal static uint unitScaleBase;
	internal static double unitScaleFactor;
	internal static uint RandomState;
	internal static double NormalizedRandom;
	internal static uint RandMax;
	internal static double RandScale;
	internal static uint lah;
	internal static double laj;
	internal static uint gjq;
	internal static double gjs;
	internal static uint FirstRawValue;
	internal static double FirstScaledValue;
	internal static uint SecondRawValue;
	internal static double SecondScaledValue;
	internal static uint ThirdRawValue;
	internal static double ThirdScaledValue;

	/// <summary>The culture's LCID once GetCachedLcid has looked it up; bit 1 of the guard marks it done.</summary>
	internal static uint cachedLcidGuard;
	internal static ushort cachedLcid;

	/// <summary>The allocator tag handed to the capability list's fill.</summary>
	internal static readonly object enq = new object();
}
