/*
 * Connects the main window's find combo box and a split container, whose second pane hosts one of
 * three find panels at a time (top results, detailed results, advanced options), to whatever code
 * subscribes to this view's events. Control flows inward through the Display, Clear, Add and Show
 * methods, which swap panels in the pane and edit their lists. It flows outward as clicks,
 * selections, menu choices and combo box searches, which become the view's own events, mostly with
 * empty arguments. Initialize must run before any other call, because the combo box and splitter
 * stay null until then. Button and list handlers are attached when a Display method opens a
 * collapsed pane and detached by CloseFind, so the pane's collapsed state and their attachment
 * move together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class FindView_t : IDisposable
    {
        /// <summary>
        /// The three panels are created here and live as long as the view. The results panel and
        /// the advanced panel receive the same AddressFindFilterControl_t instance, which is why
        /// each Display method hides the filter in both before one of them shows it. The refresh
        /// counter starts at 2, the same value RefreshList resets it to.
        /// </summary>
        public FindView_t()
        {
            this.mAddressFindFilterControl = new AddressFindFilterControl_t();
            this.mFindComboBox = null;
            this.mFindSplitter = null;
            this.mTopResultsPanel = new FindTopResultsPanel_t();
            this.mResultsPanel = new FindResultsPanel_t(this.mAddressFindFilterControl);
            this.mAdvancedPanel = new FindAdvancedPanel_t(this.mAddressFindFilterControl);
            this.mListRefreshCount = 2;
        }

        /// <summary>
        /// Hands the view the main window's find box and the splitter whose second pane shows the
        /// find panels; from here on the box's searches and text changes and the results' menus
        /// raise the view's events.
        /// </summary>
        public void Initialize(FindComboBox_t aFindComboBox, SplitContainer aFindSplitter)
        {
            // Only the combo box and menu handlers are wired here. The panels' buttons and lists
            // are wired later by whichever Display call finds the pane collapsed. The splitter is
            // therefore expected to arrive with its second pane collapsed; otherwise those buttons
            // raise nothing until a CloseFind followed by a Display call attaches them.
            this.mFindComboBox = aFindComboBox;
            this.mFindSplitter = aFindSplitter;
            // Each handler is added with +=, so a second Initialize call adds every combo box and
            // menu handler again, and each search or menu click would then raise its event twice.
            this.SetupToolbarEventHandlers();
            this.SetupMenuEventHandlers();
        }

        // Events
        public event EventHandler TopResultsRequested
        {
            // Every event in this class uses this accessor pair. Add and remove combine or strip
            // the delegate in the backing field, and Synchronized makes each accessor lock the
            // instance, so subscriptions made from different threads cannot overwrite one another.
            // The raising code further down copies the field into a local before its null check,
            // so a handler removed between the check and the call cannot turn the call into a null
            // dereference.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mTopResultsRequested = (EventHandler)Delegate.Combine(this.mTopResultsRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mTopResultsRequested = (EventHandler)Delegate.Remove(this.mTopResultsRequested, value);
            }
        }

        /// <summary>
        /// Raised from three places: the results panel's StartSearch, a combo box search while the
        /// detailed results panel is open, and an options search whose generated filter is not
        /// null. The latter two raise DetailedFilterChanged immediately before it.
        /// </summary>
        public event EventHandler DetailedSearchRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mDetailedSearchRequested = (EventHandler)Delegate.Combine(this.mDetailedSearchRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mDetailedSearchRequested = (EventHandler)Delegate.Remove(this.mDetailedSearchRequested, value);
            }
        }

        /// <summary>
        /// Carries a FindFilter_t. It is the results panel's current filter when that panel reports
        /// a change or a combo box search runs over detailed results. It is the advanced panel's
        /// generated filter when an options search runs.
        /// </summary>
        public event SearchFiltersChangedEventHandler_t DetailedFilterChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mDetailedFilterChanged = (SearchFiltersChangedEventHandler_t)Delegate.Combine(this.mDetailedFilterChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mDetailedFilterChanged = (SearchFiltersChangedEventHandler_t)Delegate.Remove(this.mDetailedFilterChanged, value);
            }
        }

        /// <summary>
        /// Raised by the top panel's MoreResultsClick, with the search type taken from the clicked
        /// button's Tag. The results panel's SearchType is already set to that type when listeners
        /// run.
        /// </summary>
        public event SearchTypeEventHandler_t MoreResultsRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mMoreResultsRequested = (SearchTypeEventHandler_t)Delegate.Combine(this.mMoreResultsRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mMoreResultsRequested = (SearchTypeEventHandler_t)Delegate.Remove(this.mMoreResultsRequested, value);
            }
        }

        /// <summary>
        /// Raised by the Advanced button on both the top panel and the detailed results panel. The
        /// view does not switch to the options panel by itself when raising it.
        /// </summary>
        public event EventHandler OptionsRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mOptionsRequested = (EventHandler)Delegate.Combine(this.mOptionsRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mOptionsRequested = (EventHandler)Delegate.Remove(this.mOptionsRequested, value);
            }
        }

        /// <summary>
        /// Raised only by the advanced panel's Back button, whose visibility
        /// OptionsBackButtonVisible controls.
        /// </summary>
        public event EventHandler BackRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mBackRequested = (EventHandler)Delegate.Combine(this.mBackRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mBackRequested = (EventHandler)Delegate.Remove(this.mBackRequested, value);
            }
        }

        /// <summary>
        /// Raised by the Close button on any of the three panels. Raising it does not close
        /// anything; the pane stays open until CloseFind is called.
        /// </summary>
        public event EventHandler CloseRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mCloseRequested = (EventHandler)Delegate.Combine(this.mCloseRequested, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mCloseRequested = (EventHandler)Delegate.Remove(this.mCloseRequested, value);
            }
        }

        /// <summary>
        /// Carries the combo box text with leading and trailing white space trimmed, so text that
        /// differs only in surrounding spaces reaches listeners as the same string.
        /// </summary>
        public event SearchTextChangedEventHandler_t SearchTextChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mSearchTextChanged = (SearchTextChangedEventHandler_t)Delegate.Combine(this.mSearchTextChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mSearchTextChanged = (SearchTextChangedEventHandler_t)Delegate.Remove(this.mSearchTextChanged, value);
            }
        }

        /// <summary>
        /// Raised by the Stop button on the top panel and on the detailed results panel, which
        /// share one handler.
        /// </summary>
        public event EventHandler StopSearch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mStopSearch = (EventHandler)Delegate.Combine(this.mStopSearch, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mStopSearch = (EventHandler)Delegate.Remove(this.mStopSearch, value);
            }
        }

        /// <summary>
        /// Raised by the Refresh button on either results panel. It is also raised by a combo box
        /// search when neither the options panel nor the detailed results panel is open, which
        /// includes the case of a collapsed pane.
        /// </summary>
        public event EventHandler RefreshSearch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mRefreshSearch = (EventHandler)Delegate.Combine(this.mRefreshSearch, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mRefreshSearch = (EventHandler)Delegate.Remove(this.mRefreshSearch, value);
            }
        }

        /// <summary>
        /// Raised by the More Items button on either results panel. The arguments do not say which
        /// panel it came from.
        /// </summary>
        public event EventHandler FindMoreItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mFindMoreItems = (EventHandler)Delegate.Combine(this.mFindMoreItems, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mFindMoreItems = (EventHandler)Delegate.Remove(this.mFindMoreItems, value);
            }
        }

        /// <summary>
        /// Raised by any of the five search type buttons on the top panel, with the clicked
        /// button's Tag as the type. The view changes no state of its own when raising it.
        /// </summary>
        public event SearchTypeEventHandler_t SearchTypeToggled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mSearchTypeToggled = (SearchTypeEventHandler_t)Delegate.Combine(this.mSearchTypeToggled, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mSearchTypeToggled = (SearchTypeEventHandler_t)Delegate.Remove(this.mSearchTypeToggled, value);
            }
        }

        /// <summary>
        /// Raised when either results list notifies, but only when the notifying control's Tag is a
        /// FindResult_t whose IsValid returns true.
        /// </summary>
        public event SelectedResultChangedEventHandler_t SelectedResultChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mSelectedResultChanged = (SelectedResultChangedEventHandler_t)Delegate.Combine(this.mSelectedResultChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mSelectedResultChanged = (SelectedResultChangedEventHandler_t)Delegate.Remove(this.mSelectedResultChanged, value);
            }
        }

        /// <summary>
        /// Raised by a double click on an item in either results list. The arguments are empty, so
        /// neither the item nor the list is passed along.
        /// </summary>
        public event EventHandler HardSelect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mHardSelect = (EventHandler)Delegate.Combine(this.mHardSelect, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mHardSelect = (EventHandler)Delegate.Remove(this.mHardSelect, value);
            }
        }

        /// <summary>
        /// This event and the nine after it, up to CreateRouteFromResult, come from context menu
        /// items. Each item is handled by the same handler on both results panels and raised with
        /// EventArgs.Empty, so neither the chosen result nor its panel travels with the event.
        /// </summary>
        public event EventHandler CreateWaypoints
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mCreateWaypoints = (EventHandler)Delegate.Combine(this.mCreateWaypoints, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mCreateWaypoints = (EventHandler)Delegate.Remove(this.mCreateWaypoints, value);
            }
        }

        public event EventHandler AddToItinerary
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mAddToItinerary = (EventHandler)Delegate.Combine(this.mAddToItinerary, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mAddToItinerary = (EventHandler)Delegate.Remove(this.mAddToItinerary, value);
            }
        }

        public event EventHandler StartTripFromHere
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mStartTripFromHere = (EventHandler)Delegate.Combine(this.mStartTripFromHere, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mStartTripFromHere = (EventHandler)Delegate.Remove(this.mStartTripFromHere, value);
            }
        }

        public event EventHandler StartTripToHere
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mStartTripToHere = (EventHandler)Delegate.Combine(this.mStartTripToHere, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mStartTripToHere = (EventHandler)Delegate.Remove(this.mStartTripToHere, value);
            }
        }

        /// <summary>
        /// The menu item that raises this event, like the one for AddTrailToRoute, is visible only
        /// when the selected result is a named trail. UpdateResultsMenu sets this visibility each
        /// time a menu opens.
        /// </summary>
        public event EventHandler CreateRouteFromTrail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mCreateRouteFromTrail = (EventHandler)Delegate.Combine(this.mCreateRouteFromTrail, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mCreateRouteFromTrail = (EventHandler)Delegate.Remove(this.mCreateRouteFromTrail, value);
            }
        }

        public event EventHandler AddTrailToRoute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mAddTrailToRoute = (EventHandler)Delegate.Combine(this.mAddTrailToRoute, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mAddTrailToRoute = (EventHandler)Delegate.Remove(this.mAddTrailToRoute, value);
            }
        }

        public event EventHandler ShowOnMap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mShowOnMap = (EventHandler)Delegate.Combine(this.mShowOnMap, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mShowOnMap = (EventHandler)Delegate.Remove(this.mShowOnMap, value);
            }
        }

        public event EventHandler PrintSelected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mPrintSelected = (EventHandler)Delegate.Combine(this.mPrintSelected, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mPrintSelected = (EventHandler)Delegate.Remove(this.mPrintSelected, value);
            }
        }

        /// <summary>
        /// The menu item that raises this event, like the one for CreateRouteFromResult, is visible
        /// only when the selected result is not a named trail.
        /// </summary>
        public event EventHandler AddResultsToSelectedRoute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mAddResultsToSelectedRoute = (EventHandler)Delegate.Combine(this.mAddResultsToSelectedRoute, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mAddResultsToSelectedRoute = (EventHandler)Delegate.Remove(this.mAddResultsToSelectedRoute, value);
            }
        }

        public event EventHandler CreateRouteFromResult
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mCreateRouteFromResult = (EventHandler)Delegate.Combine(this.mCreateRouteFromResult, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mCreateRouteFromResult = (EventHandler)Delegate.Remove(this.mCreateRouteFromResult, value);
            }
        }

        /// <summary>
        /// Unlike the menu events above, this one carries the FindResult_t itself. It is raised by
        /// either panel's More Info item when the selected control's Tag is a FindResult_t, and by
        /// SelectUserItemAndRaiseMoreInfo.
        /// </summary>
        public event MoreInfoEventHandler_t MoreInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mMoreInfo = (MoreInfoEventHandler_t)Delegate.Combine(this.mMoreInfo, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mMoreInfo = (MoreInfoEventHandler_t)Delegate.Remove(this.mMoreInfo, value);
            }
        }

        // Methods
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// These four methods each forward to the list layout call of the same kind on one panel.
        /// Within this class, each Suspend is matched by its Resume inside the same method, and
        /// outside callers follow the same pairing.
        /// </summary>
        public void SuspendTopLayout()
        {
            this.mTopResultsPanel.SuspendListLayout();
        }

        public void ResumeTopLayout()
        {
            this.mTopResultsPanel.ResumeListLayout();
        }

        public void SuspendDetailedLayout()
        {
            this.mResultsPanel.SuspendListLayout();
        }

        public void ResumeDetailedLayout()
        {
            this.mResultsPanel.ResumeListLayout();
        }

        /// <summary>
        /// Swaps the top results panel into the pane. The shared address filter is hidden in both
        /// panels that hold it, and unlike the other two Display methods, this one shows it nowhere
        /// afterwards.
        /// </summary>
        public void DisplayTopPanel()
        {
            Size size;
            this.mResultsPanel.HideAddressFilterControl();
            this.mAdvancedPanel.HideAddressFilterControl();
            Control control = null;
            // The swap code below clears the pane before adding, so the control at index 0 is the
            // panel being replaced. It is null when the pane is empty, as on the very first
            // Display call, and in that case no animation runs.
            if (this.mFindSplitter.Panel2.Controls.Count > 0)
            {
                control = this.mFindSplitter.Panel2.Controls[0];
            }
            // When the top panel is already in the pane, nothing is swapped, and the method only
            // opens, repaints and focuses the pane.
            if (!this.mFindSplitter.Panel2.Contains(this.mTopResultsPanel))
            {
                IntPtr ptr2;
                if (control != null)
                {
                    // The outgoing panel is animated through Module1.AnimateWindow with 200 and
                    // the 0x50002 flag value. The incoming panel is hidden before it is added, so
                    // it stays invisible until its own animation with the matching 0x40002 value
                    // runs below.
                    ptr2 = control.Handle;
                    Module1.AnimateWindow(ptr2.ToInt32(), 200, 0x50002);
                    this.mTopResultsPanel.Visible = false;
                }
                // Controls.Clear removes the old panel from the pane without disposing it; all
                // three panels are kept in fields and reused on the next swap. SuspendLayout and
                // ResumeLayout(false) keep the splitter from laying out between the removal and
                // the addition, and false skips the immediate layout pass when layout resumes.
                this.mFindSplitter.SuspendLayout();
                this.mFindSplitter.Panel2.Controls.Clear();
                this.mFindSplitter.Panel2.Controls.Add(this.mTopResultsPanel);
                size = this.mTopResultsPanel.MinimumSize;
                // The pane takes the incoming panel's MinimumSize on every swap, so the size limit
                // always follows the panel that is shown.
                this.mFindSplitter.Panel2.MinimumSize = size;
                this.mFindSplitter.ResumeLayout(false);
                if (control != null)
                {
                    ptr2 = this.mTopResultsPanel.Handle;
                    Module1.AnimateWindow(ptr2.ToInt32(), 200, 0x40002);
                    this.mTopResultsPanel.Visible = true;
                }
            }
            // CloseFind collapses the pane and detaches the button and list handlers together, so
            // a collapsed pane here means those handlers need attaching before the pane opens. If
            // other code collapsed the pane without calling CloseFind, this would attach every
            // handler a second time, and each click would raise its event twice.
            if (this.mFindSplitter.Panel2Collapsed)
            {
                this.SetupResultsFormEventHandlers();
                this.mFindSplitter.Panel2Collapsed = false;
            }
            // Repaints the pane and moves keyboard focus to it, whether or not a swap took place.
            this.mFindSplitter.Panel2.Refresh();
            this.mFindSplitter.Panel2.Focus();
        }

        public void DisplayDetailedPanel()
        {
            Size size;
            IntPtr ptr2;
            // The shared filter is hidden only when the detailed panel is not already on screen.
            // Calling this method again while the panel is open therefore leaves the filter shown
            // right up to the ShowAddressFilterControl call at the end.
            if (this.mFindSplitter.Panel2Collapsed || !this.mFindSplitter.Panel2.Contains(this.mResultsPanel))
            {
                this.mResultsPanel.HideAddressFilterControl();
                this.mAdvancedPanel.HideAddressFilterControl();
            }
            Control control = null;
            if (this.mFindSplitter.Panel2.Controls.Count > 0)
            {
                control = this.mFindSplitter.Panel2.Controls[0];
            }
            if (!this.mFindSplitter.Panel2.Contains(this.mResultsPanel))
            {
                IntPtr ptr3;
                if (control != null)
                {
                    // The animation pair depends on which panel is leaving. Leaving the advanced
                    // panel uses the 0x50002 and 0x40002 values that DisplayTopPanel uses. Leaving
                    // any other control uses the 0x50001 and 0x40001 values that
                    // DisplayOptionsPanel uses.
                    if (control == this.mAdvancedPanel)
                    {
                        ptr3 = control.Handle;
                        Module1.AnimateWindow(ptr3.ToInt32(), 200, 0x50002);
                    }
                    else
                    {
                        IntPtr ptr4 = control.Handle;
                        Module1.AnimateWindow(ptr4.ToInt32(), 200, 0x50001);
                    }
                    // The incoming results panel is hidden before the swap and made visible only
                    // after its animation, just as in DisplayTopPanel.
                    this.mResultsPanel.Visible = false;
                }
                this.mFindSplitter.SuspendLayout();
                this.mFindSplitter.Panel2.Controls.Clear();
                this.mFindSplitter.Panel2.Controls.Add(this.mResultsPanel);
                size = this.mResultsPanel.MinimumSize;
                this.mFindSplitter.Panel2.MinimumSize = size;
                this.mFindSplitter.ResumeLayout(false);
                if (control != null)
                {
                    if (control == this.mAdvancedPanel)
                    {
                        ptr3 = this.mResultsPanel.Handle;
                        Module1.AnimateWindow(ptr3.ToInt32(), 200, 0x40002);
                    }
                    else
                    {
                        ptr2 = this.mResultsPanel.Handle;
                        Module1.AnimateWindow(ptr2.ToInt32(), 200, 0x40001);
                    }
                    this.mResultsPanel.Visible = true;
                }
            }
            if (this.mFindSplitter.Panel2Collapsed)
            {
                this.SetupResultsFormEventHandlers();
                this.mFindSplitter.Panel2Collapsed = false;
            }
            this.mFindSplitter.Panel2.Refresh();
            this.mFindSplitter.Panel2.Focus();
            // Runs on every call, after the pane is open and focused, so the detailed panel always
            // ends with the shared address filter shown in it.
            this.mResultsPanel.ShowAddressFilterControl();
        }

        /// <summary>
        /// Performs the same swap as DisplayTopPanel for the advanced panel, always with the
        /// 0x50001 and 0x40001 animation values. It ends by showing the shared address filter
        /// inside the advanced panel.
        /// </summary>
        public void DisplayOptionsPanel()
        {
            Size size;
            this.mResultsPanel.HideAddressFilterControl();
            this.mAdvancedPanel.HideAddressFilterControl();
            Control control = null;
            if (this.mFindSplitter.Panel2.Controls.Count > 0)
            {
                control = this.mFindSplitter.Panel2.Controls[0];
            }
            if (!this.mFindSplitter.Panel2.Contains(this.mAdvancedPanel))
            {
                IntPtr ptr;
                if (control != null)
                {
                    ptr = control.Handle;
                    Module1.AnimateWindow(ptr.ToInt32(), 200, 0x50001);
                    this.mAdvancedPanel.Visible = false;
                }
                this.mFindSplitter.SuspendLayout();
                this.mFindSplitter.Panel2.Controls.Clear();
                this.mFindSplitter.Panel2.Controls.Add(this.mAdvancedPanel);
                size = this.mAdvancedPanel.MinimumSize;
                this.mFindSplitter.Panel2.MinimumSize = size;
                this.mFindSplitter.ResumeLayout(false);
                if (control != null)
                {
                    ptr = this.mAdvancedPanel.Handle;
                    Module1.AnimateWindow(ptr.ToInt32(), 200, 0x40001);
                    this.mAdvancedPanel.Visible = true;
                }
            }
            // Because all three Display methods use this same check, the handlers are attached
            // once no matter which panel opens the pane first.
            if (this.mFindSplitter.Panel2Collapsed)
            {
                this.SetupResultsFormEventHandlers();
                this.mFindSplitter.Panel2Collapsed = false;
            }
            this.mFindSplitter.Panel2.Refresh();
            this.mFindSplitter.Panel2.Focus();
            this.mAdvancedPanel.ShowAddressFilterControl();
        }

        /// <summary>
        /// Collapses the pane and detaches the button and list handlers as one step, so the next
        /// Display call finds the pane collapsed and attaches them again. The menu and combo box
        /// handlers stay attached, so while the pane is closed the combo box still raises
        /// SearchTextChanged, and its searches still raise RefreshSearch. A second CloseFind in a
        /// row changes nothing more, because removing a delegate that is not attached has no
        /// effect.
        /// </summary>
        public void CloseFind()
        {
            this.mFindSplitter.Panel2Collapsed = true;
            this.RemoveResultsFormEventHandlers();
        }

        public void ClearTopResults(SearchType_t aSearchType)
        {
            FindResultHeader_t header;
            FindTopResultsPanel_t mTopResultsPanel = this.mTopResultsPanel;
            if (mTopResultsPanel != null)
            {
                // Only a list that is a FindResultHeader_t gets cleared. If ListForSearchType
                // returns null or another list type, the method does nothing, not even the layout
                // calls.
                header = mTopResultsPanel.ListForSearchType(aSearchType) as FindResultHeader_t;
                if (header != null)
                {
                    this.mTopResultsPanel.SuspendListLayout();
                    header.ClearAllChildren();
                    this.mTopResultsPanel.ResumeListLayout();
                }
            }
        }

        public void ClearTopResults()
        {
            FindTopResultsPanel_t mTopResultsPanel = this.mTopResultsPanel;
            if (mTopResultsPanel != null)
            {
                // Leaves all the work to the panel's ClearResults, without the Suspend and Resume
                // bracket that the per-type overload above uses.
                mTopResultsPanel.ClearResults();
            }
        }

        public void ClearDetailedResults()
        {
            FindResultsPanel_t mResultsPanel = this.mResultsPanel;
            if (mResultsPanel != null)
            {
                // Empties the detailed list between the panel's Suspend and Resume layout calls.
                // The filter and search type the panel holds are left unchanged.
                mResultsPanel.SuspendListLayout();
                this.mResultsPanel.FancyViewPanel.ClearAllChildren();
                this.mResultsPanel.ResumeListLayout();
            }
        }

        /// <summary>
        /// The started and completed calls each go to a single panel, so code that drives both
        /// kinds of search has to notify each panel separately.
        /// </summary>
        public void SearchStartedTop()
        {
            this.mTopResultsPanel.SearchStarted();
        }

        public void SearchStartedDetailed()
        {
            this.mResultsPanel.SearchStarted();
        }

        public void SearchCompletedTop()
        {
            this.mTopResultsPanel.SearchCompleted();
        }

        public void SearchCompletedDetailed()
        {
            this.mResultsPanel.SearchCompleted();
        }

        /// <summary>
        /// Replaces the content of the type's list with a single FindResultEmptyListItem_t holding
        /// the help message. Unlike ClearTopResults, any ControlListIntf is accepted here, not only
        /// a FindResultHeader_t. When the list is null, the layout pair still runs and nothing else
        /// changes.
        /// </summary>
        public void ShowNoResultsFoundTop(SearchType_t aSearchType, string aFindHelpMessage)
        {
            this.mTopResultsPanel.SuspendListLayout();
            ControlListIntf list = this.mTopResultsPanel.ListForSearchType(aSearchType);
            if (list != null)
            {
                list.ClearAllChildren();
                list.AddListItem(new FindResultEmptyListItem_t(aFindHelpMessage, false));
            }
            this.mTopResultsPanel.ResumeListLayout();
        }

        /// <summary>
        /// Unlike the top version, this adds the message without clearing the list first, so any
        /// items already in the list stay there alongside it.
        /// </summary>
        public void ShowNoResultsFoundDetailed(string aFindHelpMessage)
        {
            this.mResultsPanel.SuspendListLayout();
            this.mResultsPanel.FancyViewPanel.AddListItem(new FindResultEmptyListItem_t(aFindHelpMessage, false));
            this.mResultsPanel.ResumeListLayout();
        }

        /// <summary>
        /// aInsertIndex serves twice: as the index into aResults.Results and as the insert position
        /// in the list, so the list's order follows the order of the results. The result is read
        /// before the list is looked up, so an index out of range throws even when no list exists
        /// for the type.
        /// </summary>
        public void AddResultToTopPanel(FindResults_t aResults, int aInsertIndex, int aNumberOfTopResults)
        {
            FindResult_t result = aResults.Results[aInsertIndex];
            ControlListIntf newItem;
            // eYelp results get the multi-line item and all other result types get the single-line
            // item, the same choice CreateResultListItem makes.
            if (result.ResultType == ResultType_t.eYelp)
            {
                newItem = new FindResultMultiLineItem_t(result, true);
            }
            else
            {
                newItem = new FindResultListItem_t(result, true);
            }
            FindResultHeader_t header = this.mTopResultsPanel.ListForSearchType(aResults.SearchType) as FindResultHeader_t;
            if (header != null)
            {
                this.mTopResultsPanel.SuspendListLayout();
                header.InsertListItem(newItem, aInsertIndex);
                // After the insert, the list is trimmed back to aNumberOfTopResults by dropping
                // its last control. For example, with a limit of 5 and five items shown, inserting
                // at index 2 makes six, and the item at the end, which was fifth, is removed. Only
                // one item is dropped per call, and none is dropped when the last control is not a
                // ControlListIntf.
                if (header.DataPanel.Controls.Count > aNumberOfTopResults)
                {
                    Control control = header.DataPanel.Controls[header.DataPanel.Controls.Count - 1];
                    ControlListIntf lastItem = control as ControlListIntf;
                    if ((control != null) && (lastItem != null))
                    {
                        header.RemoveListItem(lastItem);
                    }
                }
                this.mTopResultsPanel.ResumeListLayout();
            }
        }

        public void AddResultToDetailedPanel(FindResults_t aResults, int aInsertIndex, int aNumberOfDetailedResults)
        {
            // Results whose search type differs from the one in the results panel's filter are
            // dropped without any notice, so only the type the detailed panel is set to can fill
            // it.
            if (aResults.SearchType == this.mResultsPanel.Filter.SearchType)
            {
                FindResult_t result = aResults.Results[aInsertIndex];
                ControlListIntf newItem;
                if (result.ResultType == ResultType_t.eYelp)
                {
                    newItem = new FindResultMultiLineItem_t(result, true);
                }
                else
                {
                    newItem = new FindResultListItem_t(result, true);
                }
                this.mResultsPanel.SuspendListLayout();
                this.mResultsPanel.FancyViewPanel.InsertListItem(newItem, aInsertIndex);
                // The list is trimmed the same way as the top panel's, by counting every control
                // in FancyViewPanel against aNumberOfDetailedResults and removing at most one
                // control from the end.
                if (this.mResultsPanel.FancyViewPanel.Controls.Count > aNumberOfDetailedResults)
                {
                    Control control = this.mResultsPanel.FancyViewPanel.Controls[this.mResultsPanel.FancyViewPanel.Controls.Count - 1];
                    ControlListIntf lastItem = control as ControlListIntf;
                    if ((control != null) && (lastItem != null))
                    {
                        this.mResultsPanel.FancyViewPanel.RemoveListItem(lastItem);
                    }
                }
                this.mResultsPanel.ResumeListLayout();
            }
        }

        public void AddSearchTypeTop(SearchType_t aSearchType)
        {
            // This method and the seven after it pass a search type, or a set of types, straight
            // through to one panel. The Top versions address the top results panel and the
            // Advanced versions address the options panel.
            this.mTopResultsPanel.SearchTypeAdded(aSearchType);
        }

        public void RemoveSearchTypeTop(SearchType_t aSearchType)
        {
            this.mTopResultsPanel.SearchTypeRemoved(aSearchType);
        }

        public void ShowSearchTypeTop(SearchType_t aSearchType)
        {
            this.mTopResultsPanel.ShowSearchType(aSearchType);
        }

        public void HideSearchTypeTop(SearchType_t aSearchType)
        {
            this.mTopResultsPanel.HideSearchType(aSearchType);
        }

        public void ShowSearchTypeAdvanced(SearchType_t aSearchType)
        {
            this.mAdvancedPanel.ShowSearchType(aSearchType);
        }

        public void HideSearchTypeAdvanced(SearchType_t aSearchType)
        {
            this.mAdvancedPanel.HideSearchType(aSearchType);
        }

        public void SetSearchTypesTop(IEnumerable<SearchType_t> aSearchTypes)
        {
            this.mTopResultsPanel.SetSearchTypes(aSearchTypes);
        }

        public void SetSearchFilterDetailed(FindFilter_t aFilter)
        {
            // The filter assignment runs inside a Detach_t scope built from the results panel, the
            // "FilterChanged" event name and this view's HandleDetailedFilterChanged. The using
            // block disposes the scope when the assignment finishes or throws.
            using (new NativeInterop.Detach_t(this.mResultsPanel, "FilterChanged", new EventHandler(this.HandleDetailedFilterChanged)))
            {
                this.mResultsPanel.Filter = aFilter;
            }
        }

        public void UpdateSearchText(string aSearchText)
        {
            // Two nested Detach_t scopes, one for the combo box's SearchInitiated event and one
            // for its TextChanged event, each paired with this view's own handler, surround the
            // update. They are disposed in reverse order, with the TextChanged scope ending first.
            using (new NativeInterop.Detach_t(this.mFindComboBox, "SearchInitiated", new FindComboBox_t.InitiateSearchHandler(this.HandleSearchInitiated)))
            {
                using (new NativeInterop.Detach_t(this.mFindComboBox, "TextChanged", new FindComboBox_t.FindComboTextChanged(this.HandleFindTextChanged)))
                {
                    this.mFindComboBox.UpdateSearchString(aSearchText);
                }
            }
        }

        public void UpdateMruList(List<string> aMruList)
        {
            // The list goes to the combo box exactly as given; this view keeps no copy of it.
            this.mFindComboBox.UpdateMRUContents(aMruList);
        }

        private ControlListIntf CreateResultListItem(FindResult_t aResult)
        {
            ControlListIntf item;
            // This is the same choice between item types that the two Add methods make inline:
            // eYelp results get the multi-line item, and every other result gets the single-line
            // item.
            if (aResult.ResultType == ResultType_t.eYelp)
            {
                item = new FindResultMultiLineItem_t(aResult, true);
            }
            else
            {
                item = new FindResultListItem_t(aResult, true);
            }
            return item;
        }

        /// <summary>
        /// Returns true when the pane is open and holds either results panel. Control.Contains also
        /// matches a panel nested deeper in the pane. The U1 attribute only changes how the bool is
        /// marshalled to native callers, as a one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ResultsAreVisible()
        {
            return (!this.mFindSplitter.Panel2Collapsed && (this.mFindSplitter.Panel2.Contains(this.mResultsPanel) || this.mFindSplitter.Panel2.Contains(this.mTopResultsPanel)));
        }

        /// <summary>
        /// This check gates both paths to an options search, HandleOptionsSearchClick and
        /// HandleSearchInitiated, so an options search never runs while the pane is collapsed or
        /// shows another panel.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OptionsAreVisible()
        {
            return (!this.mFindSplitter.Panel2Collapsed && this.mFindSplitter.Panel2.Contains(this.mAdvancedPanel));
        }

        public void OptionsBackButtonVisible([MarshalAs(UnmanagedType.U1)] bool aIsVisible)
        {
            // This is the Back button that raises BackRequested through HandleBackClick.
            this.mAdvancedPanel.BackButton.Visible = aIsVisible;
        }

        public void TopResultsButtonVisible([MarshalAs(UnmanagedType.U1)] bool aIsVisible)
        {
            // The results panel's Back button raises TopResultsRequested through
            // HandleGoToTopResultsClick, which is why this setter concerns the top results button.
            this.mResultsPanel.BackButton.Visible = aIsVisible;
        }

        private void ProcessOptionsSearch()
        {
            EventHandler handler;
            SearchFiltersChangedEventHandler_t filterHandler;
            SearchFiltersChangedEventArgs_t args;
            // The search button's Tag decides the kind of search. It must hold a boxed
            // AdvancedSearchType_t, because the unboxing cast throws on null or on any other type.
            // The value eTop requests top results without a filter, and any other value asks the
            // advanced panel for a filter.
            if ((FindAdvancedPanel_t.AdvancedSearchType_t)this.mAdvancedPanel.SearchButton.Tag == FindAdvancedPanel_t.AdvancedSearchType_t.eTop)
            {
                EventArgs empty = System.EventArgs.Empty;
                handler = this.mTopResultsRequested;
                if (handler != null)
                {
                    handler(this, empty);
                }
            }
            else
            {
                FindFilter_t filter = this.mAdvancedPanel.GenerateFilter();
                // A null result from GenerateFilter ends the search without raising either event.
                if (filter != null)
                {
                    args = new SearchFiltersChangedEventArgs_t(filter);
                    // The filter event is raised first, so a listener that stores the filter
                    // already holds the new one when DetailedSearchRequested arrives.
                    filterHandler = this.mDetailedFilterChanged;
                    if (filterHandler != null)
                    {
                        filterHandler(this, args);
                    }
                    EventArgs args2 = System.EventArgs.Empty;
                    handler = this.mDetailedSearchRequested;
                    if (handler != null)
                    {
                        handler(this, args2);
                    }
                }
            }
        }

        public void UpdateOptionsTop()
        {
            // Brings the options panel in line with the current view: the top results choice here,
            // or the detailed panel's filter in UpdateOptionsDetailed.
            this.mAdvancedPanel.SelectTopResults();
        }

        public void UpdateOptionsDetailed()
        {
            this.mAdvancedPanel.SelectFromFilter(this.mResultsPanel.Filter);
        }

        public FindFilter_t GetFindResultsFilter()
        {
            // Returns whatever the results panel's Filter getter yields, the same property that
            // the filter events read.
            return this.mResultsPanel.Filter;
        }

        public AutoCompleteTextBox_t LocationTextBox
        {
            get
            {
                // Passes the advanced panel's location box through to callers.
                return this.mAdvancedPanel.LocationTextBox;
            }
        }

        public AddressFindFilterControl_t AddressFindFilterControl
        {
            get
            {
                // This is the one filter control shared by the results panel and the advanced
                // panel.
                return this.mAddressFindFilterControl;
            }
        }

        private void RefreshList(ControlListTable_t aList)
        {
            // A single counter shared by every list passed in forces a refresh on every second
            // call. Starting at 2, the first call lowers it to 1 and does nothing. The second call
            // lowers it to 0, calls ForceRefresh and resets it to 2. Calls for different lists
            // count together, so alternating between lists A and B refreshes only B each time.
            int num = this.mListRefreshCount - 1;
            this.mListRefreshCount = num;
            if (num <= 0)
            {
                aList.ForceRefresh();
                this.mListRefreshCount = 2;
            }
        }

        private void RemoveResultsFormEventHandlers()
        {
            // Mirrors SetupResultsFormEventHandlers line for line. Removing with a newly made
            // delegate works because delegates compare equal when their target and method match. A
            // change to one list must be made in the other as well, or a handler stays attached
            // after CloseFind or is attached twice.
            this.mTopResultsPanel.AdvancedButton.Click -= new EventHandler(this.HandleGoToAdvancedClick);
            this.mTopResultsPanel.CloseButton.Click -= new EventHandler(this.HandleCloseFindClick);
            this.mTopResultsPanel.RefreshButton.Click -= new EventHandler(this.HandleRefreshClick);
            this.mTopResultsPanel.MoreItemsButton.Click -= new EventHandler(this.HandleMoreItemsClick);
            this.mTopResultsPanel.StopButton.Click -= new EventHandler(this.HandleStopClick);
            this.mTopResultsPanel.PoiButton.Click -= new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.AddressButton.Click -= new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.UserDataButton.Click -= new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.NamedTrailButton.Click -= new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.YelpButton.Click -= new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.ResultsList.Notified -= new NotifyHandler(this.HandleSelectionChanged);
            this.mTopResultsPanel.ResultsList.ChildItemDoubleClicked -= new EventHandler(this.HandleListDoubleClick);
            this.mTopResultsPanel.MoreResultsClick -= new EventHandler(this.HandleGoToDetailedResultsClick);
            this.mResultsPanel.FancyViewPanel.Notified -= new NotifyHandler(this.HandleSelectionChanged);
            this.mResultsPanel.FancyViewPanel.ChildItemDoubleClicked -= new EventHandler(this.HandleListDoubleClick);
            this.mResultsPanel.CloseButton.Click -= new EventHandler(this.HandleCloseFindClick);
            this.mResultsPanel.BackButton.Click -= new EventHandler(this.HandleGoToTopResultsClick);
            this.mResultsPanel.AdvancedButton.Click -= new EventHandler(this.HandleGoToAdvancedClick);
            this.mResultsPanel.FilterChanged -= new EventHandler(this.HandleDetailedFilterChanged);
            this.mResultsPanel.StartSearch -= new EventHandler(this.HandleDetailedStartSearch);
            this.mResultsPanel.RefreshButton.Click -= new EventHandler(this.HandleRefreshClick);
            this.mResultsPanel.MoreItemsButton.Click -= new EventHandler(this.HandleMoreItemsClick);
            this.mResultsPanel.StopButton.Click -= new EventHandler(this.HandleStopClick);
            this.mAdvancedPanel.StartSearch -= new EventHandler(this.HandleOptionsSearchClick);
            this.mAdvancedPanel.CloseButton.Click -= new EventHandler(this.HandleCloseFindClick);
            this.mAdvancedPanel.BackButton.Click -= new EventHandler(this.HandleBackClick);
        }

        private void RemoveMenuEventHandlers()
        {
            // Mirrors SetupMenuEventHandlers line for line, including the separate Opening and
            // More Info handlers each panel has.
            this.mTopResultsPanel.ResultsContextMenu.Opening -= new CancelEventHandler(this.HandleTopResultsMenuOpening);
            this.mTopResultsPanel.CreateWaypointMenuItem.Click -= new EventHandler(this.HandleCreateWaypointClicked);
            this.mTopResultsPanel.AddToTripMenuItem.Click -= new EventHandler(this.HandleAddToItineraryClicked);
            this.mTopResultsPanel.StartTripFromHereMenuItem.Click -= new EventHandler(this.HandleStartTripFromHereClicked);
            this.mTopResultsPanel.StartTripToHereMenuItem.Click -= new EventHandler(this.HandleStartTripToHereClicked);
            this.mTopResultsPanel.CreateRouteFromTrailMenuItem.Click -= new EventHandler(this.HandleCreateRouteFromTrailClicked);
            this.mTopResultsPanel.AddTrailToRouteMenuItem.Click -= new EventHandler(this.HandleAddTrailToRouteClicked);
            this.mTopResultsPanel.CreateRouteFromResultMenuItem.Click -= new EventHandler(this.HandleCreateRouteFromResultClicked);
            this.mTopResultsPanel.AddToRouteMenuItem.Click -= new EventHandler(this.HandleAddResultToRouteClicked);
            this.mTopResultsPanel.ShowOnMapMenuItem.Click -= new EventHandler(this.HandleShowResultOnMapClicked);
            this.mTopResultsPanel.PrintMenuItem.Click -= new EventHandler(this.HandlePrintResultClicked);
            this.mTopResultsPanel.MoreInfoMenuItem.Click -= new EventHandler(this.HandleTopResultsMoreInfoClicked);
            this.mResultsPanel.ResultsContextMenu.Opening -= new CancelEventHandler(this.HandleDetailedResultsMenuOpening);
            this.mResultsPanel.CreateWaypointMenuItem.Click -= new EventHandler(this.HandleCreateWaypointClicked);
            this.mResultsPanel.AddToTripMenuItem.Click -= new EventHandler(this.HandleAddToItineraryClicked);
            this.mResultsPanel.StartTripFromHereMenuItem.Click -= new EventHandler(this.HandleStartTripFromHereClicked);
            this.mResultsPanel.StartTripToHereMenuItem.Click -= new EventHandler(this.HandleStartTripToHereClicked);
            this.mResultsPanel.CreateRouteFromTrailMenuItem.Click -= new EventHandler(this.HandleCreateRouteFromTrailClicked);
            this.mResultsPanel.AddTrailToRouteMenuItem.Click -= new EventHandler(this.HandleAddTrailToRouteClicked);
            this.mResultsPanel.CreateRouteFromResultMenuItem.Click -= new EventHandler(this.HandleCreateRouteFromResultClicked);
            this.mResultsPanel.AddToRouteMenuItem.Click -= new EventHandler(this.HandleAddResultToRouteClicked);
            this.mResultsPanel.ShowOnMapMenuItem.Click -= new EventHandler(this.HandleShowResultOnMapClicked);
            this.mResultsPanel.PrintMenuItem.Click -= new EventHandler(this.HandlePrintResultClicked);
            this.mResultsPanel.MoreInfoMenuItem.Click -= new EventHandler(this.HandleResultsPanelMoreInfoClicked);
        }

        private void RemoveToolbarEventHandlers()
        {
            // Mirrors SetupToolbarEventHandlers for the combo box's two events.
            this.mFindComboBox.SearchInitiated -= new FindComboBox_t.InitiateSearchHandler(this.HandleSearchInitiated);
            this.mFindComboBox.TextChanged -= new FindComboBox_t.FindComboTextChanged(this.HandleFindTextChanged);
        }

        private void SetupResultsFormEventHandlers()
        {
            // Several panels share handlers: one close handler serves all three Close buttons, one
            // Advanced handler serves both results panels, and one selection handler and one
            // double-click handler serve both lists.
            this.mTopResultsPanel.AdvancedButton.Click += new EventHandler(this.HandleGoToAdvancedClick);
            this.mTopResultsPanel.CloseButton.Click += new EventHandler(this.HandleCloseFindClick);
            this.mTopResultsPanel.RefreshButton.Click += new EventHandler(this.HandleRefreshClick);
            this.mTopResultsPanel.MoreItemsButton.Click += new EventHandler(this.HandleMoreItemsClick);
            this.mTopResultsPanel.StopButton.Click += new EventHandler(this.HandleStopClick);
            // The five type buttons share HandleSearchTypeClick, which tells them apart only by
            // the SearchType_t stored in each button's Tag.
            this.mTopResultsPanel.PoiButton.Click += new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.AddressButton.Click += new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.UserDataButton.Click += new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.NamedTrailButton.Click += new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.YelpButton.Click += new EventHandler(this.HandleSearchTypeClick);
            this.mTopResultsPanel.ResultsList.Notified += new NotifyHandler(this.HandleSelectionChanged);
            this.mTopResultsPanel.ResultsList.ChildItemDoubleClicked += new EventHandler(this.HandleListDoubleClick);
            this.mTopResultsPanel.MoreResultsClick += new EventHandler(this.HandleGoToDetailedResultsClick);
            this.mResultsPanel.FancyViewPanel.Notified += new NotifyHandler(this.HandleSelectionChanged);
            this.mResultsPanel.FancyViewPanel.ChildItemDoubleClicked += new EventHandler(this.HandleListDoubleClick);
            this.mResultsPanel.CloseButton.Click += new EventHandler(this.HandleCloseFindClick);
            this.mResultsPanel.BackButton.Click += new EventHandler(this.HandleGoToTopResultsClick);
            this.mResultsPanel.AdvancedButton.Click += new EventHandler(this.HandleGoToAdvancedClick);
            this.mResultsPanel.FilterChanged += new EventHandler(this.HandleDetailedFilterChanged);
            this.mResultsPanel.StartSearch += new EventHandler(this.HandleDetailedStartSearch);
            this.mResultsPanel.RefreshButton.Click += new EventHandler(this.HandleRefreshClick);
            this.mResultsPanel.MoreItemsButton.Click += new EventHandler(this.HandleMoreItemsClick);
            this.mResultsPanel.StopButton.Click += new EventHandler(this.HandleStopClick);
            this.mAdvancedPanel.StartSearch += new EventHandler(this.HandleOptionsSearchClick);
            this.mAdvancedPanel.CloseButton.Click += new EventHandler(this.HandleCloseFindClick);
            this.mAdvancedPanel.BackButton.Click += new EventHandler(this.HandleBackClick);
        }

        /// <summary>
        /// Both panels' menus use the same click handlers, except for Opening and More Info. Each
        /// panel gets its own handlers for those two because they read the selection from that
        /// panel's own list.
        /// </summary>
        private void SetupMenuEventHandlers()
        {
            this.mTopResultsPanel.ResultsContextMenu.Opening += new CancelEventHandler(this.HandleTopResultsMenuOpening);
            this.mTopResultsPanel.CreateWaypointMenuItem.Click += new EventHandler(this.HandleCreateWaypointClicked);
            this.mTopResultsPanel.AddToTripMenuItem.Click += new EventHandler(this.HandleAddToItineraryClicked);
            this.mTopResultsPanel.StartTripFromHereMenuItem.Click += new EventHandler(this.HandleStartTripFromHereClicked);
            this.mTopResultsPanel.StartTripToHereMenuItem.Click += new EventHandler(this.HandleStartTripToHereClicked);
            this.mTopResultsPanel.CreateRouteFromTrailMenuItem.Click += new EventHandler(this.HandleCreateRouteFromTrailClicked);
            this.mTopResultsPanel.AddTrailToRouteMenuItem.Click += new EventHandler(this.HandleAddTrailToRouteClicked);
            this.mTopResultsPanel.CreateRouteFromResultMenuItem.Click += new EventHandler(this.HandleCreateRouteFromResultClicked);
            this.mTopResultsPanel.AddToRouteMenuItem.Click += new EventHandler(this.HandleAddResultToRouteClicked);
            this.mTopResultsPanel.ShowOnMapMenuItem.Click += new EventHandler(this.HandleShowResultOnMapClicked);
            this.mTopResultsPanel.PrintMenuItem.Click += new EventHandler(this.HandlePrintResultClicked);
            this.mTopResultsPanel.MoreInfoMenuItem.Click += new EventHandler(this.HandleTopResultsMoreInfoClicked);
            this.mResultsPanel.ResultsContextMenu.Opening += new CancelEventHandler(this.HandleDetailedResultsMenuOpening);
            this.mResultsPanel.CreateWaypointMenuItem.Click += new EventHandler(this.HandleCreateWaypointClicked);
            this.mResultsPanel.AddToTripMenuItem.Click += new EventHandler(this.HandleAddToItineraryClicked);
            this.mResultsPanel.StartTripFromHereMenuItem.Click += new EventHandler(this.HandleStartTripFromHereClicked);
            this.mResultsPanel.StartTripToHereMenuItem.Click += new EventHandler(this.HandleStartTripToHereClicked);
            this.mResultsPanel.CreateRouteFromTrailMenuItem.Click += new EventHandler(this.HandleCreateRouteFromTrailClicked);
            this.mResultsPanel.AddTrailToRouteMenuItem.Click += new EventHandler(this.HandleAddTrailToRouteClicked);
            this.mResultsPanel.CreateRouteFromResultMenuItem.Click += new EventHandler(this.HandleCreateRouteFromResultClicked);
            this.mResultsPanel.AddToRouteMenuItem.Click += new EventHandler(this.HandleAddResultToRouteClicked);
            this.mResultsPanel.ShowOnMapMenuItem.Click += new EventHandler(this.HandleShowResultOnMapClicked);
            this.mResultsPanel.PrintMenuItem.Click += new EventHandler(this.HandlePrintResultClicked);
            this.mResultsPanel.MoreInfoMenuItem.Click += new EventHandler(this.HandleResultsPanelMoreInfoClicked);
        }

        private void SetupToolbarEventHandlers()
        {
            // These two combo box handlers stay attached for the view's lifetime, including while
            // the pane is collapsed.
            this.mFindComboBox.SearchInitiated += new FindComboBox_t.InitiateSearchHandler(this.HandleSearchInitiated);
            this.mFindComboBox.TextChanged += new FindComboBox_t.FindComboTextChanged(this.HandleFindTextChanged);
        }

        private void SelectUserItemAndRaiseMoreInfo(FindResult_t aFindResult)
        {
            // Only raises MoreInfo with the result it is given. No check for null is made before
            // the result is passed on.
            MoreInfoEventHandler_t handler = this.mMoreInfo;
            if (handler != null)
            {
                handler(this, aFindResult);
            }
        }

        private void HandleSelectionChanged(object aSender, ControlListEventArgs e)
        {
            FindResult_t tag;
            // The ControlListEventArgs is ignored, and the result is taken from the sender's Tag.
            // A sender that is not a Control, a Tag that is not a FindResult_t, or a result whose
            // IsValid returns false raises nothing.
            Control control = aSender as Control;
            if (control != null)
            {
                tag = control.Tag as FindResult_t;
                if ((tag != null) && tag.IsValid())
                {
                    SelectedResultChangedEventArgs_t args = new SelectedResultChangedEventArgs_t(tag);
                    SelectedResultChangedEventHandler_t handler = this.mSelectedResultChanged;
                    if (handler != null)
                    {
                        handler(this, args);
                    }
                }
            }
        }

        private void HandleCloseFindClick(object aSender, EventArgs aArgs)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mCloseRequested;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleGoToAdvancedClick(object aSender, EventArgs aArgs)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mOptionsRequested;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleGoToDetailedResultsClick(object aSender, EventArgs aArgs)
        {
            SearchTypeEventHandler_t handler;
            SearchType_t tag;
            // The sender must be a Button whose Tag holds a boxed SearchType_t. Any other sender
            // is ignored, but a Button with another Tag type makes the cast throw.
            Button button = aSender as Button;
            if (button != null)
            {
                tag = (SearchType_t) button.Tag;
                this.mResultsPanel.SearchType = tag;
                SearchTypeEventArgs_t args2 = new SearchTypeEventArgs_t(tag);
                handler = this.mMoreResultsRequested;
                if (handler != null)
                {
                    handler(this, args2);
                }
            }
        }

        private void HandleGoToTopResultsClick(object aSender, EventArgs aArgs)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mTopResultsRequested;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleSearchInitiated()
        {
            EventHandler handler;
            SearchFiltersChangedEventHandler_t filterHandler;
            EventArgs args;
            // The choices are checked in order. With the options panel on screen, the options
            // search runs. With detailed results open, the current filter is sent again and a
            // detailed search is requested. In every other case, including the top panel or a
            // collapsed pane, RefreshSearch is raised.
            if (this.OptionsAreVisible())
            {
                this.ProcessOptionsSearch();
            }
            else
            {
                SearchFiltersChangedEventArgs_t filterArgs;
                if (!this.mFindSplitter.Panel2Collapsed && this.mFindSplitter.Panel2.Contains(this.mResultsPanel))
                {
                    // The filter is raised before the search request here too, in the same order
                    // ProcessOptionsSearch uses.
                    filterArgs = new SearchFiltersChangedEventArgs_t(this.mResultsPanel.Filter);
                    filterHandler = this.mDetailedFilterChanged;
                    if (filterHandler != null)
                    {
                        filterHandler(this, filterArgs);
                    }
                    EventArgs empty = System.EventArgs.Empty;
                    handler = this.mDetailedSearchRequested;
                    if (handler != null)
                    {
                        handler(this, empty);
                    }
                }
                else
                {
                    args = System.EventArgs.Empty;
                    handler = this.mRefreshSearch;
                    if (handler != null)
                    {
                        handler(this, args);
                    }
                }
            }
        }

        private void HandleOptionsSearchClick(object aSender, EventArgs aArgs)
        {
            // The advanced panel's StartSearch is ignored unless the options panel is on screen in
            // an open pane.
            if (this.OptionsAreVisible())
            {
                this.ProcessOptionsSearch();
            }
        }

        private void HandleFindTextChanged()
        {
            // For example, "  park  " is passed on as "park", and text made only of spaces becomes
            // the empty string.
            SearchTextChangedEventArgs_t args = new SearchTextChangedEventArgs_t(this.mFindComboBox.SearchText.Trim());
            SearchTextChangedEventHandler_t handler = this.mSearchTextChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleDetailedFilterChanged(object aSender, EventArgs aArgs)
        {
            SearchFiltersChangedEventHandler_t handler;
            // The sender and its arguments are not used; the filter is always read from the
            // results panel at the time of the event.
            SearchFiltersChangedEventArgs_t args = new SearchFiltersChangedEventArgs_t(this.mResultsPanel.Filter);
            handler = this.mDetailedFilterChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleDetailedStartSearch(object aSender, EventArgs aArgs)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mDetailedSearchRequested;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleRefreshClick(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mRefreshSearch;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleMoreItemsClick(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mFindMoreItems;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleStopClick(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mStopSearch;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleTopResultsMenuOpening(object sender, CancelEventArgs e)
        {
            FindTopResultsPanel_t panel = this.mTopResultsPanel;
            // Cancelling Opening keeps the menu closed, which happens when no item is selected or
            // its Tag is not a FindResult_t. Item visibility is recomputed from the current
            // selection each time the menu opens.
            e.Cancel = !UpdateResultsMenu(SelectedResult(panel.ResultsList.SelectedItem), panel.CreateRouteFromTrailMenuItem, panel.AddTrailToRouteMenuItem, panel.CreateRouteFromResultMenuItem, panel.AddToRouteMenuItem, panel.MoreInfoMenuItem);
        }

        private void HandleDetailedResultsMenuOpening(object sender, CancelEventArgs e)
        {
            FindResultsPanel_t panel = this.mResultsPanel;
            // Uses the same logic as the top panel, applied to the detailed list and its own menu
            // items.
            e.Cancel = !UpdateResultsMenu(SelectedResult(panel.FancyViewPanel.SelectedItem), panel.CreateRouteFromTrailMenuItem, panel.AddTrailToRouteMenuItem, panel.CreateRouteFromResultMenuItem, panel.AddToRouteMenuItem, panel.MoreInfoMenuItem);
        }

        /// <summary>
        /// The result a list item stands for: the Tag of the selected control, as the More Info
        /// handlers read it.
        /// </summary>
        private static FindResult_t SelectedResult(ControlListIntf aSelectedItem)
        {
            Control control = aSelectedItem as Control;
            return control != null ? control.Tag as FindResult_t : null;
        }

        /// <summary>
        /// A named trail offers its route items, any other result the result's own; More Info is
        /// offered only for a result with properties. With no result the menu does not open.
        /// </summary>
        private static bool UpdateResultsMenu(FindResult_t aResult, ToolStripMenuItem aCreateRouteFromTrail, ToolStripMenuItem aAddTrailToRoute, ToolStripMenuItem aCreateRouteFromResult, ToolStripMenuItem aAddToRoute, ToolStripMenuItem aMoreInfo)
        {
            if (aResult == null)
            {
                return false;
            }
            bool isTrail = aResult.ResultType == ResultType_t.eNamedTrail;
            aCreateRouteFromTrail.Visible = isTrail;
            aAddTrailToRoute.Visible = isTrail;
            aCreateRouteFromResult.Visible = !isTrail;
            aAddToRoute.Visible = !isTrail;
            aMoreInfo.Enabled = aResult.HasProperties;
            return true;
        }

        private void HandleCreateWaypointClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mCreateWaypoints;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleAddToItineraryClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mAddToItinerary;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleStartTripFromHereClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mStartTripFromHere;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleStartTripToHereClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mStartTripToHere;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleTopResultsMoreInfoClicked(object sender, EventArgs e)
        {
            Control control;
            FindResult_t item = null;
            MoreInfoEventHandler_t handler;
            // The selection is read when the item is clicked, not when the menu opened. With no
            // selected item, or a Tag that is not a FindResult_t, MoreInfo is not raised.
            ControlListIntf selectedItem = this.mTopResultsPanel.ResultsList.SelectedItem;
            if (selectedItem != null)
            {
                control = selectedItem as Control;
                if ((control != null) && (control.Tag != null))
                {
                    item = control.Tag as FindResult_t;
                }
            }
            if (item != null)
            {
                handler = this.mMoreInfo;
                if (handler != null)
                {
                    handler(this, item);
                }
            }
        }

        private void HandleResultsPanelMoreInfoClicked(object sender, EventArgs e)
        {
            Control control;
            FindResult_t item = null;
            MoreInfoEventHandler_t handler;
            // Uses the same lookup as the top panel's More Info handler, reading from the detailed
            // list instead.
            ControlListIntf selectedItem = this.mResultsPanel.FancyViewPanel.SelectedItem;
            if (selectedItem != null)
            {
                control = selectedItem as Control;
                if ((control != null) && (control.Tag != null))
                {
                    item = control.Tag as FindResult_t;
                }
            }
            if (item != null)
            {
                handler = this.mMoreInfo;
                if (handler != null)
                {
                    handler(this, item);
                }
            }
        }

        private void HandleCreateRouteFromTrailClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mCreateRouteFromTrail;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleAddTrailToRouteClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mAddTrailToRoute;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleShowResultOnMapClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mShowOnMap;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandlePrintResultClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mPrintSelected;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleAddResultToRouteClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mAddResultsToSelectedRoute;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleCreateRouteFromResultClicked(object sender, EventArgs e)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mCreateRouteFromResult;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleListDoubleClick(object sender, EventArgs e)
        {
            // The double-clicked item is not passed on; listeners receive empty arguments.
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mHardSelect;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        private void HandleSearchTypeClick(object sender, EventArgs e)
        {
            SearchTypeEventHandler_t handler;
            // The sender must be a ToolStripButton whose Tag holds a boxed SearchType_t. Other
            // senders are ignored, but a button with another Tag type makes the cast throw.
            ToolStripButton button = sender as ToolStripButton;
            if (button != null)
            {
                SearchTypeEventArgs_t args = new SearchTypeEventArgs_t((SearchType_t) button.Tag);
                handler = this.mSearchTypeToggled;
                if (handler != null)
                {
                    handler(this, args);
                }
            }
        }

        private void HandleBackClick(object aSender, EventArgs aArgs)
        {
            EventHandler handler;
            EventArgs empty = System.EventArgs.Empty;
            handler = this.mBackRequested;
            if (handler != null)
            {
                handler(this, empty);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Only the disposing path calls ReleaseResources; a call with false does nothing.
            if (aDisposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            // Disposes, then calls SuppressFinalize so that the runtime does not run a finalizer
            // for an object that is already disposed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        private EventHandler mTopResultsRequested;
        /// <summary>
        /// These backing fields for the events above stay null while nobody subscribes, which is
        /// why every raise checks its local copy for null.
        /// </summary>
        private EventHandler mDetailedSearchRequested;
        private SearchFiltersChangedEventHandler_t mDetailedFilterChanged;
        private SearchTypeEventHandler_t mMoreResultsRequested;
        private EventHandler mOptionsRequested;
        private EventHandler mBackRequested;
        private EventHandler mCloseRequested;
        private SearchTextChangedEventHandler_t mSearchTextChanged;
        private EventHandler mStopSearch;
        private EventHandler mRefreshSearch;
        private EventHandler mFindMoreItems;
        private SearchTypeEventHandler_t mSearchTypeToggled;
        private SelectedResultChangedEventHandler_t mSelectedResultChanged;
        private EventHandler mHardSelect;
        private EventHandler mCreateWaypoints;
        private EventHandler mAddToItinerary;
        private EventHandler mStartTripFromHere;
        private EventHandler mStartTripToHere;
        private EventHandler mCreateRouteFromTrail;
        private EventHandler mAddTrailToRoute;
        private EventHandler mShowOnMap;
        private EventHandler mPrintSelected;
        private EventHandler mAddResultsToSelectedRoute;
        private EventHandler mCreateRouteFromResult;
        private MoreInfoEventHandler_t mMoreInfo;
        /// <summary>
        /// This one instance is handed to both the results panel and the advanced panel in the
        /// constructor, and the AddressFindFilterControl property exposes it.
        /// </summary>
        private AddressFindFilterControl_t mAddressFindFilterControl;
        private FindAdvancedPanel_t mAdvancedPanel;
        /// <summary>
        /// Null until Initialize; the toolbar handlers and UpdateSearchText dereference it without
        /// a check.
        /// </summary>
        private FindComboBox_t mFindComboBox;
        /// <summary>
        /// Null until Initialize; every Display method, CloseFind and both visibility checks
        /// dereference it without a check.
        /// </summary>
        private SplitContainer mFindSplitter;
        /// <summary>
        /// Counts down from 2 in RefreshList and is reset to 2 after each forced refresh.
        /// </summary>
        private int mListRefreshCount;
        private FindResultsPanel_t mResultsPanel;
        private FindTopResultsPanel_t mTopResultsPanel;
    }
}
