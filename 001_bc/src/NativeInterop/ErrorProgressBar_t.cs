/*
 * A progress bar that can switch to an error look. Setting ErrorState turns on user painting and
 * fills the bar to 100. OnPaint then draws the themed track and a dark red fill inset by two
 * pixels. Clearing ErrorState hands painting back to the native control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NativeInterop
{
	public class ErrorProgressBar_t : ProgressBar
	{
		private bool mErrorState;

		public ErrorProgressBar_t()
		{
			mErrorState = false;
		}

		public bool ErrorState
		{
			set
			{
				mErrorState = value;
				if (value)
				{
					SetStyle(ControlStyles.UserPaint, true);
					UpdateStyles();
					base.Value = 100;
				}
				else
				{
					SetStyle(ControlStyles.UserPaint, false);
					UpdateStyles();
				}
				Invalidate();
			}
			get
			{
				return mErrorState;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (mErrorState)
			{
				Rectangle rect = new Rectangle(0, 0, base.Width, base.Height);
				if (ProgressBarRenderer.IsSupported)
				{
					ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rect);
				}
				double num = base.Value;
				double num2 = num / (double)base.Maximum;
				// The fill scales with Value/Maximum, less the insets: a 200 px bar at 100 of 100
				// gets 196 px, drawn from x=2.
				rect.Width = (int)((double)rect.Width * num2) - 4;
				rect.Height -= 4;
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(200, 0, 0)))
				{
					e.Graphics.FillRectangle(brush, 2, 2, rect.Width, rect.Height);
				}
			}
		}
	}
}
