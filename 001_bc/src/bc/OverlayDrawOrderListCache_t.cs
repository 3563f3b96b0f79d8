/*
 * Keeps KML and JNX overlays in one sorted list for display in a ListView, with the highest draw
 * order first and ties broken by name. Each row's ListViewItem is built only when it is first
 * asked for. Fill replaces the contents, and every added overlay's DrawOrderChanged event is
 * followed so its row can be moved to its new place. Two dictionaries map each overlay tag to the
 * key it was inserted with. Every change to the list is bracketed by the BeforeDisplayCacheChange
 * and DisplayCacheChanged events.
 */
namespace bc
{
    using BaseCamp;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class OverlayDrawOrderListCache_t : IDisposable
    {
        private DisplayCacheChangedHandler BeforeDisplayCacheChangeEvent;
        private DisplayCacheChangedHandler DisplayCacheChangedEvent;
        /// <summary>
        /// Ordered by KeyTag_t.CompareTo. Values start null, and GetItem fills them on demand.
        /// </summary>
        private SortedList<KeyTag_t, ListViewItem> mCache = new SortedList<KeyTag_t, ListViewItem>();
        private FolderDataListImageList_t mFolderDataListImageList = new FolderDataListImageList_t();
        /// <summary>
        /// Lets GetIndex and the remove methods reach an overlay's key without scanning mCache.
        /// </summary>
        private Dictionary<KmlOverlayTag_t, KeyTag_t> mKmlKeys = new Dictionary<KmlOverlayTag_t, KeyTag_t>();
        private Dictionary<JnxOverlayTag_t, KeyTag_t> mJnxKeys = new Dictionary<JnxOverlayTag_t, KeyTag_t>();

        public event DisplayCacheChangedHandler BeforeDisplayCacheChange
        {
            // Synchronized add and remove lock on this instance while the delegate is combined or
            // removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.BeforeDisplayCacheChangeEvent = (DisplayCacheChangedHandler)Delegate.Combine(this.BeforeDisplayCacheChangeEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.BeforeDisplayCacheChangeEvent = (DisplayCacheChangedHandler)Delegate.Remove(this.BeforeDisplayCacheChangeEvent, value);
            }
        }

