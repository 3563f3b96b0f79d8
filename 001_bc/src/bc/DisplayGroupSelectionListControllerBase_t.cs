using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Keeps a group selection list in step with the group manager's add, remove, rename and move
    /// events; each kind of controller says which groups the list ignores (AddInvalidGroups).
    /// A controller fills the list itself (RefreshList) once it is set up. Dispose has to run to
    /// unhook the events.
    /// </summary>
    abstract class DisplayGroupSelectionListControllerBase_t : IDisposable
    {
        protected DisplayGroupSelectionList_t mList;
        private Timer mReadyTimer;
        private DisplayGroup_t mNotReadyGroup;

        protected DisplayGroupSelectionListControllerBase_t(DisplayGroupSelectionList_t aList)
        {
            mList = aList;
            mReadyTimer = new Timer();
            mReadyTimer.Interval = 100;
            mReadyTimer.Tick += new EventHandler(HandleReadyTimerTick);
            Module1.GetDisplayGroupManager().DisplayGroupAdded += new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
            Module1.GetDisplayGroupManager().DisplayGroupRenamed += new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
            Module1.GetDisplayGroupManager().DisplayGroupMoved += new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
        }

        /// <summary>
        /// Adds to mList.IgnoreList the groups the list must not offer.
        /// </summary>
        protected abstract void AddInvalidGroups();

        /// <summary>
        /// Rebuilds the list and restores the previous selection, if there was one.
        /// </summary>
        protected void RefreshList()
        {
            DisplayGroup_t vSelected = mList.SelectedGroup;
            mList.IgnoreList.Clear();
            AddInvalidGroups();
            mList.Fill();
            if (vSelected != null)
            {
                mList.SelectedGroup = vSelected;
            }
        }

        /// <summary>
        /// A group that is not ready yet is listed once it is (polled every 100 ms).
        /// </summary>
        private void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup, bool aUserAdded)
        {
            if (!aDisplayGroup.IsReady)
            {
                mNotReadyGroup = aDisplayGroup;
                mReadyTimer.Start();
            }
            else
            {
                RefreshList();
            }
        }

        /// <summary>
        /// A removed selected group hands the selection to its parent.
        /// </summary>
        private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup)
        {
            if (mList.SelectedGroup != null && mList.SelectedGroup == aDisplayGroup)
            {
                mList.SelectedGroup = Module1.SelectedDisplayGroup(aDisplayGroup);
            }
            mList.RemoveDisplayGroup(aDisplayGroup);
        }

        private void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
        {
            mList.RenameDisplayGroup(aDisplayGroup);
        }

        private void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup)
        {
            RefreshList();
        }

        private void HandleReadyTimerTick(object sender, EventArgs e)
        {
            if (mNotReadyGroup != null && mNotReadyGroup.IsReady)
            {
                mReadyTimer.Stop();
                RefreshList();
                mNotReadyGroup = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            if (aDisposing)
            {
                Module1.GetDisplayGroupManager().DisplayGroupAdded -= new DisplayGroupAddedHandler_t(HandleDisplayGroupAdded);
                Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(HandleDisplayGroupDeleted);
                Module1.GetDisplayGroupManager().DisplayGroupRenamed -= new DisplayGroupRenamedHandler_t(HandleDisplayGroupRenamed);
                Module1.GetDisplayGroupManager().DisplayGroupMoved -= new DisplayGroupMovedHandler_t(HandleDisplayGroupMoved);
                mReadyTimer.Tick -= new EventHandler(HandleReadyTimerTick);
                mReadyTimer.Stop();
                mReadyTimer.Dispose();
                mNotReadyGroup = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
