/*
 * Draws a data series' name beside a square filled in the series colour. The constructor copies
 * the native GDI+ colour into a System.Drawing colour, sets the text and margin, then sizes the
 * label. If any step throws, the finally block disposes the half-built control before the
 * exception escapes.
 */
using bc;
using System.Drawing;
using System.Windows.Forms;
using clr = ClrWrapper;

using ClrWrapper;

namespace be
{
	internal class ColorBoxLabel_t : Label
	{
		private Color mColor;
		public unsafe ColorBoxLabel_t(ProfilePlotBase_t.DataSeriesInfo_t * aDataSeriesInfo) {
			Gdiplus.Color * lGdiColor = &aDataSeriesInfo->mColor;
			mColor = Color.FromArgb(lGdiColor->GetA(), lGdiColor->GetR(), lGdiColor->GetG(), lGdiColor->GetB());

			bool lDisposeControl = true;
			try {
				Text = aDataSeriesInfo->mName;
				Padding lPadding = new Padding(20, 5, 3, 3);
				Margin = lPadding;
				Size lPreferredSize = PreferredSize;
				// Adding the height to the width leaves room for the square, for example 80 by 20
				// becomes 100 by 20.
				lPreferredSize.Width += lPreferredSize.Height;
				Size = lPreferredSize;
				lDisposeControl = false;
			} finally {
				if (lDisposeControl) {
					Dispose(true);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Only a square as tall as the client area is filled with the series colour.
			Rectangle rect = new Rectangle(0, 0, Height, Height);

			Graphics g = e.Graphics;
			g.DrawRectangle(new Pen(mColor), rect);
			g.FillRectangle(new SolidBrush(mColor), rect);
			SizeF lTextSize = g.MeasureString(this.Text, Font);
			// Text starts just right of the square and is centred vertically within it.
			float lXOffset = rect.X + rect.Height;
			float lYOffset = rect.Y + (rect.Height - lTextSize.Height) / 2;
			g.DrawString(this.Text, Font, new SolidBrush(ForeColor), lXOffset, lYOffset);
		}
	}
}
