namespace bc
{
    internal partial class TripPlannerDayList_t
    {
        /// <summary>
        /// The day's row as designed, with no insertion marker; its date labels show the
        /// controller's Month and Day.
        /// </summary>
        public TripPlannerDayList_t(bool aIsSelectable, TripPlannerDayController_t aController)
            : base(aIsSelectable)
        {
            InitializeComponent();
            mInsertionMarkerIndex = -1;
            aController.PropertyChanged += delegate
            {
                mMonthLabel.Text = aController.Month;
                mDayLabel.Text = aController.Day;
            };
        }
    }
}
