internal partial class Module1 {
    /// <summary>
    /// Appends a copy of *_Val after the last used Point2D and grows the storage first when it is
    /// full. Each element takes 16 bytes. Both branches write the new element into the slot at
    /// _Mylast and then move _Mylast forward by one element.
    /// </summary>
    internal unsafe static void InsertPoint(Standard.PointVector* vector, Standard.Point2D* _Val) {
        uint _last = ((uint)vector->_Mylast);
        // The unsigned address tests check whether _Val points into the used range [_First,
        // _Mylast). In that case the source lives inside storage that ReservePoints may move.
        if ( ((uint)_Val) < _last && ((uint)vector->_First) <= ((uint)_Val) ) {
            // Saves the source as an element index, because an index stays valid if the storage
            // moves. For example, _First at 0x1000 and _Val at 0x1030 give a 48-byte offset, and
            // shifting right by 4 turns that into index 3.
            uint _ptrDiff_ = ((uint)(((byte*)_Val) - ((byte*)vector->_First))) >> 4;
            // The storage is full when the used end has reached the end of capacity, so one more
            // slot is reserved before anything is written.
            if ( _last == ((uint)vector->_End) )
                ReservePoints( vector, 1 );
            // Rebuilds the source address from the index and the current _First. If ReservePoints
            // moved the storage, index 3 now points 48 bytes past the new _First, not at the old
            // address.
            Standard.Point2D* _first = ((Standard.Point2D*)(((byte*)vector->_First) + (16 * _ptrDiff_)));
            // The new element is constructed in the first unused slot.
            Standard.Point2D* _pCbf = vector->_Mylast;
            // The flag stays false only if the copy below throws. The finally block reads it to
            // decide whether to hand the slot to delete.
            bool _isConstructed = false;
            try {
                if ( _pCbf != null ) {
                    _pCbf->Lat = _first->Lat;
                    _pCbf->Lon = _first->Lon;
                }
                // Setting the flag is the last step inside try, so reaching this line means the
                // copy finished.
                _isConstructed = true;
            } finally {
                // The slot is passed to delete only on the exceptional path. The normal path keeps
                // it as the new last element.
                if ( !_isConstructed )
                    delete( _pCbf, _pCbf );
            }
            // Grows the used range by exactly one 16-byte element. This happens after the copy, so
            // a failed copy never counts as an element.
            vector->_Mylast = ((Standard.Point2D*)(16 + ((byte*)vector->_Mylast)));
        }
        else {
            // Here _Val lies outside the vector's elements, so the storage can move without
            // disturbing the source, and the value is read straight from _Val after reserving.
            if ( _last == ((uint)vector->_End) )
                ReservePoints( vector, 1 );
            Standard.Point2D* _pCbf_ = vector->_Mylast;
            bool _isConstructed_ = false;
            try {
                if ( _pCbf_ != null ) {
                    _pCbf_->Lat = _Val->Lat;
                    _pCbf_->Lon = _Val->Lon;
                }
                _isConstructed_ = true;
            } finally {
                if ( !_isConstructed_ )
                    delete( _pCbf_, _pCbf_ );
            }
            vector->_Mylast = ((Standard.Point2D*)(16 + ((byte*)vector->_Mylast)));
        }
    }


    /// <summary>
    /// Releasing a point vector and freeing its storage are the same operation here.
    /// </summary>
    internal unsafe static void ReleasePoints(Standard.PointVector* vector) {
        FreePointStorage( vector );
    }


    /// <summary>
    /// Frees the element storage and resets the vector to empty.
    /// </summary>
    internal unsafe static void FreePointStorage(Standard.PointVector* vector) {
        // A null _First means nothing was ever allocated, so an empty vector is left untouched. A
        // second call therefore does nothing.
        if ( vector->_First != null ) {
            // The container base is released before the block is deleted.
            ReleaseContainerBase( ((Standard._Container_base0*)vector) );
            delete( vector->_First );
            // All three pointers go back to null together, so PointCount and later calls see a
            // consistent empty vector.
            vector->_First = (vector->_Mylast = (vector->_End = null));
        }
    }


    /// <summary>
    /// Assigns the sequence of aRhs to cell and returns cell so assignments can be chained.
    /// </summary>
    internal unsafe static App.Core.NativeCell* AssignOwned(App.Core.NativeCell* cell, App.Core.NativeCell* aRhs) {
        // Assigning a cell to itself does nothing. This avoids deleting the sequence that is about
        // to be read.
        if ( cell != aRhs ) {
            // The raw value of aRhs->FSequence, taken as an unsigned number, is what gets passed
            // on as _size. Zero selects the clearing branch.
            uint _size = ((uint)aRhs->FSequence);
            if ( _size != 0 ) {
                AssignCellValue( cell, _size );
            }
            else {
                // When the source sequence is null, the target frees its own sequence and stores
                // null, so both cells end up without one.
                delete( cell->FSequence );
                cell->FSequence = ((int*)null);
            }
        }
        return cell;
    }


    /// <summary>
    /// Appends a copy of the item pointer at *_Val to a vector of 4-byte pointers. It follows the
    /// same reserve-then-construct order as InsertPoint.
    /// </summary>
    internal unsafe static void InsertItemPointer(Standard.PointerVector* vector, plt.PlotItem** _Val) {
        uint _last = ((uint)vector->_Mylast);
        // Checks whether _Val points into the vector's used elements. If it does, the source has
        // to be found again after a possible reallocation.
        if ( ((uint)_Val) < _last && ((uint)vector->_First) <= ((uint)_Val) ) {
            // Shifting right by 2 turns the byte offset into a pointer index. For example, 12
            // bytes gives index 3.
            uint _ptrDiff_ = ((uint)(((byte*)_Val) - ((byte*)vector->_First))) >> 2;
            if ( _last == ((uint)vector->_End) )
                ReserveItemPointers( vector, 1 );
            // Recomputes the source from the current _First, because ReserveItemPointers may have
            // replaced the storage.
            plt.PlotItem** _first = ((plt.PlotItem**)(((byte*)vector->_First) + (4 * _ptrDiff_)));
            plt.PlotItem** _pBzw = vector->_Mylast;
            bool _isConstructed = false;
            try {
                if ( _pBzw != null )
                    *(int*)_pBzw = *(int*)_first;
                _isConstructed = true;
            } finally {
                if ( !_isConstructed )
                    delete( _pBzw, _pBzw );
            }
            vector->_Mylast = ((plt.PlotItem**)(4 + ((byte*)vector->_Mylast)));
        }
        else {
            // When the source is outside the vector, it can be read directly after reserving.
            // Copying a pointer cannot throw, so this branch has no cleanup block.
            if ( _last == ((uint)vector->_End) )
                ReserveItemPointers( vector, 1 );
            // The value is copied as a 32-bit int, which matches the 4-byte element step used
            // throughout this method.
            plt.PlotItem** _first_bzw = vector->_Mylast;
            if ( _first_bzw != null )
                *(int*)_first_bzw = *(int*)_Val;
            vector->_Mylast = ((plt.PlotItem**)(4 + ((byte*)vector->_Mylast)));
        }
    }


