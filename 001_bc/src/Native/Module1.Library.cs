/*
 * Implements the C++ container and stream operations the native code calls, over NativeHeap_t
 * memory. Each object is read and written at fixed byte offsets, with 32-bit pointers stored as
 * int. Tree sets and maps share one kind of head, made by BuyTreeHead, and InsertIdKey adds id
 * keys to such a set and rebalances it as a red-black tree through RotateTree. The multi-index
 * helpers work on link blocks that sit 56 or 60 bytes into each node, so IndexNode and IndexLink
 * convert between a link block and its node before the keys at +28 are compared with IsLessThan.
 * Vector helpers keep the begin, end and capacity-end triple consistent whenever they allocate,
 * copy or free storage.
 */
using System;

/// <summary>
/// C++ library pieces (containers, trees, buffers, streams) that the native code calls, over the
/// memory of NativeHeap_t and laid out as the calling code reads it: a vector is begin, end and
/// capacity end; a list or tree container is its head node and its size; a list node holds next
/// and prev, then the value; a tree node holds left, parent, right, the colour (+12, red 0) and the
/// nil mark (+13), then the value at +16. A multi-index node holds the value, then its parent (with
/// the colour in the low bit), left and right links, which point at that link block. The id keys
/// (routes, waypoints, tracks, overlays) order by the string at +28 and hold a second string at +4.
/// </summary>
internal partial class Module1
{
	/// <summary>The C++ tree's insert tags: they carry no value, only pick the insert form.</summary>
	private static readonly object NilTag = null;
	private static readonly object DefaultOverlayNode = null;

	/// <summary>
	/// The head a tree container hangs from serves as both the end node and the nil sentinel, so in
	/// an empty tree every link points back at the head.
	/// </summary>
	private static unsafe void* BuyTreeHead()
	{
		// Left (+0), parent (+4) and right (+8) all point at the head itself. InsertIdKey reads +4
		// as the root, +0 as the leftmost node and +8 as the rightmost node, and treats the head
		// as the root's parent.
		byte* vHead = (byte*)NativeHeap_t.Allocate(16);
		*(int*)vHead = (int)vHead;
		*(int*)(vHead + 4) = (int)vHead;
		*(int*)(vHead + 8) = (int)vHead;
		// Colour 1 is black. The fix-up loop in InsertIdKey stops when a parent is black, so the
		// head must never read as red.
		vHead[12] = 1;
		// The nil mark is what stops tree walks here: descents loop only while a node's byte 13 is
		// zero.
		vHead[13] = 1;
		return vHead;
	}

	/// <summary>A list node with no value; a zero link points back at the node itself.</summary>
	private static unsafe int BuyListHead(int aNext, int aPrev)
	{
		// For example, BuyListHead(0, 0) gives a node whose next and prev both hold its own
		// address, which is the empty circular list. Nonzero arguments are stored as given.
		int vHead = (int)NativeHeap_t.Allocate(8);
		*(int*)vHead = aNext != 0 ? aNext : vHead;
		*(int*)(vHead + 4) = aPrev != 0 ? aPrev : vHead;
		return vHead;
	}

	/// <summary>
	/// Frees a vector's storage and sets all three words to zero, so a later GrowVector or copy
	/// sees an empty vector with no capacity.
	/// </summary>
	private static unsafe void TidyVector(int* aVector)
	{
		NativeHeap_t.Free((void*)aVector[0]);
		aVector[0] = 0;
		aVector[1] = 0;
		aVector[2] = 0;
	}

	/// <summary>
	/// Frees the heap buffers of two 24-byte native strings laid side by side, as in the cache and
	/// tree entries destroyed below.
	/// </summary>
	private static unsafe void DestroyStringPair(byte* aPair)
	{
		TidyString((Standard.NativeString*)aPair, true, 0u);
		TidyString((Standard.NativeString*)(aPair + 24), true, 0u);
	}

	/// <summary>The node whose link block aLinks is (null stays null).</summary>
	private static unsafe byte* IndexNode(int aLinks, int aLinkOffset)
	{
		// For example, with a link offset of 56, link block 0x2038 gives node 0x2000.
		return aLinks == 0 ? null : (byte*)(aLinks - aLinkOffset);
	}

	/// <summary>Link aWhich (0 parent, 4 left, 8 right) of the link block at aLinks, as a node.</summary>
	private static unsafe byte* IndexLink(byte* aLinks, int aWhich)
	{
		// The parent word shares its lowest bit with the colour, so only that link is masked: a
		// stored 0x1001 reads as node 0x1000. Left and right links are taken whole.
		return (byte*)(*(int*)(aLinks + aWhich) & (aWhich == 0 ? ~1 : ~0));
	}

	/// <summary>
	/// Leaves an index with no root (parent zero) and with left and right pointing at the header's
	/// own link block, which is how an empty index reads. A null header is left alone.
	/// </summary>
	private static unsafe void SetIndexHeaderEmpty(byte* aHeader, int aLinkOffset)
	{
		if (aHeader != null)
		{
			byte* vLinks = aHeader + aLinkOffset;
			*(int*)vLinks = 0;
			*(int*)(vLinks + 4) = (int)vLinks;
			*(int*)(vLinks + 8) = (int)vLinks;
		}
	}

