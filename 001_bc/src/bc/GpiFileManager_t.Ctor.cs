using System;
using System.Runtime.InteropServices;

namespace bc
{
	internal partial class GpiFileManager_t
	{
		/// <summary>
		/// Made once by Instance: the native manager (8 bytes) holds its events in a GC handle at
		/// 4, where Module1's forwarders and GetGpiFileManagerEvents read them.
		/// </summary>
		private unsafe GpiFileManager_t()
		{
			mImpl = (GpiFileManagerImpl_t*)Module1.@new(8u);
			Module1.memset(mImpl, 0, 8);
			*(int*)((byte*)mImpl + 4) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new GpiFileManagerEventsImpl_t()));
		}
	}
}
