using NativeInterop;

namespace bc
{
	internal unsafe partial class Application_t
	{
		/// <summary>
		/// Made once, through Instance. Nothing in this program makes a native shutdown
		/// synchronizer, so the handle starts empty; copies read through ShutdownSynchronizer
		/// hold the same empty pointer, and Dispose releases nothing.
		/// </summary>
		private Application_t()
		{
			mShutdownSynchronizer = new SynchronizerHandle((Threading.Synchronizer_t*)null);
		}
	}
}
