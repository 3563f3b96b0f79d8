// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace msclr
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct AdventureEventsGcRoot { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DatabaseEventsGcRoot { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ProgressHandleHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SelectionEventsGcRoot { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct nh { }
}

namespace msclr.delegate_map.@internal
{
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.SelectionEvents.cs:234
	internal partial struct DelegateMap { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // _global_.DelegateSlot at 4, Module1.DeviceTransfer.cs:66
	internal partial struct DelegateMapEntry { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // stride 4, Module1.ObserverEvents.cs:893
	internal partial struct DelegateProxyHolder { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct aug { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.Adventures.cs:745
	internal partial struct avg { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.Adventures.cs:819
	internal partial struct avi { }
	[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass] // stride 4, Module1.DeviceCapabilities.cs:19
	internal partial struct cok { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ng { }
}
