/*
 * Provides a horizontal seek slider inside a tool strip that maps mouse positions to a double
 * between Minimum and Maximum. Dragging with the left button moves only the drawn thumb
 * (mRenderValue). On release, the Value setter commits the value, raises ValueChanged and
 * repaints. Hovering shows a tooltip whose text FormatToolTip subscribers may replace.
 * GetPreferredSize or OnLayout must set mValueArea before positions map to values, and OnPaint
 * uses the same area and scale, so drawing and hit-testing agree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace NativeInterop
{
	/// <summary>
	/// SeekBar_t is a toolstrip item that can be added to toolbars or menubars and provides a horizontal
	/// seek slider.  It requires a background image and a thumb image to be set.
	/// </summary>
	partial class SeekBar_t : ToolStripItem
	{
		#region ToolStripItem overrides
		
		/// <summary>
		/// The finally block makes base disposal run even when ReleaseResources throws; on the
		/// finalizer path only the base is released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing == true )
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
            // Resets the hover marker that the threshold check in OnMouseMove compares against.
            mHoverValue = -1.0;
			mToolTip.Hide( Parent );
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While dragging, only mRenderValue follows the pointer and mValue waits for
            // OnMouseUp; a position outside mValueArea yields -1, so the thumb stays where it was
            // last drawn.
            if (mLButtonDown == true)
            {
                mHoverValue = -1.0;
                mToolTip.Hide( Parent );
                double val = ValueFromPosition(e.Location);
                if(val != -1.0 && mRenderValue != val )
                {
                    mRenderValue = val;
                    Invalidate();
                }
            }
            else if ( e.Button == MouseButtons.None)
            {
                double val = ValueFromPosition(e.Location);
                if ( val != -1.0 )
                {
                    // The tooltip is refreshed only when the pointer moves more than a fiftieth of
                    // the range; for a range of 0..1 that is 0.02, so small jitter keeps the
                    // current tip.
                    if( Math.Abs(val - mHoverValue) > ((mMaximum - mMinimum) / 50.0) )
                    {
                        mHoverValue = val;
                        mToolTip.Hide( Parent );
                        // Adding Bounds turns the item-relative mouse point into the parent's
                        // coordinates; the extra 20 pixels place the tip below the pointer.
                        Point pos = new Point( Bounds.X + e.Location.X, Bounds.Y + e.Location.Y + 20);

						// The hover value goes in as a double; unless a FormatToolTip handler
						// converts it, the double's ToString becomes the tip text.
						ConvertEventArgs args = new ConvertEventArgs(mHoverValue,typeof(string));
						OnFormatToolTip( this , args );

                        mToolTip.Show( args.Value.ToString(), Parent, pos, 4000 );
                    }
                }
                else
                {
                    mHoverValue = -1.0;
                    mToolTip.Hide( Parent );
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if( e.Button == MouseButtons.Left )
                mLButtonDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mLButtonDown == true)
            {
                // The flag is cleared first because the Value setter ignores writes while it is
                // set.
                mLButtonDown = false;
                double val = ValueFromPosition(e.Location);
                if(val != -1.0 )
                {
                    Value = val;
                }
                else if (Math.Abs(mRenderValue - mValue) > ((mMaximum - mMinimum) / 100.0) )
                {
                    Value = mRenderValue;
                }
            }
        }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if( BackgroundImage != null )
			{
                // The background is stretched to the value area's width and centred vertically in
                // the item.
                e.Graphics.DrawImage(BackgroundImage, mValueArea.Left, (Height - BackgroundImage.Height) / 2, 
					mValueArea.Width, BackgroundImage.Height);
			}

            int centerY = (Height / 2);
            //Draw a thumb/hover image

            double scale = ((double)(mValueArea.Width)) / (mMaximum - mMinimum);
            // The thumb offset is mRenderValue less mMinimum, times scale; e.g.
            // a 200-pixel area and range 0..1 put value 0.5 at 100 pixels from the left edge.
            int center = mValueArea.Left + (int)((mRenderValue - mMinimum) * scale);

            if (mThumbImage != null)
            {
                if( Enabled == true )
                {
                    e.Graphics.DrawImage( mThumbImage, center - (mThumbImage.Width / 2), centerY - (mThumbImage.Height / 2), 
                        mThumbImage.Width, mThumbImage.Height );
                }
                else
                {
                    // When the item is disabled, the three-point overload takes the destination's
                    // upper-left, upper-right and lower-left corners, so the grayscale matrix in
                    // mImageAttributes can be applied to the thumb.
                    Point[] points = new Point[3];
                    points[0] = new Point( center - (mThumbImage.Width / 2), centerY - (mThumbImage.Height / 2) );
                    points[1] = new Point( (mThumbImage.Width / 2) + center, centerY - (mThumbImage.Height / 2) );
                    points[2] = new Point( center - (mThumbImage.Width / 2), (mThumbImage.Height / 2) + centerY );

                    Rectangle r = new Rectangle( 0, 0, mThumbImage.Width, mThumbImage.Height );
                    e.Graphics.DrawImage( mThumbImage, points, r, 
                        GraphicsUnit.Pixel, mImageAttributes );
				}
            }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// With AutoSize off, the item is one thumb wider than the background, so a thumb
			// centred at either end still fits; a 200-pixel background and a 10-pixel thumb give
			// width 210 and an area from x 5 spanning 200.
			if( BackgroundImage != null && ThumbImage != null && AutoSize == false )
			{
				Width = BackgroundImage.Width + ThumbImage.Width;

				Rectangle rect = ContentRectangle;

				mValueArea = rect;

				mValueArea.X = ThumbImage.Width / 2;
				mValueArea.Width = BackgroundImage.Width;
			}
		}

		public override Size GetPreferredSize(Size aConstrainingSize)
		{
			Size sz = base.GetPreferredSize(aConstrainingSize);
			
			if( BackgroundImage != null && ThumbImage != null )
			{
                const int xPad = 3;
                const int yPad = 3;

                // Without an owner, the base size is returned and mValueArea keeps its previous
                // value.
                if(Owner != null)
                {
                    int backgroundImageHeight = BackgroundImage.Height;

				    int height = backgroundImageHeight + yPad;
				    // For an owner 203 pixels wide and a 10-pixel thumb, the width is 200 and the
				    // value area starts at x 5 and spans 190, leaving half a thumb free at each
				    // end.
				    int width = Owner.DisplayRectangle.Width - xPad;

                    sz.Width = width;
				    sz.Height = height;

				    int offset = ThumbImage.Width / 2;

				    Rectangle rect = new Rectangle(offset, 0, width - ThumbImage.Width, height);
    				mValueArea = rect;
                }
				
				return sz;
			}

			return sz;
		}

		#endregion

		#region SeekBarItem Implementation
		
		public event EventHandler ValueChanged;
		public event ConvertEventHandler FormatToolTip;

		protected void OnValueChanged(object sender, EventArgs e)
		{
			EventHandler handler = ValueChanged;
			if( handler != null )
			{
				handler(sender, e);
			}
		}

		protected void OnFormatToolTip(object sender, ConvertEventArgs e)
		{
			ConvertEventHandler handler = FormatToolTip;
			if( handler != null )
			{
				handler(sender, e);
			}
		}
		
        public SeekBar_t()
        {
			mValueArea = new Rectangle();
			mToolTip = new ToolTip();
			mThumbImage = null;
            mImageAttributes = new ImageAttributes();
            // The default range is 0..1, with mMinimum left at zero.
            mMaximum = 1.0;
            try
            {
				AutoToolTip = false;

                // Each output colour channel receives the same weighted sum of red, green and
                // blue, which turns the disabled thumb gray while alpha passes through unchanged.
                float[][] colorMatrixElements = 
                {
                    new float[] {0.299f, 0.299f, 0.299f, 0f,   0f},
                    new float[] {0.587f, 0.587f, 0.587f, 0f,   0f},
                    new float[] {0.114f, 0.114f, 0.114f, 0f,   0f},
                    new float[] {0f,   0f,   0f,   1f,   0f},
                    new float[] {0f,   0f,   0f,   0f,   1f}
                };

                mImageAttributes.SetColorMatrix(new ColorMatrix(colorMatrixElements));

			}catch{
				// If setup throws, the base item is disposed before the exception propagates.
				base.Dispose( true );
				throw;
			}
        }

		public Image ThumbImage
        {
            get { return mThumbImage; }
            set { mThumbImage = value; }
        }

        public double Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public double Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public double Value
        {
            get{ return mValue;}
            set
            {
                // Writes during a drag are ignored, as are values outside Minimum..Maximum or
                // equal to the current value, so ValueChanged fires only on a real change.
                if( mLButtonDown == false )
                {
                    if (value >= Minimum && value <= Maximum && value != mValue )
                    {
                        mValue = value;
                        // Setting mRenderValue here moves the drawn thumb to the committed value.
                        mRenderValue = value;
                        OnValueChanged(this, new EventArgs());
                        Invalidate();
                    }
                }
            }
        }

		public Rectangle SeekBackgroundArea
		{
			get
			{
				return mValueArea;
			}
		}
		#endregion
		
		#region private functions
		private double ValueFromPosition(Point aPosition)
        {
			// Maps the x offset inside mValueArea linearly onto the range; with an area starting
			// at x 5 and 200 wide and a range of 0..1, x 105 gives 0.5.
			if( mValueArea.Contains( aPosition ) == true )
			{
				double span = (mMaximum - mMinimum);
				double scale = span / mValueArea.Width;

            	// The offset within the area is scaled and mMinimum is added, matching the
            	// drawing in OnPaint.
            	double val = mMinimum + (aPosition.X - mValueArea.Left) * scale;
            	return val;
			}
			else
			{
				// Callers treat -1 as meaning no position.
				return -1f;
			}
        }
		#endregion
		
		#region Private Data
		private Rectangle mValueArea;
		private ToolTip mToolTip;
		Image mThumbImage;
        /// <summary>
        /// The thumb position drawn by OnPaint; it follows the drag before mValue is committed.
        /// </summary>
        double mRenderValue;
        /// <summary>
        /// The value last shown in the tooltip, or -1 when none is shown.
        /// </summary>
        double mHoverValue;
        double mValue;
        double mMinimum;
        double mMaximum;
        /// <summary>
        /// Set from left-button down until left-button up; while it is set, the Value setter does
        /// nothing.
        /// </summary>
        bool mLButtonDown;
        ImageAttributes mImageAttributes;
		#endregion
	}
}
