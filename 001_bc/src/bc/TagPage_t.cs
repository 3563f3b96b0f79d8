using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The properties dialog's page of the lists that hold the shown item: a UserDataTagList
	/// filling the page, bound to the item the page manager shows.
	/// </summary>
	internal class TagPage_t : NativeInterop.ClearableTabPage_t
	{
		private UserDataTagList mTagList;

		public TagPage_t()
		{
			mTagList = new UserDataTagList();
			mTagList.Dock = DockStyle.Fill;
			Name = "mTagPage";
			Text = "Lists";
			Controls.Add(mTagList);
		}

		public void Bind(WaypointTag_t aWaypoint)
		{
			mTagList.Bind(aWaypoint);
		}

		public void Bind(TrackTag_t aTrack)
		{
			mTagList.Bind(aTrack);
		}

		public void Bind(RouteIntf_t aRoute)
		{
			mTagList.Bind(aRoute);
		}

		public void Bind(KmlOverlayTag_t aOverlay)
		{
			mTagList.Bind(aOverlay);
		}

		public void Bind(JnxOverlayTag_t aOverlay)
		{
			mTagList.Bind(aOverlay);
		}

		public override void ClearControl()
		{
			mTagList.ClearControl();
		}
	}
}
