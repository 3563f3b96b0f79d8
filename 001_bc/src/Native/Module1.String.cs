using System;

/// <summary>
/// The C++ library's strings. A string takes 24 bytes: the characters lie inline in the first 16
/// bytes while the capacity at +20 is below the inline count (8 wide, 16 narrow), else the first
/// word points to a heap buffer; the length is at +16. Each string keeps a terminating zero.
/// The wide string is Standard.NativeString, the narrow one Standard.NativeOverlayId.
/// </summary>
internal partial class Module1
{
	private const uint cNativeStringMax = 0x7FFFFFFEu;

	private static unsafe byte* StringData(void* aString, uint aInline)
	{
		return *(uint*)((byte*)aString + 20) < aInline ? (byte*)aString : (byte*)*(int*)aString;
	}

	private static unsafe void SetStringLength(void* aString, uint aLength, uint aWidth, uint aInline)
	{
		*(uint*)((byte*)aString + 16) = aLength;
		byte* vEnd = StringData(aString, aInline) + aLength * aWidth;
		for (uint vIndex = 0; vIndex < aWidth; vIndex++)
		{
			vEnd[vIndex] = 0;
		}
	}

	/// <summary>Frees a heap buffer when aBuilt (keeping its first aNewSize characters inline) and leaves an inline string.</summary>
	private static unsafe void Tidy(void* aString, bool aBuilt, uint aNewSize, uint aWidth, uint aInline)
	{
		if (aBuilt && *(uint*)((byte*)aString + 20) >= aInline)
		{
			byte* vBuffer = (byte*)*(int*)aString;
			if (aNewSize != 0)
			{
				memmove(aString, vBuffer, aNewSize * aWidth);
			}
			NativeHeap_t.Free(vBuffer);
		}
		*(uint*)((byte*)aString + 20) = aInline - 1;
		SetStringLength(aString, aNewSize, aWidth, aInline);
	}

	/// <summary>Moves the characters to a buffer for at least aNewCapacity, keeping the first aKeep.</summary>
	private static unsafe void CopyToNewBuffer(void* aString, uint aNewCapacity, uint aKeep, uint aWidth, uint aInline)
	{
		uint vCapacity = *(uint*)((byte*)aString + 20);
		uint vNew = aNewCapacity | (aInline - 1);
		if (vNew > cNativeStringMax)
		{
			vNew = aNewCapacity;
		}
		else if (vCapacity / 2 > vNew / 3)
		{
			vNew = vCapacity + vCapacity / 2 <= cNativeStringMax ? vCapacity + vCapacity / 2 : cNativeStringMax;
		}
		byte* vBuffer = (byte*)NativeHeap_t.Allocate((vNew + 1) * aWidth);
		if (aKeep != 0)
		{
			memmove(vBuffer, StringData(aString, aInline), aKeep * aWidth);
		}
		Tidy(aString, true, 0, aWidth, aInline);
		*(int*)aString = (int)vBuffer;
		*(uint*)((byte*)aString + 20) = vNew;
		SetStringLength(aString, aKeep, aWidth, aInline);
	}

	/// <summary>Makes room for aNewSize characters; true when there is something to copy.</summary>
	private static unsafe bool Grow(void* aString, uint aNewSize, bool aTrim, uint aWidth, uint aInline)
	{
		if (aNewSize > cNativeStringMax)
		{
			throw new ArgumentOutOfRangeException(nameof(aNewSize), "string too long");
		}
		uint vLength = *(uint*)((byte*)aString + 16);
		if (*(uint*)((byte*)aString + 20) < aNewSize)
		{
			CopyToNewBuffer(aString, aNewSize, vLength, aWidth, aInline);
		}
		else if (aTrim && aNewSize < aInline)
		{
			Tidy(aString, true, aNewSize < vLength ? aNewSize : vLength, aWidth, aInline);
		}
		else if (aNewSize == 0)
		{
			SetStringLength(aString, 0, aWidth, aInline);
		}
		return aNewSize != 0;
	}

