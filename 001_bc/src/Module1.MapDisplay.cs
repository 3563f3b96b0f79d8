/*
 * Helpers that link native map-display, print-canvas, effects-layer and data-transfer structures
 * to managed objects and WinForms UI, reading and writing native fields at fixed byte offsets.
 * Managed listeners are reached through handle slots whose first 32-bit word holds a GCHandle; the
 * Set, Get and Free helpers for each slot type share that layout, and Free zeroes the word.
 * Notification methods read a slot at a known offset inside the native object and call the managed
 * target, some only after checking that the target is non-null. Container helpers treat a block as
 * begin, end and capacity words: they destroy each element in [begin, end), delete the block, then
 * zero all three words. The rest covers GDI+ path hit-testing and drawing, list-view column
 * sizing, angle maths and ordering comparisons.
 */
using System.Runtime.CompilerServices;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using bc;
using map;
using System.Collections.Generic;
using bw;
using geo;


internal partial class Module1
{
	/// <summary>
	/// Retargets the existing GCHandle in place, so native code holding the slot sees the new
	/// delegate proxy and the handle value does not change. Returns the slot so calls can be
	/// chained.
	/// </summary>
	[SecurityCritical(), DebuggerStepThrough()]
	internal static unsafe nt* SetDelegateProxyTarget(nt* handle, bc.MapDisplay3d_t.delegate_proxy_type t)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		gch.Target = t;
		return handle;
	}

	/// <summary>
	/// A null target casts to null; a target of any other type throws InvalidCastException. A slot
	/// zeroed by a free cannot be turned back into a GCHandle, so reads must not follow a free.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe bc.MapDisplay3d_t.delegate_proxy_type GetDelegateProxyTarget(nt* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (bc.MapDisplay3d_t.delegate_proxy_type)gch.Target;
	}

	/// <summary>
	/// Same read as GetDelegateProxyTarget, with no extra checks.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe bc.MapDisplay3d_t.delegate_proxy_type ReadDelegateProxy(nt* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (bc.MapDisplay3d_t.delegate_proxy_type)gch.Target;
	}

	/// <summary>
	/// Returns the shared collection instance rather than creating one.
	/// </summary>
	internal static bc.MapDisplayCollection_t GetMapDisplayCollection()
	{
		return bc.MapDisplayCollection_t.Instance;
	}

	/// <summary>
	/// Clears only the byte at offset 144; no other state changes and no listener is notified.
	/// </summary>
	internal static unsafe void ClearPendingFlag(bc.MapDisplayCollectionImpl_t* collection)
	{
		*(sbyte*)((byte*)collection + 144) = 0;
	}

	/// <summary>
	/// The handle slot is 8 bytes into the implementation object. The callback argument is built by
	/// ynj from the address 108 bytes before the object, treated as a map.DisplayCollection_t,
	/// together with the master scale.
	/// </summary>
	internal static unsafe void NotifyMasterChanged(bc.MapDisplayCollectionImpl_t* collection, map.GeoScaleIntf_t* aMaster)
	{
		var av = (btr*)((byte*)collection + 8);
		// When the handle's target is null, the call returns without notifying, so a detached
		// managed collection gets no callback.
		if (TryGetCollectionTarget(av) != null)
			GetCollectionTarget(av).OnMasterChanged(ynj((map.DisplayCollection_t*)((byte*)collection - 108), (map.ScaleIntf_t*)aMaster));
	}

	/// <summary>
	/// The view mask is passed through unchanged to the managed collection found through the slot
	/// at offset 116.
	/// </summary>
	internal static unsafe void NotifySetMapViews(bc.MapDisplayCollectionImpl_t* collection, byte aMapViewMask)
	{
		var av = (btr*)((byte*)collection + 116);
		if (TryGetCollectionTarget(av) != null)
			GetCollectionTarget(av).OnSetMapViews(aMapViewMask);
	}

	internal static unsafe void ApplyPendingProductSelection(bc.MapDisplayCollectionImpl_t* collection)
	{
		// Byte 120 marks a pending product selection. It is cleared only after pup accepts the
		// stored product id, so a rejected id stays pending and is tried again on the next call.
		if (*(sbyte*)((byte*)collection + 120) != 0)
		{
			// The optional value at offset 116 holds the product id; it is read twice, once for
			// the pup check and once for SelectProduct.
			var av = (App.Core.lr*)((byte*)collection + 116);
			if (pup(xik(), *(uint*)GetOptionalUIntValue(av)))
			{
				GetCollectionTarget((btr*)((byte*)collection + 100)).SelectProduct(*(uint*)GetOptionalUIntValue(av), true);
				*(sbyte*)((byte*)collection + 120) = 0;
			}
		}
		// The installed-products notification runs whether or not a pending selection was applied.
		var observer = (btr*)((byte*)collection + 100);
		if (TryGetCollectionTarget(observer) != null)
			GetCollectionTarget(observer).OnInstalledProductsChanged();
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot, so the slot no longer carries the freed handle
	/// value.
	/// </summary>
	[SecurityCritical(), DebuggerStepThrough()]
	internal static unsafe void FreeGcHandle(btr* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		gch.Free();
		((int*)handle)[0] = 0;
	}

	[SecurityCritical(), DebuggerStepThrough()]
	internal static unsafe btr* SetGcHandleTarget(btr* handle, bc.MapDisplayCollection_t t)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		gch.Target = t;
		return handle;
	}

	/// <summary>
	/// Identical to GetCollectionTarget; callers compare the result with null to skip notifications
	/// when no managed target is attached.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe bc.MapDisplayCollection_t TryGetCollectionTarget(btr* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (bc.MapDisplayCollection_t)gch.Target;
	}

	/// <summary>
	/// No null check: a caller that dereferences the result needs an attached target.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe bc.MapDisplayCollection_t GetCollectionTarget(btr* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (bc.MapDisplayCollection_t)gch.Target;
	}

	/// <summary>
	/// A zero first word means nothing is held and sgw is not called; otherwise that word is passed
	/// to sgw as the count.
	/// </summary>
	internal static unsafe void ReleaseBuffer(Standard.btp* buffer)
	{
		uint _Ncont;
		if (0u != (_Ncont = (uint)((int*)buffer)[0]))
			sgw((Standard.btu*)buffer, _Ncont);
	}

	/// <summary>
	/// Deletes the pointer held in the first word without clearing the word afterwards.
	/// </summary>
	internal static unsafe void DeleteBlock(Standard.nj* block)
	{
		delete((void*)((int*)block)[0]);
	}

	/// <summary>
	/// Both words are zeroed before shg runs, so shg sees an empty container; its result becomes
	/// the first word. _Parg and _Al are not read.
	/// </summary>
	internal static unsafe Standard.nd* InitContainer(Standard.nd* container, Standard.nm* _Parg, Standard.nn* _Al)
	{
		((int*)container)[0] = 0;
		((int*)container)[1] = 0;
		((int*)container)[0] = (int)shg((Standard.np*)container);
		return container;
	}

	/// <summary>
	/// Frees a node tree. A node whose byte 13 is nonzero is never freed and ends each walk. The
	/// subtree in word 2 is freed by recursion, while word 0 is followed in a loop, so recursion
	/// depth grows only along word-2 links.
	/// </summary>
	internal static unsafe void DestroyTreeNodes(Standard.nd* tree, Standard.nx* _Rootnode)
	{
		var _Pnode = _Rootnode;
		if (*(sbyte*)((byte*)_Rootnode + 13) != 0)
		{
			return;
		}
		while (true)
		{
			// Example: node A has B in word 2 and C in word 0. B's subtree is freed first, then A
			// is deleted, and the loop continues at C until it reaches a node with byte 13 set.
			DestroyTreeNodes(tree, (Standard.nx*)((int*)_Pnode)[2]);
			_Pnode = (Standard.nx*)((int*)_Pnode)[0];
			delete((void*)_Rootnode);
			_Rootnode = _Pnode;
			if (*(sbyte*)((byte*)_Pnode + 13) != 0)
				break;
		}
	}

	/// <summary>
	/// Only the node pointer is stored; the list argument is ignored.
	/// </summary>
	internal static unsafe Standard.oa* InitIterator(Standard.oa* iterator, Standard.nx* _Pnode, Standard.ny* _Plist)
	{
		((int*)iterator)[0] = (int)_Pnode;
		return iterator;
	}

	/// <summary>
	/// Allocates room for _Count nodes of 20 bytes each. A count of zero returns null without
	/// allocating. The guard catches byte-count overflow: uint.MaxValue / 20 is 214748364, so
	/// 214748365 nodes raise out-of-memory instead of wrapping. The hint is unused.
	/// </summary>
	internal static unsafe Standard.nx* AllocateNodes(uint _Count, Standard.nx* hint)
	{
		void* ptr = null;
		if (_Count != 0u)
		{
			if (_Count > uint.MaxValue / 20u || (ptr = (void*)@new(_Count * 20u)) == null)
			{
				RaiseOutOfMemory();
				return null;
			}
		}
		return (Standard.nx*)ptr;
	}

	/// <summary>
	/// Word 1 of the pointer holds a collection address, and the managed handle sits 116 bytes into
	/// it. The target is not null-checked here.
	/// </summary>
	internal static unsafe void NotifySelectedProductChanged(Standard.btx* pointer)
	{
		GetCollectionTarget((btr*)(((int*)pointer)[1] + 116)).OnSelectedMapProductChanged();
	}

	/// <summary>
	/// The stored object begins 4 bytes past the start of the pointer structure.
	/// </summary>
	internal static unsafe void* GetStorageAddress(Standard.btx* pointer)
	{
		var result = (void*)((byte*)pointer + 4);
		return result;
	}

	/// <summary>
	/// Drawing hooks for this layer type do nothing; positions and contexts are ignored.
	/// </summary>
	internal static unsafe void OnLayerDrawPosition(bc.MapDisplayLayer_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}


	internal static unsafe void OnLayerDrawCircle(bc.MapDisplayLayer_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	/// <summary>
	/// The byte at offset 264 selects z-order 5 when nonzero and 0 otherwise. RefreshLayerTiles
	/// reads the same offset as a 32-bit tile type.
	/// </summary>
	internal static unsafe int GetLayerZOrder(bc.MapDisplayLayer_t* layer)
	{
		return (*(sbyte*)((byte*)layer + 264) == 0) ? 0 : 5;
	}

	/// <summary>
	/// Same test as GetLayerZOrder: a nonzero byte gives render phase 1, zero gives phase 0.
	/// </summary>
	internal static unsafe map.RenderPhase_t GetLayerRenderPhase(bc.MapDisplayLayer_t* layer)
	{
		return (map.RenderPhase_t)((*(sbyte*)((byte*)layer + 264) == 0) ? 0 : 1);
	}

	/// <summary>
	/// Unconditionally true; the canvas is not inspected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPrintReady(bc.PrintCanvas_t* canvas)
	{
		return true;
	}

	/// <summary>
	/// Unconditionally true; the canvas is not inspected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPrintEnabled(bc.PrintCanvas_t* canvas)
	{
		return true;
	}

	/// <summary>
	/// The renderer pointer is the second word of the canvas.
	/// </summary>
	internal static unsafe gdi.GdiPlusRenderer_t* GetPrintRenderer(bc.PrintCanvas_t* canvas)
	{
		return (gdi.GdiPlusRenderer_t*)((int*)canvas)[1];
	}

	/// <summary>
	/// Reads the same word as GetPrintRenderer.
	/// </summary>
	internal static unsafe gdi.GdiPlusRenderer_t* GetCanvasRenderer(bc.PrintCanvas_t* canvas)
	{
		return (gdi.GdiPlusRenderer_t*)((int*)canvas)[1];
	}

	internal static unsafe void OnPrintCanvasClosed(bc.PrintCanvas_t* canvas)
	{
	}

	/// <summary>
	/// Zeroes width and height (offsets 4 and 0) and returns the same pointer; the canvas is
	/// unused.
	/// </summary>
	internal static unsafe gdi.Size_t* ClearSize(bc.PrintCanvas_t* canvas, gdi.Size_t* size)
	{
		*(float*)((byte*)size + 4) = 0f;
		*(float*)size = 0f;
		return size;
	}

	/// <summary>
	/// Zeroes all four floats of the rectangle and returns it.
	/// </summary>
	internal static unsafe gdi.Rect_t* ClearRect(bc.PrintCanvas_t* canvas, gdi.Rect_t* rect)
	{
		*(float*)rect = 0f;
		*(float*)((byte*)rect + 4) = 0f;
		*(float*)((byte*)rect + 8) = 0f;
		*(float*)((byte*)rect + 12) = 0f;
		return rect;
	}

	internal static unsafe void OnPrintRectChanged(bc.PrintCanvas_t* canvas, gdi.Rect_t* rect)
	{
	}

	/// <summary>
	/// Passes yoz the int at 116, two buffers at 224 and 236, the filter at 248 and the tile type
	/// at 264.
	/// </summary>
	internal static unsafe void RefreshLayerTiles(bc.MapDisplayLayer_t* layer)
	{
		yoz(*(int*)((byte*)layer + 116), (Standard.bcd*)((byte*)layer + 224), (Standard.bcd*)((byte*)layer + 236), (mpl.Filter_t*)((byte*)layer + 248), (map.TileType_t)(*(int*)((byte*)layer + 264)));
	}

	/// <summary>
	/// Makes exactly the same yoz call as RefreshLayerTiles.
	/// </summary>
	internal static unsafe void RebuildLayerTiles(bc.MapDisplayLayer_t* layer)
	{
		yoz(*(int*)((byte*)layer + 116), (Standard.bcd*)((byte*)layer + 224), (Standard.bcd*)((byte*)layer + 236), (mpl.Filter_t*)((byte*)layer + 248), (map.TileType_t)(*(int*)((byte*)layer + 264)));
	}

	internal static unsafe void ReleaseBufferCell(Standard.bcd* cell)
	{
		psx(cell);
	}

	internal static unsafe void ReleaseBufferBlock(Standard.bua* block)
	{
		sjh(block);
	}

	/// <summary>
	/// Descriptors are 112 bytes apart, and only the string 64 bytes into each is tidied; the
	/// descriptor memory itself is not freed. For three descriptors the strings sit at offsets 64,
	/// 176 and 288. The range must span a whole number of descriptors, or the loop never meets
	/// _Last.
	/// </summary>
	internal static unsafe void ReleaseTileDescriptors(map.TileDescriptor_t* _First, map.TileDescriptor_t* _Last, Standard.bub* _Al)
	{
		var _Firsta = _First;
		if ((int*)_First == (int*)_Last)
		{
			return;
		}
		do
		{
			TidyString((Standard.NativeString*)((byte*)_Firsta + 64), true, 0u);
			_Firsta = (map.TileDescriptor_t*)((byte*)_Firsta + 112);
		}
		while (_Firsta != _Last);
	}

	internal static unsafe void OnEffectsDraw(bc.MapEffectsLayer2D_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnEffectsDrawCircle(bc.MapEffectsLayer2D_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	/// <summary>
	/// A fixed priority of 1 for every 2D effects layer.
	/// </summary>
	internal static unsafe int GetEffectsLayerPriority(bc.MapEffectsLayer2D_t* layer)
	{
		return 1;
	}

	/// <summary>
	/// A fixed render phase of 2, unlike map layers, which use 0 or 1.
	/// </summary>
	internal static unsafe map.RenderPhase_t GetEffectsRenderPhase(bc.MapEffectsLayer2D_t* layer)
	{
		return (map.RenderPhase_t)2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEffectsLayerVisible(bc.MapEffectsLayer2D_t* layer)
	{
		return true;
	}

	/// <summary>
	/// Frees the control's GCHandle and zeroes the slot.
	/// </summary>
	[SecurityCritical(), DebuggerStepThrough()]
	internal static unsafe void FreeDelegateHandle(bdh* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		gch.Free();
		((int*)handle)[0] = 0;
	}

	/// <summary>
	/// Returns null when the handle has no target; throws InvalidCastException when the target is
	/// not a Control.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe global::System.Windows.Forms.Control GetControlFromHandle(bdh* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (global::System.Windows.Forms.Control)gch.Target;
	}

	/// <summary>
	/// Moves the end word back by _Count 8-byte elements without running any destructor. For
	/// example, popping 3 moves the end back 24 bytes.
	/// </summary>
	internal static unsafe void PopVectorElements(Standard.agh* vector, uint _Count)
	{
		((int*)vector)[1] -= (int)(_Count << 3);
	}

	internal static unsafe void ClearVectorStorage(Standard.axu* vector)
	{
		FreeVectorStorage(vector);
	}

	/// <summary>
	/// Sets end equal to begin, so the vector becomes empty while the block and capacity are kept.
	/// </summary>
	internal static unsafe void ResetVector(Standard.axu* vector)
	{
		ReleaseContainerBase((Standard._Container_base0*)vector);
		((int*)vector)[1] = ((int*)vector)[0];
	}

	/// <summary>
	/// Does nothing on an unallocated vector. Otherwise it deletes the block and zeroes begin, end
	/// and capacity so the vector reads as empty.
	/// </summary>
	internal static unsafe void FreeVectorStorage(Standard.axu* vector)
	{
		if (0u == (uint)((int*)vector)[0])
			return;
		ReleaseContainerBase((Standard._Container_base0*)vector);
		delete((void*)((int*)vector)[0]);
		((int*)vector)[0] = 0;
		((int*)vector)[1] = 0;
		((int*)vector)[2] = 0;
		return;
	}

	/// <summary>
	/// Stores only the element pointer; the owning vector argument is ignored.
	/// </summary>
	internal static unsafe Standard.axz* InitGraphicsPathIterator(Standard.axz* iterator, gdi.GraphicsPath_t** _Parg, Standard._Container_base0* _Pvector)
	{
		((int*)iterator)[0] = (int)_Parg;
		return iterator;
	}

	/// <summary>
	/// A fixed priority of 14 for 3D effects layers.
	/// </summary>
	internal static unsafe int GetEffects3DPriority(bc.MapEffectsLayer3D_t* layer)
	{
		return 14;
	}

	internal static unsafe void OnEffects3DDraw(bc.MapEffectsLayer3D_t* layer, geo.Position_t* position, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void OnEffects3DDrawCircle(bc.MapEffectsLayer3D_t* layer, geo.Position_t* position, geo.Circle_t* circle, App.Core.RenderContext* context)
	{
	}

	internal static unsafe void ReleaseOverlayBuffer(App.Core.buf* buffer)
	{
		ReleaseOverlayPointer((Standard.bug*)buffer);
	}

	/// <summary>
	/// The layer's slot is zeroed here, unlike ReleaseOverlayPointer, which leaves its slot
	/// unchanged.
	/// </summary>
	internal static unsafe void ReleaseOverlay3D(bc.MapEffectsLayer3D_t* layer)
	{
		ogl.Overlay_t* ptr;
		// The word at offset 20 owns the overlay. DestroyGlOverlay runs before delete, and the slot is zeroed
		// whether or not an overlay was present.
		if (0u != (uint)((int*)layer)[5])
		{
			ptr = (ogl.Overlay_t*)((int*)layer)[5];
			DestroyGlOverlay(ptr);
			delete(ptr);
		}
		((int*)layer)[5] = 0;
	}

	/// <summary>
	/// A null overlay is skipped. The pointer slot is not cleared, so a caller that reuses the slot
	/// must reset it.
	/// </summary>
	internal static unsafe void ReleaseOverlayPointer(Standard.bug* pointer)
	{
		ogl.Overlay_t* ptr = *(ogl.Overlay_t**)pointer;
		if (ptr != null)
		{
			DestroyGlOverlay(ptr);
			delete(ptr);
		}
	}

	/// <summary>
	/// DestroyGlOverlay always runs; the memory is deleted only when bit 0 of flags is set. The
	/// returned pointer must not be dereferenced when that bit was set.
	/// </summary>
	internal static unsafe void* ReleaseOverlayOptional(ogl.Overlay_t* overlay, uint flags)
	{
		DestroyGlOverlay(overlay);
		if ((flags & 1u) != 0u)
			delete(overlay);
		return overlay;
	}

	/// <summary>
	/// Each map-events forward reads its managed target from a different slot: 12 for scale and
	/// screen-size changes, 8 for finished drawing, 4 for display settings.
	/// </summary>
	internal static unsafe void ForwardScaleUpdated(bc.MapEventsObserver_t* observer)
	{
		GetMapEventsTarget((buh*)((byte*)observer + 12)).OnScaleUpdated();
	}

	internal static unsafe void ForwardScreenSizeChanged(bc.MapEventsObserver_t* observer)
	{
		GetMapEventsTarget((buh*)((byte*)observer + 12)).OnScreenSizeChanged();
	}

	internal static unsafe void ForwardMapFinishedDrawing(bc.MapEventsObserver_t* observer)
	{
		GetMapEventsTarget((buh*)((byte*)observer + 8)).OnMapFinishedDrawing();
	}

	/// <summary>
	/// No managed handler is wired for this event.
	/// </summary>
	internal static unsafe void HandleEventsEmpty(bc.MapEventsObserver_t* observer)
	{
	}

	internal static unsafe void ForwardDisplaySettingsChanged(bc.MapEventsObserver_t* observer)
	{
		GetMapEventsTarget((buh*)((byte*)observer + 4)).OnDisplaySettingsChanged();
	}

	/// <summary>
	/// No managed handler is wired for this event.
	/// </summary>
	internal static unsafe void HandleEventsIdle(bc.MapEventsObserver_t* observer)
	{
	}

	[SecurityCritical(), DebuggerStepThrough()]
	internal static unsafe void FreeEventsHandle(buh* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		gch.Free();
		((int*)handle)[0] = 0;
	}

	/// <summary>
	/// No null check; the forwarding methods above call into the result directly.
	/// </summary>
	[SecuritySafeCritical()]
	internal static unsafe bc.MapEvents_t GetMapEventsTarget(buh* handle)
	{
		var gch = (global::System.Runtime.InteropServices.GCHandle)(global::System.IntPtr)((int*)handle)[0];
		return (bc.MapEvents_t)gch.Target;
	}

	/// <summary>
	/// Both shorter overloads pass an empty string, and this one also passes a null device.
	/// </summary>
	internal static void ShowDeviceSelection()
	{
		ShowDeviceSelection((bc.Device_t)null, global::System.String.Empty);
	}

	internal static void ShowDeviceSelection(bc.Device_t aDevice)
	{
		ShowDeviceSelection(aDevice, global::System.String.Empty);
	}

	/// <summary>
	/// True when the int 16 bytes into the slz() result is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCollectionEmpty()
	{
		return *(int*)((byte*)slz() + 16) != 0;
	}

	/// <summary>
	/// The tag wraps the native code in a CipherCode_t so the selected item can later be mapped
	/// back to its code.
	/// </summary>
	internal static unsafe void AddCodeListItem(global::System.Windows.Forms.ListView aCodesList, string aName, string aComment, Standard.NativeString* aCode)
	{
		var listViewItem = new global::System.Windows.Forms.ListViewItem(aName);
		listViewItem.SubItems.Add(aComment);
		listViewItem.Tag = new bw.CipherCode_t(aCode);
		aCodesList.Items.Add(listViewItem);
	}

	/// <summary>
	/// Each column ends up as wide as the larger of its header width and its content width; a
	/// header needing 80 pixels over content needing 50 keeps 80.
	/// </summary>
	internal static void AutoSizeColumns(global::System.Windows.Forms.ListView aListView)
	{
		global::System.Collections.IEnumerator enumerator = aListView.Columns.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				global::System.Windows.Forms.ColumnHeader curObj = (global::System.Windows.Forms.ColumnHeader)enumerator.Current;
				curObj.AutoResize(global::System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
				int val = curObj.Width;
				curObj.AutoResize(global::System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
				curObj.Width = global::System.Math.Max(val, curObj.Width);
			}
		}
		finally
		{
			var disposable = enumerator as global::System.IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}

	/// <summary>
	/// Iterators are equal when their first words, the node pointers, match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualIterator(Standard.buj* left, Standard.buj* _Right)
	{
		return *(int*)left == *(int*)_Right;
	}

	internal static unsafe Standard.bun* InitNodeIterator(Standard.bun* iterator, Standard.bul* _Pnode, Standard.bum* _Plist)
	{
		((int*)iterator)[0] = (int)_Pnode;
		return iterator;
	}

	internal static unsafe Standard.zb* InitYzIterator(Standard.zb* iterator, Standard.yz* _Pnode, Standard.zc* _Plist)
	{
		((int*)iterator)[0] = (int)_Pnode;
		return iterator;
	}

	internal static unsafe Standard.zh* InitZfIterator(Standard.zh* iterator, Standard.zf* _Pnode, Standard.zi* _Plist)
	{
		((int*)iterator)[0] = (int)_Pnode;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualEoIterator(Standard.eo* left, Standard.eo* _Right)
	{
		return *(int*)left == *(int*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualEnIterator(Standard.en* left, Standard.en* _Right)
	{
		return *(int*)left == *(int*)_Right;
	}

	/// <summary>
	/// Returns whatever IsTimeBefore reports for the same pair.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTimeEqual(App.Core.Time_t* lhs, App.Core.Time_t* rhs)
	{
		return IsTimeBefore(lhs, rhs);
	}

	/// <summary>
	/// Returns false when the dialog is not shown or when it closes with a result other than Yes or
	/// No. The product name read for the dialog is the native string 180 bytes into the product.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShowPreferInstalledDialog(tdb.Product_t* aProduct)
	{
		var num = false;
		if (bc.PreferInstalledMapDialog_t.ShouldDisplay())
		{
			using (var preferInstalledMapDialog = new bc.PreferInstalledMapDialog_t(GetApplication().MainWindowHandle, ToManagedStringOrNull((Standard.NativeString*)((byte*)aProduct + 180))))
			{
				global::System.Windows.Forms.DialogResult result = preferInstalledMapDialog.ShowDialog();
				switch (result)
				{
				case global::System.Windows.Forms.DialogResult.Yes:
					num = true;
					break;
				case global::System.Windows.Forms.DialogResult.No:
					num = false;
					break;
				}
				// The answer is saved as a preference only when the show-dialog option is off
				// after the dialog closes.
				if (!GetUserSettings().ApplicationOptions.ShowPreferInstalledMapDialog)
				{
					GetUserSettings().ApplicationOptions.PreferInstalledMap = num;
				}
			}
		}
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanTransferMaps()
	{
		return IsCollectionEmpty();
	}

	/// <summary>
	/// Requires IsCollectionEmpty to be true and the selected display group to be a GroupTag_t
	/// whose device exists and supports map transfer; any missing link gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanTransferToGroup()
	{
		if (!IsCollectionEmpty())
		{
			return false;
		}
		bc.GroupTag_t device = GetDisplayGroupManager().GetGroup(GetSelection().SelectedDisplayGroup()) as bc.GroupTag_t;
		return device != null && device.Device != null && device.Device.SupportsMapTransfer;
	}

	/// <summary>
	/// Counts the 16-bit characters before the terminating zero and assigns exactly that many;
	/// "abc" gives length 3, and an empty string gives 0 without scanning.
	/// </summary>
	internal static unsafe Standard.NativeString* AssignFromWideString(Standard.NativeString* target, char* _Ptr)
	{
		uint length_arg;
		if (*(ushort*)_Ptr == 0)
		{
			length_arg = 0u;
		}
		else
		{
			var ptr = _Ptr;
			do
			{
				ptr++;
			}
			while (*(short*)ptr != 0);
			length_arg = (uint)(ptr - _Ptr);
		}
		return AssignCStringLength(target, _Ptr, length_arg);
	}

	/// <summary>
	/// Moves the marquee with spl, then calls xrq with the int at offset 12; ResetMarquee makes
	/// only the xrq call.
	/// </summary>
	internal static unsafe void MoveMarqueeTo(bc.MarqueeImpl_t* marquee, gdi.Point_t* aPoint)
	{
		spl(marquee, aPoint);
		xrq(*(int*)((byte*)marquee + 12));
	}

	internal static unsafe void ResetMarquee(bc.MarqueeImpl_t* marquee)
	{
		xrq(*(int*)((byte*)marquee + 12));
	}

	/// <summary>
	/// Grows the rectangle on every side: x and y shrink by dx and dy, width and height grow by
	/// twice each. (10,10,20,20) inflated by 1 and 2 becomes (9,8,22,24).
	/// </summary>
	internal static unsafe void InflateRectF(Gdiplus.RectF* rect, float dx, float dy)
	{
		*(float*)rect = *(float*)rect - dx;
		*(float*)((byte*)rect + 4) = *(float*)((byte*)rect + 4) - dy;
		*(float*)((byte*)rect + 8) = (float)(dx * 2.0 + *(float*)((byte*)rect + 8));
		*(float*)((byte*)rect + 12) = (float)(dy * 2.0 + *(float*)((byte*)rect + 12));
	}

	internal static unsafe void ClearCardMapList(Standard.bvc* list)
	{
		ClearCardLocations(list);
	}

	internal static unsafe void ClearCardSet(Standard.bve* set)
	{
		ClearStringSet(set);
	}

	/// <summary>
	/// Card-location elements are 60 bytes apart; each is destroyed before the block is deleted and
	/// the three words are zeroed.
	/// </summary>
	internal static unsafe void ClearCardLocations(Standard.bvc* list)
	{
		if (0u == (uint)((int*)list)[0])
			return;
		ReleaseContainerBase((Standard._Container_base0*)list);
		DestroyCardLocations(list, (gdx.CardMapLocations_t*)((int*)list)[0], (gdx.CardMapLocations_t*)((int*)list)[1]);
		delete((void*)((int*)list)[0]);
		((int*)list)[0] = 0;
		((int*)list)[1] = 0;
		((int*)list)[2] = 0;
		return;
	}

	/// <summary>
	/// Elements are 4 bytes apart and each is passed to ocn before the block is freed.
	/// </summary>
	internal static unsafe void ClearStringSet(Standard.bve* set)
	{
		if (0u == (uint)((int*)set)[0])
			return;
		ReleaseContainerBase((Standard._Container_base0*)set);
		DestroyAhcRange(set, (App.Core.NativeHandle5*)((int*)set)[0], (App.Core.NativeHandle5*)((int*)set)[1]);
		delete((void*)((int*)set)[0]);
		((int*)set)[0] = 0;
		((int*)set)[1] = 0;
		((int*)set)[2] = 0;
		return;
	}

	/// <summary>
	/// The range must span a whole number of 60-byte elements for the loop to stop at _Last.
	/// </summary>
	internal static unsafe void DestroyCardLocations(Standard.bvc* list, gdx.CardMapLocations_t* _First, gdx.CardMapLocations_t* _Last)
	{
		var _Firsta = _First;
		if ((int*)_First == (int*)_Last)
		{
			return;
		}
		do
		{
			DestroyCardMapLocations(_Firsta);
			_Firsta = (gdx.CardMapLocations_t*)((byte*)_Firsta + 60);
		}
		while (_Firsta != _Last);
	}

	internal static unsafe void DestroyAhcRange(Standard.bve* set, App.Core.NativeHandle5* _First, App.Core.NativeHandle5* _Last)
	{
		var _Firsta = _First;
		if ((int*)_First == (int*)_Last)
		{
			return;
		}
		do
		{
			ocn(_Firsta);
			_Firsta = (App.Core.NativeHandle5*)((byte*)_Firsta + 4);
		}
		while (_Firsta != _Last);
	}

	internal static unsafe Standard.bww* InitBwuIterator(Standard.bww* iterator, Standard.bwu* _Pnode, Standard.bwv* _Plist)
	{
		((int*)iterator)[0] = (int)_Pnode;
		return iterator;
	}

	internal static bc.MinimizedFormTray_t GetMinimizedFormTray()
	{
		return bc.MinimizedFormTray_t.Instance;
	}

	internal static unsafe void ClearTransferList(Standard.bxj* list)
	{
		ClearTransferBuffer(list);
	}

	/// <summary>
	/// Only the second word is checked and passed to npk; a zero word frees nothing.
	/// </summary>
	internal static unsafe void ReleaseBlockBuffer(Standard.bxh* buffer)
	{
		uint block;
		if (0u != (block = (uint)((int*)buffer)[1]))
			npk((void*)block);
	}

	/// <summary>
	/// The same begin/end/capacity teardown as ClearCardLocations, with 4-byte elements destroyed
	/// by rln.
	/// </summary>
	internal static unsafe void ClearTransferBuffer(Standard.bxj* list)
	{
		if (0u == (uint)((int*)list)[0])
			return;
		ReleaseContainerBase((Standard._Container_base0*)list);
		DestroyTransferRange(list, (App.Core.yf*)((int*)list)[0], (App.Core.yf*)((int*)list)[1]);
		delete((void*)((int*)list)[0]);
		((int*)list)[0] = 0;
		((int*)list)[1] = 0;
		((int*)list)[2] = 0;
		return;
	}

	internal static unsafe void DestroyTransferRange(Standard.bxj* list, App.Core.yf* _First, App.Core.yf* _Last)
	{
		var _Firsta = _First;
		if ((int*)_First == (int*)_Last)
		{
			return;
		}
		do
		{
			rln(_Firsta);
			_Firsta = (App.Core.yf*)((byte*)_Firsta + 4);
		}
		while (_Firsta != _Last);
	}

	/// <summary>
	/// Returns early when no data device is attached or byte 68 is set; otherwise rmo runs first,
	/// then the abort object is cleared and the device is told sending finished.
	/// </summary>
	internal static unsafe void OnTransferSendFinished(bc.NonsyncTransfer_t* transfer)
	{
		var aProtocol = (SyncTransferBase*)((byte*)transfer + 124);
		if (GetDataDevice(aProtocol) == null || *(sbyte*)((byte*)transfer + 68) != 0)
		{
			return;
		}
		rmo((bc.GpsDataTransfer_t*)transfer);
		GetDataDeviceSafe(aProtocol).ClearAbortObject();
		GetDataDeviceSafe(aProtocol).FinishedSending();
	}

	/// <summary>
	/// Same guards and order as OnTransferSendFinished, ending with FinishedReceiving.
	/// </summary>
	internal static unsafe void OnTransferReceiveFinished(bc.NonsyncTransfer_t* transfer)
	{
		var aProtocol = (SyncTransferBase*)((byte*)transfer + 124);
		if (GetDataDevice(aProtocol) == null || *(sbyte*)((byte*)transfer + 68) != 0)
		{
			return;
		}
		rmo((bc.GpsDataTransfer_t*)transfer);
		GetDataDeviceSafe(aProtocol).ClearAbortObject();
		GetDataDeviceSafe(aProtocol).FinishedReceiving();
	}

	/// <summary>
	/// A started progress control is reset first. The handle 64 bytes in is then pointed at the
	/// device's progress control, which is enabled through that handle.
	/// </summary>
	internal static unsafe void ResetTransferProgress(bc.NonsyncTransfer_t* transfer)
	{
		var protocol = (SyncTransferBase*)((byte*)transfer + 124);
		if (GetDataDeviceSafe(protocol).ProgressControl.Started)
		{
			GetDataDeviceSafe(protocol).ProgressControl.Reset();
		}
		var progressHolder = (ProgressHolder*)((byte*)transfer + 64);
		SetGcHandleTarget(progressHolder, GetDataDeviceSafe(protocol).ProgressControl);
		GetGcHandleTarget(progressHolder).Enabled = true;
	}

	internal static bc.Notifier_t GetNotifier()
	{
		return NativeInterop.Singleton_t<bc.Notifier_t>.Instance;
	}

	/// <summary>
	/// A plain difference under 2 with no wrap-around, so 359 and 1 count as far apart.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreAnglesClose(float aAngle, float aOtherAngle)
	{
		return global::System.Math.Abs(aAngle - aOtherAngle) < 2f;
	}

	/// <summary>
	/// The box centre uses integer halves, so a 5-wide box at x 0 has centre x 2. The angle is
	/// atan2 of the offset from that centre, scaled by ipe, then shifted by 90.
	/// </summary>
	internal static float ComputeAngleToPoint(global::System.Drawing.Rectangle aBox, global::System.Drawing.Point aPoint)
	{
		int aHeight = aBox.Height / 2;
		int aWidth = aBox.Width / 2;
		var point = new global::System.Drawing.Point(aBox.X + aWidth, aBox.Y + aHeight);
		int aDeltaX = aPoint.X - point.X;
		return (float)(global::System.Math.Atan2(aPoint.Y - point.Y, aDeltaX) * ipe) + 90f;
	}

	/// <summary>
	/// The string is added in bold at em size 10, centred on the given point with typographic
	/// formatting. The caller owns and must dispose the returned path.
	/// </summary>
	internal static global::System.Drawing.Drawing2D.GraphicsPath CreateTextPath(string aString, int aXCenter, int aYCenter)
	{
		global::System.Drawing.Drawing2D.GraphicsPath path;
		using (var stringFormat = new global::System.Drawing.StringFormat(global::System.Drawing.StringFormat.GenericTypographic))
		{
			stringFormat.Alignment = global::System.Drawing.StringAlignment.Center;
			stringFormat.LineAlignment = global::System.Drawing.StringAlignment.Center;
			path = new global::System.Drawing.Drawing2D.GraphicsPath();
			var point = new global::System.Drawing.Point(aXCenter, aYCenter);
			path.AddString(aString, global::System.Drawing.FontFamily.GenericSansSerif, 1, 10f, point, stringFormat);
		}
		return path;
	}

	/// <summary>
	/// Moving the bounds up and left by 1 and then inflating by 3 leaves a margin of 4 on the left
	/// and top and 2 on the right and bottom around the transformed path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPointNearPath(global::System.Drawing.Drawing2D.GraphicsPath aPath, global::System.Drawing.Point aPoint, global::System.Drawing.Drawing2D.Matrix aTransform)
	{
		var bounds = aPath.GetBounds(aTransform);
		bounds.X = bounds.X - 1f;
		bounds.Y = bounds.Y - 1f;
		var size = new global::System.Drawing.Size(3, 3);
		var inflateSize = (global::System.Drawing.SizeF)size;
		bounds.Inflate(inflateSize);
		var point = (global::System.Drawing.PointF)aPoint;
		return bounds.Contains(point);
	}

	/// <summary>
	/// Returns true only when the highlight was drawn, meaning highlighting was not inhibited and
	/// the mouse was near the path.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DrawHighlightedPath(global::System.Drawing.Graphics aGraphics, global::System.Drawing.Drawing2D.GraphicsPath aPath, global::System.Drawing.Point aMousePosition, global::System.Drawing.Drawing2D.Matrix aTransform, [MarshalAs(UnmanagedType.U1)] bool aInhibitHighlight)
	{
		bool highlightedInUI;
		using (var solidBrush = new global::System.Drawing.SolidBrush(global::System.Drawing.Color.White))
		using (var pen = new NativeInterop.PenHandle())
		{
			highlightedInUI = false;
			if (!aInhibitHighlight && IsPointNearPath(aPath, aMousePosition, aTransform))
			{
				var rolloverHighlightColor = global::System.Drawing.Color.FromArgb(0, 113, 201);
				pen.Reset(new global::System.Drawing.Pen(rolloverHighlightColor, 5f));
				highlightedInUI = true;
			}
			else
			{
				var polygonColor = global::System.Drawing.Color.FromArgb(0, 46, 82);
				pen.Reset(new global::System.Drawing.Pen(polygonColor, 2f));
			}
			pen.Get().MiterLimit = 0.1f;
			var smoothingMode = aGraphics.SmoothingMode;
			aGraphics.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// The outline is drawn before the white fill, so the fill covers the inner half of the
			// stroke; the smoothing mode is restored afterwards.
			aGraphics.DrawPath(pen.Get(), aPath);
			aGraphics.FillPath(solidBrush, aPath);
			aGraphics.SmoothingMode = smoothingMode;
		}
		return highlightedInUI;
	}

	/// <summary>
	/// Each control's bounds are inflated by 3 on every side. The first hit returns true, and an
	/// empty list returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPointNearControls(global::System.Drawing.Point aMousePosition, global::System.Collections.Generic.IList<global::System.Windows.Forms.Control> aControlList)
	{
		var enumerator = aControlList.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				var bounds = enumerator.Current.Bounds;
				var size = new global::System.Drawing.Size(3, 3);
				bounds.Inflate(size);
				if (!bounds.Contains(aMousePosition))
					continue;
				return true;
			}
		}
		finally
		{
			if (enumerator != null) { enumerator.Dispose(); }
		}
		return false;
	}

	/// <summary>
	/// Orders downloads rather than testing equality: by the string at offset 4 first. When those
	/// match and only one has its optional key set (flag at 52), the one without it orders first.
	/// When both are set, the keys decide. When neither is set, it falls through to the string
	/// comparison, which then gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDownloadEqual(net.Download_t* download, net.Download_t* aRhs)
	{
		if (AreStringsEqual((Standard.NativeString*)((byte*)download + 4), (Standard.NativeString*)((byte*)aRhs + 4)))
		{
			var isSet = *(byte*)((byte*)download + 52);
			if (isSet != *(byte*)((byte*)aRhs + 52))
			{
				return isSet == 0;
			}
			if (isSet != 0)
			{
				var rhsKey = GetOptionalNativeStringValue((App.Core.kp*)((byte*)aRhs + 28));
				return IsLessThan(GetOptionalNativeStringValue((App.Core.kp*)((byte*)download + 28)), rhsKey);
			}
		}
		return IsLessThan((Standard.NativeString*)((byte*)download + 4), (Standard.NativeString*)((byte*)aRhs + 4));
	}
}
