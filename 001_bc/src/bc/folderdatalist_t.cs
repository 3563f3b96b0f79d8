/*
 * Shows the user data of the selected display group as a virtual, owner-drawn details list whose
 * rows come from a FolderDataListCache_t, and keeps the list's row selection in step with the
 * application's global selection in both directions. Row selection changes are pushed into the
 * global selection while this list's own selection handlers are detached, so the change does not
 * echo back; global selection and display group changes come back in through
 * HandleSelectionChanged and HandleDisplayGroupSelectionChanged, which Suspend and Resume unhook
 * and rehook. In-place renaming is shared between the keyboard, the menu and a mouse press, and a
 * timer delays that press edit until a double-click can no longer come. Drags carry the selected
 * rows' keys out and accept list data, find results and files in; the context menu items forward
 * to the user data editor.
 */
using Globals = Module1;
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using NativeInterop;
using bo;

namespace bc
{
    internal partial class FolderDataList_t : SelectionListView_t
    {
        /// <summary>
        /// Call once before use. The edit text box is created here only when LabelEdit is already
        /// true, and later code checks mEditTextBox for null because of that. A null status label
        /// is allowed; UpdateStatusLabel then skips the status text.
        /// </summary>
        public void Initialize(ImportControllerIntf_t aImportController, ToolStripStatusLabel aStatusLabel)
        {
            mImportController = aImportController;
            mStatusLabel = aStatusLabel;
            if (LabelEdit == true)
            {
                InitializeInPlaceEditingUI();
            }
        }

        /// <summary>
        /// Removing a handler with a new delegate instance works because delegates are equal when
        /// their target and method match. The list is disabled so OnDrawItem paints rows in the
        /// control colour.
        /// </summary>
        public void Suspend()
        {
            Enabled = false;
            mCache.Suspend();
            Globals.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(HandleSelectionChanged);
            Globals.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
        }

        /// <summary>
        /// The handlers are hooked again before mCache.Fill, so changes made while suspended are
        /// replaced by one full refill rather than replayed.
        /// </summary>
        public void Resume()
        {
            Enabled = true;
            mCache.Resume();
            Globals.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(HandleSelectionChanged);
            Globals.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
            mCache.Fill();
        }

        /// <summary>
        /// mUpdatingSelection stops OnItemSelectionChanged and OnVirtualItemsSelectionRangeChanged
        /// from updating the global selection once per row; the single range event raised after the
        /// flag is cleared then adds every row in one pass.
        /// </summary>
        public void SelectAll()
        {
            using (WaitCursor_t wait = new WaitCursor_t())
            {
                BeginUpdate();
                mUpdatingSelection = true;
                for (int index = 0; index < VirtualListSize; ++index)
                {
                    this.SelectedIndices.Add(index);
                }
                mUpdatingSelection = false;
                EndUpdate();
                // Math.Max keeps the end index at 0 for an empty list: with VirtualListSize 0 the
                // range is 0..0, and the range handler's index < VirtualListSize test adds
                // nothing.
                ListViewVirtualItemsSelectionRangeChangedEventArgs args = new ListViewVirtualItemsSelectionRangeChangedEventArgs(0, Math.Max(VirtualListSize - 1, 0), true);
                OnVirtualItemsSelectionRangeChanged(args);
                Focus();
            }//using (wait)
        }

        public void RenameSelected()
        {
            // Focus can raise OnGotFocus, which starts mSuspendLabelEditTimer; stopping it keeps
            // that delayed edit from starting alongside the one begun here.
            if (ContainsFocus == false)
            {
                Focus();
                mSuspendLabelEditTimer.Stop();
            }
            // Only a single selected row is edited; with none or several selected nothing happens.
            if (SelectedIndices.Count == 1)
            {
                Items[SelectedIndices[0]].BeginEdit();
            }
        }

        /// <summary>
        /// The name of each selected row is joined with CRLF. An empty selection gives an empty
        /// string.
        /// </summary>
        public string SelectedText()
        {
            string text = "";
            foreach (int index in this.SelectedIndices)
            {
                if (!String.IsNullOrEmpty(text))
                {
                    text += "\r\n";
                }
                text += this.Items[index].SubItems[ColumnHeader(DataColumnType_t.eName).Index].Text;
            }//foreach
            return text;
        }

        /// <summary>
        /// Columns are found by the DataColumnType_t they show rather than by position, so this
        /// still works after the user reorders columns.
        /// </summary>
        public ColumnHeader ColumnHeader(DataColumnType_t aType)
        {
            return Globals.FindColumn(Columns, aType, -1);
        }

        public void CancelPendingEdits()
        {
            ExitEditMode();
        }

        public FolderDataListCache_t DataCache
        {
            get { return mCache; }
        }