	private static unsafe void AssignPart(void* aString, void* aRight, uint aPosition, uint aCount, uint aWidth, uint aInline)
	{
		uint vRightLength = *(uint*)((byte*)aRight + 16);
		if (vRightLength < aPosition)
		{
			throw new ArgumentOutOfRangeException(nameof(aPosition), "invalid string position");
		}
		uint vCount = vRightLength - aPosition < aCount ? vRightLength - aPosition : aCount;
		if (aString == aRight)
		{
			// The characters kept are those from aPosition on: move them to the front.
			memmove(StringData(aString, aInline), StringData(aString, aInline) + aPosition * aWidth, vCount * aWidth);
			SetStringLength(aString, vCount, aWidth, aInline);
		}
		else if (Grow(aString, vCount, false, aWidth, aInline))
		{
			memmove(StringData(aString, aInline), StringData(aRight, aInline) + aPosition * aWidth, vCount * aWidth);
			SetStringLength(aString, vCount, aWidth, aInline);
		}
	}

	private static unsafe void AssignChars(void* aString, byte* aChars, uint aCount, uint aWidth, uint aInline)
	{
		byte* vData = StringData(aString, aInline);
		uint vLength = *(uint*)((byte*)aString + 16);
		if (aChars >= vData && aChars < vData + vLength * aWidth)
		{
			AssignPart(aString, aString, (uint)(aChars - vData) / aWidth, aCount, aWidth, aInline);
		}
		else if (Grow(aString, aCount, false, aWidth, aInline))
		{
			memmove(StringData(aString, aInline), aChars, aCount * aWidth);
			SetStringLength(aString, aCount, aWidth, aInline);
		}
	}

	private static unsafe void AppendChars(void* aString, byte* aChars, uint aCount, uint aWidth, uint aInline)
	{
		uint vLength = *(uint*)((byte*)aString + 16);
		if (cNativeStringMax - vLength < aCount)
		{
			throw new ArgumentOutOfRangeException(nameof(aCount), "string too long");
		}
		byte* vData = StringData(aString, aInline);
		uint vOffset = aChars >= vData && aChars < vData + vLength * aWidth ? (uint)(aChars - vData) : uint.MaxValue;
		if (aCount != 0 && Grow(aString, vLength + aCount, false, aWidth, aInline))
		{
			// A source inside the string itself is found again after the buffer may have moved.
			byte* vSource = vOffset == uint.MaxValue ? aChars : StringData(aString, aInline) + vOffset;
			memmove(StringData(aString, aInline) + vLength * aWidth, vSource, aCount * aWidth);
			SetStringLength(aString, vLength + aCount, aWidth, aInline);
		}
	}

	internal static unsafe void TidyString(Standard.NativeString* self, bool built, uint newSize)
	{
		Tidy(self, built, newSize, 2, 8);
	}

	internal static unsafe void TidyNativeString(Standard.NativeString* self, bool built, uint newSize)
	{
		Tidy(self, built, newSize, 2, 8);
	}

	internal static unsafe void ReleaseNativeString(Standard.NativeString* self, bool built, uint newSize)
	{
		Tidy(self, built, newSize, 2, 8);
	}

	internal static unsafe void TidyNarrowString(Standard.NativeOverlayId* self, bool built, uint newSize)
	{
		Tidy(self, built, newSize, 1, 16);
	}

	internal static unsafe void TidyOverlayId(Standard.NativeOverlayId* self, bool built, uint newSize)
	{
		Tidy(self, built, newSize, 1, 16);
	}

	internal static unsafe bool GrowString(Standard.NativeString* self, uint newSize, bool trim)
	{
		return Grow(self, newSize, trim, 2, 8);
	}

	internal static unsafe void AssignSubstring(Standard.NativeString* self, Standard.NativeString* right, uint position, uint count)
	{
		AssignPart(self, right, position, count, 2, 8);
	}

	internal static unsafe void AssignNarrowSubstring(Standard.NativeOverlayId* self, Standard.NativeOverlayId* right, uint position, uint count)
	{
		AssignPart(self, right, position, count, 1, 16);
	}

	internal static unsafe Standard.NativeString* AssignCharacters(Standard.NativeString* self, char* chars, uint count)
	{
		AssignChars(self, (byte*)chars, count, 2, 8);
		return self;
	}

