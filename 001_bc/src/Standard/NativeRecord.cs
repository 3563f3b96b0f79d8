/*
 * Twelve-byte native record struct whose copy and destroy operations both pass the raw pointers to
 * Module1, copying through CopyNativeRecord and freeing through FreeAfiBuffer.
 */
namespace Standard
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeRecord
	{
	[SpecialName]
	public unsafe static void CopyFrom( NativeRecord* aTarget, NativeRecord* aSource )
		{
		Module1.CopyNativeRecord( aTarget, aSource );
		} // CopyFrom

	[SpecialName]
	public unsafe static void Destroy( NativeRecord* aRecord )
		{
		Module1.FreeAfiBuffer( aRecord );
		} // Destroy

	} // NativeRecord
} // Standard
