/*
 * Lets the user pick a trip's starting location and destination. The places are entered as two
 * quick search boxes in a ground travel panel, or, when the first trip type is chosen, through
 * flight or airport search child controls picked with two radio buttons. When either location box
 * gets focus, the shared quick search controller attaches to it. When a result arrives, the
 * handler asks the controller which box it is attached to, swaps that box for a label with a
 * revert button, and moves focus to the other box if that box is still open. Most user actions are
 * raised again as events of this panel. The flight handlers change this panel's Height and add the
 * same amount to ControlHeightDelta. Reset puts every field back to an empty entry box and leaves
 * the final layout to the trip type combo reset.
 */
namespace bc
{
    using NativeInterop;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Input panel used in the "Plan a Trip" tab on the sidebar to create a custom destination.
    /// -
    /// This panel requires a starting location and a destination, where these locations
    /// can be specified using the quick search controller that is attached to each location
    /// text field. When one of these locations have been indicated with a valid point on the
    /// map, a confirmation box appears telling the user what was selected and there will be
    /// a button that allows the user to revert and input another location if none of the
    /// auto suggestions met their needs.
    /// -
    /// This class is also
    /// responsible for the layout to the panel, therefore nothing else should contain any
    /// resizing or layout code to the control.
    /// </summary>
    internal partial class TripPlannerAddDestinationPanel_t : UserControl
    {
        /// <summary>
        /// Stored and returned by AddToExistingTrip; none of the panel's own logic branches on it.
        /// </summary>
        private bool mAddToExistingTrip;
        /// <summary>
        /// Disposed last in Dispose(true), after the base control; the finalizer path does not
        /// touch it.
        /// </summary>
        private readonly ActivityProfileListener mActivityProfileListener;
        private IContainer components;
        private Panel mDestinationDataPanel;
        private TableLayoutPanel mDestinationLayout;
        private TextBox mDestinationTextBox;
        private Label mDestinationTextLabel;
        private Panel mFlightAndAirportPanel;
        private RadioButton mFlightRadio;
        private RadioButton mAirportRadio;
        private TableLayoutPanel mFlightRadioTableLayout;

        /// <summary>
        /// Running sum, in pixels, of the height this panel has gained or lost through the three
        /// flight handlers. Each change to Height there adds the same amount here. Example: adding
        /// two 30-pixel flight rows and then removing one leaves 30.
        /// </summary>
        private int mControlHeightDelta;
        private Label mDestinationDescriptionText;
        private Button mRevertDestSelectedButton;
        private Button mRevertStartingLocButton;
        private Label mStartingLocationDescriptionText;
        private Panel mStartingLocationDataPanel;
        private TextBox mStartingLocationTextBox;
        private Label mStartingLocationTextLabel;
        private SuggestionList_t mSuggestionList;
        /// <summary>
        /// Set when a destination result is chosen, to the typed destination text plus " Trip";
        /// callers can also set it through TripName.
        /// </summary>
        private string mTripNameString;
        private Label mTitleLabel;
        private IconComboBox_t mTripTypeCombo;
        private Panel mGroundTravelPanel;
        private TableLayoutPanel mStartingLocationLayout;
        /// <summary>
        /// The events below are how an owner follows this panel. Each is raised by a matching
        /// raise_ method, which does nothing when no handler is attached.
        /// </summary>
        public event EventHandler LocationTextBoxChanged;

        public event KeyEventHandler LocationTextBoxKeyUp;

        public event QuickSearchItemClickedHandler QuickSearchItemClicked;

        public event EventHandler SearchSelectedIndexChanged;

        public event EventHandler ActivityComboBoxSelectedItemChanged;

        /// <summary>
        /// Raised only after this panel has already grown by the flight control's height, so
        /// handlers see the new Height.
        /// </summary>
        public event FlightsChangedEventHandler_t NewFlightAdded;

        public event FlightsChangedEventHandler_t FlightRemoved;

        /// <summary>
        /// Carries the same pixel delta that was just applied to this panel's Height.
        /// </summary>
        public event FlightDeltaSizeChangedEventHandler_t FlightDeltaSizeChnaged;

        /// <summary>
        /// Carries the flight search control's Visible value, whatever object caused the change.
        /// </summary>
        public event FlightSearchVisibilityChangedEventHandler_t FlightSearchVisibilityChanged;

