/*
 * Collects the FindResult_t tags of the selected list view items into a list for drag and drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
   class FindResultsDragDropData_t
   {
      IList<FindResult_t> mResultList;

      public FindResultsDragDropData_t(IList aSelectedItems)
      {
         mResultList = new List<FindResult_t>(aSelectedItems.Count);
         // Any item that is not a ListViewItem, or whose Tag is not a FindResult_t, makes a cast
         // throw.
         foreach (ListViewItem item in aSelectedItems)
         {
            mResultList.Add((FindResult_t)item.Tag);
         }
      }

      public IList<FindResult_t> FindResults
      {
         get { return mResultList; }
      }
   }
}
