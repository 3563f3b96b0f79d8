/*
 * Helpers that work on native memory by byte offset: GDI+ path and matrix calls, registry-backed
 * int settings, tree, list, map and set node storage, GC handles that hold progress objects,
 * optional-value fields, and checks on the selected display group and the devices. Arrays of
 * 56-byte overlay records are ordered by the unsigned 32-bit key at offset 52. SortOverlayRange
 * partitions around a pivot that ChoosePivot picks with SortThreeOverlays. SiftDownOverlay and
 * SiftUpOverlay keep a max-heap on the same key, moving records through SwapOverlayInfo or
 * MoveOverlayInfo. The Allocate*Nodes helpers share one pattern: null for a zero count, a
 * byte-count overflow bound, and RaiseOutOfMemory on failure. The Merge*Value helpers are called
 * once per item, with the flag returned by the previous call, to fold many values into one common
 * value.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal sealed partial class Module1
{
    /// <summary>
    /// Applies the matrix to the path through the GDI+ flat API using the native handles held in
    /// the first word of each wrapper. A null matrix leaves the path untouched and returns Ok. On
    /// failure the status is also stored in the path's word at offset 4, so a later status query on
    /// the path sees the error.
    /// </summary>
    internal static unsafe Gdiplus.Status ApplyTransformToPath(Gdiplus.GraphicsPath* path, Gdiplus.Matrix* matrix)
    {
        if (matrix == null)
            return Gdiplus.Status.Ok;
        Gdiplus.Status status = GdipTransformPath(*(int*)path, *(int*)matrix);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((byte*)path + 4) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Same error handling as ApplyTransformToPath: a non-Ok result from GdipTranslateMatrix is
    /// recorded at offset 4 of the matrix wrapper as well as returned.
    /// </summary>
    internal static unsafe Gdiplus.Status TranslateMatrix(Gdiplus.Matrix* matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order)
    {
        Gdiplus.Status status = GdipTranslateMatrix(*(int*)matrix, offsetX, offsetY, order);
        if (status != Gdiplus.Status.Ok)
        {
            *(int*)((byte*)matrix + 4) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    internal static unsafe void DeleteMatrix(Gdiplus.Matrix* matrix)
    {
        GdipDeleteMatrix(*(int*)matrix);
    }

    internal static unsafe void FreeMemory(void* memory)
    {
        GdipFree(memory);
    }

    internal static unsafe void* AllocateMemory(uint size)
    {
        return GdipAlloc(size);
    }

    /// <summary>
    /// Reads a C runtime tm struct field by field: seconds at 0, minutes at 4, hours at 8, day of
    /// month at 12, zero-based month at 16 and years since 1900 at 20. For example, year 124 and
    /// month 0 give January 2024. The result has Local kind and zero milliseconds, and DateTime
    /// throws if a field is out of range (for example tm_sec 60).
    /// </summary>
    internal static unsafe DateTime ConvertLocalTimeToDateTime(tm* aLocalTime)
    {
        return new DateTime(*(int*)((byte*)aLocalTime + 20) + 1900, *(int*)((byte*)aLocalTime + 16) + 1, *(int*)((byte*)aLocalTime + 12), *(int*)((byte*)aLocalTime + 8), *(int*)((byte*)aLocalTime + 4), *(int*)aLocalTime, 0, DateTimeKind.Local);
    }

    /// <summary>
    /// Maps a 0–255 signal to five bands: 0–19 Critical, 20–39 Low, 40–59 Medium, 60–79 High, 80
    /// and above Full. For example, 79 gives High and 80 gives Full.
    /// </summary>
    internal static bsm.BatterySymbolTypes_t GetBatterySymbolType(byte aBatterySignal)
    {
        if (aBatterySignal < 20)
            return bsm.BatterySymbolTypes_t.Critical;
        if (aBatterySignal < 40)
            return bsm.BatterySymbolTypes_t.Low;
        if (aBatterySignal < 60)
            return bsm.BatterySymbolTypes_t.Medium;
        return aBatterySignal >= 80 ? bsm.BatterySymbolTypes_t.Full : bsm.BatterySymbolTypes_t.High;
    }

    /// <summary>
    /// Stores the value in the optional int at offset 80, sets its has-value byte at offset 84,
    /// then writes it out at once through CommitPendingValue.
    /// </summary>
    internal static unsafe void SetPendingValue(win.RegistrySetting* setting, int* aValue)
    {
        *(int*)((byte*)setting + 80) = *aValue;
        *((byte*)setting + 84) = 1;
        CommitPendingValue(setting);
    }

    internal static unsafe void ReleaseBuffer(Standard.BufferOwner* owner)
    {
        delete((void*)*(int*)owner);
    }

    /// <summary>
    /// Closes the key first; memory is freed only when bit 0 of flags is set, so a flags value of 0
    /// just closes the key and leaves the object's storage to its owner. The pointer is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DestroyRegistryKey(win.RegKey_t* key, uint flags)
    {
        CloseRegistryKey(key);
        if ((flags & 1u) != 0u)
        {
            delete((void*)key);
        }
        return (void*)key;
    }

    internal static unsafe Standard.IntTreeSelector* SelectSecond(Standard.IntTreeSelector* first, Standard.IntTreeSelector* second)
    {
        return second;
    }

    /// <summary>
    /// Does nothing until a value has been set (byte 84 nonzero). Otherwise it writes the 4-byte
    /// int from offset 80 under the key held at offset 4, using the value name stored as a native
    /// string at offset 56.
    /// </summary>
    internal static unsafe void CommitPendingValue(win.RegistrySetting* setting)
    {
        if (*((byte*)setting + 84) != 0)
        {
            int* value = GetOptionalIntValue((App.Core.OptionalInt*)((byte*)setting + 80));
            SetRegistryValue((win.RegKey_t*)((byte*)setting + 4), (Standard.NativeString*)((byte*)setting + 56), 3u, (void*)value, 4u);
        }
    }

    internal static unsafe Standard.IntTreeIterator* CopyIntValue(Standard.IntTree* source, Standard.IntTreeIterator* target)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    internal static unsafe void FreeListNode(Standard.IntTreeAllocator* allocator, Standard.IntTreeNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualInt(Standard.IntTreeIterator* left, Standard.IntTreeIterator* _Right)
    {
        return *(int*)left == *(int*)_Right;
    }

    /// <summary>
    /// Frees a whole subtree. The byte at offset 13 is nonzero on the sentinel node, which ends the
    /// walk. For each real node, the subtree linked at offset 8 is freed by recursion and the walk
    /// moves on through the link at offset 0. Recursion depth therefore grows only with the
    /// offset-8 chain. The current node is deleted after its links have been read.
    /// </summary>
    internal static unsafe void DestroyTree(Standard.IntTree* tree, Standard.IntTreeNode* _Rootnode)
    {
        Standard.IntTreeNode* node = _Rootnode;
        while (*(sbyte*)((byte*)node + 13) == 0)
        {
            DestroyTree(tree, (Standard.IntTreeNode*)*(int*)((byte*)node + 8));
            node = (Standard.IntTreeNode*)*(int*)node;
            delete((void*)_Rootnode);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// The container argument is not stored; the iterator holds only the node pointer in its first
    /// word.
    /// </summary>
    internal static unsafe Standard.IntTreeConstIterator* InitListIterator(Standard.IntTreeConstIterator* iterator, Standard.IntTreeNode* _Pnode, Standard.IntTreeContainer* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    /// <summary>
    /// Returns null for a zero count without allocating. The bound 214748364 is the largest count
    /// whose 20-byte nodes still fit in 32 bits (4294967295 / 20), so _Count * 20 cannot wrap. A
    /// larger count, or a failed allocation, goes to RaiseOutOfMemory.
    /// </summary>
    internal static unsafe Standard.IntTreeNode* AllocateTreeNodes(uint _Count, Standard.IntTreeNode* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count > 214748364u || (memory = @new(_Count * 20u)) == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.IntTreeNode*)memory;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualHandles(Standard.NodeHandle* left, Standard.NodeHandle* _Right)
    {
        return *(int*)left == *(int*)_Right;
    }

    internal static unsafe Standard.NodeListIterator* InitVectorIterator(Standard.NodeListIterator* iterator, Standard.NodeListNode* _Pnode, Standard.NodeListContainer* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    internal static unsafe void NoOpOwnerInterface(bsm.BaseStationOwnerIntf_t* owner)
    {
    }

    internal static unsafe void NoOpOwnerPosition(bsm.BaseStationOwnerIntf_t* owner, geo.Position_t* position)
    {
    }

    internal static unsafe void NoOpBaseStationOwner(bi.BaseStationOwner_t* owner)
    {
    }

    /// <summary>
    /// The progress object is reached through the GC handle stored at offset 4 of the owner;
    /// setting Finish is the only effect.
    /// </summary>
    internal static unsafe void MarkOwnerFinished(bi.BaseStationOwner_t* owner)
    {
        GetGcHandleTarget((ProgressHolder*)((byte*)owner + 4)).Finish = true;
    }

    /// <summary>
    /// Returns null when the selected display group is not under the device manager's group, or
    /// when it is not a BaseStationGps_t.
    /// </summary>
    internal static bc.BaseStationGps_t GetSelectedGpsGroup()
    {
        bc.DisplayGroup_t displayGroup = GetSelection().SelectedDisplayGroup();
        var group = GetDeviceManager().Group;
        return !displayGroup.DescendsFrom(group) ? null : displayGroup as bc.BaseStationGps_t;
    }

    internal static unsafe Standard.NodeListCursor* CopyPointer(Standard.NodeList* source, Standard.NodeListCursor* target)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// The holder's first word holds the GCHandle as a 32-bit value. After Free it is zeroed so a
    /// stale handle is not reused; calling this again, or calling GetGcHandleTarget afterwards,
    /// would act on handle zero.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcHandle(ProgressHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Replaces the object referenced by the existing handle without allocating a new handle, so
    /// the holder keeps the same stored value.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ProgressHolder* SetGcHandleTarget(ProgressHolder* holder, NativeInterop.ProgressControl_t t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Target = t;
        return holder;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the handle's target is not a ProgressControl_t; a
    /// null target returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe NativeInterop.ProgressControl_t GetGcHandleTarget(ProgressHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (NativeInterop.ProgressControl_t)handle.Target;
    }

    internal static unsafe void ReleaseNodeHolder(Standard.ItemOwner* owner)
    {
        delete((void*)*(int*)owner);
    }

    /// <summary>
    /// Both words are zeroed before the head node is allocated, so the container holds defined
    /// values if AllocateVectorHead fails. The word at offset 4 stays zero, giving an empty
    /// container.
    /// </summary>
    internal static unsafe Standard.NodeList* InitVector(Standard.NodeList* list, Standard.EmptyArgument* _Parg, Standard.NodeListAllocator* _Al)
    {
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
        *(int*)list = (int)AllocateVectorHead((Standard.NodeListBase*)list);
        return list;
    }

    internal static unsafe void FreeVectorNode(Standard.NodeListBase* list, Standard.NodeListNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Same pattern as AllocateTreeNodes with 272-byte nodes: 15790320 is 4294967295 / 272 rounded
    /// down, the largest count whose byte size fits in 32 bits.
    /// </summary>
    internal static unsafe Standard.NodeListNode* AllocateVectorNodes(uint _Count, Standard.NodeListNode* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count > 15790320u || (memory = @new(_Count * 272u)) == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.NodeListNode*)memory;
    }

    /// <summary>
    /// Copy-constructs a native string in place at _Ptr from source. A null _Ptr is a no-op. The
    /// fields at 16 and 20 are zeroed and TidyString sets an empty state before AssignSubstring
    /// copies from position 0 with count uint.MaxValue, which means the whole source. If the copy
    /// throws, the finally block calls the matching two-pointer delete so the slot is not left
    /// half-built.
    /// </summary>
    internal static unsafe void ConstructRange(Standard.StringAllocator* allocator, Standard.NativeString* _Ptr, Standard.NativeString* source)
    {
        Standard.NativeString* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            *(int*)((byte*)_Ptr + 16) = 0;
            *(int*)((byte*)_Ptr + 20) = 0;
            TidyString(_Ptr, false, 0u);
            AssignSubstring(_Ptr, source, 0u, uint.MaxValue);
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)original, (void*)_Ptr);
        }
    }

    /// <summary>
    /// Same overflow guard for 40-byte map nodes: 107374182 is 4294967295 / 40 rounded down.
    /// </summary>
    internal static unsafe Standard.StringMapNode* AllocateMapNodes(uint _Count, Standard.StringMapNode* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count > 107374182u || (memory = @new(_Count * 40u)) == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.StringMapNode*)memory;
    }

    /// <summary>
    /// InitContainer, InitContainerWithArgs and InitMapContainer share this sequence: zero both
    /// words, then store a newly allocated head node in the first word.
    /// </summary>
    internal static unsafe Standard.StringMapHead* InitContainer(Standard.StringMapHead* container, Standard.StringMapAllocator* _Al)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)container = (int)AllocateMapHead((Standard.StringMapBase*)container);
        return container;
    }

    internal static unsafe Standard.StringMapBuffer* InitContainerWithArgs(Standard.StringMapBuffer* container, Standard.EmptyArgument* unused, Standard.StringMapAllocator* _Al)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)container = (int)AllocateMapHead((Standard.StringMapBase*)container);
        return container;
    }

    internal static unsafe Standard.StringMap* InitMapContainer(Standard.StringMap* container, Standard.EmptyArgument* _Parg, Standard.StringMapAllocator* _Al)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)container = (int)AllocateMapHead((Standard.StringMapBase*)container);
        return container;
    }

    internal static unsafe void FreeMapNode(Standard.StringMapBase* map, Standard.StringMapNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe void ReleaseMapBuffer(Standard.StringMapBuffer* buffer)
    {
        delete((void*)*(int*)buffer);
    }

    /// <summary>
    /// Like DestroyTree, but each node owns a native string at offset 16 that TidyString releases
    /// before the node memory is freed; skipping it would leak the string's buffer.
    /// </summary>
    internal static unsafe void DestroyMapTree(Standard.StringMap* map, Standard.StringMapNode* _Rootnode)
    {
        Standard.StringMapNode* node = _Rootnode;
        while (*(sbyte*)((byte*)node + 13) == 0)
        {
            DestroyMapTree(map, (Standard.StringMapNode*)*(int*)((byte*)node + 8));
            node = (Standard.StringMapNode*)*(int*)node;
            TidyString((Standard.NativeString*)((byte*)_Rootnode + 16), true, 0u);
            delete((void*)_Rootnode);
            _Rootnode = node;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualEa(Standard.MapHandle* left, Standard.MapHandle* _Right)
    {
        return *(int*)left == *(int*)_Right;
    }

    internal static unsafe Standard.StringMapIterator* InitMapIterator(Standard.StringMapIterator* iterator, Standard.StringMapNode* _Pnode, Standard.StringMapContainer* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    internal static unsafe Standard.SetIterator* InitSetIterator(Standard.SetIterator* iterator, Standard.SetNode* _Pnode, Standard.SetContainer* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualBah(Standard.SetHandle* left, Standard.SetHandle* _Right)
    {
        return *(int*)left == *(int*)_Right;
    }

    internal static unsafe void ReleaseBapBuffer(Standard.SetBuffer* buffer)
    {
        delete((void*)*(int*)buffer);
    }

    internal static unsafe Standard.SetCursor* CopyBasPointer(Standard.SetCursorSource* source, Standard.SetCursor* target)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// Inserts the id into the set through InsertOverlayNode and returns the iterator that it
    /// filled in result.
    /// </summary>
    internal static unsafe Standard.OverlayIdIterator* InsertOverlayData(Standard.OverlayIdSet* set, Standard.OverlayIdIterator* result, gdb.JnxOverlayDataId_t* _Val)
    {
        InsertOverlayNode(set, result, false, _Val, DefaultOverlayNode);
        return result;
    }

    internal static unsafe Standard.SetBuffer* InitSetContainer(Standard.SetBuffer* container, Standard.SetArgument* unused, Standard.SetAllocator* _Al)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)container = (int)AllocateSetHead((Standard.SetBase*)container);
        return container;
    }

    internal static unsafe void FreeSetNode(Standard.SetBase* set, Standard.SetNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe Standard.MultiSet* InitMultiSetContainer(Standard.MultiSet* container, Standard.SetAllocator* _Al)
    {
        *(int*)container = 0;
        *(int*)((byte*)container + 4) = 0;
        *(int*)container = (int)AllocateSetHead((Standard.SetBase*)container);
        return container;
    }

    /// <summary>
    /// Three-way partition of the records in [_First, _Last) by the key at offset 52. On return,
    /// range holds [pivotFirst, pivotLast): all records with the pivot's key, with smaller keys
    /// before it and larger keys after it. The middle is found by element count, not bytes; for 7
    /// records, 7 / 2 = 3, so mid is record 3.
    /// </summary>
    internal static unsafe Standard.OverlayRange* SortOverlayRange(Standard.OverlayRange* range, bc.OverlayInfo_t* _First, bc.OverlayInfo_t* _Last, Standard.SamplePredicate _Pred)
    {
        bc.OverlayInfo_t* mid = (bc.OverlayInfo_t*)((byte*)_First + ((byte*)_Last - (byte*)_First) / 56 / 2 * 56);
        // The last record is passed inclusively (_Last - 56), as ChoosePivot and SortThreeOverlays
        // expect.
        ChoosePivot(_First, mid, (bc.OverlayInfo_t*)((byte*)_Last - 56), _Pred);
        bc.OverlayInfo_t* pivotFirst = mid;
        bc.OverlayInfo_t* pivotLast = (bc.OverlayInfo_t*)((byte*)mid + 56);
        // Widens the pivot range over neighbours with an equal key. The two strict comparisons
        // together test for inequality.
        while (_First < pivotFirst)
        {
            uint previousKey = *(uint*)((byte*)pivotFirst - 4);
            uint currentKey = *(uint*)((byte*)pivotFirst + 52);
            if (previousKey < currentKey || currentKey < previousKey)
                break;
            pivotFirst = (bc.OverlayInfo_t*)((byte*)pivotFirst - 56);
        }
        if (pivotLast < _Last)
        {
            uint pivotKey = *(uint*)((byte*)pivotFirst + 52);
            do
            {
                uint key = *(uint*)((byte*)pivotLast + 52);
                if (key < pivotKey || pivotKey < key)
                    break;
                pivotLast = (bc.OverlayInfo_t*)((byte*)pivotLast + 56);
            } while (pivotLast < _Last);
        }
        bc.OverlayInfo_t* greaterLast = pivotLast;
        bc.OverlayInfo_t* greaterFirst = pivotFirst;
        // Each pass scans greaterLast right over larger keys and greaterFirst left over smaller
        // keys, pulling equal keys into the pivot range as they go. It stops when each side finds
        // a record on the wrong side of the pivot, or reaches its end.
        while (true)
        {
            // Scans right: records with larger keys stay where they are, equal keys are swapped to
            // the end of the pivot range, and a smaller key stops the scan.
            while (greaterLast < _Last)
            {
                uint pivotKey = *(uint*)((byte*)pivotFirst + 52);
                uint key = *(uint*)((byte*)greaterLast + 52);
                if (key < pivotKey)
                    break;
                if (!(pivotKey < key))
                {
                    bc.OverlayInfo_t* oldPivotLast = pivotLast;
                    pivotLast = (bc.OverlayInfo_t*)((byte*)pivotLast + 56);
                    if (oldPivotLast != greaterLast)
                        SwapOverlayInfo((bc.OverlayInfo_t*)((byte*)pivotLast - 56), greaterLast);
                }
                greaterLast = (bc.OverlayInfo_t*)((byte*)greaterLast + 56);
            }
            // Mirror of the right scan: smaller keys stay, equal keys join the start of the pivot
            // range, and a larger key stops it.
            while (_First < greaterFirst)
            {
                uint key = *(uint*)((byte*)greaterFirst - 4);
                uint pivotKey = *(uint*)((byte*)pivotFirst + 52);
                if (pivotKey < key)
                    break;
                if (!(key < pivotKey))
                {
                    pivotFirst = (bc.OverlayInfo_t*)((byte*)pivotFirst - 56);
                    if (pivotFirst != (bc.OverlayInfo_t*)((byte*)greaterFirst - 56))
                        SwapOverlayInfo(pivotFirst, (bc.OverlayInfo_t*)((byte*)greaterFirst - 56));
                }
                greaterFirst = (bc.OverlayInfo_t*)((byte*)greaterFirst - 56);
            }
            // Left side exhausted: the pivot range moves right by one record and the smaller
            // record found at greaterLast is swapped into the slot it vacates. For example, pivots
            // at 3–4 with a small key at 6 end with pivots at 4–5 and that key at 3.
            if (greaterFirst == _First)
            {
                if (greaterLast == _Last)
                    break;
                if (pivotLast != greaterLast)
                    SwapOverlayInfo(pivotFirst, pivotLast);
                pivotLast = (bc.OverlayInfo_t*)((byte*)pivotLast + 56);
                bc.OverlayInfo_t* swapTarget = greaterLast;
                bc.OverlayInfo_t* oldPivotFirst = pivotFirst;
                pivotFirst = (bc.OverlayInfo_t*)((byte*)pivotFirst + 56);
                greaterLast = (bc.OverlayInfo_t*)((byte*)greaterLast + 56);
                SwapOverlayInfo(oldPivotFirst, swapTarget);
            }
            else if (greaterLast == _Last)
            {
                greaterFirst = (bc.OverlayInfo_t*)((byte*)greaterFirst - 56);
                pivotFirst = (bc.OverlayInfo_t*)((byte*)pivotFirst - 56);
                if (greaterFirst != pivotFirst)
                    SwapOverlayInfo(greaterFirst, pivotFirst);
                pivotLast = (bc.OverlayInfo_t*)((byte*)pivotLast - 56);
                SwapOverlayInfo(pivotFirst, pivotLast);
            }
            else
            {
                greaterFirst = (bc.OverlayInfo_t*)((byte*)greaterFirst - 56);
                SwapOverlayInfo(greaterLast, greaterFirst);
                greaterLast = (bc.OverlayInfo_t*)((byte*)greaterLast + 56);
            }
        }
        *(int*)range = (int)pivotFirst;
        *(int*)((byte*)range + 4) = (int)pivotLast;
        return range;
    }

    /// <summary>
    /// _Last is the last record itself, so count is the record count minus one. Up to 40, a median
    /// of three is used. Above that, a median of nine is taken from three spaced triples, then the
    /// median of their middles. For example, count 63 gives step (63 + 1) / 8 = 8, so the samples
    /// are 8 records (448 bytes) apart.
    /// </summary>
    internal static unsafe void ChoosePivot(bc.OverlayInfo_t* _First, bc.OverlayInfo_t* _Mid, bc.OverlayInfo_t* _Last, Standard.SamplePredicate _Pred)
    {
        int count = (int)(((byte*)_Last - (byte*)_First) / 56);
        if (40 < count)
        {
            uint step = (uint)((count + 1) / 8);
            int doubleOffset = (int)step * 112;
            int offset = (int)step * 56;
            SortThreeOverlays(_First, (bc.OverlayInfo_t*)((byte*)_First + offset), (bc.OverlayInfo_t*)((byte*)_First + doubleOffset), _Pred);
            SortThreeOverlays((bc.OverlayInfo_t*)((byte*)_Mid - offset), _Mid, (bc.OverlayInfo_t*)((byte*)_Mid + offset), _Pred);
            bc.OverlayInfo_t* upper = (bc.OverlayInfo_t*)((byte*)_Last - offset);
            SortThreeOverlays((bc.OverlayInfo_t*)((byte*)_Last - doubleOffset), upper, _Last, _Pred);
            SortThreeOverlays((bc.OverlayInfo_t*)((byte*)_First + offset), _Mid, upper, _Pred);
        }
        else
        {
            SortThreeOverlays(_First, _Mid, _Last, _Pred);
        }
    }

    /// <summary>
    /// Copies the two native strings at offsets 4 and 28 and the 32-bit key at 52 from source into
    /// target, and returns target for chaining. AssignStringIfDifferent is used for the strings, so
    /// a record moved onto itself is not copied over itself.
    /// </summary>
    internal static unsafe bc.OverlayInfo_t* MoveOverlayInfo(bc.OverlayInfo_t* target, bc.OverlayInfo_t* source)
    {
        gdb.Name_t* sourceName = (gdb.Name_t*)((byte*)source + 4);
        gdb.Name_t* targetName = (gdb.Name_t*)((byte*)target + 4);
        AssignStringIfDifferent((Standard.NativeString*)targetName, (Standard.NativeString*)sourceName);
        AssignStringIfDifferent((Standard.NativeString*)((byte*)targetName + 24), (Standard.NativeString*)((byte*)sourceName + 24));
        *(int*)((byte*)target + 52) = *(int*)((byte*)source + 52);
        return target;
    }

    /// <summary>
    /// Orders three records ascending by key using at most three swaps. Equal keys are not swapped,
    /// because each test uses strict less-than.
    /// </summary>
    internal static unsafe void SortThreeOverlays(bc.OverlayInfo_t* _First, bc.OverlayInfo_t* _Mid, bc.OverlayInfo_t* _Last, Standard.SamplePredicate _Pred)
    {
        if (*(uint*)((byte*)_Mid + 52) < *(uint*)((byte*)_First + 52))
            SwapOverlayInfo(_Mid, _First);
        if (*(uint*)((byte*)_Last + 52) >= *(uint*)((byte*)_Mid + 52))
            return;
        SwapOverlayInfo(_Last, _Mid);
        if (*(uint*)((byte*)_Mid + 52) >= *(uint*)((byte*)_First + 52))
            return;
        SwapOverlayInfo(_Mid, _First);
    }

    /// <summary>
    /// Heap step on a max-heap keyed at offset 52 over the first _Bottom records. The hole moves
    /// down to the larger child; on equal keys the child at 2h + 2 is taken. When only the child at
    /// 2h + 1 exists (child == _Bottom), that child fills the hole. _Val is then placed by
    /// SiftUpOverlay, stopping at the original hole. For example, hole 0 and bottom 5: child 2 is
    /// compared with child 1, and the larger moves up to 0.
    /// </summary>
    internal static unsafe void SiftDownOverlay(bc.OverlayInfo_t* _First, int _Hole, int _Bottom, bc.OverlayInfo_t* _Val, Standard.SamplePredicate _Pred)
    {
        int top = _Hole;
        int child = _Hole * 2 + 2;
        if (child < _Bottom)
        {
            do
            {
                bc.OverlayInfo_t* childItem = (bc.OverlayInfo_t*)((byte*)_First + child * 56);
                // The right child is at child and the left at child - 1, so an equal key prefers
                // the right child.
                if (*(uint*)((byte*)childItem + 52) < *(uint*)((byte*)childItem - 4))
                    --child;
                MoveOverlayInfo((bc.OverlayInfo_t*)((byte*)_First + _Hole * 56), (bc.OverlayInfo_t*)((byte*)_First + child * 56));
                _Hole = child;
                child = child * 2 + 2;
            }
            while (child < _Bottom);
        }
        if (child == _Bottom)
        {
            MoveOverlayInfo((bc.OverlayInfo_t*)((byte*)_First + _Hole * 56), (bc.OverlayInfo_t*)((byte*)_First + _Bottom * 56 - 56));
            _Hole = _Bottom - 1;
        }
        SiftUpOverlay(_First, _Hole, top, _Val, _Pred);
    }

    /// <summary>
    /// Moves parents down while their key is below _Val's key, stopping at _Top. _Val is then
    /// copied into the final hole. For example, hole 4 checks parent 1, then parent 0. The parent
    /// index uses integer division, so (4 - 1) / 2 = 1.
    /// </summary>
    internal static unsafe void SiftUpOverlay(bc.OverlayInfo_t* _First, int _Hole, int _Top, bc.OverlayInfo_t* _Val, Standard.SamplePredicate _Pred)
    {
        int parent = (_Hole - 1) / 2;
        if (_Top < _Hole)
        {
            uint* valueKey = (uint*)((byte*)_Val + 52);
            do
            {
                bc.OverlayInfo_t* parentItem = (bc.OverlayInfo_t*)((byte*)_First + parent * 56);
                // Stops at a parent whose key is at least _Val's key, so equal keys keep their
                // current order in the heap.
                if (*(uint*)((byte*)parentItem + 52) >= *valueKey)
                    break;
                MoveOverlayInfo((bc.OverlayInfo_t*)((byte*)_First + _Hole * 56), parentItem);
                _Hole = parent;
                parent = (parent - 1) / 2;
            }
            while (_Top < _Hole);
        }
        MoveOverlayInfo((bc.OverlayInfo_t*)((byte*)_First + _Hole * 56), _Val);
    }

    /// <summary>
    /// memmove handles overlapping ranges. The returned pointer is one past the last byte written
    /// in _Dest, so calls can be chained. An empty range returns _Dest unchanged.
    /// </summary>
    internal static unsafe byte* CopyBytes3(byte* _First, byte* _Last, byte* _Dest, Standard.ByteAllocator* _Al)
    {
        uint size = (uint)(int)(_Last - _First);
        return (byte*)memmove((void*)_Dest, (void*)_First, size) + (int)size;
    }

    internal static unsafe byte* CopyBytesToPointer(Standard.ByteCopier* copier, byte* _First, byte* _Last, byte* _Ptr)
    {
        uint size = (uint)(int)(_Last - _First);
        return (byte*)memmove((void*)_Ptr, (void*)_First, size) + (int)size;
    }

    /// <summary>
    /// Same overflow guard for 96-byte set nodes: 44739242 is 4294967295 / 96 rounded down.
    /// </summary>
    internal static unsafe Standard.SetNode* AllocateSetNodes(uint _Count, Standard.SetNode* unused)
    {
        void* memory = null;
        if (_Count != 0u)
        {
            if (_Count > 44739242u || (memory = @new(_Count * 96u)) == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.SetNode*)memory;
    }

    /// <summary>
    /// IsGroupAdventure is evaluated before CanSendDataTo is checked, so it runs for every group,
    /// including ones that cannot receive data.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGroupSendable(bc.DisplayGroup_t aGroup)
    {
        bool isAdventure = IsGroupAdventure(aGroup);
        return aGroup.CanSendDataTo && isAdventure;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanSendToRootGroup(bc.DisplayGroup_t aGroup)
    {
        return aGroup.CanSendDataTo && aGroup.DescendsFrom(GetTransferManager().Group);
    }

    /// <summary>
    /// Returns the group itself when it can receive data and lies under the transfer manager's
    /// group; otherwise it returns GetDefaultSendGroup.
    /// </summary>
    internal static bc.DisplayGroup_t FindSendableGroup(bc.DisplayGroup_t aGroup)
    {
        return aGroup.CanSendDataTo && aGroup.DescendsFrom(GetTransferManager().Group) ? aGroup : GetDefaultSendGroup();
    }

    /// <summary>
    /// Stops at the first data device that the user data editor can send JNX data to; devices that
    /// are not DataDevice_t are skipped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSendableDevice()
    {
        bool flag = false;
        foreach (bc.Device_t device in GetDeviceManager().Devices)
        {
            bc.DataDevice_t aDevice = device as bc.DataDevice_t;
            if (aDevice != null && GetUserDataEditor().CanSendJnxToDevice(aDevice))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    internal static unsafe void ReleaseBazBuffer(Standard.BootOutputOwner* owner)
    {
        delete((void*)*(int*)owner);
    }

    /// <summary>
    /// Frees the owned trip data, first clearing the flag byte of the block at offset 24. The
    /// holder is zeroed whether or not it held anything, so calling this twice is harmless.
    /// </summary>
    internal static unsafe void ResetTripData(App.Core.TripDataHolder* holder)
    {
        gfi.TripData_t* tripData = (gfi.TripData_t*)*(int*)holder;
        if (tripData != null)
        {
            App.Core.FlaggedBlock* block = (App.Core.FlaggedBlock*)((byte*)tripData + 24);
            *((byte*)block + 8) = 0;
            delete((void*)tripData);
        }
        *(int*)holder = 0;
    }

    internal static unsafe void ResetTripDataWrapper(App.Core.TripDataHolderWrapper* holder)
    {
        ResetTripData((App.Core.TripDataHolder*)holder);
    }

    /// <summary>
    /// The holder is zeroed after delete so it does not keep a pointer to freed memory.
    /// </summary>
    internal static unsafe void ReleaseBbgBuffer(App.Core.LengthHolder* holder)
    {
        delete((void*)*(int*)holder);
        *(int*)holder = 0;
    }

    internal static unsafe void ResetLinksWrapper(App.Core.LinksHolderWrapper* holder)
    {
        ResetLinks((App.Core.LinksHolder*)holder);
    }

    /// <summary>
    /// The string vector's elements are cleared before the 12-byte object itself is freed, then the
    /// holder is zeroed.
    /// </summary>
    internal static unsafe void ResetLinks(App.Core.LinksHolder* holder)
    {
        gdb.Links_t* links = (gdb.Links_t*)*(int*)holder;
        if (links != null)
        {
            ClearStringVector((Standard.StringVector*)links);
            delete((void*)links);
        }
        *(int*)holder = 0;
    }

    internal static unsafe void AssignLinks(App.Core.LinksHolder* holder, gdb.Links_t* aValue)
    {
        uint existing = *(uint*)holder;
        bool flag = existing != 0;
        if (flag)
        {
            AssignContainer((Standard.StringVector*)existing, (Standard.StringVector*)aValue);
        }
        else
        {
            gdb.Links_t* links = (gdb.Links_t*)@new(12u);
            gdb.Links_t* created = null;
            bool constructed = false;
            try
            {
                if (links != null)
                {
                    CopyStringVector((Standard.StringVector*)links, (Standard.StringVector*)aValue);
                    created = links;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)links);
            }
            *(int*)holder = (int)created;
        }
    }

    /// <summary>
    /// An empty optional (first word zero) compares unequal to any color; otherwise the 32-bit
    /// color values are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsColor(App.Core.OptionalColor* optional, gdb.Color_t* aRhs)
    {
        bool flag = *(int*)optional != 0;
        return flag && *(int*)GetColorValue((App.Core.OptionalColorBase*)optional) == *(int*)aRhs;
    }

    /// <summary>
    /// An empty optional compares unequal; otherwise the link vectors are compared element by
    /// element through AreContainersEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsLinks(App.Core.OptionalLinks* optional, gdb.Links_t* aRhs)
    {
        bool flag = *(int*)optional != 0;
        return flag && AreContainersEqual((Standard.StringVector*)GetLinksValue((App.Core.LinksHolder*)optional), (Standard.StringVector*)aRhs);
    }

    /// <summary>
    /// Destroys every string in [begin, end) and then sets end to begin. The buffer memory is kept
    /// for reuse.
    /// </summary>
    internal static unsafe void ClearContainer(Standard.StringVector* container)
    {
        ReleaseContainerBase((Standard._Container_base0*)container);
        DestroyStringRange(container, (Standard.NativeString*)*(int*)container, (Standard.NativeString*)*(int*)((byte*)container + 4));
        *(int*)((byte*)container + 4) = *(int*)container;
    }

    /// <summary>
    /// Tags the range as non-scalar so CopyRangeWithTag copies each native string element by
    /// element, not as raw bytes.
    /// </summary>
    internal static unsafe Standard.NativeString* CopyRange(Standard.NativeString* _First, Standard.NativeString* _Last, Standard.NativeString* _Dest, Standard.StringAllocatorRef* _Al)
    {
        Standard._Nonscalar_ptr_iterator_tag tag = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopyRangeWithTag(_First, _Last, _Dest, _Al, tag);
    }

    internal static unsafe Standard.NativeString* CopyRangeBackward(Standard.NativeString* _First, Standard.NativeString* _Last, Standard.NativeString* _Dest, Standard.StringAllocatorRef* _Al)
    {
        Standard._Nonscalar_ptr_iterator_tag tag = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopyRangeWithTag(_First, _Last, _Dest, _Al, tag);
    }

    internal static unsafe gdb.Links_t* AssignLinksReference(gdb.Links_t* target, gdb.Links_t* source)
    {
        AssignContainer((Standard.StringVector*)target, (Standard.StringVector*)source);
        return target;
    }

    /// <summary>
    /// Lazily refreshes the cached values when the byte at offset 233 is zero, then returns a
    /// pointer to the double at offset 136. The pointer stays tied to the track's memory.
    /// </summary>
    internal static unsafe double* GetTrackValue(gdb.Track_t* track)
    {
        if (*((byte*)track + 233) == 0)
            UpdateTrackCache(track);
        return (double*)((byte*)track + 136);
    }

    internal static unsafe void ClearBbmFlag(App.Core.FlaggedValue* value)
    {
        *((byte*)value + 8) = 0;
    }

    internal static unsafe void ClearMwFlag(App.Core.FlaggedByte* value)
    {
        *((byte*)value + 1) = 0;
    }

    internal static unsafe void ResetTrackpoint(App.Core.TrackpointHolder* holder)
    {
        gdb.Trackpoint_t* trackpoint = (gdb.Trackpoint_t*)*(int*)holder;
        if (trackpoint != null)
        {
            DestroyTrackpoint(trackpoint);
            delete((void*)trackpoint);
        }
        *(int*)holder = 0;
    }

    internal static unsafe void ResetTrackpointWrapper(App.Core.TrackpointHolderWrapper* holder)
    {
        ResetTrackpoint((App.Core.TrackpointHolder*)holder);
    }

    /// <summary>
    /// Zeros the 16-bit value and its has-value byte at offset 2; the returned pointer allows
    /// chaining.
    /// </summary>
    internal static unsafe App.Core.TagValue* ResetSgValue(App.Core.TagValue* value)
    {
        *(short*)value = 0;
        *((byte*)value + 2) = 0;
        return value;
    }

    internal static unsafe void ClearSgFlag(App.Core.TagValue* value)
    {
        *((byte*)value + 2) = 0;
    }

    internal static unsafe void ResetBbsWrapper(App.Core.OptionalDouble* value)
    {
        ResetOptionalDouble((App.Core.OptionalDoubleBase*)value);
    }

    internal static unsafe void DestroyBbt(Standard.ContactInfoList* list)
    {
        FreeContactInfos(list);
    }

    /// <summary>
    /// Fold step for a common value across a selection. The first call, with the optional empty,
    /// stores the value and returns false. Later calls return true once multiValuesSeen is set or
    /// the next value differs. For example, symbols A, A, B give false, false, true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MergeSymbolValue(App.Core.OptionalSymbol* aCommonValue, gdb.Symbol_t* aNextValue, [MarshalAs(UnmanagedType.U1)] bool multiValuesSeen)
    {
        bool flag = *(int*)aCommonValue != 0;
        if (!flag)
        {
            AssignOptionalSymbol((App.Core.OptionalSymbolBase*)aCommonValue, aNextValue);
            return false;
        }
        return multiValuesSeen || !IsSymbolEqualToOptional(aNextValue, aCommonValue);
    }

    /// <summary>
    /// Same fold as MergeSymbolValue for an optional double.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MergePfValue(App.Core.OptionalDouble* aCommonValue, App.Core.DoubleValue* aNextValue, [MarshalAs(UnmanagedType.U1)] bool multiValuesSeen)
    {
        bool flag = *(int*)aCommonValue != 0;
        if (!flag)
        {
            AssignOptionalDouble((App.Core.OptionalDoubleBase*)aCommonValue, aNextValue);
            return false;
        }
        return multiValuesSeen || !IsOptionalEqualToOptional(aNextValue, aCommonValue);
    }

    /// <summary>
    /// Same fold as MergeSymbolValue for a display mode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MergeDisplayModeValue(App.Core.OptionalDisplayMode* aCommonValue, gdb.DisplayMode_t* aNextValue, [MarshalAs(UnmanagedType.U1)] bool multiValuesSeen)
    {
        bool flag = *(int*)aCommonValue != 0;
        if (!flag)
        {
            AssignOptionalDisplayMode((App.Core.OptionalDisplayModeBase*)aCommonValue, aNextValue);
            return false;
        }
        return multiValuesSeen || !IsDisplayModeEqualToOptional(aNextValue, aCommonValue);
    }

    /// <summary>
    /// The has-value flag of this optional string is the byte at offset 24, after the string
    /// storage. On first use the string is copied in and the flag set by hand. Later calls return
    /// true when multiValuesSeen is set or IsOptionalNotGreater reports true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MergeHcValue(App.Core.OptionalString* aCommonValue, Standard.NativeString* aNextValue, [MarshalAs(UnmanagedType.U1)] bool multiValuesSeen)
    {
        bool flag = *((byte*)aCommonValue + 24) != 0;
        if (!flag)
        {
            AssignStringIfDifferent((Standard.NativeString*)aCommonValue, aNextValue);
            *((byte*)aCommonValue + 24) = 1;
            return false;
        }
        return multiValuesSeen || IsOptionalNotGreater(aNextValue, aCommonValue);
    }
}
