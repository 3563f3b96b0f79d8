/*
 * Disposable managed holder for a native gdb.LineIntf_t pointer that starts out null.
 * Dispose(true) runs managed cleanup and suppresses finalization, while Dispose(false) releases
 * native resources instead.
 */
namespace NativeInterop
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

internal partial class LineHandle : IDisposable
	{
	private static unsafe void* mcFinalizedPtr;
	private unsafe gdb.LineIntf_t* mPtr;

	static unsafe LineHandle()
		{
		// The static sentinel is set to address -1, a value distinct from null and from any
		// pointer the constructor stores.
		mcFinalizedPtr = (void*) ( -1 );
		} // LineHandle

	public unsafe LineHandle()
		{
		mPtr = null;
		} // LineHandle

	public unsafe void Reset()
		{
		Reset( null );
		} // Reset

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose( bool aDisposing )
		{
		if ( aDisposing )
			{ DisposeManagedResources(); }
		else
			{ ReleaseNativeResources(); }
		} // Dispose

	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		} // Dispose
	} // LineHandle
} // NativeInterop
