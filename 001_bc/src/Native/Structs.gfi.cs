// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace gfi
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AppDatabase_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Database_t { }
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // Standard.NativeString at 8, Module1.FolderTree.cs:514
	internal partial struct Folder_t { }
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // Standard.NativeString at 8, Module1.FolderTree.cs:525
	internal partial struct List_t { }
	[StructLayout(LayoutKind.Sequential, Size = 152), NativeCppClass] // _global_.SortedOrderHandle at 148, Module1.SelectionEvents.cs:158
	internal partial struct Selection_t { }
	[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass] // App.Core.FlaggedBlock (16 bytes, its flag at +8 written) at 24, Module1.OverlaySorting.cs:757
	internal partial struct TripData_t { }
}
