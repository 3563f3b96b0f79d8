/*
 * Wraps a raw Standard.WaypointIdList pointer for disposal: the public Dispose runs ReleaseManaged
 * and suppresses finalization, while a false flag runs ReleaseNative instead.
 */
using System;

namespace NativeInterop
{
	unsafe partial class NativeObject : IDisposable
	{
	  private static void* mcFinalizedPtr = (void*)( -1 );
  	  private Standard.WaypointIdList* mPtr;

	  public NativeObject( Standard.WaypointIdList* p )
	  {
		mPtr = p;
	  }

	  protected virtual void Dispose( bool a_DisposeManaged )
	  {
		if( a_DisposeManaged == true )
		{
		  ReleaseManaged();
		}
		else
		{
		  ReleaseNative();
		}
	  }

	  public void Dispose()
	  {
		Dispose( true );
		System.GC.SuppressFinalize( this );
	  }

	}
}
