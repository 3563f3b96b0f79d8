/*
 * Shows the wait cursor for the object's lifetime: construction turns on the application-wide wait
 * cursor and sets the current cursor, and disposing turns UseWaitCursor off again.
 */
namespace NativeInterop
{
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

internal class WaitCursor_t : IDisposable
	{
	public WaitCursor_t()
		{
		Application.UseWaitCursor = true;
		Cursor.Current = Cursors.WaitCursor;
		} // WaitCursor_t

	protected virtual void Dispose( bool aDisposing )
		{
		if ( aDisposing )
			{
			Application.UseWaitCursor = false;
			}
		} // Dispose

	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		}
	} // WaitCursor_t
}
