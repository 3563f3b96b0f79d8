namespace bc
{
	partial class TrackTag_t
	{
		/// <summary>
		/// A track left the database: the tag kept under its key leaves the map (its holders keep
		/// it). One that took another key (aNewKey) keeps its tag under that key, as
		/// WaypointTag_t.HandleWaypointErase does.
		/// </summary>
		public static unsafe void HandleTrackErase(gdb.TrackId_t* aId, gdb.TrackId_t* aNewKey = null)
		{
			TrackTag_t tag;
			string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			if (mTagMap.TryGetValue(key, out tag) && mTagMap.Remove(key) && aNewKey != null)
			{
				tag.mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aNewKey + 28));
				Module1.SetIdName(tag.Id, tag.mName);
				mTagMap[tag.mName] = tag;
				tag.raise_NameChanged(tag, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// A track changed in the database: its tag, when one was made, reloads from it (as a
		/// load, so nothing is written back).
		/// </summary>
		public static unsafe void HandleTrackUpdate(gdb.TrackId_t* aId, gdb.Track_t* aTrack)
		{
			TrackTag_t tag;
			if (mTagMap.TryGetValue(Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28)), out tag))
			{
				tag.mReceivingUpdate = true;
				try
				{
					Module1.LoadTrackTag(tag, aId, aTrack);
				}
				finally
				{
					tag.mReceivingUpdate = false;
				}
			}
		}
	}
}
