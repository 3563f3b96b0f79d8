/*
 * Acts as a small clickable handle placed beside a SplitContainer's splitter bar. It is drawn by a
 * picture box that swaps between normal, hover and pressed images as the mouse moves. Each
 * splitter move re-runs Display, which centres the control vertically against the container and
 * places it just left or just right of the bar according to mOrientation. The three images belong
 * to the control and are disposed with it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// A customized picture box control that imitates the behavior of a splitter
    /// </summary>
    partial class SplitterButton_t : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Used to specify the orientation, or location, that the splitter button will have relative to the
        /// other container.
        /// </summary>
        public enum Orientation_t
        {
            eLeft = 0,                  //!<The splitter button will be located alongside the left side of the splitter
            eRight = 1                  //!<The splitter button will be located alongside the right side of the splitter
        };

        /// <summary>
        /// Picks which side of the bar Display places the button on.
        /// </summary>
        protected Orientation_t mOrientation;
        protected System.Windows.Forms.PictureBox mPicBox;
        protected readonly IconData mImage;
        protected readonly IconData mDownImage;
        protected readonly IconData mHoverImage;
        protected SplitContainer mSplitContainer;

        
        //-----------------------------------------------------------------------------
        [HandleProcessCorruptedStateExceptions]    
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] 
            bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    // The base is disposed first. The nested finally blocks then dispose the
                    // hover, pressed and normal images in that order, each one even if an earlier
                    // dispose throws.
                    base.Dispose(aDisposing);
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mHoverImage).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mDownImage).Dispose();
                        }
                        finally
                        {
                            ((IDisposable)mImage).Dispose();
                        }
                    }
                }
            }
            else base.Dispose(aDisposing);
        }

        //-----------------------------------------------------------------------------
        void Display()
        {
            if (mOrientation == Orientation_t.eLeft)
            {
                var parentContainerRect = mSplitContainer.ClientRectangle;
                var letClientRect = mSplitContainer.ClientRectangle;
                var parentSplitClientRect = mSplitContainer.ClientRectangle;

                // Vertical centring example: a container height of 400 and a button height of 40
                // give buttonHeight 20 and y = 200 - 20 = 180.
                int buttonHeight = (int) this.Height/2;
                int y = letClientRect.Height/2 - buttonHeight;

                // This makes the button end at the splitter's left edge; a distance of 300 and a
                // width of 20 give x = 280.
                int x = mSplitContainer.SplitterDistance - this.Width;

                Point buttonPos = new Point (parentSplitClientRect.Left + x, parentContainerRect.Top + y);
                this.Location = buttonPos;
            }
            else
            {
                var parentContainerRect = mSplitContainer.ClientRectangle;
                var rightClientRect = mSplitContainer.ClientRectangle;
                var parentSplitClientRect = mSplitContainer.ClientRectangle;

                int buttonHeight = (int) this.Height/2;
                int y = rightClientRect.Height/2 - buttonHeight;
                // This starts the button just past the bar; a splitter width of 4 and a distance
                // of 300 give x = 304.
                int x = mSplitContainer.SplitterWidth + mSplitContainer.SplitterDistance;

                Point buttonPos = new Point(parentSplitClientRect.Left + x,parentContainerRect.Top + y);
                this.Location = buttonPos;
            }
        }

        //-----------------------------------------------------------------------------
        #region Interface Handlers
        void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the left mouse button shows the pressed image; other buttons leave the
                // image unchanged.
                mPicBox.Image = mDownImage.Get();
            }
        }

        //-----------------------------------------------------------------------------
        void HandleMouseEnter(object sender, EventArgs e)
        {
            // Enter and leave swap the image back and forth, and the leave handler also restores
            // the normal image after a press.
            mPicBox.Image = mHoverImage.Get();
        }

        //-----------------------------------------------------------------------------
        void HandleMouseLeave(object sender, EventArgs e)
        {
            mPicBox.Image = mImage.Get();
        }

        //-----------------------------------------------------------------------------
        void HandleSplitterMoved(object sender, SplitterEventArgs e)
        {
            // The button is repositioned on each splitter move so it follows the bar.
            Display();
        }

       #endregion
    }
}
