using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class TrackFilterDialog_t
	{
		/// <summary>
		/// The filter kinds in the order of their options (TrackFilterOptions_t.FilterType).
		/// </summary>
		internal enum FilterType_t
		{
			eTime,
			eDistance,
			eAuto,
			eDouglas
		}

		/// <summary>
		/// Opens on the last filter used; the selected points can be filtered only while the
		/// active track has a point selection.
		/// </summary>
		public TrackFilterDialog_t(Form aOwner) : base(aOwner)
		{
			InitializeComponent();
			mOptions = new TrackFilterOptions_t();
			bool vHasPoints = Module1.GetSelection().TrackHasSubSelection();
			mSelectedTrackPts.Enabled = vHasPoints;
			mSelectedTrackPts.Checked = vHasPoints;
			mEntireTrack.Checked = !vHasPoints;
			mDouglasFilterPoints.Maximum = DouglasFilterMax();
			mTime.Value = mOptions.TimeFilterThreshold;
			mDistance.Value = mOptions.DistanceFilterThreshold;
			mAutoPointsLevel.Value = Math.Max(mAutoPointsLevel.Minimum, Math.Min(mAutoPointsLevel.Maximum, mOptions.AutoFilterLevel));
			mDouglasFilterPoints.Value = Math.Min(mDouglasFilterPoints.Maximum, mOptions.DouglasFilterPoints);
			switch ((FilterType_t)mOptions.FilterType)
			{
				case FilterType_t.eDistance: mDistanceOption.Checked = true; break;
				case FilterType_t.eAuto: mAutoOption.Checked = true; break;
				case FilterType_t.eDouglas: mDouglasFilterOption.Checked = true; break;
				default: mTimeOption.Checked = true; break;
			}
			mTime.Enabled = mTimeOption.Checked;
			mDistance.Enabled = mDistanceOption.Checked;
			mAutoPointsLevel.Enabled = mAutoOption.Checked;
			mDouglasFilterPoints.Enabled = mDouglasFilterOption.Checked;
		}

		/// <summary>
		/// Keeps the choices for next time and filters the active track (or its selected points)
		/// with the chosen filter.
		/// </summary>
		private unsafe void HandleOkClicked(object sender, EventArgs e)
		{
			FilterType_t vType = mDistanceOption.Checked ? FilterType_t.eDistance
				: mAutoOption.Checked ? FilterType_t.eAuto
				: mDouglasFilterOption.Checked ? FilterType_t.eDouglas
				: FilterType_t.eTime;
			mOptions.FilterType = (int)vType;
			mOptions.TimeFilterThreshold = mTime.Value;
			mOptions.DistanceFilterThreshold = mDistance.Value;
			mOptions.AutoFilterLevel = mAutoPointsLevel.Value;
			mOptions.DouglasFilterPoints = (int)mDouglasFilterPoints.Value;
			mOptions.Save();

			double vValue;
			switch (vType)
			{
				case FilterType_t.eDistance: vValue = (double)mDistance.Value; break;
				case FilterType_t.eAuto: vValue = mAutoPointsLevel.Value; break;
				case FilterType_t.eDouglas: vValue = (double)mDouglasFilterPoints.Value; break;
				default: vValue = (double)mTime.Value; break;
			}
			Module1.FilterTrack(Module1.GetActiveData().ActiveTrack(), (int)vType, vValue, mSelectedTrackPts.Checked, mSaveOriginal.Checked);
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// How many points of the active track are selected: the most points a filter of the
		/// selection can keep.
		/// </summary>
		private int SelectionDifference()
		{
			return Module1.GetTrackSubSelectionSize();
		}
	}
}
