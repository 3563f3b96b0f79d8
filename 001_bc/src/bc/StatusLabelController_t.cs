/*
 * Builds the text of one status-bar label from four pieces: the cursor coordinate, the active
 * route or track summary, the ruler reading, and the distance and bearing. The lazily created
 * shared instance gets its label through Initialize, which also subscribes to selection,
 * active-route, active-track and units events. Every setter and handler updates one piece and then
 * rebuilds the whole label. While measuring, the ruler text takes the place of the route or track
 * text, and while drawing, the distance and bearing text is appended at the end.
 */
namespace bc
{
    using System;
    using System.Windows.Forms;


    internal class StatusLabelController_t : IDisposable
    {

        private static StatusLabelController_t mInstance;
        private static readonly object mSyncLock = new object();
        private string mCoordinateText;
        private string mRouteOrTrackText;
        private string mRulerText;
        private string mDistanceAndBearingText;
        private string mSpaces;
        private ToolStripStatusLabel mStatusLabel;
        private bool mMeasuring;
        private bool mDrawing;


        /// <summary>
        /// Must run before any other update call, because UpdateStatusLabel writes to mStatusLabel
        /// without a null check.
        /// </summary>
        public void Initialize(ToolStripStatusLabel aStatusLabel)
        {
        mStatusLabel = aStatusLabel;
        Module1.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(HandleSelectionChanged);
        Module1.GetActiveData().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleRouteUpdated);
        Module1.GetActiveData().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(HandleTrackUpdated);
        Module1.GetUnitsEvents().UnitsOptionsChanged += new UnitsOptionsChangedHandler_t(HandleUnitsOptionsChanged);
        }

        public void HandleMapViewMouseLeave(object sender, EventArgs e)
        {
        // Both pieces are cleared when the cursor leaves the map, so they drop out of the label.
        mCoordinateText = string.Empty;
        mDistanceAndBearingText = string.Empty;
        UpdateStatusLabel();
        }

        public void SetCoordinateText(string aCoordinateText)
        {
        // The stored text already ends in the five-space separator, and UpdateStatusLabel adds
        // another, so a ten-space gap follows the coordinate.
        mCoordinateText = aCoordinateText + mSpaces;
        UpdateStatusLabel();
        }

        public void StartMeasuring()
        {
        mMeasuring = true;
        UpdateStatusLabel();
        }

        public void FinishMeasuring()
        {
        mMeasuring = false;
        UpdateStatusLabel();
        }

        public void StartDrawing()
        {
        mDrawing = true;
        UpdateStatusLabel();
        }

        public void FinishDrawing()
        {
        mDrawing = false;
        UpdateStatusLabel();
        }

        public void UpdateRulerText(string aRulerText)
        {
        mRulerText = aRulerText;
        UpdateStatusLabel();
        }

        public static StatusLabelController_t Instance
        {
            get
            {
                // Double-checked lock: the outer test avoids locking once the instance exists, and
                // the inner test stops two threads that both saw null from creating two instances.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new StatusLabelController_t();
                        }
                    }
                }
                return mInstance;
            
            }
        }

        private StatusLabelController_t()
        {
        mCoordinateText = string.Empty;
        mRouteOrTrackText = string.Empty;
        mRulerText = string.Empty;
        mDistanceAndBearingText = string.Empty;
        mSpaces = string.Empty + ' ' + ' ' + ' ' + ' ' + ' ';
        mMeasuring = false;
        mDrawing = false;
        }

        /// <summary>
        /// Example: coordinate "N 10" (stored with five spaces), not measuring, route text "R1" and
        /// not drawing gives "N 10", ten spaces, "R1" and five spaces. Empty coordinate or route
        /// text adds no separator. While measuring, the ruler text and its separator are added even
        /// when the ruler text is empty.
        /// </summary>
        private void UpdateStatusLabel()
        {
        string text = string.Empty;
        if (!string.IsNullOrEmpty(mCoordinateText))
        {
        text = text + mCoordinateText;
        text = text + mSpaces;
        }
        if (!mMeasuring)
        {
        if (!string.IsNullOrEmpty(mRouteOrTrackText))
        {
        text = text + mRouteOrTrackText;
        text = text + mSpaces;
        }
        }
        else
        {
        text = text + mRulerText;
        text = text + mSpaces;
        }
        if (mDrawing)
        {
        text = text + mDistanceAndBearingText;
        }
        mStatusLabel.Text = text;
        }

        private void HandleSelectionChanged()
        {
        // The active route wins over the active track; when neither is known, the summary is
        // cleared.
        if (Module1.GetActiveData().ActiveRouteIsKnown())
        {
        mRouteOrTrackText = Module1.GetActiveRouteStatusText();
        }
        else if (Module1.GetActiveData().ActiveTrackIsKnown())
        {
        mRouteOrTrackText = Module1.GetActiveTrackStatusText();
        }
        else
        {
        mRouteOrTrackText = string.Empty;
        }
        UpdateStatusLabel();
        }

        private void HandleRouteUpdated()
        {
        mRouteOrTrackText = Module1.GetActiveRouteStatusText();
        UpdateStatusLabel();
        }

        private void HandleTrackUpdated()
        {
        mRouteOrTrackText = Module1.GetActiveTrackStatusText();
        UpdateStatusLabel();
        }

        private void HandleUnitsOptionsChanged(measurement.AreaUnits_t aAreaUnits, measurement.DepthUnits_t aDepthUnits, measurement.DistUnitsTypes_t aDistUnits, measurement.ElevationUnits_t aElevationUnits, measurement.LiquidVolumeUnits_t aVolumeUnits, measurement.TemperatureUnits_t aTempUnits, measurement.WeightUnitsTypes_t aWeightUnits, measurement.PressureUnits_t aPressureUnits)
        {
        // The eight new unit values are ignored; the summary text is fetched again through the
        // selection handler.
        HandleSelectionChanged();
        }
    
        /// <summary>
        /// Nothing is released here; the subscriptions made in Initialize stay in place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
        Dispose(true);
        System.GC.SuppressFinalize(this);
        }
       }

}
