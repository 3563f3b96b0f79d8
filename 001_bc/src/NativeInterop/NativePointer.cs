/*
 * Wraps a native MediaPointList pointer behind IDisposable. Explicit Dispose runs DestroyManaged
 * and suppresses finalization, while the finalizer path runs DestroyUnmanaged instead, so each
 * path runs just one of the two cleanups.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using Standard;

namespace NativeInterop
{
	internal partial class NativePointer : IDisposable
	{
		private unsafe static void* mcFinalizedPtr;

		private unsafe MediaPointList* mPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DestroyManaged();
				return;
			}
			this.DestroyUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe NativePointer()
		{
			NativePointer.mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativePointer()
		{
			this.mPtr = null;
		}
	}
}
