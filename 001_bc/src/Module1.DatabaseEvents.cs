/*
 * Ties a managed WinForms front end to native database and device code through raw 32-bit words at
 * fixed byte offsets. Native database observers call the Forward methods, which read a GCHandle
 * word at offset 4 and pass each event unchanged to a managed DatabaseEventsImpl_t. GCHandle words
 * are also shared with data devices: a handle must hold a live handle before any Get or Set call,
 * and the Free methods zero it after release. The remaining helpers build and tear down native
 * strings, vectors and tree nodes, start device transfers, link docked control lists into a parent
 * and child tree, and search display group hierarchies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

using App.Core;
using bc;
using boost.multi_index.detail;
using gdb;
using geo;
using NativeInterop;
using Standard;

internal unsafe partial class Module1
{
    #region Imports

    /// <summary>
    /// Throws instead of returning, so allocation helpers that call it never reach their following
    /// return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static void RaiseOutOfMemory() => throw new OutOfMemoryException();

    /// <summary>
    /// Every native block in this file is released through this single call into NativeHeap_t.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static void delete(void* aPointer) => NativeHeap_t.Free(aPointer);

    [SuppressUnmanagedCodeSecurity]
    internal static void ReleaseContainerBase(_Container_base0* aContainer) { } // _Container_base0 keeps no iterators to orphan

    /// <summary>
    /// Passes the call's name, the transfer address and the remaining arguments to
    /// EngineStandIn_t.Keep, with the direction as a boxed enum.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static void ConstructGpsDataTransfer(gdx.GpsDataTransfer_t* aTransfer, gdx.Device_t* aDevice, Database_t* aDatabase, gdx.XferDirection_t aDirection) => EngineStandIn_t.Keep("ConstructGpsDataTransfer", (IntPtr)aTransfer, new object[] { (IntPtr)aDevice, (IntPtr)aDatabase, aDirection });

    #endregion

    /// <summary>
    /// Runs the value's destructor, then frees its memory only when bit 0 of aFlags is set. For
    /// example, flags 1 destroys and frees, while flags 0 destroys and leaves the storage to its
    /// owner. The incoming address is returned either way.
    /// </summary>
    internal static void* DestroyObject(Standard.NativeValue* a, uint aFlags)
    {
        DestroyNativeValue(a);

        if (((aFlags & 1U) != 0U))
        {
            delete(a);
        }

        return a;
    }

    /// <summary>
    /// Adds the child's control to the parent's Controls before setting Dock, so it stacks with any
    /// earlier top-docked siblings. The links are then recorded in both directions so later
    /// broadcasts and notifications can travel either way.
    /// </summary>
    internal static void DockChildList(ControlListIntf aParentList, Control aParentControl, ControlListIntf aChildList)
    {
        Control listControl = (Control)aChildList;

        aParentControl.Controls.Add(listControl);
        listControl.Dock = DockStyle.Top;
        aChildList.IsTopLevel = false;

        aParentList.AddChild(aChildList);
        aChildList.AddParent(aParentList);
    }

    internal static void InsertChildListAt(ControlListIntf aParentList, Control aParentControl, ControlListIntf aChildList, int aRowNumber)
    {
        // Accepts rows from 0 to Controls.Count inclusive and ignores any other value without
        // error. With 3 controls, row 3 appends the child and row 4 does nothing.
        if ((((-1) < aRowNumber) && (aParentControl.Controls.Count >= aRowNumber)))
        {
            aChildList.IsTopLevel = false;
            Control listControl = (Control)aChildList;
            // Layout is suspended on both controls so the add, the reorder and the docking are
            // laid out once, when ResumeLayout runs.
            listControl.SuspendLayout();
            aParentControl.SuspendLayout();

            aParentControl.Controls.Add(listControl);
            aParentControl.Controls.SetChildIndex(listControl, aRowNumber);
            listControl.Dock = DockStyle.Top;
            listControl.ResumeLayout();
            aParentControl.ResumeLayout();

            aParentList.AddChild(aChildList);
            aChildList.AddParent(aParentList);
        }
    }

    /// <summary>
    /// Acts only when the child control is really in the parent. In that case it unlinks both
    /// directions, notifies the child with a null sender, removes the control, disposes it when it
    /// is IDisposable, and clears the caller's reference through ref. Otherwise the caller's
    /// reference is left as it was.
    /// </summary>
    internal static void RemoveChildList(ControlListIntf aParentList, Control aParentControl, ref ControlListIntf aChildList)
    {
        Control listControl = (Control)aChildList;

        if (aParentControl.Controls.Contains(listControl))
        {
            aParentList.RemoveChild(aChildList);
            aChildList.RemoveParent(aParentList);
            // The child still gets a notification with a null sender and fresh arguments after it
            // has been unlinked from its parent.
            aChildList.OnNotify(null, new ControlListEventArgs());
            aParentControl.Controls.Remove(listControl);

            IDisposable asDisposable = aChildList as IDisposable;
            if (null != asDisposable)
            {
                asDisposable.Dispose();
            }

            aChildList = null;
        }
    }

    /// <summary>
    /// Clears selection state on the parent unless the parent itself is the sender. The parent then
    /// forwards a new event to its own listeners. Because IsSelected may be cleared first,
    /// e2.ParentSelected reflects state after clearing: if a child sends the event while the parent
    /// is selected, the parent is deselected and e2.ParentSelected equals e.ParentSelected.
    /// </summary>
    internal static void BroadcastSelection(ControlListIntf aParentList, object sender, ControlListEventArgs e)
    {
        // The parent stays selected only when it is the sender and is selectable. A null sender
        // always deselects it.
        if ((((null == sender)
                    || (aParentList.IsSelectable == false))
                    || ((object)aParentList != sender)))
        {
            aParentList.IsSelected = false;
        }

        // The cut mark is cleared only for Cut actions that come from another sender, so a Copy
        // action leaves IsCut unchanged.
        if (e.Action == ControlListEventArgs.action.Cut)
        {
            if ((((null == sender) || ((object)aParentList != sender))))
            {
                aParentList.IsCut = false;
            }
        }

        // SelectedItem survives only when the sender is that same item.
        if (sender != (object)aParentList.SelectedItem)
        {
            aParentList.SelectedItem = null;
        }

        // A fresh args object is built so the caller's e is not changed by the broadcast.
        ControlListEventArgs e2 = new ControlListEventArgs();

        e2.ParentSelected = ((e.ParentSelected
                    || aParentList.IsSelected) != false);

        e2.Action = e.Action;

        aParentList.OnBroadcast(sender, e2);
    }

    /// <summary>
    /// Records the sender as the selected child, or null when the sender is not a ControlListIntf.
    /// </summary>
    internal static void SelectAndNotify(ControlListIntf aParentList, object sender, ControlListEventArgs e)
    {
        aParentList.SelectedItem = sender as ControlListIntf;

        // Only a top-level list starts the broadcast. It sets ParentSelected to false on the
        // caller's e, so the OnNotify call below also sees false.
        if (aParentList.IsTopLevel)
        {
            e.ParentSelected = false;
            aParentList.OnBroadcast(sender, e);
        }

        aParentList.OnNotify(sender, e);
    }

    /// <summary>
    /// Collects every selectable item, then selects the first whose Control.Tag is the same object
    /// as aTag, using reference identity rather than Equals. Items that are not Controls are
    /// skipped. Other items are not deselected here, and nothing happens when no item matches.
    /// </summary>
    internal static void SelectFirstMatchingTag(ControlListIntf aParentList, object aTag)
    {
        List<ControlListIntf> list = new List<ControlListIntf>();
        Control thisCtrl;

        aParentList.GetAllSelectable(list);
        foreach (ControlListIntf item in list)
        {
            thisCtrl = item as Control;
            if (thisCtrl != null)
            {
                if (object.ReferenceEquals(thisCtrl.Tag, aTag))
                {
                    item.IsSelected = true;
                    break;
                }
            }
        }
    }

    internal static CursorFactory_t GetCursorFactory()
    {
        return Singleton_t<CursorFactory_t>.Instance;
    }

    /// <summary>
    /// Each Forward method below follows the same pattern. It reads the handle word at byte offset
    /// 4 of the native observer, resolves it to the managed implementation, and passes the native
    /// pointers on unchanged. A freed or zeroed handle makes the resolve step throw.
    /// </summary>
    internal static void ForwardWaypointChangeKey(DatabaseEventsObserver_t* a, WaypointId_t* aOldKey, WaypointId_t* aNewKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnWaypointChangeKey(aOldKey, aNewKey);
    }

    internal static void ForwardWaypointsCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnWaypointsCleared();
    }

    internal static void ForwardWaypointErase(DatabaseEventsObserver_t* a, WaypointId_t* aKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnWaypointErase(aKey);
    }

    internal static void ForwardWaypointInsert(DatabaseEventsObserver_t* a, WaypointId_t* aKey, Waypoint_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnWaypointInsert(aKey, aValue);
    }

    internal static void ForwardWaypointUpdate(DatabaseEventsObserver_t* a, WaypointId_t* aKey, Waypoint_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnWaypointUpdate(aKey, aValue);
    }

    internal static void ForwardTrackChangeKey(DatabaseEventsObserver_t* a, TrackId_t* aOldKey, TrackId_t* aNewKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTrackChangeKey(aOldKey, aNewKey);
    }

    internal static void ForwardTracksCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTracksCleared();
    }

    internal static void ForwardTrackErase(DatabaseEventsObserver_t* a, TrackId_t* aKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTrackErase(aKey);
    }

    internal static void ForwardTrackInsert(DatabaseEventsObserver_t* a, TrackId_t* aKey, Track_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTrackInsert(aKey, aValue);
    }

    internal static void ForwardTrackUpdate(DatabaseEventsObserver_t* a, TrackId_t* aKey, Track_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTrackUpdate(aKey, aValue);
    }

    internal static void ForwardRouteChangeKey(DatabaseEventsObserver_t* a, RouteId_t* aOldKey, RouteId_t* aNewKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnRouteChangeKey(aOldKey, aNewKey);
    }

    internal static void ForwardRoutesCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnRoutesCleared();
    }

    internal static void ForwardRouteErase(DatabaseEventsObserver_t* a, RouteId_t* aKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnRouteErase(aKey);
    }

    internal static void ForwardRouteInsert(DatabaseEventsObserver_t* a, RouteId_t* aKey, Route_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnRouteInsert(aKey, aValue);
    }

    internal static void ForwardRouteUpdate(DatabaseEventsObserver_t* a, RouteId_t* aKey, Route_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnRouteUpdate(aKey, aValue);
    }

    internal static void ForwardStartTransaction(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnStartTransaction();
    }

    internal static void ForwardTransactionComplete(DatabaseEventsObserver_t* a, TableChanges* aTableChanges)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnTransactionComplete(aTableChanges);
    }

    internal static void ForwardKmlOverlayDataChangeKey(DatabaseEventsObserver_t* a, KmlOverlayDataId_t* aKey, KmlOverlayDataId_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlOverlayDataChangeKey(aKey, aValue);
    }

    internal static void ForwardKmlOverlayDatasCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlOverlayDatasCleared();
    }

    internal static void ForwardKmlOverlayDataErase(DatabaseEventsObserver_t* a, KmlOverlayDataId_t* aKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlOverlayDataErase(aKey);
    }

    internal static void ForwardKmlOverlayDataInsert(DatabaseEventsObserver_t* a, KmlOverlayDataId_t* aKey, KmlOverlayData_t* aValue, KmlOverlayDataList* aGovls)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlOverlayDataInsert(aKey, aValue, aGovls);
    }

    internal static void ForwardKmlOverlayDataUpdate(DatabaseEventsObserver_t* a, KmlOverlayDataId_t* aKey, KmlOverlayData_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlOverlayDataUpdate(aKey, aValue);
    }

    internal static void ForwardJnxOverlayDataChangeKey(DatabaseEventsObserver_t* a, JnxOverlayDataId_t* aKey, JnxOverlayDataId_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnJnxOverlayDataChangeKey(aKey, aValue);
    }

    internal static void ForwardJnxOverlayDatasCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnJnxOverlayDatasCleared();
    }

    internal static void ForwardJnxOverlayDataErase(DatabaseEventsObserver_t* a, JnxOverlayDataId_t* aKey)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnJnxOverlayDataErase(aKey);
    }

    internal static void ForwardJnxOverlayDataInsert(DatabaseEventsObserver_t* a, JnxOverlayDataId_t* aKey, JnxOverlayData_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnJnxOverlayDataInsert(aKey, aValue);
    }

    internal static void ForwardJnxOverlayDataUpdate(DatabaseEventsObserver_t* a, JnxOverlayDataId_t* aKey, JnxOverlayData_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnJnxOverlayDataUpdate(aKey, aValue);
    }

    internal static void ForwardKmlGroundOverlaysCleared(DatabaseEventsObserver_t* a)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlGroundOverlaysCleared();
    }

    internal static void ForwardKmlGroundOverlayErase(DatabaseEventsObserver_t* a, KmlGroundOverlayId_t* key)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlGroundOverlayErase(key);
    }

    internal static void ForwardKmlGroundOverlayUpdate(DatabaseEventsObserver_t* a, KmlGroundOverlayId_t* aKey, KmlGroundOverlay_t* aValue)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnKmlGroundOverlayUpdate(aKey, aValue);
    }

    /// <summary>
    /// Carries all six erased collections in one call, so the managed side sees the whole bulk
    /// erase at once.
    /// </summary>
    internal static void ForwardBulkErase(DatabaseEventsObserver_t* a, WaypointList2* aWpts, RouteList* aRtes, TrackList* aTrks, CustomOverlayList* aKovls, JnxOverlaysSet* aJovls, GroundOverlayList* aGovlList)
    {
        GetDatabaseEventsImpl((DatabaseEventsHandle*)((byte*)a + 4)).OnBulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovlList);
    }

    /// <summary>
    /// Frees the GCHandle whose value is stored as an int in the first word, then zeroes that word.
    /// Once freed, GetDatabaseEventsImpl on the same word throws, because converting IntPtr.Zero to
    /// a GCHandle raises InvalidOperationException.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeGcHandle(DatabaseEventsHandle* a)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        hnd.Free();
        *((int*)a) = (int)IntPtr.Zero;
    }

    [SecuritySafeCritical]
    internal static DatabaseEventsImpl_t GetDatabaseEventsImpl(DatabaseEventsHandle* a)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        // The cast throws InvalidCastException if the handle targets some other type.
        return (DatabaseEventsImpl_t)hnd.Target;
    }

    /// <summary>
    /// Frees the block addressed by the first word and leaves that word unchanged.
    /// </summary>
    internal static void ReleaseBuffer(bdr* a)
    {
        delete((void*)(*((int*)a)));
    }

    /// <summary>
    /// Zeroes both words first so the object starts empty, then stores in its first word the result
    /// of pys called on its own address. The _Parg and _Al arguments are not read.
    /// </summary>
    internal static bdo* ConstructAllocator(bdo* a, aqb* _Parg, bdt* _Al)
    {
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)a) = (int)pys((bdv*)a);
        return a;
    }

    internal static void DeallocateNode(bdv* a, bdu* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Stores the node address as the holder's only word and returns the holder.
    /// </summary>
    internal static bdw* ConstructNodeHolder(bdw* a, bdu* _Pnode, bdx* _Plist)
    {
        *((uint*)a) = (uint)_Pnode;
        return a;
    }

    /// <summary>
    /// A nonzero byte at offset 13 marks a node that ends the walk and is never freed here. If the
    /// root itself is marked, nothing is freed. The subtree linked at offset 8 is destroyed
    /// recursively, while the chain through offset 0 is walked in a loop, so recursion depth
    /// follows only one link direction.
    /// </summary>
    internal static void DestroyTree(bdo* a, bdu* _Rootnode)
    {
        bdu* node = _Rootnode;

        if (*((sbyte*)((byte*)_Rootnode + 13)) == 0)
        {
            do
            {
                DestroyTree(a, (bdu*)(*((int*)((byte*)node + 8))));
                node = (bdu*)(*((int*)node));
                // Frees the node being left behind, after both of its links have already been
                // read.
                delete(_Rootnode);
                _Rootnode = node;
            } while (*((sbyte*)((byte*)node + 13)) == 0);
        }
    }

    /// <summary>
    /// A count of 0 returns null without allocating.
    /// </summary>
    internal static bdu* AllocateNodes(uint _Count, bdu* aHint)
    {
        void* pNewMem = null;

        if (_Count != 0)
        {
            // The cap keeps _Count * 24 within a uint: 178956970 * 24 = 4294967280 fits, while one
            // more would wrap around. A count above the cap, or a failed allocation, throws
            // OutOfMemoryException.
            if ((178956970U < _Count) || ((pNewMem = @new(_Count * 24U)) == null))
            {
                RaiseOutOfMemory();
                return null;
            }
        }

        return (bdu*)(pNewMem);
    }

    /// <summary>
    /// Copies the two ints pointed to into the pair's first and second words.
    /// </summary>
    internal static bdy* InitPair(bdy* a, int* _Val1, int* _Val2)
    {
        *((int*)a) = *(_Val1);
        *((int*)((byte*)a + 4)) = *(_Val2);

        return a;
    }

    /// <summary>
    /// Copies one int from a into b and returns b.
    /// </summary>
    internal static eh* CopyInt(uf* a, eh* b)
    {
        *((int*)b) = *((int*)a);
        return b;
    }

    internal static void ReleaseBlock(xe* a)
    {
        delete((void*)(*((int*)a)));
    }

    /// <summary>
    /// Uses the same empty-then-initialise sequence as ConstructAllocator, but through pzu.
    /// </summary>
    internal static xc* ConstructBuffer(xc* a, xd* _Parg, bec* _Al)
    {
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)a) = (int)pzu((bed*)a);

        return a;
    }

    /// <summary>
    /// Identical to ConstructBuffer. aValue is not copied into the new object.
    /// </summary>
    internal static xe* ConstructBufferCopy(xe* a, xd* aValue, bec* _Al)
    {
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)a) = (int)pzu((bed*)a);

        return a;
    }

    internal static void DeallocateBlock(bed* a, vc* _Pnode)
    {
        delete(_Pnode);
    }

    /// <summary>
    /// Compares the left id with the right id and returns true only when CompareNarrowSubstring
    /// returns 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareEqualStrings(NativeOverlayId* _Left, NativeOverlayId* _Right)
    {
        sbyte* p;
        // The right side's length is read from offset 16 before its character pointer is chosen.
        uint rightSize = *((uint*)((byte*)_Right + 16));

        // When the word at offset 20 is 16 or more, the characters are reached through the pointer
        // in the first word. Otherwise they are stored in the object's own first bytes. For
        // example, a value of 15 reads inline characters, while 31 follows the pointer.
        if (16U <= *((uint*)((byte*)_Right + 20)))
        {
            p = (sbyte*)(*((int*)_Right));
        }
        else
        {
            p = (sbyte*)(_Right);
        }

        // The left side is compared from index 0 over its full length, read from its offset 16.
        return CompareNarrowSubstring(_Left, 0U, *((uint*)((byte*)_Left + 16)), p, rightSize) == 0;
    }

    /// <summary>
    /// Same contract as AllocateNodes for 352-byte elements. The cap gives 12201611 * 352 =
    /// 4294967072, which still fits in a uint.
    /// </summary>
    internal static vc* AllocateVectorNodes(uint _Count, vc* aHint)
    {
        void* pNewMem = null;

        if (_Count != 0)
        {
            if ((12201611U < _Count) || ((pNewMem = @new(_Count * 352U)) == null))
            {
                RaiseOutOfMemory();
                return null;
            }
        }

        return (vc*)(pNewMem);
    }

    /// <summary>
    /// Converts each range end into a local of the type qab takes, then lets qab write its result
    /// into a, which is returned.
    /// </summary>
    internal static bea* MergeRanges(bea* a, eh _First1, eh _Last1, eh _First2, eh _Last2, bea _Dest, SamplePredicate _Pred)
    {
        wv last2 = _Last2;
        wv first2 = _First2;
        wv last1 = _Last1;
        wv first1 = _First1;

        qab(a, first1, last1, first2, last2, _Dest, _Pred);

        return a;
    }

    /// <summary>
    /// The buffer variant of MergeRanges, converting to ww locals and calling qac.
    /// </summary>
    internal static beb* MergeRangesIntoBuffer(beb* a, eg _First1, eg _Last1, eg _First2, eg _Last2, beb _Dest, SamplePredicate _Pred)
    {
        ww last2 = _Last2;
        ww first2 = _First2;
        ww last1 = _Last1;
        ww first1 = _First1;

        qac(a, first1, last1, first2, last2, _Dest, _Pred);

        return a;
    }

    /// <summary>
    /// Destroys and frees the owned LookAt object when there is one, and always zeroes the owning
    /// word. A second call therefore finds zero and frees nothing.
    /// </summary>
    internal static void ReleaseLookAtData(LookAtPtr* a)
    {
        KmlGroundOverlay_t.LookAtType_t* pLookAtType = (KmlGroundOverlay_t.LookAtType_t*)(*((int*)a));

        if (pLookAtType != null)
        {
            DestroyLookAtType(pLookAtType);
            delete(pLookAtType);
        }

        *((int*)a) = 0;
    }

    /// <summary>
    /// Reinterprets the holder as a LookAtPtr. It relies on the owning pointer being the first word
    /// of both layouts.
    /// </summary>
    internal static void ReleaseLookAtDataWrapper(bel* a)
    {
        ReleaseLookAtData((LookAtPtr*)(a));
    }

    /// <summary>
    /// Frees the block in the first word and zeroes the word, so a repeated call passes zero to
    /// delete.
    /// </summary>
    internal static void ReleaseRawBlock(ben* a)
    {
        delete((void*)(*((int*)(a))));
        *((int*)(a)) = 0;
    }

    /// <summary>
    /// Same own, destroy, free and zero pattern as ReleaseLookAtData, applied to the icon object.
    /// </summary>
    internal static void ReleaseIconData(IconPtr* a)
    {
        KmlGroundOverlay_t.Icon_t* pIcon = (KmlGroundOverlay_t.Icon_t*)(*((int*)a));

        if (pIcon != null)
        {
            DestroyKmlIcon(pIcon);
            delete(pIcon);
        }

        *((int*)a) = 0;
    }

    internal static void ReleaseIconDataWrapper(beq* a)
    {
        ReleaseIconData((IconPtr*)(a));
    }

    internal static void ReleaseIconBlock(bet* a)
    {
        delete((void*)(*((int*)(a))));
        *((int*)(a)) = 0;
    }

    /// <summary>
    /// Same pattern for the degrees box: it is destroyed and freed only when present, and the word
    /// is zeroed either way.
    /// </summary>
    internal static void ReleaseDegreesBox(DegreesBoxHolder* a)
    {
        KmlGroundOverlay_t.DegreesBox_t* pDegreesBox = (KmlGroundOverlay_t.DegreesBox_t*)(*((int*)a));

        if (pDegreesBox != null)
        {
            DestroyDegreesBox(pDegreesBox);
            delete(pDegreesBox);
        }

        *((int*)a) = 0;
    }

    internal static void ReleaseDegreesBoxWrapper(LookAtHolder* a)
    {
        ReleaseDegreesBox((DegreesBoxHolder*)(a));
    }

    /// <summary>
    /// The progress control and abort object are attached before the transfer is constructed. The
    /// device pointer passed to the constructor is read from offset 0x088.
    /// </summary>
    internal static void StartDataTransfer(DataTransfer_t* a, Database_t* aDatabase, gdx.XferDirection_t aXferDirection)
    {
        PrepareProgressControl(a);

        ConstructGpsDataTransfer((gdx.GpsDataTransfer_t*)a, (gdx.Device_t*)(*((int*)((byte*)a + 0x088))), aDatabase, aXferDirection);
    }

    /// <summary>
    /// Reads the device through the handle at offset 124. A progress control that has already
    /// started is reset, so each transfer begins from a fresh state.
    /// </summary>
    internal static void PrepareProgressControl(DataTransfer_t* a)
    {
        SyncTransferBase* deviceHandle = (SyncTransferBase*)((byte*)(a) + 124);

        if (GetDataDeviceSafe(deviceHandle).ProgressControl.Started)
        {
            GetDataDeviceSafe(deviceHandle).ProgressControl.Reset();
        }

        // The handle at offset 0x040 is pointed at the device's progress control, which is then
        // enabled through that same handle.
        ProgressHolder* progressHolder = (ProgressHolder*)((byte*)a + 0x040);

        SetGcHandleTarget(progressHolder, GetDataDeviceSafe(deviceHandle).ProgressControl);
        GetGcHandleTarget(progressHolder).Enabled = true;

        byte* abortObject;

        // The abort object passed to the device is the part of the transfer that starts at offset
        // 60, or null when the transfer pointer is null.
        if ((DataTransfer_t*)(null) != a)
        {
            abortObject = ((byte*)a + 60);
        }
        else
        {
            abortObject = (byte*)(null);
        }

        GetDataDeviceSafe(deviceHandle).SetAbortObject((AbortIntf_t*)abortObject);
    }

    /// <summary>
    /// Releases the device GCHandle stored in the first word and zeroes it, so GetDataDevice on
    /// this word throws afterwards.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeDataDeviceHandle(SyncTransferBase* a)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        hnd.Free();
        *((int*)a) = (int)IntPtr.Zero;
    }

    /// <summary>
    /// Replaces the target of a handle that must already be allocated; a zero word throws. Returns
    /// a so calls can be chained.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static SyncTransferBase* SetDataDeviceTarget(SyncTransferBase* a, DataDevice_t t)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        hnd.Target = t;
        return a;
    }

    [SecuritySafeCritical]
    internal static DataDevice_t GetDataDevice(SyncTransferBase* a)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        return (DataDevice_t)hnd.Target;
    }

    /// <summary>
    /// Has the same body as GetDataDevice: both resolve the handle word and cast its target.
    /// </summary>
    [SecuritySafeCritical]
    internal static DataDevice_t GetDataDeviceSafe(SyncTransferBase* a)
    {
        GCHandle hnd = (GCHandle)((IntPtr)(*((int*)a)));
        return (DataDevice_t)hnd.Target;
    }

    internal static DefaultSymbolImageList_t GetDefaultSymbolImageList()
    {
        return Singleton_t<DefaultSymbolImageList_t>.Instance;
    }

    internal static DelayedBinding_t GetDelayedBinding()
    {
        return Singleton_t<DelayedBinding_t>.Instance;
    }

    /// <summary>
    /// The device handle sits at offset 0x00C of the store. The flag is passed through to
    /// CommitDeviceDataJournal.
    /// </summary>
    internal static void CommitJournal(JournaledDeviceDataStore_t* a, Database_t* aDatabase, [MarshalAs(UnmanagedType.U1)] bool aCompleteTransaction)
    {
        CommitDeviceDataJournal(GetDataDevice((SyncTransferBase*)((byte*)a + 0x00C)), aDatabase, aCompleteTransaction);
    }

    /// <summary>
    /// Same as CommitJournal, but also passes the reference list database to the overload that
    /// takes it.
    /// </summary>
    internal static void CommitJournalWithReference(JournaledDeviceDataStore_t* a, Database_t* aDatabase, gfi.Database_t* aReferenceListDB, [MarshalAs(UnmanagedType.U1)] bool aCompleteTransaction)
    {
        CommitDeviceDataJournal(GetDataDevice((SyncTransferBase*)((byte*)a + 0x00C)), aDatabase, aReferenceListDB, aCompleteTransaction);
    }

    internal static el* CopyIntValue(uy* a, el* b)
    {
        *((int*)(b)) = *((int*)a);
        return b;
    }

    /// <summary>
    /// Orders GUIDs by their 16 bytes in memory order, and the first differing byte decides. For
    /// example, bytes equal up to index 3, then 0x10 against 0x20, gives true. Equal GUIDs give
    /// false, so the order is strict.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareGuidsLess(_GUID* aLhs, _GUID* aRhs)
    {
        byte* lhs = (byte*)aLhs;
        byte* rhs = (byte*)aRhs;

        for (int i = 0; i < 16; i++)
        {
            if (lhs[i] != rhs[i])
            {
                return lhs[i] < rhs[i];
            }
        }

        return false;
    }

    internal static DeviceManager_t GetDeviceManager()
    {
        return Singleton_t<DeviceManager_t>.Instance;
    }

    /// <summary>
    /// Appends a copy of _Val to a vector of 24-byte strings, growing it by one slot when the end
    /// word at offset 4 equals the capacity end at offset 8.
    /// </summary>
    internal static void InsertNodeAt(ju* a, NativeString* _Val)
    {
        uint last = *((uint*)((byte*)a + 4));

        // The value may point into this same buffer, which holds 24-byte elements from offset 0 to
        // offset 4. Its index is saved before ReserveStringVector can grow the storage and move it. For example, a
        // value 48 bytes past the start gives index 2, and the source is rebuilt from the new
        // start pointer.
        if (((uint)_Val < last) && (*((uint*)a) <= (uint)_Val))
        {
            int index = ((int)_Val - *((int*)a)) / 24;
            if ((int)last == *((int*)((byte*)a + 8)))
            {
                ReserveStringVector(a, 1U);
            }

            NativeString* source = (NativeString*)(index * 24 + *((int*)a));
            NativeString* target = (NativeString*)(*((int*)((byte*)a + 4)));
            NativeString* placement = target;
            bool constructed = false;

            try
            {
                if (target != null)
                {
                    *((int*)((byte*)target + 16)) = 0;
                    *((int*)((byte*)target + 20)) = 0;
                    TidyString(target, false, 0U);
                    MoveString(target, source);
                }
                constructed = true;
            }
            finally
            {
                // If constructing the slot throws, the placement is released and the end word is
                // not advanced.
                if (!constructed)
                {
                    delete(placement, target);
                }
            }

            *((int*)((byte*)a + 4)) = *((int*)((byte*)a + 4)) + 24;
        }
        else
        {
            // A value that lies outside the storage is not moved by growth, so it is used
            // directly.
            if ((int)last == *((int*)((byte*)a + 8)))
            {
                ReserveStringVector(a, 1U);
            }

            NativeString* target = (NativeString*)(*((int*)((byte*)a + 4)));
            NativeString* placement = target;
            bool constructed = false;

            try
            {
                if (target != null)
                {
                    *((int*)((byte*)target + 16)) = 0;
                    *((int*)((byte*)target + 20)) = 0;
                    TidyString(target, false, 0U);
                    MoveString(target, _Val);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(placement, target);
                }
            }

            *((int*)((byte*)a + 4)) = *((int*)((byte*)a + 4)) + 24;
        }
    }

    internal static void ClearBuffer(bfj* a)
    {
        ResetBuffer(a);
    }

    /// <summary>
    /// Element count is the byte span divided by 24. For example, begin 1000 and end 1072 gives 3.
    /// </summary>
    internal static uint GetBufferCount(bfj* a)
    {
        return (uint)((*((int*)((byte*)a + 4)) - *((int*)a)) / 24);
    }

    internal static void ResetBuffer(bfj* a)
    {
        // An empty vector with a zero begin word is left as it is. Otherwise every element is
        // destroyed before the storage is freed, and all three words are zeroed, so the count
        // becomes 0.
        if (*((int*)a) != 0)
        {
            ReleaseContainerBase((_Container_base0*)a);
            DestroyRange(a, (NativeString*)(*((int*)a)), (NativeString*)(*((int*)((byte*)a + 4))));
            delete((void*)(*((int*)a)));
            *((int*)a) = 0;
            *((int*)((byte*)a + 4)) = 0;
            *((int*)((byte*)a + 8)) = 0;
        }
    }

    /// <summary>
    /// Tidies each 24-byte string from _First up to _Last, excluding _Last. _Last must be reachable
    /// from _First in 24-byte steps, and an empty range does nothing.
    /// </summary>
    internal static void DestroyRange(bfj* a, NativeString* _First, NativeString* _Last)
    {
        NativeString* current = _First;
        if (_First != _Last)
        {
            do
            {
                TidyString(current, true, 0U);
                current = (NativeString*)((byte*)(current) + 24);
            } while (current != _Last);
        }
    }

    /// <summary>
    /// Makes the slot an empty string, then assigns all of aSource from index 0. A count of
    /// uint.MaxValue means the copy runs to the end of aSource. A null slot is skipped.
    /// </summary>
    internal static void ConstructAtPosition(bfm* a, NativeString* _Ptr, NativeString* aSource)
    {
        NativeString* placement = _Ptr;
        bool constructed = false;

        try
        {
            if (null != _Ptr)
            {
                *((int*)((byte*)_Ptr + 16)) = 0;
                *((int*)((byte*)_Ptr + 20)) = 0;
                TidyString(_Ptr, false, 0U);
                AssignSubstring(_Ptr, aSource, 0U, uint.MaxValue);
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
    /// Checks only direct children, comparing names case-insensitively under the current culture.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ContainsGroupNamed(DisplayGroup_t aParent, string aName)
    {
        foreach (DisplayGroup_t dg in aParent.Children)
        {
            if (string.Equals(dg.Name, aName, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walks up from aDevice and returns the first group whose parent is a GroupTag_t with no
    /// Device. It returns that child, not the parent. With A above B above C, where B is such a
    /// tag, starting at C returns C. Reaching the root returns null.
    /// </summary>
    internal static DisplayGroup_t FindAncestorWithoutDevice(DisplayGroup_t aDevice)
    {
        for (DisplayGroup_t dg = aDevice; dg.Parent != null; dg = dg.Parent)
        {
            if (dg.Parent as GroupTag_t != null && ((GroupTag_t)dg.Parent).Device == null)
            {
                return dg;
            }
        }

        return null;
    }

    internal static void ReleaseRawData(bgd* a)
    {
        delete((void*)(*(int*)(a)));
    }

    /// <summary>
    /// The next-node pointer is stored at offset 4 of a link area at offset 72 inside each node,
    /// and it points at the next node's link area. Subtracting 72 recovers the node: a link at 1072
    /// gives a node at 1000. A null next pointer yields null.
    /// </summary>
    internal static void AdvanceIteratorForward(abn** x)
    {
        abn* node = (abn*)(*((int*)x));
        byte* link;

        if (node != null)
        {
            link = (byte*)node + 72;
        }
        else
        {
            link = null;
        }

        aby* next = (aby*)(*((int*)(link + 4)));
        aby* result;

        if (next != null)
        {
            result = (aby*)((byte*)next - 72);
        }
        else
        {
            result = null;
        }

        *((int*)x) = (int)result;
    }

    /// <summary>
    /// Same step as AdvanceIteratorForward, with the link area at offset 68.
    /// </summary>
    internal static void AdvanceIteratorForwardAlt(abp** x)
    {
        abp* node = (abp*)(*((int*)x));
        byte* link;

        if (node != null)
        {
            link = (byte*)node + 68;
        }
        else
        {
            link = null;
        }

        aby* next = (aby*)(*((int*)(link + 4)));
        aby* result;

        if (next != null)
        {
            result = (aby*)((byte*)next - 68);
        }
        else
        {
            result = null;
        }

        *((int*)x) = (int)result;
    }

    /// <summary>
    /// Same step as AdvanceIteratorForward, using the 72-byte link offset for abr nodes.
    /// </summary>
    internal static void AdvanceIteratorForwardB(abr** x)
    {
        abr* node = (abr*)(*((int*)x));
        byte* link;

        if (node != null)
        {
            link = (byte*)node + 72;
        }
        else
        {
            link = null;
        }

        aby* next = (aby*)(*((int*)(link + 4)));
        aby* result;

        if (next != null)
        {
            result = (aby*)((byte*)next - 72);
        }
        else
        {
            result = null;
        }

        *((int*)x) = (int)result;
    }

    /// <summary>
    /// Walks the tree the same way as DestroyTree. Before each node is freed, the string inside its
    /// value is tidied; the value starts at offset 16 and the string 4 bytes into it.
    /// </summary>
    internal static void DestroyMapTree(bfz* a, bgg* _Rootnode)
    {
        bgg* node = _Rootnode;

        if (*((sbyte*)((byte*)_Rootnode + 13)) == 0)
        {
            do
            {
                DestroyMapTree(a, (bgg*)(*((int*)((byte*)node + 8))));
                node = (bgg*)(*((int*)node));
                bgb* value = (bgb*)((byte*)_Rootnode + 16);
                TidyString((NativeString*)((byte*)value + 4), true, 0U);
                delete(_Rootnode);
                _Rootnode = node;
            } while (*((sbyte*)((byte*)node + 13)) == 0);
        }
    }

    /// <summary>
    /// Same empty-then-initialise sequence as ConstructAllocator, using qdq.
    /// </summary>
    internal static bgd* ConstructMap(bgd* a, bge* aValue, bgf* _Al)
    {
        *((int*)(a)) = 0;
        *((int*)((byte*)(a) + 4)) = 0;
        *((int*)(a)) = (int)qdq((bgh*)(a));
        return a;
    }

    /// <summary>
    /// Same contract as AllocateNodes for 44-byte nodes. The cap gives 97612893 * 44 = 4294967292,
    /// just within a uint.
    /// </summary>
    internal static bgg* AllocateMapNodes(uint _Count, bgg* aHint)
    {
        void* pNewMem = null;

        if (_Count != 0)
        {
            if ((97612893U < _Count) || ((pNewMem = @new(_Count * 44U)) == null))
            {
                RaiseOutOfMemory();
                return null;
            }
        }

        return (bgg*)(pNewMem);
    }

    internal static void ClearSmartDevices(gdx.SmartDevices_t* aDevices)
    {
    }

    /// <summary>
    /// Always returns null, so callers must handle having no device.
    /// </summary>
    internal static bc.Device_t GetDeviceForPhysical(DevicePointer aPhysicalDevice)
    {
        return null;
    }

    internal static void HandleDorlerenDeviceXml(string aDorlerenDeviceXML)
    {
    }

    /// <summary>
    /// The database is embedded in the store at offset 8. GetDatabaseFromStoreAlt returns the same
    /// address.
    /// </summary>
    internal static Database_t* GetDatabaseFromStore(NullDataStore_t* a)
    {
        return (Database_t*)((byte*)a + 8);
    }

    internal static Database_t* GetDatabaseFromStoreAlt(NullDataStore_t* a)
    {
        return (Database_t*)((byte*)a + 8);
    }

    /// <summary>
    /// Registering or removing an observer on this store has no effect.
    /// </summary>
    internal static void IgnoreObserverAdd(NullDataStore_t* a, Observer_t* aObserver)
    {
    }

    internal static void IgnoreObserverRemove(NullDataStore_t* a, Observer_t* aObserver)
    {
    }

    internal static void IgnoreSemicircle(NullDataStore_t* a, Semicircle_t* aSemicircle)
    {
    }

    /// <summary>
    /// True only when the source is non-null, both groups have folder databases, the two databases
    /// differ, and the source is not a bc.Device_t. Two groups sharing one database give false, as
    /// does a device group moving to another database.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanMoveBetweenDatabases(DisplayGroup_t aSource, DisplayGroup_t aDestination)
    {
        if (aSource != null && aSource.HasFolderDatabase && aDestination.HasFolderDatabase)
        {
            if ((IntPtr)aSource.FolderDatabase == (IntPtr)aDestination.FolderDatabase)
            {
                return false;
            }

            if ((object)(aSource as bc.Device_t) == null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Example:
    /// Track Group 1 (root node)
    ///      Track Group 2
    ///         Track Group 3
    ///            Track in Track Group 3
    /// 
    /// This method will, if necessary, add Track Group 2, then Track Group 3
    /// to the list before the figuring out which tracks belong to Track Group 3.
    /// </summary>
    internal static void AddGroupInOrder(DisplayGroup_t aGroup, List<DisplayGroup_t> aOrderedList, Dictionary<Guid, DisplayGroup_t> aItemsAlreadyInserted)
    {
        // The dictionary keyed by Id blocks duplicates and stops the climb at the first ancestor
        // already in the list. Parents are added through recursion before this group, so the list
        // stays in root-first order.
        Guid groupGuid = aGroup.Id;
        if (!aItemsAlreadyInserted.ContainsKey(groupGuid))
        {
            if (aGroup.Parent != null)
            {
                AddGroupInOrder(aGroup.Parent, aOrderedList, aItemsAlreadyInserted);
            }

            aOrderedList.Add(aGroup);
            Guid ccc = (aGroup.Id);
            aItemsAlreadyInserted.Add(ccc, aGroup);
        }
    }
}
