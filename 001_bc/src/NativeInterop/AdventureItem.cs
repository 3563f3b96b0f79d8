// The main window's auto-save worker names the adventure item asl.
global using asl = NativeInterop.AdventureItem;

namespace NativeInterop
{
	/// <summary>
	/// Owner of one native adventure that has changes to write; disposing frees it.
	/// </summary>
	internal unsafe class AdventureItem : System.IDisposable
	{
		private void* mPtr;

		public AdventureItem(void* aPtr)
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
