using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
	/// <summary>
	/// What a print job shows and how its pages are set up: the printer and page settings, the
	/// map's page layout (columns by rows) with the overlap between pages, and the elements to
	/// print. Starts from the saved print options; Save writes them back.
	/// </summary>
	internal class PrintProperties_t
	{
		private readonly PrintOptions_t mOptions = new PrintOptions_t();
		private PrinterSettings mPrinterSettings;
		private PageSettings mPageSettings;
		private Size mPageLayout;
		private Margins mOverlapMargins;

		public PrintProperties_t()
		{
			mPrinterSettings = new PrinterSettings();
			mPageSettings = (PageSettings)mPrinterSettings.DefaultPageSettings.Clone();
			mPageSettings.Landscape = !mOptions.PortraitOrientation;
			mPageSettings.Margins = new Margins(mOptions.MarginLeft, mOptions.MarginRight, mOptions.MarginTop, mOptions.MarginBottom);
			mPageLayout = new Size(System.Math.Max(1, mOptions.PageLayoutColumns), System.Math.Max(1, mOptions.PageLayoutRows));
			mOverlapMargins = new Margins(mOptions.PageOverlapMarginLeft, mOptions.PageOverlapMarginRight, mOptions.PageOverlapMarginTop, mOptions.PageOverlapMarginBottom);
			ShowMap = mOptions.ShowMap;
			ShowGrid = mOptions.ShowGrid;
			ShowMinimap = mOptions.ShowMinimap;
			ShowFindResults = mOptions.ShowFindResults;
			ShowScale = mOptions.ShowScale;
			ShowMagneticVariation = mOptions.ShowMagneticVariation;
			ShowProfile = mOptions.ShowProfile;
			ShowStatistics = mOptions.ShowStatistics;
			ShowDirections = mOptions.ShowDirections;
			ShowNotes = mOptions.ShowNotes;
			ShowHints = mOptions.ShowHints;
			ShowLogs = mOptions.ShowLogs;
			MultipageAllowed = true;
		}

		public PrinterSettings PrinterSettings
		{
			get { return mPrinterSettings; }
			set
			{
				mPrinterSettings = value;
				mPageSettings.PrinterSettings = value;
			}
		}

		public PageSettings PageSettings
		{
			get { return mPageSettings; }
			set { mPageSettings = value; }
		}

		/// <summary>Pages across (Width) and down (Height) that the map spreads over.</summary>
		public Size PageLayout
		{
			get { return mPageLayout; }
			set { mPageLayout = value; }
		}

		/// <summary>How far, in hundredths of an inch, each map page reaches into its neighbours.</summary>
		public Margins OverlapMargins
		{
			get { return mOverlapMargins; }
		}

		public bool MultipageAllowed { get; set; }
		public bool GeocachePresent { get; set; }
		public bool AreLogsPresent { get; set; }
		public bool CanProfileBeShown { get; set; }
		public bool ShowMap { get; set; }
		public bool ShowGrid { get; set; }
		public bool ShowMinimap { get; set; }
		public bool ShowFindResults { get; set; }
		public bool ShowScale { get; set; }
		public bool ShowMagneticVariation { get; set; }
		public bool ShowProfile { get; set; }
		public bool ShowStatistics { get; set; }
		public bool ShowDirections { get; set; }
		public bool ShowNotes { get; set; }
		public bool ShowHints { get; set; }
		public bool ShowLogs { get; set; }

		/// <summary>The area inside the page margins, in hundredths of an inch.</summary>
		public Size PrintableSize
		{
			get
			{
				Rectangle vBounds = mPageSettings.Bounds;
				Margins vMargins = mPageSettings.Margins;
				return new Size(vBounds.Width - vMargins.Left - vMargins.Right, vBounds.Height - vMargins.Top - vMargins.Bottom);
			}
		}

		/// <summary>The largest size with the page's proportions that fits in aSize.</summary>
		public SizeF CalculateScaledPageAreaSize(Size aSize)
		{
			Rectangle vBounds = mPageSettings.Bounds;
			return Module1.FitSizeToRatio(new SizeF(aSize), (float)vBounds.Width / (float)vBounds.Height);
		}

		public void Save()
		{
			mOptions.PortraitOrientation = !mPageSettings.Landscape;
			mOptions.MarginLeft = mPageSettings.Margins.Left;
			mOptions.MarginRight = mPageSettings.Margins.Right;
			mOptions.MarginTop = mPageSettings.Margins.Top;
			mOptions.MarginBottom = mPageSettings.Margins.Bottom;
			mOptions.PageLayoutColumns = mPageLayout.Width;
			mOptions.PageLayoutRows = mPageLayout.Height;
			mOptions.PageOverlapMarginLeft = mOverlapMargins.Left;
			mOptions.PageOverlapMarginRight = mOverlapMargins.Right;
			mOptions.PageOverlapMarginTop = mOverlapMargins.Top;
			mOptions.PageOverlapMarginBottom = mOverlapMargins.Bottom;
			mOptions.ShowMap = ShowMap;
			mOptions.ShowGrid = ShowGrid;
			mOptions.ShowMinimap = ShowMinimap;
			mOptions.ShowFindResults = ShowFindResults;
			mOptions.ShowScale = ShowScale;
			mOptions.ShowMagneticVariation = ShowMagneticVariation;
			mOptions.ShowProfile = ShowProfile;
			mOptions.ShowStatistics = ShowStatistics;
			mOptions.ShowDirections = ShowDirections;
			mOptions.ShowNotes = ShowNotes;
			mOptions.ShowHints = ShowHints;
			mOptions.ShowLogs = ShowLogs;
			mOptions.Save();
		}
	}
}
