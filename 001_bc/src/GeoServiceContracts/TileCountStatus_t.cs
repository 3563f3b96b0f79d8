namespace gcs
{
	/// <summary>
	/// Whether the tiles of a requested imagery area stay within the download limits.
	/// </summary>
	public enum TileCountStatus_t
	{
		WITHIN_LIMITS = 0,
		eWithinAllLimits = WITHIN_LIMITS,
		EXCEEDS_LIMITS = 1
	}
}
