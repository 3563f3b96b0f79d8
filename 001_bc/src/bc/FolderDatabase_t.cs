namespace bc
{
    /// <summary>
    /// Process-wide folder database. Initialize must run before AllData is read.
    /// </summary>
    internal partial class FolderDatabase_t : NativeInterop.Singleton_t<FolderDatabase_t>
    {
        /// <summary>
        /// The group is registered with the display group manager before the native database is
        /// initialized and filled.
        /// </summary>
        public unsafe void Initialize()
        {
            Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);
            Module1.InitializeFolderDatabase(mImpl);
            Module1.PopulateFolderDatabase(mImpl);
        }
        public DisplayGroup_t Group
        {
            get
            {
                return mGroup;
            }
        }
        public unsafe DisplayGroup_t AllData
        {
            get
            {
                return Module1.GetListDisplayGroup(mImpl);
            }
        }

        /// <summary>
        /// The display group of the folder with the id, or null when the database has none.
        /// </summary>
        public unsafe ListFolderTag_t ListFolder(int aFolderId)
        {
            return Module1.GetListFolderGroup(mImpl, &aFolderId) as ListFolderTag_t;
        }

        /// <summary>
        /// The display group of the list with the id, or null when the database has none.
        /// </summary>
        public unsafe ListTag_t List(int aListId)
        {
            return Module1.GetListGroup(mImpl, &aListId) as ListTag_t;
        }

        private unsafe FolderDatabaseImpl_t* mImpl;
        private DisplayGroup_t mGroup;
    }
}
