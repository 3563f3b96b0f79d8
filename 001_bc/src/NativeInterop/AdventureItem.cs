// The main window's auto-save worker names the adventure item asl.
global using asl = NativeInterop.AdventureItem;

namespace NativeInterop
{
	/// <summary>
	/// Owner of one native adventure that has changes to write; disposing frees it.
	/// </summary>
	internal unsafe class AdventureItem : NativeObjectOwner
	{
		public AdventureItem(void* aPtr) : base(aPtr)
		{
		}
	}
}
