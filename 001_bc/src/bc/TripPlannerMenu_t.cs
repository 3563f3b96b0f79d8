/*
 * Builds the trip planner's drop-down menu and forwards each item click to the shared
 * TripPlannerManager_t instance. Item visibility is not fixed: each time the drop-down opens,
 * HandleOpening queries the manager's login, open, itinerary and selection state and shows or
 * hides entries to match. The delete and print handlers check again that an itinerary is showing
 * before they act.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace bc {
    class TripPlannerMenu_t : ToolStripMenuItem {
        private ToolStripMenuItem mNewTripMenuItem, mRecentTripMenuItem;
        private ToolStripSeparator mTripPlannerSeparator1, mTripPlannerSeparator2;
        private ToolStripMenuItem mShowTutorial;
        private ToolStripMenuItem mPrintItineraryMenuItem;
        private ToolStripMenuItem mAddHubMenuItem, mDeleteHubMenuItem, mDeleteTripMenuItem;
        private ToolStripSeparator mTripPlannerSeparator3;
        private ToolStripMenuItem mExitTripPlannerMenuItem;
        private System.ComponentModel.Container components = null;

        /// <summary> The trip planner the entries act on </summary>
        private static TripPlannerManager_t TripPlannerWindow {
            // Reads TripPlannerManager_t.Instance on each access, so handlers act on whatever
            // instance is current at that moment.
            get { return TripPlannerManager_t.Instance; }
        }


        public TripPlannerMenu_t() {
            InitializeComponent();
        }

        /// <summary>
        /// Item text and images come from resources keyed by each item's name. The AddRange order,
        /// not the creation order, fixes the display order, and mShowTutorial gets no Click
        /// handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerMenu_t));
            this.mNewTripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRecentTripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTripPlannerSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mShowTutorial = new System.Windows.Forms.ToolStripMenuItem();
            this.mTripPlannerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mAddHubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrintItineraryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExitTripPlannerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteHubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeleteTripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTripPlannerSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            resources.ApplyResources(this.mNewTripMenuItem, "mNewTripMenuItem");
            this.mNewTripMenuItem.Name = "mNewTripMenuItem";
            this.mNewTripMenuItem.Click += new System.EventHandler(this.HandleNewTripClicked);
            resources.ApplyResources(this.mRecentTripMenuItem, "mRecentTripMenuItem");
            this.mRecentTripMenuItem.Name = "mRecentTripMenuItem";
            this.mRecentTripMenuItem.Click += new System.EventHandler(this.HandleRecentTripClicked);
            this.mTripPlannerSeparator1.Name = "mTripPlannerSeparator1";
            resources.ApplyResources(this.mTripPlannerSeparator1, "mTripPlannerSeparator1");
            this.mShowTutorial.Name = "mShowTutorial";
            resources.ApplyResources(this.mShowTutorial, "mShowTutorial");
            this.mTripPlannerSeparator2.Name = "mTripPlannerSeparator2";
            resources.ApplyResources(this.mTripPlannerSeparator2, "mTripPlannerSeparator2");
            this.mAddHubMenuItem.Name = "mAddHubMenuItem";
            resources.ApplyResources(this.mAddHubMenuItem, "mAddHubMenuItem");
            this.mAddHubMenuItem.Click += new System.EventHandler(this.HandleAddHubClicked);
            this.mPrintItineraryMenuItem.Name = "mPrintItineraryMenuItem";
            resources.ApplyResources(this.mPrintItineraryMenuItem, "mPrintItineraryMenuItem");
            this.mPrintItineraryMenuItem.Click += new System.EventHandler(this.HandlePrintTripClicked);
            this.mExitTripPlannerMenuItem.Name = "mExitTripPlannerMenuItem";
            resources.ApplyResources(this.mExitTripPlannerMenuItem, "mExitTripPlannerMenuItem");
            this.mExitTripPlannerMenuItem.Click += new System.EventHandler(this.HandleExitTripPlannerClicked);
            this.mDeleteHubMenuItem.Name = "mDeleteHubMenuItem";
            resources.ApplyResources(this.mDeleteHubMenuItem, "mDeleteHubMenuItem");
            this.mDeleteHubMenuItem.Click += new System.EventHandler(this.HandleDeleteSelectedHubClicked);
            this.mDeleteTripMenuItem.Name = "mDeleteTripMenuItem";
            resources.ApplyResources(this.mDeleteTripMenuItem, "mDeleteTripMenuItem");
            this.mDeleteTripMenuItem.Click += new System.EventHandler(this.HandleDeleteTripClicked);
            this.mTripPlannerSeparator3.Name = "mTripPlannerSeparator3";
            resources.ApplyResources(this.mTripPlannerSeparator3, "mTripPlannerSeparator3");
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewTripMenuItem,
            this.mRecentTripMenuItem,
            this.mDeleteTripMenuItem,
            this.mTripPlannerSeparator1,
            this.mShowTutorial,
            this.mPrintItineraryMenuItem,
            this.mTripPlannerSeparator2,
            this.mAddHubMenuItem,
            this.mDeleteHubMenuItem,
            this.mTripPlannerSeparator3,
            this.mExitTripPlannerMenuItem});
            resources.ApplyResources(this, "$this");
            this.DropDownOpening += new System.EventHandler(this.HandleOpening);
        }

        private void HandleOpening(object sender, System.EventArgs e) {
            // The tutorial entry is hidden on every opening, whatever the planner's state.
            this.mShowTutorial.Visible = false;
            // Depends only on login, so this entry can show even when the planner is closed.
            this.mRecentTripMenuItem.Visible = TripPlannerWindow.GetIsLoggedIn();
            if (TripPlannerWindow.IsOpen()) {
                bool showingItinerary = TripPlannerWindow.IsShowingItinerary();
                // Both delete entries need an itinerary on screen and a selection. For example, an
                // itinerary with nothing selected shows Print and Add Hub but hides both deletes.
                this.mDeleteTripMenuItem.Visible = showingItinerary && TripPlannerWindow.HasSelection();
                this.mTripPlannerSeparator1.Visible = showingItinerary;
                this.mPrintItineraryMenuItem.Visible = showingItinerary;
                this.mTripPlannerSeparator2.Visible = showingItinerary;
                this.mAddHubMenuItem.Visible = showingItinerary;
                this.mDeleteHubMenuItem.Visible = showingItinerary && TripPlannerWindow.HasSelection();
                // The exit entry and its separator show whenever the planner is open, even without
                // an itinerary.
                this.mTripPlannerSeparator3.Visible = true;
                this.mExitTripPlannerMenuItem.Visible = true;

            } else {
                // With the planner closed, only New Trip and, when logged in, Recent Trip remain
                // visible.
                this.mTripPlannerSeparator1.Visible = false;
                this.mDeleteTripMenuItem.Visible = false;
                this.mPrintItineraryMenuItem.Visible = false;
                this.mTripPlannerSeparator2.Visible = false;
                this.mAddHubMenuItem.Visible = false;
                this.mDeleteHubMenuItem.Visible = false;
                this.mTripPlannerSeparator3.Visible = false;
                this.mExitTripPlannerMenuItem.Visible = false;
            }
        }

        private void HandleNewTripClicked(object sender, System.EventArgs e) {
            TripPlannerWindow.CreateNewTrip();
        }

        private void HandleRecentTripClicked(object sender, System.EventArgs e) {
            TripPlannerWindow.OpenRecentTrips();
        }

        private void HandleExitTripPlannerClicked(object sender, System.EventArgs e) {
            TripPlannerWindow.CloseTripPlanner();
        }

        private void HandleAddHubClicked(object sender, System.EventArgs e) {
            TripPlannerWindow.AddDestination();
        }

        private void HandleDeleteTripClicked(object sender, System.EventArgs e) {
            // Repeats the itinerary check made at opening, since the planner's state may have
            // changed by the time of the click.
            if (TripPlannerWindow.IsShowingItinerary()) {
                TripPlannerWindow.DeleteTrip();
            }
        }

        private void HandleDeleteSelectedHubClicked(object sender, System.EventArgs e) {
            if (TripPlannerWindow.IsShowingItinerary()) {
                TripPlannerWindow.DeleteSelectedHub();
            }
        }

        private void HandlePrintTripClicked(object sender, System.EventArgs e) {
            if (TripPlannerWindow.IsShowingItinerary()) {
                TripPlannerWindow.PrintTrip();
            }
        }

        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }
    }
}
