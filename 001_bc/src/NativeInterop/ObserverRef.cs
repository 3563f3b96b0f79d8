namespace NativeInterop
{
	/// <summary>
	/// Owner of a native observer that forwards native events to a managed control; disposing frees it.
	/// </summary>
	internal unsafe class ObserverRef : NativeObjectOwner
	{
		public ObserverRef(void* aPtr) : base(aPtr)
		{
		}
	}
}
