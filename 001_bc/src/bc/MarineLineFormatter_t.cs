/*
 * Draws one numbered via-point line of a marine route on a Graphics surface, using a LineLayout_t
 * of rectangles for the image, number, name text, position, heading and leg length. The caller
 * supplies the layout; the formatter holds the spacing and the three fonts used to draw into it.
 * PrintLine leaves the origin moved down by the line height, so successive calls stack lines, and
 * Dispose releases the fonts.
 */
using System;
using System.Drawing;

namespace bc
   {
   internal partial class MarineLineFormatter_t : IDisposable
      {
      /// <summary>
      /// Positions are relative to the line origin after the leading inter-line offset; LineSize
      /// covers the whole line, including both gaps.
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

         public RectangleF PositionRect
            {
            get => this.mPositionRect;
            set => this.mPositionRect = value;
            }

         public RectangleF BearingRect
            {
            get => this.mBearingRect;
            set => this.mBearingRect = value;
            }

         public RectangleF DistanceRect
            {
            get => this.mDistanceRect;
            set => this.mDistanceRect = value;
            }

         public RectangleF NumberRect
            {
            get => this.mNumberRect;
            set => this.mNumberRect = value;
            }

         private SizeF mLineSize;

         private RectangleF mImageRect;

         private RectangleF mTextRect;

         private RectangleF mPositionRect;

         private RectangleF mBearingRect;

         private RectangleF mDistanceRect;

         private RectangleF mNumberRect;
         }

      /// <summary>
      /// Follows the same drawing sequence as a driving-direction line. Even via numbers get the
      /// alternating band. The origin moves down by mInterLineSpaceSize, the parts are drawn, then
      /// it moves by LineSize.Height minus the gap. The net advance is exactly one line height,
      /// e.g. 0.6 for a 0.6 line whatever the gap.
      /// </summary>
      public void PrintLine(Graphics aGraphics,
                            LineLayout_t aLineLayout,
                            int aViaNumber,
                            RouteDirectionIntf_t aViaPoint,
                            Brush aAlternatingBrush)
         {
         // The band is drawn before the first translation so it spans the full line height, gaps
         // included.
         if (0 == aViaNumber % 2)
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

         if (aViaPoint.Image != null)
            {
            aGraphics.DrawImage(aViaPoint.Image,
                                aLineLayout.ImageRect);
            }

         aGraphics.DrawString(
                              $"{aViaNumber}.",
                              this.mNumberFont.Get(),
                              Brushes.Red,
                              aLineLayout.NumberRect);

         aGraphics.DrawString(
                              aViaPoint.Text,
                              this.mTextFont.Get(),
                              Brushes.Black,
                              aLineLayout.TextRect);

         // Position, heading and leg length all share the distance-and-bearing font and the blue
         // brush; the heading string goes into BearingRect.
         aGraphics.DrawString(
                              aViaPoint.PositionString,
                              this.mDistanceAndBearingFont.Get(),
                              Brushes.Blue,
                              aLineLayout.PositionRect);

         aGraphics.DrawString(
                              aViaPoint.HeadingString,
                              this.mDistanceAndBearingFont.Get(),
                              Brushes.Blue,
                              aLineLayout.BearingRect);

         aGraphics.DrawString(
                              aViaPoint.LegLengthString,
                              this.mDistanceAndBearingFont.Get(),
                              Brushes.Blue,
                              aLineLayout.DistanceRect);

         aGraphics.TranslateTransform(0.0f,
                                      aLineLayout.LineSize.Height
                                      - this.mInterLineSpaceSize);
         }


      /// <summary>
      /// The formatter holds nothing but its fonts, which Dispose releases itself.
      /// </summary>
      private void DisposeManagedResources()
         {
         }

      /// <summary>
      /// Nested finally blocks dispose the remaining fonts even if an earlier step throws, in the
      /// order distance and bearing, text, number. Nothing is released when aDisposing is false.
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

      public void Dispose()
         {
         this.Dispose(true);

         GC.SuppressFinalize(this);
         }

      public float mPictureColumnWidth;

      public float mNumberColumnWidth;

      public float mRangeBearingColumnWidth;

      /// <summary>
      /// Gap before each line's content; PrintLine subtracts it again from LineSize.Height, so the
      /// total advance is still LineSize.Height.
      /// </summary>
      public float mInterLineSpaceSize;

      public float mTextSpacing;

      public SizeF mImageSize;

      public readonly NativeInterop.FontHolder mNumberFont;

      public readonly NativeInterop.FontHolder mTextFont;

      public readonly NativeInterop.FontHolder mDistanceAndBearingFont;
      }
   }
