using System;
using System.Runtime.InteropServices;

namespace bc
{
	partial class AdventureManager_t
	{
		/// <summary>
		/// Made once by Instance: the native manager (16 bytes, its adventures kept from 4) holds
		/// its adventure events in a GC handle at 12, where GetAdventureEvents reads them; the
		/// adventures hang under one "Adventures" group, which Initialize registers.
		/// </summary>
		private unsafe AdventureManager_t()
		{
			mImpl = (AdventureManagerImpl_t*)Module1.@new(16u);
			Module1.memset(mImpl, 0, 16);
			*(int*)((byte*)mImpl + 12) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new AdventureEventsImpl_t()));
			mGroup = new GroupTag_t("Adventures");
		}
	}
}