        /// <summary>
        /// The cue label's top offset depends on HeaderStyle, so it is moved after each change;
        /// BeginUpdate and EndUpdate keep the list from repainting between the steps.
        /// </summary>
        public bool ShowColumnHeader
        {
            set
            {
                BeginUpdate();
                if (value == true)
                {
                    HeaderStyle = ColumnHeaderStyle.Clickable;
                    mHeader.DetailsView();
                    PositionCueLabel();
                }
                else
                {
                    HeaderStyle = ColumnHeaderStyle.None;
                    mHeader.SimpleView();
                    PositionCueLabel();
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// The cursor position is in screen coordinates and is converted before hit testing. The
        /// properties page opens only when a row was hit, but zooming to the selected data happens
        /// for any double-click.
        /// </summary>
        protected override void OnDoubleClick(EventArgs aArgs)
        {
            Point point = Cursor.Position;
            Point point2 = PointToClient(point);
            ListViewItem item = GetItemAt(point2.X, point2.Y);
            if (item != null)
            {
                Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
            }
            Globals.GetUserDataEditor().ZoomToSelectedData();
            base.OnDoubleClick(aArgs);
        }

        /// <summary>
        /// Every column's Tag and the sort column's Tag must hold a DataColumnType_t; the cast
        /// throws otherwise. Only the header of the sort column gets the arrow for the cache's sort
        /// order.
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
        {
            DataColumnType_t header = (DataColumnType_t)aArgs.Header.Tag;
            DataColumnType_t sortByColumn = (DataColumnType_t)mCache.SortByColumn.Tag;
            if (header == sortByColumn)
            {
                Globals.DrawColumnHeaderWithSortArrow(aArgs, mCache.SortOrder);
            }
            else
            {
                Globals.DrawColumnHeader(aArgs);
            }
            base.OnDrawColumnHeader(aArgs);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            // Selected rows are painted by DrawItemForRename, which is told whether this row is
            // the one now being edited so that row can be drawn differently under the text box.
            if (SelectedIndices.Contains(aArgs.ItemIndex))
            {
                bool isEditItem = (aArgs.Item == mEditItem);
                Globals.DrawItemForRename(aArgs, isEditItem);
            }
            else if (!Enabled)
            {
                // A disabled list, as after Suspend, gets a plain control-coloured background
                // instead of the normal one.
                Rectangle bounds = aArgs.Bounds;
                aArgs.Graphics.FillRectangle(SystemBrushes.Control, bounds);
            }
            else
            {
                aArgs.DrawBackground();
            }
            base.OnDrawItem(aArgs);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
        {
            Globals.DrawSubItem(aArgs);
            base.OnDrawSubItem(aArgs);
        }

        protected override void OnColumnClick(ColumnClickEventArgs aArgs)
        {
            using (WaitCursor_t wait = new WaitCursor_t())
            {
                // Setting SortByColumn on the cache is all it takes to sort; the header painting
                // above reads the same column back from the cache.
                mCache.SortByColumn = Columns[aArgs.Column];
                base.OnColumnClick(aArgs);
            }//using (wait)
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs aArgs)
        {
            Invalidate();
            base.OnColumnWidthChanged(aArgs);
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs aArgs)
        {
            // The edit text box sits over a cell, so a column width change or reorder would leave
            // it in the wrong place; the edit is ended instead.
            ExitEditMode();
            base.OnColumnWidthChanging(aArgs);
        }

        protected override void OnColumnReordered(ColumnReorderedEventArgs aArgs)
        {
            ExitEditMode();
            base.OnColumnReordered(aArgs);
        }

        protected override void OnGotFocus(EventArgs aArgs)
        {
            base.OnGotFocus(aArgs);
            // The timer is created outside this file's constructor code and may still be null when
            // focus first arrives.
            if (mSuspendLabelEditTimer != null)
            {
                mSuspendLabelEditTimer.Start();
            }
        }

        /// <summary>
        /// Typed-prefix search for the virtual list: it matches DisplayName prefixes ignoring case
        /// by current culture, starting at StartIndex and wrapping. With five rows and StartIndex 3
        /// it checks rows 3 and 4, then 0, 1 and 2, and the first match wins.
        /// </summary>
        protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs aArgs)
        {
            for (int index = aArgs.StartIndex; index < mCache.CurrentCache.Count; ++index)
            {
                if (mCache.CurrentCache.Keys[index].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    aArgs.Index = index;
                    break;
                }
            }//for index
            // The event args start with Index -1, so this test means the first pass found nothing;
            // a StartIndex past the end makes the first loop do nothing and leaves the whole
            // search to this pass.
            if (aArgs.Index == -1)
            {
                //Wrap to the beginning.
                for (int index = 0; index < aArgs.StartIndex; ++index)
                {
                    if (mCache.CurrentCache.Keys[index].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        aArgs.Index = index;
                        break;
                    }
                }//for index
            }
            base.OnSearchForVirtualItem(aArgs);
        }

        /// <summary>
        /// Mono stacks the rows over the column header of a list refilled while it was hidden: the
        /// header is laid out again when the list shows.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs aArgs)
        {
            base.OnVisibleChanged(aArgs);
            // Only a shown header needs this; the style is set to None and then back to its
            // previous value, so the visible style does not change.
            if (Visible && HeaderStyle != ColumnHeaderStyle.None)
            {
                ColumnHeaderStyle style = HeaderStyle;
                HeaderStyle = ColumnHeaderStyle.None;
                HeaderStyle = style;
            }
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            Invalidate();
            // The timer is only used without a header, where HandleSizeChangedTimerTick stretches
            // the second column to fill the width; doing it on a tick lets the resize finish
            // first.
            if (mSizeChangedTimer != null && HeaderStyle == ColumnHeaderStyle.None)
            {
                mSizeChangedTimer.Start();
            }
            Globals.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        /// <summary>
        /// One row's selection state changed. A plain single selection replaces the global
        /// selection, while Ctrl or a multi-row selection adds to it, and a deselected row is
        /// removed from it.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs aArgs)
        {
            if ((mUpdatingSelection == false) && (mIgnoreLabelEditSelectionChange == false))
            {
                // Both Detach_t scopes unhook this list's own global selection handlers until they
                // are disposed, so the change pushed here does not come back as a SelectionChanged
                // or display group change and refill or reselect the list.
                using (Detach_t ignoredDisplayGroupChanges = new Detach_t(Globals.GetSelection().Events(), "DisplayGroupSelectionChanged", new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged)))
                {
                    using (Detach_t selectionEcho = new Detach_t(Globals.GetSelection().Events(), "SelectionChanged", new SelectionEventHandler_t(HandleSelectionChanged)))
                    {
                        ListViewItem item = mCache.GetItem(aArgs.ItemIndex);
                        if (aArgs.IsSelected)
                        {
                            // Example: with one row selected and Ctrl not held, the global
                            // selection becomes that row's tag alone; with Ctrl held, or two rows
                            // selected, the row is added instead.
                            bool valid = (SelectedIndices.Count == 1);

                            if (valid && (Control.ModifierKeys != Keys.Control))
                            {
                                Globals.GetSelection().Set(item.Tag);
                            }
                            else
                            {
                                Globals.AddToSelection(item);
                            }

                            Globals.GetUserDataEditor().EnsureSelectionVisibleOnMap();
                        }
                        else
                        {
                            Globals.RemoveFromSelection(item);
                        }
                        UpdateStatusLabel();
                        base.OnItemSelectionChanged(aArgs);
                    }//using (selectionEcho)
                }//using (ignoredDisplayGroupChanges)
            }//if not doing multi-set
            else
            {
                // mIgnoreLabelEditSelectionChange skips a single change; it is cleared here so the
                // next change is handled. This branch also runs while SelectAll holds
                // mUpdatingSelection, which clears the flag too.
                mIgnoreLabelEditSelectionChange = false;
                base.OnItemSelectionChanged(aArgs);
            }
        }

        /// <summary>
        /// Select All raises one range change in place of a change per row: every row of the range
        /// goes into the global selection (or out of it) with the same echo guards as a single row.
        /// </summary>
        protected override void OnVirtualItemsSelectionRangeChanged(ListViewVirtualItemsSelectionRangeChangedEventArgs aArgs)
        {
            if (mUpdatingSelection == false)
            {
                using (Detach_t ignoredDisplayGroupChanges = new Detach_t(Globals.GetSelection().Events(), "DisplayGroupSelectionChanged", new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged)))
                {
                    using (Detach_t selectionEcho = new Detach_t(Globals.GetSelection().Events(), "SelectionChanged", new SelectionEventHandler_t(HandleSelectionChanged)))
                    {
                        // The loop is bounded by VirtualListSize as well as EndIndex, so a range
                        // reaching past the current row count is cut short.
                        for (int index = aArgs.StartIndex; index <= aArgs.EndIndex && index < VirtualListSize; ++index)
                        {
                            // Only rows whose state the range gives: after a click Mono raises the
                            // whole list as deselected, the clicked row among them.
                            if (SelectedIndices.Contains(index) != aArgs.IsSelected)
                            {
                                continue;
                            }
                            if (aArgs.IsSelected)
                            {
                                Globals.AddToSelection(mCache.GetItem(index));
                            }
                            else
                            {
                                Globals.RemoveFromSelection(mCache.GetItem(index));
                            }
                        }
                        UpdateStatusLabel();
                    }
                }
            }
            base.OnVirtualItemsSelectionRangeChanged(aArgs);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item != null)
            {
                // The drag box is the system drag size centred on the press point: with a 4 by 4
                // drag size and a press at (100, 50), it spans (98, 48) to (102, 52), and
                // OnMouseMove starts a drag only once the cursor leaves it.
                int num = SystemInformation.DragSize.Height / 2;
                int num2 = SystemInformation.DragSize.Width / 2;
                Point point = new Point(e.X - num2, e.Y - num);
                Size size = SystemInformation.DragSize;
                mDragDropBox = new Rectangle(point, size);
                // Mono keeps only the pressed row selected; a drag takes all the rows selected before.
                mDragRows = item.Selected ? new System.Collections.Generic.List<int>(SelectedIndices.Cast<int>()) : null;
                // Mono begins its label edit inside a press on the selected row, where showing its
                // box handles the release too early: the edit waits for a double-click's time
                // without a double-click (HandleSuspendLabelEditTimerTick), as on Windows.
                if (LabelEdit && e.Clicks == 1 && item.Selected)
                {
                    // LabelEdit stays off until OnMouseUp sets it back to true. A pending edit is
                    // queued only for a left press on the single selected row and only when no
                    // delay is already running, so a second press inside the delay does not
                    // restart it.
                    LabelEdit = false;
                    if (e.Button == MouseButtons.Left && SelectedIndices.Count == 1 && !mSuspendLabelEditTimer.Enabled)
                    {
                        mPendingEditItem = item.Index;
                        mSuspendLabelEditTimer.Start();
                    }
                }
            }
            else
            {
                // A press on empty space clears the drag box and empties the global selection.
                mDragDropBox = Rectangle.Empty;
                Globals.GetSelection().Clear();
            }
        }

        /// <summary>
        /// A row pressed and dragged out of the drag box drags the selected rows' data (the
        /// selection) to another list or a route.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if ((e.Button & MouseButtons.Left) != 0 && !mDragDropBox.IsEmpty && !mDragDropBox.Contains(e.X, e.Y) && SelectedIndices.Count > 0)
            {
                // Clearing the box first means one press starts at most one drag. The snapshot
                // rows from OnMouseDown are added back before the keys are read, so a drag still
                // carries every row that was selected at the press.
                mDragDropBox = Rectangle.Empty;
                foreach (int index in mDragRows ?? new System.Collections.Generic.List<int>())
                {
                    SelectedIndices.Add(index);
                }
                System.Collections.Generic.List<UserDataKey_t> keys = new System.Collections.Generic.List<UserDataKey_t>();
                foreach (int index in SelectedIndices)
                {
                    // Each tag becomes a key by its type; any tag that is not a waypoint or route
                    // tag is cast to TrackTag_t, which throws for any other type.
                    object tag = mCache.GetItem(index).Tag;
                    keys.Add(tag is WaypointTag_t ? UserDataKeyFactory_t.CreateKey((WaypointTag_t)tag) : tag is RouteTag_t ? UserDataKeyFactory_t.CreateKey((RouteTag_t)tag) : UserDataKeyFactory_t.CreateKey((TrackTag_t)tag));
                }
                // The drop target decides between copy, link and move; this list's own OnDragOver
                // uses GetDragDropEffect for this same data type.
                DoDragDrop(new DisplayGroupDataDragDrop_t(Globals.GetSelection().SelectedDisplayGroup().Id, keys), DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Move);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDragDropBox = Rectangle.Empty;
            LabelEdit = true;
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            // Leaving the list stops the hover timer so it cannot select a row after the drag has
            // gone, and hides the insertion mark.
            mHoverTimer.Stop();
            InsertionMark.Index = -1;
        }

        /// <summary>
        /// Drop data is tried in order: this program's list data, then a find result, then dropped
        /// files. File drops import into the selected display group; the row under the cursor is
        /// ignored for them.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs aArgs)
        {
            base.OnDragDrop(aArgs);
            mHoverTimer.Stop();
            Point point = new Point(aArgs.X, aArgs.Y);
            // Drag event coordinates are in screen space, so they are converted before finding the
            // row under the cursor.
            Point point2 = PointToClient(point);
            ListViewItem item = GetItemAt(point2.X, point2.Y);
            DisplayGroupDataDragDrop_t data = aArgs.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
            if (data == null)
            {
                FindResult_t data2 = aArgs.Data.GetData(typeof(FindResult_t)) as FindResult_t;
                if (data2 != null)
                {
                    AddDragDropFindData(data2, item);
                }
                else if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] filenames = (string[])aArgs.Data.GetData(DataFormats.FileDrop);
                    mImportController.ImportFiles(Globals.ToStringList(filenames), Globals.GetSelection().SelectedDisplayGroup());
                }
            }
            else
            {
                AddDragDropUserData(data, item);
            }
        }

