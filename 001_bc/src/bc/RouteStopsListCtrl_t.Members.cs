/*
 * Manages a route's stops list: it reads its rows from mCache, and its edits (adding, moving,
 * pasting, deleting, dividing, and switching stops between shaping and destination points) go
 * through Module1 against mRoute, taking their positions from the selected rows. Most edits end in
 * RouteEdited, which sets mRequiresSave and raises RequiresSaveChanged. Incoming stops are placed
 * by an insert-after index, usually from GetInsertAfterIndex. A flag keeps the active route's
 * sub-selection handler from re-entering itself. ReleaseResources unhooks the cache before
 * disposing it and the drawing objects made here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal unsafe partial class RouteStopsListCtrl_t
    {
        /// <summary>
        /// The list reads its rows from the cache, which the list follows.
        /// </summary>
        public RouteStopsListCtrl_t()
        {
            InitializeComponent();
            mCache = new RouteStopsListCache_t();
            mCache.BeforeDisplayCacheChanged += HandleBeforeDisplayCacheChanged;
            mCache.DisplayCacheChanged += HandleDisplayCacheChanged;
            mItemFont = Font;
            // Only this underlined copy is made here, so ReleaseResources disposes it; mItemFont
            // is the control's own Font and is left alone.
            mTripDataFontUnderline = new Font(Font, FontStyle.Underline);
            mItemStringFormat = new StringFormat(StringFormatFlags.NoWrap);
            mItemStringFormat.LineAlignment = StringAlignment.Center;
            mItemStringFormat.Trimming = StringTrimming.EllipsisCharacter;
            mDragDropBox = Rectangle.Empty;
            // Eleven columns; the first has an empty heading.
            foreach (string lHeading in new string[] { string.Empty, "Name", "Distance", "Time", "Total Distance", "Total Time", "Heading", "Position", "Elevation", "Ascent", "Descent" })
            {
                Columns.Add(lHeading);
            }
        }

        /// <summary>
        /// The picked waypoint becomes a stop after the selected one, or the last stop.
        /// </summary>
        public void AddWaypoint(WaypointTag_t aWaypoint)
        {
            // Nothing is inserted or flagged for saving without a waypoint, a route and a writable
            // list.
            if (aWaypoint == null || mRoute == null || ReadOnly)
            {
                return;
            }
            Module1.InsertRouteStop(mRoute, GetInsertAfterIndex(), aWaypoint.Id);
            RouteEdited();
        }

        public void MoveSelectionUp()
        {
            int[] lIndices = GetSelectedIndexArray();
            // A selection starting at row 0 cannot rise any further, so it is left as it is.
            if (ReadOnly || lIndices.Length == 0 || lIndices[0] == 0)
            {
                return;
            }
            // After the stop before the first selected one's predecessor: one place up.
            Module1.MoveRouteStops(mRoute, lIndices, lIndices[0] - 2);
            RouteEdited();
        }

        public void MoveSelectionDown()
        {
            int[] lIndices = GetSelectedIndexArray();
            // Example: with 7 stops, a selection ending at row 6 is not moved; rows 3 and 4 go
            // after stop 5, the stop that followed them.
            if (ReadOnly || lIndices.Length == 0 || lIndices[lIndices.Length - 1] >= mCache.Count - 1)
            {
                return;
            }
            Module1.MoveRouteStops(mRoute, lIndices, lIndices[lIndices.Length - 1] + 1);
            RouteEdited();
        }

        /// <summary>
        /// The stop after which new stops go: the last selected one, else the last stop.
        /// </summary>
        private int GetInsertAfterIndex()
        {
            // Example: with 5 stops and nothing selected this gives 4; with an empty list it gives
            // -1.
            return SelectedIndices.Count != 0 ? SelectedIndices[SelectedIndices.Count - 1] : mCache.Count - 1;
        }

        /// <summary>
        /// The route changed here: it is saved (recalculated) when the user leaves it, and the
        /// listeners hear that a save is due.
        /// </summary>
        private void RouteEdited()
        {
            mRequiresSave = true;
            raise_RequiresSaveChanged(this, EventArgs.Empty);
        }

        private void AddRouteStopsData(RouteStopsDragDropData_t aData, int aInsertAfter)
        {
            // The dragged rows' list indices name the stops that move within this route.
            List<int> lIndices = new List<int>();
            foreach (ListViewItem lItem in aData.Items)
            {
                lIndices.Add(lItem.Index);
            }
            Module1.MoveRouteStops(mRoute, lIndices.ToArray(), aInsertAfter);
            RouteEdited();
        }

        private void AddFindResultsData(FindResult_t aResult, int aInsertAfter)
        {
            Module1.InsertRouteStopFromResult(mRoute, aInsertAfter, aResult);
            RouteEdited();
        }

        private void AddFolderDataListData(DisplayGroupDataDragDrop_t aData, int aInsertAfter)
        {
            // Without a data list nothing is inserted, and mRequiresSave is not set.
            if (aData.UserDataList == null)
            {
                return;
            }
            Module1.InsertRouteStopsFromData(mRoute, aInsertAfter, aData.UserDataList);
            RouteEdited();
        }

        private bool CanPaste()
        {
            return !ReadOnly && mRoute != null && Module1.ClipboardHasData();
        }

        /// <summary>
        /// A route divides at one stop that is neither its first nor its last.
        /// </summary>
        private bool CanDivide()
        {
            // Example: with 5 stops only rows 1 to 3 qualify.
            return !ReadOnly && SelectedIndices.Count == 1 && SelectedIndices[0] > 0 && SelectedIndices[0] < mCache.Count - 1;
        }

        private void OnPaste()
        {
            // This call takes an insert-at index, one past the insert-after index the other edits
            // use: a selected row 2 gives 3, and 5 stops with no selection give 5.
            Module1.PasteSomeVias(GetInsertAfterIndex() + 1, mRoute);
            RouteEdited();
        }

        private void OnDelete()
        {
            int[] lIndices = GetSelectedIndexArray();
            if (lIndices.Length == 0)
            {
                return;
            }
            // lIndices already holds its own copy of the rows, so clearing the selection first
            // leaves the delete's input unchanged.
            SelectedIndices.Clear();
            Module1.DeleteRouteStops(mRoute, lIndices);
            RouteEdited();
        }

        private void HandleDivideClicked(object aSender, EventArgs aArgs)
        {
            if (CanDivide())
            {
                Module1.DivideRouteAtStop(mRoute, SelectedIndices[0]);
            }
        }

        private void HandleShapingPointClicked(object aSender, EventArgs aArgs)
        {
            // The shaping flag is true here and false in HandleDestinationPointClicked, which
            // otherwise does the same.
            Module1.SetRouteStopsShaping(mRoute, GetSelectedIndexArray(), true);
            RouteEdited();
        }

        private void HandleDestinationPointClicked(object aSender, EventArgs aArgs)
        {
            Module1.SetRouteStopsShaping(mRoute, GetSelectedIndexArray(), false);
            RouteEdited();
        }

        /// <summary>
        /// The arrival time of the one selected stop is edited in the trip planner's dialog.
        /// </summary>
        private void ShowAndHandleTripPlannerDialog()
        {
            if (SelectedIndices.Count != 1 || mRoute == null || ReadOnly)
            {
                return;
            }
            // The stop's via index comes from the row's tag, not from its row index.
            int lViaIndex = ((RouteStopIntf_t)mCache.GetItem(SelectedIndices[0]).Tag).ViaIndex;
            // Only an edit the dialog confirms marks the route for saving.
            if (Module1.EditRouteStopArrivalTime(mRoute, lViaIndex))
            {
                RouteEdited();
            }
        }

        private void ZoomToSelection()
        {
            RouteDirectionSelection_t.ZoomTo(GetSelectedItems());
        }

        private void CenterOnSelection()
        {
            RouteDirectionSelection_t.CenterOn(GetSelectedItems());
        }

        /// <summary>
        /// A route without a sub-selection shows no selected stop; the map follows the selection
        /// when auto-centring is on.
        /// </summary>
        private void HandleActiveRouteSubSelectionChanged()
        {
            if (mUpdatingSelection)
            {
                return;
            }
            // The flag is set while the selection is changed, so a notification raised by that
            // change returns at once; finally clears it even when an exception is thrown.
            try
            {
                mUpdatingSelection = true;
                if (!Module1.GetActiveDataInstance().RouteHasSubSelection())
                {
                    SelectedIndices.Clear();
                }
                else if (mAutoCenterMap)
                {
                    CenterOnSelection();
                }
            }
            finally
            {
                mUpdatingSelection = false;
            }
        }

        /// <summary>
        /// The name column is as wide as the widest stop name drawn so far, and never narrower.
        /// </summary>
        private void AutoSizeNameColumn(int aColumn)
        {
            int lWidest = 0;
            for (int lIndex = 0; lIndex < mCache.Count; lIndex++)
            {
                RouteStopSubItem_t lSubItem = mCache.GetItem(lIndex).SubItems[aColumn] as RouteStopSubItem_t;
                if (lSubItem != null)
                {
                    // The larger of the sub-item's own TextWidth and the measured width in the
                    // item font counts; rows whose sub-item is not a RouteStopSubItem_t are
                    // skipped.
                    lWidest = Math.Max(lWidest, Math.Max(lSubItem.TextWidth, TextRenderer.MeasureText(lSubItem.Text, mItemFont).Width));
                }
            }
            // Example: a widest text of 120 gives 128, but a column already 150 wide stays at 150.
            Columns[aColumn].Width = Math.Max(Columns[aColumn].Width, lWidest + 8);
        }

        private void ReleaseResources()
        {
            HideProperties();
            if (mCache != null)
            {
                // The cache's events are detached before the cache is disposed, so they no longer
                // reach this control.
                mCache.BeforeDisplayCacheChanged -= HandleBeforeDisplayCacheChanged;
                mCache.DisplayCacheChanged -= HandleDisplayCacheChanged;
                mCache.Dispose();
            }
            if (mTripDataFontUnderline != null)
            {
                mTripDataFontUnderline.Dispose();
            }
            if (mItemStringFormat != null)
            {
                mItemStringFormat.Dispose();
            }
            if (mComponents != null)
            {
                mComponents.Dispose();
            }
        }
    }
}
