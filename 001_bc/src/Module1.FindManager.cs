/*
 * Provides static helpers for a mapping application's find and display features. They locate the
 * selectable display groups before and after a target, check dropped files and tool types, start
 * searches through the find controller, and load file thumbnails and icons. Most of the code
 * manages native memory laid out as raw words. Vectors hold begin, end and capacity-end pointers
 * at offsets 0, 4 and 8, and tree teardown, node allocation and string copies are written as
 * pointer arithmetic on those layouts. A finder client is kept in a GCHandle whose pointer is
 * stored in a native slot, so it must be allocated before it is set or read and freed last.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ah;
using am;
using App.Core;
using bc;
using boost.multi_index.detail;
using fnd;
using gcs;
using gdb;
using geo;
using mpl;
using NativeInterop;
using Standard;

internal partial class Module1
{
    /// <summary>
    /// Walks the group tree depth-first, parent before children, and fills aPrevious and aNext with
    /// the nearest selectable groups around aFindTarget. The state shared across the recursion
    /// lives in the ref arguments. Example with root R and children A, B (the target) and C, all
    /// selectable: R becomes the candidate, then A does, B sets aPrevious to A, and C becomes
    /// aNext.
    /// </summary>
    internal static unsafe void FindNeighbourGroup(DisplayGroup_t aFindTarget, [MarshalAs(UnmanagedType.U1)] bool aIgnoreChildrenOfTarget, DisplayGroup_t aCurrent, ref DisplayGroup_t aCandidatePrevious, ref bool aFoundTarget, ref DisplayGroup_t aPrevious, ref DisplayGroup_t aNext)
    {
        // The target is matched by reference equality and does not have to be selectable itself.
        bool flag = aFindTarget == aCurrent;
        if (flag)
        {
            aFoundTarget = true;
            aPrevious = aCandidatePrevious;
        }
        else
        {
            bool canBeSelected = aCurrent.CanBeSelected;
            if (canBeSelected)
            {
                // Once the target has been passed, the first selectable group becomes aNext and
                // its children are skipped.
                bool flag2 = aFoundTarget;
                if (flag2)
                {
                    aNext = aCurrent;
                    return;
                }
                // Groups that cannot be selected never become the candidate, but their children
                // are still visited below.
                aCandidatePrevious = aCurrent;
            }
        }
        bool flag3 = !aCurrent.Collapsed;
        // Children of a collapsed group are never searched, and the target's own children are
        // skipped only when aIgnoreChildrenOfTarget is set.
        if (!flag || !aIgnoreChildrenOfTarget)
        {
            bool flag4 = flag3;
            if (flag4)
            {
                foreach (DisplayGroup_t child in aCurrent.Children)
                {
                    FindNeighbourGroup(aFindTarget, aIgnoreChildrenOfTarget, child, ref aCandidatePrevious, ref aFoundTarget, ref aPrevious, ref aNext);
                    // Stops the sibling loop as soon as a deeper call has found aNext, so later
                    // siblings cannot overwrite it.
                    if (aNext != null)
                        break;
                }
            }
        }
    }

    internal static DisplayGroupManager_t GetDisplayGroupManager()
    {
        return Singleton_t<DisplayGroupManager_t>.Instance;
    }

    /// <summary>
    /// Stores only the node pointer into the iterator's first word; the list argument is not
    /// recorded.
    /// </summary>
    internal static unsafe bgo* SetListHead(bgo* a, bgn* _Pnode, bgp* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe int GetObject(void* h, int c, void* pv)
    {
        return GetObjectW(h, c, pv);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDroppedFiles(DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            string[] fileDropValues = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Returns true only if at least one dropped path is left after FilterImportableFiles.
            // A drop with no importable files reports false even though file-drop data is present.
            string[] validRoutesInfos = FilterImportableFiles(fileDropValues);
            return validRoutesInfos.Length > 0;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDrawingTool(ToolType_t aToolType)
    {
        // The route, track and marine-route insert, edit, erase and move tools count as drawing
        // tools, while the waypoint tools and any type not listed return false.
        switch (aToolType)
        {
            case ToolType_t.eAutoRouteInsert:
            case ToolType_t.eTrackInsert:
            case ToolType_t.eAutoRouteEdit:
            case ToolType_t.eMarineRouteInsert:
            case ToolType_t.eAutoRouteErase:
            case ToolType_t.eAutoRouteMove:
            case ToolType_t.eTrackErase:
            case ToolType_t.eTrackEdit:
            case ToolType_t.eTrackMove:
            case ToolType_t.eMarineRouteErase:
            case ToolType_t.eMarineRouteMove:
            case ToolType_t.eMarineRouteEdit:
                return true;
            case ToolType_t.eWaypointInsert:
            case ToolType_t.eWaypointEdit:
            case ToolType_t.eWaypointMove:
                return false;
        }
        return false;
    }

    /// <summary>
    /// Appends the pointer held at _Val to the vector at a, whose words are begin (0), end (4) and
    /// capacity end (8). The new slot is the old end, and end then advances by one 4-byte element.
    /// </summary>
    internal static unsafe void InsertPointerAt(bhg* a, DataExporter_t** _Val)
    {
        DataExporter_t** _Start;
        int num = (int)(*(int*)((nint)a + 4));
        bool flag;
        // Tests whether _Val points inside the vector's own storage, from begin up to but not
        // including end.
        if ((nuint)(nint)_Val < (nuint)(uint)num && (nuint)(uint)(*(int*)a) <= (nuint)(nint)_Val)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        if (flag)
        {
            // Converts the address into an element index before qgj runs, and the source slot is
            // found again from that index afterwards. This keeps the lookup valid if that call
            // moves the storage.
            nint index = ((nint)_Val - *(int*)a) >> 2;
            // qgj is called only when end has reached the capacity end, meaning no free slot is
            // left.
            if (num == *(int*)((nint)a + 8))
            {
                qgj(a, 1u);
            }
            DataExporter_t** ptr2 = (DataExporter_t**)(index * 4 + *(int*)a);
            DataExporter_t** _Start2 = _Start = (DataExporter_t**)*(int*)((nint)a + 4);
            try
            {
                if (_Start != null)
                {
                    *(int*)_Start = *(int*)ptr2;
                }
            }
            catch
            {
                // If the copy throws, delete runs on the new slot and the exception continues; end
                // is not advanced.
                delete(_Start2, _Start);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
        else
        {
            // Handles a source outside the vector, so _Val is read directly after the capacity
            // check.
            if (num == *(int*)((nint)a + 8))
            {
                qgj(a, 1u);
            }
            DataExporter_t** _Start3 = _Start = (DataExporter_t**)*(int*)((nint)a + 4);
            try
            {
                if (_Start != null)
                {
                    *(int*)_Start = *(int*)_Val;
                }
            }
            catch
            {
                delete(_Start3, _Start);
                throw;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
    }

    internal static unsafe void ResetVector(bhg* a)
    {
        FreeVector(a);
    }

    /// <summary>
    /// Drops the contents by setting end back to begin; the allocation and the capacity word stay
    /// as they are.
    /// </summary>
    internal static unsafe void ClearVectorContents(bhg* a)
    {
        ReleaseContainerBase((_Container_base0*)a);
        *(int*)((nint)a + 4) = *(int*)a;
    }

    /// <summary>
    /// Does nothing when begin is null. Otherwise it frees the block and zeroes all three words, so
    /// calling it twice is harmless.
    /// </summary>
    internal static unsafe void FreeVector(bhg* a)
    {
        if (*(int*)a != 0)
        {
            ReleaseContainerBase((_Container_base0*)a);
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe DataExporter_t** CopyPointerRange(DataExporter_t** _First, DataExporter_t** _Last, DataExporter_t** _Dest, bhj* __unnamed003, DataExporter_t** __unnamed004, _Scalar_ptr_iterator_tag __unnamed005)
    {
        // Converts the pointer span to a whole number of 4-byte elements and then to bytes; for
        // example, three pointers give 12 bytes. memmove is used, so the source and destination
        // ranges may overlap.
        uint num = (uint)(int)(((nint)_Last - (nint)_First >> 2) * 4);
        // Returns the address one past the last pointer written to _Dest.
        return (DataExporter_t**)((nint)memmove(_Dest, _First, num) + (int)num);
    }

    internal static unsafe void ReleaseTreeContainer(bhw* a)
    {
        FreeStylesheetVector(a);
    }

    internal static unsafe void ReleaseListContainer(bia* a)
    {
        qjn(a);
    }

    internal static unsafe void FreeOwnedPointer(bic* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void FreeOwnedBuffer(bid* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void FreeOwnedNode(bie* a)
    {
        delete((void*)*(int*)a);
    }

    /// <summary>
    /// Destroys each stylesheet between begin and end before freeing the block, then resets begin,
    /// end and capacity end to zero.
    /// </summary>
    internal static unsafe void FreeStylesheetVector(bhw* a)
    {
        if (*(int*)a != 0)
        {
            ReleaseContainerBase((_Container_base0*)a);
            DestroyStylesheetRange(a, (Stylesheet_t*)*(int*)a, (Stylesheet_t*)*(int*)((nint)a + 4));
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe void DestroyStylesheetRange(bhw* a, Stylesheet_t* _First, Stylesheet_t* _Last)
    {
        Stylesheet_t* i = _First;
        if (_First != _Last)
        {
            // Stylesheet_t elements are stepped in 32-byte strides, so begin and end must be 32
            // bytes apart per element.
            for (; i != _Last; i = (Stylesheet_t*)((nint)i + 32))
            {
                DestroyStylesheet(i);
            }
        }
    }

    /// <summary>
    /// Zeroes both words, then stores the node returned by qkk as the list head. InitEmptySet and
    /// InitEmptyMap follow the same pattern with qkl and qkm.
    /// </summary>
    internal static unsafe bic* InitEmptyList(bic* a, wl* __unnamed000, bik* _Al)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)qkk((bil*)a);
        return a;
    }

    internal static unsafe void FreeListNode(bil* a, bis* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe bid* InitEmptySet(bid* a, uu* __unnamed000, bim* _Al)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)qkl((bio*)a);
        return a;
    }

    internal static unsafe void FreeSetNode(bio* a, biu* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe bie* InitEmptyMap(bie* a, uz* __unnamed000, bip* _Al)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)qkm((biq*)a);
        return a;
    }

    internal static unsafe void FreeMapNode(biq* a, biw* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Frees a subtree without using a stack for the whole tree. It recurses into the link at
    /// offset 8 and loops along the link at offset 0, destroying the waypoint id stored at offset
    /// 16 and deleting each node.
    /// </summary>
    internal static unsafe void DestroyWaypointTree(bhx* a, bis* _Rootnode)
    {
        bis* ptr = _Rootnode;
        // A nonzero byte at offset 13 marks an end node, which stops the walk and is never freed
        // here.
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                DestroyWaypointTree(a, (bis*)*(int*)((nint)ptr + 8));
                ptr = (bis*)*(int*)ptr;
                bix* value = (bix*)((nint)_Rootnode + 16);
                DestroyWaypointId((WaypointId_t*)value);
                delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((nint)ptr + 13) == 0);
        }
    }

    internal static unsafe void DestroyRouteTree(bhy* a, biu* _Rootnode)
    {
        biu* ptr = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                DestroyRouteTree(a, (biu*)*(int*)((nint)ptr + 8));
                ptr = (biu*)*(int*)ptr;
                biy* value = (biy*)((nint)_Rootnode + 16);
                DestroyRouteId((RouteId_t*)value);
                delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((nint)ptr + 13) == 0);
        }
    }

    internal static unsafe void DestroyTrackTree(bhz* a, biw* _Rootnode)
    {
        biw* ptr = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                DestroyTrackTree(a, (biw*)*(int*)((nint)ptr + 8));
                ptr = (biw*)*(int*)ptr;
                biz* value = (biz*)((nint)_Rootnode + 16);
                DestroyTrackId((TrackId_t*)value);
                delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((nint)ptr + 13) == 0);
        }
    }

    internal static unsafe bis* AllocateSearchNodes(uint _Count, bis* __unnamed001)
    {
        void* ptr = null;
        // A count of zero returns null without allocating. The limit keeps the 80-byte multiply
        // inside 32 bits: 53687091 × 80 = 4294967280, while one more would overflow. Any count
        // above the limit or a failed allocation calls RaiseOutOfMemory.
        if (_Count != 0u && (53687091u < _Count || (ptr = @new(_Count * 80u)) == null))
        {
            RaiseOutOfMemory();
        }
        return (bis*)ptr;
    }

    internal static unsafe biu* AllocateRouteNodes(uint _Count, biu* __unnamed001)
    {
        void* ptr = null;
        // The same guard applies with 76-byte nodes: 56512727 × 76 = 4294967252 is the largest
        // product that fits in 32 bits.
        if (_Count != 0u && (56512727u < _Count || (ptr = @new(_Count * 76u)) == null))
        {
            RaiseOutOfMemory();
        }
        return (biu*)ptr;
    }

    internal static unsafe biw* AllocateTrackNodes(uint _Count, biw* __unnamed001)
    {
        void* ptr = null;
        if (_Count != 0u && (53687091u < _Count || (ptr = @new(_Count * 80u)) == null))
        {
            RaiseOutOfMemory();
        }
        return (biw*)ptr;
    }

    [SpecialName]
    internal static unsafe bjd* CopyAppName(bjd* a, bjd* aOther)
    {
        AppName_t* value;
        if (*(int*)aOther != 0)
        {
            AppName_t* ptr = (AppName_t*)@new(24u);
            AppName_t* value2;
            try
            {
                if (ptr != null)
                {
                    AppName_t* ptr2 = (AppName_t*)*(int*)aOther;
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    TidyString((NativeString*)ptr, false, 0u);
                    // A start of 0 with a length of uint.MaxValue copies the whole source string.
                    AssignSubstring((NativeString*)ptr, (NativeString*)ptr2, 0u, uint.MaxValue);
                    value2 = ptr;
                }
                else
                {
                    value2 = null;
                }
            }
            catch
            {
                // If the string copy throws, the 24-byte block is freed before the exception is
                // rethrown, so nothing is left allocated.
                delete(ptr);
                throw;
            }
            value = value2;
        }
        else
        {
            value = null;
        }
        *(int*)a = (int)value;
        return a;
    }

    /// <summary>
    /// Frees the string's storage with TidyString(true) before deleting the object. The slot is
    /// zeroed even when it was already null, so repeated calls do nothing further.
    /// </summary>
    internal static unsafe void ReleaseAppName(bjd* a)
    {
        AppName_t* ptr = (AppName_t*)*(int*)a;
        if (ptr != null)
        {
            TidyString((NativeString*)ptr, true, 0u);
            delete(ptr);
        }
        *(int*)a = 0;
    }

    internal static unsafe void ReleaseAppNameRef(bje* a)
    {
        ReleaseAppName((bjd*)a);
    }

    internal static unsafe void DestroyWrappedString(bjg* a)
    {
        qlj((bjf*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInsertingRoute()
    {
        return GetToolBelt().SelectedType switch
        {
            ToolType_t.eAutoRouteInsert => true,
            ToolType_t.eTrackInsert => true,
            ToolType_t.eMarineRouteInsert => true,
            _ => false,
        };
    }

    internal static unsafe bjj* InitFromArgument(bjj* a, bji* _Parg, _Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    internal static unsafe void SwapPositionPointers(Position_t** _Left, Position_t** _Right)
    {
        Position_t* ptr = (Position_t*)*(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)ptr;
    }

    internal static unsafe void ReleaseMoveLine(bjk* a)
    {
        // Deletes the owned MoveLine_t through DeleteMoveLine with flag 1 and clears the slot.
        // ReleaseMoveLineRef does the same for the other holder type.
        MoveLine_t* ptr = (MoveLine_t*)*(int*)a;
        if (ptr != null)
        {
            DeleteMoveLine(ptr, 1u);
        }
        *(int*)a = 0;
    }

    internal static unsafe void ReleaseMoveLineRef(bjl* a)
    {
        MoveLine_t* ptr = (MoveLine_t*)*(int*)a;
        if (ptr != null)
        {
            DeleteMoveLine(ptr, 1u);
        }
        *(int*)a = 0;
    }

    /// <summary>
    /// Tries three thumbnail sources in order, LoadImageFileThumbnail, then LoadShellThumbnail, then LoadFileTypeIcon, and stops at the first one
    /// that gives an image. aOut is always set, even if all three fail and the result is empty.
    /// </summary>
    internal static void LoadThumbnailWithFallback(ref IconData aOut, FileInfo aFileInfo, int aMaxThumbnailSize)
    {
        // smartPtr collects the first image found, and each loader's own holder is disposed in a
        // finally block once ownership has been moved out with Release.
        IconData smartPtr = new IconData();
        uint num = 0u;
        try
        {
            try
            {
                IconData aOut2 = null;
                LoadImageFileThumbnail(ref aOut2, aFileInfo, aMaxThumbnailSize);
                try
                {
                    smartPtr.Reset(aOut2.Release());
                }
                finally
                {
                    aOut2.Dispose();
                }
                if (smartPtr.op_Implicit() == null)
                {
                    IconData aOut3 = null;
                    LoadShellThumbnail(ref aOut3, aFileInfo, aMaxThumbnailSize);
                    try
                    {
                        smartPtr.Reset(aOut3.Release());
                    }
                    finally
                    {
                        aOut3.Dispose();
                    }
                    if (smartPtr.op_Implicit() == null)
                    {
                        IconData aOut4 = null;
                        LoadFileTypeIcon(ref aOut4, aFileInfo, aMaxThumbnailSize);
                        try
                        {
                            smartPtr.Reset(aOut4.Release());
                        }
                        finally
                        {
                            aOut4.Dispose();
                        }
                    }
                }
                // aOut receives a new IconData built from smartPtr; bit 1 of num records that this
                // assignment has happened.
                aOut = new IconData(smartPtr);
                num |= 1;
            }
            finally
            {
                ((IDisposable)smartPtr).Dispose();
            }
        }
        catch
        {
            // The catch disposes aOut only when this call assigned it, so a caller's earlier value
            // is never disposed.
            if ((num & 1) != 0)
            {
                num &= 0xFFFFFFFE;
                ((IDisposable)aOut).Dispose();
            }
            throw;
        }
    }

    /// <summary>
    /// The rectangle's X and Y come from location and its width and height from size; both are read
    /// as two consecutive floats.
    /// </summary>
    internal static unsafe Gdiplus.RectF* MakeRectF(Gdiplus.RectF* a, Gdiplus.PointF* location, Gdiplus.SizeF* size)
    {
        *(float*)a = *(float*)location;
        *(float*)((nint)a + 4) = *(float*)((nint)location + 4);
        *(float*)((nint)a + 8) = *(float*)size;
        *(float*)((nint)a + 12) = *(float*)((nint)size + 4);
        return a;
    }

    internal static unsafe NativeOverlayId* AssignList(NativeOverlayId* a, NativeOverlayId* _Right)
    {
        // Skips self-assignment, so a string is never copied over its own buffer.
        if (a != _Right)
        {
            AssignNarrowSubstring(a, _Right, 0u, uint.MaxValue);
        }
        return a;
    }

    internal static void LoadFileIcons(ImageList aImageList)
    {
        // The list is cleared first so the four images take indices 0 to 3 in this order: file,
        // file_web, file_bad, folder. Any code that selects icons by index depends on this order.
        aImageList.Images.Clear();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FilesListView_t));
        aImageList.Images.Add((Image)componentResourceManager.GetObject("file"));
        aImageList.Images.Add((Image)componentResourceManager.GetObject("file_web"));
        aImageList.Images.Add((Image)componentResourceManager.GetObject("file_bad"));
        aImageList.Images.Add((Image)componentResourceManager.GetObject("folder"));
    }

    /// <summary>
    /// Returns null for a null object and for any parsed URI that refers to a local file; otherwise
    /// it returns whatever ParseLinkUri gives for the object's text.
    /// </summary>
    internal static Uri ParseNonFileUri(object theObj)
    {
        Uri fileURI;
        if (theObj == null)
        {
            fileURI = null;
        }
        else
        {
            fileURI = ParseLinkUri(theObj.ToString());
            if (fileURI != (Uri)null && fileURI.IsFile)
            {
                fileURI = null;
            }
        }
        return fileURI;
    }

    internal static unsafe void ReleaseSharedHandle(aev* a)
    {
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    /// <summary>
    /// These four listener handlers have empty bodies, so semidiff events reaching this listener
    /// have no effect.
    /// </summary>
    internal static unsafe void OnSemidiffAdded(FindManagerListener_t* a, Semidiff_t* A_0)
    {
    }

    internal static unsafe void OnSemidiffRemoved(FindManagerListener_t* a, Semidiff_t* A_0)
    {
    }

    internal static unsafe void OnSemidiffChanged(FindManagerListener_t* a, Semidiff_t* A_0)
    {
    }

    internal static unsafe void OnSemidiffCleared(FindManagerListener_t* a, Semidiff_t* A_0)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyAddressFilter(FindFilter_t aFilter)
    {
        if (aFilter is AddressFindFilter_t addressFindFilter)
        {
            int num;
            // The street number is checked as a managed string. Street, second street and postal
            // code are checked by the byte at offset 52, and city, state and country by the word
            // at offset 16; zero means that part is empty.
            if (string.IsNullOrEmpty(addressFindFilter.StreetNumber)
                && *(byte*)((nint)addressFindFilter.Street() + 52) == 0
                && *(byte*)((nint)addressFindFilter.Street2() + 52) == 0
                && *(int*)((nint)addressFindFilter.City() + 16) == 0
                && *(int*)((nint)addressFindFilter.State() + 16) == 0
                && *(int*)((nint)addressFindFilter.Country() + 16) == 0
                && *(byte*)((nint)addressFindFilter.PostalCode() + 52) == 0)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return num != 0;
        }
        return false;
    }

    internal static FindController_t GetFindController()
    {
        return FindController_t.Instance;
    }

    internal static unsafe void ClearParserBuffer(Parser_t* a)
    {
        ClearCityInfoVector((bju*)((nint)a + 8));
    }

    internal static unsafe void FindMapFeatureNear(Position_t* aPosition, Items_t* aSearchCategory)
    {
        // Builds the filter from the category value read as an int, with 0 as the second argument,
        // and searches around the given position.
        MapFeatureFindFilter_t aFindFilter = new MapFeatureFindFilter_t(*(int*)aSearchCategory, 0);
        FindController_t.Instance.FindNear(aFindFilter, aPosition);
    }

    internal static void FindNamedTrails()
    {
        FindController_t.Instance.Find(new FindFilter_t(SearchType_t.eNamedTrail));
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe aha* AllocGcHandle(aha* a)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)a = (int)handle.ToPointer();
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(aha* a)
    {
        // Frees the handle and zeroes the slot. Rebuilding a GCHandle from a zero pointer throws,
        // so the getter and setter must not run after this.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Free();
        *(int*)a = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe aha* SetGcHandleTarget(aha* a, FinderClientIntf_t t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Links the destination nodes reachable from a to match the chain reachable from x, then hands
    /// off to qoj. Both pointers are shifted back by 9 bytes to reach the node base, whose word at
    /// offset 4 gives the starting node.
    /// </summary>
    internal static unsafe void SpliceMultiIndexNodes(WaypointIndex* a, WaypointIndex* x, bjx* map)
    {
        nint num;
        if (x != null)
        {
            num = (nint)x - 9;
        }
        else
        {
            num = 0;
        }
        abn* ptr3 = (abn*)*(int*)(num + 4);
        nint num2;
        if (a != null)
        {
            num2 = (nint)a - 9;
        }
        else
        {
            num2 = 0;
        }
        abn* ptr = (abn*)*(int*)(num2 + 4);
        abn* ptr4;
        WaypointIndex* target;
        do
        {
            // Each pass follows the source node's link at offset 76, maps the node it points to
            // through qon in map, and links the mapped node and the current destination node
            // through their offset-72 and offset-76 words.
            aby* parent = (aby*)*(int*)((nint)ptr3 + 76);
            if (parent != null)
            {
                ptr4 = (abn*)((nint)parent - 72);
            }
            else
            {
                ptr4 = null;
            }
            abn* ptr5 = qon(map, ptr4);
            abn* value;
            if (ptr5 != null)
            {
                value = (abn*)((nint)ptr5 + 72);
            }
            else
            {
                value = null;
            }
            *(int*)((nint)ptr + 76) = (int)value;
            abn* value2 = (abn*)((nint)ptr + 72);
            *(int*)((nint)ptr5 + 72) = (int)value2;
            ptr3 = ptr4;
            ptr = ptr5;
            if (x != null)
            {
                target = (WaypointIndex*)((nint)x - 9);
            }
            else
            {
                target = null;
            }
        }
        while ((nint)ptr4 != (nint)(nuint)(uint)(*(int*)((nint)target + 4)));
        qoj((abo*)a, (abo*)x, map);
    }

    internal static unsafe void ClearCityInfoVector(bju* a)
    {
        if (*(int*)a != 0)
        {
            ReleaseContainerBase((_Container_base0*)a);
            // CityInfo_t elements are destroyed one by one in 132-byte strides before the block is
            // freed and all three vector words are reset.
            DestroyCityInfoRange(a, (CityInfo_t*)*(int*)a, (CityInfo_t*)*(int*)((nint)a + 4));
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe void FreeBkdPointer(bkd* a)
    {
        delete((void*)*(int*)a);
    }

    /// <summary>
    /// Returns a unchanged without reading x, so this assignment copies no iterator state.
    /// </summary>
    [SpecialName]
    internal static unsafe abo* AssignIterator(abo* a, abo* x)
    {
        return a;
    }

    internal static unsafe void DestroyCityInfoRange(bju* a, CityInfo_t* _First, CityInfo_t* _Last)
    {
        CityInfo_t* i = _First;
        if (_First != _Last)
        {
            for (; i != _Last; i = (CityInfo_t*)((nint)i + 132))
            {
                DestroyCityInfo(i);
            }
        }
    }

    internal static unsafe bkb* InitBkbIterator(bkb* a, bjy* _Pnode, bka* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe bkm* InitBkmIterator(bkm* a, bkj* _Pnode, bkk* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Binary search over 8-byte entries that returns the first entry whose leading word, compared
    /// as unsigned, is not less than _Val's. Example with keys 2, 5, 5, 9 and _Val 5: the middle
    /// index 2 holds 5, so the span shrinks to 2; index 1 holds 5, so it shrinks to 1; index 0
    /// holds 2, so _First moves to index 1 and the result is index 1.
    /// </summary>
    internal static unsafe bkg* LowerBoundKey(bkg* _First, bkg* _Last, bkg* _Val, SamplePredicate _Pred, int* __unnamed004)
    {
        int num = (int)((nint)_Last - (nint)_First >> 3);
        // An empty or reversed range returns _First unchanged.
        if (0 < num)
        {
            uint num2 = (uint)(*(int*)_Val);
            while (true)
            {
                int num3 = num / 2;
                bkg* ptr = (bkg*)((nint)num3 * 8 + (nint)_First);
                if ((uint)(*(int*)ptr) >= num2)
                {
                    num = num3;
                }
                else
                {
                    _First = (bkg*)((nint)ptr + 8);
                    // Drops the middle entry and everything before it from the remaining count.
                    num = -1 - num3 + num;
                }
                if (0 >= num)
                {
                    break;
                }
            }
        }
        return _First;
    }

    internal static unsafe void FreeBkpBuffer(bkp* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void FreeBkrNode(bkr* a, bkt* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Uses the same tree walk as DestroyWaypointTree, but the nodes own no payload, so each one is
    /// only deleted.
    /// </summary>
    internal static unsafe void DestroyBkoTree(bko* a, bkt* _Rootnode)
    {
        bkt* ptr = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                DestroyBkoTree(a, (bkt*)*(int*)((nint)ptr + 8));
                ptr = (bkt*)*(int*)ptr;
                delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((nint)ptr + 13) == 0);
        }
    }

    internal static unsafe bkw* InitBkwIterator(bkw* a, bkt* _Pnode, bku* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    /// <summary>
    /// Builds a string in place at _Ptr as a copy of b; a null _Ptr does nothing. If the copy
    /// throws, delete runs on the slot and the exception is rethrown.
    /// </summary>
    internal static unsafe void ConstructStringAt(azy* a, NativeString* _Ptr, NativeString* b)
    {
        NativeString* i = _Ptr;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((nint)_Ptr + 16) = 0;
                *(int*)((nint)_Ptr + 20) = 0;
                TidyString(_Ptr, false, 0u);
                AssignSubstring(_Ptr, b, 0u, uint.MaxValue);
            }
        }
        catch
        {
            delete(i, _Ptr);
            throw;
        }
    }

    internal static void ScaleRandomValue()
    {
        gjs = gjq * 2.3283064365386963E-10;
    }

    internal static unsafe void DestroyFindManager(FindManager_t* a)
    {
        ydh((Manager_t*)a);
    }

    [SecuritySafeCritical]
    internal static unsafe FinderClientIntf_t GetGcHandleTarget(aha* a)
    {
        // Reads the finder client from the stored handle; the cast fails if some other type was
        // set as the target.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (FinderClientIntf_t)handle.Target;
    }

    internal static unsafe void ReleaseAreaList(bla* a)
    {
        ReleaseAreaVector(a);
    }

    internal static unsafe void ReleaseAreaVector(bla* a)
    {
        if (*(int*)a != 0)
        {
            ReleaseContainerBase((_Container_base0*)a);
            DestroyAreaRange(a, (mpl.Area_t*)*(int*)a, (mpl.Area_t*)*(int*)((nint)a + 4));
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    /// <summary>
    /// Area_t entries are 156 bytes apart, and only the vector at offset 92 of each entry is freed
    /// here.
    /// </summary>
    internal static unsafe void DestroyAreaRange(bla* a, mpl.Area_t* _First, mpl.Area_t* _Last)
    {
        mpl.Area_t* i = _First;
        if (_First != _Last)
        {
            for (; i != _Last; i = (mpl.Area_t*)((nint)i + 156))
            {
                FreeAfbVector((afb*)((nint)i + 92));
            }
        }
    }

    internal static unsafe bkp* InitBkpContainer(bkp* a, aqb* __unnamed000, bld* _Al)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)qrt((bkr*)a);
        return a;
    }

    internal static unsafe bkj* AllocateBkjNodes(uint _Count, bkj* __unnamed001)
    {
        void* ptr = null;
        // The count limit keeps the 28-byte multiply in 32 bits: 153391689 × 28 = 4294967292.
        if (_Count != 0u && (153391689u < _Count || (ptr = @new(_Count * 28u)) == null))
        {
            RaiseOutOfMemory();
        }
        return (bkj*)ptr;
    }

    internal static unsafe bkt* AllocateBktNodes(uint _Count, bkt* __unnamed001)
    {
        void* ptr = null;
        // For 24-byte nodes the limit is 178956970, since 178956970 × 24 = 4294967280.
        if (_Count != 0u && (178956970u < _Count || (ptr = @new(_Count * 24u)) == null))
        {
            RaiseOutOfMemory();
        }
        return (bkt*)ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSupportedItemType(NearestFilterFunctor_t* a, Items_t* aItem)
    {
        // Reads the item's type as an int and defers to the find controller's list of supported
        // types.
        return GetFindController().TypeIsSupported((Items_t)(*(int*)aItem));
    }

    internal static unsafe void ReleaseItemLabelText(ItemLabel_t* a)
    {
        TidyString((NativeString*)((nint)a + 4), true, 0u);
    }

    internal static unsafe void ReleaseLabelCollection(ahd* a)
    {
        qsy(a);
    }

    /// <summary>
    /// Frees each label's string at offset 4 across 32-byte entries; the label objects themselves
    /// are not deleted.
    /// </summary>
    internal static unsafe void DestroyItemLabelRange(ItemLabel_t* _First, ItemLabel_t* _Last, blg* _Al)
    {
        ItemLabel_t* ptr;
        for (ptr = _First; ptr != _Last; ptr = (ItemLabel_t*)((nint)ptr + 32))
        {
            TidyString((NativeString*)((nint)ptr + 4), true, 0u);
        }
    }

    /// <summary>
    /// Above 40 labels, qtg is applied to three spaced triples at the start, middle and end, and
    /// then to their middles. The spacing is (count + 1) / 8 elements. For example, 48 labels give
    /// a step of 6, so the triples are First, First+6, First+12; Mid-6, Mid, Mid+6; and Last-12,
    /// Last-6, Last, followed by First+6, Mid, Last-6.
    /// </summary>
    internal static unsafe void SortItemLabels(ItemLabel_t* _First, ItemLabel_t* _Mid, ItemLabel_t* _Last, ItemLabel_t.CompareLabelName_t _Pred)
    {
        int num = (int)((nint)_Last - (nint)_First >> 5);
        if (40 < num)
        {
            uint num2 = (uint)((num + 1) / 8);
            int num3 = (int)num2 * 64;
            int num4 = (int)num2 * 32;
            qtg(_First, (ItemLabel_t*)((nint)_First + num4), (ItemLabel_t*)(num3 + (nint)_First), _Pred);
            qtg((ItemLabel_t*)((nint)_Mid - num4), _Mid, (ItemLabel_t*)(num4 + (nint)_Mid), _Pred);
            ItemLabel_t* ptr = (ItemLabel_t*)((nint)_Last - num4);
            qtg((ItemLabel_t*)((nint)_Last - num3), ptr, _Last, _Pred);
            qtg((ItemLabel_t*)((nint)_First + num4), _Mid, ptr, _Pred);
        }
        else
        {
            qtg(_First, _Mid, _Last, _Pred);
        }
    }

    internal static unsafe void SetComboBoxText(ComboBox aControl, NativeString* aText)
    {
        // Reading Handle forces the native window to be created, so the message below can be sent
        // even if the combo box has not been shown yet.
        _ = aControl.Handle;
        if (aControl.IsHandleCreated)
        {
            char* lParam;
            // The string keeps its characters inline while the capacity word at offset 20 is below
            // 8. From 8 upward, the first word points to a separate buffer.
            if (8u <= (uint)(*(int*)((nint)aText + 20)))
            {
                lParam = (char*)*(int*)aText;
            }
            else
            {
                lParam = (char*)aText;
            }
            SendMessageW((WindowHandle*)aControl.Handle.ToPointer(), 5891u, 0u, lParam);
        }
    }

    /// <summary>
    /// Frees the node's string storage every time, but deletes the node only when bit 1 of A_0 is
    /// set; the same pointer is returned either way.
    /// </summary>
    internal static unsafe void* ReleaseFlightNode(gcs.FlightNode_t* a, uint A_0)
    {
        TidyString((NativeString*)a, true, 0u);
        if ((A_0 & 1) != 0)
        {
            delete(a);
        }
        return a;
    }

    internal static unsafe void ReleaseFlightBuffer(bfi* a)
    {
        quw((bfk*)a);
    }

    internal static unsafe void NotifyFlightStatusObserver(FlightStatusObserverImpl_t* a)
    {
        yeh(*(int*)((nint)a + 8), (FlightStatusObserver_t*)a);
    }
}