        protected override void OnDragOver(DragEventArgs aArgs)
        {
            base.OnDragOver(aArgs);
            Point point = new Point(aArgs.X, aArgs.Y);
            Point point2 = new Point();
            point2 = PointToClient(point);
            DisplayGroupDataDragDrop_t data = aArgs.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
            // Find results are always copied. Files are accepted only when the selected display
            // group can import data and HasDroppedFiles agrees; anything else gets no effect.
            if (data == null)
            {
                FindResult_t findResult = aArgs.Data.GetData(typeof(FindResult_t)) as FindResult_t;
                if (findResult != null)
                {
                    aArgs.Effect = DragDropEffects.Copy;
                }
                else if (Globals.GetSelection().SelectedDisplayGroup().CanImportData == true && Globals.HasDroppedFiles(aArgs))
                {
                    aArgs.Effect = DragDropEffects.Copy;
                }
                else
                {
                    aArgs.Effect = DragDropEffects.None;
                }
            }
            else
            {
                ListViewItem itemAt = GetItemAt(point2.X, point2.Y);
                aArgs.Effect = Globals.GetDragDropEffect(data, itemAt);
            }

            // The effect chooses the feedback. None hides the insertion mark, Copy shows it near
            // the cursor, and Link or Move hide it and start the hover timer, whose tick selects
            // the row under the cursor and shows its properties.
            if (aArgs.Effect != DragDropEffects.Link && aArgs.Effect != DragDropEffects.Move)
            {
                if (aArgs.Effect != DragDropEffects.Copy)
                {
                    InsertionMark.Index = -1;
                    mHoverTimer.Stop();
                }
                else
                {
                    int index = InsertionMark.NearestIndex(point2);
                    if (index > -1)
                    {
                        Rectangle itemRect = GetItemRect(index);
                        // The mark goes after the row when the cursor is below the row's middle:
                        // for a row with top 40 and height 20 the middle is 50, so Y 55 places it
                        // after and Y 45 before.
                        int num = itemRect.Height / 2 + itemRect.Top;
                        if (point2.Y > num)
                        {
                            InsertionMark.AppearsAfterItem = true;
                        }
                        else
                        {
                            InsertionMark.AppearsAfterItem = false;
                        }
                    }
                    // NearestIndex gives -1 when no row is near; that value hides the mark.
                    InsertionMark.Index = index;
                    mHoverTimer.Stop();
                }
            }
            else
            {
                InsertionMark.Index = -1;
                mHoverTimer.Start();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F2)
            {
                e.Handled = true;
                if (Globals.GetUserDataEditor().RenameEnabled())
                {
                    RenameSelected();
                }
            }
            else
            {
                // Delete is handled unless both Ctrl and Alt are held. Shift+Delete always
                // deletes; a plain Delete removes when the editor allows removing and deletes
                // otherwise.
                if (e.KeyCode == Keys.Delete && (e.Control == false || e.Alt == false))
                {
                    e.Handled = true;
                    if (e.Shift == true)
                    {
                        OnDelete();
                    }
                    else if (Globals.GetUserDataEditor().RemoveEnabled() == true)
                    {
                        OnRemove();
                    }
                    else
                    {
                        OnDelete();
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
                    Globals.GetUserDataEditor().ZoomToSelectedData();
                }
                else if (e.Control == true)
                {
                    // Only A, C, V, X, Y and Z set e.Handled; the other letter cases break without
                    // handling the key.
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            {
                                e.Handled = true;
                                SelectAll();
                                break;
                            }
                        case Keys.B:
                            break;
                        case Keys.C:
                            {
                                e.Handled = true;
                                String textToCopy = SelectedText();
                                Globals.GetUserDataEditor().Copy(textToCopy);
                                break;
                            }
                        case Keys.D:
                            break;
                        case Keys.E:
                            break;
                        case Keys.F:
                            break;
                        case Keys.G:
                            break;
                        case Keys.H:
                            break;
                        case Keys.I:
                            break;
                        case Keys.J:
                            break;
                        case Keys.K:
                            break;
                        case Keys.L:
                            break;
                        case Keys.M:
                            break;
                        case Keys.N:
                            break;
                        case Keys.O:
                            break;
                        case Keys.P:
                            break;
                        case Keys.Q:
                            break;
                        case Keys.R:
                            break;
                        case Keys.S:
                            break;
                        case Keys.T:
                            break;
                        case Keys.U:
                            break;
                        case Keys.V:
                            {
                                e.Handled = true;
                                OnPaste();
                                break;
                            }
                        case Keys.W:
                            break;
                        case Keys.X:
                            {
                                e.Handled = true;
                                OnCut();
                                break;
                            }
                        case Keys.Y:
                            {
                                e.Handled = true;
                                Globals.GetUserDataEditor().Redo();
                                break;
                            }
                        case Keys.Z:
                            {
                                e.Handled = true;
                                Globals.GetUserDataEditor().Undo();
                                break;
                            }
                    }//switch
                }//ctrl key pressed
            }
        }

        protected override void WndProc(ref Message aMessage)
        {
            // Resizing, closing or scrolling the list takes down the edit control.
            switch (aMessage.Msg)
            {
                case 16:
                case 0x5:
                case 0x114:  //WM_HSCROLL
                case 0x115:  //WM_VSCROLL
                case 0x20A:  //WM_MOUSEWHEEL
                case 0x20E:  //WM_MOUSEHWHEEL
                    {
                        // The edit text box is a child control over one cell, so any of these
                        // messages ends the edit before the base class handles the message.
                        ExitEditMode();
                        break;
                    }
            }//switch
            base.WndProc(ref aMessage);
        }

