/*
 * Zoom map tool built on the panning tool. A left click zooms in on the point, a left drag draws a
 * marquee and fits the view to it, and a right click zooms out. Handlers are attached to each
 * target panel after the base class's handlers. Button flags set on press decide whether a release
 * acts, and the marquee lives only from the left press to the left release or until the tool is
 * deselected.
 */
namespace bc
{
    using NativeInterop;
    using map;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class ZoomTool_t : PanningTool_t
    {
        /// <summary>
        /// Cursor taken once from the cursor factory and applied to every target panel by
        /// SetCursor.
        /// </summary>
        private Cursor mCursor;
        private MarqueeIntf_t mMarquee;
        /// <summary>
        /// Set on a press and cleared on the matching release; a release without a press seen by
        /// this tool does nothing.
        /// </summary>
        private bool mLButtonDown;
        private bool mRButtonDown;

        public ZoomTool_t()
        {
            this.mCursor = Module1.GetCursorFactory().ZoomTool();
            this.mLButtonDown = false;
            this.mRButtonDown = false;
            this.mMarquee = null;
        }

        private void DisposeMarquee()
        {
            if (this.mMarquee is IDisposable)
            {
                ((IDisposable) this.mMarquee).Dispose();
            }
        }

        /// <summary>
        /// Drops any marquee left from an unfinished drag so it does not stay on the overlay after
        /// the tool is switched.
        /// </summary>
        public override void Deselect()
        {
            base.Deselect();
            if (this.mMarquee is IDisposable)
            {
                ((IDisposable) this.mMarquee).Dispose();
            }
            this.mMarquee = null;
        }

        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.DisposeMarquee();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Presses are ignored when the tool is not selected or the panel is inhibited. Focusing
        /// the panel first lets it receive keyboard input.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            Panel key = (Panel) sender;
            if (this.IsSelected() && !this.IsInhibited(key))
            {
                key.Focus();
                if (e.Button == MouseButtons.Left)
                {
                    this.mLButtonDown = true;
                    // A marquee still left from an earlier press is disposed before a new one is
                    // anchored at the press point.
                    if (this.mMarquee is IDisposable)
                    {
                        ((IDisposable) this.mMarquee).Dispose();
                    }
                    Point point = e.Location;
                    this.mMarquee = this.mTargets[key].Overlay.CreateMarquee(point);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    this.mRButtonDown = true;
                }
            }
        }

        /// <summary>
        /// A left click zooms in one level on the point, a left drag fits the view to the box
        /// from the press to the release, and a right click zooms out one level on the point.
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            Panel key = (Panel) sender;
            if (!this.IsSelected() || !this.mTargets.ContainsKey(key))
            {
                return;
            }
            ViewController_t vController = this.mTargets[key].Controller;
            if (e.Button == MouseButtons.Left && this.mLButtonDown)
            {
                this.mLButtonDown = false;
                if (this.mMarquee != null)
                {
                    this.mMarquee.UpdateBox(this.mMarquee.Box().Location, e.Location);
                    Rectangle vBox = this.mMarquee.Box();
                    this.DisposeMarquee();
                    // The box counts as a click only if it is narrower and lower than the drag
                    // size. For example, with a 4x4 drag size, a 3x2 box zooms in at the point,
                    // but a 3x50 box is fitted with ZoomToBox.
                    if (vBox.Width < SystemInformation.DragSize.Width && vBox.Height < SystemInformation.DragSize.Height)
                    {
                        vController.ZoomAt(e.Location, true);
                    }
                    else
                    {
                        vController.ZoomToBox(vBox);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right && this.mRButtonDown)
            {
                this.mRButtonDown = false;
                vController.ZoomAt(e.Location, false);
            }
        }

        /// <summary>
        /// Returns false so that, as far as this tool is concerned, the right button does not open
        /// a menu and can zoom out.
        /// </summary>
        protected override bool RightClickShowsMenu()
        {
            return false;
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            base.RegisterHandlers(aControl);
            aControl.MouseDown += new MouseEventHandler(this.HandleMouseDown);
            aControl.MouseUp += new MouseEventHandler(this.HandleMouseUp);
        }

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = this.mCursor;
        }

        /// <summary>
        /// Detaches the same two handlers that RegisterHandlers added, after the base class removes
        /// its own.
        /// </summary>
        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            aControl.MouseDown -= new MouseEventHandler(this.HandleMouseDown);
            aControl.MouseUp -= new MouseEventHandler(this.HandleMouseUp);
        }
    }
}
