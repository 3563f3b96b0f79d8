using System;
using System.Drawing;

namespace bc
   {
   /// <summary>
   /// The page's sections: the header (logo, heading, page number), the elevation profile on page
   /// one, and the statistics and notes, each continued on the next page from the character where
   /// the page ran out.
   /// </summary>
   internal abstract partial class PrintRouteTrackBase_t
      {
      private void DrawPageHeader(Graphics aGraphics, int aPageNumber)
         {
         Image lLogo = this.mDorlerenLogo.Get();
         if (lLogo != null)
            aGraphics.DrawImage(lLogo, new RectangleF(0.0f, 0.0f, this.mDorlerenLogoSize.Width, this.mDorlerenLogoSize.Height));

         using (Font lPageFont = new Font(this.mFontName, this.mSmallFontSize))
            {
            // Pages are numbered on from the pages of the sections printed before this one.
            string lPageText = "Page " + (this.mStartingPageNumber + aPageNumber);
            SizeF lPageSize = aGraphics.MeasureString(lPageText, lPageFont);
            aGraphics.DrawString(lPageText, lPageFont, Brushes.Black, new PointF(this.mPageRect.Width - lPageSize.Width, 0.0f));
            }

         aGraphics.TranslateTransform(0.0f, Math.Max(this.mHeaderHeight, this.mDorlerenLogoSize.Height + this.mHeaderGapAfterLogo));
         this.DrawHeading(aGraphics, this.GetHeading());
         aGraphics.TranslateTransform(0.0f, this.mHeaderGapBeforeLine);
         this.DrawLine(aGraphics);
         }

      /// <summary>
      /// The profile takes its share of the page height, kept between the minimum and maximum
      /// heights, across the page's width.
      /// </summary>
      private unsafe void DrawProfileArea(Graphics aGraphics)
         {
         float lHeight = Math.Min(Math.Max(this.mPageRect.Height * this.mProfileToPageHeightRatio, this.mProfileMinHeightInches), this.mProfileMaxHeightInches);
         int lWidthPixels = (int)(this.mPageRect.Width * aGraphics.DpiX);
         int lHeightPixels = (int)(lHeight * aGraphics.DpiY);

         gdi.Rect_t lRect;
         Module1.SetRect(&lRect, 0, 0, lWidthPixels, lHeightPixels);
         NativeInterop.ProfilePlotHandle lProfilePlot = new NativeInterop.ProfilePlotHandle();
         try
            {
            this.GetProfilePlotter(ref lProfilePlot, lRect);
            if (lProfilePlot.Get() != null)
               {
               using (Image lImage = Module1.RenderProfilePlotImage(lProfilePlot.Get(), lWidthPixels, lHeightPixels))
                  {
                  if (lImage != null)
                     aGraphics.DrawImage(lImage, new RectangleF(0.0f, 0.0f, this.mPageRect.Width, lHeight));
                  }
               }
            }
         finally
            {
            lProfilePlot.Dispose();
            }
         aGraphics.TranslateTransform(0.0f, lHeight + this.mGapAfterProfile);
         }

      private void DrawStatistics(Graphics aGraphics, PageDetails_t aPageDetails)
         {
         aPageDetails.NextPageStartingStatisticsCharacter = this.DrawText(aGraphics, this.mStatistics, this.mStatisticsLength, aPageDetails.StartingStatisticsCharacter);
         }

      private void DrawNotes(Graphics aGraphics, PageDetails_t aPageDetails)
         {
         aPageDetails.NextPageStartingNoteCharacter = this.DrawText(aGraphics, this.mNotes, this.mNotesLength, aPageDetails.StartingNoteCharacter);
         }

      /// <summary>
      /// Draws the text from aStart in the room left on the page and moves the origin below it.
      /// Returns where the next page goes on, or -1 once the text is all drawn.
      /// </summary>
      private int DrawText(Graphics aGraphics, string aText, int aLength, int aStart)
         {
         if (aStart < 0 || aStart >= aLength)
            return -1;

         string lRest = aText.Substring(aStart);
         SizeF lRoom = new SizeF(this.mPageRect.Width, Math.Max(0.0f, aGraphics.ClipBounds.Bottom));
         using (Font lFont = new Font(this.mFontName, this.mSmallFontSize))
            {
            int lCharsFitted;
            int lLinesFilled;
            SizeF lUsed = aGraphics.MeasureString(lRest, lFont, lRoom, StringFormat.GenericDefault, out lCharsFitted, out lLinesFilled);
            aGraphics.TranslateTransform(0.0f, this.mLineGap);
            aGraphics.DrawString(lRest.Substring(0, lCharsFitted), lFont, Brushes.Black, new RectangleF(0.0f, 0.0f, lRoom.Width, lUsed.Height));
            aGraphics.TranslateTransform(0.0f, lUsed.Height + this.mLineGap);
            return (lCharsFitted >= lRest.Length) ? -1 : aStart + lCharsFitted;
            }
         }

      private void DisposeManagedResources()
         {
         this.mPageDetailsStack?.Clear();
         }
      }
   }
