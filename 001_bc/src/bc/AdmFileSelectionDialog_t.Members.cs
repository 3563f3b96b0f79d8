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
			GroupChoice_t.Offer(aParent.Children, mExistingListCombo, mExistingListButton, mNewListButton);
		}

		/// <summary>
		/// The chosen file, or a new one of the typed name, becomes DisplayGroup. With nothing
		/// chosen and no name typed the dialog stays open.
		/// </summary>
		private void HandleOKButtonClick(object sender, EventArgs e)
		{
			mDisplayGroup = GroupChoice_t.Pick(mExistingListButton, mExistingListCombo, mNewListTextBox, mParent.CreateChild);
			if (mDisplayGroup != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
