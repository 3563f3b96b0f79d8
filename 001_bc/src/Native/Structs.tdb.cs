// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace tdb
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProductSelection_t { }
	[StructLayout(LayoutKind.Explicit, Size = 385), NativeCppClass] // byte at 384, Module1.PrintPage.cs:628
	internal partial struct Product_t
	{
		[FieldOffset(168)] public int Id_;
		[FieldOffset(168)] public int product_id;
		[FieldOffset(168)] public uint ProductCode;
		[FieldOffset(180)] public global::Standard.NativeString FriendlyName;
	}
}
