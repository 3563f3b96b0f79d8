/*
 * Four-byte native struct whose CopyFrom casts both pointers to NativeBuffer and copies through
 * Module1.CopyNativeBuffer.
 */
namespace App.Core
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Handle
	{
	[SpecialName]
	public unsafe static void CopyFrom( Handle* aTarget, Handle* aSource )
		{
		Module1.CopyNativeBuffer( (NativeBuffer*)aTarget, (NativeBuffer*)aSource );
		} // CopyFrom

	} // Handle
} // App.Core
