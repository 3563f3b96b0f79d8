/*
 * Helpers that work on raw 32-bit native layouts through pointer offsets. They compare and assign
 * optional values, manage a vector of 0x34-byte contact infos, set waypoint fields, search a
 * string backward, and sort, partition and heapify ranges of 24-byte strings. Several int-sized
 * slots hold a GCHandle that links a native object to a managed timer, delegate proxy, map view,
 * map device, device list or cloud events object. Allocate helpers store a handle with no target,
 * Set helpers retarget it, Get helpers read its Target, and Free helpers free it and write 0. The
 * card install callbacks read the current device from one such slot and do nothing while it is
 * empty.
 */
using System;

using BaseCamp;

    internal partial class Module1
    {
        /// <summary>
        /// Returns false only when rhs holds a value (flag byte at +0x18 non-zero) and that string
        /// equals lhs. An empty rhs or a different string gives true, so the result is the negation
        /// of an equality test.
        /// </summary>
        internal static unsafe bool IsOptionalNotGreater(Standard.NativeString* lhs, App.Core.kv* rhs)
        {
            return (*((byte*)rhs + 0x18) != 0 && AreStringsEqual(GetOptionalNativeStringValue((App.Core.kp*)rhs), lhs)) ? false : true;
        }
        
        /// <summary>
        /// Two holders are equal when both hold doubles that compare equal, or when both are empty;
        /// one empty and one filled gives false. With two held values the test is IEEE ==, so two
        /// NaN values compare unequal.
        /// </summary>
        internal static unsafe bool AreOptionalDoublesEqual(App.Core.yy* a, App.Core.yy* aRhs)
        {
            if (HasOptionalDoubleValue((App.Core.yx*)a) && HasOptionalDoubleValue((App.Core.yx*)aRhs))
            {
                return *GetOptionalDoubleValue((App.Core.yx*)a) == *GetOptionalDoubleValue((App.Core.yx*)aRhs) ? true : false;
            }
            else
            {
                // Reached only when at least one side is empty, so 0 == 0 (both empty) is the only
                // way to get true here.
                return (HasOptionalDoubleValue((App.Core.yx*)a) ? 1 : 0) == (HasOptionalDoubleValue((App.Core.yx*)aRhs) ? 1 : 0) ? true : false;
            }
        }
        
        /// <summary>
        /// The first int of rhs points to heap storage (FreeSymbol deletes it and writes 0), so a
        /// non-zero value means a value is present. Symbols compare by their first int, and an
        /// empty rhs never matches.
        /// </summary>
        internal static unsafe bool IsSymbolEqualToOptional(gdb.Symbol_t* lhs, App.Core.aga* rhs)
        {
            if (*(int*)rhs != 0)
            {
                return *(int*)GetOptionalSymbolValue((App.Core.afz*)rhs) == *(int*)lhs ? true : false;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Same presence test as IsSymbolEqualToOptional, but the comparison goes through
        /// PositionEquals instead of a raw int compare.
        /// </summary>
        internal static unsafe bool IsPositionEqualToOptional(geo.Position_t* lhs, App.Core.AnchorHandle* rhs)
        {
            if (*(int*)rhs != 0)
            {
                return PositionEquals(GetOptionalPositionValue((App.Core.AnchorData*)rhs), lhs) ? true : false;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// A two-level optional: the outer slot is present when its first int is non-zero, and poh
        /// yields the inner double holder, which AreOptionalDoublesEqual compares. An empty outer
        /// never matches, while a present outer holding an empty inner matches an empty lhs.
        /// </summary>
        internal static unsafe bool IsOptionalEqualToOptional(App.Core.DoubleValue* lhs, App.Core.bbs* rhs)
        {
            if (*(int*)rhs != 0)
            {
                return AreOptionalDoublesEqual((App.Core.yy*)poh((App.Core.bbu*)rhs), (App.Core.yy*)lhs) ? true : false;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Display modes compare as ints; after FreeDisplayMode zeroes the slot this returns false.
        /// </summary>
        internal static unsafe bool IsDisplayModeEqualToOptional(gdb.DisplayMode_t* lhs, App.Core.bby* rhs)
        {
            if (*(int*)rhs != 0)
            {
                return *(int*)GetOptionalDisplayModeValue((App.Core.bbz*)rhs) == *(int*)lhs ? true : false;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// The vector keeps begin at offset 0, end at +4 and capacity end at +8. Elements in
        /// [begin, end) are destroyed and end is reset to begin, so the buffer and its capacity
        /// stay for reuse, unlike FreeContactInfos.
        /// </summary>
        internal static unsafe void ClearContactInfos(Standard.bbt* a)
        {
            ReleaseContainerBase((Standard._Container_base0*)a);
            DestroyContactInfoRange(a, (gdb.ContactInfo_t*)(*(int*)a), (gdb.ContactInfo_t*)(*(int*)((int)a + 0x4)));
            *((int*)a + 0x1) = *(int*)a;
        }
        
        /// <summary>
        /// Copies one optional string onto another; the presence flag sits at +0x18, right after
        /// the 24-byte string. Self-assignment is skipped. When rhs is empty only the flag is
        /// cleared, and the string bytes in a are ignored while the flag is 0.
        /// </summary>
        internal static unsafe App.Core.kv* AssignOptional(App.Core.kv* a, App.Core.kv* aRhs)
        {
            if (a != aRhs)
            {
                if (*((byte*)aRhs + 0x18) != 0)
                {
                    AssignStringIfDifferent((Standard.NativeString*)a, (Standard.NativeString*)aRhs);
                    *((byte*)a + 0x18) = 0x1;
                }
                else
                {
                    *((byte*)a + 0x18) = 0x0;
                }
            }
            return a;
        }
        
        /// <summary>
        /// A contact info is a string at offset 0 followed by an optional string at +0x18 whose
        /// flag sits at 0x18 + 0x18 = +0x30. With padding this gives the 0x34-byte stride used by
        /// DestroyContactInfoRange. The optional part repeats AssignOptional inline.
        /// </summary>
        internal static unsafe gdb.ContactInfo_t* AssignContactInfo(gdb.ContactInfo_t* a, gdb.ContactInfo_t* A_0)
        {
            AssignStringIfDifferent((Standard.NativeString*)a, (Standard.NativeString*)A_0);
            App.Core.kv* b;
            App.Core.kv* c = (App.Core.kv*)&(*((byte*)A_0 + 0x18));
            b = (App.Core.kv*)&(*((byte*)a + 0x18));
            if (b != c)
            {
                if (*((byte*)c + 0x18) != 0)
                {
                    AssignStringIfDifferent((Standard.NativeString*)b, (Standard.NativeString*)c);
                    *((byte*)b + 0x18) = 0x1;
                }
                else
                {
                    *((byte*)b + 0x18) = 0x0;
                }
            }
            return a;
        }
        
        /// <summary>
        /// Selects the CopyConstructContactInfos overload that takes the non-scalar pointer
        /// iterator tag and returns whatever that call returns.
        /// </summary>
        internal static unsafe gdb.ContactInfo_t* CopyContactInfos(gdb.ContactInfo_t* _First, gdb.ContactInfo_t* _Last, gdb.ContactInfo_t* _Dest, Standard.bbv* _Al)
        {
            Standard._Nonscalar_ptr_iterator_tag tag = default(Standard._Nonscalar_ptr_iterator_tag);
            return CopyConstructContactInfos(_First, _Last, _Dest, _Al, tag);
        }
        
        /// <summary>
        /// Takes the same path as CopyContactInfos: both pass a default non-scalar tag to
        /// CopyConstructContactInfos.
        /// </summary>
        internal static unsafe gdb.ContactInfo_t* MoveContactInfos(gdb.ContactInfo_t* _First, gdb.ContactInfo_t* _Last, gdb.ContactInfo_t* _Dest, Standard.bbv* _Al)
        {
            Standard._Nonscalar_ptr_iterator_tag tag = default(Standard._Nonscalar_ptr_iterator_tag);
            return CopyConstructContactInfos(_First, _Last, _Dest, _Al, tag);
        }
        
        /// <summary>
        /// Walks [first, last) in 0x34-byte steps, and an empty range does nothing. The loop stops
        /// only on equality, so last must be reached in whole steps; a span of 104 bytes destroys
        /// two elements.
        /// </summary>
        internal static unsafe void DestroyContactInfoRange(Standard.bbt* a, gdb.ContactInfo_t* _First, gdb.ContactInfo_t* _Last)
        {
            gdb.ContactInfo_t* b = _First;
            if (_First != _Last)
            {
                do
                {
                    DestroyContactInfo(b);
                    b = (gdb.ContactInfo_t*)((byte*)b + 0x34);
                }
                while (b != _Last);
            }
        }
        
        /// <summary>
        /// A null begin pointer means there is no buffer, and the call returns at once. Otherwise
        /// elements are destroyed before the buffer is deleted, then all three pointers are zeroed
        /// so a second call finds begin 0 and does nothing.
        /// </summary>
        internal static unsafe void FreeContactInfos(Standard.bbt* a)
        {
            if (*(int*)a != 0)
            {
                ReleaseContainerBase((Standard._Container_base0*)a);
                DestroyContactInfoRange(a, (gdb.ContactInfo_t*)(*(int*)a), (gdb.ContactInfo_t*)(*(int*)((int)a + 0x4)));
                delete(*(int*)a);
                *(int*)a = 0;
                *((int*)a + 0x1) = 0;
                *((int*)a + 0x2) = 0;
            }
        }
        
        internal static unsafe void SetWaypointContactInfos(gdb.Waypoint_t* a, Standard.bbt* aContactInfos)
        {
            // The contact info list is embedded at +0xc8. Its three 4-byte pointers fill 0xc8 to
            // 0xd3, directly before the country string at 0xd4.
            AssignContactInfoList((Standard.bbt*)&(*((byte*)a + 0xc8)), aContactInfos);
            // Every setter ends with MarkWaypointChanged, so the waypoint observes each field change. A new setter
            // should do the same.
            MarkWaypointChanged(a);
        }
        
        /// <summary>
        /// The country string spans 24 bytes, and 0xd4 + 0x18 = 0xec is where the postal code
        /// begins.
        /// </summary>
        internal static unsafe void SetWaypointCountry(gdb.Waypoint_t* a, Standard.NativeString* aCountry)
        {
            AssignStringIfDifferent((Standard.NativeString*)&(*((byte*)a + 0xd4)), aCountry);
            MarkWaypointChanged(a);
        }
        
        internal static unsafe void SetWaypointPostalCode(gdb.Waypoint_t* a, Standard.NativeString* aPostalCode)
        {
            AssignStringIfDifferent((Standard.NativeString*)&(*((byte*)a + 0xec)), aPostalCode);
            MarkWaypointChanged(a);
        }
        
        internal static unsafe void SetWaypointState(gdb.Waypoint_t* a, Standard.NativeString* aState)
        {
            AssignStringIfDifferent((Standard.NativeString*)&(*((byte*)a + 0x78)), aState);
            MarkWaypointChanged(a);
        }
        
        /// <summary>
        /// The city at +0x60 is followed directly by the state at +0x78 (0x60 + 0x18).
        /// </summary>
        internal static unsafe void SetWaypointCity(gdb.Waypoint_t* a, Standard.NativeString* aCity)
        {
            AssignStringIfDifferent((Standard.NativeString*)&(*((byte*)a + 0x60)), aCity);
            MarkWaypointChanged(a);
        }
        
        internal static unsafe void SetWaypointAddress(gdb.Waypoint_t* a, Standard.NativeString* aAddress)
        {
            AssignStringIfDifferent((Standard.NativeString*)&(*((byte*)a + 0xa0)), aAddress);
            MarkWaypointChanged(a);
        }
        
        /// <summary>
        /// The symbol is stored by value as an int at int index 0xd (byte offset 0x34), not through
        /// a pointer.
        /// </summary>
        internal static unsafe void SetWaypointSymbol(gdb.Waypoint_t* a, gdb.Symbol_t* aSymbol)
        {
            *((int*)a + 0xd) = *(int*)aSymbol;
            MarkWaypointChanged(a);
        }
        
        /// <summary>
        /// Deletes the heap value behind the slot and zeroes it. The comparison helpers treat a
        /// zero first int as empty, so the slot reads as empty afterwards.
        /// </summary>
        internal static unsafe void FreeDisplayMode(App.Core.bby* a)
        {
            delete(*(int*)a);
            *(int*)a = 0;
        }
        
        /// <summary>
        /// Same delete-and-zero step as FreeDisplayMode, for the slot IsSymbolEqualToOptional
        /// reads.
        /// </summary>
        internal static unsafe void FreeSymbol(App.Core.aga* a)
        {
            delete(*(int*)a);
            *(int*)a = 0;
        }
        
        /// <summary>
        /// Searches backward from _Off, clamped to the last index, for the last character that is
        /// not among the _Count characters at _Ptr. It returns that index, or uint.MaxValue when
        /// there is none or the string is empty. Example: "aab" with set "b" and a large _Off:
        /// index 2 matches and is passed, and index 1 holds 'a', which is not in the set, so 1 is
        /// returned.
        /// </summary>
        internal static unsafe uint FindCharIndexFromEnd(Standard.NativeString* a, char* _Ptr, uint _Off, uint _Count)
        {
            uint h = (uint)(*(int*)((int)a + 0x10));
            if (0U < h)
            {
                uint r;
                if (_Off < h)
                {
                    r = _Off;
                }
                else
                {
                    r = h - 1U;
                }
                uint g = (uint)(*(int*)((int)a + 0x14));
                char* n;
                // The size is read at +0x10 and the capacity at +0x14. Below a capacity of 8 the
                // characters live inline in the object; otherwise offset 0 holds a pointer to
                // them.
                if (8U <= g)
                {
                    n = (char*)(*(int*)a);
                }
                else
                {
                    n = (char*)a;
                }
                char* b = n + r;
                // With _Count 0 no character can be in the set, so the clamped start index is
                // returned at once.
                while (_Count != 0U)
                {
                    uint e = _Count;
                    char* c = _Ptr;
                    while (*c != *b)
                    {
                        c = c + 1;
                        e = e - 1U;
                        // Every set character differed from *b, so b's index is the answer.
                        if (0U >= e)
                        {
                            return (uint)(b - n);
                        }
                    }
                    // A match at index 0 leaves nothing further to the left, so no index
                    // qualifies.
                    if (b == n)
                    {
                        return uint.MaxValue;
                    }
                    b = b - 1;
                }
                return (uint)(b - n);
            }
            return uint.MaxValue;
        }
        
        /// <summary>
        /// Stores the handler pointer as a 32-bit int at byte offset 0x14.
        /// </summary>
        internal static unsafe void SetTimerHandler(bc.CallbackTimer_t* a, win.TimerEventIntf_t* aHandler)
        {
            *((int*)a + 0x5) = (int)aHandler;
        }
        
        /// <summary>
        /// The timer handle lives at +0xc. When a timer object exists it is disabled and the byte
        /// at +0x18 is cleared; with no timer object that byte is left as it is.
        /// </summary>
        internal static unsafe void StopTimer(bc.CallbackTimer_t* a)
        {
            ns* b = (ns*)((byte*)a + 0xc);
            if (GetTimerFromHandle(b) != null)
            {
                GetTimerFromHandle(b).Enabled = false;
                *((byte*)a + 0x18) = 0x0;
            }
        }
        
        /// <summary>
        /// Creates the delegate proxy on the first call and caches it in the handle slot at +4, so
        /// later calls return the same proxy. The slot must already hold a handle from
        /// AllocateGcHandle, because the setter converts the stored int back to a GCHandle.
        /// </summary>
        internal static unsafe bc.CallbackTimer_t.delegate_proxy_type GetTimerDelegate(msclr.delegate_map.@internal.ng* a, bc.CallbackTimer_t* pNativeTarget)
        {
            nr* b = (nr*)((byte*)a + 0x4);
            if (GetTimerProxy(b) == null)
            {
                SetGcHandleTarget(b, new bc.CallbackTimer_t.delegate_proxy_type(pNativeTarget));
            }
            return GetTimerProxy(b);
        }
        
        /// <summary>
        /// The result depends only on whether the handle slot holds a timer object, not on that
        /// timer's Enabled property.
        /// </summary>
        internal static unsafe string GetTimerEnabledText(msclr.nh* a)
        {
            return (GetTimerFromHandle((ns*)a) == null) ? msclr._detail_class._safe_false : msclr._detail_class._safe_true;
        }
        
        /// <summary>
        /// Passing the installed instance again does nothing, so a timer is not disposed while it
        /// stays installed. Otherwise the old timer, if any, is disposed before the new one,
        /// possibly null, becomes the target.
        /// </summary>
        internal static unsafe void ReplaceTimer(msclr.nh* a, System.Timers.Timer _new_ptr)
        {
            if ((object)GetTimerFromHandle((ns*)a) != (object)_new_ptr)
            {
                if (GetTimerFromHandle((ns*)a) != null)
                {
                    System.IDisposable disposable = GetTimerFromHandle((ns*)a);
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                SetTimerHandleTarget((ns*)a, _new_ptr);
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecuritySafeCritical()]
        internal static unsafe nr* AllocateGcHandle(nr* a)
        {
            // GCHandle.Alloc(null) gives a Normal handle with no target. Its value is kept as a
            // 32-bit int, the width every accessor here reads back.
            System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
            *((int*)a) = handlePtr.ToInt32();
            return a;
        }
        
        [System.Security.SecurityCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe void FreeGcHandle(nr* a)
        {
            // Frees the handle and writes 0, so the slot no longer refers to it and needs a new
            // allocation before the Get or Set helpers can use it.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe nr* SetGcHandleTarget(nr* a, bc.CallbackTimer_t.delegate_proxy_type t)
        {
            // Retargets the existing handle in place; the handle value stored in the slot does not
            // change.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = (object)t;
            return a;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.CallbackTimer_t.delegate_proxy_type GetTimerProxy(nr* a)
        {
            // Returns null while no target is set, which GetTimerDelegate treats as not yet
            // created.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.CallbackTimer_t.delegate_proxy_type)(handle.Target);
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.CallbackTimer_t.delegate_proxy_type GetTimerProxyCopy(nr* a)
        {
            // Reads the same slot in the same way as GetTimerProxy.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.CallbackTimer_t.delegate_proxy_type)(handle.Target);
        }
        
        [System.Security.SecurityCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe void FreeTimerHandle(ns* a)
        {
            // Same free-and-zero step as FreeGcHandle, for the slot that holds the
            // System.Timers.Timer.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Security.SecurityCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe ns* SetTimerHandleTarget(ns* a, System.Timers.Timer t)
        {
            // ReplaceTimer calls this only after disposing the previous timer.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = (object)t;
            return a;
        }
        
        internal static unsafe void InvalidateCanvasView(bc.Canvas_t* a)
        {
            // The map view handle is embedded at +0x34 in the canvas, and the view it targets is
            // asked to invalidate.
            GetMapView2dBase((bca*)&(*((byte*)a + 0x34))).InvalidateView();
        }
        
        /// <summary>
        /// Same lazy create-and-cache step as GetTimerDelegate, for the canvas proxy in the slot at
        /// +4.
        /// </summary>
        internal static unsafe bc.Canvas_t.delegate_proxy_type GetCanvasDelegate(msclr.delegate_map.@internal.aug* a, bc.Canvas_t* pNativeTarget)
        {
            aun* b = (aun*)((byte*)a + 0x4);
            if (GetCanvasProxy(b) == null)
            {
                SetCanvasHandleTarget(b, new bc.Canvas_t.delegate_proxy_type(pNativeTarget));
            }
            return GetCanvasProxy(b);
        }
        
        [System.Security.SecurityCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe void FreeMapViewHandle(bca* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.MapView2dBase_t GetMapView2dBase(bca* a)
        {
            // Casts the handle target to MapView2dBase_t, which InvalidateCanvasView then uses
            // directly.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.MapView2dBase_t)(h.Target);
        }
        
        [System.Security.SecuritySafeCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe aun* AllocateCanvasHandle(aun* a)
        {
            // Canvas proxy slots follow the same allocate, retarget, read and free cycle as the
            // timer proxy slots.
            System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
            *((int*)a) = handlePtr.ToInt32();
            return a;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe void FreeCanvasHandle(aun* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe aun* SetCanvasHandleTarget(aun* a, bc.Canvas_t.delegate_proxy_type t)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = (object)t;
            return a;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.Canvas_t.delegate_proxy_type GetCanvasProxy(aun* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.Canvas_t.delegate_proxy_type)(handle.Target);
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.Canvas_t.delegate_proxy_type GetCanvasProxyCopy(aun* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.Canvas_t.delegate_proxy_type)(handle.Target);
        }
        
        /// <summary>
        /// Accepts every request without reading a.
        /// </summary>
        internal static unsafe bool CanInstallCard(bc.CardInstall_t* a)
        {
            return true;
        }
        
        /// <summary>
        /// Takes devices in list order. The flag at +0x64 and the current-device slot at +0x60 are
        /// cleared first, so with an empty list the object is left with no current device.
        /// Otherwise the head of the list is read, removed at index 0 and passed to psd.
        /// </summary>
        internal static unsafe void ProcessNextDevice(bc.CardInstall_t* a)
        {
            *((byte*)a + 0x64) = 0x0;
            SetMapDeviceHandleTarget((ya*)&(*((byte*)a + 0x60)), null);
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x68));
            if (GetDeviceList((yb*)b).Count != 0)
            {
                // Current is read before RemoveAt, and the enumerator is not used again after the
                // list changes.
                System.Collections.Generic.IEnumerator<bc.MapDevice_t> c = (System.Collections.Generic.IEnumerator<bc.MapDevice_t>)(GetDeviceList((yb*)b).GetEnumerator());
                c.MoveNext();
                bc.MapDevice_t mapDevice = c.Current;
                GetDeviceList((yb*)b).RemoveAt(0);
                psd(a, mapDevice);
            }
        }
        
        internal static unsafe void CancelCardInstall(bc.CardInstall_t* a)
        {
            // The byte at +0x8 guards the cancel, so a second call finds it 0 and does nothing.
            if (*((byte*)a + 0x8) != 0)
            {
                *((byte*)a + 0x8) = 0x0;
                // If a points 0x5c bytes into the object passed to xxk, then +0x4 here is that
                // object's +0x60 and +0x8 is its +0x64: the device slot and flag used by
                // ProcessNextDevice and the other card install callbacks.
                bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x4));
                if (GetMapDeviceTarget((ya*)b) != null)
                {
                    // Abort runs before the slot is cleared, while the device is still reachable
                    // through it.
                    GetMapDeviceProgress((ya*)b).ProgressControl.Abort();
                    SetMapDeviceHandleTarget((ya*)b, null);
                }
                xxk((gdx.Card.Install_t*)&(*((byte*)a - 0x5c)));
            }
        }
        
        /// <summary>
        /// Each progress callback reads the current device from the slot at +0x60 and does nothing
        /// when it is empty, as it is right after ProcessNextDevice clears it.
        /// </summary>
        internal static unsafe void OnNewProductAvailable(bc.CardInstall_t* a, uint aProductId)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null)
            {
                GetMapDeviceProgress((ya*)b).NewProductAvailableForDisplay();
            }
        }
        
        internal static unsafe void OnDisplayItemNameUpdate(bc.CardInstall_t* a, uint aProductId)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null)
            {
                GetMapDeviceProgress((ya*)b).UpdateDisplayItemName();
            }
        }
        
        /// <summary>
        /// Also requires a progress control. The control is set to 100 with its error flag on, the
        /// converted reason becomes its status message, and then the device's abort object is
        /// cleared.
        /// </summary>
        internal static unsafe void OnInstallError(bc.CardInstall_t* a, Standard.NativeString* aReason)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null && GetMapDeviceProgress((ya*)b).ProgressControl != null)
            {
                GetMapDeviceProgress((ya*)b).ProgressControl.Value = 100;
                GetMapDeviceProgress((ya*)b).ProgressControl.Error = true;
                string s = ToManagedStringOrNull(aReason);
                GetMapDeviceProgress((ya*)b).ProgressControl.StatusMessage = s;
                GetMapDeviceProgress((ya*)b).ClearAbortObject();
            }
        }
        
        internal static unsafe void OnFilteredProducts(bc.CardInstall_t* a)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null)
            {
                GetMapDeviceProgress((ya*)b).SetFiltered();
            }
        }
        
        /// <summary>
        /// Success and error call separate cleanup methods on the device object.
        /// </summary>
        internal static unsafe void OnProductSuccess(bc.CardInstall_t* a)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null)
            {
                GetMapDeviceProgress((ya*)b).CleanupAfterProductSuccess();
            }
        }
        
        internal static unsafe void OnProductError(bc.CardInstall_t* a)
        {
            bc.CardInstall_t* b = (bc.CardInstall_t*)&(*((byte*)a + 0x60));
            if (GetMapDeviceTarget((ya*)b) != null)
            {
                GetMapDeviceProgress((ya*)b).CleanupAfterProductError();
            }
        }
        
        [System.Security.SecuritySafeCritical()]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static unsafe ya* AllocateMapDeviceHandle(ya* a)
        {
            // Device slots use the same cycle. SetMapDeviceHandleTarget with null empties the slot
            // without freeing the handle, which is how ProcessNextDevice and CancelCardInstall
            // drop the current device.
            System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
            *((int*)a) = handlePtr.ToInt32();
            return a;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe void FreeMapDeviceHandle(ya* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe ya* SetMapDeviceHandleTarget(ya* a, bc.MapDevice_t t)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Target = (object)t;
            return a;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.MapDevice_t GetMapDeviceTarget(ya* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.MapDevice_t)(h.Target);
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.MapDevice_t GetMapDeviceProgress(ya* a)
        {
            // Reads the same target as GetMapDeviceTarget; the callbacks use the two
            // interchangeably.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.MapDevice_t)(h.Target);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe void FreeDeviceListHandle(yb* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe System.Collections.Generic.List<bc.MapDevice_t> GetDeviceList(yb* a)
        {
            // Holds the device queue consumed by ProcessNextDevice; the cast requires a
            // List<MapDevice_t> target.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)p;
            return (System.Collections.Generic.List<bc.MapDevice_t>)(h.Target);
        }
        
        internal static unsafe void DeallocateTreeNode(Standard.bcj* a, Standard.bck* _Pnode)
        {
            delete((void*)_Pnode);
        }
        
        internal static unsafe void DeallocateBuffer(Standard.bci* a)
        {
            delete(*(int*)a);
        }
        
        /// <summary>
        /// A node whose byte at +0xd is non-zero ends the walk, so passing such a node does
        /// nothing. Otherwise the subtree at +8 is destroyed recursively and the pointer at offset
        /// 0 is followed by the loop, so recursion depth grows only along the +8 links.
        /// </summary>
        internal static unsafe void DestroyTreeNodes(Standard.bce* a, Standard.bck* _Rootnode)
        {
            Standard.bck* b = _Rootnode;
            if (*((byte*)_Rootnode + 0xd) == 0)
            {
                do
                {
                    DestroyTreeNodes(a, (Standard.bck*)(*((int*)b + 0x2)));
                    b = (Standard.bck*)(*(int*)b);
                    // b was read from the node before deletion, so the walk continues from a valid
                    // pointer while _Rootnode still names the node being freed.
                    delete((void*)_Rootnode);
                    _Rootnode = b;
                }
                while (*((byte*)b + 0xd) == 0);
            }
        }
        
        /// <summary>
        /// The destination's three pointers are zeroed, then take over the source's buffer. The
        /// source is then zeroed so it no longer refers to the buffer a now owns.
        /// </summary>
        internal static unsafe Standard.ju* MoveAssignContainer(Standard.ju* a, Standard.ju* _Right)
        {
            *(int*)a = 0;
            *((int*)a + 0x1) = 0;
            *((int*)a + 0x2) = 0;
            xej((Standard._Container_base0*)a, (Standard._Container_base0*)_Right);
            *(int*)a = *(int*)_Right;
            *((int*)a + 0x1) = *((int*)_Right + 0x1);
            *((int*)a + 0x2) = *((int*)_Right + 0x2);
            *(int*)_Right = 0;
            *((int*)_Right + 0x1) = 0;
            *((int*)_Right + 0x2) = 0;
            return a;
        }
        
        internal static unsafe Standard.acq* InsertValueAt(Standard.ju* a, Standard.acq* b, Standard.ds _Where, Standard.NativeString* _Val)
        {
            // Inserts one copy of _Val (count 0x1U) at _Where through puc; b is the caller's
            // result slot and is returned as given.
            puc(a, b, _Where, 0x1U, _Val);
            return b;
        }
        
        internal static unsafe Standard.bco* PartitionRange(Standard.bco* a, Standard.NativeString* _First, Standard.NativeString* _Last, Standard.SamplePredicate _Pred)
        {
            // Strings are 24 bytes, so the middle is found in whole elements. For 10 elements the
            // span of 240 bytes gives 240 / 24 / 2 = 5, so _Mid is element 5.
            Standard.NativeString* _Mid = (Standard.NativeString*)((byte*)_First + ((byte*)_Last - (byte*)_First) / 24 / 2 * 24);
            // The third argument is the last element itself, so MedianOfThreeSort works on an
            // inclusive range and leaves the sampled median at _Mid as the pivot.
            MedianOfThreeSort(_First, _Mid, (Standard.NativeString*)((byte*)_Last - 0x18), _Pred);
            // [i, last) starts as just the pivot and grows over neighbours equivalent to it, first
            // to the left and then to the right.
            Standard.NativeString* i = _Mid;
            Standard.NativeString* last = (Standard.NativeString*)((byte*)_Mid + 0x18);
            if (_First < i)
            {
                while (CompareStrings((Standard.NativeString*)((byte*)i - 0x18), i) >= 0 && CompareStrings(i, (Standard.NativeString*)((byte*)i - 0x18)) >= 0)
                {
                    i = (Standard.NativeString*)((byte*)i - 0x18);
                    if (_First >= i)
                    {
                        break;
                    }
                }
            }
            if (last < _Last)
            {
                while (!IsLessThan(last, i) && !IsLessThan(i, last))
                {
                    last = (Standard.NativeString*)((byte*)last + 0x18);
                    if (last >= _Last)
                    {
                        break;
                    }
                }
            }
            Standard.NativeString* next = last;
            Standard.NativeString* i2 = i;
            // Three-way partition: on exit, [_First, i) holds elements less than the pivot, [i,
            // last) elements equivalent to it, and [last, _Last) greater ones. *i is a
            // pivot-equivalent element throughout.
            while (true)
            {
                if (next < _Last)
                {
                    do
                    {
                        // Right scan: greater elements are skipped, equivalent ones are swapped
                        // onto the end of the equal block, and a smaller one stops the scan.
                        if (!IsLessThan(i, next))
                        {
                            if (IsLessThan(next, i))
                            {
                                break;
                            }
                            Standard.NativeString* xright = last;
                            last = (Standard.NativeString*)((byte*)last + 0x18);
                            if (xright != next)
                            {
                                SwapElements((Standard.NativeString*)((byte*)last - 0x18), next);
                            }
                        }
                        next = (Standard.NativeString*)((byte*)next + 0x18);
                    }
                    while (next < _Last);
                }
                if (_First < i2)
                {
                    Standard.NativeString* prev = (Standard.NativeString*)((byte*)i2 - 0x18);
                    do
                    {
                        // Left scan mirrors it: smaller elements are skipped, equivalent ones join
                        // the front of the equal block, and a greater one stops the scan.
                        if (!IsLessThan(prev, i))
                        {
                            if (IsLessThan(i, prev))
                            {
                                break;
                            }
                            i = (Standard.NativeString*)((byte*)i - 0x18);
                            if (i != prev)
                            {
                                SwapElements(i, prev);
                            }
                        }
                        i2 = (Standard.NativeString*)((byte*)i2 - 0x18);
                        prev = (Standard.NativeString*)((byte*)prev - 0x18);
                    }
                    while (_First < i2);
                }
                // Left side exhausted but a smaller element waits at next: the equal block shifts
                // right by one and that element lands just before it.
                if (i2 == _First)
                {
                    if (next == _Last)
                    {
                        break;
                    }
                    if (last != next)
                    {
                        SwapElements(i, last);
                    }
                    last = (Standard.NativeString*)((byte*)last + 0x18);
                    SwapElements(i, next);
                    i = (Standard.NativeString*)((byte*)i + 0x18);
                    next = (Standard.NativeString*)((byte*)next + 0x18);
                }
                else if (next == _Last)
                {
                    // Right side exhausted with a greater element at i2 - 1: the equal block
                    // shifts left by one and that element lands just after it.
                    i2 = (Standard.NativeString*)((byte*)i2 - 0x18);
                    i = (Standard.NativeString*)((byte*)i - 0x18);
                    if (i2 != i)
                    {
                        SwapElements(i2, i);
                    }
                    last = (Standard.NativeString*)((byte*)last - 0x18);
                    SwapElements(i, last);
                }
                else
                {
                    // Both scans stopped on misplaced elements, so the two trade places.
                    i2 = (Standard.NativeString*)((byte*)i2 - 0x18);
                    SwapElements(next, i2);
                    next = (Standard.NativeString*)((byte*)next + 0x18);
                }
            }
            *(int*)a = (int)i;
            *((int*)a + 0x1) = (int)last;
            // a now holds the bounds of the equal block as two 32-bit pointers.
            return a;
        }
        
        internal static unsafe void MedianOfThreeSort(Standard.NativeString* _First, Standard.NativeString* _Mid, Standard.NativeString* _Last, Standard.SamplePredicate _Pred)
        {
            int _Piece, _Piece2;
            Standard.NativeString* lastPiece;
            uint _Step;
            // _Last is the last element, so count is one less than the number of elements. Above
            // 40 a ninther is used: for count 80 the step is (80 + 1) / 8 = 10, so three spread
            // triples are sorted. Their medians at _First + 10, _Mid and _Last - 10 are then
            // sorted into _Mid.
            int count = (int)(((byte*)_Last - (byte*)_First) / 24);
            if (40 < count)
            {
                _Step = (uint)(((count + 1) / 8));
                _Piece2 = (int)_Step * 48;
                _Piece = (int)_Step * 24;
                SortThreeElements(_First, (Standard.NativeString*)((byte*)_First + _Piece), (Standard.NativeString*)((byte*)_First + _Piece2), _Pred);
                SortThreeElements((Standard.NativeString*)((byte*)_Mid - _Piece), _Mid, (Standard.NativeString*)((byte*)_Mid + _Piece), _Pred);
                lastPiece = (Standard.NativeString*)((byte*)_Last - _Piece);
                SortThreeElements((Standard.NativeString*)((byte*)_Last - _Piece2), lastPiece, _Last, _Pred);
                SortThreeElements((Standard.NativeString*)((byte*)_First + _Piece), _Mid, lastPiece, _Pred);
            }
            else
            {
                SortThreeElements(_First, _Mid, _Last, _Pred);
            }
        }
        
        internal static unsafe void SortThreeElements(Standard.NativeString* _First, Standard.NativeString* _Mid, Standard.NativeString* _Last, Standard.SamplePredicate _Pred)
        {
            // At most three swaps leave first, mid and last ordered under IsLessThan, with the
            // median at _Mid.
            if (IsLessThan(_Mid, _First))
            {
                SwapElements(_Mid, _First);
            }
            if (IsLessThan(_Last, _Mid))
            {
                SwapElements(_Last, _Mid);
                if (IsLessThan(_Mid, _First))
                {
                    SwapElements(_Mid, _First);
                }
            }
        }
        
        /// <summary>
        /// Sifts the hole down a max-heap of 24-byte strings, moving the larger child up at each
        /// level. It then pushes _Val back up from the final hole toward _Top. _Idx starts as the
        /// right child, 2 * hole + 2, and drops to the left child when the right is less.
        /// </summary>
        internal static unsafe void AdjustHeap(Standard.NativeString* _First, int _Hole, int _Bottom, Standard.NativeString* _Val, Standard.SamplePredicate _Pred)
        {
            int _Idx;
            int _Top = _Hole;
            _Idx = _Hole * 2 + 2;
            if (_Idx < _Bottom)
            {
                do
                {
                    Standard.NativeString* child = (Standard.NativeString*)((byte*)_First + _Idx * 24);
                    if (IsLessThan(child, (Standard.NativeString*)((byte*)child - 0x18)))
                    {
                        _Idx = _Idx - 1;
                    }
                    ReplaceString((Standard.NativeString*)((byte*)_First + _Hole * 24), (Standard.NativeString*)((byte*)_First + _Idx * 24));
                    _Hole = _Idx;
                    _Idx = _Idx * 2 + 2;
                }
                while (_Idx < _Bottom);
            }
            // Only a left child remains when the right index equals _Bottom. With _Bottom 6 and
            // hole 2, element 5 moves into slot 2 and the hole becomes 5.
            if (_Idx == _Bottom)
            {
                ReplaceString((Standard.NativeString*)((byte*)_First + _Hole * 24), (Standard.NativeString*)((byte*)_First + _Bottom * 24 - 0x18));
                _Hole = _Bottom - 1;
            }
            PushHeap(_First, _Hole, _Top, _Val, _Pred);
        }
        
        /// <summary>
        /// A self-swap is skipped. After xej and SwapStringHeads, the words at bytes +0x10 and
        /// +0x14, the size and capacity read by FindCharIndexFromEnd, are exchanged.
        /// </summary>
        internal static unsafe void SwapElements(Standard.NativeString* a, Standard.NativeString* _Right)
        {
            if ((int)a != (int)_Right)
            {
                xej((Standard._Container_base0*)a, (Standard._Container_base0*)_Right);
                SwapStringHeads(a, _Right);
                uint _Tmp;
                uint _Tmp2 = (uint)(*((int*)a + 0x4));
                *((int*)a + 0x4) = *((int*)_Right + 0x4);
                *((int*)_Right + 0x4) = (int)_Tmp2;
                _Tmp = (uint)(*((int*)a + 0x5));
                *((int*)a + 0x5) = *((int*)_Right + 0x5);
                *((int*)_Right + 0x5) = (int)_Tmp;
            }
        }
        
        /// <summary>
        /// Moves parents down while they are less than _Val, then stores _Val in the last hole,
        /// with _Top bounding the climb. Example: hole 5 and top 0 test parent 2, then parent 0.
        /// </summary>
        internal static unsafe void PushHeap(Standard.NativeString* _First, int _Hole, int _Top, Standard.NativeString* _Val, Standard.SamplePredicate _Pred)
        {
            int _Parent = (_Hole - 1) / 2;
            if (_Top < _Hole)
            {
                do
                {
                    Standard.NativeString* parent = (Standard.NativeString*)((byte*)_First + _Parent * 24);
                    if (!IsLessThan(parent, _Val))
                    {
                        break;
                    }
                    ReplaceString((Standard.NativeString*)((byte*)_First + _Hole * 24), parent);
                    _Hole = _Parent;
                    _Parent = (_Parent - 1) / 2;
                }
                while (_Top < _Hole);
            }
            ReplaceString((Standard.NativeString*)((byte*)_First + _Hole * 24), _Val);
        }
        
        /// <summary>
        /// Both city finder impls keep their CityFinder_t at +4 and return an interior pointer,
        /// which is valid only while the impl object exists.
        /// </summary>
        internal static unsafe fnd.CityFinder_t* GetMdrCityFinder(bc.MdrCityFinderImpl_t* a)
        {
            return (fnd.CityFinder_t*)&(*((byte*)a + 0x4));
        }
        
        internal static unsafe fnd.CityFinder_t* GetMdbCityFinder(bc.MdbCityFinderImpl_t* a)
        {
            return (fnd.CityFinder_t*)&(*((byte*)a + 0x4));
        }
        
        internal static bc.CloudStorageManager_t GetCloudStorageManagerInstance()
        {
            return bc.CloudStorageManager_t.Instance;
        }
        
        /// <summary>
        /// Passes the event handle straight to pvj.
        /// </summary>
        internal static unsafe void OnCloudStorageEvent(bc.CloudStorageManagerClient_t* a, App.Core.NativeIntHandle* A_0)
        {
            pvj(A_0);
        }
        
        internal static unsafe bc.CloudStorageManagerEvents_t GetCloudStorageEvents(bc.CloudStorageManagerClient_t* a)
        {
            // The client reaches its events object through a handle slot at +4.
            return GetCloudStorageEventsTarget((bcv*)&(*((byte*)a + 0x4)));
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Security.SecurityCritical()]
        internal static unsafe void FreeCloudEventsHandle(bcv* a)
        {
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)p;
            handle.Free();
            *((int*)a) = 0;
        }
        
        [System.Security.SecuritySafeCritical()]
        internal static unsafe bc.CloudStorageManagerEvents_t GetCloudStorageEventsTarget(bcv* a)
        {
            // Casts the handle target to CloudStorageManagerEvents_t for GetCloudStorageEvents.
            System.IntPtr p = new System.IntPtr(*(int*)a);
            System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)p;
            return (bc.CloudStorageManagerEvents_t)(h.Target);
        }
    }
