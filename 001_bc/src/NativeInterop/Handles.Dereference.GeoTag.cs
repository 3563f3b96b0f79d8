namespace NativeInterop
{
	// op_PointerDereference (the C++ `*handle`) of the geotag wizard's handles: the held pointer.

	unsafe partial class NativePhotoListHandle
	{
		public static NativePhotoCollection* op_PointerDereference(NativePhotoListHandle aHandle) { return aHandle.mPtr; }
	}

	unsafe partial class TimeSpanHandle
	{
		public static App.Core.TimeSpan_t* op_PointerDereference(TimeSpanHandle aHandle) { return aHandle.mPtr; }
	}
}
