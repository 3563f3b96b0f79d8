using bc;

namespace bc {
    using bc;

    /// <summary>
    /// The suggestion list's last row, which opens the full find; it holds no state.
    /// </summary>
    internal class MoreListItem_t {
        // Methods
        public MoreListItem_t() {
        }

        /// <summary>
        /// The row's caption, the program's "more results" text from the string catalogue.
        /// </summary>
        public override string ToString() {
            return Module1.GetResourceManager().GetString("More results");
        }
    }
}
