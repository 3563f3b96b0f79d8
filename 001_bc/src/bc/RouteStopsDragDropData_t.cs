/*
 * Holds the selected ListViewItem references in a new list, so later changes to the source
 * collection do not alter Items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace bc
{
	class RouteStopsDragDropData_t
	{
		public RouteStopsDragDropData_t( IList aSelectedItems )
		{
			mItemList = new List<ListViewItem>( aSelectedItems.Count );
			foreach( ListViewItem Item in aSelectedItems )
			{
				mItemList.Add( Item );
			}
		}
		
		public IList<ListViewItem> Items
		{
			get
			{
				return mItemList;
			}
		}
		
		IList<ListViewItem> mItemList;
	}
}
