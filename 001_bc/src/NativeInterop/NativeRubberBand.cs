/*
 * Holds a pointer to a native RubberBandImpl_t and frees it through the dispose pattern: an
 * explicit Dispose takes the managed path, while Dispose(false) calls DisposeNative.
 */
using System;
namespace NativeInterop
{
	internal partial class NativeRubberBand : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.RubberBandImpl_t* mPtr;
		public unsafe NativeRubberBand()
		{
			this.mPtr = null;
		}
		public unsafe void Reset()
		{
			this.Reset(null);
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeNative();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		static unsafe NativeRubberBand()
		{
			// The static starts as the all-ones pointer value, which differs from null.
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
	}
}
