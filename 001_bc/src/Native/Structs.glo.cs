// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace glo
{
	[StructLayout(LayoutKind.Explicit, Size = 101), NativeCppClass] // fields: as the code names and uses them
	internal unsafe partial struct Exception_t
	{
		// The mini dump the native side wrote when it raised the exception, and whether it wrote one
		// (read through ExceptionBase_t by clr.FatalNativeException_t).
		[FieldOffset(76)] public global::Standard.NativeString mMiniDumpFile;
		[FieldOffset(100)] public byte mHasMiniDump;
		[FieldOffset(0)] public global::Standard.NativeString mReason;
		[FieldOffset(24)] public global::Standard.NativeString mSubId;
		[FieldOffset(48)] public global::Standard.NativeString mLocationStack;
		[FieldOffset(72)] public byte mHasSubId;
		public string Reason() { fixed (Exception_t* self = &this) return Module1.ToManagedString(&self->mReason); }
		public string SubId() { fixed (Exception_t* self = &this) return Module1.ToManagedString(&self->mSubId); }
		public string LocationStack() { fixed (Exception_t* self = &this) return Module1.ToManagedString(&self->mLocationStack); }
		public bool WasCreatedWithSubId() { return mHasSubId != 0; }
	}
	// The native exceptions' base: what it keeps of the mini dump (ForUpdateVersionFromTool.cs:567).
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
	internal unsafe partial struct ExceptionBase_t
	{
		public static bool WasCreatedWithMiniDump(Exception_t* aException) { return aException->mHasMiniDump != 0; }
		public static string MiniDumpFile(Exception_t* aException) { return Module1.ToManagedString(&aException->mMiniDumpFile); }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct FileShareRequest_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ayo { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct ayp { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bek { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // int at 4, Module1.FindManager.cs:308
	internal partial struct bid { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct bqn { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct brh { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct hw { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct hx { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct xt { }
}
