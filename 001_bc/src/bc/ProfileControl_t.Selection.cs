using System;
using System.Drawing;

namespace bc
{
    internal abstract unsafe partial class ProfileControl_t
    {
        /// <summary>
        /// Moves the end of the selection being dragged to aX (control coordinates), within the
        /// scroll bar's range and never past the other end, and makes the bar's thumb follow the
        /// selection. Nothing moves while no end is dragged.
        /// </summary>
        protected void UpdateScrollBar(int aX)
        {
            if (!this.mIsDraggingLeftSelection && !this.mIsDraggingRightSelection)
            {
                return;
            }
            int x = aX - (int)(double)(*(float*)this.mScrollableArea.op_MemberSelection());
            if (this.mIsDraggingLeftSelection)
            {
                this.mScrollerLeftEnd = Math.Max(this.mHScrollBar.Minimum, Math.Min(x, this.mScrollerRightEnd));
            }
            else
            {
                this.mScrollerRightEnd = Math.Min(this.mHScrollBar.Maximum, Math.Max(x, this.mScrollerLeftEnd));
            }
            this.mScrollerWidth = this.mScrollerRightEnd - this.mScrollerLeftEnd;
            if (this.mScrollerWidth > 0)
            {
                this.mHScrollBar.LargeChange = this.mScrollerWidth;
            }
            this.mHScrollBar.Value = this.mScrollerLeftEnd;
            this.Invalidate();
        }

        /// <summary>
        /// Outlines the selected range over the whole height of the scroll area.
        /// </summary>
        protected void RenderSelection(gdi.RenderIntf_t* aRender)
        {
            float* area = (float*)this.mScrollableArea.op_MemberSelection();
            if (area == null)
            {
                return;
            }
            float* rect = stackalloc float[4];
            rect[0] = area[0] + this.mScrollerLeftEnd;
            rect[1] = area[1];
            rect[2] = this.mScrollerWidth;
            rect[3] = area[3];
            gdi.Color_t color;
            color.Value = SystemColors.Highlight.ToArgb();
            Module1.RenderRectangleOutline(aRender, (gdi.Rect_t*)rect, &color);
        }
    }
}