        /// <summary>
        /// Builds the menu items and wires their Click handlers; mContextMenu gets no items here,
        /// and its Opening event runs HandleMenuOpening. VirtualMode is set, so rows are not stored
        /// in Items but supplied through VirtualListSize and the cache.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderDataList_t));
            this.mContextMenu = new ContextMenuStrip(this.components);
            this.mMenuImages = new ImageList(this.components);
            this.mCutMenuItem = new ToolStripMenuItem();
            this.mCopyMenuItem = new ToolStripMenuItem();
            this.mPasteMenuItem = new ToolStripMenuItem();
            this.mDeleteMenuItem = new ToolStripMenuItem();
            this.mRemoveMenuItem = new ToolStripMenuItem();
            this.mDuplicateMenuItem = new ToolStripMenuItem();
            this.mRenameMenuItem = new ToolStripMenuItem();
            this.mStartTripToHereMenuItem = new ToolStripMenuItem();
            this.mStartTripFromHereMenuItem = new ToolStripMenuItem();
            this.mAnimate = new ToolStripMenuItem();
            this.mCreateRouteUsingSelectedWaypointsMenuItem = new ToolStripMenuItem();
            this.mCreateDirectRouteMenuItem = new ToolStripMenuItem();
            this.mCreateAdventureMenuItem = new ToolStripMenuItem();
            this.mCreateTrackFromRouteMenuItem = new ToolStripMenuItem();
            this.mMarkAsFoundMenuItem = new ToolStripMenuItem();
            this.mMarkAsUnattemptedMenuItem = new ToolStripMenuItem();
            this.mCreateBirdsEyeImageryMenuItem = new ToolStripMenuItem();
            this.mCancelDownloadItem = new ToolStripMenuItem();
            this.mResumeDownloadItem = new ToolStripMenuItem();
            this.mDownloadAgainItem = new ToolStripMenuItem();
            this.mDownloadFailedItem = new ToolStripMenuItem();
            this.mSortByMenuItem = new ToolStripMenuItem();
            this.mSendToItem = new ToolStripMenuItem();
            this.mShowOnMapMenuItem = new ToolStripMenuItem();
            this.mGeoTagPhotosUsingTrackMenuItem = new ToolStripMenuItem();
            this.mOpen = new ToolStripMenuItem();
            this.mSetAsMainTrack = new ToolStripMenuItem();
            this.mCreateGeotaggedPhotoMenuItem = new ToolStripMenuItem();
            this.mJoinSelectedRoutesMenuItem = new ToolStripMenuItem();
            this.mInvertRouteMenuItem = new ToolStripMenuItem();
            this.mOptimizeRouteMenuItem = new ToolStripMenuItem();
            this.mRecalculateRouteMenuItem = new ToolStripMenuItem();
            this.mRemoveShapingPointsMenuItem = new ToolStripMenuItem();
            this.mJoinSelectedTracksMenuItem = new ToolStripMenuItem();
            this.mInvertTrackMenuItem = new ToolStripMenuItem();
            this.mFilterTrackMenuItem = new ToolStripMenuItem();
            this.mColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mSetTrackToMapElevationMenuItem = new ToolStripMenuItem();
            this.mPlaySonarMenuItem = new ToolStripMenuItem();
            this.mHeaderContextMenu = new ContextMenuStrip(this.components);
            this.mResetHeadersMenuItem = new ToolStripMenuItem();
            this.mHeaderContextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // mContextMenu
            //
            this.mContextMenu.ImageList = this.mMenuImages;
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new Size(61, 4);
            this.mContextMenu.Opening += new CancelEventHandler(this.HandleMenuOpening);
            //
            // mMenuImages
            //
            this.mMenuImages.ImageStream = ((ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
            this.mMenuImages.TransparentColor = Color.Transparent;
            this.mMenuImages.Images.SetKeyName(0, "DeleteItem.png");
            this.mMenuImages.Images.SetKeyName(1, "RenameItem.png");
            this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
            this.mMenuImages.Images.SetKeyName(3, "CutItem.png");
            this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
            this.mMenuImages.Images.SetKeyName(5, "PasteItem.png");
            this.mMenuImages.Images.SetKeyName(6, "PropertiesItem.png");
            this.mMenuImages.Images.SetKeyName(7, "BirdsEyeItem.png");
            this.mMenuImages.Images.SetKeyName(8, "RouteItem.png");
            this.mMenuImages.Images.SetKeyName(9, "Download.png");
            this.mMenuImages.Images.SetKeyName(10, "Pause.png");
            this.mMenuImages.Images.SetKeyName(11, "Redownload.png");
            this.mMenuImages.Images.SetKeyName(12, "ShowOnMap.png");
            this.mMenuImages.Images.SetKeyName(13, "RedownloadFailed.png");
            this.mMenuImages.Images.SetKeyName(14, "GeoTagPhoto.png");
            this.mMenuImages.Images.SetKeyName(15, "Print.png");
            this.mMenuImages.Images.SetKeyName(16, "TrackItem.png");
            this.mMenuImages.Images.SetKeyName(17, "GeocacheQuery.png");
            this.mMenuImages.Images.SetKeyName(18, "SortBy.png");
            this.mMenuImages.Images.SetKeyName(19, "PhotoShare.png");
            this.mMenuImages.Images.SetKeyName(20, "geocache.png");
            this.mMenuImages.Images.SetKeyName(21, "GoogleEarth.png");
            this.mMenuImages.Images.SetKeyName(22, "Adventure.png");
            this.mMenuImages.Images.SetKeyName(23, "SetAsMainTrack.png");
            this.mMenuImages.Images.SetKeyName(24, "TripPlanner.png");
            this.mMenuImages.Images.SetKeyName(25, "GeocacheFound.png");
            //
            // mCutMenuItem
            //
            this.mCutMenuItem.Name = "mCutMenuItem";
            this.mCutMenuItem.Text = "Cut";
            this.mCutMenuItem.Size = new Size(67, 22);
            this.mCutMenuItem.Click += new EventHandler(this.HandleCutClicked);
            //
            // mCopyMenuItem
            //
            this.mCopyMenuItem.Name = "mCopyMenuItem";
            this.mCopyMenuItem.Text = "Copy";
            this.mCopyMenuItem.Size = new Size(67, 22);
            this.mCopyMenuItem.Click += new EventHandler(this.HandleCopyClicked);
            //
            // mPasteMenuItem
            //
            this.mPasteMenuItem.Name = "mPasteMenuItem";
            this.mPasteMenuItem.Text = "Paste";
            this.mPasteMenuItem.Size = new Size(67, 22);
            this.mPasteMenuItem.Click += new EventHandler(this.HandlePasteClicked);
            //
            // mDeleteMenuItem
            //
            this.mDeleteMenuItem.Name = "mDeleteMenuItem";
            this.mDeleteMenuItem.Text = "Delete";
            this.mDeleteMenuItem.Size = new Size(67, 22);
            this.mDeleteMenuItem.Click += new EventHandler(this.HandleDeleteClicked);
            //
            // mRemoveMenuItem
            //
            this.mRemoveMenuItem.Name = "mRemoveMenuItem";
            this.mRemoveMenuItem.Text = "Remove";
            this.mRemoveMenuItem.Size = new Size(67, 22);
            this.mRemoveMenuItem.Click += new EventHandler(this.HandleRemoveClicked);
            //
            // mDuplicateMenuItem
            //
            this.mDuplicateMenuItem.Name = "mDuplicateMenuItem";
            this.mDuplicateMenuItem.Text = "Duplicate";
            this.mDuplicateMenuItem.Size = new Size(67, 22);
            this.mDuplicateMenuItem.Click += new EventHandler(this.HandleDuplicateClicked);
            //
            // mRenameMenuItem
            //
            this.mRenameMenuItem.Name = "mRenameMenuItem";
            this.mRenameMenuItem.Text = "Rename";
            this.mRenameMenuItem.Size = new Size(67, 22);
            this.mRenameMenuItem.Click += new EventHandler(this.HandleRenameClicked);
            //
            // mStartTripToHereMenuItem
            //
            this.mStartTripToHereMenuItem.Name = "mStartTripToHereMenuItem";
            this.mStartTripToHereMenuItem.Text = "Start Trip To Here";
            this.mStartTripToHereMenuItem.Size = new Size(67, 22);
            this.mStartTripToHereMenuItem.Click += new EventHandler(this.HandleStartTripToHereItemClicked);
            //
            // mStartTripFromHereMenuItem
            //
            this.mStartTripFromHereMenuItem.Name = "mStartTripFromHereMenuItem";
            this.mStartTripFromHereMenuItem.Text = "Start Trip From Here";
            this.mStartTripFromHereMenuItem.Size = new Size(67, 22);
            this.mStartTripFromHereMenuItem.Click += new EventHandler(this.HandleStartTripFromHereItemClicked);
            //
            // mAnimate
            //
            this.mAnimate.Name = "mAnimate";
            this.mAnimate.Text = "Animate";
            this.mAnimate.Size = new Size(67, 22);
            this.mAnimate.Click += new EventHandler(this.HandleAnimateClicked);
            //
            // mCreateRouteUsingSelectedWaypointsMenuItem
            //
            this.mCreateRouteUsingSelectedWaypointsMenuItem.Name = "mCreateRouteUsingSelectedWaypointsMenuItem";
            this.mCreateRouteUsingSelectedWaypointsMenuItem.Text = "Create Route Using Selected Waypoints";
            this.mCreateRouteUsingSelectedWaypointsMenuItem.Size = new Size(67, 22);
            this.mCreateRouteUsingSelectedWaypointsMenuItem.Click += new EventHandler(this.HandleCreateRouteUsingSelectedWaypointsClicked);
            //
            // mCreateDirectRouteMenuItem
            //
            this.mCreateDirectRouteMenuItem.Name = "mCreateDirectRouteMenuItem";
            this.mCreateDirectRouteMenuItem.Text = "Create Direct Route";
            this.mCreateDirectRouteMenuItem.Size = new Size(67, 22);
            this.mCreateDirectRouteMenuItem.Click += new EventHandler(this.HandleCreateDirectRouteClicked);
            //
            // mCreateAdventureMenuItem
            //
            this.mCreateAdventureMenuItem.Name = "mCreateAdventureMenuItem";
            this.mCreateAdventureMenuItem.Text = "Create Adventure";
            this.mCreateAdventureMenuItem.Size = new Size(67, 22);
            this.mCreateAdventureMenuItem.Click += new EventHandler(this.HandleCreateAdventureClicked);
            //
            // mCreateTrackFromRouteMenuItem
            //
            this.mCreateTrackFromRouteMenuItem.Name = "mCreateTrackFromRouteMenuItem";
            this.mCreateTrackFromRouteMenuItem.Text = "Create Track From Route";
            this.mCreateTrackFromRouteMenuItem.Size = new Size(67, 22);
            this.mCreateTrackFromRouteMenuItem.Click += new EventHandler(this.HandleCreateTrackFromRouteClicked);
            //
            // mMarkAsFoundMenuItem
            //
            this.mMarkAsFoundMenuItem.Name = "mMarkAsFoundMenuItem";
            this.mMarkAsFoundMenuItem.Text = "Mark As Found";
            this.mMarkAsFoundMenuItem.Size = new Size(67, 22);
            this.mMarkAsFoundMenuItem.Click += new EventHandler(this.HandleMarkAsFoundClicked);
            //
            // mMarkAsUnattemptedMenuItem
            //
            this.mMarkAsUnattemptedMenuItem.Name = "mMarkAsUnattemptedMenuItem";
            this.mMarkAsUnattemptedMenuItem.Text = "Mark As Unattempted";
            this.mMarkAsUnattemptedMenuItem.Size = new Size(67, 22);
            this.mMarkAsUnattemptedMenuItem.Click += new EventHandler(this.HandleMarkAsUnattemptedClicked);
            //
            // mCreateBirdsEyeImageryMenuItem
            //
            this.mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";
            this.mCreateBirdsEyeImageryMenuItem.Text = "Create BirdsEye Imagery";
            this.mCreateBirdsEyeImageryMenuItem.Size = new Size(67, 22);
            this.mCreateBirdsEyeImageryMenuItem.Click += new EventHandler(this.HandleCreateBirdsEyeImageryClicked);
            //
            // mCancelDownloadItem
            //
            this.mCancelDownloadItem.Name = "mCancelDownloadItem";
            this.mCancelDownloadItem.Text = "Cancel Download";
            this.mCancelDownloadItem.Size = new Size(67, 22);
            this.mCancelDownloadItem.Click += new EventHandler(this.HandleCancelDownloadClicked);
            //
            // mResumeDownloadItem
            //
            this.mResumeDownloadItem.Name = "mResumeDownloadItem";
            this.mResumeDownloadItem.Text = "Resume Download";
            this.mResumeDownloadItem.Size = new Size(67, 22);
            this.mResumeDownloadItem.Click += new EventHandler(this.HandleResumeDownloadClicked);
            //
            // mDownloadAgainItem
            //
            this.mDownloadAgainItem.Name = "mDownloadAgainItem";
            this.mDownloadAgainItem.Text = "Download Again";
            this.mDownloadAgainItem.Size = new Size(67, 22);
            this.mDownloadAgainItem.Click += new EventHandler(this.HandleDownloadAgainClicked);
            //
            // mDownloadFailedItem
            //
            this.mDownloadFailedItem.Name = "mDownloadFailedItem";
            this.mDownloadFailedItem.Text = "Download Failed";
            this.mDownloadFailedItem.Size = new Size(67, 22);
            this.mDownloadFailedItem.Click += new EventHandler(this.HandleDownloadFailedClicked);
            //
            // mSortByMenuItem
            //
            this.mSortByMenuItem.Name = "mSortByMenuItem";
            this.mSortByMenuItem.Text = "Sort By";
            this.mSortByMenuItem.Size = new Size(67, 22);
            this.mSortByMenuItem.DropDownOpening += new EventHandler(this.HandleSortByDropDownOpening);
            //
            // mSendToItem
            //
            this.mSendToItem.Name = "mSendToItem";
            this.mSendToItem.Text = "Send To";
            this.mSendToItem.Size = new Size(67, 22);
            this.mSendToItem.Click += new EventHandler(this.HandleSendToItemClicked);
            //
            // mShowOnMapMenuItem
            //
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            this.mShowOnMapMenuItem.Text = "Show On Map";
            this.mShowOnMapMenuItem.Size = new Size(67, 22);
            this.mShowOnMapMenuItem.Click += new EventHandler(this.HandleShowOnMapClicked);
            //
            // mGeoTagPhotosUsingTrackMenuItem
            //
            this.mGeoTagPhotosUsingTrackMenuItem.Name = "mGeoTagPhotosUsingTrackMenuItem";
            this.mGeoTagPhotosUsingTrackMenuItem.Text = "Geotag Photos Using Track";
            this.mGeoTagPhotosUsingTrackMenuItem.Size = new Size(67, 22);
            this.mGeoTagPhotosUsingTrackMenuItem.Click += new EventHandler(this.HandleGeoTagClicked);
            //
            // mOpen
            //
            this.mOpen.Name = "mOpen";
            this.mOpen.Text = "Open";
            this.mOpen.Size = new Size(67, 22);
            this.mOpen.Click += new EventHandler(this.HandleOpenClicked);
            //
            // mSetAsMainTrack
            //
            this.mSetAsMainTrack.Name = "mSetAsMainTrack";
            this.mSetAsMainTrack.Text = "Set As Main Track";
            this.mSetAsMainTrack.Size = new Size(67, 22);
            this.mSetAsMainTrack.Click += new EventHandler(this.HandleSetAsMainTrackClicked);
            //
            // mCreateGeotaggedPhotoMenuItem
            //
            this.mCreateGeotaggedPhotoMenuItem.Name = "mCreateGeotaggedPhotoMenuItem";
            this.mCreateGeotaggedPhotoMenuItem.Text = "Create Geotagged Photo";
            this.mCreateGeotaggedPhotoMenuItem.Size = new Size(67, 22);
            this.mCreateGeotaggedPhotoMenuItem.Click += new EventHandler(this.HandleCreateGeotaggedPhotoMenuItemClicked);
            //
            // mJoinSelectedRoutesMenuItem
            //
            this.mJoinSelectedRoutesMenuItem.Name = "mJoinSelectedRoutesMenuItem";
            this.mJoinSelectedRoutesMenuItem.Text = "Join Selected Routes";
            this.mJoinSelectedRoutesMenuItem.Size = new Size(127, 22);
            this.mJoinSelectedRoutesMenuItem.Click += new EventHandler(this.HandleJoinSelectedRoutesClicked);
            //
            // mInvertRouteMenuItem
            //
            this.mInvertRouteMenuItem.Name = "mInvertRouteMenuItem";
            this.mInvertRouteMenuItem.Text = "Invert Route";
            this.mInvertRouteMenuItem.Size = new Size(127, 22);
            this.mInvertRouteMenuItem.Click += new EventHandler(this.HandleInvertRouteClicked);
            //
            // mOptimizeRouteMenuItem
            //
            this.mOptimizeRouteMenuItem.Name = "mOptimizeRouteMenuItem";
            this.mOptimizeRouteMenuItem.Text = "Optimize Route";
            this.mOptimizeRouteMenuItem.Size = new Size(127, 22);
            this.mOptimizeRouteMenuItem.Click += new EventHandler(this.HandleOptimizeRouteClicked);
            //
            // mRecalculateRouteMenuItem
            //
            this.mRecalculateRouteMenuItem.Name = "mRecalculateRouteMenuItem";
            this.mRecalculateRouteMenuItem.Text = "Recalculate Route";
            this.mRecalculateRouteMenuItem.Size = new Size(127, 22);
            this.mRecalculateRouteMenuItem.Click += new EventHandler(this.HandleRecalculateRouteClicked);
            //
            // mRemoveShapingPointsMenuItem
            //
            this.mRemoveShapingPointsMenuItem.Name = "mRemoveShapingPointsMenuItem";
            this.mRemoveShapingPointsMenuItem.Text = "Remove Shaping Points";
            this.mRemoveShapingPointsMenuItem.Size = new Size(127, 22);
            this.mRemoveShapingPointsMenuItem.Click += new EventHandler(this.HandleRemoveShapingPointsClicked);
            //
            // mJoinSelectedTracksMenuItem
            //
            this.mJoinSelectedTracksMenuItem.Name = "mJoinSelectedTracksMenuItem";
            this.mJoinSelectedTracksMenuItem.Text = "Join Selected Tracks";
            this.mJoinSelectedTracksMenuItem.Size = new Size(127, 22);
            this.mJoinSelectedTracksMenuItem.Click += new EventHandler(this.HandleJoinSelectedTracksClicked);
            //
            // mInvertTrackMenuItem
            //
            this.mInvertTrackMenuItem.Name = "mInvertTrackMenuItem";
            this.mInvertTrackMenuItem.Text = "Invert Track";
            this.mInvertTrackMenuItem.Size = new Size(127, 22);
            this.mInvertTrackMenuItem.Click += new EventHandler(this.HandleInvertTrackMenuItemClicked);
            //
            // mFilterTrackMenuItem
            //
            this.mFilterTrackMenuItem.Name = "mFilterTrackMenuItem";
            this.mFilterTrackMenuItem.Text = "Filter Track";
            this.mFilterTrackMenuItem.Size = new Size(127, 22);
            this.mFilterTrackMenuItem.Click += new EventHandler(this.HandleFilterTrackMenuItemClicked);
            //
            // mColumnHeader
            //
            this.mColumnHeader.Width = -2;
            //
            // mSetTrackToMapElevationMenuItem
            //
            this.mSetTrackToMapElevationMenuItem.Name = "mSetTrackToMapElevationMenuItem";
            this.mSetTrackToMapElevationMenuItem.Text = "Set Track To Map Elevation";
            this.mSetTrackToMapElevationMenuItem.Size = new Size(152, 22);
            this.mSetTrackToMapElevationMenuItem.Click += new EventHandler(this.HandleSetTrackToMapElevationClicked);
            //
            // mPlaySonarMenuItem
            //
            this.mPlaySonarMenuItem.Name = "mPlaySonarMenuItem";
            this.mPlaySonarMenuItem.Text = "Play Sonar";
            this.mPlaySonarMenuItem.Size = new Size(67, 22);
            this.mPlaySonarMenuItem.Click += new EventHandler(this.HandlePlaySonarClicked);
            //
            // mHeaderContextMenu
            //
            this.mHeaderContextMenu.Items.AddRange(new ToolStripItem[] {
                this.mResetHeadersMenuItem});
            this.mHeaderContextMenu.Name = "mHeaderContextMenu";
            this.mHeaderContextMenu.Size = new Size(68, 26);
            //
            // mResetHeadersMenuItem
            //
            this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
            this.mResetHeadersMenuItem.Text = "Reset Headers";
            this.mResetHeadersMenuItem.Size = new Size(67, 22);
            this.mResetHeadersMenuItem.Click += new EventHandler(this.HandleResetHeadersClicked);
            //
            // FolderDataList_t
            //
            this.AllowColumnReorder = true;
            this.AllowDrop = true;
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.mColumnHeader});
            this.ContextMenuStrip = this.mContextMenu;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.LabelEdit = true;
            this.LabelWrap = false;
            this.OwnerDraw = true;
            this.ShowGroups = false;
            this.View = View.Details;
            this.VirtualMode = true;
            this.mHeaderContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// aItem is the row under the drop point. For a route row, the type of the first dragged
        /// key decides whether points, routes or tracks are added to the route, and other key types
        /// add nothing. For a track row, all the dragged data goes to AddDataToTrack. A tag is one
        /// type or the other, so at most one branch acts.
        /// </summary>
        private void AddDragDropUserData(DisplayGroupDataDragDrop_t aData, ListViewItem aItem)
        {
            RouteTag_t tag = aItem.Tag as RouteTag_t;
            if (tag != null)
            {
                switch (Globals.FirstUserDataKey(aData.UserDataList).Type)
                {
                    case UserDataKey_t.Type_t.eWaypoint:
                    case UserDataKey_t.Type_t.eGeoCache:
                    case UserDataKey_t.Type_t.eGeotaggedPhoto:
                        {
                            Globals.AddPointsToRoute(tag, aData);
                            break;
                        }
                    case UserDataKey_t.Type_t.eRoute:
                        {
                            Globals.AddRoutesToRoute(tag, aData);
                            break;
                        }
                    case UserDataKey_t.Type_t.eTrack:
                        {
                            Globals.AddTracksToRoute(tag, aData);
                            break;
                        }
                }
            }
            TrackTag_t t = aItem.Tag as TrackTag_t;
            if (t != null)
            {
                Globals.AddDataToTrack(t, aData);
            }
        }