        protected void raise_LocationTextBoxChanged(object aSender, EventArgs aArgs)
        {
            // The delegate is copied to a local before the null test. A handler removed between
            // the test and the call therefore cannot lead to a call on null. Every raise_ method
            // below follows this pattern.
            EventHandler handler = this.LocationTextBoxChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        protected void raise_LocationTextBoxKeyUp(object aSender, KeyEventArgs aArgs)
        {
            KeyEventHandler handler = this.LocationTextBoxKeyUp;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        protected void raise_QuickSearchItemClicked(object aSender, ScoredResult_t aFindResult)
        {
            QuickSearchItemClickedHandler handler = this.QuickSearchItemClicked;
            if (handler != null)
            {
                handler(aSender, aFindResult);
            }
        }

        protected void raise_SearchSelectedIndexChanged(object aSender, EventArgs aArgs)
        {
            EventHandler handler = this.SearchSelectedIndexChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        protected void raise_ActivityComboBoxSelectedItemChanged(object aSender, EventArgs aArgs)
        {
            EventHandler handler = this.ActivityComboBoxSelectedItemChanged;
            if (handler != null)
            {
                handler(aSender, aArgs);
            }
        }

        protected void raise_NewFlightAdded(Control aControl)
        {
            FlightsChangedEventHandler_t handler = this.NewFlightAdded;
            if (handler != null)
            {
                handler(aControl);
            }
        }

        protected void raise_FlightRemoved(Control aControl)
        {
            FlightsChangedEventHandler_t handler = this.FlightRemoved;
            if (handler != null)
            {
                handler(aControl);
            }
        }

        protected void raise_FlightDeltaSizeChnaged(int aDelta)
        {
            FlightDeltaSizeChangedEventHandler_t handler = this.FlightDeltaSizeChnaged;
            if (handler != null)
            {
                handler(aDelta);
            }
        }

        protected void raise_FlightSearchVisibilityChanged([MarshalAs(UnmanagedType.U1)] bool aVisible)
        {
            FlightSearchVisibilityChangedEventHandler_t handler = this.FlightSearchVisibilityChanged;
            if (handler != null)
            {
                handler(aVisible);
            }
        }

        public string TripName
        {
            get
            {
                return this.mTripNameString;
            }
            set
            {
                this.mTripNameString = value;
            }
        }

        /// <summary>
        /// DestinationText is the editable search box. DestinationChosenText is the label that
        /// takes its place once a result is picked.
        /// </summary>
        public string DestinationText
        {
            get
            {
                return this.mDestinationTextBox.Text;
            }
            set
            {
                this.mDestinationTextBox.Text = value;
            }
        }

        public string DestinationChosenText
        {
            get
            {
                return this.mDestinationTextLabel.Text;
            }
            set
            {
                this.mDestinationTextLabel.Text = value;
            }
        }

        /// <summary>
        /// Same split as for the destination: this property is the search box, and
        /// StartingLocationChosenText is the label shown after a choice.
        /// </summary>
        public string StartingLocationText
        {
            get
            {
                return this.mStartingLocationTextBox.Text;
            }
            set
            {
                this.mStartingLocationTextBox.Text = value;
            }
        }

        public string StartingLocationChosenText
        {
            get
            {
                return this.mStartingLocationTextLabel.Text;
            }
            set
            {
                this.mStartingLocationTextLabel.Text = value;
            }
        }

        public SuggestionList_t SuggestionList
        {
            get
            {
                return this.mSuggestionList;
            }
        }

        public TextBox DestinationTextBox
        {
            get
            {
                return this.mDestinationTextBox;
            }
        }

        public TextBox StartingLocationTextBox
        {
            get
            {
                return this.mStartingLocationTextBox;
            }
        }

        public RadioButton FlightRadioButton
        {
            get
            {
                return this.mFlightRadio;
            }
        }

        public RadioButton AirportRadioButton
        {
            get
            {
                return this.mAirportRadio;
            }
        }

        /// <summary>
        /// This and the pass-through members below read straight from the airport and flight search
        /// child controls. They keep returning those values while the child is hidden.
        /// </summary>
        public AirportInfo_t DepartureAirport
        {
            get
            {
                return this.mAirportSearchControl.DepartureAirport;
            }
        }

        public TextBox DepartureAirportTextBox
        {
            get
            {
                return this.mAirportSearchControl.DepartureAirportTextBox;
            }
        }

        public AirportInfo_t ReturnAirport
        {
            get
            {
                return this.mAirportSearchControl.ReturnAirport;
            }
        }

        public TextBox ReturnAirportTextBox
        {
            get
            {
                return this.mAirportSearchControl.ReturnAirportTextBox;
            }
        }

        /// <summary>
        /// The setter forwards to the flight search control; the state is kept there, not in this
        /// panel.
        /// </summary>
        public bool ShowReturnFlightList
        {
            get
            {
                return this.mFlightSearchControl.ShowReturnFlightList;
            }
            set
            {
                this.mFlightSearchControl.ShowReturnFlightList = value;
            }
        }

        public bool AddToExistingTrip
        {
            get
            {
                return this.mAddToExistingTrip;
            }
            set
            {
                this.mAddToExistingTrip = value;
            }
        }

        public List<FlightNodePair_t> ReturnFlights
        {
            get
            {
                return this.mFlightSearchControl.ReturnFlights;
            }
        }

        public List<FlightNodePair_t> DepartureFlights
        {
            get
            {
                return this.mFlightSearchControl.DepartureFlights;
            }
        }

        public TableLayoutPanel DepartureFlightsTable
        {
            get
            {
                return this.mFlightSearchControl.DepartureFlightsTable;
            }
        }

        public TableLayoutPanel ReturnFlightsTable
        {
            get
            {
                return this.mFlightSearchControl.ReturnFlightsTable;
            }
        }

        private TripPlannerAirportSearchControl_t mAirportSearchControl;

        private TripPlannerFlightSearchControl_t mFlightSearchControl;

        /// <summary>
        /// True while the start and destination panels sit in swapped positions for flight mode. It
        /// guards the swap, so repeated selections of the flight trip type move the panels only
        /// once.
        /// </summary>
        private bool mInFlyingMode;

        /// <summary>
        /// Lets an owner size the surrounding layout by what the flight rows have added on top of
        /// this panel's base height.
        /// </summary>
        public int ControlHeightDelta
        {
            get
            {
                return this.mControlHeightDelta;
            }
        }

        
        /// <summary>
        /// Reset the control to its original position.
        /// </summary>
        public void Reset()
        {
            // Layout is suspended so that the many visibility changes below cause a single layout
            // pass at ResumeLayout.
            this.SuspendLayout();
            this.mRevertDestSelectedButton.Visible = false;
            this.mDestinationTextLabel.Visible = false;
            // The chosen labels must be cleared because DestinationChosenText and
            // StartingLocationChosenText read them directly; if left filled, an owner would still
            // see the old choice.
            this.mDestinationTextLabel.Text = string.Empty;
            this.mDestinationDescriptionText.Visible = false;
            this.mDestinationTextBox.Visible = true;
            this.mStartingLocationDescriptionText.Visible = false;
            this.mStartingLocationTextBox.Visible = true;
            this.mStartingLocationTextLabel.Visible = false;
            this.mStartingLocationTextLabel.Text = string.Empty;
            this.mRevertStartingLocButton.Visible = false;
            this.mRevertStartingLocButton.Enabled = true;
            this.mStartingLocationDescriptionText.Visible = false;
            // The panel starts in ground travel view, with Flight preselected and both radios
            // hidden; the trip type listed at the end shows them again when it is Fly.
            this.mGroundTravelPanel.Visible = true;
            this.mFlightSearchControl.Visible = false;
            this.mDestinationTextBox.Text = string.Empty;
            this.mStartingLocationTextBox.Text = string.Empty;
            // Each child search control clears its own state; this panel only decides whether they
            // are visible.
            this.mAirportSearchControl.Reset();
            this.mFlightSearchControl.Reset();
            this.mFlightSearchControl.Visible = false;
            this.mAirportSearchControl.Visible = false;
            this.mFlightRadio.Visible = false;
            this.mAirportRadio.Visible = false;
            this.mFlightRadio.Checked = true;
            // The trip type is listed last, so the flight or ground layout it picks stands.
            this.ResetActivityComboBox();
            this.ResumeLayout();
        }

        /// <summary>
        /// Set the text on the start and end where are a label. These labels are used to display the text that
        /// selected from the quick search controller for the start and end.
        /// </summary>
        /// <param name="aStartingLocationName">Text for the start location.</param>
        public void SetStartingLocationLabelText(string aStartingLocationName)
        {
            // Puts the starting location into its chosen state without a quick search. It sets the
            // same visible state that HandleQuickSearchItemClicked sets, so the revert button can
            // undo it. Unlike the search path, it neither moves focus nor raises an event.
            this.mStartingLocationTextLabel.Text = aStartingLocationName;
            this.mRevertStartingLocButton.Visible = true;
            this.mRevertStartingLocButton.Enabled = true;
            this.mStartingLocationTextLabel.Visible = true;
            this.mStartingLocationDescriptionText.Visible = true;
            this.mStartingLocationTextBox.Visible = false;
        }


        /// <summary>
        /// Set the text on the start and end where are a label. These labels are used to display the text that
        /// selected from the quick search controller for the start and end.
        /// </summary>
        /// <param name="aDestinationName">Text for the destination.</param>
        public void SetDestinationLabelText(string aDestinationName)
        {
            // Works like SetStartingLocationLabelText. It leaves mTripNameString alone, so
            // TripName keeps whatever value it held.
            this.mDestinationTextLabel.Text = aDestinationName;
            this.mRevertDestSelectedButton.Visible = true;
            this.mRevertDestSelectedButton.Enabled = true;
            this.mDestinationTextLabel.Visible = true;
            this.mDestinationDescriptionText.Visible = true;
            this.mDestinationTextBox.Visible = false;
        }

        /// <summary>
        /// Initialization for the entire control, the entire TripPlannerAddDestinationPanel_t has a custom layout
        /// that looks like this.
        /// mTripTypeCombo
        /// -----------------------------
        /// |               |           |
        /// |               |   cancel  |
        /// |   search box  |   button  |
        /// |               |           |
        /// |               |           |
        /// |               |           |
        /// -----------------------------
        ///   search results
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripPlannerAddDestinationPanel_t));
            this.mDestinationDataPanel = new System.Windows.Forms.Panel();
            this.mDestinationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDestinationTextBox = new System.Windows.Forms.TextBox();
            this.mDestinationTextLabel = new System.Windows.Forms.Label();
            this.mFlightRadio = new System.Windows.Forms.RadioButton();
            this.mAirportRadio = new System.Windows.Forms.RadioButton();
            this.mFlightRadioTableLayout = new System.Windows.Forms.TableLayoutPanel();

            this.mDestinationDescriptionText = new System.Windows.Forms.Label();
            this.mRevertDestSelectedButton = new System.Windows.Forms.Button();
            this.mRevertStartingLocButton = new System.Windows.Forms.Button();
            this.mStartingLocationDescriptionText = new System.Windows.Forms.Label();
            this.mStartingLocationDataPanel = new System.Windows.Forms.Panel();
            this.mStartingLocationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mStartingLocationTextBox = new System.Windows.Forms.TextBox();
            this.mStartingLocationTextLabel = new System.Windows.Forms.Label();
            this.mTripTypeCombo = new IconComboBox_t();
            this.mGroundTravelPanel = new System.Windows.Forms.Panel();

            this.mDestinationDataPanel.SuspendLayout();
            this.mDestinationLayout.SuspendLayout();
            this.mStartingLocationDataPanel.SuspendLayout();
            this.mStartingLocationLayout.SuspendLayout();
            this.mGroundTravelPanel.SuspendLayout();
            this.mFlightRadioTableLayout.SuspendLayout();
            this.SuspendLayout();

            //
            // m_RevertDestSelectedButton
            //
            resources.ApplyResources(this.mRevertDestSelectedButton, "mRevertDestSelectedButton");
            this.mRevertDestSelectedButton.FlatAppearance.BorderSize = 0;
            this.mRevertDestSelectedButton.Name = "mRevertDestSelectedButton";
            this.mRevertDestSelectedButton.UseVisualStyleBackColor = true;
            this.mRevertDestSelectedButton.Click += new System.EventHandler(this.HandleSelectionCancelButtonClicked);

            //
            // m_DestinationTextLabel
            //
            resources.ApplyResources(this.mDestinationTextLabel, "mDestinationTextLabel");
            this.mDestinationTextLabel.Name = "mDestinationTextLabel";

            //
            // m_DestinationDescriptionText
            //
            resources.ApplyResources(this.mDestinationDescriptionText, "mDestinationDescriptionText");
            this.mDestinationDescriptionText.Name = "mDestinationDescriptionText";

            //
            // m_DestinationTextBox
            //
            resources.ApplyResources(this.mDestinationTextBox, "mDestinationTextBox");
            this.mDestinationTextBox.Name = "mDestinationTextBox";
            this.mDestinationTextBox.GotFocus += new System.EventHandler(this.HandleLocationTextBoxEnter);
            this.mDestinationTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleLocationTextBoxKeyUp);
            this.mDestinationTextBox.LostFocus += new System.EventHandler(this.HandleLocationTextBoxLeave);

