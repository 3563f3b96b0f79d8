/*
 * Animates a form through Win32 layered-window calls and a borderless overlay window. Opacity is
 * set either at once or by a 15 ms fade timer that steps the shared mAlpha byte by 4 per tick. The
 * minimize animation draws a snapshot of the form, taken when the animator is constructed, onto an
 * overlay and hides the real form. A 15 ms timer then walks a tick-counted state machine that
 * shrinks the overlay toward a target point and bounces it. At the end the overlay is hidden, the
 * form's Opacity is restored to 1 and MinimizeAnimationFinished is raised. The snapshot never
 * updates, so later changes to the form don't show in the animation.
 */
using NativeModule = Module1;
using bc;
using NativeInterop;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace bc
{
	internal partial class FormAnimator_t : IDisposable
	{
		private const int GWL_EXSTYLE = -20;

		private const int WS_EX_LAYERED = 0x80000;

		private const uint LWA_ALPHA = 2u;

		public event EventHandler MinimizeAnimationFinished;

		private Form mForm;

		private System.Windows.Forms.Timer mFadeTimer;

		private System.Windows.Forms.Timer mAnimationTimer;

		private FormAnimator_t.FadeStates_t mFadeState;

		private FormAnimator_t.AnimationStates_t mAnimationState;

		private byte mAlpha;

		private int mAnimationTickCount;

		private int mAnimationTickMax;

		private Point mTransitionToPoint;

		private Size mOriginalSize;

		private Point mOriginalCenter;

		private Bitmap mBitmap;

		private Bitmap mScaledBitmap;

		private Size mScaledSize;

		private Form mOverlayForm;

		/// <summary>
		/// Scaled copy of the construction-time snapshot; a new 45x45 bitmap is made on every read
		/// and belongs to the caller.
		/// </summary>
		public Bitmap ThumbnailImage
		{
			get
			{
				Size size = new Size(45, 45);
				return new Bitmap(this.mBitmap, size);
			}
		}

		public FormAnimator_t(Form aForm)
		{
			this.mForm = aForm;
			// Opacity runs from 0 to 1, so 1.0 gives 255 and 0.5 gives 127 (127.5 truncated by the
			// uint cast); the mask keeps the low byte.
			this.mAlpha = (byte)((uint)(this.mForm.Opacity * 255) & 255u);
			this.mBitmap = new Bitmap(this.mForm.Width, this.mForm.Height);
			Rectangle rectangle = new Rectangle(0, 0, this.mForm.Width, this.mForm.Height);
			this.mForm.DrawToBitmap(this.mBitmap, rectangle);
		}

		protected void RaiseMinimizeAnimationFinished(object sender, EventArgs e)
		{
			EventHandler handler = this.MinimizeAnimationFinished;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// The window must be layered before SetLayeredWindowAttributes has any effect, hence the
		/// style is set first.
		/// </summary>
		public void SetFixedOpacity(byte aAlpha)
		{
			this.SetLayeredWindowStyle(this.mForm, true);
			this.SetOpacity(aAlpha);
		}

		/// <summary>
		/// Fades from the current mAlpha, not from zero; the timer is created on first use and
		/// shared with FadeOut.
		/// </summary>
		public void FadeIn()
		{
			this.SetLayeredWindowStyle(this.mForm, true);
			this.InitializeFadeTimer();
			this.mFadeTimer.Tick += new EventHandler(this.HandleFadeTimerTick);
			this.mFadeState = FormAnimator_t.FadeStates_t.eFadeIn;
			this.mFadeTimer.Enabled = true;
		}

		public void FadeOut()
		{
			this.SetLayeredWindowStyle(this.mForm, true);
			this.InitializeFadeTimer();
			this.mFadeTimer.Tick += new EventHandler(this.HandleFadeTimerTick);
			this.mFadeState = FormAnimator_t.FadeStates_t.eFadeOut;
			this.mFadeTimer.Enabled = true;
		}

		/// <summary>
		/// The overlay is shown with the snapshot before the real form is made transparent and
		/// hidden. On the first tick the count exceeds the tick maximum, which is 0 by default or
		/// left at 0 by an earlier eFinish, so the state moves from eInitial to eTransition.
		/// </summary>
		public void MinimizeTo(Point aPoint)
		{
			this.mAnimationState = FormAnimator_t.AnimationStates_t.eInitial;
			this.mTransitionToPoint = aPoint;
			this.mOriginalSize = this.mForm.Size;
			this.mOriginalCenter = NativeModule.GetCenter(this.mForm);
			this.InitOverlayForm();
			using (GraphicsScope graphics = new GraphicsScope(this.mOverlayForm.CreateGraphics()))
			{
				Rectangle rectangle = new Rectangle(0, 0, this.mOverlayForm.Width, this.mOverlayForm.Height);
				graphics.op_MemberSelection().DrawImage(this.mBitmap, rectangle);
				this.mOverlayForm.Show();
				this.mForm.Opacity = 0;
				this.mForm.Hide();
				if (this.mAnimationTimer == null)
				{
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					this.mAnimationTimer = timer;
					timer.Interval = 15;
				}
				this.mAnimationTimer.Tick += new EventHandler(this.HandleAnimationTimerTick);
				this.mAnimationTimer.Enabled = true;
			}
		}

		public void MinimizeTo(Control aControl)
		{
			Point center = NativeModule.GetCenter(aControl);
			this.MinimizeTo(center);
		}

		private void InitializeFadeTimer()
		{
			if (this.mFadeTimer == null)
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				this.mFadeTimer = timer;
				timer.Interval = 15;
			}
		}

		private unsafe void SetLayeredWindowStyle(Form aForm, bool aValue)
		{
			WindowHandle* handle = (WindowHandle*)aForm.Handle.ToPointer();
			int style = NativeModule.GetWindowLongW(handle, GWL_EXSTYLE);
			// Bit 19 is the 0x80000 layered flag; the style is written back only when it actually
			// changes.
			bool isLayered = ((style >> 19) & 1) != 0;
			if (aValue != isLayered)
			{
				if (aValue)
				{
					style = style | WS_EX_LAYERED;
				}
				else
				{
					style = style & ~WS_EX_LAYERED;
				}
				NativeModule.SetWindowLongW(handle, GWL_EXSTYLE, style);
			}
		}

		private unsafe void SetOpacity(byte aAlpha)
		{
			// LWA_ALPHA applies aAlpha to the whole window (0 transparent, 255 opaque) and ignores
			// the zero color key.
			NativeModule.SetLayeredWindowAttributes((WindowHandle*)this.mForm.Handle.ToPointer(), 0u, aAlpha, LWA_ALPHA);
		}

		/// <summary>
		/// Resets the tick count and sets how long the next phase lasts. Because
		/// HandleAnimationTimerTick advances only when the count exceeds the maximum, a phase with
		/// maximum N runs N + 1 ticks (counts 0 to N): the transition runs 31 ticks and the first
		/// bounce 7. The pause states have no drawing branch, so the overlay keeps its last frame.
		/// eFinish has no case here, so further calls leave the state unchanged.
		/// </summary>
		private void NextState()
		{
			this.mAnimationTickCount = 0;
			switch (this.mAnimationState)
			{
				case FormAnimator_t.AnimationStates_t.eInitial:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eTransition;
					this.mAnimationTickMax = 30;
					break;
				case FormAnimator_t.AnimationStates_t.eTransition:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBounceGrow1;
					this.mAnimationTickMax = 6;
					break;
				case FormAnimator_t.AnimationStates_t.eBounceGrow1:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBouncePause1;
					this.mAnimationTickMax = 3;
					break;
				case FormAnimator_t.AnimationStates_t.eBouncePause1:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBounceShrink1;
					this.mAnimationTickMax = 6;
					break;
				case FormAnimator_t.AnimationStates_t.eBounceShrink1:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBounceGrow2;
					this.mAnimationTickMax = 3;
					break;
				case FormAnimator_t.AnimationStates_t.eBounceGrow2:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBouncePause2;
					this.mAnimationTickMax = 1;
					break;
				case FormAnimator_t.AnimationStates_t.eBouncePause2:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eBounceShrink2;
					this.mAnimationTickMax = 3;
					break;
				case FormAnimator_t.AnimationStates_t.eBounceShrink2:
					this.mAnimationState = FormAnimator_t.AnimationStates_t.eFinish;
					this.mAnimationTickMax = 0;
					break;
			}
		}

		/// <summary>
		/// The Manual start position lets the copied Bounds stand. Owning the overlay by the form's
		/// top-level form keeps the overlay above that form. TopLevelControl has to be a Form or
		/// the cast throws.
		/// </summary>
		private void InitOverlayForm()
		{
			this.mOverlayForm = new Form();
			this.mOverlayForm.Bounds = this.mForm.Bounds;
			this.mOverlayForm.FormBorderStyle = FormBorderStyle.None;
			this.mOverlayForm.ShowIcon = false;
			this.mOverlayForm.ShowInTaskbar = false;
			this.mOverlayForm.StartPosition = FormStartPosition.Manual;
			this.SetLayeredWindowStyle(this.mOverlayForm, true);
			this.mOverlayForm.Owner = (Form)this.mForm.TopLevelControl;
		}

		/// <summary>
		/// mAlpha + 4 and mAlpha - 4 are clamped to MaxAlpha and MinAlpha before the cast to byte.
		/// Once mAlpha sits at the limit, the next tick only switches to eFinish, and the tick
		/// after that stops the timer and removes the handler.
		/// </summary>
		private void HandleFadeTimerTick(object sender, EventArgs e)
		{
			switch (this.mFadeState)
			{
				case FormAnimator_t.FadeStates_t.eFadeIn:
					if (this.mAlpha >= NativeModule.MaxAlpha)
					{
						this.mFadeState = FormAnimator_t.FadeStates_t.eFinish;
					}
					else
					{
						this.mAlpha = (byte)Math.Min(NativeModule.MaxAlpha, this.mAlpha + 4);
						this.SetOpacity(this.mAlpha);
					}
					break;
				case FormAnimator_t.FadeStates_t.eFadeOut:
					if (this.mAlpha <= NativeModule.MinAlpha)
					{
						this.mFadeState = FormAnimator_t.FadeStates_t.eFinish;
					}
					else
					{
						this.mAlpha = (byte)Math.Max(NativeModule.MinAlpha, this.mAlpha - 4);
						this.SetOpacity(this.mAlpha);
					}
					break;
				default:
					this.mFadeTimer.Enabled = false;
					this.mFadeTimer.Tick -= new EventHandler(this.HandleFadeTimerTick);
					break;
			}
		}

		/// <summary>
		/// Counts the tick and advances the phase first, so each phase's first frame is drawn with
		/// count 0. Every drawing branch passes PlaceBetween a weight that falls from 1 to 0 over
		/// the phase. The sizes run to 25x25 at the end of the transition, then up to 45x45, back
		/// to 25x25, up to 28x28 and finally 20x20.
		/// </summary>
		private void HandleAnimationTimerTick(object sender, EventArgs e)
		{
			this.mAnimationTickCount++;
			if (this.mAnimationTickCount > this.mAnimationTickMax)
			{
				this.NextState();
			}
			Size smallSize = new Size(25, 25);
			Size largeSize = new Size(45, 45);
			Size finalSize = new Size(20, 20);
			Size bounceSize = new Size(28, 28);
			switch (this.mAnimationState)
			{
				case FormAnimator_t.AnimationStates_t.eTransition:
				{
					// Quadratic easing: at tick 15 of 30 progress is 0.5 and the weight is 1 -
					// 0.25 = 0.75; at tick 30 the weight reaches 0.
					double progress = (double)this.mAnimationTickCount / (double)this.mAnimationTickMax;
					NativeModule.PlaceBetween(this.mOriginalCenter, this.mOriginalSize, this.mTransitionToPoint, smallSize, 1 - Math.Pow(progress, 2), this.mOverlayForm);
					this.UpdateBlending();
					break;
				}
				case FormAnimator_t.AnimationStates_t.eBounceGrow1:
					// Linear weight: with a maximum of 6, count 0 gives 1, count 3 gives 0.5 and
					// count 6 gives 0.
					NativeModule.PlaceBetween(this.mTransitionToPoint, smallSize, this.mTransitionToPoint, largeSize, (double)(this.mAnimationTickMax - this.mAnimationTickCount) / (double)this.mAnimationTickMax, this.mOverlayForm);
					this.UpdateBlending();
					break;
				case FormAnimator_t.AnimationStates_t.eBounceShrink1:
					NativeModule.PlaceBetween(this.mTransitionToPoint, largeSize, this.mTransitionToPoint, smallSize, (double)(this.mAnimationTickMax - this.mAnimationTickCount) / (double)this.mAnimationTickMax, this.mOverlayForm);
					this.UpdateBlending();
					break;
				case FormAnimator_t.AnimationStates_t.eBounceGrow2:
					NativeModule.PlaceBetween(this.mTransitionToPoint, smallSize, this.mTransitionToPoint, bounceSize, (double)(this.mAnimationTickMax - this.mAnimationTickCount) / (double)this.mAnimationTickMax, this.mOverlayForm);
					this.UpdateBlending();
					break;
				case FormAnimator_t.AnimationStates_t.eBounceShrink2:
					NativeModule.PlaceBetween(this.mTransitionToPoint, bounceSize, this.mTransitionToPoint, finalSize, (double)(this.mAnimationTickMax - this.mAnimationTickCount) / (double)this.mAnimationTickMax, this.mOverlayForm);
					this.UpdateBlending();
					break;
				// Reached on the same tick that NextState leaves eBounceShrink2, when the count
				// passes 3. Opacity goes back to 1, but the form stays hidden here.
				case FormAnimator_t.AnimationStates_t.eFinish:
					this.mAnimationTimer.Enabled = false;
					this.mAnimationTimer.Tick -= new EventHandler(this.HandleAnimationTimerTick);
					this.mOverlayForm.Hide();
					this.mForm.Opacity = 1;
					this.RaiseMinimizeAnimationFinished(this.mForm, EventArgs.Empty);
					break;
			}
		}

		/// <summary>
		/// Draws the snapshot on the overlay at the overlay's current size; the snapshot is scaled
		/// again only when that size changed.
		/// </summary>
		private void UpdateBlending()
		{
			Size size = this.mOverlayForm.Size;
			// A zero width or height would make the Bitmap constructor throw, so such frames are
			// skipped.
			if (size.Width <= 0 || size.Height <= 0)
			{
				return;
			}
			if (this.mScaledBitmap == null || this.mScaledSize != size)
			{
				if (this.mScaledBitmap != null)
				{
					this.mScaledBitmap.Dispose();
				}
				this.mScaledBitmap = new Bitmap(this.mBitmap, size);
				this.mScaledSize = size;
			}
			using (GraphicsScope graphics = new GraphicsScope(this.mOverlayForm.CreateGraphics()))
			{
				graphics.op_MemberSelection().DrawImage(this.mScaledBitmap, new Rectangle(Point.Empty, size));
			}
		}

		/// <summary>
		/// Stops the timers before disposing them. mForm is not disposed, because the animator
		/// doesn't own it.
		/// </summary>
		private void DestroyManaged()
		{
			foreach (System.Windows.Forms.Timer timer in new System.Windows.Forms.Timer[] { this.mFadeTimer, this.mAnimationTimer })
			{
				if (timer != null)
				{
					timer.Enabled = false;
					timer.Dispose();
				}
			}
			if (this.mOverlayForm != null)
			{
				this.mOverlayForm.Dispose();
			}
			if (this.mScaledBitmap != null)
			{
				this.mScaledBitmap.Dispose();
			}
			this.mBitmap.Dispose();
		}

		/// <summary>
		/// Only managed resources are held, so the finalizer path does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DestroyManaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Declared in the order NextState walks through the states.
		/// </summary>
		private enum AnimationStates_t
		{
			eInitial,
			eTransition,
			eBounceGrow1,
			eBouncePause1,
			eBounceShrink1,
			eBounceGrow2,
			eBouncePause2,
			eBounceShrink2,
			eFinish
		}

		private enum FadeStates_t
		{
			eFadeIn,
			eFadeOut,
			eFinish
		}
	}
}
