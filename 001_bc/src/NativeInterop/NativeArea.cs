/*
 * Holds a pointer to a native Overlay2 area. Reset() passes null to the Reset overload.
 * Dispose(bool) calls DestroyTarget on explicit disposal and FinalizeTarget otherwise.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
	internal partial class NativeArea : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe Overlay2.Area_t* mPtr;

		public unsafe NativeArea()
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

		static unsafe NativeArea()
		{
			mcFinalizedPtr = (void*)(-1);
		}
	}
}