	private static unsafe void DeleteIndexNodes(byte* aLinks, int aLinkOffset)
	{
		if (aLinks != null)
		{
			// Both subtrees are deleted first, because the node's links can no longer be read once
			// it is freed. A zero link ends the recursion.
			DeleteIndexNodes(IndexLink(aLinks, 4), aLinkOffset);
			DeleteIndexNodes(IndexLink(aLinks, 8), aLinkOffset);
			byte* vNode = aLinks - aLinkOffset;
			// The key's two strings own heap buffers of their own, so they are freed before the
			// node block itself.
			DestroyIdKey(vNode);
			NativeHeap_t.Free(vNode);
		}
	}

	/// <summary>The first node of the subtree aTop whose key is not below (aUpper: is above) aX's; else aY.</summary>
	private static unsafe byte* IndexBound(byte* aTop, byte* aY, byte* aX, int aLinkOffset, bool aUpper)
	{
		// aX is an id key whose comparison string sits at +28. aTop and aY are nodes, and their
		// own key strings also sit at +28.
		Standard.NativeString* vKey = (Standard.NativeString*)(aX + 28);
		while (aTop != null)
		{
			Standard.NativeString* vTopKey = (Standard.NativeString*)(aTop + 28);
			// A lower bound records a node whose key is not below aX's and goes left; an upper
			// bound records one whose key is strictly above. With keys B, D, F and aX = D, the
			// lower bound ends at D and the upper bound at F. aY comes back unchanged when nothing
			// qualifies.
			if (aUpper ? IsLessThan(vKey, vTopKey) : !IsLessThan(vTopKey, vKey))
			{
				aY = aTop;
				// Follows the left link of the node's link block and turns it back into a node
				// pointer. A zero link ends the loop.
				aTop = IndexNode(*(int*)(aTop + aLinkOffset + 4), aLinkOffset);
			}
			else
			{
				aTop = IndexNode(*(int*)(aTop + aLinkOffset + 8), aLinkOffset);
			}
		}
		return aY;
	}

	/// <summary>
	/// An id key is an int at +0, two native strings at +4 and +28, then plain bytes from +52. A
	/// 56-byte key therefore copies 4 trailing bytes and a 60-byte key copies 8.
	/// </summary>
	private static unsafe void CopyIdKey(byte* aTarget, byte* aSource, uint aSize)
	{
		*(int*)aTarget = *(int*)aSource;
		// The strings are assigned rather than byte-copied, so the target gets buffers of its own.
		AssignString((Standard.NativeString*)(aTarget + 4), (Standard.NativeString*)(aSource + 4));
		AssignString((Standard.NativeString*)(aTarget + 28), (Standard.NativeString*)(aSource + 28));
		memmove(aTarget + 52, aSource + 52, aSize - 52);
	}

	private static unsafe void DestroyIdKey(byte* aKey)
	{
		TidyString((Standard.NativeString*)(aKey + 4), true, 0u);
		TidyString((Standard.NativeString*)(aKey + 28), true, 0u);
	}

	/// <summary>
	/// Reads link aWhich of a tree node (0 left, 4 parent, 8 right) as a pointer.
	/// </summary>
	private static unsafe byte* TreeLink(byte* aNode, int aWhich)
	{
		return (byte*)*(int*)(aNode + aWhich);
	}

	private static unsafe void SetTreeLink(byte* aNode, int aWhich, byte* aTarget)
	{
		*(int*)(aNode + aWhich) = (int)aTarget;
	}

	/// <summary>Turns the tree at aNode left (aLeft) or right, as the C++ library's red-black tree does.</summary>
	private static unsafe void RotateTree(byte* aHead, byte* aNode, bool aLeft)
	{
		// A left turn lifts the right child (+8), and the child's left subtree (+0) moves across
		// to the old node. A right turn mirrors both sides.
		int vOut = aLeft ? 8 : 0;
		int vIn = aLeft ? 0 : 8;
		byte* vChild = TreeLink(aNode, vOut);
		SetTreeLink(aNode, vOut, TreeLink(vChild, vIn));
		// The moved subtree may be the head sentinel, whose parent link must stay the root, so
		// only a real node (nil mark 0) gets a new parent.
		if (TreeLink(vChild, vIn)[13] == 0)
		{
			SetTreeLink(TreeLink(vChild, vIn), 4, aNode);
		}
		SetTreeLink(vChild, 4, TreeLink(aNode, 4));
		// The head's parent link holds the root, so a turn at the root updates the head instead of
		// a parent's child link.
		if (aNode == TreeLink(aHead, 4))
		{
			SetTreeLink(aHead, 4, vChild);
		}
		else if (aNode == TreeLink(TreeLink(aNode, 4), vIn))
		{
			SetTreeLink(TreeLink(aNode, 4), vIn, vChild);
		}
		else
		{
			SetTreeLink(TreeLink(aNode, 4), vOut, vChild);
		}
		// The old node becomes the lifted child's inner child, and the last write completes the
		// exchange of places.
		SetTreeLink(vChild, vIn, aNode);
		SetTreeLink(aNode, 4, vChild);
	}

