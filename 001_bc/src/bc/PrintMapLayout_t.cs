using System;
using System.Drawing;
using System.Drawing.Printing;

namespace bc
{
	/// <summary>
	/// Spreads the printed map over the page layout's columns and rows. Each page prints the area
	/// inside its margins; neighbouring pages share the overlap margins. Positions on the map are
	/// in inches from its top-left corner, and the map image's resolution is set so that its
	/// pixels per inch match.
	/// </summary>
	internal class PrintMapLayout_t : IDisposable
	{
		/// <summary>One printed page of the map.</summary>
		internal class MapPage_t
		{
			private readonly Margins mMargins;
			private readonly RectangleF mMapPortionRect;
			private readonly RectangleF mMapRect;

			public MapPage_t(Margins aMargins, RectangleF aMapPortionRect, RectangleF aMapRect)
			{
				mMargins = aMargins;
				mMapPortionRect = aMapPortionRect;
				mMapRect = aMapRect;
			}

			/// <summary>The page's margins, in hundredths of an inch.</summary>
			public Margins Margins
			{
				get { return mMargins; }
			}

			/// <summary>The part of the map this page shows, in inches on the map.</summary>
			public RectangleF MapPortionRect
			{
				get { return mMapPortionRect; }
			}

			/// <summary>Where that part goes on the page, in inches from the page's corner.</summary>
			public RectangleF MapRect
			{
				get { return mMapRect; }
			}
		}

		private readonly PrintProperties_t mProperties;
		private Bitmap mMapImage;
		private Bitmap mPageBoundaryImage;

		public PrintMapLayout_t(PrintProperties_t aProperties)
		{
			mProperties = aProperties;
		}

		/// <summary>The page's printable size in inches.</summary>
		private SizeF PageAreaSize
		{
			get
			{
				Size vSize = mProperties.PrintableSize;
				return new SizeF(vSize.Width / 100f, vSize.Height / 100f);
			}
		}

		/// <summary>The distance, in inches, from one page's map portion to the next one's.</summary>
		private SizeF PageStep
		{
			get
			{
				SizeF vPage = PageAreaSize;
				Margins vOverlap = mProperties.OverlapMargins;
				Size vLayout = mProperties.PageLayout;
				float vOverlapX = vLayout.Width > 1 ? (vOverlap.Left + vOverlap.Right) / 100f : 0f;
				float vOverlapY = vLayout.Height > 1 ? (vOverlap.Top + vOverlap.Bottom) / 100f : 0f;
				return new SizeF(vPage.Width - vOverlapX, vPage.Height - vOverlapY);
			}
		}

		/// <summary>The whole map's size in inches over all pages.</summary>
		public SizeF MapAreaSize
		{
			get
			{
				SizeF vPage = PageAreaSize;
				SizeF vStep = PageStep;
				Size vLayout = mProperties.PageLayout;
				return new SizeF((vLayout.Width - 1) * vStep.Width + vPage.Width, (vLayout.Height - 1) * vStep.Height + vPage.Height);
			}
		}

		public int NumberOfPages
		{
			get
			{
				if (!mProperties.ShowMap || mMapImage == null)
				{
					return 0;
				}
				return mProperties.PageLayout.Width * mProperties.PageLayout.Height;
			}
		}

		/// <summary>Pages run across each row, then down.</summary>
		public MapPage_t GetMapPage(int aPageNumber)
		{
			int vColumns = mProperties.PageLayout.Width;
			int vColumn = aPageNumber % vColumns;
			int vRow = aPageNumber / vColumns;
			SizeF vPage = PageAreaSize;
			SizeF vStep = PageStep;
			Margins vMargins = mProperties.PageSettings.Margins;
			RectangleF vPortion = new RectangleF(vColumn * vStep.Width, vRow * vStep.Height, vPage.Width, vPage.Height);
			RectangleF vMapRect = new RectangleF(vMargins.Left / 100f, vMargins.Top / 100f, vPage.Width, vPage.Height);
			return new MapPage_t((Margins)vMargins.Clone(), vPortion, vMapRect);
		}

		/// <summary>The map as printed, null until the map controller hands one over.</summary>
		public Bitmap MapImage
		{
			get { return mMapImage; }
			set
			{
				if (mMapImage != null && mMapImage != value)
				{
					mMapImage.Dispose();
				}
				mMapImage = value;
				Refresh();
			}
		}

		/// <summary>
		/// The page outlines drawn over the map image at its size, null while there is one page or
		/// no map.
		/// </summary>
		public Bitmap PageBoundaryImage
		{
			get { return mPageBoundaryImage; }
		}

		/// <summary>Sets the map's resolution and redraws the page outlines after a layout change.</summary>
		public void Refresh()
		{
			if (mPageBoundaryImage != null)
			{
				mPageBoundaryImage.Dispose();
				mPageBoundaryImage = null;
			}
			if (mMapImage == null)
			{
				return;
			}
			SizeF vArea = MapAreaSize;
			if (vArea.Width > 0 && vArea.Height > 0)
			{
				mMapImage.SetResolution(mMapImage.Width / vArea.Width, mMapImage.Height / vArea.Height);
			}
			int vPages = mProperties.PageLayout.Width * mProperties.PageLayout.Height;
			if (vPages < 2)
			{
				return;
			}
			mPageBoundaryImage = new Bitmap(mMapImage.Width, mMapImage.Height);
			using (Graphics vGraphics = Graphics.FromImage(mPageBoundaryImage))
			using (Pen vPen = new Pen(Color.Red, 2f))
			{
				for (int vPage = 0; vPage < vPages; vPage++)
				{
					RectangleF vPortion = GetMapPage(vPage).MapPortionRect;
					vGraphics.DrawRectangle(vPen,
						vPortion.X * mMapImage.HorizontalResolution,
						vPortion.Y * mMapImage.VerticalResolution,
						vPortion.Width * mMapImage.HorizontalResolution - 1,
						vPortion.Height * mMapImage.VerticalResolution - 1);
				}
			}
		}

		public void Dispose()
		{
			MapImage = null;
		}
	}
}
