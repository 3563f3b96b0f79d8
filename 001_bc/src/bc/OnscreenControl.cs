/*
 * Draws a navigation widget over a map view. Dragging the bearing ring rotates the map, four
 * buttons pan it, and sliders set zoom and, in 3D views, pitch; each of these calls the
 * ViewController_t. Visibility follows the parent view's mouse events: hovering one of the
 * widget's controls starts a timer whose tick marks the pointer as inside, and moving elsewhere or
 * leaving the view hides the widget. InitFullRegion builds the rounded outline the visible widget
 * is clipped to. UserSettingsOnScreenControl_t makes the same logic depend on user settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
namespace bc
{
	internal partial class OnscreenControl_t : UserControl
	{
		private ViewController_t mViewController;
		private readonly NativeObserver mObserver;
		private Image mBearingBackground;
		private Image mPanBackground;
		private bool mHighlighting;
		private bool mLButtonDown;
		private bool mDebounceDoubleClick;
		protected bool mMouseInControlBounds;
		protected bool mMouseOverView;
		private bool mMouseHasLeft;
		/// <summary>
		/// Holds the bearing at the previous drag position; each move replaces it, so rotation is
		/// applied in small increments.
		/// </summary>
		private float mBearingStartAngle;
		/// <summary>
		/// Holds the total rotation of the current drag and is reset to zero on left mouse-up.
		/// </summary>
		private float mBearingAngleDelta;
		private PictureBox mBearingRing;
		private Button mUpButton;
		private Button mRightButton;
		private Button mDownButton;
		private Button mLeftButton;
		private SliderBar_t mZoomSlider;
		private ToolTip mToolTip;
		private SliderBar_t mPitchSlider;
		private System.Drawing.Drawing2D.GraphicsPath mNorthPath;
		private System.Drawing.Drawing2D.GraphicsPath mSouthPath;
		private System.Drawing.Drawing2D.GraphicsPath mEastPath;
		private System.Drawing.Drawing2D.GraphicsPath mWestPath;
		/// <summary>
		/// Serves as the template for the clipping outline and is built by InitFullRegion;
		/// UpdateControlVisibility copies it instead of assigning it.
		/// </summary>
		private System.Drawing.Region mRegion;
		/// <summary>
		/// Sets the hover delay: it is started while the pointer is over one of the widget's
		/// controls, and its tick sets mMouseInControlBounds.
		/// </summary>
		private System.Windows.Forms.Timer mTimer;
		private System.ComponentModel.Container components;
		public ViewController_t ViewController()
		{
			return this.mViewController;
		}
		/// <summary>
		/// Detaches every handler this control added, stops and disposes the timer, resets the
		/// observer and disposes the view controller. Setting mViewController to null marks
		/// shutdown as done; DisposeManaged checks this so it calls Shutdown only once.
		/// </summary>
		public virtual void Shutdown()
		{
			Module1.GetBalloonManager().BalloonsChanged -= new BalloonsChangedHandler_t(this.HandleBalloonsChanged);
			if (this.mBearingRing != null)
			{
				this.mBearingRing.MouseMove -= new MouseEventHandler(this.HandleBearingMouseMove);
				this.mBearingRing.MouseDown -= new MouseEventHandler(this.HandleBearingMouseDown);
				this.mBearingRing.MouseUp -= new MouseEventHandler(this.HandleBearingMouseUp);
				this.mBearingRing.MouseDoubleClick -= new MouseEventHandler(this.HandleBearingMouseDoubleClick);
				this.mBearingRing.MouseEnter -= new EventHandler(this.HandleBearingMouseEnter);
				this.mBearingRing.MouseLeave -= new EventHandler(this.HandleBearingMouseLeave);
			}
			if (this.mUpButton != null)
			{
				this.mUpButton.Click -= new EventHandler(this.HandleUpClick);
			}
			if (this.mRightButton != null)
			{
				this.mRightButton.Click -= new EventHandler(this.HandleRightClick);
			}
			if (this.mDownButton != null)
			{
				this.mDownButton.Click -= new EventHandler(this.HandleDownClick);
			}
			if (this.mLeftButton != null)
			{
				this.mLeftButton.Click -= new EventHandler(this.HandleLeftClick);
			}
			if (this.mZoomSlider != null)
			{
				this.mZoomSlider.SelectedIndexChanged -= new EventHandler(this.HandleZoomIndexChanged);
			}
			if (this.mPitchSlider != null)
			{
				this.mPitchSlider.SelectedIndexChanged -= new EventHandler(this.HandlePitchIndexChanged);
			}
			if (this.mTimer != null)
			{
				this.mTimer.Stop();
				this.mTimer.Tick -= new EventHandler(this.HandleTick);
				this.mTimer.Dispose();
				this.mTimer = null;
			}
			// These lines reach the parent through mViewController, so they must run before it is
			// disposed and set to null below.
			this.mViewController.ParentControl.MouseMove -= new MouseEventHandler(this.HandleParentMouseMove);
			this.mViewController.ParentControl.MouseEnter -= new EventHandler(this.HandleParentMouseEnter);
			this.mViewController.ParentControl.MouseLeave -= new EventHandler(this.HandleParentMouseLeave);
			this.mObserver.Reset();
			if (this.mViewController != null)
			{
				this.mViewController.Dispose();
			}
			this.mViewController = null;
		}
		/// <summary>
		/// The base always tracks hover; UserSettingsOnScreenControl_t turns tracking off under
		/// some settings.
		/// </summary>
		protected virtual bool PerformCollisionDetection()
		{
			return true;
		}
		protected virtual bool ShouldShowControl()
		{
			return this.mMouseInControlBounds && this.mMouseOverView;
		}
		protected void UpdateControlVisibility()
		{
			if (this.ShouldShowControl())
			{
				// A new Region is built from the template's data each time, so the control never
				// holds mRegion itself.
				this.Region = new Region(this.mRegion.GetRegionData());
				base.Visible = true;
				this.mBearingRing.Visible = true;
				this.mUpButton.Visible = true;
				this.mDownButton.Visible = true;
				this.mLeftButton.Visible = true;
				this.mRightButton.Visible = true;
				this.mZoomSlider.Visible = true;
				// The pitch slider changes only for 3D views; in 2D its visibility is left as it
				// was.
				if (this.mViewController.Is3DViewControl())
				{
					this.mPitchSlider.Visible = true;
				}
				return;
			}
			base.Visible = false;
			this.mBearingRing.Visible = false;
			this.mUpButton.Visible = false;
			this.mDownButton.Visible = false;
			this.mLeftButton.Visible = false;
			this.mRightButton.Visible = false;
			this.mZoomSlider.Visible = false;
			if (this.mViewController.Is3DViewControl())
			{
				this.mPitchSlider.Visible = false;
			}
		}
		private void HandleUpClick(object sender, EventArgs e)
		{
			this.mViewController.MoveUp();
		}
		private void HandleRightClick(object sender, EventArgs e)
		{
			this.mViewController.MoveRight();
		}
		private void HandleDownClick(object sender, EventArgs e)
		{
			this.mViewController.MoveDown();
		}
		private void HandleLeftClick(object sender, EventArgs e)
		{
			this.mViewController.MoveLeft();
		}
		private void HandleZoomIndexChanged(object sender, EventArgs e)
		{
			// A slider value that is null or not a ZoomTag_t leaves the zoom unchanged.
			da.ZoomTag_t zoomTag_t = this.mZoomSlider.Value as da.ZoomTag_t;
			if (zoomTag_t != null)
			{
				this.mViewController.Zoom(zoomTag_t.ZoomLevel);
			}
		}
		private void HandleBearingMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mLButtonDown = true;
				Point location = e.Location;
				// The point is carried from ring coordinates through screen coordinates into this
				// control's coordinates, which is the space the ring's Bounds are measured in.
				Point p = this.mBearingRing.PointToScreen(location);
				Point pt = this.PointToClient(p);
				Rectangle bounds = this.mBearingRing.Bounds;
				this.mBearingStartAngle = Module1.GetBearingFromCenter(bounds, pt);
			}
		}
		private void HandleBearingMouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.mDebounceDoubleClick = true;
		}
		/// <summary>
		/// Dragging on the ring turns the map by the angle swept since the last move.
		/// </summary>
		private void HandleBearingMouseMove(object sender, MouseEventArgs e)
		{
			if (this.mLButtonDown)
			{
				Point pt = this.PointToClient(this.mBearingRing.PointToScreen(e.Location));
				float angle = Module1.GetBearingFromCenter(this.mBearingRing.Bounds, pt);
				// Example: the start angle is 30 and the pointer is now at 45, so the map rotates
				// by 15 and 45 becomes the new start; a next move to 50 rotates by 5, and
				// mBearingAngleDelta then totals 20.
				float delta = angle - this.mBearingStartAngle;
				this.mBearingStartAngle = angle;
				this.mBearingAngleDelta += delta;
				this.mViewController.Rotate(delta, 0f);
				base.Invalidate();
			}
		}
		private void HandleBearingMouseUp(object sender, MouseEventArgs e)
		{
			// Only the left button ends a drag; releasing it clears the drag state and repaints.
			if (e.Button == MouseButtons.Left)
			{
				this.mLButtonDown = false;
				this.mDebounceDoubleClick = false;
				this.mBearingAngleDelta = 0f;
				base.Invalidate();
			}
		}
		private void HandleBearingMouseLeave(object sender, EventArgs e)
		{
			this.mMouseHasLeft = true;
			base.Invalidate();
		}
		private void HandleBearingMouseEnter(object sender, EventArgs e)
		{
			this.mMouseHasLeft = false;
			base.Invalidate();
		}
		private void HandleBalloonsChanged()
		{
			// Moves the widget to the front of its siblings whenever the set of balloons changes.
			base.BringToFront();
		}
		private void HandleParentMouseMove(object sender, MouseEventArgs e)
		{
			// When collision detection is off, this handler changes no flags, and visibility
			// follows ShouldShowControl alone.
			if (this.PerformCollisionDetection())
			{
				IList<Control> list = new List<Control>();
				list.Add(this.mZoomSlider);
				list.Add(this.mBearingRing);
				list.Add(this.mUpButton);
				list.Add(this.mRightButton);
				list.Add(this.mDownButton);
				list.Add(this.mLeftButton);
				if (this.mViewController.Is3DViewControl())
				{
					list.Add(this.mPitchSlider);
				}
				if (Module1.IsPointOnControls(e.Location, list))
				{
					// Showing waits for HandleTick, so the widget appears only after the timer
					// fires while the pointer still hovers a control. Moving off every control
					// stops the timer and hides the widget if it was shown.
					this.mTimer.Start();
					return;
				}
				this.mTimer.Stop();
				if (this.mMouseInControlBounds)
				{
					this.mMouseInControlBounds = false;
					this.UpdateControlVisibility();
				}
			}
		}
		private void HandleParentMouseEnter(object sender, EventArgs e)
		{
			if (!this.mMouseOverView)
			{
				this.mMouseOverView = true;
				this.UpdateControlVisibility();
			}
		}
		private void HandleParentMouseLeave(object sender, EventArgs e)
		{
			if (this.mMouseOverView)
			{
				// The parent also raises MouseLeave when the pointer moves onto one of its child
				// controls. The real cursor position is therefore checked, and the flag is cleared
				// only when the cursor is outside the parent's client area.
				Point point = Control.MousePosition;
				Point pt = this.mViewController.ParentControl.PointToClient(point);
				Rectangle clientRectangle = this.mViewController.ParentControl.ClientRectangle;
				if (!clientRectangle.Contains(pt))
				{
					this.mMouseOverView = false;
					this.UpdateControlVisibility();
				}
			}
		}
		private void HandleTick(object sender, EventArgs e)
		{
			if (!this.mMouseInControlBounds)
			{
				this.mMouseInControlBounds = true;
				this.UpdateControlVisibility();
			}
		}
		private void InitFullRegion()
		{
			using (System.Drawing.Drawing2D.GraphicsPath panPath = new System.Drawing.Drawing2D.GraphicsPath())
			{
				// Centres the pan image's circle inside the bearing image: with a 100x100 bearing
				// image and a 60x60 pan image, the rectangle is (20, 20, 60, 60).
				Rectangle rectangle = new Rectangle((this.mBearingBackground.Width - this.mPanBackground.Width) / 2, (this.mBearingBackground.Height - this.mPanBackground.Height) / 2, this.mPanBackground.Width, this.mPanBackground.Height);
				panPath.AddArc(rectangle, 0f, 360f);
				panPath.CloseFigure();
				// The centre is cut out of the ring so clicks there go to the pan buttons, not
				// the bearing drag.
				Region region = new Region(this.mBearingRing.ClientRectangle);
				region.Exclude(panPath);
				this.mBearingRing.Region = region;
				using (System.Drawing.Drawing2D.GraphicsPath bearingPath = new System.Drawing.Drawing2D.GraphicsPath())
				{
					Point location = this.mBearingRing.Location;
					Rectangle rectangle2 = new Rectangle(location.X, location.Y, this.mBearingBackground.Width, this.mBearingBackground.Height);
					bearingPath.AddArc(rectangle2, 0f, 360f);
					bearingPath.CloseFigure();
					Region region2 = new Region(bearingPath);
					using (System.Drawing.Drawing2D.GraphicsPath zoomPath = new System.Drawing.Drawing2D.GraphicsPath())
					{
						Rectangle zoomBounds = this.mZoomSlider.Bounds;
						// The zoom slider's shape is a vertical capsule made of a top and a bottom
						// half-circle as wide as the slider, joined by CloseFigure. For example,
						// with width 20, top 100 and bottom 250, the arcs use (left, 99, 20, 20)
						// and (left, 230, 20, 20).
						Rectangle rectangle5 = new Rectangle(zoomBounds.Left, zoomBounds.Top - 1, this.mZoomSlider.Width, this.mZoomSlider.Width);
						zoomPath.AddArc(rectangle5, -180f, 180f);
						Rectangle rectangle8 = new Rectangle(zoomBounds.Left, zoomBounds.Bottom - this.mZoomSlider.Width, this.mZoomSlider.Width, this.mZoomSlider.Width);
						zoomPath.AddArc(rectangle8, 0f, 180f);
						zoomPath.CloseFigure();
						region2.Union(zoomPath);
						if (this.mViewController.Is3DViewControl())
						{
							using (System.Drawing.Drawing2D.GraphicsPath pitchPath = new System.Drawing.Drawing2D.GraphicsPath())
							{
								Rectangle pitchBounds = this.mPitchSlider.Bounds;
								// In 3D views a horizontal capsule is added for the pitch slider,
								// with left and right half-circles as tall as the slider.
								Rectangle rectangle11 = new Rectangle(pitchBounds.Left - 1, pitchBounds.Top, this.mPitchSlider.Height, this.mPitchSlider.Height);
								pitchPath.AddArc(rectangle11, 90f, 180f);
								Rectangle rectangle14 = new Rectangle(pitchBounds.Right - this.mPitchSlider.Height, pitchBounds.Top, this.mPitchSlider.Height, this.mPitchSlider.Height);
								pitchPath.AddArc(rectangle14, -90f, 180f);
								pitchPath.CloseFigure();
								region2.Union(pitchPath);
							}
						}
						this.mRegion = region2;
					}
				}
			}
		}
		/// <summary>
		/// A control not yet shut down leaves its view first (Shutdown runs once).
		/// </summary>
		private void DisposeManaged()
		{
			if (this.mViewController != null)
			{
				this.Shutdown();
			}
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					// Nested finally blocks ensure the base control and then mObserver are
					// disposed even when an earlier step throws.
					try
					{
						base.Dispose(true);
					}
					finally
					{
						((IDisposable)this.mObserver).Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
	/// <summary>
	/// Uses the same widget but decides when it shows from the application's display mode and the
	/// view mode setting for the on-screen control, and re-evaluates visibility when either one
	/// changes.
	/// </summary>
	internal class UserSettingsOnScreenControl_t : OnscreenControl_t
	{
		public UserSettingsOnScreenControl_t(ViewController_t aViewControl) : base(aViewControl)
		{
			// If subscribing throws, flag stays false and the finally disposes the half-built
			// control before the exception leaves the constructor.
			bool flag = false;
			try
			{
				Module1.GetUserSettings().OnScreenControlViewModeChanged += new UserSettingsEventHandler_t(this.HandleViewModeChanged);
				Module1.GetUserSettings().AppDisplayModeChanged += new UserSettings_t.AppDisplayModeChangedHander(this.HandleAppDisplayModeChanged);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}
		public override void Shutdown()
		{
			base.Shutdown();
			Module1.GetUserSettings().OnScreenControlViewModeChanged -= new UserSettingsEventHandler_t(this.HandleViewModeChanged);
			Module1.GetUserSettings().AppDisplayModeChanged -= new UserSettings_t.AppDisplayModeChangedHander(this.HandleAppDisplayModeChanged);
		}
		private void DisposeManaged()
		{
		}
		protected override bool PerformCollisionDetection()
		{
			// Hover tracking runs only outside data display mode and when the view mode is neither
			// off nor on, so in those modes the hover flags keep whatever values they last had.
			return Module1.GetUserSettings().AppDisplayMode != AppDisplayMode_t.eData && Module1.GetUserSettings().OnScreenControlViewMode != OnscreenControlViewMode_t.eOff && Module1.GetUserSettings().OnScreenControlViewMode != OnscreenControlViewMode_t.eOn;
		}
		protected override bool ShouldShowControl()
		{
			// The widget shows only in the map display modes. In those modes On always shows it,
			// Auto shows it only when both hover flags are set, and any other mode hides it.
			return (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMap || Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMapWithFilters) && (Module1.GetUserSettings().OnScreenControlViewMode == OnscreenControlViewMode_t.eOn || (Module1.GetUserSettings().OnScreenControlViewMode == OnscreenControlViewMode_t.eAuto && base.mMouseInControlBounds && base.mMouseOverView));
		}
		private void HandleAppDisplayModeChanged(AppDisplayMode_t aOldAppDisplayMode, AppDisplayMode_t aAppDisplayMode)
		{
			// Both settings handlers only re-evaluate visibility, because ShouldShowControl reads
			// the settings directly each time.
			base.UpdateControlVisibility();
		}
		private void HandleViewModeChanged()
		{
			base.UpdateControlVisibility();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
