/*
 * The upper profile view, which zooms to the scroll bar's selection. For a route, it zooms only
 * once the scroll bar releases mouse capture; for other profile types except the enum's zero
 * value, it zooms on every scroll event.
 */
using System;
using System.Windows.Forms;
using NativeInterop;
using Standard;
using cli = Cli.Infrastructure;
using System.Drawing.Drawing2D;
using bc;

namespace bc
{
    internal partial class ProfileUpperView_t: ProfileControl_t
    {
        public ProfileUpperView_t()
        {

        }

        protected override void HandleScrollBarMouseCaptureChanged(object sender, System.EventArgs e)
        {
            // Capture is false once a drag on the scroll bar ends, so a route is zoomed once per
            // drag, not on each step.
            if (!this.mHScrollBar.Capture && Module1.GetProfileController().ProfileType() == ProfileController_t.ProfileInputType_t.eRoute)
            {
                this.ZoomSelection();
            }
        }

        protected override void HandleScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (Module1.GetProfileController().ProfileType() != default(ProfileController_t.ProfileInputType_t)
                && Module1.GetProfileController().ProfileType() != ProfileController_t.ProfileInputType_t.eRoute)
            {
                this.ZoomSelection();
            }
        }
    }
}
