namespace bc
{
	using System;
	using System.Runtime.InteropServices;
	
	class RouteStopsListCache_t : System.IDisposable
	{
		/// <summary>
		/// The Before and After events have no arguments, so listeners must query the cache for its
		/// current state.
		/// </summary>
		public event RouteStopsCacheChangedHandler DisplayCacheChanged;
		
		protected void raise_DisplayCacheChanged()
		{
			if (!ReferenceEquals(DisplayCacheChanged, null))
				DisplayCacheChanged();
		}
		
		public event RouteStopsCacheChangedHandler BeforeDisplayCacheChanged;
		
		protected void raise_BeforeDisplayCacheChanged()
		{
			if (!ReferenceEquals(BeforeDisplayCacheChanged, null))
				BeforeDisplayCacheChanged();
		}
		private System.Collections.Generic.List<CacheElement_t> mRouteStopsCache;
		private FolderDataListImageList_t mFolderDataListImageList;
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
				// Convert.ToInt32 on an int count has no effect on the value.
				return Convert.ToInt32(mRouteStopsCache.Count);
			}
		}
		
		/// <summary>
		/// The column flags are read-only here. These getters return whatever the flags hold and
		/// never change them.
		/// </summary>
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
		/// There is nothing to release yet. Dispose exists so owners can dispose the cache the same
		/// way as other disposable items.
		/// </summary>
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
