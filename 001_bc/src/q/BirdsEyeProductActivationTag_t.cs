/*
 * Holds a subscription id and name; the id can also be read through a property.
 */
namespace q
{

	internal class BirdsEyeProductActivationTag_t
	{

		public string mSubscriptionId;
		public string mSubscriptionName;

		public BirdsEyeProductActivationTag_t(string aSubscriptionId, string aSubscriptionName)
		{
			mSubscriptionId = aSubscriptionId;
			mSubscriptionName = aSubscriptionName;
		}

		/// <summary>
		/// Id "A1" and name "Basic" print as "A1 - Basic"; a null part prints as empty text.
		/// </summary>
		public override string ToString()
		{
			return mSubscriptionId + " - " + mSubscriptionName;
		}

		public string SubscriptionId
		{
			get
			{
				return mSubscriptionId;
			}
		}
	}
}
