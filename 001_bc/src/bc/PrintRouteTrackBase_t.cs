/*
 * Pages and draws a printed route or track report, either on screen or on a printer. A stack of
 * PageDetails_t records where each page starts in the statistics, notes and numbered directions.
 * MoveToPage pushes the next page or pops back, and the top entry is the page drawn. DisplayPage
 * and PrintPage set the page rectangle and scale, then share DrawPage. DrawPage draws the header,
 * then the profile, statistics, notes and directions in that order; each of the last three starts
 * only when the sections before it are complete and enough space remains. Subclasses supply the
 * page body and the profile plotter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
   {
   internal abstract partial class PrintRouteTrackBase_t : PrintPagingSectionIntf_t, IDisposable
      {
      protected abstract void DrawPageBody(Graphics aGraphics, PageDetails_t aPageDetails);

      protected abstract void GetProfilePlotter(ref NativeInterop.ProfilePlotHandle aProfilePlot, gdi.Rect_t aProfileRect);

      /// <summary>
      /// Per-page paging state. A start value of -1 means that section is absent or finished; 0 or
      /// more is the character or direction number the page begins at. IsLastPage looks only at the
      /// next direction number and the next note character.
      /// </summary>
      protected class PageDetails_t
         {
         public int PageNumber
            {
            get => this.mPageNumber;

            set => this.mPageNumber = value;
            }

         public bool ShowProfile
            {
            get => this.mShowProfile;

            set => this.mShowProfile = value;
            }

         public bool IsLastPage => this.mNextPageStartingNumber < 0 && this.mNextPageStartingNoteCharacter < 0;

         public bool StatisticsToPrint => this.mStartingStatisticsCharacter >= 0;

         public bool NotesToPrint => this.mStartingNoteCharacter >= 0;

         public bool DirectionsToPrint => this.mStartingNumber >= 0;

         public int StartingStatisticsCharacter
            {
            get => this.mStartingStatisticsCharacter;

            set => this.mStartingStatisticsCharacter = value;
            }

         public int StartingNoteCharacter
            {
            get => this.mStartingNoteCharacter;

            set => this.mStartingNoteCharacter = value;
            }

         public int StartingNumber
            {
            get => this.mStartingNumber;

            set => this.mStartingNumber = value;
            }

         public int NextPageStartingNumber
            {
            get => this.mNextPageStartingNumber;

            set => this.mNextPageStartingNumber = value;
            }

         public int NextPageStartingNoteCharacter
            {
            get => this.mNextPageStartingNoteCharacter;

            set => this.mNextPageStartingNoteCharacter = value;
            }

         public int NextPageStartingStatisticsCharacter
            {
            get => this.mNextPageStartingStatisticsCharacter;

            set => this.mNextPageStartingStatisticsCharacter = value;
            }

         /// <summary>
         /// Complete means exactly -1, not any negative value.
         /// </summary>
         public bool StatisticsComplete => this.mNextPageStartingStatisticsCharacter == -1;

         public bool NotesComplete => this.mNextPageStartingNoteCharacter == -1;

         private int mPageNumber;

         private bool mShowProfile;

         private int mStartingStatisticsCharacter;

         private int mStartingNoteCharacter;

         private int mStartingNumber;

         private int mNextPageStartingNumber;

         private int mNextPageStartingNoteCharacter;

         private int mNextPageStartingStatisticsCharacter;
         }

      /// <summary>
      /// eFirst clears the stack and rebuilds page 1, and an empty stack also rebuilds page 1
      /// whatever the selector. eNext pushes the following page unless the top page is already the
      /// last. ePrevious pops unless only one entry remains, so page 1 is never removed this way.
      /// </summary>
      public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
         {
         if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eFirst)
            this.mPageDetailsStack.Clear();

         if (this.mPageDetailsStack.Count == 0)
            {
            int lStartingProfileCharacter;

            int lStartingStatisticsCharacter;

            if (string.IsNullOrEmpty(this.mStatistics) == false && this.mPrintProperties.ShowStatistics)
               lStartingStatisticsCharacter = 0;
            else
               lStartingStatisticsCharacter = -1;

            int lStartingNotesCharacter;

            if (string.IsNullOrEmpty(this.mNotes) == false && this.mPrintProperties.ShowNotes)
               lStartingNotesCharacter = 0;
            else
               lStartingNotesCharacter = -1;

            int lStartingDirectionCharacter = 0;

            // ~0 is -1, which marks directions as absent, so DirectionsToPrint is false on every
            // page.
            if (this.mPrintProperties.ShowDirections == false)
               lStartingDirectionCharacter = ~lStartingDirectionCharacter;

            // The profile flag is carried as 0 or 1 and converted to bool. Only page 1 can show
            // the profile, since later pages are pushed with false.
            if (this.mPrintProperties.ShowProfile && this.mPrintProperties.CanProfileBeShown)
               lStartingProfileCharacter = 1;
            else
               lStartingProfileCharacter = 0;

            this.AddNewPageToStack(1,
                                   lStartingStatisticsCharacter,
                                   lStartingNotesCharacter,
                                   lStartingDirectionCharacter,
                                   Convert.ToBoolean(lStartingProfileCharacter));
            }
         else
            {
            if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eNext)
               {
               PageDetails_t lOldTopPage = this.mPageDetailsStack.Peek();

               if (lOldTopPage.IsLastPage == false)
                  {
                  // The new page starts where the top page's next-start values point.
                  this.AddNewPageToStack(lOldTopPage.PageNumber + 1,
                                         lOldTopPage.NextPageStartingStatisticsCharacter,
                                         lOldTopPage.NextPageStartingNoteCharacter,
                                         lOldTopPage.NextPageStartingNumber,
                                         false);
                  }
               }
            else
               {
               if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.ePrevious)
                  {
                  if (this.mPageDetailsStack.Count > 1)
                     this.mPageDetailsStack.Pop();
                  }
               }
            }
         }

      public virtual void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
         {
         PageSettings lPageSettings = this.mPrintProperties.PageSettings;
         this.mForPrinter = false;
         // PageSettings bounds and margins are in hundredths of an inch, so the page rectangle
         // comes out in inches. With 850 by 1100 bounds and 100 on every margin it becomes (1, 1,
         // 6.5, 9).
         int lPageHeight = lPageSettings.Bounds.Height - lPageSettings.Margins.Top;
         int lPageWidth = lPageSettings.Bounds.Width - lPageSettings.Margins.Left;
         this.mPageRect = new RectangleF((float)lPageSettings.Margins.Left * 0.01f,
                                         (float)lPageSettings.Margins.Top * 0.01f,
                                         (float)((float)(lPageWidth - lPageSettings.Margins.Right) * 0.01f),
                                         (float)((float)(lPageHeight - lPageSettings.Margins.Bottom) * 0.01f));

         if (this.mPageDetailsStack.Count == 0)
            this.MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);

         // The scale fits the whole paper into the client area: client pixels divided by DPI give
         // inches on screen, which are then divided by paper inches. A 425-pixel-wide client at 96
         // DPI is about 4.43 inches, and 4.43 / 8.5 gives an X scale of about 0.52.
         double lActualWidth = (double)aClientRectangle.Width / aGraphics.DpiX;
         float lScalingFactorX = (float)(lActualWidth / ((double)lPageSettings.Bounds.Width / 100.0));

         double lActualHeight = (double)aClientRectangle.Height / aGraphics.DpiY;
         float lScalingFactorY = (float)(lActualHeight / ((double)lPageSettings.Bounds.Height / 100.0));

         this.DrawPage(aGraphics, lScalingFactorX, lScalingFactorY);
         }

      public virtual void PrintPage(Graphics aGraphics, RectangleF aPageRect)
         {
         // On the printer path the caller's page rectangle is used as given, and no scaling is
         // applied.
         this.mForPrinter = true;
         this.mPageRect = aPageRect;

         if (this.mPageDetailsStack.Count == 0)
            this.MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);

         this.DrawPage(aGraphics,
                       1.0f,
                       1.0f);
         }

      public virtual void AdjustPageSettingsForPage(PageSettings aPageSettings)
         { }

      /// <summary>
      /// True only when a single entry is on the stack; an empty stack counts as not first.
      /// </summary>
      public virtual bool IsOnFirstPage => this.mPageDetailsStack.Count == 1;

      public virtual bool IsOnLastPage
         {
         get
            {
            bool lOnLastPage;

            if (this.mPageDetailsStack.Count > 0)
               {
               PageDetails_t lTopPageDetails = this.mPageDetailsStack.Peek();

               if (lTopPageDetails != null && lTopPageDetails.IsLastPage)
                  lOnLastPage = true;
               else
                  lOnLastPage = false;
               }
            else
               lOnLastPage = false;

            return lOnLastPage;
            }
         }

      public virtual bool PagesArePresent
         {
         get
            {
            bool lPagesArePresent;

            // Notes count only with non-empty text, while directions, profile or statistics count
            // from their flags alone.
            if ((string.IsNullOrEmpty(this.mNotes) == false && this.mPrintProperties.ShowNotes)
                || this.mPrintProperties.ShowDirections
                || this.mPrintProperties.ShowProfile
                || this.mPrintProperties.ShowStatistics)
               {
               lPagesArePresent = true;
               }
            else
               lPagesArePresent = false;

            return lPagesArePresent;
            }
         }

      public int StartingPageNumber
         {
         set => this.mStartingPageNumber = value;
         }

      /// <summary>
      /// After DrawPage's transforms, ClipBounds.Bottom is the space left below the current origin,
      /// because the clip, reported in world coordinates, shifts up as the origin moves down.
      /// Directions start only if more than the given percentage of the page height remains: with a
      /// 9-inch page and 20 percent, that is more than 1.8 inches.
      /// </summary>
      protected virtual bool CheckForSpace(Graphics aGraphics)
         => aGraphics.ClipBounds.Bottom > this.mPageRect.Height * (double)this.mSpaceRequiredForDirectionsPercentage * 0.01f;

      protected virtual string GetHeading() => "";

      protected virtual void OnRefresh()
         { }

      protected void SetForPrinting()
         {
         this.mForPrinter = true;
         }

      protected void DrawLine(Graphics aGraphics)
         {
         // With the page unit in inches, 1/DpiX is one device pixel wide. The origin then moves
         // down one pixel height so that later drawing starts below the line.
         Pen lLinePen = new Pen(Color.Black,
                                (float)(1.0 / aGraphics.DpiX));
         PointF lEndPoint = new PointF(this.mPageRect.Width,
                                       0.0f);
         PointF lStartPoint = new PointF(0.0f,
                                         0.0f);

         aGraphics.DrawLine(lLinePen,
                            lStartPoint,
                            lEndPoint);

         aGraphics.TranslateTransform(0.0f,
                                      (float)(1.0f / aGraphics.DpiY));
         }

      protected string Notes
         {
         get => this.mNotes;
         set
            {
            this.mNotes = value;
            // The cached length is 0 for null or empty text.
            this.mNotesLength = string.IsNullOrEmpty(value) ? 0 : this.mNotes.Length;
            }
         }

      protected string Statistics
         {
         get => this.mStatistics;
         set
            {
            this.mStatistics = value;
            this.mStatisticsLength = string.IsNullOrEmpty(value) ? 0 : this.mStatistics.Length;
            }
         }

      protected float LargeFontSize => this.mLargeFontSize;

      protected float SmallFontSize => this.mLargeFontSize;

      protected string FontName => this.mFontName;

      protected Brush AlternatingBrush => Brushes.WhiteSmoke;

      protected RectangleF PageRect => this.mPageRect;

      private void DrawPage(Graphics aGraphics,
                            float aScalingFactorX,
                            float aScalingFactorY)
         {
         // The order matters. The clip is set in scaled coordinates before the origin moves to the
         // page rectangle's corner, so afterwards the clip runs from 0,0 to the page width and
         // height, and its bottom shrinks as drawing advances.
         aGraphics.PageUnit = GraphicsUnit.Inch;
         aGraphics.ScaleTransform(aScalingFactorX,
                                  aScalingFactorY);
         aGraphics.SetClip(this.mPageRect);
         aGraphics.TranslateTransform(this.mPageRect.X,
                                      this.mPageRect.Y);

         // Peek needs a non-empty stack; DisplayPage and PrintPage ensure one by calling
         // MoveToPage first.
         PageDetails_t lTopPageDetails = this.mPageDetailsStack.Peek();
         this.DrawPageHeader(aGraphics,
                             lTopPageDetails.PageNumber);

         bool lDrawnSomething1 = false;

         if (lTopPageDetails.ShowProfile)
            {
            this.DrawProfileArea(aGraphics);
            lDrawnSomething1 = true;
            }

         bool lDrawnSomething2 = false;

         // More than one inch must remain for statistics or notes to begin.
         if (lTopPageDetails.StatisticsToPrint && aGraphics.ClipBounds.Bottom > 1.0f)
            {
            if (lDrawnSomething1)
               this.DrawLine(aGraphics);

            this.DrawStatistics(aGraphics,
                                lTopPageDetails);
            lDrawnSomething2 = true;
            }

         bool lDrawnSomething3 = false;

         // Notes wait until statistics are complete, and directions wait for both, so sections
         // follow one another in fixed order. The separator before directions depends only on
         // statistics or notes having been drawn on this page.
         if (lTopPageDetails.NotesToPrint &&
             lTopPageDetails.StatisticsComplete &&
             aGraphics.ClipBounds.Bottom > 1.0f)
            {
            if (lDrawnSomething1 || lDrawnSomething2)
               this.DrawLine(aGraphics);

            this.DrawNotes(aGraphics,
                           lTopPageDetails);
            lDrawnSomething3 = true;
            }

         if (lTopPageDetails.DirectionsToPrint &&
             lTopPageDetails.StatisticsComplete &&
             lTopPageDetails.NotesComplete &&
             this.CheckForSpace(aGraphics))
            {
            if (lDrawnSomething2 || lDrawnSomething3)
               this.DrawLine(aGraphics);

            this.DrawPageBody(aGraphics,
                              lTopPageDetails);
            }

         // A closing line always ends the page.
         this.DrawLine(aGraphics);
         }

      private void AddNewPageToStack(int aPageNumber,
                                     int aStartingStatisticsCharacter,
                                     int aStartingNoteCharacter,
                                     int aStartingNumber,
                                     bool aShowProfile)
         {
         // The next-start values begin equal to the start values.
         PageDetails_t lPageDetails = new PageDetails_t();
         lPageDetails.PageNumber = aPageNumber;

         lPageDetails.StartingStatisticsCharacter = aStartingStatisticsCharacter;
         lPageDetails.StartingNoteCharacter = aStartingNoteCharacter;
         lPageDetails.StartingNumber = aStartingNumber;

         lPageDetails.NextPageStartingNumber = aStartingNumber;
         lPageDetails.NextPageStartingStatisticsCharacter = aStartingStatisticsCharacter;
         lPageDetails.NextPageStartingNoteCharacter = aStartingNoteCharacter;
         lPageDetails.ShowProfile = aShowProfile;

         this.mPageDetailsStack.Push(lPageDetails);
         }

      /// <summary>
      /// Leaves mLineGap above and below the bold heading and moves the origin past it; the font is
      /// disposed once the heading is drawn.
      /// </summary>
      private void DrawHeading(Graphics aGraphics,
                               string aHeadingString)
         {
         using (Font lHeadingFont = new Font(this.mFontName,
                                             this.mLargeFontSize,
                                             FontStyle.Bold))
            {
            aGraphics.TranslateTransform(0.0f,
                                         this.mLineGap);
            SizeF lHeadingSize = aGraphics.MeasureString(aHeadingString,
                                                         lHeadingFont);
            PointF lTextPoint = new PointF(0.0f,
                                           0.0f);

            aGraphics.DrawString(aHeadingString,
                                 lHeadingFont,
                                 Brushes.Black,
                                 lTextPoint);

            aGraphics.TranslateTransform(0.0f,
                                         (float)(lHeadingSize.Height + (double)this.mLineGap));
            }
         }

      /// <summary>
      /// The logo data is disposed in finally, so it is released even if DisposeManagedResources
      /// throws; nothing happens when aDisposing is false.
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
               this.mDorlerenLogo.Dispose();
               }
            }
         }

      public void Dispose()
         {
         this.Dispose(true);

         GC.SuppressFinalize(this);
         }

      private PrintProperties_t mPrintProperties;

      private string mNotes;

      private int mNotesLength;

      private string mStatistics;

      private int mStatisticsLength;

      private bool mForPrinter;

      private RectangleF mPageRect;

      private int mStartingPageNumber;

      private readonly NativeInterop.IconData mDorlerenLogo;

      /// <summary>
      /// Pages visited so far, with the current page on top; page numbers grow by one with each
      /// push.
      /// </summary>
      private Stack< PageDetails_t> mPageDetailsStack;

      private float mHeaderHeight;

      private SizeF mDorlerenLogoSize;

      private float mLargeFontSize;

      private float mSmallFontSize;

      private string mFontName;

      private float mHeaderGapAfterLogo;

      private float mHeaderGapBeforeLine;

      private float mLineGap;

      /// <summary>
      /// Percentage of the page height that must remain for directions to begin; read by
      /// CheckForSpace.
      /// </summary>
      private float mSpaceRequiredForDirectionsPercentage;

      private float mProfileToPageHeightRatio;

      private float mProfileMinHeightInches;

      private float mProfileMaxHeightInches;

      private float mGapAfterProfile;
      }
   }
