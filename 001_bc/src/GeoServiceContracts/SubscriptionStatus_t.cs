namespace gcs
{
	/// <summary>
	/// State of the account's imagery subscription.
	/// </summary>
	public enum SubscriptionStatus_t
	{
		INACTIVE = 0,
		ACTIVE = 1
	}
}
