namespace bc
{
	partial class GeneralOptionPanel_t
	{
		public override string Text { get { return "General"; } }
		public override string Description { get { return "General"; } }

		/// <summary>
		/// The general options as designed, showing the user's settings: the libraries known (the
		/// current one picked, which sets the library buttons), online search and the Alt editing
		/// options.
		/// </summary>
		public GeneralOptionPanel_t()
		{
			InitializeComponent();
			ApplicationOptions_t vOptions = Module1.GetUserSettings().ApplicationOptions;
			if (vOptions.UserDatabaseNames != null)
			{
				foreach (string vName in vOptions.UserDatabaseNames.Keys)
				{
					mDatabaseDropDown.Items.Add(vName);
				}
			}
			if (vOptions.CurrentDatabaseName != null && !mDatabaseDropDown.Items.Contains(vOptions.CurrentDatabaseName))
			{
				mDatabaseDropDown.Items.Add(vOptions.CurrentDatabaseName);
			}
			mDatabaseDropDown.SelectedItem = vOptions.CurrentDatabaseName;
			HandleSelectedDatabaseIndexChanged(this, System.EventArgs.Empty);
			mAllowOnlineSearchCheckBox.Checked = Module1.GetUserSettings().AllowOnlineSearch;
			mUseAltToEditCheckBox.Checked = vOptions.UseAltToEditInHandTool;
			mShowNoAltWarning.Checked = vOptions.AllowUseAltToEditWarning;
		}
	}
}
