namespace bc
{
   /// <summary>
   /// The printed route's elevation profile, sized to the rectangle it is printed in.
   /// </summary>
   internal abstract partial class PrintRouteBase_t
      {
      protected override unsafe void GetProfilePlotter(ref NativeInterop.ProfilePlotHandle aProfilePlot, gdi.Rect_t aProfileRect)
         {
         aProfilePlot.Reset(Module1.CreatePrintProfilePlot(mRouteTag.Id, &aProfileRect));
         }
      }
}
