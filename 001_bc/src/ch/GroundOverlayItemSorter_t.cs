/*
 * ListView comparer that sorts items by two columns, with the second column breaking ties in the
 * first. Each column's sub-item texts compare as integers when both parse and as strings
 * otherwise.
 */
namespace ch {
    using System.Collections;
    using System.Windows.Forms;

    internal class GroundOverlayItemSorter_t : IComparer {
        int mFirstCol, mSecondCol;
        /// <summary>
        /// Index is captured once, so reordering the columns later does not change which
        /// sub-items are compared.
        /// </summary>
        public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare) {
            mFirstCol = aFirstColumnToCompare.Index;
            mSecondCol = aSecondColumnToCompare.Index;
        }

        public virtual int Compare(object x, object y) {
            ListViewItem xItem = (ListViewItem)x, yItem = (ListViewItem)y;

            // Both items need sub-items at both column indexes; with columns 0 and 2, an item that
            // has only two sub-items takes the else path.
            if(xItem.SubItems.Count > mFirstCol && xItem.SubItems.Count > mSecondCol
               && yItem.SubItems.Count > mFirstCol && yItem.SubItems.Count > mSecondCol) {
                int retVal = NumericalOrder(xItem.SubItems[mFirstCol].Text, yItem.SubItems[mFirstCol].Text);

                if(retVal == 0)
                    return NumericalOrder(xItem.SubItems[mSecondCol].Text, yItem.SubItems[mSecondCol].Text);
                else
                    return retVal;
            }
            else {
                // An item lacking one of the sub-items sorts before a complete item.
                return (xItem.SubItems.Count > mFirstCol && xItem.SubItems.Count > mSecondCol ? 1 : 0)
                    - (yItem.SubItems.Count > mFirstCol && yItem.SubItems.Count > mSecondCol ? 1 : 0);
            }
        }

        private int AlphabeticalOrder(string x, string y) {
            return string.Compare(x, y);
        }

        private int NumericalOrder(string x, string y) {
            int xValue, yValue;
            if(int.TryParse(x, out xValue) && int.TryParse(y, out yValue)) {
                // When both texts parse, the sign of the difference gives the order: "9" against
                // "10" returns -1, so 9 sorts first, where a string comparison would put "10"
                // first.
                return xValue - yValue;
            }
            else
                return string.Compare(x, y);
        }
    }
}
