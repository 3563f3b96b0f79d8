namespace NativeInterop
{
	/// <summary>
	/// Owner of the native list of adventures that can be made from a set of tracks; the creation wizard reads it and the owner frees it.
	/// </summary>
	internal unsafe class AdventureList : NativeObjectOwner
	{
		public AdventureList(void* aPtr) : base(aPtr)
		{
		}
	}
}
