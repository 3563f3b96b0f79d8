/*
 * Borderless playback control window that floats over a parent control and drives the
 * adventure-mode animator. Initialize binds it to an owner form and parent control, repositions it
 * whenever either one moves or resizes, and starts a hover timer that refreshes the big balloon.
 * Button clicks and the pause-for-media checkbox forward to Module1 calls on the controller's
 * animator. Animator callbacks update the seek bar, time and speed labels, and play/pause images.
 * Media points are kept as tags whose bounds are in balloon-panel coordinates, so the cursor can
 * be matched against them. The close button and Alt+F4 only raise PlaybackClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class AdventureModePlaybackForm_t : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing delegate for PlaybackClosed; both accessors are marked Synchronized, so
        /// concurrent subscriptions lock on this instance.
        /// </summary>
        private EventHandler _PlaybackClosed;

        private TableLayoutPanel mMainLayout;
        private TableLayoutPanel mSeekLayout;
        private NativeInterop.Button_t mDecreaseSpeedButton;
        private NativeInterop.Button_t mPlayPauseButton;
        private NativeInterop.Button_t mIncreaseSpeedButton;
        private ToolStrip mSeekToolStrip;
        private Button mCloseButton;
        private Panel mPictureVideoBallonPanel;
        private TableLayoutPanel mTopLayout;
        private TableLayoutPanel mBottomLayout;
        private Label mTimeLabel;
        private Label mSpeedLabel;
        private CheckBox mPauseForMediaCheckbox;

        private Control mParentControl;
        /// <summary>
        /// Stays null until Initialize runs, which is why the mouse enter and leave handlers check
        /// it before fading.
        /// </summary>
        private FormAnimator_t mFormAnimator;

        private NativeInterop.SeekBar_t mSeekbar;
        /// <summary>
        /// Each image handle is loaded once per form and disposed in Dispose after the base form
        /// has been disposed.
        /// </summary>
        private readonly NativeInterop.ImageHandle mPlayImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.Play.Get());
        private readonly NativeInterop.ImageHandle mPlayHoverImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.PlayHover.Get());
        private readonly NativeInterop.ImageHandle mPlayDownImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.PlayDown.Get());
        private readonly NativeInterop.ImageHandle mPauseImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.Pause.Get());
        private readonly NativeInterop.ImageHandle mPauseHoverImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.PauseHover.Get());
        private readonly NativeInterop.ImageHandle mPauseDownImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.PauseDown.Get());

        private readonly NativeInterop.ImageHandle mPhotoStackImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.PhotoStack.Get());
        private readonly NativeInterop.ImageHandle mVideoImage =
            new NativeInterop.ImageHandle(Resources.AdventureMode.VideoIcon.Get());

        private Timer mHoverTimer;
        private AdventureModePlaybackBalloon_t mAdventureModePlaybackBalloon;

        /// <summary>
        /// Kept in insertion order; ClosestMediaPoint scans from the end, so when points overlap,
        /// the most recently added one wins.
        /// </summary>
        private IList<MediaPointTag_t> mMediaPoints = new List<MediaPointTag_t>();

        private Bitmap mBalloonsBitmap;
        private int mBalloonVisibleTime;

        /// <summary>
        /// Runs before the form is used. It subscribes to move and size events on both the parent
        /// control and the owner, creates the fade animator, starts the hover timer and places the
        /// form once immediately.
        /// </summary>
        public void Initialize(Form aOwner, Control aParentControl)
        {
            Owner = aOwner;
            mParentControl = aParentControl;

            mParentControl.LocationChanged += HandleParentMoved;
            mParentControl.SizeChanged += HandleParentMoved;

            Owner.LocationChanged += HandleParentMoved;
            Owner.SizeChanged += HandleParentMoved;

            mFormAnimator = new FormAnimator_t(this);

            mHoverTimer.Tick += HandleHoverTimerTick;
            mHoverTimer.Start();

            RepositionForm();
        }

        public event EventHandler PlaybackClosed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _PlaybackClosed = (_PlaybackClosed == null) ? (value) : (EventHandler)System.Delegate.Combine(_PlaybackClosed, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _PlaybackClosed = (_PlaybackClosed == null) ? null : (EventHandler)System.Delegate.Remove(_PlaybackClosed, value); }
        }

        /// <summary>
        /// Copying to a local first means an unsubscribe between the null check and the call cannot
        /// leave a null delegate to invoke.
        /// </summary>
        protected void RaisePlaybackClosed(object aSender, EventArgs aArgs)
        {
            EventHandler handler = _PlaybackClosed;
            if (handler != null) { handler(aSender, aArgs); }
        }

        protected override void OnResize(System.EventArgs e) { base.OnResize(e); RepositionForm(); }

        /// <summary>
        /// Escape is reported as an input key, so it reaches the form's key handling rather than
        /// being consumed as a dialog key.
        /// </summary>
        protected override bool IsInputKey(Keys aKeyData)
        {
            if (aKeyData == Keys.Escape)
            { return true; }
            return base.IsInputKey(aKeyData);
        }

        private void HandleAnimatorDistanceChanged(double aDistance)
        {
            // The Detach_t scope is built from the seek bar, its ValueChanged event and
            // HandleSeekChanged, and it is disposed right after the assignment. This keeps the
            // value set here by the animator apart from that seek handler.
            using (new NativeInterop.Detach_t(mSeekbar, "ValueChanged", new System.EventHandler(HandleSeekChanged)))
            { mSeekbar.Value = aDistance; }
        }

        /// <summary>
        /// Only the distance moves the seek bar; position and bearing are ignored.
        /// </summary>
        unsafe private void HandleAnimatorPositionChanged(double aDistance,
            geo.Position_t* aPosition, double aBearing)
        { HandleAnimatorDistanceChanged(aDistance); }

        private void HandleAnimatorPaused()
        { UpdatePlayPauseButton(); }

        private void HandleAnimatorStarted()
        {
            // A start re-enables seeking and makes the form visible again.
            mSeekbar.Enabled = true; this.Visible = true;
            UpdatePlayPauseButton();
        }

        /// <summary>
        /// A stop disables the seek bar but leaves the form visible.
        /// </summary>
        private void HandleAnimatorStopped()
        { mSeekbar.Enabled = false; UpdatePlayPauseButton(); }

        unsafe private void HandleAnimatorAdventureTimeChanged(Standard.NativeString* aTime)
        { mTimeLabel.Text = Module1.ToManagedStringOrNull(aTime); }

        /// <summary>
        /// For example, a speed of 2.5 shows "2.5x"; Convert.ToString uses the current culture, so
        /// the decimal separator can differ.
        /// </summary>
        private void HandleAnimatorSpeedMultiplierChanged(double aSpeed)
        { mSpeedLabel.Text = (Convert.ToString(aSpeed) + "x"); }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventureModePlaybackForm_t));
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mPictureVideoBallonPanel = new System.Windows.Forms.Panel();
            this.mSeekToolStrip = new System.Windows.Forms.ToolStrip();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTimeLabel = new System.Windows.Forms.Label();
            this.mIncreaseSpeedButton = new NativeInterop.Button_t();
            this.mDecreaseSpeedButton = new NativeInterop.Button_t();
            this.mPlayPauseButton = new NativeInterop.Button_t();
            this.mPauseForMediaCheckbox = new System.Windows.Forms.CheckBox();
            this.mSpeedLabel = new System.Windows.Forms.Label();
            this.mTopLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mMainLayout.SuspendLayout();
            this.mBottomLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIncreaseSpeedButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDecreaseSpeedButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPlayPauseButton)).BeginInit();
            this.mTopLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mCloseButton.FlatAppearance.BorderSize = 0;
            this.mCloseButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseVisualStyleBackColor = false;
            this.mCloseButton.Click += new System.EventHandler(HandleCloseClicked);
            // 
            // mPictureVideoBallonPanel
            // 
            resources.ApplyResources(this.mPictureVideoBallonPanel, "mPictureVideoBallonPanel");
            this.mPictureVideoBallonPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mPictureVideoBallonPanel.MinimumSize = new System.Drawing.Size(15, 15);
            this.mPictureVideoBallonPanel.Name = "mPictureVideoBallonPanel";
            this.mPictureVideoBallonPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(HandleBallonPanelClicked);
            // 
            // mSeekToolStrip
            // 
            this.mSeekToolStrip.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.mSeekToolStrip, "mSeekToolStrip");
            this.mSeekToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.mSeekToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mSeekToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mSeekToolStrip.MinimumSize = new System.Drawing.Size(300, 19);
            this.mSeekToolStrip.Name = "mSeekToolStrip";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mMainLayout.Controls.Add(this.mBottomLayout, 0, 1);
            this.mMainLayout.Controls.Add(this.mTopLayout, 0, 0);
            this.mMainLayout.Name = "mMainLayout";
            this.mMainLayout.MouseLeave += new System.EventHandler(HandleMouseLeave);
            this.mMainLayout.MouseEnter += new System.EventHandler(HandleMouseEnter);
            // 
            // mBottomLayout
            // 
            resources.ApplyResources(this.mBottomLayout, "mBottomLayout");
            this.mBottomLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mBottomLayout.Controls.Add(this.mTimeLabel, 4, 0);
            this.mBottomLayout.Controls.Add(this.mIncreaseSpeedButton, 2, 0);
            this.mBottomLayout.Controls.Add(this.mDecreaseSpeedButton, 1, 0);
            this.mBottomLayout.Controls.Add(this.mPlayPauseButton, 0, 0);
            this.mBottomLayout.Controls.Add(this.mPauseForMediaCheckbox, 5, 0);
            this.mBottomLayout.Controls.Add(this.mSpeedLabel, 3, 0);
            this.mBottomLayout.Name = "mBottomLayout";
            // 
            // mTimeLabel
            // 
            resources.ApplyResources(this.mTimeLabel, "mTimeLabel");
            this.mTimeLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mTimeLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.mTimeLabel.Name = "mTimeLabel";
            // 
            // mIncreaseSpeedButton
            // 
            resources.ApplyResources(this.mIncreaseSpeedButton, "mIncreaseSpeedButton");
            this.mIncreaseSpeedButton.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mIncreaseSpeedButton.Name = "mIncreaseSpeedButton";
            this.mIncreaseSpeedButton.TabStop = false;
            this.mIncreaseSpeedButton.Click += new System.EventHandler(HandleIncreaseSpeedClicked);
            // 
            // mDecreaseSpeedButton
            // 
            resources.ApplyResources(this.mDecreaseSpeedButton, "mDecreaseSpeedButton");
            this.mDecreaseSpeedButton.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mDecreaseSpeedButton.Name = "mDecreaseSpeedButton";
            this.mDecreaseSpeedButton.TabStop = false;
            this.mDecreaseSpeedButton.Click += new System.EventHandler(HandleDecreaseSpeedClicked);
            // 
            // mPlayPauseButton
            // 
            resources.ApplyResources(this.mPlayPauseButton, "mPlayPauseButton");
            this.mPlayPauseButton.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mPlayPauseButton.Name = "mPlayPauseButton";
            this.mPlayPauseButton.TabStop = false;
            this.mPlayPauseButton.Click += new System.EventHandler(HandlePlayPauseClicked);
            // 
            // mPauseForMediaCheckbox
            // 
            resources.ApplyResources(this.mPauseForMediaCheckbox, "mPauseForMediaCheckbox");
            this.mPauseForMediaCheckbox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mPauseForMediaCheckbox.ForeColor = System.Drawing.SystemColors.Window;
            this.mPauseForMediaCheckbox.Name = "mPauseForMediaCheckbox";
            this.mPauseForMediaCheckbox.UseVisualStyleBackColor = false;
            this.mPauseForMediaCheckbox.CheckedChanged += new System.EventHandler(HandleStopForMediaCheckChanged);
            // 
            // mSpeedLabel
            // 
            resources.ApplyResources(this.mSpeedLabel, "mSpeedLabel");
            this.mSpeedLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSpeedLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.mSpeedLabel.Name = "mSpeedLabel";
            // 
            // mTopLayout
            // 
            resources.ApplyResources(this.mTopLayout, "mTopLayout");
            this.mTopLayout.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mTopLayout.Controls.Add(this.mPictureVideoBallonPanel, 0, 0);
            this.mTopLayout.Controls.Add(this.mCloseButton, 1, 0);
            this.mTopLayout.Controls.Add(this.mSeekToolStrip, 0, 1);
            this.mTopLayout.Name = "mTopLayout";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.CausesValidation = false;
            this.Controls.Add(this.mMainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "AdventureModePlaybackForm_t";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleKeyDown);
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.mBottomLayout.ResumeLayout(false);
            this.mBottomLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIncreaseSpeedButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDecreaseSpeedButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPlayPauseButton)).EndInit();
            this.mTopLayout.ResumeLayout(false);
            this.mTopLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// How far the speed drops is decided entirely by Module1; the label updates later through
        /// the speed-changed callback.
        /// </summary>
        unsafe private void HandleDecreaseSpeedClicked(object sender, EventArgs e)
        { Module1.SlowDownAnimator(Module1.GetAdventureModeController().AdventureModeAnimator); }

        unsafe private void HandlePlayPauseClicked(object sender, EventArgs e)
        {
            // The toggle reads the animator state at click time: ePlaying pauses, and any other
            // state plays. The button images follow through the paused and started callbacks.
            if (Module1.GetAdventureModeController().AdventureModeAnimator->State == PlayerState_t.ePlaying)
            { Module1.PauseAnimator(Module1.GetAdventureModeController().AdventureModeAnimator); }
            else { Module1.PlayAnimator(Module1.GetAdventureModeController().AdventureModeAnimator); }
        }

        unsafe private void HandleIncreaseSpeedClicked(object sender, EventArgs e)
        { Module1.SpeedUpAnimator(Module1.GetAdventureModeController().AdventureModeAnimator); }

        private void HandleCloseClicked(object sender, EventArgs e)
        { RaisePlaybackClosed(this, EventArgs.Empty); }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so this sees Alt+F4 before any child control does.
            if (e.Alt && e.KeyCode == Keys.F4)
            { RaisePlaybackClosed(this, EventArgs.Empty); }
        }

        unsafe private void HandleStopForMediaCheckChanged(object sender, EventArgs e)
        {
            // The checkbox state is pushed to the animator on every change, including changes made
            // in code.
            Module1.SetAnimatorPauseForMedia(Module1.GetAdventureModeController().AdventureModeAnimator,
                            mPauseForMediaCheckbox.Checked);
        }

        private void HandleMouseEnter(object sender, EventArgs e)
        { if (mFormAnimator != null) { mFormAnimator.FadeIn(); } }

        /// <summary>
        /// MouseLeave also fires when the cursor moves from the layout onto one of its child
        /// controls, so the cursor is tested against the form's client area in screen coordinates
        /// and fades out only when it has really left the form.
        /// </summary>
        private void HandleMouseLeave(object sender, EventArgs e)
        {
            if (mFormAnimator != null)
            {
                var mousePos = MousePosition;
                var screenClient = RectangleToScreen(this.ClientRectangle);

                if (!screenClient.Contains(mousePos))
                { mFormAnimator.FadeOut(); }
            }
        }

        private void HandleParentMoved(object sender, EventArgs e)
        { RepositionForm(); }

        private void HandleHoverTimerTick(object aSender, EventArgs aArgs)
        {
            // A tick that arrives after the timer has been stopped is ignored.
            if (mHoverTimer.Enabled) { UpdateBigBalloon(); }
        }

        unsafe private void UpdatePlayPauseButton()
        {
            // Pause images are shown while playing, play images otherwise. Each image is copied
            // into a new Bitmap of its own size and passed in the order normal, pressed, hover.
            if (Module1.GetAdventureModeController().AdventureModeAnimator->State == PlayerState_t.ePlaying)
            {
                var hoverSize = new Size(mPauseHoverImage.Get().Width, mPauseHoverImage.Get().Height);
                var downSize = new Size(mPauseDownImage.Get().Width, mPauseDownImage.Get().Height);
                var enabledSize = new Size(mPauseImage.Get().Width, mPauseImage.Get().Height);

                mPlayPauseButton.Images(new Bitmap(mPauseImage.Get(), enabledSize), new Bitmap(mPauseDownImage.Get(), downSize), new Bitmap(mPauseHoverImage.Get(), hoverSize));
            }
            else
            {
                var hoverSize = new Size(mPlayHoverImage.Get().Width, mPlayHoverImage.Get().Height);
                var downSize = new Size(mPlayDownImage.Get().Width, mPlayDownImage.Get().Height);
                var enabledSize = new Size(mPlayImage.Get().Width, mPlayImage.Get().Height);
                mPlayPauseButton.Images(new Bitmap(mPlayImage.Get(), enabledSize), new Bitmap(mPlayDownImage.Get(), downSize), new Bitmap(mPlayHoverImage.Get(), hoverSize));
            }
        }

        /// <summary>
        /// Both wrappers funnel into AddNewButton and differ only in the button type.
        /// </summary>
        unsafe private void AddNewPhotoStackButton(double aDistance,
            Standard.WaypointIdList* aWaypointIds)
        {
            AddNewButton(ButtonType_t.ePhotoStackButton, aDistance,
                aWaypointIds);
        }

        unsafe private void AddNewVideoButton(double aDistance,
            Standard.WaypointIdList* aWaypointIds)
        {
            AddNewButton(ButtonType_t.eVideoButton, aDistance,
                aWaypointIds);
        }

        /// <summary>
        /// Returns the media point under the cursor, or null if there is none.
        /// </summary>
        private MediaPointTag_t ClosestMediaPoint()
        {
            MediaPointTag_t closestPoint = null;
            var mousePos = MousePosition;

            var seekClientRect = mSeekToolStrip.ClientRectangle;
            var seekScreenRect = mSeekToolStrip.RectangleToScreen(seekClientRect);

            // Seek-strip hovering uses a looser test because the media points' bounds lie in the
            // balloon panel above the strip.
            var mouseInSeek = seekScreenRect.Contains(mousePos);

            // Iterating backwards makes later-added points take precedence.
            for (var i = mMediaPoints.Count - 1; i >= 0; i--)
            {
                var mediaPoint = mMediaPoints[i];
                var clientRect = mediaPoint.Bounds();
                var screenRect = mPictureVideoBallonPanel.RectangleToScreen(clientRect);

                if (mouseInSeek)
                {
                    // Let's only check the x position, since we don't know if
                    // we really are over the bounds.
                    double left = screenRect.X;
                    // For example, screen bounds X=100, Width=20 match any cursor X from 100 to
                    // 120 inclusive, whatever the cursor Y is.
                    double right = screenRect.X + screenRect.Width;

                    if (mousePos.X >= left &&
                        mousePos.X <= right)
                    {
                        closestPoint = mediaPoint;
                        break;
                    }
                }
                else if (screenRect.Contains(mousePos))
                {
                    closestPoint = mediaPoint;
                    break;
                }
            }

            return closestPoint;
        }

        /// <summary>
        /// The nested finally blocks make each step run even if an earlier one throws:
        /// ReleaseResources, then the base form, then all eight image handles. The finalizer path
        /// only reaches the base class.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        var images = new[] { mVideoImage, mPhotoStackImage, mPauseDownImage, mPauseHoverImage,
                            mPauseImage, mPlayDownImage, mPlayHoverImage, mPlayImage };
                        foreach (var image in images)
                        { ((IDisposable)image).Dispose(); }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private enum ButtonType_t
        {
            ePhotoStackButton,
            eVideoButton
        }

        /// <summary>
        /// Holds a media point's distance, an owned copy of its waypoint ids and its bounds in
        /// balloon-panel coordinates.
        /// </summary>
        private class MediaPointTag_t : IDisposable
        {
            private double mDistance = 0;
            private readonly NativeInterop.NativeObject mWaypointIds;
            private Rectangle mBounds;

            /// <summary>
            /// The tag keeps its own copy of the media point's waypoint ids.
            /// </summary>
            unsafe public MediaPointTag_t(double aDistance, Standard.WaypointIdList* aWaypointIds, Rectangle aBounds)
            {
                mDistance = aDistance;
                // The copy is owned by the NativeObject and released only when the tag is
                // disposed; Dispose(false) does nothing.
                mWaypointIds = new NativeInterop.NativeObject(Module1.CopyWaypointIdList(aWaypointIds));
                mBounds = aBounds;
            }

            public double Distance() { return mDistance; }
            /// <summary>
            /// The returned pointer refers to the tag's own copy, so it stays usable only until the
            /// tag is disposed.
            /// </summary>
            unsafe public Standard.WaypointIdList* WaypointIds()
            { return NativeInterop.NativeObject.op_PointerDereference(mWaypointIds); }
            public Rectangle Bounds() { return mBounds; }

            public void Noop() { }

            protected virtual void Dispose(bool aDisposing)
            {
                if (aDisposing)
                {
                    mWaypointIds.Dispose();
                }
            }

            public void Dispose()
            { Dispose(true); System.GC.SuppressFinalize(this); }
        }
    }
}
