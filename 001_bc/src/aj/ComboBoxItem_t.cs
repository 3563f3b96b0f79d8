/*
 * Wraps a bc.ListTag_t so that a combo box shows the list's Name as the item's text.
 */
namespace aj
{
    class ComboBoxItem_t
    {
        public bc.ListTag_t mList;

        public ComboBoxItem_t(bc.ListTag_t aList)
        {
            mList = aList;
        }

        public override string ToString()
        {
            return mList.Name;
        }
    }
}
