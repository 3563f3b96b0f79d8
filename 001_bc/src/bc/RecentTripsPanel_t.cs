/*
 * Wraps a single list box that holds recent trip objects of any type and passes list operations
 * straight to its Items collection and selection. A double click on an item raises the public
 * ListBoxDoubleClicked delegate with that item as sender, so the host receives the trip itself
 * rather than the control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	class RecentTripsPanel_t :
		System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Invoked with the clicked item as sender and EventArgs.Empty, not with this control.
		/// </summary>
		public System.EventHandler ListBoxDoubleClicked;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListBox mRecentTripsListBox;

		public RecentTripsPanel_t()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void AddTripToList ( object aTrip )
		{
			mRecentTripsListBox.Items.Add ( aTrip );
		}

		/// <summary>
		/// Appends each element after any existing entries; a null collection throws from the
		/// foreach.
		/// </summary>
		public void AddRangeOfTripsToList ( System.Windows.Forms.ListBox.ObjectCollection aTripCollection )
		{
			foreach ( object trip in aTripCollection )
				mRecentTripsListBox.Items.Add ( trip );
		}

		public void RemoveTripFromList ( object aTrip )
		{
			mRecentTripsListBox.Items.Remove ( aTrip );
		}

		public void ClearTripsList ()
		{
			mRecentTripsListBox.Items.Clear ();
		}

		/// <summary>
		/// -1 means no selection; setting a value outside -1 to Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int SelectedTripIndex
		{
			get
			{
				return mRecentTripsListBox.SelectedIndex;
			}
			set
			{
				mRecentTripsListBox.SelectedIndex = value;
			}
		}

		public Object SelectedTrip
		{
			get
			{
				return mRecentTripsListBox.SelectedItem;
			}
			set
			{
				mRecentTripsListBox.SelectedItem = value;
			}
		}

		/// <summary>
		/// Returns the live collection, so changes made by callers show in the list at once.
		/// </summary>
		public ListBox.ObjectCollection TripItemsList
		{
			get
			{
				return mRecentTripsListBox.Items;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( RecentTripsPanel_t ) );
			this.mRecentTripsListBox = new System.Windows.Forms.ListBox ();
			this.SuspendLayout ();
			// 
			// mRecentTripsListBox
			// 
			resources.ApplyResources ( this.mRecentTripsListBox, "mRecentTripsListBox" );
			this.mRecentTripsListBox.FormattingEnabled = true;
			this.mRecentTripsListBox.Name = "mRecentTripsListBox";
			this.mRecentTripsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler ( this.HandleListBoxDoubleClick );
			// 
			// RecentTripsPanel_t
			// 
			resources.ApplyResources ( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add ( this.mRecentTripsListBox );
			this.Name = "RecentTripsPanel_t";
			this.ResumeLayout ( false );

		}

		/// <summary>
		/// IndexFromPoint gives ListBox.NoMatches for a click on the blank area below the last
		/// item, and that case raises nothing. Example: with three items, a double click below the
		/// third gives NoMatches and no event.
		/// </summary>
		protected void HandleListBoxDoubleClick ( object aSender, System.Windows.Forms.MouseEventArgs aArgs )
		{
			System.Drawing.Point click_location = aArgs.Location;
			int item_index_clicked = mRecentTripsListBox.IndexFromPoint ( click_location );

			if ( item_index_clicked != ListBox.NoMatches )
			{
				ListBoxDoubleClicked ( mRecentTripsListBox.Items [ item_index_clicked ], EventArgs.Empty );
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose ( bool disposing )
		{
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
