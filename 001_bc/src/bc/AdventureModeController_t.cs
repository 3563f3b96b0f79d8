/*
 * Runs adventure playback through a single lazily created instance. After Initialize supplies the
 * owner form, parent control and map views, StartAdventureMode builds a native animator from the
 * current selection, ties 2d and optionally 3d view controllers to it, opens the playback bar and
 * waits for the map's next finished draw before starting the animation. Closing the playback bar,
 * pressing Escape or leaving the media form posts EndAdventureMode through BeginInvoke on the main
 * window handle. mInAdventureMode turns a repeated start or end into a no-op.
 */
using System;
using System.Windows.Forms;
using Standard;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using NativeInterop;

namespace bc
{
	internal partial class AdventureModeController_t : IDisposable
	{
		public delegate void AdventureModeEndHandler_t();

		public delegate void AdventureModeStartHandler_t();

		/// <summary>
		/// The holder objects live as long as the controller; start and end swap only the pointers
		/// they hold.
		/// </summary>
		private readonly NativeAnimatorHandle mAdventureModeAnimator;

		private readonly NativeViewController2d m2dAdventureModeViewController;

		private readonly NativeViewController3d m3dAdventureModeViewController;

		/// <summary>
		/// Static lock used only around the first creation of mInstance.
		/// </summary>
		private static readonly object mSyncLock = new object();

		/// <summary>
		/// Set before any native work in StartAdventureMode and cleared only after teardown in
		/// EndAdventureMode.
		/// </summary>
		private bool mInAdventureMode;

		private Form mOwner;

		private Control mParentControl;

		private MapView2d_t m2dView;

		private MapView3d_t m3dView;

		private AdventureModePlaybackForm_t mAdventureModePlaybackForm;

		private AdventureModeMediaForm_t mMediaForm;

		private static AdventureModeController_t mInstance;

		private double mOldAngle;

		private double mOldPitchAngle;

		private AdventureModeStartHandler_t AdventureModeStartEvent;

		private AdventureModeEndHandler_t AdventureModeEndEvent;

		private void DisposeManagedState()
		{
		}

		/// <summary>
		/// Empty holders: the animator is made when an adventure is played.
		/// </summary>
		private AdventureModeController_t()
		{
			mAdventureModeAnimator = new NativeAnimatorHandle();
			m2dAdventureModeViewController = new NativeViewController2d();
			m3dAdventureModeViewController = new NativeViewController3d();
		}

		/// <summary>
		/// The animator playing the adventure, or null outside adventure mode.
		/// </summary>
		public unsafe AdventureModeAnimator_t* AdventureModeAnimator
		{
			get { return mAdventureModeAnimator.Get(); }
		}

		/// <summary>
		/// Plays the selected adventure: the main window makes room (AdventureModeStart), the
		/// playback bar opens and the animation starts once the map has drawn.
		/// </summary>
		public unsafe void StartAdventureMode()
		{
			// A second start while playing is ignored, so no second animator or playback bar is
			// made.
			if (mInAdventureMode)
			{
				return;
			}
			mInAdventureMode = true;
			// If the selection is not an Adventure_t, the as cast gives null; when no animator
			// results, the block below is skipped, yet the start event and playback bar still
			// follow.
			mAdventureModeAnimator.Reset(Module1.CreateAdventureModeAnimator(Module1.GetSelection().SelectedDisplayGroup() as Adventure_t));
			if (mAdventureModeAnimator.Get() != null)
			{
				Module1.SetAnimatorSynchronizingObject(mAdventureModeAnimator.Get(), mOwner);
				Module1.AddAnimatorListener(mAdventureModeAnimator.Get(), AnimatorEvents);
				m2dAdventureModeViewController.Reset((map.AdventureModeViewController_t*)Module1.CreateAdventureModeViewController(mAdventureModeAnimator.Get(), m2dView));
				// The 3d controller is made only when Initialize received a non-null 3d view;
				// otherwise its holder stays empty.
				if (m3dView != null)
				{
					m3dAdventureModeViewController.Reset((ogl.AdventureModeViewController_t*)Module1.CreateAdventureModeViewController(mAdventureModeAnimator.Get(), m3dView));
				}
			}
			raise_AdventureModeStart();
			ShowAdventureModePlaybackControl();
			// HandleMapFinishedDrawing removes this subscription on its first call, so only the
			// first finished draw starts the animation.
			Module1.GetMapDisplayCollection().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
		}