	internal static unsafe void AssignNarrowCharacters(Standard.NativeOverlayId* self, sbyte* chars, uint count)
	{
		AssignChars(self, (byte*)chars, count, 1, 16);
	}

	internal static unsafe Standard.NativeString* AppendCharacters(Standard.NativeString* self, char* chars, uint count)
	{
		AppendChars(self, (byte*)chars, count, 2, 8);
		return self;
	}

	internal static unsafe Standard.NativeString* AppendSubstring(Standard.NativeString* self, Standard.NativeString* right, uint position, uint count)
	{
		uint vRightLength = *(uint*)((byte*)right + 16);
		if (vRightLength < position)
		{
			throw new ArgumentOutOfRangeException(nameof(position), "invalid string position");
		}
		uint vCount = vRightLength - position < count ? vRightLength - position : count;
		AppendChars(self, StringData(right, 8) + position * 2, vCount, 2, 8);
		return self;
	}

	internal static unsafe Standard.NativeString* AppendRepeatedChar(Standard.NativeString* self, uint count, char character)
	{
		uint vLength = *(uint*)((byte*)self + 16);
		if (cNativeStringMax - vLength < count)
		{
			throw new ArgumentOutOfRangeException(nameof(count), "string too long");
		}
		if (count != 0 && Grow(self, vLength + count, false, 2, 8))
		{
			char* vData = (char*)StringData(self, 8);
			for (uint vIndex = 0; vIndex < count; vIndex++)
			{
				vData[vLength + vIndex] = character;
			}
			SetStringLength(self, vLength + count, 2, 8);
		}
		return self;
	}

	/// <summary>Compares aCount0 characters of self from aOffset with count characters at chars, as CompareChars does.</summary>
	internal static unsafe int CompareSubstring(Standard.NativeString* self, uint offset, uint count0, char* chars, uint count)
	{
		uint vLength = *(uint*)((byte*)self + 16);
		if (vLength < offset)
		{
			throw new ArgumentOutOfRangeException(nameof(offset), "invalid string position");
		}
		uint vCount0 = vLength - offset < count0 ? vLength - offset : count0;
		int vResult = CompareChars((char*)StringData(self, 8) + offset, chars, vCount0 < count ? vCount0 : count);
		return vResult != 0 ? vResult : vCount0 < count ? -1 : vCount0 == count ? 0 : 1;
	}

	internal static unsafe string ToManagedString(Standard.NativeString* text)
	{
		return new string((char*)StringData(text, 8), 0, *(int*)((byte*)text + 16));
	}

	// The same conversion for the names the code gives the native wide string elsewhere (ids,
	// the std:: string types); a null string gives null.
	internal static unsafe string ToManagedString(Standard.NativeOverlayId* text) { return ToManagedString((Standard.NativeString*)text); }
	internal static unsafe string ToManagedString(std.basic_string* text) { return ToManagedString((Standard.NativeString*)text); }
	internal static unsafe string ToManagedStringOrNull(Standard.NativeString* text) { return text == null ? null : ToManagedString(text); }
	internal static unsafe string ToManagedStringOrNull(std.ha* text) { return ToManagedStringOrNull((Standard.NativeString*)text); }
	internal static unsafe string ToManagedStringOrNull(std.gh* text) { return ToManagedStringOrNull((Standard.NativeString*)text); }

	internal static unsafe Standard.NativeString* AssignCStringLength(Standard.NativeString* self, char* chars, uint length)
	{
		return AssignCharacters(self, chars, length);
	}

	internal static unsafe string ToSystemString(Standard.NativeString* text)
	{
		return ToManagedString(text);
	}

	// The same assignment, tidy and conversion under the other names the code gives them.
	internal static unsafe void AssignOverlayIdRange(Standard.NativeOverlayId* self, Standard.NativeOverlayId* right, uint position, uint count) { AssignNarrowSubstring(self, right, position, count); }
	internal static unsafe void DestroyOverlayId(Standard.NativeOverlayId* self, bool built, uint newSize) { TidyNarrowString(self, built, newSize); }
	internal static unsafe string ToManagedStringOrNull(std.fu* text) { return ToManagedStringOrNull((Standard.NativeString*)text); }
	internal static unsafe string ToManagedStringOrNull(std.hg* text) { return ToManagedStringOrNull((Standard.NativeString*)text); }
	internal static unsafe string NativeToManaged(std.hc* text) { return ToManagedStringOrNull((Standard.NativeString*)text); }
	internal static unsafe string StlWstringToManaged(Standard.NativeString* text) { return ToManagedStringOrNull(text); }

