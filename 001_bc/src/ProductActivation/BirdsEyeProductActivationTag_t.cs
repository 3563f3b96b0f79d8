/*
 * Holds a subscription id and name; its text form joins both, while SubscriptionId exposes the id
 * alone.
 */
namespace ProductActivation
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
            // With id "A1" and name "Basic" this yields "A1 - Basic".
            return mSubscriptionId + " - " + mSubscriptionName;
        }

        public string SubscriptionId { get { return mSubscriptionId; } }

    }
}
