namespace MapDisplay
{
	/// <summary>The kind of map view the display collection is asked about; the 2D views are classic views.</summary>
	internal enum MapViewType_t
	{
		eClassic
	}
}