		/// <summary>
		/// Stops playing, closes the playback and media forms and gives the main window back.
		/// </summary>
		private unsafe void EndAdventureMode()
		{
			if (!mInAdventureMode)
			{
				return;
			}
			// Unsubscribing with a fresh delegate works because delegates compare equal by target
			// and method; this covers the case where the map never finished drawing.
			Module1.GetMapDisplayCollection().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
			if (mAdventureModeAnimator.Get() != null)
			{
				Module1.StopAnimation((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection());
			}
			HideShowAdventureModeMediaControl();
			HideShowAdventureModePlaybackControl();
			// The controllers are emptied before the animator they were created from.
			m3dAdventureModeViewController.Reset(null);
			m2dAdventureModeViewController.Reset(null);
			mAdventureModeAnimator.Reset(null);
			mInAdventureMode = false;
			raise_AdventureModeEnd();
		}

		/// <summary>
		/// Must run before StartAdventureMode, which reads the owner, parent and views, as do the
		/// forms it opens.
		/// </summary>
		public void Initialize(Form aOwner, Control aParentControl, MapView2d_t a2dView, MapView3d_t a3dView)
		{
			mOwner = aOwner;
			mParentControl = aParentControl;
			m2dView = a2dView;
			m3dView = a3dView;
		}

		public static AdventureModeController_t Instance
		{
			get
			{
				// Double-checked creation: the outer test skips the lock once an instance exists,
				// and the inner test stops two threads that both passed the outer one from
				// building two instances.
				if (mInstance == null)
				{
					msclr.LockScope lockScope = new msclr.LockScope(mSyncLock);
					bool success = false;
					try
					{
						if (mInstance == null)
						{
							mInstance = new AdventureModeController_t();
						}
						success = true;
					}
					finally
					{
						// The lock is released here only on failure; on success it is released
						// once, after the try block.
						if (!success)
						{
							((IDisposable)lockScope).Dispose();
						}
					}
					((IDisposable)lockScope).Dispose();
				}
				return mInstance;
			}
		}

		public event AdventureModeStartHandler_t AdventureModeStart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeStartEvent = (AdventureModeStartHandler_t)Delegate.Combine(AdventureModeStartEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeStartEvent = (AdventureModeStartHandler_t)Delegate.Remove(AdventureModeStartEvent, value);
			}
		}

		protected void raise_AdventureModeStart()
		{
			AdventureModeStartHandler_t adventureModeStartHandler_t = AdventureModeStartEvent;
			adventureModeStartHandler_t?.Invoke();
		}

		public event AdventureModeEndHandler_t AdventureModeEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeEndEvent = (AdventureModeEndHandler_t)Delegate.Combine(AdventureModeEndEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeEndEvent = (AdventureModeEndHandler_t)Delegate.Remove(AdventureModeEndEvent, value);
			}
		}

		protected void raise_AdventureModeEnd()
		{
			AdventureModeEndHandler_t adventureModeEndHandler_t = AdventureModeEndEvent;
			adventureModeEndHandler_t?.Invoke();
		}

		private void ShowAdventureModePlaybackControl()
		{
			// Only one playback form exists at a time; a call while it is open does nothing.
			if (mAdventureModePlaybackForm == null)
			{
				AdventureModePlaybackForm_t adventureModePlaybackForm_t = new bc.AdventureModePlaybackForm_t();
				mAdventureModePlaybackForm = adventureModePlaybackForm_t;
				adventureModePlaybackForm_t.Name = "mAdventureModePlaybackDialog";
				mAdventureModePlaybackForm.Initialize(mOwner, mParentControl);
				mAdventureModePlaybackForm.KeyDown += HandleKeyDown;
				mAdventureModePlaybackForm.PlaybackClosed += HandlePlaybackClosed;
				mAdventureModePlaybackForm.Show();
			}
		}

		/// <summary>
		/// Handlers are detached before Close, so nothing the form raises while closing reaches
		/// this controller.
		/// </summary>
		private void HideShowAdventureModePlaybackControl()
		{
			if (mAdventureModePlaybackForm != null)
			{
				mAdventureModePlaybackForm.PlaybackClosed -= HandlePlaybackClosed;
				mAdventureModePlaybackForm.KeyDown -= HandleKeyDown;
				mAdventureModePlaybackForm.Close();
				mAdventureModePlaybackForm = null;
			}
		}

