/*
 * A custom slider control that picks one entry from its List, shown as ticks between a decrease
 * button and an increase button. OnLayout sizes the buttons from their images and computes
 * mTickArea, the rectangle between them. Painting and hit-testing both work from mTickArea, so
 * layout must run before either gives meaningful results. A left-button drag moves only
 * mRenderIndex, the thumb preview. Releasing the button commits through SelectedIndex, which
 * raises SelectedIndexChanged. Hovering without a button shows the item's text in a tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NativeInterop
{
    internal class SliderBar_t : UserControl
    {
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// All three indices start at -1, so no thumb position or selection exists until
        /// SelectedIndex is set or the user clicks.
        /// </summary>
        public SliderBar_t()
        {
            this.mOrientation = Orientation.Vertical;
            this.mRenderIndex = -1;
            this.mHoverIndex = -1;
            this.mSelectionIndex = -1;
            this.mSmallChange = 1;
            this.mLargeChange = 10;

            // If building a child control fails, the partly built control is disposed and the
            // exception is rethrown.
            try
            {
                this.mToolTip = new ToolTip();

                this.mIncreaseButton = new Button();
                this.mDecreaseButton = new Button();

                this.mList = new System.Collections.ArrayList();

                // Alpha 100 gives a half-transparent grey shown when the pointer is over either
                // button.
                Color mouseoverColor = Color.FromArgb( 100, 80, 80, 80 );

		        mIncreaseButton.BackColor = Color.Transparent;
		        mIncreaseButton.FlatAppearance.BorderSize = 0;
		        mIncreaseButton.FlatAppearance.MouseOverBackColor = mouseoverColor;
		        mIncreaseButton.FlatStyle = FlatStyle.Flat;
		        mIncreaseButton.Name = "mIncreaseButton";
		        mIncreaseButton.TabIndex = 0;
		        mIncreaseButton.UseVisualStyleBackColor = false;
		        mIncreaseButton.Click += new System.EventHandler( HandleIncreaseClick );
                
		        mDecreaseButton.BackColor = Color.Transparent;
		        mDecreaseButton.FlatAppearance.BorderSize = 0;
		        mDecreaseButton.FlatAppearance.MouseOverBackColor = mouseoverColor;
		        mDecreaseButton.FlatStyle = FlatStyle.Flat;
		        mDecreaseButton.Name = "mDecreaseButton";
		        mDecreaseButton.TabIndex = 1;
		        mDecreaseButton.UseVisualStyleBackColor = false;
		        mDecreaseButton.Click += new System.EventHandler( HandleDecreaseClick );


                this.Controls.Add( this.mIncreaseButton );

                this.Controls.Add( this.mDecreaseButton );
            }
            catch
            {
                this.Dispose( true );
                throw;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region --= public properties =--

        public Orientation Orientation
        {
            get { return mOrientation; }
            set { mOrientation = value; }
        }

        public Image DecreaseImage 
        {
            get { return mDecreaseButton.Image; }
            set { mDecreaseButton.Image = value; }
        }

        public String DecreaseToolTip
        {
            get { return mToolTip.GetToolTip( mDecreaseButton ); }
            set { mToolTip.SetToolTip( mDecreaseButton, value ); }
        }

        public Image IncreaseImage 
        {
            get { return mIncreaseButton.Image; }
            set { mIncreaseButton.Image = value; }
        }

        public String IncreaseToolTip
        {
            get { return mToolTip.GetToolTip( mIncreaseButton ); }
            set { mToolTip.SetToolTip( mIncreaseButton, value ); }
        }

        public Image ThumbImage
        {
            get { return mThumbImage; }
            set { mThumbImage = value; }
        }

        public System.Collections.ArrayList List
        {
            get { return this.mList; }
        }

        /// <summary>
        /// Reads mList at the current selection, so a selection must exist first; at -1 the
        /// ArrayList indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public Object Value
        {
            get { return mList[ mSelectionIndex ]; }
        }

        public Int32 SelectedIndex
        {
            get { return this.mSelectionIndex; }
            set
            {
                // Values outside 0..Count-1, and the current value, are ignored without any event.
                // That is why OnMouseUp and the button handlers can pass -1 or an unchanged index
                // safely.
                if ( value >= 0 && value < mList.Count && value != mSelectionIndex )
                {
                    this.mSelectionIndex = value;
                    // The thumb preview jumps to the committed selection, which ends any drag
                    // preview.
                    this.mRenderIndex = value;

                    EventHandler handler = SelectedIndexChanged;
                    if ( handler != null )
                    {
                        handler( this, new EventArgs() );
                    }
                    this.Invalidate();
                }
            }
        }

        public Int32 SmallChange
        {
            get { return mSmallChange; }
            set { mSmallChange = value; }
        }

        public Int32 LargeChange
        {
            get { return mLargeChange; }
            set { mLargeChange = value; }
        }
        #endregion

        #region --= protected overrides =--

        /// <summary>
        /// Clearing mHoverIndex lets the next hover over any tick show its tooltip again.
        /// </summary>
        protected override void OnMouseLeave( EventArgs e )
        {
            this.mHoverIndex = -1;
            mToolTip.Hide( this );

            base.OnMouseLeave( e );
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            // During a left drag, the hover tooltip is hidden and only the thumb preview follows
            // the pointer. The selection waits for OnMouseUp.
            if ( e.Button == MouseButtons.Left )
            {
                this.mHoverIndex = -1;
                mToolTip.Hide( this );

                int index = IndexFromPosition( e.Location );

                if ( index != -1 && mRenderIndex != index )
                {
                    mRenderIndex = index;
                    this.Invalidate();
                }
            }
            else if ( e.Button == MouseButtons.None )
            {
                int index = IndexFromPosition( e.Location );

                if ( index != -1 )
                {
                    // The tooltip is redrawn only when the pointer reaches a different tick, not
                    // on every move over the same tick.
                    if ( index != mHoverIndex )
                    {
                        mHoverIndex = index;

                        Point point = e.Location;

                        // The tooltip is placed 15 px to the right of the cursor when the slider
                        // is vertical and 15 px below it when horizontal. It stays up for 4000 ms.
                        if ( mOrientation == Orientation.Vertical )
                        {
                            Size offSet = new Size( 15, 0 );
                            point += offSet;
                        }
                        else
                        {
                            Size offSet = new Size( 0, 15 );
                            point += offSet;
                        }

                        mToolTip.Hide( this );
                        mToolTip.Show( mList[ index ].ToString(), this, point, 4000 );
                    }
                }
                else
                {
                    mHoverIndex = -1;
                    mToolTip.Hide( this );
                }
            }

            base.OnMouseMove( e );
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                // Capture is taken only when the press lands in the tick area, so the drag keeps
                // receiving moves and the release even outside the control.
                if ( mTickArea.Contains( e.Location ) )
                {
                    this.Capture = true;
                }
            }

            base.OnMouseDown( e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                this.Capture = false;

                Int32 index = IndexFromPosition( e.Location );

                // A release over a tick commits that tick. A release elsewhere commits the last
                // previewed index, and the setter ignores it if it is -1 or unchanged.
                if ( index != -1 )
                {
                    SelectedIndex = index;
                }
                else
                {
                    index = mRenderIndex;
                    if ( index != mSelectionIndex )
                    {
                        SelectedIndex = index;
                    }
                }
            }

            base.OnMouseUp( e );
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );

            using ( Pen tickPen = new Pen( ForeColor ) )
            {
                if ( mOrientation == Orientation.Vertical )
                {
                    // The thumb and the ticks are centred across the tick area's width, and the
                    // ticks are drawn from 5 px right of centre to 6 px inside the right edge.
                    Single midPoint = mTickArea.Width * 0.5f;

                    Double width = mTickArea.Height;
                    // The ticks divide the full height into Count-1 gaps. For example, a height of
                    // 140 with 5 items gives a spacing of 35.
                    Single spacing = (Single)( width / ( mList.Count -1 ) );

                    // Index 0 sits at the bottom of the tick area, and each next index sits one
                    // spacing higher.
                    Single lastPoint = mTickArea.Bottom;
                    for ( Int32 i = 0; i < mList.Count; ++i )
                    {
                        e.Graphics.DrawLine( tickPen, midPoint + 5, lastPoint, mTickArea.Right - 6, lastPoint );
                        lastPoint -= spacing;
                    }

                    // The thumb's vertical centre is its tick's position. For example, a bottom of
                    // 170 with mRenderIndex 2 and a spacing of 35 gives 100.
                    Single v = ( mTickArea.Bottom - mRenderIndex * spacing );

                    Image thumb = mThumbImage;
                    if ( thumb != null )
                    {
                        e.Graphics.DrawImage( 
                            mThumbImage, 
                            midPoint - mThumbImage.Width / 2, 
                            v - thumb.Height / 2 );
                    }
                }
                else
                {
                    Single midPoint = mTickArea.Height * 0.5f;

                    Double width = mTickArea.Width;
                    Single spacing = (Single)( width / ( mList.Count -1 ) );

                    // In horizontal layout, index 0 sits at the left edge and the indices grow to
                    // the right.
                    Single lastPoint = mTickArea.Left;
                    for ( Int32 i = 0; i < mList.Count; ++i )
                    {
                        e.Graphics.DrawLine( tickPen, lastPoint, midPoint + 5, lastPoint, mTickArea.Bottom - 6 );
                        lastPoint += spacing;
                    }

                    // An extra tick is drawn at the right edge of the tick area.
                    e.Graphics.DrawLine( tickPen, mTickArea.Right, midPoint + 5, mTickArea.Right, mTickArea.Bottom - 6 );

                    Single h = ( mTickArea.Left + mRenderIndex * spacing );

                    Image thumb = mThumbImage;
                    if ( thumb != null )
                    {
                        e.Graphics.DrawImage( 
                            mThumbImage, 
                            h - mThumbImage.Width / 2,
                            midPoint - thumb.Height / 2 );
                    }
                }
            }
        }

        /// <summary>
        /// The base method is not called, so no background colour is filled; only the background
        /// image, if any, is drawn at the origin.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
            if ( this.BackgroundImage != null )
            {
                e.Graphics.DrawImage( this.BackgroundImage, 0, 0 );
            }
        }

        protected override void OnLayout( LayoutEventArgs e )
        {
            // A background image fixes the control's size to the image's size.
            if ( BackgroundImage != null )
            {
                Size size = BackgroundImage.Size;
                this.Size = size;
            }

            if ( mDecreaseButton.Image != null )
            {
                // Each button is 3 px wider and taller than its image.
                Size buttonClearance = new Size( 3, 3 );
                Size buttonSize = mDecreaseButton.Image.Size + buttonClearance;
                mDecreaseButton.Size = buttonSize;
            }

            if ( mIncreaseButton.Image != null )
            {
                Size buttonClearance = new Size( 3, 3 );
                Size buttonSize = mIncreaseButton.Image.Size + buttonClearance;
                mIncreaseButton.Size = buttonSize;
            }

            // Vertical layout puts the increase button 5 px below the top and the decrease button
            // 5 px above the bottom, with a 5 px gap on each side of the tick area. For example, a
            // height of 200 with 20 px buttons gives a tick area from 30 with a height of 140.
            if ( Orientation == Orientation.Vertical )
            {
                mIncreaseButton.Location = new Point(
                    ( Width - mIncreaseButton.Width ) / 2, 5 );

                mDecreaseButton.Location = new Point(
                    ( Width - mDecreaseButton.Width ) / 2, 
                    ( Height - 5 - mDecreaseButton.Height ) );

                mTickArea = ClientRectangle;
                mTickArea.Y = mIncreaseButton.Bottom + 5;
                mTickArea.Height = mDecreaseButton.Top - mIncreaseButton.Bottom - 10;
            }
            else
            {
                // Horizontal layout puts the decrease button at the left and the increase button
                // at the right, so values grow from left to right.
                mDecreaseButton.Location = new Point( 5, 
                    ( Height - mDecreaseButton.Height ) / 2);

                mIncreaseButton.Location = new Point(
                    ( Width - 5 - mIncreaseButton.Width ), 
                    ( Height - mIncreaseButton.Height ) / 2);

                mTickArea = ClientRectangle;
                mTickArea.X = mDecreaseButton.Right + 5;
                mTickArea.Width = mIncreaseButton.Left - mDecreaseButton.Right - 10;
            }

            base.OnLayout( e );
        }

        #endregion

        #region --= private methods =--

        void HandleDecreaseClick( Object sender, EventArgs e )
        {
            // Nothing happens with no selection (-1) or at the first item.
            if ( mSelectionIndex > 0 )
            {
                SelectedIndex = SelectedIndex - 1;
            }
        }

        void HandleIncreaseClick( Object sender, EventArgs e )
        {
            // With no selection (-1) and a non-empty list, this selects item 0.
            if ( mSelectionIndex < mList.Count - 1 )
            {
                SelectedIndex = SelectedIndex + 1;
            }
        }

        /// <summary>
        /// Maps a point to the nearest tick index, or returns -1 when the point is outside the tick
        /// area. Half a spacing is added before truncating, which rounds to the nearest tick.
        /// </summary>
        private Int32 IndexFromPosition( Point aPosition )
        {
            if ( mTickArea.Contains( aPosition ) )
            {
                if ( mList.Count < 2 )
                {
                    // A single item always yields 0, and an empty list yields -1.
                    return mList.Count - 1;
                }

                if ( mOrientation == Orientation.Vertical )
                {
                    Double length = mTickArea.Height;
                    Single spacing = (Single)( length / ( mList.Count -1 ) );

                    Double bottom = mTickArea.Bottom;
                    // Measured upward from the bottom. For example, a bottom of 200, a spacing of
                    // 25 and Y 160 give (40 + 12.5) / 25 = 2.1, so index 2.
                    return (Int32)( ( bottom - (Single)aPosition.Y + spacing * 0.5 ) / spacing );
                }
                else
                {
                    Double length = mTickArea.Width;
                    Single spacing = (Single)( length / ( mList.Count -1 ) );

                    Double x = (Single)aPosition.X;
                    // Measured from the left edge. For example, a left of 30, a spacing of 35 and
                    // X 100 give (70 + 17.5) / 35 = 2.5, so index 2.
                    return (Int32)( ( x - mTickArea.Left + spacing * 0.5 ) / spacing );
                }
            }

            return -1;
        }
        #endregion

        /// <summary>
        /// This rectangle is computed in OnLayout and shared by painting, hit-testing and
        /// OnMouseDown.
        /// </summary>
        private RectangleF mTickArea;
        private ToolTip mToolTip;
        private Image mThumbImage;
        private Button mIncreaseButton;
        private Button mDecreaseButton;
        private Orientation mOrientation;
        private System.Collections.ArrayList mList;
        /// <summary>
        /// The index the thumb is drawn at. It differs from mSelectionIndex only during a drag.
        /// </summary>
        private Int32 mRenderIndex;
        /// <summary>
        /// The tick whose tooltip is showing, or -1 if none is showing.
        /// </summary>
        private Int32 mHoverIndex;
        private Int32 mSelectionIndex;
        private Int32 mSmallChange;
        private Int32 mLargeChange;
    }
}
