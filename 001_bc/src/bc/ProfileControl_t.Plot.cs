namespace bc
{
    /// <summary>
    /// What the upper and lower views do alike with their plot: take the one made from the routes
    /// or tracks handed in, and draw it.
    /// </summary>
    internal abstract unsafe partial class ProfileControl_t
    {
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
