/*
 * The lower profile view, where the selection range can be dragged by its ends while the
 * container's first panel is shown. When that panel is collapsed, click and move go to the base
 * handlers, and the selection is neither drawn nor dragged. Each handler returns early while no
 * plot is loaded. A drag runs as a sequence: mouse down or move sets a drag flag, move feeds x to
 * UpdateScrollBar, and mouse up fixes the range, resizes it and asks the profile controller to
 * zoom.
 */
using System;
using System.Windows.Forms;
using NativeInterop;
using Standard;
using cli = Cli.Infrastructure;
using System.Drawing.Drawing2D;

namespace bc
{
    internal partial class ProfileLowerView_t : ProfileControl_t
    {
        public ProfileLowerView_t()
        {

        }

        protected override unsafe void RenderOther(gdi.RenderIntf_t* aRender)
        {
            if (!this.mProfileContainer.Panel1Collapsed)
            {
                this.RenderSelection(aRender);
            }
        }

        protected override unsafe void HandleMouseClick(object sender, MouseEventArgs e)
        {
            if (this.mProfilePlot.Get() != null)
            {
                if (this.mProfileContainer.Panel1Collapsed)
                {
                    base.HandleMouseClick(sender, e);
                }
            }
        }

        protected override unsafe void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (this.mProfilePlot.Get() == null)
                return;

            if (this.mProfileContainer.Panel1Collapsed)
                return;

            if (!this.mIsDraggingLeftSelection && !this.mIsDraggingRightSelection)
                return;

            // The final mouse x is applied before ResizeScrollBar enforces the minimum width of 16
            // and clears both drag flags; the zoom request comes after the refresh.
            this.UpdateScrollBar(e.X);
            this.ResizeScrollBar();
            this.Cursor = Cursors.Default;
            this.Refresh();
            Module1.GetProfileController().ZoomSelection();
        }

        protected override unsafe void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (this.mProfilePlot.Get() == null)
                return;

            if (this.mProfileContainer.Panel1Collapsed)
                return;

            if (e.Button == MouseButtons.Left)
            {
                // The left end is tested first, so when the ends are close enough for x to be over
                // both, the left end is dragged.
                if (this.IsMouseOverLeftSelection(e.X))
                {
                    this.mIsDraggingLeftSelection = true;
                    return;
                }
                else if (this.IsMouseOverRightSelection(e.X))
                {
                    this.mIsDraggingRightSelection = true;
                }
                return;
            }
            else
            {
                // Any other button ends a drag, because ResizeScrollBar clears both flags.
                this.ResizeScrollBar();
            }
        }

        protected override unsafe void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (this.mProfilePlot.Get() == null)
                return;

            if (this.mProfileContainer.Panel1Collapsed)
            {
                base.HandleMouseMove(sender, e);
            }
            else
            {
                if (this.IsMouseOverLeftSelection(e.X))
                {
                    this.Cursor = Cursors.VSplit;
                    // Holding the left button over an end starts a drag of that end; moving over
                    // it without the button clears that end's flag.
                    if (e.Button == MouseButtons.Left)
                    {
                        this.mIsDraggingLeftSelection = true;
                    }
                    else
                    {
                        this.mIsDraggingLeftSelection = false;
                    }
                }
                else if (this.IsMouseOverRightSelection(e.X))
                {
                    this.Cursor = Cursors.VSplit;
                    if (e.Button == MouseButtons.Left)
                    {
                        this.mIsDraggingRightSelection = true;
                    }
                    else
                    {
                        this.mIsDraggingRightSelection = false;
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                // Runs on every move, whether or not a drag is in progress.
                this.UpdateScrollBar(e.X);
            }
        }

        protected override unsafe void HandleScrollBarMouseCaptureChanged(object sender, EventArgs e)
        {
            if (this.mProfilePlot.Get() == null)
                return;

            // Acts only once the scroll bar has released the mouse, at the end of a drag on it.
            if (this.mHScrollBar.Capture)
                return;

            if (Module1.GetProfileController().ProfileType() != ProfileController_t.ProfileInputType_t.eRoute)
                return;

            this.Refresh();
        }

        protected override unsafe void HandleScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (this.mProfilePlot.Get() == null)
                return;

            // Reloads the range from the scroll bar before repainting.
            this.ReadScrollBarPosition();
            this.Refresh();
        }
    }
}
