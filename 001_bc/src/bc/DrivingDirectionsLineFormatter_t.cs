/*
 * Measures and draws one numbered driving-direction line on a Graphics surface. GetLineLayout
 * measures the direction's text, leg length, leg time and total distance with the formatter's
 * fonts, and returns a LineLayout_t of rectangles in four columns plus the overall line size.
 * PrintLine draws the same strings into those rectangles. Both read the public column widths,
 * spacing, image size and fonts. PrintLine leaves the transform moved down by exactly one line
 * height, so consecutive calls stack lines down the page.
 */
using System;
using System.Drawing;

namespace bc
   {
   internal partial class DrivingDirectionsLineFormatter_t : IDisposable
      {
      /// <summary>
      /// Rectangles for one line's parts, relative to the line origin after PrintLine's leading
      /// inter-line offset, plus the full line size used for the background band and the advance to
      /// the next line.
      /// </summary>
      public class LineLayout_t
         {
         public SizeF LineSize
            {
            get => this.mLineSize;
            set => this.mLineSize = value;
            }

         public RectangleF ImageRect
            {
            get => this.mImageRect;
            set => this.mImageRect = value;
            }

         public RectangleF TextRect
            {
            get => this.mTextRect;
            set => this.mTextRect = value;
            }

         public RectangleF DistanceRect
            {
            get => this.mDistanceRect;
            set => this.mDistanceRect = value;
            }

         public RectangleF TimeRect
            {
            get => this.mTimeRect;
            set => this.mTimeRect = value;
            }

         public RectangleF TotalDistanceRect
            {
            get => this.mTotalDistanceRect;
            set => this.mTotalDistanceRect = value;
            }

         public RectangleF NumberRect
            {
            get => this.mNumberRect;
            set => this.mNumberRect = value;
            }

         private SizeF mLineSize;

         private RectangleF mImageRect;

         private RectangleF mTextRect;

         private RectangleF mDistanceRect;

         private RectangleF mTimeRect;

         private RectangleF mTotalDistanceRect;

         private RectangleF mNumberRect;
         }

      public void PrintLine(Graphics aGraphics,
                            LineLayout_t aLineLayout,
                            int aDirectionNumber,
                            RouteDirectionIntf_t aTurnDirection,
                            Brush aAlternatingBrush)
         {
         // The band is filled before the first translation, so it covers the whole line including
         // the gaps above and below the content.
         if (0 == aDirectionNumber % 2)
            {
            RectangleF lRect = new RectangleF(0.0f,
                                              0.0f,
                                              aLineLayout.LineSize.Width,
                                              aLineLayout.LineSize.Height);

            aGraphics.FillRectangle(
                                    aAlternatingBrush,
                                    lRect);
            }

         aGraphics.TranslateTransform(0.0f,
                                      this.mInterLineSpaceSize);

         if (aTurnDirection.Image != null)
            {
            aGraphics.DrawImage(aTurnDirection.Image,
                                aLineLayout.ImageRect);
            }

         // The number is drawn as "n.", so 7 becomes "7.", in the rectangle GetLineLayout sized
         // for "999".
         aGraphics.DrawString(
                              $"{aDirectionNumber}.",
                              this.mNumberFont.Get(),
                              Brushes.Red,
                              aLineLayout.NumberRect);

         aGraphics.DrawString(
                              aTurnDirection.Text,
                              this.mTextFont.Get(),
                              Brushes.Black,
                              aLineLayout.TextRect);

         aGraphics.DrawString(
                              aTurnDirection.LegLengthString,
                              this.mDistanceAndBearingFont.Get(),
                              Brushes.Blue,
                              aLineLayout.DistanceRect);

         aGraphics.DrawString(
                              aTurnDirection.LegTimeString,
                              this.mTimeFont.Get(),
                              Brushes.Blue,
                              aLineLayout.TimeRect);

         aGraphics.DrawString(
                              aTurnDirection.TotalDistanceString,
                              this.mTotalDistanceFont.Get(),
                              Brushes.Blue,
                              aLineLayout.TotalDistanceRect);

         aGraphics.TranslateTransform(0.0f,
                                      aLineLayout.LineSize.Height
                                      - this.mInterLineSpaceSize);
         }

      /// <summary>
      /// Columns run picture, number, text, details from left to right, and the text column takes
      /// whatever width remains. With page width 7.5, picture 0.5, number 0.4 and details 1.5, the
      /// text column is 5.1 wide. The number starts at 0.5, the text at 0.9 and the details at 6.0.
      /// Measurements use aGraphics's units, so the rectangles come out in those same units.
      /// </summary>
      public LineLayout_t GetLineLayout(Graphics aGraphics,
                                        RouteDirectionIntf_t aDirection,
                                        RectangleF aPageRect)
         {
         LineLayout_t lLineLayout = new LineLayout_t();
         SizeF lStringSize = new SizeF();
         float lMaxHeight;

         float lTotalLength = aPageRect.Width;
         float lNumberWidth = this.mNumberColumnWidth;
         float lPictureWidth = this.mPictureColumnWidth;
         float lTextWidth = lTotalLength - lNumberWidth - lPictureWidth - this.mDetailsColumnWidth;

         // lTextLeft is where the number rectangle goes, and lNumberLeft is where the text column
         // begins.
         float lTextLeft = lPictureWidth;
         float lNumberLeft = lNumberWidth + lTextLeft;
         float lRangeBearingLeft = lNumberLeft + lTextWidth;

         lLineLayout.ImageRect = new RectangleF(new PointF(0.0f,
                                                           0.0f),
                                                this.mImageSize);

         // The layout width makes long strings wrap within their column, and the height of 2.0
         // caps how tall a measured string may be.
         SizeF lSizePointF = new SizeF(this.mNumberColumnWidth,
                                       2.0f);

         // Measuring "999" instead of the actual number gives every line the same number width,
         // wide enough for three digits.
         lStringSize = aGraphics.MeasureString(
                                               "999",
                                               this.mNumberFont.Get(),
                                               lSizePointF);

         lLineLayout.NumberRect = new RectangleF(new PointF(lTextLeft,
                                                            0.0f),
                                                 lStringSize);

         SizeF lTextSizePointF = new SizeF(lTextWidth, 2.0f);

         lStringSize = aGraphics.MeasureString(aDirection.Text,
                                               this.mTextFont.Get(),
                                               lTextSizePointF);
         // mTextSpacing is added below the text so that the distance string, placed at y =
         // TextRect.Height, sits apart from it. The time string gets the same spacing above the
         // total distance.
         lStringSize.Height += this.mTextSpacing;

         lLineLayout.TextRect = new RectangleF(new PointF(lNumberLeft,
                                                          0.0f),
                                               lStringSize);

         lStringSize = aGraphics.MeasureString(
                                               aDirection.LegLengthString,
                                               this.mDistanceAndBearingFont.Get(),
                                               lTextSizePointF);

         lLineLayout.DistanceRect = new RectangleF(new PointF(lNumberLeft,
                                                              lLineLayout.TextRect.Height),
                                                   lStringSize);

         SizeF lDetailsSizePointF = new SizeF(this.mDetailsColumnWidth,
                                              2.0f);

         lStringSize = aGraphics.MeasureString(
                                               aDirection.LegTimeString,
                                               this.mTimeFont.Get(),
                                               lDetailsSizePointF);
         lStringSize.Height += this.mTextSpacing;

         lLineLayout.TimeRect = new RectangleF(new PointF(lRangeBearingLeft,
                                                          0.0f),
                                               lStringSize);

         lStringSize = aGraphics.MeasureString(
                                               aDirection.TotalDistanceString,
                                               this.mTotalDistanceFont.Get(),
                                               lTextSizePointF);

         lLineLayout.TotalDistanceRect = new RectangleF(new PointF(lRangeBearingLeft,
                                                                   lLineLayout.TimeRect.Height),
                                                        lStringSize);

         float lTotalTextHeight = lLineLayout.TextRect.Height + lLineLayout.DistanceRect.Height;
         float lTotalTimeHeight = lLineLayout.TimeRect.Height + lLineLayout.TotalDistanceRect.Height;

         // The content height is the taller of the two stacks, raised to the image height if the
         // image is taller, then padded by one gap above and one below. Example: text 0.3 plus
         // spacing 0.05, with distance 0.2, gives 0.55; time 0.25 with total 0.2 gives 0.45. With
         // a 0.4 image and a 0.05 gap, the line height is 0.55 + 0.1 = 0.65.
         if (lTotalTextHeight > lTotalTimeHeight)
            lMaxHeight = lTotalTextHeight;
         else
            lMaxHeight = lTotalTimeHeight;

         float lHeight = lMaxHeight;

         if (lMaxHeight < this.mImageSize.Height)
            lHeight = this.mImageSize.Height;

         lLineLayout.LineSize = new SizeF(lTotalLength,
                                          (float)(this.mInterLineSpaceSize * 2 + lHeight));

         return lLineLayout;
         }


      /// <summary>
      /// The formatter holds nothing but its fonts, which Dispose releases itself.
      /// </summary>
      private void DisposeManagedResources()
         {
         }

      /// <summary>
      /// Each font is disposed in its own finally block, so a throw from DisposeManagedResources or
      /// from any font still lets every later font be disposed. The order is total distance, time,
      /// distance and bearing, text, number. Nothing is released when aDisposing is false.
      /// </summary>
      protected virtual void Dispose(bool aDisposing)
         {
         if (aDisposing)
            {
            try
               {
               this.DisposeManagedResources();
               }
            finally
               {
               try
                  {
                  this.mTotalDistanceFont.Dispose();
                  }
               finally
                  {
                  try
                     {
                     this.mTimeFont.Dispose();
                     }
                  finally
                     {
                     try
                        {
                        this.mDistanceAndBearingFont.Dispose();
                        }
                     finally
                        {
                        try
                           {
                           this.mTextFont.Dispose();
                           }
                        finally
                           {
                           this.mNumberFont.Dispose();
                           }
                        }
                     }
                  }
               }
            }
         }

      public void Dispose()
         {
         this.Dispose(true);

         GC.SuppressFinalize(this);
         }

      /// <summary>
      /// Width of the leftmost column, which holds the turn image; it is also the x position where
      /// the number rectangle starts.
      /// </summary>
      public float mPictureColumnWidth;

      public float mNumberColumnWidth;

      public float mDetailsColumnWidth;

      /// <summary>
      /// Gap above and below each line's content: PrintLine offsets by it before drawing, and
      /// GetLineLayout adds it twice to the line height.
      /// </summary>
      public float mInterLineSpaceSize;

      public float mTextSpacing;

      public SizeF mImageSize;

      /// <summary>
      /// Each font is used both to measure in GetLineLayout and to draw in PrintLine, and is
      /// disposed with the formatter.
      /// </summary>
      public readonly NativeInterop.FontHolder mNumberFont;

      public readonly NativeInterop.FontHolder mTextFont;

      public readonly NativeInterop.FontHolder mDistanceAndBearingFont;

      public readonly NativeInterop.FontHolder mTimeFont;

      public readonly NativeInterop.FontHolder mTotalDistanceFont;
      }
   }
