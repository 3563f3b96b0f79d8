/*
 * An abstract base for the profile controls. It owns a native profile plot, a native rectangle for
 * the scrollable area and two colors, and it ties the control to a horizontal scroll bar whose
 * Value and LargeChange describe a selected range. Init must be called before use; it stores the
 * container and the scroll bar and wires the mouse, resize and scroll handlers. Subclasses render
 * the plot and react to input through the hit tests, ReadScrollBarPosition and ResizeScrollBar,
 * which share the scroller end fields and the drag flags. The Y series accessors read and write
 * the plot object at fixed byte offsets.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using cli = Cli.Infrastructure;
using NativeInterop;
using Standard;
using System.Drawing.Drawing2D;

namespace bc
{
    internal abstract unsafe partial class ProfileControl_t : Control
    {
        protected readonly ColorHandle mcBlack;
        protected readonly ColorHandle mcWhite;
        protected readonly ProfilePlotHandle mProfilePlot;
        protected ProfileContainer_t mProfileContainer;
        protected HScrollBar mHScrollBar;
        protected int mScrollBarDefaultHeight;
        /// <summary>
        /// Holds four floats; the hit tests and ResizeScrollBar use only the first one, as an x
        /// offset.
        /// </summary>
        protected readonly NativeRectHolder mScrollableArea;
        /// <summary>
        /// These are in scroll bar units: after ReadScrollBarPosition, the left end is Value, the
        /// right end is Value + LargeChange, and the width is LargeChange.
        /// </summary>
        protected int mScrollerLeftEnd;
        protected int mScrollerRightEnd;
        protected int mScrollerWidth;
        /// <summary>
        /// The half-width of the zone around each end in which a mouse x counts as over that end.
        /// </summary>
        protected int mDraggableArea;
        /// <summary>
        /// Subclass mouse handlers set these drag flags, and ResizeScrollBar clears them.
        /// </summary>
        protected bool mIsDraggingLeftSelection;
        protected bool mIsDraggingRightSelection;

        // Inteface

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The native handles are emptied first, then the control is disposed, then each holder
            // is disposed. The nested finally blocks make every later step run even if an earlier
            // one throws.
            if (disposing)
            {
                try
                {
                    mProfilePlot.Reset(null);
                    mScrollableArea.Reset(null);
                    mcBlack.Reset(null);
                    mcWhite.Reset(null);
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mScrollableArea.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mProfilePlot.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mcWhite.Dispose();
                                }
                                finally
                                {
                                    mcBlack.Dispose();
                                }
                            }
                        }
                    }
                }

                return;
            }

            // The finalizer path disposes only the base; the holders are not touched here.
            base.Dispose(false);
        }

        public abstract unsafe void SetProfile(RouteList2* aRoutes);

        public abstract unsafe void SetProfile(TrackList2* aTracks);

        public abstract unsafe void SetProfile(NativeString* aTrackName, Database.Track_t* aTrack);

        public abstract unsafe void SetProfile(NativeString* aRouteName, Database.Route_t* aRoute);

        /// <summary>
        /// Left empty so that the base background fill is skipped.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // Runs before base.OnSizeChanged, so it happens before any SizeChanged handler.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        protected virtual unsafe void RenderOther(gdi.RenderIntf_t* aRender)
        {
        }

        protected abstract unsafe void RenderProfile(gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender);

        public virtual void ZoomSelection()
        {
        }

        public virtual void Init(ProfileContainer_t aProfileContainer, HScrollBar aHScrollBar)
        {
            this.mProfileContainer = aProfileContainer;
            this.mHScrollBar = aHScrollBar;
            // Handlers are wired between SuspendLayout and ResumeLayout(false); passing false does
            // not force a pending layout to run.
            base.SuspendLayout();
            this.DoubleBuffered = true;
            this.MouseClick += new MouseEventHandler(this.HandleMouseClick);
            this.MouseUp += new MouseEventHandler(this.HandleMouseUp);
            this.MouseDown += new MouseEventHandler(this.HandleMouseDown);
            this.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            base.Resize += new EventHandler(this.HandleResize);
            this.mHScrollBar.MouseCaptureChanged += new EventHandler(this.HandleScrollBarMouseCaptureChanged);
            this.mHScrollBar.Scroll += new ScrollEventHandler(this.HandleScrollBarScroll);
            base.ResumeLayout(false);
        }

        protected abstract unsafe void RenderGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor);

        public unsafe void ResetProfile()
        {
            // Subclass handlers return early while mProfilePlot.Get() is null.
            this.mProfilePlot.Reset(null);
        }

        protected abstract void HandleResize(object sender, EventArgs e);

        protected abstract void HandleScrollBarMouseCaptureChanged(object sender, EventArgs e);

        protected abstract void HandleScrollBarScroll(object sender, ScrollEventArgs e);

        protected virtual void HandleMouseUp(object sender, MouseEventArgs e)
        {
        }

        protected virtual void HandleMouseDown(object sender, MouseEventArgs e)
        {
        }

        // Implementation

        public unsafe void ClearScrollBarPosition()
        {
            // Allocates 16 bytes for four floats with Module1.@new; a null result is passed on as
            // a null area.
            gdi.Rect_t* num = (gdi.Rect_t*) Module1.@new(16u);
            gdi.Rect_t* area;
            bool allocated = false;
            try
            {
                if (num != null)
                {
                    *(float*)num = 0f;
                    *(float*)((byte*) num + 4) = 0f;
                    *(float*)((byte*) num + 8) = 0f;
                    *(float*)((byte*) num + 12) = 0f;
                    area = num;
                }
                else
                {
                    area = null;
                }
                // Set once the pointer is ready to hand over; the finally block frees the block
                // only if an exception came first.
                allocated = true;
            }
            finally
            {
                if (!allocated)
                {
                    Module1.delete(num);
                }
            }
            // The block is not freed here after Reset; mScrollableArea holds it from now on.
            this.mScrollableArea.Reset(area);
            this.mScrollerLeftEnd = 0;
            this.mScrollerRightEnd = 1;
            this.mScrollerWidth = 1;
        }

        public unsafe YSeriesInfoList* YSeriesInfos()
        {
            // A pointer into the native plot object at a fixed offset, not a copy; it is valid
            // only while mProfilePlot holds the same object.
            return (YSeriesInfoList*) ((byte*) this.mProfilePlot.op_MemberSelection() + 268);
        }

        public unsafe void SelectYSeries1(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            Module1.SetProfileYSeries1(this.mProfilePlot.op_MemberSelection(), aYSeriesType);
            // Invalidate schedules a repaint so the new series shows.
            this.Invalidate();
        }

        public unsafe void SelectYSeries2(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            Module1.SetProfileYSeries2(this.mProfilePlot.op_MemberSelection(), aYSeriesType);
            this.Invalidate();
        }

        public unsafe ProfilePlotBase_t.YSeriesType_t YSeries1Type()
        {
            return (ProfilePlotBase_t.YSeriesType_t) (*(int*) ((byte*) this.mProfilePlot.op_MemberSelection() + 260));
        }

        public unsafe ProfilePlotBase_t.YSeriesType_t YSeries2Type()
        {
            return (ProfilePlotBase_t.YSeriesType_t) (*(int*) ((byte*) this.mProfilePlot.op_MemberSelection() + 264));
        }

        public unsafe DataSeriesInfoList* DataSeriesInfos()
        {
            return (DataSeriesInfoList*) ((byte*) this.mProfilePlot.op_MemberSelection() + 280);
        }

        protected unsafe bool IsMouseOverLeftSelection(int aX)
        {
            float* numPtr = (float*) this.mScrollableArea.op_MemberSelection();
            // Moves the mouse x into the scroller's frame by subtracting the area's first float,
            // then tests whether it lies within mDraggableArea of the left end, bounds included.
            // For example, origin 20, left end 100 and draggable 4 accept x from 116 to 124.
            int num = ((int)aX) - ((int) ((double) (*(numPtr + 0))));
            int num2 = this.mScrollerLeftEnd;
            int mDraggableArea = this.mDraggableArea;
            return ((((num2 - mDraggableArea) <= num) && (num <= (mDraggableArea + num2)))
                ? true
                : false);
        }

        protected unsafe bool IsMouseOverRightSelection(int aX)
        {
            float* numPtr = (float*)this.mScrollableArea.op_MemberSelection();
            // The same test, made against mScrollerRightEnd.
            int num = ((int)aX) - ((int)((double)(*(numPtr + 0))));
            int num2 = this.mScrollerRightEnd;
            int mDraggableArea = this.mDraggableArea;
            return ((((num2 - mDraggableArea) <= num) && (num <= (mDraggableArea + num2)))
                ? true
                : false);
        }

        protected unsafe void ReadScrollBarPosition()
        {
            gdi.Rect_t* num = (gdi.Rect_t*) Module1.@new(16u);
            gdi.Rect_t* area;
            bool allocated = false;
            try
            {
                if (num != null)
                {
                    // The area's first float is Left plus one scroll bar height, the second is
                    // Top, the third is the scroll bar width less two heights, and the fourth is
                    // the control's height. For example, a scroll bar 300 wide and 17 high at Left
                    // 10 gives 27 and 266.
                    int num2 = base.Height;
                    int num3 = this.mHScrollBar.Height * 2;
                    int num4 = this.mHScrollBar.Width - num3;
                    int num5 = this.Top;
                    int num6 = this.mHScrollBar.Height + this.Left;
                    *(float*)num = num6;
                    *(float*)((byte*) num + 4) = num5;
                    *(float*)((byte*) num + 8) = num4;
                    *(float*)((byte*) num + 12) = num2;
                    area = num;
                }
                else
                {
                    area = null;
                }
                allocated = true;
            }
            finally
            {
                if (!allocated)
                {
                    Module1.delete(num);
                }
            }
            this.mScrollableArea.Reset(area);
            // The range follows the scroll bar: Value 30 and LargeChange 50 give left end 30,
            // right end 80 and width 50.
            this.mScrollerWidth = this.mHScrollBar.LargeChange;
            int num7 = this.mHScrollBar.Value;
            this.mScrollerLeftEnd = num7;
            this.mScrollerRightEnd = this.mScrollerWidth + num7;
        }

        protected unsafe void ResizeScrollBar()
        {
            // Enforces a minimum scroller width of 16. If the scroller is narrower,
            // UpdateScrollBar first gets a position 16 before the right end when the left end was
            // dragged, or 16 after the left end otherwise, in the same offset coordinates the hit
            // tests use.
            if (this.mScrollerWidth < 0x10)
            {
                int num;
                if (this.mIsDraggingLeftSelection)
                {
                    float* numPtr = (float*) this.mScrollableArea.op_MemberSelection();
                    num = ((((int)((double) (*(numPtr + 0)))) + this.mScrollerRightEnd) - 0x10);
                    this.UpdateScrollBar(num);
                }
                else
                {
                    num = ((((int)((double)(*(((float*)this.mScrollableArea.op_MemberSelection()) + 0)))) + this.mScrollerLeftEnd) + 0x10);
                    this.UpdateScrollBar(num);
                }
            }
            // If the scroller is still too narrow, the width and LargeChange are forced to 16. A
            // range at Minimum grows to the right, and one at Maximum moves left; with Maximum
            // 1000, the left end and Value become 984.
            if (this.mScrollerWidth < 0x10)
            {
                this.mScrollerWidth = 0x10;
                this.mHScrollBar.LargeChange = 0x10;
                int mScrollerLeftEnd = this.mScrollerLeftEnd;
                if (mScrollerLeftEnd == this.mHScrollBar.Minimum)
                {
                    this.mScrollerRightEnd = this.mScrollerWidth + mScrollerLeftEnd;
                }
                else if (this.mScrollerRightEnd == this.mHScrollBar.Maximum)
                {
                    int num4 = this.mHScrollBar.Maximum - this.mScrollerWidth;
                    this.mScrollerLeftEnd = num4;
                    this.mHScrollBar.Value = num4;
                }
                this.Refresh();
            }
            // Both drag flags are cleared on every call, so this call also ends any drag.
            this.mIsDraggingLeftSelection = false;
            this.mIsDraggingRightSelection = false;
        }
    }
}
