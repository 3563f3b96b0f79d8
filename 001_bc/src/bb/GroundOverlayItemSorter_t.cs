/*
 * Sorts ListView rows by two columns, and the second column decides only when the first ties. Each
 * pair of cells is compared as integers when both parse, otherwise as strings, so numeric cells
 * sort by value.
 */
using System;
using System.Windows.Forms;

namespace bb
{
    internal class GroundOverlayItemSorter_t : System.Collections.IComparer
    {
        private int mFirstCol;
        private int mSecondCol;

        public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare)
        {
            // Column indexes are captured once here, so reordering the columns afterwards does
            // not change which sub-items are compared.
            mFirstCol = aFirstColumnToCompare.Index;
            mSecondCol = aSecondColumnToCompare.Index;
        }

        /// <summary>
        /// Both arguments must be ListViewItem, or the casts throw InvalidCastException.
        /// </summary>
        public virtual int Compare(object x, object y)
        {
            ListViewItem lv2 = null;
            ListViewItem tmpListViewItem1 = null;
            lv2 = default(ListViewItem);
            tmpListViewItem1 = (ListViewItem)x;
            lv2 = (ListViewItem)y;

            int tmpCompareTo;
            // If either row lacks either column, rows lacking a column sort before complete rows.
            if (tmpListViewItem1.SubItems.Count <= mFirstCol || tmpListViewItem1.SubItems.Count <= mSecondCol || lv2.SubItems.Count <= mFirstCol || lv2.SubItems.Count <= mSecondCol)
            {
                // Each side scores 1 if it has both columns and 0 if not. With columns 1 and 4, a
                // 3-cell row against a 5-cell row gives 0 - 1 = -1, and two incomplete rows
                // compare as equal.
                tmpCompareTo = (tmpListViewItem1.SubItems.Count > mFirstCol && tmpListViewItem1.SubItems.Count > mSecondCol ? 1 : 0)
                    - (lv2.SubItems.Count > mFirstCol && lv2.SubItems.Count > mSecondCol ? 1 : 0);
            }
            else
            {
                int tmpCompareVal = NumericalOrder(tmpListViewItem1.SubItems[mFirstCol].Text, lv2.SubItems[mFirstCol].Text);
                // The second column is consulted only on a tie in the first.
                if (tmpCompareVal == 0)
                {
                    tmpCompareTo = NumericalOrder(tmpListViewItem1.SubItems[mSecondCol].Text, lv2.SubItems[mSecondCol].Text);
                }
                else
                {
                    tmpCompareTo = tmpCompareVal;
                }
            }

            return tmpCompareTo;
        }

        private int AlphabeticalOrder(string x, string y)
        {
            // string.Compare compares using the current culture.
            int compareRes = string.Compare(x, y);
            return compareRes;
        }

        private int NumericalOrder(string x, string y)
        {
            bool success;
            int compareVal;
            int intY;
            int intX;

            success = int.TryParse(x, out intX);
            if (success == true)
            {
                success = int.TryParse(y, out intY);
                if (success == true)
                {
                    // Example: "10" against "9" gives 1, so 9 sorts before 10, while a plain
                    // string comparison would put "10" first.
                    compareVal = intX - intY;
                    return compareVal;
                }
            }

            // Reached when either text fails to parse as an int, for example "7" against "n/a".
            compareVal = AlphabeticalOrder(x, y);
            return compareVal;
        }
    }
}
