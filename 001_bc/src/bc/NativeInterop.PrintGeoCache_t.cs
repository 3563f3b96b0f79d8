/*
 * Lays out one geocache over printed or previewed pages: a header, then on page one the preamble
 * and ratings, then the description text and the logs. MoveToPage keeps a stack of PageDetails_t,
 * one entry per page reached, and the top entry is the page being drawn. While DrawPage draws that
 * page, it writes into the top entry where the following page must resume: a details character, a
 * log index and a log character. The next eNext reads those values to push the following entry.
 * PrintPage and DisplayPage set mPageRect and a scale and then call DrawPage. Each drawing step
 * moves the Graphics origin down, so the steps must run in their fixed order.
 */
using System;

namespace bc
{
	using NativeInterop;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	internal partial class PrintGeoCache_t : PrintPagingSectionIntf_t, IDisposable
	{

		/// <summary>
		/// eFirst empties the stack. Any call that finds the stack empty pushes the starting page,
		/// whatever the selector. eNext builds the next entry from the Next* fields of the top
		/// entry, so the top page has to be drawn before eNext is called.
		/// </summary>
		public virtual void MoveToPage(PrintPagingSectionIntf_t.Selector_t aWhichPage)
		{
		    // Determine which page we are moving to
		    if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eFirst)
		    {
		        // Starting the job, so clear the page stack
		        mPageDetailsStack.Clear();
		    }

		    // If this is the first time we're printing this section, put the
		    //  first page of this printable section on the page stack
		    if (mPageDetailsStack.Count == 0)
		    {
		        // -1 means this page draws no logs. The value stays -1 when no logs are present or
		        // ShowLogs is off.
		        int startingLogNumber = -1;

		        if (mPrintProperties.AreLogsPresent)
		        {
		            startingLogNumber = mPrintProperties.ShowLogs ? 0 : -1;
		        }

		        // Text character 0 starts the details at their beginning. The log character -1
		        // means no log is partly printed.
		        AddNewPageToStack(mStartingPageNumber, 0, startingLogNumber, -1);
		    }
		    else
		    {
		        PageDetails_t pageDetails;

		        // Not the first time we're printing this page, so
		        //  set up for going to another page.
		        if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.eNext)
		        {
		            // Get the current page's details
		            pageDetails = mPageDetailsStack.Peek();

		            // On the last page eNext leaves the stack unchanged, so repeated eNext calls
		            // keep returning that page.
		            if (!pageDetails.IsLastPage)
		            {
		                // Put the information for the next page into the page stack
		                AddNewPageToStack((pageDetails.PageNumber + 1),
		                                  pageDetails.NextPageStartingTextCharacter,
		                                  pageDetails.NextPageStartingLog,
		                                  pageDetails.NextPageStartingLogCharacter);
		            }
		        }
		        else if (aWhichPage == PrintPagingSectionIntf_t.Selector_t.ePrevious)
		        {
		            // Pop the page stack for this section to get to the previous page
		            if (mPageDetailsStack.Count > 1)
		            {
		                // The bottom entry is never popped, so ePrevious on the first page stays
		                // on the first page.
		                mPageDetailsStack.Pop();
		            }
		        }
		    }
		}

		public virtual void DisplayPage(Graphics aGraphics,
		                        System.Drawing.Rectangle aClientRectangle)
		{
		    float scalingFactorX;
		    float scalingFactorY;
		    var pageSettings = mPrintProperties.PageSettings;

		    // Margins and bounds are in hundredths of an inch, and the factor .01 turns them into
		    // inches. For example, an 850-wide page with 100 left and right margins gives X 1.0
		    // and width 6.5.
		    mPageRect = new RectangleF(
		        pageSettings.Margins.Left * .01f,
		        pageSettings.Margins.Top * .01f,
		        (pageSettings.Bounds.Width - pageSettings.Margins.Left - pageSettings.Margins.Right) * .01f,
		        (pageSettings.Bounds.Height - pageSettings.Margins.Top - pageSettings.Margins.Bottom) * .01f);

		    // A preview can be drawn before any MoveToPage call, so an empty stack is seeded with
		    // the starting page.
		    if (mPageDetailsStack.Count == 0)
		    {
		        MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
		    }

		    // Compute a scaling factor to let us scale the drawing area based on
		    //  the size of the Windows control
		    scalingFactorX = (float)(aClientRectangle.Width / ((double)aGraphics.DpiX) /
		                             (pageSettings.Bounds.Width / 100.0));
		    // Each factor is the control's size in inches (pixels divided by dpi) over the page's
		    // size in inches. For example, 425 px at 96 dpi is about 4.43 in, and 4.43 / 8.5 gives
		    // about 0.52.
		    scalingFactorY = (float)(aClientRectangle.Height / ((double)aGraphics.DpiY) /
		                             (pageSettings.Bounds.Height / 100.0));

		    DrawPage(aGraphics, scalingFactorX, scalingFactorY);
		}

		/// <summary>
		/// The caller already gives the rectangle in inches, with the hard margins removed.
		/// </summary>
		public virtual void PrintPage(Graphics aGraphics,
		                      RectangleF aPageRect)
		{
		    // DrawPage reads this rectangle for the clip and the origin offset. It also supplies
		    // the widths used for the page number, the rules and the log headings.
		    mPageRect = aPageRect;

		    // if we are just beginning the printing job, put the first page of all
		    //  printable sections onto the page stack. Then display the current page
		    //  of all printable sections
		    if (mPageDetailsStack.Count == 0)
		    {
		        MoveToPage(PrintPagingSectionIntf_t.Selector_t.eFirst);
		    }

		    // The scale is 1 because a printer Graphics in inch units already maps inches onto the
		    // paper.
		    DrawPage(aGraphics, 1, 1);
		}

		/// <summary>
		/// Does nothing, so the page settings keep whatever the caller put in them.
		/// </summary>
		public virtual void AdjustPageSettingsForPage(System.Drawing.Printing.PageSettings aPageSettings)
		{
		}

		/// <summary>
		/// The page is the first only when the stack holds exactly one entry. An empty stack gives
		/// false.
		/// </summary>
		public virtual bool IsOnFirstPage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
			    return this.mPageDetailsStack.Count == 1;
			}
		}

		/// <summary>
		/// An empty stack counts as not last. A null top entry counts as last.
		/// </summary>
		public virtual bool IsOnLastPage
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
			    if (this.mPageDetailsStack.Count > 0)
			    {
			        var peek = this.mPageDetailsStack.Peek();
			        return (peek == null) || peek.IsLastPage;
			    }

			    return false;
			}
		}

		/// <summary>
		/// Returns true whatever the cache holds.
		/// </summary>
		public virtual bool PagesArePresent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
			    return true;
			}
		}

		/// <summary>
		/// NextPageStartingLog starts equal to the starting log, so a page that draws no logs
		/// passes the same log on. Both next-character fields start at -1, meaning finished, until
		/// DrawPage measures the text.
		/// </summary>
		private void AddNewPageToStack(Int32 aPageNumber,
		                               Int32 aStartingTextCharacter,
		                               Int32 aStartingLogNumber,
		                               Int32 aStartingLogCharacter)
		{
		    PageDetails_t newPageDetails = new PageDetails_t();
		    newPageDetails.PageNumber = aPageNumber;
		    newPageDetails.StartingTextCharacter = aStartingTextCharacter;
		    newPageDetails.StartingLog = aStartingLogNumber;
		    newPageDetails.StartingLogCharacter = aStartingLogCharacter;
		    newPageDetails.NextPageStartingLog = aStartingLogNumber;
		    newPageDetails.NextPageStartingTextCharacter = -1;
		    newPageDetails.NextPageStartingLogCharacter = -1;
		    mPageDetailsStack.Push(newPageDetails);
		}

		/// <summary>
		/// Drawing order: inch units, scale, clip, move the origin to the page rectangle, then the
		/// header. The preamble and ratings come only on page 1, followed by the details, a rule
		/// and the logs. Every block moves the origin below itself.
		/// </summary>
		private void DrawPage(Graphics aGraphics,
		                      float aScalingFactorX,
		                      float aScalingFactorY)
		{
		    // Inch units match the inch values held in mPageRect.
		    aGraphics.PageUnit = GraphicsUnit.Inch;

		    // Scale everything if the caller gave us something to work with
		    aGraphics.ScaleTransform(aScalingFactorX, aScalingFactorY);

		    // Set a clipping rectangle for our printing area
		    aGraphics.SetClip(mPageRect);

		    // Set an offset specified by the paging manager
		    aGraphics.TranslateTransform(mPageRect.X, mPageRect.Y);

		    // The heights are measured after the unit and scale are set, so they are in the same
		    // units that the layout adds to positions.
		    mSmallFontHeight = mSmallFont.op_MemberSelection().GetHeight(aGraphics);
		    mLargeFontHeight = mLargeFont.op_MemberSelection().GetHeight(aGraphics);

		    // The Next* fields of this entry are written below and are read by the next eNext.
		    var pageDetails = mPageDetailsStack.Peek();

		    DrawPageHeader(aGraphics, pageDetails.PageNumber);

		    // isFirstPage tests page number 1, so the preamble and ratings depend on the page
		    // number, not on the position in the stack.
		    if (pageDetails.isFirstPage)
		    {
		        DrawPreamble(aGraphics);
		        DrawRatings(aGraphics);
		    }

		    if (pageDetails.HaveDetailsFromLastPage)
		    {
		        // The returned index is where the next page resumes the details. -1 means the rest
		        // fitted, and DetailsRemainingForNextPage reads that.
		        pageDetails.NextPageStartingTextCharacter = Module1.MeasureString(aGraphics, GetDetailsString(), mSmallFont.Get(), pageDetails.StartingTextCharacter);
		        aGraphics.TranslateTransform(0, mLineGap);
		    }

		    // Check for the need of drawing a line (if we have stuff after this and we don't have details remaining to print)
		    if (pageDetails.HaveDetailsFromLastPage && !pageDetails.DetailsRemainingForNextPage && pageDetails.HaveLogsToPrint)
		    {
		        // The rule separates the details from the logs only on the page where the details
		        // end.
		        DrawLine(aGraphics);
		    }

		    if (pageDetails.HaveLogsToPrint && !pageDetails.DetailsRemainingForNextPage)
		    {
		        // Logs start only after the details are finished. While the details carry on to
		        // the next page, the log fields keep the values AddNewPageToStack gave them.
		        DrawLogs(aGraphics, pageDetails);
		    }
		}

		/// <summary>
		/// The page header: the logo at the top left and the page number at the right, with a rule
		/// under them; drawing then continues below the rule.
		/// </summary>
		private void DrawPageHeader(Graphics aGraphics, Int32 aPageNumber)
		{
		    // The header is at least one small-font line tall, or the logo's height if that is
		    // taller.
		    float headerHeight = mSmallFontHeight;
		    Image logo = mDorlerenLogo.Get();
		    if (logo != null)
		    {
		        // An empty configured size means the natural size, pixels divided by resolution.
		        // For example, 192 by 96 px at 96 dpi gives 2 by 1 inch.
		        SizeF logoSize = mDorlerenLogoSize.IsEmpty
		            ? new SizeF(logo.Width / logo.HorizontalResolution, logo.Height / logo.VerticalResolution)
		            : mDorlerenLogoSize;
		        aGraphics.DrawImage(logo, new RectangleF(PointF.Empty, logoSize));
		        headerHeight = Math.Max(headerHeight, logoSize.Height);
		    }
		    string pageNumber = aPageNumber.ToString();
		    float pageNumberWidth = aGraphics.MeasureString(pageNumber, mSmallFont.Get()).Width;
		    // The page number is right-aligned against the width of the page rectangle.
		    aGraphics.DrawString(pageNumber, mSmallFont.Get(), Brushes.Black, mPageRect.Width - pageNumberWidth, 0f);
		    // DrawLine adds its own shift below the rule, so content continues under both the
		    // header and the rule.
		    aGraphics.TranslateTransform(0f, headerHeight + mGapBetweenLogoAndLine);
		    DrawLine(aGraphics);
		}

		/// <summary>
		/// The cache's type icon and name in the large font, then its type and owner, code and
		/// location, and a warning when it is archived or unavailable.
		/// </summary>
		private void DrawPreamble(Graphics aGraphics)
		{
		    // x is where the text starts: to the right of the type image and a gap when the image
		    // exists, otherwise at 0.
		    float x = 0f;
		    Image typeImage = TypeImage;
		    if (typeImage != null)
		    {
		        // An empty configured size gives a square icon one large-font line high.
		        SizeF typeImageSize = mTypeImageSize.IsEmpty ? new SizeF(mLargeFontHeight, mLargeFontHeight) : mTypeImageSize;
		        aGraphics.DrawImage(typeImage, new RectangleF(PointF.Empty, typeImageSize));
		        x = typeImageSize.Width + mLineGap;
		    }
		    aGraphics.DrawString(mGeoCacheTag.Name, mLargeFont.Get(), Brushes.Black, x, 0f);
		    float y = mLargeFontHeight;
		    string warning = GetWarningMessage();
		    // The warning is the fourth entry. Empty entries are skipped without advancing y, so a
		    // missing location leaves no blank line.
		    string[] lines = new string[] { string.Format("{0} by {1}", mGeoCacheTag.Type, mGeoCacheTag.PlacedBy), mGeoCacheTag.Code, mGeoCacheTag.Location, warning };
		    foreach (string line in lines)
		    {
		        if (!string.IsNullOrEmpty(line))
		        {
		            // The warning entry is picked out by string equality, and only that entry is
		            // drawn in red.
		            aGraphics.DrawString(line, mSmallFont.Get(), line == warning ? Brushes.Red : Brushes.Black, x, y);
		            y += mSmallFontHeight;
		        }
		    }
		    // The shift covers the name line and the small-font lines that were drawn, plus one
		    // gap.
		    aGraphics.TranslateTransform(0f, y + mLineGap);
		}

		/// <summary>
		/// Archived and Available hold text parsed as booleans. Text that does not parse gives no
		/// warning, and an archived cache takes precedence over an unavailable one. The empty
		/// result is dropped by DrawPreamble.
		/// </summary>
		private string GetWarningMessage()
		{
		    bool flag;
		    if (bool.TryParse(mGeoCacheTag.Archived, out flag) && flag)
		    {
		        return "This cache has been archived.";
		    }
		    if (bool.TryParse(mGeoCacheTag.Available, out flag) && !flag)
		    {
		        return "This cache is temporarily unavailable.";
		    }
		    return string.Empty;
		}

		/// <summary>
		/// One row of labelled ratings: difficulty, terrain and size, and for an open cache its
		/// awesomeness, each value in its coloured field.
		/// </summary>
		private void DrawRatings(Graphics aGraphics)
		{
		    float x = 0f;
		    Image ratingsImage = mRatingsImage.Get();
		    if (ratingsImage != null)
		    {
		        // An empty configured size gives a square image one small-font line high.
		        SizeF ratingsImageSize = mRatingsImageSize.IsEmpty ? new SizeF(mSmallFontHeight, mSmallFontHeight) : mRatingsImageSize;
		        aGraphics.DrawImage(ratingsImage, new RectangleF(PointF.Empty, ratingsImageSize));
		        x = ratingsImageSize.Width + mLineGap;
		    }
		    // Each call returns the x after its field, so the ratings chain from left to right.
		    x = DrawRating(aGraphics, x, "Difficulty", mGeoCacheTag.Difficulty, Color.FromArgb(92, 111, 143));
		    x = DrawRating(aGraphics, x, "Terrain", mGeoCacheTag.Terrain, Color.FromArgb(226, 177, 107));
		    x = DrawRating(aGraphics, x, "Size", mGeoCacheTag.Size, Color.FromArgb(150, 144, 80));
		    // The returned x is not needed here because nothing follows on this row.
		    if (mGeoCacheTag.IsOpenCache)
		    {
		        DrawRating(aGraphics, x, "Awesomeness", mGeoCacheTag.Awesomeness, Color.FromArgb(228, 142, 74));
		    }
		    // The row advance is one small-font line plus a gap.
		    aGraphics.TranslateTransform(0f, mSmallFontHeight + mLineGap);
		}

		/// <summary>
		/// Draws "label: " and the rating's field at x, and gives the x after them.
		/// </summary>
		private float DrawRating(Graphics aGraphics, float aX, string aLabel, float aRating, Color aColor)
		{
		    string label = aLabel + ": ";
		    float labelWidth = aGraphics.MeasureString(label, mSmallFont.Get()).Width;
		    aGraphics.DrawString(label, mSmallFont.Get(), Brushes.Black, aX, 0f);
		    // The field is as wide as "0.0", so every field has the same width and fits a
		    // one-decimal value.
		    float fieldWidth = aGraphics.MeasureString("0.0", mSmallFont.Get()).Width;
		    DrawRatingsField(aGraphics, aRating, new RectangleF(aX + labelWidth, 0f, fieldWidth, mSmallFontHeight), aColor);
		    // For example, x 0, label 0.8, field 0.3 and gap 0.05 return 1.15.
		    return aX + labelWidth + fieldWidth + mLineGap;
		}

		/// <summary>
		/// The details text: the short description, then the long one.
		/// </summary>
		private string GetDetailsString()
		{
		    // The strings are joined with no separator. The character indices stored in
		    // PageDetails_t point into this combined string, so it must come out the same for
		    // every page.
		    return mGeoCacheTag.ShortDescriptionString + mGeoCacheTag.LongDescriptionString;
		}

		/// <summary>
		/// "[", the log type's icon and name, "]", then the date and finders, on one line laid out by
		/// GetLogHeadingLayout; drawing then continues below it.
		/// </summary>
		private void DrawLogHeading(Graphics aGraphics, GeoCacheLogIntf_t aLog)
		{
		    // This is the same layout that CheckForSpace measured before this heading was allowed.
		    LogLayout_t layout = GetLogHeadingLayout(aGraphics, aLog);
		    Font font = mSmallFont.Get();
		    aGraphics.DrawString("[", font, Brushes.Black, layout.LeftBraceRect);
		    NativeInterop.IconData icon = null;
		    // get_Icon fills the holder through ref. The using block disposes it afterwards and
		    // skips it when it is null.
		    aLog.get_Icon(ref icon);
		    using (icon)
		    {
		        // The icon is drawn only when the layout gave it a non-empty rectangle.
		        if (icon != null && icon.Get() != null && !layout.LogIconRect.IsEmpty)
		        {
		            aGraphics.DrawImage(icon.Get(), layout.LogIconRect);
		        }
		    }
		    aGraphics.DrawString(aLog.Type, font, Brushes.Black, layout.TypeRect);
		    aGraphics.DrawString("]", font, Brushes.Black, layout.RightBraceRect);
		    aGraphics.DrawString(aLog.Date + " " + aLog.FinderNames, font, Brushes.Black, layout.DateNameRect);
		    // The heading is one line tall, so the log text starts on the line below it.
		    aGraphics.TranslateTransform(0f, layout.RegionRect.Height);
		}

		/// <summary>
		/// Managed release: the pages and the logs are let go before the fonts and images.
		/// </summary>
		private void Destruct()
		{
		    mPageDetailsStack.Clear();
		    mLogs = null;
		}

		/// <summary>
		/// Resumes at StartingLog. A log split across pages is finished first. After that, logs are
		/// taken in turn until one does not fit, the list ends, or mMaxLogsToPrint logs have been
		/// reached.
		/// </summary>
		private void DrawLogs(Graphics aGraphics, PageDetails_t aPageDetails)
		{
		    var index = aPageDetails.StartingLog;
		    // DrawPage calls this only when StartingLog is not -1, so the index is a real
		    // position.
		    var log = mLogs[index];

		    bool logHeadingPrinted = false;
		    bool logTextPrinted = false;
		    bool moveToNextLog = true;

		    // Determine if we need to continue printing for the log text that couldn't fit completely
		    // on the last page. If we do, do that. Otherwise go on to find the next log to print
		    if (aPageDetails.StartingLogCharacter != -1)
		    {
		        // The rest of the split log's text is measured from where the previous page
		        // stopped.
		        aPageDetails.NextPageStartingLogCharacter = Module1.MeasureString(aGraphics,
		                                                                          log.LogText,
		                                                                          mSmallFont.Get(),
		                                                                          aPageDetails.StartingLogCharacter);

		        // If this is -1, then we did not run out of space for measuring this string and we are done with this log
		        if (aPageDetails.NextPageStartingLogCharacter == -1)
		        {
		            // Marking both parts done makes the loop's first pass step past this log
		            // without drawing its heading again.
		            logHeadingPrinted = true;
		            logTextPrinted = true;
		        }
		        else
		        {
		            // The rest of this log's text goes on the next page
		            return;
		        }
		    }

		    while (true)
		    {
		        // The loop reads the log again because index moves after each finished log.
		        log = mLogs[index];

		        // A heading that does not fit leaves both flags false, which sends this log to the
		        // next page.
		        if (!logHeadingPrinted && CheckForSpace(aGraphics, log))
		        {
		            DrawLogHeading(aGraphics, log);
		            logHeadingPrinted = true;
		        }

		        if (logHeadingPrinted && !logTextPrinted)
		        {
		            // A fresh log's text is measured from character 0.
		            aPageDetails.NextPageStartingLogCharacter = Module1.MeasureString(aGraphics,
		                                                                              log.LogText,
		                                                                              mSmallFont.Get(),
		                                                                              0);

		            // A value other than -1 is where the next page resumes this log's text.
		            logTextPrinted = (aPageDetails.NextPageStartingLogCharacter == -1);
		        }

		        // if we have printed both log header and text, move on to the next one
		        if (logHeadingPrinted && logTextPrinted)
		        {
		            // move down the page to attempt to print the next log
		            aGraphics.TranslateTransform(0, mLineGap);

		            ++index;

		            // reset the flags to use 
		            logHeadingPrinted = false;
		            logTextPrinted = false;
		        }
		        else
		        {
		            // The next page starts at this log. NextPageStartingLogCharacter is -1 here
		            // when even the heading did not fit, so that page begins with the heading.
		            aPageDetails.NextPageStartingLog = index;
		            moveToNextLog = false;
		        }

		        // For example, with mMaxLogsToPrint 5 and 8 logs, the loop stops once index
		        // becomes 5.
		        if (index > (mMaxLogsToPrint - 1) || index > (mLogs.Count - 1))
		        {
		            // Leaving through break sets the next starting log to -1. Together with the
		            // other -1 fields, that makes IsLastPage true.
		            break;
		        }

		        if (!moveToNextLog)
		        {
		            // The page is full, and its Next* fields already say where to resume.
		            return;
		        }
		    }

		    // No more logs to print, so this is the last page of logs in the document
		    aPageDetails.NextPageStartingLog = -1;
		}

		private void DrawLine(System.Drawing.Graphics aGraphics)
		{
		    var p = new System.Drawing.PointF[2];
		    // In inch units, a width of 1/DpiX inch is one device pixel.
		    System.Drawing.Pen p1 = new Pen(System.Drawing.Color.Black, (float)(1.0 / aGraphics.DpiX));
		    p[1] = new PointF(mPageRect.Width, 0.0f);
		    p[0] = new PointF(0.0f, 0.0f);
		    aGraphics.DrawLine(p1, p[0], p[1]);
		    // The origin moves below the rule's width and a gap, so following content starts under
		    // the rule.
		    aGraphics.TranslateTransform(0.0f, (float)((double)1.0f / (double)aGraphics.DpiY + (double)mLineGap));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckForSpace(System.Drawing.Graphics aGraphics, GeoCacheLogIntf_t aLog)
		{
		    // ClipBounds is in world coordinates. Because the origin has been moved down as
		    // content was drawn, Bottom is the height left below the current origin.
		    var clipBounds = aGraphics.ClipBounds;
		    var logLayout = GetLogHeadingLayout(aGraphics, aLog);
		    var rectangleF = logLayout.RegionRect;

		    var push = clipBounds.Bottom;
		    var pop = rectangleF.Height + mLineGap;
		    // For example, 2.0 in left against a 0.2 heading plus a 0.1 gap fits. The heading is
		    // refused only when the space is equal or smaller.
		    var flag = push > pop;

		    return flag;
		}

		private void DrawRatingsField(Graphics aGraphics,
		                              float aRating,
		                              System.Drawing.RectangleF aRect,
		                              Color aColor)
		{
		    SolidBrush sldBrush = null;

		    // One brush is reused: it fills with the rating colour, then turns white for the
		    // number.
		    using (sldBrush = new SolidBrush(aColor))
		    {
		        aGraphics.FillRectangle(sldBrush, aRect);

		        sldBrush.Color = Color.White;
		        // N1 gives one decimal, so 3 becomes "3.0" and 2.5 becomes "2.5", using the
		        // current culture's separator.
		        var ratingString = string.Format("{0:N1}", aRating);

		        aGraphics.DrawString(ratingString, mSmallFont.Get(), sldBrush, aRect);
		    }
		}

		/// <summary>
		/// Lays out the pieces left to right on one line at y 0: "[", the icon, the type, "]", then
		/// the date and names.
		/// </summary>
		private LogLayout_t GetLogHeadingLayout(System.Drawing.Graphics aGraphics, GeoCacheLogIntf_t aLog)
		{
		    PointF pt = new PointF();
		    SizeF sz = new SizeF();
		    LogLayout_t logLayout = new LogLayout_t();

		    float height = mSmallFontHeight;
		    float x;

		    pt = new PointF(0, 0);

		    float width = aGraphics.MeasureString(@"[", mSmallFont.Get()).Width;
		    sz = new SizeF(width, height);

		    logLayout.LeftBraceRect = new RectangleF(pt, sz);

		    x = logLayout.LeftBraceRect.Width + 0; // padding

		    pt = new PointF(x, 0);

		    NativeInterop.IconData icon = null;
		    aLog.get_Icon(ref icon);
		    using (icon)
		    {
		        // With no image the icon gets a zero-size rectangle, and DrawLogHeading skips a
		        // zero-size icon.
		        if (icon.Get() != null)
		        {
		            float scaledIconHeight = (float)((double)icon.op_MemberSelection().Height / icon.op_MemberSelection().VerticalResolution);
		            float scaledIconWidth = (float)((double)icon.op_MemberSelection().Width / icon.op_MemberSelection().HorizontalResolution);
		            // For example, a 32 by 16 px icon at 96 dpi is 0.333 by 0.167 in. With a font
		            // height of 0.2, the factor is 1.2, so the icon becomes 0.4 wide and 0.2 high.
		            float scalingFactor = (float)((double)height / (double)scaledIconHeight);

		            sz = new SizeF((float)((double)scalingFactor * (double)scaledIconWidth), height);
		        }
		        else
		        {
		            sz = new SizeF(0f, 0f);
		        }

		        logLayout.LogIconRect = new RectangleF(pt, sz);

		        x = (float)((double)logLayout.LogIconRect.Width + (double)x);

		        pt = new PointF(x, 0);

		        width = aGraphics.MeasureString(aLog.Type, mSmallFont.Get()).Width;
		        sz = new SizeF(width, height);

		        logLayout.TypeRect = new RectangleF(pt, sz);

		        x = (float)((double)logLayout.TypeRect.Width + (double)x);

		        pt = new PointF(x, 0);

		        width = aGraphics.MeasureString(@"]", mSmallFont.Get()).Width;
		        sz = new SizeF(width, height);

		        logLayout.RightBraceRect = new RectangleF(pt, sz);

		        x = (float)((double)logLayout.RightBraceRect.Width + (double)x);

		        pt = new PointF(x, 0);

		        width = (float)((double)mPageRect.Width - ((double)logLayout.RightBraceRect.Width + (double)x));
		        sz = new SizeF(width, height);

		        logLayout.DateNameRect = new RectangleF(pt, sz);

		        // Set layout region for whole logstring

		        pt = new PointF(0, 0);
		        sz = new SizeF(mPageRect.Width, height);

		        // This single-line, full-width region is the height that CheckForSpace tests and
		        // that DrawLogHeading advances by.
		        logLayout.RegionRect = new RectangleF(pt, sz);
		    }

		    return logLayout;
		}

		private System.Drawing.Image TypeImage
		{
			get
			{
			    return Module1.GetCacheTypeImage(this.mGeoCacheTag.Type);
			}
		}

		private System.Drawing.Image DifficultyRatingsImage
		{
			get
			{
			    // The rating is converted with the current culture's float format before the image
			    // lookup.
			    float difficulty = mGeoCacheTag.Difficulty;

			    return Module1.GetRatingImage(difficulty.ToString());
			}
		}

		private System.Drawing.Image TerrainRatingsImage
		{
			get
			{
			    float terrain = mGeoCacheTag.Terrain;

			    return Module1.GetRatingImage(terrain.ToString());
			}
		}

		private System.Drawing.Image SizeRatingsImage
		{
			get
			{
			    return Module1.GetContainerSizeImage(mGeoCacheTag.Container);
			}
		}

		/// <summary>
		/// The nested finally blocks still dispose each later resource when an earlier Dispose
		/// throws. When disposing is false, nothing is released here.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		    if (disposing)
		    {
		        try
		        {
		            this.Destruct();
		        }
		        finally
		        {
		            try
		            {
		                ((IDisposable) this.mSmallFont).Dispose();
		            }
		            finally
		            {
		                try
		                {
		                    ((IDisposable) this.mLargeFont).Dispose();
		                }
		                finally
		                {
		                    try
		                    {
		                        ((IDisposable) this.mRatingsImage).Dispose();
		                    }
		                    finally
		                    {
		                        ((IDisposable) this.mDorlerenLogo).Dispose();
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

		private GeoCacheIntf_t mGeoCacheTag;
		private PrintProperties_t mPrintProperties;
		private System.Collections.Generic.IList<GeoCacheLogIntf_t> mLogs;
		/// <summary>
		/// The printable area in inches, relative to the page. PrintPage or DisplayPage sets it
		/// before each draw.
		/// </summary>
		private System.Drawing.RectangleF mPageRect;
		private Int32 mStartingPageNumber;
		private Int32 mMaxLogsToPrint;
		/// <summary>
		/// One entry per page reached in this job. The top entry is the current page.
		/// </summary>
		private System.Collections.Generic.Stack<PageDetails_t> mPageDetailsStack;
		private readonly NativeInterop.IconData mDorlerenLogo;
		private readonly NativeInterop.IconData mRatingsImage;
		/// <summary>
		/// An empty size means the image is drawn at a default size worked out from its pixels or
		/// from the font height.
		/// </summary>
		private System.Drawing.SizeF mDorlerenLogoSize;
		private System.Drawing.SizeF mTypeImageSize;
		private System.Drawing.SizeF mRatingsImageSize;
		private float mLargeFontSize;
		private float mSmallFontSize;
		private float mLargeFontHeight;
		private float mSmallFontHeight;
		private string mFontName;
		private readonly NativeInterop.FontHolder mLargeFont;
		private readonly NativeInterop.FontHolder mSmallFont;
		private float mGapBetweenLogoAndLine;
		private float mLineGap;

		/// <summary>
		/// -1 in any field means "none" or "finished". The Starting* fields describe where this
		/// page begins. The Next* fields are filled while drawing and become the Starting* fields
		/// of the next page.
		/// </summary>
		protected class PageDetails_t
		{
			public Int32 PageNumber
			{
				get
				{
				    return this.mPageNumber;
				}
				set
				{
				    this.mPageNumber = value;
				}
			}
			public Int32 StartingTextCharacter
			{
				get
				{
				    return this.mStartingTextCharacter;
				}
				set
				{
				    this.mStartingTextCharacter = value;
				}
			}
			public Int32 StartingLog
			{
				get
				{
				    return this.mStartingLog;
				}
				set
				{
				    this.mStartingLog = value;
				}
			}
			public Int32 NextPageStartingTextCharacter
			{
				get
				{
				    return this.mNextPageStartingTextCharacter;
				}
				set
				{
				    this.mNextPageStartingTextCharacter = value;
				}
			}
			public Int32 NextPageStartingLog
			{
				get
				{
				    return this.mNextPageStartingLog;
				}
				set
				{
				    this.mNextPageStartingLog = value;
				}
			}
			public Int32 StartingLogCharacter
			{
				get
				{
				    return this.mStartingLogCharacter;
				}
				set
				{
				    this.mStartingLogCharacter = value;
				}
			}
			public Int32 NextPageStartingLogCharacter
			{
				get
				{
				    return this.mNextPageStartingLogCharacter;
				}
				set
				{
				    this.mNextPageStartingLogCharacter = value;
				}
			}
			public bool IsLastPage
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    // The page is last only when nothing is left: no log, no details text and no
				    // partial log text.
				    return ((this.mNextPageStartingLog == -1) && (this.mNextPageStartingTextCharacter == -1)) && (this.mNextPageStartingLogCharacter == -1);
				}
			}
			public bool DetailsRemainingForNextPage
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    // Details text still remains to be printed on the next page.
				    return this.mNextPageStartingTextCharacter != -1;
				}
			}
			public bool HaveDetailsFromLastPage
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    // This page starts with details text, either from its beginning or partway
				    // through.
				    return this.mStartingTextCharacter != -1;
				}
			}
			public bool HaveLogsToPrint
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    // This page has a starting log to draw.
				    return this.mStartingLog != -1;
				}
			}

			public bool isFirstPage
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    // Tests the page number, so it depends on mStartingPageNumber.
				    return this.mPageNumber == 1;
				}
			}

			private Int32 mPageNumber;
			private Int32 mStartingTextCharacter;
			private Int32 mStartingLog;
			private Int32 mNextPageStartingTextCharacter;
			private Int32 mNextPageStartingLog;
			private Int32 mStartingLogCharacter;
			private Int32 mNextPageStartingLogCharacter;
		}

		protected class PreambleLayout_t
		{
			public System.Drawing.RectangleF RegionRect
			{
				get
				{
				    return this.mRegionRect;
				}
				set
				{
				    this.mRegionRect = value;
				}
			}
			public System.Drawing.RectangleF WarningMessageRect
			{
				get
				{
				    return this.mWarningMessageRect;
				}
				set
				{
				    this.mWarningMessageRect = value;
				}
			}
			public System.Drawing.RectangleF TypeImageRect
			{
				get
				{
				    return this.mTypeImageRect;
				}
				set
				{
				    this.mTypeImageRect = value;
				}
			}
			public System.Drawing.RectangleF NameRect
			{
				get
				{
				    return this.mNameRect;
				}
				set
				{
				    this.mNameRect = value;
				}
			}
			public System.Drawing.RectangleF TypeAndOwnerRect
			{
				get
				{
				    return this.mTypeAndOwnerRect;
				}
				set
				{
				    this.mTypeAndOwnerRect = value;
				}
			}
			public System.Drawing.RectangleF IDRect
			{
				get
				{
				    return this.mIDRect;
				}
				set
				{
				    this.mIDRect = value;
				}
			}
			public System.Drawing.RectangleF LocationRect
			{
				get
				{
				    return this.mLocationRect;
				}
				set
				{
				    this.mLocationRect = value;
				}
			}
			public string WarningMessage
			{
				get
				{
				    return this.mWarningMessage;
				}
				set
				{
				    this.mWarningMessage = value;
				}
			}
			public bool ShowWarning
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    return this.mShowWarning;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
				    this.mShowWarning = value;
				}
			}


			private System.Drawing.RectangleF mRegionRect;
			private System.Drawing.RectangleF mWarningMessageRect;
			private System.Drawing.RectangleF mTypeImageRect;
			private System.Drawing.RectangleF mNameRect;
			private System.Drawing.RectangleF mTypeAndOwnerRect;
			private System.Drawing.RectangleF mIDRect;
			private System.Drawing.RectangleF mLocationRect;
			private string mWarningMessage;
			private bool mShowWarning;
		}

		protected class RatingsLayout_t
		{
			public System.Drawing.RectangleF RegionRect
			{
				get
				{
				    return this.mRegionRect;
				}
				set
				{
				    this.mRegionRect = value;
				}
			}
			public System.Drawing.RectangleF RatingsImageRect
			{
				get
				{
				    return this.mRatingsImageRect;
				}
				set
				{
				    this.mRatingsImageRect = value;
				}
			}
			public System.Drawing.RectangleF DifficultyRect
			{
				get
				{
				    return this.mDifficultyRect;
				}
				set
				{
				    this.mDifficultyRect = value;
				}
			}
			public System.Drawing.RectangleF DifficultyRatingRect
			{
				get
				{
				    return this.mDifficultyRatingRect;
				}
				set
				{
				    this.mDifficultyRatingRect = value;
				}
			}
			public System.Drawing.RectangleF SizeRect
			{
				get
				{
				    return this.mSizeRect;
				}
				set
				{
				    this.mSizeRect = value;
				}
			}
			public System.Drawing.RectangleF SizeRatingRect
			{
				get
				{
				    return this.mSizeRatingRect;
				}
				set
				{
				    this.mSizeRatingRect = value;
				}
			}
			public System.Drawing.RectangleF TerrainRect
			{
				get
				{
				    return this.mTerrainRect;
				}
				set
				{
				    this.mTerrainRect = value;
				}
			}
			public System.Drawing.RectangleF TerrainRatingRect
			{
				get
				{
				    return this.mTerrainRatingRect;
				}
				set
				{
				    this.mTerrainRatingRect = value;
				}
			}
			public System.Drawing.RectangleF AwesomenessRect
			{
				get
				{
				    return this.mAwesomenessRect;
				}
				set
				{
				    this.mAwesomenessRect = value;
				}
			}
			public System.Drawing.RectangleF AwesomenessRatingRect
			{
				get
				{
				    return this.mAwesomenessRatingRect;
				}
				set
				{
				    this.mAwesomenessRatingRect = value;
				}
			}
			public bool DrawAsOpenCache
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
				    return this.mDrawAsOpenCache;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
				    this.mDrawAsOpenCache = value;
				}
			}


			private System.Drawing.RectangleF mRegionRect;
			private System.Drawing.RectangleF mRatingsImageRect;
			private System.Drawing.RectangleF mDifficultyRect;
			private System.Drawing.RectangleF mDifficultyRatingRect;
			private System.Drawing.RectangleF mSizeRect;
			private System.Drawing.RectangleF mSizeRatingRect;
			private System.Drawing.RectangleF mTerrainRect;
			private System.Drawing.RectangleF mTerrainRatingRect;
			private System.Drawing.RectangleF mAwesomenessRect;
			private System.Drawing.RectangleF mAwesomenessRatingRect;
			private bool mDrawAsOpenCache;
		}

		/// <summary>
		/// Filled by GetLogHeadingLayout. Every rectangle sits at y 0 relative to the current
		/// origin.
		/// </summary>
		protected class LogLayout_t
		{
			public System.Drawing.RectangleF RegionRect
			{
				get
				{
				    return this.mRegionRect;
				}
				set
				{
				    this.mRegionRect = value;
				}
			}
			public System.Drawing.RectangleF LogIconRect
			{
				get
				{
				    return this.mLogIconRect;
				}
				set
				{
				    this.mLogIconRect = value;
				}
			}
			public System.Drawing.RectangleF LeftBraceRect
			{
				get
				{
				    return this.mLeftBraceRect;
				}
				set
				{
				    this.mLeftBraceRect = value;
				}
			}
			public System.Drawing.RectangleF RightBraceRect
			{
				get
				{
				    return this.mRightBraceRect;
				}
				set
				{
				    this.mRightBraceRect = value;
				}
			}
			public System.Drawing.RectangleF TypeRect
			{
				get
				{
				    return this.mTypeRect;
				}
				set
				{
				    this.mTypeRect = value;
				}
			}
			public System.Drawing.RectangleF DateNameRect
			{
				get
				{
				    return this.mDateNameRect;
				}
				set
				{
				    this.mDateNameRect = value;
				}
			}

			private System.Drawing.RectangleF mRegionRect;
			private System.Drawing.RectangleF mLogIconRect;
			private System.Drawing.RectangleF mLeftBraceRect;
			private System.Drawing.RectangleF mRightBraceRect;
			private System.Drawing.RectangleF mTypeRect;
			private System.Drawing.RectangleF mDateNameRect;
		}
	}
}
