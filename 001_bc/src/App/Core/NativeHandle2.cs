/*
 * Moves a local reference pointer from one four-byte handle to another and nulls the source, so
 * only the target holds it afterwards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Threading;

namespace App.Core
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct NativeHandle2
	{
		public unsafe static void MoveFrom(NativeHandle2* aTarget, NativeHandle2* aSource)
		{
			LocalReference_t* reference = *(LocalReference_t**)aSource;
			*(LocalReference_t**)aSource = null;
			*(LocalReference_t**)aTarget = reference;
		}
	}
}
