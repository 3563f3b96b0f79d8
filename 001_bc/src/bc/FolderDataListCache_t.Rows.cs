using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
   internal partial class FolderDataListCache_t
   {
      /// <summary>
      /// One row of the data list: a cell per column, in column order. The symbol column shows
      /// the image, the name column the key's display name, and the others the text that
      /// aColumnText gives for their DataColumnType_t (held in the column's Tag).
      /// </summary>
      internal static ListViewItem CreateRow(KeyTag_t aKey, ColumnHeader[] aColumns, ImageSubItem_t aImage, Func<DataColumnType_t, string> aColumnText)
      {
         ListViewItem.ListViewSubItem[] cells = new ListViewItem.ListViewSubItem[aColumns.Length];
         for (int i = 0; i < aColumns.Length; i++)
         {
            DataColumnType_t column = (DataColumnType_t)aColumns[i].Tag;
            cells[i] = new ListViewItem.ListViewSubItem();
            if (column == DataColumnType_t.eSymbol)
            {
               cells[i].Text = string.Empty;
               cells[i].Tag = aImage;
            }
            else if (column == DataColumnType_t.eName)
            {
               cells[i].Text = aKey.DisplayName;
            }
            else
            {
               cells[i].Text = aColumnText(column) ?? string.Empty;
            }
         }
         ListViewItem item = new ListViewItem(cells, 0);
         item.Tag = aKey.Tag;
         return item;
      }

      public partial class KeyTagColumnSorter_t
      {
         /// <summary>
         /// Orders by the sort column's value where both rows have one (900 m before 1000 m), else
         /// by its text (the display name in the name column) under the current culture, ignoring
         /// case; equal texts fall back to the keys' own order, so two distinct keys never compare
         /// equal in the SortedList. Descending reverses the result.
         /// </summary>
         public int Compare(KeyTag_t aLeft, KeyTag_t aRight)
         {
            DataColumnType_t column = (DataColumnType_t)mColumnHeader.Tag;
            double? left = aLeft.ColumnValue(column), right = aRight.ColumnValue(column);
            int result = (column == DataColumnType_t.eName) ? string.Compare(aLeft.DisplayName, aRight.DisplayName, StringComparison.CurrentCultureIgnoreCase) : (left.HasValue && right.HasValue) ? left.Value.CompareTo(right.Value) : string.Compare(aLeft.ColumnText(column), aRight.ColumnText(column), StringComparison.CurrentCultureIgnoreCase);
            if (result == 0)
            {
               result = aLeft.CompareTo(aRight);
            }
            return (mSortOrder == SortOrder.Descending) ? -result : result;
         }
      }
   }
}
