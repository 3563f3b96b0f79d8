/*
 * Four structs each carry one raw native pointer, given to the constructor and returned unchanged
 * by an implicit conversion, so the pointer can go where pointer types can't, such as a generic
 * argument. None of them checks, frees or owns what it points at, and a default instance holds a
 * null pointer.
 */
namespace NativeInterop
{
	internal struct FolderDatabaseHandle
	{
		private unsafe bc.FolderDatabaseImpl_t* mValue;

		public unsafe FolderDatabaseHandle(bc.FolderDatabaseImpl_t* aValue)
		{
			mValue = aValue;
		}

		public static unsafe implicit operator bc.FolderDatabaseImpl_t*(FolderDatabaseHandle aHandle)
		{
			return aHandle.mValue;
		}
	}

	internal struct IntHandle
	{
		private unsafe int* mValue;

		public unsafe IntHandle(int* aValue)
		{
			mValue = aValue;
		}

		public static unsafe implicit operator int*(IntHandle aHandle)
		{
			return aHandle.mValue;
		}
	}

	internal struct FolderHandle
	{
		private unsafe gfi.Folder_t* mValue;

		public unsafe FolderHandle(gfi.Folder_t* aValue)
		{
			mValue = aValue;
		}

		public static unsafe implicit operator gfi.Folder_t*(FolderHandle aHandle)
		{
			return aHandle.mValue;
		}
	}

	internal struct ListHandle
	{
		private unsafe gfi.List_t* mValue;

		public unsafe ListHandle(gfi.List_t* aValue)
		{
			mValue = aValue;
		}

		public static unsafe implicit operator gfi.List_t*(ListHandle aHandle)
		{
			return aHandle.mValue;
		}
	}
}
