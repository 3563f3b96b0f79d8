namespace cz
{
	/// <summary>
	/// Pairs a subscription ID with its name for list boxes; the fields stay public and writable,
	/// while SubscriptionId only reads one.
	/// </summary>
	class BirdsEyeProductActivationTag_t
	{
		/// <summary>
		/// Subscription ID associated with a Birds Eye collection.
		/// </summary>
		public string mSubscriptionId;

		/// <summary>
		/// Subscription Name associated with a Birds Eye collection.
		/// </summary>
		public string mSubscriptionName;

		/// <summary>
		/// Constructor
		/// </summary>
		public BirdsEyeProductActivationTag_t(
			string aSubscriptionId,
			string aSubscriptionName)
		{
			mSubscriptionId = aSubscriptionId;
			mSubscriptionName = aSubscriptionName;
		}

		/// <summary>
		/// Standard overrride for display in listboxes, etc.
		/// </summary>
		public override string ToString()
		{
			// Shows as "id - name"; a null part adds nothing, since string concatenation treats
			// null as empty.
			return mSubscriptionId + " - " + mSubscriptionName;
		}

		/// <summary>
		/// Subscription Id associated with a Birds Eye collection.
		/// </summary>
		public string SubscriptionId
		{
			get { return mSubscriptionId; }
		}
	}
}
