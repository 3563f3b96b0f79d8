/*
 * Picture box close button that swaps among three images loaded from resources: the hover image on
 * mouse enter and release, the pressed image on mouse down, and the normal image on leave. It owns
 * the three images and disposes them with itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace bc
{
	class CloseButton_t : PictureBox
	{
		Image mImage;

		Image mMouseDownImage;

		Image mMouseHoverImage;

		public CloseButton_t()
			: base()
		{
			// If loading the images throws, the flag stays false and the finally block disposes
			// the partly built control.
			bool fInitializerCompleted = false;

			try {
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.CloseButton_t));

				this.mImage = ((System.Drawing.Image)(resources.GetObject("CloseButton")));
				this.mMouseDownImage = ((System.Drawing.Image)(resources.GetObject("CloseButtonDown")));
				this.mMouseHoverImage = ((System.Drawing.Image)(resources.GetObject("CloseButtonHover")));
				IDisposable disposableResources = resources as IDisposable;
				if (disposableResources != null) {
					disposableResources.Dispose();
				}

				this.Image = this.mImage;
				// AutoSize makes the box take the size of the current image.
				this.SizeMode = PictureBoxSizeMode.AutoSize;

				fInitializerCompleted = true;
			}
			finally {
				if (!fInitializerCompleted) {
					base.Dispose(true);
				}
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing) // Managed cleanup code here...
			{
				try {
					// Nulling each image after disposal lets a second Dispose call skip it.
					if (this.mImage != null) {
						this.mImage.Dispose();
						this.mImage = null;
					}

					if (this.mMouseDownImage != null) {
						this.mMouseDownImage.Dispose();
						this.mMouseDownImage = null;
					}

					if (this.mMouseHoverImage != null) {
						this.mMouseHoverImage.Dispose();
						this.mMouseHoverImage = null;
					}
				}
				finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			} // EndIf
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Image = this.mMouseDownImage;
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.Image = this.mMouseHoverImage;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.Image = this.mImage;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Release returns to the hover image rather than the normal one; OnMouseLeave restores
			// the normal image.
			this.Image = this.mMouseHoverImage;
			base.OnMouseUp(e);
		}
	}
}
