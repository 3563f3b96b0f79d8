/*
 * Keeps the KML remaining-downloads container created empty by OverlayDataDownloader_t, which
 * hands it to Module1 for queueing, cancelling and clearing. Dispose(bool) chooses DestroyPointer
 * or FinalizePointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class KmlDownloadsRemainingHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe Standard.aif* mPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe KmlDownloadsRemainingHandle()
		{
			// A value of -1, distinct from null, stored per type.
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe KmlDownloadsRemainingHandle(Standard.aif* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}
