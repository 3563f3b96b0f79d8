namespace NativeInterop
{
	/// <summary>
	/// Owner of a native observer that forwards native events to a managed control; disposing frees it.
	/// </summary>
	internal unsafe class ObserverRef : System.IDisposable
	{
		private void* mPtr;

		public ObserverRef(void* aPtr)
		{
			mPtr = aPtr;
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
