/*
 * Prints paged lists for a route's stops and for a track. StopListPage prints one via per line
 * through a marine line formatter and stops at the first line that would not fit, handing the next
 * index on. PrintTrack_t prints a track as a table. On the first draw it measures every value to
 * size its columns across the page and picks a font. Each page then draws a shaded header row and
 * one row per track point, moving the Graphics origin down a full row each time. OnRefresh makes
 * that measuring run again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class StopListPage : PrintRouteBase_t
    {
        /// <summary>
        /// Holder for the marine formatter; op_MemberSelection reaches it for layout and printing,
        /// and it is disposed last in Dispose.
        /// </summary>
        private readonly NativeInterop.MarineFormatterHolder mLineFormatter;
    
        protected override void DrawPageBody(System.Drawing.Graphics aGraphics, PrintRouteTrackBase_t.PageDetails_t aPageDetails)
        {
            int startingNumber = aPageDetails.StartingNumber;
            int lineNumber = 0;
            int nextPlotPoint = -1; // Finished

            // Stops are bounded by ViaCount; a start at or past it prints nothing and leaves -1.
            if (startingNumber < mRouteTag.ViaCount)
            {
                for (int i = startingNumber; i < mRouteTag.ViaCount; ++i)
                {
                    RouteDirectionIntf_t routeDirection = mRouteTag.GetStopDisplayItem(i);

                    MarineLineFormatter_t.LineLayout_t lineLayout = mLineFormatter.op_MemberSelection().GetLineLayout(aGraphics, routeDirection, PageRect);
                    SizeF lineSize = lineLayout.LineSize;

                    // A point one line height below the current origin that falls outside the
                    // drawable area means this stop's line would overrun the page.
                    PointF nextLinePoint = new PointF(1, lineSize.Height);
                    bool visibleP = aGraphics.IsVisible(nextLinePoint);
                    if (!visibleP)
                    {
                        nextPlotPoint = lineNumber + 1;
                        break;
                    }

                    // Stops print numbered from one: index 0 prints as 1.
                    mLineFormatter.op_MemberSelection().PrintLine(aGraphics, lineLayout, i + 1, routeDirection, AlternatingBrush);

                    lineNumber = i;
                }
            }

            aPageDetails.NextPageStartingNumber = nextPlotPoint;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releasing, base disposal and the holder's disposal are chained through finally
            // blocks, so a failure in one step does not skip the rest.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        mLineFormatter.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    internal partial class PrintTrack_t : PrintRouteTrackBase_t
    {
        private TrackTag_t mTrackTag;
        /// <summary>
        /// Track points in print order; row i is labelled i + 1, and every page indexes into this
        /// list.
        /// </summary>
        private List<TrackLineItem_t> mListOfDirections;

        private string mTrackDescription;

        /// <summary>
        /// Each column is reached by name to receive a row's value and through mColumnCollection
        /// for drawing. One Column_t object serves every row, and its Value is overwritten for each
        /// line.
        /// </summary>
        private Column_t mIndexColumn;
        private Column_t mElevationColumn;
        private Column_t mDepthColumn;
        private Column_t mLegLengthColumn;
        private Column_t mLegTimeColumn;
        private Column_t mLegSpeedColumn;
        private Column_t mLegCourseColumn;
        private Column_t mTimeColumn;
        private Column_t mPositionColumn;
        private Column_t mTemperatureColumn;
        private Column_t mHeartRateColumn;
        private Column_t mCadenceColumn;
        private Column_t mAmbientPressureColumn;
        private Column_t mBarometricPressureColumn;

        /// <summary>
        /// The order of this list is the left-to-right column order, and only columns in it get a
        /// width, a heading and a place on the page.
        /// </summary>
        private List<Column_t> mColumnCollection;
        /// <summary>
        /// False after construction or OnRefresh; the first DrawPageBody then sizes the columns and
        /// chooses the font before anything is measured with mTextFont.
        /// </summary>
        private bool mColumnWidthsKnown;
        /// <summary>
        /// Padding above and below the text in each row, so a row's height is the text height plus
        /// twice this value.
        /// </summary>
        private float mInterLineSpaceSize;
        /// <summary>
        /// Holds the font chosen by SetFonts; Reset replaces the held font and Get returns it.
        /// </summary>
        private readonly NativeInterop.FontHolder mTextFont;
        private SizeF mLineSize;
        private float mTextHeight;
        /// <summary>
        /// Left margin before the first column; it is taken off the page width when the columns are
        /// scaled.
        /// </summary>
        private float mLinePaddingLeft;
    
        protected override void DrawPageBody(System.Drawing.Graphics aGraphics, PrintRouteTrackBase_t.PageDetails_t aPageDetails)
        {
            int startingNumber = aPageDetails.StartingNumber;
            int lineNumber = 0;
            int nextPlotPoint = -1; // Finished

            // Widths come from the whole track, not just this page, so every page shares one
            // layout. This must run before GetLineLayout, which measures with mTextFont.
            if (!mColumnWidthsKnown)
            {
                CalculateColumnWidths(aGraphics);
                mColumnWidthsKnown = true;
            }

            // The header repeats on every page and leaves the origin one row lower.
            DrawColumnHeader(aGraphics);

            LineLayout_t lineLayout = GetLineLayout(aGraphics);

            // Example: starting at 0, rows 0 to 9 fit and row 10 fails the test, so lineNumber is
            // 9 and the next page starts at 10. A start at or past Count prints nothing and leaves
            // -1.
            for (int i = startingNumber; i < mListOfDirections.Count; ++i)
            {
                TrackLineItem_t direction = mListOfDirections[i];

                // The test point lies one row height below the origin that PrintLine advances, so
                // failing the test means the next row would pass the clip.
                PointF nextLinePoint = new PointF(1, lineLayout.LineSize.Height);
                bool visibleP = aGraphics.IsVisible(nextLinePoint);
                if (!visibleP)
                {
                    nextPlotPoint = lineNumber + 1;
                    break;
                }

                PrintLine(aGraphics, lineLayout, i + 1, direction);

                lineNumber = i;
            }

            aPageDetails.NextPageStartingNumber = nextPlotPoint;
        }
    
        protected override string GetHeading()
        {
            return mTrackDescription;
        }

        protected override void OnRefresh()
        {
            // Dropping the font and the width flag makes the next draw measure the track again and
            // pick a fresh font.
            mTextFont.Reset(null);
            mColumnWidthsKnown = false;
        }
    
        private void PrintLine(System.Drawing.Graphics aGraphics, PrintTrack_t.LineLayout_t aLineLayout, int aDirectionNumber, TrackLineItem_t aTurnDirection)
        {
            Column_t column;

            // Even-numbered rows get a full-width fill, so rows 2, 4 and 6 are shaded and the odd
            // rows stay plain.
            if (aDirectionNumber % 2 == 0)
            {
                RectangleF rectangle = new RectangleF(0, 0, aLineLayout.LineSize.Width, aLineLayout.LineSize.Height);
                aGraphics.FillRectangle(AlternatingBrush, rectangle);
            }

            // Shifts down by the padding so the text sits inside the row, below the top gap.
            aGraphics.TranslateTransform(0, mInterLineSpaceSize);

            // Values are written into the shared columns, replacing those of the previous row.
            mIndexColumn.Value = string.Format("{0}", aDirectionNumber);
            mDepthColumn.Value = aTurnDirection.Depth;
            mElevationColumn.Value = aTurnDirection.Altitude;
            mLegLengthColumn.Value = aTurnDirection.LegLength;
            mLegTimeColumn.Value = aTurnDirection.LegTime;
            mLegSpeedColumn.Value = aTurnDirection.LegSpeed;
            mLegCourseColumn.Value = aTurnDirection.LegCourse;
            mTimeColumn.Value = aTurnDirection.Time;
            mPositionColumn.Value = aTurnDirection.Position;
            mTemperatureColumn.Value = aTurnDirection.Temperature;
            mHeartRateColumn.Value = aTurnDirection.HeartRate;
            mCadenceColumn.Value = aTurnDirection.Cadence;
            mAmbientPressureColumn.Value = aTurnDirection.AmbientPressure;
            mBarometricPressureColumn.Value = aTurnDirection.BarometricPressure;

            float x = mLinePaddingLeft;
            float height = aLineLayout.TextHeight;

            // Each column draws in its own width starting at x, then x moves right by that width.
            foreach (Column_t currentLoopVariable in mColumnCollection)
            {
                column = currentLoopVariable;
                RectangleF rectangle = new RectangleF(x, 0, column.Width, height);
                aGraphics.DrawString(column.Value, mTextFont.Get(), Brushes.Black, rectangle);
                x = column.Width + x;
            }

            // Together with the first shift, this moves the origin down a full row: with padding 2
            // and row height 18 the shifts are 2 and then 16, so the next row starts right below
            // this one.
            aGraphics.TranslateTransform(0, aLineLayout.LineSize.Height - mInterLineSpaceSize);
        }

        private LineLayout_t GetLineLayout(System.Drawing.Graphics aGraphics)
        {
            LineLayout_t lineLayout = new LineLayout_t();

            // Only the height of the sample string is used; the row spans the whole page width.
            SizeF textSize = aGraphics.MeasureString("AAABBBCCC", mTextFont.Get());

            lineLayout.TextHeight = textSize.Height;
            RectangleF pageRect = PageRect;
            // Example: a text height of 14 and padding of 2 give a row 18 high.
            SizeF size = new SizeF(pageRect.Width, (float)(mInterLineSpaceSize * 2.0 + lineLayout.TextHeight));
            lineLayout.LineSize = size;

            return lineLayout;
        }

        private void DrawColumnHeader(Graphics aGraphics)
        {
            float x;

            LineLayout_t lineLayout = GetLineLayout(aGraphics);
            using (Pen drawPen = new Pen(Color.DimGray, (float)(1.0 / aGraphics.DpiX)))
            {
                Pen pen = drawPen;

                PointF origin = new PointF(0, 0);
                RectangleF rectangle = new RectangleF(origin, lineLayout.LineSize);
                aGraphics.FillRectangle(Brushes.LightSkyBlue, rectangle);

                // Draw the lines between columns.
                x = mLinePaddingLeft;
                int j = 0;

                foreach (Column_t currentLoopVariable in mColumnCollection)
                {
                    Column_t column = currentLoopVariable;
                    // There is no divider before the first column; each later column gets a
                    // vertical line at its left edge spanning the row.
                    if (j > 0)
                    {
                        PointF startPoint = new PointF(x, lineLayout.LineSize.Height);
                        PointF endPoint = new PointF(x, 0);
                        aGraphics.DrawLine(pen, endPoint, startPoint);
                    }

                    x = column.Width + x;
                    ++j;
                }

                // Draw the column header
                aGraphics.TranslateTransform(0, mInterLineSpaceSize);

                // Headings use the same x walk and the same two-step downward shift as PrintLine,
                // ending one row lower.
                x = mLinePaddingLeft;
                float height = lineLayout.TextHeight;

                foreach (Column_t currentLoopVariable in mColumnCollection)
                {
                    Column_t column = currentLoopVariable;
                    RectangleF headerRectangle = new RectangleF(x, 0, column.Width, height);
                    aGraphics.DrawString(column.Heading, mTextFont.Get(), Brushes.Black, headerRectangle);
                    x = column.Width + x;
                }

                aGraphics.TranslateTransform(0, lineLayout.LineSize.Height - mInterLineSpaceSize);
            }
        }

        private void CalculateColumnWidths(System.Drawing.Graphics aGraphics)
        {

            // Maxima are cleared first, so a remeasure after OnRefresh does not keep widths from
            // earlier data.
            foreach (Column_t currentLoopVariable in mColumnCollection)
            {
                Column_t column = currentLoopVariable;
                column.MaxValueWidth = 0;
                column.MaxValue = string.Empty;
            }

            // Measuring with a fixed 10-point font gives relative widths only; they are scaled to
            // the page later, and the temporary font is disposed when sizing ends.
            using (Font tempFont = new Font(FontName, 10.0F, FontStyle.Regular))
            {
                Font usedFont = tempFont;

                // Go through the whole track and adjust the column width to match the largest value in that column.
                for (int i = 0; i < mListOfDirections.Count; ++i)
                {
                    TrackLineItem_t direction = mListOfDirections[i];
                    int n = i + 1;

                    mIndexColumn.CheckMax(aGraphics, string.Format("{0}", n), usedFont);
                    mDepthColumn.CheckMax(aGraphics, direction.Depth, usedFont);
                    mElevationColumn.CheckMax(aGraphics, direction.Altitude, usedFont);
                    mLegLengthColumn.CheckMax(aGraphics, direction.LegLength, usedFont);
                    mLegTimeColumn.CheckMax(aGraphics, direction.LegTime, usedFont);
                    mLegSpeedColumn.CheckMax(aGraphics, direction.LegSpeed, usedFont);
                    mLegCourseColumn.CheckMax(aGraphics, direction.LegCourse, usedFont);
                    mTimeColumn.CheckMax(aGraphics, direction.Time, usedFont);
                    mPositionColumn.CheckMax(aGraphics, direction.Position, usedFont);
                    mTemperatureColumn.CheckMax(aGraphics, direction.Temperature, usedFont);
                    mHeartRateColumn.CheckMax(aGraphics, direction.HeartRate, usedFont);
                    mCadenceColumn.CheckMax(aGraphics, direction.Cadence, usedFont);
                    mAmbientPressureColumn.CheckMax(aGraphics, direction.AmbientPressure, usedFont);
                    mBarometricPressureColumn.CheckMax(aGraphics, direction.BarometricPressure, usedFont);
                }

                float totalWidth = 0;

                // Headings are measured as well, so a column's share also covers its heading;
                // totalWidth sums the per-column maxima.
                foreach (Column_t currentLoopVariable in mColumnCollection)
                {
                    Column_t column = currentLoopVariable;
                    column.CheckMax(aGraphics, column.Heading, usedFont);
                    totalWidth = column.MaxValueWidth + totalWidth;
                }

                RectangleF pageRect = PageRect;
                // Example: maxima of 30, 50 and 20 sum to 100. With 500 units free after the
                // padding, the multiplier is 5, giving widths of 150, 250 and 100 that fill the
                // row.
                float widthMultiplier = (float)((pageRect.Width - mLinePaddingLeft) / totalWidth);

                foreach (Column_t currentLoopVariable in mColumnCollection)
                {
                    Column_t column = currentLoopVariable;
                    column.Width = (float)(column.MaxValueWidth * widthMultiplier);
                }

                string maxString = string.Empty;
                float maxWidth = 0;
                Column_t colElem;

                // The widest column and its longest string drive the font choice; a tie keeps the
                // earlier column because the test is strict.
                foreach (Column_t currentLoopVariable in mColumnCollection)
                {
                    colElem = currentLoopVariable;
                    if (colElem.Width > maxWidth)
                    {
                        maxWidth = colElem.Width;
                        maxString = colElem.MaxValue;
                    }
                }
                SetFonts(aGraphics, maxString, maxWidth);
            }
        }

        private void SetFonts(System.Drawing.Graphics aGraphics, string aStringValue, float aColumnWidth)
        {
            // The loop lowers the size before the first measure, so 12 is the first size tried.
            float fontSize = 12.5F;
            SizeF stringSize = new SizeF();

            do {
                // Each pass drops half a point and replaces the held font; the loop ends once the
                // string fits the column width or the size reaches 2. For example, a string 300
                // wide at 12 points in a 260-wide column fails, so 11.5 is tried next.
                fontSize = fontSize - 0.5F;
                mTextFont.Reset(new Font(FontName, fontSize, FontStyle.Regular));
                stringSize = aGraphics.MeasureString(aStringValue, mTextFont.Get());
            } while (!(stringSize.Width <= aColumnWidth || fontSize <= 2));
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The same chained teardown as the stop page, with the font holder freed last.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        mTextFont.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private class LineLayout_t
        {
            public SizeF LineSize;
            public float TextHeight;
        }

        /// <summary>
        /// One table column: its heading, the value for the row being drawn, its scaled width, and
        /// the widest value met while measuring, together with that value's measured width.
        /// </summary>
        private class Column_t
        {
            private string mHeading;
        
            private float mWidth;
            private string mValue;
            private float mMaxValueWidth;
            private string mMaxValue;
            private bool mShowColumn;

            public void CheckMax(System.Drawing.Graphics aGraphics, string aValue, Font aFont)
            {
                // Null or empty values are skipped, so a column with no data keeps width 0 until
                // its heading is measured. The strict comparison keeps the first of equally wide
                // values as MaxValue.
                if (!string.IsNullOrEmpty(aValue))
                {
                    float num;
                    float maxValueWidth;
                    SizeF stringSize = aGraphics.MeasureString(aValue, aFont);

                    maxValueWidth = this.mMaxValueWidth;
                    if (stringSize.Width > maxValueWidth)
                    {
                        num = stringSize.Width;
                        this.mMaxValueWidth = num;
                        this.mMaxValue = aValue;
                    }
                }
            }

            public void CheckForEmpty(string aValue)
            {
                // Once any non-empty value is seen, ShowColumn stays true; nothing here sets it
                // back.
                if (!string.IsNullOrEmpty(aValue))
                {
                    this.mShowColumn = true;
                }
            }

            public string Heading
            {
                get
                {
                    return this.mHeading;
                }
                set
                {
                    this.mHeading = value;
                }
            }

            public float Width
            {
                get
                {
                    return this.mWidth;
                }
                set
                {
                    this.mWidth = value;
                }
            }

            public string Value
            {
                get
                {
                    return this.mValue;
                }
                set
                {
                    this.mValue = value;
                }
            }

            public float MaxValueWidth
            {
                get
                {
                    return this.mMaxValueWidth;
                }
                set
                {
                    this.mMaxValueWidth = value;
                }
            }

            public string MaxValue
            {
                get
                {
                    return this.mMaxValue;
                }
                set
                {
                    this.mMaxValue = value;
                }
            }

            public bool ShowColumn
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.mShowColumn;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.mShowColumn = value;
                }
            }
        }
    }
}
