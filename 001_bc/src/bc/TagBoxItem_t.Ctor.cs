using System.Windows.Forms;

namespace bc
{
	partial class TagBoxItem_t
	{
		/// <summary>
		/// One tag of a tag box: its text (the pair's second) beside its remove button, sized to
		/// fit. Items start not clickable and with the remove button shown.
		/// </summary>
		public TagBoxItem_t(NativeInterop.TagPair aTag)
		{
			mTag = aTag;
			mLabel.Text = aTag.Second;
			mLabel.AutoSize = true;
			mLabel.Anchor = AnchorStyles.Left;
			mRemoveButton.Anchor = AnchorStyles.Left;
			mRemoveButton.Click += new System.EventHandler(HandleRemoveClick);
			mLayout.AutoSize = true;
			mLayout.ColumnCount = 2;
			mLayout.RowCount = 1;
			mLayout.Controls.Add(mLabel, 0, 0);
			mLayout.Controls.Add(mRemoveButton, 1, 0);
			mLayout.Size = mLayout.PreferredSize;
			Controls.Add(mLayout);
			AutoSize = true;
			Size = PreferredSize;
		}
	}
}
