/*
 * Holds a pointer to a native bc.FindManager_t and frees it through the dispose pattern. An
 * explicit Dispose frees it through ReleaseOnDispose and then suppresses finalization, while the
 * finalizer path frees it through ReleaseOnFinalize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
namespace NativeInterop
{
	internal partial class FindManagerHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.FindManager_t* mPtr;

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
		    // Done after the release so the finalizer does not run the release a second time.
		    GC.SuppressFinalize(this);
		}

		static unsafe FindManagerHandle()
		{
		    mcFinalizedPtr = (void*)-1;
		}

		public unsafe FindManagerHandle()
		{
		    mPtr = default(bc.FindManager_t*);
		}

		public unsafe void Reset()
		{
		    this.Reset(null);
		}

		[SpecialName()]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool op_LogicalNot()
		{
		    // True while no native object is held, as right after the parameterless constructor.
		    return mPtr == null;
		}
	}
}
