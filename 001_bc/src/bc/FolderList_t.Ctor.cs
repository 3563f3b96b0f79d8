namespace bc
{
	internal partial class FolderList_t
	{
		/// <summary>
		/// The group list starts with no groups listed (Initialize fills it), its context menu as
		/// designed, and a bold menu font for the default action.
		/// </summary>
		public FolderList_t()
		{
			mItemsDictionary = new System.Collections.Generic.Dictionary<System.Guid, FolderListItem_t>();
			InitializeComponent();
			mContextMenuBoldFont = new System.Drawing.Font(mContextMenu.Font, System.Drawing.FontStyle.Bold);
		}
	}
}
