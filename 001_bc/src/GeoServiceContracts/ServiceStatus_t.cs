namespace gcs
{
	/// <summary>
	/// Outcome of a request to the imagery service, handed to the overlay factory client's
	/// completion events.
	/// </summary>
	public enum ServiceStatus_t
	{
		cSUCCESS = 0,
		cREQUEST_FAILED = 1,
		cENTITY_DOES_NOT_EXIST = 2
	}
}
