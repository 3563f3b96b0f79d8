/*
 * Combo box entry that wraps a list tag and shows its Name as the item text.
 */
namespace cn {
    using bc = global::bc;

    internal class ComboBoxItem_t {
        public bc.ListTag_t mList;

        public ComboBoxItem_t(bc.ListTag_t aList) {
            mList = aList;
        }

        public override string ToString() {
            return mList.Name;
        }
    }
}
