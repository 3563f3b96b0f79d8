using System;
using Standard;

namespace bc
{
    /// <summary>
    /// The plot this view draws: made from the routes or tracks handed in, drawn over the selected range.
    /// </summary>
    internal partial class ProfileUpperView_t
    {
        public override unsafe void SetProfile(RouteList2* aRoutes)
        {
            ShowPlot(Module1.CreateProfilePlot(aRoutes));
        }

        public override unsafe void SetProfile(TrackList2* aTracks)
        {
            ShowPlot(Module1.CreateProfilePlot(aTracks));
        }

        public override unsafe void SetProfile(NativeString* aTrackName, Database.Track_t* aTrack)
        {
            ShowPlot(Module1.CreateProfilePlot(aTrackName, aTrack));
        }

        public override unsafe void SetProfile(NativeString* aRouteName, Database.Route_t* aRoute)
        {
            ShowPlot(Module1.CreateProfilePlot(aRouteName, aRoute));
        }

        protected override unsafe void RenderProfile(gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender)
        {
            RenderPlot(aPlotRect, aRender, true);
        }

        protected override unsafe void RenderGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor)
        {
            Module1.RenderRectangleOutline(aRender, aDataRect, aBorderColor);
        }

        /// <summary>
        /// The plot is drawn again at the new size.
        /// </summary>
        protected override void HandleResize(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
