using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The plain mouse handling on a plot (the views override it while they drag a selection):
    /// moving shows the values under the mouse, a click marks that point.
    /// </summary>
    internal abstract partial class ProfileControl_t
    {
        protected virtual unsafe void HandleMouseClick(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() != null && e.Button == MouseButtons.Left)
            {
                Module1.MarkProfilePoint(mProfilePlot.Get(), e.X, e.Y);
                Invalidate();
            }
        }

        protected virtual unsafe void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (mProfilePlot.Get() != null)
            {
                Module1.TrackProfileCursor(mProfilePlot.Get(), e.X, e.Y);
                Invalidate();
            }
        }
    }
}
