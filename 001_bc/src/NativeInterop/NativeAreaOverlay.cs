/*
 * Holds a pointer to a native MapDisplay tool area. Reset() passes null to the Reset overload.
 * Dispose(bool) calls DestroyTarget on explicit disposal and FinalizeTarget otherwise.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
	internal partial class NativeAreaOverlay : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe MapDisplay.ToolArea_t* mPtr;

		public unsafe NativeAreaOverlay()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DestroyTarget();
			}
			else
			{
				FinalizeTarget();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe NativeAreaOverlay()
		{
			mcFinalizedPtr = (void*)(-1);
		}
	}
}
