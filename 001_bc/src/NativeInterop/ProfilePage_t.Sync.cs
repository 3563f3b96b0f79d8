using System;
using System.Windows.Forms;
using ak;

namespace bc
{
	partial class ProfilePage_t
	{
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
				FillDataSelection(mDataSelection1, vEmpty, (int)mLowerProfile.YSeries1Type());
				FillDataSelection(mDataSelection2, vEmpty, (int)mLowerProfile.YSeries2Type());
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
