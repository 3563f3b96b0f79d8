/*
 * Lets native structures in this partial class hold managed objects and reach managed code, and
 * adds a few managed text and image helpers. Each holder, slot or handle keeps a GCHandle as a
 * 32-bit integer in its first four bytes. An Allocate method creates that handle with a null
 * target, a Set method or lazy creator fills it, Get methods cast its target back, and a Free
 * method releases it and zeroes the integer. Callback methods find such a handle at a fixed byte
 * offset inside their native object and forward the call to the managed object behind it, such as
 * GPI file events, a properties provider, a progress control or a device list. The rest are
 * hand-written native container operations on trees, lists and a pointer vector, plus counter
 * bookkeeping that decides when device limits are checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;

internal partial class Module1
{
    /// <summary>
    /// Frees the GCHandle stored in the holder and then writes zero over the stored integer.
    /// GCHandle.FromIntPtr throws on a zero pointer, so a second free of the same holder fails at
    /// once instead of freeing a handle slot that may have been reused.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleHolder(HandleHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe HandleHolder* SetHandleHolderTarget(HandleHolder* holder, bc.GdbDisplayData3d_t.delegate_proxy_type target)
    {
        // The handle must already exist. Changing Target keeps the same handle, so the integer
        // stored in the holder stays valid.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Target = target;
        return holder;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.GdbDisplayData3d_t.delegate_proxy_type GetHandleHolderProxy(HandleHolder* holder)
    {
        // A null target comes back as null. A target of another type makes the cast throw
        // InvalidCastException.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (bc.GdbDisplayData3d_t.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.GdbDisplayData3d_t.delegate_proxy_type GetHandleHolderProxyChecked(HandleHolder* holder)
    {
        // Does exactly what GetHandleHolderProxy does.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (bc.GdbDisplayData3d_t.delegate_proxy_type)handle.Target;
    }

    internal static unsafe void DisposeDisplayLayer(bc.GdbDisplayLayer_t* layer)
    {
        // Unsubscribes a delegate built on the layer's proxy, which comes from the entry at offset
        // 56. GetOrCreateLayerProxy returns the existing proxy when one is set, and delegates that
        // share a target and method compare equal, so the removal matches a handler built on that
        // same proxy. The unsubscribe runs before the timer and the base layer are destroyed.
        GetSelection().Events().DisplayGroupSelectionChanged -= new bc.SelectedDisplayGroupChangedHandler_t(GetOrCreateLayerProxy((msclr.delegate_map.@internal.DelegateMapEntry*)((byte*)layer + 56), layer).HandleDisplayGroupSelectionChanged);
        DestroyCallbackTimer((bc.CallbackTimer_t*)((byte*)layer + 64));
        DestroyMapDisplayLayer((map.GdbDisplayLayer_t*)layer);
    }

    internal static unsafe void HandleDisplayGroupChanged(bc.GdbDisplayLayer_t* layer, bc.DisplayGroup_t aGroup)
    {
        // The group argument is ignored. Any change just invalidates the whole layer.
        InvalidateMapDisplayLayer((map.GdbDisplayLayer_t*)layer);
    }

    /// <summary>
    /// Creates the proxy lazily. The first call stores a new proxy bound to pNativeTarget in the
    /// slot four bytes into the entry, and later calls return that same instance. The slot's handle
    /// must already have been allocated, for example by AllocateDelegateSlot.
    /// </summary>
    internal static unsafe bc.GdbDisplayLayer_t.delegate_proxy_type GetOrCreateLayerProxy(msclr.delegate_map.@internal.DelegateMapEntry* entry, bc.GdbDisplayLayer_t* pNativeTarget)
    {
        DelegateSlot* slot = (DelegateSlot*)((byte*)entry + 4);
        if (GetGcHandleTarget(slot) == null)
        {
            SetDelegateSlotTarget(slot, new bc.GdbDisplayLayer_t.delegate_proxy_type(pNativeTarget));
        }
        return GetGcHandleTarget(slot);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe DelegateSlot* AllocateDelegateSlot(DelegateSlot* slot)
    {
        *(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return slot;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe DelegateSlot* SetDelegateSlotTarget(DelegateSlot* slot, bc.GdbDisplayLayer_t.delegate_proxy_type target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
        handle.Target = target;
        return slot;
    }

    internal static unsafe void UpdateRegKeyIfDirty(win.RegistrySetting* setting)
    {
        // The byte at offset 104 is the dirty flag. Only a nonzero flag leads to a write, and the
        // flag is left as it is here.
        bool isDirty = *((byte*)setting + 104) != 0;
        if (isDirty)
        {
            Standard.NativeString* value = GetStringPointer((App.Core.StringHolder*)((byte*)setting + 80));
            // Writes the string held at offset 80 under the name at offset 56, through the key at
            // offset 4.
            WriteRegistryValue((win.RegKey_t*)((byte*)setting + 4), (Standard.NativeString*)((byte*)setting + 56), value);
        }
    }

    internal static bool IsSupportedDisplayMode(bc.DisplayModeTag_t aDisplayMode)
    {
        gdb.DisplayMode_t mode = aDisplayMode.Enum;
        // Exactly three modes are supported. Every other display mode returns false.
        return mode == gdb.DisplayMode_t.Default
            || mode == gdb.DisplayMode_t.Topographic
            || mode == gdb.DisplayMode_t.Marine;
    }

    internal static bc.GeoCacheImageList_t GetCacheImageListInstance()
    {
        return NativeInterop.Singleton_t<bc.GeoCacheImageList_t>.Instance;
    }

    internal static string ReplaceSmileyTags(string aText)
    {
        // Each bracketed tag becomes its text form padded with spaces. For example, "Nice [:D]
        // find" becomes "Nice  :D  find", with double spaces. "[8]" maps to an empty string, so it
        // is removed outright.
        string[,] smileys =
        {
            { "[:)]", " :) " },
            { "[:D]", " :D " },
            { "[8D]", " 8D " },
            { "[:I]", " :I " },
            { "[:P]", " :P " },
            { "[):)]", " ):) " },
            { "[;)]", " ;) " },
            { "[:o)]", " :o) " },
            { "[B)]", " B) " },
            { "[8]", "" },
            { "[:(]", " :( " },
            { "[8)]", " 8) " },
            { "[:O]", " :O " },
            { "[:(!]", " :(! " },
            { "[xx(]", " xx( " },
            { "[|)]", " |) " },
            { "[:X]", " :X " },
            { "[^]", " *approve* " },
            { "[V]", " *disapprove* " },
            { "[?]", " ? " },
        };

        // Each pass replaces every occurrence of one tag in the whole text, in table order. The
        // replacement texts contain no square brackets, so no output can be matched by a later
        // tag. An empty string comes back empty.
        for (int i = 0; i < smileys.GetLength(0); i++)
        {
            aText = aText.Replace(smileys[i, 0], smileys[i, 1]);
        }
        return aText;
    }

    internal static unsafe Standard.ListIterator* InitListIterator(Standard.ListIterator* iterator, Standard.ListNode* _Pnode, Standard.NodeList* _Plist)
    {
        *(Standard.ListNode**)iterator = _Pnode;
        return iterator;
    }

    internal static System.Drawing.Image GetCacheTypeImage(string aCacheType)
    {
        string imageName;
        // ToLower makes the match ignore case, so "Traditional Cache" and "traditional cache" both
        // pick "Traditional". A null argument throws here.
        switch (aCacheType.ToLower())
        {
            case "traditional cache": imageName = "Traditional"; break;
            case "multi-cache": imageName = "Multi"; break;
            case "webcam cache": imageName = "Webcam"; break;
            case "virtual cache": imageName = "Virtual"; break;
            case "letterbox hybrid": imageName = "Letterbox_hybrid"; break;
            // The type name "unknown cache" maps to the puzzle image.
            case "unknown cache": imageName = "Mystery_puzzle"; break;
            case "wherigo cache": imageName = "Wherigo"; break;
            case "mega-event cache": imageName = "Mega"; break;
            case "gps adventures exhibit": imageName = "Gps_adventures_maze_exhibit"; break;
            case "earthcache": imageName = "Earthcache"; break;
            case "project ape cache": imageName = "Project_ape"; break;
            case "event cache": imageName = "Event"; break;
            case "cache in trash out event": imageName = "Cache_in_trash_out_event"; break;
            case "locationless (reverse) cache": imageName = "Locationless"; break;
            // For unmatched types, an empty image name is passed to ResourceImage.
            default: imageName = string.Empty; break;
        }
        return cy.ImageCache_t.Instance.TypeImages.ResourceImage("Trinity", imageName);
    }

    internal static System.Drawing.Image GetContainerSizeImage(string aContainerSize)
    {
        string imageName;
        switch (aContainerSize.ToLower())
        {
            case "micro": imageName = "Container.Micro.Image"; break;
            case "small": imageName = "Container.Small.Image"; break;
            case "regular": imageName = "Container.Regular.Image"; break;
            case "large": imageName = "Container.Large.Image"; break;
            case "other": imageName = "Container.Other.Image"; break;
            // The "virtual" size shares the image used for "other".
            case "virtual": imageName = "Container.Other.Image"; break;
            // Any size not listed above, including an empty string, gets the not-chosen image.
            default: imageName = "Container.Not_chosen.Image"; break;
        }
        return cy.ImageCache_t.Instance.ContainerImages.ResourceImage("Trinity", imageName);
    }

    internal static string StripHtml(string aSource)
    {
        // The lazy match `(.|\n)*?` ends each tag at its first '>', even when the tag spans
        // several lines. Each tag becomes a newline, so "a<br>b" becomes "a\nb".
        aSource = Regex.Replace(aSource, "<(.|\n)*?>", "\n");
        // A run of newlines with only spaces between them collapses to one blank line. For
        // example, "a\n  \n\nb" becomes "a\n\nb".
        aSource = Regex.Replace(aSource, "\n( *\n)+", "\n\n");
        // Entities are decoded only after tags are removed, so an escaped tag such as "&lt;b&gt;"
        // survives as the visible text "<b>". Only these five entities are decoded, and any other
        // entity stays as written.
        aSource = aSource.Replace("&lt;", "<");
        aSource = aSource.Replace("&gt;", ">");
        // "&amp;" is decoded after "&lt;" and "&gt;", so "&amp;lt;" becomes the literal text
        // "&lt;" and not "<".
        aSource = aSource.Replace("&amp;", "&");
        aSource = aSource.Replace("&quot;", "\"");
        aSource = aSource.Replace("&nbsp;", " ");
        // Leading and trailing newlines are trimmed first, then all surrounding whitespace.
        aSource = aSource.Trim('\n');
        return aSource.Trim();
    }

    internal static unsafe void NotifySettingsChanged(bc.GeoSettingsEventsObserver_t* observer)
    {
        // The managed settings-events object is reached through the handle four bytes into the
        // observer.
        GetSettingsEventsTarget((SettingsEventsHandle*)((byte*)observer + 4)).OnSettingsChanged();
    }

    internal static bc.GeoSettingsEvents_t GetSettingsEventsInstance()
    {
        return NativeInterop.Singleton_t<bc.GeoSettingsEvents_t>.Instance;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSettingsEventsHandle(SettingsEventsHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.GeoSettingsEvents_t GetSettingsEventsTarget(SettingsEventsHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (bc.GeoSettingsEvents_t)handle.Target;
    }

    internal static unsafe void DestroyTreeNodes(Standard.NodeTree* tree, Standard.TreeNode* _Rootnode)
    {
        // Walk down the left spine, recursing into each right subtree, until the nil node is reached
        while (*((byte*)_Rootnode + 13) == 0)
        {
            // The byte at offset 13 marks the nil node. Only the subtree at offset 8 is reached by
            // recursion, so recursion depth follows that side of the tree, while the other side is
            // walked by the loop.
            DestroyTreeNodes(tree, *(Standard.TreeNode**)((byte*)_Rootnode + 8));
            // The next node is read before the current node is deleted, because its memory cannot
            // be read afterwards. The node's value, at offset 16, is destroyed before the node
            // itself is freed.
            Standard.TreeNode* next = *(Standard.TreeNode**)_Rootnode;
            DestroyTreeNodeValue((Standard.TreeNodeValue*)((byte*)_Rootnode + 16), 0u);
            delete(_Rootnode);
            _Rootnode = next;
        }
    }

    internal static unsafe bool IsSameTreeKey(Standard.TreeConstIterator* left, Standard.TreeConstIterator* _Right)
    {
        // Compares node pointers only. Two iterators are equal when they refer to the same node,
        // and separate nodes holding equal keys compare unequal.
        return *(void**)left == *(void**)_Right;
    }

    internal static unsafe void DeleteNodeValue(Standard.NodeOwner* owner)
    {
        delete(*(void**)owner);
    }

    internal static unsafe Standard.TreeIterator* InitTreeIterator(Standard.TreeIterator* iterator, Standard.TreeNode* _Pnode, Standard.TreeNodeSet* _Plist)
    {
        *(Standard.TreeNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe Standard.TreeStorage* InitContainer(Standard.TreeStorage* container, Standard.TreeAllocator* _Al)
    {
        *(void**)container = null;
        *(int*)((byte*)container + 4) = 0;
        *(void**)container = AllocateTreeHead((Standard.TreeAllocatorBase*)container);
        return container;
    }

    internal static unsafe Standard.TreeAllocatorBase* InitContainerFromAllocator(Standard.TreeAllocatorBase* container, Standard.TreeAllocator* allocator)
    {
        *(void**)container = null;
        *(int*)((byte*)container + 4) = 0;
        *(void**)container = AllocateTreeHead(container);
        return container;
    }

    internal static unsafe Standard.TreeNode* AllocateNodeArray(uint _Count, Standard.TreeNode* unused)
    {
        // A request for zero nodes returns null without allocating and without raising
        // out-of-memory.
        if (_Count == 0u)
        {
            return null;
        }

        // Nodes are 56 bytes each; larger counts would overflow the byte size
        void* memory = _Count <= 76695844u ? @new(_Count * 56u) : null;
        if (memory == null)
        {
            // RaiseOutOfMemory covers both a count that is too large and a failed allocation. The
            // null return is reached only if that call returns.
            RaiseOutOfMemory();
            return null;
        }
        return (Standard.TreeNode*)memory;
    }

    internal static unsafe @base.chrono.TimeSpan_t* ConvertTimeSpanUnits(@base.chrono.TimeSpan_t* span, @base.chrono.TimeSpan_t.Units_t* aUnits)
    {
        int days = *(int*)aUnits;
        short hours = *(short*)((byte*)aUnits + 4);
        short minutes = *(short*)((byte*)aUnits + 6);
        double seconds = *(double*)((byte*)aUnits + 8);
        *(double*)span = ((days * HoursPerDay + hours) * MinutesPerHour + minutes) * SecondsPerMinute + seconds;
        return span;
    }

    internal static unsafe win.CallbackTimerIntf_t* GetCallbackTimerIntf(bc.GpiFileDisplayLayer3d_t* layer)
    {
        // Returns a pointer into the layer itself, not a separate object, so it is valid only
        // while the layer exists.
        return (win.CallbackTimerIntf_t*)((byte*)layer + 104);
    }

    internal static bc.GpiFileManager_t GetGpiFileManagerInstance()
    {
        return bc.GpiFileManager_t.Instance;
    }

    internal static unsafe string GetDeviceDisplayName(win.UniqueDeviceId_t* aDeviceKey)
    {
        // The unit-ID flag, at offset 4, takes precedence. When it is set, the stored name at
        // offset 8 is never consulted, even if nothing is found by unit ID.
        bool hasUnitId = *((byte*)aDeviceKey + 4) != 0;
        if (hasUnitId)
        {
            uint* unitId = GetUnitIdPointer((App.Core.UnitIdHolder*)aDeviceKey);
            // Returns the name of the group from the first data device that has a group returned
            // by FindAncestorWithoutDevice. Devices that are not data devices, or that have no
            // such group, are skipped.
            foreach (bc.Device_t device in GetDeviceManager().DevicesWithUnitId(unitId))
            {
                bc.DataDevice_t dataDevice = device as bc.DataDevice_t;
                if (dataDevice != null)
                {
                    bc.DisplayGroup_t group = FindAncestorWithoutDevice(dataDevice);
                    if (group != null)
                    {
                        return group.Name;
                    }
                }
            }
            return string.Empty;
        }

        // Used only when there is no unit ID. If the name flag at offset 32 is also clear, the
        // result is empty.
        bool hasName = *((byte*)aDeviceKey + 32) != 0;
        if (hasName)
        {
            return ToManagedString(GetStringPointer((App.Core.StringHolder*)((byte*)aDeviceKey + 8)));
        }
        return string.Empty;
    }

    internal static unsafe Standard.GpiFileItemMap* GetGpiFileItemsPtr(bc.GpiFileManagerImpl_t* manager)
    {
        // The manager argument is ignored. The item map sits at the start of the shared GPI file
        // store.
        return (Standard.GpiFileItemMap*)GetGpiFileStore();
    }

    internal static unsafe Standard.GpiFileIndexMap* GetGpiFileIndexPtr(bc.GpiFileManagerImpl_t* manager)
    {
        // The index map sits eight bytes into the same store that GetGpiFileItemsPtr returns.
        return (Standard.GpiFileIndexMap*)((byte*)GetGpiFileStore() + 8);
    }

    internal static unsafe void DisableGpiFileItem(bc.GpiFileManagerImpl_t* manager, Standard.NativeString* aGpiFileItemId)
    {
        // Like EnableGpiFileItem and RemoveDeviceGpiFiles, this ignores the manager pointer and
        // acts on the shared store.
        DisableStoredGpiFile(GetGpiFileStore(), aGpiFileItemId);
    }

    internal static unsafe void EnableGpiFileItem(bc.GpiFileManagerImpl_t* manager, Standard.NativeString* aGpiFileItemId)
    {
        EnableStoredGpiFile(GetGpiFileStore(), aGpiFileItemId);
    }

    internal static unsafe void RemoveDeviceGpiFiles(bc.GpiFileManagerImpl_t* manager, win.UniqueDeviceId_t* aKey)
    {
        RemoveStoredDeviceGpiFiles(GetGpiFileStore(), aKey);
    }

    internal static unsafe bc.GpiFileManagerEvents_t GetGpiFileManagerEvents(bc.GpiFileManagerImpl_t* manager)
    {
        // The managed events object behind the handle at offset 4 of the manager. Each Forward
        // method below calls a handler on it.
        return GetGpiFileEventsImpl((GpiFileEventsHandle*)((byte*)manager + 4));
    }

    internal static unsafe void ForwardGpiFileAdded(bc.GpiFileManagerImpl_t* manager, App.Core.GpiFileItem* aGpiFile)
    {
        GetGpiFileEventsImpl((GpiFileEventsHandle*)((byte*)manager + 4)).OnGpiFileAdded(aGpiFile);
    }

    internal static unsafe void ForwardGpiFilesRemoved(bc.GpiFileManagerImpl_t* manager, Standard.GpiFile* aGpiFiles)
    {
        GetGpiFileEventsImpl((GpiFileEventsHandle*)((byte*)manager + 4)).OnGpiFilesRemoved(aGpiFiles);
    }

    internal static unsafe void ForwardGpiFileEnabled(bc.GpiFileManagerImpl_t* manager, App.Core.GpiFileItem* aGpiFile)
    {
        GetGpiFileEventsImpl((GpiFileEventsHandle*)((byte*)manager + 4)).OnGpiFileEnabled(aGpiFile);
    }

    internal static unsafe void ForwardGpiFileDisabled(bc.GpiFileManagerImpl_t* manager, App.Core.GpiFileItem* aGpiFile)
    {
        GetGpiFileEventsImpl((GpiFileEventsHandle*)((byte*)manager + 4)).OnGpiFileDisabled(aGpiFile);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGpiFileEventsHandle(GpiFileEventsHandle* holder)
    {
        // Follows the same free-then-zero steps as FreeHandleHolder.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.GpiFileManagerEventsImpl_t GetGpiFileEventsImpl(GpiFileEventsHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (bc.GpiFileManagerEventsImpl_t)handle.Target;
    }

    internal static unsafe void InitPropertiesDisplayProvider(map.GpiFilePropertiesDisplayProviderIntf_t* provider)
    {
    }

    internal static unsafe void ForwardTourProperties(cv.GpiFilePropertiesDisplayProviderBridge_t* bridge, gdb.TrackId_t* aTrackId, App.Core.GpiFileItem* aGpiFilePtr, geo.Position_t* aPosition)
    {
        // The managed provider is found through the handle eight bytes into the bridge. The three
        // Forward methods for properties pass their arguments through unchanged.
        GetPropertiesDisplayProvider((PropertiesProviderHandle*)((byte*)bridge + 8)).TourProperties(aTrackId, aGpiFilePtr, aPosition);
    }

    internal static unsafe void ForwardCustomPoiProperties(cv.GpiFilePropertiesDisplayProviderBridge_t* bridge, gdb.WaypointId_t* aWaypointId, App.Core.GpiFileItem* aGpiFilePtr)
    {
        GetPropertiesDisplayProvider((PropertiesProviderHandle*)((byte*)bridge + 8)).CustomPoiProperties(aWaypointId, aGpiFilePtr);
    }

    internal static unsafe void ForwardHideProperties(cv.GpiFilePropertiesDisplayProviderBridge_t* bridge)
    {
        GetPropertiesDisplayProvider((PropertiesProviderHandle*)((byte*)bridge + 8)).HideProperties();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreePropertiesProviderHandle(PropertiesProviderHandle* holder)
    {
        // Follows the same free-then-zero steps as FreeHandleHolder.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe bc.GpiFilePropertiesDisplayProvider_t GetPropertiesDisplayProvider(PropertiesProviderHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (bc.GpiFilePropertiesDisplayProvider_t)handle.Target;
    }

    internal static unsafe bool IsTransferReady(bc.GpiFileTransfer_t* transfer)
    {
        // Returns true whatever the transfer's state.
        return true;
    }

    internal static unsafe void QueueOrTransferDevice(bc.GpiFileTransfer_t* transfer, bc.DataDevice_t aDevice)
    {
        // When the flag at offset 72 is set, devices are queued in arrival order instead of being
        // transferred at once.
        bool queueDevices = *((byte*)transfer + 72) != 0;
        if (queueDevices)
        {
            GetDeviceList((DeviceListHandle*)((byte*)transfer + 76)).Add(aDevice);
        }
        else
        {
            TransferToDevice(transfer, aDevice);
        }
    }

    internal static unsafe void DequeueTransferDevice(bc.GpiFileTransfer_t* transfer)
    {
        // Clears the current target device before starting the next one.
        SetDataDeviceTarget((SyncTransferBase*)((byte*)transfer + 68), null);
        List<bc.DataDevice_t> pendingDevices = GetDeviceList((DeviceListHandle*)((byte*)transfer + 76));
        // Takes the oldest queued device first. If the queue flag is still set,
        // QueueOrTransferDevice just appends it again at the end, so it is transferred only once
        // the flag is clear. An empty list leaves nothing else to do.
        if (pendingDevices.Count != 0)
        {
            bc.DataDevice_t device = pendingDevices[0];
            pendingDevices.RemoveAt(0);
            QueueOrTransferDevice(transfer, device);
        }
    }

    internal static unsafe void ReleaseTransfer(bc.GpiFileTransfer_t* transfer)
    {
        // The byte at offset 8 guards the release, so a second call does nothing. It is cleared
        // before the shutdown, so a call made during the shutdown also sees it cleared.
        byte* active = (byte*)transfer + 8;
        if (*active != 0)
        {
            *active = 0;
            SetDataDeviceTarget((SyncTransferBase*)((byte*)transfer + 4), null);
            // The shutdown runs on the enclosing object, which starts 64 bytes before this
            // pointer.
            ShutdownGpiFileTransfer((poi.GpiFileTransfer_t*)((byte*)transfer - 64));
        }
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe SyncTransferBase* AllocateDeviceCollectionHandle(SyncTransferBase* holder)
    {
        *(int*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return holder;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeDeviceListHandle(DeviceListHandle* holder)
    {
        // Follows the same free-then-zero steps as FreeHandleHolder.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        handle.Free();
        *(int*)holder = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe List<bc.DataDevice_t> GetDeviceList(DeviceListHandle* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        return (List<bc.DataDevice_t>)handle.Target;
    }

    internal static unsafe void DecrementRouteCountOnRemove(bc.GpsDataObserver_t* observer, gdb.RouteId_t* key)
    {
        // The route counter at offset 12 can fall below zero. FlushDeviceLimits treats any nonzero
        // value, negative included, as a reason to check.
        int* numAddedRoutes = (int*)((byte*)observer + 12);
        (*numAddedRoutes)--;
    }

    internal static unsafe void OnRouteAddedCheckLimits(bc.GpsDataObserver_t* observer, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        int* numAddedRoutes = (int*)((byte*)observer + 12);
        int* numAddedRoutePoints = (int*)((byte*)observer + 16);
        (*numAddedRoutes)++;

        SyncTransferBase* context = (SyncTransferBase*)((byte*)observer + 4);
        // With no route-point limit for the device, only the route counter changes.
        ulong? maxRoutePoints = GetDataDeviceSafe(context).DeviceLimits().MaxRoutePts;
        if (maxRoutePoints.HasValue)
        {
            // The point count is read as an int and treated as unsigned, so a negative count
            // becomes a very large number that exceeds any limit.
            uint points = (uint)*(int*)((byte*)aValue + 4);
            // Counts routes, not points. With a limit of 250, a 300-point route adds one to the
            // counter at offset 16, while a 250-point route adds nothing.
            if (maxRoutePoints.Value < points)
            {
                (*numAddedRoutePoints)++;
            }
        }
    }

    internal static unsafe void DecrementTrackCount(bc.GpsDataObserver_t* observer, gdb.TrackId_t* aKey)
    {
        // Track counter at offset 20.
        int* numAddedTracks = (int*)((byte*)observer + 20);
        (*numAddedTracks)--;
    }

    internal static unsafe void IncrementTrackCount(bc.GpsDataObserver_t* observer, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
    {
        int* numAddedTracks = (int*)((byte*)observer + 20);
        (*numAddedTracks)++;
    }

    internal static unsafe void DecrementWaypointCount(bc.GpsDataObserver_t* observer, gdb.WaypointId_t* aKey)
    {
        // POI count
        if (IsPoiWaypointType((gdb.WaypointType_t*)((byte*)aKey + 52)))
        {
            // The POI type is read from offset 52 of the key. Only POI waypoints change the
            // counter at offset 24.
            int* numAddedWaypoints = (int*)((byte*)observer + 24);
            (*numAddedWaypoints)--;
        }
    }

    internal static unsafe void IncrementWaypointCount(bc.GpsDataObserver_t* observer, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
    {
        // POI count
        if (IsPoiWaypointType((gdb.WaypointType_t*)((byte*)aKey + 52)))
        {
            int* numAddedWaypoints = (int*)((byte*)observer + 24);
            (*numAddedWaypoints)++;
        }
    }

    internal static unsafe void IncrementRouteCount(bc.GpsDataObserver_t* observer, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
    {
        // Increments the route-point counter at offset 16 without any check, so the next
        // FlushDeviceLimits will ask for a route-point check.
        int* numAddedRoutePoints = (int*)((byte*)observer + 16);
        (*numAddedRoutePoints)++;
    }

    internal static unsafe void FlushDeviceLimits(bc.GpsDataObserver_t* observer, Standard.TableChanges* changes)
    {
        SyncTransferBase* context = (SyncTransferBase*)((byte*)observer + 4);
        // Without a target device nothing happens, and the counters keep their values until a
        // device is present.
        if (GetDataDevice(context) != null)
        {
            // Counters for routes, route points, tracks and waypoints follow each other
            int* counters = (int*)((byte*)observer + 12);
            // Each nonzero counter selects one category to check. For example, counters of 2, 0, 0
            // and -1 check routes and waypoints only.
            bool checkRoutes = counters[0] != 0;
            bool checkRoutePoints = counters[1] != 0;
            bool checkTracks = counters[2] != 0;
            bool checkWaypoints = counters[3] != 0;

            if (checkRoutes || checkRoutePoints || checkTracks || checkWaypoints)
            {
                GetDataDeviceSafe(context).CheckDeviceLimits(checkRoutes, checkRoutePoints, checkTracks, checkWaypoints);
                // The counters are reset only after a check has run with them.
                counters[0] = 0;
                counters[1] = 0;
                counters[2] = 0;
                counters[3] = 0;
            }
            // The database update runs whenever a device is set, even when no limit check was
            // needed.
            GetDataDeviceSafe(context).UpdateDatabase();
        }
    }

    internal static unsafe void CompleteGpsTransfer(bc.GpsDataTransfer_t* transfer)
    {
        // Runs only while the byte at offset 10 is zero. That byte is not changed here.
        if (*((byte*)transfer + 10) == 0)
        {
            ProgressHolder* progress = (ProgressHolder*)((byte*)transfer + 4);
            if (GetProgressControl(progress) != null)
            {
                // The progress control is disabled and the flag at offset 8 is set before the base
                // transfer at offset -60 is cancelled.
                GetGcHandleTarget(progress).Enabled = false;
            }
            *((byte*)transfer + 8) = 1;
            CancelBaseGpsTransfer((gdx.GpsDataTransfer_t*)((byte*)transfer - 60));
        }
    }

    internal static unsafe bool IsGpsTransferComplete(bc.GpsDataTransfer_t* transfer)
    {
        // Only reads the byte at offset 9. Nothing in these methods sets it.
        return *((byte*)transfer + 9) != 0;
    }

    // Send an error message to the progress control
    internal static unsafe void ShowGpsTransferError(bc.GpsDataTransfer_t* transfer, Standard.NativeString* aMessage)
    {
        // The progress handle is at offset 64, and a set byte at offset 70 means the transfer has
        // finished.
        ProgressHolder* progress = (ProgressHolder*)((byte*)transfer + 64);
        bool finished = *((byte*)transfer + 70) != 0;
        // Only the first error is shown. While a message is on screen, or after the transfer has
        // finished, further errors are dropped.
        if (GetProgressControl(progress) != null && !finished && !GetGcHandleTarget(progress).IsShowingMessage)
        {
            // The error state is set before the message, so the control shows the message as an
            // error.
            GetGcHandleTarget(progress).Error = true;
            GetGcHandleTarget(progress).ShowMessage(ToManagedString(aMessage));
        }
    }

    // Update the progress bar on the progress control
    internal static unsafe void UpdateGpsTransferProgress(bc.GpsDataTransfer_t* transfer, uint* aPercentDone)
    {
        ProgressHolder* progress = (ProgressHolder*)((byte*)transfer + 64);
        bool finished = *((byte*)transfer + 70) != 0;
        if (GetProgressControl(progress) != null && !finished)
        {
            // A control still showing a finished run is cleared first, so a new transfer's
            // progress starts from an empty bar.
            if (GetGcHandleTarget(progress).Finish)
            {
                GetGcHandleTarget(progress).Clear();
            }
            // The percentage is read as an int from the unsigned value.
            GetGcHandleTarget(progress).Value = *(int*)aPercentDone;
        }
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ProgressHolder* AllocateProgressHandle(ProgressHolder* holder)
    {
        *(int*)holder = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        return holder;
    }

    [SecuritySafeCritical]
    internal static unsafe NativeInterop.ProgressControl_t GetProgressControl(ProgressHolder* holder)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)holder));
        // Returns null while no control is attached. The callers above check for that before using
        // the control.
        return (NativeInterop.ProgressControl_t)handle.Target;
    }

    internal static unsafe App.Core.OptionalFlag* AssignOptionalFlag(App.Core.OptionalFlag* target, App.Core.OptionalFlag* aRhs)
    {
        // Assigning a flag to itself changes nothing.
        if (target != aRhs)
        {
            // Byte 0 holds the value and byte 1 says whether a value is present. When the source
            // is empty, only the presence byte is cleared and the old value byte stays as it was.
            bool hasValue = *((byte*)aRhs + 1) != 0;
            if (hasValue)
            {
                *(byte*)target = *(byte*)aRhs;
                *((byte*)target + 1) = 1;
            }
            else
            {
                *((byte*)target + 1) = 0;
            }
        }
        return target;
    }

    internal static unsafe App.Core.BytePair* AssignBytePair(App.Core.BytePair* target, App.Core.BytePair* aOther)
    {
        *(byte*)target = *(byte*)aOther;
        *((byte*)target + 1) = *((byte*)aOther + 1);
        return target;
    }

    internal static unsafe gdb.KmlGroundOverlayId_t* AssignKmlGroundOverlayId(gdb.KmlGroundOverlayId_t* target, gdb.KmlGroundOverlayId_t* source)
    {
        *(int*)((byte*)target + 16) = 0;
        *(int*)((byte*)target + 20) = 0;
        TidyOverlayId((Standard.NativeOverlayId*)target, false, 0u);
        AssignOverlayIdRange((Standard.NativeOverlayId*)target, (Standard.NativeOverlayId*)source, 0u, uint.MaxValue);
        return target;
    }

    internal static unsafe bool AreKmlGroundOverlayIdsEqual(gdb.KmlGroundOverlayId_t* lhs, gdb.KmlGroundOverlayId_t* rhs)
    {
        // IDs count as equal when neither sorts before the other under IsStringLess.
        return !IsStringLess((Standard.NativeOverlayId*)lhs, (Standard.NativeOverlayId*)rhs)
            && !IsStringLess((Standard.NativeOverlayId*)rhs, (Standard.NativeOverlayId*)lhs);
    }

    internal static unsafe App.Core.MoveLineHolder* SwapMoveLineValues(App.Core.MoveLineHolder* target, App.Core.MoveLineHolder* aRhs)
    {
        // Swapping with itself is skipped. Otherwise each holder ends up with the other's pointer,
        // so the pointer's owner changes too.
        if (target != aRhs)
        {
            bc.MoveLine_t* held = *(bc.MoveLine_t**)target;
            *(bc.MoveLine_t**)target = *(bc.MoveLine_t**)aRhs;
            *(bc.MoveLine_t**)aRhs = held;
        }
        return target;
    }

    internal static unsafe void SwapMoveLineRefs(bc.MoveLine_t** _Left, bc.MoveLine_t** _Right)
    {
        // Exchanges the two pointers and leaves the objects they point to untouched.
        bc.MoveLine_t* held = *_Left;
        *_Left = *_Right;
        *_Right = held;
    }

    internal static void ShowSlideShowDialog()
    {
        // The using block disposes the dialog after it closes, even if ShowDialog throws.
        using (bc.SlideShow_t slideShow = new bc.SlideShow_t(true))
        {
            slideShow.ShowDialog();
        }
    }

    internal static string GetDirectoryOrParentName(string aFileName)
    {
        DirectoryInfo directory;
        // An existing directory returns its own name. Any other path, including one that does not
        // exist, returns the name of its parent, so "dir\\file.txt" gives "dir".
        if (Directory.Exists(aFileName))
        {
            directory = new DirectoryInfo(aFileName);
        }
        else
        {
            // GetParent returns null for a root path. This is reached only when such a path is not
            // an existing directory, and then reading Name throws.
            directory = Directory.GetParent(aFileName);
        }
        return directory.Name;
    }

    internal static unsafe void AppendDataImporter(Standard.DataImporterVector* importers, bc.DataImporter_t** _Val)
    {
        // Layout: first, last, end of storage
        bc.DataImporter_t*** slots = (bc.DataImporter_t***)importers;

        // Checks whether _Val points into the vector's own storage. Growing may move that storage,
        // so the element's index is kept and the pointer is rebuilt from the new start afterwards.
        if (_Val < slots[1] && slots[0] <= _Val)
        {
            // The value lives inside the vector, so find it again after growing
            long index = _Val - slots[0];
            // Storage grows by one element only when it is full, that is when last equals end of
            // storage.
            if (slots[1] == slots[2])
            {
                ReserveDataImporters(importers, 1u);
            }
            _Val = slots[0] + index;
        }
        else if (slots[1] == slots[2])
        {
            ReserveDataImporters(importers, 1u);
        }

        // The element is written only when the end pointer is not null. The end pointer moves
        // forward by one either way.
        if (slots[1] != null)
        {
            *slots[1] = *_Val;
        }
        slots[1]++;
    }

    internal static unsafe void ClearDataImporters(Standard.DataImporterVector* importers)
    {
        // Frees the storage and resets all three pointers. Unlike ResetEndPointer, it does not
        // keep the capacity.
        ReleaseDataImporterStorage(importers);
    }

    internal static unsafe Standard.DataImporterIterator* GetBeginIterator(Standard.DataImporterVector* importers, Standard.DataImporterIterator* result)
    {
        *(bc.DataImporter_t***)result = *(bc.DataImporter_t***)importers;
        return result;
    }

    internal static unsafe Standard.DataImporterIterator* GetEndIterator(Standard.DataImporterVector* importers, Standard.DataImporterIterator* result)
    {
        *(bc.DataImporter_t***)result = *(bc.DataImporter_t***)((byte*)importers + 4);
        return result;
    }

    internal static unsafe void ResetEndPointer(Standard.DataImporterVector* importers)
    {
        bc.DataImporter_t*** slots = (bc.DataImporter_t***)importers;
        ReleaseContainerBase((Standard._Container_base0*)importers);
        // Keeps the storage and capacity and empties the vector by moving last back to first. The
        // elements are raw pointers, so nothing is destroyed.
        slots[1] = slots[0];
    }

    internal static unsafe void ReleaseDataImporterStorage(Standard.DataImporterVector* importers)
    {
        void** slots = (void**)importers;
        // A vector with no storage is left as it is, so calling this twice is harmless.
        if (slots[0] != null)
        {
            ReleaseContainerBase((Standard._Container_base0*)importers);
            delete(slots[0]);
            slots[0] = null;
            slots[1] = null;
            slots[2] = null;
        }
    }

    internal static unsafe bc.DataImporter_t** CopyDataImporters(bc.DataImporter_t** _First, bc.DataImporter_t** _Last, bc.DataImporter_t** _Dest, Standard.DataImporterAllocator* allocator, bc.DataImporter_t** unusedDest, Standard._Scalar_ptr_iterator_tag tag)
    {
        // The byte count is the element count times the pointer size. For example, three pointers
        // of four bytes copy 12 bytes.
        uint byteCount = (uint)((_Last - _First) * sizeof(bc.DataImporter_t*));
        // memmove allows the source and destination to overlap. The return value points just past
        // the last element copied, so three elements give _Dest + 3.
        return (bc.DataImporter_t**)((byte*)memmove(_Dest, _First, byteCount) + byteCount);
    }

    internal static unsafe bc.ImportFileResult_t* AssignImportFileResult(bc.ImportFileResult_t* target, bc.ImportFileResult_t* source)
    {
        *(int*)target = *(int*)source;
        // After the leading integer is copied, the message range at offset 4 is reset from the
        // source.
        ResetRange((Standard.ResultMessages*)((byte*)target + 4), (Standard.ResultMessages*)((byte*)source + 4));
        return target;
    }
}
