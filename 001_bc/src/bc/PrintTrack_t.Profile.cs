namespace bc
{
    /// <summary>
    /// The printed track's elevation profile, sized to the rectangle it is printed in.
    /// </summary>
    internal partial class PrintTrack_t
    {
        protected override unsafe void GetProfilePlotter(ref NativeInterop.ProfilePlotHandle aProfilePlot, gdi.Rect_t aProfileRect)
        {
            aProfilePlot.Reset(Module1.CreatePrintProfilePlot(mTrackTag, &aProfileRect));
        }
    }
}
