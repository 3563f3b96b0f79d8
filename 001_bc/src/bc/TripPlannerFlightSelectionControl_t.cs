/*
 * Lets the user name one flight by picking an airline from search suggestions and typing a flight
 * number, then offers the flight's departure and arrival nodes in two drop-down lists. A pick
 * locks the airline into a label and sets mAirLineTextValid. Each number edit restarts a 700 ms
 * timer, whose tick sends Module1.RequestFlightStatus with both combo boxes and keeps the returned
 * handle in mMyRequest. HandleGcsFlightStatusRequestCompleted acts only on a completion matching
 * that handle, then shows the combo boxes or the no-flights label. Height changes go to the host
 * as deltas through ReportDeltaSize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using App.Core;
using NativeInterop;
using gcs;

namespace bc
{
	partial class TripPlannerFlightSelectionControl_t : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// aDelta is the new height minus the previous one, in pixels, so it is negative when the
		/// control shrinks.
		/// </summary>
		public delegate void DeltaSizeChangedEventHandler_t ( int aDelta );
		public event DeltaSizeChangedEventHandler_t ReportDeltaSize;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Every flight number edit restarts this timer, so only a 700 ms pause in typing leads to
		/// a lookup.
		/// </summary>
		private System.Windows.Forms.Timer mFlightNumberTimer;
		private System.Windows.Forms.Panel mAirlineControlsPanel;
		private System.Windows.Forms.TableLayoutPanel mControlLayout;
		private System.Windows.Forms.Button mRevertAirlineButton;
		private System.Windows.Forms.Button mDeleteButton;
		private System.Windows.Forms.Label mAirlineLabel;
		private System.Windows.Forms.TextBox mFlightNumberText;
		private System.Windows.Forms.TextBox mAirlineText;
		private SuggestionList_t mSuggestionList;
		/// <summary>
		/// Handle of the latest lookup; a completion is matched against it before the result is
		/// shown.
		/// </summary>
		private PendingRequestHandle mMyRequest = new PendingRequestHandle ();
		private ComboBox mDepartureComboBox;
		private ComboBox mArrivalComboBox;

		public void Reset ()
		{
			// Both texts are cleared inside two Detach_t scopes, each given a box, "TextChanged"
			// and that box's handler; the objects are disposed in reverse order at the end of the
			// block.
			using ( Detach_t airline_detach = new Detach_t ( mAirlineText, "TextChanged", new System.EventHandler ( this.HandleAirlineTextChange ) ) )
			using ( Detach_t number_detach = new Detach_t ( mFlightNumberText, "TextChanged", new System.EventHandler ( this.HandleFlightNumberTextChanged ) ) )
			{
				mFlightNumberText.Text = String.Empty;
				mAirlineText.Text = String.Empty;

				mAirlineLabel.Visible = false;
				mArrivalComboBox.Visible = false;
				mDepartureComboBox.Visible = false;
				mNoFlightsLabel.Visible = false;

				mAirlineLabel.Text = String.Empty;
				mArrivalComboBox.Items.Clear ();
				mDepartureComboBox.Items.Clear ();
				mRevertAirlineButton.Visible = false;
				mAirlineText.Visible = true;
				mSuggestionList.Clear ();
				mSuggestionList.Hide ();

				// Both flags drop to false, so the two validity properties report nothing entered
				// after a reset.
				mAirLineTextValid = false;
				mFlightNumberTextValid = false;
			}
		}

		public event System.EventHandler DeleteButtonClicked;

		/// <summary>
		/// Maps to the button's Visible property, not Enabled, so false hides the button.
		/// </summary>
		public bool DeleteButtonEnabled
		{
			get
			{
				return mDeleteButton.Visible;
			}
			set
			{
				mDeleteButton.Visible = value;
			}
		}

		public FlightNodePair_t SelectedFlight
		{
			get
			{
				// The as casts give null when nothing is selected, so either node of the returned
				// pair can be null; a new pair is built on every read.
				FlightNode_t departure_node = mDepartureComboBox.SelectedItem as FlightNode_t;
				FlightNode_t arrival_node = mArrivalComboBox.SelectedItem as FlightNode_t;
				return new FlightNodePair_t ( departure_node, arrival_node );
			}
		}

		private System.Windows.Forms.Label mNoFlightsLabel;

		private bool mDeleteButtonEnabled;
		private bool mAirLineTextValid;
		private bool mFlightNumberTextValid;
		/// <summary>
		/// True only after an airline is picked from the suggestions; any airline text change or
		/// revert sets it false.
		/// </summary>
		public bool AirLineTextValid
		{
			get
			{
				return mAirLineTextValid;
			}
		}

		public bool FlightNumberTextValid
		{
			get
			{
				return mFlightNumberTextValid;
			}
		}

		protected override void OnSizeChanged ( EventArgs aArgs )
		{
			base.OnSizeChanged ( aArgs );
			int new_height = Height;
			int old_height = mOldHeight;
			// The first size change only records a baseline, since an mOldHeight of 0 means none
			// is known. Example: baseline 120, new height 150 reports +30 and stores 150. If the
			// height falls to 0, that drop is reported and the baseline becomes 0, so the next
			// change is recorded, not reported.
			if ( ( old_height != 0 ) && ( new_height != old_height ) )
			{
				if ( ReportDeltaSize != null )
					ReportDeltaSize ( new_height - old_height );
				mOldHeight = new_height;
			}

			if ( mOldHeight == 0 )
			{
				mOldHeight = new_height;
			}
		}

		private int mOldHeight;


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerFlightSelectionControl_t));
			this.mDepartureComboBox = new System.Windows.Forms.ComboBox();
			this.mNoFlightsLabel = new System.Windows.Forms.Label();
			this.mFlightNumberTimer = new System.Windows.Forms.Timer(this.components);
			this.mFlightNumberText = new System.Windows.Forms.TextBox();
			this.mAirlineLabel = new System.Windows.Forms.Label();
			this.mRevertAirlineButton = new System.Windows.Forms.Button();
			this.mAirlineText = new System.Windows.Forms.TextBox();
			this.mDeleteButton = new System.Windows.Forms.Button();
			this.mAirlineControlsPanel = new System.Windows.Forms.Panel();
			this.mControlLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mArrivalComboBox = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Panel theDeparturePanel = new System.Windows.Forms.Panel();
			theDeparturePanel.SuspendLayout();
			this.mAirlineControlsPanel.SuspendLayout();
			this.mControlLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theDeparturePanel
			// 
			resources.ApplyResources(theDeparturePanel, "theDeparturePanel");
			this.mControlLayout.SetColumnSpan(theDeparturePanel, 2);
			theDeparturePanel.Controls.Add(this.mDepartureComboBox);
			theDeparturePanel.Controls.Add(this.mNoFlightsLabel);
			theDeparturePanel.Name = "theDeparturePanel";
			// 
			// mDepartureComboBox
			// 
			resources.ApplyResources(this.mDepartureComboBox, "mDepartureComboBox");
			this.mDepartureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mDepartureComboBox.FormattingEnabled = true;
			this.mDepartureComboBox.Name = "mDepartureComboBox";
			// 
			// mNoFlightsLabel
			// 
			this.mNoFlightsLabel.AutoEllipsis = true;
			resources.ApplyResources(this.mNoFlightsLabel, "mNoFlightsLabel");
			this.mNoFlightsLabel.Name = "mNoFlightsLabel";
			// 
			// mFlightNumberTimer
			// 
			this.mFlightNumberTimer.Interval = 700;
			this.mFlightNumberTimer.Tick += new System.EventHandler(this.HandleTimerTick);
			// 
			// mFlightNumberText
			// 
			resources.ApplyResources(this.mFlightNumberText, "mFlightNumberText");
			this.mFlightNumberText.Name = "mFlightNumberText";
			// 
			// mAirlineLabel
			// 
			resources.ApplyResources(this.mAirlineLabel, "mAirlineLabel");
			this.mAirlineLabel.AutoEllipsis = true;
			this.mAirlineLabel.Name = "mAirlineLabel";
			// 
			// mRevertAirlineButton
			// 
			this.mRevertAirlineButton.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.mRevertAirlineButton, "mRevertAirlineButton");
			this.mRevertAirlineButton.Name = "mRevertAirlineButton";
			this.mRevertAirlineButton.UseVisualStyleBackColor = true;
			this.mRevertAirlineButton.Click += new System.EventHandler(this.HandleSelectionCancelButtonClicked);
			// 
			// mAirlineText
			// 
			resources.ApplyResources(this.mAirlineText, "mAirlineText");
			this.mAirlineText.Name = "mAirlineText";
			// 
			// mDeleteButton
			// 
			resources.ApplyResources(this.mDeleteButton, "mDeleteButton");
			this.mDeleteButton.FlatAppearance.BorderSize = 0;
			this.mDeleteButton.Name = "mDeleteButton";
			this.mDeleteButton.UseVisualStyleBackColor = true;
			this.mDeleteButton.Click += new System.EventHandler(this.HandleDeleteButtonClicked);
			// 
			// mAirlineControlsPanel
			// 
			resources.ApplyResources(this.mAirlineControlsPanel, "mAirlineControlsPanel");
			this.mAirlineControlsPanel.Controls.Add(this.mAirlineLabel);
			this.mAirlineControlsPanel.Controls.Add(this.mRevertAirlineButton);
			this.mAirlineControlsPanel.Controls.Add(this.mAirlineText);
			this.mAirlineControlsPanel.Name = "mAirlineControlsPanel";
			// 
			// mControlLayout
			// 
			resources.ApplyResources(this.mControlLayout, "mControlLayout");
			// Row 0 holds the airline panel, flight number and delete button in columns 0 to 2;
			// rows 1 and 2 hold the departure panel and the arrival box, each spanning columns 0
			// and 1. The departure panel holds both the departure box and the no-flights label,
			// which the completion handler shows in turn.
			this.mControlLayout.Controls.Add(this.mFlightNumberText, 1, 0);
			this.mControlLayout.Controls.Add(this.mDeleteButton, 2, 0);
			this.mControlLayout.Controls.Add(this.mAirlineControlsPanel, 0, 0);
			this.mControlLayout.Controls.Add(theDeparturePanel, 0, 1);
			this.mControlLayout.Controls.Add(this.mArrivalComboBox, 0, 2);
			this.mControlLayout.Name = "mControlLayout";
			// 
			// mArrivalComboBox
			// 
			this.mControlLayout.SetColumnSpan(this.mArrivalComboBox, 2);
			resources.ApplyResources(this.mArrivalComboBox, "mArrivalComboBox");
			this.mArrivalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mArrivalComboBox.FormattingEnabled = true;
			this.mArrivalComboBox.Name = "mArrivalComboBox";
			// 
			// TripPlannerFlightSelectionControl_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mControlLayout);
			this.Name = "TripPlannerFlightSelectionControl_t";
			theDeparturePanel.ResumeLayout(false);
			this.mAirlineControlsPanel.ResumeLayout(false);
			this.mAirlineControlsPanel.PerformLayout();
			this.mControlLayout.ResumeLayout(false);
			this.mControlLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		protected void HandleSearchSelectedItemClicked ( object aSender, System.EventArgs aArgs )
		{
			// The timer is stopped while the pick is applied and started again at the end whatever
			// happened, so a tick follows 700 ms after every click; the tick skips the lookup
			// unless an airline is valid and a number is typed.
			mFlightNumberTimer.Stop ();
			if ( mSuggestionList.SelectedIndex >= 0 )
			{
				// Suggestions are strings here; an entry of any other type is skipped and the list
				// stays open.
				string selected_airline = mSuggestionList.Get ( mSuggestionList.SelectedIndex ) as string;
				if ( selected_airline != null )
				{
					mSuggestionList.Hide ();

					if ( mSuggestionList.OwnerControl == mAirlineText )
					{
						mAirlineLabel.Text = selected_airline;
						mRevertAirlineButton.Visible = true;
						mAirlineLabel.Visible = true;
						mAirlineText.Visible = false;
						mAirLineTextValid = true;
					}
				}
			}

			mFlightNumberTimer.Start ();
		}

		/// <summary>
		/// A pause after the flight number is typed looks the flight up for the airline picked;
		/// its departures and arrivals fill the two lists when the request completes.
		/// </summary>
		protected unsafe void HandleTimerTick ( object aSender, System.EventArgs aArgs )
		{
			// Stopping first makes the timer fire once per pause instead of repeating.
			mFlightNumberTimer.Stop ();
			// Trim makes a number of only spaces count as empty. Example: with an airline picked
			// and " 123 " typed, the request is sent for "123" with the label's airline text; with
			// no airline picked, nothing happens.
			string flight_number = mFlightNumberText.Text.Trim ();
			if ( !mAirLineTextValid || flight_number.Length == 0 )
				return;

			mFlightNumberTextValid = true;
			// The boxes are emptied before the request so they can be refilled with this flight's
			// nodes; the new handle replaces any earlier one, so a completion for an older request
			// no longer matches.
			mDepartureComboBox.Items.Clear ();
			mArrivalComboBox.Items.Clear ();
			mMyRequest.Value ( Module1.RequestFlightStatus ( mAirlineLabel.Text, flight_number, mDepartureComboBox, mArrivalComboBox ) );
		}

		protected void HandleAirlineTextChange ( object aSender, System.EventArgs aArgs )
		{
			mSuggestionList.BeginUpdate ();
			mSuggestionList.Clear ();
			// Any typing in the airline box invalidates the airline until a suggestion is clicked
			// again.
			mAirLineTextValid = false;
			System.Windows.Forms.TextBox textBox = aSender as System.Windows.Forms.TextBox;
			ApplicationData_t.Instance.PerformAirlineSearch ( textBox.Text, mSuggestionList );
			mSuggestionList.EndUpdate ();
			mSuggestionList.Show ( textBox );
		}

		protected void HandleSelectionCancelButtonClicked ( object aSender, System.EventArgs aArgs )
		{
			// Only the revert button resets the airline, but the combo boxes are hidden for any
			// sender; their items and the no-flights label are left as they are.
			if ( aSender == mRevertAirlineButton )
			{
				mAirlineLabel.Text = String.Empty;
				mRevertAirlineButton.Visible = false;
				mAirlineLabel.Visible = false;
				mAirlineText.Visible = true;
				mAirLineTextValid = false;
				mAirlineText.Focus ();
			}
			mDepartureComboBox.Visible = false;
			mArrivalComboBox.Visible = false;
		}

		protected void HandleFlightNumberTextChanged ( object aSender, System.EventArgs aArgs )
		{
			// Stop then Start restarts the 700 ms countdown. Example: typing 1, 2 and 3 with less
			// than 700 ms between keys gives a single tick after the 3.
			mFlightNumberTimer.Stop ();
			mFlightNumberTextValid = false;
			mFlightNumberTimer.Start ();
		}

		protected void HandleDeleteButtonClicked ( object aSender, System.EventArgs aArgs )
		{
			// Forwards with this control as sender, so the host receives the control rather than
			// the button.
			if ( DeleteButtonClicked != null )
				DeleteButtonClicked ( this, aArgs );
		}

		protected unsafe void HandleGcsFlightStatusRequestCompleted ( FlightStatusRequest* aRequest, bool aSuccess )
		{
			// Completions are ignored while no request is known. The first int at aRequest is
			// compared with the first int at the address mMyRequest returns, and only a match
			// counts as this control's request.
			if ( mMyRequest.IsKnown () )
			{
				int address = *(int*) aRequest;
				FlightStatusSyncRequest_t** myAddress = mMyRequest.Value ();
				if ( address == *(int*) myAddress )
				{
					// Success alone is not enough: both boxes must have received items, otherwise
					// the no-flights label is shown in their place.
					if ( aSuccess && ( mDepartureComboBox.Items.Count > 0 ) && ( mArrivalComboBox.Items.Count > 0 ) )
					{
						mNoFlightsLabel.Visible = false;
						mDepartureComboBox.Visible = true;
						mArrivalComboBox.Visible = true;
					}
					else
					{
						mNoFlightsLabel.Visible = true;
						mDepartureComboBox.Visible = false;
						mArrivalComboBox.Visible = false;
					}

					mMyRequest.MakeUnknown ();
				}
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose ( bool disposing )
		{
			// Disposing the container also disposes the timer created with it; base.Dispose runs
			// in finally so it still runs if that throws.
			if ( disposing )
			{
				try
				{
					if ( components != null )
					{
						components.Dispose ();
					}
				}
				finally
				{
					base.Dispose ( disposing );
				}

				return;
			}

			base.Dispose ( disposing );
		}
	}
}