        private void InitializeSortByMenuItem()
        {
            // A placeholder separator gives the item a drop-down, so DropDownOpening fires and
            // HandleSortByDropDownOpening can fill it; it is added only once.
            if (mSortByMenuItem.DropDownItems.Count == 0)
            {
                mSortByMenuItem.DropDownItems.Add(new ToolStripSeparator());
            }
            mContextMenu.Items.Add(mSortByMenuItem);
        }

        /// <summary>
        /// Each download item is added only when the user data editor reports that action enabled
        /// for the current selection.
        /// </summary>
        private void InitializeOverlayMenuItems()
        {
            if (Globals.GetUserDataEditor().CancelDownloadEnabled() == true)
            {
                mContextMenu.Items.Add(mCancelDownloadItem);
            }
            if (Globals.GetUserDataEditor().ResumeDownloadEnabled() == true)
            {
                mContextMenu.Items.Add(mResumeDownloadItem);
            }
            if (Globals.GetUserDataEditor().DownloadAgainEnabled() == true)
            {
                mContextMenu.Items.Add(mDownloadAgainItem);
            }
            if (Globals.GetUserDataEditor().DownloadFailedItemsEnabled() == true)
            {
                mContextMenu.Items.Add(mDownloadFailedItem);
            }
        }

        /// <summary>
        /// The edit ends before the refill so the text box does not sit over a row that the refill
        /// may change.
        /// </summary>
        private void Reload()
        {
            ExitEditMode();
            using (WaitCursor_t wait = new WaitCursor_t())
            {
                mCache.Fill();
            }//using (wait)
        }

