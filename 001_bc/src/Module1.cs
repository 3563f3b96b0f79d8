/*
 * Provides helper routines that work on native-layout objects (trees, strings, vectors, file
 * buffers, optional values) by reading and writing fields at fixed byte offsets, plus a few
 * managed helpers for time offsets, culture codes, substring matching, logging and event
 * forwarding. Strings keep their length at offset 16 and capacity at offset 20, and their
 * characters sit either inline or in a separate buffer whose address is at offset 0, depending on
 * capacity. Constructors zero those two fields and call TidyString or TidyNarrowString before any
 * assignment, so the storage starts empty. Native objects reach managed objects through GCHandle
 * values stored as ints inside them, which must be allocated and given a target before their
 * getters are used.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Frees the block whose address is stored in the holder's first four bytes; the holder and
	/// that stored address are left as they are.
	/// </summary>
	internal static unsafe void FreeBuffer(Standard.BufferHolder* self)
	{
		delete((void*)*(int*)self);
	}

	/// <summary>
	/// Zeroes both words and then stores the head node from CreateHeadNode in the first word; the
	/// comparator and allocator arguments are never read, and the second word stays zero.
	/// </summary>
	internal static unsafe Standard.Tree* InitializeFromAllocator(Standard.Tree* self, Standard.TreeCompareArg* _Parg, Standard.TreeAllocator* _Al)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = CreateHeadNode((Standard.TreeStorage*)self);
		return self;
	}

	/// <summary>
	/// Two iterators are equal only when their first words, the node addresses they hold, match.
	/// </summary>
	internal static unsafe bool AreEqual(Standard.TreeIteratorBase* self, Standard.TreeIteratorBase* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	internal static unsafe Standard.TreeHandle* CopyHandle(Standard.Tree* self, Standard.TreeHandle* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal static unsafe void FreeNode(Standard.TreeStorage* self, Standard.TreeNode* _Pnode)
	{
		delete((void*)_Pnode);
	}

	/// <summary>
	/// The container argument is ignored; the iterator holds nothing but the node address.
	/// </summary>
	internal static unsafe Standard.TreeIterator* InitIterator(Standard.TreeIterator* self, Standard.TreeNode* _Pnode, Standard.TreeContainer* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Frees a subtree by recursing into the node linked at offset 8 and then moving on through the
	/// link at offset 0, so only one direction of links adds recursion depth. A nonzero byte at
	/// offset 13 ends the walk, and the node carrying it is never freed here.
	/// </summary>
	internal static unsafe void DestroyTree(Standard.Tree* self, Standard.TreeNode* _Rootnode)
	{
		Standard.TreeNode* node = _Rootnode;
		if (*((sbyte*)_Rootnode + 13) == 0)
		{
			do
			{
				DestroyTree(self, (Standard.TreeNode*)*(int*)((byte*)node + 8));
				// The next node is read before the current one is deleted; reading it afterwards
				// would touch freed memory.
				node = (Standard.TreeNode*)*(int*)node;
				// The value held from offset 16 is destroyed before the node's block is freed.
				DestroyTreeValue((Standard.TreeValue*)((byte*)_Rootnode + 16), 0u);
				delete((void*)_Rootnode);
				_Rootnode = node;
			}
			while (*((sbyte*)node + 13) == 0);
		}
	}

	/// <summary>
	/// Same setup as InitializeFromAllocator, with the allocator argument unused.
	/// </summary>
	internal static unsafe Standard.TreeStorage* InitializeMap(Standard.TreeStorage* self, Standard.TreeAllocator* allocator)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)self = CreateHeadNode(self);
		return self;
	}

	internal static unsafe void DiscardPointer(Standard.NodeAllocator* self, Standard.TreeNode** _Ptr)
	{
	}

	/// <summary>
	/// A zero count returns null without allocating. Each node takes 64 bytes, so counts above
	/// 67108863 are refused: 67108864 × 64 is 2^32, which would wrap the uint product to 0.
	/// </summary>
	internal static unsafe Standard.TreeNode* AllocateNodes(uint _Count, Standard.TreeNode* hint)
	{
		void* nodes = null;
		if (_Count != 0u)
		{
			if (67108863u < _Count)
			{
				// Null is returned after RaiseOutOfMemory, so a caller sees null if that call
				// returns.
				RaiseOutOfMemory();
				return null;
			}
			nodes = @new(_Count * 64u);
			if (nodes == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.TreeNode*)nodes;
	}

	/// <summary>
	/// Does what one step of DestroyTree does: destroys the value at offset 16, then frees the
	/// node.
	/// </summary>
	internal static unsafe void DeallocateNode(Standard.Tree* self, Standard.TreeNode* _Newnode)
	{
		DestroyTreeValue((Standard.TreeValue*)((byte*)_Newnode + 16), 0u);
		delete((void*)_Newnode);
	}

	/// <summary>
	/// After the reset, AssignSubstring copies from position 0 with uint.MaxValue as the count, the
	/// largest value the parameter can hold.
	/// </summary>
	internal static unsafe Standard.NativeString* AssignString(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyString(self, false, 0u);
		AssignSubstring(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	/// <summary>
	/// Compares UTF-16 code units as unsigned numbers and returns -1, 0 or 1 at the first
	/// difference. For example, "ab" against "ac" with count 2 matches 'a', then 'b' (0x62) is
	/// below 'c' (0x63), giving -1. Swapping the arguments gives 1.
	/// </summary>
	internal static unsafe int CompareChars(char* _First1, char* _First2, uint _Count)
	{
		uint remaining = _Count;
		char* right = _First2;
		char* left = _First1;
		while (0u < remaining)
		{
			if (*(ushort*)left != *(ushort*)right)
			{
				int result = -1;
				// Equal units were ruled out above, so "not below" here means "above".
				if ((uint)(*(ushort*)left) >= (uint)(*(ushort*)right))
				{
					result = -result;
				}
				return result;
			}
			left += 1;
			right += 1;
			remaining -= 1u;
		}
		return 0;
	}

	/// <summary>
	/// A capacity of 8 or more means _Right's characters are in a separate buffer addressed at
	/// offset 0; below 8 they are inline at the start of the object. Each string's full length is
	/// compared.
	/// </summary>
	internal static unsafe int CompareStrings(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		char* data;
		if (8u <= (uint)(*(int*)((byte*)_Right + 20)))
		{
			data = (char*)*(int*)_Right;
		}
		else
		{
			data = (char*)_Right;
		}
		return CompareSubstring(self, 0u, (uint)(*(int*)((byte*)self + 16)), data, (uint)(*(int*)((byte*)_Right + 16)));
	}

	/// <summary>
	/// Uses the same data lookup as CompareStrings and is true only when the full comparison is
	/// negative.
	/// </summary>
	internal static unsafe bool IsLessThan(Standard.NativeString* _Left, Standard.NativeString* _Right)
	{
		char* data;
		if (8u <= (uint)(*(int*)((byte*)_Right + 20)))
		{
			data = (char*)*(int*)_Right;
		}
		else
		{
			data = (char*)_Right;
		}
		return CompareSubstring(_Left, 0u, (uint)(*(int*)((byte*)_Left + 16)), data, (uint)(*(int*)((byte*)_Right + 16))) < 0;
	}

	internal static unsafe Standard.NativeString* ClearString(Standard.NativeString* self)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyString(self, false, 0u);
		return self;
	}

	/// <summary>
	/// The narrow-string counterpart of AssignString, using the same length and capacity fields.
	/// </summary>
	internal static unsafe Standard.NativeOverlayId* AssignWideString(Standard.NativeOverlayId* self, Standard.NativeOverlayId* _Right)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyNarrowString(self, false, 0u);
		AssignNarrowSubstring(self, _Right, 0u, uint.MaxValue);
		return self;
	}

	/// <summary>
	/// Finds the byte length by scanning for the zero terminator; "abc" stops with the cursor three
	/// bytes in, giving 3, and an empty string gives 0 without entering the loop.
	/// </summary>
	internal static unsafe Standard.NativeOverlayId* AssignNarrowString(Standard.NativeOverlayId* self, sbyte* _Ptr)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyNarrowString(self, false, 0u);
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			sbyte* cursor = _Ptr;
			do
			{
				cursor += 1;
			}
			while (*cursor != 0);
			length = (uint)(cursor - _Ptr);
		}
		AssignNarrowCharacters(self, _Ptr, length);
		return self;
	}

	internal static unsafe void DestroyNarrowString(Standard.NativeOverlayId* self)
	{
		TidyNarrowString(self, true, 0u);
	}

	internal static unsafe void ThrowRuntimeError(Standard.runtime_error* self)
	{
		RaiseException((Standard.exception*)self);
	}

	/// <summary>
	/// The file buffer embedded at offset 104 is destroyed first, and then that same address is
	/// passed to DestroyIosBase.
	/// </summary>
	internal static unsafe void DestroyStream(Standard.NativeFileStream* self)
	{
		Standard.NativeFileStream* buffer = (Standard.NativeFileStream*)((byte*)self + 104);
		DestroyFileBuffer(buffer);
		DestroyIosBase((Standard.StreamBase*)buffer);
	}

	/// <summary>
	/// Maps one bit set onto another: a missing bit 1 adds 4, a missing bit 2 adds 2, bit 8 is
	/// kept, and bit 4 becomes 16. For example, 0 gives 6, 1|2 gives 0, and 2|8 gives 12.
	/// </summary>
	internal static unsafe int ComputeOpenMode(Standard.FileBuffer* self, int _Mode)
	{
		int mode = 0;
		int initial;
		if ((_Mode & 1) != 0)
		{
			initial = mode;
		}
		else
		{
			initial = 4;
		}
		mode = initial;
		if ((_Mode & 2) == 0)
		{
			mode |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			mode |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			mode |= 16;
		}
		return mode;
	}

	/// <summary>
	/// Bit 1 of the word at offset 60 marks an open file. Only then is pending output flushed,
	/// through the converter when GetConverter returns one and directly otherwise, and the released
	/// file object freed. The buffer areas, the word at 56 and the bit are reset in every case.
	/// </summary>
	internal static unsafe void CloseStream(Standard.FileBuffer* self)
	{
		if ((*(int*)((byte*)self + 60) & 1) != 0)
		{
			if (GetConverter((Standard.StreamBuffer*)self) != null)
			{
				FlushConverted((Standard.StreamBuffer*)self);
			}
			else
			{
				FlushPending((Standard.StreamBuffer*)self);
			}
			void* released = (void*)ReleaseFile((Standard.StreamBuffer*)self);
			delete(released);
		}
		SetGetArea((Standard.StreamBuffer*)self, 0, 0, 0);
		SetPutArea((Standard.StreamBuffer*)self, 0, 0);
		*(int*)((byte*)self + 56) = 0;
		*(int*)((byte*)self + 60) = (*(int*)((byte*)self + 60) & -2);
	}

	/// <summary>
	/// An inline source has size + 1 code units copied, terminator included, so a 3-character
	/// string moves 8 bytes. A heap source hands its buffer address to self, and its own pointer is
	/// zeroed. Size and capacity are copied last in both cases.
	/// </summary>
	internal static unsafe void MoveString(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		if ((uint)(*(int*)((byte*)_Right + 20)) < 8u)
		{
			uint count = (uint)(*(int*)((byte*)_Right + 16) + 1);
			if (count != 0u)
			{
				memmove((void*)self, (void*)_Right, count << 1);
			}
		}
		else
		{
			// After this branch the buffer is reachable only through self, because _Right's
			// pointer is zeroed below.
			char** target = (char**)self;
			bool assigned = false;
			try
			{
				if (self == null)
				{
					assigned = true;
				}
				else
				{
					*(int*)self = *(int*)_Right;
					assigned = true;
				}
			}
			finally
			{
				if (!assigned)
				{
					delete((void*)target, (void*)self);
				}
			}
			*(int*)_Right = 0;
		}
		*(int*)((byte*)self + 16) = *(int*)((byte*)_Right + 16);
		*(int*)((byte*)self + 20) = *(int*)((byte*)_Right + 20);
		// _Right is tidied only after its length and capacity have been copied into self.
		TidyString(_Right, false, 0u);
	}

	/// <summary>
	/// Self's fields are reset before the move, so MoveString writes into empty storage.
	/// </summary>
	internal static unsafe Standard.NativeString* ConstructFromString(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyString(self, false, 0u);
		MoveString(self, _Right);
		return self;
	}

	/// <summary>
	/// Assigning a string to itself is skipped.
	/// </summary>
	internal static unsafe Standard.NativeString* AssignStringIfDifferent(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		if (self != _Right)
		{
			AssignSubstring(self, _Right, 0u, uint.MaxValue);
		}
		return self;
	}

	/// <summary>
	/// This two-argument delete has an empty body, so the call to it in MoveString's finally block
	/// has no effect.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Unlike AssignCStringFromPointer, it does not reset the fields at 16 and 20, so it runs on an
	/// already constructed string. The length counts UTF-16 units up to the zero unit, so "hi"
	/// gives 2.
	/// </summary>
	internal static unsafe Standard.NativeString* AssignCStringLength(Standard.NativeString* self, char* _Ptr)
	{
		uint length;
		if (*(ushort*)_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			char* cursor = _Ptr;
			do
			{
				cursor += 1;
			}
			while (*(short*)cursor != 0);
			length = (uint)(cursor - _Ptr);
		}
		return AssignCharacters(self, _Ptr, length);
	}

	internal static unsafe Standard.NativeString* AssignCStringFromPointer(Standard.NativeString* self, char* _Ptr)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyString(self, false, 0u);
		uint length;
		if (*(ushort*)_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			char* cursor = _Ptr;
			do
			{
				cursor += 1;
			}
			while (*(short*)cursor != 0);
			length = (uint)(cursor - _Ptr);
		}
		AssignCharacters(self, _Ptr, length);
		return self;
	}

	internal static unsafe void DiscardStringPointer(Standard.StringAllocator* self, char** _Ptr)
	{
	}

	internal static unsafe void DestroyString(Standard.NativeString* self)
	{
		TidyString(self, true, 0u);
	}

	/// <summary>
	/// Acts only when the new capacity is at least the current size and differs from the current
	/// capacity. With size 5 and capacity 7, a request for 20 grows the string, restores the size
	/// to 5 and writes a terminator at index 5 of whichever buffer the new capacity selects. A
	/// request for 3 does nothing.
	/// </summary>
	internal static unsafe void ResizeString(Standard.NativeString* self, uint _Newcap)
	{
		uint size = (uint)(*(int*)((byte*)self + 16));
		if (size <= _Newcap && *(int*)((byte*)self + 20) != (int)_Newcap)
		{
			uint length = size;
			if (GrowString(self, _Newcap, true))
			{
				*(int*)((byte*)self + 16) = (int)length;
				char* data;
				if (8u <= (uint)(*(int*)((byte*)self + 20)))
				{
					data = (char*)*(int*)self;
				}
				else
				{
					data = (char*)self;
				}
				*(short*)((byte*)data + (int)(length * 2u)) = 0;
			}
		}
	}

	/// <summary>
	/// Measures the zero-terminated wide string the same way AssignCStringLength does, then appends
	/// that many units.
	/// </summary>
	internal static unsafe Standard.NativeString* AppendCString(Standard.NativeString* self, char* _Ptr)
	{
		uint length;
		if (*(ushort*)_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			char* cursor = _Ptr;
			do
			{
				cursor += 1;
			}
			while (*(short*)cursor != 0);
			length = (uint)(cursor - _Ptr);
		}
		return AppendCharacters(self, _Ptr, length);
	}

	internal static unsafe Standard.NativeString* AppendString(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		return AppendSubstring(self, _Right, 0u, uint.MaxValue);
	}

	/// <summary>
	/// Unlike ConstructFromString, it tidies self with the true flag before taking _Right's
	/// contents. Moving a string onto itself is skipped so its own storage is not tidied away
	/// before it is read.
	/// </summary>
	internal static unsafe Standard.NativeString* ReplaceString(Standard.NativeString* self, Standard.NativeString* _Right)
	{
		if (self != _Right)
		{
			TidyString(self, true, 0u);
			MoveString(self, _Right);
		}
		return self;
	}

	/// <summary>
	/// Returns the seconds from the Unix epoch to a later fixed UTC instant. GpsToUnixSeconds adds
	/// this offset and UnixToGpsSeconds subtracts it, so one undoes the other up to double
	/// rounding.
	/// </summary>
	internal static double GetUnixEpochSeconds()
	{
		return (new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}

	internal static double GpsToUnixSeconds(double aGpsSeconds)
	{
		return Module1.GetUnixEpochSeconds() + aGpsSeconds;
	}

	internal static double UnixToGpsSeconds(double aSeconds)
	{
		return aSeconds - Module1.GetUnixEpochSeconds();
	}

	/// <summary>
	/// The culture's LCID is cut to 16 bits and passed through MapLcid with the table from
	/// GetLcidMap. A null culture returns 1033 without mapping.
	/// </summary>
	internal static unsafe ushort GetCultureLcid()
	{
		CultureInfo cultureInfo = Cli.Infrastructure.Resources.GetCultureInfo();
		if (cultureInfo != null)
		{
			ushort lCID = (ushort)cultureInfo.LCID;
			return MapLcid(GetLcidMap(), lCID);
		}
		return 1033;
	}

	/// <summary>
	/// Gives the length of the byte array that the handle at offset 4 refers to.
	/// </summary>
	internal static unsafe uint GetResourceLength(an.ManagedCustomResource_t* self)
	{
		return (uint)Module1.GetPinnedBytes((ByteArrayHandle*)((byte*)self + 4)).Length;
	}

	/// <summary>
	/// Bit 0 of the guard is set before the lookup, so once GetCultureLcid returns, later calls use
	/// the cached value. If it throws, the finally block clears that bit (4294967294 is every bit
	/// but bit 0), so the next call tries again.
	/// </summary>
	internal static ushort GetCachedLcid()
	{
		if ((Module1.cachedLcidGuard & 1u) == 0u)
		{
			Module1.cachedLcidGuard |= 1u;
			bool initialized = false;
			try
			{
				Module1.cachedLcid = Module1.GetCultureLcid();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					Module1.cachedLcidGuard &= 4294967294u;
				}
			}
		}
		return Module1.cachedLcid;
	}

	/// <summary>
	/// Turns the stored int back into a GCHandle, frees it and zeroes the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle(ByteArrayHandle* self)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)self);
		gchandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// A target that is not a byte array makes the cast throw InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe byte[] GetPinnedBytes(ByteArrayHandle* self)
	{
		return (byte[])((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Narrow strings switch to a separate buffer at capacity 16 instead of 8, because their
	/// characters are one byte each.
	/// </summary>
	internal static unsafe void LogToConsoleMessage(@base.system.LogLevel aLogLevel, Standard.NativeOverlayId* aLog)
	{
		sbyte* text;
		if (16u <= (uint)(*(int*)((byte*)aLog + 20)))
		{
			text = (sbyte*)*(int*)aLog;
		}
		else
		{
			text = (sbyte*)aLog;
		}
		Infrastructure.Logging.Logger.LogToConsole((int)aLogLevel, text);
	}

	internal static unsafe void LogToFileMessage(@base.system.LogLevel aLogLevel, Standard.NativeOverlayId* aLog)
	{
		sbyte* text;
		if (16u <= (uint)(*(int*)((byte*)aLog + 20)))
		{
			text = (sbyte*)*(int*)aLog;
		}
		else
		{
			text = (sbyte*)aLog;
		}
		Infrastructure.Logging.Logger.LogToFile((int)aLogLevel, text);
	}

	internal static unsafe void ReleaseBuffer(Standard.ByteBuffer* self)
	{
		Module1.ReleaseBufferStorage(self);
	}

	internal static Common.Dispatcher_t GetDispatcher()
	{
		return Common.Dispatcher_t.Instance;
	}

	/// <summary>
	/// Puts narrow-string storage into its empty state with no characters assigned.
	/// </summary>
	internal static unsafe Standard.NativeOverlayId* InitializeNarrowString(Standard.NativeOverlayId* self)
	{
		*(int*)((byte*)self + 16) = 0;
		*(int*)((byte*)self + 20) = 0;
		TidyNarrowString(self, false, 0u);
		return self;
	}

	internal static ushort GetLcid()
	{
		return Module1.GetCachedLcid();
	}

	/// <summary>
	/// Only a vector whose first word is nonzero is released. Zeroing all three words afterwards
	/// makes a second call do nothing.
	/// </summary>
	internal static unsafe void ClearVector(Standard.NativeVector* self)
	{
		if (*(int*)self != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((void*)*(int*)self);
			*(int*)self = 0;
			*(int*)((byte*)self + 4) = 0;
			*(int*)((byte*)self + 8) = 0;
		}
	}

	internal static unsafe void ResetVector(Standard.NativeVector* self)
	{
		Module1.ClearVector(self);
	}

	internal static unsafe void NoOpCopyGuard(App.Core.NonCopyable_t* self)
	{
	}

	/// <summary>
	/// Assigns the two 24-byte strings at offsets 0 and 24, then the optional value at 48: an int
	/// with a flag byte at +4. The int is copied only when the source flag is set; otherwise only
	/// the flag is cleared, and the old int stays.
	/// </summary>
	internal static unsafe fnd.AddressFindStreetComponent_t* CopyStreetComponent(fnd.AddressFindStreetComponent_t* self, fnd.AddressFindStreetComponent_t* source)
	{
		Module1.AssignStringIfDifferent((Standard.NativeString*)self, (Standard.NativeString*)source);
		Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)self + 24), (Standard.NativeString*)((byte*)source + 24));
		App.Core.CreditBalance* from = (App.Core.CreditBalance*)((byte*)source + 48);
		App.Core.CreditBalance* to = (App.Core.CreditBalance*)((byte*)self + 48);
		if (to != from)
		{
			if (*((byte*)from + 4) != 0)
			{
				*(int*)to = *(int*)from;
				*((sbyte*)to + 4) = 1;
			}
			else
			{
				*((sbyte*)to + 4) = 0;
			}
		}
		return self;
	}

	/// <summary>
	/// Copies only the two strings, skipping self-assignment for each.
	/// </summary>
	internal static unsafe fnd.AddressFindComponentBase_t* CopyComponentBase(fnd.AddressFindComponentBase_t* self, fnd.AddressFindComponentBase_t* source)
	{
		Module1.AssignStringIfDifferent((Standard.NativeString*)self, (Standard.NativeString*)source);
		Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)self + 24), (Standard.NativeString*)((byte*)source + 24));
		return self;
	}

	/// <summary>
	/// Same as CopyStreetComponent, with a second optional value at offset 56 handled by the same
	/// rule.
	/// </summary>
	internal static unsafe fnd.AddressFindPostalCodeComponent_t* CopyPostalCodeComponent(fnd.AddressFindPostalCodeComponent_t* self, fnd.AddressFindPostalCodeComponent_t* source)
	{
		Module1.AssignStringIfDifferent((Standard.NativeString*)self, (Standard.NativeString*)source);
		Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)self + 24), (Standard.NativeString*)((byte*)source + 24));
		App.Core.CreditBalance* from = (App.Core.CreditBalance*)((byte*)source + 48);
		App.Core.CreditBalance* to = (App.Core.CreditBalance*)((byte*)self + 48);
		if (to != from)
		{
			if (*((byte*)from + 4) != 0)
			{
				*(int*)to = *(int*)from;
				*((sbyte*)to + 4) = 1;
			}
			else
			{
				*((sbyte*)to + 4) = 0;
			}
		}
		App.Core.CreditBalance* secondFrom = (App.Core.CreditBalance*)((byte*)source + 56);
		App.Core.CreditBalance* secondTo = (App.Core.CreditBalance*)((byte*)self + 56);
		if (secondTo != secondFrom)
		{
			if (*((byte*)secondFrom + 4) != 0)
			{
				*(int*)secondTo = *(int*)secondFrom;
				*((sbyte*)secondTo + 4) = 1;
			}
			else
			{
				*((sbyte*)secondTo + 4) = 0;
			}
		}
		return self;
	}

	/// <summary>
	/// Finds aSubstring ignoring case under the current culture and returns that slice of the
	/// original, so the result keeps the original's casing. For example, "Main Street" with
	/// "STREET" matches at 5 and returns "Street". With no match, or a slice that would run past
	/// the end, aSubstring comes back unchanged.
	/// </summary>
	internal static string GetOriginalSubstring(string aOriginalString, string aSubstring)
	{
		int num = aOriginalString.IndexOf(aSubstring, 0, StringComparison.CurrentCultureIgnoreCase);
		if (num != -1 && (long)(num + aSubstring.Length - 1) <= (long)(aOriginalString.Length - 1))
		{
			return aOriginalString.Substring(num, aSubstring.Length);
		}
		return aSubstring;
	}

	/// <summary>
	/// Always destroys the members, but frees the block only when bit 1 of flags is set. The same
	/// pointer is returned either way, so after freeing it must not be dereferenced.
	/// </summary>
	internal static unsafe void* DisposeStreetComponent(fnd.AddressFindStreetComponent_t* self, uint flags)
	{
		Module1.DestroyStreetComponent(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	internal static unsafe void* DisposePostalCodeComponent(fnd.AddressFindPostalCodeComponent_t* self, uint flags)
	{
		Module1.DestroyPostalCodeComponent(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	internal static unsafe void* DisposeDataProvider(fnd.AddressFindComponentDataProvider_t* self, uint flags)
	{
		Module1.DestroyDataProvider(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	internal static unsafe void FreeMapStorage(Standard.MapStorage* self)
	{
		delete((void*)*(int*)self);
	}

	internal static unsafe void FreeMapNode(Standard.MapNodeAllocator* self, Standard.MapNode* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal static unsafe bool AreIteratorsEqual(Standard.MapIteratorBase* self, Standard.MapIteratorBase* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	/// <summary>
	/// Uses the same walk as DestroyTree, but these nodes hold no value to destroy before each is
	/// freed.
	/// </summary>
	internal static unsafe void DestroyMapTree(Standard.MapTree* self, Standard.MapNode* _Rootnode)
	{
		Standard.MapNode* node = _Rootnode;
		if (*((sbyte*)_Rootnode + 13) == 0)
		{
			do
			{
				Module1.DestroyMapTree(self, (Standard.MapNode*)*(int*)((byte*)node + 8));
				node = (Standard.MapNode*)*(int*)node;
				delete((void*)_Rootnode);
				_Rootnode = node;
			}
			while (*((sbyte*)node + 13) == 0);
		}
	}

	internal static unsafe Standard.MapIterator* InitMapIterator(Standard.MapIterator* self, Standard.MapNode* _Pnode, Standard.MapContainer* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Uses the same data lookup as CompareStrings and is true only when the comparison returns
	/// zero.
	/// </summary>
	internal static unsafe bool AreStringsEqual(Standard.NativeString* _Left, Standard.NativeString* _Right)
	{
		char* data;
		if (8u <= (uint)(*(int*)((byte*)_Right + 20)))
		{
			data = (char*)*(int*)_Right;
		}
		else
		{
			data = (char*)_Right;
		}
		return CompareSubstring(_Left, 0u, (uint)(*(int*)((byte*)_Left + 16)), data, (uint)(*(int*)((byte*)_Right + 16))) == 0;
	}

	/// <summary>
	/// Tidies with the true flag, as DestroyString does, and then frees the string object itself
	/// when bit 1 of flags is set.
	/// </summary>
	internal static unsafe void* DisposeString(Standard.NativeString* self, uint flags)
	{
		Module1.TidyString(self, true, 0u);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Elements sit 24 bytes apart. Each one from _First up to, but not including, _Last is tidied,
	/// and equal pointers mean an empty range.
	/// </summary>
	internal static unsafe void DestroyStringRange(Standard.StringVector* self, Standard.NativeString* _First, Standard.NativeString* _Last)
	{
		Standard.NativeString* current = _First;
		if (_First != _Last)
		{
			do
			{
				Module1.TidyString(current, true, 0u);
				current = (Standard.NativeString*)((byte*)current + 24);
			}
			while (current != _Last);
		}
	}

	/// <summary>
	/// Tidies the strings between the first and second words before freeing the block, then zeroes
	/// all three words so a repeated call does nothing.
	/// </summary>
	internal static unsafe void ClearStringVector(Standard.StringVector* self)
	{
		if (*(int*)self != 0)
		{
			ReleaseContainerBase((Standard._Container_base0*)self);
			Module1.DestroyStringRange(self, (Standard.NativeString*)*(int*)self, (Standard.NativeString*)*(int*)((byte*)self + 4));
			delete((void*)*(int*)self);
			*(int*)self = 0;
			*(int*)((byte*)self + 4) = 0;
			*(int*)((byte*)self + 8) = 0;
		}
	}

	internal static unsafe void ResetStringVector(Standard.StringVector* self)
	{
		Module1.ClearStringVector(self);
	}

	/// <summary>
	/// Copies the int only when the source flag at +4 is set; otherwise it only clears self's flag.
	/// Self-assignment is skipped.
	/// </summary>
	internal static unsafe App.Core.OptionalNumber* AssignOptionalLr(App.Core.OptionalNumber* self, App.Core.OptionalNumber* aRhs)
	{
		if (self != aRhs)
		{
			if (*((byte*)aRhs + 4) != 0)
			{
				*(int*)self = *(int*)aRhs;
				*((sbyte*)self + 4) = 1;
			}
			else
			{
				*((sbyte*)self + 4) = 0;
			}
		}
		return self;
	}

	/// <summary>
	/// Follows the same rule as AssignOptionalLr, for CreditBalance values.
	/// </summary>
	internal static unsafe App.Core.CreditBalance* AssignOptionalLs(App.Core.CreditBalance* self, App.Core.CreditBalance* aRhs)
	{
		if (self != aRhs)
		{
			if (*((byte*)aRhs + 4) != 0)
			{
				*(int*)self = *(int*)aRhs;
				*((sbyte*)self + 4) = 1;
			}
			else
			{
				*((sbyte*)self + 4) = 0;
			}
		}
		return self;
	}

	/// <summary>
	/// Copies both the int and the flag every time, even when the flag is clear.
	/// </summary>
	internal static unsafe App.Core.OptionalEntry* CopyEntry(App.Core.OptionalEntry* self, App.Core.OptionalEntry* aOther)
	{
		*(int*)self = *(int*)aOther;
		*((byte*)self + 4) = *((byte*)aOther + 4);
		return self;
	}

	internal static unsafe App.Core.CreditBalance* CopyOptionalValue(App.Core.CreditBalance* self, App.Core.CreditBalance* source)
	{
		*(int*)self = *(int*)source;
		*((byte*)self + 4) = *((byte*)source + 4);
		return self;
	}

	/// <summary>
	/// Clears only the flag byte, so the int is left as it was.
	/// </summary>
	internal unsafe static void ResetOptionalValue(App.Core.CreditBalance* self)
	{
		*((sbyte*)self + 4) = 0;
	}

	/// <summary>
	/// Starts the value as zero with the flag clear.
	/// </summary>
	internal static unsafe App.Core.CreditBalance* InitializeOptionalValue(App.Core.CreditBalance* self)
	{
		*(int*)self = 0;
		*((sbyte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// The layer pointer is not used; the answer comes from the controller's Instance singleton.
	/// </summary>
	internal static unsafe bool ShouldShowAvoidancesFlat(bc.AreaAvoidanceDisplayLayer_t* self)
	{
		return Module1.GetAreaAvoidancesController().ShouldShowAvoidances();
	}

	internal static unsafe int GetCurrentProfileIdFlat(bc.AreaAvoidanceDisplayLayer_t* self)
	{
		return Module1.GetAreaAvoidancesController().CurrentProfileId();
	}

	internal static unsafe bool ShouldShowAvoidances3d(bc.AreaAvoidanceDisplayLayer3d_t* self)
	{
		return Module1.GetAreaAvoidancesController().ShouldShowAvoidances();
	}

	internal static unsafe int GetCurrentProfileId3d(bc.AreaAvoidanceDisplayLayer3d_t* self)
	{
		return Module1.GetAreaAvoidancesController().CurrentProfileId();
	}

	/// <summary>
	/// Each call adds one more handler to the event, while the proxy behind it comes from the
	/// holder at offset 16 of the layer and is reused.
	/// </summary>
	internal static unsafe void SubscribeAreaAvoidancesChanged(bc.AreaAvoidanceDisplayLayer3d_t* self)
	{
		Module1.GetAreaAvoidancesController().AreaAvoidancesDisplayChanged += new bc.AreaAvoidancesEventHandler_t(Module1.GetOrCreateDelegateProxy((msclr.delegate_map.@internal.DelegateProxyHolder*)((byte*)self + 16), self).AreaAvoidancesDisplayChanged);
	}

	/// <summary>
	/// The proxy is created only while the handle at offset 4 has a null target, so later calls
	/// return the same proxy object. The handle must already be allocated, as AllocateGcHandle
	/// does.
	/// </summary>
	internal static unsafe bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type GetOrCreateDelegateProxy(msclr.delegate_map.@internal.DelegateProxyHolder* self, bc.AreaAvoidanceDisplayLayer3d_t* pNativeTarget)
	{
		DelegateProxyHandle* handle = (DelegateProxyHandle*)((byte*)self + 4);
		if (Module1.GetDelegateTarget(handle) == null)
		{
			Module1.SetDelegateTarget(handle, new bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type(pNativeTarget));
		}
		return Module1.GetDelegateTarget(handle);
	}

	/// <summary>
	/// Allocates a GCHandle with a null target and stores it as an int in the slot;
	/// SetDelegateTarget fills in the target later.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe DelegateProxyHandle* AllocateGcHandle(DelegateProxyHandle* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)intPtr.ToPointer();
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDelegateHandle(DelegateProxyHandle* self)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)self);
		gchandle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe DelegateProxyHandle* SetDelegateTarget(DelegateProxyHandle* self, bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type t)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)self);
		gchandle.Target = t;
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type GetDelegateTarget(DelegateProxyHandle* self)
	{
		return (bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Reads the target exactly as GetDelegateTarget does.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type PeekDelegateTarget(DelegateProxyHandle* self)
	{
		return (bc.AreaAvoidanceDisplayLayer3d_t.delegate_proxy_type)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	internal static bc.AreaAvoidancesController_t GetAreaAvoidancesController()
	{
		return bc.AreaAvoidancesController_t.Instance;
	}

	internal static unsafe void DestroyStringHandle(Standard.StringHandle* self)
	{
		Module1.TidyString((Standard.NativeString*)self, true, 0u);
	}

	internal static unsafe Standard.SetIterator* InitTreeIterator(Standard.SetIterator* self, Standard.SetNode* _Pnode, Standard.SetContainer* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	/// <summary>
	/// Sets the first byte to 1 and zeroes the four ints that follow at offsets 4 through 16.
	/// </summary>
	internal unsafe static geo.Box_t* InitializeBox(geo.Box_t* self)
	{
		*(sbyte*)self = 1;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		*(int*)((byte*)self + 16) = 0;
		return self;
	}

	internal unsafe static geo.Position_t* InitializePosition(geo.Position_t* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Each Raise method finds the managed events object through the GCHandle at offset 4 of the
	/// client and passes its arguments on unchanged.
	/// </summary>
	internal static unsafe void RaiseSessionStarted(bc.OverlayFactoryClient_t* self, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnSessionStarted(aServiceStatus);
	}

	internal static unsafe void RaiseProviderMetadataComplete(bc.OverlayFactoryClient_t* self, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnProviderMetadataRequestComplete(aServiceStatus);
	}

	internal static unsafe void RaiseTileMetadataComplete(bc.OverlayFactoryClient_t* self, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnTileMetadataRequestComplete(aServiceStatus);
	}

	internal static unsafe void RaiseSubscriptionStatusComplete(bc.OverlayFactoryClient_t* self, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnSubscriptionStatusRequestComplete(aServiceStatus);
	}

	internal static unsafe void RaiseConsumeCreditComplete(bc.OverlayFactoryClient_t* self, GeoServiceContracts.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnConsumeCreditComplete(aCreditConsumptionStatus, aServiceStatus);
	}

	internal static unsafe void RaiseValidationComplete(bc.OverlayFactoryClient_t* self, bool aSucceeded, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnValidationComplete(aSucceeded, aServiceStatus);
	}

	internal static unsafe void RaiseConfirmUnitExchangeComplete(bc.OverlayFactoryClient_t* self, bool aSucceeded, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnConfirmUnitExchangeComplete(aSucceeded, aServiceStatus);
	}

	internal static unsafe void RaiseSubscriptionListComplete(bc.OverlayFactoryClient_t* self, GeoServiceContracts.OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, Standard.SubscriptionInfoList* aSubscriptionInfos, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnSubscriptionListRequestComplete(aSubscriptionActivationStatus, aSubscriptionInfos, aServiceStatus);
	}

	internal static unsafe void RaiseSubscriptionActivationComplete(bc.OverlayFactoryClient_t* self, bool aSucceeded, GeoServiceContracts.OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, GeoServiceContracts.BirdsEyeSubscriptionInfo_t* aActivatedSubscriptionInfo, GeoServiceContracts.ServiceStatus_t aServiceStatus)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnSubscriptionActivationRequestComplete(aSucceeded, aSubscriptionActivationStatus, aActivatedSubscriptionInfo, aServiceStatus);
	}

	internal static unsafe void RaiseConnectionFailed(bc.OverlayFactoryClient_t* self)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnConnectionFailed();
	}

	internal static unsafe void RaiseConnectionTimedOut(bc.OverlayFactoryClient_t* self)
	{
		Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4)).OnConnectionTimedOut();
	}

	/// <summary>
	/// Uses the same lookup the Raise methods use, returning the object instead of calling it.
	/// </summary>
	internal static unsafe bc.OverlayFactoryClientEvents_t GetClientEvents(bc.OverlayFactoryClient_t* self)
	{
		return Module1.GetClientEventsTarget((ClientEventsHandle*)((byte*)self + 4));
	}

	internal static unsafe void FreeHandleStorage(Standard.HandleStorage* self)
	{
		delete((void*)*(int*)self);
	}

	/// <summary>
	/// Follows the same destroy-then-optionally-free pattern as DisposeStreetComponent.
	/// </summary>
	internal static unsafe void* DisposeOverlayData(gdb.JnxOverlayData_t* self, uint flags)
	{
		DestroyOverlayDataMembers(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeEventsHandle(ClientEventsHandle* self)
	{
		GCHandle gchandle = (GCHandle)new IntPtr(*(int*)self);
		gchandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// A target of any other type makes the cast throw, and so does every Raise method that uses
	/// this lookup.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe bc.OverlayFactoryClientEvents_t GetClientEventsTarget(ClientEventsHandle* self)
	{
		return (bc.OverlayFactoryClientEvents_t)((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	internal static unsafe void FreeBuffer2(Standard.ByteStorage* self)
	{
		delete((void*)*(int*)self);
	}
}