        public event DisplayCacheChangedHandler DisplayCacheChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.DisplayCacheChangedEvent = (DisplayCacheChangedHandler)Delegate.Combine(this.DisplayCacheChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.DisplayCacheChangedEvent = (DisplayCacheChangedHandler)Delegate.Remove(this.DisplayCacheChangedEvent, value);
            }
        }

        [SpecialName]
        protected void raise_BeforeDisplayCacheChange()
        {
            // The delegate is copied to a local before the null check, so a handler removed in
            // between cannot leave a null call.
            DisplayCacheChangedHandler beforeDisplayCacheChangeEvent = this.BeforeDisplayCacheChangeEvent;
            if (beforeDisplayCacheChangeEvent != null)
            {
                beforeDisplayCacheChangeEvent();
            }
        }

        [SpecialName]
        protected void raise_DisplayCacheChanged()
        {
            DisplayCacheChangedHandler displayCacheChangedEvent = this.DisplayCacheChangedEvent;
            if (displayCacheChangedEvent != null)
            {
                displayCacheChangedEvent();
            }
        }

        public ListViewItem GetItem(int aIndex)
        {
            // An index at or past Count returns null. A negative index is not checked here, so the
            // list's indexer throws.
            if (aIndex >= this.mCache.Count)
            {
                return null;
            }
            if (this.mCache.Values[aIndex] == null)
            {
                // On first access the row is built from its key and stored under that same key, so
                // its sorted position does not change and later calls return the same
                // ListViewItem.
                KeyTag_t key = this.mCache.Keys[aIndex];
                ListViewItem item = key.CreateListViewItem(this.mFolderDataListImageList);
                this.mCache[key] = item;
                return item;
            }
            return this.mCache.Values[aIndex];
        }

        public object GetOverlay(int aIndex)
        {
            if (aIndex >= this.mCache.Count)
            {
                return null;
            }
            KeyTag_t key = this.mCache.Keys[aIndex];
            // Returns the overlay behind the row at that sorted position, cast by the key's kind.
            if (key.Type == KeyType_t.JnxOverlay)
            {
                return (JnxOverlayTag_t)key.OverlayTag;
            }
            if (key.Type == KeyType_t.KmlOverlay)
            {
                return (KmlOverlayTag_t)key.OverlayTag;
            }
            return null;
        }

        public int GetIndex(KmlOverlayTag_t aKmlTag)
        {
            KeyTag_t aKey = null;
            // Returns -1 for an overlay that was never added or has since been removed.
            if (this.mKmlKeys.ContainsKey(aKmlTag))
            {
                aKey = this.mKmlKeys[aKmlTag];
            }
            if (aKey != null)
            {
                return this.mCache.IndexOfKey(aKey);
            }
            return -1;
        }

        public int GetIndex(JnxOverlayTag_t aJnxTag)
        {
            KeyTag_t aKey = null;
            if (this.mJnxKeys.ContainsKey(aJnxTag))
            {
                aKey = this.mJnxKeys[aJnxTag];
            }
            if (aKey != null)
            {
                return this.mCache.IndexOfKey(aKey);
            }
            return -1;
        }

        public void Fill(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
        {
            // ClearCache raises its own before and after pair, then Fill raises a second pair
            // around the adds. Listeners therefore see two rounds of events per fill.
            this.ClearCache();
            DisplayCacheChangedHandler beforeDisplayCacheChangeEvent = this.BeforeDisplayCacheChangeEvent;
            if (beforeDisplayCacheChangeEvent != null)
            {
                beforeDisplayCacheChangeEvent();
            }
            // Adding the JNX tags first does not put them first; the sorted list places each one
            // by draw order and name.
            foreach (JnxOverlayTag_t tag in aJnxTags)
            {
                this.AddJovl(tag);
            }
            foreach (KmlOverlayTag_t tag2 in aKmlTags)
            {
                this.AddKovl(tag2);
            }
            DisplayCacheChangedHandler displayCacheChangedEvent = this.DisplayCacheChangedEvent;
            if (displayCacheChangedEvent != null)
            {
                displayCacheChangedEvent();
            }
        }

        public void ClearCache()
        {
            DisplayCacheChangedHandler beforeDisplayCacheChangeEvent = this.BeforeDisplayCacheChangeEvent;
            if (beforeDisplayCacheChangeEvent != null)
            {
                beforeDisplayCacheChangeEvent();
            }
            // The keys are copied to a list first because the remove methods delete from the
            // dictionary being enumerated, which would otherwise throw InvalidOperationException.
            foreach (KmlOverlayTag_t tag in new List<KmlOverlayTag_t>(this.mKmlKeys.Keys))
            {
                this.RemoveKovl(tag);
            }
            foreach (JnxOverlayTag_t tag2 in new List<JnxOverlayTag_t>(this.mJnxKeys.Keys))
            {
                this.RemoveJovl(tag2);
            }
            DisplayCacheChangedHandler displayCacheChangedEvent = this.DisplayCacheChangedEvent;
            if (displayCacheChangedEvent != null)
            {
                displayCacheChangedEvent();
            }
        }

        private void AddJovl(JnxOverlayTag_t aJnx)
        {
            KeyTag_t key = new KeyTag_t(aJnx);
            // Keys compare by draw order and name only. A second overlay with the same draw order
            // and name is therefore skipped: it is not subscribed, listed or indexed.
            if (!this.mCache.ContainsKey(key))
            {
                aJnx.DrawOrderChanged += new EventHandler(this.HandleDrawOrderChanged);
                this.mCache.Add(key, null);
                this.mJnxKeys.Add(aJnx, key);
            }
        }

        private void AddKovl(KmlOverlayTag_t aKml)
        {
            KeyTag_t key = new KeyTag_t(aKml);
            if (!this.mCache.ContainsKey(key))
            {
                aKml.DrawOrderChanged += new EventHandler(this.HandleDrawOrderChanged);
                this.mCache.Add(key, null);
                this.mKmlKeys.Add(aKml, key);
            }
        }

        /// <summary>
        /// Takes the overlay's row out and stops following its draw order.
        /// </summary>
        private void RemoveKovl(KmlOverlayTag_t aKml)
        {
            KeyTag_t key;
            // Removal uses the stored key. A key built now would carry the overlay's current draw
            // order and might not compare equal to the one in the list.
            if (this.mKmlKeys.TryGetValue(aKml, out key))
            {
                aKml.DrawOrderChanged -= new EventHandler(this.HandleDrawOrderChanged);
                this.mCache.Remove(key);
                this.mKmlKeys.Remove(aKml);
            }
        }

        private void RemoveJovl(JnxOverlayTag_t aJnx)
        {
            KeyTag_t key;
            if (this.mJnxKeys.TryGetValue(aJnx, out key))
            {
                aJnx.DrawOrderChanged -= new EventHandler(this.HandleDrawOrderChanged);
                this.mCache.Remove(key);
                this.mJnxKeys.Remove(aJnx);
            }
        }

        /// <summary>
        /// A key copies the draw order when it is built, so an overlay whose draw order changed
        /// gets a new key at its new sorted place.
        /// </summary>
        private void HandleDrawOrderChanged(object aSender, EventArgs aArgs)
        {
            raise_BeforeDisplayCacheChange();
            // The sender is tried as each overlay type; any other sender leaves the list unchanged
            // but still raises both events. Re-adding drops any ListViewItem built for the old
            // key, so GetItem rebuilds the row with the new draw order text.
            KmlOverlayTag_t kml = aSender as KmlOverlayTag_t;
            if (kml != null)
            {
                this.RemoveKovl(kml);
                this.AddKovl(kml);
            }
            JnxOverlayTag_t jnx = aSender as JnxOverlayTag_t;
            if (jnx != null)
            {
                this.RemoveJovl(jnx);
                this.AddJovl(jnx);
            }
            raise_DisplayCacheChanged();
        }

        private void ReleaseManaged()
        {
            this.ClearCache();
        }

        /// <summary>
        /// Only Dispose(true) clears the cache, which unsubscribes from every overlay.
        /// Dispose(false) does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseManaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Includes rows whose ListViewItem has not been built yet.
        /// </summary>
        public int Count
        {
            get
            {
                return this.mCache.Count;
            }
        }

        public FolderDataListImageList_t FolderDataListImageList
        {
            get
            {
                return this.mFolderDataListImageList;
            }
        }

        /// <summary>
        /// Sort key for one overlay row. It holds the tag, its name, its kind and a copy of its
        /// draw order taken at construction.
        /// </summary>
        private class KeyTag_t : IComparable<OverlayDrawOrderListCache_t.KeyTag_t>
        {
            protected object mOverlayTag;
            protected string mKey;
            protected OverlayDrawOrderListCache_t.KeyType_t mType;
            protected int mDrawOrder;

            public KeyTag_t(KmlOverlayTag_t aKmlTag)
            {
                this.mOverlayTag = aKmlTag;
                this.mKey = aKmlTag.Name;
                this.mType = OverlayDrawOrderListCache_t.KeyType_t.KmlOverlay;
                this.mDrawOrder = aKmlTag.DrawOrder;
            }

            public KeyTag_t(JnxOverlayTag_t aJnxTag)
            {
                this.mOverlayTag = aJnxTag;
                this.mKey = aJnxTag.Name;
                this.mType = OverlayDrawOrderListCache_t.KeyType_t.JnxOverlay;
                this.mDrawOrder = aJnxTag.DrawOrder;
            }

            /// <summary>
            /// Builds three sub-items: an empty first cell tagged with the image for the key's
            /// kind, then the name, then the draw order as text. KML and JNX rows use different
            /// image types, and the item's image index is 0.
            /// </summary>
            public virtual System.Windows.Forms.ListViewItem CreateListViewItem(FolderDataListImageList_t aFolderDataListImageList)
            {
                int imageIndex;
                if (this.mType == OverlayDrawOrderListCache_t.KeyType_t.KmlOverlay)
                {
                    imageIndex = 9;
                }
                else
                {
                    imageIndex = 10;
                }
                FolderDataListImageList_t.ImageTypes_t eType = (FolderDataListImageList_t.ImageTypes_t)imageIndex;
                ImageSubItem_t imageSubItem = aFolderDataListImageList.GetImageSubItem(eType);
                ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[] { new ListViewItem.ListViewSubItem(), new ListViewItem.ListViewSubItem(), new ListViewItem.ListViewSubItem() };
                subItems[0].Text = string.Empty;
                subItems[0].Tag = imageSubItem;
                subItems[1].Text = this.mKey;
                subItems[2].Text = Convert.ToString(this.mDrawOrder);
                return new ListViewItem(subItems, 0);
            }

            /// <summary>
            /// Kind is not compared, so a KML and a JNX overlay with the same draw order and name
            /// are equal keys.
            /// </summary>
            public virtual int CompareTo(OverlayDrawOrderListCache_t.KeyTag_t aOther)
            {
                int num;
                int otherDrawOrder = aOther.mDrawOrder;
                int ownDrawOrder = this.mDrawOrder;
                if (ownDrawOrder < otherDrawOrder)
                {
                    num = -1;
                }
                else if (otherDrawOrder < ownDrawOrder)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // Negating reverses the draw order. For example, 5 against 2 gives 1, negated to
                // -1, so 5 sorts before 2. Equal orders fall through to a string.CompareTo on the
                // names.
                num = -num;
                if (num == 0)
                {
                    string otherKey = aOther.mKey;
                    num = this.mKey.CompareTo(otherKey);
                }
                return num;
            }

            public object OverlayTag
            {
                get
                {
                    return this.mOverlayTag;
                }
            }

            /// <summary>
            /// Changing Key, Type or DrawOrder on a key already in mCache alters how it compares
            /// without re-sorting the list.
            /// </summary>
            public string Key
            {
                get
                {
                    return this.mKey;
                }
                set
                {
                    this.mKey = value;
                }
            }

            public OverlayDrawOrderListCache_t.KeyType_t Type
            {
                get
                {
                    return this.mType;
                }
                set
                {
                    this.mType = value;
                }
            }

            public int DrawOrder
            {
                get
                {
                    return this.mDrawOrder;
                }
                set
                {
                    this.mDrawOrder = value;
                }
            }
        }

        /// <summary>
        /// Chooses the row image in CreateListViewItem and the cast used in GetOverlay.
        /// </summary>
        private enum KeyType_t
        {
            KmlOverlay,
            JnxOverlay
        }
    }
}
