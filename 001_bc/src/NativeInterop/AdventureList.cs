namespace NativeInterop
{
	/// <summary>
	/// Owner of the native list of adventures that can be made from a set of tracks; the creation wizard reads it and the owner frees it.
	/// </summary>
	internal unsafe class AdventureList : System.IDisposable
	{
		private void* mPtr;

		public AdventureList(void* aPtr)
		{
			mPtr = aPtr;
		}

		public void* Get()
		{
			return mPtr;
		}

		public void Dispose()
		{
			void* vPtr = mPtr;
			mPtr = null;
			if (vPtr != null)
			{
				Module1.delete(vPtr);
			}
			System.GC.SuppressFinalize(this);
		}
	}
}
