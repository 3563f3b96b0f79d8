/*
 * Defines the twelve statistic columns of a track statistics list and keeps the list's column
 * layout saved. TrackStatsHeader_t adds the columns in a fixed order, records each column's
 * position, and gives one visibility setter per statistic. TrackStatsList_t creates the header
 * under the key from Module1.auni() with the name TrackStatsList, and it restores the saved layout
 * after building itself. The layout is saved again when a column is resized, or on a timer tick
 * after columns are reordered. Disposal releases the header and the timer's container.
 */
using System;
using System.Windows.Forms;
using clr;
using win;
using PersistentColumnHeader_t = NativeInterop.PersistentColumnHeader_t;

namespace bc
{
    [System.Reflection.DefaultMember("Item")]
    class TrackStatsHeader_t : PersistentColumnHeader_t
    {
        private int mPointsIndex;
        private int mLengthIndex;
        private int mAreaIndex;
        private int mElapsedTimeIndex;
        private int mAvgSpeedIndex;
        private int mAvgHeartRateIndex;
        private int mMinHeartRateIndex;
        private int mMaxHeartRateIndex;
        private int mAvgCadenceIndex;
        private int mAscentIndex;
        private int mDescentIndex;
        private int mGradeIndex;

        public unsafe TrackStatsHeader_t(RegKey_t* aSuperKey, String aName)
            : base(aSuperKey, aName, 7u)
        {
            bool ok = false;
            try
            {
                // Index starts at -1 and is incremented before each use, so the columns get
                // positions 0 to 11 in the order added: Points 0, Length 1, Area 2, Elapsed time
                // 3, Average speed 4, Ascent 5, Descent 6, Grade 7, heart rate average, minimum
                // and maximum 8 to 10, cadence 11. These positions, not the field order, decide
                // which column each setter targets.
                int Index = -1;

                ++Index;
                AddColumn((uint)Index, (uint)4470);
                mPointsIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4467);
                mLengthIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4531);
                mAreaIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4472);
                mElapsedTimeIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4473);
                mAvgSpeedIndex = Index;

                ++Index;
                AddColumn((uint)Index, 4691u);
                mAscentIndex = Index;

                ++Index;
                AddColumn((uint)Index, 4692u);
                mDescentIndex = Index;

                ++Index;
                AddColumn((uint)Index, 4706u);
                mGradeIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4709);
                mAvgHeartRateIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4710);
                mMinHeartRateIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4711);
                mMaxHeartRateIndex = Index;

                ++Index;
                AddColumn((uint)Index, (uint)4712);
                mAvgCadenceIndex = Index;

                ok = true;
            }
            finally
            {
                // If adding a column throws, the header is disposed and the exception continues to
                // the caller.
                if (!ok) base.Dispose(true);
            }
        }

        #region Visibility Properties

        /// <summary>
        /// Each setter passes the position recorded in the constructor, so callers never depend on
        /// the column order.
        /// </summary>
        public void PointsColumnVisible(bool aIsVisible) { SetVisible(mPointsIndex, aIsVisible); }
        public void LengthColumnVisible(bool aIsVisible) { SetVisible(mLengthIndex, aIsVisible); }
        public void AreaColumnVisible(bool aIsVisible) { SetVisible(mAreaIndex, aIsVisible); }
        public void ElapsedTimeColumnVisible(bool aIsVisible) { SetVisible(mElapsedTimeIndex, aIsVisible); }
        public void AvgSpeedColumnVisible(bool aIsVisible) { SetVisible(mAvgSpeedIndex, aIsVisible); }
        public void AvgHeartRateColumnVisible(bool aIsVisible) { SetVisible(mAvgHeartRateIndex, aIsVisible); }
        public void MinHeartRateColumnVisible(bool aIsVisible) { SetVisible(mMinHeartRateIndex, aIsVisible); }
        public void MaxHeartRateColumnVisible(bool aIsVisible) { SetVisible(mMaxHeartRateIndex, aIsVisible); }
        public void AvgCadenceColumnVisible(bool aIsVisible) { SetVisible(mAvgCadenceIndex, aIsVisible); }
        public void AscentColumnVisible(bool aIsVisible) { SetVisible(mAscentIndex, aIsVisible); }
        public void DescentColumnVisible(bool aIsVisible) { SetVisible(mDescentIndex, aIsVisible); }
        public void GradeColumnVisible(bool aIsVisible) { SetVisible(mGradeIndex, aIsVisible); }

        #endregion

    } // TrackStatsHeader_t

    partial class TrackStatsList_t : ListView
    {
        private System.ComponentModel.Container mComponents;
        private TrackStatsHeader_t mHeader;
        private System.Windows.Forms.Timer mColumnHeaderTimer;

        public unsafe TrackStatsList_t()
            : base()
        {
            mHeader = new TrackStatsHeader_t(Module1.auni(), "TrackStatsList");
            bool ok = false;
            try
            {
                InitializeComponent();
                // Restore runs after InitializeComponent, so the saved layout is applied to a list
                // that is already in Details view.
                mHeader.Restore(this);
                ok = true;
            }
            finally
            {
                if (!ok) base.Dispose(true);
            }
        }

        /// <summary>
        /// Widens a visible column to the measured text width plus 6 pixels. It advances the
        /// caller's counter even for zero-width columns, so repeated calls step through the columns
        /// in turn. Example: text measuring 40.7 gives (int)40.7 + 6 = 46, which is applied only if
        /// the column is narrower than 46.
        /// </summary>
        private unsafe void AdjustColumnWidth(System.Drawing.Graphics theGraphics, string theIndexStr, int* aColIndex)
        {
            int headerwidth;
            if (Columns[*aColIndex].Width > 0)
            {
                System.Drawing.SizeF extent;
                extent = theGraphics.MeasureString(theIndexStr, this.Font);
                headerwidth = (int)extent.Width + 6;   // give an extra 6 pixels to the width
                if (headerwidth > Columns[*aColIndex].Width)
                    Columns[*aColIndex].Width = headerwidth;
            }
            ++(*aColIndex);
        }

        private void InitializeComponent()
        {
            this.mComponents = new System.ComponentModel.Container();
            this.mColumnHeaderTimer = new System.Windows.Forms.Timer(this.mComponents);
            this.mColumnHeaderTimer.Tick += new System.EventHandler(this.HandleColumnHeaderTimerTick);

            this.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.HandleColumnReordered);
            this.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.HandleColumnWidthChanged);

            this.AllowColumnReorder = true;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.FullRowSelect = true;
            this.HideSelection = true;
            this.View = System.Windows.Forms.View.Details;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// This handler only starts the timer, and only while the list is visible and has columns;
        /// the save happens on the tick. No Interval is set, so the timer keeps its default.
        /// </summary>
        private void HandleColumnReordered(object sender, System.Windows.Forms.ColumnReorderedEventArgs e)
        {
            if (this.Visible && this.Columns.Count > 0)
            {
                mColumnHeaderTimer.Start();
            }
        }

        /// <summary>
        /// Width changes are saved at once, under the same visible-and-has-columns condition.
        /// </summary>
        private void HandleColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            if (this.Visible && this.Columns.Count > 0)
            {
                mHeader.Save(this);
            }
        }

        private void HandleColumnHeaderTimerTick(object sender, System.EventArgs e)
        {
            // Stopping the timer first makes it fire once, so each started reorder timer leads to
            // one save.
            mColumnHeaderTimer.Stop();
            mHeader.Save(this);
        }

        /// <summary>Releases the header and the column timer's container.</summary>
        private void awib()
        {
            mHeader.Dispose();
            mComponents?.Dispose();
        }

        /// <summary>
        /// Base disposal sits in finally, so it still runs if releasing the header or the container
        /// throws.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing) // Release managed resources
            {
                try
                {
                    awib();
                }
                finally
                {
                    base.Dispose(true);
                }
            } // aDisposing
            else base.Dispose(false);
        }

    } // TrackStatsList_t
} // bc
