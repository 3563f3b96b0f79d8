/*
 * A 60-byte native struct whose initializer hands the pointer to Module1.ConstructTrackId.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace gdb
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 60)]
	[UnsafeValueType]
	public struct TrackId_t
	{
		public static unsafe void InitializeTrackId(TrackId_t* aId)
		{
			Module1.ConstructTrackId(aId);
		}
	}//TrackId_t
}
