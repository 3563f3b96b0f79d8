/*
 * Shows a borderless popup holding one MonthCalendar that picks a single date. Callers set
 * InitialDate before showing it and read SelectedDate after it closes. Choosing a date, the
 * calendar losing focus or pressing Escape each close the form, and only Escape marks it canceled.
 * SelectedDate gives null when canceled or when the chosen date equals the initial one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace bc
{
    /// <summary>
    /// This class implements the form that does date selection for the trip planner.
    /// </summary>
    partial class TripPlannerDatePickerForm_t : BaseAppForm_t
    {
        #region Constructors
        public TripPlannerDatePickerForm_t(Form aOwner, Control aParentControl) : base(aOwner)
        {
            mCanceled = false;
            try
            {
                InitializeComponent();
                this.StartPosition = FormStartPosition.Manual;
                Point ParentControlPt = aParentControl.Location;
                // The control's Location is relative to its parent, so the parent converts it to
                // screen coordinates; with Manual start position the popup opens with its corner
                // on the control's corner.
                Point ScreenPt = aParentControl.Parent.PointToScreen(ParentControlPt);
                this.Location = ScreenPt;

                mDatePicker.DateSelected += new DateRangeEventHandler(this.HandleCalendarDateSelected);
                mDatePicker.LostFocus += new EventHandler(this.HandleCalendarLostFocus);
            }
            catch (System.Exception)
            {
                // When setup throws, the base form is disposed before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        } // TripPlannerDatePickerForm_t

        public TripPlannerDatePickerForm_t(Form aOwner) : base(aOwner)
        {
            mCanceled = false;
            try
            {
                InitializeComponent();

                mDatePicker.DateSelected += new DateRangeEventHandler(this.HandleCalendarDateSelected);
                mDatePicker.LostFocus += new EventHandler(this.HandleCalendarLostFocus);
            }
            catch (System.Exception)
            {
                base.Dispose(true);
                throw;
            }
        } // TripPlannerDatePickerForm_t
        #endregion

        #region InitialDate
        public DateTime? InitialDate
        {
            get { return mInitialDate; }
            set
            {
                mInitialDate = value;
                if (value != null)
                {
                    mDatePicker.SelectionStart = (DateTime)value;
                }
            }
        }
        #endregion

        #region SelectedDate
        public DateTime? SelectedDate
        {
            get
            {
                // Example: with an initial date of 5 March, picking 5 March again gives null, just
                // as Escape does, while picking 6 March returns 6 March. With no initial date, any
                // uncanceled selection is returned.
                if ((!mCanceled) && (mInitialDate == null || mInitialDate.Value != mDatePicker.SelectionStart))
                {
                    return mDatePicker.SelectionStart;
                }
                return null;
            }
        }
        #endregion

        #region IntializeComponent
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerDatePickerForm_t));
            this.mDatePicker = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // mDatePicker
            // 
            resources.ApplyResources(this.mDatePicker, "mDatePicker");
            this.mDatePicker.MaxSelectionCount = 1;
            this.mDatePicker.Name = "mDatePicker";
            this.mDatePicker.ShowTodayCircle = false;

            this.BackColor = SystemColors.ControlLightLight;
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mDatePicker);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "TripPlannerDatePickerForm_t";
            this.KeyUp += new KeyEventHandler(this.HandleKeyUp);
            this.ResumeLayout(false);
        } // InitializeComponent
        #endregion

        #region HandleCalendatDateSelected
        protected void HandleCalendarDateSelected(object aSender, DateRangeEventArgs aArgs)
        {
            this.Close();
        } // HandleCalendarDateSelected
		#endregion        

        #region HandleCalendarLostFocus
        protected void HandleCalendarLostFocus(object aSender, EventArgs aArgs)
        {
            // Losing focus closes the form without setting mCanceled, so clicking away still
            // reports the calendar's current date when it differs from the initial one.
            this.Close();
        } // HandleCalendarLostFocus
        #endregion

        #region HandleKeyUp
        protected void HandleKeyUp(object aSender, KeyEventArgs aArgs)
        {
            // Escape is handled only while the form is visible, and it is the only path that sets
            // mCanceled.
            if ((this.Visible) && (aArgs.KeyCode == Keys.Escape))
            {
                aArgs.Handled = true;
                mCanceled = true;
                this.Close();
            }
        } // HandleKeyUp
        #endregion	
        
        #region Dispose
        private void DisposeManagedResources()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManagedResources();
				}
                finally
                {
                    // The base form is disposed in finally so it is torn down even when disposing
                    // the components throws.
                    base.Dispose(true);
				}
			}
            else
            {
			    base.Dispose(false);
            }
		}
		#endregion

        #region Members
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MonthCalendar mDatePicker;

        // This member allows the callers to specify the date the picker is initialized to.
        // If its not specified, the picker defaults to the system date.
        private DateTime? mInitialDate;

        // This member is true when the operation is canceled
        private bool mCanceled = false;
        #endregion
    }
} // namespace bc
