using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The adventure playback's big balloon: a borderless window that shows a media mark's image
    /// just above the mark.
    /// </summary>
    internal class AdventureModePlaybackBalloon_t : Form
    {
        private readonly PictureBox mPicture;

        public AdventureModePlaybackBalloon_t()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.ControlDarkDark;
            Padding = new Padding(2);
            mPicture = new PictureBox();
            mPicture.Dock = DockStyle.Fill;
            mPicture.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(mPicture);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Shows the image (the balloon's from then on) centred above the given screen point; with
        /// no image the balloon hides.
        /// </summary>
        public void Display(Image aImage, Point aAnchor, Form aOwner)
        {
            Image vOld = mPicture.Image;
            mPicture.Image = aImage;
            if (vOld != null && vOld != aImage)
            {
                vOld.Dispose();
            }
            if (aImage == null)
            {
                Hide();
                return;
            }
            Size = new Size(aImage.Width + Padding.Horizontal, aImage.Height + Padding.Vertical);
            Location = new Point(aAnchor.X - Width / 2, aAnchor.Y - Height);
            if (!Visible)
            {
                Owner = aOwner;
                Show();
            }
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && mPicture.Image != null)
            {
                mPicture.Image.Dispose();
                mPicture.Image = null;
            }
            base.Dispose(aDisposing);
        }
    }
}
