using System;

/// <summary>
/// C++ library pieces (containers, trees, buffers, streams) that the native code calls and that are
/// not written yet: each throws until it is, so no caller goes on with a container left unbuilt.
/// </summary>
internal partial class Module1
{
	internal static unsafe int AllocateBufferStorage(Standard.BufferBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece AllocateBufferStorage");
	}

	internal static unsafe int AllocateMapHead(Standard.StringMapBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece AllocateMapHead");
	}

	internal static unsafe int AllocateSetHead(Standard.SetBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece AllocateSetHead");
	}

	internal static unsafe void* AllocateTreeHead(Standard.TreeAllocatorBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece AllocateTreeHead");
	}

	internal static unsafe int AllocateVectorHead(Standard.NodeListBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece AllocateVectorHead");
	}

	internal static unsafe bool AreContainersEqual(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		throw new NotImplementedException("C++ library piece AreContainersEqual");
	}

	internal static unsafe void AssignContainer(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		throw new NotImplementedException("C++ library piece AssignContainer");
	}

	internal static unsafe void ClearOverlayIndex(boost.multi_index.detail.OverlayIndex* aIndex)
	{
		throw new NotImplementedException("C++ library piece ClearOverlayIndex");
	}

	internal static unsafe void ClearRouteIndex(boost.multi_index.detail.RouteIndex* aIndex)
	{
		throw new NotImplementedException("C++ library piece ClearRouteIndex");
	}

	internal static unsafe void ClearSecondOverlayIndex(boost.multi_index.detail.SecondOverlayIndex* aIndex)
	{
		throw new NotImplementedException("C++ library piece ClearSecondOverlayIndex");
	}

	internal static unsafe void ClearTrackIndex(boost.multi_index.detail.TrackIndex* aIndex)
	{
		throw new NotImplementedException("C++ library piece ClearTrackIndex");
	}

	internal static unsafe void ClearWaypointIndex(boost.multi_index.detail.WaypointIndex* aIndex)
	{
		throw new NotImplementedException("C++ library piece ClearWaypointIndex");
	}

	internal static unsafe void CopyBuffer(App.Core.BufferStorage* aArg1, App.Core.BufferStorage* aArg2)
	{
		throw new NotImplementedException("C++ library piece CopyBuffer");
	}

	internal static unsafe void CopyBufferFrom(App.Core.BufferStorage* aTarget, uint aSourceData)
	{
		throw new NotImplementedException("C++ library piece CopyBufferFrom");
	}

	internal static unsafe void CopyConstructSeries(bc.ProfileTrackPlot_t.TrackProfileSeries_t* aP7_tracks, bc.ProfileTrackPlot_t.TrackProfileSeries_t* aFirst)
	{
		throw new NotImplementedException("C++ library piece CopyConstructSeries");
	}

	internal static unsafe plt.ConverterDataType_t* CopyDataSamplesUninitialized(plt.ConverterDataType_t* aFirst, plt.ConverterDataType_t* aLast, plt.ConverterDataType_t* aDest, Standard.ScalarAllocator* aAl, Standard._Nonscalar_ptr_iterator_tag aCategory_)
	{
		throw new NotImplementedException("C++ library piece CopyDataSamplesUninitialized");
	}

	internal static unsafe void CopyDataSeriesInfo(bc.ProfilePlotBase_t.DataSeriesInfo_t* aSlot, bc.ProfilePlotBase_t.DataSeriesInfo_t* aSource)
	{
		throw new NotImplementedException("C++ library piece CopyDataSeriesInfo");
	}

	internal static unsafe Standard.NativeString* CopyRangeWithTag(Standard.NativeString* aFirst, Standard.NativeString* aLast, Standard.NativeString* aDest, Standard.StringAllocatorRef* aAl, Standard._Nonscalar_ptr_iterator_tag aTag)
	{
		throw new NotImplementedException("C++ library piece CopyRangeWithTag");
	}

