namespace BaseCamp
{
    /// <summary>
    /// Class that is used to hold the subscription name and ID.
    /// </summary>
    class BirdsEyeProductActivationTag_t
    {
        /// <summary>
        /// Construct the tag with the specified Subscription ID and Subscription name.
        /// </summary>
        /// <param name="aSubscriptionId">The Subscription ID to assign this tag</param>
        /// <param name="aSubscriptionName">The Subscription name to assign this tag</param>
        public BirdsEyeProductActivationTag_t(string aSubscriptionId, string aSubscriptionName)
        {
            mSubscriptionId = aSubscriptionId;
            mSubscriptionName = aSubscriptionName;
        }

        /// <summary>
        /// Returns the string describing the tag. This string will have the Subscription ID followed by ' - ' and then the Subscription name.
        /// </summary>
        /// <returns>The string describing this tag( with the Subscription ID and Subscription name).</returns>
        public override string ToString()
        {
            // Text shown when the tag sits in a list. For example, ID "123" and name "Maps" give
            // "123 - Maps". A null field adds nothing, so a null name gives "123 - ".
            return mSubscriptionId + " - " + mSubscriptionName;
        }

        /// <summary>
        /// Reads the public field, so any direct write to mSubscriptionId changes both this value
        /// and the displayed text.
        /// </summary>
        public string SubscriptionId { get { return mSubscriptionId; } }

        public string mSubscriptionId;
        public string mSubscriptionName;
    }
}