    /// <summary>
    /// Returns the number of used points: the used bytes divided by the 16-byte element size.
    /// </summary>
    internal unsafe static uint PointCount(Standard.PointVector* vector) {
        // For example, _Mylast 64 bytes past _First gives 64 >> 4 = 4 points. An empty vector with
        // both pointers null gives 0.
        return ((uint)((((byte*)vector->_Mylast) - ((byte*)vector->_First)) >> 4));
    }


    /// <summary>
    /// Only _Parg is stored in the reference. The reference is returned so the call can be used in
    /// an expression.
    /// </summary>
    internal unsafe static Standard.PlotInfoRef* InitPlotInfoRef(Standard.PlotInfoRef* reference, plt.PlotInfoHost.PlotInfo_t* _Parg, Standard._Container_base0* _Pvector) {
        reference->_Myiter = _Parg;
        return reference;
    }


    /// <summary>
    /// Copies Lat and Lon into target and returns target, which lets callers chain assignments.
    /// </summary>
    internal unsafe static Standard.Point2D* CopyPoint2D(Standard.Point2D* target, Standard.Point2D* _Right) {
        target->Lat = _Right->Lat;
        target->Lon = _Right->Lon;
        return target;
    }


    /// <summary>
    /// Two points are equal only if both coordinates compare exactly equal with ==. Under IEEE
    /// rules, a NaN coordinate makes the points unequal even to themselves.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool PointsEqual(Standard.Point2D* _Left, Standard.Point2D* _Right) {
        return (_Left->Lat == _Right->Lat) && (_Left->Lon == _Right->Lon);
    }


    /// <summary>
    /// The body is empty, so calling this leaves the pointers in the range and the allocator as
    /// they were.
    /// </summary>
    internal unsafe static void DestroyItemRange(plt.PlotItem** _First, plt.PlotItem** _Last, Standard.PointerAllocator* _Al) {
    }


    /// <summary>
    /// Builds a default nonscalar iterator tag and passes it, together with the range, destination
    /// and allocator, to CopyDataSamplesUninitialized. The result comes straight back from that
    /// call.
    /// </summary>
    internal unsafe static plt.ConverterDataType_t* CopyDataSamples(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, plt.ConverterDataType_t* _Dest, Standard.ScalarAllocator* _Al) {
        Standard._Nonscalar_ptr_iterator_tag _Category_ = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopyDataSamplesUninitialized( _First, _Last, _Dest, _Al, _Category_ );
    }


    /// <summary>
    /// Copies Y and DataType from each 24-byte sample in [_First, _Last) to consecutive 24-byte
    /// slots starting at _Dest. It returns the slot just after the last one written.
    /// </summary>
    internal unsafe static plt.ConverterDataType_t* CopyDataSamplesForward(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, plt.ConverterDataType_t* _Dest) {
        plt.ConverterDataType_t* _Dest_next = _Dest;
        // The loop steps in 24-byte strides and stops at equality, so _Last must be _First plus a
        // whole number of samples. An empty range writes nothing.
        for ( plt.ConverterDataType_t* _First1 = _First; _First1 != _Last; _First1 = ((plt.ConverterDataType_t*)(24 + ((byte*)_First1))) ) {
            _Dest_next->Y = _First1->Y;
            _Dest_next->DataType = _First1->DataType;
            _Dest_next = ((plt.ConverterDataType_t*)(24 + ((byte*)_Dest_next)));
        }
        // For example, two source samples return _Dest plus 48 bytes. Only the two named fields of
        // each destination slot are written.
        return _Dest_next;
    }


    /// <summary>
    /// Works like CopyDataSamplesForward, but copies Y and SymbolType for each 24-byte symbol
    /// sample. It returns the slot just after the last one written.
    /// </summary>
    internal unsafe static plt.ConverterSymbolType_t* CopySymbolSamples(plt.ConverterSymbolType_t* _First, plt.ConverterSymbolType_t* _Last, plt.ConverterSymbolType_t* _Dest) {
        plt.ConverterSymbolType_t* _Dest_next = _Dest;
        for ( plt.ConverterSymbolType_t* _First1 = _First; _First1 != _Last; _First1 = ((plt.ConverterSymbolType_t*)(24 + ((byte*)_First1))) ) {
            _Dest_next->Y = _First1->Y;
            _Dest_next->SymbolType = _First1->SymbolType;
            _Dest_next = ((plt.ConverterSymbolType_t*)(24 + ((byte*)_Dest_next)));
        }
        return _Dest_next;
    }


    /// <summary>
    /// Passes a default nonscalar tag to CopySymbolSamplesUninitialized and returns whatever that
    /// call produces.
    /// </summary>
    internal unsafe static plt.ConverterSymbolType_t* CopySymbolSamplesAlloc(plt.ConverterSymbolType_t* _First, plt.ConverterSymbolType_t* _Last, plt.ConverterSymbolType_t* _Dest, Standard.SymbolAllocator* _Al) {
        Standard._Nonscalar_ptr_iterator_tag _Category_ = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopySymbolSamplesUninitialized( _First, _Last, _Dest, _Al, _Category_ );
    }


    /// <summary>
    /// Moves whole pointers with memmove, which is correct even when the source and destination
    /// ranges overlap. It returns the slot just after the last pointer moved.
    /// </summary>
    internal unsafe static plt.PlotItem** MoveItemPointers(plt.PlotItem** _First, plt.PlotItem** _Last, plt.PlotItem** _Dest, Standard.PointerAllocator* _Al) {
        // Shifting right and then multiplying by 4 rounds the span down to whole 4-byte pointers.
        // For example, 12 bytes gives 12, so 3 pointers are moved.
        uint _N = ((uint)(4 * (((byte*)_Last - (byte*)_First) >> 2)));
        // Adding _N to the address that memmove returns (the destination) gives the slot after the
        // last pointer written. For example, 3 pointers give _Dest + 3.
        return ((plt.PlotItem**)((byte*)memmove( _Dest, _First, _N ) + (int)_N));
    }


    /// <summary>
    /// Copies one data sample field by field and returns target for chaining.
    /// </summary>
    internal unsafe static plt.ConverterDataType_t* CopyDataSample(plt.ConverterDataType_t* target, plt.ConverterDataType_t* source) {
        target->Y = source->Y;
        target->DataType = source->DataType;
        return target;
    }


    /// <summary>
    /// Copies one symbol sample's Y and SymbolType and returns target.
    /// </summary>
    internal unsafe static plt.ConverterSymbolType_t* CopySymbolSample(plt.ConverterSymbolType_t* target, plt.ConverterSymbolType_t* source) {
        target->Y = source->Y;
        target->SymbolType = source->SymbolType;
        return target;
    }


    /// <summary>
    /// Same forwarding as CopyDataSamples: a default nonscalar tag, then
    /// CopyDataSamplesUninitialized.
    /// </summary>
    internal unsafe static plt.ConverterDataType_t* CopyDataSamplesAlloc(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, plt.ConverterDataType_t* _Dest, Standard.ScalarAllocator* _Al) {
        Standard._Nonscalar_ptr_iterator_tag _Category_ = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopyDataSamplesUninitialized( _First, _Last, _Dest, _Al, _Category_ );
    }


    /// <summary>
    /// Same forwarding as CopySymbolSamplesAlloc, to CopySymbolSamplesUninitialized.
    /// </summary>
    internal unsafe static plt.ConverterSymbolType_t* CopySymbolSamplesAllocated(plt.ConverterSymbolType_t* _First, plt.ConverterSymbolType_t* _Last, plt.ConverterSymbolType_t* _Dest, Standard.SymbolAllocator* _Al) {
        Standard._Nonscalar_ptr_iterator_tag _Category_ = default(Standard._Nonscalar_ptr_iterator_tag);
        return CopySymbolSamplesUninitialized( _First, _Last, _Dest, _Al, _Category_ );
    }


    /// <summary>
    /// Same byte-level move as MoveItemPointers: whole 4-byte pointers through memmove, returning
    /// the slot after the last one.
    /// </summary>
    internal unsafe static plt.PlotItem** CopyItemPointers(plt.PlotItem** _First, plt.PlotItem** _Last, plt.PlotItem** _Dest, Standard.PointerAllocator* _Al) {
        uint _N = ((uint)(4 * (((byte*)_Last - (byte*)_First) >> 2)));
        return ((plt.PlotItem**)((byte*)memmove( _Dest, _First, _N ) + (int)_N));
    }


    /// <summary>
    /// A binary search for the first sample whose Y is not less than _Val-&gt;Y. The samples must
    /// be sorted by Y in ascending order, and the comparison is done directly with &lt;.
    /// </summary>
    internal unsafe static plt.ConverterDataType_t* FindSampleLowerBound(plt.ConverterDataType_t* _First, plt.ConverterDataType_t* _Last, plt.ConverterDataType_t* _Val, Standard.SamplePredicate _Pred, int* _Unused) {
        // Counts the samples by dividing the byte span by the 24-byte sample size.
        int _Count = ((int)(((byte*)_Last - (byte*)_First) / 24));
        if ( 0 < _Count ) {
            double _Val_y_dbl = _Val->Y;
            do {
                // Each step tests the middle of the remaining _Count samples.
                int _Count_int = _Count / 2;
                plt.ConverterDataType_t* _Mid_pos = ((plt.ConverterDataType_t*)(((byte*)_First) + 24 * _Count_int));
                // For example, with Ys 1, 3, 5, 7 and a target of 4, the first step tests index 2
                // (Y 5), which is not less than 4, so _Count becomes 2. The next step tests index
                // 1 (Y 3), which is less than 4, so _First moves to index 2 and _Count becomes 0.
                // The result is the sample with Y 5.
                if ( _Mid_pos->Y < _Val_y_dbl ) {
                    _First = ((plt.ConverterDataType_t*)(24 + ((byte*)_Mid_pos)));
                    // The middle sample and everything before it are ruled out, so they are
                    // dropped from the count together.
                    _Count = _Count - 1 - _Count_int;
                }
                else {
                    // The middle sample may still be the answer, so the search keeps the left
                    // half, with _First unchanged.
                    _Count = _Count_int;
                }
            } while ( 0 < _Count );
        }
        // An empty range returns _First. If every Y is smaller than the target, the result is
        // _Last.
        return _First;
    }


    /// <summary>
    /// Assigns through the shared ValueBase part by casting both operands, then returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static App.Core.ValueBaseA* AssignValueBaseA(App.Core.ValueBaseA* target, App.Core.ValueBaseA* aOther) {
        AssignValueBase( ((App.Core.ValueBase*)target), ((App.Core.ValueBase*)aOther) );
        return target;
    }


    /// <summary>
    /// Same as AssignValueBaseA, applied to the ValueBaseB type.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static App.Core.ValueBaseB* AssignValueBaseB(App.Core.ValueBaseB* target, App.Core.ValueBaseB* aOther) {
        AssignValueBase( ((App.Core.ValueBase*)target), ((App.Core.ValueBase*)aOther) );
        return target;
    }


    /// <summary>
    /// Moves whole 4-byte interface pointers with memmove and returns the slot after the last one
    /// written. Neither the allocator nor the tag changes the result.
    /// </summary>
    internal unsafe static plt.PlotIntf_t** MovePlotInterfaces(plt.PlotIntf_t** _First, plt.PlotIntf_t** _Last, plt.PlotIntf_t** _Dest, Standard.PlotAllocator* _Al, plt.PlotIntf_t** _Unused, Standard._Scalar_ptr_iterator_tag _Category) {
        uint _N = ((uint)(4 * (((byte*)_Last - (byte*)_First) >> 2)));
        return ((plt.PlotIntf_t**)((byte*)memmove( _Dest, _First, _N ) + (int)_N));
    }


    /// <summary>
    /// Same memmove-based move as MovePlotInterfaces, applied to item pointers.
    /// </summary>
    internal unsafe static plt.PlotItem** MoveItemPointersRange(plt.PlotItem** _First, plt.PlotItem** _Last, plt.PlotItem** _Dest, Standard.PointerAllocator* _Al, plt.PlotItem** _Unused, Standard._Scalar_ptr_iterator_tag _Category) {
        uint _N = ((uint)(4 * (((byte*)_Last - (byte*)_First) >> 2)));
        return ((plt.PlotItem**)((byte*)memmove( _Dest, _First, _N ) + (int)_N));
    }


    /// <summary>
    /// Computes _X raised to the integer power _Y by repeated squaring. The work grows with the
    /// number of bits in |_Y|, not with its size.
    /// </summary>
    internal static double PowDouble(double _X, int _Y) {
        uint _Pow_int;
        double _P;
        // The loop works on the magnitude. A negative exponent is handled at the end by taking the
        // reciprocal.
        if ( 0 <= _Y )
            _Pow_int = ((uint)_Y);
        else
            _Pow_int = ((uint)(-_Y));
        // Starting the product at 1 makes _Y = 0 return 1: the loop exits at once without
        // multiplying.
        _P = ((double)1);
        for ( ; ;  ) {
            // Each set bit of the exponent multiplies in the current square of _X. For example,
            // 2^5 with 5 = 101 in binary multiplies by 2 and then by 16, giving 32.
            if ( (_Pow_int & 1) != 0 )
                _P = ((double)(_P * _X));
            // The loop stops as soon as no bits are left, which skips one last squaring that would
            // not be used.
            if ( (_Pow_int >>= 1) == 0 )
                break;
            // After this line, _X holds the original base raised to the next power of two: X, X²,
            // X⁴ and so on.
            _X = ((double)(_X * _X));
        }
        // A negative exponent inverts the product. For example, 2^-5 = 1/32.
        return ((_Y >= 0) ? _P : ((double)(1 / _P)));
    }


    /// <summary>
    /// Tests whether two rectangles overlap and returns 1 if they do, 0 if not.
    /// </summary>
    internal unsafe static int RectanglesIntersect(Gdiplus.RectF* self, Gdiplus.RectF* rect) {
        float _Left = self->X;
        float _Top = self->Y;
        // The comparisons are strict, so rectangles that only share an edge do not count. For
        // example, X = 0, width 10 against X = 10 fails because 10 > 10 is false.
        if ( _Left < rect->X + rect->Width &&
             _Top < rect->Y + rect->Height &&
             _Left + self->Width > rect->X &&
             _Top + self->Height > rect->Y )
            return 1;
        return 0;
    }


    /// <summary>
    /// Returns true on the first rectangle in aRects that overlaps self. An empty list returns
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AnyRectIntersects(gdi.Rect_t* self, Standard.RectList* aRects) {
        // Counts the list as 16-byte rectangles between _Myfirst and _Mylast, recomputing the
        // count on each pass.
        for ( uint _I = 0; _I < ((uint)((((byte*)aRects->_Mylast) - ((byte*)aRects->_Myfirst)) >> 4)); _I++ ) {
            // self is read through the RectF layout, the same layout used for each list element.
            if ( RectanglesIntersect( ((Gdiplus.RectF*)self), ((Gdiplus.RectF*)(((byte*)aRects->_Myfirst) + 16 * _I)) ) != 0 )
                return true;
        }
        return false;
    }


    /// <summary>
    /// Writes the overlap of two rectangles into result. It returns 1 only if that overlap has a
    /// real area.
    /// </summary>
    internal unsafe static int IntersectRects(Gdiplus.RectF* result, Gdiplus.RectF* first, Gdiplus.RectF* second) {
        float _First_right = first->X + first->Width;
        float _Second_right = second->X + second->Width;
        // The overlap's right edge is the smaller of the two right edges, and its bottom edge is
        // found the same way.
        float _Right = ( _First_right < _Second_right ) ? _First_right : _Second_right;
        float _First_bottom = first->Y + first->Height;
        float _Second_bottom = second->Y + second->Height;
        float _Bottom = ( _First_bottom < _Second_bottom ) ? _First_bottom : _Second_bottom;
        // The overlap's left edge is the larger of the two left edges, and its top edge is found
        // the same way.
        float _Left = ( first->X > second->X ) ? first->X : second->X;
        float _Top = ( first->Y > second->Y ) ? first->Y : second->Y;
        // Width or height comes out zero or negative when the rectangles do not overlap on that
        // axis.
        float _Width = _Right - _Left;
        float _Height = _Bottom - _Top;
        result->X = _Left;
        result->Y = _Top;
        result->Width = _Width;
        result->Height = _Height;
        // result is written even when the overlap is empty, so callers must check the return
        // value. For example, (0,0,10,10) and (5,5,10,10) give (5,5,5,5) and return 1. Rectangles
        // that touch only at X = 10 give width 0 and return 0.
        return ( !(_Width <= 1.1920929E-07f) && !(_Height <= 1.1920929E-07f) ) ? 1 : 0;
    }


    /// <summary>
    /// Appends a single character by calling the repeat-append routine with a count of 1.
    /// </summary>
    internal unsafe static Standard.NativeString* AppendChar(Standard.NativeString* text, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch) {
        return AppendRepeatedChar( text, ((uint)1), _Ch );
    }


    /// <summary>
    /// Reads a byte at offset 8 of the iterator to choose between two stored 32-bit addresses. Adds
    /// 8 to the chosen address to form the returned point pointer.
    /// </summary>
    internal unsafe static gdb.RoutePointIntf_t* RouteIteratorPoint(gdb.Route_t.const_iterator* iterator) {
        // A nonzero byte selects the address stored at offset 4.
        if ( *(((byte*)iterator) + 8) != 0 )
            return ((gdb.RoutePointIntf_t*)(*(int*)(((byte*)iterator) + 4) + 8));
        // Otherwise the address at offset 12 is used.
        return ((gdb.RoutePointIntf_t*)(*(int*)(((byte*)iterator) + 12) + 8));
    }


    /// <summary>
    /// Writes lhs minus rhs, per axis, into result as float width and height. The values keep their
    /// sign, so they can be negative.
    /// </summary>
    internal unsafe static gdi.Size_t* SubtractPoints(gdi.Size_t* result, gdi.Point_t* lhs, gdi.Point_t* rhs) {
        result->Width = ((float)(lhs->X - rhs->X));
        result->Height = ((float)(lhs->Y - rhs->Y));
        return result;
    }


    /// <summary>
    /// Sets the stored color value to 0 and returns the same color for chaining.
    /// </summary>
    internal unsafe static gdi.Color_t* ResetColor(gdi.Color_t* color) {
        color->Value = ((int)(0));
        return color;
    }


    /// <summary>
    /// Only the flag is cleared. FirstPosition keeps its old value, so callers should test
    /// HasPrimarySelection before reading it.
    /// </summary>
    internal unsafe static void ClearPrimarySelection(bc.ProfileSelection_t* selection) {
        selection->HasFirstPosition = ((byte)0);
    }


    /// <summary>
    /// Sets the flag first, then lets UpdateSelectionPosition fill FirstPosition from the given X
    /// value.
    /// </summary>
    internal unsafe static void SetPrimarySelection(bc.ProfileSelection_t* selection, double* aSelectorXValue) {
        selection->HasFirstPosition = ((byte)1);
        UpdateSelectionPosition( selection, aSelectorXValue, ((geo.Position_t*)(&selection->FirstPosition)) );
    }


    /// <summary>
    /// Reports whether the first position flag is set. Any nonzero byte counts as set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasPrimarySelection(bc.ProfileSelection_t* selection) {
        return selection->HasFirstPosition != ((byte)0);
    }


    /// <summary>
    /// Reports whether the second position flag is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasSecondarySelection(bc.ProfileSelection_t* selection) {
        return selection->HasSecondPosition != ((byte)0);
    }


    /// <summary>
    /// Reports whether the third position flag is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool HasTertiarySelection(bc.ProfileSelection_t* selection) {
        return selection->HasThirdPosition != ((byte)0);
    }


    /// <summary>
    /// Returns the address of the stored first position whether or not the flag is set.
    /// </summary>
    internal unsafe static geo.Position_t* PrimarySelectionPosition(bc.ProfileSelection_t* selection) {
        return ((geo.Position_t*)(&selection->FirstPosition));
    }


    internal unsafe static geo.Position_t* SecondarySelectionPosition(bc.ProfileSelection_t* selection) {
        return ((geo.Position_t*)(&selection->SecondPosition));
    }


    internal unsafe static geo.Position_t* TertiarySelectionPosition(bc.ProfileSelection_t* selection) {
        return ((geo.Position_t*)(&selection->ThirdPosition));
    }


    /// <summary>
    /// Clears the flag only. SecondPosition still holds its last value.
    /// </summary>
    internal unsafe static void ClearSecondarySelection(bc.ProfileSelection_t* selection) {
        selection->HasSecondPosition = ((byte)0);
    }


    /// <summary>
    /// Sets the second flag, then fills SecondPosition through UpdateSelectionPosition.
    /// </summary>
    internal unsafe static void SetSecondarySelection(bc.ProfileSelection_t* selection, double* aSelectionXValue) {
        selection->HasSecondPosition = ((byte)1);
        UpdateSelectionPosition( selection, aSelectionXValue, ((geo.Position_t*)(&selection->SecondPosition)) );
    }


    /// <summary>
    /// Clears the flag only. ThirdPosition still holds its last value.
    /// </summary>
    internal unsafe static void ClearTertiarySelection(bc.ProfileSelection_t* selection) {
        selection->HasThirdPosition = ((byte)0);
    }


    /// <summary>
    /// Sets the third flag, then fills ThirdPosition through UpdateSelectionPosition.
    /// </summary>
    internal unsafe static void SetTertiarySelection(bc.ProfileSelection_t* selection, double* aSelectionXValue) {
        selection->HasThirdPosition = ((byte)1);
        UpdateSelectionPosition( selection, aSelectionXValue, ((geo.Position_t*)(&selection->ThirdPosition)) );
    }


    /// <summary>
    /// Reads the first 32-bit field of the allocator as a node address and passes it to delete.
    /// </summary>
    internal unsafe static void ReleaseNodeBuffer(Standard.TreeNodeAllocator* allocator) {
        delete( ((Standard.TreeNode2*)(*(int*)allocator)) );
    }


    /// <summary>
    /// Stores only the node pointer in the iterator and returns the iterator.
    /// </summary>
    internal unsafe static Standard.TreeIterator2* InitTreeIterator(Standard.TreeIterator2* iterator, Standard.TreeNode2* _Pnode, Standard.TreeList* _Plist) {
        iterator->_Ptr = _Pnode;
        return iterator;
    }


    /// <summary>
    /// Frees a whole tree. It recurses into each right subtree and walks down the left side in a
    /// loop, so recursion depth follows right branches only.
    /// </summary>
    internal unsafe static void DestroyTreeNodes(Standard.TreeDestroyer* destroyer, Standard.TreeNode2* _Rootnode) {
        Standard.TreeNode2* _Node = _Rootnode;
        // Nodes whose Isnil is nonzero mark where the tree ends. They are never deleted here.
        if ( _Node->Isnil == ((byte)0) ) {
            do {
                // The right subtree is freed before this node, while the node's Right field is
                // still readable.
                DestroyTreeNodes( destroyer, ((Standard.TreeNode2*)(_Node->Right)) );
                // The left child is read before delete, because the node's fields cannot be used
                // after it is freed.
                _Rootnode = ((Standard.TreeNode2*)(_Node->Left));
                delete( _Node );
                _Node = _Rootnode;
            } while ( _Node->Isnil == ((byte)0) );
        }
    }


    /// <summary>
    /// The body is empty, so the head and the pointer stay as they are.
    /// </summary>
    internal unsafe static void DiscardTreeHead(Standard.TreeHead* head, Standard.TreeNode2** _Ptr) {
    }


    /// <summary>
    /// Swaps the two vector pointers through a temporary, leaving both pointed-to vectors
    /// untouched.
    /// </summary>
    internal unsafe static void SwapVectorRefs(geo.Vector_t** _Left, geo.Vector_t** _Right) {
        geo.Vector_t* _Tmp;
        _Tmp = (*_Left);
        (*_Left) = ((geo.Vector_t*)(*_Right));
        (*_Right) = ((geo.Vector_t*)_Tmp);
    }


    /// <summary>
    /// Allocates raw storage for _Count nodes of 20 bytes each. A count of 0 returns null without
    /// reporting an error.
    /// </summary>
    internal unsafe static Standard.TreeNode2* AllocateTreeNodes(uint _Count, Standard.TreeNode2* _Unused) {
        void* _Buf = null;
        if ( _Count != 0 ) {
            // 20 × 214748364 = 4294967280 still fits in 32 bits, so the size cannot wrap. Larger
            // counts skip the allocation and take the error path.
            if ( _Count <= 214748364 )
                _Buf = ((void*)@new( 20 * _Count ));
            // A count over the limit, or a failed allocation, calls RaiseOutOfMemory. If that call
            // returns, null comes back.
            if ( _Buf == null ) {
                RaiseOutOfMemory();
                return ((Standard.TreeNode2*)null);
            }
        }
        return ((Standard.TreeNode2*)_Buf);
    }


    /// <summary>
    /// Returns a pointer to the values stored at byte offset 192 of the track.
    /// </summary>
    internal unsafe static double* TrackValues(gdb.Track_t* track) {
        // ComputeProfileElevation runs first whenever the valid flag is zero, so the values are
        // computed on demand.
        if ( track->ProfileElevationPositionValid == ((byte)0) )
            ComputeProfileElevation( track );
        return ((double*)(192 + ((byte*)track)));
    }


    /// <summary>
    /// The body is empty, so a selection being added has no effect here.
    /// </summary>
    internal unsafe static void OnSelectionAdded(bc.ProfileSelection_t.Listener_t* listener) {
    }


    internal unsafe static void OnSelectionRemoved(bc.ProfileSelection_t.Listener_t* listener) {
    }


    internal unsafe static void OnSelectionCleared(bc.ProfileSelection_t.Listener_t* listener) {
    }


    /// <summary>
    /// The body is empty, so no marker is drawn for the position.
    /// </summary>
    internal unsafe static void RenderPositionMarker(bc.ProfileSelectionDisplayLayer_t* layer, geo.Position_t* position, App.Core.RenderContext* scene) {
    }


    internal unsafe static void RenderPositionCircle(bc.ProfileSelectionDisplayLayer_t* layer, geo.Position_t* position, geo.Circle_t* bounds, App.Core.RenderContext* scene) {
    }


    /// <summary>
    /// Always reports a priority of 4 for the 2D selection layer.
    /// </summary>
    internal unsafe static int GetLayerPriority(bc.ProfileSelectionDisplayLayer_t* layer) {
        return 4;
    }


    /// <summary>
    /// Always reports the PlotAxes phase for this layer.
    /// </summary>
    internal unsafe static map.RenderPhase_t GetRenderPhase(bc.ProfileSelectionDisplayLayer_t* layer) {
        return map.RenderPhase_t.PlotAxes;
    }


    /// <summary>
    /// Always reports a priority of 7 for the 3D selection layer.
    /// </summary>
    internal unsafe static int GetLayer3dPriority(bc.ProfileSelectionDisplayLayer3d_t* layer) {
        return 7;
    }


    /// <summary>
    /// The body is empty, so no 3D position is drawn.
    /// </summary>
    internal unsafe static void RenderPosition3d(bc.ProfileSelectionDisplayLayer3d_t* layer, geo.Position_t* position, App.Core.RenderContext* scene) {
    }


    internal unsafe static void RenderPositionCircle3d(bc.ProfileSelectionDisplayLayer3d_t* layer, geo.Position_t* position, geo.Circle_t* bounds, App.Core.RenderContext* scene) {
    }


    /// <summary>
    /// Takes a pointer that lies 8 bytes into a layer, steps back to the layer's start, destroys
    /// the layer and then frees it.
    /// </summary>
    internal unsafe static void DisposeLayer3dAtOffset8(bc.ProfileSelectionDisplayLayer3d_t* layer) {
        bc.ProfileSelectionDisplayLayer3d_t* _Ptr;
        // Stepping back 8 bytes recovers the layer's own address from the inner pointer.
        _Ptr = ((bc.ProfileSelectionDisplayLayer3d_t*)(((byte*)layer) - 8));
        // The layer is destroyed before its memory is freed, so no teardown runs on released
        // memory.
        DestroyLayer3d( _Ptr );
        FreeLayer3d( _Ptr );
    }


    internal unsafe static void ReportProgress2(bc.ProfileSelectionDisplayLayer3d_t* layer, int aPercentComplete) {
    }


    /// <summary>
    /// Same as DisposeLayer3dAtOffset8, but for a pointer 12 bytes into the layer.
    /// </summary>
    internal unsafe static void DisposeLayer3dAtOffset12(bc.ProfileSelectionDisplayLayer3d_t* layer) {
        bc.ProfileSelectionDisplayLayer3d_t* _Ptr;
        _Ptr = ((bc.ProfileSelectionDisplayLayer3d_t*)(((byte*)layer) - 12));
        DestroyLayer3d( _Ptr );
        FreeLayer3d( _Ptr );
    }


    /// <summary>
    /// Steps back 16 bytes and frees the layer without calling DestroyLayer3d.
    /// </summary>
    internal unsafe static void ReleaseLayer3dAtOffset16(bc.ProfileSelectionDisplayLayer3d_t* layer) {
        FreeLayer3d( ((bc.ProfileSelectionDisplayLayer3d_t*)(((byte*)layer) - 16)) );
    }


    /// <summary>
    /// Steps back 8 bytes and destroys the layer without freeing its memory.
    /// </summary>
    internal unsafe static void DestroyLayer3dAtOffset8(bc.ProfileSelectionDisplayLayer3d_t* layer) {
        DestroyLayer3d( ((bc.ProfileSelectionDisplayLayer3d_t*)(((byte*)layer) - 8)) );
    }


    /// <summary>
    /// Copies one plot into another in three steps and returns the target plot.
    /// </summary>
    internal unsafe static plt.PlotBase* AssignPlotBase(plt.PlotBase* plot, plt.PlotBase* other) {
        // The shared core part is assigned first.
        AssignPlotCore( ((plt.PlotCore*)plot), ((plt.PlotCore*)other) );
        // The string stored 56 bytes into each plot is copied only when the two strings differ.
        AssignStringIfDifferent( ((Standard.NativeString*)(56 + ((byte*)plot))), ((Standard.NativeString*)(56 + ((byte*)other))) );
        // The selected series type is copied last.
        plot->SelectedSeriesType = other->SelectedSeriesType;
        return plot;
    }


    /// <summary>
    /// Picks the plot's primary and secondary Y series from two user settings. Only series the plot
    /// actually has are considered.
    /// </summary>
    internal unsafe static void RefreshProfileSeriesTypes(bc.ProfileTrackPlot_t* plot) {
        bc.ProfilePlotBase_t.YSeriesType_t _YSeriesType1;
        bc.ProfilePlotBase_t.YSeriesType_t _YSeriesType2;
        bool _YSeries1Found;
        bool _YSeries2Specified;
        // The two settings are read separately, each through its own GetUserSettings call.
        _YSeriesType1 = ((bc.ProfilePlotBase_t.YSeriesType_t)GetUserSettings().ApplicationOptions.ProfilePlotYSeries1Type);
        _YSeriesType2 = ((bc.ProfilePlotBase_t.YSeriesType_t)GetUserSettings().ApplicationOptions.ProfilePlotYSeries2Type);
        // Both flags start false, so a plot with none of the listed series keeps its current
        // types.
        _YSeries1Found = false;
        _YSeries2Specified = false;
        // Each block below checks one series the plot has. A match with setting 1 wins over
        // setting 2 because of else-if, so if both settings name the same series, only the primary
        // flag is set.
        if ( plot->HasHeartRateSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.HeartRate )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.HeartRate )
                _YSeries2Specified = true;
        }
        if ( plot->HasCadenceSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Cadence )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Cadence )
                _YSeries2Specified = true;
        }
        if ( plot->HasPowerSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Power )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Power )
                _YSeries2Specified = true;
        }
        if ( plot->HasPaceSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Pace )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Pace )
                _YSeries2Specified = true;
        }
        if ( plot->HasSpeedSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Speed )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Speed )
                _YSeries2Specified = true;
        }
        if ( plot->HasTemperatureSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Temperature )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Temperature )
                _YSeries2Specified = true;
        }
        if ( plot->HasElevationSeries != ((byte)0) ) {
            if ( _YSeriesType1 == bc.ProfilePlotBase_t.YSeriesType_t.Elevation )
                _YSeries1Found = true;
            else if ( _YSeriesType2 == bc.ProfilePlotBase_t.YSeriesType_t.Elevation )
                _YSeries2Specified = true;
        }
        // The primary type changes only when the plot has the series named by setting 1.
        if ( _YSeries1Found )
            plot->DataSeriesType = ((int)_YSeriesType1);
        // The comparison uses DataSeriesType after any update above. For example, settings
        // HeartRate and Power on a plot with both series give HeartRate as primary and Power as
        // secondary. If setting 2 equals the current primary, the secondary is left as it was.
        if ( _YSeries2Specified && (((int)_YSeriesType2) != plot->DataSeriesType) )
            plot->SecondaryDataSeriesType = ((int)_YSeriesType2);
    }


    /// <summary>
    /// Returns the selected series type as an int.
    /// </summary>
    internal unsafe static int GetPlotSeriesType(plt.PlotBase* plot) {
        return ((int)plot->SelectedSeriesType);
    }


    /// <summary>
    /// Clearing the buffer is done by fully releasing its storage.
    /// </summary>
    internal unsafe static void ClearSeriesBuffer(Standard.SeriesBuffer* buffer) {
        ReleaseSeriesBuffer( buffer );
    }


    /// <summary>
    /// Appends a copy of *_Val to a vector of 840-byte series. It uses the same index-saving,
    /// reserve-then-construct steps as InsertPoint.
    /// </summary>
    internal unsafe static void InsertTrackProfileSeries(Standard.SeriesVector* vector, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Val) {
        uint _last = ((uint)vector->_Mylast);
        // Tests whether the source lies among the vector's own elements.
        if ( ((uint)_Val) < _last && ((uint)vector->_First) <= ((uint)_Val) ) {
            // Because 840 is not a power of two, the element index comes from division. For
            // example, a 1680-byte offset gives index 2.
            uint _ptrDiff_ = ((uint)((((byte*)_Val) - ((byte*)vector->_First)) / 840));
            // The vector is grown by one slot when the used end has reached capacity.
            if ( _last == ((uint)vector->_End) )
                ReserveSeries( vector, 1 );
            // Recomputes the source address from the saved index, because ReserveSeries may have
            // moved the storage.
            bc.ProfileTrackPlot_t.TrackProfileSeries_t* _first = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)(((byte*)vector->_First) + (840 * _ptrDiff_)));
            bc.ProfileTrackPlot_t.TrackProfileSeries_t* _p7_tracks = vector->_Mylast;
            bool _isConstructed = false;
            try {
                // Each series is copied through CopyConstructSeries, not byte by byte.
                if ( _p7_tracks != null )
                    CopyConstructSeries( _p7_tracks, _first );
                // The flag is set only after the copy returns, so a throwing copy leaves it false.
                _isConstructed = true;
            } finally {
                // On a failed copy, the slot is passed to delete, and _Mylast is never advanced.
                if ( !_isConstructed )
                    delete( _p7_tracks, _p7_tracks );
            }
            // Counts the new series by moving _Mylast one 840-byte element forward.
            vector->_Mylast = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)(840 + ((byte*)vector->_Mylast)));
        }
        else {
            // When the source is outside the vector, it is copied directly once the space is
            // reserved.
            if ( _last == ((uint)vector->_End) )
                ReserveSeries( vector, 1 );
            // The new series is constructed in the first unused slot.
            bc.ProfileTrackPlot_t.TrackProfileSeries_t* _p7_tracks_ = vector->_Mylast;
            bool _isConstructed_ = false;
            try {
                // Copies from _Val itself, because the reallocation cannot have moved it.
                if ( _p7_tracks_ != null )
                    CopyConstructSeries( _p7_tracks_, _Val );
                _isConstructed_ = true;
            } finally {
                if ( !_isConstructed_ )
                    delete( _p7_tracks_, _p7_tracks_ );
            }
            vector->_Mylast = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)(840 + ((byte*)vector->_Mylast)));
        }
    }


    /// <summary>
    /// Clearing destroys every series and frees the storage.
    /// </summary>
    internal unsafe static void ClearTrackProfileSeries(Standard.SeriesVector* vector) {
        DestroyTrackProfileSeries( vector );
    }


    /// <summary>
    /// Builds an iterator over the series vector from its stored first pointer.
    /// </summary>
    internal unsafe static Standard.SeriesIterator* GetSeriesBegin(Standard.SeriesVector* vector, Standard.SeriesIterator* result) {
        // This reads the first pointer, so the iterator it makes starts at the beginning of the
        // vector.
        result->_Ptr = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)vector->_First);
        return result;
    }


    /// <summary>
    /// Dereferencing the iterator returns the stored data-point pointer itself.
    /// </summary>
    internal unsafe static bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* GetDataPointValue(Standard.DataPointIterator* iterator) {
        return ((bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t*)(iterator->_Ptr));
    }


    /// <summary>
    /// Moves the iterator one 16-byte data point forward without checking any bound.
    /// </summary>
    internal unsafe static Standard.DataPointIterator* AdvanceDataPointIterator(Standard.DataPointIterator* iterator) {
        // Callers must compare against the end, because this step can run past the last point.
        iterator->_Ptr = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t*)(16 + ((byte*)iterator->_Ptr)));
        return iterator;
    }


    /// <summary>
    /// For example, 64 used bytes shifted right by 4 give 4 elements.
    /// </summary>
    internal unsafe static uint GetSeriesCount(Standard.SeriesBuffer* buffer) {
        // This measures up to the last element used rather than up to the end of storage.
        return ((uint)((((byte*)buffer->_Mylast) - ((byte*)buffer->_First)) >> 4));
    }


    /// <summary>
    /// Frees the data-point storage and resets the buffer to empty. It does nothing when _First is
    /// already null.
    /// </summary>
    internal unsafe static void ReleaseSeriesBuffer(Standard.SeriesBuffer* buffer) {
        // Data points are freed as one block, with no per-element teardown.
        if ( buffer->_First != null ) {
            ReleaseContainerBase( ((Standard._Container_base0*)buffer) );
            delete( ((bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t*)(buffer->_First)) );
            // Resetting all three pointers makes a second release a no-op.
            buffer->_First = (buffer->_Mylast = (buffer->_End = null));
        }
    }


    /// <summary>
    /// Destroys every series, then frees the storage. It does nothing when the vector is already
    /// empty.
    /// </summary>
    internal unsafe static void DestroyTrackProfileSeries(Standard.SeriesVector* vector) {
        if ( vector->_First != null ) {
            // The container base is released first, as in the other release routines.
            ReleaseContainerBase( ((Standard._Container_base0*)vector) );
            // Each 840-byte series gets its own teardown before the block holding them is freed.
            DestroySeriesRange( vector, vector->_First, vector->_Mylast );
            // Freeing comes after the per-element teardown, so DestroySeriesRange never touches
            // released memory.
            delete( ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)(vector->_First)) );
            vector->_First = (vector->_Mylast = (vector->_End = null));
        }
    }


    /// <summary>
    /// Stores the series pointer in _Mycont and returns the reference.
    /// </summary>
    internal unsafe static Standard.SeriesRef* InitSeriesRef(Standard.SeriesRef* reference, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Parg, Standard._Container_base0* _Pvector) {
        reference->_Mycont = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)_Parg);
        return reference;
    }


    /// <summary>
    /// Calls DestroySeries on each 840-byte series in [_First, _Last).
    /// </summary>
    internal unsafe static void DestroySeriesRange(Standard.SeriesVector* vector, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _First, bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Last) {
        bc.ProfileTrackPlot_t.TrackProfileSeries_t* _Next = _First;
        // The up-front test lets an empty range skip the do-while loop, which would otherwise run
        // once.
        if ( _Next != _Last )
            do {
                DestroySeries( _Next );
                _Next = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t*)(840 + ((byte*)_Next)));
            } while ( _Next != _Last );
    }


    /// <summary>
    /// Stores the data-point pointer in the iterator and returns the iterator.
    /// </summary>
    internal unsafe static Standard.DataPointIterator* InitDataPointIterator(Standard.DataPointIterator* iterator, bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t* _Parg, Standard._Container_base0* _Pvector) {
        iterator->_Ptr = ((bc.ProfileTrackPlot_t.TrackProfileSeries_t.TrackDataPoint_t*)_Parg);
        return iterator;
    }


    /// <summary>
    /// Takes over the storage of _Right and leaves _Right empty, so the block ends up owned by this
    /// vector alone.
    /// </summary>
    internal unsafe static Standard.PointVector* MoveAssignPoints(Standard.PointVector* vector, Standard.PointVector* _Right) {
        // The target's pointers are nulled before the container bases are swapped.
        vector->_First = null;
        vector->_Mylast = null;
        vector->_End = null;
        // The container base parts are exchanged before the element pointers move over.
        SwapContainerBase( ((Standard._Container_base0*)vector), ((Standard._Container_base0*)_Right) );
        // The target adopts all three of _Right's pointers, keeping its element count and
        // capacity.
        vector->_First = ((Standard.Point2D*)(_Right->_First));
        vector->_Mylast = ((Standard.Point2D*)(_Right->_Mylast));
        vector->_End = ((Standard.Point2D*)(_Right->_End));
        // Nulling _Right's pointers means a later FreePointStorage on _Right skips the delete.
        _Right->_First = null;
        _Right->_Mylast = null;
        _Right->_End = null;
        return vector;
    }


    /// <summary>
    /// Stores the point pointer in the iterator and returns the iterator.
    /// </summary>
    internal unsafe static Standard.PointIterator* InitPointIterator(Standard.PointIterator* iterator, Standard.Point2D* _Parg, Standard._Container_base0* _Pvector) {
        iterator->_Ptr = ((Standard.Point2D*)_Parg);
        return iterator;
    }

}
