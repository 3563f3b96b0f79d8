/*
 * Eight-byte native size struct; CopyFrom copies it by assigning the whole struct through the
 * pointers.
 */
namespace gdi
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal partial struct Size_t
	{
	[SpecialName]
	public unsafe static void CopyFrom( Size_t* aTarget, Size_t* aSource )
		{
		*aTarget = *aSource;
		} // CopyFrom

	} // Size_t
} // gdi
