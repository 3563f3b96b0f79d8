namespace bc
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	class RouteStopSubItem_t : ListViewItem.ListViewSubItem, System.IDisposable
	{
		private RouteIntf_t mRoute;
		private int mTextWidth;
		// Methods 
		public RouteStopSubItem_t(RouteIntf_t aRoute)
		{
			this.mRoute = aRoute;
			// The text width starts at zero until something sets mTextWidth.
			this.mTextWidth = 0;
		}
		
		// Properties 
		public int TextWidth
		{
			get
			{
				return this.mTextWidth;
			}
		}
		
		// Methods 
		private void ReleaseRoute()
		{
			// Drops only the reference; the route itself is not disposed here, since this sub-item
			// does not own it.
			this.mRoute = null;
		}
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseRoute();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
