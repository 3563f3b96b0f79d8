/*
 * Exposes a 16-byte native struct and a helper that zeroes its byte at offset 8.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace App.Core
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	internal partial struct FlaggedBlock
	{
		public static unsafe void ClearFlag(FlaggedBlock* aBlock)
		{
			*((sbyte*)aBlock + 8) = 0;
		}
	}//FlaggedBlock
}
