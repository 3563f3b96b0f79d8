namespace NativeInterop
{
	/// <summary>
	/// Sole owner of a native thumbnail: Reset frees the one it holds and takes the new one.
	/// </summary>
	internal unsafe class ThumbnailHandle : System.IDisposable
	{
		private Database.Thumbnail_t* mPtr;

		public Database.Thumbnail_t* Get()
		{
			return mPtr;
		}

		public void Reset(Database.Thumbnail_t* aPtr)
		{
			if (aPtr != mPtr)
			{
				Database.Thumbnail_t* vOld = mPtr;
				mPtr = aPtr;
				if (vOld != null)
				{
					Module1.delete(vOld);
				}
			}
		}

		public void Dispose()
		{
			Reset(null);
			System.GC.SuppressFinalize(this);
		}
	}
}
