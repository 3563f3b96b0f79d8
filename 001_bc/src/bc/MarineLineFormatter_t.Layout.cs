using System;
using System.Drawing;

namespace bc
{
   internal partial class MarineLineFormatter_t
      {
      /// <summary>
      /// Where one stop's line goes across the page: its image and number at the left, the
      /// position, bearing and distance columns at the right, the stop's text wrapped between
      /// them; the line is as tall as its tallest part plus the space between lines.
      /// </summary>
      public LineLayout_t GetLineLayout(Graphics aGraphics,
                                        RouteDirectionIntf_t aViaPoint,
                                        RectangleF aPageRect)
         {
         float lRightColumnsLeft = aPageRect.Width - 3.0f * this.mRangeBearingColumnWidth;
         float lTextLeft = this.mPictureColumnWidth + this.mNumberColumnWidth + this.mTextSpacing;
         float lTextWidth = Math.Max(lRightColumnsLeft - this.mTextSpacing - lTextLeft, 1.0f);

         SizeF lTextSize = aGraphics.MeasureString(aViaPoint.Text ?? string.Empty, this.mTextFont.Get(), new SizeF(lTextWidth, float.MaxValue));
         SizeF lNumberSize = aGraphics.MeasureString("000.", this.mNumberFont.Get());
         SizeF lSmallSize = aGraphics.MeasureString("0", this.mDistanceAndBearingFont.Get());
         float lHeight = Math.Max(Math.Max(this.mImageSize.Height, lTextSize.Height), Math.Max(lNumberSize.Height, lSmallSize.Height));

         LineLayout_t lLayout = new LineLayout_t();
         lLayout.ImageRect = new RectangleF(0.0f, 0.0f, this.mImageSize.Width, this.mImageSize.Height);
         lLayout.NumberRect = new RectangleF(this.mPictureColumnWidth, 0.0f, this.mNumberColumnWidth, lHeight);
         lLayout.TextRect = new RectangleF(lTextLeft, 0.0f, lTextWidth, lHeight);
         lLayout.PositionRect = new RectangleF(lRightColumnsLeft, 0.0f, this.mRangeBearingColumnWidth, lHeight);
         lLayout.BearingRect = new RectangleF(lRightColumnsLeft + this.mRangeBearingColumnWidth, 0.0f, this.mRangeBearingColumnWidth, lHeight);
         lLayout.DistanceRect = new RectangleF(lRightColumnsLeft + 2.0f * this.mRangeBearingColumnWidth, 0.0f, this.mRangeBearingColumnWidth, lHeight);
         lLayout.LineSize = new SizeF(aPageRect.Width, lHeight + this.mInterLineSpaceSize);
         return lLayout;
         }
      }
}
