/*
 * Shows one of three caller-supplied images on a picture box so it behaves like a button: the
 * normal image at rest, the hover image while the pointer is over it or after a release, and the
 * pressed image while a mouse button is down. The control takes ownership of the images it is
 * given and disposes them when they are replaced.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace NativeInterop
{
	internal partial class Button_t : PictureBox
	{
		private Image mImage;

		private Image mMouseDownImage;

		private Image mMouseHoverImage;

		public Button_t()
		{
			this.mImage = null;
			this.mMouseDownImage = null;
			this.mMouseHoverImage = null;
		}

		/// <summary>
		/// Disposes the previous set first, so images passed here must not be disposed or reused by
		/// the caller afterwards; AutoSize resizes the control to fit the normal image.
		/// </summary>
		public void Images(Image aImage, Image aMouseDownImage, Image aMouseHoverImage)
		{
			this.DeleteImages();
			this.mImage = aImage;
			this.mMouseDownImage = aMouseDownImage;
			this.mMouseHoverImage = aMouseHoverImage;
			base.Image = aImage;
			base.SizeMode = PictureBoxSizeMode.AutoSize;
		}

		private void DeleteImages()
		{
			Image image = this.mImage;
			if (image != null)
			{
				image.Dispose();
				this.mImage = null;
			}
			Image image1 = this.mMouseDownImage;
			if (image1 != null)
			{
				image1.Dispose();
				this.mMouseDownImage = null;
			}
			Image image2 = this.mMouseHoverImage;
			if (image2 != null)
			{
				image2.Dispose();
				this.mMouseHoverImage = null;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Image image = this.mMouseDownImage;
			if (image != null)
			{
				base.Image = image;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			Image image = this.mMouseHoverImage;
			if (image != null)
			{
				base.Image = image;
			}
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Image image = this.mImage;
			if (image != null)
			{
				base.Image = image;
			}
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// The pointer is still over the control on release, so the hover image comes back rather
		/// than the normal one.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			Image image = this.mMouseHoverImage;
			if (image != null)
			{
				base.Image = image;
			}
			base.OnMouseUp(e);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				this.DestroyManaged();
			}
			finally
			{
				base.Dispose(true);
			}
		}
	}
}
