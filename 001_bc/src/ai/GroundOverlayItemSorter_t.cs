/*
 * Compares two ListViewItem rows by two sub-item columns, for any sort that takes an IComparer;
 * the second column only breaks ties in the first. Cells whose text parses as an integer on both
 * sides compare as numbers, and all others compare as strings.
 */
namespace ai
{
    using BaseCamp;
    using BaseCamp.Core;
    using BaseCamp.Widgets;
    using System;
    using System.Collections;
    using System.Windows.Forms;

    internal class GroundOverlayItemSorter_t : IComparer
    {
        private int mFirstCol;
        private int mSecondCol;

        /// <summary>
        /// Column indexes are read once, here, and then used as sub-item indexes.
        /// </summary>
        public GroundOverlayItemSorter_t(ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare)
        {
            this.mFirstCol = aFirstColumnToCompare.Index;
            this.mSecondCol = aSecondColumnToCompare.Index;
        }

        private int AlphabeticalOrder(string x, string y)
        {
            return string.Compare(x, y);
        }

        public virtual int Compare(object x, object y)
        {
            // Any object other than a ListViewItem makes these casts throw InvalidCastException.
            ListViewItem item = (ListViewItem)x;
            ListViewItem item2 = (ListViewItem)y;
            // A row lacking either column sorts before a complete row.
            if (((item.SubItems.Count <= this.mFirstCol) || (item.SubItems.Count <= this.mSecondCol)) || ((item2.SubItems.Count <= this.mFirstCol) || (item2.SubItems.Count <= this.mSecondCol)))
            {
                // Each side scores 1 if it has both columns, else 0. Two incomplete rows give 0 -
                // 0 = 0 and count as equal, while a complete x against an incomplete y gives 1 - 0
                // = 1.
                return (((item.SubItems.Count > this.mFirstCol) && (item.SubItems.Count > this.mSecondCol)) ? 1 : 0) - (((item2.SubItems.Count > this.mFirstCol) && (item2.SubItems.Count > this.mSecondCol)) ? 1 : 0);
            }
            int num = this.NumericalOrder(item.SubItems[this.mFirstCol].Text, item2.SubItems[this.mFirstCol].Text);
            if (num == 0)
            {
                return this.NumericalOrder(item.SubItems[this.mSecondCol].Text, item2.SubItems[this.mSecondCol].Text);
            }
            return num;
        }

        private int NumericalOrder(string x, string y)
        {
            int num;
            int num2;
            // Example: "9" and "10" both parse, so 9 - 10 = -1 puts 9 first, where a string
            // comparison would put "10" first. If either side fails to parse, the texts are
            // compared as strings.
            if (int.TryParse(x, out num2) && int.TryParse(y, out num))
            {
                return (num2 - num);
            }
            return string.Compare(x, y);
        }
    }
}
