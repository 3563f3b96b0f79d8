using System;
using System.Drawing;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The map and the overview map that print setup shows and prints: both centred on the area
	/// to print, each at its own zoom level, rendered by the map engine into its print canvas.
	/// The main map can be panned; a pan or zoom renders again and raises MapChanged.
	/// </summary>
	internal unsafe class PrintMapController_t : IDisposable
	{
		public delegate void EventHandler_t();

		/// <summary>The zoom levels the print maps step through, detailed at the top.</summary>
		private const uint mcMinZoomLevel = 0;
		private const uint mcMaxZoomLevel = 23;
		private const uint mcStartZoomLevel = 12;
		/// <summary>The overview starts this many levels further out than the map.</summary>
		private const uint mcMinimapZoomOffset = 4;
		private const int mcMinimapSize = 150;

		private readonly MapImageHandle mMapCanvasHandle;
		private readonly MinimapImageHandle mMinimapCanvasHandle;
		private readonly PrintCanvasMapImage_t* mMapCanvas;
		private readonly PrintCanvasMinimapImage_t* mMinimapCanvas;
		private readonly geo.Position_t* mCenter;
		private readonly gdi.Rect_t* mExtents;
		private uint mMapZoomLevel = mcStartZoomLevel;
		private uint mMinimapZoomLevel = mcStartZoomLevel - mcMinimapZoomOffset;
		private Size mMapSize = new Size(1000, 1000);
		private Point mMapOffset;
		private Gdiplus.Bitmap* mMapImage;
		private Gdiplus.Bitmap* mMinimapImage;

		public event EventHandler_t MapChanged;
		public event EventHandler_t MinimapChanged;

		public PrintMapController_t()
		{
			mMapCanvas = Module1.CreatePrintMapImage();
			mMinimapCanvas = Module1.CreatePrintMinimapImage();
			mMapCanvasHandle = new MapImageHandle(mMapCanvas);
			mMinimapCanvasHandle = new MinimapImageHandle(mMinimapCanvas);
			mCenter = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			*(long*)mCenter = 0;
			mExtents = (gdi.Rect_t*)Module1.@new((uint)sizeof(gdi.Rect_t));
		}

		/// <summary>The area to print: both maps centre on it.</summary>
		public Geometry.Box_t* BoundingBox
		{
			set
			{
				*mCenter = *Module1.GetBoxCenter(value);
				mMapOffset = Point.Empty;
				InvalidateMap();
				InvalidateMinimap();
			}
		}

		/// <summary>The main map's size in pixels, from the page layout.</summary>
		public Size MapSize
		{
			get { return mMapSize; }
			set
			{
				if (mMapSize != value)
				{
					mMapSize = value;
					InvalidateMap();
				}
			}
		}

		public bool CanMapZoomIn
		{
			get { return mMapZoomLevel > mcMinZoomLevel; }
		}

		public bool CanMapZoomOut
		{
			get { return mMapZoomLevel < mcMaxZoomLevel; }
		}

		public bool CanMinimapZoomIn
		{
			get { return mMinimapZoomLevel > mcMinZoomLevel; }
		}

		public bool CanMinimapZoomOut
		{
			get { return mMinimapZoomLevel < mcMaxZoomLevel; }
		}

		public void ZoomMapIn()
		{
			if (CanMapZoomIn)
			{
				mMapZoomLevel--;
				InvalidateMap();
			}
		}

		public void ZoomMapOut()
		{
			if (CanMapZoomOut)
			{
				mMapZoomLevel++;
				InvalidateMap();
			}
		}

		public void ZoomMinimapIn()
		{
			if (CanMinimapZoomIn)
			{
				mMinimapZoomLevel--;
				InvalidateMinimap();
			}
		}

		public void ZoomMinimapOut()
		{
			if (CanMinimapZoomOut)
			{
				mMinimapZoomLevel++;
				InvalidateMinimap();
			}
		}

		/// <summary>Moves the map's content by aDelta map pixels (dragging right shows what lies left).</summary>
		public void PanMap(Size aDelta)
		{
			mMapOffset = mMapOffset - aDelta;
			InvalidateMap();
		}

		/// <summary>The main map, rendered again after a change.</summary>
		public Gdiplus.Bitmap* GetMapImage()
		{
			if (mMapImage == null)
			{
				Module1.CopyRectangleToNative(mExtents, new RectangleF(mMapOffset.X, mMapOffset.Y, mMapSize.Width, mMapSize.Height));
				mMapImage = Module1.RenderMapImage(mMapCanvas, mCenter, mExtents, mMapZoomLevel);
			}
			return mMapImage;
		}

		public Gdiplus.Bitmap* GetMinimapImage()
		{
			if (mMinimapImage == null)
			{
				Module1.CopyRectangleToNative(mExtents, new RectangleF(0, 0, mcMinimapSize, mcMinimapSize));
				mMinimapImage = Module1.RenderMinimapImage(mMinimapCanvas, mCenter, mExtents, mMinimapZoomLevel);
			}
			return mMinimapImage;
		}

		/// <summary>The main map copied into a managed bitmap of its pixel size, for printing.</summary>
		public Bitmap CreateMapBitmap()
		{
			Bitmap vBitmap = new Bitmap(Math.Max(1, mMapSize.Width), Math.Max(1, mMapSize.Height));
			using (Graphics vGraphics = Graphics.FromImage(vBitmap))
			{
				vGraphics.Clear(Color.White);
				Module1.DrawImageScaled(vGraphics, (Gdiplus.Image*)GetMapImage(), new Rectangle(Point.Empty, vBitmap.Size));
			}
			return vBitmap;
		}

		private void InvalidateMap()
		{
			mMapImage = null;
			EventHandler_t vHandler = MapChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		private void InvalidateMinimap()
		{
			mMinimapImage = null;
			EventHandler_t vHandler = MinimapChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		public void Dispose()
		{
			mMapCanvasHandle.Dispose();
			mMinimapCanvasHandle.Dispose();
			Module1.delete((int)mCenter);
			Module1.delete((int)mExtents);
		}
	}
}
