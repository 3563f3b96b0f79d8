/*
 * A legend label built from a native data series record. The constructor takes the text and a
 * packed ARGB color from that record and sizes the label. OnPaint hands the whole client area, the
 * text, that color, the fore color and the font to Module1.DrawColorLegendItem.
 */
using cli = Cli.Infrastructure;
using System.Windows.Forms;
using NativeInterop;
using Standard;
using gdi;
using System.Drawing;

namespace ak
{
    internal class ColorBoxLabel_t : Label
    {
        private Color mColor;

        public unsafe ColorBoxLabel_t(bc.ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
        {
            // The seventh 32-bit word of the record holds the color packed as ARGB, with alpha in
            // the top byte and blue in the bottom byte; for example, 0xFF336699 gives A 255, R
            // 0x33, G 0x66, B 0x99.
            uint argb = (uint) (*(((int*) aDataSeriesInfo) + 6));
            byte blue = (byte) argb;
            byte green = (byte) (argb >> 8);
            byte red = (byte) (argb >> 16);
            this.mColor = Color.FromArgb((int) ((byte) (argb >> 24)), (int) red, (int) green, (int) blue);
            bool flag2 = false;
            try
            {
                base.Text = Module1.ToManagedStringOrNull((NativeString*) aDataSeriesInfo);
                Padding padding = new Padding(20, 5, 3, 3);
                this.Margin = padding;
                System.Drawing.Size preferredSize = this.PreferredSize;
                // Adds the height to the preferred width, so 80x17 becomes 97x17, which leaves
                // room beyond the text.
                preferredSize.Width += preferredSize.Height;
                this.Size = preferredSize;
                flag2 = true;
            }
            catch
            {
                // If any step failed, the half-built label is disposed before the exception is
                // rethrown.
                if (!flag2)
                {
                    base.Dispose(true);
                }
                throw;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            int y = 0;
            int width = this.Width;
            int height = this.Height;
            string text = this.Text;
            Color mColor = this.mColor;
            Color foreColor = this.ForeColor;
            Font lFont = this.Font;
            
            Module1.DrawColorLegendItem(e.Graphics, new Rectangle(x, y, width, height), mColor, text, foreColor, lFont);
        }
    }
}