	internal static unsafe void CopyRouteProfileSeries(bc.ProfileRoutePlot_t.RouteProfileSeries_t* aSlot, bc.ProfileRoutePlot_t.RouteProfileSeries_t* aSource)
	{
		throw new NotImplementedException("C++ library piece CopyRouteProfileSeries");
	}

	internal static unsafe void CopyStringVector(Standard.StringVector* aArg1, Standard.StringVector* aArg2)
	{
		throw new NotImplementedException("C++ library piece CopyStringVector");
	}

	internal static unsafe plt.ConverterSymbolType_t* CopySymbolSamplesUninitialized(plt.ConverterSymbolType_t* aFirst, plt.ConverterSymbolType_t* aLast, plt.ConverterSymbolType_t* aDest, Standard.SymbolAllocator* aAl, Standard._Nonscalar_ptr_iterator_tag aCategory_)
	{
		throw new NotImplementedException("C++ library piece CopySymbolSamplesUninitialized");
	}

	internal static unsafe int CreateEntryListHead(Standard.EntryListBase* aArg1, int aArg2, int aArg3)
	{
		throw new NotImplementedException("C++ library piece CreateEntryListHead");
	}

	internal static unsafe int CreateFlightTreeHead(Standard.FlightTreeHead* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateFlightTreeHead");
	}

	internal static unsafe int CreateHeadNode(Standard.TreeStorage* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateHeadNode");
	}

	internal static unsafe int CreateKeyNodeTreeHead(Standard.KeyNodeTreeBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateKeyNodeTreeHead");
	}

	internal static unsafe int CreateLabelMapHead(Standard.LabelMapBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateLabelMapHead");
	}

	internal static unsafe int CreateNameMapHead(Standard.NameMapBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateNameMapHead");
	}

	internal static unsafe int CreateNodeListHead(Standard.NodeListBase* aArg1, int aArg2, int aArg3)
	{
		throw new NotImplementedException("C++ library piece CreateNodeListHead");
	}

	internal static unsafe int CreateTreeHead(Standard.TreeNodeAllocator* aArg1)
	{
		throw new NotImplementedException("C++ library piece CreateTreeHead");
	}

	internal static unsafe void DeleteAllOverlayNodes(boost.multi_index.detail.OverlayIndex* aArg1)
	{
		throw new NotImplementedException("C++ library piece DeleteAllOverlayNodes");
	}

	internal static unsafe void DeleteAllRouteNodes(boost.multi_index.detail.RouteIndex* aArg1)
	{
		throw new NotImplementedException("C++ library piece DeleteAllRouteNodes");
	}

	internal static unsafe void DeleteAllSecondOverlayNodes(boost.multi_index.detail.SecondOverlayIndex* aArg1)
	{
		throw new NotImplementedException("C++ library piece DeleteAllSecondOverlayNodes");
	}

	internal static unsafe void DeleteAllTrackNodes(boost.multi_index.detail.TrackIndex* aArg1)
	{
		throw new NotImplementedException("C++ library piece DeleteAllTrackNodes");
	}

	internal static unsafe void DeleteAllWaypointNodes(boost.multi_index.detail.WaypointIndex* aArg1)
	{
		throw new NotImplementedException("C++ library piece DeleteAllWaypointNodes");
	}

	internal static unsafe void DestroyCacheTreeEntry(Standard.CacheTreeEntry* aArg1, uint aArg2)
	{
		throw new NotImplementedException("C++ library piece DestroyCacheTreeEntry");
	}

	internal static unsafe void DestroyFileBuffer(Standard.NativeFileStream* aBuffer)
	{
		throw new NotImplementedException("C++ library piece DestroyFileBuffer");
	}

	internal static unsafe void DestroyHolderBase(Standard.HolderBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece DestroyHolderBase");
	}

	internal static unsafe void DestroyIosBase(Standard.StreamBase* aArg1)
	{
		throw new NotImplementedException("C++ library piece DestroyIosBase");
	}

	internal static unsafe void DestroyTreeNodeValue(Standard.TreeNodeValue* aArg1, uint aArg2)
	{
		throw new NotImplementedException("C++ library piece DestroyTreeNodeValue");
	}

