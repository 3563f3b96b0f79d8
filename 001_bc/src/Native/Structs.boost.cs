// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.multi_index
{
	[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass] // int at 12, Module1.SelectionEvents.cs:439
	internal partial struct JnxOverlayIndex
	{
		[FieldOffset(12)] public uint mNodeCount;
		public bool Empty() { return mNodeCount == 0; }
	}
	[StructLayout(LayoutKind.Explicit, Size = 16), NativeCppClass] // int at 12, Module1.SelectionEvents.cs:430
	internal partial struct KmlOverlayIndex
	{
		[FieldOffset(12)] public uint mNodeCount;
		public bool Empty() { return mNodeCount == 0; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // int at 12, Module1.SelectionEvents.cs:412
	internal partial struct RouteIndex { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteKeyExtractor { }
	[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass] // int at 12, Module1.SelectionEvents.cs:421
	internal partial struct TrackIndex { }
	[StructLayout(LayoutKind.Sequential, Size = 17), NativeCppClass] // int at 12, Module1.SelectionEvents.cs:403
	internal partial struct WaypointIndex { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointKeyExtractor { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct pe { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ph { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct xy { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct xz { }
}

namespace boost.multi_index.detail
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct NodeBase { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OverlayIndex { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct OverlayIndexHeader { }
	[StructLayout(LayoutKind.Explicit, Size = 7), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct RouteIndex
	{
		// The container holds this index at +9 and its node count at +12 (Module1.SelectionEvents.cs, Reset*Index): the count lies 3 bytes in.
		[FieldOffset(3)] public uint Count;
		public bool Empty() { return Count == 0; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RouteIndexHeader { }
	[StructLayout(LayoutKind.Sequential, Size = 68), NativeCppClass] // boost.multi_index.detail.NodeBase* at 64, Module1.SelectionEvents.cs:622
	internal partial struct RouteNode { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SecondOverlayIndex { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SecondOverlayIndexHeader { }
	[StructLayout(LayoutKind.Explicit, Size = 7), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct TrackIndex
	{
		// The container holds this index at +9 and its node count at +12 (Module1.SelectionEvents.cs, Reset*Index): the count lies 3 bytes in.
		[FieldOffset(3)] public uint Count;
		public bool Empty() { return Count == 0; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct TrackIndexHeader { }
	[StructLayout(LayoutKind.Explicit, Size = 8), NativeCppClass] // int at 4, Module1.FindManager.cs:827
	internal unsafe partial struct WaypointIndex
	{
		// The container holds this index at +9 and its node count at +12 (Module1.SelectionEvents.cs, Reset*Index): the count lies 3 bytes in.
		[FieldOffset(3)] public uint Count;
		public bool Empty() { return Count == 0; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct WaypointIndexHeader { }
	[StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass] // boost.multi_index.detail.NodeBase* at 68, Module1.SelectionEvents.cs:575
	internal partial struct WaypointNode { }
	[StructLayout(LayoutKind.Sequential, Size = 80), NativeCppClass] // int at 76, Module1.FindManager.cs:794
	internal partial struct abn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abo { }
	[StructLayout(LayoutKind.Sequential, Size = 76), NativeCppClass] // boost.multi_index.detail.aby* at 72, Module1.DeviceCapabilities.cs:219
	internal partial struct abp { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abr { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abs { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abt { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abu { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abv { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aby { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct abz { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cop { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct coq { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct cos { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // stride 8, Module1.DeviceCapabilities.cs:295
	internal partial struct cou { }
}

namespace boost.noncopyable_
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct noncopyable { }
}
