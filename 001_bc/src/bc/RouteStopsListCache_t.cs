/*
 * Caches the rows of the route stops list. Fill makes one empty slot per via point of the active
 * route, and GetItem builds a slot's ListViewItem from the route's stop display item the first
 * time that row is requested, then reuses it. Building rows turns on the optional column flags, so
 * the flags reflect only rows already built.
 */
namespace bc
{
	using System;
	using System.Runtime.InteropServices;
	
	class RouteStopsListCache_t : System.IDisposable
	{
		public event RouteStopsCacheChangedHandler DisplayCacheChanged;
		
		protected void raise_DisplayCacheChanged()
		{
			// Raises only when a handler is attached; with none, the event field is null.
			if (!ReferenceEquals(DisplayCacheChanged, null))
				DisplayCacheChanged();
		}
		
		public event RouteStopsCacheChangedHandler BeforeDisplayCacheChanged;
		
		protected void raise_BeforeDisplayCacheChanged()
		{
			if (!ReferenceEquals(BeforeDisplayCacheChanged, null))
				BeforeDisplayCacheChanged();
		}
		/// <summary>
		/// One element per row; each keeps its stop index and, once built, its item.
		/// </summary>
		private System.Collections.Generic.List<CacheElement_t> mRouteStopsCache;
		private FolderDataListImageList_t mFolderDataListImageList;
		/// <summary>
		/// Each Show flag starts false and is only ever set to true, by CreateListViewItem.
		/// </summary>
		private bool mShowTimeColumn;
		private bool mShowTotalTimeColumn;
		private bool mShowElevationColumn;
		private bool mShowAscent;
		private bool mShowDescent;
		// Methods 
		public RouteStopsListCache_t()
		{
			mRouteStopsCache = new System.Collections.Generic.List<CacheElement_t>();
			mFolderDataListImageList = new FolderDataListImageList_t();
		}
		
		// Properties 
		public int Count
		{
			get
			{
				return Convert.ToInt32(mRouteStopsCache.Count);
			}
		}
		
		public bool ShowTimeColumn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowTimeColumn;
			}
		}
		
		public bool ShowTotalTimeColumn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowTotalTimeColumn;
			}
		}
		
		public bool ShowElevationColumn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowElevationColumn;
			}
		}
		
		public bool ShowAscent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowAscent;
			}
		}
		
		public bool ShowDescent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mShowDescent;
			}
		}
		
		/// <summary>
		/// One slot per stop of the active route; the rows are built when first asked for.
		/// Listeners hear before the old rows go and after the new slots stand.
		/// </summary>
		public unsafe void Fill()
		{
			raise_BeforeDisplayCacheChanged();
			mRouteStopsCache.Clear();
			// With no known active route the cache stays empty and Count is 0.
			if (Module1.GetActiveGroup().ActiveRouteIsKnown())
			{
				int count = RouteTag_t.Route(Module1.GetActiveGroup().ActiveRouteId()).ViaCount;
				for (int index = 0; index < count; index++)
				{
					mRouteStopsCache.Add(new CacheElement_t((uint)index));
				}
			}
			raise_DisplayCacheChanged();
		}

		public unsafe System.Windows.Forms.ListViewItem GetItem(int aIndex)
		{
			// aIndex must be within 0 to Count-1, or the list indexer throws.
			CacheElement_t element = mRouteStopsCache[aIndex];
			// Built once; later calls return the same item until Fill clears the slots.
			if (element.Item == null)
			{
				element.Item = CreateListViewItem(RouteTag_t.Route(Module1.GetActiveGroup().ActiveRouteId()), (int)element.Index);
			}
			return element.Item;
		}

		/// <summary>
		/// The image, the owner-drawn name, then the columns in the order of the list's headers
		/// (leg length, leg time, total distance, total time, heading, position, elevation, ascent,
		/// descent). An optional column is shown once any row has text for it.
		/// </summary>
		private System.Windows.Forms.ListViewItem CreateListViewItem(RouteTag_t aRoute, int aIndex)
		{
			RouteStopIntf_t stop = aRoute.GetStopDisplayItem(aIndex);
			System.Collections.Generic.List<System.Windows.Forms.ListViewItem.ListViewSubItem> subItems = new System.Collections.Generic.List<System.Windows.Forms.ListViewItem.ListViewSubItem>();
			System.Windows.Forms.ListViewItem.ListViewSubItem imageSubItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
			// The first cell holds no text; its ImageSubItem_t tag carries the stop's image.
			imageSubItem.Tag = new ImageSubItem_t(stop.Image);
			subItems.Add(imageSubItem);
			RouteStopSubItem_t nameSubItem = new RouteStopSubItem_t(aRoute);
			nameSubItem.Text = stop.Text;
			subItems.Add(nameSubItem);
			// An empty string still adds its cell, so every row has 11 sub-items: the image, the
			// name and these 9.
			foreach (string text in new string[] { stop.LegLengthString, stop.LegTimeString, stop.TotalDistanceString, stop.TotalTimeString, stop.HeadingString, stop.PositionString, stop.ElevationString, stop.AscentString, stop.DescentString })
			{
				System.Windows.Forms.ListViewItem.ListViewSubItem subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				subItem.Text = text;
				subItems.Add(subItem);
			}
			// |= keeps a flag on once any built row had a value: leg times "", "", "0:05" turn it
			// on at the third row.
			mShowTimeColumn |= !string.IsNullOrEmpty(stop.LegTimeString);
			mShowTotalTimeColumn |= !string.IsNullOrEmpty(stop.TotalTimeString);
			mShowElevationColumn |= !string.IsNullOrEmpty(stop.ElevationString);
			mShowAscent |= !string.IsNullOrEmpty(stop.AscentString);
			mShowDescent |= !string.IsNullOrEmpty(stop.DescentString);
			// The stop goes in Tag, where RouteStopSubItem_t.Draw looks for a RouteStopItem_t to
			// draw trip data from.
			System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(subItems.ToArray(), 0);
			item.Tag = stop;
			return item;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
