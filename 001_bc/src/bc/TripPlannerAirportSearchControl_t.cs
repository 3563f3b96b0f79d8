/*
 * Lets the user pick a departure airport and, when shown, a return airport by typing into a text
 * box for each side. Each text change runs an airport search into one shared suggestion list shown
 * under the box being edited. Clicking a suggestion stores it as an AirportInfo_t and swaps that
 * box for a label plus a revert button. The selection handler finds the side being filled by
 * comparing the list's OwnerControl with each box. Revert puts one side back to typing, and Reset
 * returns both sides to an empty, unselected state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	partial class TripPlannerAirportSearchControl_t : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label mDepartureAirportLabel;
		private System.Windows.Forms.Label mReturnAirportLabel;
		private System.Windows.Forms.Button mDepartureRevertAirportButton;
		private System.Windows.Forms.Button mReturnRevertAirportButton;
		private System.Windows.Forms.TextBox mDepartureAirportText;
		private System.Windows.Forms.TextBox mReturnAirportText;
		/// <summary>
		/// One list serves both text boxes; its OwnerControl is what tells the selection handler
		/// which side a pick belongs to.
		/// </summary>
		private SuggestionList_t mSuggestionList;
		/// <summary>
		/// Null until a suggestion is picked for that side; revert and Reset set it back to null.
		/// </summary>
		private AirportInfo_t mDepartureAirport;
		private AirportInfo_t mReturnAirport;
		private System.Windows.Forms.TableLayoutPanel mMainTableLayout;
		private System.Windows.Forms.Panel mReturnAirportPanel;
		private System.Windows.Forms.Panel mDepartureAirportPanel;
		public void Reset ()
		{
			// The text assignments run inside two Detach_t scopes, each given a box, the
			// "TextChanged" event name and HandleAirportTextChange; both objects are disposed, in
			// reverse order, when the block ends.
			using ( Detach_t departure_detach = new Detach_t ( mDepartureAirportText, "TextChanged", new System.EventHandler ( this.HandleAirportTextChange ) ) )
			using ( Detach_t return_detach = new Detach_t ( mReturnAirportText, "TextChanged", new System.EventHandler ( this.HandleAirportTextChange ) ) )
			{
				mDepartureAirportText.Text = String.Empty;
				mReturnAirportText.Text = String.Empty;

				// Selections, labels and revert buttons are all cleared, so each side shows only
				// its empty text box, the same state a revert leaves behind.
				mDepartureAirport = null;
				mReturnAirport = null;

				mDepartureAirportLabel.Visible = false;
				mReturnAirportLabel.Visible = false;
				mDepartureRevertAirportButton.Visible = false;
				mReturnRevertAirportButton.Visible = false;

				mDepartureAirportLabel.Text = String.Empty;
				mReturnAirportLabel.Text = String.Empty;

				mDepartureAirportText.Visible = true;
				mReturnAirportText.Visible = true;
			}
		}

		/// <summary>
		/// Stays null until the user picks an airport for the departure side.
		/// </summary>
		public AirportInfo_t DepartureAirport
		{
			get
			{
				return mDepartureAirport;
			}
		}

		public System.Windows.Forms.TextBox DepartureAirportTextBox
		{
			get
			{
				return mDepartureAirportText;
			}
		}

		public AirportInfo_t ReturnAirport
		{
			get
			{
				return mReturnAirport;
			}
		}

		public System.Windows.Forms.TextBox ReturnAirportTextBox
		{
			get
			{
				return mReturnAirportText;
			}
		}

		/// <summary>
		/// Shows or hides only the return panel; hiding it does not clear mReturnAirport, so
		/// ReturnAirport can still return an earlier pick while the panel is hidden.
		/// </summary>
		public bool ShowReturnAirport
		{
			get
			{
				return mReturnAirportPanel.Visible;
			}
			set
			{
				mReturnAirportPanel.Visible = value;
			}
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( TripPlannerAirportSearchControl_t ) );
			this.mDepartureAirportLabel = new System.Windows.Forms.Label ();
			this.mDepartureRevertAirportButton = new System.Windows.Forms.Button ();
			this.mDepartureAirportText = new System.Windows.Forms.TextBox ();
			this.mReturnAirportLabel = new System.Windows.Forms.Label ();
			this.mReturnRevertAirportButton = new System.Windows.Forms.Button ();
			this.mReturnAirportText = new System.Windows.Forms.TextBox ();
			this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel ();
			this.mReturnAirportPanel = new System.Windows.Forms.Panel ();
			this.mDepartureAirportPanel = new System.Windows.Forms.Panel ();
			this.mMainTableLayout.SuspendLayout ();
			this.mReturnAirportPanel.SuspendLayout ();
			this.mDepartureAirportPanel.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// mDepartureAirportLabel
			// 
			resources.ApplyResources ( this.mDepartureAirportLabel, "mDepartureAirportLabel" );
			this.mDepartureAirportLabel.AutoEllipsis = true;
			this.mDepartureAirportLabel.Name = "mDepartureAirportLabel";
			// 
			// mDepartureRevertAirportButton
			// 
			resources.ApplyResources ( this.mDepartureRevertAirportButton, "mDepartureRevertAirportButton" );
			this.mDepartureRevertAirportButton.FlatAppearance.BorderSize = 0;
			this.mDepartureRevertAirportButton.Name = "mDepartureRevertAirportButton";
			this.mDepartureRevertAirportButton.UseVisualStyleBackColor = true;
			// Both revert buttons use the same handler, which tells them apart by sender.
			this.mDepartureRevertAirportButton.Click += new System.EventHandler ( this.HandleSelectionCancelButtonClicked );
			// 
			// mDepartureAirportText
			// 
			resources.ApplyResources ( this.mDepartureAirportText, "mDepartureAirportText" );
			this.mDepartureAirportText.Name = "mDepartureAirportText";
			// 
			// mReturnAirportLabel
			// 
			resources.ApplyResources ( this.mReturnAirportLabel, "mReturnAirportLabel" );
			this.mReturnAirportLabel.AutoEllipsis = true;
			this.mReturnAirportLabel.Name = "mReturnAirportLabel";
			// 
			// mReturnRevertAirportButton
			// 
			resources.ApplyResources ( this.mReturnRevertAirportButton, "mReturnRevertAirportButton" );
			this.mReturnRevertAirportButton.FlatAppearance.BorderSize = 0;
			this.mReturnRevertAirportButton.Name = "mReturnRevertAirportButton";
			this.mReturnRevertAirportButton.UseVisualStyleBackColor = true;
			this.mReturnRevertAirportButton.Click += new System.EventHandler ( this.HandleSelectionCancelButtonClicked );
			// 
			// mReturnAirportText
			// 
			resources.ApplyResources ( this.mReturnAirportText, "mReturnAirportText" );
			this.mReturnAirportText.Name = "mReturnAirportText";
			// 
			// mMainTableLayout
			// 
			resources.ApplyResources ( this.mMainTableLayout, "mMainTableLayout" );
			// The departure panel sits in row 0 and the return panel in row 1 of the single
			// column.
			this.mMainTableLayout.Controls.Add ( this.mReturnAirportPanel, 0, 1 );
			this.mMainTableLayout.Controls.Add ( this.mDepartureAirportPanel, 0, 0 );
			this.mMainTableLayout.Name = "mMainTableLayout";
			// 
			// mReturnAirportPanel
			// 
			resources.ApplyResources ( this.mReturnAirportPanel, "mReturnAirportPanel" );
			// Label, revert button and text box share one panel; the handlers show either the text
			// box or the label with its revert button.
			this.mReturnAirportPanel.Controls.Add ( this.mReturnAirportLabel );
			this.mReturnAirportPanel.Controls.Add ( this.mReturnRevertAirportButton );
			this.mReturnAirportPanel.Controls.Add ( this.mReturnAirportText );
			this.mReturnAirportPanel.Name = "mReturnAirportPanel";
			// 
			// mDepartureAirportPanel
			// 
			resources.ApplyResources ( this.mDepartureAirportPanel, "mDepartureAirportPanel" );
			this.mDepartureAirportPanel.Controls.Add ( this.mDepartureAirportLabel );
			this.mDepartureAirportPanel.Controls.Add ( this.mDepartureRevertAirportButton );
			this.mDepartureAirportPanel.Controls.Add ( this.mDepartureAirportText );
			this.mDepartureAirportPanel.Name = "mDepartureAirportPanel";
			// 
			// TripPlannerAirportSearchControl_t
			// 
			resources.ApplyResources ( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add ( this.mMainTableLayout );
			this.Name = "TripPlannerAirportSearchControl_t";
			this.mMainTableLayout.ResumeLayout ( false );
			this.mReturnAirportPanel.ResumeLayout ( false );
			this.mReturnAirportPanel.PerformLayout ();
			this.mDepartureAirportPanel.ResumeLayout ( false );
			this.mDepartureAirportPanel.PerformLayout ();
			this.ResumeLayout ( false );

		}

		/// <summary>
		/// BeginUpdate and EndUpdate bracket the clear and refill so the list is rebuilt as one
		/// update. The sender must be a TextBox: its current text is the query and it is the
		/// control passed to Show.
		/// </summary>
		protected void HandleAirportTextChange ( object aSender, System.EventArgs aArgs )
		{
			mSuggestionList.BeginUpdate ();
			mSuggestionList.Clear ();
			System.Windows.Forms.TextBox textBox = aSender as System.Windows.Forms.TextBox;
			ApplicationData_t.Instance.PerformAirportSearch ( textBox.Text, mSuggestionList );
			mSuggestionList.EndUpdate ();
			mSuggestionList.Show ( textBox );
		}

		protected void HandleSearchSelectedItemClicked ( object aSender, System.EventArgs aArgs )
		{
			// SelectedIndex below 0 means nothing is chosen, and an item that is not an
			// AirportInfo_t is skipped; in both cases the list stays open.
			if ( mSuggestionList.SelectedIndex >= 0 )
			{
				AirportInfo_t selected_airport = mSuggestionList.Get ( mSuggestionList.SelectedIndex ) as AirportInfo_t;
				if ( selected_airport != null )
				{
					// The list is hidden once a valid airport is picked, even when its owner
					// matches neither box, in which case nothing is stored.
					mSuggestionList.Hide ();
					// Example: with suggestions shown under the return box, picking index 2 stores
					// that entry in mReturnAirport, puts its ToString text in the return label,
					// reveals the revert button and hides the return text box.
					if ( mSuggestionList.OwnerControl == mDepartureAirportText )
					{
						mDepartureAirportLabel.Text = selected_airport.ToString ();
						mDepartureAirport = selected_airport;
						mDepartureRevertAirportButton.Visible = true;
						mDepartureAirportLabel.Visible = true;
						mDepartureAirportText.Visible = false;
					}
					else if ( mSuggestionList.OwnerControl == mReturnAirportText )
					{
						mReturnAirportLabel.Text = selected_airport.ToString ();
						mReturnAirport = selected_airport;
						mReturnRevertAirportButton.Visible = true;
						mReturnAirportLabel.Visible = true;
						mReturnAirportText.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// The two checks are independent; each clears its side's text and selection, brings back
		/// the text box and focuses it so a new airport can be typed at once.
		/// </summary>
		protected void HandleSelectionCancelButtonClicked ( object aSender, System.EventArgs aArgs )
		{
			if ( aSender == mDepartureRevertAirportButton )
			{
				mDepartureAirportText.Text = String.Empty;
				mDepartureAirport = null;
				mDepartureRevertAirportButton.Visible = false;
				mDepartureAirportLabel.Visible = false;
				mDepartureAirportText.Visible = true;
				mDepartureAirportText.Focus ();
			}

			if ( aSender == mReturnRevertAirportButton )
			{
				mReturnAirportText.Text = String.Empty;
				mReturnAirport = null;
				mReturnRevertAirportButton.Visible = false;
				mReturnAirportLabel.Visible = false;
				mReturnAirportText.Visible = true;
				mReturnAirportText.Focus ();
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose ( bool disposing )
		{
			// Components are disposed first, with base.Dispose in finally so the base cleanup
			// still runs if that throws; without disposing, only the base runs.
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
