/*
 * ListView comparer that orders rows by one column and breaks ties on a second. Each pair of cells
 * is compared as integers when both parse, and as strings otherwise.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace av {
    class GroundOverlayItemSorter_t : IComparer {

        /// <summary>
        /// These are column positions, so they index SubItems directly.
        /// </summary>
        private int mFirstCol;
        private int mSecondCol;

        /// <summary>
        /// Stores column indexes, so moving columns after the sorter is built does not change
        /// which subitems are compared.
        /// </summary>
        public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare) {
            mFirstCol = aFirstColumnToCompare.Index;
            mSecondCol = aSecondColumnToCompare.Index;
        }

        /// <summary>
        /// The second column is consulted only when the first cells compare equal.
        /// </summary>
        public virtual int Compare(object x, object y) {
            ListViewItem xItem = null;
            ListViewItem yItem = null;
            
            xItem = (ListViewItem)x;
            yItem = (ListViewItem)y;

            // If either row lacks either column, a row lacking one sorts before a complete row.
            if (mFirstCol < xItem.SubItems.Count && mSecondCol < xItem.SubItems.Count &&
                mFirstCol < yItem.SubItems.Count && mSecondCol < yItem.SubItems.Count) {
                int order;
                order = NumericalOrder(xItem.SubItems[mFirstCol].Text, yItem.SubItems[mFirstCol].Text);
                if (order == 0) {
                    order = NumericalOrder(xItem.SubItems[mSecondCol].Text, yItem.SubItems[mSecondCol].Text);
                }
                return order;
            }
            return (mFirstCol < xItem.SubItems.Count && mSecondCol < xItem.SubItems.Count ? 1 : 0)
                - (mFirstCol < yItem.SubItems.Count && mSecondCol < yItem.SubItems.Count ? 1 : 0);
        }

        /// <summary>
        /// String.Compare uses the current culture, and a null string sorts before any non-null
        /// one.
        /// </summary>
        private int AlphabeticalOrder(string x, string y) {
            return String.Compare(x, y);
        }

        /// <summary>
        /// Example: "9" against "10" both parse, giving 9 - 10 = -1, so 9 comes first. "9" against
        /// "abc" falls back to string order because only one value parses.
        /// </summary>
        private int NumericalOrder(string x, string y) {
            bool parsed;
            int result;
            int a;
            int b;
            parsed = Int32.TryParse(x, out a);
            if (parsed) {
                parsed = Int32.TryParse(y, out b);
                if (parsed) {
                    result = a - b;
                    return result;
                }
            }
            result = AlphabeticalOrder(x, y);
            return result;
        }
    }
}