	/// <summary>
	/// Inserts a copy of the id aValue into the unique tree set aSet unless a key equal to it is
	/// there; aResult gets the node and whether it was inserted.
	/// </summary>
	private static unsafe void InsertIdKey(byte* aSet, byte* aResult, byte* aValue, uint aSize)
	{
		// The set's first word is its head node and its second word is the element count, which
		// grows by one for each real insert.
		byte* vHead = *(byte**)aSet;
		Standard.NativeString* vKey = (Standard.NativeString*)(aValue + 28);
		byte* vParent = vHead;
		bool vAddLeft = true;
		// Descends from the root to a nil leaf, going left whenever the new key is below the
		// node's key. A tree node's value starts at +16, so its key string is at +16+28.
		for (byte* vNode = TreeLink(vHead, 4); vNode[13] == 0; vNode = TreeLink(vNode, vAddLeft ? 0 : 8))
		{
			vParent = vNode;
			vAddLeft = IsLessThan(vKey, (Standard.NativeString*)(vNode + 16 + 28));
		}
		// vBefore becomes the greatest node that is not above the new key. That is the parent
		// itself when the new key goes right, and otherwise the parent's in-order predecessor.
		byte* vBefore = vParent;
		if (vAddLeft)
		{
			// When the parent is the leftmost node, no key is below the new one, so there is
			// nothing to compare against and the key is new.
			if (vBefore == TreeLink(vHead, 0))
			{
				vBefore = null;
			}
			else if (vBefore[13] != 0)
			{
				vBefore = TreeLink(vBefore, 8);
			}
			else if (TreeLink(vBefore, 0)[13] == 0)
			{
				// When the parent has a left subtree, its predecessor is the rightmost node of
				// that subtree.
				for (vBefore = TreeLink(vBefore, 0); TreeLink(vBefore, 8)[13] == 0; vBefore = TreeLink(vBefore, 8))
				{
				}
			}
			else
			{
				byte* vUp;
				// Otherwise the walk climbs while the node is a left child. The first ancestor
				// reached from a right child is the predecessor; the walk also stops on the head's
				// nil mark.
				while ((vUp = TreeLink(vBefore, 4))[13] == 0 && vBefore == TreeLink(vUp, 0))
				{
					vBefore = vUp;
				}
				vBefore = vUp;
			}
		}
		// The descent places the new key at or above vBefore's key, so vBefore not being below it
		// means the two keys are equal. The existing node is then returned with the inserted flag
		// 0, and nothing is allocated.
		if (vBefore != null && !IsLessThan((Standard.NativeString*)(vBefore + 16 + 28), vKey))
		{
			*(int*)aResult = (int)vBefore;
			aResult[4] = 0;
			return;
		}
		// The node is 16 bytes of links, colour and nil mark, followed by the copied key. Both
		// child links start at the head, which serves as the nil leaf.
		byte* vNew = (byte*)NativeHeap_t.Allocate(16 + aSize);
		SetTreeLink(vNew, 0, vHead);
		SetTreeLink(vNew, 4, vParent);
		SetTreeLink(vNew, 8, vHead);
		CopyIdKey(vNew + 16, aValue, aSize);
		*(int*)(aSet + 4) += 1;
		// The first node inserted becomes the root and is also recorded in the head as the
		// leftmost and rightmost node.
		if (vParent == vHead)
		{
			SetTreeLink(vHead, 4, vNew);
			SetTreeLink(vHead, 0, vNew);
			SetTreeLink(vHead, 8, vNew);
		}
		else if (vAddLeft)
		{
			SetTreeLink(vParent, 0, vNew);
			// A new left child of the leftmost node becomes the new leftmost; the right branch
			// keeps the rightmost node current in the same way.
			if (vParent == TreeLink(vHead, 0))
			{
				SetTreeLink(vHead, 0, vNew);
			}
		}
		else
		{
			SetTreeLink(vParent, 8, vNew);
			if (vParent == TreeLink(vHead, 8))
			{
				SetTreeLink(vHead, 8, vNew);
			}
		}
		// Red-black fix-up: the loop runs while the current node's parent is red (colour 0). The
		// head is black, so the loop stops at the root.
		for (byte* vNode = vNew; TreeLink(vNode, 4)[12] == 0; )
		{
			byte* vUp = TreeLink(vNode, 4);
			byte* vGrand = TreeLink(vUp, 4);
			bool vLeftSide = vUp == TreeLink(vGrand, 0);
			byte* vUncle = TreeLink(vGrand, vLeftSide ? 8 : 0);
			// With a red uncle, the parent and uncle turn black, the grandparent turns red, and
			// the check moves up two levels.
			if (vUncle[12] == 0)
			{
				vUp[12] = 1;
				vUncle[12] = 1;
				vGrand[12] = 0;
				vNode = vGrand;
			}
			else
			{
				// When the node is an inner grandchild, a turn at the parent first makes it an
				// outer one.
				if (vNode == TreeLink(vUp, vLeftSide ? 8 : 0))
				{
					vNode = vUp;
					RotateTree(vHead, vNode, vLeftSide);
				}
				// The parent turns black and the grandparent red, then a turn at the grandparent
				// toward the uncle's side restores equal black counts.
				TreeLink(vNode, 4)[12] = 1;
				TreeLink(TreeLink(vNode, 4), 4)[12] = 0;
				RotateTree(vHead, TreeLink(TreeLink(vNode, 4), 4), !vLeftSide);
			}
		}
		// The root is made black after every insert, even when the fix-up recoloured it red.
		TreeLink(vHead, 4)[12] = 1;
		*(int*)aResult = (int)vNew;
		// The result holds the node pointer at +0 and the inserted flag at +4, which is 1 on this
		// path.
		aResult[4] = 1;
	}

