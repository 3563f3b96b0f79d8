/*
 * A stateless list item with only a default constructor.
 */
using bc;

namespace bc {
    using bc;

    internal class ResultsFromYelpListItem_t {
        // Methods
        public ResultsFromYelpListItem_t() {
        }
    }
}
