/*
 * Provides low-level helpers that work on native plotting structures through raw 32-bit addresses,
 * read as uint words at fixed byte offsets. The vector-like containers share one header layout:
 * the first element address at offset 0, the end of the used elements at offset 4 and the end of
 * reserved storage at offset 8. The push-back, clear, tidy, size and capacity helpers all read or
 * move these three words. Single-owner holders keep one address in their first word, and the reset
 * helpers release the old object before storing the new one. The remaining helpers are
 * fixed-offset field accessors, iterator helpers, and small geometry and font-size computations
 * for axis scales.
 */
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
	/// <summary>
	/// Replaces the owned GraphParam address in the holder's first word. The old object is
	/// destroyed and freed only when it is non-null and differs from _Ptr, so resetting to the same
	/// address keeps it alive. For example, with A stored and _Ptr B, A is destroyed and then B is
	/// stored; with _Ptr A, the word is only rewritten with A.
	/// </summary>
	unsafe internal static void ResetGraphParamPtr(Standard.GraphParamPtr* self, plt.GraphParam_t* _Ptr) {
		plt.GraphParam_t* old;
		// The current address is read once, so the comparison, the destroy and the free all use
		// the same value.
		uint stored = *(uint*)self;
		if (!(_Ptr == (plt.GraphParam_t*)stored)) {
			old = (plt.GraphParam_t*)stored;
			if (old != null) {
				// DestroyGraphParam runs before delete, so the object's members are torn down
				// while its memory is still valid.
				DestroyGraphParam(old);
				delete((void*)old);
			}
		}
		*(uint*)self = (uint)_Ptr;
	}
	/// <summary>
	/// Uses the same reset rule as ResetGraphParamPtr, but the old object is passed to
	/// DeleteLinearScaleParam with 1u, which is the only release call made here.
	/// </summary>
	unsafe internal static void ResetLinearScaleParamPtr(Standard.LinearScaleParamPtr* self, plt.LinearScaleParam_t* _Ptr) {
		plt.LinearScaleParam_t* old;
		uint stored = *(uint*)self;
		if (!(_Ptr == (plt.LinearScaleParam_t*)stored)) {
			old = (plt.LinearScaleParam_t*)stored;
			if (old != null) {
				DeleteLinearScaleParam(old, 1u);
			}
		}
		*(uint*)self = (uint)_Ptr;
	}
	/// <summary>
	/// Reset for a grid background parameter whose object holds a converter address at byte offset
	/// 4. That converter is deleted and its word zeroed before the outer block is freed, because
	/// after the outer free there would be no way left to reach it.
	/// </summary>
	unsafe internal static void ResetGridBackgroundParamPtr(Standard.GridBackgroundParamPtr* self, plt.GridBackgroundParam_t* _Ptr) {
		plt.GridBackgroundParam_t* old;
		App.Core.ConverterHolder* holder;
		uint stored = *(uint*)self;
		if (!(_Ptr == (plt.GridBackgroundParam_t*)stored)) {
			old = (plt.GridBackgroundParam_t*)stored;
			if (old != null) {
				holder = (App.Core.ConverterHolder*)((byte*)old + 4);
				delete((plt.ConverterBaseType_t*)(*(uint*)holder));
				*(uint*)holder = 0;
				delete((void*)old);
			}
		}
		*(uint*)self = (uint)_Ptr;
	}
	/// <summary>
	/// Uses the same reset rule; the old object goes to DeleteElevationProfileSelectorParam with
	/// 1u.
	/// </summary>
	unsafe internal static void ResetElevationProfileSelectorParamPtr(Standard.ElevationProfileSelectorParamPtr* self, plt.ElevationProfileSelectorParam_t* _Ptr) {
		plt.ElevationProfileSelectorParam_t* old;
		uint stored = *(uint*)self;
		if (!(_Ptr == (plt.ElevationProfileSelectorParam_t*)stored)) {
			old = (plt.ElevationProfileSelectorParam_t*)stored;
			if (old != null) {
				DeleteElevationProfileSelectorParam(old, 1u);
			}
		}
		*(uint*)self = (uint)_Ptr;
	}
	/// <summary>
	/// Releases every DataSeriesInfo element and then the vector's buffer. The zero test on the
	/// first word, together with the final zeroing of first, last and end-of-storage, makes a
	/// second call do nothing.
	/// </summary>
	unsafe internal static void TidyDataSeriesInfoVector(Standard.DataSeriesInfoVector* self) {
		if (!(*(uint*)self == 0)) {
			// The order matters: ReleaseContainerBase runs first, then the elements in [first,
			// last) are destroyed, and only then is the buffer freed. Freeing earlier would leave
			// the element range unreadable.
			ReleaseContainerBase((Standard._Container_base0*)self);
			DestroyDataSeriesInfoRange(self, (bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(uint*)self), (bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(uint*)((byte*)self + 4)));
			delete((bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// When the stored address differs from _Ptr it is passed straight to delete; no separate
	/// destroy step is called, unlike the other reset helpers.
	/// </summary>
	unsafe internal static void ResetAreaPlotParamPtr(Standard.AreaPlotParamPtr* self, plt.AreaPlotParam_t* _Ptr) {
		uint stored = *(uint*)self;
		if (!(_Ptr == (plt.AreaPlotParam_t*)stored)) {
			delete((plt.AreaPlotParam_t*)stored);
		}
		*(uint*)self = (uint)_Ptr;
	}
	/// <summary>
	/// Walks [_First, _Last) in 32-byte steps, the DataSeriesInfo element size, and tidies the
	/// native string that starts each element. An empty range does nothing. _Last must lie a whole
	/// number of 32-byte steps after _First, or the loop never meets it.
	/// </summary>
	unsafe internal static void DestroyDataSeriesInfoRange(Standard.DataSeriesInfoVector* self, bc.ProfilePlotBase_t.DataSeriesInfo_t* _First, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Last) {
		bc.ProfilePlotBase_t.DataSeriesInfo_t* item;
		if (!(_First == _Last)) {
			item = _First;
			while (!(item == _Last)) {
				TidyNativeString((Standard.NativeString*)item, true, 0u);
				item = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((byte*)item + 32);
			}
		}
	}
	/// <summary>
	/// Uses the same 32-byte walk as DestroyDataSeriesInfoRange, but each YSeriesInfo element's
	/// native string sits at byte offset 4 rather than at the start.
	/// </summary>
	unsafe internal static void DestroyYSeriesInfoRange(bc.ProfilePlotBase_t.YSeriesInfo_t* _First, bc.ProfilePlotBase_t.YSeriesInfo_t* _Last, Standard.YSeriesInfoAllocator* _Al) {
		bc.ProfilePlotBase_t.YSeriesInfo_t* item;
		if (!(_First == _Last)) {
			item = _First;
			while (!(item == _Last)) {
				TidyNativeString((Standard.NativeString*)((byte*)item + 4), true, 0u);
				item = (bc.ProfilePlotBase_t.YSeriesInfo_t*)((byte*)item + 32);
			}
		}
	}
	/// <summary>
	/// Single-element form of the YSeriesInfo walk: tidies the native string at offset 4.
	/// </summary>
	unsafe internal static void DestroyYSeriesInfo(bc.ProfilePlotBase_t.YSeriesInfo_t* self) {
		TidyNativeString((Standard.NativeString*)((byte*)self + 4), true, 0u);
	}
	/// <summary>
	/// Single-element form of the DataSeriesInfo walk: tidies the native string at offset 0.
	/// </summary>
	unsafe internal static void DestroyDataSeriesInfo(bc.ProfilePlotBase_t.DataSeriesInfo_t* self) {
		TidyNativeString((Standard.NativeString*)self, true, 0u);
	}
	unsafe internal static void PlotIntfDraw(plt.PlotIntf_t* self, gdi.RenderIntf_t* renderer, gdi.Rect_t* rect) {
	}
	unsafe internal static void PlotIntfLayout(plt.PlotIntf_t* self, gdi.Rect_t* rect, gdi.RenderIntf_t* renderer) {
	}
	unsafe internal static void DestroyTickMark(plt.TickMark_t* self) {
	}
	/// <summary>
	/// Returns the converter's value, stored as a double at byte offset 8.
	/// </summary>
	unsafe internal static double GetConverterValue(plt.ConverterBaseType_t* self) {
		return *(double*)((byte*)self + 8);
	}
	/// <summary>
	/// Computes the Euclidean distance between two points, whose x is the float at offset 0 and y
	/// the float at offset 4. Each difference is rounded to float and the sum of squares is taken
	/// in double. For example, (1, 2) and (4, 6) give dx 3, dy 4 and a result of 5.
	/// </summary>
	unsafe internal static double PointDistance(gdi.Point_t* aPointA, gdi.Point_t* aPointB) {
		float dx = (float)System.Math.Abs((double)(float)((double)(*(float*)aPointA) - (double)(*(float*)aPointB)));
		float dy = (float)System.Math.Abs((double)(float)((double)(*(float*)((byte*)aPointA + 4)) - (double)(*(float*)((byte*)aPointB + 4))));
		return System.Math.Sqrt((double)dy * (double)dy + (double)dx * (double)dx);
	}
	unsafe internal static void MultiAreaGraphDraw(plt.MultiAreaGraph_t* self, gdi.Rect_t* rect, gdi.RenderIntf_t* renderer) {
	}
	/// <summary>
	/// Deletes the converter held in the first word, then zeroes that word so the holder reads as
	/// empty afterwards.
	/// </summary>
	unsafe internal static void ReleaseValueBaseA(App.Core.ValueBaseA* self) {
		delete((plt.ConverterBaseType_t*)(*(uint*)self));
		*(uint*)self = 0;
	}
	/// <summary>
	/// Deletes the held converter but leaves the stored address in the word.
	/// </summary>
	unsafe internal static void DestroyConverterOwner(App.Core.ConverterOwner* self) {
		delete((plt.ConverterBaseType_t*)(*(uint*)self));
	}
	/// <summary>
	/// Copies the PlotCore part with AssignPlotCore, then copies the two words at offsets 60 and 64
	/// as raw values. Returning self lets callers chain assignments.
	/// </summary>
	unsafe internal static plt.DataUnitConverter* AssignDataUnitConverter(plt.DataUnitConverter* self, plt.DataUnitConverter* other) {
		AssignPlotCore((plt.PlotCore*)self, (plt.PlotCore*)other);
		*(uint*)((byte*)self + 60) = *(uint*)((byte*)other + 60);
		*(uint*)((byte*)self + 64) = *(uint*)((byte*)other + 64);
		return self;
	}
	/// <summary>
	/// Has the same shape as AssignDataUnitConverter, with the base part copied through
	/// AssignSymbolConverterCore.
	/// </summary>
	unsafe internal static plt.SymbolUnitConverter* AssignSymbolUnitConverter(plt.SymbolUnitConverter* self, plt.SymbolUnitConverter* other) {
		AssignSymbolConverterCore((plt.SymbolConverterCore*)self, (plt.SymbolConverterCore*)other);
		*(uint*)((byte*)self + 60) = *(uint*)((byte*)other + 60);
		*(uint*)((byte*)self + 64) = *(uint*)((byte*)other + 64);
		return self;
	}
	/// <summary>
	/// Appends one 4-byte pointer element. If _Val points into the vector's own used range, its
	/// index is saved before the reserve, because reserving may move the buffer and leave _Val
	/// pointing at released storage. The source is then rebuilt from the new first word.
	/// </summary>
	unsafe internal static void PushBackPlotIntf(Standard.PlotIntfVector* self, plt.PlotIntf_t** _Val) {
		uint last = *(uint*)((byte*)self + 4);
		// True when first <= _Val < last, that is, when the value being appended is one of the
		// vector's own elements.
		bool inside = (uint)_Val < last && !(*(uint*)self > (uint)_Val);
		plt.PlotIntf_t** slot;
		bool done = false;
		if (inside) {
			// The byte distance shifted right by 2 gives the index. For example, _Val at first +
			// 12 gives index 3, and after a reserve the copy is read from the new first + 12.
			int index = (int)((uint)_Val - *(uint*)self) >> 2;
			// Storage is full when last equals end-of-storage (offset 8), so room for one more
			// element is reserved before the slot at last is written.
			if (last == *(uint*)((byte*)self + 8)) {
				ReservePlotIntfVector(self, 1u);
			}
			plt.PlotIntf_t** source = (plt.PlotIntf_t**)((uint)(index * 4) + *(uint*)self);
			slot = (plt.PlotIntf_t**)(*(uint*)((byte*)self + 4));
			// done is set only after the write, so the finally block releases the slot only when
			// the copy step throws.
			try {
				if (slot != null) {
					*(uint*)slot = *(uint*)source;
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		} else {
			// When _Val is outside the vector, the helper reserves if full and then copies _Val
			// directly. After either branch, the used end at offset 4 advances by one 4-byte
			// element.
			if (last == *(uint*)((byte*)self + 8)) {
				ReservePlotIntfVector(self, 1u);
			}
			slot = (plt.PlotIntf_t**)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					*(uint*)slot = *(uint*)_Val;
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		}
		*(uint*)((byte*)self + 4) = *(uint*)((byte*)self + 4) + 4;
	}
	/// <summary>
	/// The outer frame rectangle is embedded at byte offset 56. The returned pointer aliases the
	/// frame, so writes through it change the frame itself.
	/// </summary>
	unsafe internal static gdi.Rect_t* GetPlotFrameOuterRect(plt.PlotFrame* self) {
		return (gdi.Rect_t*)((byte*)self + 56);
	}
	/// <summary>
	/// The inner rectangle is embedded at byte offset 88 and is returned by address, like the outer
	/// one.
	/// </summary>
	unsafe internal static gdi.Rect_t* GetPlotFrameInnerRect(plt.PlotFrame* self) {
		return (gdi.Rect_t*)((byte*)self + 88);
	}
	unsafe internal static void PlotFrameDraw(plt.PlotFrame* self, gdi.RenderIntf_t* renderer) {
	}
	unsafe internal static void PlotElementUpdate(plt.PlotElement* self) {
	}
	unsafe internal static void PlotElementResize(plt.PlotElement* self, gdi.Size_t* size) {
	}
	/// <summary>
	/// Identity conversion: the standard-unit value is returned unchanged.
	/// </summary>
	unsafe internal static double PlotCoreFromStandardUnit(plt.PlotCore* self, double* aStandardUnit) {
		return *aStandardUnit;
	}
	/// <summary>
	/// Returns the given major/minor value unchanged.
	/// </summary>
	unsafe internal static double PlotCoreMajorMinor(plt.PlotCore* self, double* aMajorMinor) {
		return *aMajorMinor;
	}
	/// <summary>
	/// PlotCore keeps its converter data range in the words at offsets 4 (first) and 8 (last). This
	/// copies the first address into the caller's iterator and returns it.
	/// </summary>
	unsafe internal static Standard.ConverterDataIterator* PlotCoreBegin(plt.PlotCore* self, Standard.ConverterDataIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 4);
		return result;
	}
	/// <summary>
	/// Copies the last address at offset 8 into the caller's iterator; iteration stops when an
	/// incremented begin iterator equals this value.
	/// </summary>
	unsafe internal static Standard.ConverterDataIterator* PlotCoreEnd(plt.PlotCore* self, Standard.ConverterDataIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 8);
		return result;
	}
	/// <summary>
	/// The range is empty when the first and last addresses at offsets 4 and 8 are equal. The U1
	/// marshalling returns the bool as one byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool PlotCoreIsEmpty(plt.PlotCore* self) {
		return *(uint*)((byte*)self + 4) == *(uint*)((byte*)self + 8);
	}
	/// <summary>
	/// The element address is first + pos * 24, since each ConverterDataType_t takes 24 bytes. pos
	/// is not checked, so callers must keep it below PlotCoreSize.
	/// </summary>
	unsafe internal static plt.ConverterDataType_t* PlotCoreAt(plt.PlotCore* self, uint pos) {
		return (plt.ConverterDataType_t*)(pos * 24u + *(uint*)((byte*)self + 4));
	}
	/// <summary>
	/// Divides the byte length of [first, last) by 24; for example, a 72-byte span gives 3
	/// elements.
	/// </summary>
	unsafe internal static uint PlotCoreSize(plt.PlotCore* self) {
		return (uint)(((int)*(uint*)((byte*)self + 8) - (int)*(uint*)((byte*)self + 4)) / 24);
	}
	unsafe internal static void DestroyConverterDataVector(Standard.ConverterDataVector* self) {
		TidyConverterDataVector(self);
	}
	/// <summary>
	/// ScaleBase keeps its tick marks in the words at offsets 56 (first) and 60 (last), 16 bytes
	/// per tick.
	/// </summary>
	unsafe internal static Standard.TickMarkIterator* ScaleBaseTickBegin(plt.ScaleBase* self, Standard.TickMarkIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 56);
		return result;
	}
	unsafe internal static Standard.TickMarkIterator* ScaleBaseTickEnd(plt.ScaleBase* self, Standard.TickMarkIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 60);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ScaleBaseTicksEmpty(plt.ScaleBase* self) {
		return *(uint*)((byte*)self + 56) == *(uint*)((byte*)self + 60);
	}
	/// <summary>
	/// The tick address is first + pos * 16, with no bounds check.
	/// </summary>
	unsafe internal static plt.TickMark_t* ScaleBaseTickAt(plt.ScaleBase* self, uint pos) {
		return (plt.TickMark_t*)(pos * 16u + *(uint*)((byte*)self + 56));
	}
	/// <summary>
	/// Shifting the byte span right by 4 divides it by 16, so a 48-byte span gives 3 ticks.
	/// </summary>
	unsafe internal static uint ScaleBaseTickCount(plt.ScaleBase* self) {
		return (uint)(((int)*(uint*)((byte*)self + 60) - (int)*(uint*)((byte*)self + 56)) >> 4);
	}
	/// <summary>
	/// The scale minimum and maximum are doubles at offsets 24 and 32.
	/// </summary>
	unsafe internal static double ScaleBaseMinimum(plt.ScaleBase* self) {
		return *(double*)((byte*)self + 24);
	}
	unsafe internal static double ScaleBaseMaximum(plt.ScaleBase* self) {
		return *(double*)((byte*)self + 32);
	}
	/// <summary>
	/// Sets the one-byte flag at offset 68 to 1; ClearScaleFlag writes 0 to the same byte.
	/// </summary>
	unsafe internal static void SetScaleFlag(plt.ScaleBase* self) {
		*(sbyte*)((byte*)self + 68) = 1;
	}
	unsafe internal static void ClearScaleFlag(plt.ScaleBase* self) {
		*(sbyte*)((byte*)self + 68) = 0;
	}
	/// <summary>
	/// Appends one 32-byte DataSeriesInfo with the same self-reference handling as
	/// PushBackPlotIntf. The element is copied with CopyDataSeriesInfo instead of a raw word copy,
	/// and last then advances by 32.
	/// </summary>
	unsafe internal static void PushBackDataSeriesInfo(Standard.DataSeriesInfoVector* self, bc.ProfilePlotBase_t.DataSeriesInfo_t* _Val) {
		uint last = *(uint*)((byte*)self + 4);
		bool inside = (uint)_Val < last && !(*(uint*)self > (uint)_Val);
		bc.ProfilePlotBase_t.DataSeriesInfo_t* slot;
		bool done = false;
		if (inside) {
			// Shifting right by 5 divides by 32. For example, _Val at first + 64 is index 2 and is
			// re-read from the new first + 64 after a possible reserve.
			int index = (int)((uint)_Val - *(uint*)self) >> 5;
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveDataSeriesInfoVector(self, 1u);
			}
			bc.ProfilePlotBase_t.DataSeriesInfo_t* source = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)((uint)(index * 32) + *(uint*)self);
			slot = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyDataSeriesInfo(slot, source);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		} else {
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveDataSeriesInfoVector(self, 1u);
			}
			slot = (bc.ProfilePlotBase_t.DataSeriesInfo_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyDataSeriesInfo(slot, _Val);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		}
		*(uint*)((byte*)self + 4) = *(uint*)((byte*)self + 4) + 32;
	}
	unsafe internal static void DestroyPlotListVector(Standard.PlotListVector* self) {
		TidyPlotListVector(self);
	}
	/// <summary>
	/// Apart from ReleaseContainerBase, clearing only moves last back to first; the buffer and
	/// capacity are kept for reuse.
	/// </summary>
	unsafe internal static void ClearPlotListVector(Standard.PlotListVector* self) {
		ReleaseContainerBase((Standard._Container_base0*)self);
		*(uint*)((byte*)self + 4) = *(uint*)self;
	}
	/// <summary>
	/// The converter interface address is the word at offset 4, and the converter type is the int
	/// at offset 8.
	/// </summary>
	unsafe internal static measurement.UnitConverterIntf_t* DataUnitConverterGetConverter(plt.DataUnitConverter* self) {
		return (measurement.UnitConverterIntf_t*)(*(uint*)((byte*)self + 4));
	}
	unsafe internal static plt.ConverterType_t DataUnitConverterGetType(plt.DataUnitConverter* self) {
		return (plt.ConverterType_t)(*(int*)((byte*)self + 8));
	}
	/// <summary>
	/// The getter and setter overloads forward to the shared ValueBase type accessors on the same
	/// object.
	/// </summary>
	unsafe internal static plt.ConverterType_t* ValueBaseBConverterType(App.Core.ValueBaseB* self) {
		return ValueBaseGetType((App.Core.ValueBase*)self);
	}
	unsafe internal static void ValueBaseBConverterType(App.Core.ValueBaseB* self, plt.ConverterType_t* aValue) {
		ValueBaseSetType((App.Core.ValueBase*)self, aValue);
	}
	/// <summary>
	/// True when the first word holds a non-zero converter address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ValueBaseBHasConverter(App.Core.ValueBaseB* self) {
		int hasConverter;
		if (*(uint*)self == 0) {
			hasConverter = 0;
		} else {
			hasConverter = 1;
		}
		return hasConverter != 0;
	}
	unsafe internal static measurement.UnitConverterIntf_t* SymbolUnitConverterGetConverter(plt.SymbolUnitConverter* self) {
		return (measurement.UnitConverterIntf_t*)(*(uint*)((byte*)self + 4));
	}
	unsafe internal static plt.ConverterType_t SymbolUnitConverterGetType(plt.SymbolUnitConverter* self) {
		return (plt.ConverterType_t)(*(int*)((byte*)self + 8));
	}
	/// <summary>
	/// The symbol converter core mirrors PlotCore: identity conversions, and a 24-byte element
	/// range held at offsets 4 and 8.
	/// </summary>
	unsafe internal static double SymbolConverterFromStandardUnit(plt.SymbolConverterCore* self, double* aStandardUnit) {
		return *aStandardUnit;
	}
	unsafe internal static double SymbolConverterMajorMinor(plt.SymbolConverterCore* self, double* aMajorMinor) {
		return *aMajorMinor;
	}
	unsafe internal static Standard.ConverterSymbolIterator* SymbolConverterBegin(plt.SymbolConverterCore* self, Standard.ConverterSymbolIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 4);
		return result;
	}
	unsafe internal static Standard.ConverterSymbolIterator* SymbolConverterEnd(plt.SymbolConverterCore* self, Standard.ConverterSymbolIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 8);
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool SymbolConverterIsEmpty(plt.SymbolConverterCore* self) {
		return *(uint*)((byte*)self + 4) == *(uint*)((byte*)self + 8);
	}
	unsafe internal static plt.ConverterSymbolType_t* SymbolConverterAt(plt.SymbolConverterCore* self, uint pos) {
		return (plt.ConverterSymbolType_t*)(pos * 24u + *(uint*)((byte*)self + 4));
	}
	unsafe internal static uint SymbolConverterSize(plt.SymbolConverterCore* self) {
		return (uint)(((int)*(uint*)((byte*)self + 8) - (int)*(uint*)((byte*)self + 4)) / 24);
	}
	unsafe internal static void DestroyConverterSymbolVector(Standard.ConverterSymbolVector* self) {
		TidyConverterSymbolVector(self);
	}
	/// <summary>
	/// Appends one 344-byte RouteProfileSeries through CopyRouteProfileSeries, using the same
	/// capture of the in-range index as the other push-back helpers. last then advances by 344.
	/// </summary>
	unsafe internal static void PushBackRouteProfileSeries(Standard.RouteProfileSeriesVector* self, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Val) {
		uint last = *(uint*)((byte*)self + 4);
		bool inside = (uint)_Val < last && !(*(uint*)self > (uint)_Val);
		bc.ProfileRoutePlot_t.RouteProfileSeries_t* slot;
		bool done = false;
		if (inside) {
			// Dividing by 344 gives the element index. For example, _Val at first + 688 is index 2
			// and is re-addressed at the new first + 688 after reserving.
			int index = (int)((uint)_Val - *(uint*)self) / 344;
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveRouteProfileSeriesVector(self, 1u);
			}
			bc.ProfileRoutePlot_t.RouteProfileSeries_t* source = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)((uint)(index * 344) + *(uint*)self);
			slot = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyRouteProfileSeries(slot, source);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		} else {
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveRouteProfileSeriesVector(self, 1u);
			}
			slot = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyRouteProfileSeries(slot, _Val);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		}
		*(uint*)((byte*)self + 4) = *(uint*)((byte*)self + 4) + 344;
	}
	unsafe internal static void DestroyRouteProfileSeriesVector(Standard.RouteProfileSeriesVector* self) {
		TidyRouteProfileSeriesVector(self);
	}
	/// <summary>
	/// The end iterator is the last address at offset 4 of the vector header.
	/// </summary>
	unsafe internal static Standard.RouteProfileSeriesIterator* RouteProfileSeriesEnd(Standard.RouteProfileSeriesVector* self, Standard.RouteProfileSeriesIterator* result) {
		*(uint*)result = *(uint*)((byte*)self + 4);
		return result;
	}
	/// <summary>
	/// Forwards to AxisScaleQueryA on the AxisScale base of the wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool AxisScaleWrapperQuery(plt.AxisScaleWrapper* self) {
		return AxisScaleQueryA((plt.AxisScale*)self);
	}
	/// <summary>
	/// Sets both one-byte flags, at offsets 80 and 81, to 1.
	/// </summary>
	unsafe internal static void AxisScaleSetFlags(plt.AxisScale* self) {
		*(sbyte*)((byte*)self + 80) = 1;
		*(sbyte*)((byte*)self + 81) = 1;
	}
	unsafe internal static void AxisScaleSetTickInterval(plt.AxisScale* self, double* aTickInterval) {
		AxisScaleApplyTickInterval(self, aTickInterval);
	}
	/// <summary>
	/// The bottom edge is top (float at offset 4) plus height (float at offset 12); for top 40 and
	/// height 15 the result is 55.
	/// </summary>
	unsafe internal static float VerticalScaleBottom(plt.VerticalAxisScale* self, gdi.Rect_t* aScaleRect) {
		return (float)((double)(*(float*)((byte*)aScaleRect + 12)) + (double)(*(float*)((byte*)aScaleRect + 4)));
	}
	unsafe internal static float VerticalScaleTop(plt.VerticalAxisScale* self, gdi.Rect_t* aScaleRect) {
		float top = *(float*)((byte*)aScaleRect + 4);
		return top;
	}
	/// <summary>
	/// Reports overlap when the first rect's top is not greater than the second rect's bottom. For
	/// example, with first top 100 and second top 80, height 25, the bottom is 105, and 100 &lt;=
	/// 105 reports an overlap.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool VerticalScaleFirstOverlaps(plt.VerticalAxisScale* self, gdi.Rect_t* aFirstRect, gdi.Rect_t* aSecondRect) {
		float top = *(float*)((byte*)aFirstRect + 4);
		if ((double)top <= (double)(float)((double)(*(float*)((byte*)aSecondRect + 12)) + (double)(*(float*)((byte*)aSecondRect + 4)))) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Applies the same test to the end of the scale: the second-to-last rect's top is compared
	/// against the last rect's bottom.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool VerticalScaleLastOverlaps(plt.VerticalAxisScale* self, gdi.Rect_t* aLastRect, gdi.Rect_t* aSecondToTheLastRect) {
		float top = *(float*)((byte*)aSecondToTheLastRect + 4);
		if ((double)top <= (double)(float)((double)(*(float*)((byte*)aLastRect + 12)) + (double)(*(float*)((byte*)aLastRect + 4)))) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Forwards to AxisScaleQueryB on the AxisScale base.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool VerticalScaleQuery(plt.VerticalAxisScale* self) {
		return AxisScaleQueryB((plt.AxisScale*)self);
	}
	unsafe internal static void PlotCursorMove(plt.PlotCursor* self, gdi.Point_t* point) {
	}
	unsafe internal static void PlotOverlayDraw(plt.PlotOverlay* self, gdi.RenderIntf_t* renderer) {
	}
	/// <summary>
	/// Appends one 44-byte AreaPlotParam through CopyAssignAreaPlotParam, with the same
	/// self-reference handling; last then advances by 44.
	/// </summary>
	unsafe internal static void PushBackAreaPlotParam(Standard.AreaPlotParamVector* self, plt.AreaPlotParam_t* _Val) {
		uint last = *(uint*)((byte*)self + 4);
		bool inside = (uint)_Val < last && !(*(uint*)self > (uint)_Val);
		plt.AreaPlotParam_t* slot;
		bool done = false;
		if (inside) {
			// Dividing by 44 gives the index; for example, _Val at first + 88 is index 2.
			int index = (int)((uint)_Val - *(uint*)self) / 44;
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveAreaPlotParamVector(self, 1u);
			}
			plt.AreaPlotParam_t* source = (plt.AreaPlotParam_t*)((uint)(index * 44) + *(uint*)self);
			slot = (plt.AreaPlotParam_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyAssignAreaPlotParam(slot, source);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		} else {
			if (last == *(uint*)((byte*)self + 8)) {
				ReserveAreaPlotParamVector(self, 1u);
			}
			slot = (plt.AreaPlotParam_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					CopyAssignAreaPlotParam(slot, _Val);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		}
		*(uint*)((byte*)self + 4) = *(uint*)((byte*)self + 4) + 44;
	}
	unsafe internal static void DestroyAreaPlotParamVector(Standard.AreaPlotParamVector* self) {
		TidyAreaPlotParamVector(self);
	}
	unsafe internal static void DestroyGraphParamVector(Standard.GraphParamVector* self) {
		TidyGraphParamVector(self);
	}
	unsafe internal static void PlotBoxUpdate(plt.PlotBox* self) {
	}
	unsafe internal static void PlotBoxResize(plt.PlotBox* self, gdi.Size_t* size) {
	}
	unsafe internal static void DestroyGraphParamList(Standard.GraphParamList* self) {
		TidyGraphParamList(self);
	}
	/// <summary>
	/// Deletes the renderer in the first word and zeroes the word so the holder reads as empty.
	/// </summary>
	unsafe internal static void ReleaseRenderHolder(App.Core.RenderHolder* self) {
		delete((gdi.RenderIntf_t*)(*(uint*)self));
		*(uint*)self = 0;
	}
	/// <summary>
	/// Destroys the clip through the SmartClipPtr view of the same first word.
	/// </summary>
	unsafe internal static void DestroySmartClipHolder(App.Core.SmartClipHolder* self) {
		DestroySmartClipPtr((Standard.SmartClipPtr*)self);
	}
	unsafe internal static void DestroySmartClipVector(Standard.SmartClipVector* self) {
		TidySmartClipVector(self);
	}
	/// <summary>
	/// Appends one 8-byte point, copying the x and y floats field by field; last then advances by
	/// 8.
	/// </summary>
	unsafe internal static void PushBackPoint(Standard.PointVector* self, gdi.Point_t* _Val) {
		uint last = *(uint*)((byte*)self + 4);
		bool inside = (uint)_Val < last && !(*(uint*)self > (uint)_Val);
		gdi.Point_t* slot;
		bool done = false;
		if (inside) {
			// Shifting right by 3 divides by 8; for example, _Val at first + 24 is index 3.
			int index = (int)((uint)_Val - *(uint*)self) >> 3;
			if (last == *(uint*)((byte*)self + 8)) {
				ReservePointVector(self, 1u);
			}
			gdi.Point_t* source = (gdi.Point_t*)((uint)(index * 8) + *(uint*)self);
			slot = (gdi.Point_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					*(float*)slot = *(float*)source;
					*(float*)((byte*)slot + 4) = *(float*)((byte*)source + 4);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		} else {
			if (last == *(uint*)((byte*)self + 8)) {
				ReservePointVector(self, 1u);
			}
			slot = (gdi.Point_t*)(*(uint*)((byte*)self + 4));
			try {
				if (slot != null) {
					*(float*)slot = *(float*)_Val;
					*(float*)((byte*)slot + 4) = *(float*)((byte*)_Val + 4);
				}
				done = true;
			} finally {
				if (!done) {
					delete((void*)slot, (void*)slot);
				}
			}
		}
		*(uint*)((byte*)self + 4) = *(uint*)((byte*)self + 4) + 8;
	}
	/// <summary>
	/// Moves last back to first; the buffer and capacity stay for reuse.
	/// </summary>
	unsafe internal static void ClearPointVector(Standard.PointVector* self) {
		ReleaseContainerBase((Standard._Container_base0*)self);
		*(uint*)((byte*)self + 4) = *(uint*)self;
	}
	unsafe internal static void DestroyPlotIntfVector(Standard.PlotIntfVector* self) {
		TidyPlotIntfVector(self);
	}
	/// <summary>
	/// Capacity is end-of-storage at offset 8 minus first, divided by 24; for example, 240 reserved
	/// bytes give 10.
	/// </summary>
	unsafe internal static uint ConverterDataVectorCapacity(Standard.ConverterDataVector* self) {
		return (uint)(((int)*(uint*)((byte*)self + 8) - (int)*(uint*)self) / 24);
	}
	/// <summary>
	/// The vector is empty when first equals last in its header.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ConverterDataVectorIsEmpty(Standard.ConverterDataVector* self) {
		return *(uint*)self == *(uint*)((byte*)self + 4);
	}
	unsafe internal static void DestroyPointerVector(Standard.PointerVector* self) {
		TidyPointerVector(self);
	}
	/// <summary>
	/// Frees only the pointer buffer; the objects the elements point to are not deleted here. The
	/// zero test and the final zeroing make a repeat call do nothing.
	/// </summary>
	unsafe internal static void TidyPlotListVector(Standard.PlotListVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((plt.PlotIntf_t**)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	unsafe internal static uint ConverterSymbolVectorCapacity(Standard.ConverterSymbolVector* self) {
		return (uint)(((int)*(uint*)((byte*)self + 8) - (int)*(uint*)self) / 24);
	}
	/// <summary>
	/// Destroys each 344-byte series with DestroyRouteProfileSeriesRange before freeing the buffer,
	/// then zeroes all three header words.
	/// </summary>
	unsafe internal static void TidyRouteProfileSeriesVector(Standard.RouteProfileSeriesVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			DestroyRouteProfileSeriesRange(self, (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)(*(uint*)self), (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)(*(uint*)((byte*)self + 4)));
			delete((bc.ProfileRoutePlot_t.RouteProfileSeries_t*)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// Picks a font size from the smaller of the two size components: 8.5 below 200, then 9, 9.5,
	/// 10 and 10.5 at each further step of 100, and 11 from 600 up. For example, 450 by 350 passes
	/// the 300 test but the height fails the 400 test, so 9.5 is returned.
	/// </summary>
	unsafe internal static float AxisScaleFontSize(plt.AxisScale* self, gdi.Size_t* aSize) {
		float height;
		float width = *(float*)aSize;
		if (!(((double)(width)) < (200d))) {
			height = *(float*)((byte*)aSize + 4);
			if (!(((double)(height)) < (200d))) {
				if (!(((double)(width)) < (300d)) && !(((double)(height)) < (300d))) {
					if (!(((double)(width)) < (400d)) && !(((double)(height)) < (400d))) {
						if (!(((double)(width)) < (500d)) && !(((double)(height)) < (500d))) {
							if (!(((double)(width)) < (600d)) && !(((double)(height)) < (600d))) {
								return 11f;
							}
							return 10.5f;
						}
						return 10f;
					}
					return 9.5f;
				}
				return 9f;
			}
		}
		return 8.5f;
	}
	/// <summary>
	/// Frees the AreaPlotParam buffer without a per-element destroy call, then zeroes the header
	/// words.
	/// </summary>
	unsafe internal static void TidyAreaPlotParamVector(Standard.AreaPlotParamVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((plt.AreaPlotParam_t*)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// Frees the GraphParam buffer without a per-element destroy call, then zeroes the header
	/// words.
	/// </summary>
	unsafe internal static void TidyGraphParamVector(Standard.GraphParamVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((plt.GraphParam_t*)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// The iterator is only the element address, written to its first word.
	/// </summary>
	unsafe internal static Standard.RouteProfileSeriesConstIterator* MakeRouteProfileSeriesIterator(Standard.RouteProfileSeriesConstIterator* self, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	/// <summary>
	/// Has the same tidy shape as TidyGraphParamVector, applied to the list's three header words.
	/// </summary>
	unsafe internal static void TidyGraphParamList(Standard.GraphParamList* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((plt.GraphParam_t*)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// The iterator is a bare address: Deref returns it, Increment advances it by one 24-byte
	/// element, and NotEqual compares the raw addresses.
	/// </summary>
	unsafe internal static plt.ConverterDataType_t* ConverterDataIteratorDeref(Standard.ConverterDataIterator* self) {
		return (plt.ConverterDataType_t*)(*(uint*)self);
	}
	unsafe internal static Standard.ConverterDataIterator* ConverterDataIteratorIncrement(Standard.ConverterDataIterator* self) {
		*(uint*)self = *(uint*)self + 24;
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool ConverterDataIteratorNotEqual(Standard.ConverterDataIterator* self, Standard.ConverterDataIterator* _Right) {
		return *(uint*)self != *(uint*)_Right;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GenericVectorIsEmpty(Standard.GenericVector* self) {
		return *(uint*)self == *(uint*)((byte*)self + 4);
	}
	/// <summary>
	/// Uses the same reset rule as ResetGraphParamPtr for a smart clip: DestroySmartClip runs and
	/// the memory is freed only for a non-null old address that differs from aPtr.
	/// </summary>
	unsafe internal static void ResetSmartClipHolder(App.Core.SmartClipHolder* self, gdi.SmartClip_t* aPtr) {
		gdi.SmartClip_t* old;
		uint stored = *(uint*)self;
		if (!(aPtr == (gdi.SmartClip_t*)stored)) {
			old = (gdi.SmartClip_t*)stored;
			if (old != null) {
				DestroySmartClip(old);
				delete((void*)old);
			}
		}
		*(uint*)self = (uint)aPtr;
	}
	/// <summary>
	/// Destroys and frees the clip if one is present, but does not zero the stored word.
	/// </summary>
	unsafe internal static void DestroySmartClipPtr(Standard.SmartClipPtr* self) {
		gdi.SmartClip_t* clip = (gdi.SmartClip_t*)(*(uint*)self);
		if (clip != null) {
			DestroySmartClip(clip);
			delete((void*)clip);
		}
	}
	/// <summary>
	/// Clears by moving last to first; the pointer buffer is kept.
	/// </summary>
	unsafe internal static void ClearSmartClipVector(Standard.SmartClipVector* self) {
		ReleaseContainerBase((Standard._Container_base0*)self);
		*(uint*)((byte*)self + 4) = *(uint*)self;
	}
	/// <summary>
	/// Frees the clip pointer buffer only; the clips themselves are not destroyed by this call.
	/// </summary>
	unsafe internal static void TidySmartClipVector(Standard.SmartClipVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((gdi.SmartClip_t**)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// Delegates the assignment to AssignOwned and returns self for chaining.
	/// </summary>
	unsafe internal static App.Core.IntHandle* AssignIntHandle(App.Core.IntHandle* self, App.Core.IntHandle* aRhs) {
		AssignOwned((App.Core.NativeCell*)self, (App.Core.NativeCell*)aRhs);
		return self;
	}
	unsafe internal static void TidyPlotIntfVector(Standard.PlotIntfVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((plt.PlotIntf_t**)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// Moves last back to first; the handle buffer is kept.
	/// </summary>
	unsafe internal static void ClearPointerVector(Standard.PointerVector* self) {
		ReleaseContainerBase((Standard._Container_base0*)self);
		*(uint*)((byte*)self + 4) = *(uint*)self;
	}
	/// <summary>
	/// Has the same tidy shape, applied to a buffer of IntHandle addresses.
	/// </summary>
	unsafe internal static void TidyPointerVector(Standard.PointerVector* self) {
		if (!(*(uint*)self == 0)) {
			ReleaseContainerBase((Standard._Container_base0*)self);
			delete((App.Core.IntHandle**)(*(uint*)self));
			*(uint*)self = 0;
			*(uint*)((byte*)self + 4) = 0;
			*(uint*)((byte*)self + 8) = 0;
		}
	}
	/// <summary>
	/// Walks [_First, _Last) in 344-byte steps and calls DestroyRouteProfileSeries on each element.
	/// The range must span a whole number of elements.
	/// </summary>
	unsafe internal static void DestroyRouteProfileSeriesRange(Standard.RouteProfileSeriesVector* self, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _First, bc.ProfileRoutePlot_t.RouteProfileSeries_t* _Last) {
		bc.ProfileRoutePlot_t.RouteProfileSeries_t* item;
		if (!(_First == _Last)) {
			item = _First;
			while (!(item == _Last)) {
				DestroyRouteProfileSeries(item);
				item = (bc.ProfileRoutePlot_t.RouteProfileSeries_t*)((byte*)item + 344);
			}
		}
	}
	/// <summary>
	/// Like the other Make*Iterator helpers, stores _Parg as the iterator's only word.
	/// </summary>
	unsafe internal static Standard.AreaPlotParamIterator* MakeAreaPlotParamIterator(Standard.AreaPlotParamIterator* self, plt.AreaPlotParam_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	unsafe internal static Standard.ElevationPointIterator* MakeElevationPointIterator(Standard.ElevationPointIterator* self, mpl.VerticalProfile_t.ElevationPoint_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	unsafe internal static Standard.ViapointInfoIterator* MakeViapointInfoIterator(Standard.ViapointInfoIterator* self, bc.ProfileRoutePlot_t.RouteProfileSeries_t.ViapointInfo_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	unsafe internal static Standard.ConverterDataIterator* MakeConverterDataIterator(Standard.ConverterDataIterator* self, plt.ConverterDataType_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	unsafe internal static Standard.ConverterSymbolIterator* MakeConverterSymbolIterator(Standard.ConverterSymbolIterator* self, plt.ConverterSymbolType_t* _Parg, Standard._Container_base0* _Pvector) {
		*(uint*)self = (uint)_Parg;
		return self;
	}
	unsafe internal static void ScaleShimResize(plt.ScaleHost.ScaleShim_t* self, gdi.Size_t* size) {
	}
}
