namespace bc
{
	partial class TrackTag_t
	{
		/// <summary>
		/// A track left the database or took another key: the tag kept under its key leaves the
		/// map (its holders keep it).
		/// </summary>
		public static unsafe void HandleTrackErase(gdb.TrackId_t* aId)
		{
			mTagMap.Remove(Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28)));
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
