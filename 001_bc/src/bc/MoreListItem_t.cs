using bc;

namespace bc {
    using bc;

    /// <summary>
    /// Holds no state and has no behaviour beyond construction.
    /// </summary>
    internal class MoreListItem_t {
        // Methods
        public MoreListItem_t() {
        }
    }
}