	/// <summary>Compares count0 characters of the narrow string from offset with rightSize characters at chars: negative, zero or positive.</summary>
	internal static unsafe int CompareNarrowSubstring(Standard.NativeOverlayId* self, uint offset, uint count0, sbyte* chars, uint rightSize)
	{
		uint vLength = *(uint*)((byte*)self + 16);
		if (vLength < offset)
		{
			throw new ArgumentOutOfRangeException(nameof(offset), "invalid string position");
		}
		uint vCount0 = vLength - offset < count0 ? vLength - offset : count0;
		byte* vLeft = StringData(self, 16) + offset;
		uint vCount = vCount0 < rightSize ? vCount0 : rightSize;
		for (uint vIndex = 0; vIndex < vCount; vIndex++)
		{
			if (vLeft[vIndex] != (byte)chars[vIndex])
			{
				return vLeft[vIndex] < (byte)chars[vIndex] ? -1 : 1;
			}
		}
		return vCount0 < rightSize ? -1 : vCount0 == rightSize ? 0 : 1;
	}

	/// <summary>Copy-constructs the strings [first, last) into the raw storage at dest; answers the end of the copies.</summary>
	internal static unsafe Standard.NativeString* CopyConstructStrings(Standard.NativeString* first, Standard.NativeString* last, Standard.NativeString* dest, Standard.kj* allocator, object unused, Standard._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (Standard.NativeString*)((byte*)first + 24), dest = (Standard.NativeString*)((byte*)dest + 24))
		{
			AssignSubstring(ClearString(dest), first, 0u, uint.MaxValue);
		}
		return dest;
	}

	/// <summary>Swaps the first 16 bytes (the inline characters or buffer pointer) of the two strings.</summary>
	internal static unsafe void SwapStringHeads(Standard.NativeString* left, Standard.NativeString* right)
	{
		for (int vIndex = 0; vIndex < 16; vIndex++)
		{
			byte vByte = ((byte*)left)[vIndex];
			((byte*)left)[vIndex] = ((byte*)right)[vIndex];
			((byte*)right)[vIndex] = vByte;
		}
	}

	// Contact infos (0x34 bytes): a name string at 0 and an optional string at 0x18 whose
	// has-value flag is at 0x30.

	/// <summary>Copy-constructs the contact infos [first, last) into the raw storage at dest; answers the end of the copies.</summary>
	internal static unsafe gdb.ContactInfo_t* CopyConstructContactInfos(gdb.ContactInfo_t* first, gdb.ContactInfo_t* last, gdb.ContactInfo_t* dest, Standard.bbv* allocator, Standard._Nonscalar_ptr_iterator_tag tag)
	{
		for (; first != last; first = (gdb.ContactInfo_t*)((byte*)first + 0x34), dest = (gdb.ContactInfo_t*)((byte*)dest + 0x34))
		{
			AssignSubstring(ClearString((Standard.NativeString*)dest), (Standard.NativeString*)first, 0u, uint.MaxValue);
			Standard.NativeString* vOptional = ClearString((Standard.NativeString*)((byte*)dest + 0x18));
			*((byte*)dest + 0x30) = *((byte*)first + 0x30);
			if (*((byte*)first + 0x30) != 0)
			{
				AssignSubstring(vOptional, (Standard.NativeString*)((byte*)first + 0x18), 0u, uint.MaxValue);
			}
		}
		return dest;
	}

	/// <summary>Destroys one contact info: frees its strings' buffers.</summary>
	internal static unsafe void DestroyContactInfo(gdb.ContactInfo_t* info)
	{
		TidyString((Standard.NativeString*)info, true, 0u);
		TidyString((Standard.NativeString*)((byte*)info + 0x18), true, 0u);
	}
}
