// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
// The code names the address finder's native types both fnd and Native, and hands the Native ones to
// functions that take the fnd ones (AddressFindFilter_t.Street to Module1.CopyStreetComponent): one
// namespace, fnd, under both names.
global using Native = fnd;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fnd
{
	[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass] // Standard.NativeString at 24, Module1.cs:705
	internal partial struct AddressFindComponentBase_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindComponentDataProvider_t { }
	[StructLayout(LayoutKind.Sequential, Size = 61), NativeCppClass] // App.Core.CreditBalance at 56 with its flag at 60, Module1.cs:729
	internal partial struct AddressFindPostalCodeComponent_t { }
	[StructLayout(LayoutKind.Sequential, Size = 53), NativeCppClass] // App.Core.CreditBalance at 48 with its flag at 52, Module1.cs:685
	internal partial struct AddressFindStreetComponent_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AdventureResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AreaResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CityFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DestinationScoredResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Manager_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct PointResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ResultIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.ControlDrawing.cs:455
	internal partial struct ScoredResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct StreetResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TripScoredResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YelpResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindCityFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindComponentFinderIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindCountryFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindPostalCodeFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindStateFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AddressFindStreetFinder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserDataResult_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct YelpResultLocator_t
	{
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct RequesterIntf_t { }
	}
}
