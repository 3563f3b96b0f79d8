namespace bc
{
    /// <summary>
    /// What the upper and lower views do alike with their plot: take the one made from the routes
    /// or tracks handed in, and draw it.
    /// </summary>
    internal abstract unsafe partial class ProfileControl_t
    {
        /// <summary>
        /// A view holds no plot and no scrollable area until one is drawn, and its own native
        /// black and white (opaque, alpha in the high byte) for its life.
        /// </summary>
        protected ProfileControl_t()
        {
            gdi.Color_t* vBlack = (gdi.Color_t*)Module1.@new(4u);
            vBlack->Value = unchecked((int)0xFF000000);
            mcBlack = new NativeInterop.ColorHandle(vBlack);
            gdi.Color_t* vWhite = (gdi.Color_t*)Module1.@new(4u);
            vWhite->Value = unchecked((int)0xFFFFFFFF);
            mcWhite = new NativeInterop.ColorHandle(vWhite);
            mProfilePlot = new NativeInterop.ProfilePlotHandle();
            mScrollableArea = new NativeInterop.NativeRectHolder();
        }

        /// <summary>
        /// Holds the plot made for SetProfile (freeing the one held before) and repaints.
        /// </summary>
        protected void ShowPlot(ProfilePlotBase_t* aPlot)
        {
            mProfilePlot.Reset(aPlot);
            Invalidate();
        }

        /// <summary>
        /// Draws the plot, if there is one, over the selected range (aSelectedRange) or the whole.
        /// </summary>
        protected void RenderPlot(gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender, bool aSelectedRange)
        {
            if (mProfilePlot.Get() != null)
            {
                Module1.RenderProfilePlot(mProfilePlot.Get(), aPlotRect, aRender, aSelectedRange);
            }
        }
    }
}