        /// <summary>
        /// Runs after every selection change pushed from this list; the text comes from the global
        /// selection, not from this list's rows.
        /// </summary>
        private void UpdateStatusLabel()
        {
            if (mStatusLabel != null)
            {
                mStatusLabel.Text = Globals.GetSelection().StatusString();
            }
        }

        /// <summary>
        /// The box is only configured here; ExitEditMode is what removes it from Controls and
        /// unhooks its KeyPress and Validating handlers.
        /// </summary>
        private void InitializeInPlaceEditingUI()
        {
            mEditTextBox = new TextBox();
            mEditTextBox.BorderStyle = BorderStyle.FixedSingle;
            mEditTextBox.Name = "theEditTextBox";
        }

        /// <summary>
        /// With no row in edit, this only clears mIgnoreLabelEditSelectionChange, so callers can
        /// use it before any change to the rows or layout whether or not an edit is under way.
        /// </summary>
        private void ExitEditMode()
        {
            if (mEditItem != null)
            {
                if (mEditTextBox != null && Controls.Contains(mEditTextBox))
                {
                    //Remove the edit control.
                    mEditTextBox.KeyPress -= new KeyPressEventHandler(HandleEditTextBoxKeyPress);
                    mEditTextBox.Validating -= new CancelEventHandler(HandleEditTextBoxValidating);
                    this.Controls.Remove(mEditTextBox);
                }

                // Focus goes back to the list before the row is redrawn, so the edited row is
                // repainted as a normal selected row.
                Focus();

                //Redraw the item that was in edit mode.
                int index = mEditItem.Index;
                // The cache may have shrunk while the edit was open; RedrawItems is only called
                // for an index still inside the list.
                if (0 <= index && index < VirtualListSize)
                {
                    RedrawItems(index, index, true);
                }

                mEditItem = null;

                // Restarting the delay timer makes a press that follows the end of an edit wait a
                // double-click's time before a new edit can start.
                if (mSuspendLabelEditTimer != null)
                {
                    mSuspendLabelEditTimer.Start();
                }
            }

            if (mIgnoreLabelEditSelectionChange)
            {
                mIgnoreLabelEditSelectionChange = false;
            }
        }

