namespace bc
{
	/// <summary>
	/// Makes the list key of a tag: the key text of its id (the text at 28 of the native id, by
	/// which the tags find themselves again) and its kind.
	/// </summary>
	internal static class UserDataKeyFactory_t
	{
		public static unsafe UserDataKey_t CreateKey(RouteTag_t aRoute)
		{
			return new UserDataKey_t(IdKey(aRoute.Id), UserDataKey_t.Type_t.eRoute);
		}

		/// <summary>The track's id text is the name it was made with (TrackTag_t keeps no public id).</summary>
		public static UserDataKey_t CreateKey(TrackTag_t aTrack)
		{
			return new UserDataKey_t(aTrack.Name, UserDataKey_t.Type_t.eTrack);
		}

		public static unsafe UserDataKey_t CreateKey(WaypointTag_t aWaypoint)
		{
			return new UserDataKey_t(IdKey(aWaypoint.Id),
				aWaypoint.IsGeotaggedPhoto ? UserDataKey_t.Type_t.eGeotaggedPhoto : UserDataKey_t.Type_t.eWaypoint);
		}

		private static unsafe string IdKey(void* aId)
		{
			return Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
		}
	}
}
