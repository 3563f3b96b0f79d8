/*
 * A label that shows a data series name beside its colour, both read from the native series
 * record, and paints them through Module1.DrawColorBoxLabel.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using bc;
using std;

#endregion

namespace bq;

internal class ColorBoxLabel_t : Label
{
	private Color mColor;

	public unsafe ColorBoxLabel_t(ProfilePlotBase_t.DataSeriesInfo_t* aDataSeriesInfo)
	{
		// The colour is a uint at byte 24, read from low byte to high as blue, green, red, alpha;
		// 0x80FF0000 gives alpha 128 and red 255.
		uint colorValue = *(uint*)((ulong)(nint)aDataSeriesInfo + 24uL);
		byte blue = unchecked((byte)colorValue);
		byte green = unchecked((byte)(colorValue >> 8));
		byte red = unchecked((byte)(colorValue >> 16));
		Color color = Color.FromArgb(unchecked((int)(byte)(colorValue >> 24)), red, green, blue);
		mColor = color;
		bool succeeded = false;
		try
		{
			base.Text = Module1.ToManagedStringOrNull((ha*)aDataSeriesInfo);
			Padding margin = new Padding(20, 5, 3, 3);
			base.Margin = margin;
			Size preferredSize = base.PreferredSize;
			// The width grows by the height, so a preferred 60×15 becomes 75×15.
			preferredSize.Width += preferredSize.Height;
			base.Size = preferredSize;
			succeeded = true;
		}
		finally
		{
			// If any step threw, the half-built label disposes itself before the exception leaves.
			if (!succeeded)
			{
				Dispose(true);
			}
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		Module1.DrawColorBoxLabel(e.Graphics, new Rectangle(0, 0, base.Width, base.Height), mColor, base.Text, ForeColor, Font);
	}
}