            //
            // m_TypeComboBox
            //
            resources.ApplyResources(this.mTripTypeCombo, "mTripTypeCombo");
            this.mTripTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTripTypeCombo.FormattingEnabled = true;
            this.mTripTypeCombo.Name = "mTripTypeCombo";
            this.mTripTypeCombo.SelectedIndexChanged += new System.EventHandler(this.HandleActivityComboBoxSelectedItemChanged);

            //
            // m_RevertStartingLocButton
            //
            resources.ApplyResources(this.mRevertStartingLocButton, "mRevertStartingLocButton");
            this.mRevertStartingLocButton.FlatAppearance.BorderSize = 0;
            this.mRevertStartingLocButton.Name = "mRevertStartingLocButton";
            this.mRevertStartingLocButton.UseVisualStyleBackColor = true;
            this.mRevertStartingLocButton.Click += new System.EventHandler(this.HandleSelectionCancelButtonClicked);

            //
            // m_startingLocationTextLabel
            //
            resources.ApplyResources(this.mStartingLocationTextLabel, "mStartingLocationTextLabel");
            this.mStartingLocationTextLabel.Name = "mStartingLocationTextLabel";

            //
            // m_startingLocationDescriptionText
            //
            resources.ApplyResources(this.mStartingLocationDescriptionText, "mStartingLocationDescriptionText");
            this.mStartingLocationDescriptionText.Name = "mStartingLocationDescriptionText";

