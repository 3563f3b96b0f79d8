using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// The C++ runtime pieces that Module1 calls: the native heap, the string, streambuf and
/// shared-count members, the registry writes and the application's metadata. Native pointers are
/// kept in 32-bit words, so the heap hands out memory below 2 GB only.
/// </summary>
internal static partial class Module1
{
    #region Native heap

    private static readonly object mHeapLock = new object();
    private static nint mHeapNext;
    private static nint mHeapEnd;
    /// <summary>
    /// Freed blocks by their rounded size; a later request of the same size takes one back.
    /// </summary>
    private static readonly Dictionary<uint, Stack<nint>> mFreeBlocks = new Dictionary<uint, Stack<nint>>();

    [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
    private static extern nint mmap(nint aAddress, nuint aLength, int aProtection, int aFlags, int aFile, nint aOffset);

    /// <summary>
    /// Maps one more 64 MB arena below 2 GB (MAP_FIXED_NOREPLACE at each 64 KB-aligned address from
    /// 256 MB up until one is free, on x86-64 and aarch64 alike); a 32-bit process takes it from the
    /// ordinary heap, whose addresses fit a word anyway.
    /// </summary>
    private static void GrowHeap(uint aMinimum)
    {
        uint aLength = Math.Max(64u << 20, aMinimum);
        nint aArena = IntPtr.Size == 4 ? Marshal.AllocHGlobal((int)aLength) : -1;
        for (long aHint = 0x10000000; aArena == -1 && aHint + aLength <= int.MaxValue; aHint += (aLength + 0xFFFFL) & ~0xFFFFL)
        {
            aArena = mmap((nint)aHint, aLength, 3, 0x22 | 0x100000, -1, 0);
        }
        if (aArena == -1 || aArena == 0 || (long)aArena + aLength > int.MaxValue)
        {
            throw new OutOfMemoryException("No native memory below 2 GB");
        }
        mHeapNext = aArena;
        mHeapEnd = aArena + (nint)aLength;
    }

    /// <summary>
    /// operator new: each block carries its rounded size in the 8 bytes before it.
    /// </summary>
    internal static unsafe void* @new(uint aSize)
    {
        uint aRounded = (aSize + 15u) & ~15u;
        if (aRounded == 0u)
        {
            aRounded = 16u;
        }
        lock (mHeapLock)
        {
            nint aBlock;
            Stack<nint> aFree;
            if (mFreeBlocks.TryGetValue(aRounded, out aFree) && aFree.Count > 0)
            {
                aBlock = aFree.Pop();
            }
            else
            {
                if (mHeapEnd - mHeapNext < aRounded + 16)
                {
                    GrowHeap(aRounded + 16u);
                }
                aBlock = mHeapNext + 16;
                mHeapNext += (nint)(aRounded + 16u);
                *(uint*)(aBlock - 8) = aRounded;
            }
            for (uint i = 0u; i < aRounded; i += 4u)
            {
                *(int*)(aBlock + (nint)i) = 0;
            }
            return (void*)aBlock;
        }
    }

    internal static unsafe void delete(void* aPointer)
    {
        if (aPointer == null)
        {
            return;
        }
        uint aRounded = *(uint*)((nint)aPointer - 8);
        lock (mHeapLock)
        {
            Stack<nint> aFree;
            if (!mFreeBlocks.TryGetValue(aRounded, out aFree))
            {
                aFree = mFreeBlocks[aRounded] = new Stack<nint>();
            }
            aFree.Push((nint)aPointer);
        }
    }

    #endregion

    #region std::wstring (std.u) and std::string (std.bd)

    /// <summary>
    /// The characters live inline while the capacity at offset 20 is below aInline (8 wide, 16
    /// narrow), otherwise at the address in the first word.
    /// </summary>
    private static unsafe byte* StringData(void* aString, uint aInline)
    {
        return (uint)(*(int*)((nint)aString + 20)) >= aInline ? (byte*)(*(int*)aString) : (byte*)aString;
    }

    /// <summary>
    /// _Tidy for both widths: frees a heap buffer, keeping its first aNewSize characters inline.
    /// </summary>
    private static unsafe void Tidy(void* aString, bool aBuilt, uint aNewSize, uint aInline, int aWidth)
    {
        if (aBuilt && (uint)(*(int*)((nint)aString + 20)) >= aInline)
        {
            byte* aHeap = (byte*)(*(int*)aString);
            if (aNewSize > 0u)
            {
                Buffer.MemoryCopy(aHeap, aString, 16, aNewSize * aWidth);
            }
            delete(aHeap);
        }
        *(int*)((nint)aString + 20) = (int)aInline - 1;
        SetSize(aString, aNewSize, aInline, aWidth);
    }

    private static unsafe void SetSize(void* aString, uint aSize, uint aInline, int aWidth)
    {
        *(int*)((nint)aString + 16) = (int)aSize;
        byte* aEnd = StringData(aString, aInline) + aSize * aWidth;
        for (int i = 0; i < aWidth; i++)
        {
            aEnd[i] = 0;
        }
    }

    /// <summary>
    /// _Grow: makes room for aNewSize characters, keeping the present ones; returns whether the
    /// string will hold any characters.
    /// </summary>
    private static unsafe bool Grow(void* aString, uint aNewSize, bool aTrim, uint aInline, int aWidth)
    {
        uint aCapacity = (uint)(*(int*)((nint)aString + 20));
        uint aSize = (uint)(*(int*)((nint)aString + 16));
        if (aCapacity < aNewSize)
        {
            uint aNewCapacity = Math.Max(aNewSize | (aInline - 1), aCapacity + aCapacity / 2);
            byte* aHeap = (byte*)@new((aNewCapacity + 1) * (uint)aWidth);
            Buffer.MemoryCopy(StringData(aString, aInline), aHeap, (aNewCapacity + 1) * aWidth, aSize * aWidth);
            if (aCapacity >= aInline)
            {
                delete((void*)(*(int*)aString));
            }
            *(int*)aString = (int)(nint)aHeap;
            *(int*)((nint)aString + 20) = (int)aNewCapacity;
            SetSize(aString, aSize, aInline, aWidth);
        }
        else if (aTrim && aNewSize < aInline)
        {
            Tidy(aString, true, Math.Min(aNewSize, aSize), aInline, aWidth);
        }
        else if (aNewSize == 0u)
        {
            SetSize(aString, 0u, aInline, aWidth);
        }
        return aNewSize > 0u;
    }

    /// <summary>
    /// assign(ptr, count); the source may lie inside the string itself, so it is moved, not copied.
    /// </summary>
    private static unsafe void Assign(void* aString, byte* aSource, uint aCount, uint aInline, int aWidth)
    {
        if (Grow(aString, aCount, false, aInline, aWidth))
        {
            Buffer.MemoryCopy(aSource, StringData(aString, aInline), aCount * aWidth, aCount * aWidth);
            SetSize(aString, aCount, aInline, aWidth);
        }
    }

    private static unsafe void AssignPart(void* aString, void* aRight, uint aPosition, uint aCount, uint aInline, int aWidth)
    {
        uint aSize = (uint)(*(int*)((nint)aRight + 16));
        if (aSize < aPosition)
        {
            throw new ArgumentOutOfRangeException("_Off", "invalid string position");
        }
        Assign(aString, StringData(aRight, aInline) + aPosition * aWidth, Math.Min(aCount, aSize - aPosition), aInline, aWidth);
    }

    internal static unsafe void TidyWideString(std.u* self, bool _Built, uint _Newsize)
    {
        Tidy(self, _Built, _Newsize, 8u, 2);
    }

    internal static unsafe void aun(std.bd* self, bool _Built, uint _Newsize)
    {
        Tidy(self, _Built, _Newsize, 16u, 1);
    }

    internal static unsafe bool GrowWideString(std.u* self, uint _Newsize, bool _Trim)
    {
        return Grow(self, _Newsize, _Trim, 8u, 2);
    }

    internal static unsafe std.u* AssignToWideString(std.u* self, char* _Ptr, uint _Count)
    {
        Assign(self, (byte*)_Ptr, _Count, 8u, 2);
        return self;
    }

    internal static unsafe std.u* AssignToWideString(std.u* self, std.u* _Right, uint _Roff, uint _Count)
    {
        AssignPart(self, _Right, _Roff, _Count, 8u, 2);
        return self;
    }

    internal static unsafe std.u* aqd(std.u* self, std.u* _Right)
    {
        return AssignToWideString(self, _Right, 0u, uint.MaxValue);
    }

    internal static unsafe std.bd* AssignToNarrowString(std.bd* self, sbyte* _Ptr, uint _Count)
    {
        Assign(self, (byte*)_Ptr, _Count, 16u, 1);
        return self;
    }

    internal static unsafe std.bd* CopyNarrowString(std.bd* self, std.bd* _Right)
    {
        AssignPart(self, _Right, 0u, uint.MaxValue, 16u, 1);
        return self;
    }

    /// <summary>
    /// compare(off, n0, ptr, count): the shorter string sorts first when one is a prefix of the
    /// other.
    /// </summary>
    internal static unsafe int CompareWideString(std.u* self, uint _Off, uint _N0, char* _Ptr, uint _Count)
    {
        uint aSize = (uint)(*(int*)((nint)self + 16));
        if (aSize < _Off)
        {
            throw new ArgumentOutOfRangeException("_Off", "invalid string position");
        }
        uint aLength = Math.Min(_N0, aSize - _Off);
        int aResult = wmemcmp((char*)StringData(self, 8u) + _Off, _Ptr, Math.Min(aLength, _Count));
        return aResult != 0 ? aResult : aLength < _Count ? -1 : aLength == _Count ? 0 : 1;
    }

    internal static unsafe string ToManagedString(std.u* aString)
    {
        return new string((char*)StringData(aString, 8u), 0, *(int*)((nint)aString + 16));
    }

    /// <summary>
    /// Builds an empty wide string in place and copies aValue into it.
    /// </summary>
    internal static unsafe std.u* ToNativeString(std.u* aString, string aValue)
    {
        *(int*)((nint)aString + 16) = 0;
        *(int*)((nint)aString + 20) = 0;
        TidyWideString(aString, false, 0u);
        fixed (char* aChars = aValue)
        {
            return AssignToWideString(aString, aChars, (uint)aValue.Length);
        }
    }

    #endregion

    #region Optional values (glo)

    internal static unsafe void ConstructOptionalString(glo.dz* self, std.u* aValue)
    {
        ConstructWideString((std.u*)self, aValue);
        *(sbyte*)((nint)self + 24) = 1;
    }

    internal static unsafe std.u* GetOptionalStringValue(glo.dz* self)
    {
        return (std.u*)self;
    }

    internal static unsafe bool* GetOptionalBoolValue(glo.dl* self)
    {
        return (bool*)self;
    }

    #endregion

    #region std::basic_streambuf (std.fg wide, std.fh narrow)

    // The get and put pointers are reached through the pointers at 12 (first), 28 (next) and 44
    // (count) for the get area and at 16, 32 and 48 for the put area.
    private static unsafe int* Indirect(void* aBuffer, int aOffset)
    {
        return (int*)(*(int*)((nint)aBuffer + aOffset));
    }

    private static unsafe void SetArea(void* aBuffer, int aFirst, nint aStart, nint aNext, nint aEnd, int aWidth)
    {
        *Indirect(aBuffer, aFirst) = (int)aStart;
        *Indirect(aBuffer, aFirst + 16) = (int)aNext;
        *Indirect(aBuffer, aFirst + 32) = (int)((aEnd - aNext) / aWidth);
    }

    private static unsafe nint AreaEnd(void* aBuffer, int aFirst, int aWidth)
    {
        return *Indirect(aBuffer, aFirst + 16) + *Indirect(aBuffer, aFirst + 32) * aWidth;
    }

    private static unsafe void Bump(void* aBuffer, int aCount, int aWidth)
    {
        *Indirect(aBuffer, 44) -= aCount;
        *Indirect(aBuffer, 28) += aCount * aWidth;
    }

    internal static unsafe char* GetWideReadStart(std.fg* self) { return (char*)*Indirect(self, 12); }
    internal static unsafe char* GetWideReadPosition(std.fg* self) { return (char*)*Indirect(self, 28); }
    internal static unsafe char* GetWideReadEnd(std.fg* self) { return (char*)AreaEnd(self, 12, 2); }
    internal static unsafe char* GetWideWritePosition(std.fg* self) { return (char*)*Indirect(self, 32); }
    internal static unsafe char* GetWideWriteEnd(std.fg* self) { return (char*)AreaEnd(self, 16, 2); }
    internal static unsafe void MoveWideReadPosition(std.fg* self, int _Off) { Bump(self, _Off, 2); }
    internal static unsafe void SetWideReadArea(std.fg* self, char* _First, char* _Next, char* _Last) { SetArea(self, 12, (nint)_First, (nint)_Next, (nint)_Last, 2); }
    internal static unsafe void SetWideWriteArea(std.fg* self, char* _First, char* _Last) { SetArea(self, 16, (nint)_First, (nint)_First, (nint)_Last, 2); }
    internal static unsafe sbyte* GetNarrowReadStart(std.fh* self) { return (sbyte*)*Indirect(self, 12); }
    internal static unsafe sbyte* GetNarrowReadPosition(std.fh* self) { return (sbyte*)*Indirect(self, 28); }
    internal static unsafe sbyte* GetNarrowReadEnd(std.fh* self) { return (sbyte*)AreaEnd(self, 12, 1); }
    internal static unsafe sbyte* GetNarrowWritePosition(std.fh* self) { return (sbyte*)*Indirect(self, 32); }
    internal static unsafe sbyte* GetNarrowWriteEnd(std.fh* self) { return (sbyte*)AreaEnd(self, 16, 1); }
    internal static unsafe void MoveNarrowReadPosition(std.fh* self, int _Off) { Bump(self, _Off, 1); }
    internal static unsafe void SetNarrowReadArea(std.fh* self, sbyte* _First, sbyte* _Next, sbyte* _Last) { SetArea(self, 12, (nint)_First, (nint)_Next, (nint)_Last, 1); }
    internal static unsafe void SetNarrowWriteArea(std.fh* self, sbyte* _First, sbyte* _Last) { SetArea(self, 16, (nint)_First, (nint)_First, (nint)_Last, 1); }

    // The stream classes keep their buffers in the streambuf members above; their ios parts hold
    // no storage that this part allocates, so these destructors have nothing to release.
    internal static unsafe void bjh(std.pd* self) { }
    internal static unsafe void bjq(std.pe* self) { }
    internal static unsafe void bjz(std.pf* self) { }
    internal static unsafe void cex(std.jn* self) { }
    internal static unsafe void cfa(std.jo* self) { }

    /// <summary>
    /// _Orphan_all of the release container base: there are no iterators to orphan.
    /// </summary>
    internal static unsafe void OrphanAllIterators(std._Container_base0* self) { }

    #endregion

    #region Other runtime objects

    /// <summary>
    /// Destroys one 48-byte element, a pair of wide strings.
    /// </summary>
    internal static unsafe void DestroyWideStringPair(std.pg* self, uint aFlags)
    {
        TidyWideString((std.u*)self, true, 0u);
        TidyWideString((std.u*)((nint)self + 24), true, 0u);
        if ((aFlags & 1u) != 0u)
        {
            delete(self);
        }
    }

    /// <summary>
    /// ~exception: the message at offset 4 is freed when the flag at offset 8 says it is owned.
    /// </summary>
    internal static unsafe void DestroyException(std.exception* self)
    {
        if (*(byte*)((nint)self + 8) != 0)
        {
            delete((void*)(*(int*)((nint)self + 4)));
        }
    }

    /// <summary>
    /// The file exception's own text is the message of its ExceptionBase_t part (see GetExceptionMessage).
    /// </summary>
    internal static unsafe void DestroyFileException(@base.@file.Exception_t* self)
    {
        TidyWideString(GetExceptionMessage((@base.except.ExceptionBase_t*)self), true, 0u);
    }

    /// <summary>
    /// Releases one use of a control block (use count at 4, weak count at 8); the block itself goes
    /// with the last weak reference.
    /// </summary>
    internal static unsafe void ReleaseControlBlock(uint aCounter)
    {
        if (System.Threading.Interlocked.Decrement(ref *(int*)(aCounter + 4)) == 0
            && System.Threading.Interlocked.Decrement(ref *(int*)(aCounter + 8)) == 0)
        {
            delete((void*)aCounter);
        }
    }

    /// <summary>
    /// Takes a counted reference to the container aContainer (count at offset 4) in place of the
    /// one held.
    /// </summary>
    internal static unsafe void bek(boost.exception_detail.mk* self, int aContainer)
    {
        if (aContainer != 0)
        {
            System.Threading.Interlocked.Increment(ref *(int*)(aContainer + 4));
        }
        int aOld = *(int*)self;
        *(int*)self = aContainer;
        if (aOld != 0 && System.Threading.Interlocked.Decrement(ref *(int*)(aOld + 4)) == 0)
        {
            delete((void*)aOld);
        }
    }

    /// <summary>
    /// Swaps the two handles; in a move the target takes the source's value and the source gets
    /// the target's invalid value.
    /// </summary>
    internal static unsafe void SwapHandles(win.Handle_t* self, win.Handle_t* other)
    {
        int aHandle = *(int*)other;
        *(int*)other = *(int*)self;
        *(int*)self = aHandle;
    }

    /// <summary>
    /// The stored value of a registry bool (value at 80, presence at 81).
    /// </summary>
    internal static unsafe bool* bdu(win.mi* self)
    {
        return GetOptionalBoolValue((glo.dl*)((nint)self + 80));
    }

    /// <summary>
    /// The user interface language as a language id.
    /// </summary>
    internal static ushort ati()
    {
        return (ushort)System.Globalization.CultureInfo.CurrentUICulture.LCID;
    }

    #endregion

    #region Registry (win.RegKey_t keeps its full key path as a wide string)

    /// <summary>
    /// RegSetValueEx: type 3 stores the bytes as binary, 4 as a 32-bit word, others as text.
    /// </summary>
    internal static unsafe void SetRegistryRawValue(win.RegKey_t* self, std.u* aName, uint aType, void* aData, uint aSize)
    {
        byte[] aBytes = new byte[aSize];
        Marshal.Copy((nint)aData, aBytes, 0, (int)aSize);
        Microsoft.Win32.Registry.SetValue(ToManagedString((std.u*)self), ToManagedString(aName),
            aType == 4u ? (object)BitConverter.ToInt32(aBytes, 0) : aBytes,
            aType == 4u ? Microsoft.Win32.RegistryValueKind.DWord : Microsoft.Win32.RegistryValueKind.Binary);
    }

    internal static unsafe void SetRegistryStringValue(win.RegKey_t* self, std.u* aName, std.u* aString)
    {
        Microsoft.Win32.Registry.SetValue(ToManagedString((std.u*)self), ToManagedString(aName), ToManagedString(aString));
    }

    #endregion

    #region Application

    private static unsafe @base.system.AppMetaData_t* mAppMetaData;

    /// <summary>
    /// The application's metadata, built once from the AssemblyMetadata entries of this assembly.
    /// </summary>
    internal static unsafe @base.system.AppMetaData_t* LoadAppMetaData()
    {
        if (mAppMetaData == null)
        {
            @base.system.AppMetaData_t* aMetaData = (@base.system.AppMetaData_t*)@new((uint)sizeof(@base.system.AppMetaData_t));
            Dictionary<string, string> aValues = new Dictionary<string, string>();
            foreach (AssemblyMetadataAttribute aEntry in typeof(Module1).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
            {
                aValues[aEntry.Key] = aEntry.Value;
            }
            string aValue;
            ToNativeString(&aMetaData->mPartNumber, aValues.TryGetValue("PartNumber", out aValue) ? aValue : String.Empty);
            ToNativeString(&aMetaData->mSupportEmail, aValues.TryGetValue("SupportEmail", out aValue) ? aValue : String.Empty);
            ToNativeString(&aMetaData->mVersion, aValues.TryGetValue("Version", out aValue) ? aValue : String.Empty);
            mAppMetaData = aMetaData;
        }
        return mAppMetaData;
    }

    internal static unsafe @base.system.AppMetaData_t* GetAppMetaData()
    {
        return LoadAppMetaData();
    }

    internal static AppLifeCycle.ErrorManager_t ErrorManager()
    {
        return ErrorManagerInstance();
    }

    internal static AppLifeCycle.SoftwareUpdateManager_t SoftwareUpdateManager()
    {
        return AppLifeCycle.SoftwareUpdateManager_t.Instance;
    }

    internal static bool ErrorManagerExists()
    {
        return AppLifeCycle.ErrorManager_t.InstanceExists;
    }

    private static bool mSystemShutdownWasSuccessful;

    /// <summary>
    /// True once SystemShutdown has shut the error service and analytics down without a fault.
    /// </summary>
    internal static bool SystemShutdownWasSuccessful()
    {
        return mSystemShutdownWasSuccessful;
    }

    #endregion
}

internal static partial class Module1
{
    /// <summary>
    /// Writes the report of the error log and the files added to it, and keeps its path.
    /// </summary>
    internal static unsafe err.LogFile_t* ConstructLogFile(err.LogFile_t* self)
    {
        ToNativeString((std.u*)self, ErrorManager().WriteReport());
        return self;
    }

    internal static unsafe void DestroyLogFile(err.LogFile_t* self)
    {
        TidyWideString((std.u*)self, true, 0u);
        delete(self);
    }
}

internal static partial class Module1
{
    internal static unsafe string ToManagedString(std.bd* aString)
    {
        return new string((sbyte*)StringData(aString, 16u), 0, *(int*)((nint)aString + 16));
    }
}
