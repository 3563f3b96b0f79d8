namespace gcs
{
	/// <summary>
	/// Imagery resolution that a provider offers; the values come from the provider's
	/// resolution options and are handed back to the overlay factory as they are.
	/// </summary>
	public enum DetailLevel_t
	{
	}
}