            //
            // m_startingLocationTextBox
            //
            resources.ApplyResources(this.mStartingLocationTextBox, "mStartingLocationTextBox");
            this.mStartingLocationTextBox.Name = "mStartingLocationTextBox";
            this.mStartingLocationTextBox.GotFocus += new System.EventHandler(this.HandleLocationTextBoxEnter);
            this.mStartingLocationTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleLocationTextBoxKeyUp);
            this.mStartingLocationTextBox.LostFocus += new System.EventHandler(this.HandleLocationTextBoxLeave);

            //
            // m_DestinationDataPanel
            //
            resources.ApplyResources(this.mDestinationDataPanel, "mDestinationDataPanel");
            this.mDestinationDataPanel.Controls.Add(this.mDestinationLayout);
            this.mDestinationDataPanel.Controls.Add(this.mDestinationTextBox);
            this.mDestinationDataPanel.Name = "mDestinationDataPanel";

            //
            // m_DestinationLayout
            //
            resources.ApplyResources(this.mDestinationLayout, "mDestinationLayout");
            this.mDestinationLayout.Controls.Add(this.mDestinationTextLabel, 0, 0);
            this.mDestinationLayout.Controls.Add(this.mDestinationDescriptionText, 0, 0);
            this.mDestinationLayout.Controls.Add(this.mRevertDestSelectedButton, 0, 0);
            this.mDestinationLayout.Name = "mDestinationLayout";

