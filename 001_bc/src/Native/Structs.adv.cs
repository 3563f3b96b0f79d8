// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace adv
{
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass] // fields: as the code names and uses them
	internal partial struct AdventureModeAnimator_t
	{
		[FieldOffset(0)] public global::bc.AnimatorStateBits_t state;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AdventureRecipe_t { }
	[StructLayout(LayoutKind.Explicit, Size = 984), NativeCppClass] // Standard.NativeOverlayId at 960, Module1.Adventures.cs:253
	internal partial struct Adventure_t
	{
		// The database lies at 16 (Module1.ActivityProfiles.cs:752) and ends at 248.
		[FieldOffset(248)] public Metadata_t Metadata;
		[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
		internal partial struct Metadata_t { }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ManagerObserver_t { }
	internal enum MetadataType_t { Name, MetadataType_Name = Name, eOrders, MetadataType_Description, MetadataType_Activity, MetadataType_Tags, MetadataType_Difficulty, MetadataType_Link, MetadataType_CoverPhoto } // the code shows no values: each thing its own, in order; two names of the name share one
}
