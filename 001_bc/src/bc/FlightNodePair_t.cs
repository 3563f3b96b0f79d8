/*
 * Holds a departure and an arrival FlightNode_t given to the constructor and exposes them
 * read-only. It does not dispose either node, so ownership stays with whoever created them.
 */
namespace bc
{
    // Represents a pair of flight nodes.
    internal class FlightNodePair_t
    {
        // Constructor
        public FlightNodePair_t(FlightNode_t aDepartureNode, FlightNode_t anArrivalNode)
        {
            // The references are stored unchecked, so either node may be null.
            mDepartureNode = aDepartureNode;
            mArrivalNode = anArrivalNode;
        }
        // Public functions.
        #region Public functions
        public FlightNode_t DepartureNode
        {
            get
            {
                return mDepartureNode;
            }
        }

        public FlightNode_t ArrivalNode
        {
            get
            {
                return mArrivalNode;
            }
        }


        #endregion

        // Private variables
        #region Private variables
        // Departure node.
        private FlightNode_t mDepartureNode;

        // Arrival node.
        private FlightNode_t mArrivalNode;

        #endregion
    }
}
