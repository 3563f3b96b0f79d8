/*
 * Shows an icon combo box as an image button. It paints the selected item's image, or the first
 * item's when nothing is selected, inside the client area and keeps the image's proportions. It
 * outlines itself while the pointer is over it, and entering or leaving sets the hover flag and
 * repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
	internal class ImageButtonComboBox_t : IconComboBox_t
	{
        public ImageButtonComboBox_t()
        {
            mIsMouseOver = false;
            // UserPaint routes all painting of the control through OnPaint below.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

		protected override void OnPaint( PaintEventArgs e )
		{
            if (this.Items.Count > 0)
            {
                IconComboBoxItem_t iItem;
                if (this.SelectedIndex == -1)
                    iItem = Items[0] as IconComboBoxItem_t;
                else
                    iItem = SelectedItem as IconComboBoxItem_t;

                if (iItem != null && iItem.ItemImage != null)
                {
                    double dImageRatio;
                    Rectangle _rectRenderArea = ClientRectangle;
                    _rectRenderArea.X += 3;
                    _rectRenderArea.Y += 3;
                    _rectRenderArea.Height -= 6;
                    _rectRenderArea.Width -= 6;
                    Size _size = iItem.ItemImage.Size;
                    dImageRatio = _size.Width / (double)_size.Height;
                    // Example: a 40x30 client gives a 34x24 area at (3,3). A 100x50 image (ratio
                    // 2) keeps width 34 and gets height 17, while a 50x100 image (ratio 0.5) keeps
                    // height 24 and gets width 12.
                    if (_size.Height > _size.Width)
                    {
                        _rectRenderArea.Width = (int)(_rectRenderArea.Height * dImageRatio);
                    }//height > width
                    else
                    {
                        _rectRenderArea.Height = (int)(_rectRenderArea.Width / dImageRatio);
                    }//width >= height

                    e.Graphics.DrawImage(iItem.ItemImage, _rectRenderArea);
                }//iItem != null
            }//items.count > 0

            if ( mIsMouseOver == true )
            {
                // Taking one off the width and the height keeps the outline's right and bottom
                // edges inside the control.
                e.Graphics.DrawRectangle( SystemPens.ControlText, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1 );
            }//mouse is inclosed
            base.OnPaint( e );
		}//OnPaint

        protected override void OnMouseEnter(EventArgs aArgs)
        {
            mIsMouseOver = true;
            Invalidate();
            base.OnMouseEnter(aArgs);
        }

        protected override void OnMouseLeave(EventArgs aArgs)
        {
            mIsMouseOver = false;
            Invalidate();
            base.OnMouseLeave(aArgs);
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // Each resize hands this control to the application object's
            // ExpandDoubleBufferContextMaximumSize before the base handling runs.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);

            base.OnSizeChanged(aArgs);
        }

        private bool mIsMouseOver; 
	}//ImageButtonComboBox_t
}//bc
