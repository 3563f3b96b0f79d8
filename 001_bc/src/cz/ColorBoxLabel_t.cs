/*
 * Label that shows a data series name and color, both read from a native series info structure,
 * and draws them together through Module1.DrawColorKey.
 */
namespace cz {
    using System.Drawing;
    using System;
    using System.Windows.Forms;
    using bc = global::bc;
    using std = global::std;

    internal class ColorBoxLabel_t : Label {
        private Color mColor;

        public unsafe ColorBoxLabel_t(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo) {
            uint color = (uint)*(int*)((int*)aDataSeriesInfo + 6);
            // The packed value splits into alpha, red, green and blue from the high byte down:
            // 0xFF00FF00 gives alpha 255, red 0, green 255, blue 0.
            mColor = Color.FromArgb((int)(byte)(color >> 24), (int)(byte)(color >> 16), (int)(byte)(color >> 8), (int)(byte)(color));

            try {
                Text = Module1.NativeToManaged((std.hc*)aDataSeriesInfo);

                Padding labelMargin = new Padding(20, 5, 3, 3);
                this.Margin = labelMargin;
                Size preferred = this.PreferredSize;
                // Width grows by the height, so a preferred 80 by 16 becomes 96 by 16.
                preferred.Width += preferred.Height;
                this.Size = preferred;
            }
            catch(Exception) {
                // On any failure the partly built label is disposed and the exception is rethrown
                // unchanged.
                Dispose(true);

                throw;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            Rectangle boxRect = new Rectangle(0, 0, Width, Height);

            Color foreground = ForeColor;
            Module1.DrawColorKey(e.Graphics, boxRect, mColor, Text, foreground, Font);
        }
    }
}
