/*
 * Four-byte native struct; CopyFrom copies it by assigning the whole struct through the pointers.
 */
namespace geo
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Semidiff_t
	{
	[SpecialName]
	public unsafe static void CopyFrom( Semidiff_t* aTarget, Semidiff_t* aSource )
		{
		*aTarget = *aSource;
		} // CopyFrom

	} // Semidiff_t
} // geo
