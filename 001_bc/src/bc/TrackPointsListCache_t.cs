/*
 * Provides virtual-mode rows for a list of the active track's points, creating each ListViewItem
 * only when first requested and keeping it for later calls. Fill reads the active track, sets
 * which columns hold data, drops old rows and grows the cache to the new point count. It raises
 * BeforeDisplayCacheChanged before any state changes and DisplayCacheChanged afterwards. GetItem
 * and CreateListViewItem then build rows from the track and the column flags that Fill set. Fill
 * must therefore run before GetItem, and again whenever the active track changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Holds one cached element per track point, plus the column flags that control which cells get
    /// data.
    /// </summary>
    internal class TrackPointsListCache_t : IDisposable
    {
        // track points cache data
        private List<CacheElement_t> mPointCache;
        /// <summary>
        /// Number of valid rows; it can be lower than mPointCache.Count, because the list only
        /// grows and elements beyond this count stay unused.
        /// </summary>
        private int mCount;
        /// <summary>
        /// Each flag below is rewritten by every Fill and read by CreateListViewItem, so rows built
        /// before a Fill may show a different column set.
        /// </summary>
        private bool mShowIndexColumn;
        private bool mShowDepthColumn;
        private bool mShowElevationColumn;
        private bool mShowLegLengthColumn;
        private bool mShowLegTimeColumn;
        private bool mShowLegSpeedColumn;
        private bool mShowLegCourseColumn;
        private bool mShowTimeColumn;
        private bool mShowPositionColumn;
        private bool mShowTemperatureColumn;
        private bool mShowHeartRateColumn;
        private bool mShowCadenceColumn;
        private bool mShowAmbientPressureColumn;
        private bool mShowBarometricPressureColumn;

        #region *structors
public TrackPointsListCache_t()
        {
            //
            // When all the initializations have been completed we create the
            // cache content.
            //
            mPointCache = new List<CacheElement_t>();
            mCount = 0;
            // Reserves room up front, so a track of up to 2000 points fills without reallocating
            // the list.
            mPointCache.Capacity = 2000;
        }

        #endregion


        #region event handling
public event TrackPointsCacheChangedHandler DisplayCacheChanged;

/// <summary>
/// Invokes the handler only when at least one subscriber is attached, because invoking a null event
/// throws.
/// </summary>
protected void raise_DisplayCacheChanged()
        {
            if (DisplayCacheChanged != null)
            {
                DisplayCacheChanged();
            }
        }
    
		public event TrackPointsCacheChangedHandler BeforeDisplayCacheChanged;

        protected void raise_BeforeDisplayCacheChanged()
        {
            if (BeforeDisplayCacheChanged != null)
            {
                BeforeDisplayCacheChanged();
            }
        }
    
#endregion



        public void Fill()
        {
            // Subscribers run before any flag or count changes, so they still see the previous
            // track's state.
            if (BeforeDisplayCacheChanged != null)
            {
                BeforeDisplayCacheChanged();
            }

            unsafe
            {
                global::gdb.Track_t* trackData = (Module1.GetActiveData()).ActiveTrack();

                bool bSegment = Module1.IsSegmentTrack(trackData);
                // A segment track hides every column. A non-segment track always shows index, leg
                // length, leg course and position; the other columns depend on whether the track
                // carries that data.
                mShowIndexColumn            =             !bSegment;
                mShowDepthColumn            = (!bSegment) && Module1.TrackHasDepths(trackData);
                mShowElevationColumn        = (!bSegment) && Module1.TrackHasElevations(trackData);
                mShowLegLengthColumn        =             !bSegment;
                mShowLegTimeColumn          = (!bSegment) && Module1.TrackHasTimes(trackData);
                // Leg speed uses the same test as leg time, since speed is only shown when the
                // track has times.
                mShowLegSpeedColumn         = (!bSegment) && Module1.TrackHasTimes(trackData);
                mShowLegCourseColumn        =             !bSegment;
                mShowTimeColumn             = (!bSegment) && Module1.TrackHasTimes(trackData);
                mShowPositionColumn         =             !bSegment;
                mShowTemperatureColumn      = (!bSegment) && Module1.TrackHasTemperatures(trackData);
                mShowHeartRateColumn        = (!bSegment) && Module1.TrackHasHeartRates(trackData);
                mShowCadenceColumn          = (!bSegment) && Module1.TrackHasCadences(trackData);
                mShowAmbientPressureColumn  = (!bSegment) && Module1.TrackHasAmbientPressures(trackData);
                mShowBarometricPressureColumn = (!bSegment) && Module1.TrackHasBarometricPressures(trackData);

                //
                // We need to remove all ITEM references to enable the garbage collector
                // to clean up. Otherwise ListViewItems might dangle around a while.
                //
                for (int index = 0 ; index != mCount ; ++index)
                {
                    // This must run before mCount is overwritten, because the loop uses the old
                    // count to reach every row that may hold a built item.
                    mPointCache[index].Item = null;
                }

                // Reads the point count as an int at a fixed byte offset inside the native track
                // record.
                mCount = *(int*)((byte*)trackData + 200);
                // Grows capacity once to the exact count, so the Add loop below never reallocates
                // more than once.
                if (mPointCache.Capacity < mCount)
                {
                    mPointCache.Capacity = mCount;
                }
                // Appends elements only for positions not already in the list, each storing its
                // own position. For example, with 5 existing elements and a new count of 8,
                // elements 5, 6 and 7 are added. With a new count of 3, nothing is added and the
                // extra elements are just ignored.
                for (int index = mPointCache.Count ; index < mCount ; ++index)
                {
                    mPointCache.Add(new CacheElement_t((uint)(index)));
                }
            }

            // Raised only after the count and flags are final, so handlers that query Count or
            // GetItem see the new track.
            if (DisplayCacheChanged != null)
            {
                DisplayCacheChanged();
            }
        }

        /// <summary>
        /// Use this, not the list's size, as the row count, because the list keeps elements past
        /// the current track's end.
        /// </summary>
        public int Count
        {
            get
            {
                return mCount;
            }
        }

        public bool ShowIndexColumn
        {
            get
            {
                return mShowIndexColumn;
            }
        }

        public bool ShowDepthColumn
        {
            get
            {
                return mShowDepthColumn;
            }
        }

        public bool ShowElevationColumn
        {
            get
            {
                return mShowElevationColumn;
            }
        }

        public bool ShowLegLengthColumn
        {
            get
            {
                return mShowLegLengthColumn;
            }
        }

        public bool ShowLegTimeColumn
        {
            get
            {
                return mShowLegTimeColumn;
            }
        }

        public bool ShowLegSpeedColumn
        {
            get
            {
                return mShowLegSpeedColumn;
            }
        }

        public bool ShowLegCourseColumn
        {
            get
            {
                return mShowLegCourseColumn;
            }
        }

        public bool ShowTimeColumn
        {
            get
            {
                return mShowTimeColumn;
            }
        }

        public bool ShowPositionColumn
        {
            get
            {
                return mShowPositionColumn;
            }
        }

        public bool ShowTemperatureColumn
        {
            get
            {
                return mShowTemperatureColumn;
            }
        }

        public bool ShowHeartRateColumn
        {
            get
            {
                return mShowHeartRateColumn;
            }
        }

        public bool ShowCadenceColumn
        {
            get
            {
                return mShowCadenceColumn;
            }
        }

        public bool ShowBarometricPressureColumn
        {
            get
            {
                return mShowBarometricPressureColumn;
            }
        }

        public bool ShowAmbientPressureColumn
        {
            get
            {
                return mShowAmbientPressureColumn;
            }
        }

        /// <summary>
        /// Always adds the same thirteen subitems in a fixed order, placing an empty string for
        /// hidden columns, so the subitem index of each column never depends on which columns are
        /// shown.
        /// </summary>
        /// <summary>
        /// The row of the active track's point, built when first asked for.
        /// </summary>
        public unsafe ListViewItem GetItem(int aIndex)
        {
            // Assumes aIndex is below Count; the list indexer throws for positions past its end.
            CacheElement_t element = mPointCache[aIndex];
            if (element.Item == null)
            {
                // Builds from whichever track is active at the time of the call. The item is
                // stored on the cached element, so later calls return the same instance until Fill
                // clears it.
                element.Item = CreateListViewItem((Module1.GetActiveData()).ActiveTrack(), element.Index);
            }
            return element.Item;
        }

        /// <summary>
        /// The item text is the 1-based point number, so point 0 shows "1". This text is written
        /// even when ShowIndexColumn is false.
        /// </summary>
        unsafe private ListViewItem CreateListViewItem(global::gdb.Track_t* aTrack, uint aIndex )
        {
            //
            // We transform all values to strings, because most of the cell values are strings anyway.
            //
            TrackLineItem_t cTrackLineItem = new TrackLineItem_t(aTrack, aIndex);

            //
            // We need to localize the first element (the index) here.
            // The remaining elements are already localized by the track line items.
            //
            ListViewItem display = new ListViewItem((aIndex + 1).ToString());
            // Each subitem stands in a fixed position, and a hidden column gets an empty string
            // rather than being skipped.
            display.SubItems.Add(mShowDepthColumn ? cTrackLineItem.Depth : string.Empty); // Depth
            display.SubItems.Add(mShowElevationColumn ? cTrackLineItem.Altitude : string.Empty); // Elevation
            display.SubItems.Add(mShowLegLengthColumn ? cTrackLineItem.LegLength : string.Empty); // Leg length
            display.SubItems.Add(mShowLegTimeColumn ? cTrackLineItem.LegTime : string.Empty); // Leg time
            display.SubItems.Add(mShowLegSpeedColumn ? cTrackLineItem.LegSpeed : string.Empty); // Leg speed
            display.SubItems.Add(mShowLegCourseColumn ? cTrackLineItem.LegCourse : string.Empty); // Leg course
            display.SubItems.Add(mShowTimeColumn ? cTrackLineItem.Time : string.Empty); // Time
            display.SubItems.Add(mShowPositionColumn ? cTrackLineItem.Position : string.Empty); // Position
                // This and the following columns come from optional sensor data, each gated by its
                // own flag from Fill.
                display.SubItems.Add(mShowTemperatureColumn ? cTrackLineItem.Temperature : string.Empty);    // Temperature
            display.SubItems.Add(mShowHeartRateColumn ? cTrackLineItem.HeartRate : string.Empty);    // HeartRate
            display.SubItems.Add(mShowCadenceColumn ? cTrackLineItem.Cadence : string.Empty);    // Cadence
            display.SubItems.Add(mShowAmbientPressureColumn ? cTrackLineItem.AmbientPressure : string.Empty);    // Pressure
            display.SubItems.Add(mShowBarometricPressureColumn ? cTrackLineItem.BarometricPressure : string.Empty);    // BarometricPressure
            return display;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Both branches are empty: the class holds no handles of its own, and its cached items are
        /// released by Fill rather than here.
        /// </summary>
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // Here we clean up resources if we are disposing (e.g. when the user called dispose explicitly).
            }
            else
            {
                // When cleaning up because of GC, we release unmanaged resources only
                // Finalize base class if neccessary.
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Keeps the garbage collector from calling a finalizer for this object after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
