namespace bc
{
	partial class GeoCacheTag_t
	{
		/// <summary>
		/// Made through Create and CreateFromWaypointId, whose Init fills it; it starts holding no
		/// waypoint key.
		/// </summary>
		private GeoCacheTag_t()
		{
			mWaypointKey = new NativeInterop.WaypointIdHandle();
		}

		/// <summary>
		/// Reads the waypoint's geocache record and its visit (the found status) into the fields;
		/// the tag's views then show them again.
		/// </summary>
		private unsafe void Init(gdb.WaypointId_t* aWaypointKey)
		{
			Module1.LoadGeoCacheTag(this, aWaypointKey);
			raise_DataChanged(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// A cache found by a search: its code and position as given, the rest read from its
		/// geocache record and the record's time.
		/// </summary>
		private unsafe void Init(Standard.NativeString* aCode, geo.Position_t* aPosition, gdb.GeocacheData_t* aGeocacheData, App.Core.FlaggedBlock* aTime)
		{
			mCode = Module1.ToManagedString(aCode);
			mPosition = new PositionTag_t(aPosition);
			Module1.LoadGeoCacheData(this, aGeocacheData, aTime);
		}
	}
}
