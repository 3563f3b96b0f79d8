namespace bc
{
	partial class GroundOverlayTag_t
	{
		/// <summary>
		/// A ground overlay left the database: its tag, when one was kept, leaves the map and lets
		/// its id go. The id is itself the key's native string.
		/// </summary>
		public static unsafe void HandleKmlGroundOverlayErase(gdb.KmlGroundOverlayId_t* aKey)
		{
			string vKey = Module1.ToManagedString((Standard.NativeString*)aKey);
			GroundOverlayTag_t vTag;
			if (mTagMap.TryGetValue(vKey, out vTag))
			{
				mTagMap.Remove(vKey);
				vTag.Dispose();
			}
		}

		/// <summary>
		/// A ground overlay changed: the tag kept for it no longer shows it, so it leaves the map
		/// (as HandleKmlGroundOverlaysCleared does for all of them).
		/// </summary>
		public static unsafe void HandleKmlGroundOverlayUpdate(gdb.KmlGroundOverlayId_t* aKey, gdb.KmlGroundOverlay_t* aValue)
		{
			mTagMap.Remove(Module1.ToManagedString((Standard.NativeString*)aKey));
		}
	}
}
