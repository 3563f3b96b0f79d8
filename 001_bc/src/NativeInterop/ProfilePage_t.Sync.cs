using System;
using System.Windows.Forms;
using ak;

namespace bc
{
	partial class ProfilePage_t
	{
		/// <summary>
		/// The page as designed, with the upper and lower profile views in the container's two
		/// panels over the scroll bar (the upper one collapsed until zoomed); the profile
		/// controller draws into them, and the page follows the profiles it makes and clears.
		/// </summary>
		public ProfilePage_t()
		{
			InitializeComponent();
			mHScrollBar = new HScrollBar();
			mHScrollBar.Dock = DockStyle.Bottom;
			mUpperProfile = new ProfileUpperView_t();
			mUpperProfile.Dock = DockStyle.Fill;
			mLowerProfile = new ProfileLowerView_t();
			mLowerProfile.Dock = DockStyle.Fill;
			mProfileContainer.Panel1.Controls.Add(mUpperProfile);
			mProfileContainer.Panel2.Controls.Add(mLowerProfile);
			mProfileContainer.Panel2.Controls.Add(mHScrollBar);
			mProfileContainer.Panel1Collapsed = true;
			mProfileContainer.Initialize(mHScrollBar);
			mUpperProfile.Init(mProfileContainer, mHScrollBar);
			mLowerProfile.Init(mProfileContainer, mHScrollBar);
			Module1.GetProfileController().Initialize(this, mProfileContainer, mUpperProfile, mLowerProfile, mHScrollBar);
			Module1.GetProfileController().ProfileCreated += new EventHandler(HandleProfileCreated);
			Module1.GetProfileController().ProfileCleared += new EventHandler(HandleProfileCleared);
		}

		/// <summary>
		/// The page follows the profile: zoom is offered only while something is plotted and is
		/// checked while the upper plot shows; the two data boxes list the plot's Y series
		/// (YSeriesInfos, 32-byte entries between the begin and end pointers) with the series each
		/// plot shows selected. Their handlers are off while the lists are refilled, so no series is
		/// picked again from here.
		/// </summary>
		private unsafe void SyncControls()
		{
			bool vEmpty = Module1.GetProfileController().ProfileIsEmpty();
			mZoomProfile.Enabled = !vEmpty;
			mZoomProfile.Checked = !vEmpty && !mProfileContainer.Panel1Collapsed;

			mDataSelection1.SelectedIndexChanged -= HandleDataSelection1SelectedIndexChanged;
			mDataSelection2.SelectedIndexChanged -= HandleDataSelection2SelectedIndexChanged;
			try
			{
				FillDataSelection(mDataSelection1, vEmpty, vEmpty ? -1 : (int)mLowerProfile.YSeries1Type());
				FillDataSelection(mDataSelection2, vEmpty, vEmpty ? -1 : (int)mLowerProfile.YSeries2Type());
			}
			finally
			{
				mDataSelection1.SelectedIndexChanged += HandleDataSelection1SelectedIndexChanged;
				mDataSelection2.SelectedIndexChanged += HandleDataSelection2SelectedIndexChanged;
			}
		}

		private unsafe void FillDataSelection(ComboBox aBox, bool aEmpty, int aSelectedType)
		{
			aBox.Items.Clear();
			if (!aEmpty)
			{
				int* vInfos = (int*)mLowerProfile.YSeriesInfos();
				for (byte* vInfo = (byte*)vInfos[0]; vInfo < (byte*)vInfos[1]; vInfo += 32)
				{
					YDataComboBoxItem_t vItem = new YDataComboBoxItem_t((ProfilePlotBase_t.YSeriesInfo_t*)vInfo);
					aBox.Items.Add(vItem);
					if (vItem.mYSeriesType == aSelectedType)
					{
						aBox.SelectedItem = vItem;
					}
				}
			}
			aBox.Enabled = aBox.Items.Count > 0;
		}
	}
}
