/*
 * An owner-drawn list box that shows suggestion items, choosing a drawing style for each item by
 * its type. OnMouseMove and OnMouseLeave keep mHoverIndex up to date and repaint only the old and
 * new item areas. OnDrawItem then reads mHoverIndex to paint the hover highlight. Clicking an item
 * selects it and raises SelectedItemClicked. GetWidestItemWidth measures each item with the same
 * text it is drawn with, so the owner can size the list to fit its contents. When the image loader
 * reports a loaded image, the whole list is repainted.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace bc 
{
    internal partial class SuggestionListBox_t : ListBox
    {
        public event EventHandler SelectedItemClicked;

        public SuggestionListBox_t() : base()
        {
            mHoverIndex = -1;
            mImageLoader = new ImageLoader_t();

            // The flag becomes true only after the last setup step. If any earlier step throws,
            // the finally block disposes the half-built control before the exception leaves the
            // constructor.
            bool disposeListOnBail = false;
            
            try
            {
                // Double buffering reduces flicker when many items are repainted, for example
                // while scrolling.
                SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
                UpdateStyles();

                Sorted = false;
                // Fixed owner draw gives every item the same height and sends each one through
                // OnDrawItem.
                DrawMode = DrawMode.OwnerDrawFixed;

                mImageLoader.ImageLoaded += HandleImageLoaded;

                disposeListOnBail = true;
            }
            finally
            {
                if(!disposeListOnBail)
                {
                    Dispose();
                }
            }
        }

        #region Overrides
        
        /// <summary>
        /// Called in order to draw each item each time the ListBox is invalidated.
        /// 
        /// Changes to this method should still perform decently... test scrolling up and down quickly 
        /// over each "suggestions" list.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs aArgs)
        {
            base.OnDrawItem(aArgs);
            
            // Clear the background
            aArgs.DrawBackground();

            int index = aArgs.Index;
            // With an index of -1 there is no item to draw, so only the background and the focus
            // rectangle are painted.
            if (index != -1)
            {
                object theItem = Items[index];

                // The hover fill is skipped for the selected item so it keeps the selection
                // background painted by DrawBackground.
                if (index == mHoverIndex &&
                    ((aArgs.State & DrawItemState.Selected) != DrawItemState.Selected))
                {
                    Rectangle hoverRenderBounds = aArgs.Bounds;
                    aArgs.Graphics.FillRectangle(SystemBrushes.HotTrack, hoverRenderBounds);
                }

                Brush textBrush = SystemBrushes.WindowText;
                Brush secondaryTextBrush = SystemBrushes.GrayText;
                // Hovered and selected items both switch to the highlight text colour, which keeps
                // the text readable on the HotTrack fill or the selection colour.
                if (index == mHoverIndex || (aArgs.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    textBrush = SystemBrushes.HighlightText;
                    secondaryTextBrush = SystemBrushes.HighlightText;
                }

                ScoredResult_t trips = theItem as ScoredResult_t;
                ResultsFromYelpListItem_t yelpLocations = theItem as ResultsFromYelpListItem_t;

                // A "more" item gets a separator line across its top edge, followed by its text.
                if (theItem is MoreListItem_t)
                {
                    Rectangle itemBounds = aArgs.Bounds;
                    Point topRight = new Point(aArgs.Bounds.Right, itemBounds.Top);
                    Point topLeft = aArgs.Bounds.Location;
                    aArgs.Graphics.DrawLine(SystemPens.WindowFrame, topLeft, topRight);
                    PointF location = aArgs.Bounds.Location;
                    aArgs.Graphics.DrawString(theItem.ToString(), aArgs.Font, textBrush, location);
                }
                else if (yelpLocations != null)
                {
                    DrawResultsFromYelp(yelpLocations, aArgs, textBrush);
                }
                else if (trips != null)
                {
                    DrawTripScoredResult(trips, aArgs, textBrush, secondaryTextBrush);
                }
                else
                {
                    PointF itemImageLocation = aArgs.Bounds.Location;
                    aArgs.Graphics.DrawString(theItem.ToString(), aArgs.Font, textBrush, itemImageLocation);
                }
            }

            aArgs.DrawFocusRectangle();
        }

        protected override void OnMouseMove(MouseEventArgs aArgs)
        {
            base.OnMouseMove(aArgs);

            Point location = aArgs.Location;
            int hoverIndex = IndexFromPoint(location);

            int previousIndex = mHoverIndex;
            // Only the rectangles of the item being left and the item being entered are repainted.
            // Moving from item 2 to item 3 repaints exactly those two items.
            if (hoverIndex != previousIndex)
            {
                // Invalidate the previous item's space
                if (previousIndex != -1 && Items.Count > previousIndex)
                {
                    Rectangle previousItemBounds = this.GetItemRectangle(previousIndex);
                    this.Invalidate(previousItemBounds);
                }

                // Record the new index
                mHoverIndex = hoverIndex;

                // Invalidate the new item if it exists and is within bounds
                if (hoverIndex != -1 && Items.Count > mHoverIndex)
                {
                    GetItemRectangle(mHoverIndex);
                    Rectangle currentItemBounds = this.GetItemRectangle(mHoverIndex);
                    this.Invalidate(currentItemBounds);
                }
            }
        }

        protected override void OnMouseLeave(EventArgs aArgs)
        {
            base.OnMouseLeave(aArgs);
            if (mHoverIndex != -1 && Items.Count > mHoverIndex)
            {
                Rectangle currentBounds = this.GetItemRectangle(mHoverIndex);
                this.Invalidate(currentBounds);
            }
            // Resetting to -1 keeps the last hovered item from staying highlighted after the
            // pointer leaves the list.
            mHoverIndex = -1;
        }

        protected override void OnMouseClick(MouseEventArgs aArgs)
        {
            base.OnMouseClick(aArgs);
            Point clickLocation = aArgs.Location;
            int itemIndex = IndexFromPoint(clickLocation);
            // IndexFromPoint returns -1 for a click below the last item, and such a click is
            // ignored.
            if (itemIndex != -1)
            {
                // The selection is set before the event is raised, so handlers can read the
                // clicked item through SelectedIndex or SelectedItem.
                SelectedIndex = itemIndex;
                EventHandler handler = SelectedItemClicked;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }
        #endregion // Overrides

        #region Private Members
        
        /// <summary>
        /// The width the widest item needs, so the list can be made wide enough for all of them.
        /// </summary>
        public int GetWidestItemWidth()
        {
            // An empty list returns 0. The Graphics object is created only for measuring and is
            // disposed afterwards.
            int widest = 0;
            using (Graphics graphics = CreateGraphics())
            {
                foreach (object item in Items)
                {
                    widest = Math.Max(widest, CalculateWidth(item, graphics));
                }
            }
            return widest;
        }

        /// <summary>
        /// A search result is drawn as its name and type, then its distance in the secondary
        /// colour.
        /// </summary>
        private void DrawTripScoredResult(ScoredResult_t aResult, DrawItemEventArgs aArgs, Brush aTextBrush, Brush aSecondaryTextBrush)
        {
            string name = aResult.ToStringNoDistance();
            PointF location = aArgs.Bounds.Location;
            aArgs.Graphics.DrawString(name, aArgs.Font, aTextBrush, location);
            // The distance starts right after the name plus one space. If that text measures 120.4
            // px, the distance is drawn at Bounds.X + 120.4.
            location.X += aArgs.Graphics.MeasureString(name + " ", aArgs.Font).Width;
            aArgs.Graphics.DrawString(aResult.DistanceString(), aArgs.Font, aSecondaryTextBrush, location);
        }

        private int MeasureTripScoredResult(ScoredResult_t aResult, Graphics aGraphics)
        {
            // This measures the same combined string that DrawTripScoredResult draws, rounded half
            // up, so 120.6 px becomes 121.
            SizeF size = aGraphics.MeasureString(aResult.ToStringNoDistance() + " " + aResult.DistanceString(), Font);
            return (int)(size.Width + 0.5);
        }

        /// <summary>
        /// A Yelp item carries no business of its own here, so it is drawn and measured as its
        /// text.
        /// </summary>
        private void DrawResultsFromYelp(ResultsFromYelpListItem_t aItem, DrawItemEventArgs aArgs, Brush aTextBrush)
        {
            PointF location = aArgs.Bounds.Location;
            aArgs.Graphics.DrawString(aItem.ToString(), aArgs.Font, aTextBrush, location);
        }

        private int MeasureResultsFromYelp(ResultsFromYelpListItem_t aItem, Graphics aGraphics)
        {
            SizeF size = aGraphics.MeasureString(aItem.ToString(), Font);
            return (int)(size.Width + 0.5);
        }

        private int CalculateWidth(object theItem, Graphics aGraphics)
        {
            // The plain text width is the default and is used for "more" items and any other type.
            // It is replaced below for the two result types that have their own measuring method.
            SizeF itemImageDimensions = aGraphics.MeasureString(theItem.ToString(), Font);
            int width = (int)(itemImageDimensions.Width + 0.5);

            ScoredResult_t trips = theItem as ScoredResult_t;
            ResultsFromYelpListItem_t yelpBusiness = theItem as ResultsFromYelpListItem_t;
            if (trips != null)
            {
                width = MeasureTripScoredResult(trips, aGraphics);
            }
            else if (yelpBusiness != null)
            {
                width = MeasureResultsFromYelp(yelpBusiness, aGraphics);
            }
            return width;
        }

        /// <summary>
        /// Scales the image to the item height while keeping its aspect ratio. A 64 by 32 image in
        /// a 16 px item has a ratio of 2 and gets a width of 32.
        /// </summary>
        private Rectangle GetDrawingRectangleForImage(Image aImage, Point aLocation, int aItemHeight)
        {
            Rectangle imageRect = new Rectangle();

            imageRect.Location = aLocation;
            imageRect.Height = aItemHeight;

            Double originalWidth = aImage.Width;
            Double aspectRatio = originalWidth / aImage.Height;
            Double newWidth = imageRect.Height * aspectRatio;

            imageRect.Width = (int)(newWidth + 0.5);
            return imageRect;
        }

        private void HandleImageLoaded(object aUri, string aResizedUri, Image aImage)
        {
            // The whole control is invalidated, not one item's rectangle.
            this.Invalidate();
        }

        #endregion // Private Members

        /// <summary>
        /// A value of -1 means no item is under the pointer.
        /// </summary>
        private int mHoverIndex;
        private ImageLoader_t mImageLoader;
    }
}
