// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bsm
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct BaseStationClient_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct BaseStationOwnerIntf_t { }
	internal enum BatterySymbolTypes_t { Critical, Full, High, Low, Medium } // the code shows no values: each name its own, in order
	[StructLayout(LayoutKind.Explicit, Size = 24), NativeCppClass] // fields: as the code names and uses them
	internal partial struct ContactSnapshot_t
	{
		[FieldOffset(0)] public global::Standard.NativeString sgeWaypointName;
	}
}