        private void HideCueText()
        {
            if (Controls.Contains(mCueLabel))
            {
                Controls.Remove(mCueLabel);
            }
        }

        /// <summary>
        /// The anchor is cleared while the label is moved and widened, so anchoring does not shift
        /// it during the change. The label sits 6 pixels down without a header and 30 pixels down
        /// below a header.
        /// </summary>
        private void PositionCueLabel()
        {
            if (mCueLabel != null)
            {
                mCueLabel.Anchor = AnchorStyles.None;
                mCueLabel.Width = Width;
                if (HeaderStyle == ColumnHeaderStyle.None)
                {
                    Point point = new Point(0, 6);//top aligned.
                    mCueLabel.Location = point;
                }
                else
                {
                    Point point = new Point(0, 30);//aligned with details.
                    mCueLabel.Location = point;
                }
                mCueLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            }
        }

        /// <summary>
        /// The editor action is passed as a delegate, so RemoveSelectedItems applies it to this
        /// list's selected rows. OnDelete and OnRemove work the same way with other editor actions.
        /// </summary>
        private void OnCut()
        {
            RemoveItemsDel removeDel = new RemoveItemsDel(Globals.GetUserDataEditor().Cut);
            Globals.RemoveSelectedItems(this, removeDel);
        }

        private void OnDelete()
        {
            RemoveItemsDel deleteDel = new RemoveItemsDel(Globals.GetUserDataEditor().DeleteSelectedData);
            Globals.RemoveSelectedItems(this, deleteDel);
        }

        private void OnPaste()
        {
            Globals.GetUserDataEditor().Paste();
        }

        private void OnRemove()
        {
            RemoveItemsDel removeDel = new RemoveItemsDel(Globals.GetUserDataEditor().RemoveSelectedData);
            Globals.RemoveSelectedItems(this, removeDel);
        }

