namespace NativeInterop
{
	/// <summary>
	/// Owner of a device's native file location (a path the device reads from or writes to); disposing frees it.
	/// </summary>
	internal unsafe class GeocacheVisitLog : System.IDisposable
	{
		private void* mPtr;

		public GeocacheVisitLog(void* aPtr)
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
