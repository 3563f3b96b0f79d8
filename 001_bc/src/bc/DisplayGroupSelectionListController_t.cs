/*
 * Keeps a DisplayGroupSelectionList_t in step with the display-group manager while it lives. The
 * constructor subscribes to the manager's add, remove, rename and move events and to the list's
 * AddList and AddListFolder events, then fills the list once. Each refill rebuilds the list's
 * IgnoreList from aShowDelegate, calls Fill and restores the earlier selection. A group added
 * before it is ready is polled by a 100 ms timer, and the list is refilled once the group is
 * ready. Until Dispose detaches the handlers and releases the timer, manager events keep updating
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    partial class DisplayGroupSelectionListController_t : IDisposable
    {
        private DisplayGroupSelectionList_t mList;
        private ShowDisplayGroup_t mShowDelegate;
        private Timer mReadyTimer;
        /// <summary>
        /// Only the most recent not-ready group is watched. A second not-ready add replaces it, and
        /// the already running timer keeps going.
        /// </summary>
        private DisplayGroup_t mNotReadyGroup;

        public DisplayGroupSelectionListController_t(DisplayGroupSelectionList_t aList, ShowDisplayGroup_t aShowDelegate)
        {
            // initialize fields
            this.mList = aList;
            this.mShowDelegate = aShowDelegate;
            this.mReadyTimer = new Timer();
            this.mNotReadyGroup = null;

            // register for events
            this.Register();

            // get local data
            RefreshList();
        }

        /// <summary>
        /// A ready group triggers an immediate refill; otherwise the refill waits until
        /// HandleReadyTimerTick sees the group become ready.
        /// </summary>
        private void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup, bool aUserAdded)
        {
            if (!aDisplayGroup.IsReady)
            {
                this.mNotReadyGroup = aDisplayGroup;
                this.mReadyTimer.Start();
            }
            else
            {
                RefreshList();
            }
        }

        private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup)
        {
            // find the selected parent
            if (mList.SelectedGroup != null && mList.SelectedGroup == aDisplayGroup) 
            {
                // The selection is reassigned before the row is removed, using whatever
                // Module1.SelectedDisplayGroup returns for the deleted group. A deleted group that
                // was not selected only loses its row; no refill happens.
                DisplayGroup_t parent = Module1.SelectedDisplayGroup(aDisplayGroup);
                mList.SelectedGroup = parent;
            }

            // remove this group from the list.
            this.mList.RemoveDisplayGroup(aDisplayGroup);
        }

        private void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
        {
            mList.RenameDisplayGroup(aDisplayGroup);
        }

        private void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup)
        {
            RefreshList();
        }

        private void HandleAddListClicked(object sender, EventArgs e)
        {
            // The list raises AddList with the group as sender. Any other sender turns into null
            // and the click is ignored, as is a group that cannot create a child.
            DisplayGroup_t displayGroup = sender as DisplayGroup_t;
            if (displayGroup != null && displayGroup.CanCreateChild)
            {
                displayGroup.CreateChild();
            }
        }

        private void HandleAddListFolderClicked(object sender, EventArgs e)
        {
            DisplayGroup_t displayGroup = sender as DisplayGroup_t;

            // The type tests run in this order, so a group that matches ListTag_t never reaches
            // the ListFolderTag_t branch. Both list kinds create their folder with true.
            if (displayGroup is ListTag_t)
            {
                ((ListTag_t)displayGroup).CreateListFolder(true);
            }
            else if (displayGroup is ListFolderTag_t)
            {
                ((ListFolderTag_t)displayGroup).CreateListFolder(true);
            }
            else if (displayGroup != null)
            {
                // Any other group falls through to CreateChild; a null sender is ignored.
                displayGroup.CreateChild();
            }
        }

        private void HandleReadyTimerTick(object sender, EventArgs e)
        {
            // A tick with no watched group, or with one still not ready, does nothing, so the
            // timer keeps polling every 100 ms until the group reports ready.
            DisplayGroup_t displayGroup = this.mNotReadyGroup;
            if (displayGroup != null && displayGroup.IsReady)
            {
                mReadyTimer.Stop();
                RefreshList();
                this.mNotReadyGroup = null;
            }
        }

        private void Register()
        {
            Module1.GetDisplayGroupManager().DisplayGroupAdded += new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
            Module1.GetDisplayGroupManager().DisplayGroupRenamed += new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
            Module1.GetDisplayGroupManager().DisplayGroupMoved += new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
            mList.AddList += new EventHandler(HandleAddListClicked);
            mList.AddListFolder += new EventHandler(HandleAddListFolderClicked);

            // The interval is set here, from the constructor, before HandleDisplayGroupAdded can
            // ever start the timer.
            this.mReadyTimer.Interval = 100;
            this.mReadyTimer.Tick += new EventHandler(HandleReadyTimerTick);
        }

        private void Unregister()
        {
            // Each -= builds a new delegate for the same method and target. .NET treats that as
            // equal, so it removes the handler Register added.
            Module1.GetDisplayGroupManager().DisplayGroupAdded -= new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
            Module1.GetDisplayGroupManager().DisplayGroupRenamed -= new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
            Module1.GetDisplayGroupManager().DisplayGroupMoved -= new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
            mList.AddList -= new EventHandler(HandleAddListClicked);
            mList.AddListFolder -= new EventHandler(HandleAddListFolderClicked);

            this.mReadyTimer.Tick -= new EventHandler(HandleReadyTimerTick);
        }

        /// <summary>
        /// Fill rebuilds the rows, so the selected group is read first and reassigned afterwards.
        /// Clearing IgnoreList before AddInvalidGroups keeps entries from earlier refills from
        /// piling up.
        /// </summary>
        private void RefreshList()
        {
            // remember what was selected.
            DisplayGroup_t selected = mList.SelectedGroup;

            // clear any previous stuff.
            mList.IgnoreList.Clear();

            // add the groups that we would like to ignore
            this.AddInvalidGroups();

            // fill our list
            mList.Fill();

            // restore the selection
            if (selected != null)
            {
                mList.SelectedGroup = selected;
            }
        }

        /// <summary>
        /// A group that fails aShowDelegate is ignored unless some shown group descends from it, so
        /// ancestors of shown groups stay in the list. Example: root R fails and its child C passes
        /// with C.DescendsFrom(R) true, so R stays; a failing sibling D with no shown descendants
        /// goes into IgnoreList. Every failing group is checked against every shown group.
        /// </summary>
        private void AddInvalidGroups()
        {
            List<DisplayGroup_t> validGroups = new List<DisplayGroup_t>();
            List<DisplayGroup_t> invalidGroups = new List<DisplayGroup_t>();

            // gather up the groups we would consider valid
            foreach (DisplayGroup_t displayGroup in Module1.GetDisplayGroupManager().Groups)
            {
                if (mShowDelegate(displayGroup))
                {
                    validGroups.Add(displayGroup);
                }
                else
                {
                    invalidGroups.Add(displayGroup);
                }
            }

            // find the invalid groups that are separators that should show
            foreach (DisplayGroup_t invalidGroup in invalidGroups)
            {
                bool isSeperatorThatShouldShow = false;
                foreach (DisplayGroup_t validGroup in validGroups)
                {
                    if (validGroup.DescendsFrom(invalidGroup))
                    {
                        isSeperatorThatShouldShow = true;
                        break;
                    }
                }

                // take out invalid group that is not a seperator that should show
                if (!isSeperatorThatShouldShow)
                {
                    this.mList.IgnoreList.Add(invalidGroup);
                }
            }
        }

        private void DisposeManagedResources()
        {
            // Handlers are detached before the timer is stopped and disposed, and the reference to
            // the watched group is dropped.
            this.Unregister();
            this.mReadyTimer.Stop();
            this.mReadyTimer.Dispose();
            this.mNotReadyGroup = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManagedResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
