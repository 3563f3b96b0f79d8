using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The geocache details' container size: a row of five boxes, filled up to the size's step
	/// (micro 1 ... large 4, other and virtual 5, unknown none), with the size named in the
	/// tool tip.
	/// </summary>
	internal class ContainerPictureBox_t : PictureBox
	{
		private const int kSteps = 5;

		private ToolTip mToolTip;

		private string mContainer = string.Empty;

		private int mStep;

		public void Init(ToolTip aToolTip)
		{
			mToolTip = aToolTip;
		}

		public string Container
		{
			get { return mContainer; }
			set
			{
				mContainer = value ?? string.Empty;
				mStep = Singleton_t<GeoCacheImageList_t>.Instance.GeoCacheContainerIndex(mContainer);
				if (mToolTip != null)
				{
					mToolTip.SetToolTip(this, mContainer);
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
				if (vBox < mStep)
				{
					aArgs.Graphics.FillRectangle(Brushes.SaddleBrown, vRect);
				}
				aArgs.Graphics.DrawRectangle(Pens.Gray, vRect);
			}
		}
	}
}
