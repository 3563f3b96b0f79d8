namespace bc
{
	partial class DisplayOptionPanel_t
	{
		public override string Text { get { return "Display"; } }
		public override string Description { get { return "Display"; } }

		/// <summary>
		/// The map tooltip choices show the user's options (the delay kept within the control's
		/// range), the map display choices those the map keeps (as designed until OK first hands
		/// them over), the elevation exaggeration a percentage from true scale to tenfold.
		/// </summary>
		public DisplayOptionPanel_t()
		{
			InitializeComponent();
			ApplicationOptions_t vOptions = Module1.GetUserSettings().ApplicationOptions;
			mToolTipCheckBox.Checked = vOptions.DisplayMapTooltip;
			mDelayControl.Value = System.Math.Min(mDelayControl.Maximum, System.Math.Max(mDelayControl.Minimum, vOptions.MapTooltipDelay));
			mDelayControl.Enabled = mToolTipCheckBox.Checked;
			m3DMeshElevationExaggeration.Maximum = 1000;
			m3DMeshElevationExaggeration.Minimum = 100;
			int vQuality, vLabelQuantity, vIconSize, vRouteWidth, vTrackWidth;
			double vExaggeration;
			if (Module1.GetMapDisplayOptions(out vQuality, out vLabelQuantity, out vIconSize, out vRouteWidth, out vTrackWidth, out mHfont, out vExaggeration))
			{
				mQuality.Value = vQuality;
				mLabelQuantity.Value = vLabelQuantity;
				mIconSize.Value = vIconSize;
				mRouteWidth.Value = vRouteWidth;
				mTrackWidth.Value = vTrackWidth;
				m3DMeshElevationExaggeration.Value = (decimal)vExaggeration;
			}
		}
	}
}
