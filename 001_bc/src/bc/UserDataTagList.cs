/*
 * Shows, as removable tags, the library lists that hold one bound item: a waypoint, track, route,
 * KML overlay or JNX overlay. Each Bind clears the previous binding and stores the item. Only when
 * the selected display group has a folder database does Bind also fill the tags and subscribe to
 * tag clicks and to database transaction completion. Clicking a tag selects that list's group,
 * removing a tag takes the item out of that list, and each completed transaction rebuilds the
 * tags. ClearControl undoes a binding and also runs on disposal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Standard;
using bc;

namespace bc {
    partial class UserDataTagList : System.Windows.Forms.UserControl {

        #region "Member Variables"

        /// <summary>
        /// Bind sets only one of these five fields after ClearControl has nulled them all, so
        /// BoundItem picks whichever one is set.
        /// </summary>
        JnxOverlayTag_t mJnx = null;
        KmlOverlayTag_t mKml = null;
        RouteIntf_t mRoute = null;
        TrackTag_t mTrack = null;
        WaypointTag_t mWaypoint = null;

        private System.Windows.Forms.TableLayoutPanel mLayout;
        private System.Windows.Forms.Label mListLabel;
        private TagBox_t mTagListBox;

        #endregion

        #region "Constructors and Destructors"

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            // ReleaseResources unbinds the item and unsubscribes from events only on explicit
            // disposal. Base disposal runs on both paths, even if unbinding throws.
            if (disposing) {
                try {
                    ReleaseResources();
                }
                finally {
                    base.Dispose(disposing);
                }
            }
            else {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the layout by hand as a one-column table. The label sits in auto-sized row 0, the
        /// tag box fills the 100 percent row 1, and auto-sized row 2 stays empty.
        /// </summary>
        public UserDataTagList() {
            // Initialize member variables.
            mJnx = null;
            mKml = null;
            mRoute = null;
            mTrack = null;
            mWaypoint = null;
            mLayout = new System.Windows.Forms.TableLayoutPanel();
            mListLabel = new System.Windows.Forms.Label();
            mTagListBox = new TagBox_t();
            // If any step throws, the finally disposes the partly built control before the
            // exception leaves the constructor.
            Boolean aCompleted = false;
            try {
                //
                // mListLabel
                //
                this.mListLabel.AutoSize = true;
                this.mListLabel.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
                this.mListLabel.Name = "mListLabel";
                this.mListLabel.Text = String.Empty;
                //
                // mTagListBox
                //
                this.mTagListBox.AutoScroll = true;
                this.mTagListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.mTagListBox.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mTagListBox.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
                this.mTagListBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
                this.mTagListBox.Name = "mTagListBox";
                //
                // mLayout
                //
                this.mLayout.ColumnCount = 1;
                this.mLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.mLayout.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mLayout.Name = "mLayout";
                this.mLayout.RowCount = 3;
                this.mLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.mLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.mLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.mLayout.Controls.Add(this.mListLabel, 0, 0);
                this.mLayout.Controls.Add(this.mTagListBox, 0, 1);
                //
                // UserDataTagList
                //
                this.Controls.Add(this.mLayout);
                // Set only after the layout is added to the control, so a throw at any earlier
                // step is caught by the finally check.
                aCompleted = true;
            }
            finally {
                if (!aCompleted) {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region "Other Methods and Properties"

        /// <summary>
        /// Without a folder database the item is still stored but no tags are shown and no handlers
        /// are hooked. ClearControl resets it later anyway, because ClearControl tests the item
        /// fields, not the subscriptions.
        /// </summary>
        public unsafe void Bind(WaypointTag_t aWaypoint) {
            ClearControl();
            mWaypoint = aWaypoint;
            if (Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase) {
                Reinitialize();
                // These subscriptions are removed by ClearControl, which acts only while some item
                // field is non-null.
                mTagListBox.TagClick += new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick += new EventHandler(HandleTagListRemoveClick);
                Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }
        }

        public unsafe void Bind(TrackTag_t aTrack) {
            ClearControl();
            mTrack = aTrack;
            if (Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase) {
                Reinitialize();
                mTagListBox.TagClick += new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick += new EventHandler(HandleTagListRemoveClick);
                Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }
        }

        public unsafe void Bind(RouteIntf_t aRoute) {
            ClearControl();
            mRoute = aRoute;
            if (Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase) {
                Reinitialize();
                mTagListBox.TagClick += new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick += new EventHandler(HandleTagListRemoveClick);
                Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }
        }

        public unsafe void Bind(KmlOverlayTag_t aOverlay) {
            ClearControl();
            mKml = aOverlay;
            if (Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase) {
                Reinitialize();
                mTagListBox.TagClick += new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick += new EventHandler(HandleTagListRemoveClick);
                Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }
        }

        public unsafe void Bind(JnxOverlayTag_t aOverlay) {
            ClearControl();
            mJnx = aOverlay;
            if (Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase) {
                Reinitialize();
                mTagListBox.TagClick += new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick += new EventHandler(HandleTagListRemoveClick);
                Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }
        }

        /// <summary>
        /// The null check makes a second call a no-op. The tag box is emptied here, and Bind
        /// refills it only through Reinitialize.
        /// </summary>
        public unsafe void ClearControl() {
            if (mJnx != null || mKml != null || mRoute != null || mTrack != null || mWaypoint != null) {
                mJnx = null;
                mKml = null;
                mRoute = null;
                mTrack = null;
                mWaypoint = null;
                mTagListBox.TagClick -= new EventHandler(HandleTagListClick);
                mTagListBox.RemoveClick -= new EventHandler(HandleTagListRemoveClick);
                mTagListBox.Clear();
                Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            }

        }

        private void ReleaseResources() {
            // Removes the transaction handler from the selection's database events, whose delegate
            // otherwise keeps a reference to this control.
            ClearControl();
        }

        /// <summary>
        /// The bound item, whichever kind it is.
        /// </summary>
        private object BoundItem {
            get {
                // Checked in fixed order: waypoint, track, route, KML, then JNX. Returns null when
                // nothing is bound.
                if (mWaypoint != null) return mWaypoint;
                if (mTrack != null) return mTrack;
                if (mRoute != null) return mRoute;
                if (mKml != null) return mKml;
                return mJnx;
            }
        }

        /// <summary>
        /// One tag per library list that holds the bound item: its position in the library and
        /// its name.
        /// </summary>
        private void Reinitialize() {
            // When nothing is bound, an empty list goes to Set, which leaves no tags shown.
            // Otherwise GetListsHoldingItem fills lTags.
            List<NativeInterop.TagPair> lTags = new List<NativeInterop.TagPair>();
            if (BoundItem != null) {
                Module1.GetListsHoldingItem(BoundItem, lTags);
            }
            mTagListBox.Set(lTags);
        }

        /// <summary>
        /// The item leaves the list whose tag was removed; the list is rebuilt when the database
        /// transaction completes.
        /// </summary>
        private void HandleTagListRemoveClick(object sender, EventArgs e) {
            if (BoundItem != null) {
                // The sender is the clicked TagPair, whose First holds the list position and is
                // converted to Int32 for the call.
                Module1.RemoveItemFromList(BoundItem, Convert.ToInt32(((NativeInterop.TagPair)sender).First));
            }
        }

        private void HandleTagListClick(object sender, EventArgs e) {
            // Navigates only when the current selection lies within the library root's group;
            // otherwise the click is ignored.
            if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group)) {
                Guid key;
                // Example: a tag whose First is 2 selects the display group keyed by the Id of
                // library list 2.
                Int32 pos = Convert.ToInt32(((NativeInterop.TagPair)sender).First);
                key = Module1.GetLibraryRoot().List(pos).Id;
                Module1.GetSelection().SelectDisplayGroup(key);
            }
        }

        /// <summary>
        /// Ignores which tables changed and rebuilds every tag, so any completed transaction
        /// refreshes the list.
        /// </summary>
        unsafe void HandleTransactionComplete(TableChanges* aTableChanges) {
            Reinitialize();
        }

        #endregion

    }
}
