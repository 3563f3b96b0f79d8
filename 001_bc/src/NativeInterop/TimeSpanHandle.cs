/*
 * Wraps a pointer to a native App.Core.TimeSpan_t, which starts null or is supplied to the
 * constructor. It is released through ReleaseOnDispose or ReleaseOnFinalize, depending on whether
 * Dispose or the finalizer triggers it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
namespace NativeInterop
{
	internal partial class TimeSpanHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe App.Core.TimeSpan_t* mPtr;

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{

		    if (disposing)
		    {
		        ReleaseOnDispose();
		    }
		    else	//disposed from destructor
		    {
		        ReleaseOnFinalize();
		    }
		}

		public void Dispose()
		{
		    Dispose(true);
		    GC.SuppressFinalize(this);
		}

		static unsafe TimeSpanHandle()
		{
		    mcFinalizedPtr = (void*)-1;
		}

		public unsafe TimeSpanHandle()
		{
		    mPtr = default(App.Core.TimeSpan_t*);
		}

		public unsafe void Reset()
		{
		    this.Reset(null);
		}

		public unsafe TimeSpanHandle(App.Core.TimeSpan_t* p)
		{
		    // Keeps the pointer as given, not the value it points to; passing null leaves the same
		    // empty state as the parameterless constructor.
		    this.mPtr = p;
		}
	}
}
