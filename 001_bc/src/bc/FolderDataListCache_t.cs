/*
 * Keeps sorted, per-type lists of the display database's waypoints, geocaches, geotagged photos,
 * routes, tracks and two kinds of overlay, plus a combined list and a list of all point types, so
 * that a list view can show rows by index. Each tag goes into its type's list and the combined
 * list, and a point also goes into the any-point list; a name-to-tag map per kind lets the
 * database event handlers find a tag again from a native id. Insert, erase, update and change-key
 * events add or remove single tags, while clear, bulk-erase, invalidation and adventure-order
 * events rebuild all lists through Fill. Every change raises BeforeDisplayCacheChange, then
 * CacheSizeChanged, then DisplayCacheChanged, and the two display events fire only when the
 * current filter shows the changed type. List view items are created lazily per list and row, and
 * sorting replaces only the current filter's list with a re-sorted copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace bc
{
   //Create Waypoint/Route/Track/Geocache/Kmlovl/Jnxovl List caches
   //Event handlers to databases to update caches
   internal partial class FolderDataListCache_t : SortedOrderIntf_t, IDisposable
   {
      /// <summary>
      /// The order of these members is the order in which KeyTag_t.CompareTo groups types, so
      /// reordering them changes how mixed-type lists are ordered.
      /// </summary>
      public enum KeyType_t
      {
         eWaypoint,
         eGeoCache,
         eGeotaggedPhoto,
         eRoute,
         eTrack,
         eKmlOverlay,
         eJnxOverlay,
         /// <summary>
         /// eMax is another name for the last member rather than an extra value, so a switch must
         /// not treat it as a separate case.
         /// </summary>
         eMax = eJnxOverlay
      };

      /// <summary>
      /// Base for every listed item: a tag carries the key, type, icon and adventure order, builds
      /// its own list view row, and is told when a list drops it.
      /// </summary>
      public abstract class KeyTag_t : IComparable<KeyTag_t>
      {
         public string Key
         {
            get { return mKey; }
            set { mKey = value; }
         }

  
         public virtual string DisplayName
         {
            get { return mKey; }
         }

         public KeyType_t Type
         {
            get { return mType; }
            set { mType = value; }
         }

         public int IconIndex
         {
            get { return mIconIndex; }
            set { mIconIndex = value; }
         }

         public uint AdventureOrder
         {
            get { return mAdventureOrder; }
         }

         /// <summary>
         /// Ranks first by type in enum order, then by ordinal key within a type; e.g. a waypoint
         /// "Z" sorts before a route "A", because eWaypoint precedes eRoute.
         /// </summary>
         public virtual int CompareTo(KeyTag_t aOther)
         {
            KeyType_t type = mType;
            KeyType_t otherType = aOther.mType;

            // Ordinal comparison is case-sensitive and culture-free, so "a" and "A" are different
            // keys.
            if (type == otherType)
            {
               string key = aOther.mKey;
               return System.String.CompareOrdinal(mKey, key);
            }
            else
               return type.CompareTo(otherType);
         }

         /// <summary>
         /// Two tags are equal exactly when CompareTo gives 0, so a subclass that overrides
         /// CompareTo also changes equality.
         /// </summary>
         public override bool Equals(Object aOther)
         {
            KeyTag_t tag = aOther as KeyTag_t;
            if (tag == null)
               return false;
            else
               return (CompareTo(tag) == 0) ? true : false;
         }

         public abstract object Tag
         {
            get;
         }

         /// <summary>
         /// Builds the row for the given columns, using the shared image list for its icon; GetItem
         /// calls this at most once per list slot.
         /// </summary>
         public abstract ListViewItem CreateListViewItem(ColumnHeader[] aColumns,
                                                         FolderDataListImageList_t aFolderDataListImageList);

         /// <summary>
         /// Called by CacheType_t each time a list lets the tag go. A tag can sit in two or three
         /// lists, so the call may come more than once for one tag.
         /// </summary>
         public abstract void RemovedFromCache();

         /// <summary>The row's text in a column other than the symbol and the name.</summary>
         public virtual string ColumnText(DataColumnType_t aColumn)
         {
            return string.Empty;
         }

         /// <summary>The number that a column's text shows (in metres, seconds, ...), which it sorts by; none for text.</summary>
         public virtual double? ColumnValue(DataColumnType_t aColumn)
         {
            return null;
         }

         /// <summary>A measure in the user's units; none where it is not a number.</summary>
         protected static string Measure(double aValue, Func<double, string> aFormat)
         {
            // NaN means there is no value; e.g. Measure(double.NaN, f) gives an empty string
            // without calling f.
            return double.IsNaN(aValue) ? string.Empty : aFormat(aValue);
         }

         /// <summary>A route's or track's colour by its name.</summary>
         protected static string ColorName(gdb.Color_t aColor)
         {
            // Takes the first named colour whose colour value matches; when none matches, Find
            // gives null and the name stays empty.
            Tuple<string, gdb.Color_t, uint> vColor = Module1.GetNamedColors().Find(aNamed => aNamed.Item2 == aColor);
            return vColor == null ? string.Empty : vColor.Item1;
         }

         protected int mIconIndex;
         protected uint mAdventureOrder;
         protected string mKey;
         protected KeyType_t mType;
      }

      public partial class KeyTagColumnSorter_t : IComparer<KeyTag_t>
      {
         /// <summary>
         /// Holds the column and direction that a CacheType_t list is sorted by.
         /// </summary>
         public KeyTagColumnSorter_t(ColumnHeader aColumnHeader, SortOrder aSortOrder)
         {
            mColumnHeader = aColumnHeader;
            mSortOrder = aSortOrder;
         }

         public ColumnHeader ColumnHeader
         {
            get { return mColumnHeader; }
         }

         public SortOrder SortOrder
         {
            get { return mSortOrder; }
         }

         private ColumnHeader mColumnHeader;
         private SortOrder mSortOrder;
      }

      /// <summary>
      /// A sorted list of tags with a lazily built list view item for each tag, ordered by a column
      /// sorter, whose removals always notify the tag.
      /// </summary>
      public class CacheType_t
      {
         /// <summary>
         /// Copies all entries, including items already built, into a new list ordered by the given
         /// column and direction.
         /// </summary>
         public CacheType_t(CacheType_t aCache, ColumnHeader aColumn, SortOrder aSortOrder)
         {
            mComparer = new KeyTagColumnSorter_t(aColumn, aSortOrder);
            mList = new SortedList<KeyTag_t, ListViewItem>(aCache.mList, mComparer);
         }

         /// <summary>
         /// Copies the list and picks the direction for a header click.
         /// </summary>
         public CacheType_t(CacheType_t aCache, ColumnHeader aColumn)
         {
            // Clicking the current column flips Ascending to Descending and Descending back to
            // Ascending; any other column starts at Ascending. E.g. sorted by column C ascending,
            // clicking C gives descending, clicking C again gives ascending, and clicking column D
            // gives ascending.
            mComparer = new KeyTagColumnSorter_t(aColumn, (aCache.mComparer.ColumnHeader == aColumn && aCache.mComparer.SortOrder != SortOrder.Descending) ? SortOrder.Descending : SortOrder.Ascending);
            mList = new SortedList<KeyTag_t, ListViewItem>(aCache.mList, mComparer);
         }

         /// <summary>
         /// Starts an empty list, ascending by the given column.
         /// </summary>
         public CacheType_t(ColumnHeader aColumn)
         {
            mComparer = new KeyTagColumnSorter_t(aColumn, SortOrder.Ascending);
            mList = new SortedList<KeyTag_t, ListViewItem>(mComparer);
         }

         public ColumnHeader ColumnHeader
         {
            get { return mComparer.ColumnHeader; }
         }

         public SortOrder SortOrder
         {
            get { return mComparer.SortOrder; }
         }

         public int Count
         {
            get { return mList.Count; }
         }

         /// <summary>
         /// The setter replaces the item of a listed tag, or adds the tag if it is not listed;
         /// GetItem uses it to store a newly built item.
         /// </summary>
         public ListViewItem this[KeyTag_t aKey]
         {
            get { return mList[aKey]; }
            set { mList[aKey] = value; }
         }

         public IList<KeyTag_t> Keys
         {
            get { return mList.Keys; }
         }

         public IList<ListViewItem> Values
         {
            get { return mList.Values; }
         }

         /// <summary>
         /// SortedList.Add throws on a key the list already holds, so callers check ContainsKey
         /// first.
         /// </summary>
         public void Add(KeyTag_t aKey, ListViewItem aValue)
         {
            mList.Add(aKey, aValue);
         }

         /// <summary>
         /// Each tag is told before the list empties, so tags can release what they hold for this
         /// list.
         /// </summary>
         public void Clear()
         {
            foreach (KeyValuePair<KeyTag_t, ListViewItem> kvp in mList)
               kvp.Key.RemovedFromCache();

            mList.Clear();
         }

         public bool ContainsKey(KeyTag_t aKey)
         {
            return mList.ContainsKey(aKey);
         }

         public int IndexOfKey(KeyTag_t aKey)
         {
            return mList.IndexOfKey(aKey);
         }

         /// <summary>
         /// The tag is told before the removal, whether or not the list holds it.
         /// </summary>
         public bool Remove(KeyTag_t aKey)
         {
            aKey.RemovedFromCache();
            return mList.Remove(aKey);
         }

         /// <summary>
         /// Reads the key at the position before removing it, so the tag can be told which tag is
         /// leaving.
         /// </summary>
         public void RemoveAt(int aIndex)
         {
            KeyTag_t key = mList.Keys[aIndex];
            key.RemovedFromCache();
            mList.Remove(key);
         }
         private KeyTagColumnSorter_t mComparer;
         private SortedList<KeyTag_t, ListViewItem> mList;
      }

      /// <summary>
      /// Caches every list by its filter's second header column and then subscribes to database
      /// events. Subscribing comes last, because a handler may fire at once and needs all lists and
      /// maps to exist.
      /// </summary>
      public FolderDataListCache_t(FolderDataListHeader_t aHeader)
      {
         mHeader = aHeader;
         mFolderDataListImageList = new FolderDataListImageList_t();
         mCurrentFilter = DataFilterType_t.eAll;
         mTransactionInProgress = false;

         mCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eAll)[1]);
         mWaypointCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eWaypoint)[1]);
         mRouteCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eRoute)[1]);
         mTrackCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eTrack)[1]);
         mGeoCacheCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eGeoCache)[1]);
         mKmlOverlayCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eKovl)[1]);
         mBirdsEyeCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eJovl)[1]);
         mGeotagPhotoCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eGeotaggedPhoto)[1]);
         mAnyPoiCache = new CacheType_t(aHeader.GetColumns(DataFilterType_t.eAnyPoi)[1]);
         mWaypointKeys = new Dictionary<String, KeyTag_t>();
         mRouteKeys = new Dictionary<String, KeyTag_t>();
         mTrackKeys = new Dictionary<String, KeyTag_t>();
         mKovlKeys = new Dictionary<String, KeyTag_t>();
         mJovlKeys = new Dictionary<String, KeyTag_t>();

         RegisterEventHandlers();
      }

      /// <summary>
      /// Gets the row at a position in the current filter's list, building its item on first use.
      /// </summary>
      public ListViewItem GetItem(int aIndex)
      {
         return GetItem(GetCache(mCurrentFilter), aIndex);         
      }

      private int GetIndex(KeyTag_t aKeyTag)
      {
         return GetCache(mCurrentFilter).IndexOfKey(aKeyTag);
      }

      public int GetItemCount(DataFilterType_t aFilterType)
      {
         return GetCache(aFilterType).Count;
      }

      /// <summary>
      /// Rebuilds every list from the display database. The display events fire whatever the filter
      /// is, because every list may have changed.
      /// </summary>
      public void Fill()
      {
         if (this.BeforeDisplayCacheChange != null)
         {
            this.BeforeDisplayCacheChange();
         }

         // Clearing tells each removed tag it left its list; the key maps are reset too, so the
         // rebuild can refill them.
         mWaypointCache.Clear();
         mRouteCache.Clear();
         mTrackCache.Clear();
         mGeoCacheCache.Clear();
         mKmlOverlayCache.Clear();
         mBirdsEyeCache.Clear();
         mGeotagPhotoCache.Clear();
         mAnyPoiCache.Clear();
         mWaypointKeys.Clear();
         mRouteKeys.Clear();
         mTrackKeys.Clear();
         mKovlKeys.Clear();
         mJovlKeys.Clear();

         // This also empties the combined list, which is not cleared above.
         RebuildEmptyCaches();

         if (this.CacheSizeChanged != null)
         {
            this.CacheSizeChanged();
         }
         if (this.DisplayCacheChanged != null)
         {
            this.DisplayCacheChanged();
         }
      }

      /// <summary>
      /// Resume and Suspend must alternate: each Resume without a Suspend adds another
      /// subscription, so every handler would then run twice per event.
      /// </summary>
      public void Resume()
      {
         RegisterEventHandlers();
      }

      public void Suspend()
      {
         UnregisterEventHandlers();
      }

      /// <summary>
      /// Finds the key of the same type that comes before the current one in the current filter's
      /// order, wrapping to the last of that type. It gives null when the current key is not listed
      /// or is the only one of its type.
      /// </summary>
      public virtual UserDataKey_t GetPreviousKey(UserDataKey_t aCurrentKey)
      {
         // Converts the key's database type to a KeyType_t, so it can be compared with the tags'
         // types.
         KeyType_t keyType = Module1.ToKeyType(aCurrentKey.Type);

         IList<KeyTag_t> keys = this.GetCache(this.mCurrentFilter).Keys;
         string previousKey = string.Empty;
         int index;
         // Walks the list up to the current key, remembering the last same-type key seen; other
         // types are skipped. E.g. in [W:A, R:X, W:B, W:C] with current W:C, previousKey ends as
         // B.
         for (index = 0; index != keys.Count; index++)
         {
            KeyTag_t keyTag = keys[index];

            if (keyTag.Type == keyType)
            {
               if (System.String.CompareOrdinal(keyTag.Key, aCurrentKey.Name) == 0)
               {
                  break;
               }

               previousKey = keyTag.Key;
            }
         }

         // Running off the end means the current key is not in this list.
         if (index == keys.Count)
         {
            return null;
         }

         // Nothing of the same type came before, so the current key is the first of its type: e.g.
         // current W:A in [W:A, R:X, W:B, W:C] wraps to W:C.
         if (string.IsNullOrEmpty(previousKey))
         {
            //Wrap around to the last item of the same type
            for (index = keys.Count - 1; index >= 0; index--)
            {
               KeyTag_t keyTag = keys[index];

               if (keyTag.Type == keyType)
               {
                  // The last key of this type is the current one itself, so it is the only one of
                  // its type and has no previous key.
                  if (System.String.CompareOrdinal(keyTag.Key, aCurrentKey.Name) == 0)
                  {
                     return null;
                  }

                  previousKey = keyTag.Key;
                  break;
               }
            }
         }

         // The result keeps the caller's database type, with only the name changed.
         return new UserDataKey_t(previousKey, aCurrentKey.Type);
      }

      /// <summary>
      /// Finds the key of the same type that comes after the current one in the current filter's
      /// order, wrapping to the first of that type. It gives null when the key is not listed or has
      /// no other key of its type.
      /// </summary>
      public virtual UserDataKey_t GetNextKey(UserDataKey_t aCurrentKey)
      {
         KeyType_t keyType = Module1.ToKeyType(aCurrentKey.Type);

         IList<KeyTag_t> keys = this.GetCache(this.mCurrentFilter).Keys;
         // Holds the first same-type key met before the current one; it is the wrap target.
         string firstKey = string.Empty;
         int index;
         for (index = 0; index != keys.Count; index++)
         {
            KeyTag_t keyTag = keys[index];

            if (keyTag.Type == keyType)
            {
               if (System.String.CompareOrdinal(keyTag.Key, aCurrentKey.Name) == 0)
               {
                  break;
               }

               if (string.IsNullOrEmpty(firstKey))
               {
                  firstKey = keyTag.Key;
               }
            }
         }

         if (index == keys.Count)
         {
            return null;
         }

         string nextKey = string.Empty;
         bool found = false;
         // Scanning starts just past the current key and stops at the first same-type key; e.g. in
         // [W:A, R:X, W:B, W:C] the next key after W:A is B.
         for (index++; index != keys.Count && !found; index++)
         {
            KeyTag_t keyTag = keys[index];

            if (keyTag.Type == keyType)
            {
               found = true;
               nextKey = keyTag.Key;
            }
         }

         // No same-type key follows, so the first key of the type is the next one: after W:C in
         // [W:A, R:X, W:B, W:C] comes A. If none came before the current key either, it is alone
         // and the result is null.
         if (!found)
         {
            //Wrap around to the first item of the same type
            if
            (
               string.IsNullOrEmpty(firstKey)
               ||
               string.CompareOrdinal(firstKey, aCurrentKey.Name) == 0
            )
            {
               return null;
            }

            nextKey = firstKey;
         }

         return new UserDataKey_t(nextKey, aCurrentKey.Type);
      }

      /// <summary>
      /// The number of rows that the current filter shows.
      /// </summary>
      public int Count
      {
         get { return GetItemCount(mCurrentFilter); }
      }

      public SortOrder SortOrder
      {
         get
         {
            return GetCache(this.mCurrentFilter).SortOrder;
         }
      }

      /// <summary>
      /// Reads the current filter's sort column; setting it re-sorts only that filter's list,
      /// toggling the direction when the same column is set again.
      /// </summary>
      public ColumnHeader SortByColumn
      {
         get
         {
            return GetCache(this.mCurrentFilter).ColumnHeader;
         }

         set
         {
            SortCache(value);
         }
      }

      /// <summary>
      /// Each filter keeps its own list, always kept up to date, so changing the filter only
      /// switches lists and raises DisplayFilterChanged. Setting the same filter raises nothing.
      /// </summary>
      public DataFilterType_t CurrentFilter
      {
         get { return mCurrentFilter; }
         set
         {
            if (mCurrentFilter != value)
            {
               mCurrentFilter = value;

               if (this.DisplayFilterChanged != null)
               {
                  this.DisplayFilterChanged();
               }
            }
         }
      }

      /// <summary>
      /// Hands out the list itself, not a copy, so changes made through it skip the notifications
      /// and the other lists.
      /// </summary>
      public CacheType_t CurrentCache
      {
         get
         {
            return GetCache(this.mCurrentFilter);
         }
      }

      public FolderDataListImageList_t FolderDataListImageList
      {
         get { return mFolderDataListImageList; }
      }

      /// <summary>
      /// Standard dispose pattern: the work happens in Dispose(bool), and finalization is
      /// suppressed afterwards.
      /// </summary>
      public unsafe void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Managed cleanup runs only when called from Dispose, not from a finalizer.
      /// </summary>
      protected virtual void Dispose(bool isDisposing)
      {
         if (isDisposing)
         {
            DisposeManagedResources();
         }
      }

      /// <summary>
      /// Raised after any add, remove or rebuild, whatever the filter, because counts of other
      /// filters may change.
      /// </summary>
      public event CacheSizeChangedHandler CacheSizeChanged;
      
      protected void raise_CacheSizeChanged()
      {
         if (this.CacheSizeChanged != null)
         {
            this.CacheSizeChanged();
         }
      }

      /// <summary>
      /// Raised before a change to the list shown, so listeners can stop reading rows by index
      /// while the list changes.
      /// </summary>
      public event DisplayCacheChangedHandler BeforeDisplayCacheChange;
      
      protected void raise_BeforeDisplayCacheChange()
      {
         if (this.BeforeDisplayCacheChange != null)
         {
            this.BeforeDisplayCacheChange();
         }
      }

      /// <summary>
      /// Raised after the shown list has changed, paired with BeforeDisplayCacheChange.
      /// </summary>
      public event DisplayCacheChangedHandler DisplayCacheChanged;
      
      protected void raise_DisplayCacheChanged()
      {
         if (this.DisplayCacheChanged != null)
         {
            this.DisplayCacheChanged();
         }
      }

      public event DisplayFilterChangedHandler DisplayFilterChanged;
      
      protected void raise_DisplayFilterChanged()
      {
         if (this.DisplayFilterChanged != null)
         {
             this.DisplayFilterChanged();
         }
      }

      /// <summary>
      /// Lists one waypoint from its id; the id alone decides whether it becomes a geocache or a
      /// waypoint tag.
      /// </summary>
      private unsafe void AddWaypoint(gdb.WaypointId_t* aId)
      {
         int sourceType = (int)aId->sourceType;
         // Only ids whose source type is 0 or at least 14 are listed; the same test is used in
         // RebuildEmptyCaches, so both paths list the same points.
         if (sourceType == 0 || sourceType >= 14)
         {
            KeyTag_t keyTag = CreateCorrectWptTag(aId);
            // The map entry is set even when the tag is already listed, so the name always points
            // at the newest tag.
            this.mWaypointKeys[keyTag.Key] = keyTag;

            CacheType_t cache = GetCache(keyTag);
            // Checks the list of the tag's own type, which decides whether the tag is new to all
            // lists.
            if (cache.ContainsKey(keyTag) == false)
            {
               // A point shows under eAll, under eAnyPoi, and under the filter of its own type.
               bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eAnyPoi || this.mCurrentFilter == Module1.ToDataFilterType(keyTag);

               if (flag && this.BeforeDisplayCacheChange != null)
               {
                  this.BeforeDisplayCacheChange();
               }

               // The item slot is left empty here; GetItem builds it when the row is first shown.
               AddToCaches(cache, keyTag);

               if (this.CacheSizeChanged != null)
               {
                  this.CacheSizeChanged();
               }

               if (flag && this.DisplayCacheChanged != null)
               {
                  this.DisplayCacheChanged();
               }
            }
         }
      }

      /// <summary>
      /// Lists a route; the database pointer goes to the tag, which may read more from it.
      /// </summary>
      private unsafe void AddRoute(gdb.RouteId_t* aId, gdb.Route_t* aRoute, gdb.Database_t* aDatabase)
      {
         bp.RouteKey_t routeKey = new bp.RouteKey_t(aId, aRoute, aDatabase);

         CacheType_t cache = GetCache(routeKey);
         if (cache.ContainsKey(routeKey) == false)
         {
            // The map is updated only for a new tag, unlike in AddWaypoint.
            this.mRouteKeys[routeKey.Key] = routeKey;
            // A route shows only under eAll and its own filter; it never appears in the any-point
            // list.
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == Module1.ToDataFilterType(routeKey);

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            AddToCaches(cache, routeKey);
            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Lists a track; the same steps as AddRoute, but always using the track list.
      /// </summary>
      private unsafe void AddTrack(gdb.TrackId_t* aId, gdb.Track_t* aTrack)
      {
         bp.TrackKey_t trackKey = new bp.TrackKey_t(aId, aTrack);

         if (this.mTrackCache.ContainsKey(trackKey) == false)
         {
            // The display flag is worked out before the tag goes in, so the Before event comes
            // before any list changes.
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eTrack;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            this.mTrackKeys[trackKey.Key] = trackKey;
            AddToCaches(this.mTrackCache, trackKey);

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Lists a KML overlay; a new tag goes into the overlay list and the combined list.
      /// </summary>
      private unsafe void AddKovl(gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aKovl)
      {
         bp.KovlKey_t kovlKey = new bp.KovlKey_t(aId, aKovl);

         if (this.mKmlOverlayCache.ContainsKey(kovlKey) == false)
         {
            this.mKovlKeys[kovlKey.Key] = kovlKey;

            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eKovl;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            AddToCaches(this.mKmlOverlayCache, kovlKey);

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Lists a JNX overlay into mBirdsEyeCache and the combined list.
      /// </summary>
      private unsafe void AddJovl(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aJovl)
      {
         bp.JovlKey_t jovlKey = new bp.JovlKey_t(aId, aJovl);

         if (this.mBirdsEyeCache.ContainsKey(jovlKey) == false)
         {
            this.mJovlKeys[jovlKey.Key] = jovlKey;
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eJovl;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            AddToCaches(this.mBirdsEyeCache, jovlKey);

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Every tag goes into its type's list and the combined list; point types also go into the
      /// any-point list. E.g. a geocache ends up in three lists, a track in two.
      /// </summary>
      private void AddToCaches(CacheType_t aCache, KeyTag_t aKey, ListViewItem aValue)
      {
         aCache.Add(aKey, aValue);
         this.mCache.Add(aKey, aValue);
         // This point-type test must stay the same as in RemoveKey, or a tag would be left in the
         // any-point list or removed from a list that never held it.
         if (aKey.Type == KeyType_t.eWaypoint || aKey.Type == KeyType_t.eGeoCache || aKey.Type == KeyType_t.eGeotaggedPhoto)
         {
            this.mAnyPoiCache.Add(aKey, aValue);
         }
      }

      /// <summary>
      /// Adds with no item; it is built later by GetItem.
      /// </summary>
      private void AddToCaches(CacheType_t aCache, KeyTag_t aKey)
      {
         AddToCaches(aCache, aKey, null);
      }

      /// <summary>
      /// Picks the list from the tag's type.
      /// </summary>
      private void AddToCaches(KeyTag_t aKey, ListViewItem aValue)
      {
         AddToCaches(GetCache(aKey), aKey, aValue);
      }

      private void AddToCaches(KeyTag_t aKey)
      {
         AddToCaches(GetCache(aKey), aKey, null);
      }

      /// <summary>
      /// Each subscription here has a matching removal in UnregisterEventHandlers; adding an event
      /// means changing both.
      /// </summary>
      private unsafe void RegisterEventHandlers()
      {
          Module1.GetSelection().DatabaseEvents().RouteChangeKey += this.HandleRouteChangeKey;
          Module1.GetSelection().DatabaseEvents().RoutesCleared += this.HandleRoutesCleared;
          Module1.GetSelection().DatabaseEvents().RouteErase += this.HandleRouteErase;
          Module1.GetSelection().DatabaseEvents().RouteInsert += this.HandleRouteInsert;
          Module1.GetSelection().DatabaseEvents().RouteUpdate += this.HandleRouteUpdate;
          Module1.GetSelection().DatabaseEvents().TrackChangeKey += this.HandleTrackChangeKey;
          Module1.GetSelection().DatabaseEvents().TracksCleared += this.HandleTracksCleared;
          Module1.GetSelection().DatabaseEvents().TrackErase += this.HandleTrackErase;
          Module1.GetSelection().DatabaseEvents().TrackInsert += this.HandleTrackInsert;
          Module1.GetSelection().DatabaseEvents().TrackUpdate += this.HandleTrackUpdate;
          Module1.GetSelection().DatabaseEvents().WaypointChangeKey += this.HandleWaypointChangeKey;
          Module1.GetSelection().DatabaseEvents().WaypointsCleared += this.HandleWaypointsCleared;
          Module1.GetSelection().DatabaseEvents().WaypointErase += this.HandleWaypointErase;
          Module1.GetSelection().DatabaseEvents().WaypointInsert += this.HandleWaypointInsert;
          Module1.GetSelection().DatabaseEvents().WaypointUpdate += this.HandleWaypointUpdate;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey += this.HandleKmlOverlayDataChangeKey;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDatasCleared += this.HandleKmlOverlayDatasCleared;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataErase += this.HandleKmlOverlayDataErase;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataInsert += this.HandleKmlOverlayDataInsert;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataUpdate += this.HandleKmlOverlayDataUpdate;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey += this.HandleJnxOverlayDataChangeKey;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDatasCleared += this.HandleJnxOverlayDatasCleared;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataErase += this.HandleJnxOverlayDataErase;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataInsert += this.HandleJnxOverlayDataInsert;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataUpdate += this.HandleJnxOverlayDataUpdate;
          Module1.GetSelection().DatabaseEvents().BulkErase += this.HandleBulkErase;
          Module1.GetSelection().DatabaseEvents().StartTransaction += this.HandleStartTransaction;
          Module1.GetSelection().DatabaseEvents().TransactionComplete += this.HandleTransactionComplete;
          Module1.GetSelection().DatabaseEvents().ListDataInvalidated += this.HandleListDataInvalidated;
          Module1.GetSelection().AdventureEvents().AdventureMetadataUpdated += this.HandleAdventureMetadataUpdated;
      }

      /// <summary>
      /// Undoes RegisterEventHandlers; removing a handler that was never added does nothing.
      /// </summary>
      private unsafe void UnregisterEventHandlers()
      {
          Module1.GetSelection().DatabaseEvents().RouteChangeKey -= this.HandleRouteChangeKey;
          Module1.GetSelection().DatabaseEvents().RoutesCleared -= this.HandleRoutesCleared;
          Module1.GetSelection().DatabaseEvents().RouteErase -= this.HandleRouteErase;
          Module1.GetSelection().DatabaseEvents().RouteInsert -= this.HandleRouteInsert;
          Module1.GetSelection().DatabaseEvents().RouteUpdate -= this.HandleRouteUpdate;
          Module1.GetSelection().DatabaseEvents().TrackChangeKey -= this.HandleTrackChangeKey;
          Module1.GetSelection().DatabaseEvents().TracksCleared -= this.HandleTracksCleared;
          Module1.GetSelection().DatabaseEvents().TrackErase -= this.HandleTrackErase;
          Module1.GetSelection().DatabaseEvents().TrackInsert -= this.HandleTrackInsert;
          Module1.GetSelection().DatabaseEvents().TrackUpdate -= this.HandleTrackUpdate;
          Module1.GetSelection().DatabaseEvents().WaypointChangeKey -= this.HandleWaypointChangeKey;
          Module1.GetSelection().DatabaseEvents().WaypointsCleared -= this.HandleWaypointsCleared;
          Module1.GetSelection().DatabaseEvents().WaypointErase -= this.HandleWaypointErase;
          Module1.GetSelection().DatabaseEvents().WaypointInsert -= this.HandleWaypointInsert;
          Module1.GetSelection().DatabaseEvents().WaypointUpdate -= this.HandleWaypointUpdate;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey -= this.HandleKmlOverlayDataChangeKey;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDatasCleared -= this.HandleKmlOverlayDatasCleared;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataErase -= this.HandleKmlOverlayDataErase;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataInsert -= this.HandleKmlOverlayDataInsert;
          Module1.GetSelection().DatabaseEvents().KmlOverlayDataUpdate -= this.HandleKmlOverlayDataUpdate;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey -= this.HandleJnxOverlayDataChangeKey;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDatasCleared -= this.HandleJnxOverlayDatasCleared;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataErase -= this.HandleJnxOverlayDataErase;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataInsert -= this.HandleJnxOverlayDataInsert;
          Module1.GetSelection().DatabaseEvents().JnxOverlayDataUpdate -= this.HandleJnxOverlayDataUpdate;
          Module1.GetSelection().DatabaseEvents().BulkErase -= this.HandleBulkErase;
          Module1.GetSelection().DatabaseEvents().StartTransaction -= this.HandleStartTransaction;
          Module1.GetSelection().DatabaseEvents().TransactionComplete -= this.HandleTransactionComplete;
          Module1.GetSelection().DatabaseEvents().ListDataInvalidated -= this.HandleListDataInvalidated;
          Module1.GetSelection().AdventureEvents().AdventureMetadataUpdated -= this.HandleAdventureMetadataUpdated;
      }

      /// <summary>
      /// Drops every route when the database clears its routes; an empty list raises nothing.
      /// </summary>
      private void HandleRoutesCleared()
      {
         if (mRouteCache.Count > 0)
         {
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eRoute;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            // Routes are taken out of the combined list first, while the route list still holds
            // their keys.
            foreach (KeyTag_t keyTag in mRouteCache.Keys)
            {
               this.mCache.Remove(keyTag);
            }
            
            // Clearing notifies each route tag once more, having done so already on its removal
            // from the combined list.
            mRouteCache.Clear();

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Same steps as HandleRoutesCleared, for tracks.
      /// </summary>
      private void HandleTracksCleared()
      {
         if (mTrackCache.Count > 0)
         {
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eTrack;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            foreach (KeyTag_t keyTag in this.mTrackCache.Keys)
            {
               this.mCache.Remove(keyTag);
            }
            
            this.mTrackCache.Clear();

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// One database clear covers waypoints, geocaches and geotagged photos, so all three lists
      /// are emptied.
      /// </summary>
      private void HandleWaypointsCleared()
      {
         if (mWaypointCache.Count > 0 || this.mGeoCacheCache.Count > 0 || this.mGeotagPhotoCache.Count > 0)
         {
            // The display flag leaves out eAnyPoi, unlike RemoveKey and AddWaypoint.
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eWaypoint || this.mCurrentFilter == DataFilterType_t.eGeoCache || this.mCurrentFilter == DataFilterType_t.eGeotaggedPhoto;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            this.mWaypointCache.Clear();
            this.mGeoCacheCache.Clear();
            this.mGeotagPhotoCache.Clear();

            // The any-point list holds exactly the three point types, so it gives the keys to take
            // out of the combined list.
            foreach (KeyTag_t keyTag in this.mAnyPoiCache.Keys)
            {
               this.mCache.Remove(keyTag);
            }
            
            this.mAnyPoiCache.Clear();
            // The waypoint map covers all three point types, so one Clear resets it.
            this.mWaypointKeys.Clear();

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Same steps as HandleRoutesCleared, for KML overlays.
      /// </summary>
      private void HandleKmlOverlayDatasCleared()
      {
         if (mKmlOverlayCache.Count > 0)
         {
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eKovl;

            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            foreach (KeyTag_t keyTag in this.mKmlOverlayCache.Keys)
            {
               this.mCache.Remove(keyTag);
            }
            
            this.mKmlOverlayCache.Clear();

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Same steps as HandleRoutesCleared, for JNX overlays.
      /// </summary>
      private void HandleJnxOverlayDatasCleared()
      {
         if (mBirdsEyeCache.Count > 0)
         {
            bool flag = this.mCurrentFilter == DataFilterType_t.eAll || this.mCurrentFilter == DataFilterType_t.eJovl;
            if (flag && this.BeforeDisplayCacheChange != null)
            {
               this.BeforeDisplayCacheChange();
            }

            foreach (KeyTag_t keyTag in this.mBirdsEyeCache.Keys)
            {
               this.mCache.Remove(keyTag);
            }
            
            this.mBirdsEyeCache.Clear();

            if (this.CacheSizeChanged != null)
            {
               this.CacheSizeChanged();
            }

            if (flag && this.DisplayCacheChanged != null)
            {
               this.DisplayCacheChanged();
            }
         }
      }

      /// <summary>
      /// Only sets a flag; the list is still updated by each event that comes during the
      /// transaction.
      /// </summary>
      private void HandleStartTransaction()
      {
         this.mTransactionInProgress = true;
      }

      private unsafe void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
      {
         this.mTransactionInProgress = false;
      }

      /// <summary>
      /// Tags keep their adventure order in a field, so a change of orders rebuilds every tag,
      /// while other metadata is ignored.
      /// </summary>
      private unsafe void HandleAdventureMetadataUpdated(adv.Adventure_t* aAdventure, adv.MetadataType_t aMetaDataType)
      {
         if (aMetaDataType == adv.MetadataType_t.eOrders)
         {
            Fill();
         }
      }

      /// <summary>
      /// The database says the listed data is stale, so everything is rebuilt.
      /// </summary>
      private void HandleListDataInvalidated()
      {
         Fill();
      }

      /// <summary>
      /// Backing delegate of SortByChanged, updated without locks.
      /// </summary>
      private EventHandler mSortByChanged;
      
      /// <summary>
      /// Custom accessors that add and remove handlers safely against another thread doing the
      /// same.
      /// </summary>
      public virtual event EventHandler SortByChanged
      {
         add
         {
            EventHandler eventHandler = this.mSortByChanged;

            EventHandler eventHandler2;
            // Compare-and-swap loop: it combines with the delegate last read and stores the result
            // only if the field still holds it. Otherwise it retries with the value another thread
            // wrote, so neither handler is lost.
            do
            {
               eventHandler2 = eventHandler;
               eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.mSortByChanged, (EventHandler)System.Delegate.Combine(eventHandler2, value), eventHandler);
            }
            while (eventHandler != eventHandler2);
         }
         remove
         {
            EventHandler eventHandler = this.mSortByChanged;

            EventHandler eventHandler2;
            do
            {
               eventHandler2 = eventHandler;
               eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.mSortByChanged, (EventHandler)System.Delegate.Remove(eventHandler2, value), eventHandler);
            }
            while (eventHandler != eventHandler2);
         }
      }
      
      /// <summary>
      /// Raised after a re-sort, once the display events have gone out.
      /// </summary>
      protected virtual void raise_SortByChanged(object value0, System.EventArgs value1)
      {
         if (this.mSortByChanged != null)
         {
            this.mSortByChanged(value0, value1);
         }
      }

      /// <summary>
      /// The list that a filter shows: the combined one for eAll, else the filter's own.
      /// </summary>
      private CacheType_t GetCache(DataFilterType_t aFilterType)
      {
         // eAll and any value not listed fall to the combined list.
         switch (aFilterType)
         {
            case DataFilterType_t.eWaypoint: return mWaypointCache;
            case DataFilterType_t.eRoute: return mRouteCache;
            case DataFilterType_t.eTrack: return mTrackCache;
            case DataFilterType_t.eGeoCache: return mGeoCacheCache;
            case DataFilterType_t.eKovl: return mKmlOverlayCache;
            case DataFilterType_t.eJovl: return mBirdsEyeCache;
            case DataFilterType_t.eGeotaggedPhoto: return mGeotagPhotoCache;
            case DataFilterType_t.eAnyPoi: return mAnyPoiCache;
            default: return mCache;
         }
      }

      /// <summary>
      /// The list of the tag's own type.
      /// </summary>
      private CacheType_t GetCache(KeyTag_t aKeyTag)
      {
         // eWaypoint and any type not listed fall to the waypoint list.
         switch (aKeyTag.Type)
         {
            case KeyType_t.eGeoCache: return mGeoCacheCache;
            case KeyType_t.eGeotaggedPhoto: return mGeotagPhotoCache;
            case KeyType_t.eRoute: return mRouteCache;
            case KeyType_t.eTrack: return mTrackCache;
            case KeyType_t.eKmlOverlay: return mKmlOverlayCache;
            case KeyType_t.eJnxOverlay: return mBirdsEyeCache;
            default: return mWaypointCache;
         }
      }

      /// <summary>
      /// Swaps in a list for a filter; SortCache uses it to replace a list with its re-sorted copy.
      /// </summary>
      private void SetCache(DataFilterType_t aFilterType, CacheType_t aCache)
      {
         switch (aFilterType)
         {
            case DataFilterType_t.eWaypoint: mWaypointCache = aCache; break;
            case DataFilterType_t.eRoute: mRouteCache = aCache; break;
            case DataFilterType_t.eTrack: mTrackCache = aCache; break;
            case DataFilterType_t.eGeoCache: mGeoCacheCache = aCache; break;
            case DataFilterType_t.eKovl: mKmlOverlayCache = aCache; break;
            case DataFilterType_t.eJovl: mBirdsEyeCache = aCache; break;
            case DataFilterType_t.eGeotaggedPhoto: mGeotagPhotoCache = aCache; break;
            case DataFilterType_t.eAnyPoi: mAnyPoiCache = aCache; break;
            default: mCache = aCache; break;
         }
      }

      /// <summary>
      /// List view items are made when the list first shows a row, for the columns of the current
      /// filter, and kept in the list until the tag leaves it.
      /// </summary>
      private ListViewItem GetItem(CacheType_t aCache, int aIndex)
      {
         // Position is in the given list's own order, so the index must come from that same list.
         ListViewItem item = aCache.Values[aIndex];
         if (item == null)
         {
            KeyTag_t keyTag = aCache.Keys[aIndex];
            // The item is built for the current filter's columns, and since each list keeps its
            // own slot, the same tag gets a separate item per list.
            item = keyTag.CreateListViewItem(mHeader.GetColumns(mCurrentFilter), mFolderDataListImageList);
            aCache[keyTag] = item;
         }
         return item;
      }

      /// <summary>
      /// Re-sorts the current filter's list by the column, toggling the order when it is already
      /// the sort column (see CacheType_t).
      /// </summary>
      private void SortCache(ColumnHeader aColumn)
      {
         // Only the current filter's list is re-sorted; the other lists keep their own columns and
         // directions.
         if (this.BeforeDisplayCacheChange != null)
         {
            this.BeforeDisplayCacheChange();
         }

         // The old list is replaced without Clear, so its tags are not told they left, as they are
         // still listed in the copy.
         SetCache(mCurrentFilter, new CacheType_t(GetCache(mCurrentFilter), aColumn));

         if (this.DisplayCacheChanged != null)
         {
            this.DisplayCacheChanged();
         }
         raise_SortByChanged(this, EventArgs.Empty);
      }

      /// <summary>
      /// Fills the emptied lists again from the selected display group's database.
      /// </summary>
      private unsafe void RebuildEmptyCaches()
      {
         // The combined list is emptied here rather than in Fill, so each caller of this method
         // starts from empty lists.
         mCache.Clear();
         gdb.Database_t* database = Module1.GetSelection().DisplayDatabase();
         // With no display database, all lists stay empty.
         if (database == null)
         {
            return;
         }

         // Same source-type test as AddWaypoint; the map is set for every point, even one already
         // listed.
         Module1.ForEachWaypoint(database, delegate (Database.WaypointId_t* aId, Database.Waypoint_t* aWaypoint)
         {
            int sourceType = (int)(aId)->sourceType;
            if (sourceType == 0 || sourceType >= 14)
            {
               KeyTag_t keyTag = CreateCorrectWptTag(aId);
               mWaypointKeys[keyTag.Key] = keyTag;
               // The containment check guards Add, which throws on a key already listed.
               if (GetCache(keyTag).ContainsKey(keyTag) == false)
               {
                  AddToCaches(keyTag);
               }
            }
         });
         // The database pointer is captured by the delegate and passed to each route tag, as in
         // AddRoute.
         Module1.ForEachRoute(database, delegate (Database.RouteId_t* aId, Database.Route_t* aRoute)
         {
            KeyTag_t keyTag = new bp.RouteKey_t(aId, aRoute, database);
            if (mRouteCache.ContainsKey(keyTag) == false)
            {
               mRouteKeys[keyTag.Key] = keyTag;
               AddToCaches(keyTag);
            }
         });
         // Tracks, then both overlay kinds, follow the same steps: add when new, and record the
         // name in the kind's map.
         Module1.ForEachTrack(database, delegate (Database.TrackId_t* aId, Database.Track_t* aTrack)
         {
            KeyTag_t keyTag = new bp.TrackKey_t(aId, aTrack);
            if (mTrackCache.ContainsKey(keyTag) == false)
            {
               mTrackKeys[keyTag.Key] = keyTag;
               AddToCaches(keyTag);
            }
         });
         Module1.ForEachKmlOverlayData(database, delegate (Database.KmlOverlayDataId_t* aId, Database.KmlOverlayData_t* aKovl)
         {
            KeyTag_t keyTag = new bp.KovlKey_t(aId, aKovl);
            if (mKmlOverlayCache.ContainsKey(keyTag) == false)
            {
               mKovlKeys[keyTag.Key] = keyTag;
               AddToCaches(keyTag);
            }
         });
         Module1.ForEachJnxOverlayData(database, delegate (Database.JnxOverlayDataId_t* aId, Database.JnxOverlayData_t* aJovl)
         {
            KeyTag_t keyTag = new bp.JovlKey_t(aId, aJovl);
            if (mBirdsEyeCache.ContainsKey(keyTag) == false)
            {
               mJovlKeys[keyTag.Key] = keyTag;
               AddToCaches(keyTag);
            }
         });
      }

      /// <summary>
      /// A waypoint of geocache type (17, as WaypointTag_t tells geocaches) lists as a geocache;
      /// any other as a waypoint, whose key tells a geotagged photo from a plain waypoint.
      /// </summary>
      private unsafe KeyTag_t CreateCorrectWptTag(gdb.WaypointId_t* aId)
      {
         if (aId->getType() == 17)
         {
            return new bp.GeoCacheKey_t(aId);
         }
         return new bp.WaypointKey_t(aId);
      }

      /// <summary>
      /// Unsubscribes first, so no event can add tags while the lists are being cleared.
      /// </summary>
      private void DisposeManagedResources()
      {
         UnregisterEventHandlers();
         // Clearing tells every tag it left the cache, so overlay tags unregister their progress.
         mCache.Clear();
         mWaypointCache.Clear();
         mRouteCache.Clear();
         mTrackCache.Clear();
         mGeoCacheCache.Clear();
         mKmlOverlayCache.Clear();
         mBirdsEyeCache.Clear();
         mGeotagPhotoCache.Clear();
         mAnyPoiCache.Clear();
         mWaypointKeys.Clear();
         mRouteKeys.Clear();
         mTrackKeys.Clear();
         mKovlKeys.Clear();
         mJovlKeys.Clear();
      }

      /// <summary>
      /// The key of an item is the name that its native id holds 28 bytes in.
      /// </summary>
      private static unsafe string KeyOf(void* aId)
      {
         return Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
      }

      /// <summary>
      /// Takes the item listed under the key out of its type's list, the combined list and, for a
      /// point, the any-point list, with the same notifications as an add.
      /// </summary>
      private void RemoveKey(Dictionary<String, KeyTag_t> aKeys, string aKey)
      {
         // A name not in the map has nothing listed, so nothing happens and no events are raised.
         KeyTag_t keyTag;
         if (aKeys.TryGetValue(aKey, out keyTag) == false)
         {
            return;
         }
         // The map entry goes even when the list no longer holds the tag, so a stale name does not
         // stay.
         aKeys.Remove(aKey);

         CacheType_t cache = GetCache(keyTag);
         bool isPoi = keyTag.Type == KeyType_t.eWaypoint || keyTag.Type == KeyType_t.eGeoCache || keyTag.Type == KeyType_t.eGeotaggedPhoto;
         if (cache.ContainsKey(keyTag) == false)
         {
            return;
         }
         // A point also counts as shown under eAnyPoi; e.g. removing a geocache while the filter
         // is eAnyPoi raises both display events.
         bool flag = this.mCurrentFilter == DataFilterType_t.eAll || (isPoi && this.mCurrentFilter == DataFilterType_t.eAnyPoi) || this.mCurrentFilter == Module1.ToDataFilterType(keyTag);

         if (flag && this.BeforeDisplayCacheChange != null)
         {
            this.BeforeDisplayCacheChange();
         }

         // The tag is removed from every list that AddToCaches put it in, and each removal tells
         // the tag.
         cache.Remove(keyTag);
         this.mCache.Remove(keyTag);
         if (isPoi)
         {
            this.mAnyPoiCache.Remove(keyTag);
         }

         if (this.CacheSizeChanged != null)
         {
            this.CacheSizeChanged();
         }

         if (flag && this.DisplayCacheChanged != null)
         {
            this.DisplayCacheChanged();
         }
      }

      /// <summary>
      /// A new name means a new key, so the old tag goes and the route is looked up under the new
      /// id in the display database. If it is not found there, nothing is added.
      /// </summary>
      private unsafe void HandleRouteChangeKey(Database.RouteId_t* aOldKey, Database.RouteId_t* aNewKey)
      {
         RemoveKey(mRouteKeys, KeyOf(aOldKey));
         gdb.Database_t* database = Module1.GetSelection().DisplayDatabase();
         gdb.Route_t* route = Module1.FindRoute(database, aNewKey);
         if (route != null)
         {
            AddRoute(aNewKey, route, database);
         }
      }

      /// <summary>
      /// Removes by name; the route's data is not needed.
      /// </summary>
      private unsafe void HandleRouteErase(Database.RouteId_t* aRouteId)
      {
         RemoveKey(mRouteKeys, KeyOf(aRouteId));
      }

      /// <summary>
      /// Adds nothing when a route with the same key is already listed.
      /// </summary>
      private unsafe void HandleRouteInsert(Database.RouteId_t* aRouteId, Database.Route_t* aRoute)
      {
         AddRoute(aRouteId, aRoute, Module1.GetSelection().DisplayDatabase());
      }

      /// <summary>
      /// The tag holds the column values, so an update lists a new tag in place of the old.
      /// </summary>
      private unsafe void HandleRouteUpdate(Database.RouteId_t* aRouteId, Database.Route_t* aRoute)
      {
         RemoveKey(mRouteKeys, KeyOf(aRouteId));
         AddRoute(aRouteId, aRoute, Module1.GetSelection().DisplayDatabase());
      }

      /// <summary>
      /// Same steps as HandleRouteChangeKey, for tracks.
      /// </summary>
      private unsafe void HandleTrackChangeKey(Database.TrackId_t* aOldKey, Database.TrackId_t* aNewKey)
      {
         RemoveKey(mTrackKeys, KeyOf(aOldKey));
         gdb.Track_t* track = Module1.FindTrack(Module1.GetSelection().DisplayDatabase(), aNewKey);
         if (track != null)
         {
            AddTrack(aNewKey, track);
         }
      }

      /// <summary>
      /// Removes by name, as for routes.
      /// </summary>
      private unsafe void HandleTrackErase(Database.TrackId_t* aTrackId)
      {
         RemoveKey(mTrackKeys, KeyOf(aTrackId));
      }

      /// <summary>
      /// Adds nothing when a track with the same key is already listed.
      /// </summary>
      private unsafe void HandleTrackInsert(Database.TrackId_t* aTrackId, Database.Track_t* aTrack)
      {
         AddTrack(aTrackId, aTrack);
      }

      /// <summary>
      /// Removing first lets AddTrack list a new tag with the updated data; without it the old tag
      /// would still be listed and the add would be skipped.
      /// </summary>
      private unsafe void HandleTrackUpdate(Database.TrackId_t* aTrackId, Database.Track_t* aTrack)
      {
         RemoveKey(mTrackKeys, KeyOf(aTrackId));
         AddTrack(aTrackId, aTrack);
      }

      /// <summary>
      /// Unlike the other kinds, no lookup is needed: AddWaypoint builds the tag from the new id
      /// alone.
      /// </summary>
      private unsafe void HandleWaypointChangeKey(Database.WaypointId_t* aOldKey, Database.WaypointId_t* aNewKey)
      {
         RemoveKey(mWaypointKeys, KeyOf(aOldKey));
         AddWaypoint(aNewKey);
      }

      /// <summary>
      /// The waypoint map also holds geocaches and photos, so one erase covers all three.
      /// </summary>
      private unsafe void HandleWaypointErase(Database.WaypointId_t* aWaypointId)
      {
         RemoveKey(mWaypointKeys, KeyOf(aWaypointId));
      }

      /// <summary>
      /// Only the id is used; the waypoint data passed in is not read.
      /// </summary>
      private unsafe void HandleWaypointInsert(Database.WaypointId_t* aWaypointId, Database.Waypoint_t* aWaypoint)
      {
         AddWaypoint(aWaypointId);
      }

      /// <summary>
      /// An update may also turn a waypoint into a geocache or back, moving it between lists.
      /// </summary>
      private unsafe void HandleWaypointUpdate(Database.WaypointId_t* aWaypointId, Database.Waypoint_t* aWaypoint)
      {
         RemoveKey(mWaypointKeys, KeyOf(aWaypointId));
         AddWaypoint(aWaypointId);
      }

      /// <summary>
      /// Same steps as HandleRouteChangeKey, for KML overlays.
      /// </summary>
      private unsafe void HandleKmlOverlayDataChangeKey(Database.KmlOverlayDataId_t* aOldKey, Database.KmlOverlayDataId_t* aNewKey)
      {
         RemoveKey(mKovlKeys, KeyOf(aOldKey));
         gdb.KmlOverlayData_t* kovl = Module1.FindKmlOverlayData(Module1.GetSelection().DisplayDatabase(), aNewKey);
         if (kovl != null)
         {
            AddKovl(aNewKey, kovl);
         }
      }

      private unsafe void HandleKmlOverlayDataErase(Database.KmlOverlayDataId_t* aOverlayId)
      {
         RemoveKey(mKovlKeys, KeyOf(aOverlayId));
      }

      /// <summary>
      /// The ground overlay list passed in is not used for listing.
      /// </summary>
      private unsafe void HandleKmlOverlayDataInsert(Database.KmlOverlayDataId_t* aOverlayId, Database.KmlOverlayData_t* aOverlay, Standard.KmlOverlayDataList* aGroundOverlays)
      {
         AddKovl(aOverlayId, aOverlay);
      }

      /// <summary>
      /// Remove then add, so the row shows the updated overlay.
      /// </summary>
      private unsafe void HandleKmlOverlayDataUpdate(Database.KmlOverlayDataId_t* aOverlayId, Database.KmlOverlayData_t* aOverlay)
      {
         RemoveKey(mKovlKeys, KeyOf(aOverlayId));
         AddKovl(aOverlayId, aOverlay);
      }

      /// <summary>
      /// Same steps as HandleRouteChangeKey, for JNX overlays.
      /// </summary>
      private unsafe void HandleJnxOverlayDataChangeKey(Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey)
      {
         RemoveKey(mJovlKeys, KeyOf(aOldKey));
         gdb.JnxOverlayData_t* jovl = Module1.FindJnxOverlayData(Module1.GetSelection().DisplayDatabase(), aNewKey);
         if (jovl != null)
         {
            AddJovl(aNewKey, jovl);
         }
      }

      private unsafe void HandleJnxOverlayDataErase(Database.JnxOverlayDataId_t* aOverlayId)
      {
         RemoveKey(mJovlKeys, KeyOf(aOverlayId));
      }

      /// <summary>
      /// Adds nothing when an overlay with the same key is already listed.
      /// </summary>
      private unsafe void HandleJnxOverlayDataInsert(Database.JnxOverlayDataId_t* aOverlayId, Database.JnxOverlayData_t* aOverlay)
      {
         AddJovl(aOverlayId, aOverlay);
      }

      /// <summary>
      /// The jovl key compares its download status too, so the progress shown updates the row.
      /// </summary>
      private unsafe void HandleJnxOverlayDataUpdate(Database.JnxOverlayDataId_t* aOverlayId, Database.JnxOverlayData_t* aOverlay)
      {
         RemoveKey(mJovlKeys, KeyOf(aOverlayId));
         AddJovl(aOverlayId, aOverlay);
      }

      /// <summary>
      /// A bulk erase may take items of every kind at once, so the lists are built again from what
      /// the database still holds.
      /// </summary>
      private unsafe void HandleBulkErase(Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
      {
         Fill();
      }

      /// <summary>
      /// Gives each filter's columns, for the initial sort columns and for building items.
      /// </summary>
      private FolderDataListHeader_t mHeader;

      /// <summary>
      /// Shared by every tag when building rows, for their icons.
      /// </summary>
      private FolderDataListImageList_t mFolderDataListImageList;

      /// <summary>
      /// The combined list shown for eAll; it holds every listed tag of every type.
      /// </summary>
      private CacheType_t mCache;

      /// <summary>
      /// Picks which list GetItem, Count, sorting and previous/next navigation use.
      /// </summary>
      private DataFilterType_t mCurrentFilter;

      private CacheType_t mWaypointCache;

      private CacheType_t mRouteCache;

      private CacheType_t mTrackCache;

      private CacheType_t mGeoCacheCache;

      private CacheType_t mKmlOverlayCache;

      /// <summary>
      /// List of JNX overlay tags, served for the eJovl filter.
      /// </summary>
      private CacheType_t mBirdsEyeCache;

      private CacheType_t mGeotagPhotoCache;

      /// <summary>
      /// Holds every waypoint, geocache and geotagged photo tag, for the eAnyPoi filter.
      /// </summary>
      private CacheType_t mAnyPoiCache;

      /// <summary>
      /// Set by the transaction events; nothing in this class reads it.
      /// </summary>
      private bool mTransactionInProgress;

      /// <summary>
      /// Name to tag for all three point types, so an event that carries only a native id can find
      /// the listed tag.
      /// </summary>
      private Dictionary<String, KeyTag_t> mWaypointKeys;

      private Dictionary<String, KeyTag_t> mRouteKeys;

      private Dictionary<String, KeyTag_t> mTrackKeys;

      private Dictionary<String, KeyTag_t> mKovlKeys;

      private Dictionary<String, KeyTag_t> mJovlKeys;
   }
}
