/*
 * Hosts the trip planner's wizard panel, which has a banner, a title row with the trip name and a
 * view menu, a new-or-recent choice and a footer of wizard buttons; InitializeComponent lays it
 * out, and the code moves between pages by showing and hiding child panels. Clicks and child-panel
 * notifications arrive at Handle* methods, which mostly hide the error tooltip and re-raise one of
 * this control's events through a raise_* helper, leaving the real work to the owner. The starting
 * and destination picks live in two waypoint handles and two scored results, which are cleared
 * when their text box changes and gathered by BuildAddToTripData when the user adds to a trip.
 * Batches of visibility changes are bracketed by SuspendDrawing and ResumeDrawing, which count
 * nesting and are meant to be called in pairs. The control's height follows the add-destination
 * panel and the parent through RecalculateHeight.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using gdb;
using NativeInterop;

namespace bc
{
    internal partial class TripPlannerAssistantPanel_t : UserControl
    {
        /// <summary>
        /// Raised with this panel as sender and a payload built by BuildAddToTripData, and only
        /// after validation has passed.
        /// </summary>
        public delegate void TripPlannerAddToTripEventHandler(object aSender, TripPlannerAddToTripTag_t aEventArgs);

        /// <summary>
        /// Carries a raw RouteId_t pointer together with a via-point index and a profile id, so any
        /// handler for it has to be written in an unsafe context.
        /// </summary>
        public unsafe delegate void ActivityTypeChangedEventHandler(RouteId_t* aRouteId, int aRouteViaPointIndex, int aProfileId);

        /// <summary>
        /// Shared by MoveItemUp and MoveItemDown; the argument is the list item to move, and the
        /// direction is known only from which of the two events fired.
        /// </summary>
        public delegate void MoveItemEventHandler(UserListWaypointItem_t aSender);

        /// <summary>
        /// The int is a day list id, passed on unchanged from HandleDayAddedAfterDay to
        /// subscribers.
        /// </summary>
        public delegate void AddDayAfterDayHandler(int aDayListId);

        /// <summary>
        /// Same shape as AddDayAfterDayHandler but a distinct delegate type, so a handler typed for
        /// one of the day events cannot be attached to the other.
        /// </summary>
        public delegate void AddDayBeforeDayHandler(int aDayListId);

        /// <summary>
        /// Win32 WM_SETREDRAW message; SuspendDrawing sends it with wParam 0 to stop repaints and
        /// ResumeDrawing sends it with 1 to allow them again.
        /// </summary>
        private const uint WM_SETREDRAW = 11;

        /// <summary>
        /// Each backing delegate field below holds one event's subscriber list; the add and remove
        /// accessors replace it with a new delegate rather than changing it, and each raise_ helper
        /// reads it once into a local.
        /// </summary>
        private EventHandler CancelButtonClickedEvent;

        private EventHandler ExitButtonClickedEvent;

        private QuickSearchItemClickedHandler QuickSearchItemClickedEvent;

        private EventHandler SearchSelectedIndexChangedEvent;

        private EventHandler OpenRecentTripEvent;

        private TripPlannerAddToTripEventHandler AddToTripEvent;

        private ItemDroppedHandler ItemDroppedEvent;

        private WaypointItemDeletedHandler WaypointItemDeletedEvent;

        private ActivityTypeChangedEventHandler WaypointActivityChangedEvent;

        private MoveItemEventHandler MoveItemUpEvent;

        private MoveItemEventHandler MoveItemDownEvent;

        private AddDayAfterDayHandler DayAddedAfterDayEvent;

        private AddDayBeforeDayHandler DayAddedBeforeDayEvent;

        private Container components;

        private Panel mWizardButtonPanel;

        private Panel mItineraryFooter;

        private Panel mNewOrRecentPanel;

        private TableLayoutPanel mBannerPanel;

        private EditableLabel_t mTripNameLabel;

        private Button mCancelButton;

        private Button mContinueButton;

        private Button mAddToTripButton;

        private Button mExitButton;

        private Button mAddDestinationButton;

        private Button mOpenRecentTripButton;

        private Button mBackButton;

        private TableLayoutPanel mHeaderLayout;

        private ToolTip mErrorToolTip;

        private RadioButton mNewTripRadio;

        private RadioButton mRecentTripsRadio;

        private TableLayoutPanel mTableLayoutPanel;

        private MenuStrip mHeaderMenu;

        private ToolStripMenuItem mViewToolStripMenuItem;

        private ToolStripMenuItem mHubViewToolStripMenuItem;

        private ToolStripMenuItem mFlatViewToolStripMenuItem;

        private RecentTripsPanel_t mRecentTripsPanel;

        private TripPlannerAddDestinationPanel_t mTripPlannerAddDestinationPanel;

        private TripPlannerCreateTripPanel_t mTripPlannerCreateTripPanel;

        /// <summary>
        /// Holds a copy of the chosen destination waypoint id; it is reset by the Destination
        /// setter and by text changes, disposed in Dispose, and the field itself is never
        /// reassigned.
        /// </summary>
        private readonly WaypointHandle mDestination;

        /// <summary>
        /// Starting-location counterpart of mDestination, with the same reset and dispose rules.
        /// </summary>
        private readonly WaypointHandle mStartingLocation;

        /// <summary>
        /// Trip whose name the title label edits; HandleTripNameLabelChanged renames it only when
        /// this is non-null.
        /// </summary>
        private ListFolderTag_t mCurrentDisplayedTrip;

        private bool mFlatView;

        /// <summary>
        /// Base height of the control; RecalculateHeight adds the add-destination panel's delta to
        /// it, and the Back button and the hiding of flight search restore it directly.
        /// </summary>
        private int mOriginalControlHeight;

        private int mOriginalAddDestHeight;

        private Label mPageLabel;

        private Label mTripPlannerLabel;

        private Panel mBannerImagePanel;

        private Panel mBannerLogoImagePanel;

        /// <summary>
        /// Search result picked for the destination box; set in HandleQuickSearchItemClicked and
        /// passed through KeepPick with null when that box's text changes.
        /// </summary>
        private ScoredResult_t mDestinationTripScoredResult;

        /// <summary>
        /// Starting-location counterpart of mDestinationTripScoredResult, set and cleared by the
        /// same handlers for the other box.
        /// </summary>
        private ScoredResult_t mStartingLocationTripScoredResult;

        private TripPlannerOptions_t mOptions;

        private Panel mTitleLogoImagePanel;

        private Panel mTitleImagePanel;

        private TableLayoutPanel mTitleTableLayoutPanel;

        private TableLayoutPanel mWizardButtonsLayout;

        private TableLayoutPanel mNewRecentLayout;

        private TableLayoutPanel mExitLayout;

        /// <summary>
        /// Nesting depth of SuspendDrawing calls; only the step from 0 to 1 stops redraw, and only
        /// a drop back to 0 or below restores it.
        /// </summary>
        private int mSuspendCount;

        /// <summary>
        /// Each add and remove accessor takes a snapshot of the delegate, builds a new delegate
        /// from it and stores that only if the field still holds the snapshot; if another thread
        /// swapped the field in between, CompareExchange returns the newer value and the loop
        /// retries with it. The Synchronized attribute also locks on this instance, so accessors of
        /// one object never interleave.
        /// </summary>
        public event EventHandler CancelButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandler eventHandler = this.CancelButtonClickedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Combine returns a new delegate, so a raise_ helper already holding
                    // the old list keeps a consistent one; when the field is null the result is
                    // just value.
                    eventHandler = Interlocked.CompareExchange(ref this.CancelButtonClickedEvent, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandler eventHandler = this.CancelButtonClickedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last matching entry; removing a handler that was
                    // never added leaves the list as it is, and the swap still succeeds on the
                    // first pass.
                    eventHandler = Interlocked.CompareExchange(ref this.CancelButtonClickedEvent, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// The field is copied to a local first, so a handler removed on another thread between the
        /// null check and the call cannot turn the call into a null dereference; with no
        /// subscribers nothing happens.
        /// </summary>
        protected void raise_CancelButtonClicked(object value0, EventArgs value1)
        {
            EventHandler cancelButtonClickedEvent = this.CancelButtonClickedEvent;
            if (cancelButtonClickedEvent != null)
            {
                cancelButtonClickedEvent(value0, value1);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as CancelButtonClicked, for the Exit button in the
        /// itinerary footer.
        /// </summary>
        public event EventHandler ExitButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandler eventHandler = this.ExitButtonClickedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.ExitButtonClickedEvent, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandler eventHandler = this.ExitButtonClickedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.ExitButtonClickedEvent, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Called from HandleExitButtonClick with this panel as sender and the button's original
        /// arguments.
        /// </summary>
        protected void raise_ExitButtonClicked(object value0, EventArgs value1)
        {
            EventHandler exitButtonClickedEvent = this.ExitButtonClickedEvent;
            if (exitButtonClickedEvent != null)
            {
                exitButtonClickedEvent(value0, value1);
            }
        }

        /// <summary>
        /// Subscribers receive the sender that the quick search passed to
        /// HandleQuickSearchItemClicked, not this panel, together with the picked result, which may
        /// be null.
        /// </summary>
        public event QuickSearchItemClickedHandler QuickSearchItemClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                QuickSearchItemClickedHandler quickSearchItemClickedHandler = this.QuickSearchItemClickedEvent;
                QuickSearchItemClickedHandler quickSearchItemClickedHandler2;
                do
                {
                    quickSearchItemClickedHandler2 = quickSearchItemClickedHandler;
                    quickSearchItemClickedHandler = Interlocked.CompareExchange<QuickSearchItemClickedHandler>(ref this.QuickSearchItemClickedEvent, (QuickSearchItemClickedHandler)Delegate.Combine(quickSearchItemClickedHandler2, (Delegate)value), quickSearchItemClickedHandler2);
                }
                while (quickSearchItemClickedHandler != quickSearchItemClickedHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                QuickSearchItemClickedHandler quickSearchItemClickedHandler = this.QuickSearchItemClickedEvent;
                QuickSearchItemClickedHandler quickSearchItemClickedHandler2;
                do
                {
                    quickSearchItemClickedHandler2 = quickSearchItemClickedHandler;
                    quickSearchItemClickedHandler = Interlocked.CompareExchange<QuickSearchItemClickedHandler>(ref this.QuickSearchItemClickedEvent, (QuickSearchItemClickedHandler)Delegate.Remove(quickSearchItemClickedHandler2, (Delegate)value), quickSearchItemClickedHandler2);
                }
                while (quickSearchItemClickedHandler != quickSearchItemClickedHandler2);
            }
        }

        protected void raise_QuickSearchItemClicked(object value0, ScoredResult_t value1)
        {
            QuickSearchItemClickedHandler quickSearchItemClickedHandler = this.QuickSearchItemClickedEvent;
            if (quickSearchItemClickedHandler != null)
            {
                quickSearchItemClickedHandler(value0, value1);
            }
        }

        /// <summary>
        /// Forwarded from HandleSearchSelectedIndexChanged with its original sender and arguments
        /// untouched.
        /// </summary>
        public event EventHandler SearchSelectedIndexChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandler eventHandler = this.SearchSelectedIndexChangedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.SearchSelectedIndexChangedEvent, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandler eventHandler = this.SearchSelectedIndexChangedEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.SearchSelectedIndexChangedEvent, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        protected void raise_SearchSelectedIndexChanged(object value0, EventArgs value1)
        {
            EventHandler searchSelectedIndexChangedEvent = this.SearchSelectedIndexChangedEvent;
            if (searchSelectedIndexChangedEvent != null)
            {
                searchSelectedIndexChangedEvent(value0, value1);
            }
        }

        /// <summary>
        /// The sender differs by path: the Open button passes the selected trip object, while the
        /// list double-click passes the control that was double-clicked.
        /// </summary>
        public event EventHandler OpenRecentTrip
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                EventHandler eventHandler = this.OpenRecentTripEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.OpenRecentTripEvent, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                EventHandler eventHandler = this.OpenRecentTripEvent;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref this.OpenRecentTripEvent, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        protected void raise_OpenRecentTrip(object value0, EventArgs value1)
        {
            EventHandler openRecentTripEvent = this.OpenRecentTripEvent;
            if (openRecentTripEvent != null)
            {
                openRecentTripEvent(value0, value1);
            }
        }

        /// <summary>
        /// Same accessor pattern; the payload is a new TripPlannerAddToTripTag_t built for each
        /// click.
        /// </summary>
        public event TripPlannerAddToTripEventHandler AddToTrip
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                TripPlannerAddToTripEventHandler tripPlannerAddToTripEventHandler = this.AddToTripEvent;
                TripPlannerAddToTripEventHandler tripPlannerAddToTripEventHandler2;
                do
                {
                    tripPlannerAddToTripEventHandler2 = tripPlannerAddToTripEventHandler;
                    tripPlannerAddToTripEventHandler = Interlocked.CompareExchange<TripPlannerAddToTripEventHandler>(ref this.AddToTripEvent, (TripPlannerAddToTripEventHandler)Delegate.Combine(tripPlannerAddToTripEventHandler2, (Delegate)value), tripPlannerAddToTripEventHandler2);
                }
                while (tripPlannerAddToTripEventHandler != tripPlannerAddToTripEventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                TripPlannerAddToTripEventHandler tripPlannerAddToTripEventHandler = this.AddToTripEvent;
                TripPlannerAddToTripEventHandler tripPlannerAddToTripEventHandler2;
                do
                {
                    tripPlannerAddToTripEventHandler2 = tripPlannerAddToTripEventHandler;
                    tripPlannerAddToTripEventHandler = Interlocked.CompareExchange<TripPlannerAddToTripEventHandler>(ref this.AddToTripEvent, (TripPlannerAddToTripEventHandler)Delegate.Remove(tripPlannerAddToTripEventHandler2, (Delegate)value), tripPlannerAddToTripEventHandler2);
                }
                while (tripPlannerAddToTripEventHandler != tripPlannerAddToTripEventHandler2);
            }
        }

        /// <summary>
        /// Reached only after ValidateTrip returned true in HandleAddToTripButtonClicked, and after
        /// the Cancel and Back buttons have been adjusted.
        /// </summary>
        protected void raise_AddToTrip(object value0, TripPlannerAddToTripTag_t value1)
        {
            TripPlannerAddToTripEventHandler tripPlannerAddToTripEventHandler = this.AddToTripEvent;
            if (tripPlannerAddToTripEventHandler != null)
            {
                tripPlannerAddToTripEventHandler(value0, value1);
            }
        }

        /// <summary>
        /// Carries the day list that received the drop and the dropped object, untyped;
        /// HandleItemDropped forwards both as they arrive.
        /// </summary>
        public event ItemDroppedHandler ItemDropped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ItemDroppedHandler itemDroppedHandler = this.ItemDroppedEvent;
                ItemDroppedHandler itemDroppedHandler2;
                do
                {
                    itemDroppedHandler2 = itemDroppedHandler;
                    itemDroppedHandler = Interlocked.CompareExchange<ItemDroppedHandler>(ref this.ItemDroppedEvent, (ItemDroppedHandler)Delegate.Combine(itemDroppedHandler2, (Delegate)value), itemDroppedHandler2);
                }
                while (itemDroppedHandler != itemDroppedHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ItemDroppedHandler itemDroppedHandler = this.ItemDroppedEvent;
                ItemDroppedHandler itemDroppedHandler2;
                do
                {
                    itemDroppedHandler2 = itemDroppedHandler;
                    itemDroppedHandler = Interlocked.CompareExchange<ItemDroppedHandler>(ref this.ItemDroppedEvent, (ItemDroppedHandler)Delegate.Remove(itemDroppedHandler2, (Delegate)value), itemDroppedHandler2);
                }
                while (itemDroppedHandler != itemDroppedHandler2);
            }
        }

        protected void raise_ItemDropped(TripPlannerDayList_t value0, object value1)
        {
            ItemDroppedHandler itemDroppedHandler = this.ItemDroppedEvent;
            if (itemDroppedHandler != null)
            {
                itemDroppedHandler(value0, value1);
            }
        }

        /// <summary>
        /// Forwarded from HandleWaypointItemDeleted with the day list and the item removed from it.
        /// </summary>
        public event WaypointItemDeletedHandler WaypointItemDeleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                WaypointItemDeletedHandler waypointItemDeletedHandler = this.WaypointItemDeletedEvent;
                WaypointItemDeletedHandler waypointItemDeletedHandler2;
                do
                {
                    waypointItemDeletedHandler2 = waypointItemDeletedHandler;
                    waypointItemDeletedHandler = Interlocked.CompareExchange<WaypointItemDeletedHandler>(ref this.WaypointItemDeletedEvent, (WaypointItemDeletedHandler)Delegate.Combine(waypointItemDeletedHandler2, (Delegate)value), waypointItemDeletedHandler2);
                }
                while (waypointItemDeletedHandler != waypointItemDeletedHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                WaypointItemDeletedHandler waypointItemDeletedHandler = this.WaypointItemDeletedEvent;
                WaypointItemDeletedHandler waypointItemDeletedHandler2;
                do
                {
                    waypointItemDeletedHandler2 = waypointItemDeletedHandler;
                    waypointItemDeletedHandler = Interlocked.CompareExchange<WaypointItemDeletedHandler>(ref this.WaypointItemDeletedEvent, (WaypointItemDeletedHandler)Delegate.Remove(waypointItemDeletedHandler2, (Delegate)value), waypointItemDeletedHandler2);
                }
                while (waypointItemDeletedHandler != waypointItemDeletedHandler2);
            }
        }

        protected void raise_WaypointItemDeleted(TripPlannerDayList_t value0, UserListWaypointItem_t value1)
        {
            WaypointItemDeletedHandler waypointItemDeletedHandler = this.WaypointItemDeletedEvent;
            if (waypointItemDeletedHandler != null)
            {
                waypointItemDeletedHandler(value0, value1);
            }
        }

        /// <summary>
        /// Same accessor pattern for the activity-type event, whose handlers receive the raw route
        /// id pointer described on its delegate.
        /// </summary>
        public event ActivityTypeChangedEventHandler WaypointActivityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ActivityTypeChangedEventHandler activityTypeChangedEventHandler = this.WaypointActivityChangedEvent;
                ActivityTypeChangedEventHandler activityTypeChangedEventHandler2;
                do
                {
                    activityTypeChangedEventHandler2 = activityTypeChangedEventHandler;
                    activityTypeChangedEventHandler = Interlocked.CompareExchange<ActivityTypeChangedEventHandler>(ref this.WaypointActivityChangedEvent, (ActivityTypeChangedEventHandler)Delegate.Combine(activityTypeChangedEventHandler2, (Delegate)value), activityTypeChangedEventHandler2);
                }
                while (activityTypeChangedEventHandler != activityTypeChangedEventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ActivityTypeChangedEventHandler activityTypeChangedEventHandler = this.WaypointActivityChangedEvent;
                ActivityTypeChangedEventHandler activityTypeChangedEventHandler2;
                do
                {
                    activityTypeChangedEventHandler2 = activityTypeChangedEventHandler;
                    activityTypeChangedEventHandler = Interlocked.CompareExchange<ActivityTypeChangedEventHandler>(ref this.WaypointActivityChangedEvent, (ActivityTypeChangedEventHandler)Delegate.Remove(activityTypeChangedEventHandler2, (Delegate)value), activityTypeChangedEventHandler2);
                }
                while (activityTypeChangedEventHandler != activityTypeChangedEventHandler2);
            }
        }

        /// <summary>
        /// Up and down moves use separate events of the same delegate type; a subscriber to one is
        /// not called for the other.
        /// </summary>
        public event MoveItemEventHandler MoveItemUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                MoveItemEventHandler moveItemEventHandler = this.MoveItemUpEvent;
                MoveItemEventHandler moveItemEventHandler2;
                do
                {
                    moveItemEventHandler2 = moveItemEventHandler;
                    moveItemEventHandler = Interlocked.CompareExchange<MoveItemEventHandler>(ref this.MoveItemUpEvent, (MoveItemEventHandler)Delegate.Combine(moveItemEventHandler2, (Delegate)value), moveItemEventHandler2);
                }
                while (moveItemEventHandler != moveItemEventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                MoveItemEventHandler moveItemEventHandler = this.MoveItemUpEvent;
                MoveItemEventHandler moveItemEventHandler2;
                do
                {
                    moveItemEventHandler2 = moveItemEventHandler;
                    moveItemEventHandler = Interlocked.CompareExchange<MoveItemEventHandler>(ref this.MoveItemUpEvent, (MoveItemEventHandler)Delegate.Remove(moveItemEventHandler2, (Delegate)value), moveItemEventHandler2);
                }
                while (moveItemEventHandler != moveItemEventHandler2);
            }
        }

        protected void raise_MoveItemUp(UserListWaypointItem_t value0)
        {
            MoveItemEventHandler moveItemEventHandler = this.MoveItemUpEvent;
            if (moveItemEventHandler != null)
            {
                moveItemEventHandler(value0);
            }
        }

        public event MoveItemEventHandler MoveItemDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                MoveItemEventHandler moveItemEventHandler = this.MoveItemDownEvent;
                MoveItemEventHandler moveItemEventHandler2;
                do
                {
                    moveItemEventHandler2 = moveItemEventHandler;
                    moveItemEventHandler = Interlocked.CompareExchange<MoveItemEventHandler>(ref this.MoveItemDownEvent, (MoveItemEventHandler)Delegate.Combine(moveItemEventHandler2, (Delegate)value), moveItemEventHandler2);
                }
                while (moveItemEventHandler != moveItemEventHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                MoveItemEventHandler moveItemEventHandler = this.MoveItemDownEvent;
                MoveItemEventHandler moveItemEventHandler2;
                do
                {
                    moveItemEventHandler2 = moveItemEventHandler;
                    moveItemEventHandler = Interlocked.CompareExchange<MoveItemEventHandler>(ref this.MoveItemDownEvent, (MoveItemEventHandler)Delegate.Remove(moveItemEventHandler2, (Delegate)value), moveItemEventHandler2);
                }
                while (moveItemEventHandler != moveItemEventHandler2);
            }
        }

        protected void raise_MoveItemDown(UserListWaypointItem_t value0)
        {
            MoveItemEventHandler moveItemEventHandler = this.MoveItemDownEvent;
            if (moveItemEventHandler != null)
            {
                moveItemEventHandler(value0);
            }
        }

        /// <summary>
        /// The day-insertion events forward the day list id unchanged from HandleDayAddedAfterDay
        /// and HandleDayAddedBeforeDay.
        /// </summary>
        public event AddDayAfterDayHandler DayAddedAfterDay
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AddDayAfterDayHandler addDayAfterDayHandler = this.DayAddedAfterDayEvent;
                AddDayAfterDayHandler addDayAfterDayHandler2;
                do
                {
                    addDayAfterDayHandler2 = addDayAfterDayHandler;
                    addDayAfterDayHandler = Interlocked.CompareExchange<AddDayAfterDayHandler>(ref this.DayAddedAfterDayEvent, (AddDayAfterDayHandler)Delegate.Combine(addDayAfterDayHandler2, (Delegate)value), addDayAfterDayHandler2);
                }
                while (addDayAfterDayHandler != addDayAfterDayHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AddDayAfterDayHandler addDayAfterDayHandler = this.DayAddedAfterDayEvent;
                AddDayAfterDayHandler addDayAfterDayHandler2;
                do
                {
                    addDayAfterDayHandler2 = addDayAfterDayHandler;
                    addDayAfterDayHandler = Interlocked.CompareExchange<AddDayAfterDayHandler>(ref this.DayAddedAfterDayEvent, (AddDayAfterDayHandler)Delegate.Remove(addDayAfterDayHandler2, (Delegate)value), addDayAfterDayHandler2);
                }
                while (addDayAfterDayHandler != addDayAfterDayHandler2);
            }
        }

        protected void raise_DayAddedAfterDay(int value0)
        {
            AddDayAfterDayHandler addDayAfterDayHandler = this.DayAddedAfterDayEvent;
            if (addDayAfterDayHandler != null)
            {
                addDayAfterDayHandler(value0);
            }
        }

        public event AddDayBeforeDayHandler DayAddedBeforeDay
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AddDayBeforeDayHandler addDayBeforeDayHandler = this.DayAddedBeforeDayEvent;
                AddDayBeforeDayHandler addDayBeforeDayHandler2;
                do
                {
                    addDayBeforeDayHandler2 = addDayBeforeDayHandler;
                    addDayBeforeDayHandler = Interlocked.CompareExchange<AddDayBeforeDayHandler>(ref this.DayAddedBeforeDayEvent, (AddDayBeforeDayHandler)Delegate.Combine(addDayBeforeDayHandler2, (Delegate)value), addDayBeforeDayHandler2);
                }
                while (addDayBeforeDayHandler != addDayBeforeDayHandler2);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AddDayBeforeDayHandler addDayBeforeDayHandler = this.DayAddedBeforeDayEvent;
                AddDayBeforeDayHandler addDayBeforeDayHandler2;
                do
                {
                    addDayBeforeDayHandler2 = addDayBeforeDayHandler;
                    addDayBeforeDayHandler = Interlocked.CompareExchange<AddDayBeforeDayHandler>(ref this.DayAddedBeforeDayEvent, (AddDayBeforeDayHandler)Delegate.Remove(addDayBeforeDayHandler2, (Delegate)value), addDayBeforeDayHandler2);
                }
                while (addDayBeforeDayHandler != addDayBeforeDayHandler2);
            }
        }

        protected void raise_DayAddedBeforeDay(int value0)
        {
            AddDayBeforeDayHandler addDayBeforeDayHandler = this.DayAddedBeforeDayEvent;
            if (addDayBeforeDayHandler != null)
            {
                addDayBeforeDayHandler(value0);
            }
        }

        /// <summary>
        /// The recent-trip list operations below pass straight to mRecentTripsPanel; this control
        /// keeps no list of its own.
        /// </summary>
        public void AddTripToRecentTripsList(object aTrip)
        {
            this.mRecentTripsPanel.AddTripToList(aTrip);
        }

        public void AddRangeOfTripsToRecentTripsList(ListBox.ObjectCollection aTripCollection)
        {
            this.mRecentTripsPanel.AddRangeOfTripsToList(aTripCollection);
        }

        public void RemoveTripFromRecentTripsList(object aTrip)
        {
            this.mRecentTripsPanel.RemoveTripFromList(aTrip);
        }

        public void ClearTripsFromRecentTripsList()
        {
            this.mRecentTripsPanel.ClearTripsList();
        }

        /// <summary>
        /// Switches to the recent-trips page by hiding the create panel and Continue and showing
        /// the list and the Open button, then checks the matching radio so the radios agree with
        /// the page when this is called from code instead of a click.
        /// </summary>
        public void ShowRecentTripPanel()
        {
            this.mTripPlannerCreateTripPanel.Visible = false;
            this.mRecentTripsPanel.Visible = true;
            this.mContinueButton.Visible = false;
            this.mOpenRecentTripButton.Visible = true;
            this.mRecentTripsRadio.Checked = true;
        }

        /// <summary>
        /// Mirror of ShowRecentTripPanel for the new-trip page, checking the new-trip radio
        /// instead.
        /// </summary>
        public void ShowStartTripPanel()
        {
            this.mTripPlannerCreateTripPanel.Visible = true;
            this.mRecentTripsPanel.Visible = false;
            this.mContinueButton.Visible = true;
            this.mOpenRecentTripButton.Visible = false;
            this.mNewTripRadio.Checked = true;
        }

        /// <summary>
        /// Passes each stored pick through KeepPick with null, the same step
        /// HandleLocationTextBoxChanged takes for a single box; the two waypoint handles are not
        /// reset here.
        /// </summary>
        public void ClearTripScoredResults()
        {
            this.mDestinationTripScoredResult = KeepPick(this.mDestinationTripScoredResult, null);
            this.mStartingLocationTripScoredResult = KeepPick(this.mStartingLocationTripScoredResult, null);
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, so this works before
        /// the control is shown. Example of nesting: two calls move the count from 0 to 1 to 2, but
        /// WM_SETREDRAW is sent only on the first.
        /// </summary>
        public unsafe void SuspendDrawing()
        {
            // Only the outermost call suspends layout and turns redraw off; inner calls only raise
            // the count.
            if (this.mSuspendCount == 0)
            {
                this.SuspendLayout();
                IntPtr handle = this.Handle;
                Module1.SendMessageW((WindowHandle*)handle.ToPointer(), WM_SETREDRAW, 0u, 0);
            }
            this.mSuspendCount = this.mSuspendCount + 1;
        }

        /// <summary>
        /// Continuing the example, the first resume moves the count from 2 to 1 and changes nothing
        /// on screen; the second moves it from 1 to 0, resumes layout, turns redraw back on and
        /// refreshes.
        /// </summary>
        public unsafe void ResumeDrawing()
        {
            int suspendCount = this.mSuspendCount - 1;
            this.mSuspendCount = suspendCount;
            // Testing <= rather than == means an unmatched resume, taking the count from 0 to -1,
            // still restores drawing; the reset to 0 below then makes the next suspend the
            // outermost again.
            if (suspendCount <= 0)
            {
                this.ResumeLayout();
                IntPtr handle = this.Handle;
                Module1.SendMessageW((WindowHandle*)handle.ToPointer(), WM_SETREDRAW, 1u, 0);
                // Turning redraw back on does not by itself repaint, so Refresh repaints the
                // control and its children to show every change made while redraw was off.
                this.Refresh();
                this.mSuspendCount = 0;
            }
        }

        /// <summary>
        /// The text, flag, date and number properties below read and write their labels and child
        /// panels directly; nothing is cached here, so a getter returns what the child control
        /// holds at that moment.
        /// </summary>
        public string TripName
        {
            get { return this.mTripNameLabel.Text; }
            set { this.mTripNameLabel.Text = value; }
        }

        public string WizardPageTitle
        {
            get { return this.mPageLabel.Text; }
            set { this.mPageLabel.Text = value; }
        }

        public bool UseDates
        {
            get { return this.mTripPlannerCreateTripPanel.UseDates; }
            set { this.mTripPlannerCreateTripPanel.UseDates = value; }
        }

        public bool IsRoundTrip
        {
            get { return this.mTripPlannerCreateTripPanel.IsRoundTrip; }
            set { this.mTripPlannerCreateTripPanel.IsRoundTrip = value; }
        }

        public bool AddToExistingTrip
        {
            get { return this.mTripPlannerAddDestinationPanel.AddToExistingTrip; }
            set { this.mTripPlannerAddDestinationPanel.AddToExistingTrip = value; }
        }

        /// <summary>
        /// Maps to the Enabled state of mAddDestinationButton in the title row.
        /// </summary>
        public bool AddHubEnabled
        {
            get { return this.mAddDestinationButton.Enabled; }
            set { this.mAddDestinationButton.Enabled = value; }
        }

        /// <summary>
        /// Values pass straight to the create-trip panel; no range or ordering checks on hours,
        /// days or dates are made in this control.
        /// </summary>
        public decimal MaximumTravelHours
        {
            get { return this.mTripPlannerCreateTripPanel.MaximumTravelHours; }
            set { this.mTripPlannerCreateTripPanel.MaximumTravelHours = value; }
        }

        public DateTime ReturnDate
        {
            get { return this.mTripPlannerCreateTripPanel.ReturnDate; }
            set { this.mTripPlannerCreateTripPanel.ReturnDate = value; }
        }

        public DateTime DepartureDate
        {
            get { return this.mTripPlannerCreateTripPanel.DepartureDate; }
            set { this.mTripPlannerCreateTripPanel.DepartureDate = value; }
        }

        public decimal NumberOfDays
        {
            get { return this.mTripPlannerCreateTripPanel.NumberOfDays; }
            set { this.mTripPlannerCreateTripPanel.NumberOfDays = value; }
        }

        public string DestinationText
        {
            get { return this.mTripPlannerAddDestinationPanel.DestinationText; }
            set { this.mTripPlannerAddDestinationPanel.DestinationText = value; }
        }

        public string StartingLocationText
        {
            get { return this.mTripPlannerAddDestinationPanel.StartingLocationText; }
            set { this.mTripPlannerAddDestinationPanel.StartingLocationText = value; }
        }

        /// <summary>
        /// A waypoint given as the trip's end (or start) is kept as a copy and shown by its name
        /// in place of the search box.
        /// </summary>
        public unsafe WaypointId_t* Destination
        {
            // Returns whatever the handle holds at the moment, which is null after a reset; a
            // later set or an edit of the destination box replaces or clears it.
            get { return (WaypointId_t*)this.mDestination; }
            set
            {
                // A null value empties the handle; a non-null one stores a fresh copy, so the
                // pointer passed in is not kept.
                this.mDestination.Reset(value != null ? Module1.CopyWaypointId(value) : null);
                // Setting null leaves the label text as it was; only a real waypoint updates the
                // label, with its name.
                if (value != null)
                    this.mTripPlannerAddDestinationPanel.SetDestinationLabelText(WaypointTag_t.Waypoint(value).Name);
            }
        }

        public unsafe WaypointId_t* StartingLocation
        {
            get { return (WaypointId_t*)this.mStartingLocation; }
            set
            {
                // The same copy-or-empty rule as the Destination setter, applied to the
                // starting-location handle.
                this.mStartingLocation.Reset(value != null ? Module1.CopyWaypointId(value) : null);
                // As with Destination, the label changes only when a waypoint is given.
                if (value != null)
                    this.mTripPlannerAddDestinationPanel.SetStartingLocationLabelText(WaypointTag_t.Waypoint(value).Name);
            }
        }

        /// <summary>
        /// Read-only from outside; written only by HandleQuickSearchItemClicked and by the KeepPick
        /// calls in this class.
        /// </summary>
        public ScoredResult_t DestinationTripScoredResult
        {
            get { return this.mDestinationTripScoredResult; }
        }

        public ScoredResult_t StartingLocationTripScoredResult
        {
            get { return this.mStartingLocationTripScoredResult; }
        }

        /// <summary>
        /// Typed as ValueType so that null can mean no profile; BuildAddToTripData uses that null
        /// to decide whether flight or airport data goes into the payload.
        /// </summary>
        public ValueType ActivityProfile
        {
            get { return this.mTripPlannerAddDestinationPanel.ActivityProfile; }
            set { this.mTripPlannerAddDestinationPanel.ActivityProfile = value; }
        }

        /// <summary>
        /// Selection in the recent-trips list; HandleOpenRecentTripButtonClicked treats an index of
        /// -1 as nothing selected.
        /// </summary>
        public int SelectedTripIndex
        {
            get { return this.mRecentTripsPanel.SelectedTripIndex; }
            set { this.mRecentTripsPanel.SelectedTripIndex = value; }
        }

        public object SelectedTrip
        {
            get { return this.mRecentTripsPanel.SelectedTrip; }
            set { this.mRecentTripsPanel.SelectedTrip = value; }
        }

        public ListBox.ObjectCollection TripItemsList
        {
            get { return this.mRecentTripsPanel.TripItemsList; }
        }

        public TripPlannerAddDestinationPanel_t TripPlannerAddDestinationPanel
        {
            get { return this.mTripPlannerAddDestinationPanel; }
        }

        /// <summary>
        /// Shows or hides the new-or-recent radio row; HandleBackButtonClicked sets it from
        /// Module1.IsRecentTripsAllowed.
        /// </summary>
        public bool ShowRecentTrips
        {
            get { return this.mNewOrRecentPanel.Visible; }
            set { this.mNewOrRecentPanel.Visible = value; }
        }

        /// <summary>
        /// With a true argument the order is: release managed resources, then base disposal, then
        /// the starting-location handle, then the destination handle. Each later step sits in a
        /// finally, so it still runs if an earlier one throws, and the return inside the try does
        /// not skip these finally blocks.
        /// </summary>
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.ReleaseManagedResources();
                    return;
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.mStartingLocation).Dispose();
                        }
                        finally
                        {
                            ((IDisposable)this.mDestination).Dispose();
                        }
                    }
                }
            }
            // Reached only with a false argument, where the handles are left alone and only the
            // base cleanup runs.
            base.Dispose(false);
        }

        /// <summary>
        /// Builds the control tree: children are created, every container's layout is suspended,
        /// each control gets its localized resources by name plus its click handler, and the
        /// layouts then resume. The wizard row holds Open Recent, Add To Trip, Continue, Cancel and
        /// Back in columns 0 to 4. The outer table puts the banner, header and new-or-recent rows
        /// at 0 to 2, with both the wizard panel and the itinerary footer in row 4. The minimum
        /// size of 330 by 0 fixes only the width.
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(TripPlannerAssistantPanel_t));
            this.mCancelButton = new Button();
            this.mContinueButton = new Button();
            this.mAddToTripButton = new Button();
            this.mWizardButtonPanel = new Panel();
            this.mWizardButtonsLayout = new TableLayoutPanel();
            this.mOpenRecentTripButton = new Button();
            this.mBackButton = new Button();
            this.mItineraryFooter = new Panel();
            this.mExitLayout = new TableLayoutPanel();
            this.mExitButton = new Button();
            this.mAddDestinationButton = new Button();
            this.mTableLayoutPanel = new TableLayoutPanel();
            this.mBannerPanel = new TableLayoutPanel();
            this.mBannerLogoImagePanel = new Panel();
            this.mBannerImagePanel = new Panel();
            this.mPageLabel = new Label();
            this.mTripPlannerLabel = new Label();
            this.mHeaderLayout = new TableLayoutPanel();
            this.mTitleLogoImagePanel = new Panel();
            this.mTitleImagePanel = new Panel();
            this.mTitleTableLayoutPanel = new TableLayoutPanel();
            this.mTripNameLabel = new EditableLabel_t();
            this.mHeaderMenu = new MenuStrip();
            this.mViewToolStripMenuItem = new ToolStripMenuItem();
            this.mHubViewToolStripMenuItem = new ToolStripMenuItem();
            this.mFlatViewToolStripMenuItem = new ToolStripMenuItem();
            this.mNewOrRecentPanel = new Panel();
            this.mNewRecentLayout = new TableLayoutPanel();
            this.mNewTripRadio = new RadioButton();
            this.mRecentTripsRadio = new RadioButton();
            this.mWizardButtonPanel.SuspendLayout();
            this.mWizardButtonsLayout.SuspendLayout();
            this.mItineraryFooter.SuspendLayout();
            this.mExitLayout.SuspendLayout();
            this.mTableLayoutPanel.SuspendLayout();
            this.mBannerPanel.SuspendLayout();
            this.mBannerImagePanel.SuspendLayout();
            this.mHeaderLayout.SuspendLayout();
            this.mTitleImagePanel.SuspendLayout();
            this.mTitleTableLayoutPanel.SuspendLayout();
            this.mHeaderMenu.SuspendLayout();
            this.mNewOrRecentPanel.SuspendLayout();
            this.mNewRecentLayout.SuspendLayout();
            this.SuspendLayout();
            resourceManager.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.AutoEllipsis = true;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += this.HandleCancelButtonClicked;
            resourceManager.ApplyResources(this.mContinueButton, "mContinueButton");
            this.mContinueButton.AutoEllipsis = true;
            this.mContinueButton.Name = "mContinueButton";
            this.mContinueButton.UseVisualStyleBackColor = true;
            this.mContinueButton.Click += this.HandleContinueButtonClicked;
            resourceManager.ApplyResources(this.mAddToTripButton, "mAddToTripButton");
            this.mAddToTripButton.AutoEllipsis = true;
            this.mAddToTripButton.Name = "mAddToTripButton";
            this.mAddToTripButton.UseVisualStyleBackColor = true;
            this.mAddToTripButton.Click += this.HandleAddToTripButtonClicked;
            resourceManager.ApplyResources(this.mWizardButtonPanel, "mWizardButtonPanel");
            this.mWizardButtonPanel.BackColor = SystemColors.Control;
            this.mWizardButtonPanel.BorderStyle = BorderStyle.FixedSingle;
            this.mWizardButtonPanel.Controls.Add(this.mWizardButtonsLayout);
            this.mWizardButtonPanel.Name = "mWizardButtonPanel";
            resourceManager.ApplyResources(this.mWizardButtonsLayout, "mWizardButtonsLayout");
            this.mWizardButtonsLayout.Controls.Add(this.mAddToTripButton, 1, 0);
            this.mWizardButtonsLayout.Controls.Add(this.mCancelButton, 3, 0);
            this.mWizardButtonsLayout.Controls.Add(this.mContinueButton, 2, 0);
            this.mWizardButtonsLayout.Controls.Add(this.mOpenRecentTripButton, 0, 0);
            this.mWizardButtonsLayout.Controls.Add(this.mBackButton, 4, 0);
            this.mWizardButtonsLayout.Name = "mWizardButtonsLayout";
            resourceManager.ApplyResources(this.mOpenRecentTripButton, "mOpenRecentTripButton");
            this.mOpenRecentTripButton.AutoEllipsis = true;
            this.mOpenRecentTripButton.Name = "mOpenRecentTripButton";
            this.mOpenRecentTripButton.UseVisualStyleBackColor = true;
            this.mOpenRecentTripButton.Click += this.HandleOpenRecentTripButtonClicked;
            resourceManager.ApplyResources(this.mBackButton, "mBackButton");
            this.mBackButton.AutoEllipsis = true;
            this.mBackButton.Name = "mBackButton";
            this.mBackButton.UseVisualStyleBackColor = true;
            this.mBackButton.Click += this.HandleBackButtonClicked;
            resourceManager.ApplyResources(this.mItineraryFooter, "mItineraryFooter");
            this.mItineraryFooter.BackColor = SystemColors.Control;
            this.mItineraryFooter.BorderStyle = BorderStyle.FixedSingle;
            this.mItineraryFooter.Controls.Add(this.mExitLayout);
            this.mItineraryFooter.Name = "mItineraryFooter";
            resourceManager.ApplyResources(this.mExitLayout, "mExitLayout");
            this.mExitLayout.Controls.Add(this.mExitButton, 0, 0);
            this.mExitLayout.Name = "mExitLayout";
            resourceManager.ApplyResources(this.mExitButton, "mExitButton");
            this.mExitButton.AutoEllipsis = true;
            this.mExitButton.Name = "mExitButton";
            this.mExitButton.UseVisualStyleBackColor = true;
            this.mExitButton.Click += this.HandleExitButtonClick;
            resourceManager.ApplyResources(this.mAddDestinationButton, "mAddDestinationButton");
            this.mAddDestinationButton.Name = "mAddDestinationButton";
            this.mAddDestinationButton.UseVisualStyleBackColor = true;
            this.mTableLayoutPanel.BackColor = Color.White;
            resourceManager.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mBannerPanel, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mHeaderLayout, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mWizardButtonPanel, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.mItineraryFooter, 0, 4);
            this.mTableLayoutPanel.Controls.Add(this.mNewOrRecentPanel, 0, 2);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            resourceManager.ApplyResources(this.mBannerPanel, "mBannerPanel");
            this.mTableLayoutPanel.SetColumnSpan(this.mBannerPanel, 2);
            this.mBannerPanel.Controls.Add(this.mBannerLogoImagePanel, 0, 0);
            this.mBannerPanel.Controls.Add(this.mBannerImagePanel, 1, 0);
            this.mBannerPanel.Name = "mBannerPanel";
            resourceManager.ApplyResources(this.mBannerLogoImagePanel, "mBannerLogoImagePanel");
            this.mBannerLogoImagePanel.Name = "mBannerLogoImagePanel";
            resourceManager.ApplyResources(this.mBannerImagePanel, "mBannerImagePanel");
            this.mBannerImagePanel.Controls.Add(this.mPageLabel);
            this.mBannerImagePanel.Controls.Add(this.mTripPlannerLabel);
            this.mBannerImagePanel.Name = "mBannerImagePanel";
            resourceManager.ApplyResources(this.mPageLabel, "mPageLabel");
            this.mPageLabel.BackColor = Color.Transparent;
            this.mPageLabel.ForeColor = Color.White;
            this.mPageLabel.Name = "mPageLabel";
            resourceManager.ApplyResources(this.mTripPlannerLabel, "mTripPlannerLabel");
            this.mTripPlannerLabel.BackColor = Color.Transparent;
            this.mTripPlannerLabel.ForeColor = Color.White;
            this.mTripPlannerLabel.Name = "mTripPlannerLabel";
            resourceManager.ApplyResources(this.mHeaderLayout, "mHeaderLayout");
            this.mHeaderLayout.BackColor = SystemColors.ControlDark;
            this.mHeaderLayout.Controls.Add(this.mTitleLogoImagePanel, 0, 0);
            this.mHeaderLayout.Controls.Add(this.mTitleImagePanel, 1, 0);
            this.mHeaderLayout.Name = "mHeaderLayout";
            resourceManager.ApplyResources(this.mTitleLogoImagePanel, "mTitleLogoImagePanel");
            this.mTitleLogoImagePanel.Name = "mTitleLogoImagePanel";
            resourceManager.ApplyResources(this.mTitleImagePanel, "mTitleImagePanel");
            this.mTitleImagePanel.Controls.Add(this.mTitleTableLayoutPanel);
            this.mTitleImagePanel.Name = "mTitleImagePanel";
            this.mTitleTableLayoutPanel.BackColor = Color.Transparent;
            this.mTitleTableLayoutPanel.Controls.Add(this.mTripNameLabel, 0, 0);
            this.mTitleTableLayoutPanel.Controls.Add(this.mAddDestinationButton, 1, 0);
            this.mTitleTableLayoutPanel.Controls.Add(this.mHeaderMenu, 2, 0);
            resourceManager.ApplyResources(this.mTitleTableLayoutPanel, "mTitleTableLayoutPanel");
            this.mTitleTableLayoutPanel.Name = "mTitleTableLayoutPanel";
            resourceManager.ApplyResources(this.mTripNameLabel, "mTripNameLabel");
            this.mTripNameLabel.AutoEllipsis = true;
            this.mTripNameLabel.ForeColor = SystemColors.Window;
            this.mTripNameLabel.Name = "mTripNameLabel";
            resourceManager.ApplyResources(this.mHeaderMenu, "mHeaderMenu");
            this.mHeaderMenu.BackColor = Color.Transparent;
            this.mHeaderMenu.GripMargin = new Padding(0);
            this.mHeaderMenu.Items.AddRange(new ToolStripItem[] { this.mViewToolStripMenuItem });
            this.mHeaderMenu.Name = "mHeaderMenu";
            this.mViewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.mHubViewToolStripMenuItem, this.mFlatViewToolStripMenuItem });
            resourceManager.ApplyResources(this.mViewToolStripMenuItem, "mViewToolStripMenuItem");
            this.mViewToolStripMenuItem.Name = "mViewToolStripMenuItem";
            this.mViewToolStripMenuItem.Padding = new Padding(0);
            resourceManager.ApplyResources(this.mHubViewToolStripMenuItem, "mHubViewToolStripMenuItem");
            this.mHubViewToolStripMenuItem.Name = "mHubViewToolStripMenuItem";
            resourceManager.ApplyResources(this.mFlatViewToolStripMenuItem, "mFlatViewToolStripMenuItem");
            this.mFlatViewToolStripMenuItem.Name = "mFlatViewToolStripMenuItem";
            resourceManager.ApplyResources(this.mNewOrRecentPanel, "mNewOrRecentPanel");
            this.mNewOrRecentPanel.BackColor = Color.White;
            this.mNewOrRecentPanel.Controls.Add(this.mNewRecentLayout);
            this.mNewOrRecentPanel.Name = "mNewOrRecentPanel";
            resourceManager.ApplyResources(this.mNewRecentLayout, "mNewRecentLayout");
            this.mNewRecentLayout.Controls.Add(this.mNewTripRadio, 0, 0);
            this.mNewRecentLayout.Controls.Add(this.mRecentTripsRadio, 0, 0);
            this.mNewRecentLayout.Name = "mNewRecentLayout";
            resourceManager.ApplyResources(this.mNewTripRadio, "mNewTripRadio");
            this.mNewTripRadio.Checked = true;
            this.mNewTripRadio.Name = "mNewTripRadio";
            this.mNewTripRadio.TabStop = true;
            this.mNewTripRadio.UseVisualStyleBackColor = true;
            this.mNewTripRadio.Click += this.HandleNewTripRadioClicked;
            resourceManager.ApplyResources(this.mRecentTripsRadio, "mRecentTripsRadio");
            this.mRecentTripsRadio.Name = "mRecentTripsRadio";
            this.mRecentTripsRadio.TabStop = true;
            this.mRecentTripsRadio.UseVisualStyleBackColor = true;
            this.mRecentTripsRadio.Click += this.HandleRecentTripRadioClicked;
            resourceManager.ApplyResources((object)this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            Size size = new Size(330, 0);
            this.MinimumSize = size;
            this.Name = "TripPlannerAssistantPanel_t";
            this.VisibleChanged += this.HandleVisibleChanged;
            this.mWizardButtonPanel.ResumeLayout(false);
            this.mWizardButtonPanel.PerformLayout();
            this.mWizardButtonsLayout.ResumeLayout(false);
            this.mWizardButtonsLayout.PerformLayout();
            this.mItineraryFooter.ResumeLayout(false);
            this.mItineraryFooter.PerformLayout();
            this.mExitLayout.ResumeLayout(false);
            this.mExitLayout.PerformLayout();
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.mBannerPanel.ResumeLayout(false);
            this.mBannerImagePanel.ResumeLayout(false);
            this.mBannerImagePanel.PerformLayout();
            this.mHeaderLayout.ResumeLayout(false);
            this.mTitleImagePanel.ResumeLayout(false);
            this.mTitleTableLayoutPanel.ResumeLayout(false);
            this.mTitleTableLayoutPanel.PerformLayout();
            this.mHeaderMenu.ResumeLayout(false);
            this.mHeaderMenu.PerformLayout();
            this.mNewOrRecentPanel.ResumeLayout(false);
            this.mNewOrRecentPanel.PerformLayout();
            this.mNewRecentLayout.ResumeLayout(false);
            this.mNewRecentLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Subscribed only while this control is visible. The height is recalculated from the
        /// add-destination panel first, then the width copies the parent's so the control spans it.
        /// </summary>
        protected void HandleParentSizeChanged(object aSender, EventArgs aArgs)
        {
            this.RecalculateHeight();
            this.Width = this.Parent.Width;
        }

        /// <summary>
        /// Hides any earlier validation tooltip before validating again, so a stale message is not
        /// left over the fields.
        /// </summary>
        protected void HandleAddToTripButtonClicked(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            // When validation fails nothing is raised and the button states stay as they are.
            if (!this.ValidateTrip())
                return;

            TripPlannerAddToTripTag_t addToTripData = this.BuildAddToTripData();
            // The buttons change before the event is raised, so a handler already sees Cancel
            // shown and Back hidden.
            this.mCancelButton.Visible = true;
            this.mBackButton.Visible = false;
            this.raise_AddToTrip((object)this, addToTripData);
        }

        /// <summary>
        /// Only hides the tooltip and forwards the click with this panel as sender; any page change
        /// is left to subscribers.
        /// </summary>
        protected void HandleCancelButtonClicked(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            this.raise_CancelButtonClicked((object)this, aArgs);
        }

        /// <summary>
        /// Returns from the add-destination page to the create-trip page; the batch of visibility
        /// changes is wrapped in a suspend and resume pair so it repaints once.
        /// </summary>
        protected void HandleBackButtonClicked(object aSender, EventArgs aArgs)
        {
            this.SuspendDrawing();
            this.mTripPlannerCreateTripPanel.Visible = true;
            this.mTripPlannerAddDestinationPanel.Visible = false;
            // The new-or-recent row comes back only if Module1 reports that recent trips are
            // allowed.
            this.mNewOrRecentPanel.Visible = Module1.IsRecentTripsAllowed();
            this.mAddToTripButton.Visible = false;
            this.mCancelButton.Visible = true;
            this.mContinueButton.Visible = true;
            this.mBackButton.Visible = false;
            // Undoes any growth RecalculateHeight applied while the add-destination page was
            // shown.
            this.Height = this.mOriginalControlHeight;
            this.ResumeDrawing();
        }

        /// <summary>
        /// A location whose box shows again (its pick reverted) has no pick: the waypoint given and
        /// the search result kept for it go.
        /// </summary>
        protected unsafe void HandleLocationTextBoxChanged(object aSender, EventArgs aArgs)
        {
            // Any edit drops the earlier pick for the box it came from; a sender other than the
            // two location boxes only hides the tooltip.
            this.mErrorToolTip.Hide((IWin32Window)this);
            if (aSender == this.mTripPlannerAddDestinationPanel.StartingLocationTextBox)
            {
                // With the handle empty, BuildAddToTripData leaves the payload's StartingLocation
                // unset.
                this.mStartingLocation.Reset(null);
                this.mStartingLocationTripScoredResult = KeepPick(this.mStartingLocationTripScoredResult, null);
            }
            else if (aSender == this.mTripPlannerAddDestinationPanel.DestinationTextBox)
            {
                // The same reset for the destination box, after which BuildAddToTripData leaves
                // Destination unset.
                this.mDestination.Reset(null);
                this.mDestinationTripScoredResult = KeepPick(this.mDestinationTripScoredResult, null);
            }
        }

        /// <summary>
        /// Typing in a location box dismisses the validation tooltip without touching the picks.
        /// </summary>
        protected void HandleLocationTextBoxKeyUp(object aSender, KeyEventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
        }

        /// <summary>
        /// Stores the result only when the quick search is attached to one of the two location
        /// boxes; the event is forwarded in every case, including a null result.
        /// </summary>
        protected void HandleQuickSearchItemClicked(object aSender, ScoredResult_t aResult)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            if (aResult != null)
            {
                // The quick search is shared, so its current SearchTextBox shows which box the
                // pick belongs to; the comparison is by reference.
                if ((object)Module1.GetQuickSearch().SearchTextBox == (object)this.mTripPlannerAddDestinationPanel.StartingLocationTextBox || (object)Module1.GetQuickSearch().SearchTextBox == (object)this.mTripPlannerAddDestinationPanel.DestinationTextBox)
                {
                    // The starting location is tested first; the outer test guarantees that one of
                    // the two branches matches.
                    if ((object)Module1.GetQuickSearch().SearchTextBox == (object)this.mTripPlannerAddDestinationPanel.StartingLocationTextBox)
                        this.mStartingLocationTripScoredResult = KeepPick(this.mStartingLocationTripScoredResult, aResult);
                    else if ((object)Module1.GetQuickSearch().SearchTextBox == (object)this.mTripPlannerAddDestinationPanel.DestinationTextBox)
                        this.mDestinationTripScoredResult = KeepPick(this.mDestinationTripScoredResult, aResult);
                }
            }
            // Forwarded with the quick search's sender rather than this panel.
            this.raise_QuickSearchItemClicked(aSender, aResult);
        }

        /// <summary>
        /// Only hides the tooltip, then passes the quick search's selection change on unchanged.
        /// </summary>
        protected void HandleSearchSelectedIndexChanged(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            this.raise_SearchSelectedIndexChanged(aSender, aArgs);
        }

        /// <summary>
        /// Subscribes to the parent's SizeChanged while visible and unsubscribes when hidden, so a
        /// hidden panel is not resized; removal with a new EventHandler works because delegates
        /// compare equal by target and method.
        /// </summary>
        protected void HandleVisibleChanged(object aSender, EventArgs aArgs)
        {
            // The tooltip is checked for null here before hiding, unlike in the other handlers.
            ToolTip errorToolTip = this.mErrorToolTip;
            if (errorToolTip != null)
                errorToolTip.Hide((IWin32Window)this);
            if (!this.Visible)
            {
                if (this.Parent != null)
                    this.Parent.SizeChanged -= new EventHandler(this.HandleParentSizeChanged);
            }
            else
            {
                // Becoming visible with no parent subscribes to nothing.
                if (this.Parent == null)
                    return;
                this.Parent.SizeChanged += new EventHandler(this.HandleParentSizeChanged);
            }
        }

        /// <summary>
        /// Hides the tooltip, then forwards the Exit click with this panel as sender.
        /// </summary>
        protected void HandleExitButtonClick(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            this.raise_ExitButtonClicked((object)this, aArgs);
        }

        /// <summary>
        /// Opens the settings dialog seeded with either dates or a day count, depending on
        /// UseDates; both constructors also receive the trip name, maximum hours and the round-trip
        /// flag.
        /// </summary>
        protected void HandleTripSettingsButtonClicked(object aSender, EventArgs aArgs)
        {
            TripPlannerTripSettingsForm_t tripPlannerTripSettingsFormT;
            if (this.UseDates)
            {
                decimal maximumTravelHours = this.MaximumTravelHours;
                DateTime dateTime1 = this.ReturnDate;
                DateTime dateTime2 = this.DepartureDate;
                tripPlannerTripSettingsFormT = new TripPlannerTripSettingsForm_t(Module1.GetApplication().MainWindowHandle, this.TripName, dateTime2, dateTime1, maximumTravelHours, this.IsRoundTrip);
            }
            else
            {
                decimal maximumTravelHours = this.MaximumTravelHours;
                decimal numberOfDays = this.NumberOfDays;
                tripPlannerTripSettingsFormT = new TripPlannerTripSettingsForm_t(Module1.GetApplication().MainWindowHandle, this.TripName, numberOfDays, maximumTravelHours, this.IsRoundTrip);
            }
            // Any result other than OK leaves every setting unchanged.
            if (tripPlannerTripSettingsFormT.ShowDialog() != DialogResult.OK)
                return;
            // On OK every value is copied back, including those the chosen constructor was not
            // given, and UseDates is written last.
            this.TripName = tripPlannerTripSettingsFormT.TripName;
            DateTime departureDate = tripPlannerTripSettingsFormT.DepartureDate;
            this.DepartureDate = departureDate;
            DateTime returnDate = tripPlannerTripSettingsFormT.ReturnDate;
            this.ReturnDate = returnDate;
            decimal maximumTravelHours1 = tripPlannerTripSettingsFormT.MaximumTravelHours;
            this.MaximumTravelHours = maximumTravelHours1;
            this.IsRoundTrip = tripPlannerTripSettingsFormT.IsRoundTrip;
            decimal numberOfDays1 = tripPlannerTripSettingsFormT.NumberOfDays;
            this.NumberOfDays = numberOfDays1;
            this.UseDates = tripPlannerTripSettingsFormT.UseDates;
        }

        /// <summary>
        /// Same page switch as ShowStartTripPanel but without setting Checked, since a clicked
        /// radio button checks itself.
        /// </summary>
        protected void HandleNewTripRadioClicked(object aSender, EventArgs aArgs)
        {
            this.SuspendDrawing();
            this.mContinueButton.Visible = true;
            this.mTripPlannerCreateTripPanel.Visible = true;
            this.mRecentTripsPanel.Visible = false;
            this.mOpenRecentTripButton.Visible = false;
            this.ResumeDrawing();
        }

        /// <summary>
        /// Recent-trips counterpart of HandleNewTripRadioClicked, matching ShowRecentTripPanel
        /// minus the Checked assignment.
        /// </summary>
        protected void HandleRecentTripRadioClicked(object aSender, EventArgs aArgs)
        {
            this.SuspendDrawing();
            this.mContinueButton.Visible = false;
            this.mTripPlannerCreateTripPanel.Visible = false;
            this.mRecentTripsPanel.Visible = true;
            this.mOpenRecentTripButton.Visible = true;
            this.ResumeDrawing();
        }

        protected void HandleOpenRecentTripButtonClicked(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            // An index of -1 means no trip is selected, and the button then does nothing.
            if (this.mRecentTripsPanel.SelectedTripIndex == -1)
                return;
            // The selected trip object, not this panel, is passed as sender.
            this.raise_OpenRecentTrip(this.mRecentTripsPanel.SelectedTrip, aArgs);
        }

        protected void HandleRecentTripsListBoxDoubleClicked(object aSender, EventArgs aArgs)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            // Forwards the double-clicked control itself as sender, without checking whether a
            // trip is selected.
            this.raise_OpenRecentTrip(aSender, aArgs);
        }

        /// <summary>
        /// Hides the tooltip and forwards the drop as received.
        /// </summary>
        protected void HandleItemDropped(TripPlannerDayList_t aSender, object aItem)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            this.raise_ItemDropped(aSender, aItem);
        }

        /// <summary>
        /// Hides the tooltip and forwards the deletion as received.
        /// </summary>
        protected void HandleWaypointItemDeleted(TripPlannerDayList_t aSender, UserListWaypointItem_t aItem)
        {
            this.mErrorToolTip.Hide((IWin32Window)this);
            this.raise_WaypointItemDeleted(aSender, aItem);
        }

        /// <summary>
        /// Move requests are forwarded without hiding the tooltip, unlike the drop and delete
        /// handlers.
        /// </summary>
        protected void HandleMoveItemUp(UserListWaypointItem_t aSender)
        {
            this.raise_MoveItemUp(aSender);
        }

        protected void HandleMoveItemDown(UserListWaypointItem_t aSender)
        {
            this.raise_MoveItemDown(aSender);
        }

        /// <summary>
        /// Ctrl+Z undoes and Ctrl+Shift+Z redoes through the user data editor; any other key, or Z
        /// without Ctrl, is ignored. Alt is not checked, so Ctrl+Alt+Z also counts.
        /// </summary>
        protected void HandleKeyDown(object NotUsed1, KeyEventArgs aArgs)
        {
            if (!aArgs.Control || aArgs.KeyCode != Keys.Z)
                return;
            if (aArgs.Shift)
                Module1.GetUserDataEditor().Redo();
            else
                Module1.GetUserDataEditor().Undo();
        }

        /// <summary>
        /// Forwards the day list id unchanged; the day-before handler below does the same for its
        /// own event.
        /// </summary>
        protected void HandleDayAddedAfterDay(int aDayListId)
        {
            this.raise_DayAddedAfterDay(aDayListId);
        }

        protected void HandleDayAddedBeforeDay(int aDayListId)
        {
            this.raise_DayAddedBeforeDay(aDayListId);
        }

        protected void HandleFlightAdded(Control aControl)
        {
            // Adding or removing a flight re-runs RecalculateHeight, which reads the
            // add-destination panel's current delta.
            this.RecalculateHeight();
        }

        protected void HandleFlightRemoved(Control aControl)
        {
            this.RecalculateHeight();
        }

        protected void HandleFlightDeltaChanged(int aDelta)
        {
            // The delta argument is not used; RecalculateHeight reads ControlHeightDelta from the
            // panel itself.
            this.RecalculateHeight();
        }

        /// <summary>
        /// Showing flight search grows the control through RecalculateHeight; hiding it goes
        /// straight back to the base height, even in cases where RecalculateHeight would have
        /// returned early.
        /// </summary>
        protected void HandleFlightSearchVisibleChanged(bool aVisible)
        {
            this.SuspendDrawing();
            if (aVisible)
                this.RecalculateHeight();
            else
                this.Height = this.mOriginalControlHeight;
            this.ResumeDrawing();
        }

        /// <summary>
        /// Gathers the current settings into a new TripPlannerAddToTripTag_t; the trip name comes
        /// from the add-destination panel, while dates, hours, days and the round-trip flag come
        /// through this control's properties from the create panel.
        /// </summary>
        private unsafe TripPlannerAddToTripTag_t BuildAddToTripData()
        {
            TripPlannerAddToTripTag_t plannerAddToTripTagT = new TripPlannerAddToTripTag_t();
            plannerAddToTripTagT.TripName = this.mTripPlannerAddDestinationPanel.TripName;
            plannerAddToTripTagT.MaximumTravelHours = this.MaximumTravelHours;
            plannerAddToTripTagT.UseDates = this.UseDates;
            plannerAddToTripTagT.IsRoundTrip = this.IsRoundTrip;
            plannerAddToTripTagT.DepartureDate = this.DepartureDate;
            plannerAddToTripTagT.ReturnDate = this.ReturnDate;
            plannerAddToTripTagT.NumberOfDays = this.NumberOfDays;
            // Waypoint ids are set only when a handle holds one, otherwise the tag's fields keep
            // their defaults; the scored results are copied as they are and may be null.
            if ((WaypointId_t*)this.mDestination != null)
                plannerAddToTripTagT.Destination = this.Destination;
            if ((WaypointId_t*)this.mStartingLocation != null)
                plannerAddToTripTagT.StartingLocation = this.StartingLocation;
            plannerAddToTripTagT.DestinationResult = this.mDestinationTripScoredResult;
            plannerAddToTripTagT.StartingLocationResult = this.mStartingLocationTripScoredResult;
            plannerAddToTripTagT.ActivityProfile = this.ActivityProfile;
            plannerAddToTripTagT.AddToExistingTrip = this.AddToExistingTrip;
            // Travel mode is recorded only when there is no activity profile: the chosen flights
            // if the flight radio is checked, otherwise the departure and return airports. With a
            // profile none of these fields are set.
            if (this.ActivityProfile == null)
            {
                plannerAddToTripTagT.UseFlights = this.mTripPlannerAddDestinationPanel.FlightRadioButton.Checked;
                if (plannerAddToTripTagT.UseFlights)
                {
                    plannerAddToTripTagT.DepartureFlights = this.mTripPlannerAddDestinationPanel.DepartureFlights;
                    plannerAddToTripTagT.ReturningFlights = this.mTripPlannerAddDestinationPanel.ReturnFlights;
                }
                else
                {
                    plannerAddToTripTagT.DepartureAirport = this.mTripPlannerAddDestinationPanel.DepartureAirport;
                    plannerAddToTripTagT.ReturningAirport = this.mTripPlannerAddDestinationPanel.ReturnAirport;
                }
            }
            return plannerAddToTripTagT;
        }

        /// <summary>
        /// Renames the displayed trip's display group when the label's text now differs from the
        /// trip's name; a sender that is not a Control, or no displayed trip, does nothing.
        /// </summary>
        private void HandleTripNameLabelChanged(object aSender, EventArgs aArgs)
        {
            Control control = aSender as Control;
            // Comparing with the current name skips the rename when the text is set to the value
            // it already has.
            if (control == null || this.mCurrentDisplayedTrip == null || this.mCurrentDisplayedTrip.Name == control.Text)
                return;
            Module1.GetDisplayGroupManager().RenameDisplayGroup(this.mCurrentDisplayedTrip, control.Text);
        }

        /// <summary>
        /// Skips while the itinerary is shown or the add-destination panel is hidden. Otherwise the
        /// height becomes the base height plus the panel's delta, capped at the parent's height:
        /// with a base of 400, a delta of 150 and a parent 500 tall, 550 is capped to 500.
        /// </summary>
        private void RecalculateHeight()
        {
            if (Module1.GetTripPlannerController().IsShowingItinerary() || !this.mTripPlannerAddDestinationPanel.Visible)
                return;
            this.SuspendDrawing();
            this.Height = this.mTripPlannerAddDestinationPanel.ControlHeightDelta + this.mOriginalControlHeight;
            // The cap keeps the control from reaching past the bottom of its parent.
            if (this.Height > this.Parent.Height)
                this.Height = this.Parent.Height;
            this.ResumeDrawing();
        }
    }
}
