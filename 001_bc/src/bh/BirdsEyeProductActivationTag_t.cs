/*
 * Pairs a subscription id with its display name. ToString joins them with " - ", so id "A1" and
 * name "Pro" give "A1 - Pro". Both fields are public and writable, and SubscriptionId reads the
 * same field.
 */
namespace bh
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
        
        public override string ToString()
            => mSubscriptionId + " - " + mSubscriptionName;

        public string SubscriptionId
        {
            get
            {
                return mSubscriptionId;
            }
        }
    }
    
}
