/*
 * ListView sorter that compares rows by a first column and, on a tie, by a second column. Each
 * column is compared numerically when both texts are integers.
 */
using System.Windows.Forms;
using System.Collections;

namespace dc
{
   class GroundOverlayItemSorter_t : IComparer
   {
   private int mFirstCol;
   private int mSecondCol;
   /// <summary>
   /// Stores column indexes, so sub-items are read by the columns' own positions.
   /// </summary>
   public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare)
   {
   mFirstCol = aFirstColumnToCompare.Index;
   mSecondCol = aSecondColumnToCompare.Index;
   }
   public virtual int Compare(object x, object y)
   {
   var item_x = (ListViewItem)x;
   var item_y = (ListViewItem)y;
   if (item_x.SubItems.Count > mFirstCol && item_x.SubItems.Count > mSecondCol && item_y.SubItems.Count > mFirstCol && item_y.SubItems.Count > mSecondCol)
      {
   // The second column only breaks ties: if both first columns read "2", the result comes from the
   // second column.
   var result = NumericalOrder(item_x.SubItems[mFirstCol].Text, item_y.SubItems[mFirstCol].Text);
   if (result==0)
      return NumericalOrder(item_x.SubItems[mSecondCol].Text, item_y.SubItems[mSecondCol].Text);
   return result;
      }
   // A row lacking either column sorts before a complete row.
   return (item_x.SubItems.Count > mFirstCol && item_x.SubItems.Count > mSecondCol ? 1 : 0) - (item_y.SubItems.Count > mFirstCol && item_y.SubItems.Count > mSecondCol ? 1 : 0);
   }
   private int AlphabeticalOrder(string x, string y)
   {
   return string.Compare(x, y);
   }
   /// <summary>
   /// When both texts parse as int, their difference is returned, so "9" against "10" gives -1. If
   /// either text fails to parse, as with "9" against "n/a", string.Compare decides.
   /// </summary>
   private int NumericalOrder(string x, string y)
   {
   int x_int = 0;
   int y_int = 0;
   if (int.TryParse(x, out x_int))
      {
   if (int.TryParse(y, out y_int))
      return (x_int - y_int);
      }
   return string.Compare(x, y);
   }
   }
}
