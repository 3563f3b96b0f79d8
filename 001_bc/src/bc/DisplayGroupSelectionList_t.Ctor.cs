namespace bc
{
	internal partial class DisplayGroupSelectionList_t
	{
		/// <summary>
		/// The group list starts with nothing ignored and no rows, showing its groups flat until
		/// told otherwise.
		/// </summary>
		public DisplayGroupSelectionList_t()
		{
			mIgnoreList = new System.Collections.Generic.List<DisplayGroup_t>();
			mItemsDictionary = new System.Collections.Generic.Dictionary<System.Guid, FolderListItem_t>();
			mShowFlatGroups = true;
			InitializeComponent();
		}

		/// <summary>
		/// The row of a display group, kept by group id so that Populate finds it again and rows
		/// find their parents.
		/// </summary>
		private DisplayGroupSelectionListItem_t NewItem(DisplayGroup_t aGroup)
		{
			DisplayGroupSelectionListItem_t vItem = new DisplayGroupSelectionListItem_t(aGroup, mItemsDictionary);
			mItemsDictionary[aGroup.Id] = vItem;
			return vItem;
		}

		/// <summary>
		/// Lists, list folders and devices show their unselected icon (ChangeItemSelectedState
		/// changes it when selected).
		/// </summary>
		private DisplayGroupSelectionListItem_t Create(ListTag_t aList)
		{
			DisplayGroupSelectionListItem_t vItem = NewItem(aList);
			vItem.ImageIndex = Module1.GetListImageIndex(aList, mFolderImages, false, false);
			return vItem;
		}

		private DisplayGroupSelectionListItem_t Create(ListFolderTag_t aListFolder)
		{
			DisplayGroupSelectionListItem_t vItem = NewItem(aListFolder);
			vItem.ImageIndex = Module1.GetListImageIndex(aListFolder, mFolderImages, false, false);
			return vItem;
		}

		private DisplayGroupSelectionListItem_t Create(Device_t aDevice)
		{
			DisplayGroupSelectionListItem_t vItem = NewItem(aDevice);
			vItem.ImageIndex = Module1.GetDeviceImageIndex(aDevice, mFolderImages, false, false);
			return vItem;
		}

		private DisplayGroupSelectionListItem_t Create(Adventure_t aAdventure)
		{
			DisplayGroupSelectionListItem_t vItem = NewItem(aAdventure);
			vItem.ImageIndex = mFolderImages.Images.IndexOfKey("Adventure.png");
			return vItem;
		}

		/// <summary>
		/// Group headings (Library, Devices, a device's own group) have no icon.
		/// </summary>
		private DisplayGroupSelectionListItem_t Create(GroupTag_t aGroup)
		{
			return NewItem(aGroup);
		}
	}
}
