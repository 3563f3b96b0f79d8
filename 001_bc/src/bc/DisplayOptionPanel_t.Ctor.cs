namespace bc
{
	partial class DisplayOptionPanel_t
	{
		public override string Text { get { return "Display"; } }
		public override string Description { get { return "Display"; } }

		/// <summary>
		/// The display options as designed, the map tooltip choices showing the user's options
		/// (the delay kept within the control's range).
		/// </summary>
		public DisplayOptionPanel_t()
		{
			InitializeComponent();
			ApplicationOptions_t vOptions = Module1.GetUserSettings().ApplicationOptions;
			mToolTipCheckBox.Checked = vOptions.DisplayMapTooltip;
			mDelayControl.Value = System.Math.Min(mDelayControl.Maximum, System.Math.Max(mDelayControl.Minimum, vOptions.MapTooltipDelay));
			mDelayControl.Enabled = mToolTipCheckBox.Checked;
		}
	}
}
