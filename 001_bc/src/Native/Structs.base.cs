// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace @base.chrono
{
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // double at 0, Module1.DeviceTransfer.cs:327
	internal partial struct TimeSpan_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // double at 8, Module1.DeviceTransfer.cs:326
		internal partial struct Units_t { }
	}
}

namespace @base.except
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OutOfRange_t { }
}

namespace @base.system
{
	[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass] // as the AppLifeCycle part lays it out (internal there); GetSystemAppMetaData, Module1.ActivityProfiles.cs:685
	internal partial struct AppMetaData_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Locale_t { }
	internal enum LogLevel {  }
}