	/// <summary>
	/// These allocators ignore their container argument and return a fresh head as an int address:
	/// list heads come from BuyListHead(0, 0) and tree heads from BuyTreeHead.
	/// </summary>
	internal static unsafe int AllocateBufferStorage(Standard.BufferBase* aArg1)
	{
		return BuyListHead(0, 0);
	}

	internal static unsafe int AllocateMapHead(Standard.StringMapBase* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int AllocateSetHead(Standard.SetBase* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe void* AllocateTreeHead(Standard.TreeAllocatorBase* aArg1)
	{
		return BuyTreeHead();
	}

	internal static unsafe int AllocateVectorHead(Standard.NodeListBase* aArg1)
	{
		return BuyListHead(0, 0);
	}

	internal static unsafe bool AreContainersEqual(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		// Compares vectors of 24-byte native strings: byte lengths first, then string by string.
		// Two empty vectors compare equal.
		byte* vLeft = (byte*)*(int*)aArg1;
		byte* vLeftEnd = (byte*)*(int*)((byte*)aArg1 + 4);
		byte* vRight = (byte*)*(int*)aArg2;
		if (vLeftEnd - vLeft != (byte*)*(int*)((byte*)aArg2 + 4) - vRight)
		{
			return false;
		}
		for (; vLeft != vLeftEnd; vLeft += 24, vRight += 24)
		{
			if (!AreStringsEqual((Standard.NativeString*)vLeft, (Standard.NativeString*)vRight))
			{
				return false;
			}
		}
		return true;
	}

	internal static unsafe void AssignContainer(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		// Self-assignment is skipped, because freeing the target's storage first would destroy the
		// source's strings.
		if (aArg1 != aArg2)
		{
			DestroyStringRange(aArg1, (Standard.NativeString*)*(int*)aArg1, (Standard.NativeString*)*(int*)((byte*)aArg1 + 4));
			NativeHeap_t.Free((void*)*(int*)aArg1);
			// CopyStringVector overwrites all three words with fresh storage of exactly the needed
			// size.
			CopyStringVector(aArg1, aArg2);
		}
	}

	internal static unsafe void ClearOverlayIndex(boost.multi_index.detail.OverlayIndex* aIndex)
	{
		// Route and overlay indexes keep their link block at node offset 56, and track and
		// waypoint indexes at 60. The index's first word is its header node.
		SetIndexHeaderEmpty(*(byte**)aIndex, 56);
	}

	internal static unsafe void ClearRouteIndex(boost.multi_index.detail.RouteIndex* aIndex)
	{
		SetIndexHeaderEmpty(*(byte**)aIndex, 56);
	}

	internal static unsafe void ClearSecondOverlayIndex(boost.multi_index.detail.SecondOverlayIndex* aIndex)
	{
		SetIndexHeaderEmpty(*(byte**)aIndex, 56);
	}

	internal static unsafe void ClearTrackIndex(boost.multi_index.detail.TrackIndex* aIndex)
	{
		SetIndexHeaderEmpty(*(byte**)aIndex, 60);
	}

	internal static unsafe void ClearWaypointIndex(boost.multi_index.detail.WaypointIndex* aIndex)
	{
		SetIndexHeaderEmpty(*(byte**)aIndex, 60);
	}

	internal static unsafe void CopyBuffer(App.Core.BufferStorage* aArg1, App.Core.BufferStorage* aArg2)
	{
		if (aArg1 != aArg2)
		{
			// A source with no point block empties the target and frees the target's block.
			// Otherwise the source's 16 bytes are copied into the target's block.
			if (*(int*)aArg2 != 0)
			{
				CopyBufferFrom(aArg1, *(uint*)aArg2);
			}
			else
			{
				NativeHeap_t.Free((void*)*(int*)aArg1);
				*(int*)aArg1 = 0;
			}
		}
	}

	internal static unsafe void CopyBufferFrom(App.Core.BufferStorage* aTarget, uint aSourceData)
	{
		// The buffer owns one 16-byte point block (Standard.Point2D): it is reused, else made.
		if (*(int*)aTarget == 0)
		{
			*(int*)aTarget = (int)NativeHeap_t.Allocate(16);
		}
		memmove((void*)*(int*)aTarget, (void*)aSourceData, 16);
	}

	internal static unsafe void CopyConstructSeries(bc.ProfileTrackPlot_t.TrackProfileSeries_t* aP7_tracks, bc.ProfileTrackPlot_t.TrackProfileSeries_t* aFirst)
	{
		// Plain byte copies of fixed-size records: 840 bytes per track series here, then 32 bytes
		// per data series info and 344 per route series below.
		memmove(aP7_tracks, aFirst, 840);
	}

	internal static unsafe plt.ConverterDataType_t* CopyDataSamplesUninitialized(plt.ConverterDataType_t* aFirst, plt.ConverterDataType_t* aLast, plt.ConverterDataType_t* aDest, Standard.ScalarAllocator* aAl, Standard._Nonscalar_ptr_iterator_tag aCategory_)
	{
		// The samples are copied as raw bytes. The result is the destination end: aDest plus the
		// byte length of [aFirst, aLast).
		uint vBytes = (uint)((byte*)aLast - (byte*)aFirst);
		memmove(aDest, aFirst, vBytes);
		return (plt.ConverterDataType_t*)((byte*)aDest + vBytes);
	}

	internal static unsafe void CopyDataSeriesInfo(bc.ProfilePlotBase_t.DataSeriesInfo_t* aSlot, bc.ProfilePlotBase_t.DataSeriesInfo_t* aSource)
	{
		memmove(aSlot, aSource, 32);
	}

	internal static unsafe Standard.NativeString* CopyRangeWithTag(Standard.NativeString* aFirst, Standard.NativeString* aLast, Standard.NativeString* aDest, Standard.StringAllocatorRef* aAl, Standard._Nonscalar_ptr_iterator_tag aTag)
	{
		// Strings are assigned one by one, 24 bytes apart, so each destination string gets its own
		// buffer. The return value is one past the last string written.
		for (; aFirst != aLast; aFirst = (Standard.NativeString*)((byte*)aFirst + 24), aDest = (Standard.NativeString*)((byte*)aDest + 24))
		{
			AssignString(aDest, aFirst);
		}
		return aDest;
	}

	internal static unsafe void CopyRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* aSlot, bc.ProfileRoutePlot_t.RouteProfileSeries_t* aSource)
	{
		memmove(aSlot, aSource, 344);
	}

	internal static unsafe void CopyStringVector(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		// For example, begin 0x1000 and end 0x1048 give 72 / 24 = 3 strings and a 72-byte block
		// whose end is also the capacity end. An empty source leaves all three words zero.
		uint vCount = (uint)(*(int*)((byte*)aArg2 + 4) - *(int*)aArg2) / 24;
		byte* vData = vCount == 0 ? null : (byte*)NativeHeap_t.Allocate(vCount * 24);
		*(int*)aArg1 = (int)vData;
		*(int*)((byte*)aArg1 + 4) = (int)CopyRangeWithTag((Standard.NativeString*)*(int*)aArg2, (Standard.NativeString*)*(int*)((byte*)aArg2 + 4), (Standard.NativeString*)vData, null, default(Standard._Nonscalar_ptr_iterator_tag));
		*(int*)((byte*)aArg1 + 8) = (int)(vData + vCount * 24);
	}

	internal static unsafe plt.ConverterSymbolType_t* CopySymbolSamplesUninitialized(plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast, plt.ConverterSymbolType_t* aDest, Standard.SymbolAllocator* aAl, Standard._Nonscalar_ptr_iterator_tag aCategory_)
	{
		uint vBytes = (uint)((byte*)aLast - (byte*)aFirst);
		memmove(aDest, aFirst, vBytes);
		return (plt.ConverterSymbolType_t*)((byte*)aDest + vBytes);
	}

	internal static unsafe int CreateEntryListHead(Standard.EntryListBase* aArg1, int aArg2, int aArg3)
	{
		return BuyListHead(aArg2, aArg3);
	}

	internal static unsafe int CreateFlightTreeHead(Standard.FlightTreeHead* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int CreateHeadNode(Standard.TreeStorage* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int CreateKeyNodeTreeHead(Standard.KeyNodeTreeBase* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int CreateLabelMapHead(Standard.LabelMapBase* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int CreateNameMapHead(Standard.NameMapBase* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe int CreateNodeListHead(Standard.NodeListBase* aArg1, int aArg2, int aArg3)
	{
		return BuyListHead(aArg2, aArg3);
	}

	internal static unsafe int CreateTreeHead(Standard.TreeNodeAllocator* aArg1)
	{
		return (int)BuyTreeHead();
	}

	internal static unsafe void DeleteAllOverlayNodes(boost.multi_index.detail.OverlayIndex* aArg1)
	{
		// A null header means the index has no nodes allocated. Otherwise the whole tree is
		// deleted from the root, but the header is left as it is and not reset here.
		byte* vHeader = *(byte**)aArg1;
		if (vHeader != null)
		{
			DeleteIndexNodes(IndexLink(vHeader + 56, 0), 56);
		}
	}

	internal static unsafe void DeleteAllRouteNodes(boost.multi_index.detail.RouteIndex* aArg1)
	{
		byte* vHeader = *(byte**)aArg1;
		if (vHeader != null)
		{
			DeleteIndexNodes(IndexLink(vHeader + 56, 0), 56);
		}
	}

	internal static unsafe void DeleteAllSecondOverlayNodes(boost.multi_index.detail.SecondOverlayIndex* aArg1)
	{
		byte* vHeader = *(byte**)aArg1;
		if (vHeader != null)
		{
			DeleteIndexNodes(IndexLink(vHeader + 56, 0), 56);
		}
	}

	internal static unsafe void DeleteAllTrackNodes(boost.multi_index.detail.TrackIndex* aArg1)
	{
		byte* vHeader = *(byte**)aArg1;
		if (vHeader != null)
		{
			DeleteIndexNodes(IndexLink(vHeader + 60, 0), 60);
		}
	}

	internal static unsafe void DeleteAllWaypointNodes(boost.multi_index.detail.WaypointIndex* aArg1)
	{
		byte* vHeader = *(byte**)aArg1;
		if (vHeader != null)
		{
			DeleteIndexNodes(IndexLink(vHeader + 60, 0), 60);
		}
	}

	internal static unsafe void DestroyCacheTreeEntry(Standard.CacheTreeEntry* aArg1, uint aArg2)
	{
		DestroyStringPair((byte*)aArg1);
	}

	internal static unsafe void DestroyFileBuffer(Standard.NativeFileStream* aBuffer)
	{
		// The file handle is taken out of the buffer before it is freed, and both the get and put
		// areas are then emptied, so no pointer into released storage remains.
		void* vFile = ReleaseFile((Standard.StreamBuffer*)aBuffer);
		NativeHeap_t.Free(vFile);
		SetGetArea((Standard.StreamBuffer*)aBuffer, 0, 0, 0);
		SetPutArea((Standard.StreamBuffer*)aBuffer, 0, 0);
	}

	internal static unsafe void DestroyHolderBase(Standard.HolderBase* aArg1)
	{
		// The holder owns the object its first word points to.
		NativeHeap_t.Free((void*)*(int*)aArg1);
		*(int*)aArg1 = 0;
	}

	internal static unsafe void DestroyIosBase(Standard.StreamBase* aArg1)
	{
		// ios_base holds no heap block that this code hands it; only the stream's state words go.
		*(int*)((byte*)aArg1 + 4) = 0;
	}

	internal static unsafe void DestroyTreeNodeValue(Standard.TreeNodeValue* aArg1, uint aArg2)
	{
		DestroyStringPair((byte*)aArg1);
	}

	internal static unsafe void DestroyTreeValue(Standard.TreeValue* aArg1, uint aArg2)
	{
		DestroyStringPair((byte*)aArg1);
	}

	internal static unsafe int FindRouteLowerBound(boost.multi_index.detail.RouteNode* aArg1, boost.multi_index.detail.RouteNode* aTop, boost.multi_index.RouteKeyExtractor* aKey, gdb.RouteId_t* aX, Standard.RouteKeyCompare* aComp)
	{
		// Route keys use link offset 56 and waypoint keys 60. The lower bound is returned as an
		// int address and the upper bound as a node pointer.
		return (int)(byte*)IndexBound((byte*)aArg1, (byte*)aTop, (byte*)aX, 56, false);
	}

	internal static unsafe boost.multi_index.detail.RouteNode* FindRouteUpperBound(boost.multi_index.detail.RouteNode* aArg1, boost.multi_index.detail.RouteNode* aY, boost.multi_index.RouteKeyExtractor* aKey, gdb.RouteId_t* aX, Standard.RouteKeyCompare* aComp)
	{
		return (boost.multi_index.detail.RouteNode*)IndexBound((byte*)aArg1, (byte*)aY, (byte*)aX, 56, true);
	}

	internal static unsafe int FindWaypointLowerBound(boost.multi_index.detail.WaypointNode* aArg1, boost.multi_index.detail.WaypointNode* aTop, boost.multi_index.WaypointKeyExtractor* aKey, gdb.WaypointId_t* aX, Standard.WaypointKeyCompare* aComp)
	{
		return (int)(byte*)IndexBound((byte*)aArg1, (byte*)aTop, (byte*)aX, 60, false);
	}

	internal static unsafe boost.multi_index.detail.WaypointNode* FindWaypointUpperBound(boost.multi_index.detail.WaypointNode* aArg1, boost.multi_index.detail.WaypointNode* aY, boost.multi_index.WaypointKeyExtractor* aKey, gdb.WaypointId_t* aX, Standard.WaypointKeyCompare* aComp)
	{
		return (boost.multi_index.detail.WaypointNode*)IndexBound((byte*)aArg1, (byte*)aY, (byte*)aX, 60, true);
	}

	internal static unsafe void FreeAfbVector(afb* aArg1)
	{
		// A vector (begin, end, capacity end) whose storage is freed and left empty.
		NativeHeap_t.Free((void*)*(int*)aArg1);
		*(int*)aArg1 = 0;
		*(int*)((byte*)aArg1 + 4) = 0;
		*(int*)((byte*)aArg1 + 8) = 0;
	}

	internal static unsafe Standard.Point2D* GetBufferData(App.Core.BufferStorage* aArg1)
	{
		return (Standard.Point2D*)*(int*)aArg1;
	}

	internal static unsafe void GrowVector(Standard.NativeVector3* aA, uint aArg2)
	{
		// Elements are 24 bytes; the capacity grows by half, at least by aArg2.
		byte* vFirst = (byte*)*(int*)aA;
		// For example, with capacity 4, size 4 and aArg2 1, the new capacity is 4 + 2 = 6 slots,
		// above the 5 needed, so 144 bytes. With capacity 0, size 0 and aArg2 3, the minimum of 3
		// wins.
		uint vSize = (uint)(*(int*)((byte*)aA + 4) - (int)vFirst) / 24;
		uint vCapacity = (uint)(*(int*)((byte*)aA + 8) - (int)vFirst) / 24;
		uint vNew = vCapacity + vCapacity / 2;
		if (vNew < vSize + aArg2)
		{
			vNew = vSize + aArg2;
		}
		byte* vData = (byte*)NativeHeap_t.Allocate(vNew * 24);
		// Elements move by raw byte copy, so strings keep their buffer pointers and the old block
		// is freed without destroying them.
		memmove(vData, vFirst, vSize * 24);
		NativeHeap_t.Free(vFirst);
		*(int*)aA = (int)vData;
		*(int*)((byte*)aA + 4) = (int)(vData + vSize * 24);
		*(int*)((byte*)aA + 8) = (int)(vData + vNew * 24);
	}

	internal static unsafe void InsertKmlOverlayKeyCore(Standard.KmlOverlayKeySet* aSet, Standard.KmlOverlayKeyInsertResult* aResult, bool aArg3, gdb.KmlOverlayDataId_t* aValue, object aNilTag)
	{
		// Kml and Jnx overlay keys and route keys are 56 bytes, and track and waypoint keys are
		// 60. The size passed decides how many trailing bytes CopyIdKey copies.
		InsertIdKey((byte*)aSet, (byte*)aResult, (byte*)aValue, 56);
	}

	internal static unsafe void InsertOverlayNode(Standard.OverlayIdSet* aSet, Standard.OverlayIdIterator* aResult, bool aArg3, gdb.JnxOverlayDataId_t* aVal, object aDefaultOverlayNode)
	{
		// The inserted flag lands in this scratch pair, and only the node pointer is passed on,
		// whether the key was new or already there.
		int* vPair = stackalloc int[2];
		InsertIdKey((byte*)aSet, (byte*)vPair, (byte*)aVal, 56);
		*(int*)aResult = vPair[0];
	}

	internal static unsafe void InsertRouteKeyCore(Standard.ContainerPair* aSet, Standard.RouteKeyInsertResult* aResult, bool aArg3, gdb.RouteId_t* aValue, object aNilTag)
	{
		InsertIdKey((byte*)aSet, (byte*)aResult, (byte*)aValue, 56);
	}

	internal static unsafe void InsertTrackKeyCore(Standard.TrackKeySet* aSet, Standard.TrackKeyInsertResult* aResult, bool aArg3, gdb.TrackId_t* aValue, object aNilTag)
	{
		InsertIdKey((byte*)aSet, (byte*)aResult, (byte*)aValue, 60);
	}

	internal static unsafe void InsertWaypointKeyCore(Standard.WaypointKeySet* aSet, Standard.WaypointKeyInsertResult* aResult, bool aArg3, gdb.WaypointId_t* aValue, object aNilTag)
	{
		InsertIdKey((byte*)aSet, (byte*)aResult, (byte*)aValue, 60);
	}

	internal static unsafe void RaiseException(Standard.exception* aArg1)
	{
		// The exception's what() text is the narrow string its second word points to.
		sbyte* vText = (sbyte*)*(int*)((byte*)aArg1 + 4);
		// A null text pointer gives a fixed message instead of reading address zero.
		throw new InvalidOperationException(vText == null ? "native exception" : new string(vText));
	}

	internal static unsafe void ReleaseBufferStorage(Standard.ByteBuffer* aSelf)
	{
		NativeHeap_t.Free((void*)*(int*)aSelf);
		*(int*)aSelf = 0;
	}

	internal static unsafe void* ReleaseFile(Standard.StreamBuffer* aArg1)
	{
		// The buffer's file handle (+72) is handed back to the caller and the buffer forgets it.
		void* vFile = (void*)*(int*)((byte*)aArg1 + 72);
		*(int*)((byte*)aArg1 + 72) = 0;
		return vFile;
	}

	internal static unsafe void ReleaseSharedControlBlock(uint aControlBlock)
	{
		// The control block counts uses at +4 and weak references at +8; when both are gone it is freed.
		int* vBlock = (int*)aControlBlock;
		// Because of the && short circuit, the weak count is decremented only when the use count
		// reaches zero. The block is freed only when the weak count also reaches zero.
		if (System.Threading.Interlocked.Decrement(ref vBlock[1]) == 0 && System.Threading.Interlocked.Decrement(ref vBlock[2]) == 0)
		{
			NativeHeap_t.Free(vBlock);
		}
	}

	internal static unsafe void ResetOverlayIndexHeader(boost.multi_index.detail.OverlayIndexHeader* aArg1)
	{
		SetIndexHeaderEmpty(*(byte**)aArg1, 56);
	}

	internal static unsafe void ResetRange(Standard.ResultMessages* aArg1, Standard.ResultMessages* aArg2)
	{
		// The message list is a vector of strings (begin, end, capacity end).
		AssignContainer((Standard.StringVector*)aArg1, (Standard.StringVector*)aArg2);
	}

	internal static unsafe void ResetRouteIndexHeader(boost.multi_index.detail.RouteIndexHeader* aArg1)
	{
		SetIndexHeaderEmpty(*(byte**)aArg1, 56);
	}

	internal static unsafe void ResetSecondOverlayIndexHeader(boost.multi_index.detail.SecondOverlayIndexHeader* aArg1)
	{
		SetIndexHeaderEmpty(*(byte**)aArg1, 56);
	}

	internal static unsafe void ResetTrackIndexHeader(boost.multi_index.detail.TrackIndexHeader* aArg1)
	{
		SetIndexHeaderEmpty(*(byte**)aArg1, 60);
	}

	internal static unsafe void ResetWaypointIndexHeader(boost.multi_index.detail.WaypointIndexHeader* aArg1)
	{
		SetIndexHeaderEmpty(*(byte**)aArg1, 60);
	}

	/// <summary>
	/// For example, SetGetArea(b, 0x100, 0x110, 0x140) sets first to 0x100, next to 0x110 and the
	/// count to 0x30 = 48, the bytes left to read.
	/// </summary>
	internal static unsafe void SetGetArea(Standard.StreamBuffer* aArg1, int aArg2, int aArg3, int aArg4)
	{
		// The get area: first at +4, next at +20, count at +36.
		*(int*)((byte*)aArg1 + 4) = aArg2;
		*(int*)((byte*)aArg1 + 20) = aArg3;
		*(int*)((byte*)aArg1 + 36) = aArg4 - aArg3;
	}

	internal static unsafe void SetPutArea(Standard.StreamBuffer* aArg1, int aArg2, int aArg3)
	{
		// The put area: first and next at +8 and +24, count at +40.
		*(int*)((byte*)aArg1 + 8) = aArg2;
		*(int*)((byte*)aArg1 + 24) = aArg2;
		*(int*)((byte*)aArg1 + 40) = aArg3 - aArg2;
	}

	internal static unsafe void SpliceNodeListCore(Standard.NodeList* aList, Standard.NodeListIterator aWhere, Standard.NodeList* aRight, Standard.NodeListIterator aFirst, Standard.NodeListIterator aLast, uint aCount)
	{
		// Nodes hold next at +0 and prev at +4; [aFirst, aLast) moves before aWhere.
		byte* vWhere = *(byte**)&aWhere;
		byte* vFirst = *(byte**)&aFirst;
		byte* vLast = *(byte**)&aLast;
		// An empty range, or a range that already ends at aWhere, needs no relinking.
		if (vFirst == vLast || vWhere == vLast)
		{
			return;
		}
		// Within one list the size is unchanged. Between lists, aCount nodes change owner, and the
		// count must equal the range's true length.
		if (aList != aRight)
		{
			*(uint*)((byte*)aList + 4) += aCount;
			*(uint*)((byte*)aRight + 4) -= aCount;
		}
		// All three neighbours are read before any link is written, because the writes below
		// overwrite the prev links they come from. The writes close the gap left by the range,
		// hook its first node after aWhere's predecessor, and hook its last node before aWhere.
		byte* vBeforeFirst = *(byte**)(vFirst + 4);
		byte* vLastIn = *(byte**)(vLast + 4);
		byte* vBeforeWhere = *(byte**)(vWhere + 4);
		*(int*)vBeforeFirst = (int)vLast;
		*(int*)(vLast + 4) = (int)vBeforeFirst;
		*(int*)vBeforeWhere = (int)vFirst;
		*(int*)(vFirst + 4) = (int)vBeforeWhere;
		*(int*)vLastIn = (int)vWhere;
		*(int*)(vWhere + 4) = (int)vLastIn;
	}

	internal static unsafe gdb.KmlGroundOverlay_t.LookAtType_t* str(gdb.KmlGroundOverlay_t.LookAtType_t* aMemory, gdb.KmlGroundOverlay_t.LookAtType_t* aArg2)
	{
		// A look-at record is 40 bytes of plain values.
		memmove(aMemory, aArg2, 40);
		return aMemory;
	}

	internal static unsafe void SwapContainerProxies(Standard._Container_base0* aArg1, Standard._Container_base0* aArg2)
	{
		// _Container_base0 holds no proxy: there is nothing to exchange.
	}

	internal static unsafe void SwapOverlayInfo(bc.OverlayInfo_t* aArg1, bc.OverlayInfo_t* aGreaterLast)
	{
		byte* vLeft = (byte*)aArg1;
		byte* vRight = (byte*)aGreaterLast;
		// Swaps the two 56-byte records in place, byte by byte, without a temporary record.
		for (int vIndex = 0; vIndex < 56; vIndex++)
		{
			byte vByte = vLeft[vIndex];
			vLeft[vIndex] = vRight[vIndex];
			vRight[vIndex] = vByte;
		}
	}

	internal static unsafe void TidyConverterDataVector(Standard.ConverterDataVector* aSelf)
	{
		// TidyVector frees the converter samples' block without per-element destruction, matching
		// the raw byte copies that filled it.
		TidyVector((int*)aSelf);
	}

	internal static unsafe void TidyConverterSymbolVector(Standard.ConverterSymbolVector* aSelf)
	{
		TidyVector((int*)aSelf);
	}
}
