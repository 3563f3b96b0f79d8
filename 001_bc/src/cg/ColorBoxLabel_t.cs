/*
 * A label that shows a data series name next to a swatch of the series color, and sizes itself to
 * fit both.
 */
using System.Drawing;
using System.Windows.Forms;
using bc;

namespace cg
{
    internal class ColorBoxLabel_t : System.Windows.Forms.Label
    {
        private Color mColor;

        public unsafe ColorBoxLabel_t(ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
        {
            // The four components are passed to Color.FromArgb as alpha, red, green, blue, and
            // that call throws ArgumentException if any of them is outside 0 to 255.
            Color tmpColor = Color.FromArgb((int)Module1.akym(Module1.akxy(aDataSeriesInfo)), (int)Module1.akqw(Module1.akxy(aDataSeriesInfo)), (int)Module1.akqu(Module1.akxy(aDataSeriesInfo)), (int)Module1.akqs(Module1.akxy(aDataSeriesInfo)));
            mColor = tmpColor;

            bool success = false;

            try
            {
                this.Text = Module1.ToManagedStringOrNull(Module1.akxx(aDataSeriesInfo));

                Padding tmpPadding = new Padding(20, 5, 3, 3);
                this.Margin = tmpPadding;

                var tmpSize = this.PreferredSize;
                // Width grows by the height, adding a height-wide strip; for example, a preferred
                // size of 60 by 15 becomes 75 by 15.
                tmpSize.Width += tmpSize.Height;
                this.Size = tmpSize;

                success = true;
            }
            finally
            {
                // If any step above threw, the half-built label is disposed before the exception
                // leaves the constructor.
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            var tmpRectangle = new Rectangle(0, 0, this.Width, this.Height);
            var tmpControlColor = this.ForeColor;

            // Draws after the base paint, over the whole client area, with the stored color and
            // the label's own text, fore color and font.
            Module1.akxz(e.Graphics, tmpRectangle, mColor, this.Text, tmpControlColor, this.Font);
        }
    }
}
