/*
 * Owns a pointer to a native service failure reporter given at construction. Dispose() releases it
 * through DestroyPointer and suppresses finalization, while Dispose(false) takes FinalizePointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class ServiceFailureReporterHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe gcs.ServiceFailureReporter_t* mPtr;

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

		static unsafe ServiceFailureReporterHandle()
		{
			// Set to -1 once per type, not per instance.
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe ServiceFailureReporterHandle(gcs.ServiceFailureReporter_t* p)
		{
			mPtr = p;
		}
	}
}
