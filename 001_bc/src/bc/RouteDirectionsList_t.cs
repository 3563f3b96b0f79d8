/*
 * Shows a route's directions as a virtual ListView, in either a simple view (an image column plus
 * one owner-drawn column) or an advanced view (an image column plus ten detail columns), and lets
 * the user copy, select, zoom to or centre the map on steps. Rows come from a
 * RouteDirectionsListCache_t. FillList asks the cache to refill; the cache's before- and
 * after-change handlers set VirtualListSize to zero and then to the new count;
 * HandleRetrieveVirtualItem hands over each requested row. ShowProperties binds a route and
 * subscribes to route, units and geo-settings events that refill the list, and HideProperties
 * unbinds and unsubscribes, so the two are called in pairs. Copy, zoom and centre all work on the
 * index range from GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel;

namespace bc
{
    // displays route directions info in RouteDirectionsTab_t
    // also allows copying the directions
    partial class RouteDirectionsList_t : System.Windows.Forms.ListView
    {
        /// <summary>
        /// The route being shown: non-null between ShowProperties and HideProperties, and the event
        /// handlers refill the list only while it is set.
        /// </summary>
        private RouteIntf_t mRoute;
        private System.ComponentModel.Container mComponents = null;
        private ContextMenuStrip mContextMenu;
        private ImageList mMenuImages;
        private ToolStripMenuItem mAnimateMenuItem;
        private ToolStripMenuItem mCopyMenuItem;
        private ToolStripMenuItem mSelectAllMenuItem;
        private ToolStripMenuItem mShowOnMapMenuItem;
        private ToolStripSeparator mToolStripSeparator1;
        private ToolStripSeparator mToolStripSeparator2;
        private ContextMenuStrip mHeaderContextMenu;
        private ToolStripMenuItem mResetHeadersMenuItem;
        /// <summary>
        /// Source of every row; the virtual list asks it for items by index, and its Advanced flag
        /// decides the view mode and column layout.
        /// </summary>
        private RouteDirectionsListCache_t mCache;
        /// <summary>
        /// Re-entrancy guard for HandleActiveRouteSubSelectionChanged, set only for the duration of
        /// one call.
        /// </summary>
        private bool mUpdatingSelection = false;
        /// <summary>
        /// When true, a sub-selection change of the active route moves the map to the first
        /// selected step.
        /// </summary>
        private bool mAutoCenterMap = false;
        /// <summary>
        /// Bold font passed, along with the list font, to each SimpleDirectionSubItem_t when it
        /// draws itself.
        /// </summary>
        private Font mBoldItemFont;

        public void ShowProperties(RouteIntf_t aRteKey)
        {
            if (mRoute != aRteKey)
            {
                mRoute = aRteKey;
            }

            // The four subscriptions are added on each call. HideProperties removes them with
            // fresh delegates, which works because delegates to the same method on the same
            // instance compare equal.
            Module1.GetActiveGroup().Events().ActiveRouteSubSelectionChanged += new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
            Module1.GetActiveGroup().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);

            // Refilling sets the header style even when no route was given; the cache itself is
            // filled only for a non-null route.
            FillList();
        }

        public void HideProperties()
        {
            // Unsubscribing happens only while a route is bound, so a second call does nothing.
            if (mRoute != null)
            {
                mRoute = null;
                Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);
                NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
                Module1.GetActiveGroup().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(this.HandleActiveRouteSubSelectionChanged);
                Module1.GetActiveGroup().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);                
            }
        }

        public bool AutoCenterMap
        {
            get { return mAutoCenterMap; }
            set
            {
                mAutoCenterMap = value;

                // Turning centring on while the list is visible centres at once, instead of
                // waiting for the next sub-selection change.
                if (value && Visible)
                {
                    CenterOnSelection();
                }
            }
        }

        public bool Advanced
        {
            get { return mCache.Advanced; }
            set
            {
                mCache.Advanced = value;
                // The simple and advanced views have different column sets, so changing the mode
                // rebuilds every column; the rows are refilled only by FillList.
                InitializeColumns();
            }
        }

        protected override void OnDoubleClick(EventArgs aArgs)
        {
            // A double-click with at least one selected row zooms the map to the selected range;
            // with none, it only reaches the base handler.
            if (SelectedIndices.Count != 0)
            {
                ZoomToSelection();
            }

            base.OnDoubleClick(aArgs);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs)
        {
            aArgs.DrawDefault = true;
            base.OnDrawColumnHeader(aArgs);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            // Selected rows get the shared selection painting, disabled rows a plain
            // control-coloured fill and other rows the default background; cell text is painted
            // afterwards in OnDrawSubItem.
            if (SelectedIndices.Contains(aArgs.ItemIndex) == true)
            {
                Module1.DrawItemForRename(aArgs, false);
            }
            else if (Enabled == false)
            {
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
            // Advanced cells use the common text drawing. In the simple view, cells that are
            // SimpleDirectionSubItem_t draw themselves with the normal and bold fonts, and any
            // other cell falls back to the common drawing.
            if (mCache.Advanced == true)
            {
                Module1.DrawSubItemText(aArgs);
            }
            else
            {
                SimpleDirectionSubItem_t item = aArgs.SubItem as SimpleDirectionSubItem_t;

                if (item != null)
                {
                    item.Draw(aArgs, Font, mBoldItemFont);
                }
                else
                {
                    Module1.DrawSubItemText(aArgs);
                }
            }
                        
            base.OnDrawSubItem(aArgs);
        }

        protected override void OnKeyDown(KeyEventArgs aKeyData)
        {
            // Ctrl+C copies only when a row is selected, Ctrl+A selects every row and Escape
            // clears the selection; each key still reaches the base handler.
            if ((aKeyData.KeyCode == Keys.C) && (aKeyData.Control == true))
            {
                if (CanCopy() == true)
                {
                    OnCopy();
                }
            }
            else if ((aKeyData.KeyCode == Keys.A) && (aKeyData.Control == true))
            {
                OnSelectAll();
            }
            else if (aKeyData.KeyCode == Keys.Escape)
            {
                SelectedIndices.Clear();
            }

            base.OnKeyDown(aKeyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler runs first, so a click on a row is already processed before the
            // empty-area check.
            base.OnMouseDown(e);
            
            // If user clicked on an empty area, clear the SubSelection
            if (GetItemAt(e.X, e.Y) == null)
            {
                if (Module1.GetActiveGroup().RouteHasSubSelection() == true)
                {
                    Module1.GetActiveGroup().ClearRouteSubSelection();
                }
            }                
        }

        protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
        {
            // Ctrl+Space is reported as handled and so never reaches the list.
            if (aKeyData == (Keys.Space | Keys.Control))
            {
                return true;
            }

            return base.ProcessCmdKey(ref aMessage, aKeyData);
        }

        protected override void WndProc(ref Message aMessage)
        {
            // For the Win32 left-button down and up messages, the MK_CONTROL flag (0x8) is cleared
            // from WParam, so the base list view handles the click as if Ctrl were not held; other
            // flags pass unchanged.
            if ((aMessage.Msg == 0x201) || (aMessage.Msg == 0x202))
            {
                uint lTmp = unchecked((uint)aMessage.WParam.ToInt32());

                if ((lTmp & 0x8) != 0)
                {
                    lTmp ^= 0x8;

                    aMessage.WParam = new IntPtr(unchecked((int)lTmp));
                }
            }
            base.WndProc(ref aMessage);
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // The double-buffer context is grown for the new size before the base class handles
            // the resize.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        /// <summary>
        /// Returns every cached item from SelectedIndices[0] through the last entry of
        /// SelectedIndices, including unselected rows between them: if those entries are 2 and 5,
        /// the result holds items 2, 3, 4 and 5. With no selection, the list is empty.
        /// </summary>
        private List<ListViewItem> GetSelectedItems()
        {
            int lSelIndex;
            List<ListViewItem> lItems = new List<ListViewItem>();

            if (0 < SelectedIndices.Count)
            {
                int lStartIndex = SelectedIndices[0];
                int lEndIndex = SelectedIndices[SelectedIndices.Count - 1];

                for (lSelIndex = lStartIndex; lSelIndex <= lEndIndex; lSelIndex++)
                {  
                    lItems.Add(mCache.GetItem(lSelIndex));
                }
            }           

            return lItems;
        }

        private bool CanCopy()
        {
            return (0 < SelectedIndices.Count);
        }

        /// <summary>
        /// Builds one line per item from GetSelectedItems, numbered from 1: the number, a full stop
        /// and a space, the step text, then each non-empty string field after a comma and space,
        /// ending with a newline. A step with text T and only a leg length L becomes "1. T, L\n".
        /// Each item's Tag is cast to RouteDirectionIntf_t.
        /// </summary>
        private string GetSelectedText()
        {
            RouteDirectionIntf_t lDirectionTag;
            StringBuilder lSelectedText = new StringBuilder();
            int lItemNum = 1;
            string lDesc;

            foreach (ListViewItem lItem in GetSelectedItems())
            {
                lDirectionTag = (RouteDirectionIntf_t)lItem.Tag;
                lDesc = Convert.ToString(lItemNum);
                lSelectedText.Append(lDesc);
                lItemNum++;

                // Totally build the text string
                lSelectedText.Append(". ");
                lSelectedText.Append(lDirectionTag.Text);

                if (string.IsNullOrEmpty(lDirectionTag.LegLengthString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.LegLengthString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.LegTimeString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.LegTimeString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.TotalDistanceString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.TotalDistanceString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.TotalTimeString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.TotalTimeString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.HeadingString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.HeadingString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.PositionString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.PositionString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.ElevationString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.ElevationString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.AscentString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.AscentString);
                }
                if (string.IsNullOrEmpty(lDirectionTag.DescentString) == false)
                {
                    lSelectedText.Append(", ");
                    lSelectedText.Append(lDirectionTag.DescentString);
                }

                lSelectedText.Append("\n");
            }

            return lSelectedText.ToString();
        }

        private void OnSelectAll()
        {
            // Select All will set the focus to the RouteDirectionsList.

            Focus();
            SelectedIndices.Clear();

            // Every index in the cache is added, not only the rows on screen.
            for (int lIndex = 0; lIndex < mCache.Count; lIndex++)
            {
                SelectedIndices.Add(lIndex);
            }            
        }

        private void UpdateColumns()
        {
            // Only the advanced view is sized here; the simple view's wide column keeps the width
            // InitializeColumns gave it.
            if (mCache.Advanced == true)
            {
                for (int index = 0; index < Columns.Count; index++)
                {
                    // These indices follow the heading order in InitializeColumns, with 0 as the
                    // image column: 3 Time, 5 Total Time, 8 Elevation, 9 Ascent, 10 Descent. A
                    // column the cache says not to show gets a width of zero, and every other
                    // column is auto-sized, so reordering the headings means changing these
                    // numbers too.
                    if (((3 == index) && (false == mCache.ShowTimeColumn)) ||
                        ((5 == index) && (false == mCache.ShowTotalTimeColumn)) ||
                        ((8 == index) && (false == mCache.ShowElevationColumn)) ||
                        ((9 == index) && (false == mCache.ShowAscent)) ||
                        ((10 == index) && (false == mCache.ShowDescent)))
                    {
                        Columns[index].Width = 0;
                    }
                    else
                    {
                        Module1.ResizeColumnForAutoSizeMode(Columns[index],
                                                            AutoSizeMode.GrowAndShrink);
                    }
                }
            }
        }

        /// <summary>
        /// The image column, then either the detailed columns in the order the cache fills them
        /// (instruction, leg length, leg time, total distance, total time, heading, position,
        /// elevation, ascent, descent) or the one owner-drawn column of the simple view.
        /// </summary>
        private void InitializeColumns()
        {
            Columns.Clear();
            Columns.Add(string.Empty, 24);
            if (mCache.Advanced == true)
            {
                foreach (string lHeading in new string[] { "Directions", "Distance", "Time", "Total Distance", "Total Time", "Heading", "Position", "Elevation", "Ascent", "Descent" })
                {
                    Columns.Add(lHeading);
                }
            }
            else
            {
                // The simple column fills the rest of the client width but never drops below 100
                // pixels: a 300-pixel-wide list gives 276, a 110-pixel one gives 100.
                Columns.Add(string.Empty, Math.Max(ClientSize.Width - 24, 100));
            }
            UpdateColumns();
        }

        private void OnCopy()
        {
            string lText = GetSelectedText();
            // Clipboard.SetText rejects an empty string, so nothing is copied when no row is
            // selected.
            if (lText.Length != 0)
            {
                Clipboard.SetText(lText);
            }
        }

        /// <summary>
        /// The map shows all the selected steps.
        /// </summary>
        private void ZoomToSelection()
        {
            RouteDirectionSelection_t.ZoomTo(GetSelectedItems());
        }

        /// <summary>
        /// The map is moved, at its scale, to the first selected step.
        /// </summary>
        private void CenterOnSelection()
        {
            RouteDirectionSelection_t.CenterOn(GetSelectedItems());
        }

        /// <summary>
        /// A route without a sub-selection shows no selected step; the map follows the selection
        /// when auto-centring is on.
        /// </summary>
        private void HandleActiveRouteSubSelectionChanged()
        {
            // A call made while another is running, such as one raised by clearing the selection
            // below, returns at once.
            if (mUpdatingSelection == true)
            {
                return;
            }
            // The finally block resets the guard even if clearing or centring throws.
            try
            {
                mUpdatingSelection = true;
                if (Module1.GetActiveGroup().RouteHasSubSelection() == false)
                {
                    // Without a sub-selection, the list shows no selected row; with one, the list
                    // selection is left as it is and only the map may move.
                    SelectedIndices.Clear();
                }
                else if (mAutoCenterMap == true)
                {
                    CenterOnSelection();
                }
            }
            finally
            {
                mUpdatingSelection = false;
            }
        }

        private void FillList()
        {
            // Headers are clickable in the advanced view and hidden in the simple one.
            if (mCache.Advanced == true)
            {
                HeaderStyle = ColumnHeaderStyle.Clickable;
            }
            else
            {
                HeaderStyle = ColumnHeaderStyle.None;
            }

            // The rows reach the list through the cache's change handlers and
            // HandleRetrieveVirtualItem, not here.
            if (mRoute != null)
            {
                mCache.Fill();
            }
        }

        private void HandleAnimateClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetAnimatorInstance().Start();
        }

        private void HandleCopyClicked(object aSender, EventArgs aArgs)
        {
            OnCopy();
        }

        private void HandleMenuOpening(object aSender, CancelEventArgs aArgs)
        {
            // Right-clicking the header cancels the row menu and shows the header menu instead.
            // Elsewhere, the row menu's items are re-enabled on each opening: Copy needs a
            // selection, Show on Map is off while the animator runs, and Animate follows the
            // editor's playback state.
            if (Module1.IsColumnHeaderHit(this, Control.MousePosition) == true)
            {
                aArgs.Cancel = true;
                mHeaderContextMenu.Show(Control.MousePosition);
            }
            else
            {
                mCopyMenuItem.Enabled = CanCopy();
                mShowOnMapMenuItem.Enabled = (Module1.GetAnimatorInstance().IsRunning() == false);
                mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
            }
        }

        private void HandleActiveRouteDataUpdated()
        {
            if (mRoute != null)
            {
                FillList();
            }
        }

        private void HandleSelectAllClicked(object aSender, EventArgs aArgs)
        {
            OnSelectAll();
        }

        private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
        {
            ZoomToSelection();
        }

        private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
        {
            // In the advanced view this re-applies the hidden and auto-sized widths over any
            // widths set by hand; in the simple view it changes nothing.
            UpdateColumns();
        }

        private void HandleUnitsUpdated()
        {
            // This handler and HandleGeoSettingsChanged refill only while a route is shown.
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

        private void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
        {
            // In virtual mode the list asks for each row as it needs it, and the cache supplies it
            // by index.
            aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
        }

        private void HandleDisplayCacheChanged()
        {
            // The list size is set to the new count; a non-empty list re-syncs with the route's
            // sub-selection, then column widths are re-applied and the list is repainted.
            VirtualListSize = mCache.Count;

            if (0 < VirtualListSize)
            {
                HandleActiveRouteSubSelectionChanged();
            }

            UpdateColumns();
            Invalidate();
        }

        private void HandleBeforeDisplayCacheChanged()
        {
            // The size drops to zero so the list requests no row while the cache changes;
            // HandleDisplayCacheChanged sets it again.
            VirtualListSize = 0;
        }

        private void ReleaseResources()
        {
            // Unsubscribing and detaching from the cache come before the cache, components and
            // bold font are disposed.
            HideProperties();
            mCache.BeforeDisplayCacheChanged -= HandleBeforeDisplayCacheChanged;
            mCache.DisplayCacheChanged -= HandleDisplayCacheChanged;
            mCache.Dispose();
            mComponents.Dispose();
            mBoldItemFont.Dispose();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // ReleaseResources runs first. The finally block still disposes the base if it
                // throws, and the return keeps base.Dispose(false) from running as well.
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
