// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindCityFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // Standard.NativeString at 24, AddressFindFilter_t.cs:147
	internal partial struct AddressFindComponentBase_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindComponentDataProvider_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindComponentFinderIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindCountryFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindPostalCodeComponent_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindPostalCodeFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindStateFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindStreetComponent_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindStreetFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AreaResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PointResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StreetResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserDataResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YelpResultLocator_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct RequesterIntf_t { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YelpResult_t { }
}
