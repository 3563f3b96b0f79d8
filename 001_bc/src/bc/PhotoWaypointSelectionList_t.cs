using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The photo waypoints of a display group (or of one photo stack in it), one row each, the
	/// item's tag being the waypoint the engine names.
	/// </summary>
	internal class PhotoWaypointSelectionList_t : ListView
	{
		public PhotoWaypointSelectionList_t()
		{
			View = View.List;
			FullRowSelect = true;
			HideSelection = false;
		}

		public void Display(Guid aDisplayGroupId)
		{
			List<TagPair> vWaypoints = new List<TagPair>();
			Module1.GetPhotoWaypoints(aDisplayGroupId, vWaypoints);
			Fill(vWaypoints);
		}

		public void Display(Guid aDisplayGroupId, uint aStackId)
		{
			List<TagPair> vWaypoints = new List<TagPair>();
			Module1.GetPhotoStackWaypoints(aDisplayGroupId, aStackId, vWaypoints);
			Fill(vWaypoints);
		}

		/// <summary>The waypoint of the selected row, or null.</summary>
		public object SelectedWaypoint
		{
			get { return SelectedItems.Count > 0 ? SelectedItems[0].Tag : null; }
		}

		private void Fill(List<TagPair> aWaypoints)
		{
			BeginUpdate();
			Items.Clear();
			foreach (TagPair vWaypoint in aWaypoints)
			{
				ListViewItem vItem = new ListViewItem(vWaypoint.Second);
				vItem.Tag = vWaypoint.First;
				Items.Add(vItem);
			}
			EndUpdate();
		}
	}
}
