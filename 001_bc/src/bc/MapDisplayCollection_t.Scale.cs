namespace bc
{
	internal partial class MapDisplayCollection_t
	{
		/// <summary>
		/// The master display's scale, which other displays (the mini map) take as their reference.
		/// </summary>
		public unsafe MapDisplay.GeoScaleIntf_t* Scale()
		{ // bc::MapDisplayCollection_t
			return Module1.MasterScale((MapDisplay.DisplayCollection_t*)mImpl);
		}
	}
}
