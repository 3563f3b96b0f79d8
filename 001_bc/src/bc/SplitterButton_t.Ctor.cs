using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	partial class SplitterButton_t
	{
		/// <summary>
		/// The picture box that is the button, showing the normal, pressed and hover images as the
		/// mouse goes down, enters and leaves. The images start empty.
		/// </summary>
		public SplitterButton_t()
		{
			mImage = new IconData();
			mDownImage = new IconData();
			mHoverImage = new IconData();
			mPicBox = new PictureBox();
			SuspendLayout();
			mPicBox.Dock = DockStyle.Fill;
			mPicBox.SizeMode = PictureBoxSizeMode.CenterImage;
			mPicBox.Name = "mPicBox";
			mPicBox.Image = mImage.Get();
			mPicBox.MouseDown += new MouseEventHandler(HandleMouseDown);
			mPicBox.MouseEnter += new System.EventHandler(HandleMouseEnter);
			mPicBox.MouseLeave += new System.EventHandler(HandleMouseLeave);
			Controls.Add(mPicBox);
			Size = new System.Drawing.Size(8, 48);
			Name = "SplitterButton_t";
			ResumeLayout(false);
		}
	}
}
