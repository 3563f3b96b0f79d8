/*
 * Prints one page of a route's driving directions. DrawPageBody starts at the page's
 * StartingNumber and lays out and prints each direction through the formatter in mLineFormatter.
 * It stops at the first line that would not fit and stores where the next page begins, or -1 when
 * the list is done. Dispose tears down the formatter, then the base page, then the handle, in that
 * order.
 */
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class DirectionListPage : PrintRouteBase_t
    {
        private readonly NativeInterop.FormatterHandle mLineFormatter;
    
        protected override void DrawPageBody(System.Drawing.Graphics aGraphics, PrintRouteTrackBase_t.PageDetails_t aPageDetails)
        {
            int startingNumber = aPageDetails.StartingNumber;
            int lineNumber = 0;
            int nextPlotPoint = -1; // Finished

            // A starting index at or beyond DirectionCount prints nothing and leaves -1, which
            // ends the run of pages.
            if (startingNumber < mRouteTag.DirectionCount)
            {
                for (int i = startingNumber; i < mRouteTag.DirectionCount; ++i)
                {
                    RouteDirectionIntf_t routeDirection = mRouteTag.GetDirectionDisplayItem(i);

                    DrivingDirectionsLineFormatter_t.LineLayout_t lineLayout = mLineFormatter.op_MemberSelection().GetLineLayout(aGraphics, routeDirection, PageRect);
                    SizeF lineSize = lineLayout.LineSize;

                    // The test point lies one line height below the current origin; if it falls
                    // outside the drawable area, this line would run off the page.
                    PointF nextLinePoint = new PointF(1, lineSize.Height);
                    bool visibleP = aGraphics.IsVisible(nextLinePoint);
                    if (!visibleP)
                    {
                        nextPlotPoint = lineNumber + 1;
                        break;
                    }

                    // Directions are numbered from one on paper, so index 0 prints as 1.
                    mLineFormatter.op_MemberSelection().PrintLine(aGraphics, lineLayout, i + 1, routeDirection, AlternatingBrush);

                    lineNumber = i;
                }
            }

            aPageDetails.NextPageStartingNumber = nextPlotPoint;
        }

        /// <summary>
        /// The formatter the handle holds goes before the page.
        /// </summary>
        private void ReleaseResources()
        {
            mLineFormatter.Reset();
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Each step sits in a finally block, so a throw while releasing still lets the base
            // page and the handle be disposed.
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
}
