/*
 * Shows the display-group tree from the display-group manager as a flat, owner-drawn list with one
 * FolderListItem_t row for each shown group, and caches the rows by group id in mItemsDictionary
 * so they are reused. Initialize must run first: it creates the rename text box, subscribes to the
 * manager, selection and editor events, and fills the list. Those events then drive RefreshList,
 * which walks the tree with Populate into the wanted row order and makes Items match it with
 * ShowItems. Selection runs both ways: selecting a row selects its group in the shared selection,
 * and that selection's change event selects the matching row. Mouse, keyboard and drag handlers
 * toggle collapse glyphs, start a delayed label edit, move groups and data between groups, and
 * open a context menu rebuilt from the selected group each time; three timers delay column
 * resizing, drag auto-scroll and the start of a label edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class FolderList_t : ListView
    {
        #region Fields

        /// <summary>
        /// Rectangle the size of SystemInformation.DragSize, centred on the last press on a
        /// selectable row; a left-button move that leaves it starts a drag, and Rectangle.Empty
        /// means no drag can start.
        /// </summary>
        private Rectangle                               mDragDropBox;
        /// <summary>
        /// The row this control treats as selected, tracked apart from the ListView's own
        /// selection; OnDrawItem, ChangeItemSelectedState and the send handlers compare rows
        /// against it, and it is cleared when its group's row goes away.
        /// </summary>
        private ListViewItem                            mSelectedItem;
        /// <summary>
        /// Row last under the pointer during a move with no button held; its IsMouseHover flag is
        /// true only while the pointer is over that row's expand/collapse glyph.
        /// </summary>
        private FolderListItem_t                        mMouseHoverItem;
        private DropDownArrow_t                         mDropDownArrow;
        /// <summary>
        /// The menu set as this control's ContextMenuStrip; HandleMenuOpening empties and refills
        /// it on every opening.
        /// </summary>
        private ContextMenuStrip                        mContextMenu;
        /// <summary>
        /// Font given to the first menu entry when that entry is Open, Show On Map, Expand,
        /// Collapse or Select.
        /// </summary>
        private Font                                    mContextMenuBoldFont;
        private ToolStripMenuItem                       mOpen;
        private ToolStripMenuItem                       mSelect;
        private ToolStripMenuItem                       mEdit;
        private ToolStripMenuItem                       mCollapse;
        private ToolStripMenuItem                       mExpand;
        private ToolStripMenuItem                       mCancel;
        private ToolStripMenuItem                       mCut;
        private ToolStripMenuItem                       mCopy;
        private ToolStripMenuItem                       mPaste;
        private ToolStripMenuItem                       mDuplicate;
        private ToolStripMenuItem                       mDelete;
        private ToolStripMenuItem                       mRemove;
        private ToolStripMenuItem                       mRename;
        private ToolStripMenuItem                       mInstallMaps;
        private ToolStripMenuItem                       mDeviceInformation;
        private ToolStripMenuItem                       mDeviceTransferSettings;
        private ToolStripMenuItem                       mUpdateDevice;
        private ToolStripMenuItem                       mCreateBirdsEyeImageryMenuItem;
        private ToolStripMenuItem                       mSendTo;
        private ToolStripMenuItem                       mMoveTo;
        private ToolStripMenuItem                       mExport;
        private ToolStripMenuItem                       mOpenTrip;
        private ToolStripMenuItem                       mSaveBaseStationContacts;
        private ToolStripMenuItem                       mShowOnMapMenuItem;
        private ToolStripMenuItem                       mEject;
        private ToolStripMenuItem                       mCreateAdventure;
        private ToolStripMenuItem                       mPlayAdventureMenuItem;
        /// <summary>
        /// Row icons; ChangeItemToCompletedState finds entries by key name, so the order of the
        /// images does not matter to it.
        /// </summary>
        private ImageList                               mFolderImages;
        /// <summary>
        /// Icons for the context menu entries.
        /// </summary>
        private ImageList                               mFolderActions;
        private ColumnHeader                            mFolderName;
        /// <summary>
        /// One-shot 500 ms timer; its tick starts the edit scheduled by OnMouseDown, and while it
        /// runs OnMouseDown schedules no new edit, so starting it in OnGotFocus, after a glyph
        /// click or after an edit ends blocks an edit from the next quick press.
        /// </summary>
        private Timer                                   mSuspendLabelEditTimer;
        private bool                                    mIgnoreSuspendLabelEditTimer;
        /// <summary>
        /// True while a rename is in progress; OnDrawItem passes it to the selected row and
        /// ExitEditMode acts only when it is set, then clears it.
        /// </summary>
        private bool                                    mIsEditing;
        /// <summary>
        /// Row pressed while already selected; the label edit starts on the timer's tick only if
        /// this is still the selected row.
        /// </summary>
        private ListViewItem                            mPendingEditItem;
        /// <summary>
        /// Rename text box made in Initialize; ExitEditMode unhooks its KeyPress and Validating
        /// handlers and takes it out of Controls.
        /// </summary>
        private TextBox                                 mEditTextBox;
        /// <summary>
        /// Rows keyed by display group id; RefreshList reuses entries found here instead of
        /// creating new rows, and only Fill clears it in full.
        /// </summary>
        private Dictionary<Guid, FolderListItem_t>      mItemsDictionary;
        /// <summary>
        /// One-shot 500 ms timer restarted on each size change, so a burst of resizes widens the
        /// column once.
        /// </summary>
        private Timer                                   mSizeChangedTimer;
        /// <summary>
        /// One-shot 400 ms timer that scrolls one step while a drag hovers near the top or bottom
        /// edge.
        /// </summary>
        private Timer                                   mScrollTimer;
        /// <summary>
        /// Scroll direction for HandleScrollTimerTick: 0 when the drag is near the top edge, 1 near
        /// the bottom.
        /// </summary>
        private int                                     mScrollDirection;
        /// <summary>
        /// While true, OnItemSelectionChanged returns right after the base call.
        /// </summary>
        private bool                                    mSuspendItemSelectionChanged;
        private ImportControllerIntf_t                  mImportController;
        private System.ComponentModel.IContainer        components;

        #endregion
        #region Public methods

        /// <summary>
        /// Must be called before the list is used; the handlers subscribed by Register and the rows
        /// built by Fill depend on the state set here.
        /// </summary>
        public void Initialize(ImportControllerIntf_t aImportController)
        {
            mImportController = aImportController;
            mEditTextBox = new TextBox();
            mEditTextBox.BorderStyle = BorderStyle.FixedSingle;
            mEditTextBox.MouseUp += new MouseEventHandler(HandleEditTextBoxMouseUp);
            // Subscribing before filling means a group added or moved while Fill runs still
            // reaches RefreshList.
            Register();
            Fill();
        }

        /// <summary>
        /// Linear scan of the cached rows for the first whose group holds this exact progress
        /// control instance; returns null when none does.
        /// </summary>
        private ListViewItem GetListViewItem(NativeInterop.ProgressControl_t aProgressControl)
        {
            foreach (FolderListItem_t lListItem in mItemsDictionary.Values)
            {
                if (lListItem.DisplayGroup.ProgressControl == aProgressControl)
                    return (lListItem);
            }

            return (null);
        }

        /// <summary>
        /// Linear scan of the cached rows, comparing group references; returns null when the group
        /// has no row.
        /// </summary>
        public ListViewItem GetListViewItem(DisplayGroup_t aDisplayGroup)
        {
            foreach (FolderListItem_t lListItem in mItemsDictionary.Values)
            {
                if (lListItem.DisplayGroup == aDisplayGroup)
                    return (lListItem);
            }

            return (null);
        }

        /// <summary>
        /// Public way to end a rename; does nothing when no rename is active.
        /// </summary>
        public void CancelPendingEdits()
        {
            ExitEditMode();
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Starting the suspend timer here means a press that lands within 500 ms of the list
        /// gaining focus schedules no label edit, because OnMouseDown schedules one only while the
        /// timer is idle.
        /// </summary>
        protected override void OnGotFocus(EventArgs aArgs)
        {
            base.OnGotFocus(aArgs);

            // Guarded because focus can arrive before InitializeComponent has created the timer.
            if (mSuspendLabelEditTimer != null)
            {
                mSuspendLabelEditTimer.Start();
            }
        }

        /// <summary>
        /// Redraws the selected row as focus leaves so it is painted for the unfocused state; an
        /// Index of -1 means the row is not in Items, and RedrawItems would fail on it.
        /// </summary>
        protected override void OnLostFocus(EventArgs aArgs)
        {
            if (mSelectedItem != null && mSelectedItem.Index != -1)
            {
                RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
            }

            base.OnLostFocus(aArgs);
        }

        /// <summary>
        /// Sets each row's selected, editing and progress state just before it paints, so the row
        /// draws from mSelectedItem and mIsEditing rather than from the ListView's own selection.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            base.OnDrawItem(aArgs);

            if (aArgs.ItemIndex >= 0)
            {
                FolderListItem_t lItem          = (FolderListItem_t)aArgs.Item;
                DisplayGroup_t   lDisplayGroup  = lItem.DisplayGroup;

                lItem.IsSelected        = (aArgs.Item == mSelectedItem);
                lItem.IsEditing         = (mIsEditing && aArgs.Item == mSelectedItem);
                // Copied from the group on every paint so the row shows the progress control the
                // group holds at that moment.
                lItem.ProgressControl   = lDisplayGroup.ProgressControl;

                lItem.Draw(aArgs);
            }
        }

        /// <summary>
        /// Each size change also restarts the debounce timer; a resize within 500 ms of the last
        /// one pushes the column update back again.
        /// </summary>
        protected override void OnSizeChanged(EventArgs aArgs)
        {
            base.OnSizeChanged(aArgs);

            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);

            if (mSizeChangedTimer != null)
            {
                mSizeChangedTimer.Start();
            }
        }

        /// <summary>
        /// Finds the row under the current pointer position, since EventArgs carries no location.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            Point lPoint = PointToClient(MousePosition);

            ListViewItem lListViewItem = GetItemAt(lPoint.X, lPoint.Y);
            if (lListViewItem != null)
            {
                // For a trip or part of one, as IsTripOrPartOfTrip reports, a double-click opens
                // the trip and changes nothing else.
                if (IsTripOrPartOfTrip())
                {
                    OpenTrip();
                }
                else
                {
                    FolderListItem_t lItem = (FolderListItem_t)lListViewItem;

                    // The double-click toggles collapse first, even when it then opens a dialog.
                    lItem.Collapsed = !lItem.Collapsed;

                    if (lItem.DisplayGroup.HasPropertiesDialog)
                    {
                        HandlePropertiesClicked(this, e);
                    }
                    else if (lItem.DisplayGroup is Adventure_t)
                    {
                        Module1.GetAdventureEditor().DisplayAdventureProperties();
                    }

                    // Zooming and showing flex info happen only when the clicked row is the
                    // selected one.
                    if (lListViewItem == mSelectedItem)
                    {
                        Module1.GetUserDataEditor().ZoomToSelectedGroupData();
                        Module1.DisplayFlexInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Left clicks act on two hot spots of the row under the pointer: the expand/collapse glyph
        /// and the info image.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left)
            {
                ListViewItem lListViewItem = GetItemAt(e.X, e.Y);
                if (lListViewItem != null)
                {
                    FolderListItem_t lItem = (FolderListItem_t)lListViewItem;

                    if (lItem.Glyph != RenderUtilItem_t.Glyph_t.eNone && lItem.GlyphBounds.Contains(e.Location))
                    {
                        // Toggling collapse here restarts the suspend timer, which delays its next
                        // tick by a full 500 ms.
                        lItem.Collapsed = !lItem.Collapsed;

                        if (mSuspendLabelEditTimer != null)
                        {
                            mSuspendLabelEditTimer.Stop();
                            mSuspendLabelEditTimer.Start();
                        }
                    }

                    // The info image opens the group's properties dialog when it has one, and
                    // otherwise the adventure editor for an adventure that can be edited.
                    if (lItem.InfoImage != null && lItem.InfoImageBounds.Contains(e.Location))
                    {
                        Adventure_t lAdventure = lItem.DisplayGroup as Adventure_t;

                        if (lItem.DisplayGroup.HasPropertiesDialog)
                        {
                            Module1.GetDisplayGroupManager().ShowProperties(lItem.DisplayGroup);
                        }
                        else if (lAdventure != null && lAdventure.CanEditData)
                        {
                            Module1.GetAdventureEditor().EditAdventure(lAdventure);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the hover flag and repaints the hovered row once the pointer leaves the control.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (mMouseHoverItem != null)
            {
                mMouseHoverItem.IsMouseHover = false;

                if (mMouseHoverItem.Index != -1)
                {
                    RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                }

                mMouseHoverItem = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // A release ends any pending drag, so a later move with the button held cannot start
            // one from this press.
            mDragDropBox = Rectangle.Empty;
            // Turns LabelEdit back on after OnMouseDown turned it off for the press.
            LabelEdit = true;
            mSelectAfterClick = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if ((e.Button & MouseButtons.Left) != 0)
            {
                // Example: DragSize 4x4 and a press at (100,50) give a box covering x 98 to 101
                // and y 48 to 51, so a move to (102,50) starts the drag.
                if (mSelectedItem != null && !mDragDropBox.IsEmpty && !mDragDropBox.Contains(e.X, e.Y))
                {
                    // The drag carries only the group id; Copy and Link are always offered, and
                    // Move only when the group can be removed from where it is.
                    DisplayGroup_t  lDisplayGroup   = (DisplayGroup_t)mSelectedItem.Tag;
                    DragDropEffects lEffects        = DragDropEffects.Copy | DragDropEffects.Link;

                    if (lDisplayGroup.CanRemove)
                    {
                        lEffects |= DragDropEffects.Move;
                    }

                    DoDragDrop(new DisplayGroupDragDrop_t(lDisplayGroup.Id), lEffects);
                }
            }
            else
            {
                // With no left button held, tracks the hovered glyph and sets the cursor.
                bool             lOverGlyph     = false;
                ListViewItem     lListViewItem  = GetItemAt(e.X, e.Y);
                FolderListItem_t lItem          = lListViewItem as FolderListItem_t;

                if (lListViewItem != null && lItem.Glyph != RenderUtilItem_t.Glyph_t.eNone && lItem.GlyphBounds.Contains(e.Location))
                {
                    lOverGlyph = true;
                }

                // The old hover row is repainted when the pointer is off every glyph or on another
                // row, so only one row is drawn hovered.
                if (mMouseHoverItem != null && (!lOverGlyph || lListViewItem != mMouseHoverItem))
                {
                    mMouseHoverItem.IsMouseHover = false;

                    if (mMouseHoverItem.Index != -1)
                    {
                        RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                    }
                }

                // Set even when the pointer is not over a glyph; only IsMouseHover marks a hover
                // over the glyph itself.
                mMouseHoverItem = lItem;

                if (lItem != null)
                {
                    if (!lItem.IsMouseHover && lOverGlyph)
                    {
                        mMouseHoverItem.IsMouseHover = true;

                        if (mMouseHoverItem.Index != -1)
                        {
                            RedrawItems(mMouseHoverItem.Index, mMouseHoverItem.Index, true);
                        }
                    }

                    // The hand cursor shows only over the info image of the selected row; every
                    // other position falls through to the default cursor.
                    if (lItem.IsSelected && lItem.InfoImage != null && lItem.InfoImageBounds.Contains(e.Location))
                    {
                        Cursor = Cursors.Hand;
                        return;
                    }
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A press on a selectable row arms a drag; a press anywhere else disarms it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            ListViewItem lListViewItem = GetItemAt(e.X, e.Y);
            if (lListViewItem != null && ((FolderListItem_t)lListViewItem).CanBeSelected)
            {
                Size lDragSize = SystemInformation.DragSize;

                mDragDropBox = new Rectangle(new Point(e.X - lDragSize.Width / 2, e.Y - lDragSize.Height / 2), lDragSize);
            }
            else
            {
                mDragDropBox = Rectangle.Empty;
            }

            // Mono begins its label edit inside a press on the selected row, and the edit's end
            // handles the release there, so the press then reads the row it has let go: the edit
            // waits for a double-click's time after a left press on the selected row
            // (HandleSuspendLabelEditTimerTick), as on Windows; OnMouseUp turns it on. Mono gives
            // this press the pointer's place when it is handled, not where it was pressed (the
            // pointer may have left the row): the edit is off for every press, on a row or not.
            mPendingEditItem = null;
            if (LabelEdit)
            {
                LabelEdit = false;
                // Example: a single left press on the selected row with the timer idle schedules
                // an edit. The second press of a double-click has Clicks 2 and also clears the
                // pending row set by the first press, so a double-click starts no edit.
                if (lListViewItem != null && e.Button == MouseButtons.Left && e.Clicks == 1 && lListViewItem == mSelectedItem && !mSuspendLabelEditTimer.Enabled)
                {
                    mPendingEditItem = lListViewItem;
                    mSuspendLabelEditTimer.Start();
                }
            }
        }

        /// <summary>
        /// Data dragged from the data list (the selection) goes to the group under the pointer as
        /// Send To takes it there; a move (Shift, or onto All Data) takes it out of its own list.
        /// </summary>
        protected override unsafe void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            // Stops auto-scroll so no scroll tick fires after the drop.
            mScrollTimer.Stop();
            Point lPoint = PointToClient(new Point(e.X, e.Y));
            ListViewItem lListViewItem = GetItemAt(lPoint.X, lPoint.Y);
            // This override acts only on data dragged from the data list with a Copy, Link or Move
            // effect onto a row; a group, find-result or file drop does nothing here beyond the
            // base call.
            if (lListViewItem == null || !e.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t)) || (e.Effect & (DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Move)) == 0)
                return;

            DisplayGroup_t lTarget = (DisplayGroup_t)lListViewItem.Tag;
            // A Move onto All Data skips the send, so only the removal below runs and the data
            // leaves its list.
            if (e.Effect != DragDropEffects.Move || lTarget != Module1.GetDisplayDatabase().AllData)
            {
                // Builds a native database of the selected data and sends it to the target; the
                // finally block destroys and frees it even when the send throws, pairing
                // ConstructDatabase with DestroyDatabase and Module1.@new with Module1.delete.
                gdb.Database_t* lData = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
                try
                {
                    Module1.ConstructDatabase(lData);
                    Module1.GetSelection().BuildSelectionDatabase(lData);
                    Module1.GetUserDataEditor().SendDataToGroup(Module1.GetSelection().SelectedDisplayGroup(), lData, lTarget);
                }
                finally
                {
                    Module1.DestroyDatabase(lData);
                    Module1.delete(lData);
                }
            }
            // For a move, the data is removed from its source after it has been sent.
            if (e.Effect == DragDropEffects.Move)
            {
                Module1.GetUserDataEditor().RemoveSelectedData();
            }
        }

        /// <summary>
        /// Picks the drop effect for each hover position; any early return leaves it at None, and
        /// only groups, group data, find results and files are considered.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

            e.Effect = DragDropEffects.None;

            bool lIsGroup       = e.Data.GetDataPresent(typeof(DisplayGroupDragDrop_t));
            bool lIsGroupData   = e.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t));
            bool lIsFindResult  = e.Data.GetDataPresent(typeof(FindResult_t));
            bool lIsFiles       = Module1.HasDroppedFiles(e);

            if (!(lIsGroup || lIsFindResult || lIsGroupData || lIsFiles))
                return;

            Point lPoint = PointToClient(new Point(e.X, e.Y));

            // Edge zones one font height tall start auto-scroll: with Font.Height 13 and a client
            // height of 200, Y of 13 or less scrolls with direction 0 and Y of 187 or more with
            // direction 1.
            if (lPoint.Y <= Font.Height)
            {
                e.Effect = DragDropEffects.Scroll;
                mScrollDirection = 0;
                // Start leaves an already running timer alone; the tick stops it and the next
                // DragOver starts it again, giving about one scroll step each 400 ms.
                mScrollTimer.Start();
                return;
            }

            if (lPoint.Y >= ClientSize.Height - Font.Height)
            {
                e.Effect = DragDropEffects.Scroll;
                mScrollDirection = 1;
                mScrollTimer.Start();
                return;
            }

            // Away from the edges the timer stops, so scrolling ends as soon as the pointer moves
            // inward.
            mScrollTimer.Stop();

            ListViewItem lListViewItem = GetItemAt(lPoint.X, lPoint.Y);
            if (lListViewItem == null)
                return;

            DisplayGroup_t lTarget = (DisplayGroup_t)lListViewItem.Tag;

            // Files may drop only on groups that can import data, and find results only on groups
            // that accept data or can take a new child.
            if (lIsFiles)
            {
                if (lTarget.CanImportData)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else if (lIsFindResult)
            {
                if (lTarget.CanSendDataTo || lTarget.CanCreateChild)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else if (!lIsGroupData || lTarget.CanSendDataTo || lTarget.CanCreateChild)
            {
                DisplayGroup_t lSource = null;

                // When both payloads are present, the source id comes from the group data.
                if (lIsGroupData)
                {
                    DisplayGroupDataDragDrop_t lData = e.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
                    if (Module1.GetDisplayGroupManager().Exists(lData.DisplayGroupId))
                    {
                        lSource = Module1.GetDisplayGroupManager().op_Subscript(lData.DisplayGroupId);
                    }
                }
                else
                {
                    DisplayGroupDragDrop_t lData = e.Data.GetData(typeof(DisplayGroupDragDrop_t)) as DisplayGroupDragDrop_t;
                    if (Module1.GetDisplayGroupManager().Exists(lData.DisplayGroupId))
                    {
                        lSource = Module1.GetDisplayGroupManager().op_Subscript(lData.DisplayGroupId);
                    }
                }

                // A source group that no longer exists, or a drop onto itself, leaves the effect
                // at None.
                if (lSource != null && lSource != lTarget)
                {
                    if (lIsGroup)
                    {
                        string lReason = string.Empty;

                        // Moving a group is preferred to copying it; the reason strings filled by
                        // these checks are not used here.
                        if (Module1.GetUserDataEditor().CanMoveGroup(lSource, lTarget, ref lReason))
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else if (Module1.GetUserDataEditor().CanSendGroup(lSource, lTarget, ref lReason))
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Copy;

                        // Data moving between groups under All Data becomes Link by default, or
                        // Move with Shift; a drop onto All Data itself becomes Move, which
                        // OnDragDrop turns into a plain removal.
                        if (lSource.DescendsFrom(Module1.GetDisplayDatabase().AllData) && lTarget.DescendsFrom(Module1.GetDisplayDatabase().AllData))
                        {
                            if (lTarget == Module1.GetDisplayDatabase().AllData)
                            {
                                e.Effect = lIsGroupData ? DragDropEffects.Move : DragDropEffects.None;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.Link;

                                // Shift key
                                if ((e.KeyState & 4) != 0)
                                {
                                    e.Effect = DragDropEffects.Move;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when a row becomes selected; a deselection just closes the menu.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);

            if (mSuspendItemSelectionChanged)
                return;

            if (e.IsSelected)
            {
                ExitEditMode();

                // Deselecting an unselectable row raises this override again with IsSelected
                // false, which only closes the menu.
                if (!((FolderListItem_t)e.Item).CanBeSelected)
                {
                    e.Item.Selected = false;
                    return;
                }

                ListViewItem lPreviousItem = mSelectedItem;
                // mSelectedItem changes before the icons are refreshed because
                // ChangeItemSelectedState picks the selected or plain icon by comparing the row
                // with mSelectedItem.
                mSelectedItem = e.Item;

                if (lPreviousItem != null)
                {
                    ChangeItemSelectedState(lPreviousItem);

                    if (lPreviousItem.Index != -1)
                    {
                        RedrawItems(lPreviousItem.Index, lPreviousItem.Index, true);
                    }
                }

                FocusedItem = mSelectedItem;

                ChangeItemSelectedState(mSelectedItem);

                DisplayGroup_t lDisplayGroup = (DisplayGroup_t)mSelectedItem.Tag;

                // The Detach_t names the selection's DisplayGroupSelectionChanged event and this
                // control's handler and is held only around SelectDisplayGroup and the redraw, so
                // this list's own change is pushed to the shared selection without that handler
                // reselecting the row.
                using (new NativeInterop.Detach_t(Module1.GetSelection().Events(), "DisplayGroupSelectionChanged", new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged)))
                {
                    Module1.GetSelection().SelectDisplayGroup(lDisplayGroup.Id);

                    RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);
                }
            }

            // Any selection change closes an open context menu, whose entries were built for the
            // old row.
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Close();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Shift+Delete removes the folder and deletes its data; plain Delete only removes the
            // folder when that is allowed and otherwise falls back to removing it and deleting its
            // data.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;

                if (e.Shift)
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
                }
                else if (Module1.GetUserDataEditor().RemoveFolderEnabled())
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolder();
                }
                else
                {
                    Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                e.Handled = true;

                if (Module1.GetUserDataEditor().RenameFolderEnabled())
                {
                    HandleRenameClicked(this, e);
                }
            }
            else if (e.KeyCode == Keys.Left && mSelectedItem != null)
            {
                FolderListItem_t lItem = (FolderListItem_t)mSelectedItem;

                if (lItem.CanCollapse && !lItem.Collapsed)
                {
                    e.Handled = true;
                    lItem.Collapsed = true;
                }
                else if (lItem.Parent != null && lItem.Parent.CanBeSelected)
                {
                    e.Handled = true;
                    lItem.Parent.Selected = true;
                }
            }
            else if (e.KeyCode == Keys.Right && mSelectedItem != null)
            {
                FolderListItem_t lItem = (FolderListItem_t)mSelectedItem;

                if (lItem.CanCollapse)
                {
                    if (lItem.Collapsed)
                    {
                        e.Handled = true;
                        lItem.Collapsed = false;
                    }
                    else if (lItem.DisplayGroup.Children.Count != 0 && mItemsDictionary.ContainsKey(lItem.DisplayGroup.Children[0].Id))
                    {
                        e.Handled = true;
                        mItemsDictionary[lItem.DisplayGroup.Children[0].Id].Selected = true;
                    }
                }
            }
            else if (e.Control)
            {
                switch (e.KeyCode)
                {
                    // Copy and cut need a selected row; paste, redo and undo run even with none.
                    case Keys.C:
                        e.Handled = true;
                        if (mSelectedItem != null)
                        {
                            Module1.GetUserDataEditor().CopyFolder();
                        }
                        break;

                    case Keys.V:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Paste();
                        break;

                    case Keys.X:
                        e.Handled = true;
                        if (mSelectedItem != null)
                        {
                            Module1.GetUserDataEditor().CutFolder();
                        }
                        break;

                    case Keys.Y:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Redo();
                        break;

                    case Keys.Z:
                        e.Handled = true;
                        Module1.GetUserDataEditor().Undo();
                        break;
                }
            }
        }

        /// <summary>
        /// Up and Down skip rows that cannot be selected, and change the shared selection rather
        /// than the row, so the list follows through HandleDisplayGroupSelectionChanged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up && mSelectedItem != null)
            {
                // Marked handled before the base call so the ListView's own arrow movement does
                // not also run.
                e.Handled = true;

                // Example: with row 3 selected and rows 2 and 1 unselectable, Up selects row 0's
                // group; if no earlier row is selectable, nothing changes.
                for (int i = mSelectedItem.Index - 1; i >= 0; --i)
                {
                    FolderListItem_t lItem = (FolderListItem_t)Items[i];
                    if (lItem.CanBeSelected)
                    {
                        Module1.GetSelection().SelectDisplayGroup(lItem.DisplayGroup.Id);
                        break;
                    }
                }
            }
            else if (e.KeyCode == Keys.Down && mSelectedItem != null)
            {
                e.Handled = true;

                for (int i = mSelectedItem.Index + 1; i < Items.Count; ++i)
                {
                    FolderListItem_t lItem = (FolderListItem_t)Items[i];
                    if (lItem.CanBeSelected)
                    {
                        Module1.GetSelection().SelectDisplayGroup(lItem.DisplayGroup.Id);
                        break;
                    }
                }
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Ends any rename before the listed size, close, scroll and wheel messages reach the base
        /// list, since each can move, resize or close the row under the rename box.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            switch (aMessage.Msg)
            {
                case 5:     // WM_SIZE
                case 16:    // WM_CLOSE
                case 276:   // WM_HSCROLL
                case 277:   // WM_VSCROLL
                case 522:   // WM_MOUSEWHEEL
                case 526:   // WM_MOUSEHWHEEL
                    ExitEditMode();
                    break;
            }

            base.WndProc(ref aMessage);
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Full rebuild: clears the cache and all rows so every row is created anew, then selects
        /// the shared selection's row when the control is enabled.
        /// </summary>
        private void Fill()
        {
            ExitEditMode();

            BeginUpdate();

            // Cleared before the rows go so no stale row is kept as selected or hovered.
            mSelectedItem       = null;
            mMouseHoverItem     = null;

            mItemsDictionary.Clear();
            Items.Clear();

            RefreshList();

            if (Enabled)
            {
                DisplayGroup_t lDisplayGroup = Module1.GetSelection().SelectedDisplayGroup();

                // When the selected group has no row, for example because it is hidden, nothing is
                // selected.
                if (mItemsDictionary.ContainsKey(lDisplayGroup.Id))
                {
                    FolderListItem_t lItem  = mItemsDictionary[lDisplayGroup.Id];

                    lItem.Selected          = true;

                    EnsureVisible(lItem);
                }
            }

            // Pairs with BeginUpdate above; the BeginUpdate/EndUpdate pair inside ShowItems nests
            // within it.
            EndUpdate();

            Invalidate();
        }

        /// <summary>
        /// Appends rows in display order by a depth-first walk: the group, then, if its row is
        /// expanded, its sorted children. Group-type nodes with no children get no row, and a group
        /// for which Create returns null is skipped along with its subtree. Example: A expanded
        /// with children B (collapsed, holding C) and D gives A, B, D.
        /// </summary>
        private void Populate(DisplayGroup_t aDisplayGroup, List<FolderListItem_t> aListOfItems)
        {
            if ((aDisplayGroup.IsGroup == false) || (aDisplayGroup.Children.Count > 0))
            {
                FolderListItem_t lItem;

                if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
                {
                    lItem = mItemsDictionary[aDisplayGroup.Id];
                }
                else
                {
                    lItem = Create(aDisplayGroup);
                    if (lItem == null)
                        return;

                    // Progress events are subscribed only when a row is first created;
                    // RemoveDisplayGroup unsubscribes them.
                    if (aDisplayGroup.ProgressControl != null)
                        RegisterProgressControl(aDisplayGroup.ProgressControl);
                }

                if (lItem != null)
                {
                    aListOfItems.Add(lItem);

                    if (lItem.Collapsed == false)
                    {
                        // Children are sorted on every walk, so a rename or change of content can
                        // move a row.
                        aDisplayGroup.SortChildren();

                        foreach (DisplayGroup_t lDisplayGroup in aDisplayGroup.Children)
                            Populate(lDisplayGroup, aListOfItems);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the wanted row order from every root of the display-group manager and lets
        /// ShowItems bring Items into line with it.
        /// </summary>
        private void RefreshList()
        {
            List<FolderListItem_t> lListOfItems = new List<FolderListItem_t>();

            IEnumerator<DisplayGroup_t> lEnumerator = ((IEnumerable<DisplayGroup_t>)Module1.GetDisplayGroupManager().Roots).GetEnumerator();

            // The enumerator is disposed by the using block even if Populate throws.
            using (lEnumerator)
            {
                while (lEnumerator.MoveNext())
                {
                    DisplayGroup_t lGroup = lEnumerator.Current;
                    Populate(lGroup, lListOfItems);
                }
            }

            ShowItems(lListOfItems);
        }

        /// <summary>
        /// Scrolls the row of a starting progress control into view, expanding collapsed ancestor
        /// rows where needed.
        /// </summary>
        private void HandleProgressStarted(object aSender, EventArgs aArgs)
        {
            NativeInterop.ProgressControl_t lProgressControl = (NativeInterop.ProgressControl_t)aSender;

            FolderListItem_t lFolderListItem = GetListViewItem(lProgressControl) as FolderListItem_t;
            if (lFolderListItem != null)
            {
                EnsureVisible(lFolderListItem);
            }
        }

        /// <summary>
        /// Clears the row's tooltip when its progress control finishes, dropping the last status
        /// message.
        /// </summary>
        private void HandleProgressFinished(object aSender, EventArgs aArgs)
        {
            NativeInterop.ProgressControl_t lProgressControl = (NativeInterop.ProgressControl_t)aSender;

            ListViewItem lListViewItem = this.GetListViewItem(lProgressControl);
            if (lListViewItem != null)
            {
                lListViewItem.ToolTipText = String.Empty;
            }
        }

        /// <summary>
        /// Shows the latest status message of a progress control as its row's tooltip.
        /// </summary>
        private void StatusMessageUpdated(NativeInterop.ProgressControl_t aSender,
                                          string                aMessage,
                                          [MarshalAs(UnmanagedType.U1)] bool                  aIsError)
        {
            ListViewItem lListViewItem = this.GetListViewItem(aSender);
            if (lListViewItem != null)
            {
                lListViewItem.ToolTipText = aMessage;
            }
        }

        /// <summary>
        /// Creates the menu items, image lists and timers in the components container, wires each
        /// menu item to its click handler, sets the 500, 400 and 500 ms timer intervals, and sets
        /// up the list as an owner-drawn, single-select Details view with no header and one column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderList_t));
            this.mFolderName = new System.Windows.Forms.ColumnHeader();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mFolderActions = new System.Windows.Forms.ImageList(this.components);
            this.mOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mCollapse = new System.Windows.Forms.ToolStripMenuItem();
            this.mExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.mCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mInstallMaps = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceTransferSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mUpdateDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateBirdsEyeImageryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSendTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenTrip = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveBaseStationContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEject = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateAdventure = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlayAdventureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFolderImages = new System.Windows.Forms.ImageList(this.components);
            this.mSizeChangedTimer = new System.Windows.Forms.Timer(this.components);
            this.mScrollTimer = new System.Windows.Forms.Timer(this.components);
            this.mSuspendLabelEditTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mFolderName
            // 
            this.mFolderName.Width = -2;
            // 
            // mContextMenu
            // 
            this.mContextMenu.ImageList = this.mFolderActions;
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new System.Drawing.Size(61, 4);
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
            // 
            // mFolderActions
            // 
            this.mFolderActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mFolderActions.ImageStream")));
            this.mFolderActions.TransparentColor = System.Drawing.Color.Transparent;
            this.mFolderActions.Images.SetKeyName(0, "AddFolder.png");
            this.mFolderActions.Images.SetKeyName(1, "DeleteFolder.png");
            this.mFolderActions.Images.SetKeyName(2, "RenameFolder.png");
            this.mFolderActions.Images.SetKeyName(3, "Export.png");
            this.mFolderActions.Images.SetKeyName(4, "NewList.png");
            this.mFolderActions.Images.SetKeyName(5, "DeleteList.png");
            this.mFolderActions.Images.SetKeyName(6, "DeleteItem.png");
            this.mFolderActions.Images.SetKeyName(7, "GeocacheQuery.png");
            this.mFolderActions.Images.SetKeyName(8, "DuplicateList.png");
            this.mFolderActions.Images.SetKeyName(9, "PropertiesItem.png");
            this.mFolderActions.Images.SetKeyName(10, "NewAdmFile.png");
            this.mFolderActions.Images.SetKeyName(11, "GoogleEarth.png");
            this.mFolderActions.Images.SetKeyName(12, "Adventure.png");
            this.mFolderActions.Images.SetKeyName(13, "BirdsEyeItem.png");
            this.mFolderActions.Images.SetKeyName(14, "Playback.png");
            this.mFolderActions.Images.SetKeyName(15, "ShowOnMap.png");
            this.mFolderActions.Images.SetKeyName(16, "sync.png");
            this.mFolderActions.Images.SetKeyName(17, "TripPlannerSmall.png");
            // 
            // mOpen
            // 
            this.mOpen.Name = "mOpen";
            this.mOpen.Text = "Open";
            this.mOpen.Size = new System.Drawing.Size(67, 22);
            this.mOpen.Click += new System.EventHandler(this.HandleOpenClicked);
            // 
            // mSelect
            // 
            this.mSelect.Name = "mSelect";
            this.mSelect.Text = "Select";
            this.mSelect.Size = new System.Drawing.Size(67, 22);
            this.mSelect.Click += new System.EventHandler(this.HandleSelectClicked);
            // 
            // mEdit
            // 
            this.mEdit.Name = "mEdit";
            this.mEdit.Text = "Edit";
            this.mEdit.Size = new System.Drawing.Size(67, 22);
            this.mEdit.Click += new System.EventHandler(this.HandleEditClicked);
            // 
            // mCollapse
            // 
            this.mCollapse.Name = "mCollapse";
            this.mCollapse.Text = "Collapse";
            this.mCollapse.Size = new System.Drawing.Size(67, 22);
            this.mCollapse.Click += new System.EventHandler(this.HandleCollapseClicked);
            // 
            // mExpand
            // 
            this.mExpand.Name = "mExpand";
            this.mExpand.Text = "Expand";
            this.mExpand.Size = new System.Drawing.Size(67, 22);
            this.mExpand.Click += new System.EventHandler(this.HandleExpandClicked);
            // 
            // mCancel
            // 
            this.mCancel.Name = "mCancel";
            this.mCancel.Text = "Cancel";
            this.mCancel.Size = new System.Drawing.Size(67, 22);
            this.mCancel.Click += new System.EventHandler(this.HandleCancelClicked);
            // 
            // mCut
            // 
            this.mCut.Image = ((System.Drawing.Image)(resources.GetObject("mCut.Image")));
            this.mCut.Name = "mCut";
            this.mCut.Text = "Cut";
            this.mCut.Size = new System.Drawing.Size(67, 22);
            this.mCut.Click += new System.EventHandler(this.HandleCutClicked);
            // 
            // mCopy
            // 
            this.mCopy.Image = ((System.Drawing.Image)(resources.GetObject("mCopy.Image")));
            this.mCopy.Name = "mCopy";
            this.mCopy.Text = "Copy";
            this.mCopy.Size = new System.Drawing.Size(67, 22);
            this.mCopy.Click += new System.EventHandler(this.HandleCopyClicked);
            // 
            // mPaste
            // 
            this.mPaste.Image = ((System.Drawing.Image)(resources.GetObject("mPaste.Image")));
            this.mPaste.Name = "mPaste";
            this.mPaste.Text = "Paste";
            this.mPaste.Size = new System.Drawing.Size(67, 22);
            this.mPaste.Click += new System.EventHandler(this.HandlePasteClicked);
            // 
            // mDelete
            // 
            this.mDelete.Name = "mDelete";
            this.mDelete.Text = "Delete";
            this.mDelete.Size = new System.Drawing.Size(67, 22);
            this.mDelete.Click += new System.EventHandler(this.HandleDeleteClicked);
            // 
            // mRemove
            // 
            this.mRemove.Name = "mRemove";
            this.mRemove.Text = "Remove";
            this.mRemove.Size = new System.Drawing.Size(67, 22);
            this.mRemove.Click += new System.EventHandler(this.HandleRemoveClicked);
            // 
            // mDuplicate
            // 
            this.mDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("mDuplicate.Image")));
            this.mDuplicate.Name = "mDuplicate";
            this.mDuplicate.Text = "Duplicate";
            this.mDuplicate.Size = new System.Drawing.Size(67, 22);
            this.mDuplicate.Click += new System.EventHandler(this.HandleDuplicateClicked);
            // 
            // mRename
            // 
            this.mRename.Name = "mRename";
            this.mRename.Text = "Rename";
            this.mRename.Size = new System.Drawing.Size(67, 22);
            this.mRename.Click += new System.EventHandler(this.HandleRenameClicked);
            // 
            // mInstallMaps
            // 
            this.mInstallMaps.Name = "mInstallMaps";
            this.mInstallMaps.Size = new System.Drawing.Size(67, 22);
            this.mInstallMaps.Click += new System.EventHandler(this.HandleInstallMapsClicked);
            // 
            // mDeviceInformation
            // 
            this.mDeviceInformation.Name = "mDeviceInformation";
            this.mDeviceInformation.Text = "Device Information";
            this.mDeviceInformation.Size = new System.Drawing.Size(67, 22);
            this.mDeviceInformation.Click += new System.EventHandler(this.HandleDeviceInformationClicked);
            // 
            // mDeviceTransferSettings
            // 
            this.mDeviceTransferSettings.Name = "mDeviceTransferSettings";
            this.mDeviceTransferSettings.Text = "Device Transfer Settings";
            this.mDeviceTransferSettings.Size = new System.Drawing.Size(67, 22);
            this.mDeviceTransferSettings.Click += new System.EventHandler(this.HandleDeviceTransferSettingsClicked);
            // 
            // mUpdateDevice
            // 
            this.mUpdateDevice.Name = "mUpdateDevice";
            this.mUpdateDevice.Size = new System.Drawing.Size(67, 22);
            this.mUpdateDevice.Click += new System.EventHandler(this.HandleDeviceUpdateClicked);
            // 
            // mCreateBirdsEyeImageryMenuItem
            // 
            this.mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";
            this.mCreateBirdsEyeImageryMenuItem.Text = "Create BirdsEye Imagery";
            this.mCreateBirdsEyeImageryMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mCreateBirdsEyeImageryMenuItem.Click += new System.EventHandler(this.HandleCreateBirdsEyeImageryItemClicked);
            // 
            // mSendTo
            // 
            this.mSendTo.Name = "mSendTo";
            this.mSendTo.Text = "Send To";
            this.mSendTo.Size = new System.Drawing.Size(67, 22);
            this.mSendTo.Click += new System.EventHandler(this.HandleSendToItemClicked);
            // 
            // mMoveTo
            // 
            this.mMoveTo.Name = "mMoveTo";
            this.mMoveTo.Text = "Move To";
            this.mMoveTo.Size = new System.Drawing.Size(67, 22);
            this.mMoveTo.Click += new System.EventHandler(this.HandleMoveToItemClicked);
            // 
            // mExport
            // 
            this.mExport.Name = "mExport";
            this.mExport.Text = "Export";
            this.mExport.Size = new System.Drawing.Size(67, 22);
            this.mExport.Click += new System.EventHandler(this.HandleExportClicked);
            // 
            // mOpenTrip
            // 
            this.mOpenTrip.Name = "mOpenTrip";
            this.mOpenTrip.Text = "Open Trip";
            this.mOpenTrip.Size = new System.Drawing.Size(67, 22);
            this.mOpenTrip.Click += new System.EventHandler(this.HandleOpenTripClicked);
            // 
            // mSaveBaseStationContacts
            // 
            this.mSaveBaseStationContacts.CheckOnClick = true;
            this.mSaveBaseStationContacts.Name = "mSaveBaseStationContacts";
            this.mSaveBaseStationContacts.Text = "Save Base Station Contacts";
            this.mSaveBaseStationContacts.Size = new System.Drawing.Size(67, 22);
            this.mSaveBaseStationContacts.CheckedChanged += new System.EventHandler(this.HandleSaveBaseStationContactsCheckChanged);
            this.mSaveBaseStationContacts.Click += new System.EventHandler(this.HandleSaveBaseStationContactsClicked);
            // 
            // mShowOnMapMenuItem
            // 
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            this.mShowOnMapMenuItem.Text = "Show On Map";
            this.mShowOnMapMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapItemClicked);
            // 
            // mEject
            // 
            this.mEject.Image = ((System.Drawing.Image)(resources.GetObject("mEject.Image")));
            this.mEject.Name = "mEject";
            this.mEject.Text = "Eject";
            this.mEject.Size = new System.Drawing.Size(67, 22);
            this.mEject.Click += new System.EventHandler(this.HandleEjectClicked);
            // 
            // mCreateAdventure
            // 
            this.mCreateAdventure.Name = "mCreateAdventure";
            this.mCreateAdventure.Text = "Create Adventure";
            this.mCreateAdventure.Size = new System.Drawing.Size(67, 22);
            this.mCreateAdventure.Click += new System.EventHandler(this.HandleCreateAdventureClicked);
            // 
            // mPlayAdventureMenuItem
            // 
            this.mPlayAdventureMenuItem.Name = "mPlayAdventureMenuItem";
            this.mPlayAdventureMenuItem.Text = "Play Adventure";
            this.mPlayAdventureMenuItem.Size = new System.Drawing.Size(67, 22);
            this.mPlayAdventureMenuItem.Click += new System.EventHandler(this.HandlePlayAdventureClicked);
            // 
            // mFolderImages
            // 
            this.mFolderImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mFolderImages.ImageStream")));
            this.mFolderImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mFolderImages.Images.SetKeyName(0, "AllData.png");
            this.mFolderImages.Images.SetKeyName(1, "AllDataPending.png");
            this.mFolderImages.Images.SetKeyName(2, "AllDataComplete.png");
            this.mFolderImages.Images.SetKeyName(3, "AllDataSelected.png");
            this.mFolderImages.Images.SetKeyName(4, "AllDataSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(5, "AllDataSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(6, "Folder.png");
            this.mFolderImages.Images.SetKeyName(7, "FolderPending.png");
            this.mFolderImages.Images.SetKeyName(8, "FolderComplete.png");
            this.mFolderImages.Images.SetKeyName(9, "FolderSelected.png");
            this.mFolderImages.Images.SetKeyName(10, "FolderSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(11, "FolderSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(12, "SpecialFolder.png");
            this.mFolderImages.Images.SetKeyName(13, "SpecialFolderPending.png");
            this.mFolderImages.Images.SetKeyName(14, "SpecialFolderComplete.png");
            this.mFolderImages.Images.SetKeyName(15, "SpecialFolderSelected.png");
            this.mFolderImages.Images.SetKeyName(16, "SpecialFolderSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(17, "SpecialFolderSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(18, "List.png");
            this.mFolderImages.Images.SetKeyName(19, "ListPending.png");
            this.mFolderImages.Images.SetKeyName(20, "ListComplete.png");
            this.mFolderImages.Images.SetKeyName(21, "ListSelected.png");
            this.mFolderImages.Images.SetKeyName(22, "ListSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(23, "ListSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(24, "Colorado.png");
            this.mFolderImages.Images.SetKeyName(25, "Rhino.png");
            this.mFolderImages.Images.SetKeyName(26, "Nuvi.png");
            this.mFolderImages.Images.SetKeyName(27, "USB.png");
            this.mFolderImages.Images.SetKeyName(28, "RemovableMedia.png");
            this.mFolderImages.Images.SetKeyName(29, "Chartplotter.png");
            this.mFolderImages.Images.SetKeyName(30, "Chart.png");
            this.mFolderImages.Images.SetKeyName(31, "DataCardProgrammer.png");
            this.mFolderImages.Images.SetKeyName(32, "Map.png");
            this.mFolderImages.Images.SetKeyName(33, "GeocacheQuery.png");
            this.mFolderImages.Images.SetKeyName(34, "Zumo.png");
            this.mFolderImages.Images.SetKeyName(35, "Oregon.png");
            this.mFolderImages.Images.SetKeyName(36, "AdmFile.png");
            this.mFolderImages.Images.SetKeyName(37, "AdmFileComplete.png");
            this.mFolderImages.Images.SetKeyName(38, "AdmFilePending.png");
            this.mFolderImages.Images.SetKeyName(39, "AdmFileSelected.png");
            this.mFolderImages.Images.SetKeyName(40, "AdmFileSelectedComplete.png");
            this.mFolderImages.Images.SetKeyName(41, "AdmFileSelectedPending.png");
            this.mFolderImages.Images.SetKeyName(42, "Adventure.png");
            this.mFolderImages.Images.SetKeyName(43, "Adv Activity Hiking Template.png");
            this.mFolderImages.Images.SetKeyName(44, "Adv Activity Running Template.png");
            this.mFolderImages.Images.SetKeyName(45, "Adv Activity Bicycling Template.png");
            this.mFolderImages.Images.SetKeyName(46, "Adv Activity Dirt Biking Template.png");
            this.mFolderImages.Images.SetKeyName(47, "Adv Activity Motorcycling Template.png");
            this.mFolderImages.Images.SetKeyName(48, "Adv Activity Walking Template.png");
            this.mFolderImages.Images.SetKeyName(49, "Adv Activity Rock climbing Template.png");
            this.mFolderImages.Images.SetKeyName(50, "Adv Activity Mountaineering Template.png");
            this.mFolderImages.Images.SetKeyName(51, "Adv Activity Hunting Template.png");
            this.mFolderImages.Images.SetKeyName(52, "Adv Activity Skiing Template.png");
            this.mFolderImages.Images.SetKeyName(53, "Adv Activity Snowboarding Template.png");
            this.mFolderImages.Images.SetKeyName(54, "Adv Activity Mountain Biking Template.png");
            this.mFolderImages.Images.SetKeyName(55, "Adv Activity Geocaching Template.png");
            this.mFolderImages.Images.SetKeyName(56, "Adv Activity Gliding Template.png");
            this.mFolderImages.Images.SetKeyName(57, "Adv Activity Horseback Riding Template.png");
            this.mFolderImages.Images.SetKeyName(58, "Adv Activity Trekking Template.png");
            this.mFolderImages.Images.SetKeyName(59, "Adv Activity Cross Country Skiing Template.png");
            this.mFolderImages.Images.SetKeyName(60, "Adv Activity Scenic Drive Template.png");
            this.mFolderImages.Images.SetKeyName(61, "Adv Activity Touring Template.png");
            this.mFolderImages.Images.SetKeyName(62, "WhatIsThis.png");
            this.mFolderImages.Images.SetKeyName(63, "GCloud Logged In.png");
            this.mFolderImages.Images.SetKeyName(64, "GCloud Logged Out.png");
            this.mFolderImages.Images.SetKeyName(65, "GCloud New Data.png");
            this.mFolderImages.Images.SetKeyName(66, "GCloud Logged Out New Data.png");
            this.mFolderImages.Images.SetKeyName(67, "TripPlanner.png");
            this.mFolderImages.Images.SetKeyName(68, "TripPlannerSelected.png");
            this.mFolderImages.Images.SetKeyName(69, "TripPlannerDay.png");
            this.mFolderImages.Images.SetKeyName(70, "TripPlannerDaySelected.png");
            this.mFolderImages.Images.SetKeyName(71, "TripPlannerHubDay.png");
            this.mFolderImages.Images.SetKeyName(72, "TripPlannerHubDaySelected.png");
            this.mFolderImages.Images.SetKeyName(73, "TripPlannerTravelDay.png");
            this.mFolderImages.Images.SetKeyName(74, "TripPlannerTravelDaySelected.png");
            this.mFolderImages.Images.SetKeyName(75, "Adv Activity ATV Template.png");
            this.mFolderImages.Images.SetKeyName(76, "Adv Activity Off Roading Template.png");
            this.mFolderImages.Images.SetKeyName(77, "Virb.png");
            this.mFolderImages.Images.SetKeyName(78, "Wearable.png");
            // 
            // mSizeChangedTimer
            // 
            this.mSizeChangedTimer.Interval = 500;
            this.mSizeChangedTimer.Tick += new System.EventHandler(this.HandleSizeChangedTimerTick);
            // 
            // mScrollTimer
            // 
            this.mScrollTimer.Interval = 400;
            this.mScrollTimer.Tick += new System.EventHandler(this.HandleScrollTimerTick);
            // 
            // mSuspendLabelEditTimer
            // 
            this.mSuspendLabelEditTimer.Interval = 500;
            this.mSuspendLabelEditTimer.Tick += new System.EventHandler(this.HandleSuspendLabelEditTimerTick);
            // 
            // FolderList_t
            // 
            this.AllowDrop = true;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mFolderName});
            this.ContextMenuStrip = this.mContextMenu;
            this.FullRowSelect = true;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.HideSelection = false;
            this.LabelEdit = true;
            this.LabelWrap = false;
            this.MultiSelect = false;
            this.OwnerDraw = true;
            this.ShowGroups = false;
            this.ShowItemToolTips = true;
            this.SmallImageList = this.mFolderImages;
            this.View = System.Windows.Forms.View.Details;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Hands the group to the Create overload for its runtime type, testing ListTag_t,
        /// ListFolderTag_t, Device_t, Adventure_t, GroupTag_t and InfoTag_t in that order so the
        /// first match wins; hidden groups and other types give null, which makes Populate skip
        /// them.
        /// </summary>
        private FolderListItem_t Create(DisplayGroup_t aGroup)
        {
            if (aGroup.IsHidden == true)
                return ((FolderListItem_t)null);

            ListTag_t        lListTag;
            ListFolderTag_t  lListFolderTag;
            Device_t         lDevice;
            Adventure_t      lAdventure;
            GroupTag_t       lGroupTag;
            InfoTag_t        lInfoTag;

            lListTag = (aGroup as ListTag_t);
            if (lListTag != null)
            {
                return Create(lListTag);
            }

            lListFolderTag = (aGroup as ListFolderTag_t);
            if (lListFolderTag != null)
            {
                return Create(lListFolderTag);
            }

            lDevice = (aGroup as Device_t);
            if (lDevice != null)
            {
                return Create(lDevice);
            }

            lAdventure = (aGroup as Adventure_t);
            if (lAdventure != null)
            {
                return Create(lAdventure);
            }
            
            lGroupTag = (aGroup as GroupTag_t);
            if (lGroupTag != null)
            {
                return Create(lGroupTag);
            }
            
            lInfoTag = (aGroup as InfoTag_t);
            if (lInfoTag != null)
            {
                return Create(lInfoTag);
            }

            return ((FolderListItem_t)null);
        }

        /// <summary>
        /// Scrolls a row into view, first making each missing ancestor visible from the top down
        /// and expanding any collapsed ancestor, then scrolling only if the row has an index by
        /// then.
        /// </summary>
        private void EnsureVisible(FolderListItem_t aItem)
        {
            if (!Items.Contains(aItem))
            {
                if (aItem.Parent != null)
                {
                    FolderListItem_t lParent = (FolderListItem_t)aItem.Parent;

                    EnsureVisible(lParent);

                    // Expanding inside BeginUpdate/EndUpdate keeps the list from repainting
                    // partway through the change.
                    if (lParent.CanCollapse && lParent.Collapsed)
                    {
                        BeginUpdate();

                        lParent.Collapsed = false;

                        EndUpdate();
                    }
                }
            }

            if (aItem.Index != -1)
            {
                base.EnsureVisible(aItem.Index);
            }
        }

        /// <summary>
        /// Brings Items into the wanted order with the fewest changes, keeping existing rows.
        /// Example: Items A,B,C and wanted A,C,D: C moves to 1 giving A,C,B; D is inserted at 2
        /// giving A,C,D,B; the tail then drops B.
        /// </summary>
        private void ShowItems(List<FolderListItem_t> aListOfItems)
        {
            int i;
            int lIndex;

            BeginUpdate();

            for (i = 0; i < aListOfItems.Count; ++i)
            {
                if (i >= Items.Count)
                {
                    Items.Add(aListOfItems[i]);
                }
                else if (Items[i] != aListOfItems[i])
                {

                    // A wanted row found later in Items is moved up rather than added twice; a row
                    // not yet present is just inserted.
                    lIndex = Items.IndexOf(aListOfItems[i]);
                    if (lIndex != -1)
                        Items.RemoveAt(lIndex);

                    Items.Insert(i, aListOfItems[i]);
                }
            }

            // Rows past the end of the wanted list are removed one by one from index i.
            if (i < Items.Count)
            {
                do
                {
                    Items.RemoveAt(i);

                } while (i < Items.Count);
            }

            // Reselect selected item
            DisplayGroup_t lSelectedDisplayGroup = Module1.GetSelection().SelectedDisplayGroup();
            // mSelectedItem is looked up again through the cache because the rows may have moved
            // or been replaced.
            if (mItemsDictionary.ContainsKey(lSelectedDisplayGroup.Id))
            {
                mSelectedItem = mItemsDictionary[lSelectedDisplayGroup.Id];
            }
            else
            {
                mSelectedItem = null;
            }

            EndUpdate();

            Invalidate();
        }

        /// <summary>
        /// Takes one group's row out of the list and cache, first dropping it as the selected or
        /// hovered row and unsubscribing its progress control, then removes rows of groups left
        /// empty.
        /// </summary>
        private void RemoveDisplayGroup(DisplayGroup_t aGroup)
        {
            if (mSelectedItem != null && mSelectedItem.Tag == aGroup)
            {
                mSelectedItem = null;
            }

            if (mMouseHoverItem != null && mMouseHoverItem.Tag == aGroup)
            {
                mMouseHoverItem = null;
            }

            if (aGroup.ProgressControl != null)
            {
                UnregisterProgressControl(aGroup.ProgressControl);
            }

            if (mItemsDictionary.ContainsKey(aGroup.Id))
            {
                FolderListItem_t lItem = mItemsDictionary[aGroup.Id];
                lItem.Unregister();

                mItemsDictionary.Remove(aGroup.Id);

                Items.Remove(lItem);
            }

            RemoveEmptyGroup();

            Invalidate();
        }

        /// <summary>
        /// Removes each group-type row whose group now has no children, scanning from the end so
        /// RemoveAt does not shift rows still to be checked.
        /// </summary>
        private void RemoveEmptyGroup()
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                DisplayGroup_t lDisplayGroup = (DisplayGroup_t)Items[i].Tag;
                if (lDisplayGroup.IsGroup && lDisplayGroup.Children.Count == 0)
                {
                    mItemsDictionary.Remove(lDisplayGroup.Id);

                    Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Recomputes the icon of a device, list or list-folder row for its selected or plain state
        /// by comparing the row with mSelectedItem; rows of other types and rows not in Items are
        /// left as they are.
        /// </summary>
        private void ChangeItemSelectedState(ListViewItem aItem)
        {
            if (aItem.Index != -1)
            {

                Device_t lDevice = aItem.Tag as Device_t;
                if (lDevice != null)
                {
                    aItem.ImageIndex = Module1.GetDeviceFolderImageIndex(lDevice, mFolderImages, aItem == mSelectedItem, true);
                }

                ListTag_t lListTag = aItem.Tag as ListTag_t;
                if (lListTag != null)
                {
                    aItem.ImageIndex = Module1.GetListFolderImageIndex(lListTag, mFolderImages, aItem == mSelectedItem, true);
                }

                ListFolderTag_t lListFolderTag = aItem.Tag as ListFolderTag_t;
                if (lListFolderTag != null)
                {
                    aItem.ImageIndex = Module1.GetListFolderImageIndex(lListFolderTag, mFolderImages, aItem == mSelectedItem, true);
                }
            }
        }

        /// <summary>
        /// Swaps a plain or pending icon for the complete icon of the same kind and selected state,
        /// finding each by key; for example FolderSelectedPending becomes FolderSelectedComplete.
        /// Other icons stay, but the row is still repainted.
        /// </summary>
        private void ChangeItemToCompletedState(ListViewItem aItem)
        {
            if (aItem.Index != -1)
            {
                if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllData.png") ||
                    aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AllDataComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AllDataSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AllDataSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("Folder.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("FolderComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("FolderSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("FolderSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolder.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("SpecialFolderComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("SpecialFolderSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("SpecialFolderSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("List.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("ListComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("ListSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("ListSelectedComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFile.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFilePending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AdmFileComplete.png");
                }
                else if (aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFileSelected.png") ||
                         aItem.ImageIndex == mFolderImages.Images.IndexOfKey("AdmFileSelectedPending.png"))
                {
                    aItem.ImageIndex = mFolderImages.Images.IndexOfKey("AdmFileSelectedComplete.png");
                }

                // Force item to redraw with new image index
                RedrawItems(aItem.Index, aItem.Index, true);
            }
        }

        /// <summary>
        /// Ends a rename if one is active: takes away the text box, gives focus back to the list,
        /// repaints and refocuses the selected row, clears mIsEditing and starts the suspend timer;
        /// does nothing otherwise.
        /// </summary>
        private void ExitEditMode()
        {
            if (mIsEditing)
            {
                // End saving editted text box for renames
                if (mEditTextBox != null && Controls.Contains(mEditTextBox))
                {
                    // The handlers are unhooked before the box leaves Controls so the removal and
                    // the focus move after it cannot run a rename through them.
                    mEditTextBox.KeyPress   -= new KeyPressEventHandler(HandleEditTextBoxKeyPress);
                    mEditTextBox.Validating -= new CancelEventHandler(HandleEditTextBoxValidating);

                    Controls.Remove(mEditTextBox);
                }

                // Set focus back to list
                Focus();

                if (mSelectedItem != null && mSelectedItem.Index != -1)
                {
                    RedrawItems(mSelectedItem.Index, mSelectedItem.Index, true);

                    FocusedItem = mSelectedItem;
                }

                mIsEditing = false;

                // Starting the timer stops a press soon after the edit ends from scheduling
                // another edit.
                if (mSuspendLabelEditTimer != null)
                {
                    mSuspendLabelEditTimer.Start();
                }
            }
        }

        /// <summary>
        /// Subscribes this list to the manager, selection and editor events; each handler added
        /// here is removed in Unregister with the same target.
        /// </summary>
        private void Register()
        {
            Module1.GetDisplayGroupManager().DisplayGroupAdded += HandleDisplayGroupAdded;
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += HandleDisplayGroupDeleted;
            Module1.GetDisplayGroupManager().DisplayGroupBeginRename += HandleDisplayGroupBeginRename;
            Module1.GetDisplayGroupManager().DisplayGroupRenamed += HandleDisplayGroupRenamed;
            Module1.GetDisplayGroupManager().DisplayGroupMoved += HandleDisplayGroupMoved;
            Module1.GetDisplayGroupManager().DisplayGroupCollapsedChanged += HandleDisplayGroupCollapsedChanged;
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupSelectionChanged;
            Module1.GetUserDataEditor().RenameFolderRequested += HandleRenameClicked;
        }

        private void Unregister()
        {
            Module1.GetDisplayGroupManager().DisplayGroupAdded -= HandleDisplayGroupAdded;
            Module1.GetDisplayGroupManager().DisplayGroupRemoved -= HandleDisplayGroupDeleted;
            Module1.GetDisplayGroupManager().DisplayGroupBeginRename -= HandleDisplayGroupBeginRename;
            Module1.GetDisplayGroupManager().DisplayGroupRenamed -= HandleDisplayGroupRenamed;
            Module1.GetDisplayGroupManager().DisplayGroupMoved -= HandleDisplayGroupMoved;
            Module1.GetDisplayGroupManager().DisplayGroupCollapsedChanged -= HandleDisplayGroupCollapsedChanged;
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleDisplayGroupSelectionChanged;
            Module1.GetUserDataEditor().RenameFolderRequested -= HandleRenameClicked;
        }

        /// <summary>
        /// Subscribes to one progress control's events; UnregisterProgressControl removes the same
        /// four handlers.
        /// </summary>
        private void RegisterProgressControl(NativeInterop.ProgressControl_t aProgress)
        {
            aProgress.ProgressStarted += HandleProgressStarted;
            aProgress.ProgressFinished += HandleProgressFinished;
            aProgress.DialogMessageChanged += DialogMessageUpdated;
            aProgress.StatusMessageChanged += StatusMessageUpdated;
        }

        private void UnregisterProgressControl(NativeInterop.ProgressControl_t aProgress)
        {
            aProgress.ProgressStarted -= HandleProgressStarted;
            aProgress.ProgressFinished -= HandleProgressFinished;
            aProgress.DialogMessageChanged -= DialogMessageUpdated;
            aProgress.StatusMessageChanged -= StatusMessageUpdated;
        }
        #endregion
        #region Events

        /// <summary>
        /// A new group is placed by a RefreshList, which reuses the existing rows.
        /// </summary>
        private void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup,
                                             [MarshalAs(UnmanagedType.U1)] bool             aUserAdded)
        {
            RefreshList();
        }

        private void HandleDisplayGroupDeleted(DisplayGroup_t aDisplayGroup)
        {
            RemoveDisplayGroup(aDisplayGroup);
        }

        /// <summary>
        /// Renames the cached row, then refreshes because SortChildren in Populate can move it; the
        /// selected row is then scrolled back into view.
        /// </summary>
        private void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
        {
            if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
            {
                mItemsDictionary[aDisplayGroup.Id].Text = aDisplayGroup.Name;

                RefreshList();

                if (mSelectedItem != null && mSelectedItem.Tag == aDisplayGroup)
                {
                    EnsureVisible((FolderListItem_t)mSelectedItem);
                }

                Invalidate();
            }
        }

        /// <summary>
        /// A move or a collapse change reorders rows, so both rebuild the order through
        /// RefreshList.
        /// </summary>
        private void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup)
        {
            RefreshList();
        }

        private void HandleDisplayGroupCollapsedChanged(DisplayGroup_t aDisplayGroup)
        {
            RefreshList();
        }

        /// <summary>
        /// Rebuilds the menu for the selected row in sections marked off with
        /// Module1.AddTrailingSeparator, then calls Module1.RemoveTrailingSeparator. Opening is
        /// cancelled when no row is selected, when the group's progress control reports an error,
        /// or when the menu ends up empty.
        /// </summary>
        private unsafe void HandleMenuOpening(object sender, CancelEventArgs e)
        {
            if (SelectedItems.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            if (mSelectedItem != null)
            {
                FolderListItem_t lSelectedItem = mSelectedItem as FolderListItem_t;

                if (lSelectedItem != null)
                {
                    // Puts the first entry back on the menu font, since a previous opening may
                    // have made it bold.
                    if (mContextMenu.Items.Count > 0)
                    {
                        mContextMenu.Items[0].Font = (Font)mContextMenu.Font;
                    }

                    // Clearing keeps the member menu items, which are added again below as the
                    // selected group needs them.
                    mContextMenu.Items.Clear();

                    DisplayGroup_t lSelectedDisplayGroup = lSelectedItem.DisplayGroup;

                    if (lSelectedDisplayGroup.ProgressControl != null)
                    {
                        if (lSelectedDisplayGroup.ProgressControl.Error == true)
                        {
                            e.Cancel = true;
                            return;
                        }

                        if (lSelectedDisplayGroup.IsAbortable == true)
                        {
                            mContextMenu.Items.Add(mCancel);
                            mContextMenu.Items.Add(new ToolStripSeparator());
                        }
                    }

                    if (lSelectedDisplayGroup.HasPropertiesDialog == true)
                    {
                        mContextMenu.Items.Add(mOpen);
                    }

                    if (lSelectedDisplayGroup as MapDevice_t != null)
                    {
                        mContextMenu.Items.Add(mSelect);
                    }

                    if (lSelectedItem.CanCollapse == true)
                    {
                        if (lSelectedItem.Collapsed == true)
                        {
                            mContextMenu.Items.Add(mExpand);
                        }
                        else
                        {
                            mContextMenu.Items.Add(mCollapse);
                        }
                    }

                    if (IsTripOrPartOfTrip())
                    {
                        // For a trip, Open Trip goes first and bold and every other entry added so
                        // far is set to the regular style.
                        mContextMenu.Items.Insert(0, mOpenTrip);
                        foreach(var item in mContextMenu.Items)
                        {
                            ToolStripMenuItem itemM = item as ToolStripMenuItem;
                            if(itemM != null)
                            {
                                itemM.Font = new Font(itemM.Font.FontFamily, itemM.Font.Size, FontStyle.Regular);
                            }
                        }
                        mOpenTrip.Font = new Font(mOpenTrip.Font.FontFamily, mOpenTrip.Font.Size, FontStyle.Bold);
                    }

                    // This check reads the shared selection's group, not the row's group.
                    if (Module1.GetSelection().SelectedDisplayGroup() as BaseStationGps_t != null)
                    {
                        mContextMenu.Items.Add(mSaveBaseStationContacts);

                        mSaveBaseStationContacts.Checked = Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts;
                    }

                    // Show On Map is offered for ready groups that are neither info tags nor map
                    // devices, and enabled only when the editor allows it.
                    if (!(lSelectedDisplayGroup is InfoTag_t) && !(lSelectedDisplayGroup is MapDevice_t) && lSelectedDisplayGroup.IsReady)
                    {
                        mShowOnMapMenuItem.Enabled = Module1.GetUserDataEditor().ShowOnMapEnabled();
                        mContextMenu.Items.Add(mShowOnMapMenuItem);
                    }

                    if (Module1.GetAdventureEditor().EditSelectedAdventureVisible())
                    {
                        mContextMenu.Items.Add(mEdit);
                    }

                    if (Module1.GetAdventureEditor().PlayAdventureVisible())
                    {
                        mContextMenu.Items.Add(mPlayAdventureMenuItem);
                    }

                    if (Module1.InstallMapsVisible())
                    {
                        mInstallMaps.Text = Module1.InstallMapsActionString();
                        mContextMenu.Items.Add(mInstallMaps);
                    }

                    // Device properties
                    if (Module1.HasSelectedGroupDeviceCheck())
                    {
                        mContextMenu.Items.Add(mDeviceInformation);
                    }

                    Device_t lDevice = lSelectedDisplayGroup as Device_t;
                    if (lDevice != null && lDevice.HasUnitId)
                    {
                        mContextMenu.Items.Add(mDeviceTransferSettings);
                    }

                    if (Module1.IsDeviceGroupSelectable())
                    {
                        mUpdateDevice.Text = Module1.UpdateDeviceActionString();
                        mContextMenu.Items.Add(mUpdateDevice);
                    }

                    if (Module1.GetUserDataEditor().EjectEnabled())
                    {
                        mContextMenu.Items.Add(mEject);
                    }

                    Module1.AddTrailingSeparator(mContextMenu);

                    // Send To needs the editor to allow sending and a non-empty database in the
                    // selection.
                    if (Module1.GetUserDataEditor().CanSendGroup() && !Module1.IsDatabaseEmpty(Module1.GetSelection().DisplayDatabase()))
                    {
                        mContextMenu.Items.Add(mSendTo);
                    }

                    if (Module1.GetUserDataEditor().CanMoveGroupTo())
                    {
                        mContextMenu.Items.Add(mMoveTo);
                    }

                    Module1.AddTrailingSeparator(mContextMenu);
					
					// Cut, copy, paste, delete, rename
                    if (Module1.GetUserDataEditor().CutFolderEnabled())
                    {
                        mContextMenu.Items.Add(mCut);
                    }

                    if (Module1.GetUserDataEditor().CopyFolderEnabled())
                    {
                        mContextMenu.Items.Add(mCopy);
                    }

                    if (Module1.GetUserDataEditor().PasteEnabled())
                    {
                        mContextMenu.Items.Add(mPaste);
                    }

                    if (lSelectedDisplayGroup.CanDuplicate != false)
                    {
                        mContextMenu.Items.Add(mDuplicate);
                    }

                    Module1.AddTrailingSeparator(mContextMenu);

                    if (Module1.GetUserDataEditor().RemoveFolderAndDeleteDataEnabled())
                    {
                        mContextMenu.Items.Add(mDelete);
                    }

                    if (Module1.GetUserDataEditor().RemoveFolderEnabled())
                    {
                        mContextMenu.Items.Add(mRemove);
                    }

                    if (Module1.GetUserDataEditor().RenameFolderEnabled())
                    {
                        mContextMenu.Items.Add(mRename);
                    }

                    Module1.AddTrailingSeparator(mContextMenu);

                    // Create a new adventure from an existing adventure
                    if (Module1.GetAdventureEditor().CreateAdventureFromSelectedDisplayGroupVisible())
                    {
                        mContextMenu.Items.Add(mCreateAdventure);
                    }

                    if (Module1.GetUserDataEditor().CreateBirdsEyeImageryEnabled())
                    {
                        mContextMenu.Items.Add(mCreateBirdsEyeImageryMenuItem);
                    }

                    Module1.AddTrailingSeparator(mContextMenu);

                    ConstructAddNewListAndListFolderItems();

                    Module1.RemoveTrailingSeparator(mContextMenu);

                    if (mContextMenu.Items.Count > 0 && this.SelectedItems.Count > 0)
                    {
                        ToolStripItem lMenuItem = this.mContextMenu.Items[0];
                        // Bolds the first entry when it is one of the default actions that a
                        // double-click or the info image also runs.
                        if (lMenuItem == mOpen || lMenuItem == mShowOnMapMenuItem || lMenuItem == mExpand || lMenuItem == mCollapse || lMenuItem == mSelect)
                        {
                            lMenuItem.Font = mContextMenuBoldFont;
                        }
                    }

                    e.Cancel = (mContextMenu.Items.Count == 0);

                    return;
                }
            }

            // Reached when the selected row is missing or is not a FolderListItem_t.
            e.Cancel = true;
        }

        /// <summary>
        /// Acts on the shared selection's group, which the selected row follows, and shows flex
        /// info whether or not a dialog opened.
        /// </summary>
        private void HandleOpenClicked(object sender, EventArgs e)
        {
            DisplayGroup_t lDisplayGroup = Module1.GetSelection().SelectedDisplayGroup();

            if (lDisplayGroup.HasPropertiesDialog == true)
            {
                Module1.GetDisplayGroupManager().ShowProperties(lDisplayGroup);
            }

            Module1.DisplayFlexInfo();
        }

        private void HandleSelectClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ZoomToSelectedGroupData();
            Module1.DisplayFlexInfo();
        }

        /// <summary>
        /// Collapse and Expand recheck the row's state, since the menu was built before any later
        /// change.
        /// </summary>
        private void HandleCollapseClicked(object sender, EventArgs e)
        {
            FolderListItem_t lSelectedItem = mSelectedItem as FolderListItem_t;

            if (lSelectedItem != null)
            {
                if (lSelectedItem.CanCollapse == true && lSelectedItem.Collapsed == false)
                {
                    lSelectedItem.Collapsed = true;
                }
            }
        }

        private void HandleExpandClicked(object sender, EventArgs e)
        {
            FolderListItem_t lSelectedItem = mSelectedItem as FolderListItem_t;

            if (lSelectedItem != null)
            {
                if (lSelectedItem.CanCollapse == true && lSelectedItem.Collapsed == true)
                {
                    lSelectedItem.Collapsed = false;
                }
            }
        }

        private void HandleEditClicked(object sender, EventArgs e)
        {
            Adventure_t lAdventure = Module1.GetSelection().SelectedDisplayGroup() as Adventure_t;
            if (lAdventure != null)
            {
                Module1.GetAdventureEditor().EditAdventure(lAdventure);
            }
        }

        /// <summary>
        /// Aborts the selected group's operation only when the group still reports it can be
        /// aborted.
        /// </summary>
        private void HandleCancelClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                DisplayGroup_t lSelectedDisplayGroup = mSelectedItem.Tag as DisplayGroup_t;
                if (lSelectedDisplayGroup != null && lSelectedDisplayGroup.IsAbortable)
                {
                    lSelectedDisplayGroup.Abort();
                }
            }
        }

        /// <summary>
        /// The target group comes from the clicked menu item's Tag; the selection is cleared first,
        /// a collapsed target is expanded so the new child can show, and a rename prompt opens when
        /// a child was created.
        /// </summary>
        private void HandleAddListClicked(object sender, EventArgs e)
        {
            Module1.GetSelection().Clear();
            DisplayGroup_t lSelectedDisplayGroup = (DisplayGroup_t)((ToolStripMenuItem)sender).Tag;

            if (lSelectedDisplayGroup.Collapsed != false)
            {
                Module1.GetDisplayGroupManager().ExpandDisplayGroup(lSelectedDisplayGroup);
            }

            DisplayGroup_t lNewList = lSelectedDisplayGroup.CreateChild();
            if (lNewList != null)
            {
                Module1.GetDisplayGroupManager().PromptForRename(lNewList);
            }
        }

        /// <summary>
        /// Lists and list folders get a new list folder with a rename prompt; any other group gets
        /// CreateChild with no prompt.
        /// </summary>
        private void HandleAddListFolderClicked(object sender, EventArgs e)
        {
            Module1.GetSelection().Clear();
            DisplayGroup_t lSelectedDisplayGroup = (DisplayGroup_t)((ToolStripMenuItem)sender).Tag;
            ListFolderTag_t lNewListFolder;
            ListTag_t lSelectedList = lSelectedDisplayGroup as ListTag_t;
            ListFolderTag_t lSelectedListFolder = lSelectedDisplayGroup as ListFolderTag_t;

            if (lSelectedDisplayGroup.Collapsed != false)
            {
                Module1.GetDisplayGroupManager().ExpandDisplayGroup(lSelectedDisplayGroup);
            }

            if (lSelectedList != null)
            {
                ListFolderTag_t lNewFolderTag = lSelectedList.CreateListFolder(true);
                Module1.GetDisplayGroupManager().PromptForRename(lNewFolderTag);
            }
            else if (lSelectedListFolder != null)
            {
                lNewListFolder = lSelectedListFolder.CreateListFolder(true);
                Module1.GetDisplayGroupManager().PromptForRename(lNewListFolder);
            }
            else
            {
                lSelectedDisplayGroup.CreateChild();
            }
        }

        private void HandleCutClicked(object sender, EventArgs e)
        {
            if(mSelectedItem != null)
            {
                Module1.GetUserDataEditor().CutFolder();
            }
        }

        private void HandleCopyClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().CopyFolder();
            }
        }

        /// <summary>
        /// Unlike Ctrl+V in OnKeyUp, the menu's Paste needs a selected row.
        /// </summary>
        private void HandlePasteClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().Paste();
            }
        }

        private void HandleDeleteClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
            }
        }

        private void HandleDuplicateClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().DuplicateSelectedFolder();
            }
        }

        private void HandleRemoveClicked(object sender, EventArgs e)
        {
            if (mSelectedItem != null)
            {
                Module1.GetUserDataEditor().RemoveSelectedFolder();
            }
        }

        private void HandleCreateAdventureClicked(object sender, EventArgs e)
        {
            Module1.GetAdventureEditor().CreateAdventureFromSelectedDisplayGroup();
        }

        private void HandlePlayAdventureClicked(object sender, EventArgs e)
        {
            Module1.GetAdventureEditor().PlayAdventure();
        }

        private void HandlePropertiesClicked(object sender, EventArgs e)
        {
            Module1.GetDisplayGroupManager().ShowProperties(Module1.GetSelection().SelectedDisplayGroup());
        }

        /// <summary>
        /// Also subscribed to the editor's RenameFolderRequested event. Focus can raise OnGotFocus,
        /// which starts the suspend timer; turning the timer off afterwards keeps its tick from
        /// acting during this rename.
        /// </summary>
        private void HandleRenameClicked(object sender, EventArgs e)
        {
            if (!ContainsFocus)
            {
                Focus();
                
                mSuspendLabelEditTimer.Enabled = false;
            }

            // The edit starts at once rather than waiting for the timer, and LabelEdit is turned
            // on first because OnMouseDown may have turned it off.
            if (mSelectedItem != null)
            {
                LabelEdit = true;
                mSelectedItem.BeginEdit();
            }
        }

        private void HandleInstallMapsClicked(object sender, EventArgs e)
        {
            Module1.InstallMaps();
        }

        /// <summary>
        /// Resolves the device information view through the service locator and shows it over this
        /// control's parent form.
        /// </summary>
        private void HandleDeviceInformationClicked(object sender, EventArgs e)
        {
            Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<DeviceInformation_t>().ShowDeviceInformation(Module1.FindParentForm(this), null);
        }

        /// <summary>
        /// Transfer settings open only for a selected device with a unit id, the same test that
        /// added the menu entry.
        /// </summary>
        private void HandleDeviceTransferSettingsClicked(object sender, EventArgs e)
        {
            Device_t lDevice = Module1.GetSelection().SelectedDisplayGroup() as Device_t;
            if (lDevice != null && lDevice.HasUnitId)
            {
                Module1.GetUserSettings().ShowDeviceTransferPanel(lDevice.UnitId());
            }
        }

        private void HandleDeviceUpdateClicked(object sender, EventArgs e)
        {
            Module1.ShowDeviceUpdate(null);
        }

        private void HandleCreateBirdsEyeImageryItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelectedDisplayGroup();
        }

        private void HandleSendToItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().SendGroupToGroup();
        }

        private void HandleMoveToItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().MoveGroupToGroup();
        }

        private void HandleExportClicked(object sender, EventArgs e)
        {
            Module1.Export();
        }

        /// <summary>
        /// With CheckOnClick the check change writes the option, and the click turns off the
        /// option's dialog flag.
        /// </summary>
        private void HandleSaveBaseStationContactsCheckChanged(object sender, EventArgs e)
        {
            Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts = mSaveBaseStationContacts.Checked;
        }

        private void HandleSaveBaseStationContactsClicked(object sender, EventArgs e)
        {
            Module1.GetUserSettings().ApplicationOptions.ShowSaveBaseStationContactsDialog = false;
        }

        private void HandleShowOnMapItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ZoomToSelectedGroupData();
        }

        /// <summary>
        /// Inbound half of selection syncing: selecting the row runs OnItemSelectionChanged, which
        /// updates mSelectedItem; a group with no row leaves no row selected.
        /// </summary>
        private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
        {
            ExitEditMode();

            if (mItemsDictionary.ContainsKey(aGroup.Id))
            {
                FolderListItem_t lItem = mItemsDictionary[aGroup.Id];
                lItem.Selected = true;

                EnsureVisible(lItem);

                FocusedItem = lItem;
            }
            else
            {
                mSelectedItem = null;
            }
        }

        /// <summary>
        /// One-shot: stops itself, then sets the only column to the client width, so a burst of
        /// resizes ends in a single update.
        /// </summary>
        private void HandleSizeChangedTimerTick(object sender, EventArgs e)
        {
            mSizeChangedTimer.Stop();

            if (Columns.Count > 0)
            {
                Columns[0].Width = ClientRectangle.Width;

                Invalidate();
            }
        }

        /// <summary>
        /// One-shot: stops itself and sends message 0x115 to the list's own handle with
        /// mScrollDirection as the wParam; OnDragOver starts it again while the pointer stays in an
        /// edge zone.
        /// </summary>
        private unsafe void HandleScrollTimerTick(object aSender, EventArgs aArgs)
        {
            mScrollTimer.Stop();
            IntPtr lHandle = Handle;
            uint lScrollDirection = (uint)mScrollDirection;
            Module1.SendMessageW((WindowHandle*)lHandle.ToPointer(), 0x115, lScrollDirection, 0);
        }

        /// <summary>
        /// A filtered device whose progress control reports an error keeps its row for 6000 ms
        /// before removal; any other filtered device's row goes at once.
        /// </summary>
        private void HandleDeviceProductFiltered(object sender, EventArgs e)
        {
            MapDevice_t lDevice = sender as MapDevice_t;
            if (lDevice != null && lDevice.ProductFiltered)
            {
                if (lDevice.ProgressControl != null && lDevice.ProgressControl.Error)
                {
                    Timer lTimer = new Timer();
                    lTimer.Interval = 6000;
                    lTimer.Tag = lDevice;
                    lTimer.Tick += HandleDeviceFilteredTimerTick;
                    lTimer.Start();
                }
                else
                {
                    RemoveDisplayGroup(lDevice);
                }
            }
        }

        /// <summary>
        /// Each delay timer runs once: it stops, removes the device row held in its Tag, and
        /// disposes itself.
        /// </summary>
        private void HandleDeviceFilteredTimerTick(object sender, EventArgs e)
        {
            Timer lTimer = sender as Timer;
            if (lTimer != null)
            {
                lTimer.Stop();

                MapDevice_t lDevice = lTimer.Tag as MapDevice_t;
                if (lDevice != null)
                {
                    RemoveDisplayGroup(lDevice);
                }

                lTimer.Dispose();
            }
        }

        #region Send events
        /// <summary>
        /// Send events can come from another thread, so each handler reposts itself to the UI
        /// thread with BeginInvoke and returns without waiting; on the UI thread it recomputes the
        /// icon of a cached list, list-folder or device row.
        /// </summary>
        private void HandleSendPendingChange(DisplayGroup_t aDisplayGroup)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendPendingChange), aDisplayGroup);
            }
            else
            {
                if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
                {
                    ListTag_t lListTag = aDisplayGroup as ListTag_t;
                    if (lListTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListTag.Id];
                        lItem.ImageIndex = Module1.GetListFolderImageIndex(lListTag, mFolderImages, lItem == mSelectedItem, true);
                    }

                    ListFolderTag_t lListFolderTag = aDisplayGroup as ListFolderTag_t;
                    if (lListFolderTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListFolderTag.Id];
                        lItem.ImageIndex = Module1.GetListFolderImageIndex(lListFolderTag, mFolderImages, lItem == mSelectedItem, true);
                    }

                    Device_t lDevice = aDisplayGroup as Device_t;
                    if (lDevice != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lDevice.Id];
                        lItem.ImageIndex = Module1.GetDeviceFolderImageIndex(lDevice, mFolderImages, lItem == mSelectedItem, true);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the complete icon on the row of a finished list, list folder or device.
        /// </summary>
        private void HandleSendFinished(DisplayGroup_t aDisplayGroup)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendFinished), aDisplayGroup);
            }
            else
            {
                if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
                {
                    ListTag_t lListTag = aDisplayGroup as ListTag_t;
                    if (lListTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListTag.Id];
                        ChangeItemToCompletedState(lItem);
                    }

                    ListFolderTag_t lListFolderTag = aDisplayGroup as ListFolderTag_t;
                    if (lListFolderTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListFolderTag.Id];
                        ChangeItemToCompletedState(lItem);
                    }

                    Device_t lDevice = aDisplayGroup as Device_t;
                    if (lDevice != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lDevice.Id];
                        ChangeItemToCompletedState(lItem);
                    }
                }
            }
        }

        /// <summary>
        /// After a failed send, the icon is computed again from the group's current state.
        /// </summary>
        private void HandleSendFinishedWithError(DisplayGroup_t aDisplayGroup)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DisplayGroup_t.TransferEventHandler_t(HandleSendFinishedWithError), aDisplayGroup);
            }
            else
            {
                if (mItemsDictionary.ContainsKey(aDisplayGroup.Id))
                {
                    ListTag_t lListTag = aDisplayGroup as ListTag_t;
                    if (lListTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListTag.Id];
                        lItem.ImageIndex = Module1.GetListFolderImageIndex(lListTag, mFolderImages, lItem == mSelectedItem, true);
                    }

                    ListFolderTag_t lListFolderTag = aDisplayGroup as ListFolderTag_t;
                    if (lListFolderTag != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lListFolderTag.Id];
                        lItem.ImageIndex = Module1.GetListFolderImageIndex(lListFolderTag, mFolderImages, lItem == mSelectedItem, true);
                    }

                    Device_t lDevice = aDisplayGroup as Device_t;
                    if (lDevice != null)
                    {
                        ListViewItem lItem = mItemsDictionary[lDevice.Id];
                        lItem.ImageIndex = Module1.GetDeviceFolderImageIndex(lDevice, mFolderImages, lItem == mSelectedItem, true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles enter and escape keys that editing a label.
        /// </summary>
        private void HandleEditTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter renames and leaves the edit only if the rename succeeds, keeping the box open
            // otherwise; Escape leaves without renaming. Both are marked handled so the key is not
            // passed on.
            switch (e.KeyChar)
            {
                // enter key
                case '\r':
                    if (PerformRename())
                    {
                        ExitEditMode();
                    }

                    e.Handled = true;
                    break;

                // escape key
                case (char)(27):
                    ExitEditMode();

                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Renames when the box loses focus; on success it ends the edit and calls CancelReattach
        /// on the Detach_t, on failure it sets Cancel so focus stays in the box.
        /// </summary>
        private void HandleEditTextBoxValidating(object sender, CancelEventArgs e)
        {
            using (NativeInterop.Detach_t lDetach = new NativeInterop.Detach_t(mEditTextBox, "Validating", new CancelEventHandler(HandleEditTextBoxValidating)))
            {
                if (PerformRename())
                {
                    ExitEditMode();

                    lDetach.CancelReattach();

                    return;
                }

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Starts the edit scheduled by OnMouseDown only if that row is still selected; for
        /// example, selecting another row within the 500 ms cancels it. The pending row is cleared
        /// either way.
        /// </summary>
        private void HandleSuspendLabelEditTimerTick(object sender,
                                                     EventArgs e)
        {
            mSuspendLabelEditTimer.Stop();
            if (mPendingEditItem != null && mPendingEditItem == mSelectedItem)
            {
                LabelEdit = true;
                mSelectedItem.BeginEdit();
            }
            mPendingEditItem = null;
        }

        /// <summary>
        /// The Open Trip menu entry and a double-click on a trip row both lead to OpenTrip.
        /// </summary>
        private void HandleOpenTripClicked(Object sender, EventArgs e)
        {
            this.OpenTrip();
        }

        #endregion
    }
}
