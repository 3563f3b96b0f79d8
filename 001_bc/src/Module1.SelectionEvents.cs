/*
 * Relays change notifications from native selection observers to a selection object, and from
 * there to managed event sinks. It also holds the helpers those paths need. Each Forward method
 * reads the selection pointer stored at offset 4 of the observer and calls the matching Notify
 * method. That method fetches a managed sink through a GCHandle slot at a fixed offset in the
 * selection (selection events at 116, database events at 124, adventure events at 128) and invokes
 * it. A GCHandle slot keeps the handle as a 32-bit integer in native memory: Alloc creates an
 * empty handle, Set replaces its target, Get casts it and Free releases it and zeroes the slot.
 * The remaining helpers reset and search native ordered tree indexes, allocate node arrays and
 * buffers, and swap event sinks.
 */
#pragma warning disable 1591
#pragma warning disable 0169

internal unsafe partial class Module1
{
  /// <summary>
  /// Both observer kinds keep a pointer to their owning selection at offset 4. Every Forward method
  /// dereferences that pointer and passes its other arguments through unchanged. This overload
  /// serves the adventure observer, and the overload further down with the same name serves the
  /// database observer; both reach the same Notify method.
  /// </summary>
  internal static void ForwardAllCollectionsChanged(bc.SelectionAdvObserver_t* a, Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls) => NotifyAllCollectionsChanged(*(bc.SelectionImpl_t**)((nint)a + 4), aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
  internal static void ForwardTableChanges(bc.SelectionAdvObserver_t* a, Standard.TableChanges* aTableChanges) => NotifyTransactionComplete(*(bc.SelectionImpl_t**)((nint)a + 4), aTableChanges);
  internal static void ForwardAdventureMetadata(bc.SelectionAdvObserver_t* a, adv.Adventure_t* aAdventure, adv.MetadataType_t aMetadataType) => NotifyAdventureMetadataUpdated(*(bc.SelectionImpl_t**)((nint)a + 4), aAdventure, aMetadataType);
  /// <summary>
  /// Database observer forwards are grouped by record kind: route, track, waypoint, KML overlay,
  /// JNX overlay and ground overlay. Within a group, key replace, reset, erase, insert and update
  /// each map to a Notify method with the same argument shape.
  /// </summary>
  internal static void ForwardRouteKeyReplace(bc.SelectionGdbObserver_t* a, gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey) => NotifyRouteKeyReplace(*(bc.SelectionImpl_t**)((nint)a + 4), aOldKey, aNewKey);
  internal static void ForwardRouteReset(bc.SelectionGdbObserver_t* a) => NotifyRouteReset(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardRouteErase(bc.SelectionGdbObserver_t* a, gdb.RouteId_t* key) => NotifyRouteErase(*(bc.SelectionImpl_t**)((nint)a + 4), key);
  internal static void ForwardRouteInsert(bc.SelectionGdbObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue) => NotifyRouteInsert(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardRouteUpdate(bc.SelectionGdbObserver_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue) => NotifyRouteUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  /// <summary>
  /// A route transaction start maps to the general NotifyStartTransaction rather than to a
  /// route-specific method.
  /// </summary>
  internal static void ForwardRouteTransactionStart(bc.SelectionGdbObserver_t* a) => NotifyStartTransaction(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardTrackKeyReplace(bc.SelectionGdbObserver_t* a, gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey) => NotifyTrackKeyReplace(*(bc.SelectionImpl_t**)((nint)a + 4), aOldKey, aNewKey);
  internal static void ForwardTrackReset(bc.SelectionGdbObserver_t* a) => NotifyTrackReset(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardTrackErase(bc.SelectionGdbObserver_t* a, gdb.TrackId_t* key) => NotifyTrackErase(*(bc.SelectionImpl_t**)((nint)a + 4), key);
  internal static void ForwardTrackInsert(bc.SelectionGdbObserver_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue) => NotifyTrackInsert(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardTrackUpdate(bc.SelectionGdbObserver_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue) => NotifyTrackUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardWaypointKeyReplace(bc.SelectionGdbObserver_t* a, gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey) => NotifyWaypointKeyReplace(*(bc.SelectionImpl_t**)((nint)a + 4), aOldKey, aNewKey);
  internal static void ForwardWaypointReset(bc.SelectionGdbObserver_t* a) => NotifyWaypointReset(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardWaypointErase(bc.SelectionGdbObserver_t* a, gdb.WaypointId_t* key) => NotifyWaypointErase(*(bc.SelectionImpl_t**)((nint)a + 4), key);
  internal static void ForwardWaypointInsert(bc.SelectionGdbObserver_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue) => NotifyWaypointInsert(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardWaypointUpdate(bc.SelectionGdbObserver_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue) => NotifyWaypointUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardKmlOverlayKeyReplace(bc.SelectionGdbObserver_t* a, gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey) => NotifyKmlOverlayDataKeyReplace(*(bc.SelectionImpl_t**)((nint)a + 4), aOldKey, aNewKey);
  internal static void ForwardKmlOverlayReset(bc.SelectionGdbObserver_t* a) => NotifyKmlOverlayDataReset(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardKmlOverlayErase(bc.SelectionGdbObserver_t* a, gdb.KmlOverlayDataId_t* aKey) => NotifyKmlOverlayDataErase(*(bc.SelectionImpl_t**)((nint)a + 4), aKey);
  /// <summary>
  /// The KML overlay insert carries an extra list argument, which is passed through to the sink.
  /// </summary>
  internal static void ForwardKmlOverlayInsert(bc.SelectionGdbObserver_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue, Standard.KmlOverlayDataList* aGovls) => NotifyKmlOverlayDataInsert(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue, aGovls);
  internal static void ForwardKmlOverlayUpdate(bc.SelectionGdbObserver_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue) => NotifyKmlOverlayDataUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardJnxOverlayKeyReplace(bc.SelectionGdbObserver_t* a, gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey) => NotifyJnxOverlayDataKeyReplace(*(bc.SelectionImpl_t**)((nint)a + 4), aOldKey, aNewKey);
  internal static void ForwardJnxOverlayReset(bc.SelectionGdbObserver_t* a) => NotifyJnxOverlayDataReset(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardJnxOverlayErase(bc.SelectionGdbObserver_t* a, gdb.JnxOverlayDataId_t* aKey) => NotifyJnxOverlayDataErase(*(bc.SelectionImpl_t**)((nint)a + 4), aKey);
  internal static void ForwardJnxOverlayInsert(bc.SelectionGdbObserver_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue) => NotifyJnxOverlayDataInsert(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardJnxOverlayUpdate(bc.SelectionGdbObserver_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue) => NotifyJnxOverlayDataUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  /// <summary>
  /// For ground overlays, a reset maps to the cleared notification, which also resets tag state
  /// before the sink runs.
  /// </summary>
  internal static void ForwardGroundOverlaysReset(bc.SelectionGdbObserver_t* a) => NotifyKmlGroundOverlaysCleared(*(bc.SelectionImpl_t**)((nint)a + 4));
  internal static void ForwardGroundOverlayErase(bc.SelectionGdbObserver_t* a, gdb.KmlGroundOverlayId_t* key) => NotifyKmlGroundOverlayErase(*(bc.SelectionImpl_t**)((nint)a + 4), key);
  internal static void ForwardGroundOverlayUpdate(bc.SelectionGdbObserver_t* a, gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue) => NotifyKmlGroundOverlayUpdate(*(bc.SelectionImpl_t**)((nint)a + 4), aKey, aValue);
  internal static void ForwardAllCollectionsChanged(bc.SelectionGdbObserver_t* a, Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls) => NotifyAllCollectionsChanged(*(bc.SelectionImpl_t**)((nint)a + 4), aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
  internal static void ForwardTableChanges(bc.SelectionGdbObserver_t* a, Standard.TableChanges* aTableChanges) => NotifyTransactionComplete(*(bc.SelectionImpl_t**)((nint)a + 4), aTableChanges);
  /// <summary>
  /// The accessors below return typed pointers into a Selection_t at fixed offsets. The record sits
  /// at offset 4, and the indexes sit at 12, 28, 44, 60 and 76, which are 16 bytes apart. Callers
  /// must use each pointer as the type returned here.
  /// </summary>
  internal static Standard.SelectionRecord* GetSelectionRecord(gdb.Selection_t* a) => (Standard.SelectionRecord*)((nint)a + 4);
  internal static boost.multi_index.TrackIndex* GetRouteIndex(gdb.Selection_t* a) => (boost.multi_index.TrackIndex*)((nint)a + 76);
  internal static boost.multi_index.RouteIndex* GetTrackIndex(gdb.Selection_t* a) => (boost.multi_index.RouteIndex*)((nint)a + 60);
  internal static boost.multi_index.WaypointIndex* GetWaypointIndex(gdb.Selection_t* a) => (boost.multi_index.WaypointIndex*)((nint)a + 44);
  internal static boost.multi_index.KmlOverlayIndex* GetKmlOverlayIndex(gdb.Selection_t* a) => (boost.multi_index.KmlOverlayIndex*)((nint)a + 12);
  internal static boost.multi_index.JnxOverlayIndex* GetJnxOverlayIndex(gdb.Selection_t* a) => (boost.multi_index.JnxOverlayIndex*)((nint)a + 28);
  /// <summary>
  /// Same pattern for a gfi.Selection_t: its record starts at offset 4.
  /// </summary>
  internal static App.Core.GfiSelectionRecord* GetGfiSelectionRecord(gfi.Selection_t* a) => (App.Core.GfiSelectionRecord*)((nint)a + 4);
  /// <summary>
  /// Handles an update of a display group. It reapplies the selection only when the group held at
  /// offset 112 has the same Id as the updated one, so changes to other groups leave the selection
  /// untouched.
  /// </summary>
  internal static void RefreshSelectedGroup(bc.SelectionImpl_t* a, bc.DisplayGroup_t aGroup)
{
// The handle at offset 112 may hold no group yet. In that case the update is ignored.
bc.DisplayGroup_t shown = GetDisplayGroup((DisplayGroupHandle*)((nint)a + 112));
// The null test comes first, so shown.Id is never read from an empty slot.
if (shown != null && shown.Id == aGroup.Id)
{
System.Guid b;
b = aGroup.Id;
// Only the Id is passed on, copied from the updated group.
ApplySelectedGroup(a, b);
}
}
/// <summary>
/// Applies a group Id only when that would change something: the slot at offset 112 holds no group,
/// or it holds a group with a different Id. Example: with group G held, aId G makes no call, while
/// aId H calls ApplySelectedGroup(a, H).
/// </summary>
internal static void SetSelectedGroupId(bc.SelectionImpl_t* a, System.Guid aId)
{
DisplayGroupHandle* b;
b = (DisplayGroupHandle*)((nint)a + 112);
// The || short-circuits, so the Id is read only when a group is present.
if (GetDisplayGroupFromHandle(b) == null || GetDisplayGroup(b).Id != aId)
{
ApplySelectedGroup(a, aId);
}
}
/// <summary>
/// Every database notification goes through the GCHandle at offset 124. If that handle's target is
/// null, these calls throw NullReferenceException.
/// </summary>
internal static void NotifyListDataInvalidated(bc.SelectionImpl_t* a) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnListDataInvalidated();
/// <summary>
/// Selection notifications use the handle at offset 116.
/// </summary>
internal static void NotifySelectionChanged(bc.SelectionImpl_t* a) => GetSelectionEventsImpl((SelectionEventsHandle*)((nint)a + 116)).OnSelectionChanged();
/// <summary>
/// Raises the before-change event first and calls ReleaseSelection on the same object viewed as a
/// gdb.Selection_t only afterwards. Listeners therefore run while the current selection is still
/// held.
/// </summary>
internal static void NotifyBeforeSelectionChanged(bc.SelectionImpl_t* a)
{
GetSelectionEventsImpl((SelectionEventsHandle*)((nint)a + 116)).OnBeforeSelectionChanged();
ReleaseSelection((gdb.Selection_t*)a);
}
/// <summary>
/// Dispatches on the runtime type of the tag in a fixed order (route, waypoint, track, KML overlay,
/// JNX overlay) and selects by the Id of the first match. A null tag, or a tag of any other type,
/// fails every test and changes nothing, because 'as' yields null in both cases.
/// </summary>
internal static void SetSelectionFromTag(bc.SelectionImpl_t* a, object aTag)
{
bc.RouteTag_t b;
bc.WaypointTag_t c;
bc.TrackTag_t d;
bc.KmlOverlayTag_t e;
bc.JnxOverlayTag_t f;
b = aTag as bc.RouteTag_t;
if (b != null)
{
SetSelection(a, b.Id);
}
else
{
c = aTag as bc.WaypointTag_t;
if (c != null)
{
SetSelection(a, c.Id);
}
else
{
d = aTag as bc.TrackTag_t;
if (d != null)
{
SetSelection(a, d.Id);
}
else
{
e = aTag as bc.KmlOverlayTag_t;
if (e != null)
{
SetSelection(a, e.Id);
}
else
{
f = aTag as bc.JnxOverlayTag_t;
if (f != null)
{
SetSelection(a, f.Id);
}
}
}
}
}
}
/// <summary>
/// Plain getters for the three sinks at offsets 116, 124 and 128. They return null when a slot's
/// handle has no target.
/// </summary>
internal static bc.SelectionEvents_t GetSelectionEvents(bc.SelectionImpl_t* a) => GetSelectionEventsImpl((SelectionEventsHandle*)((nint)a + 116));
internal static bc.DatabaseEvents_t GetDatabaseEvents(bc.SelectionImpl_t* a) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124));
internal static bc.AdventureEvents_t GetAdventureEvents(bc.SelectionImpl_t* a) => GetAdventureEventsFromHandle((AdventureEventsHandle*)((nint)a + 128));
/// <summary>
/// Replaces the target of the GCHandle at offset 148, which must already be allocated. The previous
/// target is dropped without being disposed, unlike in the event setters further down.
/// </summary>
internal static void SetSortedOrder(bc.SelectionImpl_t* a, bc.SortedOrderIntf_t aSortedOrder) => SetSortedOrderTarget((SortedOrderHandle*)((nint)a + 148), aSortedOrder);
/// <summary>
/// Removes the proxy's handler from DisplayGroupUpdated. Delegate removal matches on target and
/// method, so it takes effect only when the same proxy stored in the map at offset 104 was used to
/// subscribe. If no proxy exists yet, one is created and the removal does nothing.
/// </summary>
internal static void UnsubscribeDisplayGroupUpdated(bc.SelectionImpl_t* a) => GetDisplayGroupManager().DisplayGroupUpdated-=new bc.DisplayGroupUpdatedHandler_t(GetOrCreateDelegateProxy((msclr.delegate_map.@internal.DelegateMap*)((nint)a + 104), a).DisplayGroupUpdated);
/// <summary>
/// Inserts involve no tag step and go straight to the database sink.
/// </summary>
internal static void NotifyRouteInsert(bc.SelectionImpl_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnRouteInsert(aKey, aValue);
/// <summary>
/// Update notifications call the static tag handler first and the database sink second, so the tag
/// class has handled the change before any sink listener runs.
/// </summary>
internal static void NotifyRouteUpdate(bc.SelectionImpl_t* a, gdb.RouteId_t* aKey, gdb.Route_t* aValue)
{
bc.RouteTag_t.HandleRouteUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnRouteUpdate(aKey, aValue);
}
internal static void NotifyStartTransaction(bc.SelectionImpl_t* a) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnStartTransaction();
internal static void NotifyTrackInsert(bc.SelectionImpl_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnTrackInsert(aKey, aValue);
internal static void NotifyTrackUpdate(bc.SelectionImpl_t* a, gdb.TrackId_t* aKey, gdb.Track_t* aValue)
{
bc.TrackTag_t.HandleTrackUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnTrackUpdate(aKey, aValue);
}
internal static void NotifyWaypointInsert(bc.SelectionImpl_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnWaypointInsert(aKey, aValue);
internal static void NotifyWaypointUpdate(bc.SelectionImpl_t* a, gdb.WaypointId_t* aKey, gdb.Waypoint_t* aValue)
{
bc.WaypointTag_t.HandleWaypointUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnWaypointUpdate(aKey, aValue);
}
/// <summary>
/// The KML insert also passes the overlay list on to the sink.
/// </summary>
internal static void NotifyKmlOverlayDataInsert(bc.SelectionImpl_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue, Standard.KmlOverlayDataList* aGovls) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnKmlOverlayDataInsert(aKey, aValue, aGovls);
internal static void NotifyKmlOverlayDataUpdate(bc.SelectionImpl_t* a, gdb.KmlOverlayDataId_t* aKey, gdb.KmlOverlayData_t* aValue)
{
bc.KmlOverlayTag_t.HandleKmlOverlayDataUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnKmlOverlayDataUpdate(aKey, aValue);
}
internal static void NotifyJnxOverlayDataInsert(bc.SelectionImpl_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnJnxOverlayDataInsert(aKey, aValue);
internal static void NotifyJnxOverlayDataUpdate(bc.SelectionImpl_t* a, gdb.JnxOverlayDataId_t* aKey, gdb.JnxOverlayData_t* aValue)
{
bc.JnxOverlayTag_t.HandleJnxOverlayDataUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnJnxOverlayDataUpdate(aKey, aValue);
}
/// <summary>
/// Ground overlay notifications follow the same order: the tag handler runs first, then the sink.
/// </summary>
internal static void NotifyKmlGroundOverlaysCleared(bc.SelectionImpl_t* a)
{
bc.GroundOverlayTag_t.HandleKmlGroundOverlaysCleared();
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnKmlGroundOverlaysCleared();
}
internal static void NotifyKmlGroundOverlayErase(bc.SelectionImpl_t* a, gdb.KmlGroundOverlayId_t* key)
{
bc.GroundOverlayTag_t.HandleKmlGroundOverlayErase(key);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnKmlGroundOverlayErase(key);
}
internal static void NotifyKmlGroundOverlayUpdate(bc.SelectionImpl_t* a, gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue)
{
bc.GroundOverlayTag_t.HandleKmlGroundOverlayUpdate(aKey, aValue);
GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnKmlGroundOverlayUpdate(aKey, aValue);
}
/// <summary>
/// The table change set is handed to the sink as it arrived.
/// </summary>
internal static void NotifyTransactionComplete(bc.SelectionImpl_t* a, Standard.TableChanges* aTableChanges) => GetDatabaseEventsFromHandle((DatabaseEventsHandle*)((nint)a + 124)).OnTransactionComplete(aTableChanges);
/// <summary>
/// Adventure metadata goes to the sink at offset 128 together with the kind of metadata that
/// changed.
/// </summary>
internal static void NotifyAdventureMetadataUpdated(bc.SelectionImpl_t* a, adv.Adventure_t* aAdventure, adv.MetadataType_t aMetadataType) => GetAdventureEventsFromHandle((AdventureEventsHandle*)((nint)a + 128)).OnAdventureMetadataUpdated(aAdventure, aMetadataType);
/// <summary>
/// Geocache visit changes go only to the waypoint tag handler, and no sink is called. Insert and
/// update both pass the key, while erase passes the visit value instead.
/// </summary>
internal static void NotifyGeocacheVisitInsert(bc.SelectionImpl_t* a, long* aKey, gdb.GeocacheVisit_t* aValue) => bc.WaypointTag_t.HandleGeocacheNewVisitValue(aKey);
internal static void NotifyGeocacheVisitUpdate(bc.SelectionImpl_t* a, long* aKey, gdb.GeocacheVisit_t* aValue) => bc.WaypointTag_t.HandleGeocacheNewVisitValue(aKey);
internal static void NotifyGeocacheVisitErase(bc.SelectionImpl_t* a, long* aKey, gdb.GeocacheVisit_t* aValue) => bc.WaypointTag_t.HandleGeocacheVisitErase(aValue);
/// <summary>
/// Lazily creates the proxy. The GCHandle slot sits at offset 4 of the delegate map, and when its
/// target is null a new proxy wrapping pNativeTarget is stored there. Later calls return the stored
/// proxy, so every caller sees one instance per map, and pNativeTarget is ignored after the first
/// call.
/// </summary>
internal static bc.SelectionImpl_t.delegate_proxy_type GetOrCreateDelegateProxy(msclr.delegate_map.@internal.DelegateMap* a, bc.SelectionImpl_t* pNativeTarget)
{
msclr.delegate_map.@internal.DelegateMap* b;
b = (msclr.delegate_map.@internal.DelegateMap*)((nint)a + 4);
if (GetDelegateProxyTarget((DelegateProxyHandle*)b)==null)
{
// The target is read again after the store, so both paths return the object held in the slot.
SetDelegateProxyTarget((DelegateProxyHandle*)b, new bc.SelectionImpl_t.delegate_proxy_type(pNativeTarget));
}
return GetDelegateProxyTarget((DelegateProxyHandle*)b);
}
[global::System.Security.SecuritySafeCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static DisplayGroupHandle* AllocDisplayGroupHandle(DisplayGroupHandle* a)
{
global::System.IntPtr m;
global::System.Runtime.InteropServices.GCHandle p;
// Alloc(null) creates a normal handle with no target yet. The handle value is stored as a 32-bit
// int in the slot's first word, where the Get, Set and Free helpers read it back.
p = global::System.Runtime.InteropServices.GCHandle.Alloc(null);
m = (global::System.IntPtr)p;
*(int*)a = (int)m;
return a;
}
[global::System.Security.SecuritySafeCritical]
internal static bc.DisplayGroup_t GetDisplayGroup(DisplayGroupHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
// Converting a zero slot back to a GCHandle throws InvalidOperationException, so the slot must be
// allocated first. An allocated handle with no target yields null.
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
return ((bc.DisplayGroup_t)h.Target);
}
[global::System.Security.SecuritySafeCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static SortedOrderHandle* AllocSortedOrderHandle(SortedOrderHandle* a)
{
global::System.IntPtr m;
global::System.Runtime.InteropServices.GCHandle p;
// Same allocation pattern for the sorted order slot, which SetSortedOrder later fills.
p = global::System.Runtime.InteropServices.GCHandle.Alloc(null);
m = (global::System.IntPtr)p;
*(int*)a = (int)m;
return a;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static void FreeSortedOrderHandle(SortedOrderHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
// Frees the handle and then zeroes the slot. The slot must be allocated again before further use,
// and a second free on the zeroed slot throws.
h.Free();
*(int*)a = 0;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static SortedOrderHandle* SetSortedOrderTarget(SortedOrderHandle* a, bc.SortedOrderIntf_t t)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
// Setting Target replaces the referenced object; the old target stays reachable only through other
// references.
h.Target = t;
return a;
}
[global::System.Security.SecuritySafeCritical]
internal static bc.SortedOrderIntf_t GetSortedOrder(SortedOrderHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
return ((bc.SortedOrderIntf_t)h.Target);
}
/// <summary>
/// Deletes the storage pointer held in the buffer's first word, which InitializeBuffer sets.
/// </summary>
internal static void FreeBuffer(Standard.Buffer* a) => delete((void*)*(int*)a);
[global::System.Security.SecuritySafeCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static DelegateProxyHandle* AllocDelegateProxyHandle(DelegateProxyHandle* a)
{
global::System.IntPtr m;
global::System.Runtime.InteropServices.GCHandle p;
// Same allocation pattern for the delegate proxy slot. GetOrCreateDelegateProxy relies on the
// target starting out null.
p = global::System.Runtime.InteropServices.GCHandle.Alloc(null);
m = (global::System.IntPtr)p;
*(int*)a = (int)m;
return a;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static void FreeDelegateProxyHandle(DelegateProxyHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
// Freeing releases only the handle and does not dispose the proxy it held.
h.Free();
*(int*)a = 0;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static DelegateProxyHandle* SetDelegateProxyTarget(DelegateProxyHandle* a, bc.SelectionImpl_t.delegate_proxy_type t)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
h.Target = t;
return a;
}
[global::System.Security.SecuritySafeCritical]
internal static bc.SelectionImpl_t.delegate_proxy_type GetDelegateProxyTarget(DelegateProxyHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
return ((bc.SelectionImpl_t.delegate_proxy_type)h.Target);
}
/// <summary>
/// Reads the current proxy without creating one, unlike GetOrCreateDelegateProxy. It returns null
/// before the first creation.
/// </summary>
[global::System.Security.SecuritySafeCritical]
internal static bc.SelectionImpl_t.delegate_proxy_type PeekDelegateProxy(DelegateProxyHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
return ((bc.SelectionImpl_t.delegate_proxy_type)h.Target);
}
/// <summary>
/// Releases the handle only. To dispose the sink it held, clear it through SetSelectionEvents
/// first.
/// </summary>
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static void FreeSelectionEventsHandle(SelectionEventsHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
h.Free();
*(int*)a = 0;
}
[global::System.Security.SecuritySafeCritical]
internal static bc.SelectionEventsImpl_t GetSelectionEventsImpl(SelectionEventsHandle* a)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
return ((bc.SelectionEventsImpl_t)h.Target);
}
/// <summary>
/// Empties an index in place. It deletes every node through the structure at offset 9, resets its
/// header, clears it, and then zeroes the word at offset 12. Node deletion runs first, reading the
/// structure before its header is reset.
/// </summary>
internal static void ResetRouteIndex(boost.multi_index.WaypointIndex* a)
{
boost.multi_index.detail.WaypointIndex* index;
DeleteAllWaypointNodes((boost.multi_index.detail.WaypointIndex*)((nint)a + 9));
index = (boost.multi_index.detail.WaypointIndex*)((nint)a + 9);
ResetWaypointIndexHeader((boost.multi_index.detail.WaypointIndexHeader*)index);
ClearWaypointIndex(index);
*(int*)((nint)a + 12) = 0;
}
/// <summary>
/// Same four steps as the reset above, applied to the route-typed index structure.
/// </summary>
internal static void ResetTrackIndex(boost.multi_index.RouteIndex* a)
{
boost.multi_index.detail.RouteIndex* index;
DeleteAllRouteNodes((boost.multi_index.detail.RouteIndex*)((nint)a + 9));
index = (boost.multi_index.detail.RouteIndex*)((nint)a + 9);
ResetRouteIndexHeader((boost.multi_index.detail.RouteIndexHeader*)index);
ClearRouteIndex(index);
*(int*)((nint)a + 12) = 0;
}
/// <summary>
/// Same four steps, applied to the track-typed index structure.
/// </summary>
internal static void ResetWaypointIndex(boost.multi_index.TrackIndex* a)
{
boost.multi_index.detail.TrackIndex* index;
DeleteAllTrackNodes((boost.multi_index.detail.TrackIndex*)((nint)a + 9));
index = (boost.multi_index.detail.TrackIndex*)((nint)a + 9);
ResetTrackIndexHeader((boost.multi_index.detail.TrackIndexHeader*)index);
ClearTrackIndex(index);
*(int*)((nint)a + 12) = 0;
}
/// <summary>
/// Same four steps, applied to the overlay-typed index structure.
/// </summary>
internal static void ResetKmlOverlayIndex(boost.multi_index.KmlOverlayIndex* a)
{
boost.multi_index.detail.OverlayIndex* index;
DeleteAllOverlayNodes((boost.multi_index.detail.OverlayIndex*)((nint)a + 9));
index = (boost.multi_index.detail.OverlayIndex*)((nint)a + 9);
ResetOverlayIndexHeader((boost.multi_index.detail.OverlayIndexHeader*)index);
ClearOverlayIndex(index);
*(int*)((nint)a + 12) = 0;
}
/// <summary>
/// Same four steps, applied to the second overlay index structure.
/// </summary>
internal static void ResetJnxOverlayIndex(boost.multi_index.JnxOverlayIndex* a)
{
boost.multi_index.detail.SecondOverlayIndex* index;
DeleteAllSecondOverlayNodes((boost.multi_index.detail.SecondOverlayIndex*)((nint)a + 9));
index = (boost.multi_index.detail.SecondOverlayIndex*)((nint)a + 9);
ResetSecondOverlayIndexHeader((boost.multi_index.detail.SecondOverlayIndexHeader*)index);
ClearSecondOverlayIndex(index);
*(int*)((nint)a + 12) = 0;
}
/// <summary>
/// Both words are zeroed before allocation, so AllocateBufferStorage, which receives the buffer
/// itself, sees a defined empty state. The returned storage pointer then goes into the first word,
/// and the second word stays zero.
/// </summary>
internal unsafe static Standard.Buffer* InitializeBuffer(Standard.Buffer* a, Standard.BufferTag* __unnamed000, Standard.BufferAllocator* _Al)
{
*(int*)a = 0;
*(int*)((nint)a + 4) = 0;
*(int*)a = (int)AllocateBufferStorage((Standard.BufferBase*)a);
return a;
}
/// <summary>
/// Swaps the sink held in the GC root. When the new object is a different reference, the old one is
/// disposed if it is non-null and implements IDisposable, and then the handle target is replaced.
/// Passing the same object does nothing, so a sink is never disposed while it is kept. Passing null
/// disposes the old sink and leaves the slot empty.
/// </summary>
internal static void SetSelectionEvents(msclr.SelectionEventsGcRoot* a, bc.SelectionEventsImpl_t _new_ptr)
{
// The (object) casts make this a reference comparison that no operator overload can change.
if ((object)GetSelectionEventsImpl((SelectionEventsHandle*)a) != (object)_new_ptr)
{
if (GetSelectionEventsImpl((SelectionEventsHandle*)a)!=null)
{
System.IDisposable b = GetSelectionEventsImpl((SelectionEventsHandle*)a) as System.IDisposable;
if (b != null)
{
b.Dispose();
}
}
// The target is replaced only after the old sink is disposed, so the old sink is disposed before
// it is released from the slot.
SetSelectionEventsTarget((SelectionEventsHandle*)a, _new_ptr);
}
}
/// <summary>
/// Same swap rule as SetSelectionEvents, applied to the database sink.
/// </summary>
internal static void SetDatabaseEvents(msclr.DatabaseEventsGcRoot* a, bc.DatabaseEventsImpl_t _new_ptr)
{
if ((object)GetDatabaseEventsFromHandle((DatabaseEventsHandle*)a) != (object)_new_ptr)
{
if (GetDatabaseEventsFromHandle((DatabaseEventsHandle*)a)!=null)
{
System.IDisposable b = GetDatabaseEventsFromHandle((DatabaseEventsHandle*)a) as System.IDisposable;
if (b != null)
{
b.Dispose();
}
}
SetDatabaseEventsTarget((DatabaseEventsHandle*)a, _new_ptr);
}
}
/// <summary>
/// Same swap rule, applied to the adventure sink.
/// </summary>
internal static void SetAdventureEvents(msclr.AdventureEventsGcRoot* a, bc.AdventureEventsImpl_t _new_ptr)
{
if ((object)GetAdventureEventsFromHandle((AdventureEventsHandle*)a) != (object)_new_ptr)
{
if (GetAdventureEventsFromHandle((AdventureEventsHandle*)a)!=null)
{
System.IDisposable b = GetAdventureEventsFromHandle((AdventureEventsHandle*)a) as System.IDisposable;
if (b != null)
{
b.Dispose();
}
}
SetAdventureEventsTarget((AdventureEventsHandle*)a, _new_ptr);
}
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static SelectionEventsHandle* SetSelectionEventsTarget(SelectionEventsHandle* a, bc.SelectionEventsImpl_t t)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
// Stores the new sink as the handle's target; a null argument empties the slot.
h.Target = t;
return a;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static DatabaseEventsHandle* SetDatabaseEventsTarget(DatabaseEventsHandle* a, bc.DatabaseEventsImpl_t t)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
h.Target = t;
return a;
}
[global::System.Security.SecurityCritical]
[global::System.Diagnostics.DebuggerStepThrough]
internal static AdventureEventsHandle* SetAdventureEventsTarget(AdventureEventsHandle* a, bc.AdventureEventsImpl_t t)
{
global::System.IntPtr c;
global::System.Runtime.InteropServices.GCHandle h;
c = new global::System.IntPtr(*(int*)a);
h = (global::System.Runtime.InteropServices.GCHandle)c;
h.Target = t;
return a;
}
/// <summary>
/// Allocates room for _Count nodes of 136 bytes each. A count of zero returns null without
/// allocating or raising. The limit 31580641 is the largest count whose byte size fits in 32 bits:
/// 31580641 × 136 = 4294967176, and one more node would exceed 4294967295. Larger counts skip
/// allocation and leave p null, which leads to RaiseOutOfMemory, as does a null result from new.
/// </summary>
internal static Standard.TreeNode* AllocateNodeArray136(uint _Count, Standard.TreeNode* __unnamed001)
{
void* p;
p = null;
if (_Count != 0)
{
if (_Count <= 31580641U)
{
p = @new(_Count * 136U);
}
if (p==null)
{
RaiseOutOfMemory();
// Null is returned only if RaiseOutOfMemory returns.
return null;
}
}
return (Standard.TreeNode*)p;
}
/// <summary>
/// Finds the range of nodes whose key equals x in an ordered tree. The lower-bound node goes to the
/// first word of a and the upper-bound node to the second. Keys are the native strings at offset 28
/// of a node and of x. Child links hold NodeBase pointers that lie 60 bytes into a node, hence the
/// subtraction. y carries the nearest node seen so far whose key is greater than x.
/// </summary>
internal unsafe static Standard.WaypointNodePair* FindWaypointNode(Standard.WaypointNodePair* a, boost.multi_index.detail.WaypointNode* top, boost.multi_index.detail.WaypointNode* y, boost.multi_index.WaypointKeyExtractor* key, gdb.WaypointId_t* x, Standard.WaypointKeyCompare* comp)
{
boost.multi_index.detail.WaypointNode* ej;
boost.multi_index.detail.NodeBase* ek;
boost.multi_index.detail.NodeBase* el;
// If the walk ends without an equal key, both results are y: an empty range positioned at the
// first greater key. Example: root D with B linked at +64, searching for C. D > C sets y = D, then
// B < C finds no child at +68, so the range is (D, D).
while (top!=null)
{
// The key at top is smaller than x, so the walk continues in the subtree at +68, which holds
// larger keys, and y is kept.
if (IsLessThan((Standard.NativeString*)((nint)top + 28), (Standard.NativeString*)((nint)x + 28)))
{
el = *(boost.multi_index.detail.NodeBase**)((nint)top + 68);
if (el==null)
{
break;
}
top = (boost.multi_index.detail.WaypointNode*)((nint)el - 60);
}
else if (IsLessThan((Standard.NativeString*)((nint)x + 28), (Standard.NativeString*)((nint)top + 28)))
{
// The key at top is greater than x, which makes top the nearest upper limit so far. The walk
// continues in the subtree at +64.
y = top;
el = *(boost.multi_index.detail.NodeBase**)((nint)top + 64);
if (el==null)
{
break;
}
top = (boost.multi_index.detail.WaypointNode*)((nint)el - 60);
}
else
{
// The keys are equal. The upper bound lies in the +68 subtree, limited by y, and the lower bound
// lies in the +64 subtree, limited by top, which is itself an equal key. For keys D, D, F searched
// for D, first points at the first D and second at F.
ek = *(boost.multi_index.detail.NodeBase**)((nint)top + 68);
ej = FindWaypointUpperBound(ek!=null?(boost.multi_index.detail.WaypointNode*)((nint)ek - 60):null, y, key, x, comp);
ek = *(boost.multi_index.detail.NodeBase**)((nint)top + 64);
*(int*)a = (int)FindWaypointLowerBound(ek!=null?(boost.multi_index.detail.WaypointNode*)((nint)ek - 60):null, top, key, x, comp);
*(int*)((nint)a + 4) = (int)ej;
return a;
}
}
*(int*)a = (int)y;
*(int*)((nint)a + 4) = (int)y;
return a;
}
/// <summary>
/// Same search as FindWaypointNode, for route nodes. Here the NodeBase lies 56 bytes into a node,
/// the larger-key link is at +64 and the smaller-key link is at +60.
/// </summary>
internal unsafe static Standard.RouteNodePair* FindRouteNode(Standard.RouteNodePair* a, boost.multi_index.detail.RouteNode* top, boost.multi_index.detail.RouteNode* y, boost.multi_index.RouteKeyExtractor* key, gdb.RouteId_t* x, Standard.RouteKeyCompare* comp)
{
boost.multi_index.detail.RouteNode* es;
boost.multi_index.detail.NodeBase* et;
boost.multi_index.detail.NodeBase* eu;
while (top!=null)
{
if (IsLessThan((Standard.NativeString*)((nint)top + 28), (Standard.NativeString*)((nint)x + 28)))
{
eu = *(boost.multi_index.detail.NodeBase**)((nint)top + 64);
if (eu==null)
{
break;
}
top = (boost.multi_index.detail.RouteNode*)((nint)eu - 56);
}
else if (IsLessThan((Standard.NativeString*)((nint)x + 28), (Standard.NativeString*)((nint)top + 28)))
{
y = top;
eu = *(boost.multi_index.detail.NodeBase**)((nint)top + 60);
if (eu==null)
{
break;
}
top = (boost.multi_index.detail.RouteNode*)((nint)eu - 56);
}
else
{
// Equal-key case for routes: the upper bound comes from the +64 subtree limited by y, and the
// lower bound from the +60 subtree limited by top.
et = *(boost.multi_index.detail.NodeBase**)((nint)top + 64);
es = FindRouteUpperBound(et!=null?(boost.multi_index.detail.RouteNode*)((nint)et - 56):null, y, key, x, comp);
et = *(boost.multi_index.detail.NodeBase**)((nint)top + 60);
*(int*)a = (int)FindRouteLowerBound(et!=null?(boost.multi_index.detail.RouteNode*)((nint)et - 56):null, top, key, x, comp);
*(int*)((nint)a + 4) = (int)es;
return a;
}
}
*(int*)a = (int)y;
*(int*)((nint)a + 4) = (int)y;
return a;
}
}
