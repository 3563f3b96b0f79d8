namespace bc
{
using System;
using NativeInterop;
using System.Windows.Forms;

// singleton class
internal class ActiveData_t : ActiveDataBase_t<ActiveData_t>, IDisposable
	{
	/// <summary>
	/// Nothing to release here; Dispose exists to meet IDisposable.
	/// </summary>
	protected virtual void Dispose( bool aDisposing )
		{
		} // Dispose
	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		} // Dispose
	} // ActiveData_t
} // bc
