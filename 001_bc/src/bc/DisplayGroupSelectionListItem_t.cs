/*
 * Is a selection-list row that copies the group's CanCollapse, Collapsed and IsGroup values when
 * it is built. Changing the row's collapse state therefore only changes its own fields and does
 * not call the display-group manager, as the FolderListItem_t base does. It also narrows which
 * group rows may be chosen.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal class DisplayGroupSelectionListItem_t : FolderListItem_t
    {
        private bool mCanCollapse;

        private bool mCollapsed;

        private bool mIsSeperator;

        public DisplayGroupSelectionListItem_t(DisplayGroup_t aDisplayGroup, Dictionary<Guid, FolderListItem_t> aItemsDictionary) : base(aDisplayGroup, aItemsDictionary)
        {
            this.mCanCollapse = aDisplayGroup.CanCollapse;
            this.mCollapsed = aDisplayGroup.Collapsed;
            // IsGroup, not the group's own IsSeparator, decides whether this row counts as a
            // separator.
            this.mIsSeperator = aDisplayGroup.IsGroup;
        }

        public override bool CanBeSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag = false;
                DisplayGroup_t displayGroup = base.DisplayGroup;
                // Non-group rows are always selectable; a group row is selectable only as a
                // GroupTag_t with a Device. Example: IsGroup true with Device null gives false,
                // and IsGroup false gives true whatever the type.
                if (displayGroup is GroupTag_t)
                {
                    GroupTag_t groupTag = (GroupTag_t)displayGroup;
                    flag |= (groupTag.Device != null);
                }
                return !displayGroup.IsGroup || flag;
            }
        }

        public override bool CanCollapse
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mCanCollapse;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mCanCollapse = value;
            }
        }

        public override bool Collapsed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mCollapsed;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mCollapsed = value;
            }
        }

        public override bool IsSeparator
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsSeperator;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mIsSeperator = value;
            }
        }
    }
}
