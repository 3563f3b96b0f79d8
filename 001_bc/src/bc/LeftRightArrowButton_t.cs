/*
 * Makes a PictureBox act as a left or right arrow button. It loads a normal, a pressed and a hover
 * image from the type's resources for the chosen direction, swaps them on mouse events, and
 * disposes all three with the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    class LeftRightArrowButton_t : PictureBox
    {
        public enum ArrowDirection_t
        {
            eLeft,
            eRight
        }

        /// <summary>
        /// The three images are owned by this control and released in DisposeImages.
        /// </summary>
        private Image mImage;
        private Image mMouseDownImage;
        private Image mMouseHoverImage;

        public LeftRightArrowButton_t(ArrowDirection_t aDirection)
        {
            mImage = null;
            mMouseDownImage = null;
            mMouseHoverImage = null;
            bool theConstructed = false;
            try
            {
                ComponentResourceManager theResources = new ComponentResourceManager(typeof(LeftRightArrowButton_t));
                // Any value other than eLeft gets the right-pointing images.
                if (aDirection != ArrowDirection_t.eLeft)
                {
                    mImage = (Image)theResources.GetObject("Right");
                    mMouseDownImage = (Image)theResources.GetObject("RightDown");
                    mMouseHoverImage = (Image)theResources.GetObject("RightHover");
                }
                else
                {
                    mImage = (Image)theResources.GetObject("Left");
                    mMouseDownImage = (Image)theResources.GetObject("LeftDown");
                    mMouseHoverImage = (Image)theResources.GetObject("LeftHover");
                }
                // The manager is disposed only if it implements IDisposable; the images already
                // loaded stay in the fields.
                IDisposable theDisposable = theResources as IDisposable;
                if (theDisposable != null)
                    theDisposable.Dispose();
                Image = mImage;
                // AutoSize sizes the control to the image, so all three images are shown at their
                // own size.
                SizeMode = PictureBoxSizeMode.AutoSize;
                theConstructed = true;
            }
            finally
            {
                // If loading throws, the base control is disposed before the exception propagates.
                if (!theConstructed)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Each image is disposed once and then nulled, so a second call does nothing.
        /// </summary>
        private void DisposeImages()
        {
            if (mImage != null)
            {
                mImage.Dispose();
                mImage = null;
            }
            if (mMouseDownImage != null)
            {
                mMouseDownImage.Dispose();
                mMouseDownImage = null;
            }
            if (mMouseHoverImage != null)
            {
                mMouseHoverImage.Dispose();
                mMouseHoverImage = null;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Each mouse handler swaps the image before calling the base, so subscribers to the
            // event already see the new image. Enter and up show the hover image, down shows the
            // pressed image, and leave shows the normal one.
            Image = mMouseDownImage;
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Image = mMouseHoverImage;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Image = mImage;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // After release the pointer is still over the button, so the hover image is restored
            // rather than the normal one.
            Image = mMouseHoverImage;
            base.OnMouseUp(e);
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    // The images are released first, and the base disposal follows in the finally
                    // even if releasing throws.
                    DisposeImages();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
