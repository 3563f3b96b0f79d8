/*
 * Pairs a subscription id with its name and shows both as text.
 */
namespace bv
{
    class BirdsEyeProductActivationTag_t
    {
        public string mSubscriptionId;
        public string mSubscriptionName;

        public BirdsEyeProductActivationTag_t(string aSubscriptionId, string aSubscriptionName)
        {
            mSubscriptionId = aSubscriptionId;
            mSubscriptionName = aSubscriptionName;
        }

        public override string ToString()
        {
            // For id "42" and name "Pro", this gives "42 - Pro".
            return (mSubscriptionId + " - " + mSubscriptionName);
        }

        /// <summary>
        /// Only the id has a property, so the name is read through the public field.
        /// </summary>
        public string SubscriptionId
        {
            get
            {
                return this.mSubscriptionId;
            }
        }
    }
}
