/*
 * Turns calls from the database side into .NET events for routes, tracks, waypoints, KML and JNX
 * overlay data, KML ground overlays, bulk erases, transactions and list invalidation. Each public
 * On* method passes its arguments unchanged to a matching protected virtual raise_ method, which
 * invokes the event of the same kind if anything has subscribed. Handlers run synchronously on the
 * thread that called On*, in subscription order, before On* returns. The class holds no state
 * besides the event delegates, and every argument is a raw pointer that is forwarded without being
 * read, checked or copied here.
 */
namespace bc
{
    /// <summary>
    /// Implements bc.DatabaseEvents_t. The On* methods are the entry points a notifier calls, and
    /// the events are what listeners subscribe to. The raise_ methods sit between them as protected
    /// virtual hooks, so a subclass can change how one kind of notification is dispatched without
    /// touching the callers.
    /// </summary>
    internal class DatabaseEventsImpl_t : bc.DatabaseEvents_t
    {
        /// <summary>
        /// These are field-like virtual events, so the backing delegate belongs to this class and
        /// each raise_ method reads that field directly. A subclass that overrides one of these
        /// events should also override its raise_ method, or the subscribers added through the
        /// override are never called.
        /// </summary>
        public virtual event DatabaseEventHandler_t RoutesCleared;
        protected virtual void raise_RoutesCleared()
        {
            // Copying the delegate to a local first means the null check and the call see the same
            // value. A handler removed on another thread between them therefore cannot turn the
            // call into a NullReferenceException.
            var aevdlr = RoutesCleared;
            // With no subscribers the call does nothing. With several, the multicast delegate runs
            // them in subscription order. If one throws, the later ones are skipped and the
            // exception propagates out through the On* caller.
            if (aevdlr != null)
                aevdlr();
        }
        /// <summary>
        /// value0 is the old key and value1 the new one, matching the aOldKey, aNewKey order in
        /// OnRouteChangeKey. Swapping them would invert the rename for every listener.
        /// </summary>
        public virtual event DatabaseRouteChangeKeyEventHandler_t RouteChangeKey;
        /// <summary>
        /// Unsafe only because the parameters are pointers. Neither pointer is dereferenced or
        /// null-checked, so a null value reaches handlers unchanged.
        /// </summary>
        protected virtual unsafe void raise_RouteChangeKey(gdb.RouteId_t* value0, gdb.RouteId_t* value1)
        {
            var aevdlr = RouteChangeKey;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// Erase carries only the id pointer and no route data.
        /// </summary>
        public virtual event DatabaseRouteEraseEventHandler_t RouteErase;
        protected virtual unsafe void raise_RouteErase(gdb.RouteId_t* value0)
        {
            var aevdlr = RouteErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        /// <summary>
        /// Insert and Update share DatabaseRouteEventHandler_t, so a single delegate instance can
        /// be added to both. The track and waypoint Insert/Update pairs share a type in the same
        /// way.
        /// </summary>
        public virtual event DatabaseRouteEventHandler_t RouteInsert;
        protected virtual unsafe void raise_RouteInsert(gdb.RouteId_t* value0, gdb.Route_t* value1)
        {
            var aevdlr = RouteInsert;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseRouteEventHandler_t RouteUpdate;
        protected virtual unsafe void raise_RouteUpdate(gdb.RouteId_t* value0, gdb.Route_t* value1)
        {
            var aevdlr = RouteUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// The track events mirror the route events in shape and argument order and differ only in
        /// their pointer types.
        /// </summary>
        public virtual event DatabaseEventHandler_t TracksCleared;
        protected virtual void raise_TracksCleared()
        {
            var aevdlr = TracksCleared;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseTrackChangeKeyEventHandler_t TrackChangeKey;
        protected virtual unsafe void raise_TrackChangeKey(gdb.TrackId_t* value0, gdb.TrackId_t* value1)
        {
            var aevdlr = TrackChangeKey;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseTrackEraseEventHandler_t TrackErase;
        protected virtual unsafe void raise_TrackErase(gdb.TrackId_t* value0)
        {
            var aevdlr = TrackErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        public virtual event DatabaseTrackEventHandler_t TrackInsert;
        protected virtual unsafe void raise_TrackInsert(gdb.TrackId_t* value0, gdb.Track_t* value1)
        {
            var aevdlr = TrackInsert;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseTrackEventHandler_t TrackUpdate;
        protected virtual unsafe void raise_TrackUpdate(gdb.TrackId_t* value0, gdb.Track_t* value1)
        {
            var aevdlr = TrackUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// Waypoint events follow the same pattern: Cleared with no arguments, ChangeKey with old
        /// then new id, Erase with the id, and Insert/Update with id and data.
        /// </summary>
        public virtual event DatabaseEventHandler_t WaypointsCleared;
        protected virtual void raise_WaypointsCleared()
        {
            var aevdlr = WaypointsCleared;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseWaypointChangeKeyEventHandler_t WaypointChangeKey;
        protected virtual unsafe void raise_WaypointChangeKey(gdb.WaypointId_t* value0, gdb.WaypointId_t* value1)
        {
            var aevdlr = WaypointChangeKey;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseWaypointEraseEventHandler_t WaypointErase;
        protected virtual unsafe void raise_WaypointErase(gdb.WaypointId_t* value0)
        {
            var aevdlr = WaypointErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        public virtual event DatabaseWaypointEventHandler_t WaypointInsert;
        protected virtual unsafe void raise_WaypointInsert(gdb.WaypointId_t* value0, gdb.Waypoint_t* value1)
        {
            var aevdlr = WaypointInsert;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseWaypointEventHandler_t WaypointUpdate;
        protected virtual unsafe void raise_WaypointUpdate(gdb.WaypointId_t* value0, gdb.Waypoint_t* value1)
        {
            var aevdlr = WaypointUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// Both keys have the same type, so the compiler cannot catch a swapped old/new order. The
        /// order is fixed by OnKmlOverlayDataChangeKey.
        /// </summary>
        public virtual event DatabaseKmlOverlayDataChangeKeyEventHandler_t KmlOverlayDataChangeKey;
        protected virtual unsafe void raise_KmlOverlayDataChangeKey(gdb.KmlOverlayDataId_t* value0, gdb.KmlOverlayDataId_t* value1)
        {
            var aevdlr = KmlOverlayDataChangeKey;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseEventHandler_t KmlOverlayDatasCleared;
        protected virtual void raise_KmlOverlayDatasCleared()
        {
            var aevdlr = KmlOverlayDatasCleared;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseKmlOverlayDataEraseEventHandler_t KmlOverlayDataErase;
        protected virtual unsafe void raise_KmlOverlayDataErase(gdb.KmlOverlayDataId_t* value0)
        {
            var aevdlr = KmlOverlayDataErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        /// <summary>
        /// Unlike every other Insert event, this one has its own handler type and a third pointer,
        /// a Standard.KmlOverlayDataList, which arrives as value2 from OnKmlOverlayDataInsert's
        /// aGovls argument.
        /// </summary>
        public virtual event DatabaseKmlOverlayDataInsertEventHandler_t KmlOverlayDataInsert;
        protected virtual unsafe void raise_KmlOverlayDataInsert(gdb.KmlOverlayDataId_t* value0, gdb.KmlOverlayData_t* value1, Standard.KmlOverlayDataList* value2)
        {
            var aevdlr = KmlOverlayDataInsert;
            if (aevdlr != null)
                aevdlr(value0, value1, value2);
        }
        public virtual event DatabaseKmlOverlayDataUpdateEventHandler_t KmlOverlayDataUpdate;
        protected virtual unsafe void raise_KmlOverlayDataUpdate(gdb.KmlOverlayDataId_t* value0, gdb.KmlOverlayData_t* value1)
        {
            var aevdlr = KmlOverlayDataUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// JNX overlay data has the same five notifications as KML overlay data, but its Insert
        /// takes only the id and data pointers.
        /// </summary>
        public virtual event DatabaseJnxOverlayDataChangeKeyEventHandler_t JnxOverlayDataChangeKey;
        protected virtual unsafe void raise_JnxOverlayDataChangeKey(gdb.JnxOverlayDataId_t* value0, gdb.JnxOverlayDataId_t* value1)
        {
            var aevdlr = JnxOverlayDataChangeKey;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseEventHandler_t JnxOverlayDatasCleared;
        protected virtual void raise_JnxOverlayDatasCleared()
        {
            var aevdlr = JnxOverlayDatasCleared;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseJnxOverlayDataEraseEventHandler_t JnxOverlayDataErase;
        protected virtual unsafe void raise_JnxOverlayDataErase(gdb.JnxOverlayDataId_t* value0)
        {
            var aevdlr = JnxOverlayDataErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        public virtual event DatabaseJnxOverlayDataInsertEventHandler_t JnxOverlayDataInsert;
        protected virtual unsafe void raise_JnxOverlayDataInsert(gdb.JnxOverlayDataId_t* value0, gdb.JnxOverlayData_t* value1)
        {
            var aevdlr = JnxOverlayDataInsert;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        public virtual event DatabaseJnxOverlayDataUpdateEventHandler_t JnxOverlayDataUpdate;
        protected virtual unsafe void raise_JnxOverlayDataUpdate(gdb.JnxOverlayDataId_t* value0, gdb.JnxOverlayData_t* value1)
        {
            var aevdlr = JnxOverlayDataUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// Ground overlays expose only Cleared, Erase and Update here. This class has no insert or
        /// key-change event for them.
        /// </summary>
        public virtual event DatabaseEventHandler_t KmlGroundOverlaysCleared;
        protected virtual void raise_KmlGroundOverlaysCleared()
        {
            var aevdlr = KmlGroundOverlaysCleared;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseKmlGroundOverlayEraseEventHandler_t KmlGroundOverlayErase;
        protected virtual unsafe void raise_KmlGroundOverlayErase(gdb.KmlGroundOverlayId_t* value0)
        {
            var aevdlr = KmlGroundOverlayErase;
            if (aevdlr != null)
                aevdlr(value0);
        }
        public virtual event DatabaseKmlGroundOverlayUpdateEventHandler_t KmlGroundOverlayUpdate;
        protected virtual unsafe void raise_KmlGroundOverlayUpdate(gdb.KmlGroundOverlayId_t* value0, gdb.KmlGroundOverlay_t* value1)
        {
            var aevdlr = KmlGroundOverlayUpdate;
            if (aevdlr != null)
                aevdlr(value0, value1);
        }
        /// <summary>
        /// Reports removals across several tables in one call. The six lists arrive in a fixed
        /// order (waypoints, routes, tracks, custom overlays, JNX overlays, ground overlays), which
        /// handlers must match positionally.
        /// </summary>
        public virtual event DatabaseBulkEraseHandler_t BulkErase;
        protected virtual unsafe void raise_BulkErase(Standard.WaypointList2* value0, Standard.RouteList* value1, Standard.TrackList* value2, Standard.CustomOverlayList* value3, Standard.JnxOverlaysSet* value4, Standard.GroundOverlayList* value5)
        {
            var aevdlr = BulkErase;
            if (aevdlr != null)
                aevdlr(value0, value1, value2, value3, value4, value5);
        }
        /// <summary>
        /// Nothing here enforces that StartTransaction precedes TransactionComplete or that the two
        /// come in pairs. Each is raised exactly when its On* method is called.
        /// </summary>
        public virtual event DatabaseEventHandler_t StartTransaction;
        protected virtual void raise_StartTransaction()
        {
            var aevdlr = StartTransaction;
            if (aevdlr != null)
                aevdlr();
        }
        public virtual event DatabaseTransactionCompleteEventHandler_t TransactionComplete;
        /// <summary>
        /// The Standard.TableChanges pointer reaches handlers as received; this class does not
        /// inspect or keep it.
        /// </summary>
        protected virtual unsafe void raise_TransactionComplete(Standard.TableChanges* value0)
        {
            var aevdlr = TransactionComplete;
            if (aevdlr != null)
                aevdlr(value0);
        }
        /// <summary>
        /// Takes no arguments, so handlers learn only that list data became invalid, not which
        /// entries changed.
        /// </summary>
        public virtual event DatabaseEventHandler_t ListDataInvalidated;
        protected virtual void raise_ListDataInvalidated()
        {
            var aevdlr = ListDataInvalidated;
            if (aevdlr != null)
                aevdlr();
        }
        /// <summary>
        /// The On* methods hold no logic of their own; each forwards to its raise_ counterpart.
        /// Overriding a raise_ method therefore changes what every caller of the matching On*
        /// triggers.
        /// </summary>
        public unsafe void OnKmlOverlayDataChangeKey(gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
        {
            raise_KmlOverlayDataChangeKey(aOldKey, aNewKey);
        }
        public void OnKmlOverlayDatasCleared()
        {
            raise_KmlOverlayDatasCleared();
        }
        public unsafe void OnKmlOverlayDataErase(gdb.KmlOverlayDataId_t* aKmlOverlayDataId)
        {
            raise_KmlOverlayDataErase(aKmlOverlayDataId);
        }
        /// <summary>
        /// The three pointers keep their order, with aGovls becoming the third event argument.
        /// </summary>
        public unsafe void OnKmlOverlayDataInsert(gdb.KmlOverlayDataId_t* aKmlOverlayDataId, gdb.KmlOverlayData_t* aOverlay, Standard.KmlOverlayDataList* aGovls)
        {
            raise_KmlOverlayDataInsert(aKmlOverlayDataId, aOverlay, aGovls);
        }
        public unsafe void OnKmlOverlayDataUpdate(gdb.KmlOverlayDataId_t* aKmlOverlayDataId, gdb.KmlOverlayData_t* aOverlay)
        {
            raise_KmlOverlayDataUpdate(aKmlOverlayDataId, aOverlay);
        }
        public unsafe void OnJnxOverlayDataChangeKey(gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
        {
            raise_JnxOverlayDataChangeKey(aOldKey, aNewKey);
        }
        public void OnJnxOverlayDatasCleared()
        {
            raise_JnxOverlayDatasCleared();
        }
        public unsafe void OnJnxOverlayDataErase(gdb.JnxOverlayDataId_t* aJnxOverlayDataId)
        {
            raise_JnxOverlayDataErase(aJnxOverlayDataId);
        }
        /// <summary>
        /// Forwards two pointers, unlike OnKmlOverlayDataInsert, which forwards three.
        /// </summary>
        public unsafe void OnJnxOverlayDataInsert(gdb.JnxOverlayDataId_t* aJnxOverlayDataId, gdb.JnxOverlayData_t* aOverlay)
        {
            raise_JnxOverlayDataInsert(aJnxOverlayDataId, aOverlay);
        }
        public unsafe void OnJnxOverlayDataUpdate(gdb.JnxOverlayDataId_t* aJnxOverlayDataId, gdb.JnxOverlayData_t* aOverlay)
        {
            raise_JnxOverlayDataUpdate(aJnxOverlayDataId, aOverlay);
        }
        public void OnKmlGroundOverlaysCleared()
        {
            raise_KmlGroundOverlaysCleared();
        }
        /// <summary>
        /// Only the id is forwarded, matching the single-argument KmlGroundOverlayErase event.
        /// </summary>
        public unsafe void OnKmlGroundOverlayErase(gdb.KmlGroundOverlayId_t* aId)
        {
            raise_KmlGroundOverlayErase(aId);
        }
        public unsafe void OnKmlGroundOverlayUpdate(gdb.KmlGroundOverlayId_t* aId, gdb.KmlGroundOverlay_t* aValue)
        {
            raise_KmlGroundOverlayUpdate(aId, aValue);
        }
        /// <summary>
        /// aOldKey and aNewKey are passed in that order, so listeners always receive the old key
        /// first.
        /// </summary>
        public unsafe void OnRouteChangeKey(gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey)
        {
            raise_RouteChangeKey(aOldKey, aNewKey);
        }
        public void OnRoutesCleared()
        {
            raise_RoutesCleared();
        }
        public unsafe void OnRouteErase(gdb.RouteId_t* aRouteId)
        {
            raise_RouteErase(aRouteId);
        }
        public unsafe void OnRouteInsert(gdb.RouteId_t* aRouteId, gdb.Route_t* aRoute)
        {
            raise_RouteInsert(aRouteId, aRoute);
        }
        public unsafe void OnRouteUpdate(gdb.RouteId_t* aRouteId, gdb.Route_t* aRoute)
        {
            raise_RouteUpdate(aRouteId, aRoute);
        }
        /// <summary>
        /// Same old-then-new contract as OnRouteChangeKey, using track ids.
        /// </summary>
        public unsafe void OnTrackChangeKey(gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey)
        {
            raise_TrackChangeKey(aOldKey, aNewKey);
        }
        public void OnTracksCleared()
        {
            raise_TracksCleared();
        }
        public unsafe void OnTrackErase(gdb.TrackId_t* aTrackId)
        {
            raise_TrackErase(aTrackId);
        }
        public unsafe void OnTrackInsert(gdb.TrackId_t* aTrackId, gdb.Track_t* aTrack)
        {
            raise_TrackInsert(aTrackId, aTrack);
        }
        public unsafe void OnTrackUpdate(gdb.TrackId_t* aTrackId, gdb.Track_t* aTrack)
        {
            raise_TrackUpdate(aTrackId, aTrack);
        }
        /// <summary>
        /// Same old-then-new contract, using waypoint ids.
        /// </summary>
        public unsafe void OnWaypointChangeKey(gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
        {
            raise_WaypointChangeKey(aOldKey, aNewKey);
        }
        public void OnWaypointsCleared()
        {
            raise_WaypointsCleared();
        }
        public unsafe void OnWaypointErase(gdb.WaypointId_t* aWaypointId)
        {
            raise_WaypointErase(aWaypointId);
        }
        public unsafe void OnWaypointInsert(gdb.WaypointId_t* aWaypointId, gdb.Waypoint_t* aWaypoint)
        {
            raise_WaypointInsert(aWaypointId, aWaypoint);
        }
        public unsafe void OnWaypointUpdate(gdb.WaypointId_t* aWaypointId, gdb.Waypoint_t* aWaypoint)
        {
            raise_WaypointUpdate(aWaypointId, aWaypoint);
        }
        /// <summary>
        /// The parameter names map to the six lists in order: aWpts, aRtes, aTrks, aKovls, aJovls,
        /// aGovls. Reordering the parameters here or in raise_BulkErase would hand each list to the
        /// wrong handler argument.
        /// </summary>
        public unsafe void OnBulkErase(Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
        {
            raise_BulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
        }
        public void OnStartTransaction()
        {
            raise_StartTransaction();
        }
        /// <summary>
        /// Handlers run before this returns, so once the call ends, every subscriber has seen the
        /// TableChanges pointer, unless one threw.
        /// </summary>
        public unsafe void OnTransactionComplete(Standard.TableChanges* aTableChanges)
        {
            raise_TransactionComplete(aTableChanges);
        }
        /// <summary>
        /// Like the other On* methods, this returns only after every handler has run. Otherwise it
        /// throws whatever the first failing handler threw.
        /// </summary>
        public void OnListDataInvalidated()
        {
            raise_ListDataInvalidated();
        }
    }
}
