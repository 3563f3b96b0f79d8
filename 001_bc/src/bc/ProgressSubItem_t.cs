/*
 * Ties a list view row to a native progress source: the row scrolls into view when progress starts
 * and is redrawn when the value changes or progress finishes. Unregister detaches the three
 * handlers the constructor adds.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace bc
{
    class ProgressSubItem_t
    {
        private ListViewItem mItem;
        private NativeInterop.ProgressInfoIntf_t mProgressControl;

        public ProgressSubItem_t(ListViewItem aItem, NativeInterop.ProgressInfoIntf_t aProgressControl)
        {
            mItem = aItem;
            mProgressControl = aProgressControl;

            mProgressControl.ProgressStarted += new EventHandler(HandleProgressStarted);
            mProgressControl.ProgressFinished += new EventHandler(HandleRedrawProgress);
            mProgressControl.ValueChanged += new EventHandler(HandleRedrawProgress);
        }

        public void Unregister()
        {
            if (mProgressControl != null)
            {
                // New delegates for the same method and instance compare equal to those added, so
                // these removals detach the originals; clearing the field makes a second call do
                // nothing.
                mProgressControl.ProgressStarted -= new EventHandler(HandleProgressStarted);
                mProgressControl.ProgressFinished -= new EventHandler(HandleRedrawProgress);
                mProgressControl.ValueChanged -= new EventHandler(HandleRedrawProgress);
                mProgressControl = null;
            }
        }

        public NativeInterop.ProgressInfoIntf_t ProgressControl
        {
            get { return mProgressControl; }
        }

        private void HandleProgressStarted(Object aObject, EventArgs aArgs)
        {
            if ((mItem.ListView != null) && (mItem.Index != -1))
            {
                mItem.ListView.EnsureVisible(mItem.Index);
            }
        }

        private void HandleRedrawProgress(Object aObject, EventArgs aArgs)
        {
            // Skips a row with no ListView or with an index outside 0 to VirtualListSize - 1, such
            // as -1 for a removed row.
            if ((mItem.ListView != null) && (mItem.Index >= 0) && (mItem.Index < mItem.ListView.VirtualListSize))
            {
                mItem.ListView.RedrawItems(mItem.Index, mItem.Index, true);
            }
        }
    }
}
