/*
 * Shows a route's turn-by-turn direction lines in an owner-drawn, multi-select list and keeps the
 * list's selection in step with the active route's sub-selection. ShowProperties loads a route's
 * lines, and it runs again whenever the active route data, the units or the geo settings change,
 * as long as a route is set. Selecting lines sends their indices to the active route. A
 * sub-selection change coming from the route selects the matching lines, and mTakingSubSelection
 * stops that change from being sent back. A context menu and the Ctrl+C, Ctrl+A and Escape keys
 * give copy, select all, clear, playback and show-on-map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace bc
{
    partial class DrivingDirectionsListCtrl_t : ListBox
    {
        private RouteTag_t mRoute;
        /// <summary>
        /// Starts as an empty list, so the first ShowProperties call always has a list to hand to
        /// ReleaseRouteLines.
        /// </summary>
        private IList<RouteLineItem_t> mRouteLines;
        private System.ComponentModel.Container mComponents;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ImageList mMenuImages;
        private System.Windows.Forms.ToolStripMenuItem mAnimateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mSelectAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mShowOnMapMenuItem;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator mToolStripSeparator2;
        private unsafe gdb.DirectionImages_t* mDirectionImages;
        
        /// <summary>
        /// C'tor
        /// </summary>
        public unsafe DrivingDirectionsListCtrl_t()
            : base()
        {
            mRouteLines = new List<RouteLineItem_t>();
            mDirectionImages = Module1.GetDirectionImages(Module1.aukq());
            bool ok = false;
            try
            {
                InitializeComponent();
                // Four subscriptions to application-wide event sources; each handler does its work
                // only while mRoute is set.
                Module1.GetActiveData().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
                NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
                Module1.GetActiveData().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
                Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
                ok = true;
            }
            finally
            {
                // If setup throws, the control is disposed and the exception continues to the
                // caller.
                if (!ok) base.Dispose(true);
            } // finally
        }

        #region Public Interface

        public void ShowProperties(RouteTag_t aRteKey)
        {
            IEnumerator<RouteLineItem_t> enumerator = null;
            RouteLineItem_t tag = null;
            // Passing the same route again still clears and reloads the list, which is how the
            // update handlers refresh it.
            if (mRoute != aRteKey)
            {
                mRoute = aRteKey;
            }
            BeginUpdate();
            Items.Clear();
            // A null route leaves the list empty, and mRouteLines is then neither released nor
            // replaced.
            if (mRoute != null)
            {
                Module1.ReleaseRouteLines(mRouteLines);
                // The old list is handed to Module1.ReleaseRouteLines before it is replaced by the route's new
                // turn directions.
                mRouteLines = aRteKey.GetTurnDirections();
                // This is a foreach written out by hand: each line becomes one item, and the
                // enumerator is disposed even if Add throws.
                enumerator = mRouteLines.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        tag = enumerator.Current;
                        Items.Add(tag);
                    }
                }
                finally
                {
                    if (enumerator is IDisposable) ((IDisposable)enumerator).Dispose();
                }
            }
            EndUpdate();
        }

        public void HideProperties()
        {
            // Only forgets the route; the items already shown stay, but the refresh and
            // sub-selection handlers stop acting.
            if (mRoute != null) mRoute = null;
        }

        #endregion

        #region Private Implementation

        private bool CanCopy()
        {
            return SelectedItems.Count == 0 ? false : true;
        }

        /// <summary>
        /// Joins the Text of each selected line, each followed by a line break, in the order
        /// SelectedItems yields them; with no selection the result is an empty string.
        /// </summary>
        private string GetSelectedText()
        {
            System.Collections.IEnumerator enumerator = null;
            StringBuilder builder = null;
            enumerator = null;
            builder = new StringBuilder();
            enumerator = base.SelectedItems.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    RouteLineItem_t tag = (RouteLineItem_t)enumerator.Current;
                    builder.AppendLine(tag.Text);
                }
            }
            finally
            {
                if (enumerator is IDisposable) ((IDisposable)enumerator).Dispose();
            }
            return builder.ToString();
        }

        private string GetDirectionText(RouteLineItem_t aTag)
        {
            string result = null;
            result = String.Empty;
            // Example: with length "2.5 mi" and time "4 min" the result is "2.5 mi", then the
            // localized list delimiter, then "4 min"; a time without a length gives an empty
            // string.
            if (!String.IsNullOrEmpty(aTag.LegLengthString))
            {
                result = aTag.LegLengthString;
                if (!String.IsNullOrEmpty(aTag.LegTimeString))
                    result += Module1.GetResourceManager().GetString("List Delimeter") + aTag.LegTimeString;
            }
            return result;
        }

        /// <summary>
        /// The menu order is Select All, separator, Copy, separator, Playback, Show on Map. Copy
        /// and Playback use images 4 and 2 of the embedded image list. OwnerDrawVariable leaves
        /// item drawing and item heights to the draw and measure events, and MultiExtended allows
        /// Shift and Ctrl range selection.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStripItem[] contextMenuItems;
            System.ComponentModel.ComponentResourceManager resources = null;
            contextMenuItems = null;

            this.mComponents = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(DrivingDirectionsListCtrl_t));
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.mComponents);
            this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuImages = new System.Windows.Forms.ImageList(this.mComponents);
            this.mContextMenu.SuspendLayout();
            this.mContextMenu.ImageList = this.mMenuImages;

            contextMenuItems = new ToolStripItem[] {
                this.mSelectAllMenuItem,
                this.mToolStripSeparator1,
                this.mCopyMenuItem,
                this.mToolStripSeparator2,
                this.mAnimateMenuItem,
                this.mShowOnMapMenuItem};

            this.mContextMenu.Items.AddRange(contextMenuItems);
            this.mContextMenu.Name = "mContextMenu";
            this.mContextMenu.Size = new System.Drawing.Size(128, 214);
            this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);

            this.mSelectAllMenuItem.Name = "mSelectAllMenuItem";
            this.mSelectAllMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mSelectAllMenuItem.Text = Module1.GetResourceManager().GetString("Select All");
            this.mSelectAllMenuItem.Click += new System.EventHandler(this.HandleSelectAllClicked);

            this.mCopyMenuItem.ImageIndex = 4;
            this.mCopyMenuItem.Name = "mCopyMenuItem";
            this.mCopyMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mCopyMenuItem.Text = Module1.GetResourceManager().GetString("Copy");
            this.mCopyMenuItem.Click += new System.EventHandler(this.HandleCopyClicked);

            this.mToolStripSeparator1.Name = "mToolStripSeparator1";
            this.mToolStripSeparator1.Size = new System.Drawing.Size(124, 6);

            this.mAnimateMenuItem.ImageIndex = 2;
            this.mAnimateMenuItem.Name = "mAnimateMenuItem";
            this.mAnimateMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mAnimateMenuItem.Text = Module1.GetResourceManager().GetString("Playback");
            this.mAnimateMenuItem.Click += new System.EventHandler(this.HandleAnimateClicked);

            this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
            this.mShowOnMapMenuItem.Size = new System.Drawing.Size(127, 22);
            this.mShowOnMapMenuItem.Text = String.Format(Module1.GetResourceManager().GetString("Show on {Map}"), Module1.GetResourceManager().GetString("Map"));
            this.mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapClicked);

            this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
            this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
            this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
            this.ContextMenuStrip = this.mContextMenu;

            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.FormattingEnabled = true;
            this.IntegralHeight = false;
            this.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.DoubleClick += new System.EventHandler(this.HandleDoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);

            this.mContextMenu.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        private void OnSelectAll()
        {
            Focus();
            BeginUpdate();
            for (int x = 0; x < Items.Count; ++x)
                SetSelected(x, true);
            EndUpdate();
        }

        void HandleAnimateClicked(object aSender, System.EventArgs aArgs)
        {
            Module1.GetShowOnMapAnimator().Start();
        }

        void HandleCopyClicked(object aSender, System.EventArgs aArgs)
        {
            OnCopy();
        }

        void HandleDoubleClick(object aSender, EventArgs aArgs)
        {
            if (SelectedItems.Count > 0) ZoomToSelection();
        }

        /// <summary>
        /// Ctrl+C copies only when something is selected, and Ctrl+A selects all. Escape deselects
        /// every item, which through SelectedIndexChanged also clears the route's sub-selection.
        /// </summary>
        void HandleKeyDown(object aSender, KeyEventArgs aKeyData)
        {
            if (aKeyData.KeyCode == Keys.C && aKeyData.Control)
            {
                if (CanCopy()) OnCopy();
            }
            else if (aKeyData.KeyCode == Keys.A && aKeyData.Control) OnSelectAll();
            else if (aKeyData.KeyCode == Keys.Escape)
            {
                BeginUpdate();
                for (int index = 0; index < Items.Count; ++index)
                    SetSelected(index, false);
                EndUpdate();
            } // escape
        }

        /// <summary>
        /// The items are re-evaluated each time the menu opens: Copy needs a selection, Show on Map
        /// is off while the animator runs, and Playback follows the user data editor.
        /// </summary>
        void HandleMenuOpening(object aSender, System.ComponentModel.CancelEventArgs aArgs)
        {
            mCopyMenuItem.Enabled = CanCopy();
            mShowOnMapMenuItem.Enabled = (!Module1.GetShowOnMapAnimator().IsRunning());
            mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
        }

        void HandleActiveRouteDataUpdated()
        {
            if (mRoute != null) ShowProperties(mRoute);
        }

        void HandleSelectAllClicked(object aSender, System.EventArgs aArgs)
        {
            OnSelectAll();
        }

        void HandleSelectedIndexChanged(object aSender, EventArgs aArgs)
        {
            UpdateActiveRouteSubselection();
        }

        void HandleShowOnMapClicked(object aSender, System.EventArgs aArgs)
        {
            ZoomToSelection();
        }

        /// <summary>
        /// The reverse of HandleSelectedIndexChanged: the active route's sub-selection is copied
        /// into the list's selection.
        /// </summary>
        void HandleActiveRouteSubSelectionChanged()
        {
            GetActiveRouteSubselection();
        }

        void HandleUnitsUpdated()
        {
            if (mRoute != null) ShowProperties(mRoute);
        }

        void HandleGeoSettingsChanged()
        {
            if (mRoute != null) ShowProperties(mRoute);
        }

        #endregion

        /// <summary>
        /// Set while the list takes the sub-selection from the active route, so the selection
        /// change it makes is not pushed back.
        /// </summary>
        private bool mTakingSubSelection;

        /// <summary>
        /// Copies SelectedIndices into a new list of zero-based item positions; these match route
        /// line indices because items are added in mRouteLines order.
        /// </summary>
        private List<int> SelectedLines()
        {
            List<int> lines = new List<int>(SelectedIndices.Count);
            foreach (int index in SelectedIndices) lines.Add(index);
            return lines;
        }

        /// <summary>
        /// The map shows the part of the route that the selected direction lines cover.
        /// </summary>
        void ZoomToSelection()
        {
            if (mRoute != null && SelectedIndices.Count > 0) Module1.ZoomToRouteLines(mRoute, SelectedLines());
        }

        /// <summary>
        /// The selected direction lines become the active route's sub-selection.
        /// </summary>
        void UpdateActiveRouteSubselection()
        {
            if (mRoute != null && !mTakingSubSelection) Module1.SetRouteLinesSubSelection(mRoute, SelectedLines());
        }

        /// <summary>
        /// Selects the direction lines that the active route's sub-selection covers.
        /// </summary>
        void GetActiveRouteSubselection()
        {
            if (mRoute == null) return;
            List<int> lines = Module1.GetRouteLinesSubSelection(mRoute);
            // The flag is set before the first SetSelected and cleared in finally, so an exception
            // cannot leave pushes switched off. Example: a sub-selection of {1, 3} over five items
            // selects 1 and 3 and deselects 0, 2 and 4.
            mTakingSubSelection = true;
            BeginUpdate();
            try
            {
                for (int index = 0; index < Items.Count; ++index)
                    SetSelected(index, lines.Contains(index));
            }
            finally
            {
                EndUpdate();
                mTakingSubSelection = false;
            }
        }

        #region Disposeable Interface

        /// <summary>
        /// Runs awhn first; base disposal sits in finally, so it still runs if awhn throws.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing) // Release managed resources
            {
                try
                {
                    awhn();
                }
                finally
                {
                    base.Dispose(true);
                }
            } // aDisposing
            else base.Dispose(false);
        }

        #endregion
    } // DrivingDirectionsListCtrl_t
} // bc
