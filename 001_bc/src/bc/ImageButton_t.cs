/*
 * A picture box that acts as a button by swapping between a normal, a hover and a pressed image on
 * mouse events, sizing itself to whichever image is shown. Swaps happen only once NormalImage is
 * set, since that is the image every state returns to. The button disposes all three images it
 * holds when it is disposed, so images given to it should not be disposed elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace bc
{
    class ImageButton_t : PictureBox
    {
        Image mNormalImage = null;
        Image mMouseClickImage = null;
        Image mMouseHoverImage = null;

        public ImageButton_t()
        {
            try
            {
                // AutoSize makes the control take the size of the current image, so images of
                // different sizes resize the button as they swap.
                SizeMode = PictureBoxSizeMode.AutoSize;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    ReleaseImages();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(A_0);
        }

        private void ReleaseImages()
        {
            if(mNormalImage != null)
            {
                mNormalImage.Dispose();
                mNormalImage = null;
            }

            if (mMouseClickImage != null)
            {
                mMouseClickImage.Dispose();
                mMouseClickImage = null;
            }

            if (mMouseHoverImage != null)
            {
                mMouseHoverImage.Dispose();
                mMouseHoverImage = null;
            }
        }

        public Image NormalImage
        {
            get
            {
                return mNormalImage;
            }

            set
            {
                mNormalImage = value;
                // Shown at once; the hover and click setters only store their image until a mouse
                // event uses it.
                Image = value;
            }
        }

        public Image HoverImage
        {
            get
            {
                return mMouseHoverImage;
            }

            set
            {
                mMouseHoverImage = value;
            }
        }

        public Image ClickImage
        {
            get
            {
                return mMouseClickImage;
            }

            set
            {
                mMouseClickImage = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (mMouseClickImage != null && mNormalImage != null)
            {
                Image = mMouseClickImage;
            }
            
            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (mMouseHoverImage != null && mNormalImage != null)
            {
                Image = mMouseHoverImage;
            }
            
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Without a hover image the shown image was never changed on enter, so nothing needs
            // restoring here; a click image was already reverted by OnMouseUp.
            if (mMouseHoverImage != null)
            {
                if (mNormalImage != null)
                {
                    Image = mNormalImage;
                }
            }
            
            base.OnMouseLeave(e);
        }
        
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mMouseClickImage != null && mNormalImage != null)
            {
                // On release the pointer is still over the button, so the hover image returns if
                // there is one: with all three set, press shows the click image, release the hover
                // image, and leaving the normal one.
                Image = mMouseHoverImage ?? mNormalImage;
            }
            
            base.OnMouseUp(e);
        }
    }
}