	internal static unsafe void DestroyTreeValue(Standard.TreeValue* aArg1, uint aArg2)
	{
		throw new NotImplementedException("C++ library piece DestroyTreeValue");
	}

	internal static unsafe int FindRouteLowerBound(boost.multi_index.detail.RouteNode* aArg1, boost.multi_index.detail.RouteNode* aTop, boost.multi_index.RouteKeyExtractor* aKey, gdb.RouteId_t* aX, Standard.RouteKeyCompare* aComp)
	{
		throw new NotImplementedException("C++ library piece FindRouteLowerBound");
	}

	internal static unsafe boost.multi_index.detail.RouteNode* FindRouteUpperBound(boost.multi_index.detail.RouteNode* aArg1, boost.multi_index.detail.RouteNode* aY, boost.multi_index.RouteKeyExtractor* aKey, gdb.RouteId_t* aX, Standard.RouteKeyCompare* aComp)
	{
		throw new NotImplementedException("C++ library piece FindRouteUpperBound");
	}

	internal static unsafe int FindWaypointLowerBound(boost.multi_index.detail.WaypointNode* aArg1, boost.multi_index.detail.WaypointNode* aTop, boost.multi_index.WaypointKeyExtractor* aKey, gdb.WaypointId_t* aX, Standard.WaypointKeyCompare* aComp)
	{
		throw new NotImplementedException("C++ library piece FindWaypointLowerBound");
	}

	internal static unsafe boost.multi_index.detail.WaypointNode* FindWaypointUpperBound(boost.multi_index.detail.WaypointNode* aArg1, boost.multi_index.detail.WaypointNode* aY, boost.multi_index.WaypointKeyExtractor* aKey, gdb.WaypointId_t* aX, Standard.WaypointKeyCompare* aComp)
	{
		throw new NotImplementedException("C++ library piece FindWaypointUpperBound");
	}

	internal static unsafe void FreeAfbVector(afb* aArg1)
	{
		throw new NotImplementedException("C++ library piece FreeAfbVector");
	}

	internal static unsafe Standard.Point2D* GetBufferData(App.Core.BufferStorage* aArg1)
	{
		throw new NotImplementedException("C++ library piece GetBufferData");
	}

	internal static unsafe void GrowVector(Standard.NativeVector3* aA, uint aArg2)
	{
		throw new NotImplementedException("C++ library piece GrowVector");
	}

	internal static unsafe void InsertKmlOverlayKeyCore(Standard.KmlOverlayKeySet* aSet, Standard.KmlOverlayKeyInsertResult* aResult, bool aArg3, gdb.KmlOverlayDataId_t* aValue, object aNilTag)
	{
		throw new NotImplementedException("C++ library piece InsertKmlOverlayKeyCore");
	}

	internal static unsafe void InsertOverlayNode(Standard.OverlayIdSet* aSet, Standard.OverlayIdIterator* aResult, bool aArg3, gdb.JnxOverlayDataId_t* aVal, object aDefaultOverlayNode)
	{
		throw new NotImplementedException("C++ library piece InsertOverlayNode");
	}

	internal static unsafe void InsertRouteKeyCore(Standard.ContainerPair* aSet, Standard.RouteKeyInsertResult* aResult, bool aArg3, gdb.RouteId_t* aValue, object aNilTag)
	{
		throw new NotImplementedException("C++ library piece InsertRouteKeyCore");
	}

	internal static unsafe void InsertTrackKeyCore(Standard.TrackKeySet* aSet, Standard.TrackKeyInsertResult* aResult, bool aArg3, gdb.TrackId_t* aValue, object aNilTag)
	{
		throw new NotImplementedException("C++ library piece InsertTrackKeyCore");
	}

	internal static unsafe void InsertWaypointKeyCore(Standard.WaypointKeySet* aSet, Standard.WaypointKeyInsertResult* aResult, bool aArg3, gdb.WaypointId_t* aValue, object aNilTag)
	{
		throw new NotImplementedException("C++ library piece InsertWaypointKeyCore");
	}