            //
            // m_FlightRadio
            //
            resources.ApplyResources(this.mFlightRadio, "mFlightRadio");
            this.mFlightRadio.Checked = true;
            this.mFlightRadio.Name = "mFlightRadio";
            this.mFlightRadio.TabStop = true;
            this.mFlightRadio.UseVisualStyleBackColor = true;
            this.mFlightRadio.Click += new System.EventHandler(this.HandleFlightRadioClicked);

            //
            // m_StartingLocationDataPanel
            //
            resources.ApplyResources(this.mStartingLocationDataPanel, "mStartingLocationDataPanel");
            this.mStartingLocationDataPanel.Controls.Add(this.mStartingLocationLayout);
            this.mStartingLocationDataPanel.Controls.Add(this.mStartingLocationTextBox);
            this.mStartingLocationDataPanel.Name = "mStartingLocationDataPanel";

            //
            // mStartingLocationLayout
            //
            resources.ApplyResources(this.mStartingLocationLayout, "mStartingLocationLayout");
            this.mStartingLocationLayout.Controls.Add(this.mStartingLocationDescriptionText, 0, 0);
            this.mStartingLocationLayout.Controls.Add(this.mRevertStartingLocButton, 0, 0);
            this.mStartingLocationLayout.Controls.Add(this.mStartingLocationTextLabel, 2, 0);
            this.mStartingLocationLayout.Name = "mStartingLocationLayout";

            //
            // m_GroundTravelPanel
            //
            resources.ApplyResources(this.mGroundTravelPanel, "mGroundTravelPanel");
            this.mGroundTravelPanel.Controls.Add(this.mDestinationDataPanel);
            this.mGroundTravelPanel.Controls.Add(this.mStartingLocationDataPanel);
            this.mGroundTravelPanel.Name = "mGroundTravelPanel";

            //
            // mAirportRadio
            //
            resources.ApplyResources(this.mAirportRadio, "mAirportRadio");
            this.mAirportRadio.Name = "mAirportRadio";
            this.mAirportRadio.UseVisualStyleBackColor = true;
            this.mAirportRadio.Click += new System.EventHandler(this.HandleFlightRadioClicked);

