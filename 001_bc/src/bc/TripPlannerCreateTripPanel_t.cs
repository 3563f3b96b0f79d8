/*
 * Lets the user give a trip's length either as a number of days or as departure and return dates,
 * and also set the maximum travel hours and a round-trip flag. The use-dates box swaps which of
 * the two layouts is visible, and the round-trip box enables the return picker. Departure changes
 * pull the return date forward with them. Properties read and write the controls directly, so the
 * panel holds no copy of its own state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
   internal partial class TripPlannerCreateTripPanel_t : UserControl
   {
      protected System.ComponentModel.Container components = null;
      protected Label mMaxTravelHoursLabel = null;
      protected Label mEnterNumDaysLabel = null;
      protected NumericUpDown mMaxHoursUpDown = null;
      protected NumericUpDown mNumDaysUpDown = null;
      protected Label mReturnLabel = null;
      protected Label mDepartureLabel = null;
      protected DateTimePicker mDepartDatePicker = null;
      protected DateTimePicker mReturnDatePicker = null;
      protected TableLayoutPanel mDatePickerLayout = null;
      protected TableLayoutPanel mNumDaysLayout = null;
      protected TableLayoutPanel mControlLayout = null;
      protected CheckBox mRoundTripCheckBox = null;
      protected CheckBox mUseDatesCheckBox = null;

      public
      TripPlannerCreateTripPanel_t()
      {
         bool created = false;
         try
         {
            this.InitializeComponent();
            // Matches the unchecked use-dates box, since CheckedChanged does not fire for the
            // initial state.
            this.mNumDaysLayout.Show();
            this.mDatePickerLayout.Hide();

            this.mMaxHoursUpDown.KeyDown += new KeyEventHandler(ControlBehaviors_t.PreventDingOnEnterAndEscapeBehavior);
            this.mNumDaysUpDown.KeyDown += new KeyEventHandler(ControlBehaviors_t.PreventDingOnEnterAndEscapeBehavior);

            created = true;
         }
         finally
         {
            // If InitializeComponent or the event wiring throws, the half-built control is
            // disposed before the exception leaves.
            if (!created)
            {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// A one-way trip has no return date to pick.
      /// </summary>
      private void
      HandleRoundTripCheckBoxClicked(object aSender, EventArgs aArgs)
      {
         // Wired to CheckedChanged, so this also runs when IsRoundTrip or Reset sets the box from
         // code.
         this.mReturnLabel.Enabled = this.mRoundTripCheckBox.Checked;
         this.mReturnDatePicker.Enabled = this.mRoundTripCheckBox.Checked;
      }

      public void
      Reset()
      {
         this.SuspendLayout();
         {
            this.mUseDatesCheckBox.Checked = false;
            // Return is set before departure. DateTime.Now read the second time is the same or
            // later, and if later, the departure handler moves the return date up to it.
            this.mReturnDatePicker.Value = DateTime.Now;
            this.mDepartDatePicker.Value = DateTime.Now;
            this.mRoundTripCheckBox.Checked = true;
            this.mNumDaysUpDown.Value = 1;
         }
         this.ResumeLayout();
      }

      public bool
      UseDates
      {
         get { return this.mUseDatesCheckBox.Checked; }
         set { this.mUseDatesCheckBox.Checked = value; }
      }

      public bool
      IsRoundTrip
      {
         get { return this.mRoundTripCheckBox.Checked; }
         set { this.mRoundTripCheckBox.Checked = value; }
      }

      public decimal
      MaximumTravelHours
      {
         // NumericUpDown throws ArgumentOutOfRangeException outside its range: 1 to 24 here, and 0
         // to 367 for NumberOfDays.
         get { return this.mMaxHoursUpDown.Value; }
         set { this.mMaxHoursUpDown.Value = value; }
      }

      public DateTime
      ReturnDate
      {
         get {
            DateTime dt = this.mReturnDatePicker.Value; return dt; }
         set { this.mReturnDatePicker.Value = value; }
      }

      public DateTime
      DepartureDate
      {
         get {
            DateTime dt = this.mDepartDatePicker.Value; return dt; }
         set { this.mDepartDatePicker.Value = value; }
      }

      public decimal
      NumberOfDays
      {
         get { return this.mNumDaysUpDown.Value; }
         set { this.mNumDaysUpDown.Value = value; }
      }

      public NumericUpDown
      NumberOfDaysUpDown
      {
         get { return this.mNumDaysUpDown; }
      }

      public DateTimePicker
      ReturnDateTimePicker
      {
         get { return this.mReturnDatePicker; }
      }

      
      /// <summary>
      /// Rows of mControlLayout are: use-dates box 0, date pickers 1, days entry 2, max-hours label
      /// 4 and box 5, round-trip box 6. Only one of rows 1 and 2 is visible at a time.
      /// </summary>
      protected void
      InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerCreateTripPanel_t));
         this.mRoundTripCheckBox = new System.Windows.Forms.CheckBox();
         this.mMaxTravelHoursLabel = new System.Windows.Forms.Label();
         this.mMaxHoursUpDown = new System.Windows.Forms.NumericUpDown();
         this.mControlLayout = new System.Windows.Forms.TableLayoutPanel();
         this.mNumDaysLayout = new System.Windows.Forms.TableLayoutPanel();
         this.mEnterNumDaysLabel = new System.Windows.Forms.Label();
         this.mNumDaysUpDown = new System.Windows.Forms.NumericUpDown();
         this.mUseDatesCheckBox = new System.Windows.Forms.CheckBox();
         this.mDatePickerLayout = new System.Windows.Forms.TableLayoutPanel();
         this.mReturnDatePicker = new System.Windows.Forms.DateTimePicker();
         this.mDepartureLabel = new System.Windows.Forms.Label();
         this.mDepartDatePicker = new System.Windows.Forms.DateTimePicker();
         this.mReturnLabel = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.mMaxHoursUpDown)).BeginInit();
         this.mControlLayout.SuspendLayout();
         this.mNumDaysLayout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mNumDaysUpDown)).BeginInit();
         this.mDatePickerLayout.SuspendLayout();
         this.SuspendLayout();
         // 
         // mRoundTripCheckBox
         // 
         resources.ApplyResources(this.mRoundTripCheckBox, "mRoundTripCheckBox");
         this.mRoundTripCheckBox.Checked = true;
         this.mRoundTripCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
         this.mRoundTripCheckBox.Name = "mRoundTripCheckBox";
         this.mRoundTripCheckBox.UseVisualStyleBackColor = true;
         this.mRoundTripCheckBox.CheckedChanged += new System.EventHandler(this.HandleRoundTripCheckBoxClicked);
         // 
         // mMaxTravelHoursLabel
         // 
         resources.ApplyResources(this.mMaxTravelHoursLabel, "mMaxTravelHoursLabel");
         this.mMaxTravelHoursLabel.Name = "mMaxTravelHoursLabel";
         // 
         // mMaxHoursUpDown
         // 
         resources.ApplyResources(this.mMaxHoursUpDown, "mMaxHoursUpDown");
         this.mMaxHoursUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
         this.mMaxHoursUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.mMaxHoursUpDown.Name = "mMaxHoursUpDown";
         this.mMaxHoursUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
         // 
         // mControlLayout
         // 
         resources.ApplyResources(this.mControlLayout, "mControlLayout");
         this.mControlLayout.Controls.Add(this.mMaxTravelHoursLabel, 0, 4);
         this.mControlLayout.Controls.Add(this.mMaxHoursUpDown, 0, 5);
         this.mControlLayout.Controls.Add(this.mNumDaysLayout, 0, 2);
         this.mControlLayout.Controls.Add(this.mRoundTripCheckBox, 0, 6);
         this.mControlLayout.Controls.Add(this.mUseDatesCheckBox, 0, 0);
         this.mControlLayout.Controls.Add(this.mDatePickerLayout, 0, 1);
         this.mControlLayout.Name = "mControlLayout";
         // 
         // mNumDaysLayout
         // 
         resources.ApplyResources(this.mNumDaysLayout, "mNumDaysLayout");
         this.mNumDaysLayout.Controls.Add(this.mEnterNumDaysLabel, 0, 0);
         this.mNumDaysLayout.Controls.Add(this.mNumDaysUpDown, 0, 1);
         this.mNumDaysLayout.Name = "mNumDaysLayout";
         // 
         // mEnterNumDaysLabel
         // 
         resources.ApplyResources(this.mEnterNumDaysLabel, "mEnterNumDaysLabel");
         this.mEnterNumDaysLabel.Name = "mEnterNumDaysLabel";
         // 
         // mNumDaysUpDown
         // 
         resources.ApplyResources(this.mNumDaysUpDown, "mNumDaysUpDown");
         this.mNumDaysUpDown.Maximum = new decimal(new int[] {
            367,
            0,
            0,
            0});
         this.mNumDaysUpDown.Name = "mNumDaysUpDown";
         // 
         // mUseDatesCheckBox
         // 
         resources.ApplyResources(this.mUseDatesCheckBox, "mUseDatesCheckBox");
         this.mUseDatesCheckBox.Name = "mUseDatesCheckBox";
         this.mUseDatesCheckBox.UseVisualStyleBackColor = true;
         this.mUseDatesCheckBox.CheckedChanged += new System.EventHandler(this.HandleTripLengthCheckChanged);
         // 
         // mDatePickerLayout
         // 
         resources.ApplyResources(this.mDatePickerLayout, "mDatePickerLayout");
         this.mDatePickerLayout.Controls.Add(this.mReturnDatePicker, 1, 1);
         this.mDatePickerLayout.Controls.Add(this.mDepartureLabel, 0, 0);
         this.mDatePickerLayout.Controls.Add(this.mDepartDatePicker, 1, 0);
         this.mDatePickerLayout.Controls.Add(this.mReturnLabel, 0, 1);
         this.mDatePickerLayout.Name = "mDatePickerLayout";
         // 
         // mReturnDatePicker
         // 
         resources.ApplyResources(this.mReturnDatePicker, "mReturnDatePicker");
         this.mReturnDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.mReturnDatePicker.Name = "mReturnDatePicker";
         // 
         // mDepartureLabel
         // 
         resources.ApplyResources(this.mDepartureLabel, "mDepartureLabel");
         this.mDepartureLabel.Name = "mDepartureLabel";
         // 
         // mDepartDatePicker
         // 
         resources.ApplyResources(this.mDepartDatePicker, "mDepartDatePicker");
         this.mDepartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.mDepartDatePicker.Name = "mDepartDatePicker";
         this.mDepartDatePicker.ValueChanged += new System.EventHandler(this.HandleDepartureValueChanged);
         // 
         // mReturnLabel
         // 
         resources.ApplyResources(this.mReturnLabel, "mReturnLabel");
         this.mReturnLabel.Name = "mReturnLabel";
         // 
         // TripPlannerCreateTripPanel_t
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Controls.Add(this.mControlLayout);
         this.Name = "TripPlannerCreateTripPanel_t";
         ((System.ComponentModel.ISupportInitialize)(this.mMaxHoursUpDown)).EndInit();
         this.mControlLayout.ResumeLayout(false);
         this.mControlLayout.PerformLayout();
         this.mNumDaysLayout.ResumeLayout(false);
         this.mNumDaysLayout.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mNumDaysUpDown)).EndInit();
         this.mDatePickerLayout.ResumeLayout(false);
         this.mDatePickerLayout.PerformLayout();
         this.ResumeLayout(false);
      }
      #region Event Handlers
      protected void
      HandleTripLengthCheckChanged(object aSender, EventArgs aArgs)
      {
         if (this.mUseDatesCheckBox.Checked == true)
         {
            this.mNumDaysLayout.Hide();
            this.mDatePickerLayout.Show();
         }
         else
         {
            this.mNumDaysLayout.Show();
            this.mDatePickerLayout.Hide();
         }
      }

      protected void
      HandleDepartureValueChanged(object aSender, EventArgs aArgs)
      {
         DateTime departureDateTime = this.DepartureDate;

         // Only departure changes are checked. For example, moving departure to day 10 while
         // return is on day 8 sets return to day 10, but picking a return before departure is left
         // as it is.
         if (this.ReturnDate < departureDateTime)
         {
            DateTime departureDate = this.DepartureDate;
            this.ReturnDate = departureDate;
         }
      }
      #endregion
      private void ReleaseComponents()
      {
         if (components != null)
         {
            components.Dispose();
         }
      }

      #region Dispose
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            try
            {
               this.ReleaseComponents();
            }
            finally
            {
               base.Dispose(disposing);
            }
         }
         else
         {
            base.Dispose(disposing);
         }
      }
      #endregion
   }
}
