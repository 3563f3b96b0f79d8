namespace bc
{
	using System;
	using System.Windows.Forms;

	internal partial class ListSelectionDialog_t
	{
		/// <summary>
		/// Lets the user pick a list of aDestinationFolder, or name a new list to be made in it.
		/// </summary>
		public ListSelectionDialog_t(Form aOwner, ListFolderTag_t aDestinationFolder) : base(aOwner)
		{
			InitializeComponent();
			mDestinationFolder = aDestinationFolder;
			if (aDestinationFolder.Children != null)
			{
				foreach (DisplayGroup_t vChild in aDestinationFolder.Children)
				{
					if (vChild is ListTag_t)
					{
						mExistingListCombo.Items.Add(vChild);
					}
				}
			}
			bool vHasLists = mExistingListCombo.Items.Count > 0;
			if (vHasLists)
			{
				mExistingListCombo.SelectedIndex = 0;
			}
			mExistingListButton.Enabled = vHasLists;
			mExistingListCombo.Enabled = vHasLists;
			mExistingListButton.Checked = vHasLists;
			mNewListButton.Checked = !vHasLists;
		}

		/// <summary>
		/// The chosen list, or a new list of the typed name, becomes DisplayGroup. With no list
		/// chosen and no name typed the dialog stays open.
		/// </summary>
		private void HandleOKButtonClick(object sender, EventArgs e)
		{
			if (mExistingListButton.Checked)
			{
				mDisplayGroup = mExistingListCombo.SelectedItem as DisplayGroup_t;
			}
			else if (mNewListTextBox.Text.Trim().Length > 0)
			{
				mDisplayGroup = mDestinationFolder.CreateChild(mNewListTextBox.Text.Trim());
			}
			if (mDisplayGroup != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void ReleaseResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
