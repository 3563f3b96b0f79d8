/*
 * Native helpers behind a managed folder tree, a mini-map, an onscreen control and a selection
 * observer. One group tears down or copies native tree, list and shared-pointer structures, and
 * looks up folders and lists by id. Another keeps managed objects reachable from native memory
 * through GCHandles stored in pointer-sized slots: allocate, set or copy, read, then free. The
 * WinForms helpers keep checkbox state consistent between a node, its children and its ancestors,
 * and shorten multi-line text for display. The remaining methods forward native observer callbacks
 * to the managed object reached through the observer's stored handle or parent field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualC;

#nullable enable
#pragma warning disable 8632

internal partial class Module1
{
    /// <summary>
    /// Looks up a folder record by passing the name "FindFolder" and a pair of the database pointer
    /// and the dereferenced id to the Answer helper, then casts the returned IntPtr back to a
    /// folder pointer. The id is read through its pointer, so folderId must not be null.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe gfi.Folder_t* FindFolder(gfi.Database_t* database, int* folderId) => (gfi.Folder_t*)EngineStandIn_t.Answer<IntPtr>("FindFolder", new System.Collections.Generic.KeyValuePair<IntPtr, int>((IntPtr)database, *folderId));

    /// <summary>
    /// Works the same way as FindFolder but for list records, keyed by "FindList". The result is
    /// used as a raw pointer, so callers read fields from it at fixed byte offsets.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe gfi.List_t* FindList(gfi.Database_t* database, int* listId) => (gfi.List_t*)EngineStandIn_t.Answer<IntPtr>("FindList", new System.Collections.Generic.KeyValuePair<IntPtr, int>((IntPtr)database, *listId));

    /// <summary>
    /// Frees a whole subtree below _Rootnode. It recurses only into right children and walks left
    /// children in a loop, so recursion depth follows right branches rather than the full tree
    /// height. The walk stops at the nil sentinel, which is never freed.
    /// </summary>
    internal static unsafe void EraseTreeNodes(Standard.anb* self, Standard.anw* _Rootnode)
    {
        Standard.anw* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                EraseTreeNodes(self, _Node->_Right);
                // The left child is read before the current node is deleted, because the node's
                // memory is gone after the delete on the next lines.
                _Node = _Node->_Left;
                // The node's stored value goes through wjt with a zero argument before the node
                // memory itself is released.
                wjt((Standard.aoe*)&_Rootnode->Value, 0U);
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    /// <summary>
    /// Same right-recursive, left-iterative teardown as EraseTreeNodes, for a second node type
    /// whose values are passed to wju before each node is deleted.
    /// </summary>
    internal static unsafe void EraseSecondaryTreeNodes(Standard.anc* self, Standard.any* _Rootnode)
    {
        Standard.any* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                EraseSecondaryTreeNodes(self, _Node->_Right);
                _Node = _Node->_Left;
                wju((Standard.aof*)&_Rootnode->Value, 0U);
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value in m_h. SetHandleTarget
    /// fills in the delegate later, and FreeHandle must be called exactly once to release it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ans* AllocHandle(ans* self)
    {
        System.IntPtr handlePtr = (System.IntPtr)GCHandle.Alloc(null!);
        self->m_h = handlePtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Rebuilds the GCHandle from m_h, frees it, and nulls m_h so the slot no longer holds a handle
    /// value that has already been freed.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandle(ans* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(self->m_h);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        self->m_h = null;
    }

    /// <summary>
    /// Points the handle allocated by AllocHandle at a delegate, which keeps that delegate
    /// reachable from native memory for as long as the handle lives.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ans* SetHandleTarget(ans* self, bc.ActiveDataImplBase_t.delegate_proxy_type target)
    {
        System.IntPtr handlePtr = new System.IntPtr(self->m_h);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Target = target;
        return self;
    }

    /// <summary>
    /// Reads the handle's current target and casts it to the delegate type. If no target has been
    /// set yet, the result is null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe bc.ActiveDataImplBase_t.delegate_proxy_type GetHandleTarget(ans* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(self->m_h);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.ActiveDataImplBase_t.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Identical to GetHandleTarget: it returns the same delegate object held by the handle, not a
    /// separate copy.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe bc.ActiveDataImplBase_t.delegate_proxy_type GetHandleTargetCopy(ans* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(self->m_h);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.ActiveDataImplBase_t.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Passes the reference-count pointer to npk only when it is non-zero, so an empty shared
    /// pointer releases nothing.
    /// </summary>
    internal static unsafe void ReleaseSharedCount(Standard.aon* self)
    {
        uint counter = (uint)self->_Rep;
        if (counter != 0U)
        {
            npk(counter);
        }
    }

    /// <summary>
    /// Same guarded release as ReleaseSharedCount, for a second shared-pointer layout.
    /// </summary>
    internal static unsafe void ReleaseSecondarySharedCount(Standard.aop* self)
    {
        uint counter = (uint)self->_Rep;
        if (counter != 0U)
        {
            npk(counter);
        }
    }

    /// <summary>
    /// Frees a single node. The container argument is not used.
    /// </summary>
    internal static unsafe void DeleteNodePointer(Standard.anp* self, Standard.anw* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void DeleteSecondaryNodePointer(Standard.anq* self, Standard.any* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void DeleteTertiaryNodePointer(Standard.anr* self, Standard.anz* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Tears down a provider-layer tree the same way as EraseTreeNodes. Each node's mapped value is
    /// destroyed as a provider layer before the node memory is deleted.
    /// </summary>
    internal static unsafe void DestroyProviderLayerTree(Standard.azq* self, Standard.azt* _Rootnode)
    {
        Standard.azt* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                DestroyProviderLayerTree(self, _Node->_Right);
                _Node = _Node->_Left;
                DestroyJnxProviderLayer((gdb.JnxProviderLayer_t*)&_Rootnode->Value._Second);
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    /// <summary>
    /// Builds an iterator by storing only the node pointer. The list argument is ignored, so the
    /// iterator keeps no link back to its container.
    /// </summary>
    internal static unsafe Standard.aoh* CreateListIterator(Standard.aoh* self, Standard.anw* _Pnode, Standard.aob* _Plist)
    {
        self->_Mynode = _Pnode;
        return self;
    }

    /// <summary>
    /// Right-recursive, left-iterative teardown that deletes each node without any per-value
    /// cleanup.
    /// </summary>
    internal static unsafe void EraseTreeNodesPlain(Standard.ang* self, Standard.anz* _Rootnode)
    {
        Standard.anz* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                EraseTreeNodesPlain(self, _Node->_Right);
                _Node = _Node->_Left;
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    internal static unsafe Standard.aog* CreateNodeIterator(Standard.aog* self, Standard.anu* _Pnode, Standard.aoa* _Plist)
    {
        self->_Mynode = _Pnode;
        return self;
    }

    internal static unsafe Standard.aoi* CreateSecondaryNodeIterator(Standard.aoi* self, Standard.any* _Pnode, Standard.aoc* _Plist)
    {
        self->_Mynode = _Pnode;
        return self;
    }

    /// <summary>
    /// Copy-constructs a shared pointer. Both fields are cleared first so that wji starts from an
    /// empty object rather than from whatever memory self held.
    /// </summary>
    [SpecialName]
    internal static unsafe Standard.aok* AssignListCopy(Standard.aok* self, Standard.aok* _Other)
    {
        self->_Ptr = null;
        self->_Rep = null;
        wji((Standard.aon*)self, (Standard.aon*)_Other);
        return self;
    }

    [SpecialName]
    internal static unsafe Standard.aom* AssignMapCopy(Standard.aom* self, Standard.aom* _Other)
    {
        self->_Ptr = null;
        self->_Rep = null;
        wjj((Standard.aop*)self, (Standard.aop*)_Other);
        return self;
    }

    /// <summary>
    /// Returns false when the first int of self is zero, meaning no key is held. Otherwise it
    /// fetches the waypoint through vts and compares the native strings at byte offset 28 in that
    /// waypoint and in aRhs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameWaypointKey(App.Core.lv* self, gdb.WaypointId_t* aRhs)
    {
        bool isSet = *(int*)self != 0;
        if (isSet)
        {
            byte* waypoint = (byte*)vts((App.Core.lw*)self);
            return AreStringsEqual((Standard.NativeString*)(waypoint + 28), (Standard.NativeString*)((byte*)aRhs + 28));
        }
        return false;
    }

    /// <summary>
    /// Constructs a tile id in place at _Ptr by copying source. A null _Ptr skips construction but
    /// still counts as success.
    /// </summary>
    internal static unsafe void ConstructTileId(Standard.cdh* self, gdb.JnxTileId_t* _Ptr, gdb.JnxTileId_t* source)
    {
        gdb.JnxTileId_t* placement = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                // Size and reserve are zeroed before the tidy call, so the string starts out as
                // empty storage that holds no prior allocation.
                _Ptr->_Mysize = 0U;
                _Ptr->_Myres = 0U;
                TidyNarrowString((Standard.NativeOverlayId*)_Ptr, false, 0U);
                // Copies the whole source, starting at position 0 with the largest possible count.
                AssignNarrowSubstring((Standard.NativeOverlayId*)_Ptr, (Standard.NativeOverlayId*)source, 0U, uint.MaxValue);
            }
            constructed = true;
        }
        finally
        {
            // Runs only when an exception escaped the copy, and releases the placement storage so
            // a partly built object is not left behind.
            if (!constructed)
            {
                delete(placement, _Ptr);
            }
        }
    }

    /// <summary>
    /// Assigns source to an existing tile id. The target is reset to empty first, then the full
    /// source is copied in.
    /// </summary>
    [SpecialName]
    internal static unsafe gdb.JnxTileId_t* AssignTileId(gdb.JnxTileId_t* self, gdb.JnxTileId_t* source)
    {
        self->_Mysize = 0U;
        self->_Myres = 0U;
        TidyNarrowString((Standard.NativeOverlayId*)self, false, 0U);
        AssignNarrowSubstring((Standard.NativeOverlayId*)self, (Standard.NativeOverlayId*)source, 0U, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Same exception-guarded in-place copy as ConstructTileId, for ground-overlay ids.
    /// </summary>
    internal static unsafe void ConstructGroundOverlayId(Standard.aor* self, gdb.KmlGroundOverlayId_t* _Ptr, gdb.KmlGroundOverlayId_t* source)
    {
        gdb.KmlGroundOverlayId_t* placement = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                _Ptr->_Mysize = 0U;
                _Ptr->_Myres = 0U;
                TidyNarrowString((Standard.NativeOverlayId*)_Ptr, false, 0U);
                AssignNarrowSubstring((Standard.NativeOverlayId*)_Ptr, (Standard.NativeOverlayId*)source, 0U, uint.MaxValue);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(placement, _Ptr);
            }
        }
    }

    /// <summary>
    /// Clears self and then exchanges both fields with _Right. The effect is a move: self ends up
    /// with _Right's route pointer and count, and _Right ends up empty. Passing the same object for
    /// both leaves it cleared.
    /// </summary>
    internal static unsafe Standard.aon* SwapSharedPointers(Standard.aon* self, Standard.aon* _Right)
    {
        self->_Ptr = null;
        self->_Rep = null;
        if (self != _Right)
        {
            Standard._Ref_count_base* rep = self->_Rep;
            self->_Rep = _Right->_Rep;
            _Right->_Rep = rep;
            gdb.Route_t* ptr = self->_Ptr;
            self->_Ptr = _Right->_Ptr;
            _Right->_Ptr = ptr;
        }
        return self;
    }

    /// <summary>
    /// Same clear-then-exchange move as SwapSharedPointers, for track pointers.
    /// </summary>
    internal static unsafe Standard.aop* SwapTrackPointers(Standard.aop* self, Standard.aop* _Right)
    {
        self->_Ptr = null;
        self->_Rep = null;
        if (self != _Right)
        {
            Standard._Ref_count_base* rep = self->_Rep;
            self->_Rep = _Right->_Rep;
            _Right->_Rep = rep;
            gdb.Track_t* ptr = self->_Ptr;
            self->_Ptr = _Right->_Ptr;
            _Right->_Ptr = ptr;
        }
        return self;
    }

    /// <summary>
    /// Same clear-then-exchange move as SwapSharedPointers, for waypoint pointers.
    /// </summary>
    internal static unsafe Standard.aoo* SwapWaypointPointers(Standard.aoo* self, Standard.aoo* _Right)
    {
        self->_Ptr = null;
        self->_Rep = null;
        if (self != _Right)
        {
            Standard._Ref_count_base* rep = self->_Rep;
            self->_Rep = _Right->_Rep;
            _Right->_Rep = rep;
            gdb.Waypoint_t* ptr = self->_Ptr;
            self->_Ptr = _Right->_Ptr;
            _Right->_Ptr = ptr;
        }
        return self;
    }

    /// <summary>
    /// Releases the string storage of the node's tile-id key, with true passed to the tidy call,
    /// before deleting the node itself.
    /// </summary>
    internal static unsafe void DestroyTileIdNode(Standard.ccs* self, Standard.cct* _Pnode)
    {
        gdb.JnxTileId_t* tileId = &_Pnode->Value._First;
        TidyNarrowString((Standard.NativeOverlayId*)tileId, true, 0U);
        delete(_Pnode);
    }

    /// <summary>
    /// Assigns an optional value. Self-assignment is skipped. When aRhs holds a value, it is copied
    /// and the flag is set. When aRhs is empty, only the flag is cleared and the old payload is
    /// left in place but treated as absent.
    /// </summary>
    internal static unsafe App.Core.baj* AssignOptionalValue(App.Core.baj* self, App.Core.baj* aRhs)
    {
        if (self != aRhs)
        {
            if (aRhs->mbIsSet != 0)
            {
                AssignList((Standard.NativeOverlayId*)self, (Standard.NativeOverlayId*)aRhs);
                self->mbIsSet = 1;
            }
            else
            {
                self->mbIsSet = 0;
            }
        }
        return self;
    }

    /// <summary>
    /// Marks aRootNode checked only if every direct child is checked, then sets both image indexes.
    /// A node with no children comes out checked, because the flag starts true; for example,
    /// children checked as true, false gives false.
    /// </summary>
    internal static void SetNodeCheckAndImage(TreeNode aRootNode, int aImageIndex)
    {
        bool allChecked = true;
        IEnumerator enumerator = aRootNode.Nodes.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeNode treeNode = (TreeNode)enumerator.Current;
                allChecked = (allChecked && treeNode.Checked);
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
        aRootNode.Checked = allChecked;
        aRootNode.ImageIndex = aImageIndex;
        aRootNode.SelectedImageIndex = aImageIndex;
    }

    /// <summary>
    /// Copies aNode's checked state to every descendant, depth first. Each child is set before its
    /// own children are visited.
    /// </summary>
    internal static void PropagateCheckToChildren(TreeNode aNode)
    {
        IEnumerator enumerator = aNode.Nodes.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeNode treeNode = (TreeNode)enumerator.Current;
                treeNode.Checked = aNode.Checked;
                PropagateCheckToChildren(treeNode);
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
    }

    /// <summary>
    /// Recomputes the parent's checked state from all of its direct children. It climbs further
    /// only when the parent's state actually changed, so the walk stops at the first ancestor that
    /// is already consistent or at the root.
    /// </summary>
    internal static void PropagateCheckToParent(TreeNode aNode)
    {
        TreeNode treeNode = aNode.Parent;
        if (treeNode != null)
        {
            bool allChecked = true;
            IEnumerator enumerator = treeNode.Nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeNode childNode = (TreeNode)enumerator.Current;
                    allChecked = (allChecked && childNode.Checked);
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
            if (treeNode.Checked != allChecked)
            {
                treeNode.Checked = allChecked;
                PropagateCheckToParent(treeNode);
            }
        }
    }

    /// <summary>
    /// Deletes the pointer held in the slot and then zeroes the slot's first int.
    /// </summary>
    internal static unsafe void ReleaseRawHandle(App.Core.cub* self)
    {
        delete(*(void**)self);
        *(int*)self = 0;
    }

    /// <summary>
    /// Reads the folder's name from the native string at byte offset 8 of its record and passes it,
    /// together with the folder's display group, to the display group manager to finish the rename.
    /// </summary>
    internal static unsafe void RenameFolderGroup(bc.FolderDatabaseImpl_t* self, int* aFolderId)
    {
        gfi.Folder_t* folder = FindFolder(self->fpDb, aFolderId);
        string name = ToManagedStringOrNull((Standard.NativeString*)((byte*)folder + 8));
        bc.DisplayGroup_t _Item = GetListFolderGroup(self, aFolderId);
        GetDisplayGroupManager().RenameDisplayGroupComplete(_Item, name);
    }

    /// <summary>
    /// List counterpart of RenameFolderGroup: it reads the name at offset 8 of the list record and
    /// renames the list's display group.
    /// </summary>
    internal static unsafe void RenameListGroup(bc.FolderDatabaseImpl_t* self, int* aListId)
    {
        gfi.List_t* list = FindList(self->fpDb, aListId);
        string name = ToManagedStringOrNull((Standard.NativeString*)((byte*)list + 8));
        bc.DisplayGroup_t _Item = GetListGroup(self, aListId);
        GetDisplayGroupManager().RenameDisplayGroupComplete(_Item, name);
    }

    internal static unsafe void OnFolderTablesChanged(bc.FolderDatabaseImpl_t* self, Standard.cdw* aTableChanges)
    {
    }

    internal static unsafe gfi.Database_t* GetDatabase(bc.FolderDatabaseImpl_t* self)
    {
        return self->fpDb;
    }

    /// <summary>
    /// Resolves the display group whose handle is stored at byte offset 24 of the folder database
    /// object.
    /// </summary>
    internal static unsafe bc.DisplayGroup_t GetFolderDisplayGroup(bc.FolderDatabaseImpl_t* self)
    {
        return GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)self + 24));
    }

    /// <summary>
    /// Resolves the display group whose handle is stored at byte offset 28 of the folder database
    /// object.
    /// </summary>
    internal static unsafe bc.DisplayGroup_t GetListDisplayGroup(bc.FolderDatabaseImpl_t* self)
    {
        return GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)self + 28));
    }

    /// <summary>
    /// Frees the GCHandle held in the ptr field through FreeListTagHandle.
    /// </summary>
    internal static unsafe void ReleaseListTagHandle(Standard.cuk* self)
    {
        FreeListTagHandle(&self->ptr);
    }

    internal static unsafe void ReleaseFolderTagHandle(Standard.cul* self)
    {
        FreeFolderTagHandle(&self->ptr);
    }

    /// <summary>
    /// If the folder is the current selection, the selection is cleared before the folder is
    /// invalidated. The selection is then read again, and displayed data is refreshed only if the
    /// folder is still selected at that point.
    /// </summary>
    internal static unsafe void InvalidateListFolder(bc.FolderDatabaseImpl_t* self, bc.ListFolderTag_t aListFolder)
    {
        if (object.ReferenceEquals(aListFolder, GetSelection().SelectedDisplayGroup()))
        {
            GetSelection().Clear();
        }
        aListFolder.Invalidate();
        if (object.ReferenceEquals(aListFolder, GetSelection().SelectedDisplayGroup()))
        {
            GetSelection().InvalidateDisplayedData();
        }
    }

    /// <summary>
    /// Rebuilds a GCHandle from the slot's first 32-bit value, frees it, and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFolderTagHandle(cup* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Returns the folder tag object referenced by the handle in the slot. The handle must not have
    /// been freed.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe bc.ListFolderTag_t GetFolderTag(cup* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.ListFolderTag_t)handle.Target;
    }

    /// <summary>
    /// List-tag counterpart of FreeFolderTagHandle: it frees the handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeListTagHandle(cur* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Returns the list tag object referenced by the handle in the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe bc.ListTag_t GetListTag(cur* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.ListTag_t)handle.Target;
    }

    /// <summary>
    /// Deletes the pointer stored at the start of the holder. The slot itself is left unchanged.
    /// </summary>
    internal static unsafe void DeleteStoredPointer(Standard.cus* self)
    {
        delete(*(void**)self);
    }

    internal static unsafe void DeleteOwnedPointer(Standard.cut* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Tears down a map whose values hold list-tag GCHandles. Each handle is freed before its node
    /// is deleted, because a deleted node could no longer be read to find the handle.
    /// </summary>
    internal static unsafe void DestroyListTagTree(Standard.cum* self, Standard.cuy* _Rootnode)
    {
        Standard.cuy* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                DestroyListTagTree(self, _Node->_Right);
                _Node = _Node->_Left;
                FreeListTagHandle((cur*)&_Rootnode->Value._Second);
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    /// <summary>
    /// Same as DestroyListTagTree, for folder-tag handles.
    /// </summary>
    internal static unsafe void DestroyFolderTagTree(Standard.cun* self, Standard.cvc* _Rootnode)
    {
        Standard.cvc* _Node = _Rootnode;
        if (_Rootnode->_Isnil == 0)
        {
            do
            {
                DestroyFolderTagTree(self, _Node->_Right);
                _Node = _Node->_Left;
                FreeFolderTagHandle((cup*)&_Rootnode->Value._Second);
                delete(_Rootnode);
                _Rootnode = _Node;
            } while (_Node->_Isnil == 0);
        }
    }

    /// <summary>
    /// Two handles are equal when their first ints match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualHandle(Standard.cuh* self, Standard.cuh* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Stores only the node pointer; the container argument is ignored.
    /// </summary>
    internal static unsafe Standard.cve* CreateFolderIterator(Standard.cve* self, Standard.cvc* _Pnode, Standard.cvf* _Plist)
    {
        self->_Mynode = _Pnode;
        return self;
    }

    internal static unsafe Standard.cvg* CreateListNodeIterator(Standard.cvg* self, Standard.cuy* _Pnode, Standard.cvh* _Plist)
    {
        self->_Mynode = _Pnode;
        return self;
    }

    /// <summary>
    /// Sets head to null and size to zero before calling wne, so the container is in a defined
    /// empty state while its head node is created and stored.
    /// </summary>
    internal static unsafe Standard.cuz* InitializeContainer(Standard.cuz* self, Standard.cuw* allocator)
    {
        self->_Myhead = null;
        self->_Mysize = 0U;
        Standard.cuy* head = (Standard.cuy*)wne(self);
        self->_Myhead = head;
        return self;
    }

    internal static unsafe Standard.cvd* InitializeContainerAlt(Standard.cvd* self, Standard.cva* allocator)
    {
        self->_Myhead = null;
        self->_Mysize = 0U;
        Standard.cvc* head = (Standard.cvc*)wnf(self);
        self->_Myhead = head;
        return self;
    }

    /// <summary>
    /// Allocates raw storage for _Count nodes of 24 bytes each. The limit 178956970 is
    /// uint.MaxValue divided by 24, so _Count * 24 cannot overflow; for example, 2 nodes take 48
    /// bytes. A count of zero returns null without error, and an oversized count or a failed
    /// allocation calls RaiseOutOfMemory.
    /// </summary>
    internal static unsafe Standard.cuy* AllocateListNodes(uint _Count, Standard.cuy* unused)
    {
        void* storage = null;
        if (_Count != 0U)
        {
            if (_Count <= 178956970U)
            {
                storage = @new(_Count * 24U);
            }
            if (storage == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.cuy*)storage;
    }

    /// <summary>
    /// Same 24-byte-per-node allocation with the same overflow limit as AllocateListNodes, for
    /// folder nodes.
    /// </summary>
    internal static unsafe Standard.cvc* AllocateFolderNodes(uint _Count, Standard.cvc* unused)
    {
        void* storage = null;
        if (_Count != 0U)
        {
            if (_Count <= 178956970U)
            {
                storage = @new(_Count * 24U);
            }
            if (storage == null)
            {
                RaiseOutOfMemory();
                return null;
            }
        }
        return (Standard.cvc*)storage;
    }

    /// <summary>
    /// Copies a folder tag by allocating a new GCHandle to the same target object. Each copy then
    /// owns its own handle and must free it separately.
    /// </summary>
    [SpecialName]
    internal static unsafe cup* CopyFolderTagHandle(cup* self, cup* other)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)other);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        System.IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target!);
        *(void**)self = copy.ToPointer();
        return self;
    }

    /// <summary>
    /// Same independent-handle copy as CopyFolderTagHandle, for list tags.
    /// </summary>
    [SpecialName]
    internal static unsafe cur* CopyListTagHandle(cur* self, cur* other)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)other);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        System.IntPtr copy = (IntPtr)GCHandle.Alloc(handle.Target!);
        *(void**)self = copy.ToPointer();
        return self;
    }

    /// <summary>
    /// Formats the time through pfl and wnz when its flag is set. Otherwise it returns an empty
    /// string.
    /// </summary>
    internal static unsafe string FormatTimestamp(App.Core.FlaggedBlock* aTime)
    {
        if (aTime->mbIsSet != 0)
        {
            return wnz(pfl((App.Core.lz*)aTime));
        }
        return string.Empty;
    }

    /// <summary>
    /// Drops leading newlines, then cuts at the next newline and appends "...". For example,
    /// "\n\nab\ncd" gives "ab...". Text made only of newlines gives "", and text with no newline
    /// comes back unchanged.
    /// </summary>
    internal static string TruncateAtNewline(string aTextIn)
    {
        while (aTextIn.Length != 0)
        {
            int index = aTextIn.IndexOf("\n", StringComparison.CurrentCulture);
            if (index == -1)
            {
                return aTextIn;
            }
            if (index == 0)
            {
                aTextIn = aTextIn.Substring(1);
            }
            else
            {
                return string.Concat(new string[]{
                    aTextIn.Substring(0, index),
                    "..."
                });
            }
        }
        return aTextIn;
    }

    /// <summary>
    /// Drops leading CRLF pairs and cuts at the next CRLF, appending "...". If no CRLF remains, it
    /// falls back to TruncateAtNewline. For example, "\r\nTitle\r\nBody" gives "Title...", and
    /// "a\nb" gives "a...".
    /// </summary>
    internal static string TruncateAtCrLf(string aTextIn)
    {
        while (aTextIn.Length != 0)
        {
            int index = aTextIn.IndexOf("\r\n", StringComparison.CurrentCulture);
            if (index == -1)
            {
                return TruncateAtNewline(aTextIn);
            }
            if (index == 0)
            {
                aTextIn = aTextIn.Substring(2);
            }
            else
            {
                return string.Concat(new string[]{
                    aTextIn.Substring(0, index),
                    "..."
                });
            }
        }
        return aTextIn;
    }

    /// <summary>
    /// When both values are set, compares them as doubles. Otherwise an unset value orders before a
    /// set one, so the result is true only when self is unset and aRhs is set; two unset values
    /// compare as not less.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEarlierTime(App.Core.yy* self, App.Core.yy* aRhs)
    {
        if (HasOptionalDoubleValue((App.Core.yx*)self) && HasOptionalDoubleValue((App.Core.yx*)aRhs))
        {
            double* lhsValue = GetOptionalDoubleValue((App.Core.yx*)self);
            double* rhsValue = GetOptionalDoubleValue((App.Core.yx*)aRhs);
            return *lhsValue < *rhsValue;
        }
        int lhsSet = HasOptionalDoubleValue((App.Core.yx*)self) ? 1 : 0;
        return lhsSet < (HasOptionalDoubleValue((App.Core.yx*)aRhs) ? 1 : 0);
    }

    /// <summary>
    /// Same ordering as IsEarlierTime, using the mbIsSet bytes and the double read from each time
    /// span.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEarlierTimeSpan(App.Core.aai* self, App.Core.aai* aRhs)
    {
        byte mbIsSet = self->mbIsSet;
        if (mbIsSet != 0 && aRhs->mbIsSet != 0)
        {
            App.Core.TimeSpan_t* rhsSpan = tig((App.Core.aaj*)aRhs);
            return *(double*)tig((App.Core.aaj*)self) < *(double*)rhsSpan;
        }
        return mbIsSet < aRhs->mbIsSet;
    }

    /// <summary>
    /// Orders positions by the first int, then by the second. For example, (5,1) vs (5,3) gives
    /// true, and (6,0) vs (5,9) gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPositionLess(geo.Position_t* self, geo.Position_t* rhs)
    {
        int lhsFirst = *(int*)self;
        int rhsFirst = *(int*)rhs;
        if (lhsFirst < rhsFirst || rhsFirst < lhsFirst)
        {
            return lhsFirst < rhsFirst;
        }
        return ((int*)self)[1] < ((int*)rhs)[1];
    }

    /// <summary>
    /// Forwards a product change to the mini-map reached through the parent handle. The other two
    /// notifications on this observer use the owner handle.
    /// </summary>
    internal static unsafe void NotifyProductChanged(bc.MiniMapObserver_t* self)
    {
        bc.MiniMap_t miniMap = GetMiniMap(&self->parent);
        miniMap.ProductChanged();
    }

    internal static unsafe void NotifyScreenSizeChanged(bc.MiniMapObserver_t* self)
    {
        bc.MiniMap_t miniMap = GetMiniMap(&self->owner);
        miniMap.ScreenSizeChanged();
    }

    internal static unsafe void NotifyScaleUpdated(bc.MiniMapObserver_t* self)
    {
        bc.MiniMap_t miniMap = GetMiniMap(&self->owner);
        miniMap.ScaleUpdated();
    }

    /// <summary>
    /// Frees the mini-map GCHandle stored in the slot's first 32 bits and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMiniMapHandle(cvl* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Resolves the slot's GCHandle to the mini-map object.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe bc.MiniMap_t GetMiniMap(cvl* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.MiniMap_t)handle.Target;
    }

    internal static unsafe void HandleOnscreenControlEmpty(bc.OnscreenControlObserver_t* self)
    {
    }

    /// <summary>
    /// Forwards an aspect change to the onscreen control reached through the parent handle.
    /// NotifyUnitsUpdated uses owner instead.
    /// </summary>
    internal static unsafe void NotifyAspectChanged(bc.OnscreenControlObserver_t* self)
    {
        bc.OnscreenControl_t control = GetOnscreenControl(&self->parent);
        control.AspectChanged();
    }

    internal static unsafe void NotifyUnitsUpdated(bc.OnscreenControlObserver_t* self)
    {
        bc.OnscreenControl_t control = GetOnscreenControl(&self->owner);
        control.UnitsUpdated();
    }

    /// <summary>
    /// Frees the onscreen-control GCHandle stored in the slot's first 32 bits and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeOnscreenControlHandle(cvm* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.OnscreenControl_t GetOnscreenControl(cvm* self)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (bc.OnscreenControl_t)handle.Target;
    }

    /// <summary>
    /// Ignores the observer and notifies the shared profile controller directly.
    /// </summary>
    internal static unsafe void NotifyProfileProductUpdate(bc.ProfileObserver_t* self)
    {
        GetProfileController().ProductUpdate();
    }

    /// <summary>
    /// Route callbacks below each forward their arguments unchanged to the selection object held in
    /// the observer's parent field.
    /// </summary>
    internal static unsafe void NotifyRouteKeyChanged(bc.SelectionAdvObserver_t* self, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey)
    {
        NotifySelectionRouteKeyChanged(self->parent, aOldKey, aNewKey);
    }

    internal static unsafe void NotifyRouteListCleared(bc.SelectionAdvObserver_t* self)
    {
        NotifySelectionRoutesCleared(self->parent);
    }

    internal static unsafe void NotifyRouteRemoved(bc.SelectionAdvObserver_t* self, gdb.RouteId_t* key)
    {
        NotifySelectionRouteRemoved(self->parent, key);
    }

    internal static unsafe void NotifyRouteAdded(bc.SelectionAdvObserver_t* self, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        NotifyRouteInsert(self->parent, aKey, aValue);
    }

    internal static unsafe void NotifyRouteUpdated(bc.SelectionAdvObserver_t* self, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        NotifyRouteUpdate(self->parent, aKey, aValue);
    }

    /// <summary>
    /// A refresh of the route list is reported to the parent as the start of a transaction.
    /// </summary>
    internal static unsafe void NotifyRouteListRefreshed(bc.SelectionAdvObserver_t* self)
    {
        NotifyStartTransaction(self->parent);
    }

    /// <summary>
    /// Track callbacks forward to the parent in the same way as the route callbacks.
    /// </summary>
    internal static unsafe void NotifyTrackKeyChanged(bc.SelectionAdvObserver_t* self, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey)
    {
        NotifySelectionTrackKeyChanged(self->parent, aOldKey, aNewKey);
    }

    internal static unsafe void NotifyTracksCleared(bc.SelectionAdvObserver_t* self)
    {
        NotifySelectionTracksCleared(self->parent);
    }

    internal static unsafe void NotifyTrackRemoved(bc.SelectionAdvObserver_t* self, gdb.TrackId_t* key)
    {
        NotifySelectionTrackRemoved(self->parent, key);
    }

    internal static unsafe void NotifyTrackAdded(bc.SelectionAdvObserver_t* self, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
    {
        NotifyTrackInsert(self->parent, aKey, aValue);
    }

    internal static unsafe void NotifyTrackUpdated(bc.SelectionAdvObserver_t* self, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
    {
        NotifyTrackUpdate(self->parent, aKey, aValue);
    }

    /// <summary>
    /// Waypoint callbacks forward to the parent in the same way as the route callbacks.
    /// </summary>
    internal static unsafe void NotifyWaypointKeyChanged(bc.SelectionAdvObserver_t* self, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
    {
        NotifySelectionWaypointKeyChanged(self->parent, aOldKey, aNewKey);
    }

    internal static unsafe void NotifyWaypointsCleared(bc.SelectionAdvObserver_t* self)
    {
        NotifySelectionWaypointsCleared(self->parent);
    }

    internal static unsafe void NotifyWaypointRemoved(bc.SelectionAdvObserver_t* self, gdb.WaypointId_t* key)
    {
        NotifySelectionWaypointRemoved(self->parent, key);
    }

    internal static unsafe void NotifyWaypointAdded(bc.SelectionAdvObserver_t* self, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
    {
        NotifyWaypointInsert(self->parent, aKey, aValue);
    }

    internal static unsafe void NotifyWaypointUpdated(bc.SelectionAdvObserver_t* self, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
    {
        NotifyWaypointUpdate(self->parent, aKey, aValue);
    }

    /// <summary>
    /// KML overlay-data callbacks forward to the parent. The insert callback also passes along the
    /// list of ground overlays.
    /// </summary>
    internal static unsafe void NotifyOverlayDataKeyChanged(bc.SelectionAdvObserver_t* self, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
    {
        NotifySelectionOverlayDataKeyChanged(self->parent, aOldKey, aNewKey);
    }

    internal static unsafe void NotifyOverlayDataCleared(bc.SelectionAdvObserver_t* self)
    {
        NotifySelectionOverlayDataCleared(self->parent);
    }

    internal static unsafe void NotifyOverlayDataRemoved(bc.SelectionAdvObserver_t* self, gdb.KmlOverlayDataId_t* aKey)
    {
        NotifySelectionOverlayDataRemoved(self->parent, aKey);
    }

    internal static unsafe void NotifyOverlayDataAdded(bc.SelectionAdvObserver_t* self, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue, Standard.KmlOverlayDataList* aGovls)
    {
        NotifyKmlOverlayDataInsert(self->parent, aKey, aValue, aGovls);
    }

    internal static unsafe void NotifyOverlayDataUpdated(bc.SelectionAdvObserver_t* self, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue)
    {
        NotifyKmlOverlayDataUpdate(self->parent, aKey, aValue);
    }

    /// <summary>
    /// JNX overlay callbacks forward to the parent in the same way.
    /// </summary>
    internal static unsafe void NotifyJnxOverlayKeyChanged(bc.SelectionAdvObserver_t* self, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
    {
        NotifySelectionJnxOverlayKeyChanged(self->parent, aOldKey, aNewKey);
    }

    internal static unsafe void NotifyJnxOverlaysCleared(bc.SelectionAdvObserver_t* self)
    {
        NotifySelectionJnxOverlaysCleared(self->parent);
    }

    internal static unsafe void NotifyJnxOverlayRemoved(bc.SelectionAdvObserver_t* self, gdb.JnxOverlayDataId_t* aKey)
    {
        NotifySelectionJnxOverlayRemoved(self->parent, aKey);
    }

    internal static unsafe void NotifyJnxOverlayAdded(bc.SelectionAdvObserver_t* self, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
    {
        NotifyJnxOverlayDataInsert(self->parent, aKey, aValue);
    }

    internal static unsafe void NotifyJnxOverlayUpdated(bc.SelectionAdvObserver_t* self, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
    {
        NotifyJnxOverlayDataUpdate(self->parent, aKey, aValue);
    }

    /// <summary>
    /// This reset is forwarded as a clear of the KML ground overlays, not of the JNX overlays.
    /// </summary>
    internal static unsafe void NotifyJnxOverlaysReset(bc.SelectionAdvObserver_t* self)
    {
        NotifyKmlGroundOverlaysCleared(self->parent);
    }

    internal static unsafe void NotifyGroundOverlayRemoved(bc.SelectionAdvObserver_t* self, gdb.KmlGroundOverlayId_t* key)
    {
        NotifyKmlGroundOverlayErase(self->parent, key);
    }

    internal static unsafe void NotifyGroundOverlayUpdated(bc.SelectionAdvObserver_t* self, gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue)
    {
        NotifyKmlGroundOverlayUpdate(self->parent, aKey, aValue);
    }
}
