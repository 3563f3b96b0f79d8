/*
 * Wraps a native observer pointer in the dispose pattern. Dispose() releases managed resources and
 * suppresses finalization, while native resources are released only through the finalizer's
 * Dispose(false) call.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    partial class NativeWrapper2: IDisposable
	{
    private unsafe static void* mcFinalizedPtr;
		private unsafe ab.ThreadedBinaryDownloaderEventsObserver_t* mPtr;

unsafe public NativeWrapper2()
		{
			this.mPtr = null;
		}

		unsafe public void Reset()
		{
      Reset(null);
		}

		~NativeWrapper2()
		{
			Dispose(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose (Boolean disposing)
		{
			// The early return means an explicit Dispose never reaches ReleaseNativeResources.
			if (disposing)
			{
				ReleaseManagedResources();
				return;
			}
			ReleaseNativeResources();
		}

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }


		unsafe static NativeWrapper2()
		{
			mcFinalizedPtr = (void*)(-1);
		}
	}
}
