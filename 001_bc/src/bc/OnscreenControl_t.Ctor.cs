using System;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class OnscreenControl_t
	{
		/// <summary>
		/// Hover delay before the control shows (HandleTick), in milliseconds.
		/// </summary>
		private const int gcHoverDelay = 500;
		private const int gcRingSize = 100;
		private const int gcPanSize = 60;
		private const int gcSliderBreadth = 20;
		private const int gcSliderLength = 150;

		/// <summary>
		/// The control lies over the view that aViewController drives: the bearing ring with the
		/// four pan buttons in its hole, the zoom slider below it and, for a 3D view, the pitch
		/// slider between them. It follows the pointer over the parent view and stays above the
		/// balloons.
		/// </summary>
		public OnscreenControl_t(ViewController_t aViewController)
		{
			mViewController = aViewController;
			mObserver = new NativeObserver();
			components = new System.ComponentModel.Container();
			mToolTip = new ToolTip(components);
			mTimer = new System.Windows.Forms.Timer(components);
			mTimer.Interval = gcHoverDelay;
			mTimer.Tick += new EventHandler(HandleTick);
			mBearingBackground = DrawDisk(gcRingSize, Color.FromArgb(120, 80, 80, 80));
			mPanBackground = DrawDisk(gcPanSize, Color.FromArgb(160, 60, 60, 60));
			SuspendLayout();
			BackColor = Color.Transparent;
			mBearingRing = new PictureBox();
			mBearingRing.Bounds = new Rectangle(0, 0, gcRingSize, gcRingSize);
			mBearingRing.BackColor = Color.Transparent;
			mBearingRing.Image = mBearingBackground;
			mBearingRing.MouseMove += new MouseEventHandler(HandleBearingMouseMove);
			mBearingRing.MouseDown += new MouseEventHandler(HandleBearingMouseDown);
			mBearingRing.MouseUp += new MouseEventHandler(HandleBearingMouseUp);
			mBearingRing.MouseDoubleClick += new MouseEventHandler(HandleBearingMouseDoubleClick);
			mBearingRing.MouseEnter += new EventHandler(HandleBearingMouseEnter);
			mBearingRing.MouseLeave += new EventHandler(HandleBearingMouseLeave);
			// The pan buttons lie in the ring's hole, one a side of the pan disk, added before the
			// ring so that they are above it.
			int vOffset = (gcRingSize - gcPanSize) / 2;
			int vButton = gcPanSize / 3;
			mUpButton = CreatePanButton(vOffset + vButton, vOffset, vButton, new EventHandler(HandleUpClick));
			mDownButton = CreatePanButton(vOffset + vButton, vOffset + 2 * vButton, vButton, new EventHandler(HandleDownClick));
			mLeftButton = CreatePanButton(vOffset, vOffset + vButton, vButton, new EventHandler(HandleLeftClick));
			mRightButton = CreatePanButton(vOffset + 2 * vButton, vOffset + vButton, vButton, new EventHandler(HandleRightClick));
			int vTop = gcRingSize;
			mPitchSlider = new SliderBar_t();
			mPitchSlider.Orientation = Orientation.Horizontal;
			mPitchSlider.Bounds = new Rectangle(0, vTop, gcRingSize, gcSliderBreadth);
			if (mViewController.Is3DViewControl())
			{
				for (int vPitch = 0; vPitch <= 90; vPitch += ViewController_t.gcPitchAngleDelta)
				{
					mPitchSlider.List.Add(new da.PitchTag_t(vPitch));
				}
				vTop += gcSliderBreadth;
			}
			else
			{
				mPitchSlider.Visible = false;
			}
			mPitchSlider.SelectedIndexChanged += new EventHandler(HandlePitchIndexChanged);
			mZoomSlider = new SliderBar_t();
			mZoomSlider.Bounds = new Rectangle((gcRingSize - gcSliderBreadth) / 2, vTop, gcSliderBreadth, gcSliderLength);
			FillZoomLevels();
			// The map view paints no background under transparent children: the slider's track is
			// opaque, so that its thumb is drawn once.
			Bitmap vTrack = new Bitmap(gcSliderBreadth, gcSliderLength);
			using (Graphics vGraphics = Graphics.FromImage(vTrack))
			{
				vGraphics.Clear(Color.Gainsboro);
			}
			mZoomSlider.BackgroundImage = vTrack;
			mZoomSlider.ThumbImage = DrawDisk(12, Color.FromArgb(220, 40, 40, 40));
			mZoomSlider.IncreaseImage = DrawSign(true);
			mZoomSlider.DecreaseImage = DrawSign(false);
			mZoomSlider.SelectedIndexChanged += new EventHandler(HandleZoomIndexChanged);
			Controls.Add(mUpButton);
			Controls.Add(mDownButton);
			Controls.Add(mLeftButton);
			Controls.Add(mRightButton);
			Controls.Add(mBearingRing);
			Controls.Add(mPitchSlider);
			Controls.Add(mZoomSlider);
			Size = new Size(gcRingSize, vTop + gcSliderLength);
			ResumeLayout(false);
			InitFullRegion();
			Module1.GetBalloonManager().BalloonsChanged += new BalloonsChangedHandler_t(HandleBalloonsChanged);
			mViewController.ParentControl.MouseMove += new MouseEventHandler(HandleParentMouseMove);
			mViewController.ParentControl.MouseEnter += new EventHandler(HandleParentMouseEnter);
			mViewController.ParentControl.MouseLeave += new EventHandler(HandleParentMouseLeave);
			UpdateControlVisibility();
			unsafe
			{
				mObserver.Reset(mViewController.CreateObserver(this));
			}
			AspectChanged();
		}

		/// <summary>
		/// The map's zoom, bearing or pitch changed: the zoom slider shows the view's level (without
		/// zooming again) and the ring is drawn again.
		/// </summary>
		public void AspectChanged()
		{
			using (new Detach_t(mZoomSlider, "SelectedIndexChanged", new EventHandler(HandleZoomIndexChanged)))
			{
				mZoomSlider.SelectedIndex = (int)mViewController.ZoomLevel();
			}
			Invalidate(true);
		}

		/// <summary>
		/// The zoom levels are named in the distance units, so their tags are made again in the
		/// new units; the selected level stays.
		/// </summary>
		public void UnitsUpdated()
		{
			FillZoomLevels();
			mZoomSlider.Invalidate();
		}

		/// <summary>
		/// The pitch slider sets the 3D view's pitch to the value picked.
		/// </summary>
		private void HandlePitchIndexChanged(object sender, EventArgs e)
		{
			da.PitchTag_t vTag = mPitchSlider.Value as da.PitchTag_t;
			if (vTag != null)
			{
				mViewController.SetPitch(vTag.Pitch);
			}
		}

		/// <summary>
		/// One tag per zoom level of the map, named as the engine names it (0 is the widest).
		/// </summary>
		private unsafe void FillZoomLevels()
		{
			mZoomSlider.List.Clear();
			uint vCount = Module1.GetZoomLevelCount();
			for (uint vLevel = 0u; vLevel < vCount; vLevel++)
			{
				mZoomSlider.List.Add(new da.ZoomTag_t(vLevel, Module1.GetZoomLevelName(vLevel)));
			}
		}

		private Button CreatePanButton(int aX, int aY, int aSize, EventHandler aClick)
		{
			Button vButton = new Button();
			vButton.Bounds = new Rectangle(aX, aY, aSize, aSize);
			vButton.FlatStyle = FlatStyle.Flat;
			vButton.FlatAppearance.BorderSize = 0;
			vButton.BackColor = Color.Transparent;
			vButton.UseVisualStyleBackColor = false;
			vButton.Click += aClick;
			return vButton;
		}

		/// <summary>The zoom slider's "+" (in) or "-" (out).</summary>
		private static Image DrawSign(bool aPlus)
		{
			Bitmap vImage = new Bitmap(12, 12);
			using (Graphics vGraphics = Graphics.FromImage(vImage))
			using (Pen vPen = new Pen(Color.Black, 2f))
			{
				vGraphics.DrawLine(vPen, 1, 6, 11, 6);
				if (aPlus)
				{
					vGraphics.DrawLine(vPen, 6, 1, 6, 11);
				}
			}
			return vImage;
		}

		private static Image DrawDisk(int aSize, Color aColor)
		{
			Bitmap vImage = new Bitmap(aSize, aSize);
			using (Graphics vGraphics = Graphics.FromImage(vImage))
			using (SolidBrush vBrush = new SolidBrush(aColor))
			{
				vGraphics.FillEllipse(vBrush, 0, 0, aSize - 1, aSize - 1);
			}
			return vImage;
		}
	}

	internal partial class ViewController_t
	{
		/// <summary>
		/// Tilts the view to aPitch (kept between 0 and 90), the bearing unchanged.
		/// </summary>
		public void SetPitch(int aPitch)
		{
			Rotate(0f, (float)(aPitch - mPitchAngle));
		}

		/// <summary>The view's zoom level (0 is the widest).</summary>
		public unsafe uint ZoomLevel()
		{
			return Module1.GetScaleZoomLevel(mScaleControl);
		}

		/// <summary>An observer of the view's display for aControl: the control hears when the display's aspect changes.</summary>
		public unsafe OnscreenControlObserver_t* CreateObserver(OnscreenControl_t aControl)
		{
			return Module1.CreateOnscreenControlObserver(aControl, mScaleControl);
		}
	}
}
