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
			GroupChoice_t.Offer(aDestinationFolder.Children?.FindAll(vChild => vChild is ListTag_t), mExistingListCombo, mExistingListButton, mNewListButton);
		}

		/// <summary>
		/// The chosen list, or a new list of the typed name, becomes DisplayGroup. With no list
		/// chosen and no name typed the dialog stays open.
		/// </summary>
		private void HandleOKButtonClick(object sender, EventArgs e)
		{
			mDisplayGroup = GroupChoice_t.Pick(mExistingListButton, mExistingListCombo, mNewListTextBox, mDestinationFolder.CreateChild);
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
