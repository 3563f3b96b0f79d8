/*
 * Wraps a native selection object behind a singleton, forwarding each call to Module1 helpers
 * together with the mImpl pointer. A suspended flag gates the calls that change the selection or
 * fill a database: while it is set they do nothing, and the key-taking Set that returns a result
 * answers false, whereas queries, navigation and Init still reach the native side. Suspend clears
 * and then blocks, Resume lifts the block, and Unregister drops the display group update
 * subscription and blocks as well. Several accessors read a display group from a handle at a fixed
 * offset inside mImpl and ask that group for its name, store or edit rights.
 */
using System;

namespace bc
{
    internal unsafe partial class Selection_t :NativeInterop.Singleton_t<Selection_t>
    {
        private SelectionImpl_t * mImpl;
        private bool mSuspended;

        public bool AllowsDeletion()
        {
            // Uses the same handle offset as SelectedDisplayGroup, so the answer is that group's
            // CanDelete.
            return Module1.GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)mImpl + 112)).CanDelete;
        }

        public bool AllowsRenaming()
        {
            return Module1.GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)mImpl + 112)).CanRename;
        }
  
        public void BuildSelectionDatabase(gdb.Database_t * aDatabase)
        {
            if(mSuspended == false)
            {
                // When suspended the caller's database is left as it was; SelectedTags then
                // returns an empty list.
                Module1.BuildSelectionDatabase( mImpl , aDatabase);
            }
        }

        public SelectionEvents_t Events()
        {
            return Module1.GetSelectionEvents(mImpl);
        }

        public DatabaseEvents_t DatabaseEvents()
        {
            return Module1.GetDatabaseEvents(mImpl);
        }

        public AdventureEvents_t AdventureEvents()
        {
            return Module1.GetAdventureEvents(mImpl);
        }

        public void Init(SortedOrderIntf_t aSortedOrder)
        {
            Module1.SetSortedOrder(mImpl, aSortedOrder);
        }

        public void Suspend()
        {
            // Clear runs before the flag is set, because Clear itself does nothing once suspended.
            Clear();
            mSuspended = true;
        }

        public void Resume()
        {
            // Only lifts the block; it does not renew the subscription dropped by Unregister, and
            // a selection cleared by Suspend stays empty.
            mSuspended = false;
        }

        public void Unregister()
        {
            // Unlike Suspend, the current selection is left in place.
            Module1.UnsubscribeDisplayGroupUpdated(mImpl);
            mSuspended = true;
        }

        public void SelectNext()
        {
            // Navigation is not gated by the suspended flag.
            Module1.SelectNext(mImpl);
        }

        public void SelectPrevious()
        {
            Module1.SelectPrevious(mImpl);
        }

        public void SelectDisplayGroup(Guid aId)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectedGroupId( mImpl, aId);
            }
        }
        
        public DisplayGroup_t SelectedDisplayGroup()
        {
            return Module1.GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)mImpl + 112));
        }

        public DataStore_t * DataStore()
        {
            return Module1.GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)mImpl + 112)).DataStore;
        }

        public string GroupName()
        {
            return Module1.GetDisplayGroupFromHandle((DisplayGroupHandle*)((byte*)mImpl + 112)).Name;
        }

        public bool Set(UserDataKey_t aKey)
        {
            if(mSuspended == false)
            {
                // Returns the native result; a suspended selection reports false without trying.
                return Module1.SetSelectionFromTag( mImpl, aKey);
            }

            return false;
        }

        public void Set(Object aTag)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag( mImpl, aTag);
            }
        }

        public void Set(gdb.JnxOverlayDataId_t * aKey)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag(mImpl, aKey);
            }
        }

        public void Set(gdb.KmlOverlayDataId_t * aKey)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag(mImpl, aKey);
            }
        }

        public void Set(gdb.RouteId_t * aKey)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag(mImpl, aKey);
            }
        }

        public void Set(gdb.TrackId_t * aKey)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag(mImpl, aKey);
            }
        }

        public void Set(gdb.WaypointId_t * aKey)
        {
            if(mSuspended == false)
            {
                Module1.SetSelectionFromTag( mImpl, aKey);
            }
        }

        public void InvalidateDisplayedData()
        {
            Module1.NotifyListDataInvalidated(mImpl);
        }

        public bool Empty()
        {
            return Module1.IsSelectionEmpty(mImpl);
        }

        public uint size()
        {
            return Module1.GetSelectionSize(mImpl);
        }

        /// <summary>
        /// The status line under the data list: how many items are selected, empty for none.
        /// </summary>
        public string StatusString()
        {
            uint count = size();
            // Three selected items give "3 selected"; none gives an empty string.
            return count == 0 ? string.Empty : string.Format("{0} selected", count);
        }

        public void Clear()
        {
            // Only the selected items are cleared; the selected display group stays in place.
            if(mSuspended == false)
            {
                Module1.ClearSelection(mImpl);
            }
        }

        /// <summary>
        /// The database of the selected display group, the one the lists show.
        /// </summary>
        public gdb.Database_t * DisplayDatabase()
        {
            return Module1.GetSelectionDisplayDatabase(mImpl);
        }

        public gdb.SelectionIntf_t * SelectionIntf()
        {
            return Module1.GetSelectionInterface(mImpl);
        }

        public boost.multi_index.detail.WaypointIndex * Wpts()
        {
            return Module1.GetSelectedWaypoints(mImpl);
        }

        public boost.multi_index.detail.RouteIndex * Rtes()
        {
            return Module1.GetSelectedRoutes(mImpl);
        }

        public boost.multi_index.detail.TrackIndex * Trks()
        {
            return Module1.GetSelectedTracks(mImpl);
        }

        public boost.multi_index.KmlOverlayIndex * Kovls()
        {
            return Module1.GetSelectedKmlOverlays(mImpl);
        }

        public boost.multi_index.JnxOverlayIndex * Jovls()
        {
            return Module1.GetSelectedJnxOverlays(mImpl);
        }

        public bool RouteHasSubSelection()
        {
            return Module1.RouteHasSubSelection(mImpl);
        }

        public bool TrackHasSubSelection()
        {
            return Module1.TrackHasSubSelection(mImpl);
        }

        public gdb.RouteId_t * ActiveRouteId()
        {
            return Module1.GetSubSelectedRouteId(mImpl);
        }

        public gdb.TrackId_t * ActiveTrackId()
        {
            return Module1.GetSubSelectedTrackId(mImpl);
        }

        /// <summary>The tags of the selected waypoints, routes and tracks (each item has one tag).</summary>
        public System.Collections.Generic.List<object> SelectedTags()
        {
            System.Collections.Generic.List<object> tags = new System.Collections.Generic.List<object>();
            // Raw native memory sized for a database and constructed in place; the finally
            // destroys and frees it, so only the collected tag objects outlive the call.
            gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
            try
            {
                Module1.ConstructDatabase(database_t);
                BuildSelectionDatabase(database_t);
                // Walked in waypoint, route, track order, so the list holds all waypoint tags
                // first; KML and JNX overlays in the selection are not collected.
                Module1.ForEachWaypoint(database_t, (aId, aWaypoint) => tags.Add(WaypointTag_t.Waypoint((gdb.WaypointId_t*)aId)));
                Module1.ForEachRoute(database_t, (aId, aRoute) => tags.Add(RouteTag_t.Route((gdb.RouteId_t*)aId)));
                Module1.ForEachTrack(database_t, (aId, aTrack) => tags.Add(TrackTag_t.Track((gdb.TrackId_t*)aId)));
            }
            finally
            {
                Module1.DestroyDatabase(database_t);
                Module1.delete(database_t);
            }
            return tags;
        }
    }
}
