/*
 * Combo box entry for a ListTag_t that shows the list's Name.
 */
using bc;

namespace ap
{
   class ComboBoxItem_t
   {
   public ListTag_t mList;
   public ComboBoxItem_t(ListTag_t aList)
   {
   mList = aList;
   }
   public override string ToString()
   {
   return mList.Name;
   }
   }
}