	internal static unsafe void RaiseException(Standard.exception* aArg1)
	{
		throw new NotImplementedException("C++ library piece RaiseException");
	}

	internal static unsafe void ReleaseBufferStorage(Standard.ByteBuffer* aSelf)
	{
		throw new NotImplementedException("C++ library piece ReleaseBufferStorage");
	}

	internal static unsafe void* ReleaseFile(Standard.StreamBuffer* aArg1)
	{
		throw new NotImplementedException("C++ library piece ReleaseFile");
	}

	internal static void ReleaseSharedControlBlock(uint aControlBlock)
	{
		throw new NotImplementedException("C++ library piece ReleaseSharedControlBlock");
	}

	internal static unsafe void ResetOverlayIndexHeader(boost.multi_index.detail.OverlayIndexHeader* aArg1)
	{
		throw new NotImplementedException("C++ library piece ResetOverlayIndexHeader");
	}

	internal static unsafe void ResetRange(Standard.ResultMessages* aArg1, Standard.ResultMessages* aArg2)
	{
		throw new NotImplementedException("C++ library piece ResetRange");
	}

	internal static unsafe void ResetRouteIndexHeader(boost.multi_index.detail.RouteIndexHeader* aArg1)
	{
		throw new NotImplementedException("C++ library piece ResetRouteIndexHeader");
	}

	internal static unsafe void ResetSecondOverlayIndexHeader(boost.multi_index.detail.SecondOverlayIndexHeader* aArg1)
	{
		throw new NotImplementedException("C++ library piece ResetSecondOverlayIndexHeader");
	}

	internal static unsafe void ResetTrackIndexHeader(boost.multi_index.detail.TrackIndexHeader* aArg1)
	{
		throw new NotImplementedException("C++ library piece ResetTrackIndexHeader");
	}

	internal static unsafe void ResetWaypointIndexHeader(boost.multi_index.detail.WaypointIndexHeader* aArg1)
	{
		throw new NotImplementedException("C++ library piece ResetWaypointIndexHeader");
	}

	internal static unsafe void SetGetArea(Standard.StreamBuffer* aArg1, int aArg2, int aArg3, int aArg4)
	{
		throw new NotImplementedException("C++ library piece SetGetArea");
	}

	internal static unsafe void SetPutArea(Standard.StreamBuffer* aArg1, int aArg2, int aArg3)
	{
		throw new NotImplementedException("C++ library piece SetPutArea");
	}

	internal static unsafe void SpliceNodeListCore(Standard.NodeList* aList, Standard.NodeListIterator aWhere, Standard.NodeList* aRight, Standard.NodeListIterator aFirst, Standard.NodeListIterator aLast, uint aCount)
	{
		throw new NotImplementedException("C++ library piece SpliceNodeListCore");
	}

	internal static unsafe gdb.KmlGroundOverlay_t.LookAtType_t* str(gdb.KmlGroundOverlay_t.LookAtType_t* aMemory, gdb.KmlGroundOverlay_t.LookAtType_t* aArg2)
	{
		throw new NotImplementedException("C++ library piece str");
	}

	internal static unsafe void SwapContainerProxies(Standard._Container_base0* aArg1, Standard._Container_base0* aArg2)
	{
		throw new NotImplementedException("C++ library piece SwapContainerProxies");
	}

	internal static unsafe void SwapOverlayInfo(bc.OverlayInfo_t* aArg1, bc.OverlayInfo_t* aGreaterLast)
	{
		throw new NotImplementedException("C++ library piece SwapOverlayInfo");
	}

	internal static unsafe void TidyConverterDataVector(Standard.ConverterDataVector* aSelf)
	{
		throw new NotImplementedException("C++ library piece TidyConverterDataVector");
	}

	internal static unsafe void TidyConverterSymbolVector(Standard.ConverterSymbolVector* aSelf)
	{
		throw new NotImplementedException("C++ library piece TidyConverterSymbolVector");
	}
}
