/*
 * Shows a data series' name beside a colour box. The constructor reads the colour and the text
 * from the native series info passed in, then widens its preferred size by its own height. OnPaint
 * draws through Module1.ancu with that colour, the text, the fore colour and the font.
 */
using System.Drawing;
using Microsoft.VisualC;
using System.Windows.Forms;

namespace at
{
	internal class ColorBoxLabel_t : Label
	{
		private Color mColor;
        public unsafe ColorBoxLabel_t(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
        {
            // The four values go to Color.FromArgb as alpha, red, green and blue, in that order.
            var theColor = Color.FromArgb((int) Module1.andh((Gdiplus.Color*) Module1.anct(aDataSeriesInfo)), (int) Module1.amut((Gdiplus.Color*) Module1.anct(aDataSeriesInfo)), (int) Module1.amur((Gdiplus.Color*) Module1.anct(aDataSeriesInfo)), (int) Module1.amup((Gdiplus.Color*) Module1.anct(aDataSeriesInfo)));
            mColor = theColor;
            bool theConstructed = false;
            try
            {
                Size theSize;
                var theText = Module1.sdw(Module1.ancs(aDataSeriesInfo));
                base.Text = theText;
                Padding theMargin = new Padding(20, 5, 3, 3);
                this.Margin = theMargin;
                theSize = this.PreferredSize;
                // The width grows by the label's height, so a preferred 60×15 becomes 75×15.
                theSize.Width = theSize.Width + theSize.Height;
                this.Size = theSize;
                theConstructed = true;
            }
            finally
            {
                // Reached when any step above throws: the control is disposed before the exception
                // leaves the constructor.
                if (!theConstructed)
                {
                    base.Dispose(true);
                }
            }
        }
		protected override void OnPaint(PaintEventArgs e)
		{
            base.OnPaint(e);
            Rectangle theRect = new Rectangle(0, 0, this.Width, this.Height);
            Color theTextColor = this.ForeColor;
            Module1.ancu(e.Graphics, theRect, mColor, base.Text, theTextColor, this.Font);
		}
	}
}
