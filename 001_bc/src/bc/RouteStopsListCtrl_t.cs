/*
 * Shows the stops of one route in a virtual list view and lets the user select, reorder, copy,
 * cut, paste, delete and drag stops. ShowProperties binds a route, subscribes to data, selection,
 * unit and settings events, and fills the cache; HideProperties undoes the binding. Rows come from
 * mCache on demand through RetrieveVirtualItem. Route updates only set a flag, and the list is
 * refilled once the next database transaction completes. Mouse down records a drag box, mouse move
 * starts the drag once the pointer leaves it, and drag over and drop place and read the insertion
 * mark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    internal unsafe partial class RouteStopsListCtrl_t : SelectionListView_t
    {
        /// <summary>
        /// Backing delegate for RequiresSaveChanged; it is changed only under the synchronized add
        /// and remove accessors.
        /// </summary>
        private EventHandler mRequiresSaveChangedHandler;

        private bool mUpdatingSelection;

        /// <summary>
        /// True only while SetSelection runs the base selection change, so the selection-change
        /// work can be told apart from user clicks; IgnoreChangeEvents exposes it.
        /// </summary>
        private bool mIgnoreChangeEvents;

        private bool mAutoCenterMap;

        private bool mAdvancedView;

        private bool mShowTimeColumn;

        private bool mShowTotalTimeColumn;

        private bool mShowElevationColumn;

        private bool mShowAscent;

        private bool mShowDescent;

        /// <summary>
        /// Set when the active route is updated and cleared when the next transaction completes, so
        /// several updates in one transaction lead to a single list refill.
        /// </summary>
        private bool mWaitForTransactionComplete;

        private bool mReadOnly;

        /// <summary>
        /// Read by SaveIfNeeded. ShowProperties, HideProperties, Save and the route-deleted handler
        /// reset it to false.
        /// </summary>
        private bool mRequiresSave;
        private RouteTag_t mRoute;
        private System.ComponentModel.Container mComponents;
        private System.Drawing.Font mItemFont;
        private System.Drawing.Font mTripDataFontUnderline;

        /// <summary>
        /// Source of the virtual rows returned by HandleRetrieveVirtualItem, and of the column
        /// visibility flags read by UpdateColumns.
        /// </summary>
        private RouteStopsListCache_t mCache;
        /// <summary>
        /// Area around the last mouse press on a row. HandleMouseMove starts a drag once the
        /// pointer leaves it. Rectangle.Empty means no drag may start.
        /// </summary>
        private Rectangle mDragDropBox;
        private StringFormat mItemStringFormat;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ImageList mMenuImages;
        private System.Windows.Forms.ImageList mDummyImages;

        #region Generated menu fields

        private System.Windows.Forms.ToolStripMenuItem mAnimateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDivideMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mPasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSelectAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShapingPointMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mDestinationPointMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mEditArrivalTimeMenuItem;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator4;
        private System.Windows.Forms.ContextMenuStrip mHeaderContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mResetHeadersMenuItem;
        #endregion

        /// <summary>
        /// Binds the control to a route, hooks the data, selection, unit and settings events, then
        /// fills the cache. The save flag is cleared after the fill, so filling itself does not
        /// count as an unsaved change.
        /// </summary>
        public unsafe void ShowProperties(RouteTag_t aRteKey)
        {
            if ((object)mRoute != (object)aRteKey)
            {
                mRoute = aRteKey;
            }
            Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange += HandleBeforeActiveRouteChange;
            Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged += HandleActiveRouteSubSelectionChanged;
            Module1.GetActiveDataInstance().Events().ActiveRouteUpdated += HandleActiveRouteDataUpdated;
            Module1.GetActiveDataInstance().Events().ActiveRouteDeleted += HandleActiveRouteDataDeleted;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
            Module1.GetSettingsEventsInstance().GeoSettingsChanged += HandleGeoSettingsChanged;
            FillList();
            mRequiresSave = false;
        }

        /// <summary>
        /// Clears both pending flags first. It unhooks the events only when a route is bound, which
        /// is the same set that ShowProperties hooked.
        /// </summary>
        public unsafe void HideProperties()
        {
            mRequiresSave = false;
            mWaitForTransactionComplete = false;
            if (mRoute != null)
            {
                mRoute = null;
                Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
                Module1.GetSettingsEventsInstance().GeoSettingsChanged -= HandleGeoSettingsChanged;
                Module1.GetActiveDataInstance().Events().BeforeActiveRouteChange -= HandleBeforeActiveRouteChange;
                Module1.GetActiveDataInstance().Events().ActiveRouteSubSelectionChanged -= HandleActiveRouteSubSelectionChanged;
                Module1.GetActiveDataInstance().Events().ActiveRouteUpdated -= HandleActiveRouteDataUpdated;
                Module1.GetActiveDataInstance().Events().ActiveRouteDeleted -= HandleActiveRouteDataDeleted;
                Module1.GetSelection().DatabaseEvents().TransactionComplete -= HandleTransactionComplete;
            }
        }

        /// <summary>
        /// Called before the active route changes, so pending edits are written before the list
        /// moves on.
        /// </summary>
        public void SaveIfNeeded()
        {
            if (mRequiresSave)
            {
                Save();
            }
        }

        /// <summary>
        /// Saves only when a route is bound, the route has more than one via point, and the control
        /// is not read-only. The selection is cleared before the route is saved as an auto route.
        /// Listeners hear about the reset save flag only after the save.
        /// </summary>
        public void Save()
        {
            RouteTag_t route = mRoute;
            if (route != null)
            {
                if (route.ViaPoints.Count > 1)
                {
                    if (!(ReadOnly))
                    {
                        SelectedIndices.Clear();
                        mRoute.SaveAsAutoRoute();
                        mRequiresSave = false;
                        raise_RequiresSaveChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it reads the cached row at the first
        /// selected index and returns its Tag as a route stop.
        /// </summary>
        public RouteStopIntf_t GetFirstSelectedItem()
        {
            if (SelectedIndices.Count == 0)
            {
                return null;
            }
            int index;
            index = SelectedIndices[0];
            return (RouteStopIntf_t)mCache.GetItem(index).Tag;
        }

        public void EditViaPointArrivalTime()
        {
            ShowAndHandleTripPlannerDialog();
        }

        /// <summary>
        /// Turns on mIgnoreChangeEvents while the base class changes the range, then raises one
        /// SelectedIndexChanged for the whole range after the flag is reset.
        /// </summary>
        public override void SetSelection(int aFirstSelected, int aLastSelected)
        {
            mIgnoreChangeEvents = true;
            base.SetSelection(aFirstSelected, aLastSelected);
            mIgnoreChangeEvents = false;
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        public bool ReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mReadOnly;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mReadOnly = value;
            }
        }

        /// <summary>
        /// Turning this on centers the map on the current selection at once, not only on later
        /// selection changes.
        /// </summary>
        public bool AutoCenterMap
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mAutoCenterMap;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mAutoCenterMap = value;
                if (value)
                {
                    CenterOnSelection();
                }
            }
        }

        /// <summary>
        /// Columns are rebuilt only when the value really changes. BeginUpdate and EndUpdate wrap
        /// the work so the list repaints once.
        /// </summary>
        public bool AdvancedView
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mAdvancedView;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mAdvancedView != value)
                {
                    mAdvancedView = value;
                    BeginUpdate();
                    UpdateColumns();
                    EndUpdate();
                }
            }
        }

        public RouteTag_t Route
        {
            get { return mRoute; }
        }

        public bool IgnoreChangeEvents
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mIgnoreChangeEvents;
            }
        }

        public event EventHandler RequiresSaveChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mRequiresSaveChangedHandler = (EventHandler)System.Delegate.Combine(mRequiresSaveChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mRequiresSaveChangedHandler = (EventHandler)System.Delegate.Remove(mRequiresSaveChangedHandler, value);
            }
        }

        /// <summary>
        /// The delegate is copied to a local first, so the null check and the call use the same
        /// delegate even if a handler is removed in between.
        /// </summary>
        [SpecialName]
        protected void raise_RequiresSaveChanged(System.Object value0, System.EventArgs value1)
        {
            EventHandler handler = mRequiresSaveChangedHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
        {
            aArgs.DrawDefault = true;
            base.OnDrawColumnHeader(aArgs);
        }

        /// <summary>
        /// Selected rows are painted with the rename-style drawing. When the control is disabled,
        /// unselected rows get the plain control background. Other rows use the default background.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            if (SelectedIndices.Contains(aArgs.ItemIndex))
            {
                Module1.DrawItemForRename(aArgs, false);
            }
            else if (!(Enabled))
            {
                Rectangle bounds;
                bounds = aArgs.Bounds;
                aArgs.Graphics.FillRectangle(SystemBrushes.Control, bounds);
            }
            else
            {
                aArgs.DrawBackground();
            }

            base.OnDrawItem(aArgs);
        }

        /// <summary>
        /// Route stop sub-items draw themselves with the item, control and underline fonts, the
        /// shared string format and the current width of column 1. Other sub-items use the default
        /// drawing.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
        {
            RouteStopSubItem_t subItem;
            subItem = aArgs.SubItem as RouteStopSubItem_t;
            if (subItem != null)
            {
                subItem.Draw(aArgs, mItemFont, Font, mTripDataFontUnderline, mItemStringFormat, Columns[1].Width);
            }
            else
            {
                Module1.DrawSubItemDefault(aArgs);
            }

            base.OnDrawSubItem(aArgs);
        }

        /// <summary>
        /// A press on a row of an editable list sets a DragSize box centered on the press point.
        /// For example, a 4x4 DragSize at (100,50) gives the box (98,48,4,4). A press on empty
        /// space clears the box and any route sub-selection.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetItemAt(e.X, e.Y) != null)
            {
                if (!(ReadOnly))
                {
                    Rectangle dragBox;
                    Point location;
                    int halfWidth;
                    int halfHeight;
                    Size dragSize;
                    dragSize = SystemInformation.DragSize;
                    halfHeight = dragSize.Height / 2;
                    halfWidth = dragSize.Width / 2;
                    location = new Point(e.X - halfWidth, e.Y - halfHeight);
                    dragBox = new Rectangle(location, dragSize);
                    mDragDropBox = dragBox;
                }
            }
            else
            {
                mDragDropBox = Rectangle.Empty;
                if (Module1.GetActiveDataInstance().RouteHasSubSelection())
                {
                    Module1.GetActiveDataInstance().ClearRouteSubSelection();
                }
            }

        }

        /// <summary>
        /// Returning true for Ctrl+Space marks the key as handled, so the base list view never
        /// processes it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
        {
            if (aKeyData == (Keys.Space | Keys.Control))
            {
                return true;
            }
            return base.ProcessCmdKey(ref aMessage, aKeyData);
        }

        /// <summary>
        /// For messages 513 and 514, bit 8 of WParam is cleared by XOR before the base class sees
        /// the message. For example, a WParam of 9 becomes 1, and 1 passes unchanged.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            if (aMessage.Msg == 513)
            {
                uint flags;
                IntPtr newParam;
                IntPtr param;
                param = aMessage.WParam;
                flags = (uint)param.ToInt32();
                if ((flags & 8u) != 0)
                {
                    newParam = new IntPtr((int)flags ^ 8);
                    aMessage.WParam = newParam;
                }
            }
            else if (aMessage.Msg == 514)
            {
                uint flags;
                IntPtr newParam;
                IntPtr param;
                param = aMessage.WParam;
                flags = (uint)param.ToInt32();
                if ((flags & 8u) != 0)
                {
                    newParam = new IntPtr((int)flags ^ 8);
                    aMessage.WParam = newParam;
                }
            }

            base.WndProc(ref aMessage);
        }

        /// <summary>
        /// The application's double-buffer context is allowed to grow to this control's new size
        /// before the base class handles the resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs aArgs)
        {
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        /// <summary>
        /// Takes the first and last entries of SelectedIndices and collects every cached row
        /// between them, inclusive. For example, selected indices 2 and 5 give rows 2, 3, 4 and 5.
        /// With an empty selection the list is empty.
        /// </summary>
        private List<ListViewItem> GetSelectedItems()
        {
            int first;
            int last;
            List<ListViewItem> items;
            items = new List<ListViewItem>();
            if (SelectedIndices.Count > 0)
            {
                first = SelectedIndices[0];
                last = SelectedIndices[SelectedIndices.Count - 1];
                if (first <= last)
                {
                    do
                    {
                        items.Add(mCache.GetItem(first));
                        first++;
                    } while (first <= last);
                }

            }

            return items;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool CanCopy()
        {
            byte result;
            if (SelectedIndices.Count != 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }

            return result != 0;
        }

        /// <summary>
        /// Cut and delete change the route, so they need both an editable control and a selection.
        /// Copy needs only a selection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CanCut()
        {
            byte result;
            if (!(ReadOnly))
            {
                if (SelectedIndices.Count != 0)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

            }
            else
            {
                result = 0;
            }

            return result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool CanDelete()
        {
            byte result;
            if (!(ReadOnly))
            {
                if (SelectedIndices.Count != 0)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }

            }
            else
            {
                result = 0;
            }

            return result != 0;
        }

        /// <summary>
        /// Builds one line per row from GetSelectedItems, using the route stop's ToString.
        /// </summary>
        private string GetSelectedText()
        {
            StringBuilder text;
            text = new StringBuilder();
            foreach (ListViewItem item in GetSelectedItems())
            {
                text.AppendLine(((RouteStopIntf_t)item.Tag).ToString());
            }

            return text.ToString();
        }

        #region Generated Menu Event Handlers

        private void OnCopy()
        {
            SetSelectionToClipboard();
        }

        /// <summary>
        /// The selection is deleted only when copying to the clipboard succeeded, so a failed copy
        /// does not lose the stops.
        /// </summary>
        private void OnCut()
        {
            if (SetSelectionToClipboard())
            {
                OnDelete();
            }
        }

        private void OnRedo()
        {
            Module1.GetUserDataEditor().Redo();
        }

        private void OnUndo()
        {
            Module1.GetUserDataEditor().Undo();
        }

        /// <summary>
        /// Focus comes first so the selection is shown as active. The range runs from 0 to the last
        /// cached row.
        /// </summary>
        private void OnSelectAll()
        {
            Focus();
            SetSelection(0, mCache.Count - 1);
        }

        #endregion

        /// <summary>
        /// Hands the selected indices and the bound route to the clipboard helper and returns
        /// whether the copy succeeded.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SetSelectionToClipboard()
        {
            return Module1.CopyRouteStopsToClipboard(GetSelectedIndexArray(), mRoute);
        }

        private int[] GetSelectedIndexArray()
        {
            int[] indices = new int[SelectedIndices.Count];
            SelectedIndices.CopyTo(indices, 0);
            return indices;
        }


        /// <summary>
        /// Does nothing when no route is bound. Otherwise the cache reloads from the route.
        /// </summary>
        private void FillList()
        {
            if (mRoute != null)
            {
                mCache.Fill();
            }

        }

        /// <summary>
        /// In advanced view, columns 3, 5, 8, 9 and 10 get zero width when the cache flag for each
        /// is off. Column 1 is sized by AutoSizeNameColumn, and every other column grows to fit. In
        /// simple view, only column 0 (grow to fit) and column 1 (name sizing) stay visible, and
        /// all others get zero width. For example, with 11 columns in simple view, columns 2 to 10
        /// are hidden.
        /// </summary>
        private void UpdateColumns()
        {
            int index;
            if (mAdvancedView)
            {
                index = 0;
                if (index < Columns.Count)
                {
                    do
                    {
                        if (index == 3 && !(mCache.ShowTimeColumn))
                        {
                            Columns[3].Width = 0;
                        }
                        else if (index == 5 && !(mCache.ShowTotalTimeColumn))
                        {
                            Columns[5].Width = 0;
                        }
                        else if (index == 8 && !(mCache.ShowElevationColumn))
                        {
                            Columns[8].Width = 0;
                        }
                        else if (index == 9 && !(mCache.ShowAscent))
                        {
                            Columns[9].Width = 0;
                        }
                        else if (index == 10 && !(mCache.ShowDescent))
                        {
                            Columns[10].Width = 0;
                        }
                        else if (index == 1)
                        {
                            AutoSizeNameColumn(1);
                        }
                        else
                        {
                            Module1.AutoSizeColumn(Columns[index], AutoSizeMode.GrowOnly);
                        }

                        index++;
                    } while (index < Columns.Count);
                }

            }
            else
            {
                index = 0;
                if (index < Columns.Count)
                {
                    do
                    {
                        if (index == 0)
                        {
                            Module1.AutoSizeColumn(Columns[0], AutoSizeMode.GrowOnly);
                        }
                        else
                        {
                            if (index == 1)
                            {
                                AutoSizeNameColumn(1);
                            }
                            else
                            {
                                Columns[index].Width = 0;
                            }

                        }

                        index++;
                    } while (index < Columns.Count);
                }

            }

            Invalidate();
        }

        #region Event Handlers

        private void HandleAnimateClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetAnimatorInstance().Start();
        }

        private void HandleCopyClicked(object aSender, EventArgs aArgs)
        {
            OnCopy();
        }

        private void HandleCutClicked(object aSender, EventArgs aArgs)
        {
            OnCut();
        }

        private void HandleDeleteClicked(object aSender, EventArgs aArgs)
        {
            OnDelete();
        }

        /// <summary>
        /// On a drop into an editable list, the insertion mark is read and then hidden. The data
        /// types are tried in order: route stops, then find results, then display groups. The first
        /// one present is used.
        /// </summary>
        private void HandleDragDrop(object aSender, DragEventArgs aArgs)
        {
            if (!(ReadOnly))
            {
                Point dropPoint;
                int insertIndex;
                DisplayGroupDataDragDrop_t groupData;
                FindResult_t findResult;
                RouteStopsDragDropData_t stopsData;
                dropPoint = new Point(aArgs.X, aArgs.Y);
                PointToClient(dropPoint);
                insertIndex = InsertionMark.Index;
                InsertionMark.Index = -1;
                // A mark before its item moves the index back by one, so the value names the row
                // the inserted stops follow. A mark before row 3 gives 2, a mark after row 3 gives
                // 3, and a mark before row 0 gives -1.
                if (insertIndex != -1)
                {
                    if (!(InsertionMark.AppearsAfterItem))
                    {
                        insertIndex--;
                    }

                    stopsData = aArgs.Data.GetData(typeof(RouteStopsDragDropData_t)) as RouteStopsDragDropData_t;
                    if (stopsData != null)
                    {
                        AddRouteStopsData(stopsData, insertIndex);
                    }
                    else
                    {
                        findResult = aArgs.Data.GetData(typeof(FindResult_t)) as FindResult_t;
                        if (findResult != null)
                        {
                            AddFindResultsData(findResult, insertIndex);
                        }
                        else
                        {
                            groupData = aArgs.Data.GetData(typeof(DisplayGroupDataDragDrop_t)) as DisplayGroupDataDragDrop_t;
                            if (groupData != null)
                            {
                                AddFolderDataListData(groupData, insertIndex);
                            }

                            Module1.GetSelection().Set(mRoute.Id);
                        }

                    }

                }

            }

        }

        private void HandleDragLeave(object aSender, EventArgs aArgs)
        {
            InsertionMark.Index = -1;
        }

        /// <summary>
        /// Read-only lists refuse all drops. Data of other kinds returns without changing the
        /// effect. Find results and display groups are copied, while route stops are moved.
        /// </summary>
        private void HandleDragOver(object aSender, DragEventArgs aArgs)
        {
            if (ReadOnly)
            {
                aArgs.Effect = DragDropEffects.None;
                return;
            }

            Point screenPoint = new Point(aArgs.X, aArgs.Y);
            Point clientPoint = PointToClient(screenPoint);
            bool hasFindResult = aArgs.Data.GetDataPresent(typeof(FindResult_t));
            bool hasRouteStops = aArgs.Data.GetDataPresent(typeof(RouteStopsDragDropData_t));
            bool hasDisplayGroup = aArgs.Data.GetDataPresent(typeof(DisplayGroupDataDragDrop_t));

            if (!hasRouteStops && !hasFindResult && !hasDisplayGroup)
            {
                return;
            }

            if (hasFindResult)
            {
                // A find result that is a trail result returns here, before any effect or
                // insertion mark is set.
                if ((aArgs.Data.GetData(typeof(FindResult_t)) as FindResult_t) is TrailResult_t)
                {
                    return;
                }
                aArgs.Effect = DragDropEffects.Copy;
            }
            else if (hasDisplayGroup)
            {
                aArgs.Effect = DragDropEffects.Copy;
            }
            else
            {
                aArgs.Effect = DragDropEffects.Move;
            }

            ListViewItem targetItem = GetItemAt(clientPoint.X, clientPoint.Y);
            int targetIndex = -1;
            if (targetItem != null)
            {
                targetIndex = targetItem.Index;
                if (hasRouteStops)
                {
                    RouteStopsDragDropData_t stopsData = aArgs.Data.GetData(typeof(RouteStopsDragDropData_t)) as RouteStopsDragDropData_t;
                    if (stopsData != null)
                    {
                        // Dropping stops onto one of the stops being dragged is not allowed. The
                        // target becomes -1, which gives no effect and hides the mark below.
                        foreach (ListViewItem draggedItem in stopsData.Items)
                        {
                            if (draggedItem != null && targetIndex == draggedItem.Index)
                            {
                                targetIndex = -1;
                                break;
                            }
                        }
                    }
                }

                if (targetIndex > -1)
                {
                    // The mark goes after the row when the pointer is below the row's vertical
                    // middle. For example, a row at top 40 with height 20 has middle 50, so a
                    // pointer at Y 55 places the mark after it.
                    Rectangle itemRect = GetItemRect(targetIndex);
                    int middle = (itemRect.Height / 2) + itemRect.Top;
                    InsertionMark.AppearsAfterItem = clientPoint.Y > middle;
                    InsertionMark.Index = targetIndex;
                    return;
                }
            }

            aArgs.Effect = DragDropEffects.None;
            InsertionMark.Index = targetIndex;
        }

        /// <summary>
        /// Zooming to the selection needs at least one selected row. The trip planner dialog opens
        /// on every double click.
        /// </summary>
        private void HandleDoubleClick(object aSender, EventArgs aArgs)
        {
            if (SelectedIndices.Count != 0)
            {
                ZoomToSelection();
            }

            ShowAndHandleTripPlannerDialog();
        }

        /// <summary>
        /// Delete, copy, paste and cut run only when their Can checks allow them. Undo, redo and
        /// select all run unchecked. Escape clears the selection and removes focus from the focused
        /// row.
        /// </summary>
        private void HandleKeyDown(object aSender, KeyEventArgs aKeyData)
        {
            if (aKeyData.KeyCode == Keys.Delete)
            {
                if (CanDelete())
                {
                    OnDelete();
                }
            }
            else if (aKeyData.KeyCode == Keys.C && aKeyData.Control)
            {
                if (CanCopy())
                {
                    OnCopy();
                }
            }
            else if (aKeyData.KeyCode == Keys.V && aKeyData.Control)
            {
                if (CanPaste())
                {
                    OnPaste();
                }
            }
            else if (aKeyData.KeyCode == Keys.X && aKeyData.Control)
            {
                if (CanCut())
                {
                    OnCut();
                }
            }
            else if (aKeyData.KeyCode == Keys.Z && aKeyData.Control)
            {
                OnUndo();
            }
            else if (aKeyData.KeyCode == Keys.Y && aKeyData.Control)
            {
                OnRedo();
            }
            else if (aKeyData.KeyCode == Keys.A && aKeyData.Control)
            {
                OnSelectAll();
            }
            else if (aKeyData.KeyCode == Keys.Escape)
            {
                SelectedIndices.Clear();
                if (FocusedItem != null)
                {
                    FocusedItem.Focused = false;
                }

            }

        }

        /// <summary>
        /// A right click over the column header cancels the stop menu and shows the header menu at
        /// the pointer instead. Otherwise each item's enabled state is computed from the current
        /// selection and editor state.
        /// </summary>
        private void HandleMenuOpening(object aSender, CancelEventArgs aArgs)
        {
            Point mousePosition = Control.MousePosition;
            if (Module1.IsOverColumnHeader(this, mousePosition))
            {
                aArgs.Cancel = true;
                Point menuPosition = Control.MousePosition;
                mHeaderContextMenu.Show(menuPosition);
                return;
            }

            mCutMenuItem.Enabled = CanCut();
            mCopyMenuItem.Enabled = CanCopy();
            mDeleteMenuItem.Enabled = CanDelete();
            mPasteMenuItem.Enabled = CanPaste();
            mShowOnMapMenuItem.Enabled = !Module1.GetAnimatorInstance().IsRunning();
            mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
            mDivideMenuItem.Enabled = CanDivide();
            bool canModify = Module1.GetUserDataEditor().CanModifyData();
            bool hasDestinationPoints = false;
            bool hasShapingPoints = false;
            bool hasEndPoint = false;
            // Scans the selected rows. The first stop at via index 0 or at the last via index
            // marks an end point and stops the scan. Other stops are counted as shaping or
            // destination points.
            foreach (ListViewItem item in GetSelectedItems())
            {
                RouteStopIntf_t stop = item.Tag as RouteStopIntf_t;
                if (stop != null)
                {
                    if (stop.ViaIndex == 0 || stop.ViaIndex == mRoute.ViaCount - 1)
                    {
                        hasEndPoint = true;
                        hasShapingPoints = false;
                        break;
                    }

                    if (stop.IsShapingPoint)
                    {
                        hasShapingPoints = true;
                    }
                    else
                    {
                        hasDestinationPoints = true;
                    }
                }
            }

            // The Shaping Point item is shown only when destination points are selected and no end
            // point is. The Destination Point item is shown only when shaping points are selected.
            // When visible, both are enabled only if the editor can modify data.
            if (!hasEndPoint && (hasDestinationPoints || hasShapingPoints))
            {
                mToolStripSeparator2.Visible = true;
                if (hasDestinationPoints)
                {
                    mShapingPointMenuItem.Visible = true;
                    mShapingPointMenuItem.Enabled = canModify;
                }
                else
                {
                    mShapingPointMenuItem.Visible = false;
                }
            }
            else
            {
                mToolStripSeparator2.Visible = false;
                mShapingPointMenuItem.Visible = false;
            }

            if (hasShapingPoints)
            {
                mDestinationPointMenuItem.Visible = true;
                mDestinationPointMenuItem.Enabled = canModify;
            }
            else
            {
                mDestinationPointMenuItem.Visible = false;
            }

            // Arrival time editing is offered only when exactly one row is selected.
            mEditArrivalTimeMenuItem.Visible = SelectedIndices.Count == 1;
        }

        /// <summary>
        /// A drag starts only while the left button is held, something is selected, a drag box was
        /// recorded on an editable list, and the pointer has left that box. The drag data carries
        /// the rows from GetSelectedItems.
        /// </summary>
        private void HandleMouseMove(object aSender, MouseEventArgs aArgs)
        {
            if ((aArgs.Button & MouseButtons.Left) != 0)
            {
                if (SelectedIndices.Count != 0)
                {
                    if (!(mDragDropBox.IsEmpty))
                    {
                        if (!(mDragDropBox.Contains(aArgs.X, aArgs.Y)))
                        {
                            RouteStopsDragDropData_t dragData;
                            dragData = new RouteStopsDragDropData_t(GetSelectedItems());
                            DoDragDrop(dragData, DragDropEffects.Copy | DragDropEffects.Move);
                        }

                    }

                }

            }

        }

        /// <summary>
        /// Clearing the box on release stops a later move from starting a drag without a new press.
        /// </summary>
        private void HandleMouseUp(object aSender, MouseEventArgs aArgs)
        {
            mDragDropBox = Rectangle.Empty;
        }

        private void HandlePasteClicked(object aSender, EventArgs aArgs)
        {
            OnPaste();
        }

        /// <summary>
        /// Reapplies the column layout from UpdateColumns.
        /// </summary>
        private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
        {
            UpdateColumns();
        }

        /// <summary>
        /// The refill is postponed until TransactionComplete, so the list reads the route only
        /// after the update has finished.
        /// </summary>
        private void HandleActiveRouteDataUpdated()
        {
            if (!(mWaitForTransactionComplete))
            {
                mWaitForTransactionComplete = true;
            }

        }

        private void HandleActiveRouteDataDeleted()
        {
            mRequiresSave = false;
        }

        private void HandleSelectAllClicked(object aSender, EventArgs aArgs)
        {
            OnSelectAll();
        }

        private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
        {
            ZoomToSelection();
        }

        private void HandleEditArrivalTimeClicked(object aSender, EventArgs aArgs)
        {
            EditViaPointArrivalTime();
        }

        private void HandleBeforeActiveRouteChange()
        {
            SaveIfNeeded();
        }

        /// <summary>
        /// Acts only for a bound route with a pending update. The flag is reset before the refill.
        /// EndUpdate sits in a finally block, so the list leaves update mode even if FillList
        /// throws.
        /// </summary>
        private unsafe void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
        {
            if (mRoute != null)
            {
                if (mWaitForTransactionComplete)
                {
                    mWaitForTransactionComplete = false;
                    BeginUpdate();
                    try
                    {
                        FillList();
                    }
                    finally
                    {
                        EndUpdate();
                    }

                }

            }

        }

        /// <summary>
        /// Unit and geo settings changes affect the displayed values, so a bound route's cache is
        /// refilled right away without waiting for a transaction.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            if (mRoute != null)
            {
                FillList();
            }

        }

        private void HandleGeoSettingsChanged()
        {
            if (mRoute != null)
            {
                FillList();
            }

        }

        /// <summary>
        /// In virtual mode the list asks for each visible row by index, and the cache supplies it.
        /// </summary>
        private void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
        {
            aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
        }

        /// <summary>
        /// Sets the row count from the refilled cache. When there are rows, the route's
        /// sub-selection is reapplied, and then the columns and paint are refreshed.
        /// </summary>
        private void HandleDisplayCacheChanged()
        {
            VirtualListSize = mCache.Count;
            if (VirtualListSize > 0)
            {
                HandleActiveRouteSubSelectionChanged();
            }

            UpdateColumns();
            Invalidate();
        }

        /// <summary>
        /// A virtual size of zero means the list asks for no rows while the cache changes.
        /// </summary>
        private void HandleBeforeDisplayCacheChanged()
        {
            VirtualListSize = 0;
        }

        #endregion

        /// <summary>
        /// When disposing, ReleaseResources runs and base.Dispose(true) follows in the finally
        /// block, even though the try block returns early. Finalizer calls go straight to
        /// base.Dispose(false).
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            base.Dispose(false);
        }
    }
}
