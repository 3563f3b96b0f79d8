using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The geocache details' bull's-eye mark: a picture box that draws concentric red and white
	/// rings over its whole area.
	/// </summary>
	internal class BullsEyePictureBox_t : PictureBox
	{
		protected override void OnPaint(PaintEventArgs aArgs)
		{
			base.OnPaint(aArgs);
			aArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle vRing = ClientRectangle;
			vRing.Width = vRing.Height = System.Math.Min(vRing.Width, vRing.Height) - 1;
			bool vRed = true;
			while (vRing.Width > 0)
			{
				aArgs.Graphics.FillEllipse(vRed ? Brushes.Red : Brushes.White, vRing);
				vRing.Inflate(-System.Math.Max(1, vRing.Width / 8), -System.Math.Max(1, vRing.Height / 8));
				vRed = !vRed;
			}
		}
	}
}
