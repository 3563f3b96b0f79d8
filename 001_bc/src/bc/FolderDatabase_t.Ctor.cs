namespace bc
{
	internal partial class FolderDatabase_t
	{
		/// <summary>
		/// Built once by Singleton_t: the library's folder database (32 bytes) over the library's
		/// database, with no device, and its "Library" group, which Initialize registers. The
		/// all-data group's handle (at 28, read by AllData) is made with it and is filled when the
		/// database is populated.
		/// </summary>
		private unsafe FolderDatabase_t()
		{
			FolderDatabaseImpl_t* vMemory = (FolderDatabaseImpl_t*)Module1.@new(32u);
			bool vConstructed = false;
			try
			{
				mImpl = Module1.ConstructFolderDatabase(vMemory, Module1.GetLibraryDatabase(), null);
				vConstructed = true;
			}
			finally
			{
				if (!vConstructed)
				{
					Module1.delete(vMemory);
				}
			}
			mGroup = new GroupTag_t("Library");
		}
	}
}
