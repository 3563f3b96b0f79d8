/*
 * Provides the low-level helpers behind native containers and device selection. Raw-pointer
 * routines allocate node arrays, build empty containers, tear down vector and tree storage, copy
 * and compare single-word iterators, and search or compare small-buffer strings; every offset
 * assumes 4-byte pointers and words. Managed helpers walk the display-group hierarchy to find the
 * device behind a selection, remove duplicate data devices by comparing their three-part unique
 * ids, and build the UI's device-info model from native fields. Combo-box helpers measure and
 * position a box, and move its index to and from a byte flag in the map display settings,
 * notifying only on change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Allocates room for _Count 20-byte records. The bound 214748364 keeps the byte count inside
    /// uint: 214748364 × 20 = 4294967280, while one more element gives 4294967300, which would
    /// wrap. A count above the bound leaves the pointer null, so it is reported through
    /// RaiseOutOfMemory like a failed allocation. A zero count returns null without raising
    /// anything.
    /// </summary>
    internal static unsafe Standard.ln* AllocateRecords20(uint _Count, Standard.ln* __unnamed001)
    {
        void* numPtr = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)214748364)
            {
                numPtr = @new(_Count * 20);
            }
            if (numPtr == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.ln*)numPtr;
    }

    /// <summary>
    /// Copies three bytes from A_0 into a: a 2-byte value at offset 0 and a 1-byte value at offset
    /// 2. Returns a so that calls can be chained like an assignment.
    /// </summary>
    internal static unsafe App.Core.sg* CopyTagPair(App.Core.sg* a, App.Core.sg* A_0)
    {
        *(short*)a = *(short*)A_0;
        *(sbyte*)((int)a + 2) = *(sbyte*)((int)A_0 + 2);
        return a;
    }

    /// <summary>
    /// Uses memmove, so overlapping source and destination ranges are allowed. Returns the end of
    /// the written region: copying 10 bytes returns _Dest + 10. The allocator and tag arguments are
    /// not read.
    /// </summary>
    internal static unsafe byte* CopyBytesTagged(byte* _First, byte* _Last, byte* _Dest, Standard.kr* __unnamed003, Standard._Scalar_ptr_iterator_tag __unnamed004)
    {
        uint num = (uint)((int)(_Last - _First));
        return (byte*)memmove(_Dest, _First, num) + num;
    }

    /// <summary>
    /// Same as CopyBytesTagged, without the tag argument. An empty range (_First == _Last) moves
    /// nothing and returns _Dest.
    /// </summary>
    internal static unsafe byte* CopyBytes(byte* _First, byte* _Last, byte* _Dest, Standard.kr* _Al)
    {
        uint num = (uint)((int)(_Last - _First));
        return (byte*)memmove(_Dest, _First, num) + num;
    }

    internal static unsafe void ClearFlagAt8(App.Core.FlaggedBlock* a)
    {
        *(sbyte*)((int)a + 8) = 0;
    }

    /// <summary>
    /// Forwards the error to the map display collection. The product id and error type arguments
    /// are not read.
    /// </summary>
    internal static unsafe void OnMapReadError(bc.CardMapReadErrorListener_t* a, uint* aProductId, uint* aErrorType)
    {
        GetMapDisplayCollection().MapReadError();
    }

    /// <summary>
    /// Upper-cases the extension, then folds the long forms onto three-letter ones, e.g. "jpeg"
    /// becomes "JPG" and "Tiff" becomes "TIF". Any other value comes back upper-cased only. A null
    /// argument throws at ToUpper.
    /// </summary>
    internal static string NormalizeImageExtension(string aExtension)
    {
        string upper = aExtension.ToUpper();
        if (upper == "JPEG")
        {
            upper = "JPG";
        }
        if (upper == "TIFF")
        {
            upper = "TIF";
        }
        return upper;
    }

    /// <summary>
    /// Move-constructs a vector-like object from its three words: first, last and end-of-capacity
    /// pointers. a is zeroed first so that xej sees a defined empty object. The words are then
    /// taken from _Right, and _Right is zeroed, which leaves exactly one owner of the buffer; a
    /// later FreeVectorStorage on _Right sees a null first word and frees nothing.
    /// </summary>
    internal static unsafe Standard.sw* MoveVectorStorage(Standard.sw* a, Standard.sw* _Right)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)((int)a + 8) = 0;
        xej((Standard._Container_base0*)a, (Standard._Container_base0*)_Right);
        *(int*)a = *(int*)_Right;
        *(int*)((int)a + 4) = *(int*)((int)_Right + 4);
        *(int*)((int)a + 8) = *(int*)((int)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((int)_Right + 4) = 0;
        *(int*)((int)_Right + 8) = 0;
        return a;
    }

    /// <summary>
    /// Destroys each 4-byte element in [_First, _Last) in order. The do-while is guarded by the
    /// _First != _Last check, so an empty range destroys nothing.
    /// </summary>
    internal static unsafe void DestroyWildcardRange(Standard.sy* a, xml.WildcardPtr_t* _First, xml.WildcardPtr_t* _Last)
    {
        xml.WildcardPtr_t* tPtr = _First;
        if (_First != _Last)
        {
            do
            {
                DestroyWildcardPtr((App.Core.tk*)tPtr);
                tPtr = (xml.WildcardPtr_t*)((int)tPtr + 4);
            }
            while (tPtr != _Last);
        }
    }

    /// <summary>
    /// A null first word means there is no buffer, and the call does nothing. Otherwise the
    /// elements are destroyed before the buffer they live in is deleted. All three words are then
    /// zeroed, so a repeated call is a no-op.
    /// </summary>
    internal static unsafe void ClearWildcardStorage(Standard.sy* a)
    {
        if ((int)(*(int*)a) != 0)
        {
            ReleaseContainerBase((Standard._Container_base0*)a);
            DestroyWildcardRange(a, (xml.WildcardPtr_t*)(*(int*)a), (xml.WildcardPtr_t*)(*(int*)((int)a + 4)));
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((int)a + 4) = 0;
            *(int*)((int)a + 8) = 0;
        }
    }

    /// <summary>
    /// Builds an iterator holding only the element pointer. The vector argument is not read.
    /// </summary>
    internal static unsafe Standard.th* InitIteratorFromPointer(Standard.th* a, uint* _Parg, Standard._Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    /// <summary>
    /// Works on the member that starts 80 bytes into the object, calling mrd and then xbf on it in
    /// that order.
    /// </summary>
    internal static unsafe void ResetSecondaryBuffer(Standard.os* a)
    {
        Standard.os* tPtr = (Standard.os*)((int)a + 80);
        mrd(tPtr);
        xbf((Standard.hu*)tPtr);
    }

    /// <summary>
    /// Frees the buffer without destroying elements, so it fits element types that need no
    /// destructor. Zeroing the three words afterwards makes a second call harmless.
    /// </summary>
    internal static unsafe void FreeVectorStorage(Standard.sw* a)
    {
        if ((int)(*(int*)a) != 0)
        {
            ReleaseContainerBase((Standard._Container_base0*)a);
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((int)a + 4) = 0;
            *(int*)((int)a + 8) = 0;
        }
    }

    internal static unsafe void ReleaseVectorStorage(Standard.sw* a)
    {
        FreeVectorStorage(a);
    }

    /// <summary>
    /// Searches a wide small-buffer string for the _Count characters at _Ptr, starting at _Off. The
    /// length is at offset 16; 0xffffffff means not found. An empty pattern matches at _Off
    /// whenever _Off is at most the length, even at the very end. A pattern longer than the
    /// remaining text never matches.
    /// </summary>
    internal static unsafe uint FindStringOffset(Standard.NativeString* a, char* _Ptr, uint _Off, uint _Count)
    {
        uint num2 = (uint)(*(int*)((int)a + 16));
        if (_Count == 0 && _Off <= num2)
        {
            return _Off;
        }
        if (_Off < num2)
        {
            uint num = num2 - _Off;
            if (_Count <= num)
            {
                // num becomes the number of candidate start positions. With a length of 10, _Off
                // of 2 and _Count of 3, remaining is 8 and the candidates are positions 2 through
                // 7, so num is 6.
                num = 1 - _Count + num;
                char* cPtr1;
                // A capacity (offset 20) below 8 means the characters are stored inline in the
                // object itself. Otherwise the first word points to a heap buffer.
                if ((uint)8 > (uint)(*(int*)((int)a + 20)))
                {
                    cPtr1 = (char*)a;
                }
                else
                {
                    cPtr1 = (char*)(*(int*)a);
                }
                char* cPtr = cPtr1 + _Off;
                while (num != 0)
                {
                    uint num1 = num;
                    char* cPtr3 = cPtr;
                    // Scans for the pattern's first character across the remaining candidates.
                    // Exhausting them ends the whole search, since no later start is possible.
                    while (*cPtr3 != *_Ptr)
                    {
                        cPtr3++;
                        num1--;
                        if (num1 == 0)
                        {
                            return 0xffffffff;
                        }
                    }
                    // Returns the index from the start of the string's data, not from _Off.
                    if (CompareChars(cPtr3, _Ptr, _Count) == 0)
                    {
                        return (uint)(cPtr3 - cPtr1);
                    }
                    // Drops the candidates already passed, plus the one that just failed the full
                    // compare, then resumes one character later.
                    num = num - (uint)(cPtr3 - cPtr) - 1;
                    cPtr = cPtr3 + 1;
                }
            }
        }
        return 0xffffffff;
    }

    /// <summary>
    /// Same mapping as NormalizeImageExtension: upper-case, then JPEG becomes JPG and TIFF becomes
    /// TIF.
    /// </summary>
    internal static string NormalizeFileExtension(string aExtension)
    {
        string upper = aExtension.ToUpper();
        if (upper == "JPEG")
        {
            upper = "JPG";
        }
        if (upper == "TIFF")
        {
            upper = "TIF";
        }
        return upper;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRouteReady(gdb.ud* aWpt)
    {
        // Reads the waypoint's first word as an address and hands the location 52 bytes past it to
        // xgn.
        return xgn((int)(*(int*)aWpt) + 52);
    }

    internal static unsafe void FreeNodeBuffer(Standard.ul* a)
    {
        delete((void*)(*(int*)a));
    }

    /// <summary>
    /// Always runs the destructor. Bit 0 of A_0 decides whether the memory is also deleted: 1
    /// destroys and frees, 0 only destroys, for objects embedded in other storage. Returns a either
    /// way.
    /// </summary>
    internal static unsafe void* DestroyDeviceId(win.UniqueDeviceId_t* a, uint A_0)
    {
        DestroyUniqueDeviceId(a);
        if ((A_0 & 1) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Despite the range argument, builds an empty list. _Parg and _Al are not read. The size word
    /// stays 0, and the first word receives a freshly allocated head node.
    /// </summary>
    internal static unsafe Standard.ue* ConstructListFromRange(Standard.ue* a, Standard.ur* _Parg, Standard.uq* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateListHeadNode((Standard.vo*)a);
        return a;
    }

    /// <summary>
    /// Like ConstructListFromRange: the source range is ignored, and the set starts empty with a
    /// new head node.
    /// </summary>
    internal static unsafe Standard.uf* ConstructSetFromRange(Standard.uf* a, Standard.us* _Parg, Standard.up* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateSetHeadNode((Standard.vp*)a);
        return a;
    }

    /// <summary>
    /// Ignores _Parg and _Al. The map starts empty: a zero size word and a new head node in the
    /// first word.
    /// </summary>
    internal static unsafe Standard.ContainerPair* ConstructMapFromRange(Standard.ContainerPair* a, Standard.uu* _Parg, Standard.un* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateMapHeadNode((Standard.vq*)a);
        return a;
    }

    /// <summary>
    /// Ignores the source. Produces an empty container with a zero size word and a fresh head node.
    /// </summary>
    internal static unsafe Standard.uk* ConstructDequeFromRange(Standard.uk* a, Standard.uz* _Parg, Standard.uo* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeHeadNode((Standard.va*)a);
        return a;
    }

    /// <summary>
    /// Not a copy of the source: __unnamed000 is not read, and the result is an empty list with its
    /// own head node.
    /// </summary>
    internal static unsafe Standard.vd* ConstructListCopy(Standard.vd* a, Standard.ur* __unnamed000, Standard.uq* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateListHeadNode((Standard.vo*)a);
        return a;
    }

    /// <summary>
    /// Builds an empty set with its own head node. The source set is not read.
    /// </summary>
    internal static unsafe Standard.ve* ConstructSetCopy(Standard.ve* a, Standard.us* __unnamed000, Standard.up* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateSetHeadNode((Standard.vp*)a);
        return a;
    }

    /// <summary>
    /// Builds an empty map with a new head node. The source argument is unused.
    /// </summary>
    internal static unsafe Standard.vf* ConstructMapCopy(Standard.vf* a, Standard.uu* __unnamed000, Standard.un* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateMapHeadNode((Standard.vq*)a);
        return a;
    }

    /// <summary>
    /// Builds an empty container with a new head node. The source argument is unused.
    /// </summary>
    internal static unsafe Standard.ul* ConstructDequeCopy(Standard.ul* a, Standard.uz* __unnamed000, Standard.uo* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeHeadNode((Standard.va*)a);
        return a;
    }

    internal static unsafe void FreeDequeNode(Standard.va* a, Standard.vi* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Zeroes both words, then stores the new head node in the first.
    /// </summary>
    internal static unsafe Standard.vj* ConstructEmptyList(Standard.vj* a, Standard.uq* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateListHeadNode((Standard.vo*)a);
        return a;
    }

    internal static unsafe Standard.vk* ConstructEmptySet(Standard.vk* a, Standard.up* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateSetHeadNode((Standard.vp*)a);
        return a;
    }

    internal static unsafe Standard.vq* ConstructEmptyMap(Standard.vq* a, Standard.un* A_0)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateMapHeadNode(a);
        return a;
    }

    internal static unsafe Standard.va* ConstructEmptyDeque(Standard.va* a, Standard.uo* A_0)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeHeadNode(a);
        return a;
    }

    internal static unsafe Standard.vs* InitListIterator(Standard.vs* a, Standard.vi* _Pnode, Standard.vn* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Allocates _Count 68-byte nodes. 63161283 × 68 = 4294967244 fits in uint, while the next
    /// count would wrap. An oversized count or a failed allocation reaches RaiseOutOfMemory; a zero
    /// count returns null.
    /// </summary>
    internal static unsafe Standard.vt* AllocateNodes68(uint _Count, Standard.vt* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)63161283)
            {
                num = @new(_Count * 68);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.vt*)num;
    }

    /// <summary>
    /// Same 68-byte allocator as AllocateNodes68, typed for a different node.
    /// </summary>
    internal static unsafe Standard.vv* AllocateNodesB68(uint _Count, Standard.vv* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)63161283)
            {
                num = @new(_Count * 68);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.vv*)num;
    }

    /// <summary>
    /// Allocates 72-byte nodes. 59652323 × 72 = 4294967256 is the largest product that fits in
    /// uint, so larger counts are treated as out of memory.
    /// </summary>
    internal static unsafe Standard.vx* AllocateNodes72(uint _Count, Standard.vx* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)59652323)
            {
                num = @new(_Count * 72);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.vx*)num;
    }

    /// <summary>
    /// Allocates 76-byte nodes. 56512727 × 76 = 4294967252 is the largest product within uint.
    /// </summary>
    internal static unsafe Standard.vi* AllocateNodes76(uint _Count, Standard.vi* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)56512727)
            {
                num = @new(_Count * 76);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.vi*)num;
    }

    /// <summary>
    /// Same 20-byte record allocator and bound as AllocateRecords20, with a different return type.
    /// </summary>
    internal static unsafe Standard.vh* AllocateRecords20B(uint _Count, Standard.vh* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)214748364)
            {
                num = @new(_Count * 20);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.vh*)num;
    }

    /// <summary>
    /// Ignores the source range. Produces an empty tree whose first word is the new head node.
    /// </summary>
    internal static unsafe Standard.wp* ConstructTreeFromRange(Standard.wp* a, Standard.vg* __unnamed000, Standard.uw* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateTreeHeadNode((Standard.wo*)a);
        return a;
    }

    internal static unsafe void NoOpTreeVisit(Standard.ux* a, Standard.vh** _Ptr)
    {
    }

    internal static unsafe void FreeTreeNode(Standard.wo* a, Standard.vh* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void FreeTreeStorage(Standard.wp* a)
    {
        delete((void*)(*(int*)a));
    }

    /// <summary>
    /// Frees every node below _Rootnode. The byte at offset 13 marks a sentinel node, which is
    /// never freed and ends the walk. The child linked at offset 8 is freed recursively. The walk
    /// then continues along the link at offset 0 without recursion, so recursion depth only grows
    /// through the offset-8 links.
    /// </summary>
    internal static unsafe void FreeTreeSubtree(Standard.ui* a, Standard.vh* _Rootnode)
    {
        Standard.vh* vhPtr = _Rootnode;
        if (*(sbyte*)((int)_Rootnode + 13) == 0)
        {
            do
            {
                FreeTreeSubtree(a, (Standard.vh*)(*(int*)((int)vhPtr + 8)));
                // The offset-0 link is read before the node is deleted; reading it afterwards
                // would touch freed memory.
                vhPtr = (Standard.vh*)(*(int*)vhPtr);
                delete(_Rootnode);
                _Rootnode = vhPtr;
            }
            while (*(sbyte*)((int)vhPtr + 13) == 0);
        }
    }

    internal static unsafe void FreeMapNode(Standard.vq* a, Standard.vx* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void FreeMapStorage(Standard.vf* a)
    {
        delete((void*)(*(int*)a));
    }

    /// <summary>
    /// Iterators are equal when they hold the same node pointer; the container is not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(Standard.ei* a, Standard.ei* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    /// <summary>
    /// Copies the container's first word, its head node, into b, so b refers to the head position.
    /// </summary>
    internal static unsafe Standard.ei* CopyIteratorFrom(Standard.ContainerPair* a, Standard.ei* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe Standard.wu* InitMapIterator(Standard.wu* a, Standard.vx* _Pnode, Standard.vy* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe void FreeSetNode(Standard.vp* a, Standard.vv* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void FreeSetStorage(Standard.ve* a)
    {
        delete((void*)(*(int*)a));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualSetIterator(Standard.eh* a, Standard.eh* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    internal static unsafe Standard.eh* CopySetIteratorFrom(Standard.uf* a, Standard.eh* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe Standard.wv* InitSetIterator(Standard.wv* a, Standard.vv* _Pnode, Standard.vw* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe void FreeListNode(Standard.vo* a, Standard.vt* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void FreeListStorage(Standard.vd* a)
    {
        delete((void*)(*(int*)a));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualListIterator(Standard.eg* a, Standard.eg* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    internal static unsafe Standard.ww* InitListNodeIterator(Standard.ww* a, Standard.vt* _Pnode, Standard.vu* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualWaypointIterator(gdb.wpt_iterator* aLhs, gdb.wpt_iterator* aRhs)
    {
        bool num;
        // Inverts xfg's equality test for waypoint iterators.
        num = (xfg(aLhs, aRhs) ? false : true);
        return num;
    }

    internal static unsafe Standard.wf* AllocateNodes76B(uint _Count, Standard.wf* __unnamed001)
    {
        void* num = null;
        if (_Count > (uint)0)
        {
            if (_Count <= (uint)56512727)
            {
                num = @new(_Count * 76);
            }
            if (num == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.wf*)num;
    }

    internal static unsafe Standard.wy* ConstructDequeBase(Standard.wy* a, Standard.wz* A_0)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeBaseHeadNode(a);
        return a;
    }

    internal static unsafe Standard.wm* ConstructDequeFromSource(Standard.wm* a, Standard.wl* __unnamed000, Standard.wz* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeBaseHeadNode((Standard.wy*)a);
        return a;
    }

    internal static unsafe Standard.uy* ConstructDequeWithAllocator(Standard.uy* a, Standard.wl* _Parg, Standard.wz* _Al)
    {
        *(int*)a = 0;
        *(int*)((int)a + 4) = 0;
        *(int*)a = AllocateDequeBaseHeadNode((Standard.wy*)a);
        return a;
    }

    internal static unsafe void FreeDequeMapNode(Standard.wy* a, Standard.wf* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void FreeDequeStorage(Standard.wm* a)
    {
        delete((void*)(*(int*)a));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualDequeIterator(Standard.el* a, Standard.el* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    internal static unsafe Standard.wg* InitDequeIterator(Standard.wg* a, Standard.wf* _Pnode, Standard.wx* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualRouteIterator(gdb.rte_iterator* aLhs, gdb.rte_iterator* aRhs)
    {
        bool num;
        // Inverts IsRouteIteratorEqual for route iterators.
        num = (IsRouteIteratorEqual(aLhs, aRhs) ? false : true);
        return num;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualStringIterator(Standard.ug* a, Standard.ug* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    /// <summary>
    /// Compares all of a with all of _Right, a narrow small-buffer string. The length is at offset
    /// 16; a capacity at offset 20 below 16 means the characters are inline, otherwise the first
    /// word points to them. IsStringLess treats a negative result as a-before-_Right.
    /// </summary>
    internal static unsafe int CompareStrings(Standard.NativeOverlayId* a, Standard.NativeOverlayId* _Right)
    {
        uint char_Rep_Size;
        sbyte* sbytePtr;
        char_Rep_Size = (uint)(*(int*)((int)_Right + 16));
        if ((uint)16 > (uint)(*(int*)((int)_Right + 20)))
        {
            sbytePtr = (sbyte*)_Right;
        }
        else
        {
            sbytePtr = (sbyte*)(*(int*)_Right);
        }
        return CompareNarrowSubstring(a, 0, (uint)(*(int*)((int)a + 16)), sbytePtr, char_Rep_Size);
    }

    /// <summary>
    /// Uses the same comparison as CompareStrings and returns true only for a negative result.
    /// Equal strings are therefore not less.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringLess(Standard.NativeOverlayId* _Left, Standard.NativeOverlayId* _Right)
    {
        uint char_Rep_Size;
        sbyte* sbytePtr;
        char_Rep_Size = (uint)(*(int*)((int)_Right + 16));
        if ((uint)16 > (uint)(*(int*)((int)_Right + 20)))
        {
            sbytePtr = (sbyte*)_Right;
        }
        else
        {
            sbytePtr = (sbyte*)(*(int*)_Right);
        }
        return (CompareNarrowSubstring(_Left, 0, (uint)(*(int*)((int)_Left + 16)), sbytePtr, char_Rep_Size) < 0 ? true : false);
    }

    internal static unsafe Standard.ec* CopyEntryFrom(Standard.xf* a, Standard.ec* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualEntry(Standard.ec* a, Standard.ec* _Right)
    {
        bool num;
        num = *(int*)a == *(int*)_Right;
        return num;
    }

    internal static unsafe Standard.eq* InitEntryIterator(Standard.eq* a, Standard.wt* _Pnode, Standard.ws* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe Standard.ug* CopyStringIteratorFrom(Standard.xc* a, Standard.ug* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe Standard.uv* InitStringIterator(Standard.uv* a, Standard.vc* _Pnode, Standard.vb* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe Standard.wr* InitTreeIterator(Standard.wr* a, Standard.vh* _Pnode, Standard.wn* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Delegates to CopyOptionalString, treating the key as an optional string at offset 0.
    /// </summary>
    internal static unsafe App.Core.kq* CopyLocationKey(App.Core.kq* a, App.Core.kq* aOther)
    {
        CopyOptionalString((App.Core.kp*)a, (App.Core.kp*)aOther);
        return a;
    }

    internal static unsafe App.Core.kv* CopyLocationValue(App.Core.kv* a, App.Core.kv* aOther)
    {
        CopyOptionalString((App.Core.kp*)a, (App.Core.kp*)aOther);
        return a;
    }

    internal static unsafe void ThrowGridNameNotFound(geo.GridNameNotFound_t* a)
    {
        xdn((@base.except.OutOfRange_t*)a);
    }

    /// <summary>
    /// Returns the pixel width of the widest item text in the box's font, rounded up. An empty item
    /// list gives 0. The finally disposes the enumerator when it supports IDisposable, so cleanup
    /// also happens if measuring throws.
    /// </summary>
    internal static int MeasureComboBoxMaxWidth(ComboBox aComboBox)
    {
        double num = 0;
        IEnumerator enumerator = aComboBox.Items.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                Size size = TextRenderer.MeasureText(enumerator.Current.ToString(), aComboBox.Font);
                double width = (double)size.Width;
                num = Math.Max(num, width);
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
        return (int)Math.Ceiling(num);
    }

    /// <summary>
    /// Bit 0 of A_0 set: clear the registry and free it. Bit 0 clear: only clear it. Returns a in
    /// both cases.
    /// </summary>
    internal static unsafe void* DestroyDeviceRegistry(Standard.DeviceEntry* a, uint A_0)
    {
        ClearDeviceRegistry(a);
        if ((A_0 & 1) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Entries are released before their buffer is deleted. The three words are then zeroed, so a
    /// second call finds a null first word and stops.
    /// </summary>
    internal static unsafe void ClearDeviceRegistry(Standard.DeviceEntry* a)
    {
        if ((int)(*(int*)a) != 0)
        {
            ReleaseContainerBase((Standard._Container_base0*)a);
            DestroyDeviceRegistryRange(a, (gdx.DeviceRegistry_t*)(*(int*)a), (gdx.DeviceRegistry_t*)(*(int*)((int)a + 4)));
            delete((void*)(*(int*)a));
            *(int*)a = 0;
            *(int*)((int)a + 4) = 0;
            *(int*)((int)a + 8) = 0;
        }
    }

    /// <summary>
    /// Entries are 732 bytes apart, so the walk steps by that stride. The end pointer must lie on
    /// that stride, or the loop never meets _Last.
    /// </summary>
    internal static unsafe void DestroyDeviceRegistryRange(Standard.DeviceEntry* a, gdx.DeviceRegistry_t* _First, gdx.DeviceRegistry_t* _Last)
    {
        gdx.DeviceRegistry_t* sPtr = _First;
        if (_First != _Last)
        {
            do
            {
                ReleaseDeviceRegistryEntry(sPtr);
                sPtr = (gdx.DeviceRegistry_t*)((int)sPtr + 732);
            }
            while (sPtr != _Last);
        }
    }

    internal static unsafe void ClearFlagAt1(App.Core.qe* a)
    {
        *(sbyte*)((int)a + 1) = 0;
    }

    /// <summary>
    /// Walks from the given group toward the device manager's root group, stopping at a tag whose
    /// device has any of the three id parts present: the header flag at +4, or the location flags
    /// at +8+24 and +36+24. A group outside the root's hierarchy returns null. If no tag qualifies,
    /// the result is whatever the last visited group yielded, which may be null.
    /// </summary>
    internal static unsafe bc.GroupTag_t FindGroupTagForDisplay(bc.DisplayGroup_t aDisplayGroup)
    {
        if (aDisplayGroup.DescendsFrom(GetDeviceManager().Group))
        {
            bc.GroupTag_t tag;
            bc.DisplayGroup_t group = aDisplayGroup;
            tag = null;
            while (group != null && group != GetDeviceManager().Group)
            {
                tag = GetDisplayGroupManager().GetGroup(group) as bc.GroupTag_t;
                if (tag != null && tag.Device != null && (*(byte*)((int)tag.Device.UniqueDeviceId + 4) != 0 || *(byte*)((int)tag.Device.UniqueDeviceId + 8 + 24) != 0 || *(byte*)((int)tag.Device.UniqueDeviceId + 36 + 24) != 0))
                {
                    break;
                }
                // A device under its group tag is no tag itself: the walk goes on to its parent.
                group = group.Parent;
            }
            return tag;
        }
        return null;
    }

    /// <summary>
    /// Looks only at the root's first child. The result is null when the root has no children or
    /// that child is not a group tag.
    /// </summary>
    internal static unsafe bc.GroupTag_t GetFirstChildGroupTag()
    {
        bc.DisplayGroup_t group = GetDeviceManager().Group;
        if (group.Children.Count > 0)
        {
            group = group.Children[0];
            if (group != null)
            {
                return group as bc.GroupTag_t;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear scan comparing unique ids, not references, so two distinct objects describing the
    /// same device count as the same. An empty list gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContainsSameDevice(bc.DataDevice_t aDevice, List<bc.DataDevice_t> aDevices)
    {
        bool flag;
        flag = false;
        foreach (bc.DataDevice_t device in aDevices)
        {
            if (IsEqualUniqueDeviceId(device.UniqueDeviceId, aDevice.UniqueDeviceId))
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Keeps the first device for each unique id and skips entries that are not data devices. Each
    /// candidate is checked against the list built so far, so the work grows with the square of the
    /// count.
    /// </summary>
    internal static List<bc.DataDevice_t> GetUniqueDataDevices()
    {
        var bcDataDevice_tList = new List<bc.DataDevice_t>();
        var bcDeviceEnumerator = GetDeviceManager().Devices.GetEnumerator();
        if (bcDeviceEnumerator.MoveNext())
        {
            do
            {
                bc.DataDevice_t current = bcDeviceEnumerator.Current as bc.DataDevice_t;
                if (current != null && !ContainsSameDevice(current, bcDataDevice_tList))
                {
                    bcDataDevice_tList.Add(current);
                }
            }
            while (bcDeviceEnumerator.MoveNext());
        }
        return bcDataDevice_tList;
    }

    /// <summary>
    /// Sets only the parts that are present. The unit id comes from HasUnitId/UnitId. The card id
    /// is the optional string at +36, whose flag is at +36+24. The volume prefix is the optional
    /// string at +8, whose flag is at +8+24. Absent parts stay at their defaults.
    /// </summary>
    internal static unsafe DeviceInfoUI.Model.UniqueDeviceId_t BuildUniqueDeviceId(bc.DataDevice_t aDevice)
    {
        var uniqueDeviceIdT = new DeviceInfoUI.Model.UniqueDeviceId_t();
        if (aDevice.HasUnitId)
        {
            uint? units = new uint?(aDevice.UnitId());
            uniqueDeviceIdT.DeviceId = units;
        }
        if (*(byte*)((int)aDevice.UniqueDeviceId + 36 + 24) != 0)
        {
            Standard.NativeString* hcPtr = GetOptionalNativeStringValue((App.Core.kp*)((int)aDevice.UniqueDeviceId + 36));
            uniqueDeviceIdT.CardId = ToManagedStringOrNull(hcPtr);
        }
        if (*(byte*)((int)aDevice.UniqueDeviceId + 8 + 24) != 0)
        {
            Standard.NativeString* cPtr = GetOptionalNativeStringValue((App.Core.kp*)((int)aDevice.UniqueDeviceId + 8));
            uniqueDeviceIdT.VolumePrefix = ToManagedStringOrNull(cPtr);
        }
        return uniqueDeviceIdT;
    }

    internal static DeviceInfoUI.Model.DeviceInfo_t BuildDeviceInfo(bc.DataDevice_t aDataDevice)
    {
        // Start from empty strings and null sizes, so fields that GetDeviceDetails leaves unset still yield a
        // complete DeviceInfo_t.
        string empty = string.Empty;
        string str = string.Empty;
        ulong? nullable = null;
        ulong? nullable1 = null;
        DeviceInfoUI.Model.UniqueDeviceId_t uniqueDeviceIdT = BuildUniqueDeviceId(aDataDevice);
        // Fills name, description and the two size fields by reference. The unique id was already
        // built from the same device.
        GetDeviceDetails(aDataDevice, ref empty, ref str, ref nullable, ref nullable1);
        return new DeviceInfoUI.Model.DeviceInfo_t(empty, str, nullable, nullable1, uniqueDeviceIdT);
    }

    /// <summary>
    /// True only when the selected display group resolves to a tag that carries a device.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSelectedGroupDevice()
    {
        int num;
        bc.GroupTag_t tag = FindGroupTagForDisplay(GetSelection().SelectedDisplayGroup());
        if (tag != null && tag.Device != null)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    /// <summary>
    /// Identical to HasSelectedGroupDevice.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSelectedGroupDeviceCheck()
    {
        int num;
        bc.GroupTag_t tag = FindGroupTagForDisplay(GetSelection().SelectedDisplayGroup());
        if (tag != null && tag.Device != null)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    /// <summary>
    /// The byte at +4 says whether the value is present. When both sides have a value, the stored
    /// uints are compared. Otherwise they are equal only when both are absent, so present-with-5
    /// against absent is unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualDeviceHeader(App.Core.le* a, App.Core.le* aRhs)
    {
        byte num = *(byte*)((int)a + 4);
        if ((num != 0) && (*(byte*)((int)aRhs + 4) != 0))
        {
            uint* numPtr = GetOptionalUIntValue((App.Core.lr*)a);
            uint* numPtr1 = GetOptionalUIntValue((App.Core.lr*)aRhs);
            return ((*(int*)numPtr == *(int*)numPtr1 ? 1 : 0) != 0);
        }
        return ((num == *(byte*)((int)aRhs + 4) ? 1 : 0) != 0);
    }

    /// <summary>
    /// The presence byte sits at +24 after the string. When both sides are present, the strings are
    /// compared; otherwise equality means both are absent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualDeviceLocation(App.Core.kq* a, App.Core.kq* aRhs)
    {
        byte num = *(byte*)((int)a + 24);
        if ((num != 0) && (*(byte*)((int)aRhs + 24) != 0))
        {
            Standard.NativeString* cPtr = GetOptionalNativeStringValue((App.Core.kp*)aRhs);
            return (AreStringsEqual(GetOptionalNativeStringValue((App.Core.kp*)a), cPtr) == false ? false : true);
        }
        return ((num == *(byte*)((int)aRhs + 24) ? 1 : 0) != 0);
    }

    /// <summary>
    /// Equal only when all three parts match, checked in order and stopping at the first mismatch:
    /// the header at offset 0, then the locations at +8 and +36.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualUniqueDeviceId(win.UniqueDeviceId_t* a, win.UniqueDeviceId_t* aOther)
    {
        int num;
        if ((IsEqualDeviceHeader((App.Core.le*)a, (App.Core.le*)aOther) == false ? false : ((IsEqualDeviceLocation((App.Core.kq*)((int)a + 8), (App.Core.kq*)((int)aOther + 8)) == false ? false : IsEqualDeviceLocation((App.Core.kq*)((int)a + 36), (App.Core.kq*)((int)aOther + 36))))))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    /// <summary>
    /// Maps the settings byte at 1352 onto the list: 0 selects index 1, and any other value selects
    /// index 0.
    /// </summary>
    internal static unsafe void SelectComboBoxDefault(ComboBox aComboBox)
    {
        if (*(sbyte*)((int)GetMapDisplaySettings() + 1352) == 0)
        {
            aComboBox.SelectedIndex = 1;
        }
        else
        {
            aComboBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Index -1 (no selection) changes nothing. Otherwise index 0 writes 1 to the byte at 1352, and
    /// any other index writes 0, the reverse of SelectComboBoxDefault.
    /// </summary>
    internal static unsafe void ApplyComboBoxSelection(ComboBox aComboBox)
    {
        if (aComboBox.SelectedIndex != -1)
        {
            map.DisplaySettings_t* displaySettingsTPtr;
            if (GetComboBoxSelectedIndex(aComboBox) != 0)
            {
                map.DisplaySettings_t* displaySettingsTPtr1 = (map.DisplaySettings_t*)(GetMapDisplaySettings());
                // The setting is written, and NotifyDisplaySettingsChanged is called, only when the value actually changes,
                // which avoids redundant notifications.
                if (*(byte*)((int)displaySettingsTPtr1 + 1352) != 0)
                {
                    displaySettingsTPtr = displaySettingsTPtr1;
                    *(sbyte*)((int)displaySettingsTPtr1 + 1352) = 0;
                    NotifyDisplaySettingsChanged(displaySettingsTPtr);
                }
            }
            else
            {
                map.DisplaySettings_t* displaySettingsTPtr2 = (map.DisplaySettings_t*)(GetMapDisplaySettings());
                if (*(byte*)((int)displaySettingsTPtr2 + 1352) != 1)
                {
                    displaySettingsTPtr = displaySettingsTPtr2;
                    *(sbyte*)((int)displaySettingsTPtr2 + 1352) = 1;
                    NotifyDisplaySettingsChanged(displaySettingsTPtr);
                }
            }
        }
    }

    /// <summary>
    /// Places the box 20 pixels in from the parent's left edge, with its bottom 20 pixels above the
    /// parent's bottom. For a parent bottom of 300 and a box height of 21, Top becomes 259. A null
    /// box is ignored.
    /// </summary>
    internal static void PositionComboBox(Control aParent, ComboBox aComboBox)
    {
        if (aComboBox != null)
        {
            aComboBox.Left = aParent.Left + 20;
            int height = -20 - aComboBox.Height;
            aComboBox.Top = aParent.Bottom + height;
        }
    }

    /// <summary>
    /// Compares only the word at offset 4, not the first word as the other iterator comparisons do.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualViaIterator(gdb.Route_t.via_iterator* a, gdb.Route_t.via_iterator* rhs)
    {
        bool num;
        num = ((*(int*)((int)a + 4) == *(int*)((int)rhs + 4) ? 1 : 0) != 0);
        return num;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIteratorBase(Standard.aam* a, Standard.aam* _Right)
    {
        bool num;
        num = ((*(int*)a == *(int*)_Right ? 1 : 0) != 0);
        return num;
    }

    internal static unsafe Standard.aan* CopyIteratorBase(Standard.xb* a, Standard.aan* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Clears both the 4-byte value and the presence byte that follows it.
    /// </summary>
    internal static unsafe App.Core.qf* ResetOptionalValue(App.Core.qf* a)
    {
        *(int*)a = 0;
        *(sbyte*)((int)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Marks the value absent but leaves the old 4 bytes in place.
    /// </summary>
    internal static unsafe void ClearOptionalHasValue(App.Core.qf* a)
    {
        *(sbyte*)((int)a + 4) = 0;
    }

    /// <summary>
    /// Copy-assigns an optional uint; the a != aRhs check skips self-assignment. An empty source
    /// only clears the flag, leaving a's old value bytes. A present source copies the value and
    /// sets the flag.
    /// </summary>
    internal static unsafe App.Core.qc* AssignOptionalValue(App.Core.qc* a, App.Core.qc* aRhs)
    {
        if (a != aRhs)
        {
            if (*(byte*)((int)aRhs + 4) == 0)
            {
                *(sbyte*)((int)a + 4) = 0;
            }
            else
            {
                *(int*)a = *(int*)aRhs;
                *(sbyte*)((int)a + 4) = 1;
            }
        }
        return a;
    }

    /// <summary>
    /// Same optional assignment as AssignOptionalValue, for the other type.
    /// </summary>
    internal static unsafe App.Core.qf* AssignOptionalFlag(App.Core.qf* a, App.Core.qf* aRhs)
    {
        if (a != aRhs)
        {
            if (*(byte*)((int)aRhs + 4) == 0)
            {
                *(sbyte*)((int)a + 4) = 0;
            }
            else
            {
                *(int*)a = *(int*)aRhs;
                *(sbyte*)((int)a + 4) = 1;
            }
        }
        return a;
    }

    internal static unsafe void ClearFlagAt8B(App.Core.aah* a)
    {
        *(sbyte*)((int)a + 8) = 0;
    }

    internal static unsafe Standard.aao* InitNodeIterator(Standard.aao* a, Standard.aal* _Pnode, Standard.aak* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Forwards key and visit to NotifyGeocacheVisitInsert, passing the observer's word at offset 4
    /// as the target.
    /// </summary>
    internal static unsafe void NotifyGeocacheVisitAdded(bc.SelectionGeocacheVisitObserver_t* a, long* aKey, gdb.GeocacheVisit_t* aValue)
    {
        NotifyGeocacheVisitInsert(*(int*)((int)a + 4), aKey, aValue);
    }

    /// <summary>
    /// Passes the same word at offset 4, key and visit to NotifyGeocacheVisitUpdate.
    /// </summary>
    internal static unsafe void NotifyGeocacheVisitRemoved(bc.SelectionGeocacheVisitObserver_t* a, long* aKey, gdb.GeocacheVisit_t* aValue)
    {
        NotifyGeocacheVisitUpdate(*(int*)((int)a + 4), aKey, aValue);
    }
}
