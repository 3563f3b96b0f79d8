using System;
using System.Linq;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// The trip wizard: the new or recent trip choice, the trip settings page, then the page where
    /// the start and destination are picked; Continue moves from the settings to the destination
    /// page, Add to trip hands the whole choice on.
    /// </summary>
    internal partial class TripPlannerAssistantPanel_t
    {
        public TripPlannerAssistantPanel_t()
        {
            mDestination = new WaypointHandle();
            mStartingLocation = new WaypointHandle();
            mOptions = new TripPlannerOptions_t();
            InitializeComponent();
            mErrorToolTip = new ToolTip();

            mRecentTripsPanel = new RecentTripsPanel_t();
            mTripPlannerCreateTripPanel = new TripPlannerCreateTripPanel_t();
            mTripPlannerAddDestinationPanel = new TripPlannerAddDestinationPanel_t();
            foreach (Control page in new Control[] { mRecentTripsPanel, mTripPlannerCreateTripPanel, mTripPlannerAddDestinationPanel })
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                mTableLayoutPanel.Controls.Add(page, 0, 3);
            }
            // Mono gives a hidden control a cell of its own: the pages take rows 3 to 5, the
            // buttons and the footer the rows under them.
            mTableLayoutPanel.SetRow(mWizardButtonPanel, 6);
            mTableLayoutPanel.SetRow(mItineraryFooter, 7);
            mRecentTripsPanel.ListBoxDoubleClicked += HandleRecentTripsListBoxDoubleClicked;
            mTripPlannerAddDestinationPanel.LocationTextBoxChanged += HandleLocationTextBoxChanged;
            mTripPlannerAddDestinationPanel.LocationTextBoxKeyUp += HandleLocationTextBoxKeyUp;
            mTripPlannerAddDestinationPanel.QuickSearchItemClicked += HandleQuickSearchItemClicked;
            mTripPlannerAddDestinationPanel.SearchSelectedIndexChanged += HandleSearchSelectedIndexChanged;
            mOriginalControlHeight = Height;
            mTripPlannerCreateTripPanel.Visible = true;
        }

        /// <summary>
        /// Back to the first page with nothing picked: no start, destination or search results.
        /// </summary>
        public unsafe void Reset()
        {
            SuspendDrawing();
            mErrorToolTip.Hide(this);
            mDestination.Reset(null);
            mStartingLocation.Reset(null);
            ClearTripScoredResults();
            mTripPlannerAddDestinationPanel.Reset();
            mTripPlannerCreateTripPanel.Reset();
            mTripPlannerAddDestinationPanel.AddToExistingTrip = false;
            mTripPlannerAddDestinationPanel.Visible = false;
            mTripPlannerCreateTripPanel.Visible = true;
            mRecentTripsPanel.Visible = false;
            mAddToTripButton.Visible = false;
            mBackButton.Visible = false;
            mCancelButton.Visible = true;
            mContinueButton.Visible = true;
            Height = mOriginalControlHeight;
            ResumeDrawing();
        }

        /// <summary>
        /// Straight to the destination page, to add a destination to the trip that is open.
        /// </summary>
        public void AddDestination()
        {
            Reset();
            mTripPlannerAddDestinationPanel.AddToExistingTrip = true;
            ShowDestinationPage();
            // There is no settings page for a trip that exists: Cancel goes back to its itinerary.
            mBackButton.Visible = false;
            mCancelButton.Visible = true;
        }

        protected void HandleContinueButtonClicked(object aSender, EventArgs aArgs)
        {
            mErrorToolTip.Hide(this);
            ShowDestinationPage();
        }

        private void ShowDestinationPage()
        {
            SuspendDrawing();
            mTripPlannerCreateTripPanel.Visible = false;
            mRecentTripsPanel.Visible = false;
            mNewOrRecentPanel.Visible = false;
            mTripPlannerAddDestinationPanel.Visible = true;
            mContinueButton.Visible = false;
            mOpenRecentTripButton.Visible = false;
            mAddToTripButton.Visible = true;
            mBackButton.Visible = true;
            mCancelButton.Visible = false;
            RecalculateHeight();
            ResumeDrawing();
        }

        /// <summary>
        /// A trip by ground needs a start and a destination, each a waypoint given or a search
        /// result picked; a flight (which hides both and takes its flights or airports, as the
        /// radio picks) needs a departure or a destination. What is missing is pointed out under
        /// the buttons.
        /// </summary>
        private unsafe bool ValidateTrip()
        {
            string problem = null;
            bool start = (gdb.WaypointId_t*)mStartingLocation != null || mStartingLocationTripScoredResult != null;
            bool destination = (gdb.WaypointId_t*)mDestination != null || mDestinationTripScoredResult != null;
            TripPlannerAddDestinationPanel_t page = mTripPlannerAddDestinationPanel;
            if (ActivityProfile == null)
            {
                bool flown = page.FlightRadioButton.Checked
                    ? page.DepartureFlights.Concat(page.ReturnFlights).Any(flight => flight.DepartureNode != null || flight.ArrivalNode != null)
                    : page.DepartureAirport != null || page.ReturnAirport != null;
                if (!start && !destination && !flown)
                    problem = "Choose the flight's departure or destination.";
            }
            else if (!start)
                problem = "Choose where the trip starts.";
            else if (!destination)
                problem = "Choose the trip's destination.";
            if (problem == null)
                return true;
            mErrorToolTip.Show(problem, this, mAddToTripButton.Left, mWizardButtonPanel.Top, 5000);
            return false;
        }

        /// <summary>
        /// A place picked is kept as the panel's own share of the result (the quick search lets
        /// its results go at its next search); the one it replaces is let go.
        /// </summary>
        private static unsafe ScoredResult_t KeepPick(ScoredResult_t aOld, ScoredResult_t aPick)
        {
            if (aOld != null)
                aOld.Dispose();
            return aPick != null ? new ScoredResult_t(aPick.GetFindResult()) : null;
        }

        private void ReleaseManagedResources()
        {
            mRecentTripsPanel.ListBoxDoubleClicked -= HandleRecentTripsListBoxDoubleClicked;
            mTripPlannerAddDestinationPanel.LocationTextBoxChanged -= HandleLocationTextBoxChanged;
            mTripPlannerAddDestinationPanel.LocationTextBoxKeyUp -= HandleLocationTextBoxKeyUp;
            mTripPlannerAddDestinationPanel.QuickSearchItemClicked -= HandleQuickSearchItemClicked;
            mTripPlannerAddDestinationPanel.SearchSelectedIndexChanged -= HandleSearchSelectedIndexChanged;
            mErrorToolTip.Dispose();
        }
    }
}
