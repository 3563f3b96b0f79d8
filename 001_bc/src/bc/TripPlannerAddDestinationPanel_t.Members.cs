using System;
using System.Collections.Generic;

namespace bc
{
    internal partial class TripPlannerAddDestinationPanel_t
    {
        /// <summary>
        /// The page as designed, with the flight and airport searches in its travel panel (their
        /// size changes grow this page), the trip types listed and the quick search's picks
        /// followed.
        /// </summary>
        public TripPlannerAddDestinationPanel_t()
        {
            mActivityProfileListener = new ActivityProfileListener();
            InitializeComponent();
            mFlightSearchControl = new TripPlannerFlightSearchControl_t();
            mAirportSearchControl = new TripPlannerAirportSearchControl_t();
            mFlightSearchControl.Dock = System.Windows.Forms.DockStyle.Top;
            mAirportSearchControl.Dock = System.Windows.Forms.DockStyle.Top;
            mAirportSearchControl.Visible = false;
            // The designer code names the panel that holds the two searches but never makes it.
            mFlightAndAirportPanel = new System.Windows.Forms.Panel();
            mFlightAndAirportPanel.Name = "mFlightAndAirportPanel";
            mFlightAndAirportPanel.AutoSize = true;
            mFlightAndAirportPanel.Dock = System.Windows.Forms.DockStyle.Top;
            Controls.Add(mFlightAndAirportPanel);
            // Docked under the trip type and the flight or airport choice, which dock first.
            mFlightAndAirportPanel.BringToFront();
            mFlightAndAirportPanel.Controls.Add(mAirportSearchControl);
            mFlightAndAirportPanel.Controls.Add(mFlightSearchControl);
            mFlightSearchControl.NewFlightAdded += HandleFlightAdded;
            mFlightSearchControl.FlightRemoved += HandleFlightRemoved;
            mFlightSearchControl.ReportDeltaSize += HandleFlightDeltaSizeChanged;
            mFlightSearchControl.VisibleChanged += HandleFlightSearchVisibilityChanged;
            ResetActivityComboBox();
            Module1.GetQuickSearchController().FindItemSelected += HandleFindItemSelected;
        }

        /// <summary>
        /// The activity profile the trip's legs are driven with (its id), or null when the trip
        /// flies (the first entry of the trip type list).
        /// </summary>
        public ValueType ActivityProfile
        {
            get
            {
                IconComboBoxItem_t item = mTripTypeCombo.SelectedItem as IconComboBoxItem_t;
                return (mTripTypeCombo.SelectedIndex > 0 && item != null) ? (ValueType)item.Tag : null;
            }
            set
            {
                int index = 0;
                for (int i = 1; value != null && i < mTripTypeCombo.Items.Count; ++i)
                {
                    IconComboBoxItem_t item = mTripTypeCombo.Items[i] as IconComboBoxItem_t;
                    if (item != null && value.Equals(item.Tag))
                    {
                        index = i;
                        break;
                    }
                }
                mTripTypeCombo.SelectedIndex = (index < mTripTypeCombo.Items.Count) ? index : -1;
            }
        }

        /// <summary>
        /// Lists flying first, then the activity profiles, and picks the default profile.
        /// </summary>
        private unsafe void ResetActivityComboBox()
        {
            mTripTypeCombo.BeginUpdate();
            mTripTypeCombo.Items.Clear();
            mTripTypeCombo.Items.Add(new IconComboBoxItem_t("Fly"));
            List<int> profileIds = new List<int>();
            Module1.GetActivityProfileIds(profileIds);
            foreach (int profileId in profileIds)
            {
                IconComboBoxItem_t item = new IconComboBoxItem_t(Module1.GetActivityProfileName(profileId));
                item.Tag = profileId;
                mTripTypeCombo.Items.Add(item);
            }
            mTripTypeCombo.EndUpdate();
            ActivityProfile = *Module1.GetDefaultActivityProfileId((win.ActivityProfileStore_t*)Module1.GetActivityProfileStore());
        }

        /// <summary>
        /// Lets go of the quick search's picks.
        /// </summary>
        private void DisposeManagedResources()
        {
            Module1.GetQuickSearchController().FindItemSelected -= HandleFindItemSelected;
            mFlightSearchControl.NewFlightAdded -= HandleFlightAdded;
            mFlightSearchControl.FlightRemoved -= HandleFlightRemoved;
            mFlightSearchControl.ReportDeltaSize -= HandleFlightDeltaSizeChanged;
            mFlightSearchControl.VisibleChanged -= HandleFlightSearchVisibilityChanged;
        }
    }
}
