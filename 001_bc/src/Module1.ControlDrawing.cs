/*
 * Bridges native map and search structures to managed WinForms code and draws parts of a custom
 * tree-list item. The low-level helpers read native vectors, strings and reference-counted
 * pointers through raw byte offsets, and they copy, move, free and compare their contents. A
 * native properties bridge keeps a GCHandle at offset 8; each Show method resolves that handle to
 * the managed display provider and forwards the call to it. The drawing helpers share one
 * RectangleF passed by ref: DrawBranch, DrawDropDownArrow and DrawParentBranches each draw at its
 * left edge and then move its X right and shrink its Width, so the next drawing step starts after
 * them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// Empty on purpose; the move below still calls it so that every container move goes through
    /// the same base step.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    internal static unsafe void SwapContainerBase(Standard._Container_base0* p0, Standard._Container_base0* p1) { } // _Container_base0 holds nothing to swap

    /// <summary>
    /// Compares the two result addresses, not their contents, so a tie is settled by where each
    /// result lies in memory.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TieBreakGreater(fnd.ScoredResult_t* p0, fnd.ScoredResult_t* p1) => p0 > p1; // results that score alike keep the search engine's order

    /// <summary>
    /// Mirror of TieBreakGreater: when scores tie, the lower address ranks first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TieBreakLess(fnd.ScoredResult_t* p0, fnd.ScoredResult_t* p1) => p0 < p1;

    /// <summary>
    /// Appends a copy of *_Val to a native vector of 24-byte elements, growing it first when it is
    /// full. The vector stores first, last and end pointers at offsets 0, 4 and 8, and this code
    /// reads them as 32-bit ints. The new element goes at the old last slot, and last then moves on
    /// by 24.
    /// </summary>
    internal static unsafe void PushBackElement(Standard.NativeVector3* a, Standard.VectorElement* _Val)
    {
        Standard.VectorElement* element;
        Standard.VectorElement* source;
        // Last is read before any growth, so the inside test below checks _Val against the current
        // storage.
        uint last = (uint)*(int*)((byte*)a + 4);
        // True when _Val points into this vector's own storage, for example when the caller pushes
        // a copy of an existing element.
        bool inside = (uint)_Val < last && (uint)*(int*)a <= (uint)_Val;

        if (inside)
        {
            // The index is taken before growing because GrowVector may move the storage and leave
            // _Val pointing at freed memory. For example, first 0x1000 and _Val 0x1030 give index
            // 2.
            int index = ((int)_Val - *(int*)a) / 24;
            // Last equal to end means there is no spare capacity.
            if ((int)last == *(int*)((byte*)a + 8))
                GrowVector(a, 1u);

            // The source is found again from the index against the new first pointer, so it is
            // valid after a reallocation.
            source = (Standard.VectorElement*)(index * 24 + *(int*)a);
            element = (Standard.VectorElement*)*(int*)((byte*)a + 4);
            // Stays false only if the copy throws; the finally block then frees the slot before
            // the exception goes on.
            bool constructed = false;
            try
            {
                if (element != null)
                {
                    CopyPoint2D((Standard.Point2D*)element, (Standard.Point2D*)source);
                    *((byte*)element + 16) = *((byte*)source + 16);
                }
                constructed = true;
            }
            finally
            {
                // Reached only on the exception path; on success the slot stays in place and
                // counts as part of the vector.
                if (!constructed)
                    delete((void*)element, (void*)element);
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 24;
        }
        else
        {
            // Same growth step as above, but here _Val lies outside the storage, so it cannot be
            // moved by a reallocation.
            if ((int)last == *(int*)((byte*)a + 8))
                GrowVector(a, 1u);

            element = (Standard.VectorElement*)*(int*)((byte*)a + 4);
            bool constructed = false;
            try
            {
                if (element != null)
                {
                    *(double*)element = *(double*)_Val;
                    *(double*)((byte*)element + 8) = *(double*)((byte*)_Val + 8);
                    *((byte*)element + 16) = *((byte*)_Val + 16);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)element, (void*)element);
            }
            *(int*)((byte*)a + 4) = *(int*)((byte*)a + 4) + 24;
        }
    }

    /// <summary>
    /// Releases the vector's storage through TidyVector. The element destructors are not run, so
    /// this suits only element types that need no destruction.
    /// </summary>
    internal static unsafe void DestroyVector(Standard.NativeVector3* a)
    {
        TidyVector(a);
    }

    /// <summary>
    /// Writes the vector's last pointer into iterator b and returns b, so the iterator points one
    /// past the final element.
    /// </summary>
    internal static unsafe Standard.VectorIterator* GetVectorEnd(Standard.NativeVector3* a, Standard.VectorIterator* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    /// <summary>
    /// Takes over _Right's three storage pointers and zeroes them in _Right. Because of that, a
    /// later TidyVector on _Right finds first == 0 and frees nothing, and the buffer is owned only
    /// by a.
    /// </summary>
    internal static unsafe void MovePointVector(Standard.PointVector* a, Standard.PointVector* _Right, Standard.MoveTag moveTag)
    {
        // The base swap runs before the pointers are copied.
        SwapContainerBase((Standard._Container_base0*)a, (Standard._Container_base0*)_Right);
        *(int*)a = *(int*)_Right;
        *(int*)((byte*)a + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)a + 8) = *(int*)((byte*)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        *(int*)((byte*)_Right + 8) = 0;
    }

    /// <summary>
    /// Frees the vector buffer and resets first, last and end to zero, so a second call or a later
    /// DestroyVector does nothing.
    /// </summary>
    internal static unsafe void TidyVector(Standard.NativeVector3* a)
    {
        // An empty vector that has never allocated has first == 0 and is skipped.
        if (*(int*)a != 0)
        {
            // The container base is released before the buffer it refers to is deleted.
            ReleaseContainerBase((Standard._Container_base0*)a);
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    /// <summary>
    /// Stores only the element pointer; the iterator keeps nothing of the vector, so it is no more
    /// than a raw position.
    /// </summary>
    internal static unsafe Standard.ElementIterator* InitElementIterator(Standard.ElementIterator* a, Standard.VectorElement* _Parg, Standard._Container_base0* _Pvector)
    {
        *(int*)a = (int)_Parg;
        return a;
    }

    /// <summary>
    /// Copies the two doubles into the x and y fields at offsets 0 and 8 and returns a for
    /// chaining.
    /// </summary>
    internal static unsafe Standard.Point2D* InitPoint2D(Standard.Point2D* a, double* _Val1, double* _Val2)
    {
        *(double*)a = *_Val1;
        *(double*)((byte*)a + 8) = *_Val2;
        return a;
    }

    internal static unsafe void DestroyPropertiesDisplayProviderIntf(map.PropertiesDisplayProviderIntf_t* a)
    {
    }

    /// <summary>
    /// Each Show method reads the GCHandle held at offset 8 of the native bridge, gets the managed
    /// provider from it and passes the native arguments on without changing them.
    /// </summary>
    internal static unsafe void ShowAddressProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_nrst_adr_tag_type* aAddressInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).AddressProperties(aName, aNearestPos, aAddressInfo, aMap);
    }

    internal static unsafe void ShowPoiProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, mpl.Point_t* aPoint, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).PoiProperties(aName, aPoint, aExtendedInfo, aMap);
    }

    internal static unsafe void ShowExitProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).ExitProperties(aName, aNearestPos, aExtendedInfo, aMap);
    }

    internal static unsafe void ShowRecommendedRouteProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).RecommendedRouteProperties(aName, aNearestPos, aAuxInfo);
    }

    internal static unsafe void ShowDepthHeightProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).DepthHeightProperties(aName, aNearestPos, aAuxInfo);
    }

    internal static unsafe void ShowIsoDangerProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, [MarshalAs(UnmanagedType.U1)] bool isPoint, ushort aType, byte aSubtype, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).IsoDangerProperties(aName, aNearestPos, isPoint, aType, aSubtype, aAuxInfo);
    }

    internal static unsafe void ShowMarineFacilityProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).MarineFacilityProperties(aName, aNearestPos, aExtendedInfo, aMap);
    }

    internal static unsafe void ShowMarineLightProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).MarineLightProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ShowMarineBuoyProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).MarineBuoyProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ShowTideProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, uint aTideStationId, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8));
    }

    internal static unsafe void ShowFacilityProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).FacilityProperties(aName, aNearestPos, aAuxInfo);
    }

    internal static unsafe void ShowParagraphProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        // Only the 32-bit value at offset 4 of aAuxInfo is passed on, not the whole aux record.
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).ParagraphProperties(aName, aNearestPos, (uint)(*(int*)((byte*)aAuxInfo + 4)), aMap);
    }

    internal static unsafe void ShowAuxProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8));
    }

    internal static unsafe void ShowPhotoRefProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).PhotoRefProperties(aName, aNearestPos, aAuxInfo, aMap);
    }

    internal static unsafe void ShowLocalNavaidProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, mpl.Point_t* aPoint, mpl.Map_t* aMap)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).LocalNavaidProperties(aName, aPoint, aMap);
    }

    internal static unsafe void ShowSimpleProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, Standard.NativeString* aSecondLine)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).SimpleProperties(aName, aNearestPos, aSecondLine);
    }

    /// <summary>
    /// Passes on the same three values as the other overload, so aType and aSubtype have no effect
    /// on what is shown.
    /// </summary>
    internal static unsafe void ShowSimpleProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, ushort aType, byte aSubtype, Standard.NativeString* aSecondLine)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).SimpleProperties(aName, aNearestPos, aSecondLine);
    }

    internal static unsafe void ShowClearanceProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, MDB_lcl_clear_info_tag_type* aClearInfo, geo.Position_t* aNearestPos)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).ClearanceProperties(aName, aClearInfo, aNearestPos);
    }

    internal static unsafe void ShowAreaHighlightProperties(at.PropertiesDisplayProviderBridge_t* a, Standard.NativeString* aName, geo.Position_t* aNearestPos, mpl.Area_t* aArea)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).AreaHighlightProperties(aName, aNearestPos, aArea);
    }

    internal static unsafe void ShowYelpProperties(at.PropertiesDisplayProviderBridge_t* a, fnd.YelpResult_t* aYelpResult)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).YelpProperties(aYelpResult);
    }

    internal static unsafe void HideProperties(at.PropertiesDisplayProviderBridge_t* a)
    {
        GetPropertiesDisplayProvider((ManagedHandle*)((byte*)a + 8)).HideProperties();
    }

    internal static unsafe void DestroyHolder(App.Core.HolderObject* a)
    {
        DestroyHolderBase((Standard.HolderBase*)a);
    }

    internal static unsafe void DestroyNodeHolder(Standard.NodeHolder* a)
    {
        delete((void*)*(int*)a);
    }

    internal static unsafe void DestroyBufferHolder(Standard.BufferHolder* a)
    {
        delete((void*)*(int*)a);
    }

    /// <summary>
    /// Frees the GCHandle whose value is stored in the slot and then zeroes the slot. After this,
    /// GetPropertiesDisplayProvider must not be called on the same slot.
    /// </summary>
    [SecurityCritical()]
    [DebuggerStepThrough()]
    internal static unsafe void FreeManagedHandle(ManagedHandle* a)
    {
        // The slot holds the handle as a 32-bit int, and it is widened back to an IntPtr before it
        // is turned into a GCHandle.
        IntPtr pointer = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Turns the stored handle back into its target and casts it to the provider type. The handle
    /// must still be allocated, and its target must be a PropertiesDisplayProvider_t, or the cast
    /// fails.
    /// </summary>
    [SecuritySafeCritical()]
    internal static unsafe bc.PropertiesDisplayProvider_t GetPropertiesDisplayProvider(ManagedHandle* a)
    {
        IntPtr pointer = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)pointer;
        return (bc.PropertiesDisplayProvider_t)handle.Target;
    }

    /// <summary>
    /// Deletes only the node memory; the allocator argument takes no part in it.
    /// </summary>
    internal static unsafe void FreeListNode(Standard.ListAllocator* a, Standard.ListNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Sets alignment and font for the current selection and then replaces that selection with
    /// aText, so the text is inserted at the caret with this formatting. Every case builds a new
    /// font at the box's own point size.
    /// </summary>
    internal static void AppendTextEntity(RichTextBox aTextBox, string aText, mpl.TextEntity_t.Type_t aType)
    {
        switch (aType)
        {
            case mpl.TextEntity_t.Type_t.eLeft:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            case mpl.TextEntity_t.Type_t.eRight:
                aTextBox.SelectionAlignment = HorizontalAlignment.Right;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            case mpl.TextEntity_t.Type_t.eCenter:
                aTextBox.SelectionAlignment = HorizontalAlignment.Center;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            // RichTextBox has no justified alignment, so justified text is shown left-aligned.
            case mpl.TextEntity_t.Type_t.eJustified:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
            // The only case that uses a monospace family, so that column layouts stay aligned.
            case mpl.TextEntity_t.Type_t.eFixedWidth:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericMonospace, aTextBox.Font.SizeInPoints);
                break;
            default:
                aTextBox.SelectionAlignment = HorizontalAlignment.Left;
                aTextBox.SelectionFont = new Font(FontFamily.GenericSansSerif, aTextBox.Font.SizeInPoints);
                break;
        }
        // Assigning SelectedText inserts the text with the selection formatting set above.
        aTextBox.SelectedText = aText;
    }

    /// <summary>
    /// Writes the name in bold followed by ": ", then the value in the box's normal font and a
    /// newline. For example, Depth and 12 m give a line reading Depth: 12 m with only Depth: in
    /// bold.
    /// </summary>
    internal static void AppendNameValue(RichTextBox aTextBox, string aName, string aValue)
    {
        aTextBox.SelectionFont = new Font(aTextBox.Font, FontStyle.Bold);
        aTextBox.SelectedText = aName + ": ";
        aTextBox.SelectionFont = aTextBox.Font;
        aTextBox.SelectedText = aValue + Environment.NewLine;
    }

    /// <summary>
    /// Finds the last occurrence of the _Count characters at _Ptr that starts at or before _Off. It
    /// returns the start index, or uint.MaxValue when there is no match. The size is read from
    /// offset 16 and the capacity from offset 20.
    /// </summary>
    internal static unsafe uint FindLast(Standard.NativeString* a, char* _Ptr, uint _Off, uint _Count)
    {
        uint size;

        // An empty pattern matches at min(_Off, size). For example, size 6 with _Off 10 returns 6.
        if (_Count == 0u)
        {
            size = (uint)*(int*)((byte*)a + 16);
            if (_Off < size)
                return _Off;
            return size;
        }

        size = (uint)*(int*)((byte*)a + 16);
        // A pattern longer than the string cannot match and falls through to uint.MaxValue.
        if (_Count <= size)
        {
            uint start = size - _Count;
            if (_Off < start)
                start = _Off;

            // With a capacity of 8 or more the characters are on the heap, at the pointer stored
            // at offset 0; below that they sit inline in the string object itself.
            char* data = 8u <= (uint)*(int*)((byte*)a + 20) ? (char*)*(int*)a : (char*)a;
            char* current = data + start;
            // Scans backward from the latest possible start, checking the first character before
            // the full compare. For example, in abcabc, searching bc from _Off 3 starts at index
            // 3, fails at 3 and 2, and matches at 1.
            while (*current != *_Ptr || CompareChars(current, _Ptr, _Count) != 0)
            {
                if (current == data)
                    return uint.MaxValue;
                current--;
            }
            return (uint)(current - data);
        }

        return uint.MaxValue;
    }

    /// <summary>
    /// Destroys and deletes the text entity held at offset 204 of the owner, then zeroes the field
    /// so a second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseTextEntity(App.Core.TextEntityOwner* a)
    {
        mpl.TextEntity_t* entity = (mpl.TextEntity_t*)*(int*)((byte*)a + 204);
        if (entity != null)
        {
            DestroyOverlayId((Standard.NativeOverlayId*)entity, true, 0u);
            delete((void*)entity);
        }
        *(int*)((byte*)a + 204) = 0;
    }

    /// <summary>
    /// Orders results by GetScore and breaks ties by address, so two different results never
    /// compare as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ScoredResultLess(fnd.ScoredResult_t* a, fnd.ScoredResult_t* aRhs)
    {
        // For example, two results that both score 5 are ordered by TieBreakLess, which uses their
        // addresses.
        if (GetScore(a) == GetScore(aRhs))
            return TieBreakLess(a, aRhs);
        return GetScore(a) < GetScore(aRhs);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ScoredResultGreater(fnd.ScoredResult_t* a, fnd.ScoredResult_t* aRhs)
    {
        if (GetScore(a) == GetScore(aRhs))
            return TieBreakGreater(a, aRhs);
        return GetScore(a) > GetScore(aRhs);
    }

    /// <summary>
    /// Only the ScoredResult_t base part is destroyed; the pointer is cast to the base type.
    /// </summary>
    internal static unsafe void DestroyTripScoredResult(fnd.TripScoredResult_t* a)
    {
        DestroyScoredResult((fnd.ScoredResult_t*)a);
    }

    internal static unsafe void DestroyDestinationScoredResult(fnd.DestinationScoredResult_t* a)
    {
        DestroyScoredResult((fnd.ScoredResult_t*)a);
    }

    /// <summary>
    /// Every caller gets the same shared controller instance.
    /// </summary>
    internal static bc.QuickSearchController_t GetQuickSearchController()
    {
        return Singleton_t<bc.QuickSearchController_t>.Instance;
    }

    /// <summary>
    /// Assignment for an intrusive reference-counted pointer whose count sits at offset 4 of the
    /// object. It releases the old object, stores the new one, raises its count and returns a for
    /// chaining.
    /// </summary>
    internal static unsafe App.Core.NativeBsp* AssignRefPointer(App.Core.NativeBsp* a, App.Core.NativeBsp* rhs)
    {
        fnd.ScoredResult_t* pointee = (fnd.ScoredResult_t*)*(int*)rhs;
        uint current = (uint)*(int*)a;
        // If a already holds the same object, nothing changes. This keeps self-assignment from
        // releasing an object and then touching it after it may have been freed.
        if ((int)current != (int)pointee)
        {
            if (current != 0u)
                ReleaseRef(current);

            *(int*)a = (int)pointee;
            // A null pointee is stored as is, and no count is changed.
            if (pointee != null)
                *(int*)((byte*)pointee + 4) = *(int*)((byte*)pointee + 4) + 1;
        }
        return a;
    }

    /// <summary>
    /// Same steps as AssignRefPointer, but it takes a raw pointer instead of another reference
    /// pointer.
    /// </summary>
    internal static unsafe void ResetRefPointer(App.Core.NativeBsp* a, fnd.ScoredResult_t* aPointee)
    {
        uint current = (uint)*(int*)a;
        if ((int)current != (int)aPointee)
        {
            if (current != 0u)
                ReleaseRef(current);

            *(int*)a = (int)aPointee;
            if (aPointee != null)
                *(int*)((byte*)aPointee + 4) = *(int*)((byte*)aPointee + 4) + 1;
        }
    }

    /// <summary>
    /// Raises the count at offset 4 of the held object by one; it does nothing when the pointer is
    /// null.
    /// </summary>
    internal static unsafe void AddRefPointer(App.Core.NativeBsp* a)
    {
        App.Core.RefCounter_t* counter;
        uint current = (uint)*(int*)a;
        if (current != 0u)
        {
            counter = (App.Core.RefCounter_t*)current;
            *(int*)((byte*)counter + 4) = *(int*)((byte*)counter + 4) + 1;
        }
    }

    /// <summary>
    /// Scales the shared RandomState by a fixed factor into NormalizedRandom. The result is only as
    /// fresh as RandomState was when this ran, so RandomState must be updated first.
    /// </summary>
    internal static void UpdateNormalizedRandom()
    {
        NormalizedRandom = RandomState * 2.3283064365386963E-10;
    }

    /// <summary>
    /// These dataset accessors ignore their argument and answer from the shared selection or data
    /// manager.
    /// </summary>
    internal static unsafe gdb.Database_t* GetDisplayDatabase(bc.GdbRenderDataset_t* a)
    {
        return GetSelection().DisplayDatabase();
    }

    internal static unsafe gdb.SelectionIntf_t* GetSelectionIntf(bc.GdbRenderDataset_t* a)
    {
        return GetSelection().SelectionIntf();
    }

    internal static unsafe map.SubselectionIntf_t* GetSubselectionIntf(bc.GdbRenderDataset_t* a)
    {
        return (map.SubselectionIntf_t*)GetSubselection();
    }

    internal static unsafe gdb.ActiveData_t* GetActiveData(bc.GdbRenderDataset_t* a)
    {
        return GetDataManager().ActiveData();
    }

    /// <summary>
    /// Returns true when the waypoint type field at offset 52 is 0 or at least 14, and false for
    /// any other value, negatives included.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FilterUserWaypoint(bc.UserWaypointFilter_t* a, gdb.WaypointId_t* aWaypointId)
    {
        int isUserWaypoint;
        int waypointType = *(int*)((byte*)aWaypointId + 52);

        // Types 1 to 13, and any negative value, set the flag that makes the method return false.
        if (waypointType != 0 && waypointType < 14)
            isUserWaypoint = 1;
        else
            isUserWaypoint = 0;

        return isUserWaypoint == 0;
    }

    /// <summary>
    /// Builds a closed outline with 3x3 corner arcs, going clockwise from the top-left corner: 180
    /// to 270, 270 to 360, 0 to 90 and 90 to 180 degrees.
    /// </summary>
    internal static GraphicsPath CreateRoundedPath(float aLeft, float aTop, float aRight, float aBottom)
    {
        GraphicsPath path = new GraphicsPath();
        path.AddArc(aLeft, aTop, 3f, 3f, 180f, 90f);
        // The right and bottom arcs are placed 4 units in (3 for the arc and 1 more) so they stay
        // inside the edge. For example, right 100 and bottom 10 put those arcs at x 96 and y 6.
        float right = (float)(aRight - 3d - 1d);
        path.AddArc(right, aTop, 3f, 3f, 270f, 90f);
        float bottom = (float)(aBottom - 3d - 1d);
        path.AddArc(right, bottom, 3f, 3f, 0f, 90f);
        path.AddArc(aLeft, bottom, 3f, 3f, 90f, 90f);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Rounded outline covering the left aWidthPercentage percent of the rectangle, at its full
    /// height.
    /// </summary>
    internal static GraphicsPath CreateRoundedPath(ref RectangleF aProgressPath, int aWidthPercentage)
    {
        // For example, a width of 200 at 30 percent gives 60, so the right edge is X plus 60.
        float width = (float)((double)aProgressPath.Width * (double)(float)aWidthPercentage / 100d);
        double top = aProgressPath.Y;
        return CreateRoundedPath(aProgressPath.X, aProgressPath.Y, (float)((double)aProgressPath.X + (double)width), (float)(aProgressPath.Height + top));
    }

    /// <summary>
    /// Draws a 1-pixel horizontal line at the text's vertical middle less one pixel. The line runs
    /// from SeparatorMargin past the text's right edge to SeparatorMargin before the area's right
    /// edge.
    /// </summary>
    internal static void DrawSeparatorLine(Graphics aGraphics, ref RectangleF aDrawingArea, ref RectangleF aTextBounds)
    {
        double halfHeight = aTextBounds.Height * 0.5;
        PointF start = new PointF((float)((double)aTextBounds.Right + (double)(float)SeparatorMargin), (float)(aTextBounds.Y + halfHeight - 1d));
        PointF end = new PointF((float)((double)aDrawingArea.Right - (double)(float)SeparatorMargin), start.Y);
        Pen pen = new Pen(Color.FromArgb(178, 193, 224), 1f);
        // When the text reaches too far right, the start is not left of the end and no line is
        // drawn.
        if (start.X < end.X)
            aGraphics.DrawLine(pen, start, end);
        pen.Dispose();
    }

    /// <summary>
    /// Draws a 25-unit wide highlight band inside the filled part of the bar: a solid 5-unit edge
    /// between two 10-unit fades. The band's right end sits at the position of
    /// HighlightProgressValue.
    /// </summary>
    internal static void DrawProgressHighlight(Graphics aGraphics, ref RectangleF aProgressBounds, bc.RenderUtilItem_t aItem)
    {
        SizeF edgeSize = new SizeF(5f, ProgressBarHeight);
        // Each fade is (25 - 5) / 2 = 10 units wide.
        SizeF fadeSize = new SizeF((float)((25d - edgeSize.Width) * 0.5), edgeSize.Height);
        double highlightValue = (float)aItem.ProgressControl.HighlightProgressValue;
        double highlightProduct = aProgressBounds.Width * highlightValue;
        float highlightOffset = (float)(highlightProduct / (float)aItem.ProgressControl.Maximum);
        double displayValue = (float)aItem.ProgressControl.DisplayValue;
        double displayProduct = aProgressBounds.Width * displayValue;
        float displayWidth = (float)(displayProduct / (float)aItem.ProgressControl.Maximum);
        double highlightX = (double)aProgressBounds.X + (double)highlightOffset;

        // Places the segments from right to left. For example, X 10, width 200, Maximum 100 and
        // highlight 50 give the highlight at 110, the right fade over 100 to 110, the edge over 95
        // to 100 and the left fade over 85 to 95.
        PointF rightFadeOrigin = new PointF((float)(highlightX - fadeSize.Width), aProgressBounds.Y);
        PointF edgeOrigin = rightFadeOrigin;
        edgeOrigin.X = (float)((double)edgeOrigin.X - edgeSize.Width);
        PointF leftFadeOrigin = edgeOrigin;
        leftFadeOrigin.X = (float)((double)leftFadeOrigin.X - fadeSize.Width);

        // Clipping to the filled width keeps any part of the band beyond DisplayValue from being
        // drawn; a segment with nothing left inside the clip is skipped below.
        RectangleF clip = new RectangleF(aProgressBounds.X, aProgressBounds.Y, displayWidth, aProgressBounds.Height);
        RectangleF edgeRect = RectangleF.Intersect(new RectangleF(edgeOrigin, edgeSize), clip);
        RectangleF leftFadeRect = RectangleF.Intersect(new RectangleF(leftFadeOrigin, fadeSize), clip);
        RectangleF rightFadeRect = RectangleF.Intersect(new RectangleF(rightFadeOrigin, fadeSize), clip);

        // Selection together with focus takes priority over the error color.
        Color color;
        if (aItem.IsSelected && aItem.HasFocus)
            color = Color.White;
        else if (aItem.ProgressControl.Error)
            color = Color.Red;
        else
            color = Color.FromArgb(148, 243, 154);

        Color transparent = Color.FromArgb(0, color);

        if (!edgeRect.IsEmpty)
        {
            SolidBrush edgeBrush = new SolidBrush(color);
            aGraphics.FillRectangle(edgeBrush, edgeRect);
            edgeBrush.Dispose();
        }

        if (!leftFadeRect.IsEmpty)
        {
            PointF fadeEnd = new PointF(leftFadeRect.Right, 0f);
            PointF fadeStart = new PointF(leftFadeRect.X, 0f);
            // The left fade goes from transparent to full color and the right fade from full color
            // back to transparent, so the solid edge appears to glow.
            LinearGradientBrush leftBrush = new LinearGradientBrush(fadeStart, fadeEnd, transparent, color);
            aGraphics.FillRectangle(leftBrush, leftFadeRect);
            leftBrush.Dispose();
        }

        if (!rightFadeRect.IsEmpty)
        {
            PointF fadeEnd = new PointF(rightFadeRect.Right, 0f);
            PointF fadeStart = new PointF(rightFadeRect.X, 0f);
            LinearGradientBrush rightBrush = new LinearGradientBrush(fadeStart, fadeEnd, color, transparent);
            aGraphics.FillRectangle(rightBrush, rightFadeRect);
            rightBrush.Dispose();
        }
    }

    /// <summary>
    /// Draws a rounded progress bar below the text, inset by the side margins. It fills the bar up
    /// to DisplayValue, lays the highlight on top and draws the outline last.
    /// </summary>
    internal static void DrawProgressBar(Graphics aGraphics, ref RectangleF aDrawingArea, ref RectangleF aTextBounds, bc.RenderUtilItem_t aItem)
    {
        RectangleF bar = aDrawingArea;
        bar.X = (float)((double)bar.X + (double)(float)ProgressLeftMargin);
        bar.Y = (float)((double)aTextBounds.Bottom + (double)(float)ProgressTopSpacing);
        bar.Width = (float)((double)bar.Width - (double)(float)(ProgressRightMargin + ProgressLeftMargin));
        bar.Height = ProgressBarHeight;

        Color outlineColor;
        if (aItem.ProgressControl.Error)
            outlineColor = Color.Pink;
        else
            outlineColor = Color.FromArgb(205, 255, 205);
        Pen outlinePen = new Pen(outlineColor, 1f);

        Color fillColor;
        if (aItem.ProgressControl.Error)
            fillColor = Color.Red;
        else
            fillColor = Color.FromArgb(11, 183, 39);
        Brush fillBrush = new SolidBrush(fillColor);

        // Integer percentage, rounded down: DisplayValue 37 with Maximum 200 gives 18. A Maximum
        // of zero throws DivideByZeroException here.
        int percentage = aItem.ProgressControl.DisplayValue * 100 / aItem.ProgressControl.Maximum;
        GraphicsPath outlinePath = CreateRoundedPath(ref bar, 100);
        GraphicsPath fillPath = CreateRoundedPath(ref bar, percentage);
        // The fill goes first, then the highlight, then the outline, so the outline is never
        // covered.
        aGraphics.FillPath(fillBrush, fillPath);
        DrawProgressHighlight(aGraphics, ref bar, aItem);
        aGraphics.DrawPath(outlinePen, outlinePath);

        outlinePen.Dispose();
        fillBrush.Dispose();
        outlinePath.Dispose();
        fillPath.Dispose();
    }

    /// <summary>
    /// Walks up to the topmost ancestor that has a branch style and then draws back down, so outer
    /// levels take the leftmost columns. Every such level moves the area right by BranchIndent.
    /// </summary>
    internal static void DrawParentBranches(Graphics aGraphics, ref RectangleF aDrawingArea, bc.RenderUtilItem_t aItem)
    {
        // The walk stops at the first null or eNone ancestor, and the levels above it get no
        // column.
        if (aItem != null && aItem.BranchStyle != bc.RenderUtilItem_t.BranchStyle_t.eNone)
        {
            DrawParentBranches(aGraphics, ref aDrawingArea, aItem.Parent);
            // A vertical line is drawn only for an ancestor that still has siblings below it, so a
            // finished subtree leaves an empty column.
            if (!aItem.IsLastChild)
            {
                float center = (float)(((float)BranchIndent - 1d) * 0.5);
                PointF top = new PointF((float)((double)aDrawingArea.X + (double)center), aDrawingArea.Y);
                PointF bottom = new PointF(top.X, aDrawingArea.Bottom);
                using (Pen pen = new Pen(Color.Gray, 1f))
                {
                    pen.DashStyle = DashStyle.Dot;
                    aGraphics.DrawLine(pen, top, bottom);
                }
            }
            aDrawingArea.X = (float)((double)aDrawingArea.X + (double)(float)BranchIndent);
            aDrawingArea.Width = (float)((double)aDrawingArea.Width - (double)(float)BranchIndent);
        }
    }

    /// <summary>
    /// Draws the ancestor columns, then this item's own vertical connector and horizontal stub,
    /// then its glyph, and finally moves the area past the indent.
    /// </summary>
    internal static void DrawBranch(Graphics aGraphics, ref RectangleF aDrawingArea, bc.RenderUtilItem_t aItem)
    {
        DrawParentBranches(aGraphics, ref aDrawingArea, aItem.Parent);
        float center = (float)(((float)BranchIndent - 1d) * 0.5);
        PointF top = new PointF((float)((double)aDrawingArea.X + (double)center), aDrawingArea.Y);
        double halfHeight = aDrawingArea.Height * 0.5;
        PointF middle = new PointF(top.X, (float)(top.Y + halfHeight));
        PointF bottom = new PointF(top.X, aDrawingArea.Bottom);
        PointF branchEnd = new PointF((float)((double)aDrawingArea.X + (double)(float)BranchIndent), middle.Y);

        using (Pen pen = new Pen(Color.Gray, 1f))
        {
            pen.DashStyle = DashStyle.Dot;
            bc.RenderUtilItem_t.BranchStyle_t style = aItem.BranchStyle;
            if (style == bc.RenderUtilItem_t.BranchStyle_t.eTopToMiddle)
                aGraphics.DrawLine(pen, top, middle);
            else if (style == bc.RenderUtilItem_t.BranchStyle_t.eTopToBottom)
                aGraphics.DrawLine(pen, top, bottom);
            else if (style == bc.RenderUtilItem_t.BranchStyle_t.eMiddleToBottom)
                aGraphics.DrawLine(pen, middle, bottom);

            // The horizontal stub is drawn for every style, eNone included, from the column middle
            // to the end of the indent.
            aGraphics.DrawLine(pen, middle, branchEnd);
            if (aItem.Glyph != bc.RenderUtilItem_t.Glyph_t.eNone)
                aItem.DrawGlyph(aGraphics);

            aDrawingArea.X = (float)((double)aDrawingArea.X + (double)(float)BranchIndent);
            aDrawingArea.Width = (float)((double)aDrawingArea.Width - (double)(float)BranchIndent);
        }
    }

    /// <summary>
    /// Moves the area past the drop-down image of every ancestor that has one, without stopping at
    /// an ancestor that has none. It then draws this item's own image and moves the area past it as
    /// well.
    /// </summary>
    internal static void DrawDropDownArrow(Graphics aGraphics, ref RectangleF aDrawingArea, bc.RenderUtilItem_t aItem)
    {
        bc.RenderUtilItem_t ancestor = aItem.Parent;
        // Each ancestor's image width is added, so deeper items start further right.
        while (ancestor != null)
        {
            Image ancestorImage = ancestor.DropDownArrowImage();
            if (ancestorImage != null)
            {
                double imageWidth = (float)ancestorImage.Width;
                aDrawingArea.X = (float)(aDrawingArea.X + imageWidth);
                aDrawingArea.Width = (float)((double)aDrawingArea.Width - (float)ancestorImage.Width);
            }
            ancestor = ancestor.Parent;
        }

        Image image = aItem.DropDownArrowImage();
        if (image != null)
        {
            RectangleF imageBounds = aDrawingArea;
            imageBounds.Width = (float)image.Width;
            imageBounds.Height = (float)image.Height;
            // Centers the image vertically and then lowers it one more unit. For example, an area
            // 20 high with an image 12 high gives an offset of 4, so the image is drawn 5 units
            // down.
            double offset = ((double)aDrawingArea.Height - imageBounds.Height) * 0.5;
            imageBounds.Y = (float)(imageBounds.Y + offset);
            imageBounds.Y = imageBounds.Y + 1f;
            aGraphics.DrawImage(image, imageBounds);
            aDrawingArea.X = (float)(imageBounds.Width + (double)aDrawingArea.X);
            aDrawingArea.Width = (float)((double)aDrawingArea.Width - imageBounds.Width);
        }
    }
}
