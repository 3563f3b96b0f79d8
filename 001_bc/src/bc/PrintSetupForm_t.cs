/*
 * Shows a print setup dialog with a map preview in one of two modes: scaled to fit the panel, or
 * at actual size with a pannable view and a small overview inset. Each mode change sets
 * mIsFullSize and then calls PerformLayout on mMapImagePanel. That raises its Layout event, whose
 * handler enables the matching buttons and places the controls for that mode. Controller events
 * for page layout, map and minimap changes trigger repaints and refresh the zoom buttons, and
 * button clicks are passed to the controller. Panning with the hand tool moves the local view
 * origin in actual-size mode, but in fit mode only a finished pan is sent to the controller.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class PrintSetupForm_t : BaseAppForm_t
	{
		/// <summary>
		/// Supplies the map and minimap images, scaled sizes, printer name and print actions; this
		/// form subscribes to its events in the constructor.
		/// </summary>
		private PrintSetupController_t mController = default(PrintSetupController_t);
		
		/// <summary>
		/// Remains null until after InitializeComponent, so the layout methods check for null to
		/// cover any layout pass before it is assigned.
		/// </summary>
		private PrintHandTool_t mHandTool = default(PrintHandTool_t);
		
		/// <summary>
		/// False means the map is scaled to fit the panel; true means it is drawn unscaled and can
		/// be panned.
		/// </summary>
		private bool mIsFullSize = default(bool);
		
		/// <summary>
		/// In actual-size mode, the map pixel drawn at the view's top-left corner; both coordinates
		/// are kept non-negative.
		/// </summary>
		private Point mFullImageOrigin = default(Point);
		
		public PrintSetupForm_t(System.Windows.Forms.Form aOwner, PrintSetupController_t aController)
			: base(aOwner)
		{
			// Assigned before InitializeComponent because the layout and paint handlers wired
			// there read from the controller.
			this.mController = aController;
			this.mHandTool = null;
			this.mIsFullSize = false;
			this.InitializeComponent();
			// Needs the picture box that InitializeComponent creates, so it must be built after
			// that call.
			this.mHandTool = new PrintHandTool_t(this.mMapImage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.AdjustFormSize();
			this.mHandTool.ControlPanned += new PrintHandTool_t.PanHandler_t(this.HandlePanning);
			this.mController.PageLayoutChanged += new PrintSetupController_t.EventHandler_t(this.HandlePageLayoutChanged);
			this.mController.MapController.MapChanged += new PrintMapController_t.EventHandler_t(this.HandleMapChanged);
			this.mController.MapController.MinimapChanged += new PrintMapController_t.EventHandler_t(this.HandleMinimapChanged);
			this.SetupToolstripButtons();
			// Called once directly so the initial layout, printer label and zoom-button states are
			// set without waiting for a controller event.
			this.HandlePageLayoutChanged();
		}
		
		private void SetupMapAreaFullSize()
		{
			// Setting the flag before PerformLayout matters, because the resulting Layout handler
			// reads it to choose the mode.
			this.mIsFullSize = true;
			this.mMapImagePanel.PerformLayout();
		}
		
		private void SetupMapAreaToFit()
		{
			this.mIsFullSize = false;
			this.mMapImagePanel.PerformLayout();
		}
		
		private void SetupToolstripButtons()
		{
			this.mToolStrip.SuspendLayout();
			// The ImageList must be set before the buttons are configured by key; the keys match
			// the names given to mImageList in the designer file.
			this.mToolStrip.ImageList = this.mImageList;
			Module1.ConfigureImageButton(this.mFitToScreenButton, "FitToScreen");
			Module1.ConfigureImageButton(this.mActualSizeButton, "ActualSize");
			Module1.ConfigureImageButton(this.mZoomInButton, "ZoomIn");
			Module1.ConfigureImageButton(this.mZoomOutButton, "ZoomOut");
			Module1.ConfigureImageButton(this.mPageSetupButton, "PrintSetup");
			Module1.ConfigureImageButton(this.mPrinterSetupButton, "Print");
			this.mToolStrip.ResumeLayout(false);
			this.mToolStrip.PerformLayout();
		}
		
		/// <summary>
		/// In actual-size mode the hand tool sends intermediate points, so the view follows the
		/// drag live; in fit mode only the final delta and view size reach the controller.
		/// </summary>
		private void HandlePanning(Size aDelta, bool aIsFinal)
		{
			if (this.mIsFullSize)
			{
				this.ChangeFullImageOrigin(aDelta);
			}
			else if (aIsFinal)
			{
				Size viewSize = this.mMapImage.ClientSize;
				this.mController.PanMainMap(aDelta, viewSize);
			}
		}
		
		private void ChangeFullImageOrigin(Size aDelta)
		{
			// Subtracting makes the image follow the cursor: from origin (100,50), a drag of
			// (30,0) gives (70,50). Only the lower bound is clamped here, because the map size is
			// first known at paint time.
			this.mFullImageOrigin = this.mFullImageOrigin - aDelta;
			if (this.mFullImageOrigin.X < 0)
			{
				this.mFullImageOrigin.X = 0;
			}
			if (this.mFullImageOrigin.Y < 0)
			{
				this.mFullImageOrigin.Y = 0;
			}
			// Repaints the panel and its children, including the overview inset that shades the
			// visible area.
			this.mMapImagePanel.Refresh();
		}
		
		/// <summary>
		/// Clamps the upper bound. For example, with a view 400 wide, a map 1000 wide and X 700,
		/// the sum 1100 exceeds 1000, so X becomes 600. With a map 300 wide, 300-400 gives -100,
		/// which is then raised to 0.
		/// </summary>
		private void AdjustFullImageOrigin(Size aSize, Size aMapSize)
		{
			int originX = this.mFullImageOrigin.X;
			if (aSize.Width + this.mFullImageOrigin.X > aMapSize.Width)
			{
				originX = aMapSize.Width - aSize.Width;
			}
			int originY = this.mFullImageOrigin.Y;
			if (aSize.Height + this.mFullImageOrigin.Y > aMapSize.Height)
			{
				originY = aMapSize.Height - aSize.Height;
			}
			this.mFullImageOrigin.X = originX >= 0 ? originX : 0;
			this.mFullImageOrigin.Y = originY >= 0 ? originY : 0;
		}
		
		private void ClearLayoutFullSize()
		{
			this.mFullImageMinimap.Visible = false;
			this.mFullImageMinimapPanel.Visible = false;
		}
		
		private void DoLayoutFullSize()
		{
			this.mMapImage.Dock = DockStyle.Fill;
			// The inset gets the controller's scaled map size within a 150x150 box and sits 10 px
			// from the panel's bottom-right corner; its frame panel extends 10 px beyond it on
			// each side.
			SizeF minimapSize = this.mController.CalculateScaledMapAreaSize(new Size(150, 150));
			Size panelSize = this.mMapImagePanel.Size;
			this.mFullImageMinimap.SuspendLayout();
			this.mFullImageMinimap.Height = (int)minimapSize.Height;
			this.mFullImageMinimap.Width = (int)minimapSize.Width;
			this.mFullImageMinimap.Left = panelSize.Width - 10 - this.mFullImageMinimap.Width;
			this.mFullImageMinimap.Top = panelSize.Height - 10 - this.mFullImageMinimap.Height;
			this.mFullImageMinimap.Visible = true;
			this.mFullImageMinimap.ResumeLayout();
			this.mFullImageMinimapPanel.SuspendLayout();
			this.mFullImageMinimapPanel.Visible = true;
			this.mFullImageMinimapPanel.Height = this.mFullImageMinimap.Height + 20;
			this.mFullImageMinimapPanel.Width = this.mFullImageMinimap.Width + 20;
			this.mFullImageMinimapPanel.Left = this.mFullImageMinimap.Left - 10;
			this.mFullImageMinimapPanel.Top = this.mFullImageMinimap.Top - 10;
			this.mFullImageMinimapPanel.ResumeLayout();
			if (this.mHandTool != null)
			{
				// Intermediate points are turned on so panning updates mFullImageOrigin while
				// dragging.
				this.mHandTool.SendIntermediatePoints = true;
			}
		}
		
		private void ClearLayoutSizeToFit()
		{
			this.mMinimapPanel.Visible = false;
		}
		
		private void DoLayoutSizeToFit()
		{
			Rectangle panelArea = this.mMapImagePanel.ClientRectangle;
			Size panelSize = this.mMapImagePanel.ClientSize;
			// The map control gets the scaled size for the panel and is centred in it: with a
			// 600x400 panel and a 500x400 map, Top is 0 and Left is 50.
			SizeF mapSize = this.mController.CalculateScaledMapAreaSize(panelSize);
			this.mMapImage.SuspendLayout();
			this.mMapImage.Dock = DockStyle.None;
			this.mMapImage.Height = (int)mapSize.Height;
			this.mMapImage.Width = (int)mapSize.Width;
			this.mMapImage.Top = (panelSize.Height - this.mMapImage.Height) / 2;
			this.mMapImage.Left = (panelSize.Width - this.mMapImage.Width) / 2;
			this.mMapImage.ResumeLayout();
			this.mMinimapPanel.SuspendLayout();
			this.mMinimapPanel.Visible = true;
			// Pins the minimap panel to the bottom-right corner of the map panel.
			this.mMinimapPanel.Left = panelArea.Right - this.mMinimapPanel.Width;
			this.mMinimapPanel.Top = panelArea.Bottom - this.mMinimapPanel.Height;
			this.mMinimapPanel.ResumeLayout();
			if (this.mHandTool != null)
			{
				// Only the final pan point is sent, so the controller is asked to move the map
				// once per drag.
				this.mHandTool.SendIntermediatePoints = false;
			}
		}
		
		private void SetZoomButtons()
		{
			PrintMapController_t mapController = this.mController.MapController;
			// Because this runs after PerformLayout in HandlePageLayoutChanged, these controller
			// limits replace the mode-based zoom states set by the Layout handler.
			this.mZoomInButton.Enabled = mapController.CanMapZoomIn;
			this.mZoomOutButton.Enabled = mapController.CanMapZoomOut;
			this.mMinimapZoomInButton.Enabled = mapController.CanMinimapZoomIn;
			this.mMinimapZoomOutButton.Enabled = mapController.CanMinimapZoomOut;
		}
		
		private void HandlePageLayoutChanged()
		{
			this.mMapImagePanel.PerformLayout();
			this.mMapImagePanel.Refresh();
			this.mMinimapPanel.Refresh();
			this.mCurrentPrinterName.Text = this.mController.PrinterName;
			this.SetZoomButtons();
		}
		
		private void HandleMapImagePanelLayoutChanged(object sender, LayoutEventArgs e)
		{
			// Each mode disables its own mode button and enables the other; main-map zoom is off
			// in actual-size mode.
			this.mZoomInButton.Enabled = !this.mIsFullSize;
			this.mZoomOutButton.Enabled = !this.mIsFullSize;
			this.mFitToScreenButton.Enabled = this.mIsFullSize;
			this.mActualSizeButton.Enabled = !this.mIsFullSize;
			// Hides the other mode's overlay before laying out the current one, so only one
			// overlay is visible.
			if (this.mIsFullSize)
			{
				this.ClearLayoutSizeToFit();
				this.DoLayoutFullSize();
			}
			else
			{
				this.ClearLayoutFullSize();
				this.DoLayoutSizeToFit();
			}
			// Passing true also invalidates child controls, so the map and both overlays repaint.
			this.mMapImagePanel.Invalidate(true);
		}
		
		private unsafe void HandleMapPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Gdiplus.Bitmap* mapImage = this.mController.MapController.GetMapImage();
			Bitmap pageBoundary = this.mController.MapLayout.PageBoundaryImage;
			if (this.mIsFullSize)
			{
				Size mapSize = Module1.GetImageSize(graphics, (Gdiplus.Image*)mapImage);
				Size viewSize = this.mMapImage.ClientRectangle.Size;
				// The origin is clamped against the current map size before drawing, so a zoom
				// that shrinks the map cannot leave blank space past its edge.
				this.AdjustFullImageOrigin(viewSize, mapSize);
				Module1.DrawImageUnscaled(graphics, (Gdiplus.Image*)mapImage, -this.mFullImageOrigin.X, -this.mFullImageOrigin.Y);
				if (pageBoundary != null)
				{
					// The page boundary overlay uses the same offset, or the same rectangle in fit
					// mode, so it stays aligned with the map.
					graphics.DrawImageUnscaled(pageBoundary, -this.mFullImageOrigin.X, -this.mFullImageOrigin.Y);
				}
			}
			else
			{
				Module1.DrawImageScaled(graphics, (Gdiplus.Image*)mapImage, this.mMapImage.ClientRectangle);
				if (pageBoundary != null)
				{
					graphics.DrawImage(pageBoundary, this.mMapImage.ClientRectangle);
				}
			}
		}
		
		private unsafe void HandleFullImageMinimapPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Gdiplus.Bitmap* mapImage = this.mController.MapController.GetMapImage();
			Module1.DrawImageScaled(graphics, (Gdiplus.Image*)mapImage, this.mFullImageMinimap.ClientRectangle);
			Size mapSize = Module1.GetImageSize(graphics, (Gdiplus.Image*)mapImage);
			// Maps full-image pixels to inset pixels. With an inset 150 wide and a map 1500 wide,
			// the scale is 0.1, so origin X 300 becomes 30 and a view 400 wide becomes 40.
			float scaleX = (float)this.mFullImageMinimap.Width / (float)mapSize.Width;
			float scaleY = (float)this.mFullImageMinimap.Height / (float)mapSize.Height;
			Size viewSize = this.mMapImage.ClientSize;
			RectangleF visibleArea = new RectangleF(
				this.mFullImageOrigin.X * scaleX,
				this.mFullImageOrigin.Y * scaleY,
				viewSize.Width * scaleX,
				viewSize.Height * scaleY);
			using (Region shadedRegion = new Region(this.mFullImageMinimap.ClientRectangle))
			{
				// Shades everything except the visible rectangle with semi-transparent gray (alpha
				// 180), leaving the visible part clear.
				shadedRegion.Exclude(visibleArea);
				using (SolidBrush shadeBrush = new SolidBrush(Color.FromArgb(180, Color.Gray)))
				{
					graphics.FillRegion(shadeBrush, shadedRegion);
				}
			}
		}
		
		private void HandleFitToScreenButtonClick(object sender, EventArgs e)
		{
			this.SetupMapAreaToFit();
		}
		
		private void HandleActualSizeButtonClick(object sender, EventArgs e)
		{
			this.SetupMapAreaFullSize();
		}
		
		private unsafe void HandleMinimapPaint(object sender, PaintEventArgs e)
		{
			Rectangle area = this.mMinimapPictureBox.ClientRectangle;
			// The minimap uses its own image from the map controller and is always scaled to the
			// picture box.
			Module1.DrawImageScaled(e.Graphics, (Gdiplus.Image*)this.mController.MapController.GetMinimapImage(), area);
		}
		
		private void HandlePageSetupButtonClick(object sender, EventArgs e)
		{
			this.mController.ChangePageSetup();
		}
		
		private void HandlePrinterSetupButtonClick(object sender, EventArgs e)
		{
			this.mController.ChangePrinterSettings();
		}
		
		private void HandlePrintButtonClick(object sender, EventArgs e)
		{
			this.mController.Print();
			// Setting DialogResult closes the form when it is shown modally, so printing ends the
			// dialog.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		
		private void HandlePrintPreviewButtonClick(object sender, EventArgs e)
		{
			// The dialog closes only when PrintPreview returns true; otherwise it stays open.
			if (this.mController.PrintPreview())
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
		
		private void HandleMapChanged()
		{
			this.SetZoomButtons();
			// A map change repaints both the map and the minimap picture box, while a minimap
			// change repaints only the latter.
			this.mMapImage.Invalidate(true);
			this.mMinimapPictureBox.Invalidate(true);
		}
		
		private void HandleMinimapChanged()
		{
			this.SetZoomButtons();
			this.mMinimapPictureBox.Invalidate(true);
		}
		
		private void HandleMainMapZoomIn(object sender, EventArgs e)
		{
			this.mController.MapController.ZoomMapIn();
		}
		
		private void HandleMainMapZoomOut(object sender, EventArgs e)
		{
			this.mController.MapController.ZoomMapOut();
		}
		
		private void HandleMinimapZoomIn(object sender, EventArgs e)
		{
			this.mController.MapController.ZoomMinimapIn();
		}
		
		private void HandleMinimapZoomOut(object sender, EventArgs e)
		{
			this.mController.MapController.ZoomMinimapOut();
		}
	}
}
