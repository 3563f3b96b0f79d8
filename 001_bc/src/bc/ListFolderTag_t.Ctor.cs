namespace bc
{
	internal partial class ListFolderTag_t
	{
		/// <summary>
		/// A folder tag of the folder database takes its id and its folder's name (the native
		/// string at offset 8 of the folder record) and starts expanded, with no transfer and no
		/// data store; a folder of the library is ready at once.
		/// </summary>
		public unsafe ListFolderTag_t(NativeInterop.FolderDatabaseHandle aFolderDatabase, NativeInterop.IntHandle aId, NativeInterop.FolderHandle aFolder)
		{
			mFolderDatabase = aFolderDatabase;
			mId = *(int*)aId;
			mName = Module1.ToManagedStringOrNull((Standard.NativeString*)((byte*)(gfi.Folder_t*)aFolder + 8));
			mCollapsed = false;
			mHasPendingTransfer = false;
			mDataStore = new NativeInterop.DataStorePointer();
			SetIsReady(true);
		}
	}
}
