using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// A geocache rating (difficulty or terrain, 1 to 5 in half steps) as a row of five boxes
	/// filled up to the rating, a half step filling half a box; the tool tip gives the number.
	/// </summary>
	internal class RatingPictureBox_t : PictureBox
	{
		private const int kSteps = 5;

		private ToolTip mToolTip;

		private float mRating;

		public void Init(ToolTip aToolTip)
		{
			mToolTip = aToolTip;
		}

		public float Rating
		{
			get { return mRating; }
			set
			{
				mRating = value;
				if (mToolTip != null)
				{
					mToolTip.SetToolTip(this, mRating.ToString("0.#", CultureInfo.CurrentCulture));
				}
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs aArgs)
		{
			base.OnPaint(aArgs);
			int vWidth = (ClientSize.Width - 1) / kSteps;
			int vHeight = ClientSize.Height - 1;
			for (int vBox = 0; vBox < kSteps && vWidth > 1; vBox++)
			{
				Rectangle vRect = new Rectangle(vBox * vWidth, 0, vWidth - 1, vHeight);
				float vFill = System.Math.Max(0f, System.Math.Min(1f, mRating - vBox));
				if (vFill > 0f)
				{
					aArgs.Graphics.FillRectangle(Brushes.SteelBlue, vRect.X, vRect.Y, vRect.Width * vFill, vRect.Height);
				}
				aArgs.Graphics.DrawRectangle(Pens.Gray, vRect);
			}
		}
	}
}
