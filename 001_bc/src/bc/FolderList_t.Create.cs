namespace bc
{
	partial class FolderList_t
	{
		/// <summary>
		/// The row of a display group, kept by group id so that Populate finds it again and rows
		/// find their parents.
		/// </summary>
		private FolderListItem_t NewItem(DisplayGroup_t aGroup)
		{
			FolderListItem_t vItem = new FolderListItem_t(aGroup, mItemsDictionary);
			mItemsDictionary[aGroup.Id] = vItem;
			return vItem;
		}

		/// <summary>
		/// Lists and list folders show their folder icon (unselected, as ChangeItemSelectedState
		/// changes it when selected).
		/// </summary>
		private FolderListItem_t Create(ListTag_t aList)
		{
			FolderListItem_t vItem = NewItem(aList);
			vItem.ImageIndex = Module1.GetListFolderImageIndex(aList, mFolderImages, false, true);
			return vItem;
		}

		private FolderListItem_t Create(ListFolderTag_t aListFolder)
		{
			FolderListItem_t vItem = NewItem(aListFolder);
			vItem.ImageIndex = Module1.GetListFolderImageIndex(aListFolder, mFolderImages, false, true);
			return vItem;
		}

		private FolderListItem_t Create(Device_t aDevice)
		{
			FolderListItem_t vItem = NewItem(aDevice);
			vItem.ImageIndex = Module1.GetDeviceFolderImageIndex(aDevice, mFolderImages, false, true);
			return vItem;
		}

		private FolderListItem_t Create(Adventure_t aAdventure)
		{
			FolderListItem_t vItem = NewItem(aAdventure);
			vItem.ImageIndex = mFolderImages.Images.IndexOfKey("Adventure.png");
			return vItem;
		}

		/// <summary>
		/// Group headings (Library, Adventures, ...) and information rows have no icon.
		/// </summary>
		private FolderListItem_t Create(GroupTag_t aGroup)
		{
			return NewItem(aGroup);
		}

		private FolderListItem_t Create(InfoTag_t aInfo)
		{
			return NewItem(aInfo);
		}
	}
}
