/*
 * Displays one day of a trip itinerary: a date column, a data panel of waypoint child items, a
 * route traversal panel and a context menu. It takes part in a tree of list items. A child's click
 * arrives through HandleNotify, which records the sender. Broadcasts coming down go through
 * HandleBroadcast and ProcessBroadcast, which turn a click into expand or collapse for this day
 * and pass it on through OnBroadcast. OnDragOver keeps an insertion index and above/below flag
 * that HandleDataPanelPaint draws as a marker. OnDragDrop copies them into the Dropped fields
 * before raising ItemDropped, so handlers can read DroppedIndex and DroppedOnTop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace bc
{
    /// <summary>
    /// TripPlannerDayList contains a collection of ControlListItem derived 
    /// controls.
    /// </summary>
    internal partial class TripPlannerDayList_t
        : ControlListItemBase_t
    {
        private DoubleBufferedTableLayout_t mTableLayoutPanel;
        private Label mMonthLabel;
        private Label mDayLabel;
        /// <summary>
        /// Holds the day's child items; AddListItem, RemoveListItem, ClearAllChildren and the drag
        /// code all work on its Controls collection, so indexes here are positions in that
        /// collection.
        /// </summary>
        private DoubleBufferedTableLayout_t mDataPanel;
        private TableLayoutPanel mDateLayout;
        /// <summary>
        /// Shown when the day expands and hidden when it collapses in ProcessBroadcast; its track
        /// bar colour follows the day's selected or non-selected colour.
        /// </summary>
        private RouteTraversalPanel_t mAddPOIControl;
        private IContainer components;
        /// <summary>
        /// The child that last sent a notification up through HandleNotify; ProcessBroadcast
        /// compares it with a broadcast's sender to decide whether the click belongs to this day.
        /// </summary>
        private Object mSelectedItem = null;
        private DoubleBufferedTableLayout_t mDatePanel;

        private ContextMenuStrip mContextMenu;
        private ToolStripMenuItem mAdvancedRouteToolStripMenuItem;
        private ToolStripMenuItem mRecalculateDayMenuItem;
        private ToolStripMenuItem mOptimizeDayMenuItem;
        private ToolStripMenuItem mShowOnMapMenuItem;
        private ToolStripMenuItem mPasteMenuItem;
        private ToolStripMenuItem mDeleteMenuItem;
        private ToolStripMenuItem mAddDayAfterMenuItem;
        private ToolStripMenuItem mAddDayBeforeMenuItem;
        private PictureBox mProgressPictureBox;
        private ToolTip mToolTip;
        /// <summary>
        /// Live drag marker state: the index of the item under the pointer in mDataPanel, or -1 for
        /// no marker, plus whether the marker goes above or below that item.
        /// </summary>
        private bool mInsertionMarkerOnTop;
        private int mInsertionMarkerIndex;
        /// <summary>
        /// Snapshot of the marker taken at drop time, because OnDragDrop resets the live index to
        /// -1 right after raising ItemDropped.
        /// </summary>
        private bool mDroppedInsertionMarkerOnTop;
        private int mDroppedInsertionMarkerIndex;
        #region Public Properties
        
        /// <summary>
        /// Get non-null route traversal panel for external access
        /// </summary>
        public RouteTraversalPanel_t AddPOIControl
        {
            get
            {
                return mAddPOIControl;
            }
        }


        /// <summary>
        /// Get Droped insertion index
        /// </summary>
        public int DroppedIndex
        {
            // OnDragDrop sets this before raising ItemDropped, so read it inside that handler; it
            // is -1 when no marker was showing at the drop.
            get { return mDroppedInsertionMarkerIndex; }
        }


        /// <summary>
        /// Get DroppedInsertionMarker.OnTop state
        /// </summary>
        public bool DroppedOnTop
        {
            // True when the drop marker sat above the item at DroppedIndex, false when it sat
            // below it.
            get { return mDroppedInsertionMarkerOnTop; }
        }
      
        /// <summary>
        /// Gets/Sets the IsSelected state.
        /// This effects the item's current display characteristics.
        /// </summary>
        public override bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                // Items that cannot be selected ignore the setter entirely, so their state and
                // colours never change through it.
                if (mIsSelectable)
                {
                    bool oldValue = mIsSelected;
                    mIsSelected = value;

                    if (oldValue != value)
                    {
                        // Only a change to selected notifies upward; deselecting recolours the
                        // control without sending anything.
                        if (mIsSelected)
                        {
                            // The focus is taken before the click shows the day's search box, so it
                            // rests on the day (or its first stop), where the itinerary's keys reach.
                            this.Focus();
                            ControlListEventArgs aArgs = new ControlListEventArgs();
                            aArgs.Action = ControlListEventArgs.action.eCLICK;
                            OnNotify(this, aArgs);
                        }

                        if (oldValue != value)
                        {
                            // The day body and its route track bar take the same colour, so both
                            // stay in step with the selection state.
                            Color c = mIsSelected ? SelectedColor : NonSelectedColor;
                            this.BackColor = c;
                            c = mIsSelected ? SelectedColor : NonSelectedColor;
                            mAddPOIControl.RouteTrackBarBackColor = c;

                            InvalidateControl();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get user list item context menu strip
        /// </summary>
        public ContextMenuStrip ItemContextMenuStrip
        {
            get
            {
                return mContextMenu;
            }
        }

        /// <summary>
        /// Get recalculate day menu item for external access
        /// </summary>
        public ToolStripMenuItem RecalculateDayMenuItem
        {
            get
            {
                return mRecalculateDayMenuItem;
            }
        }

        /// <summary>
        /// Get optimize day menu item for external access
        /// </summary>
        public ToolStripMenuItem OptimizeDayMenuItem
        {
            get
            {
                return mOptimizeDayMenuItem;
            }
        }

        /// <summary>
        /// Get show on map menu item for external access
        /// </summary>
        public ToolStripMenuItem ShowOnMapMenuItem
        {
            get
            {
                return mShowOnMapMenuItem;
            }
        }

        /// <summary>
        /// Get delete menu item for external access
        /// </summary>
        public ToolStripMenuItem DeleteMenuItem
        {
            get
            {
                return mDeleteMenuItem;
            }
        }

        /// <summary>
        /// Get add day after menu item for external access
        /// </summary>
        public ToolStripMenuItem AddDayAfterMenuItem
        {
            get
            {
                return mAddDayAfterMenuItem;
            }
        }

        /// <summary>
        /// Get add day before menu item for external access
        /// </summary>
        public ToolStripMenuItem AddDayBeforeMenuItem
        {
            get
            {
                return mAddDayBeforeMenuItem;
            }
        }

        /// <summary>
        /// Get trip planner menu item for external access
        /// </summary>
        public ToolStripMenuItem AdvancedMenuItem
        {
            get
            {
                return mAdvancedRouteToolStripMenuItem;
            }
        }

        /// <summary>
        /// Get paste menu item for external access
        /// </summary>
        public ToolStripMenuItem PasteMenuItem
        {
            get
            {
                return mPasteMenuItem;
            }
        }
        

        /// <summary>
        /// Get progess indicator for external access
        /// </summary>
        public PictureBox ProgressPictureBox
        {
            get
            {
                return mProgressPictureBox;
            }
        }

        /// <summary>
        /// Get tool tip for external access
        /// </summary>
        public ToolTip ToolTip
        {
            get
            {
                return mToolTip;
            }
        }

        /// <summary>
        /// Get date layout panel for external access
        /// </summary>
        public TableLayoutPanel DateLayoutPanel
        {
            get
            {
                return mDateLayout;
            }
        }

        #endregion //Public Properties


        #region public methods

        /// <summary>
        /// Overloaded to add a list item to list 
        /// </summary>
        /// <param name="aItem"></param>
        public override void AddListItem(ControlListIntf aItem)
        {
            // The child goes into the data panel, not directly into this control, so it lays out
            // in the day's item column.
            AddListItem(aItem, mDataPanel);

            UserListWaypointItem_t poi = aItem as UserListWaypointItem_t; 
            if (poi != null)
            {
                // Waypoint items get drag and key handlers so they can be reordered and can
                // respond to keys; other item types are added without them.
                AddDragHandler(poi);
                AddKeyHandler(poi);
            }
        }

        /// <summary>
        /// Overloaded to remove a list item from list
        /// </summary>
        /// <param name="aItem"></param>
        public override void RemoveListItem(ControlListIntf aItem)
        {
            UserListWaypointItem_t poi = aItem as UserListWaypointItem_t;
            if (poi != null)
            {
                // Handlers are detached while the item is still in the panel, before the base
                // removal takes it out.
                RemoveDragHandler(poi);
                RemoveKeyHandler(poi);
            }
            RemoveListItem(aItem, mDataPanel);
        }
        
        /// <summary>
        /// Overloaded to add all selectable items to list
        /// </summary>
        /// <param name="aOutputList"></param>
        public override void GetAllSelectable(List<ControlListIntf> aOutputList)
        {

            // Children add their own selectable items first and this day adds itself last, so the
            // output list runs depth-first with the parent after its children.
            foreach (Control c in mDataPanel.Controls)
            {
                ControlListIntf item = c as ControlListIntf;
                if (item != null)
                {
                    item.GetAllSelectable(aOutputList);
                }
            }

            if (IsSelectable)
            {
                aOutputList.Add(this);
            }
        }


        /// <summary>
        /// Clears all children objects in this list 
        /// </summary>
        public override void ClearAllChildren()
        {
            this.SuspendLayout();
            // Walks backwards because RemoveListItem takes controls out of the collection; with
            // three controls it visits 2, 1, 0, and no shift of later indexes can skip one.
            // Controls that are not waypoint items are left in place.
            for (int i = mDataPanel.Controls.Count; i > 0; )
            {
                --i;
                UserListWaypointItem_t child = mDataPanel.Controls[i] as UserListWaypointItem_t;
                if (child != null)
                {
                    child.ClearAllChildren();
                    RemoveListItem(child);
                }
            }

            // With no stops left, the route track bar has nothing to show.
            mAddPOIControl.HideTrackBar();
            this.ResumeLayout();
        }


        /// <summary>
        /// Handles an event notification. If the sender is this item, this item
        /// will attempt to process the notification. Otherwise, this item will allow
        /// the notification to propagate down the tree structure to its descendants.
        /// </summary>
        /// <param name="sender">The item sending the notification</param>
        /// <param name="e">The notification event args</param>
        protected override void HandleBroadcast(Object sender, ControlListEventArgs e)
        {
            // Prevent redraw until we have finished initialization
            mTableLayoutPanel.SuspendLayout();
            // Every panel is suspended so the colour changes and visibility toggles below are laid
            // out once, when they resume together.
            mDateLayout.SuspendLayout();
            mContextMenu.SuspendLayout();
            mAddPOIControl.SuspendLayout();
            this.SuspendLayout();

            // Resets to the non-selected colour first; the block after ProcessBroadcast repaints
            // it as selected when needed, so the last colour set wins.
            if (false == e.ParentSelected)
            {
                this.BackColor = NonSelectedColor;
                mAddPOIControl.RouteTrackBarBackColor = NonSelectedColor;
            }

            // May clear IsSelected, which also recolours through the setter, before the colour
            // checks below run.
            ProcessBroadcast(sender, e);

            // Raise selection state changed event
            raise_SelectionStateChanged(this.IsSelected);

            // The day shows as selected when its parent is selected or when ProcessBroadcast
            // decided to expand it, even if the day itself is not the selected item.
            if (e.ParentSelected || ControlListEventArgs.action.eExpand == e.Action)
            {
                this.BackColor = SelectedColor;
                mAddPOIControl.RouteTrackBarBackColor = SelectedColor;
            }


            mTableLayoutPanel.ResumeLayout();
            mDateLayout.ResumeLayout();
            mContextMenu.ResumeLayout();
            mAddPOIControl.ResumeLayout();
            this.ResumeLayout();

        }


        /// <summary>
        /// Processes the notification in HandleBroadcast()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ProcessBroadcast(object sender, ControlListEventArgs e)
        {
            // Prevent redraw until we have finished initialization
            this.SuspendLayout();

            // Every broadcast deselects this day unless the day is selectable and is itself the
            // sender, so a click anywhere else clears its selection.
            if(!(IsSelectable && (null != sender && this == sender)))
            {
                this.IsSelected = false;
            }

            // A broadcast from another sender means the click did not come from this day's
            // children, so the remembered child is dropped.
            if (mSelectedItem != sender)
            {
                mSelectedItem = null;
            }


            ControlListEventArgs myEventArgs = e;
            // Only clicks are turned into a new expand or collapse broadcast; any other action is
            // passed to descendants unchanged.
            if (ControlListEventArgs.action.eCLICK == myEventArgs.Action)
            {
                // Prepare to send
                myEventArgs = new ControlListEventArgs();
                // Children are told their parent is selected when the incoming args said so or
                // when this day is still selected after the reset above.
                myEventArgs.ParentSelected = e.ParentSelected || IsSelected ? true : false;

                // If clicked item is not this item or this item is already expanded, 
                // send collapse
                if (mSelectedItem != sender && !IsSelected)
                {
                    // For example, a click on a waypoint in another day leaves mSelectedItem null
                    // here and IsSelected false, so this day collapses. A click from one of its
                    // own children keeps mSelectedItem equal to the sender and it expands.
                    myEventArgs.Action = ControlListEventArgs.action.eCollapse;
                    mAddPOIControl.Visible = false;
                }
                else
                {
                    myEventArgs.Action = ControlListEventArgs.action.eExpand;
                    mAddPOIControl.Visible = true;
                }
            }

            // The original sender is kept in the broadcast, so descendants make the same sender
            // comparison this method made.
            OnBroadcast(sender, myEventArgs);

            this.ResumeLayout();
        }

        #endregion //public methods

       
        /// <summary>
        /// Overloaded to receive notification events from a child object
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">arguments</param>
        protected override void HandleNotify(object sender, ControlListEventArgs e)
        {
            // Recorded before the notification goes on, so when the resulting broadcast comes back
            // down, ProcessBroadcast sees this sender as one of the day's own children and expands
            // the day.
            mSelectedItem = sender;

            // Update button actionHandle event correctly from top down
            Module1.SelectAndNotify(this,sender,e);
        }

        #region Drag Handlers

        /// <summary>
        /// OnDragOver
        /// </summary>
        /// <param name="aArgs"></param>
        protected override unsafe void OnDragOver(DragEventArgs aArgs)
        {
            base.OnDragOver(aArgs);

            // Starts by refusing the drop; only the branches below that find a waypoint item or a
            // find result switch the effect to Move.
            aArgs.Effect = DragDropEffects.None;

            // Two payload types are accepted: a waypoint item dragged from a list, or a search
            // result.
            bool userPOIDragged = aArgs.Data.GetDataPresent(typeof(UserListWaypointItem_t));
            bool poiDragged = aArgs.Data.GetDataPresent(typeof(FindResult_t));

            bool isDragged = userPOIDragged || poiDragged;

            // Draw if data is waypoint object
            if (isDragged)
            {
                // DragEventArgs carries screen coordinates, so the point is converted to the data
                // panel's client space before hit testing.
                Point pt = new Point(aArgs.X, aArgs.Y);

                // Translate drop absolute to client position
                Point clientPt = mDataPanel.PointToClient(pt);

                // Get containing item
                if (mDataPanel.ClientRectangle.Contains(clientPt))
                {
                    // A point inside the panel that is not over a waypoint item leaves the effect
                    // at None.
                    UserListWaypointItem_t container = Module1.FindItemAtPoint(clientPt, mDataPanel) as UserListWaypointItem_t;
                    
                    if (null != container)
                    {
                        if (aArgs.Data.GetDataPresent(typeof(UserListWaypointItem_t)))
                        {
                            UserListWaypointItem_t dragged = (UserListWaypointItem_t)(aArgs.Data.GetData(typeof(UserListWaypointItem_t)));
                            // A My Places waypoint dragged from a different list is accepted with
                            // no marker (index -1), so its drop does not carry a position within
                            // this day.
                            if (container.Controller.ListId != dragged.Controller.ListId
                                && dragged.Controller.WaypointId->Source == bc_t.broadcam_source.eSourceMyPlaces)
                            {
                                mInsertionMarkerIndex = -1;
                                aArgs.Effect = DragDropEffects.Move;
                                return;
                            }
                        }

                        // Get container index in the collection for insertion marker position
                        mInsertionMarkerIndex = mDataPanel.Controls.IndexOf(container);

                        // Get Z order position for insertion marker position within container
                        Point containerRelativePt = container.PointToClient(pt);
                        // The item is split at half its height; with a height of 40, a pointer at
                        // Y 15 puts the marker above the item and Y 25 puts it below.
                        int halfHeight = container.Height / 2;
                        mInsertionMarkerOnTop = (containerRelativePt.Y < halfHeight) ? true : false;

                        aArgs.Effect = DragDropEffects.Move;
                        mDataPanel.Invalidate();
                    }
                }
                else
                {
                    // Outside the data panel the drop is still accepted as Move, and the marker
                    // index keeps whatever value it last had.
                    aArgs.Effect = DragDropEffects.Move;
                    mDataPanel.Invalidate();
                }
            }
        }

        /// <summary>
        /// OnDragDrop
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnDragDrop(DragEventArgs aArgs)
        {
            base.OnDragDrop(aArgs);

            // Copied before ItemDropped is raised, so handlers reading DroppedIndex and
            // DroppedOnTop see the position at the moment of the drop.
            mDroppedInsertionMarkerIndex = mInsertionMarkerIndex;
            mDroppedInsertionMarkerOnTop = mInsertionMarkerOnTop;

            object data = null;
            // If both payload types are present, the waypoint item is used in preference to the
            // search result.
            if (aArgs.Data.GetDataPresent(typeof(UserListWaypointItem_t)))
            {
                data = aArgs.Data.GetData(typeof(UserListWaypointItem_t));
            }
            else if (aArgs.Data.GetDataPresent(typeof(FindResult_t)))
            {
                data = aArgs.Data.GetData(typeof(FindResult_t));
            }

            if (null != data)
            {
                raise_ItemDropped(data);
            }

            // Clearing the index and invalidating the panel erases the marker once the drop is
            // handled.
            mInsertionMarkerIndex = -1;
            mDataPanel.Invalidate();
        }


        /// <summary>
        /// OnDragEnter
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnDragEnter(DragEventArgs aArgs)
        {
            base.OnDragEnter(aArgs);
        }


        /// <summary>
        /// OnDragLeave
        /// </summary>
        /// <param name="aArgs"></param>
        protected override void OnDragLeave(EventArgs aArgs)
        {
            base.OnDragLeave(aArgs);
            // Leaving the control removes the marker so it does not stay drawn over the list.
            mInsertionMarkerIndex = -1;
            mDataPanel.Invalidate();

            mDragDropBox = Rectangle.Empty;
        }

        #endregion //Drag Handlers

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // Finds the nearest control, starting with this one, that declares a minimum width,
            // and uses it to decide whether waypoint symbols fit.
            Control bound = this;
            int width = (this.Width <= bound.MinimumSize.Width) ? 1 : bound.MinimumSize.Width;

            if (null != bound)
            {
                // Climbs parents until one has a nonzero minimum width; if it runs out of parents
                // it falls back to this control, whose minimum width is then zero.
                while (bound.MinimumSize.Width == 0)
                {
                    bound = bound.Parent;
                    if (null == bound)
                    {
                        bound = this;
                        width = this.Width;
                        break;
                    }
                }

                // This value decides the outcome; a zero width means no ancestor declared a
                // minimum, and symbol visibility is left unchanged.
                width = bound.MinimumSize.Width;
                // Symbols show only above 110 percent of the minimum width; with a minimum of 200,
                // a width of 221 shows them and 220 hides them.
                if (0 != width)
                {
                    // If there is just enough room for one, set it on
                    // WaypointItems
                    if (this.Width > (int)((float)(width) * 1.1))
                    {
                        SetWaypointSymbolVisibility(true);
                    }
                    else if (this.Width <= (int)((float)(width) * 1.1))
                    {
                        SetWaypointSymbolVisibility(false);
                    }
                }
            }

            base.OnSizeChanged(aArgs);
        }

        private void SetWaypointSymbolVisibility(bool aVisible)
        {
            // Goes through every child in the data panel and skips controls that are not waypoint
            // items, since only those have a Symbol.
            for (int i = mDataPanel.Controls.Count; i > 0;)
            {
                --i;
                UserListWaypointItem_t child = mDataPanel.Controls[i] as UserListWaypointItem_t;
                if (null != child)
                { 
                    child.Symbol.Visible = aVisible;
                }
            }
        }

        #region Auto-generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerDayList_t));
            this.mTableLayoutPanel = new bc.DoubleBufferedTableLayout_t();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mAdvancedRouteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRecalculateDayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOptimizeDayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDateLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDayLabel = new System.Windows.Forms.Label();
            this.mMonthLabel = new System.Windows.Forms.Label();
            this.mProgressPictureBox = new System.Windows.Forms.PictureBox();
            this.mDataPanel = new bc.DoubleBufferedTableLayout_t();
            this.mAddPOIControl = new bc.RouteTraversalPanel_t();
            this.mAddDayAfterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAddDayBeforeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDatePanel = new bc.DoubleBufferedTableLayout_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mTableLayoutPanel.SuspendLayout();
            this.mContextMenu.SuspendLayout();
            this.mDateLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.ContextMenuStrip = this.mContextMenu;
            this.mTableLayoutPanel.Controls.Add(this.mDateLayout, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mDataPanel, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mAddPOIControl, 1, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAdvancedRouteToolStripMenuItem,
            this.mRecalculateDayMenuItem,
            this.mOptimizeDayMenuItem,
            this.mShowOnMapMenuItem,
            toolStripSeparator1,
            this.mPasteMenuItem,
            this.mDeleteMenuItem});
            this.mContextMenu.Name = "mContextMenu";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            // 
            // mAdvancedRouteToolStripMenuItem
            // 
            this.mAdvancedRouteToolStripMenuItem.Name = "mAdvancedRouteToolStripMenuItem";
            resources.ApplyResources(this.mAdvancedRouteToolStripMenuItem, "mAdvancedRouteToolStripMenuItem");
            // 
            // mRecalculateDayMenuItem
            // 
            this.mRecalculateDayMenuItem.Name = "mRecalculateDayMenuItem";
            resources.ApplyResources(this.mRecalculateDayMenuItem, "mRecalculateDayMenuItem");
            // 
            // mOptimizeDayMenuItem
            // 
            this.mOptimizeDayMenuItem.Name = "mOptimizeDayMenuItem";
            resources.ApplyResources(this.mOptimizeDayMenuItem, "mOptimizeDayMenuItem");
            // 
            // mShowOnMapMenuItem
            // 
            resources.ApplyResources(this.mShowOnMapMenuItem, "mShowOnMapMenuItem");
            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            // 
            // mPasteMenuItem
            // 
            resources.ApplyResources(this.mPasteMenuItem, "mPasteMenuItem");
            this.mPasteMenuItem.Name = "mPasteMenuItem";
            // 
            // mDeleteMenuItem
            // 
            resources.ApplyResources(this.mDeleteMenuItem, "mDeleteMenuItem");
            this.mDeleteMenuItem.Name = "mDeleteMenuItem";
            // 
            // mDateLayout
            // 
            resources.ApplyResources(this.mDateLayout, "mDateLayout");
            this.mDateLayout.BackColor = System.Drawing.Color.Transparent;
            this.mDateLayout.ContextMenuStrip = this.mContextMenu;
            this.mDateLayout.Controls.Add(this.mDayLabel, 0, 1);
            this.mDateLayout.Controls.Add(this.mMonthLabel, 0, 0);
            this.mDateLayout.Controls.Add(this.mProgressPictureBox, 0, 2);
            this.mDateLayout.Name = "mDateLayout";
            this.mDateLayout.DoubleClick += new System.EventHandler(this.HandleDateDoubleClicked);
            this.mDateLayout.Click += new System.EventHandler(this.HandleClickShowOnMap);
            // 
            // mDayLabel
            // 
            this.mDayLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDayLabel.ContextMenuStrip = this.mContextMenu;
            resources.ApplyResources(this.mDayLabel, "mDayLabel");
            this.mDayLabel.Name = "mDayLabel";
            this.mDayLabel.DoubleClick += new System.EventHandler(this.HandleDateDoubleClicked);
            this.mDayLabel.Click += new System.EventHandler(this.HandleClickShowOnMap);
            // 
            // mMonthLabel
            // 
            this.mMonthLabel.BackColor = System.Drawing.Color.Transparent;
            this.mMonthLabel.ContextMenuStrip = this.mContextMenu;
            resources.ApplyResources(this.mMonthLabel, "mMonthLabel");
            this.mMonthLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.mMonthLabel.Name = "mMonthLabel";
            this.mMonthLabel.DoubleClick += new System.EventHandler(this.HandleDateDoubleClicked);
            this.mMonthLabel.Click += new System.EventHandler(this.HandleClickShowOnMap);
            // 
            // mProgressPictureBox
            // 
            resources.ApplyResources(this.mProgressPictureBox, "mProgressPictureBox");
            this.mProgressPictureBox.Name = "mProgressPictureBox";
            this.mProgressPictureBox.TabStop = false;
            // 
            // mDataPanel
            // 
            resources.ApplyResources(this.mDataPanel, "mDataPanel");
            this.mDataPanel.BackColor = System.Drawing.Color.Transparent;
            this.mDataPanel.Name = "mDataPanel";
            // 
            // mAddPOIControl
            // 
            resources.ApplyResources(this.mAddPOIControl, "mAddPOIControl");
            this.mAddPOIControl.BackColor = System.Drawing.Color.Transparent;
            this.mAddPOIControl.Name = "mAddPOIControl";
            // 
            // mAddDayAfterMenuItem
            // 
            this.mAddDayAfterMenuItem.Name = "mAddDayAfterMenuItem";
            resources.ApplyResources(this.mAddDayAfterMenuItem, "mAddDayAfterMenuItem");
            // 
            // mAddDayBeforeMenuItem
            // 
            this.mAddDayBeforeMenuItem.Name = "mAddDayBeforeMenuItem";
            resources.ApplyResources(this.mAddDayBeforeMenuItem, "mAddDayBeforeMenuItem");
            // 
            // mDatePanel
            // 
            resources.ApplyResources(this.mDatePanel, "mDatePanel");
            this.mDatePanel.Name = "mDatePanel";
            // 
            // TripPlannerDayList_t
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.mTableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "TripPlannerDayList_t";
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            this.mDateLayout.ResumeLayout(false);
            this.mDateLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion //Auto-generated code

        #region DataPanel Drawing

        /// <summary>
        /// Paint acendent event handler to draw drop indicator
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void HandleDataPanelPaint(object aSender, PaintEventArgs aArgs)
        {
            // An index of -1 means no marker is showing, so nothing is drawn.
            if (-1 < mInsertionMarkerIndex)
            {
                Control c;
                // The index may be stale if items were removed since the last drag over; an
                // out-of-range index draws nothing rather than throwing.
                if (mInsertionMarkerIndex < mDataPanel.Controls.Count)
                {
                    c = mDataPanel.Controls[mInsertionMarkerIndex];
                }
                else
                {
                    return;
                }
                
                Point startPoint = c.Location;
                // The 6-pixel strip straddles the item's edge; with Location.Y 50 and Height 30, a
                // top marker spans Y 46 to 52 and a bottom one spans Y 78 to 84.
                startPoint.Y = mInsertionMarkerOnTop ? startPoint.Y - 4 : c.Height + startPoint.Y - 2;
                Size size = new Size(c.Width, 6);
                Rectangle rect = new Rectangle(startPoint, size);

                Module1.DrawInsertionMarker(rect,aArgs.Graphics);
            }
        }

        #endregion //DataPanel Drawing

        #region Event Delegates

        /// <summary>
        /// The new modifier hides an inherited member of the same name, so SelectionStateChanged
        /// here uses this bool-only signature.
        /// </summary>
        public new delegate void SelectionStateChangedHandler_t(bool isSelected);
        public delegate void ExpandedStateChangedHandler_t(bool isExpanded);
        public delegate void ItemDroppedHandler_t(object aDroppedObject);

        #endregion // Event delegates

        #region Events


        public event SelectionStateChangedHandler_t SelectionStateChanged;
        protected void raise_SelectionStateChanged(bool value0)
        {
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave a null delegate to invoke; the other raise
            // methods follow the same pattern.
            SelectionStateChangedHandler_t theEvent = this.SelectionStateChanged;
            if (theEvent != null)
            {
                theEvent.Invoke(value0);
            }
        }


        public event ExpandedStateChangedHandler_t ExpandedStateChanged;
        protected void raise_ExpandedStateChanged(bool value0)
        {
            ExpandedStateChangedHandler_t theEvent = this.ExpandedStateChanged;
            if (theEvent != null)
            {
                theEvent.Invoke(value0);
            }
        }


        public event EventHandler ShowDateChangeDialog;
        protected void raise_ShowDateChangeDialog(Object value0, EventArgs value1)
        {
            EventHandler theEvent = this.ShowDateChangeDialog;
            if (theEvent != null)
            {
                theEvent.Invoke(value0, value1);
            }
        }


        public event ItemDroppedHandler_t ItemDropped;
        protected void raise_ItemDropped(Object value0)
        {
            ItemDroppedHandler_t theEvent = this.ItemDropped;
            if (theEvent != null)
            {
                theEvent.Invoke(value0);
            }
        }



        /// <summary>
        /// Date label clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleClickShowOnMap(object sender, EventArgs e)
        {
           
        }


        #endregion //Events

        /// <summary>
        /// Date label double clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleDateDoubleClicked(object sender, EventArgs e)
        {
            // Double clicks on the date layout and on both date labels end here; the day itself is
            // sent as the event's sender, whichever label was clicked.
            raise_ShowDateChangeDialog(this, EventArgs.Empty);
        }



        /// <summary>
        /// The day's own parts go when it is disposed: the route progress indicator stops and the
        /// designer's components (menu, tooltip) are let go.
        /// </summary>
        private void StopDrawReady()
        {
            mProgressPictureBox.Visible = false;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                // The finally block makes sure base disposal still runs if stopping the progress
                // indicator or disposing the components throws; the finalizer path skips the
                // managed cleanup.
                try
                {
                    this.StopDrawReady();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
