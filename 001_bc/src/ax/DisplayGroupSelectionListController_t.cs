/*
 * Controls a display-group selection list for one of three modes: moving a group, sending data to
 * a group, or sending a group to a group. The constructor runs RefreshList. AddInvalidGroups sorts
 * every group into rejected and acceptable targets for the current mode, asking the user data
 * editor whether each target is allowed. It then adds a rejected group to the list's ignore list
 * only when no acceptable group descends from it.
 */
using System.Collections.Generic;

namespace ax
{
   class DisplayGroupSelectionListController_t : bc.DisplayGroupSelectionListControllerBase_t
   {
      /// <summary>
      /// Fixed at construction; it picks which editor check AddInvalidGroups applies.
      /// </summary>
      protected bc.DisplayGroupSelectionDialog_t.Mode_t mMode;
      public DisplayGroupSelectionListController_t(bc.DisplayGroupSelectionList_t aList, bc.DisplayGroupSelectionDialog_t.Mode_t aMode) : base(aList)
      {
         mMode = aMode;
         // If RefreshList throws, the finally block disposes the base before the exception leaves
         // the constructor, because the caller never receives an object it could dispose.
         bool complete = false;
         try
         {
            RefreshList();
            complete = true;
         }
         finally
         {
            if (!complete)
               base.Dispose(true);
         }
      }

      protected override void AddInvalidGroups()
      {
         // The selected group is never a valid target for itself; in send-data mode it is not
         // passed to the editor, but it is still rejected by the equality test below.
         bc.DisplayGroup_t sourceGroup = Module1.GetSelection().SelectedDisplayGroup();
         List<bc.DisplayGroup_t> deviceGroups = new List<bc.DisplayGroup_t>();
         List<bc.DisplayGroup_t> goodGroups = new List<bc.DisplayGroup_t>();

         foreach (bc.DisplayGroup_t dest in Module1.GetDisplayGroupManager().Groups)
         {
            // For a mode not handled by the switch, canReplace stays false, so every group is
            // rejected.
            bool doSyncAdd = false;
            string reason = string.Empty;
            bool canReplace = false;
            switch (mMode)
            {
               case bc.DisplayGroupSelectionDialog_t.Mode_t.eMoveGroup:
                  // In move mode, a group under any of these three groups is rejected even when
                  // the editor allows the move.
                  doSyncAdd = (dest.DescendsFrom(Module1.aqln().Group) ||
                               dest.DescendsFrom(Module1.abkx().Group) ||
                               dest.DescendsFrom(Module1.vvu().Group));
                  
                  canReplace = Module1.GetUserDataEditor().CanMoveGroup(sourceGroup, dest, ref reason);
                  break;
               case bc.DisplayGroupSelectionDialog_t.Mode_t.eSendDataToGroup:
                  canReplace = Module1.GetUserDataEditor().CanSendDataToGroup(dest, ref reason);
                  break;
               case bc.DisplayGroupSelectionDialog_t.Mode_t.eSendGroupToGroup:
                  doSyncAdd = dest.DescendsFrom(Module1.aqln().Group);
                  canReplace = Module1.GetUserDataEditor().CanSendGroup(sourceGroup, dest, ref reason);
                  break;
            }
            // Example: with the editor allowing dest and doSyncAdd false, dest goes to goodGroups
            // unless it is the selected group itself.
            if (sourceGroup == dest || !canReplace || doSyncAdd)
            {
               deviceGroups.Add(dest);
            }
            else
            {
               goodGroups.Add(dest);
            }
         }

         // Example: if rejected group A has an acceptable child B, A stays out of the ignore list
         // because B descends from it; a rejected group with no acceptable descendant is ignored.
         foreach (bc.DisplayGroup_t d in deviceGroups)
         {
            bool doAdd = true;
            foreach (bc.DisplayGroup_t g in goodGroups)
            {
               if (g.DescendsFrom(d))
               {
                  doAdd = false;
                  break;
               }
            }
            if (doAdd)
               mList.IgnoreList.Add(d);
         }
      }
   }
}
