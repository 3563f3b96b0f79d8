namespace bc
{
	internal partial class ListFolderTag_t
	{
		/// <summary>
		/// Makes a new list in this folder of its folder database and registers its group; an
		/// empty name lets the database choose one.
		/// </summary>
		public unsafe DisplayGroup_t CreateList(bool aUserAdded, string aName)
		{
			int vId = Module1.CreateFolderList(mFolderDatabase, mId, aName);
			DisplayGroup_t vList = Module1.GetListGroup(mFolderDatabase, &vId);
			if (vList != null)
			{
				vList.SetParent(this);
				Module1.GetDisplayGroupManager().AddDisplayGroup(vList, aUserAdded);
			}
			return vList;
		}

		/// <summary>
		/// Makes a new folder inside this folder and registers its group.
		/// </summary>
		public unsafe ListFolderTag_t CreateListFolder(bool aUserAdded)
		{
			int vId = Module1.CreateFolderListFolder(mFolderDatabase, mId, string.Empty);
			ListFolderTag_t vFolder = Module1.GetListFolderGroup(mFolderDatabase, &vId) as ListFolderTag_t;
			if (vFolder != null)
			{
				vFolder.SetParent(this);
				Module1.GetDisplayGroupManager().AddDisplayGroup(vFolder, aUserAdded);
			}
			return vFolder;
		}
	}

	internal partial class ListTag_t
	{
		/// <summary>
		/// Makes a new folder under this list (the library root, whose id is -1, takes them) and
		/// registers its group.
		/// </summary>
		public unsafe ListFolderTag_t CreateListFolder(bool aUserAdded)
		{
			int vId = Module1.CreateFolderListFolder(mFolderDatabase, mId, string.Empty);
			ListFolderTag_t vFolder = Module1.GetListFolderGroup(mFolderDatabase, &vId) as ListFolderTag_t;
			if (vFolder != null)
			{
				vFolder.SetParent(this);
				Module1.GetDisplayGroupManager().AddDisplayGroup(vFolder, aUserAdded);
			}
			return vFolder;
		}

		/// <summary>
		/// An adventure from a device lands in a new list named after it when this is the library
		/// root (the one list that takes children), as in a list folder; another list takes its
		/// data itself.
		/// </summary>
		private DisplayGroup_t AddAdventure(AdventureDevice_t aSource)
		{
			return CanCreateChild ? CreateChild(aSource.Name) : this;
		}

		/// <summary>
		/// Makes a new list under the library root (the one list that takes children) and
		/// registers its group; an empty name lets the database choose one. Another list makes none.
		/// </summary>
		public override unsafe DisplayGroup_t CreateChild(string aBaseName)
		{
			if (!CanCreateChild)
			{
				return null;
			}
			int vId = Module1.CreateFolderList(mFolderDatabase, mId, aBaseName);
			DisplayGroup_t vList = Module1.GetListGroup(mFolderDatabase, &vId);
			if (vList != null)
			{
				vList.SetParent(this);
				Module1.GetDisplayGroupManager().AddDisplayGroup(vList, true);
			}
			return vList;
		}
	}
}
