// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ab
{
	[StructLayout(LayoutKind.Sequential, Size = 9), NativeCppClass] // _global_.DownloadEventSink at 8, Module1.ListDrawing.cs:952
	internal partial struct ThreadedBinaryDownloaderEventsObserver_t { }
}
