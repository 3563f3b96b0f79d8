/*
 * Twelve-byte native segment struct whose copy and destroy operations both pass the raw pointers
 * to Module1, copying through CopyNativeSegment and freeing through FreeAgdBuffer.
 */
namespace Standard
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeSegment
	{
	[SpecialName]
	public unsafe static void CopyFrom( NativeSegment* aTarget, NativeSegment* aSource )
		{
		Module1.CopyNativeSegment( aTarget, aSource );
		} // CopyFrom

	[SpecialName]
	public unsafe static void Destroy( NativeSegment* aSegment )
		{
		Module1.FreeAgdBuffer( aSegment );
		} // Destroy

	} // NativeSegment
} // Standard