        /// <summary>
        /// The menu calls the editor's Cut directly, while Ctrl+X goes through OnCut and
        /// RemoveSelectedItems.
        /// </summary>
        private void HandleCutClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().Cut();
        }

        private void HandleCopyClicked(object sender, EventArgs e)
        {
            // As with Ctrl+C, the text given to the editor is the selected rows' names joined by
            // SelectedText.
            String textToCopy = SelectedText();
            Globals.GetUserDataEditor().Copy(textToCopy);
        }

        private void HandlePasteClicked(object sender, EventArgs e)
        {
            OnPaste();
        }

        private void HandleDeleteClicked(object sender, EventArgs e)
        {
            OnDelete();
        }

        private void HandleRemoveClicked(object sender, EventArgs e)
        {
            OnRemove();
        }

        private void HandleDuplicateClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().DuplicateSelectedData();
        }

        private void HandleRenameClicked(object sender, EventArgs e)
        {
            RenameSelected();
        }

        private void HandleInvertTrackMenuItemClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().InvertTrack();
        }

        private void HandleFilterTrackMenuItemClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().FilterSelectedTrack();
        }

        private void HandleCreateRouteUsingSelectedWaypointsClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().CreateRouteUsingSelectedWaypoints();
        }

        private unsafe void HandleJoinSelectedRoutesClicked(object sender, EventArgs e)
        {
            // The routes to join are taken from the global selection, not from this list's
            // selected rows; joining tracks below works the same way.
            Globals.GetUserDataEditor().JoinRoutes(Globals.GetSelection().Rtes());
        }

        private void HandleInvertRouteClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().InvertRoute();
        }

        private void HandleOptimizeRouteClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().OptimizeRoute();
        }

        private void HandleRecalculateRouteClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().RecalculateRoutes();
        }

        private void HandleRemoveShapingPointsClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().RemoveShapingPointsFromRoutes();
        }

        private unsafe void HandleJoinSelectedTracksClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().JoinTracks(Globals.GetSelection().Trks());
        }

        private void HandleCreateDirectRouteClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().CreateRouteFromTrack();
        }

        private void HandleSortByDropDownOpening(object sender, EventArgs e)
        {
            // The menu is rebuilt each time it opens, so its checks follow the cache's current
            // sort column and order.
            Globals.FillSortByMenu(this, mSortByMenuItem, new EventHandler(HandleSortByItemClicked), new EventHandler(HandleSortOrderClicked));
        }

        private void HandleSortByItemClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // Clicking the item that is already checked, the current sort column, changes nothing.
            if (menuItem.Checked == false)
            {
                mCache.SortByColumn = (ColumnHeader)menuItem.Tag;
                return;
            }
        }

        private void HandleSortOrderClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            if (menuItem.Checked == false)
            {
                // Assigning the current column back runs the cache's SortByColumn setter once more
                // with the same column.
                mCache.SortByColumn = mCache.SortByColumn;
                return;
            }
        }

        private void HandleCreateAdventureClicked(object sender, EventArgs e)
        {
            Globals.GetAdventureEditor().CreateAdventureFromActiveTrack();
        }

        private void HandleCreateTrackFromRouteClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().CreateTrackFromRoute();
        }

        private void HandlePrintClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().PrintSelection();
        }

        private void HandleOpenClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().ShowProperties();
        }

        private void HandleSetAsMainTrackClicked(object sender, EventArgs e)
        {
            Globals.GetAdventureEditor().SetActiveTrackAsMainTrack();
        }

        private void HandleAnimateClicked(object sender, EventArgs e)
        {
            Globals.GetAnimatorInstance().Start();
        }

        private void HandleShowOnMapClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().ZoomToSelectedData();
        }

        private void HandleHoverTimerTick(object aSender, EventArgs aArgs)
        {
            // The Enabled test drops a tick that arrives after OnDragOver, OnDragLeave or
            // OnDragDrop has stopped the timer. The timer stops after one tick, so hovering over a
            // row during a link or move drag selects that row and shows its properties once until
            // OnDragOver starts the timer again.
            if (mHoverTimer.Enabled)
            {
                Point point = Cursor.Position;
                Point point2 = PointToClient(point);
                ListViewItem item = GetItemAt(point2.X, point2.Y);
                if (item != null)
                {
                    Globals.GetSelection().Set(item.Tag);
                    Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
                }
                mHoverTimer.Stop();
            }
        }

        private void HandleGeoTagClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().GeoTagPhotos();
        }

        private void HandleSendToItemClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().SendDataToGroup();
        }

        private void HandleSelectionChanged()
        {
            PerformSelectionChange();
        }

        private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
        {
            Reload();
        }

        /// <summary>
        /// The list size goes to 0 before the cache changes, so the virtual list does not ask for
        /// rows while they are being rebuilt; HandleDisplayCacheChanged then sets the new count.
        /// </summary>
        private void HandleBeforeDisplayCacheChange()
        {
            ExitEditMode();
            VirtualListSize = 0;
        }

        private void HandleDisplayCacheChanged()
        {
            // The count is read before the edit ends and the size is set; when it is 0 the cue
            // text shows in place of rows.
            int count = mCache.Count;

            ExitEditMode();
            VirtualListSize = count;
            if (count > 0)
            {
                HideCueText();
                PerformSelectionChange();
            }
            else
            {
                ShowCueText();
            }
            Invalidate(true);
        }

        private void HandleDisplayFilterChanged()
        {
            // The size drops to 0 while the header takes the cache's new filter, then returns to
            // the count read at the start.
            int count = mCache.Count;

            VirtualListSize = 0;
            ExitEditMode();
            mHeader.DisplayFilter(mCache.CurrentFilter);
            VirtualListSize = count;
            if (count > 0)
            {
                HideCueText();
                PerformSelectionChange();
            }
            else
            {
                ShowCueText();
            }
        }

        private void HandleCancelDownloadClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().CancelDownloads();
        }

        private void HandleResumeDownloadClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().ResumeSelectedDownloads();
        }

        private void HandleDownloadAgainClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().DownloadOverlayAgain();
        }

        private void HandleDownloadFailedClicked(object sender, EventArgs e)
        {
            Globals.GetUserDataEditor().DownloadIncompleteItems();
        }

        private void HandleUnitsUpdated()
        {
            Reload();
        }

        private void HandleGeoSettingsChanged()
        {
            Reload();
        }

        private void HandleEditTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Case 13 commits the rename and ends the edit only when PerformRename succeeds, so a
            // rejected name keeps the box open; case 27 ends the edit without renaming. Both mark
            // the key as handled.
            switch ((int)e.KeyChar)
            {
                case 13:
                    {
                        if (PerformRename())
                        {
                            ExitEditMode();
                        }
                        e.Handled = true;
                        break;
                    }
                case 27:
                    {
                        ExitEditMode();
                        e.Handled = true;
                        break;
                    }
            }
        }

        private void HandleEditTextBoxValidating(object sender, CancelEventArgs e)
        {
            // The handler is detached while it runs, so the focus change made by ExitEditMode
            // cannot raise Validating into it again.
            using (Detach_t htc = new Detach_t(mEditTextBox, "Validating", new CancelEventHandler(HandleEditTextBoxValidating)))
            {
                if (PerformRename())
                {
                    ExitEditMode();
                    // After a successful rename ExitEditMode has already removed the box, so the
                    // handler is not hooked back on.
                    htc.CancelReattach();
                }
                else
                {
                    // A rejected rename cancels validation, which keeps focus in the box; the
                    // handler is hooked back on when htc is disposed.
                    e.Cancel = true;
                }
            }//using (htc)
        }

        private void HandleSizeChangedTimerTick(object sender, EventArgs e)
        {
            mSizeChangedTimer.Stop();
            // Without a header the second column takes the rest of the client width: for a 300
            // pixel client area and a first column of 80, it becomes 220. With fewer than two
            // columns nothing changes.
            if (HeaderStyle == ColumnHeaderStyle.None && Columns.Count >= 2)
            {
                Rectangle rectangle = ClientRectangle;
                Columns[1].Width = rectangle.Width - Columns[0].Width;
                Invalidate();
            }
        }

        private void HandleSuspendLabelEditTimerTick(object sender, EventArgs e)
        {
            mSuspendLabelEditTimer.Stop();
            // The pending row is read and cleared first, so each press starts at most one edit.
            // Ticks started by OnGotFocus or ExitEditMode find -1 and do nothing. The edit starts
            // only if that row is still the single selected row; a second press inside the delay
            // goes through base handling and LabelEdit stays off until the release.
            int vItem = mPendingEditItem;
            mPendingEditItem = -1;
            if (vItem >= 0 && SelectedIndices.Count == 1 && SelectedIndices[0] == vItem)
            {
                Items[vItem].BeginEdit();
            }
        }

        private void HandleSetTrackToMapElevationClicked(object sender, EventArgs e)
        {
            using (WaitCursor_t wait = new WaitCursor_t())
            {
                Globals.GetUserDataEditor().SetTrackToMapElevation();
            }
        }

        private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
        {
            mHeader.Reset();
        }

        private void HandlePlaySonarClicked(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // base.Dispose runs in finally, so the base control is still disposed when
                // ReleaseResources throws.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }


        /// <summary>
        /// Column header helper: it switches between the simple and details views, shows the
        /// cache's current filter and resets the columns.
        /// </summary>
        private FolderDataListHeader_t mHeader;

        /// <summary>
        /// Row source for the virtual list: it holds the current rows, count, sort column and
        /// order, and filter, and is suspended, resumed and filled with the list.
        /// </summary>
        private FolderDataListCache_t mCache;

        private ImportControllerIntf_t mImportController;

        private ToolStripStatusLabel mStatusLabel;

        /// <summary>
        /// True only while SelectAll adds rows; the selection handlers then leave the global
        /// selection alone.
        /// </summary>
        private bool mUpdatingSelection;

        /// <summary>
        /// Set on a press over a row and cleared on release, on a press over empty space or when a
        /// drag starts; OnMouseMove starts a drag only while it is not empty.
        /// </summary>
        private Rectangle mDragDropBox;
        /// <summary>
        /// Rows selected at the moment of the press, or null when the pressed row was not selected.
        /// </summary>
        private System.Collections.Generic.List<int> mDragRows;

        /// <summary>
        /// Runs during a link or move drag over the list; each tick selects the row under the
        /// cursor and shows its properties.
        /// </summary>
        private System.Windows.Forms.Timer mHoverTimer;

        /// <summary>
        /// Started by size changes while no header is shown, so the second column is resized after
        /// the resize has finished.
        /// </summary>
        private System.Windows.Forms.Timer mSizeChangedTimer;

        private ColumnHeader mColumnHeader;

        private ContextMenuStrip mContextMenu;

        private Font mContextMenuBoldFont;

        private ToolStripMenuItem mCutMenuItem;

        private ToolStripMenuItem mCopyMenuItem;

        private ToolStripMenuItem mPasteMenuItem;

        private ToolStripMenuItem mRemoveMenuItem;

        private ToolStripMenuItem mDeleteMenuItem;

        private ToolStripMenuItem mDuplicateMenuItem;

        private ToolStripMenuItem mStartTripToHereMenuItem;

        private ToolStripMenuItem mStartTripFromHereMenuItem;

        private ToolStripMenuItem mRenameMenuItem;

        private ToolStripMenuItem mJoinSelectedRoutesMenuItem;

        private ToolStripMenuItem mCreateRouteUsingSelectedWaypointsMenuItem;

        private ToolStripMenuItem mInvertRouteMenuItem;

        private ToolStripMenuItem mOptimizeRouteMenuItem;

        private ToolStripMenuItem mRecalculateRouteMenuItem;

        private ToolStripMenuItem mRemoveShapingPointsMenuItem;

        private ToolStripMenuItem mJoinSelectedTracksMenuItem;

        private ToolStripMenuItem mInvertTrackMenuItem;

        private ToolStripMenuItem mFilterTrackMenuItem;

        private ToolStripMenuItem mCreateDirectRouteMenuItem;

        private ToolStripMenuItem mSetTrackToMapElevationMenuItem;

        private ToolStripMenuItem mCreateAdventureMenuItem;

        private ToolStripMenuItem mCreateTrackFromRouteMenuItem;

        private ToolStripMenuItem mMarkAsFoundMenuItem;

        private ToolStripMenuItem mMarkAsUnattemptedMenuItem;

        private ToolStripMenuItem mSortByMenuItem;

        private ToolStripMenuItem mCreateBirdsEyeImageryMenuItem;

        private ToolStripMenuItem mCancelDownloadItem;

        private ToolStripMenuItem mResumeDownloadItem;

        private ToolStripMenuItem mDownloadAgainItem;

        private ToolStripMenuItem mDownloadFailedItem;

        private ToolStripMenuItem mOpen;

        private ToolStripMenuItem mAnimate;

        private ToolStripMenuItem mShowOnMapMenuItem;

        private ToolStripMenuItem mGeoTagPhotosUsingTrackMenuItem;

        private ToolStripMenuItem mSendToItem;

        private ToolStripMenuItem mSetAsMainTrack;

        private ToolStripMenuItem mCreateGeotaggedPhotoMenuItem;

        private ToolStripMenuItem mPlaySonarMenuItem;

        private ContextMenuStrip mHeaderContextMenu;

        private ToolStripMenuItem mResetHeadersMenuItem;

        private TextBox mEditTextBox;

        /// <summary>
        /// The row now under the edit text box; null when no edit is under way, which is what
        /// ExitEditMode tests.
        /// </summary>
        private ListViewItem mEditItem;

        /// <summary>
        /// Delays a press edit to the selected row until a double-click can no longer come;
        /// ExitEditMode and OnGotFocus also restart it.
        /// </summary>
        private System.Windows.Forms.Timer mSuspendLabelEditTimer;

        /// <summary>
        /// When true, the next row selection change is not passed to the global selection; it is
        /// cleared after one change or when an edit ends.
        /// </summary>
        private bool mIgnoreLabelEditSelectionChange;

        /// <summary>
        /// Shown in place of rows when the cache is empty and removed when rows arrive; its
        /// position depends on whether a header is shown.
        /// </summary>
        private Label mCueLabel;

        private ImageList mMenuImages;

        private IContainer components;
    }
}
