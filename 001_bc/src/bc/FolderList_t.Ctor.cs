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

		/// <summary>
		/// The list leaves the managers' events (Unregister) and its timers stop with it.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				Unregister();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(aDisposing);
		}
	}
}
