using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The balloon over a stack of photo waypoints at one spot: the stack's waypoints, the one
	/// picked becoming the selection.
	/// </summary>
	internal class PhotoWaypointSelectionBalloon_t : UserControl
	{
		private readonly PhotoWaypointSelectionList_t mList;

		public unsafe PhotoWaypointSelectionBalloon_t(Guid aDisplayGroupId, uint* aStackId, geo.Position_t* aPosition)
		{
			mList = new PhotoWaypointSelectionList_t();
			mList.MultiSelect = false;
			mList.Dock = DockStyle.Fill;
			mList.SelectedIndexChanged += HandleSelectedIndexChanged;
			Controls.Add(mList);
			Size = new System.Drawing.Size(220, 160);
			mList.Display(aDisplayGroupId, *aStackId);
		}

		private void HandleSelectedIndexChanged(object aSender, EventArgs aArgs)
		{
			object vWaypoint = mList.SelectedWaypoint;
			if (vWaypoint != null)
			{
				Module1.SelectPhotoWaypoint(vWaypoint);
			}
		}
	}
}
