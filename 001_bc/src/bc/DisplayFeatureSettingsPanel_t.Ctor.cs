namespace bc
{
	partial class DisplayFeatureSettingsPanel_t
	{
		/// <summary>
		/// The display feature and reset groups as designed, holding no display feature list until
		/// ChangeDisplayFeatureSettings hands one over.
		/// </summary>
		public unsafe DisplayFeatureSettingsPanel_t()
		{
			InitializeComponent();
			mDisplayFeatureList = new NativeInterop.NativeOwner(null);
		}
	}
}
