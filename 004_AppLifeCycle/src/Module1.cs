internal static partial class Module1
{
    /// <summary>
    /// Treats self as a narrow string whose length is at offset 16 and whose capacity is at offset
    /// 20. At capacity 16 or more the characters live in a separate block whose address is at
    /// offset 0; below that they sit inline at self. Returns true only when _Ptr lies in [data,
    /// data + length). A null _Ptr gives false. For example, with inline data at 0x1000 and length
    /// 5, 0x1004 gives true and 0x1005, the terminator's slot, gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsInsideNarrowString(std.bd* self, sbyte* _Ptr)
    {
        if (_Ptr != null)
        {
            sbyte* data;
            sbyte* begin;
            uint capacity;
            // The capacity picks where the data lives, so it is read once and tested again before
            // each data read below.
            capacity = (uint)(*(int*)((nint)self + 20));
            if (16u <= capacity)
            {
                begin = (sbyte*)(*(int*)((nint)self));
            }
            else
            {
                begin = (sbyte*)(((nint)self));
            }
            // Pointers are compared as unsigned values, so the order holds across the whole
            // address range.
            if ((nuint)(nint)_Ptr >= (nuint)(nint)begin)
            {
                if (16u <= capacity)
                {
                    data = (sbyte*)(*(int*)((nint)self));
                }
                else
                {
                    data = (sbyte*)(((nint)self));
                }
                // The upper bound is exclusive: data + length is already outside the string.
                if ((nuint)(*(int*)((nint)self + 16) + (nint)data) > (nuint)(nint)_Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Passes through the value from ati unchanged.
    /// </summary>
    internal static ushort GetUILanguageId()
    {
        return ati();
    }
    /// <summary>
    /// Resets the two-byte layout used by bbb: the value byte at offset 0 and the byte at offset 1
    /// that bbb sets to 1 when a value is stored.
    /// </summary>
    internal static unsafe glo.gl* bba(glo.gl* self)
    {
        *(sbyte*)((nint)(nint)self) = 0;
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
        return self;
    }
    /// <summary>
    /// Copies one byte from rhs into the value slot and sets the byte at offset 1 to 1. Returns
    /// self so calls can be chained.
    /// </summary>
    internal static unsafe glo.gl* bbb(glo.gl* self, bool* rhs)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)rhs);
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 1;
        return self;
    }
    /// <summary>
    /// Clears only the byte at offset 1. The value byte keeps its old contents.
    /// </summary>
    internal static unsafe void bbc(glo.cs* self)
    {
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
    }
    /// <summary>
    /// True only when the byte at offset 529 is nonzero and the byte that bdu returns for the
    /// member at offset 448 is also nonzero. With &amp;&amp; the check short-circuits, so bdu is
    /// not called when the first byte is zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bbh(upd.Registry_t* self)
    {
        int result;
        if (*(byte*)((nint)self + 529) != 0 && *(byte*)((nint)(nint)bdu((win.mi*)((nint)self + 448))) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Stores a zero in the 32-bit control-block slot. DestroySharedCount reads that zero as
    /// "nothing to release".
    /// </summary>
    internal static unsafe boost.detail.shared_count* bbv(boost.detail.shared_count* self)
    {
        *(int*)((nint)(nint)self) = 0;
        return self;
    }
    /// <summary>
    /// The first 32-bit word holds the control-block address. When it is zero nothing is released.
    /// The word is not cleared afterwards, so running this twice on the same nonzero slot releases
    /// twice.
    /// </summary>
    internal static unsafe void DestroySharedCount(boost.detail.shared_count* self)
    {
        uint counter;
        counter = (uint)(*(int*)((nint)(int*)((nint)self)));
        if (counter != 0u)
        {
            ReleaseControlBlock(counter);
        }
    }
    /// <summary>
    /// Exchanges the two 32-bit slots through one temporary. For example, self = 0x10 and r = 0x20
    /// end as self = 0x20 and r = 0x10. No counts are changed.
    /// </summary>
    internal static unsafe void SwapSharedCount(boost.detail.shared_count* self, boost.detail.shared_count* r)
    {
        boost.detail.sp_counted_base* temp;
        temp = (boost.detail.sp_counted_base*)(*(int*)((nint)(nint)r));
        *(int*)((nint)(nint)r) = *(int*)((nint)(nint)self);
        *(int*)((nint)(nint)self) = (int)temp;
    }
    /// <summary>
    /// Hands the same address to DestroyException, viewed as the base exception layout.
    /// </summary>
    internal static unsafe void bbz(boost.bad_weak_ptr* self)
    {
        DestroyException((std.exception*)((nint)(nint)self));
    }
    /// <summary>
    /// Takes three values and does nothing with them.
    /// </summary>
    internal static void bcb(boost.detail.sp_any_pointer first, boost.detail.sp_any_pointer second, boost.detail.sp_any_pointer third)
    {
    }
    /// <summary>
    /// Copies into the wide string at offset 16. Unlike the three setters below, it sets no flag
    /// byte afterwards.
    /// </summary>
    internal static unsafe void SetDeviceInfoDeviceId(usg.DevicesInfoData_t* self, std.u* aDeviceId)
    {
        SetWideString((std.u*)((nint)self + 16), (std.u*)(aDeviceId));
    }
    /// <summary>
    /// Each flagged field here is a 24-byte wide string followed by a flag byte. The model string
    /// is at 40, so its flag is at 64.
    /// </summary>
    internal static unsafe void SetDeviceInfoModel(usg.DevicesInfoData_t* self, std.u* aDeviceModel)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 40);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aDeviceModel));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// The software version string is at 68, so its flag is at 92.
    /// </summary>
    internal static unsafe void SetDeviceInfoSoftwareVersion(usg.DevicesInfoData_t* self, std.u* aSoftwareVersion)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 68);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aSoftwareVersion));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// The string at offset 96 gets its flag at 120.
    /// </summary>
    internal static unsafe void bcv(usg.DevicesInfoData_t* self, std.u* aDeviceInfo)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 96);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aDeviceInfo));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// A plain 64-bit store at offset 16, with no flag.
    /// </summary>
    internal static unsafe void SetMapInfoProductId(usg.MapsInfoData_t* self, long aMapProductId)
    {
        *(long*)((nint)(long*)((nint)self + 16)) = aMapProductId;
    }
    /// <summary>
    /// A plain 32-bit store at offset 24, with no flag.
    /// </summary>
    internal static unsafe void SetMapInfoFamilyId(usg.MapsInfoData_t* self, int aFamilyId)
    {
        *(int*)((nint)(int*)((nint)self + 24)) = aFamilyId;
    }
    /// <summary>
    /// The name occupies offsets 28 to 51 and the version field begins at 52, so this string has no
    /// flag byte after it.
    /// </summary>
    internal static unsafe void SetMapInfoName(usg.MapsInfoData_t* self, std.u* aMapName)
    {
        SetWideString((std.u*)((nint)self + 28), (std.u*)(aMapName));
    }
    /// <summary>
    /// Version string at 52, flag at 76.
    /// </summary>
    internal static unsafe void SetMapInfoVersion(usg.MapsInfoData_t* self, std.u* aVersion)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 52);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aVersion));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// The one-byte value is at 108 and its flag directly follows at 109.
    /// </summary>
    internal static unsafe void SetMapInfoIsDem(usg.MapsInfoData_t* self, bool* aIsDem)
    {
        *(byte*)((nint)(bool*)((nint)self + 108)) = *(byte*)((nint)(nint)aIsDem);
        *(sbyte*)((nint)(sbyte*)((nint)self + 108 + 1)) = 1;
    }
    /// <summary>
    /// Origin string at 112, flag at 136.
    /// </summary>
    internal static unsafe void SetMapInfoOrigin(usg.MapsInfoData_t* self, std.u* aOrigin)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 112);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aOrigin));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// Type string at 140, flag at 164.
    /// </summary>
    internal static unsafe void SetMapInfoType(usg.MapsInfoData_t* self, std.u* aType)
    {
        glo.dh* field;
        field = (glo.dh*)((nint)self + 140);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aType));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// The value byte is at 168 and its flag at 169.
    /// </summary>
    internal static unsafe void SetMapInfoIsCustomDrawn(usg.MapsInfoData_t* self, bool* aIsCustomDrawnMap)
    {
        *(byte*)((nint)(bool*)((nint)self + 168)) = *(byte*)((nint)(nint)aIsCustomDrawnMap);
        *(sbyte*)((nint)(sbyte*)((nint)self + 168 + 1)) = 1;
    }
    /// <summary>
    /// Clears the flag byte only, like bbc.
    /// </summary>
    internal static unsafe void bdi(glo.gl* self)
    {
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
    }
    /// <summary>
    /// Copies both the value byte and the flag byte as they are. An empty source therefore leaves
    /// the destination empty, whatever value byte it carried.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe glo.gl* bba(glo.gl* self, glo.gl* other)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)other);
        *(byte*)((nint)(sbyte*)((nint)self + 1)) = *(byte*)((nint)(sbyte*)((nint)other + 1));
        return self;
    }
    /// <summary>
    /// Same release step as DestroySharedCount, except that the control-block word is at offset 4.
    /// The first word is not read.
    /// </summary>
    internal static unsafe void bdk(boost.mc* self)
    {
        uint counter;
        counter = (uint)(*(int*)((nint)(int*)((nint)self + 4)));
        if (counter != 0u)
        {
            ReleaseControlBlock(counter);
        }
    }
    /// <summary>
    /// Identical to bdk for a different type, with the control-block word at offset 4.
    /// </summary>
    internal static unsafe void bdl(boost.md* self)
    {
        uint counter;
        counter = (uint)(*(int*)((nint)(int*)((nint)self + 4)));
        if (counter != 0u)
        {
            ReleaseControlBlock(counter);
        }
    }
    /// <summary>
    /// Zeroes both the value byte and the flag byte.
    /// </summary>
    internal static unsafe glo.cs* bdm(glo.cs* self)
    {
        *(sbyte*)((nint)(sbyte*)((nint)(nint)self)) = 0;
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
        return self;
    }
    /// <summary>
    /// Copies value and flag together, so the presence state carries over.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe glo.cs* bdm(glo.cs* self, glo.cs* aOther)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)aOther);
        *(byte*)((nint)(sbyte*)((nint)self + 1)) = *(byte*)((nint)(sbyte*)((nint)aOther + 1));
        return self;
    }
    /// <summary>
    /// Stores the byte from aValue and marks it present. bdo below does exactly the same.
    /// </summary>
    internal static unsafe void bdn(glo.cs* self, bool* aValue)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)aValue);
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 1;
    }
    internal static unsafe void bdo(glo.cs* self, bool* aRhs)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)aRhs);
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 1;
    }
    /// <summary>
    /// Clears the flag at offset 1. The value byte stays.
    /// </summary>
    internal static unsafe void bdp(glo.dl* self)
    {
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
    }
    /// <summary>
    /// Assigns the string, then sets the flag at offset 24 that follows the 24-byte string.
    /// </summary>
    internal static unsafe void bdq(glo.dh* self, std.u* aValue)
    {
        SetWideString((std.u*)((nint)(nint)self), (std.u*)(aValue));
        *(sbyte*)((nint)(sbyte*)((nint)self + 24)) = 1;
    }
    /// <summary>
    /// Reports whether the byte at offset 104 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bdr(win.mf* self)
    {
        return *(byte*)((nint)self + 104) != 0;
    }
    /// <summary>
    /// Reports whether the byte at offset 81 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bdt(win.mi* self)
    {
        return *(byte*)((nint)self + 81) != 0;
    }
    /// <summary>
    /// Stores the new value and marks it present, then writes it straight through to the registry;
    /// SetCachedRegistryBool does the same store without the write.
    /// </summary>
    internal static unsafe void SetAndWriteCachedRegistryBool(win.mj* self, bool* aValue)
    {
        *(byte*)((nint)(bool*)((nint)self + 80)) = *(byte*)((nint)(nint)aValue);
        *(sbyte*)((nint)(sbyte*)((nint)self + 80 + 1)) = 1;
        // Called after the flag at 81 is set, so the flag check inside the write always passes
        // here.
        WriteCachedRegistryBool(self);
    }
    /// <summary>
    /// Zeroes the 32-bit slot that GetErrorInfoContainer reads back as a pointer.
    /// </summary>
    internal static unsafe boost.exception_detail.mk* bdw(boost.exception_detail.mk* self)
    {
        *(int*)((nint)(nint)self) = 0;
        return self;
    }
    /// <summary>
    /// Passes x's first 32-bit word to bek and returns self.
    /// </summary>
    internal static unsafe boost.exception_detail.mk* bdy(boost.exception_detail.mk* self, boost.exception_detail.mk* x)
    {
        bek(self, *(int*)((nint)(nint)x));
        return self;
    }
    /// <summary>
    /// Reinterprets the first word as the container address. After bdw this is null.
    /// </summary>
    internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.mk* self)
    {
        return (boost.exception_detail.error_info_container*)(*(int*)((nint)(nint)self));
    }
    /// <summary>
    /// Views the two-byte value-and-flag layout as glo.dl and returns GetOptionalBoolValue's
    /// pointer for it.
    /// </summary>
    internal static unsafe bool* bdn(glo.cs* self)
    {
        return (bool*)(GetOptionalBoolValue((glo.dl*)((nint)(nint)self)));
    }
    /// <summary>
    /// The flag byte at offset 1 is the presence test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bec(glo.cs* self)
    {
        return *(byte*)((nint)(sbyte*)((nint)self + 1)) != 0;
    }
    /// <summary>
    /// Empties the value: the value byte and the flag are both set to 0.
    /// </summary>
    internal static unsafe glo.dl* bed(glo.dl* self)
    {
        *(sbyte*)((nint)(nint)self) = 0;
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
        return self;
    }
    /// <summary>
    /// Copies both bytes, so a present source stays present and an empty one stays empty.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe glo.dl* bed(glo.dl* self, glo.dl* aOther)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)aOther);
        *(byte*)((nint)(sbyte*)((nint)self + 1)) = *(byte*)((nint)(sbyte*)((nint)aOther + 1));
        return self;
    }
    /// <summary>
    /// Stores the value byte, then sets the flag. A reader that checks the flag therefore sees a
    /// stored value.
    /// </summary>
    internal static unsafe void SetOptionalBoolValue(glo.dl* self, bool* aValue)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)aValue);
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 1;
    }
    /// <summary>
    /// Clears presence but leaves the last value byte in place.
    /// </summary>
    internal static unsafe void bef(glo.dl* self)
    {
        *(sbyte*)((nint)(sbyte*)((nint)self + 1)) = 0;
    }
    /// <summary>
    /// glo.dh and glo.dz share the layout of a string at 0 and a flag at 24, so this getter reuses
    /// the glo.dz one.
    /// </summary>
    internal static unsafe std.u* bdq(glo.dh* self)
    {
        return GetOptionalStringValue((glo.dz*)((nint)(nint)self));
    }
    /// <summary>
    /// Presence is the byte right after the 24-byte string.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool beg(glo.dh* self)
    {
        return *(byte*)((nint)(sbyte*)((nint)self + 24)) != 0;
    }
    /// <summary>
    /// Assigns the string first and only then sets the flag at offset 24.
    /// </summary>
    internal static unsafe void SetOptionalStringValue(glo.dz* self, std.u* aValue)
    {
        SetWideString((std.u*)((nint)(nint)self), (std.u*)(aValue));
        *(sbyte*)((nint)(sbyte*)((nint)self + 24)) = 1;
    }
    /// <summary>
    /// Only stores the value. Nothing reaches the registry until WriteCachedRegistryBool runs.
    /// </summary>
    internal static unsafe void SetCachedRegistryBool(win.mj* self, bool* aValue)
    {
        *(byte*)((nint)(bool*)((nint)self + 80)) = *(byte*)((nint)(nint)aValue);
        *(sbyte*)((nint)(sbyte*)((nint)self + 80 + 1)) = 1;
    }
    /// <summary>
    /// Layout used here: the key is at offset 4, the value name string is at 56, the value byte is
    /// at 80 and its flag is at 81.
    /// </summary>
    internal static unsafe void WriteCachedRegistryBool(win.mj* self)
    {
        // When no value has been stored, nothing is written.
        if (*(byte*)((nint)self + 81) != 0)
        {
            bool* value;
            value = (bool*)(GetOptionalBoolValue((glo.dl*)((nint)self + 80)));
            // Writes the single value byte as 1 byte of data with type code 3, the same form
            // SetRegistryBoolValue uses.
            SetRegistryRawValue((win.RegKey_t*)((nint)self + 4), (std.u*)((nint)self + 56), 3u, (void*)((nint)(nint)value), 1u);
        }
    }
    /// <summary>
    /// Presence flag at offset 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ben(glo.dl* self)
    {
        return *(byte*)((nint)(sbyte*)((nint)self + 1)) != 0;
    }
    /// <summary>
    /// True when the byte after the 24-byte string is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasOptionalStringValue(glo.dz* self)
    {
        return *(byte*)((nint)(sbyte*)((nint)self + 24)) != 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreWideStringsDifferent(std.u* _Left, std.u* _Right)
    {
        // Negation of AreWideStringsEqual, so two strings count as different as soon as their sizes or any of
        // their characters differ.
        return (byte)(!AreWideStringsEqual((std.u*)(_Left), (std.u*)(_Right)) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Writes one byte of bool data with type code 3, the same as WriteCachedRegistryBool.
    /// </summary>
    internal static unsafe void SetRegistryBoolValue(win.RegKey_t* self, std.u* aName, bool* aValue)
    {
        SetRegistryRawValue((win.RegKey_t*)((nint)(nint)self), (std.u*)(aName), 3u, (void*)((nint)(nint)aValue), 1u);
    }
    /// <summary>
    /// Measures a zero-terminated wide string before passing the pointer and length on; an empty
    /// string skips the scan and gives length 0. Each step is two bytes, so a string ending after 3
    /// characters yields a difference of 6 bytes and a length of 3.
    /// </summary>
    internal static unsafe std.u* AssignToWideString(std.u* self, char* _Ptr)
    {
        char* cursor;
        uint length;
        // The first unit is tested on its own, so the loop below can advance before its first
        // test.
        if (*(ushort*)((nint)_Ptr) == 0)
        {
            length = 0u;
        }
        else
        {
            cursor = (char*)(_Ptr);
            do
            {
                cursor++;
            } while (*(short*)((nint)cursor) != 0);
            length = (uint)(((nint)cursor - (nint)_Ptr) >> 1);
        }
        // The counted overload does the copy. The terminator is not part of the length.
        return AssignToWideString((std.u*)(self), (char*)(_Ptr), (uint)(length));
    }
    /// <summary>
    /// Wide string layout: length at offset 16 and capacity at offset 20. Capacity below 8 means
    /// the characters are inline at self; 8 or more means a separate block whose address is at
    /// offset 0. Requests below the current length, or equal to the current capacity, do nothing.
    /// </summary>
    internal static unsafe void ReserveWideString(std.u* self, uint _Newcap)
    {
        char* buffer;
        uint oldSize;
        uint size;
        size = (uint)(*(int*)((nint)self + 16));
        if (size <= _Newcap && *(int*)((nint)self + 20) != (int)_Newcap)
        {
            oldSize = size;
            // If GrowWideString returns false, the length and buffer are left as they are.
            if (GrowWideString((std.u*)((nint)(nint)self), (uint)(_Newcap), true))
            {
                *(int*)((nint)(int*)((nint)self + 16)) = (int)oldSize;
                // The buffer location is chosen only after growing, because the new capacity may
                // have moved the characters from inline storage to a separate block.
                if (8u <= (uint)(*(int*)((nint)self + 20)))
                {
                    buffer = (char*)(*(int*)((nint)(nint)self));
                }
                else
                {
                    buffer = (char*)(((nint)(nint)self));
                }
                *(short*)((nint)(short*)((nint)buffer + (int)(oldSize << 1))) = 0;
            }
        }
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.u* bfl(std.u* _Arg)
    {
        return (std.u*)(_Arg);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreWideStringsEqual(std.u* _Left, std.u* _Right)
    {
        char* rightData;
        uint rightSize;
        rightSize = (uint)(*(int*)((nint)_Right + 16));
        // The 8-unit capacity threshold decides whether _Right's characters are inline or in a
        // separate block.
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            rightData = (char*)(*(int*)((nint)(nint)_Right));
        }
        else
        {
            rightData = (char*)(((nint)(nint)_Right));
        }
        return (byte)(CompareWideString((std.u*)(_Left), (uint)(0u), (uint)(*(int*)((nint)_Left + 16)), (char*)(rightData), (uint)(rightSize)) == 0 ? 1 : 0) != 0;
    }
    /// <summary>
    /// Same whole-string comparison as AreWideStringsEqual, but returns CompareWideString's raw
    /// result instead of a bool.
    /// </summary>
    internal static unsafe int CompareWideString(std.u* self, std.u* _Right)
    {
        char* rightData;
        uint rightSize;
        rightSize = (uint)(*(int*)((nint)_Right + 16));
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            rightData = (char*)(*(int*)((nint)(nint)_Right));
        }
        else
        {
            rightData = (char*)(((nint)(nint)_Right));
        }
        return CompareWideString((std.u*)((nint)(nint)self), (uint)(0u), (uint)(*(int*)((nint)self + 16)), (char*)(rightData), (uint)(rightSize));
    }
    /// <summary>
    /// Ignores other and returns self. The next three methods do the same for other argument types.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* bfr(boost.detail.sp_any_pointer* self, boost.mc* other)
    {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* bfs(boost.detail.sp_any_pointer* self, usg.DevicesInfoData_t* other)
    {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* bfu(boost.detail.sp_any_pointer* self, boost.md* other)
    {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* bfv(boost.detail.sp_any_pointer* self, usg.MapsInfoData_t* other)
    {
        return self;
    }
    /// <summary>
    /// Returns null whatever the type. bfz, bgc and bgd return null as well.
    /// </summary>
    internal static unsafe void* bfy(boost.detail.mn* self, type_info* type)
    {
        return null;
    }
    internal static unsafe void* bfz(boost.detail.mn* self)
    {
        return null;
    }
    internal static unsafe void* bgc(boost.detail.mo* self, type_info* type)
    {
        return null;
    }
    internal static unsafe void* bgd(boost.detail.mo* self)
    {
        return null;
    }
    /// <summary>
    /// Compares up to _N 16-bit units as unsigned values. The first differing pair decides: -1 when
    /// the left unit is smaller and 1 otherwise. For example, 0x61 against 0x62 gives -1. When _N
    /// is 0 or no pair differs, the result is 0.
    /// </summary>
    internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N)
    {
        while (0u < _N)
        {
            if (*(ushort*)((nint)_S1) != *(ushort*)((nint)_S2))
            {
                int result = -1;
                // This is only reached after the units differ, so >= here means strictly greater,
                // which flips the result to 1.
                if ((uint)(*(ushort*)((nint)_S1)) >= (uint)(*(ushort*)((nint)_S2)))
                {
                    result = -result;
                }
                return result;
            }
            _S1++;
            _S2++;
            _N--;
        }
        return 0;
    }
    /// <summary>
    /// Sets length and capacity to zero so TidyWideString sees an empty inline string. Then aqd
    /// runs with _Right.
    /// </summary>
    internal static unsafe std.u* ConstructWideString(std.u* self, std.u* _Right)
    {
        *(int*)((nint)(int*)((nint)self + 16)) = 0;
        *(int*)((nint)(int*)((nint)self + 20)) = 0;
        TidyWideString((std.u*)((nint)(nint)self), (bool)(false), (uint)(0u));
        aqd((std.u*)((nint)(nint)self), (std.u*)((nint)(nint)_Right));
        return self;
    }
    internal static unsafe std.u* AssignToWideString(std.u* self, std.u* _Right)
    {
        // Position 0 and a count of uint.MaxValue select the whole of _Right.
        return AssignToWideString((std.u*)(self), (std.u*)(_Right), (uint)(0u), (uint)(uint.MaxValue));
    }
    internal static unsafe std.u* SetWideString(std.u* self, std.u* _Right)
    {
        // Assigning a string to itself returns at once and leaves it untouched.
        if ((nint)(nint)self != (nint)(nint)_Right)
        {
            AssignToWideString((std.u*)(self), (std.u*)(_Right), (uint)(0u), (uint)(uint.MaxValue));
        }
        return self;
    }
    /// <summary>
    /// Assigns the string, marks it present at offset 24 and returns self.
    /// </summary>
    internal static unsafe glo.dg* bgs(glo.dg* self, std.u* aRhs)
    {
        SetWideString((std.u*)((nint)(nint)self), (std.u*)(aRhs));
        *(sbyte*)((nint)(sbyte*)((nint)self + 24)) = 1;
        return self;
    }
    /// <summary>
    /// Every call returns the same shared Instance.
    /// </summary>
    internal static AppLifeCycle.AnalyticsManager_t AnalyticsManager()
    {
        return AppLifeCycle.AnalyticsManager_t.Instance;
    }
    /// <summary>
    /// Same steps as the bdq setter: assign the string, then set the flag at offset 24.
    /// </summary>
    internal static unsafe void bhi(glo.dh* self, std.u* aRhs)
    {
        SetWideString((std.u*)((nint)(nint)self), (std.u*)(aRhs));
        *(sbyte*)((nint)(sbyte*)((nint)self + 24)) = 1;
    }
    /// <summary>
    /// The cached string is at offset 80 and its flag at 104. The flag is set before
    /// WriteCachedRegistryString, so the write always happens here.
    /// </summary>
    internal static unsafe void SetAndWriteCachedRegistryString(win.mw* self, std.u* aValue)
    {
        glo.dg* field;
        field = (glo.dg*)((nint)self + 80);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aValue));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
        WriteCachedRegistryString(self);
    }
    /// <summary>
    /// Stores and flags the string without writing it to the registry.
    /// </summary>
    internal static unsafe void SetCachedRegistryString(win.mw* self, std.u* aValue)
    {
        glo.dg* field;
        field = (glo.dg*)((nint)self + 80);
        SetWideString((std.u*)((nint)(nint)field), (std.u*)(aValue));
        *(sbyte*)((nint)(sbyte*)((nint)field + 24)) = 1;
    }
    /// <summary>
    /// Uses the key at offset 4 and the value name at offset 56. Nothing is written unless the flag
    /// at 104 is set.
    /// </summary>
    internal static unsafe void WriteCachedRegistryString(win.mw* self)
    {
        if (*(byte*)((nint)self + 104) != 0)
        {
            std.u* value;
            value = (std.u*)(GetOptionalStringValue((glo.dz*)((nint)self + 80)));
            SetRegistryStringValue((win.RegKey_t*)((nint)self + 4), (std.u*)((nint)self + 56), (std.u*)(value));
        }
    }
    /// <summary>
    /// Stores the milliseconds as a raw 32-bit word. Values above int.MaxValue keep their bits; for
    /// example, 3000000000 reads back as a negative number through an int view.
    /// </summary>
    internal static unsafe win.Duration_t* ConstructDuration(win.Duration_t* self, uint aMilliseconds)
    {
        *(int*)((nint)(int*)((nint)(nint)self)) = (int)(aMilliseconds);
        return self;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe upd.UnitRegion_t* bhs(upd.UnitRegion_t* self, upd.UnitRegion_t* other)
    {
        *(byte*)((nint)(nint)self) = *(byte*)((nint)(nint)other);
        *(ushort*)((nint)(sbyte*)((nint)self + 2)) = *(ushort*)((nint)(sbyte*)((nint)other + 2));
        *(ushort*)((nint)(sbyte*)((nint)self + 4)) = *(ushort*)((nint)(sbyte*)((nint)other + 4));
        std.u* text;
        text = (std.u*)((nint)self + 8);
        *(int*)((nint)(int*)((nint)text + 16)) = 0;
        *(int*)((nint)(int*)((nint)text + 20)) = 0;
        TidyWideString((std.u*)((nint)(nint)text), (bool)(false), (uint)(0u));
        AssignToWideString((std.u*)((nint)(nint)text), (std.u*)((nint)(sbyte*)((nint)other + 8)), (uint)(0u), (uint)(uint.MaxValue));
        return self;
    }
    internal static void SystemStartup()
    {
        // Only analytics is initialized here. The error service is not started by this method.
        AnalyticsManager().Initialize();
    }
    /// <summary>
    /// The error service is shut down only when ErrorManagerExists reports that it exists; analytics is shut down
    /// in every case, and after the error service.
    /// </summary>
    internal static void SystemShutdown()
    {
        if (ErrorManagerExists())
        {
            ErrorManager().Shutdown();
        }
        AnalyticsManager().Shutdown();
        // Set only after both shutdowns have returned. If either throws, this line is not reached.
        mSystemShutdownWasSuccessful = true;
    }
    internal static unsafe std.u* GetExceptionMessage(@base.except.ExceptionBase_t* self)
    {
        // Returns the address of the message string stored inside the exception, not a copy of it.
        return (std.u*)((nint)self + 12);
    }
    internal static unsafe ushort GetExceptionLine(@base.except.Exception_t* self)
    {
        // The line number is a 16-bit value at offset 84.
        return *(ushort*)((nint)(ushort*)((nint)self + 84));
    }
    internal static unsafe std.u* bia(@base.except.Exception_t* self)
    {
        // Returns the address of the wide string at offset 88.
        return (std.u*)((nint)self + 88);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool bib(@base.except.Exception_t* self)
    {
        // The two equality tests cancel out, so the result is true when the 32-bit word at offset
        // 128 is nonzero.
        return (byte)((byte)(*(int*)((nint)self + 128) == 0 ? 1 : 0) == 0 ? 1 : 0) != 0;
    }
    internal static unsafe std.bd* GetExceptionFile(@base.except.Exception_t* self)
    {
        // Returns the address of the narrow file-name string at offset 112.
        return (std.bd*)((nint)self + 112);
    }
    internal static unsafe void bij(std.pd* self)
    {
        std.pd* member;
        // Runs bjh and then cfa on the same member at offset 104, in that order.
        member = (std.pd*)((nint)self + 104);
        bjh((std.pd*)(member));
        cfa((std.jo*)((nint)member));
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe win.Handle_t* ConstructMovedHandle(win.Handle_t* self, win.Handle_t* other)
    {
        *(int*)((nint)(int*)((nint)(nint)self)) = -1;
        SwapHandles((win.Handle_t*)(self), (win.Handle_t*)(other));
        return self;
    }
    internal static unsafe void biq(@base.except.WinFileError_t* self)
    {
        // Hands the same address to DestroyFileException.
        DestroyFileException((@base.@file.Exception_t*)((nint)(nint)self));
    }
    internal static unsafe void biy(std.pe* self)
    {
        std.pe* member;
        // Runs bjq and then cex on the member at offset 104.
        member = (std.pe*)((nint)self + 104);
        bjq((std.pe*)(member));
        cex((std.jn*)((nint)member));
    }
    internal static AppLifeCycle.ErrorManager_t ErrorManagerInstance()
    {
        // Returns the shared Instance object.
        return AppLifeCycle.ErrorManager_t.Instance;
    }
    internal static unsafe void bja(std.pf* self)
    {
        std.pf* member;
        // Runs bjz and then cfa on the member at offset 80.
        member = (std.pf*)((nint)self + 80);
        bjz((std.pf*)((nint)(nint)member));
        cfa((std.jo*)((nint)member));
    }
    internal static unsafe std.bd* SetNarrowString(std.bd* self, std.bd* _Right)
    {
        // Assigning a string to itself changes nothing. Otherwise aun runs first, then the copy.
        if ((nint)(nint)self != (nint)(nint)_Right)
        {
            aun((std.bd*)(self), (bool)(true), (uint)(0u));
            CopyNarrowString((std.bd*)(self), (std.bd*)((nint)(nint)_Right));
        }
        return self;
    }
    internal static unsafe std.bd* SetNarrowString(std.bd* self, sbyte* _Ptr)
    {
        sbyte* cursor;
        uint length;
        // Measures the zero-terminated text before assigning. For example, "abc" gives length 3,
        // and an empty text gives 0 without scanning.
        if (*(sbyte*)((nint)_Ptr) == 0)
        {
            length = 0u;
        }
        else
        {
            cursor = (sbyte*)(_Ptr);
            do
            {
                cursor += 1;
            } while (*cursor != 0);
            length = (uint)(((nint)cursor - (nint)_Ptr));
        }
        return AssignToNarrowString((std.bd*)(self), (sbyte*)(_Ptr), (uint)(length));
    }
    /// <summary>
    /// Zeroes the three 32-bit pointers: start, end of the elements, and end of the storage.
    /// </summary>
    internal static unsafe std.ov* bjd(std.ov* self)
    {
        *(int*)((nint)(int*)((nint)(nint)self)) = 0;
        *(int*)((nint)(int*)((nint)self + 4)) = 0;
        *(int*)((nint)(int*)((nint)self + 8)) = 0;
        return self;
    }
    internal static unsafe void bjf(std.ov* self)
    {
        // Delegates to bkk.
        bkk((std.ov*)(self));
    }
    /// <summary>
    /// Steps the read position back one unit and returns a character, with 65535 as the failure
    /// result. This needs a read position past the read start. When _Meta is not 65535, it must
    /// match the previous unit unless mode bit 2 at offset 60 is clear, and it is written into that
    /// slot. For example, after reading "abc" with bit 2 clear, putting back 'x' overwrites 'c' and
    /// returns 'x'. _Meta 65535 only moves back and returns 0.
    /// </summary>
    internal static unsafe ushort bjl(std.pi* self, ushort _Meta)
    {
        if (GetWideReadPosition((std.fg*)((nint)(nint)self)) != null && (nuint)(nint)GetWideReadPosition((std.fg*)((nint)(nint)self)) > (nuint)(nint)GetWideReadStart((std.fg*)((nint)(nint)self)))
        {
            if ((byte)(65535 == _Meta ? 1 : 0) == 0)
            {
                char* previous;
                previous = (char*)((nint)GetWideReadPosition((std.fg*)((nint)self)) - 2);
                // A mismatching character is refused only when mode bit 2 is set. Otherwise the
                // put-back overwrites the buffer.
                if ((byte)(_Meta == *(ushort*)((nint)previous) ? 1 : 0) == 0 && (*(int*)((nint)self + 60) & 2) != 0)
                {
                    return 65535;
                }
            }
            MoveWideReadPosition((std.fg*)((nint)(nint)self), (int)(-1));
            if ((byte)(65535 == _Meta ? 1 : 0) == 0)
            {
                *(ushort*)((nint)GetWideReadPosition((std.fg*)((nint)(nint)self))) = (ushort)(_Meta);
            }
            int result;
            if (_Meta != 65535)
            {
                result = (int)(_Meta);
            }
            else
            {
                result = (int)(0);
            }
            return (ushort)result;
        }
        return 65535;
    }
    /// <summary>
    /// Returns the unit at the read position without moving it, or 65535 when there is none. When
    /// reading has caught up with the read end, the read area may grow to the mark at offset 56,
    /// which is first raised to the write position. This happens only while mode bit 4 is clear and
    /// a write area exists.
    /// </summary>
    internal static unsafe ushort PeekWideStringBuffer(std.pi* self)
    {
        if (GetWideReadPosition((std.fg*)((nint)(nint)self)) == null)
        {
            return 65535;
        }
        if ((nuint)(nint)GetWideReadPosition((std.fg*)((nint)(nint)self)) < (nuint)(nint)GetWideReadEnd((std.fg*)((nint)(nint)self)))
        {
            return *(ushort*)((nint)GetWideReadPosition((std.fg*)((nint)(nint)self)));
        }
        if ((*(int*)((nint)self + 60) & 4) == 0 && GetWideWritePosition((std.fg*)((nint)(nint)self)) != null)
        {
            // Grows only when there is written data beyond the read position, either at the write
            // position or at the stored mark.
            if ((nuint)(nint)GetWideWritePosition((std.fg*)((nint)(nint)self)) > (nuint)(nint)GetWideReadPosition((std.fg*)((nint)(nint)self)) || !((uint)(*(int*)((nint)self + 56)) <= (nuint)(nint)GetWideReadPosition((std.fg*)((nint)(nint)self))))
            {
                // The mark only moves forward, up to the write position.
                if (!((uint)(*(int*)((nint)self + 56)) >= (nuint)(nint)GetWideWritePosition((std.fg*)((nint)(nint)self))))
                {
                    *(int*)((nint)(int*)((nint)self + 56)) = (int)(GetWideWritePosition((std.fg*)((nint)(nint)self)));
                }
                SetWideReadArea((std.fg*)((nint)(nint)self), (char*)(GetWideReadStart((std.fg*)((nint)(nint)self))), (char*)(GetWideReadPosition((std.fg*)((nint)(nint)self))), (char*)(*(int*)((nint)self + 56)));
                return *(ushort*)((nint)GetWideReadPosition((std.fg*)((nint)(nint)self)));
            }
        }
        return 65535;
    }
    /// <summary>
    /// Narrow form of bjl, with -1 as the failure result. _Meta is compared as a signed byte
    /// against the previous character.
    /// </summary>
    internal static unsafe int bju(std.pj* self, int _Meta)
    {
        if (GetNarrowReadPosition((std.fh*)((nint)(nint)self)) != null && (nuint)(nint)GetNarrowReadPosition((std.fh*)((nint)(nint)self)) > (nuint)(nint)GetNarrowReadStart((std.fh*)((nint)(nint)self)))
        {
            if ((byte)(-1 == _Meta ? 1 : 0) == 0)
            {
                sbyte* previous;
                previous = (sbyte*)((nint)GetNarrowReadPosition((std.fh*)((nint)self)) - 1);
                if ((byte)((sbyte)_Meta == *(sbyte*)((nint)previous) ? 1 : 0) == 0 && (*(int*)((nint)self + 60) & 2) != 0)
                {
                    return -1;
                }
            }
            MoveNarrowReadPosition((std.fh*)((nint)(nint)self), (int)(-1));
            if ((byte)(-1 == _Meta ? 1 : 0) == 0)
            {
                *GetNarrowReadPosition((std.fh*)((nint)(nint)self)) = (sbyte)(_Meta);
            }
            int result;
            if (_Meta == -1)
            {
                result = (int)(0);
            }
            else
            {
                result = (int)(_Meta);
            }
            return result;
        }
        return -1;
    }
    /// <summary>
    /// Narrow peek. The character is returned through a byte cast, so 0xFF comes back as 255 and
    /// never collides with the -1 failure result.
    /// </summary>
    internal static unsafe int PeekNarrowStringBuffer(std.pj* self)
    {
        if (GetNarrowReadPosition((std.fh*)((nint)(nint)self)) == null)
        {
            return -1;
        }
        if ((nuint)(nint)GetNarrowReadPosition((std.fh*)((nint)(nint)self)) < (nuint)(nint)GetNarrowReadEnd((std.fh*)((nint)(nint)self)))
        {
            return (byte)(*GetNarrowReadPosition((std.fh*)((nint)(nint)self)));
        }
        if ((*(int*)((nint)self + 60) & 4) == 0 && GetNarrowWritePosition((std.fh*)((nint)(nint)self)) != null)
        {
            if ((nuint)(nint)GetNarrowWritePosition((std.fh*)((nint)(nint)self)) > (nuint)(nint)GetNarrowReadPosition((std.fh*)((nint)(nint)self)) || !((uint)(*(int*)((nint)self + 56)) <= (nuint)(nint)GetNarrowReadPosition((std.fh*)((nint)(nint)self))))
            {
                if (!((uint)(*(int*)((nint)self + 56)) >= (nuint)(nint)GetNarrowWritePosition((std.fh*)((nint)(nint)self))))
                {
                    *(int*)((nint)(int*)((nint)self + 56)) = (int)(GetNarrowWritePosition((std.fh*)((nint)(nint)self)));
                }
                // The read end becomes the mark at offset 56, keeping the read start and read
                // position.
                SetNarrowReadArea((std.fh*)((nint)(nint)self), (sbyte*)(GetNarrowReadStart((std.fh*)((nint)(nint)self))), (sbyte*)(GetNarrowReadPosition((std.fh*)((nint)(nint)self))), (sbyte*)(*(int*)((nint)self + 56)));
                return (byte)(*GetNarrowReadPosition((std.fh*)((nint)(nint)self)));
            }
        }
        return -1;
    }
    /// <summary>
    /// Zeroes length and capacity so aun works on an empty string, then copies exactly _Count bytes
    /// from _Ptr.
    /// </summary>
    internal static unsafe std.bd* ConstructNarrowString(std.bd* self, sbyte* _Ptr, uint _Count)
    {
        *(int*)((nint)(int*)((nint)self + 16)) = 0;
        *(int*)((nint)(int*)((nint)self + 20)) = 0;
        aun((std.bd*)((nint)(nint)self), (bool)(false), (uint)(0u));
        AssignToNarrowString((std.bd*)((nint)(nint)self), (sbyte*)(_Ptr), (uint)(_Count));
        return self;
    }
    /// <summary>
    /// Wide counterpart of ConstructNarrowString: copies exactly _Count units after emptying the
    /// fields.
    /// </summary>
    internal static unsafe std.u* arj(std.u* self, char* _Ptr, uint _Count)
    {
        *(int*)((nint)(int*)((nint)self + 16)) = 0;
        *(int*)((nint)(int*)((nint)self + 20)) = 0;
        TidyWideString((std.u*)((nint)(nint)self), (bool)(false), (uint)(0u));
        AssignToWideString((std.u*)((nint)(nint)self), (char*)(_Ptr), (uint)(_Count));
        return self;
    }
    internal static unsafe long bkg(std.ju* self)
    {
        // Adds the 64-bit values at offsets 8 and 0.
        return *(long*)((nint)(long*)((nint)self + 8)) + *(long*)((nint)(nint)self);
    }
    internal static unsafe sbyte* bkh(std.cq* self)
    {
        // Reads the first word as a byte pointer.
        return (sbyte*)(*(int*)((nint)(nint)self));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsInsideStringPairVector(std.ov* self, std.pg* _Ptr)
    {
        int result;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)self + 4))) && !((uint)(*(int*)((nint)(nint)self)) > (nuint)(nint)_Ptr))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// A null start means nothing was ever allocated, and then nothing happens. Otherwise iterators
    /// are orphaned, each 48-byte pair from start to end is destroyed, the block is freed and all
    /// three pointers are zeroed. For example, start 0x2000 and end 0x2060 destroy two pairs.
    /// </summary>
    internal static unsafe void bkk(std.ov* self)
    {
        if (*(int*)((nint)(int*)((nint)(nint)self)) != 0)
        {
            OrphanAllIterators((std._Container_base0*)((nint)(nint)self));
            std.pg* current;
            std.pg* last;
            last = (std.pg*)(*(int*)((nint)self + 4));
            current = (std.pg*)((*(int*)((nint)(int*)((nint)(nint)self))));
            if ((nint)(nint)current != (nint)(nint)last)
            {
                do
                {
                    DestroyWideStringPair((std.pg*)(current), (uint)(0u));
                    current = (std.pg*)((nint)current + 48);
                } while ((nint)(nint)current != (nint)(nint)last);
            }
            delete((void*)(*(int*)((nint)(nint)self)));
            *(int*)((nint)(int*)((nint)(nint)self)) = 0;
            *(int*)((nint)(int*)((nint)self + 4)) = 0;
            *(int*)((nint)(int*)((nint)self + 8)) = 0;
        }
    }
    /// <summary>
    /// Takes a range and does nothing with it.
    /// </summary>
    internal static unsafe void bkl(std.ov* self, std.pg* first, std.pg* last)
    {
    }
    /// <summary>
    /// Returns self.
    /// </summary>
    internal static unsafe std.pl* bkm(std.pl* self)
    {
        return self;
    }
    /// <summary>
    /// Zeroes the three pointers. The allocator argument is not used.
    /// </summary>
    internal static unsafe std.pm* bkn(std.pm* self, std.pl* allocator)
    {
        *(int*)((nint)(int*)((nint)(nint)self)) = 0;
        *(int*)((nint)(int*)((nint)self + 4)) = 0;
        *(int*)((nint)(int*)((nint)self + 8)) = 0;
        return self;
    }
    /// <summary>
    /// Returns other unchanged.
    /// </summary>
    internal static unsafe std.po* bko(std.pm* self, std.po* other)
    {
        return other;
    }
    /// <summary>
    /// Mode bit 1 at offset 60 marks a buffer this object must free. The block at the read start is
    /// deleted before the areas are reset to null, because after that its address would be gone.
    /// The bit is then cleared, so a second call frees nothing.
    /// </summary>
    internal static unsafe void bkr(std.pi* self)
    {
        if ((*(int*)((nint)self + 60) & 1) != 0)
        {
            if (GetWideWritePosition((std.fg*)((nint)(nint)self)) != null)
            {
                GetWideWriteEnd((std.fg*)((nint)(nint)self));
            }
            else
            {
                GetWideReadEnd((std.fg*)((nint)(nint)self));
            }
            GetWideReadStart((std.fg*)((nint)(nint)self));
            delete((void*)(GetWideReadStart((std.fg*)((nint)(nint)self))));
        }
        SetWideReadArea((std.fg*)((nint)(nint)self), (char*)(null), (char*)(null), (char*)(null));
        SetWideWriteArea((std.fg*)((nint)(nint)self), (char*)(null), (char*)(null));
        *(int*)((nint)(int*)((nint)self + 56)) = 0;
        *(int*)((nint)(int*)((nint)self + 60)) = *(int*)((nint)self + 60) & -2;
    }
    /// <summary>
    /// Narrow form of bkr, with the same order: free the owned buffer, then null the areas, zero
    /// the mark and clear bit 1.
    /// </summary>
    internal static unsafe void bku(std.pj* self)
    {
        if ((*(int*)((nint)self + 60) & 1) != 0)
        {
            if (GetNarrowWritePosition((std.fh*)((nint)(nint)self)) != null)
            {
                GetNarrowWriteEnd((std.fh*)((nint)(nint)self));
            }
            else
            {
                GetNarrowReadEnd((std.fh*)((nint)(nint)self));
            }
            GetNarrowReadStart((std.fh*)((nint)(nint)self));
            delete((void*)(GetNarrowReadStart((std.fh*)((nint)(nint)self))));
        }
        SetNarrowReadArea((std.fh*)((nint)(nint)self), (sbyte*)(null), (sbyte*)(null), (sbyte*)(null));
        SetNarrowWriteArea((std.fh*)((nint)(nint)self), (sbyte*)(null), (sbyte*)(null));
        *(int*)((nint)(int*)((nint)self + 56)) = 0;
        *(int*)((nint)(int*)((nint)self + 60)) = *(int*)((nint)self + 60) & -2;
    }
    /// <summary>
    /// Reads the first word as a byte pointer.
    /// </summary>
    internal static unsafe sbyte* bkv(std.n* self)
    {
        return (sbyte*)(*(int*)((nint)(nint)self));
    }
    internal static unsafe uint bkw(std.ov* self)
    {
        // Counts unused element slots: (storage end - element end) / 48.
        return (uint)((*(int*)((nint)(int*)((nint)self + 8)) - *(int*)((nint)(int*)((nint)self + 4))) / 48);
    }
    internal static unsafe uint GetStringPairVectorSize(std.ov* self)
    {
        // Element count is (end - start) / 48. For example, 96 bytes hold 2 pairs.
        return (uint)((*(int*)((nint)(int*)((nint)self + 4)) - *(int*)((nint)(int*)((nint)(nint)self))) / 48);
    }
    internal static unsafe uint GetStringPairVectorMaxSize(std.ov* self)
    {
        // 89478485 is the largest count whose 48-byte total fits in 32 bits: 89478485 × 48 =
        // 4294967280.
        return 89478485u;
    }
    /// <summary>
    /// Destroys each pair in [_First, _Last) but frees no memory. An empty range does nothing.
    /// </summary>
    internal static unsafe void DestroyStringPairRange(std.ov* self, std.pg* _First, std.pg* _Last)
    {
        std.pg* current;
        current = (std.pg*)(_First);
        if ((nint)(nint)_First != (nint)(nint)_Last)
        {
            do
            {
                DestroyWideStringPair((std.pg*)(current), (uint)(0u));
                current = (std.pg*)((nint)current + 48);
            } while ((nint)(nint)current != (nint)(nint)_Last);
        }
    }
    /// <summary>
    /// Computes a growth capacity of the current capacity plus half of it. For example, 10 becomes
    /// 15. When that would pass the 89478485 maximum the grown value is 0, and the result becomes
    /// _Count. The larger of the grown value and _Count is returned, so capacity 10 with _Count 20
    /// gives 20, and capacity 0 gives _Count.
    /// </summary>
    internal static unsafe uint bla(std.ov* self, uint _Count)
    {
        uint result;
        uint grown;
        uint capacity;
        uint half;
        uint chosen;
        capacity = (uint)((*(int*)((nint)(int*)((nint)self + 8)) - *(int*)((nint)(int*)((nint)(nint)self))) / 48);
        half = capacity >> 1;
        if (89478485u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        result = grown;
        if (grown >= _Count)
        {
            chosen = result;
        }
        else
        {
            chosen = _Count;
        }
        result = chosen;
        return result;
    }
    /// <summary>
    /// Returns self.
    /// </summary>
    internal static unsafe std.po* bld(std.po* self)
    {
        return self;
    }
    /// <summary>
    /// Frees the block only. _Count is not used and the elements are not destroyed here;
    /// DestroyStringPairRange does that.
    /// </summary>
    internal static unsafe void DeallocateStringPairs(std.po* self, std.pg* _Ptr, uint _Count)
    {
        delete((void*)(_Ptr));
    }
}
