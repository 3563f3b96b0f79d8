using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class AdmFileSelectionDialog_t
	{
		/// <summary>
		/// Lets the user pick one of the device group's ADM files, or name a new one to be made
		/// in it.
		/// </summary>
		public AdmFileSelectionDialog_t(Form aOwner, GroupTag_t aParent) : base(aOwner)
		{
			InitializeComponent();
			mParent = aParent;
			mDefaultName = string.Empty;
			if (aParent.Children != null)
			{
				foreach (DisplayGroup_t vChild in aParent.Children)
				{
					mExistingListCombo.Items.Add(vChild);
				}
			}
			bool vHasFiles = mExistingListCombo.Items.Count > 0;
			if (vHasFiles)
			{
				mExistingListCombo.SelectedIndex = 0;
			}
			mExistingListButton.Enabled = vHasFiles;
			mExistingListCombo.Enabled = vHasFiles;
			mExistingListButton.Checked = vHasFiles;
			mNewListButton.Checked = !vHasFiles;
		}

		/// <summary>
		/// The chosen file, or a new one of the typed name, becomes DisplayGroup. With nothing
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
				mDisplayGroup = mParent.CreateChild(mNewListTextBox.Text.Trim());
			}
			if (mDisplayGroup != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
