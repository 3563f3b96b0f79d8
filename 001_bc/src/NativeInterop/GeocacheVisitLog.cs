namespace NativeInterop
{
	/// <summary>
	/// Owner of a device's native file location (a path the device reads from or writes to); disposing frees it.
	/// </summary>
	internal unsafe class GeocacheVisitLog : NativeObjectOwner
	{
		public GeocacheVisitLog(void* aPtr) : base(aPtr)
		{
		}
	}
}
