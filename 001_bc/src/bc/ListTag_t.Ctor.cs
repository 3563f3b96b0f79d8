namespace bc
{
	internal partial class ListTag_t
	{
		/// <summary>
		/// A list tag of the folder database takes its id and its list's name (the native string
		/// at offset 8 of the list record) and starts with no transfer and no data store. Smart
		/// and unlisted lists are as the list record says; the root (id -1) and smart and unlisted
		/// lists cannot be renamed, deleted or duplicated, and a smart list takes no dropped data.
		/// A list of the library is ready at once (only devices wait for their data).
		/// </summary>
		public unsafe ListTag_t(NativeInterop.FolderDatabaseHandle aFolderDatabase, NativeInterop.IntHandle aId, NativeInterop.ListHandle aList)
		{
			mFolderDatabase = aFolderDatabase;
			mId = *(int*)aId;
			mName = Module1.ToManagedStringOrNull((Standard.NativeString*)((byte*)(gfi.List_t*)aList + 8));
			mIsSmartFolder = Module1.IsSmartList(aList);
			mIsUnlisted = Module1.IsUnlistedList(aList);
			mCanRename = mId != -1 && !mIsSmartFolder && !mIsUnlisted;
			mValidDropTarget = !mIsSmartFolder;
			mHasPendingTransfer = false;
			mDataStore = new NativeInterop.DataStorePointer();
			SetIsReady(true);
		}

		/// <summary>
		/// The list's own data store, made on first use (what is put in it is in its folder
		/// database's store too); the root list (id -1) shows all data of its folder database: the
		/// library's own store, or its device's.
		/// </summary>
		public override unsafe DataStore_t* DataStore
		{
			get
			{
				if (mId == -1)
				{
					return Module1.FolderDatabaseStore(mFolderDatabase);
				}
				if (mDataStore.Get() == null)
				{
					mDataStore.Reset(Module1.CreateListDataStore(mFolderDatabase));
				}
				return mDataStore.Get();
			}
		}
	}

	internal partial class ListFolderTag_t
	{
		/// <summary>
		/// The folder's contents changed: its data store is built again when next asked for.
		/// </summary>
		public unsafe void Invalidate()
		{
			mDataStore.Reset(null);
		}
	}
}
