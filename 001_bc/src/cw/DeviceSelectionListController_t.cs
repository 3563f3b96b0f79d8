/*
 * Controls a display-group list in tree form, where only groups whose GroupTag_t carries a device
 * can be chosen. Any other group is ignored unless a device-tagged group descends from it. The
 * constructor disposes the base if setup throws.
 */
using System.Collections.Generic;

namespace cw
{
   class DeviceSelectionListController_t : bc.DisplayGroupSelectionListControllerBase_t
   {
      public DeviceSelectionListController_t(bc.DisplayGroupSelectionList_t aList) : base(aList)
      {
         bool complete = false;
         try
         {
            // Tree mode is set before RefreshList so the refresh is built with it.
            mList.ShowFlatGroups = false;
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
         List<bc.DisplayGroup_t> normalGroups = new List<bc.DisplayGroup_t>();
         List<bc.DisplayGroup_t> deviceGroups = new List<bc.DisplayGroup_t>();
         foreach (bc.DisplayGroup_t group in Module1.GetDisplayGroupManager().Groups)
         {
            // The "as" cast yields null for groups that are not GroupTag_t, and those go to
            // deviceGroups.
            bc.GroupTag_t tag = group as bc.GroupTag_t;
            if (tag != null && tag.Device != null)
            {
               normalGroups.Add(group);
            }
            else
            {
               deviceGroups.Add(group);
            }
         }
         // Example: a plain parent P of a device-tagged group G stays listed because G descends
         // from P; a plain group with no such descendant is ignored.
         foreach(bc.DisplayGroup_t d in deviceGroups)
         {
            bool doAdd = true;
            foreach (bc.DisplayGroup_t g in normalGroups)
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
