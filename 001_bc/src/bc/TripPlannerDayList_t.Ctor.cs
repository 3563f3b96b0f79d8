namespace bc
{
    internal partial class TripPlannerDayList_t
    {
        /// <summary>
        /// The day's row as designed, with no insertion marker; its date labels show the
        /// controller's Month and Day. A press on the row's date, stops panel or frame picks the
        /// day, and the stops panel draws the drop marker.
        /// </summary>
        public TripPlannerDayList_t(bool aIsSelectable, TripPlannerDayController_t aController)
            : base(aIsSelectable)
        {
            InitializeComponent();
            mInsertionMarkerIndex = -1;
            foreach (System.Windows.Forms.Control lPart in new System.Windows.Forms.Control[] { mTableLayoutPanel, mDateLayout, mMonthLabel, mDayLabel, mDataPanel })
            {
                AddClickHandler(lPart);
            }
            mDataPanel.Paint += HandleDataPanelPaint;
            aController.PropertyChanged += delegate
            {
                mMonthLabel.Text = aController.Month;
                mDayLabel.Text = aController.Day;
            };
        }
    }
}
