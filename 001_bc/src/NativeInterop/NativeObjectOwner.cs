namespace NativeInterop
{
	/// <summary>
	/// Sole owner of a native object the code keeps as an untyped pointer: Get hands it out,
	/// disposing frees it (through delete). The owners of adventures, adventure lists, device file
	/// locations and observers are this, each under its own name.
	/// </summary>
	internal unsafe class NativeObjectOwner : System.IDisposable
	{
		private void* mPtr;

		public NativeObjectOwner(void* aPtr)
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