            //
            // mFlightRadioTableLayout
            //
            resources.ApplyResources(this.mFlightRadioTableLayout, "mFlightRadioTableLayout");
            this.mFlightRadioTableLayout.Controls.Add(this.mFlightRadio, 0, 0);
            this.mFlightRadioTableLayout.Controls.Add(this.mAirportRadio, 1, 0);
            this.mFlightRadioTableLayout.Name = "mFlightRadioTableLayout";

            //
            // this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.mFlightRadioTableLayout);
            this.Controls.Add(this.mGroundTravelPanel);
            this.Controls.Add(this.mTripTypeCombo);
            this.Name = "TripPlannerAddDestinationPanel_t";
            this.mDestinationDataPanel.ResumeLayout(false);
            this.mDestinationDataPanel.PerformLayout();
            this.mDestinationLayout.ResumeLayout(false);
            this.mDestinationLayout.PerformLayout();
            this.mStartingLocationDataPanel.ResumeLayout(false);
            this.mStartingLocationDataPanel.PerformLayout();
            this.mStartingLocationLayout.ResumeLayout(false);
            this.mStartingLocationLayout.PerformLayout();
            this.mGroundTravelPanel.ResumeLayout(false);
            this.mFlightRadioTableLayout.ResumeLayout(false);
            this.mFlightRadioTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

      
        }

        /// <summary>
        /// Handles GotFocus on both location boxes. Attaching the shared quick search controller to
        /// the focused box is what later lets HandleQuickSearchItemClicked tell, through the
        /// controller's SearchTextBox, which location a result belongs to.
        /// </summary>
        protected void HandleLocationTextBoxEnter(object aSender, EventArgs aArgs)
        {
            // The resource manager is needed only to read each box's designer text, which serves
            // as the placeholder compared below.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripPlannerAddDestinationPanel_t));
            TextBox AsTextBox = aSender as TextBox;
            if (AsTextBox != null)
            {
                Module1.GetQuickSearchController().AttachControl(
                        Module1.GetApplication().MainWindowHandle, AsTextBox,
                        false, false, true, true,
                        QuickSearchController_t.ScoreType_t.eDestination);
            }
            
            // clear the placeholder text when entering a text box that still shows it
            if (aSender == mDestinationTextBox && mDestinationTextBox.Text == resources.GetString("mDestinationTextBox.Text"))
            {
                // Only an exact match with the resource text is cleared, so anything the user
                // typed survives leaving and re-entering the box.
                mDestinationTextBox.Text = string.Empty;
            }
            if (aSender == mStartingLocationTextBox && mStartingLocationTextBox.Text == resources.GetString("mStartingLocationTextBox.Text"))
            {
                mStartingLocationTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Handles LostFocus on both boxes. Text made only of white space becomes an empty string:
        /// for example "   " becomes "", while " Rome " is left as it is, untrimmed.
        /// </summary>
        protected void HandleLocationTextBoxLeave(object aSender, EventArgs aArgs)
        {
            if (aSender == mDestinationTextBox && string.IsNullOrEmpty(mDestinationTextBox.Text.Trim()))
            {
                mDestinationTextBox.Text = string.Empty;
            }
            if (aSender == mStartingLocationTextBox && string.IsNullOrEmpty(mStartingLocationTextBox.Text.Trim()))
            {
                mStartingLocationTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// One handler serves both revert buttons, told apart by sender. Each branch undoes what a
        /// quick search selection showed for that location and tells the listeners that the
        /// location's box, shown again, is what the location now holds (nothing picked).
        /// </summary>
        protected void HandleSelectionCancelButtonClicked(object aSender, EventArgs aArgs)
        {
            if (aSender == mRevertDestSelectedButton)
            {
                mDestinationTextLabel.Text = string.Empty;
                mRevertDestSelectedButton.Visible = false;
                mDestinationTextLabel.Visible = false;
                mDestinationDescriptionText.Visible = false;
                mDestinationTextBox.Visible = true;
                // Select gives the box focus again, so the user can type a new search straight
                // away.
                mDestinationTextBox.Select();
                raise_LocationTextBoxChanged(mDestinationTextBox, aArgs);
            }
            if (aSender == mRevertStartingLocButton)
            {
                mStartingLocationTextLabel.Text = string.Empty;
                mRevertStartingLocButton.Visible = false;
                mStartingLocationTextLabel.Visible = false;
                mStartingLocationDescriptionText.Visible = false;
                mStartingLocationTextBox.Visible = true;
                mStartingLocationTextBox.Select();
                raise_LocationTextBoxChanged(mStartingLocationTextBox, aArgs);
            }
        }

        /// <summary>
        /// Routes a controller selection into the click path with this panel as the sender. Owners
        /// therefore get the same QuickSearchItemClicked for a mouse click and for the Enter key.
        /// The controller argument is not used.
        /// </summary>
        protected void HandleFindItemSelected(QuickSearchController_t aQuickSearchController, ScoredResult_t aFindResult)
        {
            //handle selecting an item (from either a click or enter key)
            HandleQuickSearchItemClicked(this, aFindResult);
        }

        /// <summary>
        /// Index 0 is the flight trip type. Every other index, including -1 when nothing is
        /// selected, leads to the ground layout.
        /// </summary>
        protected void HandleActivityComboBoxSelectedItemChanged(object aSender, EventArgs aArgs)
        {
            SuspendLayout();
            if (mTripTypeCombo.SelectedIndex == 0)
            {
                mGroundTravelPanel.Visible = false;
                this.mFlightSearchControl.Visible = true;
                mAirportSearchControl.Visible = false;
                this.mFlightAndAirportPanel.Visible = true;
                this.mFlightRadioTableLayout.Visible = true;
                mFlightRadio.Visible = true;
                mAirportRadio.Visible = true;
                // Example: a start panel at (0,0) and a destination panel at (0,40) end up at
                // (0,40) and (0,0). A second selection of index 0 leaves them there, because the
                // flag is already true.
                if (!mInFlyingMode)
                {
                    //swap the positions of the starting location and destination panels
                    Point tmp = this.mStartingLocationDataPanel.Location;

                    mStartingLocationDataPanel.Location = mDestinationDataPanel.Location;
                    mDestinationDataPanel.Location = tmp;
                    mInFlyingMode = true;
                }
            }
            else
            {
                mGroundTravelPanel.Visible = true;
                mFlightSearchControl.Visible = false;
                mAirportSearchControl.Visible = false;
                this.mFlightAndAirportPanel.Visible = false;
                mFlightRadioTableLayout.Visible = false;
                mFlightRadio.Visible = false;
                mAirportRadio.Visible = false;
                // Swapping back only when the flag is set restores the ground order exactly once,
                // even if several non-flight types are chosen in a row.
                if (mInFlyingMode)
                {
                    Point tmp = this.mStartingLocationDataPanel.Location;

                    mStartingLocationDataPanel.Location = mDestinationDataPanel.Location;
                    mDestinationDataPanel.Location = tmp;
                    mInFlyingMode = false;
                }
            }
            // The event is raised after ResumeLayout, so listeners read the finished layout.
            ResumeLayout();
            raise_ActivityComboBoxSelectedItemChanged(this, aArgs);
        }

        /// <summary>
        /// Forwards KeyUp from both boxes with the original box as the sender, so an owner can tell
        /// which field was typed into.
        /// </summary>
        protected void HandleLocationTextBoxKeyUp(object aSender, KeyEventArgs aArgs)
        {
            raise_LocationTextBoxKeyUp(aSender, aArgs);
        }

        /// <summary>
        /// Both radios share this handler. They sit in the same table layout, so checking one
        /// unchecks the other, and mFlightRadio.Checked alone tells which was picked. Flight shows
        /// the flight search; Airport shows the airport search.
        /// </summary>
        protected void HandleFlightRadioClicked(object aSender, EventArgs aArgs)
        {
            if (this.mFlightRadio.Checked)
            {
                this.mFlightSearchControl.Visible = true;
                this.mAirportSearchControl.Visible = false;
            }
            else
            {
                this.mFlightSearchControl.Visible = false;
                this.mAirportSearchControl.Visible = true;
            }
        }

        /// <summary>
        /// The event is raised before the null test, so listeners also receive a null result. The
        /// panel's own label and focus changes happen only for a real result.
        /// </summary>
        protected void HandleQuickSearchItemClicked(object aSender, ScoredResult_t aFindResult)
        {
            //simply raise the event
            raise_QuickSearchItemClicked(aSender, aFindResult);

            if (aFindResult != null)
            {
                // The controller's current SearchTextBox names the box the result came from. If it
                // is neither location box, only the event raised above takes effect.
                if (Module1.GetQuickSearchController().SearchTextBox == mDestinationTextBox)
                {
                    // The trip name comes from the typed search text, not the chosen result's
                    // label. Typing "Rome" gives "Rome Trip", whatever suggestion was picked.
                    // It is read before the box is hidden, which clears it.
                    mTripNameString = this.mDestinationTextBox.Text + " Trip";
                    // ToStringNoDistance supplies the label text shown in place of the search box.
                    mDestinationTextLabel.Text = aFindResult.ToStringNoDistance();
                    mRevertDestSelectedButton.Visible = true;
                    mDestinationTextLabel.Visible = true;
                    mDestinationDescriptionText.Visible = true;
                    mDestinationTextBox.Visible = false;

                    // Focus moves to the other location only while that location is still an open
                    // box; once both are chosen, focus stays where it is. BeginInvoke defers the
                    // focus change until the current event handling has returned.
                    if (mStartingLocationTextBox.Visible)
                    {
                        BeginInvoke(new SelectTextBoxHandler_t(HandleSelectTextBox), 
                            mStartingLocationTextBox);
                    }
                }
                else if (Module1.GetQuickSearchController().SearchTextBox == mStartingLocationTextBox)
                {
                    // Choosing a starting location leaves the trip name unchanged; only a
                    // destination choice sets it.
                    mStartingLocationTextLabel.Text = aFindResult.ToStringNoDistance();
                    mRevertStartingLocButton.Visible = true;
                    mStartingLocationTextLabel.Visible = true;
                    mStartingLocationDescriptionText.Visible = true;
                    mStartingLocationTextBox.Visible = false;

                    if (mDestinationTextBox.Visible)
                    {
                        BeginInvoke(new SelectTextBoxHandler_t(HandleSelectTextBox),
                                        mDestinationTextBox);
                    }
                }
            }
        }

        /// <summary>
        /// Grows this panel by the added control's height and records the same amount in
        /// mControlHeightDelta before telling listeners, so they see the new size.
        /// </summary>
        protected void HandleFlightAdded(Control aControl)
        {
            SuspendLayout();
            Height = aControl.Height + Height;
            mControlHeightDelta = aControl.Height + mControlHeightDelta;
            raise_NewFlightAdded(aControl);
            ResumeLayout();
        }

        /// <summary>
        /// Reverses HandleFlightAdded by subtracting the removed control's height from both values.
        /// Example: Height 300 and delta 80, with a 40-pixel control removed, become 260 and 40.
        /// </summary>
        protected void HandleFlightRemoved(Control aControl)
        {
            SuspendLayout();
            Height = Height - aControl.Height;
            mControlHeightDelta = mControlHeightDelta - aControl.Height;
            raise_FlightRemoved(aControl);
            ResumeLayout();
        }

        /// <summary>
        /// aDelta may be negative. It is applied to Height and to the running delta alike, then
        /// passed on unchanged.
        /// </summary>
        protected void HandleFlightDeltaSizeChanged(int aDelta)
        {
            SuspendLayout();
            Height = Height + aDelta;
            mControlHeightDelta = mControlHeightDelta + aDelta;
            raise_FlightDeltaSizeChnaged(aDelta);
            ResumeLayout();
        }

        /// <summary>
        /// Reports the flight search control's own visibility, whatever the sender is.
        /// </summary>
        protected void HandleFlightSearchVisibilityChanged(object aSender, EventArgs aArgs)
        {
            raise_FlightSearchVisibilityChanged(mFlightSearchControl.Visible);
        }

        /// <summary>
        /// Target of the deferred BeginInvoke calls. Focus and then Select put the caret in the
        /// given box.
        /// </summary>
        private void HandleSelectTextBox(TextBox aTextBox)
        {
            aTextBox.Focus();
            aTextBox.Select();
        }

        /// <summary>
        /// With A_0 true, the nested finally blocks run base.Dispose(true) even if
        /// DisposeManagedResources throws. They also dispose the activity profile listener even if
        /// the base call throws. With A_0 false, only the base class runs, and managed members, the
        /// listener included, are left alone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.DisposeManagedResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        this.mActivityProfileListener.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Height change in pixels, positive to grow and negative to shrink, as applied in
        /// HandleFlightDeltaSizeChanged.
        /// </summary>
        public delegate void FlightDeltaSizeChangedEventHandler_t(int A_0);

        public delegate void FlightSearchVisibilityChangedEventHandler_t([MarshalAs(UnmanagedType.U1)] bool A_0);

        public delegate void FlightsChangedEventHandler_t(Control aControl);

        /// <summary>
        /// Used with BeginInvoke to focus a text box after the current event has returned.
        /// </summary>
        public delegate void SelectTextBoxHandler_t(TextBox A_0);
    }
}
