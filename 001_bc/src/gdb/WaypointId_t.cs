/*
 * A 60-byte native struct whose initializer passes the pointer on to Module1.ConstructWaypointId.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace gdb
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Explicit, Size = 60)]
	[UnsafeValueType]
	public partial struct WaypointId_t
	{
		public static unsafe void InitializeWaypointId(WaypointId_t* aId)
		{
			Module1.ConstructWaypointId(aId);
		}
	}//WaypointId_t
}
