/*
 * Copies the tags of the selected list view items into a list of AdventureResult_t for drag and
 * drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
   class AdventureFindResultsDragDropData_t
   {
      IList<AdventureResult_t> mResultList;

      public AdventureFindResultsDragDropData_t(IList aSelectedItems)
      {
         mResultList = new List<AdventureResult_t>(aSelectedItems.Count);
         // Each item must be a ListViewItem whose Tag is an AdventureResult_t, or the casts throw
         // InvalidCastException.
         foreach (ListViewItem item in aSelectedItems)
         {
            mResultList.Add((AdventureResult_t)item.Tag);
         }
      }

      public IList<AdventureResult_t> FindResults
      {
         get { return mResultList; }
      }
   }
}
