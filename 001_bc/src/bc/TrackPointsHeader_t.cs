using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// Column header for the track-point list; each index field holds the position of its column
    /// and is passed to SetVisible.
    /// </summary>
    [DefaultMember("Item")]
    internal class TrackPointsHeader_t : PersistentColumnHeader_t
    {
        /// <summary>
        /// Column positions in the header; -1 is checked for the depth column only, where it marks
        /// that the column is absent.
        /// </summary>
        private int mIndexIndex;
        private int mDepthIndex;
        private int mElevationIndex;
        private int mLegLengthIndex;
        private int mLegTimeIndex;
        private int mLegSpeedIndex;
        private int mLegCourseIndex;
        private int mTimeIndex;
        private int mPositionIndex;
        private int mTemperatureIndex;
        private int mHeartRateIndex;
        private int mCadenceIndex;
        private int mAmbientPressureIndex;
        private int mBarometricPressureIndex;

        /// <summary>
        /// The columns in the order the list's rows fill their cells; that order is each column's
        /// index, and saved layouts rely on it.
        /// </summary>
        public unsafe TrackPointsHeader_t(void* aSuperKey, string aName)
            : base((win.RegKey_t*)aSuperKey, aName, 7u)
        {
            StringCatalog_t vStrings = Module1.GetResourceManager();
            int vIndex = 0;
            mIndexIndex = Column(vIndex++, vStrings.GetString("Index"));
            mDepthIndex = Column(vIndex++, vStrings.GetString("Depth"));
            mElevationIndex = Column(vIndex++, vStrings.GetString("Elevation"));
            mLegLengthIndex = Column(vIndex++, vStrings.GetString("Leg Length"));
            mLegTimeIndex = Column(vIndex++, vStrings.GetString("Leg Time"));
            mLegSpeedIndex = Column(vIndex++, vStrings.GetString("Leg Speed"));
            mLegCourseIndex = Column(vIndex++, vStrings.GetString("Leg Course"));
            mTimeIndex = Column(vIndex++, vStrings.GetString("Time"));
            mPositionIndex = Column(vIndex++, vStrings.GetString("Position"));
            mTemperatureIndex = Column(vIndex++, vStrings.GetString("Temperature"));
            mHeartRateIndex = Column(vIndex++, vStrings.GetString("Heart Rate"));
            mCadenceIndex = Column(vIndex++, vStrings.GetString("Cadence"));
            mAmbientPressureIndex = Column(vIndex++, vStrings.GetString("Ambient Pressure"));
            mBarometricPressureIndex = Column(vIndex++, vStrings.GetString("Barometric Pressure"));
        }

        private int Column(int aIndex, string aLabel)
        {
            AddColumn((uint)aIndex, aLabel, HorizontalAlignment.Left);
            return aIndex;
        }

        /// <summary>
        /// Method to set visibility of specified pt index column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void IndexColumnVisible(bool aIsVisible)
        {
            // Unlike DepthColumnVisible, this and the other setters pass their index without
            // checking for -1.
            this.SetVisible(this.mIndexIndex, aIsVisible);
        }

        /// <summary>
        /// Sets visibility of the depth column. The -1 check makes the call do nothing when the
        /// list has no depth column, so callers need not test for it first.
        /// </summary>
        public void DepthColumnVisible(bool aIsVisible)
        {
            int lActualIdx = this.mDepthIndex;
            if (lActualIdx != -1)
            {
                this.SetVisible(lActualIdx, aIsVisible);
            }
        }

        /// <summary>
        /// Method to set visibility of specified pt elevation column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void ElevationColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mElevationIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of specified points leg length column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void LegLengthColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mLegLengthIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of specified pt leg time column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void LegTimeColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mLegTimeIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of specified pt leg speed column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void LegSpeedColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mLegSpeedIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of specified points leg course column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void LegCourseColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mLegCourseIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of specified pt time column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void TimeColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mTimeIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of pt position column
        /// </summary>
        /// <param name="aIsVisible">True to show, false otherwise</param>
        public void PositionColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mPositionIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of temperature
        /// </summary>
        public void TemperatureColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mTemperatureIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of heart rate
        /// </summary>
        public void HeartRateColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mHeartRateIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of cadence
        /// </summary>
        public void CadenceColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mCadenceIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of ambient pressure
        /// </summary>
        public void AmbientPressureColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mAmbientPressureIndex, aIsVisible);
        }

        /// <summary>
        /// Method to set visibility of barometric pressure
        /// </summary>
        public void BarometricPressureColumnVisible(bool aIsVisible)
        {
            this.SetVisible(this.mBarometricPressureIndex, aIsVisible);
        }
    }
}