		private unsafe void ShowAdventureModeMediaControl(MediaPointList* aMediaPoints)
		{
			// While a media form is open, a further pause for media is ignored and its media
			// points are not shown.
			if (mMediaForm == null)
			{
				AdventureModeMediaForm_t adventureModeMediaForm_t = new bc.AdventureModeMediaForm_t();
				mMediaForm = adventureModeMediaForm_t;
				mMediaForm.Initialize(mOwner, mParentControl);
				mMediaForm.MediaPlaybackCompleted += HandleMediaPlaybackCompleted;
				mMediaForm.MediaPlaybackExitClicked += HandleMediaPlaybackExitClicked;
				mMediaForm.DisplayMedia(aMediaPoints);
				mMediaForm.Show();
			}
		}

		private void HideShowAdventureModeMediaControl()
		{
			if (mMediaForm != null)
			{
				mMediaForm.MediaPlaybackExitClicked -= HandleMediaPlaybackExitClicked;
				mMediaForm.MediaPlaybackCompleted -= HandleMediaPlaybackCompleted;
				mMediaForm.Close();
				mMediaForm = null;
			}
		}

		private unsafe void MediaPlaybackCompleted()
		{
			HideShowAdventureModeMediaControl();
			// Resumes playback after the media only if the animator is not already running.
			if (((adv.AdventureModeAnimator_t*)Instance.AdventureModeAnimator)->state != AnimatorStateBits_t.Running)
			{
				Module1.StartAnimation((adv.AdventureModeAnimator_t*)Instance.AdventureModeAnimator);
			}
		}

		private void EndAdventureModeAysnc()
		{
			// BeginInvoke posts EndAdventureMode to run later, so the form whose event led here is
			// closed after its handler returns rather than from inside it.
			Module1.GetApplication().MainWindowHandle.BeginInvoke(new db.InvokeDelegate(EndAdventureMode));
		}

		private unsafe void HandleAdventureModeAnimatorPauseForMedia(MediaPointList* aMediaPoints)
		{
			ShowAdventureModeMediaControl(aMediaPoints);
		}

		private void HandlePlaybackClosed(object aSender, EventArgs aEventArgs)
		{
			EndAdventureModeAysnc();
		}

		private void HandleMediaPlaybackCompleted(object aSender, EventArgs aEventArgs)
		{
			// Also posted, so the media form is closed outside its own completion event.
			Module1.GetApplication().MainWindowHandle.BeginInvoke(new db.InvokeDelegate(MediaPlaybackCompleted));
		}

		private void HandleMediaPlaybackExitClicked(object aSender, EventArgs aEventArgs)
		{
			EndAdventureModeAysnc();
		}

		private unsafe void HandleKeyDown(object sender, KeyEventArgs e)
		{
			global::System.Windows.Forms.Keys keyCode = e.KeyCode;
			// Escape is marked handled and ends the mode through the same posted path as closing
			// the bar.
			if (keyCode == global::System.Windows.Forms.Keys.Escape)
			{
				e.Handled = true;
				EndAdventureModeAysnc();
				return;
			}
			if (keyCode == global::System.Windows.Forms.Keys.Space)
			{
				e.Handled = true;
				if (mAdventureModeAnimator.Get() != null)
				{
					// Space toggles playback: a running animator is stopped, and any other state
					// starts it.
					if (((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection())->state == AnimatorStateBits_t.Running)
					{
						Module1.StopAnimation((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection());
					}
					else
					{
						Module1.StartAnimation((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection());
					}
				}
			}
		}

		private unsafe void HandleMapFinishedDrawing()
		{
			// Starts the animation if it is not running, then unsubscribes so later redraws do not
			// restart it after a pause.
			if (((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection())->state != AnimatorStateBits_t.Running)
			{
				Module1.StartAnimation((adv.AdventureModeAnimator_t*)mAdventureModeAnimator.op_MemberSelection());
			}
			Module1.GetMapDisplayCollection().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Nothing is released on the false path; the holders are disposed only through an
			// explicit Dispose.
			if (!A_0)
			{
				return;
			}
			try
			{
				DisposeManagedState();
			}
			finally
			{
				// Nested finally blocks dispose the 3d controller, then the 2d controller, then
				// the animator, and each runs even if an earlier Dispose throws.
				try
				{
					((IDisposable)m3dAdventureModeViewController).Dispose();
				}
				finally
				{
					try
					{
						((IDisposable)m2dAdventureModeViewController).Dispose();
					}
					finally
					{
						((IDisposable)mAdventureModeAnimator).Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
